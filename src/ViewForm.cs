/*
 * Hosts a MainView in a window and forwards everything to it. The constructor links the view and
 * form both ways, initializes the view and sizes the client area from the view's initial size.
 * After that, each resize, new state or selected action is handed to the view and followed by
 * Invalidate, so the next paint, also forwarded, shows the change. A RectangularBoardView also has
 * its margin recomputed from the client height on every size update.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QueryInterpreter.ConcreteSimulators;

namespace HMI_Player
{
    public class ViewForm : Form
    {
        public MainView mainView;

        public ViewForm(MainView view)
        {
            mainView = view;
            // The back-reference is set before Init runs, so the view already holds its form
            // during initialization.
            view.viewForm = this;
            view.Init();

            Text = "Game board";
            DoubleBuffered = true;
            BackColor = view.ClearClr;
            BackgroundImage = view.backImage;
            BackgroundImageLayout = ImageLayout.Stretch;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(180, 0);

            // The Point's X is used as the width and its Y as the height of the client area.
            Point size = view.GetInitialSize();
            ClientSize = new Size(size.X, size.Y);
            UpdateViewSize();
        }

        private void UpdateViewSize()
        {
            // Only rectangular board views have a margin, and it is updated ahead of the general
            // size update; FormTests expects a 425 by 425 client area to give a margin of 10 and a
            // scale of 0.5.
            var boardView = mainView as RectangularBoardView;
            if (boardView != null)
            {
                boardView.UpdateMargin(ClientSize.Height);
            }
            mainView.UpdateSize(ClientSize.Width, ClientSize.Height);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateViewSize();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            mainView.OnPaint(e);
        }

        public void ConsumeState(IGameState state)
        {
            mainView.ConsumeState(state);
            Invalidate();
        }

        public void ActionSelected(ActionElement action)
        {
            // A null action, meaning nothing is selected, passes an empty list and so clears the
            // highlighted cells.
            mainView.ActionSelected(action == null ? new List<Point>() : action.AffectedCoordinates);
            Invalidate();
        }
    }
}
