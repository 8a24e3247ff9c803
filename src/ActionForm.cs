/*
 * Lists the human player's legal moves from the game tree's root and lets the user pick and play
 * one, passing each choice to the controlling form. OnPlay refills and enables the list. Changing
 * the selection notifies ctrlForm with the chosen element. PLAY locks the controls, shows the
 * waiting indicators and hands the action to ctrlForm. OnWait and OnWaitEnded toggle the busy
 * picture and the PLAY button around the opponent's turn. Most handlers call ctrlForm without
 * checking it, so it must be assigned before the form is used.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using QueryInterpreter.ConcreteSimulators;
using QueryInterpreter._UCT_TREE;
using QueryInterpreter._Tree;

namespace HMI_Player
{
    public partial class ActionForm : Form
    {
        /// <summary>
        /// Controller that receives play, selection and emergency calls; only the key handler
        /// checks it for null.
        /// </summary>
        public ControlForm ctrlForm;
        private Random r = new Random();
        /// <summary>
        /// Set once the user confirms exit, so the later close that Application.Exit triggers on
        /// this form is not asked again.
        /// </summary>
        private bool exitConfirmed = false;

        public ActionForm()
        {
            InitializeComponent();
            labelWaitOpponent.Visible = false;
        }


        private void buttonPlayMove_Click(object sender, EventArgs e)
        {
            // With nothing selected, the first listed move is chosen; this also raises the
            // selection handler.
            if (listBox1.SelectedItem == null)
            {
                listBox1.SelectedItem = listBox1.Items[0];
            }
            ActionElement a = listBox1.SelectedItem as ActionElement;
            PlayAction(a.ActionIndex, a.DisplayedText);
        }

        public void OnPlay(GameTree tree)
        {
            //update the form from the game state
            listBox1.Items.Clear();
            //slow!!!
            UctAction[] allMoves = tree.Root.ChildrenByPlayerAction[ISimulator.PlayerIndex];
            ActionElement toDisplay;
            int[] thisoneLegalAction;
            foreach (UctAction move in allMoves)
            {
                toDisplay = new ActionElement(move.ActionIndex);
                // Realizations holds the concrete legal action for this move's index.
                // ActionToHuman turns it into the displayed text and receives the element's
                // AffectedCoordinates list to fill.
                thisoneLegalAction = tree.Root.AvailableMoves[ISimulator.PlayerIndex].Realizations[move.ActionIndex];
                toDisplay.DisplayedText = tree.Root.State.ActionToHuman(ISimulator.PlayerIndex,
                    thisoneLegalAction, toDisplay.AffectedCoordinates);
                listBox1.Items.Add(toDisplay);
            }
            listBox1.Enabled = true;
            // Selecting index 0 raises SelectedIndexChanged, so the controller hears about a move
            // at once. Sorted is applied afterwards and may reorder the items.
            listBox1.SelectedIndex = 0;
            listBox1.Sorted = checkBox1.Checked;
            listBox1.Select();
            this.Activate();

        }

        /// <summary>
        /// The flag goes straight to the PLAY button's Enabled property, so true allows playing and
        /// false blocks it.
        /// </summary>
        public void SetFreeze(bool freezeEnabled)
        {
            buttonPlayMove.Enabled = freezeEnabled;
        }

        public void OnWait()
        {
            pictureBox1.Visible = true;
            buttonPlayMove.Enabled = false;
            // DoEvents processes pending messages, so the busy picture and the disabled button
            // repaint before the caller continues.
            Application.DoEvents();
        }

        public void OnWaitEnded()
        {
            pictureBox1.Visible = false;
            buttonPlayMove.Enabled = true;
            labelWaitOpponent.Visible = false;
        }

        private void PlayAction(int actionIndex, string actionText)
        {
            ctrlForm.LogTimestamp("play");
            labelWaitOpponent.Visible = true;
            pictureBox1.Visible = true;
            buttonPlayMove.Enabled = false;
            listBox1.Enabled = false;
            pictureBox1.Visible = true;
            // Controls are locked and repainted before the controller is called, so no other move
            // can be picked or played while it handles this one.
            Application.DoEvents();
            ctrlForm.OnPlayClicked(actionIndex, actionText);
        }

        //this is called from the controller by the external player module
        //to select a move to be performed in the remote game
        //returns null if the move is not available
        public ActionElement SelectAction(string actionName)
        {
            // Compares the exact displayed text and selects the first match, which raises the
            // selection handler. Any exception is only written to debug output, and null is
            // returned.
            try
            {
                foreach (ActionElement t in listBox1.Items)
                {
                    if (t.ToString().Equals(actionName))
                    {
                        listBox1.SelectedItem = t;
                        return t;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                Debug.WriteLine(e.StackTrace);
            }

            return null;
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Focus is read before the controller is notified; if the list had it, focus is put
            // back on this form and the list afterwards. Index -1, as after the list is cleared,
            // is ignored.
            Boolean focusGrabbed = listBox1.Focused;
            if (listBox1.SelectedIndex >= 0)
            {
                ctrlForm.OnSelectedAction(listBox1.SelectedItem as ActionElement, focusGrabbed);
                if (focusGrabbed)
                {
                    this.Focus();
                    listBox1.Focus();
                }
            }
        }

        private void ActionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (exitConfirmed)
            {
                return;
            }
            DialogResult result = MessageBox.Show("Are you sure to exit?", "Warning", MessageBoxButtons.YesNo);
            if (result == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
            // The flag is set before the controller is closed and the application exits, so the
            // nested closing passes the check above.
            exitConfirmed = true;
            ctrlForm.Close();
            Application.Exit();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Turning Sorted on re-sorts the current items by their displayed text; turning it off
            // keeps their current order.
            listBox1.Sorted = checkBox1.Checked;
        }

        private void listBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift+O while the list has focus triggers the controller's emergency routine, but
            // only when a controller is attached.
            if ((e.KeyCode == Keys.O) && e.Shift && (ctrlForm != null))
            {
                ctrlForm.Emergency();
            }
        }

    }
}
