/*
 * Draws a 9 by 9 grid of x and o images over its background image: a BRD value of 0 shows x, 1
 * shows o, and any other value shows nothing. Selection highlights use a 3 pixel blue pen instead
 * of the white one. The empty PaintBackground skips the base clear and grid.
 */
using System.Windows.Forms;
using System.Drawing;
using QueryInterpreter.ConcreteSimulators;


namespace HMI_Player.ConcreteViews
{
    public class NineBoardTTT_View : RectangularBoardView
    {
        public NineBoardTTT_View() :
            base(true, 9, 9, 0, 1)
        {
            MapImage("x");
            MapImage("o");
            WhitePenHilight = new Pen(Color.Blue, 3);
            this.backImage = MapImage("background_NineBoard");
        }

        public override void PaintMiddleground(Graphics g)
        {
            NbState nbT3 = State as NbState;

            for (int i = 0; i < X_MAX; i++)
            {
                for (int j = 0; j < Y_MAX; j++)
                {
                    if (nbT3.BRD[i, j] == 0)
                    {
                        g.DrawImage(ImageMapping["x"], Rectangles[i, j]);
                    }
                    else if (nbT3.BRD[i, j] == 1)
                    {
                        g.DrawImage(ImageMapping["o"], Rectangles[i, j]);
                    }
                }
            }
        }

        public override void Init()
        {
            base.Init();
            // The clear colour is set only after the base Init has run.
            ClearClr = Color.FromArgb(243, 223, 170);
        }

        public override void PaintBackground(Graphics g)
        {
        }
    }
}
