/*
 * Debug panel that lists test actions in a virtual list and runs the one tapped. Each entry of
 * _actions pairs a display title with the name of a method of this class. listItemRenderer writes
 * the title onto a recycled TestCellNode, and DispatchTouchEvent maps the tapped cell back to its
 * entry and passes that name to invokeMethod. The actions reach the running game through
 * EducationNode.Instance, cached in eduNode during awake. A separate chain, testWriteRank1, then
 * createTable, then postRequest, then OnHTTPRequestFinished, creates Bmob rank tables one at a
 * time, kept in step by the counter fields.
 */
using DCET;
using FairyGUI;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using EducationUI;
using ETModel;
using cn.bmob.api;
using cn.bmob.io;
using cn.bmob.http;
using cn.bmob.response;
using cn.bmob.exception;
using BestHTTP;

namespace TestUI
{
    public class TestNode : GComponent
    {
		/// <summary>
		/// Static, so each disaster group's shown or hidden state survives closing and reopening
		/// the panel; true means the group is shown and the next toggle hides it.
		/// </summary>
		public static bool _showDi1 = true;
		public static bool _showDi2 = true;
		public static bool _showDi3 = true;
		/// <summary>
		/// Set from EducationNode.Instance in awake; every game-facing action goes through it.
		/// </summary>
		public EducationUI.EducationNode eduNode;
		/// <summary>
		/// State of the table-creation chain: _curentCount is the suffix of the current table,
		/// _currentEventId its event number and _totalCount the tables finished. _minCount and
		/// _maxCount bound the suffix and _maxEventId the event number; testWriteRank1 resets all
		/// of them.
		/// </summary>
		private int _curentCount;
		private int _currentEventId;
		private int _totalCount;
		private int _maxCount = 366;
		private int _maxEventId = 6;
		private string _string;
		private int _minCount;
        /// <summary>
        /// Rows of the debug list in display order; "title" is shown on the cell and "action" is
        /// the name of a method of this class handed to invokeMethod, so a new row needs a matching
        /// method.
        /// </summary>
        List<Dictionary<string, object>> _actions = new List<Dictionary<string, object>>()
        {
			new Dictionary<string, object> {
                { "title", "删除数据重来" },
                { "action", "testReloadGame" },
            },
			new Dictionary<string, object> {
                { "title", "解锁所有房子" },
                { "action", "testUnlockAllHouse" },
            },
			new Dictionary<string, object> {
                { "title", "出人速度满级" },
                { "action", "testMaxHumanSpeed" },
            },
			new Dictionary<string, object> {
                { "title", "隐藏周边按钮" },
                { "action", "testTestButton" },
            },
			new Dictionary<string, object> {
				{ "title", "添加大量金币" },
				{ "action", "testAddGold" },
			},
			new Dictionary<string, object> {
				{ "title", "添加大量宝石" },
				{ "action", "testAddGem" },
			},
			new Dictionary<string, object> {
				{ "title", "添加1000宝石" },
				{ "action", "testAddGem1" },
			},
			new Dictionary<string, object> {
				{ "title", "清除所有金币" },
				{ "action", "testCostGold" },
			},
			new Dictionary<string, object> {
                { "title", "添加进阶碎片" },
                { "action", "testAddDisasterSkillLvUpPiece" },
            },
			new Dictionary<string, object> {
				{ "title", "切换到区域1" },
				{ "action", "testchangeevent1" },
			},
			new Dictionary<string, object> {
				{ "title", "切换到区域2" },
				{ "action", "testchangeevent2" },
			},
			new Dictionary<string, object> {
				{ "title", "切换到区域3" },
				{ "action", "testchangeevent3" },
			},
			new Dictionary<string, object> {
				{ "title", "切换到区域4" },
				{ "action", "testchangeevent4" },
			},
			new Dictionary<string, object> {
				{ "title", "切换到区域5" },
				{ "action", "testchangeevent5" },
			},
			new Dictionary<string, object> {
                { "title", "增加第1种灾难个数" },
                { "action", "testAddDisasterCount1" },
            },
			new Dictionary<string, object> {
                { "title", "减少第1种灾难个数" },
                { "action", "testReduceDisaster1" },
            },
			new Dictionary<string, object> {
                { "title", "增加第2种灾难个数" },
                { "action", "testAddDisasterCount2" },
            },
			new Dictionary<string, object> {
                { "title", "减少第2种灾难个数" },
                { "action", "testReduceDisaster2" },
            },
			new Dictionary<string, object> {
                { "title", "增加第3种灾难个数" },
                { "action", "testAddDisasterCount3" },
            },
			new Dictionary<string, object> {
                { "title", "减少第3种灾难个数" },
                { "action", "testReduceDisaster3" },
            },
			new Dictionary<string, object> {
                { "title", "隐藏第1种灾难" },
                { "action", "testDisaster1" },
            },
			new Dictionary<string, object> {
                { "title", "隐藏第2种灾难" },
                { "action", "testDisaster2" },
            },
			new Dictionary<string, object> {
                { "title", "隐藏第3种灾难" },
                { "action", "testDisaster3" },
            },
			new Dictionary<string, object> {
                { "title", "评价提醒界面" },
                { "action", "testPopupRateWindow" },
            },
			new Dictionary<string, object> {
                { "title", "广告测试" },
                { "action", "testAds" },
            },
			new Dictionary<string, object> {
                { "title", "添加等级" },
                { "action", "TestAddLevel" },
            },
			new Dictionary<string, object> {
                { "title", "添加满级" },
                { "action", "TestAddMaxLevel" },
            },
			new Dictionary<string, object> {
                { "title", "测试离线奖励价值" },
                { "action", "testoutput" },
            },
		};
		public const string URL = "ui://szy81fhdqqb0g";
        public static TestNode CreateInstance()
        {
            return (TestNode)UIPackage.CreateObject("TestUI", "TestNode");
        }

