/*
 * Starts the shared simulator on a new, empty eight-by-six Connect Four board.
 */
using QueryInterpreter.ConcreteSimulators;

namespace ConreteSimulators
{
    public class ConnectFourSimulator : ISimulator
    {
        public ConnectFourSimulator()
        {
            State = new ConnectFourState();
        }
    }
}
