/*
 * Draws a 6 by 6 Pentago position with a light tan clear colour and the Pentago background image.
 * The empty PaintBackground skips the base clear and grid. A BRD value of 1 becomes a red disc and
 * 2 a blue disc, each inset 3 pixels inside its cell.
 */
using System.Windows.Forms;
using System.Drawing;
using QueryInterpreter.ConcreteSimulators;


namespace HMI_Player.ConcreteViews
{
    public class PentagoSui_View : RectangularBoardView
    {
        public PentagoSui_View() :
            base(true, 6, 6, 0, 1)
        {
            ClearClr = Color.FromArgb(243, 223, 170);
            this.backImage = MapImage("background_Pentago");
        }

        public override void PaintBackground(Graphics g)
        {
        }

        public override void PaintMiddleground(Graphics g)
        {
            PentagoState s = State as PentagoState;
            for (int i = 0; i < X_MAX; i++)
            {
                for (int j = 0; j < Y_MAX; j++)
                {
                    // No row flip here: BRD row 0 is drawn in the top row of the grid.
                    if (s.BRD[i, j] == 1)//player a, red
                    {
                        g.FillEllipse(Brushes.Red, Rectangles[i, j].X + 3, Rectangles[i, j].Y + 3,
                             Rectangles[i, j].Width - 6, Rectangles[i, j].Height - 6);
                    }
                    else if (s.BRD[i, j] == 2)//player b , blue
                    {
                        g.FillEllipse(Brushes.Blue, Rectangles[i, j].X + 3, Rectangles[i, j].Y + 3,
                                               Rectangles[i, j].Width - 6, Rectangles[i, j].Height - 6);
                    }
                }
            }
        }
    }
}
