/*
 * Checks GameTree on Nine-board tic-tac-toe, running the same UCT and rollout loop as GamePlay
 * with a shared NbSimulator. Results must reach the root and agree with its score histogram. A
 * disabled child must stop getting visits, and when every child is disabled no continuation is
 * chosen. In a position with a winning move, the machine must pick that move, and playing it must
 * re-root the tree onto the terminal state and destroy the old nodes.
 */
using System.Linq;
using ConreteSimulators;
using QueryInterpreter.ConcreteSimulators;
using QueryInterpreter._Tree;
using Xunit;

namespace HMI_Player.Tests
{
    public class GameTreeTests
    {
        private readonly NbSimulator simulator = new NbSimulator();

        private static GameTree NewTree(ISimulator treeSimulator)
        {
            treeSimulator.ComputeLegalMoves();
            return new GameTree(treeSimulator);
        }

        private void Simulate(GameTree tree, int count)
        {
            for (int i = 0; i < count; i++)
            {
                var node = tree.ComputeUctContinuation();
                simulator.Synchronize(node.State);
                simulator.MonteCarlo(1000);
                node.Update(null, simulator.MonteCarloGoals);
            }
        }

        [Fact]
        public void ResultsGoUpToTheRootAndDisabledActionsGetNoMoreSimulations()
        {
            var tree = NewTree(new NbSimulator());
            Simulate(tree, 200);

            var root = tree.Root;
            Assert.False(root.NotExpanded());
            Assert.Equal(200, root.Visits);
            // Each root visit passes through exactly one child.
            Assert.Equal(200, root.ChildrenByID.Sum(c => c.Visits));
            Assert.Equal(200, root.HmiData.ScoreHistogram.Values.Sum());
            // Q for the human player is the histogram's mean goal; for example, 120 results of 1
            // and 80 of 0 give 0.6.
            Assert.Equal(root.HmiData.ScoreHistogram.Sum(h => h.Key * h.Value) / 200, root.Q[ISimulator.PlayerIndex], 6);

            var disabled = root.ChildrenByID[40];
            disabled.HmiData.Enabled = false;
            int visits = disabled.Visits;
            Simulate(tree, 200);
            // The disabled child keeps its visits while the root still gets all 200 new ones.
            Assert.Equal(visits, disabled.Visits);
            Assert.Equal(400, root.Visits);

            foreach (var child in root.ChildrenByID)
            {
                child.HmiData.Enabled = false;
            }
            // With every child disabled, no continuation can be chosen.
            Assert.Null(tree.ComputeUctContinuation());
        }

        [Fact]
        public void MachinePlaysTheMostSimulatedWinAndTheTerminalRootHoldsTheGoals()
        {
            var treeSimulator = new NbSimulator();
            var state = (NbState)treeSimulator.State;
            // In the top-left small board, player 0 holds (0,0) and (1,1). The last mark at (0,0)
            // sends the next move into that board, so (2,2) completes the diagonal.
            state.BRD[0, 0] = state.BRD[1, 1] = 0;
            state.BRD[0, 1] = state.BRD[1, 0] = 1;
            state.LastX = state.LastY = 0;
            var tree = NewTree(treeSimulator);
            var oldRoot = tree.Root;
            int win = oldRoot.AvailableMoves[0].Realizations.FindIndex(a => a[0] == 2 && a[1] == 2);
            Simulate(tree, 300);

            // After 300 simulations the most simulated move is the win.
            Assert.Equal(win, oldRoot.GetMachineMoveIndex());
            // Playing the win makes its child the new root: it is terminal, scores 1 for player 0
            // and has no parent.
            tree.OnPlayed(new[] { win, 0 }, 1);

            Assert.True(tree.Root.State.IsTerminal);
            Assert.Equal(new[] { 1.0, 0.0 }, tree.Root.Q);
            Assert.Null(tree.Root.Parent);
            Assert.True(oldRoot.Destroyed);
            Assert.True(oldRoot.ChildrenByID.Where(c => c != null).All(c => c.Destroyed));
            Assert.False(tree.Root.Destroyed);
            // A terminal root is returned as its own continuation.
            Assert.Equal(tree.Root, tree.ComputeUctContinuation());
        }
    }
}
