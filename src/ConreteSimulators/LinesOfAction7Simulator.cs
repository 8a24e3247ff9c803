/*
 * Starts the shared simulator on a new seven-by-seven Lines of Action board.
 */
using QueryInterpreter.ConcreteSimulators;

namespace ConreteSimulators
{
    public class LinesOfAction7Simulator : ISimulator
    {
        public LinesOfAction7Simulator()
        {
            State = new LinesOfAction7State();
        }
    }
}
