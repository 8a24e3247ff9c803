/*
 * Plays nine-board tic-tac-toe on a 9x9 grid made of 3x3 small boards. The cell played last picks
 * the small board for the next move; the whole grid is open on the first move or when that board
 * is full. Three in a row inside a small board wins, and a full grid with no line is a draw.
 */
using System.Collections.Generic;
using System.Drawing;

namespace QueryInterpreter.ConcreteSimulators
{
    public class NbState : IGameState
    {
        public const int SIZE = 9;
        public const int EMPTY = -1;

        /// <summary>
        /// LastX and LastY start at -1 so the first move may go anywhere, and Empty counts free
        /// cells down from 81.
        /// </summary>
        public int LastX = -1, LastY = -1;
        public int Empty = SIZE * SIZE;

        public NbState()
        {
            //0: X of player 0, 1: O of player 1, EMPTY
            BRD = new int[SIZE, SIZE];
            for (int x = 0; x < SIZE; x++)
            {
                for (int y = 0; y < SIZE; y++)
                {
                    BRD[x, y] = EMPTY;
                }
            }
        }

        public override List<int[]> LegalActions()
        {
            var actions = new List<int[]>();
            if (LastX >= 0)
            {
                // A cell's position inside its small board picks the next board. Example: (4,7)
                // gives 4 % 3 * 3 = 3 and 7 % 3 * 3 = 3, the centre board with x 3 to 5 and y 3 to
                // 5.
                AddEmptyCells(LastX % 3 * 3, LastY % 3 * 3, 3, actions);
            }
            if (actions.Count == 0)
            {
                AddEmptyCells(0, 0, SIZE, actions);
            }
            return actions;
        }

        private void AddEmptyCells(int left, int top, int size, List<int[]> actions)
        {
            for (int x = left; x < left + size; x++)
            {
                for (int y = top; y < top + size; y++)
                {
                    if (BRD[x, y] == EMPTY)
                    {
                        actions.Add(new[] { x, y });
                    }
                }
            }
        }

        public override void Apply(int[] action)
        {
            int x = action[0], y = action[1], mark = ActivePlayerIndex;
            BRD[x, y] = mark;
            LastX = x;
            LastY = y;
            Empty--;
            ActivePlayerIndex = 1 - ActivePlayerIndex;

            // Only the small board holding the new mark is checked: its row and column through the
            // move, and both of its diagonals.
            int left = x / 3 * 3, top = y / 3 * 3;
            bool column = true, row = true, diagonal = true, antidiagonal = true;
            for (int i = 0; i < 3; i++)
            {
                column &= BRD[x, top + i] == mark;
                row &= BRD[left + i, y] == mark;
                diagonal &= BRD[left + i, top + i] == mark;
                antidiagonal &= BRD[left + i, top + 2 - i] == mark;
            }
            if (column || row || diagonal || antidiagonal)
            {
                IsTerminal = true;
                Winner = mark;
            }
            else if (Empty == 0)
            {
                IsTerminal = true;
            }
        }

        protected override string Describe(int[] action, List<Point> coordinates)
        {
            coordinates.Add(new Point(action[0], action[1]));
            return Cell(action[0], action[1]);
        }
    }
}
