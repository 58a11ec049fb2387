/*
 * Shows earn items in two tabs backed by educationData. A single list widget serves both tabs, and
 * the type property chooses which collection sets numItems and feeds cellItemRenderer. A tab click
 * switches type and resets numItems, which makes the list redraw its cells. Clicking a cell that
 * can be bought dispatches on whichever config of its EarnUIData is set, checks the gem cost and
 * opens an EarnGetWindow. OnInit subscribes five educationData update actions and Dispose removes
 * the same five, so the two lists must stay in step.
 */
using UnityEngine;
using FairyGUI;
using EducationUI;
using EarnUI;

public class EarnWindow : PopupWindow<EarnMainNode> {
	private BaseUISource _uiSource;

	/// <summary>
	/// These values also serve as page indexes of the status controller, so AdditionType and
	/// PropType must follow that controller's page order.
	/// </summary>
	public const int AdditionType = 0;
	public const int PropType = 1;
	public int type { get; private set; }

	public EarnWindow() : base() {
		_uiSource = new BaseUISource(true, new string[] {"EarnUI"});
		AddUISource(_uiSource);
		PackageName = "EarnUI";
		ResourceName = "EarnMainNode";

		type = AdditionType;
	}

	protected override void OnInit() {
		base.OnInit();

		GuideDataHandler.PostNotification("Guide11TouchGoBtnNotification", null);

		mainNode.adapterNode.mainNode.tabBtn1.title = Common.LocalizedStringForKey("永久加成");
		mainNode.adapterNode.mainNode.tabBtn2.title = Common.LocalizedStringForKey("强力道具");
		mainNode.adapterNode.mainNode.tabBtn1.onClick.Add(btnEvent1);
		mainNode.adapterNode.mainNode.tabBtn2.onClick.Add(btnEvent2);
		mainNode.adapterNode.mainNode.list.itemRenderer = cellItemRenderer;
		mainNode.adapterNode.mainNode.list.onClickItem.Add(cellClickItemEvent);

		// The controller index is taken straight from type, which the constructor has set to
		// AdditionType.
		mainNode.adapterNode.mainNode.status.selectedIndex = type;

		if (type == AdditionType) {
			mainNode.adapterNode.mainNode.list.numItems = educationData.earnAdditionUIDatas.Count;
		} else {
			mainNode.adapterNode.mainNode.list.numItems = educationData.earnPropUIDatas.Count;
		}

		// Each action binds to whichever updateEarnList overload matches its delegate signature.
		// Dispose must remove exactly these handlers, or educationData keeps calling into the
		// disposed window.
		educationData.updateEarnMultiplyAction += updateEarnList;
		educationData.updateEarnHumanExplosionAction += updateEarnList;
		educationData.updateEarnDisasterAction += updateEarnList;
		educationData.updateEarnSpaceSkillAction += updateEarnList;
		educationData.upgradeEarnDisasterCountAction += updateEarnList;
	}

	public override void Dispose() {
		educationData.updateEarnMultiplyAction -= updateEarnList;
		educationData.updateEarnHumanExplosionAction -= updateEarnList;
		educationData.updateEarnDisasterAction -= updateEarnList;
		educationData.updateEarnSpaceSkillAction -= updateEarnList;
		educationData.upgradeEarnDisasterCountAction -= updateEarnList;

		_uiSource.RemovePackage();
		base.Dispose();
	}

	private void btnEvent1() {
		type = AdditionType;
		mainNode.adapterNode.mainNode.list.numItems = educationData.earnAdditionUIDatas.Count;
	}

	private void btnEvent2() {
		type = PropType;
		mainNode.adapterNode.mainNode.list.numItems = educationData.earnPropUIDatas.Count;
	}

	/// <summary>
	/// Adapter overload that ignores the config and runs the same refresh as the parameterless
	/// version.
	/// </summary>
	private void updateEarnList(EarnDisasterCountConfig config) {
		updateEarnList();
	}

	/// <summary>
	/// Only the addition tab is refreshed here. While the prop tab is showing, data updates leave
	/// the list unchanged until a tab button is clicked.
	/// </summary>
	private void updateEarnList() {
		if (type == AdditionType) {
			mainNode.adapterNode.mainNode.list.numItems = educationData.earnAdditionUIDatas.Count;
		}
	}

