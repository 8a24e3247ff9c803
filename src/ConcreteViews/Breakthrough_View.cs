/*
 * Draws a Breakthrough position on an 8 by 8 grid with a light tan clear colour and the 8 by 8
 * background image. The empty PaintBackground skips the base clear and grid. A BRD value of 0
 * becomes a red disc and 1 a blue disc, each inset 3 pixels inside its cell.
 */
using System.Windows.Forms;
using System.Drawing;
using QueryInterpreter.ConcreteSimulators;


namespace HMI_Player.ConcreteViews
{
    public class Breakthrough_View : RectangularBoardView
    {
        public Breakthrough_View() :
            base(true, 8, 8, 0, 1)
        {
            ClearClr = Color.FromArgb(243, 223, 170);
            this.backImage = MapImage("background88");
        }

        public override void PaintBackground(Graphics g)
        {
        }

        public override void PaintMiddleground(Graphics g)
        {
            BreakthroughState s = State as BreakthroughState;
            for (int i = 0; i < X_MAX; i++)
            {
                for (int j = 0; j < Y_MAX; j++)
                {
                    // Rows are flipped, so BRD row 0 is drawn at the bottom: on 8 rows, j 0 takes
                    // the Y of row 7.
                    int dy = Rectangles[i, Y_MAX - 1 - j].Y;
                    if (s.BRD[i, j] == 0)//player a, red
                    {
                        g.FillEllipse(Brushes.Red, Rectangles[i, j].X + 3, dy + 3,
                             Rectangles[i, j].Width - 6, Rectangles[i, j].Height - 6);
                    }
                    else if (s.BRD[i, j] == 1)//player b , blue
                    {
                        g.FillEllipse(Brushes.Blue, Rectangles[i, j].X + 3, dy + 3,
                                               Rectangles[i, j].Width - 6, Rectangles[i, j].Height - 6);
                    }
                }
            }
        }
    }
}
