using Host;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class StartTests : GameRun
    {
        [Fact]
        public void StartSceneForwardsToTheLoadingScene()
        {
            Program.Start();
            Program.Run(0.1f);

            Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        }
    }
}
