/*
 * Tests that a Pentago move places a marble before turning a quadrant, that fives decide the
 * winner or a draw, and that the suicide variant swaps the goals. The Five helper rescans each
 * finished board on its own to check the winner the game reports.
 */
using System.Linq;
using ConreteSimulators;
using HMI_Player.ConcreteViews;
using QueryInterpreter.ConcreteSimulators;
using Xunit;

namespace HMI_Player.Tests
{
    public class PentagoTests
    {
        /// <summary>
        /// Tries every start cell in four directions for five cells holding mark m. The x check
        /// needs no lower bound because dx is never negative.
        /// </summary>
        private static bool Five(int[,] b, int m)
        {
            return Enumerable.Range(0, 144).Any(k =>
            {
                // d picks the step: 0 is (1,0), 1 is (0,1), 2 is (1,1) and 3 is (1,-1). For
                // example, k = 40 gives x 4, y 0 and d 1.
                int x = k % 6, y = k / 6 % 6, d = k / 36, dx = d == 1 ? 0 : 1, dy = d == 0 ? 0 : d == 3 ? -1 : 1;
                return Enumerable.Range(0, 5).All(i => x + i * dx < 6 && y + i * dy >= 0 && y + i * dy < 6 && b[x + i * dx, y + i * dy] == m);
            });
        }

        [Fact]
        public void BothGamesArePlayedToAFiveOrAFullBoard()
        {
            foreach (var suicide in new[] { false, true })
            {
                var state = (PentagoState)GamePlay.PlayToEnd(suicide ? new PentagoSuicideSimulator() : new PentagoSimulator(),
                    suicide ? new PentagoSuicideSimulator() : new PentagoSimulator(), new PentagoSui_View());

                bool five0 = Five(state.BRD, 1), five1 = Five(state.BRD, 2);
                // Mark 1 belongs to player 0 and mark 2 to player 1. Fives for both players, or
                // for neither, expect -1.
                Assert.Equal(five0 == five1 ? -1 : five0 ? 0 : 1, state.Winner);
                Assert.True(five0 || five1 || !state.BRD.Cast<int>().Contains(0));
            }
        }

        [Fact]
        public void QuadrantTurnsMoveMarblesAfterThePlacement()
        {
            var state = new PentagoState();
            state.BRD[3, 0] = 2;
            // 35 empty cells times 8 turn choices.
            Assert.Equal(35 * 8, state.LegalActions().Count);

            var clockwise = (PentagoState)state.Clone();
            // The new marble at (4,0) and the one at (3,0) turn with quadrant 1 to (5,1) and
            // (5,0). Direction 1 below sends them to (3,1) and (3,2).
            clockwise.Apply(new[] { 4, 0, 1, 0 });
            Assert.Equal(2, clockwise.BRD[5, 0]);
            Assert.Equal(1, clockwise.BRD[5, 1]);
            Assert.Equal(2, clockwise.BRD.Cast<int>().Count(c => c != 0));
            Assert.Equal(1, clockwise.ActivePlayerIndex);

            state.Apply(new[] { 4, 0, 1, 1 });
            Assert.Equal(2, state.BRD[3, 2]);
            Assert.Equal(1, state.BRD[3, 1]);
            Assert.Equal(2, state.BRD.Cast<int>().Count(c => c != 0));
        }

        [Fact]
        public void FiveMadeByATurnWinsAndLosesInSuicide()
        {
            foreach (var simulator in new[] { new PentagoSimulator(), new PentagoSuicideSimulator() })
            {
                var state = (PentagoState)simulator.State;
                state.BRD[0, 0] = state.BRD[1, 0] = state.BRD[2, 0] = state.BRD[3, 1] = 1;

                // From the set-up marks, direction 1 sends (3,1) and the new (3,2) to (4,2) and
                // (5,2), so row 0 stays short.
                simulator.Play(state, new[] { 3, 2, 1, 1 });
                Assert.False(simulator.State.IsTerminal);

                // Direction 0 moves them to (4,0) and (3,0), filling row 0 from x 0 to 4.
                simulator.Play(state, new[] { 3, 2, 1, 0 });
                Assert.True(simulator.State.IsTerminal);
                Assert.Equal(0, simulator.State.Winner);
                Assert.Equal(simulator.Suicide ? new[] { 0.0, 1 } : new[] { 1.0, 0 }, simulator.Goals());
            }
        }

        [Fact]
        public void FivesForBothPlayersAtOnceDraw()
        {
            var state = new PentagoState();
            state.BRD[0, 0] = state.BRD[1, 0] = state.BRD[2, 0] = state.BRD[3, 1] = state.BRD[3, 2] = 1;
            state.BRD[0, 1] = state.BRD[1, 1] = state.BRD[2, 1] = state.BRD[4, 1] = state.BRD[4, 2] = 2;

            // The same turn fills row 0 with mark 1 and moves mark 2 from (4,2) to (3,1),
            // completing row 1.
            state.Apply(new[] { 5, 5, 1, 0 });
            Assert.True(state.IsTerminal);
            Assert.Equal(-1, state.Winner);
        }
    }
}
