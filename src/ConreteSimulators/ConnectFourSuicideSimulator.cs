/*
 * Connect Four in which Suicide makes Goals credit the line maker's opponent.
 */
namespace ConreteSimulators
{
    public class ConnectFourSuicideSimulator : ConnectFourSimulator
    {
        public ConnectFourSuicideSimulator()
        {
            Suicide = true;
        }
    }
}
