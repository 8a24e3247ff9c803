/*
 * Wraps the index of one player's legal action in a node.
 */
namespace QueryInterpreter._UCT_TREE
{
    public class UctAction
    {
        public int ActionIndex;

        public UctAction(int actionIndex)
        {
            ActionIndex = actionIndex;
        }
    }
}
