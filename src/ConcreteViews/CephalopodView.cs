/*
 * Draws a 5 by 5 board of dice faces over the 5 by 5 background image. The constructor maps twelve
 * die images, a w and a b version for each face from 1 to 6, so PaintMiddleground can look them up
 * by name; MapImage throws if any of them is missing. A positive BRD value n draws the w image for
 * face n, and a negative value -n draws the b image. A 0, or any value outside -6 to 6, leaves the
 * cell empty. The empty PaintBackground skips the base clear and grid.
 */
using System.Windows.Forms;
using System.Drawing;
using QueryInterpreter.ConcreteSimulators;


namespace HMI_Player.ConcreteViews
{
    public class CephalopodView : RectangularBoardView
    {
        public CephalopodView() :
            base(true, 5, 5, 0, 1)
        {
            for (int i = 1; i <= 6; i++)
            {
                MapImage("die_" + i + "w");
                MapImage("die_" + i + "b");
            }
            ClearClr = Color.FromArgb(243, 223, 170);
            this.backImage = MapImage("background55");
        }

        public override void PaintBackground(Graphics g)
        {
        }

        public override void PaintMiddleground(Graphics g)
        {
            CephalopodState s = State as CephalopodState;
            for (int i = 0; i < X_MAX; i++)
            {
                for (int j = 0; j < Y_MAX; j++)
                {
                    // Images fill Rectangles[i, j] directly, with no row flip.
                    switch (s.BRD[i, j])
                    {
                        case -1: g.DrawImage(ImageMapping["die_1b"], Rectangles[i, j]); break;
                        case -2: g.DrawImage(ImageMapping["die_2b"], Rectangles[i, j]); break;
                        case -3: g.DrawImage(ImageMapping["die_3b"], Rectangles[i, j]); break;
                        case -4: g.DrawImage(ImageMapping["die_4b"], Rectangles[i, j]); break;
                        case -5: g.DrawImage(ImageMapping["die_5b"], Rectangles[i, j]); break;
                        case -6: g.DrawImage(ImageMapping["die_6b"], Rectangles[i, j]); break;
                        case 1: g.DrawImage(ImageMapping["die_1w"], Rectangles[i, j]); break;
                        case 2: g.DrawImage(ImageMapping["die_2w"], Rectangles[i, j]); break;
                        case 3: g.DrawImage(ImageMapping["die_3w"], Rectangles[i, j]); break;
                        case 4: g.DrawImage(ImageMapping["die_4w"], Rectangles[i, j]); break;
                        case 5: g.DrawImage(ImageMapping["die_5w"], Rectangles[i, j]); break;
                        case 6: g.DrawImage(ImageMapping["die_6w"], Rectangles[i, j]); break;
                    }
                }
            }
        }
    }
}
