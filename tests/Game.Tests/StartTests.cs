/*
 * Starts the program through the host and runs it for 0.1 seconds, when Loading must be the active
 * scene. After another 0.5 seconds BlackScene must be active, the player must be at level 1 and
 * the main event's data must be loaded.
 */
using Host;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class StartTests : GameRun
    {
        [Fact]
        public void TheStartLoadsThePlayersDataAndOpensTheGameScene()
        {
            Program.Start();
            Program.Run(0.1f);
            Assert.Equal("Loading", SceneManager.GetActiveScene().name);

            Program.Run(0.5f);
            Assert.Equal("BlackScene", SceneManager.GetActiveScene().name);
            Assert.Equal(1, DataHandler<UserDataHandler>.Instance.GameUserData.userLevel);
            Assert.Equal("main", DataHandler<EventDataHandler>.Instance.getEventData("main").config.Key);
        }
    }
}
