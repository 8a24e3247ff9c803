/*
 * Checks Breakthrough through BreakthroughState, with pieces stored as the owning player's index
 * and player 0 moving toward row 7. A full game played by GamePlay must end with a winner's piece
 * on its far row or with no enemy piece left. Hand-built positions on an emptied 8 by 8 board
 * check that straight moves cannot capture, that diagonal moves can, and that either winning
 * condition ends the game at once.
 */
using System.Linq;
using ConreteSimulators;
using HMI_Player.ConcreteViews;
using QueryInterpreter.ConcreteSimulators;
using Xunit;

namespace HMI_Player.Tests
{
    public class BreakthroughTests
    {
        private static BreakthroughState EmptyBoard()
        {
            // The shared statics are initialized before any state is built, as every test here
            // does.
            BreakthroughState.InitializeStatics();
            var state = new BreakthroughState();
            // All 64 cells are cleared so that only the pieces a test places are on the board.
            foreach (int x in Enumerable.Range(0, 8))
            {
                foreach (int y in Enumerable.Range(0, 8))
                {
                    state.BRD[x, y] = BreakthroughState.EMPTY;
                }
            }
            return state;
        }

        [Fact]
        public void GameIsPlayedUntilAPieceReachesTheFarRowOrTheLastEnemyIsTaken()
        {
            BreakthroughState.InitializeStatics();
            var state = (BreakthroughState)GamePlay.PlayToEnd(new BreakthroughSimulator(), new BreakthroughSimulator(), new Breakthrough_View());

            // Player 0 wins on row 7 and player 1 on row 0, so the far-row check compares each
            // cell of that row with the winner's index.
            int winner = state.Winner, farRow = winner == 0 ? 7 : 0;
            Assert.True(Enumerable.Range(0, 8).Any(x => state.BRD[x, farRow] == winner)
                || !state.BRD.Cast<int>().Contains(1 - winner));
        }

        [Fact]
        public void PiecesCaptureOnlyDiagonally()
        {
            var state = EmptyBoard();
            state.BRD[3, 3] = 0;
            state.BRD[3, 4] = 1;
            state.BRD[4, 4] = 1;

            // Actions are from x, from y, to x, to y. The piece on d4 is blocked straight ahead by
            // the enemy on d5, so only c5 (empty) and e5 (a capture) remain, in this fixed order.
            var actions = state.LegalActions();
            Assert.Equal(new[] { new[] { 3, 3, 2, 4 }, new[] { 3, 3, 4, 4 } }, actions);

            // The capture on e5 leaves d5 standing, so the game goes on and the turn passes to
            // player 1.
            state.Apply(actions[1]);
            Assert.Equal(0, state.BRD[4, 4]);
            Assert.Equal(BreakthroughState.EMPTY, state.BRD[3, 3]);
            Assert.False(state.IsTerminal);
            Assert.Equal(1, state.ActivePlayerIndex);
        }

        [Fact]
        public void ReachingTheFarRowOrTakingTheLastPieceWins()
        {
            var state = EmptyBoard();
            state.BRD[0, 6] = 0;
            state.BRD[7, 1] = 1;

            var up = (BreakthroughState)state.Clone();
            up.Apply(new[] { 0, 6, 0, 7 });
            Assert.True(up.IsTerminal);
            Assert.Equal(0, up.Winner);

            var down = (BreakthroughState)state.Clone();
            // The clone has its own copy of BRD, so changing the turn and playing here leaves the
            // original position untouched.
            down.ActivePlayerIndex = 1;
            down.Apply(new[] { 7, 1, 7, 0 });
            Assert.True(down.IsTerminal);
            Assert.Equal(1, down.Winner);

            var last = EmptyBoard();
            last.BRD[3, 3] = 0;
            last.BRD[4, 4] = 1;
            // Taking the only enemy piece wins even though it is far from row 7.
            last.Apply(new[] { 3, 3, 4, 4 });
            Assert.True(last.IsTerminal);
            Assert.Equal(0, last.Winner);
        }
    }
}
