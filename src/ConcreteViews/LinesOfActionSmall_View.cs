/*
 * Draws a 7 by 7 Lines of Action position with a light tan clear colour and the 7 by 7 background
 * image. The empty PaintBackground skips the base clear and grid. A BRD value of 1 becomes a red
 * disc and 2 a blue disc, each inset 3 pixels inside its cell.
 */
using System.Windows.Forms;
using System.Drawing;
using QueryInterpreter.ConcreteSimulators;

namespace HMI_Player.ConcreteViews
{
    public class LinesOfActionSmall_View : RectangularBoardView
    {
        public LinesOfActionSmall_View() :
            base(true, 7, 7, 0, 1)
        {
            ClearClr = Color.FromArgb(243, 223, 170);
            this.backImage = MapImage("background77");
        }
        public override void PaintBackground(Graphics g)
        {
        }

        public override void PaintMiddleground(Graphics g)
        {
            LinesOfAction7State s = State as LinesOfAction7State;
            for (int i = 0; i < X_MAX; i++)
            {
                for (int j = 0; j < Y_MAX; j++)
                {
                    // Rows are flipped, so BRD row 0 is drawn at the bottom: on 7 rows, j 0 takes
                    // the Y of row 6.
                    int dy = Rectangles[i, Y_MAX - 1 - j].Y;
                    if (s.BRD[i, j] == 1)
                    {
                        g.FillEllipse(Brushes.Red, Rectangles[i, j].X + 3, dy + 3,
                             Rectangles[i, j].Width - 6, Rectangles[i, j].Height - 6);
                    }
                    else if (s.BRD[i, j] == 2)
                    {
                        g.FillEllipse(Brushes.Blue, Rectangles[i, j].X + 3, dy + 3,
                                               Rectangles[i, j].Width - 6, Rectangles[i, j].Height - 6);
                    }
                }
            }
        }
    }
}
