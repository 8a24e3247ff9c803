/*
 * Pentago in which Suicide makes Goals credit the opponent of the winner.
 */
namespace ConreteSimulators
{
    public class PentagoSuicideSimulator : PentagoSimulator
    {
        public PentagoSuicideSimulator()
        {
            Suicide = true;
        }
    }
}
