/*
 * Starts the shared simulator on a new eight-by-eight Lines of Action board.
 */
using QueryInterpreter.ConcreteSimulators;

namespace ConreteSimulators
{
    public class LinesOfActionSimulator : ISimulator
    {
        public LinesOfActionSimulator()
        {
            State = new LinesOfActionState();
        }
    }
}
