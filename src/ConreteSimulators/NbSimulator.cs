/*
 * Starts the shared simulator on a new, empty nine-by-nine NbState grid.
 */
using QueryInterpreter.ConcreteSimulators;

namespace ConreteSimulators
{
    public class NbSimulator : ISimulator
    {
        public NbSimulator()
        {
            State = new NbState();
        }
    }
}