	/// <summary>
	/// The list calls this for each index it draws. The index is read from the collection that
	/// matches the current type, so numItems must have been set from that same collection.
	/// </summary>
	private void cellItemRenderer(int index, GObject obj) {
		var node = obj as EarnCellNode;
		if (type == AdditionType) {
			var data = educationData.earnAdditionUIDatas[index];
			node.reload(data);
		} else {
			var data = educationData.earnPropUIDatas[index];
			node.reload(data);
		}
	}

	/// <summary>
	/// The first non-null config in this chain decides what is bought. The second EarnGetWindow
	/// argument, 0 to 5, tells that window which kind of item it received.
	/// </summary>
	private void cellClickItemEvent(EventContext context) {
		var node = context.data as EarnCellNode;
		if (node.canBuy == false) {
			return;
		}
	
		GuideDataHandler.PostNotification("Guide11TouchBuyBtnNotification", null);

		// The output branch opens the window without calling a trigger method here. Every other
		// branch calls a trigger method on educationData before it shows the window.
		if (node.earnUIData.outputConfig != null) {
			var config = node.earnUIData.outputConfig;
			if (educationNode.checkGemEnoughAndMessage(config.gem)) {
				var window = new EarnGetWindow(config, 0);
				SingletonData<PopupManager>.Instance.ShowWindow(window);
			}
		} else if (node.earnUIData.multipleConfig != null) {
			var config = node.earnUIData.multipleConfig;
			if (educationNode.checkGemEnoughAndMessage(config.gem)) {
				educationData.triggerEarnMultiply(config);
				var window = new EarnGetWindow(config, 1);
				SingletonData<PopupManager>.Instance.ShowWindow(window);
			}
		} else if (node.earnUIData.humanExplosionConfig != null) {
			var config = node.earnUIData.humanExplosionConfig;
			// For the last four kinds the gem cost comes from earnData.getCostGem, not from a gem
			// field on the config.
			var gem = educationData.earnData.getCostGem(config);
			if (educationNode.checkGemEnoughAndMessage(gem)) {
				educationData.triggerEarnHumanExplosion(config);
				var window = new EarnGetWindow(config, 2);
				SingletonData<PopupManager>.Instance.ShowWindow(window);
			}
		} else if (node.earnUIData.disasterConfig != null) {
			var config = node.earnUIData.disasterConfig;
			var gem = educationData.earnData.getCostGem(config);
			if (educationNode.checkGemEnoughAndMessage(gem)) {
				educationData.triggerEarnDisaster(config);
				var window = new EarnGetWindow(config, 3);
				SingletonData<PopupManager>.Instance.ShowWindow(window);
			}
		} else if (node.earnUIData.spaceSkillConfig != null) {
			var config = node.earnUIData.spaceSkillConfig;
			var gem = educationData.earnData.getCostGem(config);
			if (educationNode.checkGemEnoughAndMessage(gem)) {
				educationData.triggerEarnSpaceSkill(config);
				var window = new EarnGetWindow(config, 4);
				SingletonData<PopupManager>.Instance.ShowWindow(window);
			}
		} else if (node.earnUIData.disasterCountConfig != null) {
			var config = node.earnUIData.disasterCountConfig;
			var gem = educationData.earnData.getCostGem(config);
			if (educationNode.checkGemEnoughAndMessage(gem)) {
				// Like the disaster branch, this one calls triggerEarnDisaster, but it passes the
				// count config and kind index 5.
				educationData.triggerEarnDisaster(config);
				var window = new EarnGetWindow(config, 5);
				SingletonData<PopupManager>.Instance.ShowWindow(window);
			}
		}
	}

	/// <summary>
	/// Searches the list's current children one by one and compares EarnUIData by reference. It
	/// returns null when no child shows that data.
	/// </summary>
	public EarnCellNode getListNode(EarnUIData uiData) {
		EarnCellNode item = null;
		foreach (GObject child in mainNode.adapterNode.mainNode.list.GetChildren()) {
			var cell = child as EarnCellNode;
			if (cell.earnUIData == uiData) {
				item = cell;
				break;
			}
		}
		return item;
	}
}