        /// <summary>
        /// Three interleaved id groups: the first holds 1, 4, 7, 10, 13, and the other two hold the
        /// next two ids of each triple. The add and reduce actions index a group by the current
        /// event id, so event id 2 picks 7, 8 or 9, and event ids must stay within 0 to 4.
        /// </summary>
        public static List<int> Test1DisasterIds = new List<int>() { 1, 4, 7, 10, 13 };
        public static List<int> Test2DisasterIds = new List<int>() { 2, 5, 8, 11, 14 };
        public static List<int> Test3DisasterIds = new List<int>() { 3, 6, 9, 12, 15 };

        public GGraph background;
        public TestMAdapterNode adapterNode;

        public TestNode()
        {
        }

        /// <summary>
        /// The base call builds the children and runs ConstructFromXML, so adapterNode is bound
        /// before awake uses it.
        /// </summary>
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            this.awake();
        }

        public override void Dispose()
        {
            this.onGObjectDestroy();

            base.Dispose();
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 is the background graph and child 1 the TestMAdapterNode; the casts depend
            // on that order.
            this.background = (GGraph)this.GetChildAt(0);
            this.adapterNode = (TestMAdapterNode)this.GetChildAt(1);
        }

        void awake()
        {
            // FairyGUI's SetVirtual requires itemRenderer to be set first, so this assignment must
            // stay above it.
            this.adapterNode.list.itemRenderer = this.listItemRenderer;
            this.adapterNode.list.SetVirtual();

            this.reload();
            eduNode = EducationNode.Instance;
        }

        void onGObjectDestroy()
        {
        }

        void reload()
        {
            this.adapterNode.versionLabel.text = string.Format("Application version {0}", Application.version);
            // Setting numItems makes the virtual list render its visible rows through
            // listItemRenderer; the count follows _actions, so added rows appear without other
            // changes.
            this.adapterNode.list.numItems = _actions.Count;
        }

        private void listItemRenderer(int index, GObject obj)
        {
            // Cells are recycled across rows, so the title has to be rewritten on every render.
            var param = ListConvert.objectValue(_actions, index);
            (obj as TestCellNode).title = param.stringValue("title");

            var graph = obj as GButton;
            // Removing before adding keeps exactly one click handler on a cell that is rendered
            // many times.
            graph.onClick.Remove(this.DispatchTouchEvent);
            graph.onClick.Add(this.DispatchTouchEvent);
        }

        private void DispatchTouchEvent(EventContext context)
        {
            var sender = context.sender as GButton;
	        // In a virtual list the display child index differs from the data index once the list
	        // scrolls; ChildIndexToItemIndex converts it, so if the first visible child shows row
	        // 12, child 0 maps to index 12.
	        int index = this.adapterNode.list.ChildIndexToItemIndex(this.adapterNode.list.GetChildIndex(sender));
            var name = _actions[index].stringValue("action");
            this.invokeMethod(name);
        }

