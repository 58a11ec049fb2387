using System.Collections.Generic;

/// <summary>
/// How many times the player bought a shop product.
/// </summary>
public class ShopProductData : UnitSimpleData<ShopProductConfig>
{
    public int currentCount;

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        currentCount = parameters.intValue("currentCount");
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["currentCount"] = currentCount;
        return base.toCacheData();
    }
}
