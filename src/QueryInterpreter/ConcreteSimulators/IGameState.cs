using System.Collections.Generic;
using System.Drawing;

namespace QueryInterpreter.ConcreteSimulators
{
    public abstract class IGameState
    {
        public static readonly int[] Wait = new int[0];

        public int ActivePlayerIndex;
        public bool IsTerminal;
        //the player who won, -1 for none or a draw
        public int Winner = -1;

        //the board as the game's view reads it
        public int[,] BRD;

        public IGameState Clone()
        {
            var copy = (IGameState)MemberwiseClone();
            copy.BRD = (int[,])BRD.Clone();
            return copy;
        }

        //the actions of the active player, always in the same order
        public abstract List<int[]> LegalActions();

        //plays an action of the active player and updates ActivePlayerIndex, IsTerminal and Winner
        public abstract void Apply(int[] action);

        protected abstract string Describe(int[] action, List<Point> coordinates);

        public string ActionToHuman(int player, int[] action, List<Point> coordinates)
        {
            if (player != ActivePlayerIndex)
                return "wait";

            return Describe(action, coordinates);
        }

        //a cell as a letter for its column and a number for its row
        public static string Cell(int x, int y)
        {
            return (char)('a' + x) + (y + 1).ToString();
        }

        //a player who cannot move loses
        public List<int[]> Actions()
        {
            var actions = LegalActions();
            if (actions.Count == 0)
            {
                IsTerminal = true;
                Winner = 1 - ActivePlayerIndex;
            }
            return actions;
        }
    }
}
