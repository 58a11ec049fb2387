/*
 * Checks the areas, rank entries and shop products that the module loader builds, and that the
 * player's changes survive a restart. Each test loads every module through the shared
 * ModuleManager and reads the resulting DataHandler and ConfigHandler instances. Tests that check
 * persistence change those instances and save that module's cache data. They then call Restart
 * from GameRun and load again, so the asserts run against fresh instances.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The areas, the shop and the rewards as the modules load them from event.bytes, shop.bytes
    /// and reward.bytes, with the player's tables from the saved preferences.
    /// </summary>
    public class AreaShopTests : GameRun
    {
        /// <summary>
        /// Each test calls this first, and again after every Restart, so the handlers are rebuilt
        /// from what was saved.
        /// </summary>
        private static ModuleManager Load()
        {
            ModuleManager modules = ConfigHandler<ModuleManager>.Instance;
            modules.LoadModules();
            return modules;
        }

        [Fact]
        public void AFreshPlayerHasOnlyTheMainAreaOpenAndARankEntryForEachArea()
        {
            Load();
            EventDataHandler events = DataHandler<EventDataHandler>.Instance;

            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, events.allEventDataList.Select(e => e.id));
            Assert.Equal(EventStatus.Unlock, events.getEventData("main").status);
            Assert.All(events.allEventDataList.Skip(1), e => Assert.Equal(EventStatus.Lock, e.status));
            Assert.Equal(1, events.getEventData("event1").id);
            Assert.Equal(12, events.getEventData("event2").goldKey);
            // An unknown area name yields null rather than an exception.
            Assert.Null(events.getEventData("nowhere"));
            Assert.Equal(5, DataHandler<RankDataHandler>.Instance.dayRankDatas.Count);
        }

        [Fact]
        public void ADayRankCountsFromZeroOnTheNextDay()
        {
            ModuleManager modules = Load();
            DataHandler<RankDataHandler>.Instance.dayRankDatas[0].setHumanCount(5);
            modules.moduleDatas[EduModule.Rank].SaveCacheData();

            // The count of 5 is saved and the server clock is moved one day ahead for the reload
            // only; the clock is put back before the assert. The count coming back as 0 shows that
            // loading on a later day starts the rank fresh instead of keeping the saved count.
            double now = NTPManger.Instance.doubleTime;
            NTPManger.Instance.ServerTime = now + TimeConfig.SECONDS_OF_DAY;
            Restart();
            Load();
            NTPManger.Instance.ServerTime = now;
            Assert.Equal(0, DataHandler<RankDataHandler>.Instance.dayRankDatas[0].bmobRank.count);
        }

        [Fact]
        public void AnAreaChangesStatusOnceAndKeepsItAfterARestart()
        {
            ModuleManager modules = Load();
            EventDataHandler events = DataHandler<EventDataHandler>.Instance;

            // Each transition succeeds once: Lock to Unlocking, then Unlocking to Unlock, and each
            // second call returns false. Moving an already unlocked area back to Unlocking also
            // returns false, while area 2 can still start unlocking.
            Assert.True(events.unlockingEventById(1));
            Assert.False(events.unlockingEventById(1));
            Assert.True(events.unlockEventById(1));
            Assert.False(events.unlockEventById(1));
            Assert.False(events.unlockingEventById(1));
            Assert.True(events.unlockingEventById(2));
            modules.moduleDatas[EduModule.Event].SaveCacheData();

            Restart();
            Load();
            events = DataHandler<EventDataHandler>.Instance;
            Assert.Equal(EventStatus.Unlock, events.getEventData("event1").status);
            Assert.Equal(EventStatus.Unlocking, events.getEventData("event2").status);
            Assert.Equal(EventStatus.Lock, events.getEventData("event3").status);
        }

        [Fact]
        public void AProductGivesItsRewardListAndItsPurchaseCountIsSaved()
        {
            ModuleManager modules = Load();
            ShopDataHandler shop = DataHandler<ShopDataHandler>.Instance;
            ShopProductConfig gems = shop.GetShopProducts(ShopProductType.gem).Single();

            ObjectKeyCount reward = ConfigHandler<RewardDataHandler>.Instance.GetRewardList(gems.RewardId).Single();
            Assert.Equal("resourceGem", reward.Key);
            Assert.Equal(100, reward.Count);

            // A purchase is recorded by raising currentCount directly. adsRemoved is false for a
            // fresh player and true only after the RemoveAds count has been saved and reloaded.
            shop.shopProductDatas[gems.ProductId].currentCount += 1;
            Assert.False(shop.adsRemoved);
            shop.shopProductDatas[ShopProductId.RemoveAds].currentCount += 1;
            modules.moduleDatas[EduModule.Shop].SaveCacheData();

            Restart();
            Load();
            shop = DataHandler<ShopDataHandler>.Instance;
            Assert.Equal(1, shop.shopProductDatas[gems.ProductId].currentCount);
            Assert.True(shop.adsRemoved);
        }
    }
}
