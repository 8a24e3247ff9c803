/*
 * Plays Breakthrough on an 8x8 board: player 0 starts on rows y 0 and 1 and moves up, and player 1
 * starts on rows 6 and 7 and moves down. InitializeStatics must run before any state is built,
 * because the constructor clones the shared start board. A piece steps one row forward, either
 * straight onto an empty cell or diagonally onto an empty or enemy cell. Apply ends the game when
 * the mover reaches the far row or captures the last enemy piece.
 */
using System.Collections.Generic;
using System.Drawing;

namespace QueryInterpreter.ConcreteSimulators
{
    public class BreakthroughState : IGameState
    {
        public const int SIZE = 8;
        public const int EMPTY = -1;
        private static int[,] Start;

        public static void InitializeStatics()
        {
            Start = new int[SIZE, SIZE];
            for (int x = 0; x < SIZE; x++)
            {
                for (int y = 0; y < SIZE; y++)
                {
                    Start[x, y] = y < 2 ? 0 : y >= SIZE - 2 ? 1 : EMPTY;
                }
            }
        }

        public BreakthroughState()
        {
            //0: a piece of player 0 moving up, 1: a piece of player 1 moving down, EMPTY
            BRD = (int[,])Start.Clone();
        }

        //an action is {fromX, fromY, toX, toY}
        public override List<int[]> LegalActions()
        {
            var actions = new List<int[]>();
            // dy is the forward step, +1 for player 0 and -1 for player 1; y + dy stays on the
            // board while the game runs, because a piece reaching its far row ends the game at
            // once.
            int me = ActivePlayerIndex, dy = me == 0 ? 1 : -1;
            for (int x = 0; x < SIZE; x++)
            {
                for (int y = 0; y < SIZE; y++)
                {
                    if (BRD[x, y] != me)
                        continue;

                    for (int tx = x - 1; tx <= x + 1; tx++)
                    {
                        if (tx < 0 || tx >= SIZE)
                            continue;

                        int target = BRD[tx, y + dy];
                        // Straight steps need an empty target, and diagonal steps (tx != x) may
                        // also capture. Example: player 0 at (3,2) may go to (3,3) only if it is
                        // empty, and to (2,3) or (4,3) if it is empty or holds player 1.
                        if (target == EMPTY || tx != x && target == 1 - me)
                        {
                            actions.Add(new[] { x, y, tx, y + dy });
                        }
                    }
                }
            }
            return actions;
        }

        public override void Apply(int[] action)
        {
            int me = ActivePlayerIndex, tx = action[2], ty = action[3];
            // capture must be read before the move overwrites the target cell.
            bool capture = BRD[tx, ty] != EMPTY;
            BRD[action[0], action[1]] = EMPTY;
            BRD[tx, ty] = me;
            ActivePlayerIndex = 1 - me;

            bool enemyLeft = false;
            // Enemy pieces are counted only after a capture, since that is the only way their
            // number drops.
            if (capture)
            {
                foreach (int piece in BRD)
                {
                    enemyLeft |= piece == 1 - me;
                }
            }
            if (ty == (me == 0 ? SIZE - 1 : 0) || capture && !enemyLeft)
            {
                IsTerminal = true;
                Winner = me;
            }
        }

        protected override string Describe(int[] action, List<Point> coordinates)
        {
            int fx = action[0], fy = action[1], tx = action[2], ty = action[3];
            // The point's y is flipped to SIZE - 1 - fy, while Cell keeps row 1 at y = 0.
            coordinates.Add(new Point(fx, SIZE - 1 - fy));
            coordinates.Add(new Point(tx, SIZE - 1 - ty));
            return Cell(fx, fy) + (BRD[tx, ty] == EMPTY ? "-" : "x") + Cell(tx, ty);
        }
    }
}
