/*
 * Plays Connect Four on a board 8 wide and 6 high, with each disc dropping to the lowest empty
 * cell of its column. InitializeStatics must run before Apply, which checks only the precomputed
 * four-cell lines through the new disc. The game ends when the mover makes four in a row, or when
 * every column is full, which leaves Winner at -1 for a draw.
 */
using System.Collections.Generic;
using System.Drawing;

namespace QueryInterpreter.ConcreteSimulators
{
    public class ConnectFourState : IGameState
    {
        public const int WIDTH = 8, HEIGHT = 6;
        public const int EMPTY = -1;
        /// <summary>
        /// The directions are right, up, up-right and down-right; each line is built once from its
        /// leftmost cell, so the opposite directions are never needed.
        /// </summary>
        private static readonly int[] DX = { 1, 0, 1, 1 };
        private static readonly int[] DY = { 0, 1, 1, -1 };

        //the four-cell lines through each cell, each as {x0, y0, x1, y1, x2, y2, x3, y3}
        private static List<int[]>[,] Lines;

        public ConnectFourState()
        {
            //0: a disc of player 0, 1: a disc of player 1, EMPTY; y = 0 is the bottom row
            BRD = new int[WIDTH, HEIGHT];
            for (int x = 0; x < WIDTH; x++)
            {
                for (int y = 0; y < HEIGHT; y++)
                {
                    BRD[x, y] = EMPTY;
                }
            }
        }

        public static void InitializeStatics()
        {
            var lines = new List<int[]>[WIDTH, HEIGHT];
            for (int x = 0; x < WIDTH; x++)
            {
                for (int y = 0; y < HEIGHT; y++)
                {
                    lines[x, y] = new List<int[]>();
                }
            }
            for (int x = 0; x < WIDTH; x++)
            {
                for (int y = 0; y < HEIGHT; y++)
                {
                    for (int d = 0; d < 4; d++)
                    {
                        int endX = x + 3 * DX[d], endY = y + 3 * DY[d];
                        // DX is never negative, so only the right edge and both row edges need
                        // checking.
                        if (endX >= WIDTH || endY < 0 || endY >= HEIGHT)
                            continue;

                        var line = new int[8];
                        for (int i = 0; i < 4; i++)
                        {
                            line[2 * i] = x + i * DX[d];
                            line[2 * i + 1] = y + i * DY[d];
                        }
                        // One array is shared by the lists of all four of its cells. Example: from
                        // (0,0) rightward, the line (0,0),(1,0),(2,0),(3,0) is added to the lists
                        // of those four cells.
                        for (int i = 0; i < 4; i++)
                        {
                            lines[line[2 * i], line[2 * i + 1]].Add(line);
                        }
                    }
                }
            }
            Lines = lines;
        }

        //an action is {the column}
        public override List<int[]> LegalActions()
        {
            var actions = new List<int[]>();
            for (int x = 0; x < WIDTH; x++)
            {
                // A column stays playable while its top cell, y = HEIGHT - 1, is empty.
                if (BRD[x, HEIGHT - 1] == EMPTY)
                {
                    actions.Add(new[] { x });
                }
            }
            return actions;
        }

        //the row a disc dropped into column x lands on
        private int LandingRow(int x)
        {
            int y = 0;
            // The column needs room, which LegalActions ensures; otherwise y runs past HEIGHT - 1.
            while (BRD[x, y] != EMPTY)
            {
                y++;
            }
            return y;
        }

        public override void Apply(int[] action)
        {
            int x = action[0], y = LandingRow(x), mark = ActivePlayerIndex;
            BRD[x, y] = mark;
            ActivePlayerIndex = 1 - ActivePlayerIndex;

            foreach (var line in Lines[x, y])
            {
                if (BRD[line[0], line[1]] == mark && BRD[line[2], line[3]] == mark
                    && BRD[line[4], line[5]] == mark && BRD[line[6], line[7]] == mark)
                {
                    Winner = mark;
                }
            }
            // If the board fills with no line, Winner stays -1 and the game is a draw.
            IsTerminal = Winner >= 0 || LegalActions().Count == 0;
        }

        protected override string Describe(int[] action, List<Point> coordinates)
        {
            // LandingRow reads the current board, so an action must be described before it is
            // applied.
            int x = action[0], y = LandingRow(x);
            coordinates.Add(new Point(x, HEIGHT - 1 - y));
            return Cell(x, y);
        }
    }
}
