/*
 * Tells whether a Monte Carlo playout finished or ran out of time.
 */
namespace QueryInterpreter
{
    public enum GameSimulatorStatus
    {
        OK,
        TimeLimitExceeded
    }
}
