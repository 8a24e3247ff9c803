using System.Collections.Generic;

namespace QueryInterpreter._UCT_TREE
{
    public class HmiNodeData
    {
        public bool Enabled = true;
        public double UCT_BONUS = 1.22;
        //number of simulations per goal of the person
        public Dictionary<double, int> ScoreHistogram = new Dictionary<double, int>();
    }
}
