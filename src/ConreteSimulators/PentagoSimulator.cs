/*
 * Starts the shared simulator on a new, empty six-by-six Pentago board.
 */
using QueryInterpreter.ConcreteSimulators;

namespace ConreteSimulators
{
    public class PentagoSimulator : ISimulator
    {
        public PentagoSimulator()
        {
            State = new PentagoState();
        }
    }
}
