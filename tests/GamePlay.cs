/*
 * Plays a whole game for the rule tests, using a GameTree over one simulator and a second
 * simulator for rollouts. Each turn the root state is given to the view, and the mover's action
 * texts and cells are checked. Then ten tree iterations of 1000 rollouts each run, and a seeded
 * random action is highlighted, painted and played through OnPlayed. The assembly attribute runs
 * the test classes one after another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QueryInterpreter;
using QueryInterpreter.ConcreteSimulators;
using QueryInterpreter._Tree;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HMI_Player.Tests
{
    public static class GamePlay
    {
        //plays a game through the GameTree, choosing the mover's actions at random after a few simulations,
        //and paints every state with its view; checks the action texts and highlighted cells on the way
        public static IGameState PlayToEnd(ISimulator treeSimulator, ISimulator simulator, RectangularBoardView view)
        {
            // The fixed seed makes the sequence of chosen indices repeat from run to run.
            var random = new Random(1);
            treeSimulator.ComputeLegalMoves();
            var tree = new GameTree(treeSimulator);
            // The view is wrapped in a ViewForm so it is initialized and sized as in the program;
            // painting goes to an offscreen bitmap.
            using (var form = new ViewForm(view))
            using (var bitmap = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
            using (var g = Graphics.FromImage(bitmap))
            {
                while (true)
                {
                    var root = tree.Root;
                    view.ConsumeState(root.State);
                    if (root.State.IsTerminal)
                    {
                        // The final position is painted once before the state is returned.
                        Paint(view, g);
                        return root.State;
                    }

                    int mover = root.State.ActivePlayerIndex;
                    var texts = new List<string>();
                    var cells = new List<List<Point>>();
                    foreach (var action in root.AvailableMoves[mover].Realizations)
                    {
                        var coordinates = new List<Point>();
                        texts.Add(root.State.ActionToHuman(mover, action, coordinates));
                        cells.Add(coordinates);
                    }
                    // The player not to move has exactly one realization, which reads "wait".
                    Assert.Equal("wait", root.State.ActionToHuman(1 - mover, root.AvailableMoves[1 - mover].Realizations.Single(), new List<Point>()));
                    // No action text may appear inside another, and all texts must be distinct.
                    Assert.DoesNotContain(texts, a => texts.Any(b => a != b && b.Contains(a)));
                    Assert.Equal(texts.Count, texts.Distinct().Count());

                    for (int i = 0; i < 10; i++)
                    {
                        // Each iteration picks a node by UCT, copies its state into the rollout
                        // simulator, runs 1000 rollouts and feeds the goals back to the node.
                        var node = tree.ComputeUctContinuation();
                        simulator.Synchronize(node.State);
                        simulator.MonteCarlo(1000);
                        Assert.Equal(GameSimulatorStatus.OK, simulator.Status);
                        node.Update(null, simulator.MonteCarloGoals);
                    }

                    // The joint action holds one index per player; the waiting player keeps index
                    // 0, its single "wait" action.
                    var actions = new int[2];
                    actions[mover] = random.Next(texts.Count);
                    // Every action must highlight at least one cell.
                    Assert.NotEmpty(cells[actions[mover]]);
                    view.ActionSelected(cells[actions[mover]]);
                    Paint(view, g);
                    view.LastActionSelected(cells[actions[mover]]);
                    tree.OnPlayed(actions, 0);
                }
            }
        }

        private static void Paint(MainView view, Graphics g)
        {
            view.PaintBackground(g);
            view.PaintMiddleground(g);
            view.PaintForeground(g);
        }
    }
}
