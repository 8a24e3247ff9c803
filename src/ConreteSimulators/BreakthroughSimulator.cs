/*
 * Starts the shared simulator on a new Breakthrough board with its opening position.
 */
using QueryInterpreter.ConcreteSimulators;

namespace ConreteSimulators
{
    public class BreakthroughSimulator : ISimulator
    {
        public BreakthroughSimulator()
        {
            State = new BreakthroughState();
        }
    }
}