        private void testAddGold()
        {
            // Mathf.Pow works on floats, so the amount added is the float 1e25.
            eduNode.mainData.addGold(Mathf.Pow(10, 25));
        }

        private void testCostGold()
        {
            // Spends the whole current total, which leaves the gold balance at zero.
            eduNode.mainData.costGold(eduNode.mainData.getTotalGold);
        }

        private void testAddGem()
        {
            eduNode.mainData.addGem(100000000);
        }

        private void testAddGem1()
        {
            eduNode.mainData.addGem(1000);
        }

        private void testAddDisasterSkillLvUpPiece()
        {
            EducationNode.Instance.mainData.addDisasterSkillLvUpPiece(10);
        }

        private void testRequest()
        {
            // Sends fixed sample values to the "Pay" / "googleIapValidating" request;
            // IAPValidatingHandler receives the reply and does nothing with it.
            GameHTTP.HTTPRequest request = new GameHTTP.HTTPRequest("Pay", "googleIapValidating", IAPValidatingHandler);
            request.SetParams("userId", 111);
            request.SetParams("device", "android");
            request.SetParams("transactionId", 1234);
            request.SetParams("storeProductId", 12345);
            request.SetParams("price", "123");
            request.SetParams("currency", "currency");
            request.SetParams("receiptData", "receiptData");
            request.PopupType = GameHTTP.ErrorPopupType.None;
            request.RequestStart();
        }

        void IAPValidatingHandler(GameHTTP.HTTPRequest request, GameHTTP.HTTPMessage response)
        {
            
        }

        void testTestButton()
        {
            var defaultValue = 0f;
            // With defaultValue 0 this test is true only when alpha is exactly 0. In that case all
            // five buttons become fully opaque; any other alpha sets all five to 0.
            if(Math.Abs(eduNode.testButton.alpha - defaultValue) <= defaultValue)
            {
                eduNode.testButton.alpha = 1;
                eduNode.rebirthBtn.alpha = 1;
                eduNode.signTaskBtn.alpha = 1;
                eduNode.earnBtn.alpha = 1;
                eduNode.rankBtn.alpha = 1;
            }
            else
            {
                eduNode.testButton.alpha = 0;
                eduNode.rebirthBtn.alpha = 0;
                eduNode.signTaskBtn.alpha = 0;
                eduNode.earnBtn.alpha = 0;
                eduNode.rankBtn.alpha = 0;
            }
        }

        void testReloadGame()
        {
            // Clears every saved PlayerPrefs value before quitting, so the next launch starts from
            // empty data; Application.Quit has no effect inside the Unity editor.
            PlayerPrefs.DeleteAll();
            Application.Quit();
        }

        void testNumberChange()
        {
            // A 1 followed by zeros and the all-9 value for each digit count from 4 to 13, then a
            // 29-digit and a 261-digit string; each is logged next to its toMPString result.
            var values = new List<string>
            {
                "1" + "000",
                "9" + "999",
                "1" + "0000",
                "9" + "9999",
                "1" + "00000",
                "9" + "99999",
                "1" + "000000",
                "9" + "999999",
                "1" + "0000000",
                "9" + "9999999",
                "1" + "00000000",
                "9" + "99999999",
                "1" + "000000000",
                "9" + "999999999",
                "1" + "0000000000",
                "9" + "9999999999",
                "1" + "00000000000",
                "9" + "99999999999",
                "1" + "000000000000",
                "9" + "999999999999",
                "1234567890123456789" + "0123456890",
                "1234567890123456789" + "0123456890" + "1234567890123456789" + "0123456890" + "1234567890123456789" + "0123456890" + "1234567890123456789" + "0123456890" + "1234567890123456789" + "0123456890" + "1234567890123456789" + "0123456890" + "1234567890123456789" + "0123456890" + "1234567890123456789" + "0123456890" + "1234567890123456789" + "0123456890"
            };
            foreach(var value in values)
            {
                Debug.Log(string.Format("number {0}=>{1}", value, ObjectConvert.toMPString(value)));
            }
        }

        void testPopupRateWindow()
        {
            RateWindow rateWindow = new RateWindow();
            SingletonData<PopupManager>.Instance.ShowWindow(rateWindow);
        }

