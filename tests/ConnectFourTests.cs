/*
 * Checks Connect Four and its suicide variant on boards built from column strings. Full games
 * played by GamePlay must end with a winner who made the last move or with no empty cell. Single
 * drops check a four in each direction and the non-wins. The two simulators score the same four in
 * opposite ways. A full column is not offered, and filling the board without a four draws.
 */
using System.Linq;
using ConreteSimulators;
using HMI_Player.ConcreteViews;
using QueryInterpreter.ConcreteSimulators;
using Xunit;

namespace HMI_Player.Tests
{
    public class ConnectFourTests
    {
        public ConnectFourTests()
        {
            // xUnit builds a new instance for each test, so the statics are initialized before
            // every test.
            ConnectFourState.InitializeStatics();
        }

        //columns separated by spaces, each its discs from the bottom up
        private static ConnectFourState Board(string columns)
        {
            var state = new ConnectFourState();
            var discs = columns.Split(' ');
            for (int x = 0; x < discs.Length; x++)
            {
                for (int y = 0; y < discs[x].Length; y++)
                {
                    // The characters '0' and '1' become player indices, and cells not named keep
                    // the value of a new state.
                    state.BRD[x, y] = discs[x][y] - '0';
                }
            }
            return state;
        }

        private static void CheckEnd(IGameState end)
        {
            var state = (ConnectFourState)end;
            // A game without a winner must have ended on a full board.
            Assert.True(state.Winner >= 0 || !state.BRD.Cast<int>().Contains(ConnectFourState.EMPTY));
            // Turns pass after each move, so any winner is the player who is not now active.
            Assert.True(state.Winner < 0 || state.Winner == 1 - state.ActivePlayerIndex);
        }

        [Fact]
        public void ConnectFourIsPlayedToTheEnd()
        {
            CheckEnd(GamePlay.PlayToEnd(new ConnectFourSimulator(), new ConnectFourSimulator(), new Connect4_View()));
        }

        [Fact]
        public void ConnectFourSuicideIsPlayedToTheEnd()
        {
            CheckEnd(GamePlay.PlayToEnd(new ConnectFourSuicideSimulator(), new ConnectFourSuicideSimulator(), new Connect4_View()));
        }

        /// <summary>
        /// Player 0 drops in the given column. In the first case the column is a vertical four. In
        /// the second the bottom row becomes 0000 across columns 0 to 3. In the third, (3,3) ends
        /// the rising diagonal from (0,0). In the fourth, (2,1) completes the falling diagonal from
        /// (0,3) to (3,0). The last two make no four: one is a full column, the other leaves a gap.
        /// </summary>
        [Theory]
        [InlineData("000 11 1", 0, 0)]
        [InlineData("0 0  0 1 1", 2, 0)]
        [InlineData("0 10 110 111", 3, 0)]
        [InlineData("1110 110 1 0", 2, 0)]
        [InlineData("111000", 1, -1)]
        [InlineData("0 0 0", 4, -1)]
        public void FourInAnyDirectionWinsForTheMover(string columns, int column, int winner)
        {
            var state = Board(columns);
            state.Apply(new[] { column });
            Assert.Equal(winner, state.Winner);
            Assert.Equal(winner >= 0, state.IsTerminal);
        }

        [Fact]
        public void SuicideSimulatorMakesTheFourLose()
        {
            var normal = new ConnectFourSimulator();
            var suicide = new ConnectFourSuicideSimulator();
            // Player 1 drops a fourth disc into column 0 for a vertical four. The normal simulator
            // scores it 1 for player 1, and the suicide simulator gives the point to player 0.
            var state = Board("111 0 0");
            state.ActivePlayerIndex = 1;
            normal.Play(state, new[] { 0 });
            suicide.Play(state, new[] { 0 });
            Assert.Equal(new[] { 0.0, 1.0 }, normal.Goals());
            Assert.Equal(new[] { 1.0, 0.0 }, suicide.Goals());
        }

        [Fact]
        public void FullColumnIsNotLegalAndFullBoardDraws()
        {
            // Seven columns hold six discs and the last holds five, so column 7 is the only legal
            // drop; player 1's disc fills the board with no four.
            var state = Board("001100 001100 001100 110011 001100 001100 001100 11001");
            Assert.Equal(new[] { 7 }, state.LegalActions().Select(a => a[0]));
            state.ActivePlayerIndex = 1;
            state.Apply(new[] { 7 });
            Assert.True(state.IsTerminal);
            Assert.Equal(-1, state.Winner);
        }
    }
}
