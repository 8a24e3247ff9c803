using System;
using System.Collections.Generic;
using System.Drawing;

namespace QueryInterpreter.ConcreteSimulators
{
    public class BreakthroughState : IGameState
    {
        public int[,] BRD = new int[8, 8];

        public static void InitializeStatics()
        {
        }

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
