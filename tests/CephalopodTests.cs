/*
 * Checks Cephalopod, where player 0's dice are positive values, player 1's are negative and 0
 * marks an empty cell. A full game played by GamePlay must end with no empty cell, won by the
 * player with more dice. A hand-built position checks which neighbour sets the centre can capture,
 * the cells an action highlights, and the board after a capture.
 */
using System.Collections.Generic;
using System.Drawing;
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

            // 0 is an empty cell; a winner of 0 means positive dice outnumber negative ones.
            var dice = state.BRD.Cast<int>().ToList();
            Assert.DoesNotContain(0, dice);
            Assert.Equal(dice.Count(d => d > 0) > dice.Count(d => d < 0) ? 0 : 1, state.Winner);
        }
        [Fact]
        public void NeighboursSummingToSixOrLessMustBeCapturedIntoTheirSum()
        {
            var state = new CephalopodState();
            // Around c3 at (2,2), the orthogonal neighbours hold c2 2, d3 3, c4 1 and b3 5 pips.
            // b2, holding 1, is diagonal and never takes part.
            state.BRD[2, 1] = 2;
            state.BRD[3, 2] = -3;
            state.BRD[2, 3] = 1;
            state.BRD[1, 2] = -5;
            state.BRD[1, 1] = 1;

            var atCenter = state.LegalActions().Where(a => a[0] == 2 && a[1] == 2).ToList();
            // The listed sums are c2+d3 5, c2+c4 3, d3+c4 4, c2+d3+c4 6 and c4+b3 6. Pairs with b3
            // and c2 (7) or d3 (8) exceed six and are missing.
            Assert.Equal(new[] { "c3 (c2 d3)", "c3 (c2 c4)", "c3 (d3 c4)", "c3 (c2 d3 c4)", "c3 (c4 b3)" },
                atCenter.Select(a => state.ActionToHuman(0, a, new List<Point>())));

            var coordinates = new List<Point>();
            state.ActionToHuman(0, atCenter[3], coordinates);
            // The highlighted cells are the placed cell first, then the captured cells in the
            // order they are named.
            Assert.Equal(new[] { new Point(2, 2), new Point(2, 1), new Point(3, 2), new Point(2, 3) }, coordinates);

            state.ActivePlayerIndex = 1;
            // With player 1 to move, the capture places a die of 2+3+1 pips as -6, empties the
            // three captured cells, keeps b3 and passes the turn back.
            state.Apply(atCenter[3]);
            Assert.Equal(-6, state.BRD[2, 2]);
            Assert.Equal(new[] { 0, 0, 0, -5 }, new[] { state.BRD[2, 1], state.BRD[3, 2], state.BRD[2, 3], state.BRD[1, 2] });
            Assert.Equal(0, state.ActivePlayerIndex);
            // c2's dice neighbours are now b2 (1) and c3 (6), summing to 7, so the only action
            // there is a placement with no capture.
            Assert.Equal(new[] { 2, 1, 0 }, state.LegalActions().Single(a => a[0] == 2 && a[1] == 1));
        }
    }
}
