/*
 * Checks Lines of Action on the 8 by 8 and 7 by 7 boards. Full games played by GamePlay must end
 * with every piece of the winner in one group. Hand-built 8 by 8 positions check move lengths,
 * blocking and captures, and who wins when a move connects one or both sides. Pieces are stored as
 * player index plus one, and OneGroup flood-fills a player's pieces over all eight neighbours.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ConreteSimulators;
using HMI_Player.ConcreteViews;
using QueryInterpreter.ConcreteSimulators;
using Xunit;

namespace HMI_Player.Tests
{
    public class LinesOfActionTests
    {
        [Fact]
        public void EightByEightGameEndsWithTheWinnerInOneGroup()
        {
            LinesOfActionState.InitializeStatics();
            var state = (LinesOfActionState)GamePlay.PlayToEnd(new LinesOfActionSimulator(), new LinesOfActionSimulator(), new LinesOfAction_View());
            Assert.NotEqual(-1, state.Winner);
            // The winner's pieces are stored as its index plus one.
            Assert.True(OneGroup(state.BRD, state.Winner + 1));
        }

        [Fact]
        public void SevenBySevenGameEndsWithTheWinnerInOneGroup()
        {
            LinesOfAction7State.InitializeStatics();
            var state = (LinesOfAction7State)GamePlay.PlayToEnd(new LinesOfAction7Simulator(), new LinesOfAction7Simulator(), new LinesOfActionSmall_View());
            Assert.NotEqual(-1, state.Winner);
            Assert.True(OneGroup(state.BRD, state.Winner + 1));
        }

        [Fact]
        public void MoveLengthCountsTheWholeLineAndOnlyEnemiesBlock()
        {
            //row 4 counts a4 and h4, the diagonal jumps the enemy e5, the column lands on d6, the antidiagonal jumps e3
            var state = Position("d4 h4 h8 d6 e3", "a4 e5");
            var texts = state.LegalActions().Where(a => a[0] == 3 && a[1] == 3).Select(a => Text(state, a));
            // g7 is missing because the enemy on e5 blocks it, and d6 because an own piece stands
            // there; the ordinal sort puts '-' before 'x'.
            Assert.Equal(new[] { "d4-a1", "d4-b6", "d4-d2", "d4-f2", "d4-g4", "d4xa4" }, texts.OrderBy(t => t, StringComparer.Ordinal));
        }

        [Fact]
        public void ConnectingWinsAndConnectingBothGoesToTheMover()
        {
            var state = Position("a1 c1", "h7 h5");
            // Moving a1 to b2 joins c1, so player 0's pieces form one group and the mover wins.
            Play(state, "a1-b2");
            Assert.True(state.IsTerminal);
            Assert.Equal(0, state.Winner);

            state = Position("a3 c2", "c3 h8 h7");
            // The capture leaves player 1 with only h8 and h7, which are connected, while player
            // 0's c2 and c3 are connected too, so the win goes to the mover.
            Play(state, "a3xc3");
            Assert.Equal(2, state.BRD.Cast<int>().Count(p => p == 2));
            Assert.Equal(0, state.Winner);

            state = Position("a3 c2 f5", "c3 h8 h7");
            Play(state, "a3xc3");
            // With f5 cut off, only player 1 is connected, so player 1 wins.
            Assert.Equal(1, state.Winner);
        }

        private static LinesOfActionState Position(params string[] pieces)
        {
            LinesOfActionState.InitializeStatics();
            // The first string gives player 0's cells (value 1) and the second gives player 1's
            // (value 2) on a fresh 8 by 8 board.
            var state = new LinesOfActionState { BRD = new int[8, 8] };
            for (int p = 0; p < 2; p++)
            {
                foreach (var cell in pieces[p].Split(' '))
                {
                    state.BRD[cell[0] - 'a', cell[1] - '1'] = p + 1;
                }
            }
            return state;
        }

        private static string Text(IGameState state, int[] action)
        {
            return state.ActionToHuman(state.ActivePlayerIndex, action, new List<Point>());
        }

        private static void Play(IGameState state, string text)
        {
            state.Apply(state.LegalActions().Single(a => Text(state, a) == text));
        }

        private static bool OneGroup(int[,] brd, int piece)
        {
            var cells = new List<Point>();
            for (int x = 0; x < brd.GetLength(0); x++)
            {
                for (int y = 0; y < brd.GetLength(1); y++)
                {
                    if (brd[x, y] == piece)
                        cells.Add(new Point(x, y));
                }
            }
            // The flood fill starts from the first piece found, so a player with no pieces makes
            // cells[0] throw.
            var group = new List<Point> { cells[0] };
            for (int i = 0; i < group.Count; i++)
            {
                // The loop scans the group as it grows, adding each unvisited piece within one
                // step in any direction; true means every piece was reached.
                group.AddRange(cells.Where(c => !group.Contains(c) && Math.Abs(c.X - group[i].X) <= 1 && Math.Abs(c.Y - group[i].Y) <= 1).ToList());
            }
            return group.Count == cells.Count;
        }
    }
}
