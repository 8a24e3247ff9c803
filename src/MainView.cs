using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using QueryInterpreter.ConcreteSimulators;

namespace HMI_Player
{
    public class MainView
    {
        protected QueryInterpreter.ConcreteSimulators.IGameState State;
        private int FormWidth;
        private int FormHeight;
        public Image backImage;
        public ViewForm viewForm;
        // to allow extra text to be displayed during the game
        public List<string> AdditionalLines = new List<string>();
        public Color ClearClr = Color.White;
        private Random r = new Random();

        public MainView()
        {

        }

        public virtual void Init()
        {

        }

        /// <summary>
        /// This only records the size and does not trigger a repaint.
        /// </summary>
        public virtual void UpdateSize(int newWidth, int newHeight)
        {
            FormWidth = newWidth;
            FormHeight = newHeight;
        }

        //consume the state and create structures suitable to be used by the rendering functions
        public virtual void ConsumeState(IGameState state)
        {
            // This only keeps the reference. Overrides that build render structures should call
            // base so that State stays set.
            State = state;
        }



        //those functions do the drawing, and they are called accordingly by the external caller
        public virtual void PaintBackground(Graphics g)
        {
            g.Clear(this.ClearClr);
        }
        public virtual void PaintMiddleground(Graphics g)
        {

        }
        public virtual void PaintForeground(Graphics g)
        {

        }
        /// <summary>
        /// The order is required: the background clears to ClearClr, which would erase anything
        /// drawn before it, and the foreground is drawn last so it sits on top.
        /// </summary>
        internal void OnPaint(PaintEventArgs e)
        {
            PaintBackground(e.Graphics);
            PaintMiddleground(e.Graphics);
            PaintForeground(e.Graphics);
        }

        public virtual void ActionSelected(List<Point> selectedCoordinates)
        {

        }

        public virtual void LastActionSelected(List<Point> coordinates)
        {

        }

        /// <summary>
        /// The default is 700 by 700; override to change it.
        /// </summary>
        public virtual Point GetInitialSize()
        {
            return new Point(700,700);
        }
    }
}
