/*
 * Keeps a search tree of game states for UCT. ComputeUctContinuation walks from Root to the node
 * where the next simulation starts, and expands the first missing child it meets. OnPlayed moves
 * Root down to the child for the joint move just played, creating it if needed, and calls Destroy
 * on the old root.
 */
using System;
using QueryInterpreter.ConcreteSimulators;
using QueryInterpreter._UCT_TREE;

namespace QueryInterpreter._Tree
{
    public class GameTree
    {
        public UctNode Root;

        private ISimulator treeSimulator;

        public GameTree(ISimulator treeSimulator)
        {
            this.treeSimulator = treeSimulator;
            Root = new UctNode(treeSimulator, null);
        }

        //the node where the next simulation starts, null when no action is enabled
        public UctNode ComputeUctContinuation()
        {
            UctNode node = Root;
            while (!node.State.IsTerminal)
            {
                // Children are expanded in ID order, one per call, before any selection happens at
                // this node.
                int id = Array.IndexOf(node.ChildrenByID, null);
                if (id >= 0)
                    return node.MakeChild(id, treeSimulator);

                int mover = node.State.ActivePlayerIndex;
                UctNode best = null;
                double bestValue = double.NegativeInfinity;
                foreach (UctNode child in node.ChildrenByID)
                {
                    if (!child.HmiData.Enabled)
                        continue;

                    // Unvisited children rank first; any other child scores Q[mover] plus
                    // UCT_BONUS times sqrt(ln parent visits / child visits). For example, 100 and
                    // 10 visits give sqrt(ln 100 / 10), about 0.68. Ties keep the earlier child.
                    double value = child.Visits == 0 ? double.PositiveInfinity : child.Q[mover] +
                        child.HmiData.UCT_BONUS * Math.Sqrt(Math.Log(node.Visits) / child.Visits);
                    if (best == null || value > bestValue)
                    {
                        best = child;
                        bestValue = value;
                    }
                }
                if (best == null)
                    return null;

                node = best;
            }
            return node;
        }

        public void OnPlayed(int[] actions, int step)
        {
            int id = Root.JointMoveID(actions);
            UctNode next = Root.ChildrenByID[id] ?? Root.MakeChild(id, treeSimulator);

            // The slot is cleared before Root.Destroy(), so the kept child is no longer listed
            // among the old root's children.
            Root.ChildrenByID[id] = null;
            Root.Destroy();

            next.Parent = null;
            Root = next;
        }
    }
}
