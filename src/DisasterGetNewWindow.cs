/*
 * Presents a newly gained disaster as a card that flies out from its menu cell and, after a tap,
 * flies back and spawns the disaster. The disaster data, the menu cell and an output multiplier
 * are handed over through fields on educationNode. OnInit reads them, and Dispose clears them and
 * sets the multiplier back to 1. OnShown plays the show animation from the cell's position. Its
 * startChangeEvent and changeEvent hooks swap the card's look, and aniEnd makes the card tappable.
 * A tap spawns the disaster at the world's center, applies its buff, plays the hide animation
 * toward the cell, and closes the window.
 */
using UnityEngine;
using FairyGUI;
using EducationUI;
using Stores;
using Spine.Unity;

public class DisasterGetNewWindow : PopupWindow<DisasterGetNewMainNode>
{
    DisasterData _disasterData;
    MenuCellNode _menuNode;
    MenuNewGetNode node;
    SkeletonAnimation _sa;
    float _disasterOutputAddition;

    public DisasterGetNewWindow()
    {
        PackageName = "EducationUI";
        ResourceName = "DisasterGetNewMainNode";
        CanAppQuit = false;
    }

    public override void Dispose()
    {
        educationNode.getNewDisasterData = null;
        educationNode.getNewMenuNode = null;
        educationNode.disasterOutputAddition = 1f;
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
        _disasterData = educationNode.getNewDisasterData;
        _menuNode = educationNode.getNewMenuNode;
        _disasterOutputAddition = educationNode.disasterOutputAddition;
        node = mainNode.adapterNode.node;
        node.levelLabel.text = string.Format(Common.LocalizedStringForKey("Count:{0}"), "+1");
        node.descLabel.text = Common.LocalizedStringForKey("杀人收益提升") + "x" + _disasterData.getNextOutputAddition();
        node.nameLabel.text = Common.LocalizedStringForKey(_disasterData.objectConfig.Title);
        string icon = string.Format("ui://EducationUI/EventCountIcon{0}", _disasterData.id);
        node.iconNode.url = icon;
        node.newGetLabel.text = Common.LocalizedStringForKey("杀人收益提升");
        var disasterAddition = _disasterData.getNextOutputAddition();
        node.newGetLabel1.text = string.Format("X{0}", disasterAddition);
        node.newGetLabel2.text = Common.LocalizedStringForKey("已解锁");
        // The skeleton effect is created hidden and only plays when the show animation reaches its
        // startChangeEvent hook.
        _sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_734", 1f, node.saNode, false);
        node.saNode.visible = false;
        node.status.selectedIndex = 0;
        mainNode.adapterNode.ani.SetHook("startChangeEvent", startChangeEvent);
        mainNode.adapterNode.ani.SetHook("changeEvent", changeEvent);
        // The card stays untouchable until aniEnd, so a tap during the fly-in cannot spawn the
        // disaster early.
        node.touchable = false;
        node.onClick.Add(nodeEvent);
    }

    void startChangeEvent(){
        node.saNode.visible = true;
        _sa.setAnimation("ui1", false);
    }

    void changeEvent(){
        node.status.selectedIndex = 1;
        node.newGetLabel2.text = Common.LocalizedStringForKey("点击确定");
    }

    /// <summary>
    /// Skips the base show animation and goes straight to OnShown, where this window plays its own
    /// timeline.
    /// </summary>
    protected override void DoShowAnimation()
    {
        OnShown();
    }

    protected override void OnShown()
    {
        base.OnShown();
        // Converts the menu cell's inner node position to GRoot space and then into adapterNode's
        // local space, so the card starts right over the cell.
        var pos = _menuNode.TransformPoint(_menuNode.node.xy, GRoot.inst);
        var globalpos = GRoot.inst.TransformPoint(pos, mainNode.adapterNode);
        node.xy = globalpos;
        mainNode.adapterNode.ani.SetValue("startXY", new object[]{ globalpos.x, globalpos.y });
        mainNode.adapterNode.ani.Play(1, 0, ()=>{
            aniEnd();
        });
    }

    void aniEnd()
    {
        node.touchable = true;
        // The same conversion again gives the point the hide animation flies the card back to.
        var pos = _menuNode.TransformPoint(_menuNode.node.xy, GRoot.inst);
        var globalpos = GRoot.inst.TransformPoint(pos, mainNode.adapterNode);
        mainNode.adapterNode.hideAni.SetValue("endXY", new object[]{globalpos.x, globalpos.y});
    }

    void nodeEvent()
    {
        // Without handed-over data there is nothing to spawn, so the window just closes.
        if (_disasterData == null)
        {
            CloseBtnEvent();
            return;
        }
        // The handler is removed before spawning, so extra taps during the hide animation cannot
        // spawn the disaster again.
        node.onClick.Remove(nodeEvent);
        // Half the world node's size is its center, where the new disaster appears.
        educationNode.unitMgr.createDisasterByPosition(_disasterData, educationNode.worldNode.size * 0.5f);
        educationNode.updateDisasterBuffEvent(_disasterData);
        mainNode.adapterNode.hideAni.Play(1, 0, ()=>{
            CloseBtnEvent();
        });
    }
}
