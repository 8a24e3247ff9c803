/*
 * Keeps one node of a search tree over two-player joint moves, holding a mean goal per player and
 * a visit count. Each node takes its state and legal moves from a simulator when built, and
 * MakeChild plays a move from this node's state in that simulator and builds the child from the
 * result. Update folds a playout's goals into the node and every ancestor, and GetMachineMoveIndex
 * reads the summed child visits to pick the machine's action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QueryInterpreter.ConcreteSimulators;

namespace QueryInterpreter._UCT_TREE
{
    public class UctNode
    {
        public IGameState State;
        public UctNode Parent;
        //mean goal of each player
        public double[] Q = new double[2];
        public int Visits;
        public LegalMoves[] AvailableMoves;
        //one slot per joint move, id = action of player 0 * actions of player 1 + action of player 1
        public UctNode[] ChildrenByID;
        /// <summary>
        /// Entry i of each player's array wraps that player's legal action i; the two lengths set
        /// the shape of ChildrenByID.
        /// </summary>
        public UctAction[][] ChildrenByPlayerAction = new UctAction[2][];
        public string[] MoveText = new string[2];
        public HmiNodeData HmiData = new HmiNodeData();
        public bool Destroyed;

        //the simulator's state and legal moves become the node's
        public UctNode(ISimulator simulator, UctNode parent)
        {
            State = simulator.State;
            AvailableMoves = simulator.AvailableMoves;
            Parent = parent;

            for (int p = 0; p < 2; p++)
            {
                ChildrenByPlayerAction[p] = new UctAction[AvailableMoves[p].Realizations.Count];
                for (int i = 0; i < ChildrenByPlayerAction[p].Length; i++)
                {
                    ChildrenByPlayerAction[p][i] = new UctAction(i);
                }
            }
            // With 2 and 3 actions this gives 6 slots, which MakeChild fills one at a time.
            ChildrenByID = new UctNode[ChildrenByPlayerAction[0].Length * ChildrenByPlayerAction[1].Length];

            // Terminal nodes start with the simulator's goals as Q; the first Update overwrites
            // them, since with one visit the mean is that result.
            if (State.IsTerminal)
            {
                Q = simulator.Goals();
            }
        }

        public int JointMoveID(int[] actions)
        {
            // With 3 actions for player 1, actions {2, 1} give 2*3+1 = 7, and JointMove(7) returns
            // {2, 1}.
            return actions[0] * ChildrenByPlayerAction[1].Length + actions[1];
        }

        public int[] JointMove(int id)
        {
            int count = ChildrenByPlayerAction[1].Length;
            return new[] { id / count, id % count };
        }

        public UctNode MakeChild(int id, ISimulator simulator)
        {
            // Only the active player's part of the joint move is played, so IDs differing only in
            // the other player's action each get their own child from the same move.
            int mover = State.ActivePlayerIndex;
            simulator.Play(State, AvailableMoves[mover].Realizations[JointMove(id)[mover]]);
            ChildrenByID[id] = new UctNode(simulator, this);
            return ChildrenByID[id];
        }

        public bool NotExpanded()
        {
            // Terminal nodes report false even though their slots stay empty.
            return !State.IsTerminal && Array.IndexOf(ChildrenByID, null) >= 0;
        }

        //adds a result to this node and each ancestor
        public void Update(UctNode child, double[] goals)
        {
            // Visits rises before the mean step, so the first result is taken whole: Q = 0 + (g -
            // 0) / 1 = g.
            Visits++;
            for (int p = 0; p < Q.Length; p++)
            {
                Q[p] += (goals[p] - Q[p]) / Visits;
            }

            double score = goals[ISimulator.PlayerIndex];
            // A missing score leaves count at 0, so a new score starts at 1.
            HmiData.ScoreHistogram.TryGetValue(score, out int count);
            HmiData.ScoreHistogram[score] = count + 1;

            if (Parent != null)
            {
                Parent.Update(this, goals);
            }
        }

        public void UpdateTexts(ISimulator simulator)
        {
            for (int id = 0; id < ChildrenByID.Length; id++)
            {
                if (ChildrenByID[id] == null)
                    continue;

                int[] actions = JointMove(id);
                for (int p = 0; p < 2; p++)
                {
                    // Each existing child is labelled with both players' actions from the joint
                    // move that leads to it, rendered against this node's state.
                    ChildrenByID[id].MoveText[p] = State.ActionToHuman(p, AvailableMoves[p].Realizations[actions[p]],
                        new List<Point>());
                }
            }
        }

        public int GetMachineMoveIndex()
        {
            var visits = new int[ChildrenByPlayerAction[ISimulator.MachineIndex].Length];
            for (int id = 0; id < ChildrenByID.Length; id++)
            {
                if (ChildrenByID[id] != null)
                {
                    // Visits are summed over every joint move that shares the machine's action.
                    visits[JointMove(id)[ISimulator.MachineIndex]] += ChildrenByID[id].Visits;
                }
            }
            // On ties the lowest action index wins.
            return Array.IndexOf(visits, visits.Max());
        }

        public void Destroy()
        {
            // Marks the whole subtree; the child references themselves are kept.
            Destroyed = true;
            foreach (var child in ChildrenByID)
            {
                if (child != null)
                {
                    child.Destroy();
                }
            }
        }
    }
}
