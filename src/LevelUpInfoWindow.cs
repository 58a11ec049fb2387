/*
 * Static help popup that loads the LevelUpInfoUI package and fills its title and description from
 * localized keys; Dispose removes the package again.
 */
using UnityEngine;
using FairyGUI;
using MPHelpers;
using LevelUpInfoUI;
using GameLib.NotificationCenter;

public class LevelUpInfoWindow : PopupWindow<LevelUpInfoMainNode> {
    private BaseUISource _uiSource;

    public LevelUpInfoWindow() : base() {
        _uiSource = new BaseUISource(true, new string[] { "LevelUpInfoUI" });
        AddUISource(_uiSource);
        PackageName = "LevelUpInfoUI";
        ResourceName = "LevelUpInfoMainNode";
    }

    public override void Dispose() {
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit() {
        base.OnInit();
		
		// Both texts are set once here and are not updated while the window is open.
		mainNode.adapterNode.mainNode.titleLabel.text = Common.LocalizedStringForKey("如何提升死神等级");
		mainNode.adapterNode.mainNode.descLabel.text = Common.LocalizedStringForKey("提升死神等级技巧");
	}

}
