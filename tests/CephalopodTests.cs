using System.Linq;
using ConreteSimulators;
using HMI_Player.ConcreteViews;
using QueryInterpreter.ConcreteSimulators;
using Xunit;

namespace HMI_Player.Tests
{
    public class CephalopodTests
    {
        [Fact]
        public void GameIsPlayedToAFullBoardWhereMoreDiceWin()
        {
            var state = (CephalopodState)GamePlay.PlayToEnd(new CephalopodSimulator(), new CephalopodSimulator(), new CephalopodView());

            var dice = state.BRD.Cast<int>().ToList();
            Assert.DoesNotContain(0, dice);
            Assert.Equal(dice.Count(d => d > 0) > dice.Count(d => d < 0) ? 0 : 1, state.Winner);
        }
    }
}
