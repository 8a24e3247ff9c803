/*
 * A seven-by-seven Lines of Action game whose InitializeStatics fills the size-7 line table.
 */
namespace QueryInterpreter.ConcreteSimulators
{
    public class LinesOfAction7State : LinesOfActionState
    {
        public LinesOfAction7State() : base(7)
        {
        }

        public static new void InitializeStatics()
        {
            FillLines(7);
        }
    }
}
