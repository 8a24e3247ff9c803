/*
 * Starts the shared simulator on a new, empty five-by-five Cephalopod board.
 */
using QueryInterpreter.ConcreteSimulators;

namespace ConreteSimulators
{
    public class CephalopodSimulator : ISimulator
    {
        public CephalopodSimulator()
        {
            State = new CephalopodState();
        }
    }
}
