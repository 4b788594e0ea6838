using Xunit;
namespace Game.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Boots()
        {
            GameHarness.NewGame();
            var panel = GameHarness.Boot(() => GameHarness.BuildGrid(4, 2));
            Assert.NotNull(panel);
            GameHarness.NewGame();
            Assert.NotNull(GameHarness.Boot(() => GameHarness.BuildGrid(4, 2)));
        }
    }
}