        void testAds()
        {
            // Requests the rewarded video with the "levelup" and "ad_levelup_click" arguments;
            // playAdResult ignores the outcome.
            eduNode.playRewardedVideoAd("levelup", "ad_levelup_click", playAdResult);
        }

		void playAdResult(bool ret)
		{
		}

        void TestAddLevel()
        {
            eduNode.mainData.addExp(100);
            eduNode.mainData.upgradeLevel(0);
        }
        void TestAddMaxLevel()
        {
            eduNode.mainData.userData.testSetMaxLevel();
            eduNode.mainData.upgradeLevel(0);
        }

        void testchangeevent1()
        {
            // Numbering is one ahead of the event names: testchangeevent1 loads "main", and
            // testchangeevent2 to testchangeevent5 load "event1" to "event4".
            this.testchangeevent("main");
        }

        void testchangeevent2()
        {
            this.testchangeevent("event1");
        }

        void testchangeevent3()
        {
            this.testchangeevent("event2");
        }

        void testchangeevent4()
        {
            this.testchangeevent("event3");
        }

        void testchangeevent5()
        {
            this.testchangeevent("event4");
        }

        void testchangeevent(string eventName)
        {
            // An unknown name returns null and nothing happens. On a hit it logs a start-play
            // record with the user level. It then passes the config key and "currentSceneName" to
            // SetStringToUserDefaults and unlocks the event, and only after that asks PopupManager
            // to reload the scene for that key.
            var eventData = DataHandler<EventDataHandler>.Instance.getEventData(eventName);
            if (eventData != null)
            {
                TTrackerSDKManager.Instance.LogStartPlay(
                    EducationNode.Instance.mainData.userData.userLevel,
                    "解锁区域",
                    eventData.id);
                Common.SetStringToUserDefaults(eventData.config.Key, "currentSceneName");
                DataHandler<EventDataHandler>.Instance.unlockEventById(eventData.id);
                SingletonData<PopupManager>.Instance.ReloadEducationScene(eventData.config.Key);
            }
        }

        void testoutput()
        {
			// Shows the offline reward window with the maximum offline reward as both amounts,
			// along with the gold resource key.
			double val = eduNode.mainData.getMaxOfflineReward();
            OfflineRewardWindow window = new OfflineRewardWindow(val, val, DataHandler<OfflineDataHandler>.Instance.resourceGoldKey);
            SingletonData<PopupManager>.Instance.ShowWindow(window);
        }

        void testDisaster1()
        {
            // Toggle. Hiding makes each disaster whose id is in Test1DisasterIds invisible, moves
            // it to eduNode's position and calls registerGuide. Showing makes it visible again and
            // calls removeRegisterGuide but leaves it at that position. Every element of disasters
            // is cast to Disaster, which throws for any other type.
            if (_showDi1)
            {
                _showDi1 = false;
                foreach (var temp in eduNode.unitMgr.disasters)
                {
                    var item = (Disaster)temp;
                    if (Test1DisasterIds.Exists((int x) => { return x == item.disasterData.id; }))
                    {
                        item.node.visible = false;
                        item.node.xy = eduNode.xy;
                        item.registerGuide();
                    }
                }
            }
            else
            {
                _showDi1 = true;
                foreach (var temp in eduNode.unitMgr.disasters)
                {
                    var item = (Disaster)temp;
                    if (Test1DisasterIds.Exists((int x) => { return x == item.disasterData.id; }))
                    {
                        item.node.visible = true;
                        item.removeRegisterGuide();
                    }
                }
            }
        }

        /// <summary>
        /// Same toggle as testDisaster1, for the Test2DisasterIds group and tracked by _showDi2.
        /// </summary>
        void testDisaster2()
        {
            if (_showDi2)
            {
                _showDi2 = false;
                foreach (var temp in eduNode.unitMgr.disasters)
                {
                    var item = (Disaster)temp;
                    if (Test2DisasterIds.Exists((int x) => { return x == item.disasterData.id; }))
                    {
                        item.node.visible = false;
                        item.node.xy = eduNode.xy;
                        item.registerGuide();
                    }
                }
            }
            else
            {
                _showDi2 = true;
                foreach (var temp in eduNode.unitMgr.disasters)
                {
                    var item = (Disaster)temp;
                    if (Test2DisasterIds.Exists((int x) => { return x == item.disasterData.id; }))
                    {
                        item.node.visible = true;
                        item.removeRegisterGuide();
                    }
                }
            }
        }

