/*
 * Checks Nine-board tic-tac-toe through NbState on a 9 by 9 board of small 3 by 3 boards. A full
 * game must end with the last mover winning, or with a draw on a full board. Hand-built positions
 * check that a mark forces the next move into the matching small board unless that board is full,
 * and that three in a row counts only inside one small board.
 */
using System.Linq;
using ConreteSimulators;
using HMI_Player.ConcreteViews;
using QueryInterpreter.ConcreteSimulators;
using Xunit;

namespace HMI_Player.Tests
{
    public class NineBoardTests
    {
        [Fact]
        public void GameIsPlayedToALineOrAFullBoard()
        {
            var state = (NbState)GamePlay.PlayToEnd(new NbSimulator(), new NbSimulator(), new NineBoardTTT_View());

            // Either the player who just moved won, or nobody won and no cell is empty.
            Assert.True(state.Winner == 1 - state.ActivePlayerIndex || state.Winner == -1 && state.Empty == 0);
        }

        [Fact]
        public void MarkIsForcedIntoTheSmallBoardPlacedAsThePreviousOneUnlessItIsFull()
        {
            var state = new NbState();
            Assert.Equal(81, state.LegalActions().Count);

            state.Apply(new[] { 4, 2 });
            // The mark at (4,2) sits at column 1, row 2 of its small board, so the next move must
            // go to x 3 to 5 and y 6 to 8.
            Assert.Equal(new[] { 3, 4, 5 }, state.LegalActions().Select(a => a[0]).Distinct());
            Assert.Equal(new[] { 6, 7, 8 }, state.LegalActions().Select(a => a[1]).Distinct());

            for (int x = 3; x < 6; x++)
            {
                for (int y = 6; y < 9; y++)
                {
                    state.BRD[x, y] = (x + y / 2) % 2;
                }
            }
            // Filling that small board frees the choice: 81 cells minus the played one and the
            // nine filled leaves 71.
            Assert.Equal(81 - 10, state.LegalActions().Count);
        }

        [Fact]
        public void ThreeInARowOfASmallBoardWins()
        {
            var state = new NbState();
            state.BRD[6, 0] = state.BRD[7, 1] = 1;
            state.ActivePlayerIndex = 1;
            // Player 1 completes the diagonal (6,0), (7,1), (8,2) of the top-right small board.
            state.Apply(new[] { 8, 2 });

            Assert.True(state.IsTerminal);
            Assert.Equal(1, state.Winner);

            state = new NbState();
            state.BRD[2, 0] = state.BRD[3, 0] = 0;
            // (2,0), (3,0) and (4,0) cross two small boards, so they do not make a line.
            state.Apply(new[] { 4, 0 });
            Assert.False(state.IsTerminal);
        }
    }
}
