/// <summary>
/// Shop.xsls shopProduct,
/// ShopProduct.id
/// </summary>
public class ShopProductId
{
    /// <summary>
    /// Values must equal ShopProduct ids in the shop table.
    /// </summary>
    public const int Subscription = 1;      //訂閱
    public const int RemoveAds = 2;         //移除廣告
}

public class ShopProductType
{
    public const string vip = "vip";                            //vip
    /// <summary>
    /// The gem string differs from the field name, so compare against this constant rather than a
    /// literal.
    /// </summary>
    public const string gem = "resourceGem";                    //鑽石
    public const string removeAds = "removeAds";                //移除廣告
    public const string giftPack = "giftPack";                  //多功能禮包
    public const string piggyBank = "piggyBank";                //儲金罐
}

/// <summary>
/// 商店通知事件
/// </summary>
public class ShopNotification
{
    /// <summary>
    /// Names posted through the notification center. Listeners must use these exact strings.
    /// </summary>
    public const string BuyProductResult = "BuyProductResult";      // 購買商品
    public const string BuyProductResultFollowup = "BuyProductResultFollowup";  // 購買成果後續
}
