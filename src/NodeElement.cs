/*
 * Pairs a tree node with a display label that shows the action, the node's Q value for the current
 * player and the node's visit share of its parent. Update rebuilds the label from the node's
 * current numbers.
 */
using System;
using QueryInterpreter._UCT_TREE;
using QueryInterpreter.ConcreteSimulators;

namespace HMI_Player
{
    public class NodeElement
    {
        public string AdvancedText;
        public string OurAction;

        public string DisplayedText { get; set; }
        public UctNode Node { get; set; }

        public NodeElement(UctNode node, string ourAction)
        {
            Node = node;
            OurAction = ourAction;

            if (OurAction.Equals("wait"))
                OurAction = "";

            Update();
        }

        public void Update()
        {
            var q = Node.Q[ISimulator.PlayerIndex].ToString("0.0%");
            // Clamping the divisor to 1 avoids dividing by zero when the parent has no visits. For
            // example, 30 visits under a parent with 120 visits gives 25.0%.
            var den = Math.Max(Node.Parent.Visits, 1.0);
            var n = (Node.Visits / den).ToString("0.0%");

            DisplayedText = string.Format("[{0}]     [Q: {1}]      [N: {2}]",
                OurAction, q, n);
        }

        public override string ToString()
        {
            if (!Node.HmiData.Enabled)
                return "[DISABLED] " + DisplayedText;

            if (Node.HmiData.UCT_BONUS > 9.0)
                return DisplayedText + " Priority";

            return DisplayedText;
        }

        public bool Enabled => Node.HmiData.Enabled;
    }
}
