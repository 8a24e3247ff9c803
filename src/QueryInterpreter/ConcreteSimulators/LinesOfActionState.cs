/*
 * Plays Lines of Action on a square board: each side starts along two opposite edges and wins by
 * joining all its pieces into one group linked by any of the eight neighbour directions. A piece
 * moves in one of eight directions exactly as many cells as there are pieces on the whole line it
 * moves along. It may jump its own pieces but not enemy ones, and it may land on an enemy piece to
 * capture it. FillLines precomputes the line cells per board size, so the matching
 * InitializeStatics must run before LegalActions.
 */
using System.Collections.Generic;
using System.Drawing;

namespace QueryInterpreter.ConcreteSimulators
{
    public class LinesOfActionState : IGameState
    {
        //directions d and d + 4 are opposite
        private static readonly int[] DX = { 1, 1, 0, -1, -1, -1, 0, 1 };
        private static readonly int[] DY = { 0, 1, 1, 1, 0, -1, -1, -1 };
        //by board size: the cells of the whole line through (x, y) along direction d (0 to 3)
        private static readonly Point[][,,][] Lines = new Point[9][,,][];

        /// <summary>
        /// The board's width and height, which also selects the entry of the Lines table.
        /// </summary>
        protected readonly int Size;

        public LinesOfActionState() : this(8)
        {
        }

        protected LinesOfActionState(int size)
        {
            Size = size;
            //1: a piece of player 0, 2: a piece of player 1, 0: empty
            BRD = new int[size, size];
            // Corners stay empty; player 0 fills the rest of rows y = 0 and y = size - 1, and
            // player 1 fills the rest of columns x = 0 and x = size - 1.
            for (int i = 1; i < size - 1; i++)
            {
                BRD[i, 0] = BRD[i, size - 1] = 1;
                BRD[0, i] = BRD[size - 1, i] = 2;
            }
        }

        public static void InitializeStatics()
        {
            FillLines(8);
        }

        protected static void FillLines(int size)
        {
            var lines = new Point[size, size, 4][];
            for (int x = 0; x < size; x++)
            {
                for (int y = 0; y < size; y++)
                {
                    for (int d = 0; d < 4; d++)
                    {
                        int lx = x, ly = y;
                        // Walks back to the line's first cell on the board before collecting
                        // forward, so each cell's entry lists the whole line. Example: size 8,
                        // cell (2,3), d = 1 walks back to (0,1) and collects the seven cells (0,1)
                        // to (6,7).
                        while (Inside(lx - DX[d], ly - DY[d], size))
                        {
                            lx -= DX[d];
                            ly -= DY[d];
                        }
                        var line = new List<Point>();
                        for (; Inside(lx, ly, size); lx += DX[d], ly += DY[d])
                        {
                            line.Add(new Point(lx, ly));
                        }
                        lines[x, y, d] = line.ToArray();
                    }
                }
            }
            Lines[size] = lines;
        }

        private static bool Inside(int x, int y, int size)
        {
            return x >= 0 && y >= 0 && x < size && y < size;
        }

        //an action is {fromX, fromY, toX, toY}
        public override List<int[]> LegalActions()
        {
            var actions = new List<int[]>();
            int own = ActivePlayerIndex + 1;
            for (int x = 0; x < Size; x++)
            {
                for (int y = 0; y < Size; y++)
                {
                    if (BRD[x, y] != own)
                        continue;

                    for (int d = 0; d < 8; d++)
                    {
                        int steps = 0;
                        // d % 4 maps each direction onto its axis, so a direction and its opposite
                        // count the same pieces, including the moving piece itself.
                        foreach (var cell in Lines[Size][x, y, d % 4])
                        {
                            if (BRD[cell.X, cell.Y] != 0)
                                steps++;
                        }
                        int tx = x + steps * DX[d], ty = y + steps * DY[d];
                        // The move must stay on the board and must not land on one of the mover's
                        // own pieces.
                        if (!Inside(tx, ty, Size) || BRD[tx, ty] == own)
                            continue;

                        bool blocked = false;
                        // Only the cells passed over are checked for enemy pieces, not the landing
                        // cell, so the mover's own pieces may be jumped.
                        for (int i = 1; i < steps; i++)
                        {
                            blocked |= BRD[x + i * DX[d], y + i * DY[d]] == 3 - own;
                        }
                        if (!blocked)
                        {
                            actions.Add(new[] { x, y, tx, ty });
                        }
                    }
                }
            }
            return actions;
        }

        public override void Apply(int[] action)
        {
            int own = ActivePlayerIndex + 1;
            BRD[action[0], action[1]] = 0;
            BRD[action[2], action[3]] = own;
            ActivePlayerIndex = 1 - ActivePlayerIndex;

            //the mover wins when both players are connected
            if (Connected(own))
            {
                IsTerminal = true;
                Winner = own - 1;
            }
            else if (Connected(3 - own))
            {
                IsTerminal = true;
                Winner = 2 - own;
            }
        }

        private bool Connected(int piece)
        {
            var seen = new bool[Size, Size];
            var stack = new Stack<Point>();
            int pieces = 0, reached = 0;
            for (int x = 0; x < Size; x++)
            {
                for (int y = 0; y < Size; y++)
                {
                    // The postfix increment makes the first piece found the only seed of the
                    // search, while pieces still counts them all.
                    if (BRD[x, y] == piece && pieces++ == 0)
                    {
                        seen[x, y] = true;
                        stack.Push(new Point(x, y));
                    }
                }
            }
            while (stack.Count > 0)
            {
                var cell = stack.Pop();
                reached++;
                for (int d = 0; d < 8; d++)
                {
                    int nx = cell.X + DX[d], ny = cell.Y + DY[d];
                    if (Inside(nx, ny, Size) && !seen[nx, ny] && BRD[nx, ny] == piece)
                    {
                        seen[nx, ny] = true;
                        stack.Push(new Point(nx, ny));
                    }
                }
            }
            // True when the search from the seed reaches every piece; a player with no pieces also
            // gives true.
            return reached == pieces;
        }

        protected override string Describe(int[] action, List<Point> coordinates)
        {
            int x = action[0], y = action[1], tx = action[2], ty = action[3];
            // The y coordinate is flipped as in Breakthrough, and "x" marks a capture.
            coordinates.Add(new Point(x, Size - 1 - y));
            coordinates.Add(new Point(tx, Size - 1 - ty));
            return Cell(x, y) + (BRD[tx, ty] == 0 ? "-" : "x") + Cell(tx, ty);
        }
    }
}
