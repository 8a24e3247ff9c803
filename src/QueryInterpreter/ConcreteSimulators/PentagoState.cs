/*
 * Plays Pentago on a 6x6 board split into four 3x3 quadrants: each turn places a marble on an
 * empty cell and then turns one quadrant a quarter turn. Five in a row after the turn wins. If
 * both players have five, or the board is full, the game is a draw. Every empty cell offers eight
 * actions, one per quadrant and direction.
 */
using System.Collections.Generic;
using System.Drawing;

namespace QueryInterpreter.ConcreteSimulators
{
    public class PentagoState : IGameState
    {
        public const int SIZE = 6;
        private static readonly string[] Quadrants = { "top-left", "top-right", "bottom-left", "bottom-right" };
        private static readonly string[] Directions = { "clockwise", "anticlockwise" };
        //the line directions: row, column, diagonal, antidiagonal
        private static readonly int[] DX = { 1, 0, 1, 1 };
        private static readonly int[] DY = { 0, 1, 1, -1 };

        public PentagoState()
        {
            //1: a marble of player 0, 2: a marble of player 1, 0: empty; y = 0 is the top row
            BRD = new int[SIZE, SIZE];
        }

        //an action is {x, y, quadrant (0 top-left, 1 top-right, 2 bottom-left, 3 bottom-right), 0 clockwise or 1 anticlockwise}
        public override List<int[]> LegalActions()
        {
            var actions = new List<int[]>();
            for (int x = 0; x < SIZE; x++)
            {
                for (int y = 0; y < SIZE; y++)
                {
                    if (BRD[x, y] != 0)
                        continue;

                    for (int quadrant = 0; quadrant < 4; quadrant++)
                    {
                        actions.Add(new[] { x, y, quadrant, 0 });
                        // Example: the empty board gives 36 cells times 8, or 288 actions.
                        actions.Add(new[] { x, y, quadrant, 1 });
                    }
                }
            }
            return actions;
        }

        public override void Apply(int[] action)
        {
            // The marble is placed before the rotation, so the rotation may move it.
            BRD[action[0], action[1]] = ActivePlayerIndex + 1;
            ActivePlayerIndex = 1 - ActivePlayerIndex;

            // Quadrants 0 to 3 have their top-left corners at (0,0), (3,0), (0,3) and (3,3).
            int left = action[2] % 2 * 3, top = action[2] / 2 * 3;
            // The quadrant is copied first, since rotating in place would read cells already
            // overwritten.
            var old = new int[3, 3];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    old[i, j] = BRD[left + i, top + j];
                }
            }
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // With y = 0 at the top, clockwise sends (i, j) to (2 - j, i), so the corner
                    // at (0,0) goes to (2,0); anticlockwise sends it to (j, 2 - i), so (0,0) goes
                    // to (0,2).
                    if (action[3] == 0)
                        BRD[left + 2 - j, top + i] = old[i, j];
                    else
                        BRD[left + j, top + 2 - i] = old[i, j];
                }
            }

            bool five0 = HasFive(1), five1 = HasFive(2);
            // Lines are judged only after the rotation, and the rotation can complete a five for
            // either player, not just the mover.
            if (five0 != five1)
            {
                IsTerminal = true;
                Winner = five0 ? 0 : 1;
            }
            else if (five0 || !HasEmptyCell())
            {
                IsTerminal = true;
            }
        }

        private bool HasFive(int marble)
        {
            for (int x = 0; x < SIZE; x++)
            {
                for (int y = 0; y < SIZE; y++)
                {
                    for (int d = 0; d < 4; d++)
                    {
                        // Start cells whose fifth cell would be off the board are skipped; DX is
                        // never negative, so the left edge needs no check.
                        int endX = x + 4 * DX[d], endY = y + 4 * DY[d];
                        if (endX >= SIZE || endY < 0 || endY >= SIZE)
                            continue;

                        int k = 0;
                        while (k < 5 && BRD[x + k * DX[d], y + k * DY[d]] == marble)
                        {
                            k++;
                        }
                        if (k == 5)
                            return true;
                    }
                }
            }
            return false;
        }

        private bool HasEmptyCell()
        {
            foreach (int cell in BRD)
            {
                if (cell == 0)
                    return true;
            }
            return false;
        }

        protected override string Describe(int[] action, List<Point> coordinates)
        {
            coordinates.Add(new Point(action[0], action[1]));
            // The highlight covers the placed cell and all nine cells of the turned quadrant, with
            // y not flipped.
            int left = action[2] % 2 * 3, top = action[2] / 2 * 3;
            for (int x = left; x < left + 3; x++)
            {
                for (int y = top; y < top + 3; y++)
                {
                    coordinates.Add(new Point(x, y));
                }
            }
            return Cell(action[0], action[1]) + " " + Quadrants[action[2]] + " " + Directions[action[3]];
        }
    }
}