        /// <summary>
        /// Same toggle as testDisaster1, for the Test3DisasterIds group and tracked by _showDi3.
        /// </summary>
        void testDisaster3()
        {
            if (_showDi3)
            {
                _showDi3 = false;
                foreach (var temp in eduNode.unitMgr.disasters)
                {
                    var item = (Disaster)temp;
                    if (Test3DisasterIds.Exists((int x) => { return x == item.disasterData.id; }))
                    {
                        item.node.visible = false;
                        item.node.xy = eduNode.xy;
                        item.registerGuide();
                    }
                }
            }
            else
            {
                _showDi3 = true;
                foreach (var temp in eduNode.unitMgr.disasters)
                {
                    var item = (Disaster)temp;
                    if (Test3DisasterIds.Exists((int x) => { return x == item.disasterData.id; }))
                    {
                        item.node.visible = true;
                        item.removeRegisterGuide();
                    }
                }
            }
        }

        void testUnlockAllHouse()
        {
            var data = eduNode.mainData;
            // Calls unlockHouse for every house in houseDatas, whether or not it is already
            // unlocked.
            foreach (HouseData house in data.houseDatas)
            {
                data.unlockHouse(house);
            }
        }

        void testMaxHumanSpeed()
        {
            var data = eduNode.mainData;
            // Passes the configured maximum speed level straight to upgradeSpeed.
            data.humanData.upgradeSpeed(data.humanData.config.speedMaxLevel);
        }

        void testAddDisasterCount1()
        {
            // Picks the first group's id for the current event, so event id 1 gives 4, then adds
            // one disaster of that type; the lookup result's data is read without a null check.
            var disasterId = Test1DisasterIds[eduNode.mainData.currentEventData.id];
            var disasterUIData = eduNode.mainData.getDisasterUIDataById(disasterId);
            this.testAddDisasterCount(disasterUIData.data);
        }

        void testReduceDisaster1()
        {
            var disasterId = Test1DisasterIds[eduNode.mainData.currentEventData.id];
            var disasterUIData = eduNode.mainData.getDisasterUIDataById(disasterId);
            this.testReduceDisaster(disasterUIData.data);
        }

        void testAddDisasterCount2()
        {
            var disasterId = Test2DisasterIds[eduNode.mainData.currentEventData.id];
            var disasterUIData = eduNode.mainData.getDisasterUIDataById(disasterId);
            this.testAddDisasterCount(disasterUIData.data);
        }

        void testReduceDisaster2()
        {
            var disasterId = Test2DisasterIds[eduNode.mainData.currentEventData.id];
            var disasterUIData = eduNode.mainData.getDisasterUIDataById(disasterId);
            this.testReduceDisaster(disasterUIData.data);
        }

        void testAddDisasterCount3()
        {
            var disasterId = Test3DisasterIds[eduNode.mainData.currentEventData.id];
            var disasterUIData = eduNode.mainData.getDisasterUIDataById(disasterId);
            this.testAddDisasterCount(disasterUIData.data);
        }

        void testReduceDisaster3()
        {
            var disasterId = Test3DisasterIds[eduNode.mainData.currentEventData.id];
            var disasterUIData = eduNode.mainData.getDisasterUIDataById(disasterId);
            this.testReduceDisaster(disasterUIData.data);
        }

        /// <summary>
        /// Raises the stored count by 1, spawns a unit at the centre of worldNode (half its size),
        /// then refreshes the disaster buff, in that order.
        /// </summary>
        void testAddDisasterCount(DisasterData disasterData)
        {
            eduNode.mainData.testUpgradeDisaster(disasterData, "count", 1);
            eduNode.unitMgr.createDisasterByPosition(disasterData, eduNode.worldNode.size * 0.5f);
            eduNode.updateDisasterBuffEvent(disasterData);
        }

        /// <summary>
        /// Mirror of testAddDisasterCount: lowers the count by 1, removes one unit through
        /// reduceDisaster, then refreshes the buff.
        /// </summary>
        void testReduceDisaster(DisasterData disasterData)
        {
            eduNode.mainData.testUpgradeDisaster(disasterData, "count", -1);
            eduNode.unitMgr.reduceDisaster(disasterData);
            eduNode.updateDisasterBuffEvent(disasterData);
        }

