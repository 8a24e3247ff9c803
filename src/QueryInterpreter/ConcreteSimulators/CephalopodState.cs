/*
 * Plays a 5x5 Cephalopod game: players place dice on empty cells, stored as positive values for
 * player 0 and negative for player 1. A placement beside two or more dice whose values sum to 6 or
 * less must capture them; the captured dice are removed and the new die shows their sum. With no
 * such choice, the new die shows 1. Empty counts free cells, and when it reaches zero the player
 * owning more dice wins.
 */
using System.Collections.Generic;
using System.Drawing;

namespace QueryInterpreter.ConcreteSimulators
{
    public class CephalopodState : IGameState
    {
        public const int SIZE = 5;
        private static readonly int[] DX = { 0, 1, 0, -1 };
        private static readonly int[] DY = { -1, 0, 1, 0 };

        /// <summary>
        /// Apply takes one off per placement and adds one back per captured die.
        /// </summary>
        public int Empty = SIZE * SIZE;

        public CephalopodState()
        {
            //+n: a die of player 0 showing n, -n: a die of player 1, 0: empty
            BRD = new int[SIZE, SIZE];
        }

        //an action is {x, y, the captured neighbours as bits of DX/DY}
        public override List<int[]> LegalActions()
        {
            var actions = new List<int[]>();
            for (int x = 0; x < SIZE; x++)
            {
                for (int y = 0; y < SIZE; y++)
                {
                    if (BRD[x, y] != 0)
                        continue;

                    int count = actions.Count;
                    // Each mask bit d selects the neighbour at (x + DX[d], y + DY[d]); masks with
                    // fewer than two bits get sum 0 from CapturedSum. Example: (x, y-1) showing 2
                    // and (x+1, y) showing 3 give mask 3 with sum 5.
                    for (int mask = 3; mask < 16; mask++)
                    {
                        int sum = CapturedSum(x, y, mask);
                        if (sum > 0 && sum <= 6)
                        {
                            actions.Add(new[] { x, y, mask });
                        }
                    }
                    // The plain one-pip placement is offered only when this cell has no capture.
                    if (actions.Count == count)
                    {
                        actions.Add(new[] { x, y, 0 });
                    }
                }
            }
            return actions;
        }

        //the sum of the captured dice, 0 when the mask takes fewer than two dice or an empty cell
        private int CapturedSum(int x, int y, int mask)
        {
            int sum = 0, dice = 0;
            for (int d = 0; d < 4; d++)
            {
                if ((mask & (1 << d)) == 0)
                    continue;

                int nx = x + DX[d], ny = y + DY[d];
                // A selected neighbour that is off the board or empty voids the whole mask.
                if (nx < 0 || ny < 0 || nx >= SIZE || ny >= SIZE || BRD[nx, ny] == 0)
                    return 0;

                sum += System.Math.Abs(BRD[nx, ny]);
                dice++;
            }
            return dice >= 2 ? sum : 0;
        }

        public override void Apply(int[] action)
        {
            int x = action[0], y = action[1], mask = action[2];
            // The sum must be taken before the loop below clears the captured cells it reads.
            int value = mask == 0 ? 1 : CapturedSum(x, y, mask);
            for (int d = 0; d < 4; d++)
            {
                if ((mask & (1 << d)) != 0)
                {
                    BRD[x + DX[d], y + DY[d]] = 0;
                    Empty++;
                }
            }
            BRD[x, y] = ActivePlayerIndex == 0 ? value : -value;
            Empty--;
            ActivePlayerIndex = 1 - ActivePlayerIndex;

            if (Empty == 0)
            {
                IsTerminal = true;
                int balance = 0;
                foreach (int die in BRD)
                {
                    balance += die > 0 ? 1 : -1;
                }
                // A full board holds 25 dice, an odd count, so balance is never zero.
                Winner = balance > 0 ? 0 : 1;
            }
        }

        protected override string Describe(int[] action, List<Point> coordinates)
        {
            int x = action[0], y = action[1], mask = action[2];
            // Unlike the other games, the point is not flipped, and the captured cells follow in
            // mask-bit order.
            coordinates.Add(new Point(x, y));
            string text = Cell(x, y);
            if (mask == 0)
                return text;

            var captured = new List<string>();
            for (int d = 0; d < 4; d++)
            {
                if ((mask & (1 << d)) != 0)
                {
                    coordinates.Add(new Point(x + DX[d], y + DY[d]));
                    captured.Add(Cell(x + DX[d], y + DY[d]));
                }
            }
            return text + " (" + string.Join(" ", captured) + ")";
        }
    }
}
