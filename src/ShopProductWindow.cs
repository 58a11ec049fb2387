/*
 * Shows the gem shop as a FairyGUI list of shop products of type resourceGem, with a gem counter
 * in the header. Clicking a cell starts an IAP purchase. Results arrive as NotificationCenter
 * messages registered in OnInit and removed in Dispose, together with the changeResourceEvent
 * subscription that keeps the counter current. The constructor sets StopReloadResourceGemUI;
 * CloseBtnEvent clears it and plays the gem animation if a gem purchase completed while the window
 * was open.
 */
using CommonUI;
using EducationLib.Data;
using FairyGUI;
using GameLib.NotificationCenter;
using GamePurchasing;
using ShopProductUI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// ShopProductWindow
/// </summary>
public class ShopProductWindow : PopupWindow<ShopProductMainNode>
{
    private BaseUISource _uiSource;
    private List<ShopProductConfig> _list;
    private EducationUI.ResourceNode _gemNode;

    private bool _buyGem;

    public ShopProductWindow() : base()
    {
        this._uiSource = new BaseUISource(true, new string[] { "ShopProductUI" });
        this.AddUISource(_uiSource);
        this.PackageName = "ShopProductUI";
        this.ResourceName = "ShopProductMainNode";
        this.windowAniType = WindowAniType.Normal;
        // Set as soon as the window is constructed; in this class, only CloseBtnEvent sets it back
        // to false.
        EducationUI.EducationNode.Instance.StopReloadResourceGemUI = true;
    }

    public override void Dispose()
    {
        this._uiSource.RemovePackage();

        NotificationCenter.Default.RemoveRegister("BuyProductResultFollowup", this, null);
        NotificationCenter.Default.RemoveRegister("PurchaseInitialized", this, null);
        NotificationCenter.Default.RemoveRegister("PurchaseFailed", this, null);
        EducationUI.EducationNode.Instance.mainData.changeResourceEvent -= this.onChangeResource;

        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        this.mainNode.adapterNode.mainNode.list.itemRenderer = this.itemRenderer;
        this.mainNode.adapterNode.mainNode.list.onClickItem.Add(this.clickItemEvent);

        this._gemNode = this.mainNode.adapterNode.resourceNode as EducationUI.ResourceNode;

        // Fills the counter before any resource event arrives. The handler ignores its id argument
        // and reads getTotalGem.
        this.onChangeResource(0);

        this.reloadList();

        NotificationCenter.Default.Register("BuyProductResultFollowup", this, this.BuyProductResultFollowup);
        NotificationCenter.Default.Register("PurchaseInitialized", this, this.PurchaseInitialized);
        NotificationCenter.Default.Register("PurchaseFailed", this, this.PurchaseFailed);
        EducationUI.EducationNode.Instance.mainData.changeResourceEvent += this.onChangeResource;

        // 数据上报
        GameSDK.ChannelManager.Instance.TrackingPopupWindow(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, this.ResourceName);
    }

    private void reloadList()
    {
        this._list = DataHandler<ShopDataHandler>.Instance.GetShopProducts("resourceGem");
        // Setting numItems makes the list call itemRenderer for its rows, so _list must be
        // assigned first because itemRenderer indexes it.
        this.mainNode.adapterNode.mainNode.list.numItems = this._list.Count;
    }

    private void onChangeResource(int id)
    {
        this._gemNode.countLabel.text = ObjectConvert.toMPString(EducationUI.EducationNode.Instance.mainData.getTotalGem);
    }

    public override void CloseBtnEvent()
    {
        EducationUI.EducationNode.Instance.StopReloadResourceGemUI = false;
        if (this._buyGem == true)
        {
            EducationUI.EducationNode.Instance.runGemAnimation(null);
            TapticEngine.TriggerError();
        }
        base.CloseBtnEvent();
    }

    private string itemProvider(int index)
    {
        return "ui://ga8a8pe0h2766";
    }

    private void itemRenderer(int index, GObject obj)
    {
        (obj as ShopProductCellNode).ReloadData(this._list[index]);
    }
    private void clickItemEvent(EventContext context)
    {
        ShopProductCellNode cellNode = context.data as ShopProductCellNode;
        // Ignores clicks on items that are not product cells, and on cells whose ProductIdentifier
        // ObjectConvert.isNull reports as null.
        if (cellNode == null || ObjectConvert.isNull(cellNode.Config.ProductIdentifier))
            return;
        SingletonData<IAPManager>.Instance.PurchaseProduct(cellNode.Config.ProductIdentifier);
    }

    private void BuyProductResultFollowup(NotificationMessage msg)
    {
        ShopProductConfig productConfig = msg.UserInfo as ShopProductConfig;
        if (productConfig == null)
        {
            Debug.Log("Product config is Null!!!");
            return;
        }

        // Only resourceGem products set _buyGem. Products of any other type are still removed from
        // the verified IAP data below.
        if (productConfig.Type == "resourceGem")
        {
            // 购买宝石
            this.buyGemResult(productConfig);
        }                

        // 去除完成购买的数据，
        DataHandler<ShopDataHandler>.Instance.removeVerifiedIAPData(productConfig.ProductId);
    }

    public void buyGemResult(ShopProductConfig productConfig)
    {
        this._buyGem = true;
    }

    public void buyGiftPackResult(ShopProductConfig productConfig)
    {
        int rewardId = productConfig.RewardId;
        List<ObjectKeyCount> reward = ConfigHandler<RewardDataHandler>.Instance.GetRewardList(rewardId);
        // Stops at the first resourceGem entry in the reward list; the list is reloaded whether or
        // not one was found.
        foreach (ObjectKeyCount objectKeyCount in reward)
        {
            if (objectKeyCount.Key == "resourceGem")
            {
                // 购买宝石
                this._buyGem = true;

                break;
            }
        }

        this.reloadList();
    }

    private void PurchaseInitialized(NotificationMessage msg)
    {
        this.reloadList();
        this._mainNode.adapterNode.mainNode.list.numItems = this._list.Count;
    }

    private void PurchaseFailed(NotificationMessage msg)
    {
        if (!(msg.Source is Product))
        {
            Debug.Log("Product is Null!!!");
            return;
        }

        // UserInfo is cast straight to PurchaseFailureReason once Source is confirmed to be a
        // Product. PurchasingUnavailable and UserCancelled show nothing; every other reason shows
        // the store alert.
        PurchaseFailureReason reason = (PurchaseFailureReason)msg.UserInfo;
        switch (reason)
        {
            case PurchaseFailureReason.PurchasingUnavailable:
                break;
            case PurchaseFailureReason.UserCancelled:
                break;
            default:
                SimpleAlertWindow simpleAlertWindow = new SimpleAlertWindow(string.Empty, Common.LocalizedStringForKey("Cannot connect to iTunes Store, please try it later."));
                SingletonData<PopupManager>.Instance.ShowWindow(simpleAlertWindow);
                break;
        }
    }
}