        void testWriteRank()
        {
            Global.Instance.testWriteRank();
        }

		void testWriteRank1()
		{
            // Resets the chain to event 0 and suffix 0, with suffixes 0 to 366 and event ids 0 to
            // 6, then starts it; a full run covers 367 × 7 = 2569 tables.
            _totalCount = 0;
            _curentCount = 0;
            _currentEventId = 0;
            _maxEventId = 6;
            _string = "Day";
            _maxCount = 366;
            _minCount = 0;
            _curentCount = _minCount;
            createTable();

		}

        void createTable()
        {
            var userName = DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.showName;
            var userId = DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId;
            // Example: suffix "Day", event 2 and count 15 give "IOSRankDayPro215".
            string tableName = string.Format("IOSRank{0}Pro{1}{2}", _string, _currentEventId, _curentCount);
            // First row for the table: the current user's id and display name, a zero count and
            // the "Pro" rank key.
            BmobRank rankRecord = new BmobRank();
            rankRecord.userId = userId;
            rankRecord.name = userName;
            rankRecord.count = 0.0;
            rankRecord.rankKey = "Pro";
            // On an error it logs the message and calls createTable again with unchanged counters,
            // so it repeats until a create succeeds; on success it goes on to postRequest for the
            // same table.
            Global.Instance.bmobUnity.Create(tableName, rankRecord, (CreateCallbackData resp, BmobException exception) =>
            {
                if (exception != null)
                {
                    Debug.LogError("保存失败, 失败原因为： " + exception.Message);
                    createTable();
                }
                else
                {
                    Debug.Log("保存成功, @" + resp.createdAt);
                    postRequest(tableName);
                }
            });
        }

        void postRequest(string key)
		{
            Debug.Log("testWriteRank1.post");
            // POSTs to the Bmob REST tableIndex endpoint for this table, with headers carrying the
            // app keys and a JSON content type.
            HTTPRequest request = new HTTPRequest(new Uri("https://api2.bmob.cn/1/tableIndex/" + key), HTTPMethods.Post, OnHTTPRequestFinished);
            request.AddHeader("postman-token", "YOUR_POSTMAN_TOKEN");
            request.AddHeader("cache-control", "no-cache");
            request.AddHeader("content-type", "application/json");
            request.AddHeader("x-bmob-master-key", "YOUR_BMOB_MASTER_KEY");
            request.AddHeader("x-bmob-rest-api-key", "YOUR_BMOB_REST_API_KEY");
            request.AddHeader("x-bmob-application-id", "YOUR_BMOB_APPLICATION_ID");
            // The body lists userId and rankKey as the keys with unique set to true, serialized as
            // UTF-8 bytes for the raw request data.
            var ret = JsonParse.SerializeObject(new Dictionary<string, object> {
                { "keys", new List<string> { "userId", "rankKey" } },
                { "unique", true } });
            byte[] postBytes = System.Text.Encoding.UTF8.GetBytes(ret);
            request.RawData = postBytes;
			// The tag carries the table name so OnHTTPRequestFinished can repost the same table
			// when the request fails.
			request.Tag = key;
			request.Send();
		}

        void OnHTTPRequestFinished(HTTPRequest request, HTTPResponse response)
        {
			string tableKey = request.Tag.toString();
            // A null response or any status other than 200 reposts the same table. On 200 the
            // counters advance. After suffix 366 of event 0 succeeds, _curentCount becomes 367 and
            // exceeds _maxCount, so event 1 starts again at suffix 0. Once the event id passes 6,
            // the chain logs its totals and stops.
            if (response != null && response.StatusCode == 200) // Success
            {
                _totalCount += 1;
                _curentCount += 1;
                if (_curentCount > _maxCount)
                {
                    _currentEventId += 1;
                    if (_currentEventId > _maxEventId)
                    {
                        Debug.LogError("create table over, currentEventid:" + _currentEventId + ", currentCount:" + _curentCount + ", totalCount:" + _totalCount);
                        return;
                    }
                    else
                    {
                        _curentCount = _minCount;
                        createTable();
                    }
                }
                else
                {
                    createTable();

                }
            }
            else
            {
				postRequest(tableKey);
            }
        }
    }
}
