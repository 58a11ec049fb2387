/*
 * Runs the bottom tab bar and the scrolling cell list it shares. Five tab buttons each pick one of
 * several prebuilt pages of MenuUIData, and the list renders the selected page through
 * MenuCellNode. startUI must run first: it stores the EducationData, titles the disaster tabs,
 * subscribes to the data's resource and level events, builds every page and then selects a default
 * tab. Each tab switch goes through tabBtnEvent, which filters the page, resizes the list,
 * refreshes the tips and new badges on all tabs and posts guide notifications. stopUI removes the
 * two subscriptions that startUI adds, so the calls must be paired.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;
using FairyGUI;
using Facebook.Unity;
namespace EducationUI
{
    public class BottomNode : GComponent
    {
        /// <summary>
        /// These values match the 1-based indices that the tab button handlers pass to tabBtnEvent.
        /// 1 is the event page, 2 is the human page, and 3 to 5 are the pages for the first to
        /// third disaster.
        /// </summary>
        public const int BottomTabTypeChangeScene = 1;
        public const int BottomTabTypeHuman = 2;
        public const int BottomTabTypeDisaster1 = 3;
        public const int BottomTabTypeDisaster2 = 4;
        public const int BottomTabTypeDisaster3 = 5;
        
        /// <summary>
        /// Holds one page per tab, stored at the tab index minus one. Page 0 holds the event cells,
        /// page 1 holds the ad house and human upgrade cells, and each later page holds one
        /// disaster's cells in disasterDatas order. Pages are built once in startUI and are never
        /// filtered in place.
        /// </summary>
        private List<List<MenuUIData>> _menuCellList;
        /// <summary>
        /// This 1-based tab index stays 0 until startUI picks a tab, and updateMenuCellList needs
        /// it to be 1 or more.
        /// </summary>
        private int _currentMenuIndex;
        public int currentMenuIndex
        {
            get
            {
                return _currentMenuIndex;
            }
        }
        /// <summary>
        /// This is the page actually shown: either the stored page or a filtered copy made by
        /// updateMenuCellList. cellItemRenderer indexes into this list, so its length must match
        /// cellList.numItems.
        /// </summary>
        private List<MenuUIData> _currentMenuCellList;

        public Controller status;
        public GImage bg;
        public TabBtn tabBtn5;
        public TabBtn tabBtn4;
        public TabBtn tabBtn3;
        public TabBtn tabBtn2;
        public TabBtn tabBtn1;
        public GList cellList;
        public const string URL = "ui://i5c3g3lsb09ptadj2t";

        public EducationData mainData { get; private set; }

        #region 业务逻辑
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            
            _menuCellList = new List<List<MenuUIData>>();
            // Every cell comes from the same resource and is filled from _currentMenuCellList, so
            // switching tabs changes only the data and the item count.
            cellList.itemProvider = this.cellItemProvider;
            cellList.itemRenderer = this.cellItemRenderer;
            cellList.onClickItem.Add(cellClickItemEvent);
            // button
            tabBtn1.setTitleLabel(Common.LocalizedStringForKey("tabTitle1", true));
            // Only tabs 1 and 2 get fixed localized titles here; the disaster tabs are titled from
            // configuration in startUI.
            tabBtn2.setTitleLabel(Common.LocalizedStringForKey("tabTitle2", true));
            tabBtn1.onClick.Add(tabBtn1Event);
            tabBtn2.onClick.Add(tabBtn2Event);
            tabBtn3.onClick.Add(tabBtn3Event);
            tabBtn4.onClick.Add(tabBtn4Event);
            tabBtn5.onClick.Add(tabBtn5Event);
        }
        #region 外部接口
        /// <summary>
        /// 开始UI
        /// </summary>
        /// <param name="mainData"></param>
        public void startUI(EducationData mainData)
        {
            this.mainData = mainData;
            // Disaster tabs start at tabBtn3 and are found by child name: the first disaster
            // titles tabBtn3, the second titles tabBtn4, and so on.
            int tabIndex = 3;
            foreach (var disasterData in mainData.disasterDatas)
            {
                var tabBtn = this.GetChild("tabBtn" + tabIndex) as TabBtn;
                tabBtn.setTitleLabel(Common.LocalizedStringForKey(disasterData.objectConfig.Title, true));
                tabIndex++;
            }
            // 注册
            this.mainData.changeResourceEvent += changeResourceEvent;
            this.mainData.changeLevelEvent += changeLevelEvent;
            // 初始化列表数据
            List<MenuUIData> eventMenuCellList = new List<MenuUIData>();
            // The event page is added first so that it lands at index 0 for tab 1. The order in
            // which all pages are added defines the mapping from tab to page.
            _menuCellList.Add(eventMenuCellList);
            foreach (EventData eventData in this.mainData.allEventDataList)
            {
                MenuUIData menuData = new MenuUIData();
                menuData.type = MenuCellNodeType.ChangeScene;
                menuData.eventData = eventData;
                eventMenuCellList.Add(menuData);
            }
            List<MenuUIData> cycleMenuCellList = new List<MenuUIData>();
            _menuCellList.Add(cycleMenuCellList);
            // The human page always starts with the ad house cell. updateMenuCellList drops that
            // cell from the shown copy while the ad house is not unlocked.
            MenuUIData menuData1 = new MenuUIData();
            menuData1.type = MenuCellNodeType.AdTapHouse;
            cycleMenuCellList.Add(menuData1);
            MenuUIData menuData2 = new MenuUIData();
            menuData2.type = MenuCellNodeType.HumanOutput;
            menuData2.humanData = this.mainData.humanData;
            cycleMenuCellList.Add(menuData2);
            MenuUIData menuData3 = new MenuUIData();
            menuData3.type = MenuCellNodeType.HumanSpeed;
            menuData3.humanData = this.mainData.humanData;
            cycleMenuCellList.Add(menuData3);
            MenuUIData menuData4 = new MenuUIData();
            menuData4.type = MenuCellNodeType.HumanExtraCount;
            menuData4.humanData = this.mainData.humanData;
            cycleMenuCellList.Add(menuData4);
            // Each disaster page holds five cells in a fixed order, with the ad cell second;
            // updateMenuCellList may drop the ad cell, leaving four. It reads disasterData from
            // the first cell, so the count cell must stay at index 0.
            foreach (DisasterData disasterData in this.mainData.disasterDatas)
            {
                List<MenuUIData> disasterMenuCellList = new List<MenuUIData>();
                _menuCellList.Add(disasterMenuCellList);                
                MenuUIData countData = new MenuUIData();
                countData.type = MenuCellNodeType.DisasterCount;
                countData.disasterData = disasterData;
                disasterMenuCellList.Add(countData);
                MenuUIData adData = new MenuUIData();
                adData.type = MenuCellNodeType.DisasterAd;
                adData.disasterData = disasterData;
                disasterMenuCellList.Add(adData);                
                MenuUIData outputData = new MenuUIData();
                outputData.type = MenuCellNodeType.DisasterOutput;
                outputData.disasterData = disasterData;
                disasterMenuCellList.Add(outputData);
                MenuUIData speedData = new MenuUIData();
                speedData.type = MenuCellNodeType.DisasterSpeed;
                speedData.disasterData = disasterData;
                disasterMenuCellList.Add(speedData);
                MenuUIData skillData = new MenuUIData();
                skillData.type = MenuCellNodeType.DisasterSkill;
                skillData.disasterData = disasterData;
                disasterMenuCellList.Add(skillData);
            }
            // 切换默认界面
            string key = "menuShowCount";
            // A stored counter of menu openings decides the default tab. On the first opening
            // (counter 0) the human tab is shown and the status controller moves to page 1; later
            // openings start on the event tab.
            int menuShowCount = Common.IntegerFromUserDefaults(key);
            if (menuShowCount == 0)
            {
                this.status.selectedIndex = 1;
                tabBtn2Event();
            }
            else
            {
                tabBtn1Event();
            }
            // The counter is bumped after the choice is made, so the first opening reads 0 and
            // stores 1.
            Common.SetIntegerToUserDefaults(menuShowCount + 1, key);
            // tabBtnEvent already ran this for the chosen tab, so the badge refresh and the guide
            // notifications are issued a second time.
            statusOnChangedEvent();
        }
        public void stopUI()
        {
            // startUI must have run first, since it sets mainData; this detaches the same two
            // handlers from it.
            this.mainData.changeResourceEvent -= changeResourceEvent;
            this.mainData.changeLevelEvent -= changeLevelEvent;
        }
        public override void Dispose()
        {
            base.Dispose();
        }
        private string cellItemProvider(int index)
        {
            // Every index uses the same cell component, so the list never mixes item types.
            return "ui://i5c3g3lslv78tadiya";
        }
        private void cellItemRenderer(int index, GObject obj)
        {
            // index is a position in the filtered _currentMenuCellList, not in the stored page, so
            // filtered-out cells are never rendered.
            var cell = (MenuCellNode)obj;
            var data = _currentMenuCellList[index];
            cell.reloadData(data, this.mainData);
        }
        private void cellClickItemEvent(EventContext context)
        {
            // For onClickItem the event data is the clicked item object; anything that is not a
            // MenuCellNode is ignored.
            var data = context.data as MenuCellNode;
            if (data != null)
            {
                data.buttonEvent();
            }
        }


        public void lateUpdateMenuUI()
        {
            // Re-runs the current tab with the same index. This keeps the scroll position but
            // re-filters the page, re-renders every cell and refreshes the badges.
            tabBtnEvent(_currentMenuIndex);
        }
        #endregion
        #region tab按钮事件
        private void tabBtn1Event()
        {
            tabBtnEvent(1);
        }
        private void tabBtn2Event()
        {
            tabBtnEvent(2);
        }
        private void tabBtn3Event()
        {
            tabBtnEvent(3);
        }
        private void tabBtn4Event()
        {
            tabBtnEvent(4);
        }
        private void tabBtn5Event()
        {
            tabBtnEvent(5);
        }
        private void tabBtnEvent(int index)
        {
            // The scroll resets to the left only on a real tab change, so refreshing the current
            // tab keeps the user's place.
            if (_currentMenuIndex != index)
            {
                this.cellList.scrollPane.SetPosX(0f, false);
            }
            _currentMenuIndex = index;
            // Filtering must come before numItems is set, because setting numItems drives
            // cellItemRenderer, which reads _currentMenuCellList by index.
            updateMenuCellList();
            cellList.numItems = _currentMenuCellList.Count;
            statusOnChangedEvent();
        }
        /// <summary>
        /// 资源改变事件
        /// </summary>
        private void changeResourceEvent(int id)
        {
            // Only resource id 1 triggers a badge refresh; other ids are ignored here.
            if (id == 1)
            {
                this.checkDisasterTips();
                this.checkHumanTipsNode();
            }
        }
        /// <summary>
        /// 天灾提示
        /// </summary>
        private void checkDisasterTips()
        {
            // i starts at 2 and is incremented before use, so the first disaster maps to tab 3 and
            // the second to tab 4, matching the titles set in startUI.
            int i = 2;
            foreach (DisasterData item in this.mainData.disasterDatas)
            {
                i++;
                checkCanUpgrade(item, i);
            }
        }
        /// <summary>
        /// 人类提示
        /// </summary>
        private void checkHumanTipsNode()
        {
            // The badge is never shown on the tab the user is already viewing.
            if (_currentMenuIndex == 2)
            {
                this.tabBtn2.tipsNode.visible = false;
                return;
            }
            // Each flag is true when that upgrade is affordable and not yet at max level, and one
            // such flag is enough to show the badge. For example, enough gold for speedCost with
            // speed not maxed makes b true, so the badge shows even if the other two upgrades are
            // maxed.
            bool a = this.mainData.checkGoldEnough(this.mainData.humanData.extraCountCost) && (!this.mainData.humanData.isExtraCountMaxLevel);
            bool b = this.mainData.checkGoldEnough(this.mainData.humanData.speedCost) && (!this.mainData.humanData.isSpeedMaxLevel);
            bool c = this.mainData.checkGoldEnough(this.mainData.humanData.outputCost) && (!this.mainData.humanData.isOutputMaxLevel);
            bool d = a || b || c;
            this.tabBtn2.tipsNode.visible = d;
        }
        /// <summary>
        /// 检查可升级
        /// </summary>
        /// <param name="item"></param>
        /// <param name="i"></param>
        private void checkCanUpgrade(DisasterData item, int i)
        {
            var tabBtn = this.GetChild("tabBtn" + i) as TabBtn;
            // Both badges are cleared first, so the currently open tab always ends up with
            // neither.
            tabBtn.tipsNode.visible = false;
            tabBtn.newNode.visible = false;
            if (_currentMenuIndex != i)
            {
                tabBtn.tipsNode.visible = false;
                tabBtn.newNode.visible = false;
                // A count of 0 means the disaster is not owned yet, so only the new badge is
                // considered. If the count can be paid by level, it shows once the user level
                // reaches costUserLevel; otherwise it shows once gold covers the count cost.
                if (item.count == 0)
                {
                    var gold1 = this.mainData.checkGoldEnough(item.countData.cost);
                    // 新可解锁
                    bool newCanUnlock = false;
                    if (item.countData.canCostByUserLevel)
                    {
                        int costUserLevel =  item.countData.costUserLevel;
                        if (this.mainData.userData.userLevel >= costUserLevel)
                        {
                            newCanUnlock = true;
                        }
                        tabBtn.newNode.visible = newCanUnlock;
                    }
                    else
                    {
                        tabBtn.newNode.visible = gold1;
                    }
                }
                else
                {
                    // Each flag is true when that upgrade is affordable and not maxed. gold6
                    // checks skill level-up pieces instead of gold.
                    var gold2 = this.mainData.checkGoldEnough(item.outputData.cost) && (!item.isOutputMaxLevel);
                    var gold3 = this.mainData.checkGoldEnough(item.speedData.cost) && (!item.isSpeedMaxLevel);
                    var gold4 = this.mainData.checkGoldEnough(item.skillData.cost) && (!item.isSkillMaxLevel);
                    var gold5 = this.mainData.checkGoldEnough(item.countData.cost) && (!item.isCountMaxLevel);
                    var gold6 = this.mainData.checkDisasterSkillLvUpPieceEnough(item.skillLvUpData.cost) && (!item.isSkillLvUpMaxLevel);
                    bool newCanUnlock = false;
                    // Here the new badge marks that another count can be bought. When paid by
                    // level it needs the level reached and the count not maxed; otherwise it
                    // follows gold5.
                    if (item.countData.canCostByUserLevel)
                    {
                        int costUserLevel =  item.countData.costUserLevel;
                        if (this.mainData.userData.userLevel >= costUserLevel && !item.isCountMaxLevel)
                        {
                            newCanUnlock = true;
                        }
                        tabBtn.newNode.visible = newCanUnlock;
                    }
                    else
                    {
                        tabBtn.newNode.visible = gold5;
                    }
                    // The tips badge is only considered while the new badge is off, so at most one
                    // of the two shows. It needs one affordable upgrade and a user level at or
                    // above the speed or skill unlock level. For example, level 4 with speed
                    // unlocking at 3 and skill at 6 passes the level check.
                    if (!tabBtn.newNode.visible)
                    {
                        var gold = gold2 || gold3 || gold4 || gold6;
                        var levelTisp = (this.mainData.userData.userLevel >= item.speedConfig.unlockLevel) || (this.mainData.userData.userLevel >= item.skillConfig.unlockLevel);
                        tabBtn.tipsNode.visible = gold && levelTisp;
                    }
                }
            }
        }

        /// <summary>
        /// 等级改变事件
        /// </summary>
        /// <param name="level"></param>
        private void changeLevelEvent(int level)
        {
            // Disaster badges are refreshed on every level change, before the event tab check that
            // may return early.
            this.checkDisasterTips();
            
            // The event tab's new badge stays hidden while that tab is open.
            if (_currentMenuIndex == 1)
            {
                this.tabBtn1.newNode.visible = false;
                return;
            }
            // The badge is only switched on here, when an event is unlocking; if none is, its
            // earlier visibility is kept.
            foreach (var item in mainData.allEventDataList)
            {
                if (item.status == EventStatus.Unlocking)
                {
                    this.tabBtn1.newNode.visible = true;
                    break;
                }
            }
        }
        /// <summary>
        /// 是否前面显示new状态改变
        /// </summary>
        private void statusOnChangedEvent()
        {
            // Each branch clears the tips badge of the tab just opened and then recomputes every
            // badge. changeLevelEvent does not read its argument, so 0 is passed. Tabs 1 to 4 also
            // post guide notifications, with tab 2 posting two; tab 5 posts none.
            if (_currentMenuIndex == 1)
            {
                this.tabBtn1.tipsNode.visible = false;
                changeLevelEvent(0);
                this.checkDisasterTips();
                this.checkHumanTipsNode();
                GuideDataHandler.PostNotification("Guide3ChangeTabNotification", null, null);
            }
            else if (_currentMenuIndex == 2)
            {
                this.tabBtn2.tipsNode.visible = false;
                changeLevelEvent(0);
                this.checkDisasterTips();
                this.checkHumanTipsNode();
                GuideDataHandler.PostNotification("Guide5ChangeTabNotification", null, null);
                GuideDataHandler.PostNotification("Guide7ChangeTabNotification", null, null);
            }
            else if (_currentMenuIndex == 3)
            {
                this.tabBtn3.tipsNode.visible = false;
                changeLevelEvent(0);
                this.checkDisasterTips();
                this.checkHumanTipsNode();
                GuideDataHandler.PostNotification("Guide8ChangeTabNotification", null, null);
            }
            else if (_currentMenuIndex == 4)
            {
                this.tabBtn4.tipsNode.visible = false;
                changeLevelEvent(0);
                this.checkDisasterTips();
                this.checkHumanTipsNode();
                GuideDataHandler.PostNotification("Guide9ChangeTabNotification", null, null);
            }
            else if (_currentMenuIndex == 5)
            {
                this.tabBtn5.tipsNode.visible = false;
                changeLevelEvent(0);
                this.checkDisasterTips();
                this.checkHumanTipsNode();
            }
        }

        //获取一个EventCell
        public MenuCellNode getEventCellNode(int eventId)
        {
            // Event cells exist only on tab 1, so any other tab returns null without scanning.
            if (_currentMenuIndex != 1)
            {
                return null;
            }
            // Only cells the list currently holds as children are scanned. The first one with a
            // matching event id is returned; otherwise the result is null.
            var array = this.cellList.GetChildren();
            foreach (MenuCellNode item in array)
            {
                if (item.uiData.eventData != null && item.uiData.eventData.id == eventId)
                {
                    return item;
                }
            }
            return null;
        }
        //获取一个
        public MenuCellNode getCellNode(MenuCellNodeType type)
        {
            // Unlike getEventCellNode, this scans whichever tab is open and returns the first cell
            // of the given type, or null.
            var array = this.cellList.GetChildren();
            foreach (MenuCellNode item in array)
            {
                if (item.uiData != null && item.uiData.type == type)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// 刷新菜单列表
        /// </summary>
        public void updateMenuCellList()
        {
            // The tab index is 1-based and the page index is 0-based: tab 3 reads page 2, which
            // belongs to the first disaster.
            _currentMenuCellList = _menuCellList[_currentMenuIndex - 1];
            if (_currentMenuIndex == 2)
            {
                if (!this.mainData.unlockAdTapHouse)
                {
                    // FindAll returns a new list, so the stored page keeps its ad cell for when
                    // the ad house is unlocked later.
                    _currentMenuCellList = _currentMenuCellList.FindAll((x) =>
                    {
                        return x.type != MenuCellNodeType.AdTapHouse;
                    });
                }
            }
            else if (_currentMenuIndex > 2)
            {
                // The ad decision uses the first cell's disaster, since every cell on a disaster
                // page shares the same DisasterData.
                var firstCell = _currentMenuCellList[0];
                if ((!this.mainData.unlockAdDisaster) || (!firstCell.disasterData.needShowAd))
                {
                    _currentMenuCellList = _currentMenuCellList.FindAll((x) =>
                    {
                        return x.type != MenuCellNodeType.DisasterAd;
                    });
                }
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// 外部调用创建实例
        /// </summary>
        public static new BottomNode CreateInstance()
        {
            // The cast requires the EducationUI package to map its BottomNode component to this
            // class.
            return (BottomNode)UIPackage.CreateObject("EducationUI", "BottomNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // Children are bound by position, so these indices must follow the component's child
            // order. The tab buttons sit in reverse, with tabBtn5 first, and the list is child 8.
            status = GetControllerAt(0);
            bg = (GImage)GetChildAt(0);
            tabBtn5 = (TabBtn)GetChildAt(1);
            tabBtn4 = (TabBtn)GetChildAt(2);
            tabBtn3 = (TabBtn)GetChildAt(3);
            tabBtn2 = (TabBtn)GetChildAt(4);
            tabBtn1 = (TabBtn)GetChildAt(5);
            cellList = (GList)GetChildAt(8);
        }
    }
}
