using System;
using System.Collections.Generic;
using System.Drawing;

namespace QueryInterpreter.ConcreteSimulators
{
    public class PentagoState : IGameState
    {
        public int[,] BRD = new int[6, 6];

        public override IGameState Clone()
        {
            throw new NotImplementedException();
        }

        public override List<int[]> LegalActions()
        {
            throw new NotImplementedException();
        }

        public override void Apply(int[] action)
        {
            throw new NotImplementedException();
        }

        protected override string Describe(int[] action, List<Point> coordinates)
        {
            throw new NotImplementedException();
        }
    }
}
