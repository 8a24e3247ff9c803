/*
 * A 10 by 10 grid that keeps the base clear and grid painting and draws no pieces.
 */
using System.Windows.Forms;
using System.Drawing;
using QueryInterpreter.ConcreteSimulators;

namespace HMI_Player.ConcreteViews
{
    public class TestView : RectangularBoardView
    {
        public TestView() : base(true, 10, 10)
        {
            ClearClr = Color.FromArgb(243, 223, 170);
        }
        public override void PaintMiddleground(Graphics g)
        {
        }
    }
}
