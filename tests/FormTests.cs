/*
 * Exercises the three windows together: ActionForm lists the human's actions, ControlForm shows
 * the search tree's rows and simulation controls, and ViewForm draws the board. Each test gets
 * fresh forms with short clocks and disposes all three afterwards. Controls are found by name, and
 * Play clicks the play button, which either lets the machine move or plays the selected action.
 * Modal message boxes are answered by a timer while the triggering action runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConreteSimulators;
using QueryInterpreter;
using QueryInterpreter.ConcreteSimulators;
using QueryInterpreter._Tree;
using Xunit;

namespace HMI_Player.Tests
{
    //the forms as Main joins them; under the test runner the game is the fallback, Nine-board tic-tac-toe
    public class FormTests : IDisposable
    {
        private readonly ActionForm actForm = new ActionForm();
        private readonly ControlForm ctrl;

        public FormTests()
        {
            ctrl = new ControlForm(actForm);
            actForm.Show();
            // Both clocks are set low before the first move is played.
            ctrl.ActionStepTime = 200;
            ctrl.PlayClock = 200;
        }

        public void Dispose()
        {
            // ViewForm is reached through ControlForm and is disposed on its own.
            ctrl.ViewForm.Dispose();
            ctrl.Dispose();
            actForm.Dispose();
        }

        private T Find<T>(Form form, string name) where T : Control
        {
            // The search includes nested controls and takes the first match; an unknown name
            // throws.
            return (T)form.Controls.Find(name, true)[0];
        }

        private List<string> Actions => Find<ListBox>(actForm, "listBox1").Items.Cast<ActionElement>().Select(a => a.DisplayedText).ToList();

        private List<NodeElement> Rows => Find<ListBox>(ctrl, "listBoxNodes").Items.Cast<NodeElement>().ToList();

        private void Play()
        {
            Find<Button>(actForm, "buttonPlayMove").PerformClick();
        }

        [Fact]
        public void StartsOnTheMachinesMoveAndPlaysTheSelectedAction()
        {
            // The machine moves first, so the human's list offers only "wait" and the control
            // window stays hidden.
            Assert.Equal(new[] { "wait" }, Actions);
            Assert.True(ctrl.ViewForm.Visible);
            Assert.False(ctrl.Visible);

            // The first click lets the machine place one mark (player 0's value), after which the
            // root is the human's turn.
            Play();

            var root = ctrl.PlayerTree.Root;
            Assert.Equal(ISimulator.PlayerIndex, root.State.ActivePlayerIndex);
            Assert.Equal(1, ((NbState)root.State).BRD.Cast<int>().Count(c => c == 0));
            Assert.StartsWith("Player1 action = [", ctrl.ViewForm.Text);
            Assert.EndsWith("Player2 action = [wait]", ctrl.ViewForm.Text);
            Assert.True(ctrl.Visible);
            Assert.Equal(root.AvailableMoves[1].Realizations.Count, Actions.Count);
            // Every listed action has a node row; both lists are sorted before comparing because
            // the rows may be in another order.
            Assert.Equal(Actions.OrderBy(a => a), Rows.Select(r => r.OurAction).OrderBy(a => a));
            // Each row shows the cell, such as e5, then quality and visit percentages with fixed
            // spacing.
            Assert.All(Rows, r => Assert.Matches(@"^\[[a-i][1-9]\]     \[Q: .*%\]      \[N: .*%\]$", r.ToString()));

            var listBox = Find<ListBox>(actForm, "listBox1");
            listBox.SelectedIndex = 2;
            string chosen = Actions[2];
            // The second click plays the human's selected action, after which it is the machine's
            // turn again at step 3.
            Play();

            Assert.Equal(3, ctrl.Step);
            var board = ((NbState)ctrl.PlayerTree.Root.State).BRD;
            // The text's letter gives the column and its digit the row, and the human's mark is 1.
            Assert.Equal(1, board[chosen[0] - 'a', chosen[1] - '1']);
            Assert.Contains("#selected_action: " + chosen, File.ReadAllLines(Utils.LogFileName));
        }
        [Fact]
        public void SelectedActionHighlightsItsCellsAndShowsItsPrediction()
        {
            Play();
            var listBox = Find<ListBox>(actForm, "listBox1");
            // Selecting an action also selects its node row in ControlForm and highlights the
            // action's cells on the board.
            listBox.SelectedIndex = 1;
            var action = (ActionElement)listBox.SelectedItem;

            var row = (NodeElement)Find<ListBox>(ctrl, "listBoxNodes").SelectedItem;
            Assert.Equal(action.DisplayedText, row.OurAction);
            Assert.Equal(action.AffectedCoordinates, ((RectangularBoardView)ctrl.ViewForm.mainView).HighlightedCoordinates);

            var counts = System.Text.RegularExpressions.Regex.Matches(Find<RichTextBox>(ctrl, "richTextBox1").Text, @"\[(YOUR WINS|DRAWS|YOUR LOSSES): (\d+)\]");
            Assert.StartsWith("SIMULATIONS ENDED WITH: [", Find<RichTextBox>(ctrl, "richTextBox1").Text);
            // The win, draw and loss counts in the prediction text add up to the node's visits.
            Assert.Equal(row.Node.Visits, counts.Cast<System.Text.RegularExpressions.Match>().Sum(m => int.Parse(m.Groups[2].Value)));
        }

        [Fact]
        public void SimulateRunsThreeTimesAStepAndSortOrdersRowsByQuality()
        {
            Play();
            var simulate = Find<Button>(ctrl, "buttonRunSimulation");
            var left = Find<Label>(ctrl, "labelSimulationsLeft");
            // Two extra simulation runs are left after the move; each click uses one and adds
            // visits, and at zero the button is disabled.
            Assert.Equal("2", left.Text);

            int visits = ctrl.PlayerTree.Root.Visits;
            simulate.PerformClick();
            Assert.Equal("1", left.Text);
            Assert.True(ctrl.PlayerTree.Root.Visits > visits);
            simulate.PerformClick();
            Assert.Equal("0", left.Text);
            Assert.False(simulate.Enabled);

            Find<Button>(ctrl, "buttonSort").PerformClick();
            var qualities = Rows.Select(r => r.Node.Q[ISimulator.PlayerIndex]).ToList();
            // Sorting orders the rows by the human player's quality, highest first.
            Assert.Equal(qualities.OrderByDescending(q => q), qualities);
        }

        //does the action and answers the first message box it shows with the named button, any later one with No; returns the boxes' captions
        private List<string> AnswerMessages(Action action, string answer)
        {
            var boxes = new List<Form>();
            // The timer ticks through the message loop of any modal box shown during the action,
            // which is how the box gets answered while the action is still running.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Any open form other than the three windows and the boxes already answered counts
                // as a new box.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != actForm && f != ctrl && f != ctrl.ViewForm && !boxes.Contains(f));
                if (box != null)
                {
                    boxes.Add(box);
                    box.Controls.OfType<Button>().First(b => b.Text == (boxes.Count == 1 ? answer : "No")).PerformClick();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return boxes.Select(b => b.Text).ToList();
        }

        [Fact]
        public void ClosingTheActionFormAsksOnceAndYesClosesTheThreeWindows()
        {
            Play();
            // Closing asks once each time; No keeps all three windows open, and Yes closes them
            // all.
            Assert.Equal(new[] { "Warning" }, AnswerMessages(actForm.Close, "No"));
            Assert.True(actForm.Visible && ctrl.Visible && ctrl.ViewForm.Visible);

            Assert.Equal(new[] { "Warning" }, AnswerMessages(actForm.Close, "Yes"));
            Assert.False(actForm.Visible || ctrl.Visible || ctrl.ViewForm.Visible);
        }

        [Fact]
        public void ActionsAreEnabledAndDisabledForTheSimulations()
        {
            Play();
            var nodes = Find<ListBox>(ctrl, "listBoxNodes");
            var toggle = Find<Button>(ctrl, "buttonEnableNode");
            nodes.SelectedIndex = 0;
            var first = Rows[0].Node;

            toggle.PerformClick();
            Assert.False(first.HmiData.Enabled);
            // A disabled node's row is prefixed with "[DISABLED] ", and only that row is disabled.
            Assert.StartsWith("[DISABLED] ", Rows.Single(r => r.Node == first).ToString());
            Assert.Equal(1, Rows.Count(r => !r.Enabled));
            toggle.PerformClick();
            Assert.True(first.HmiData.Enabled);

            Find<Button>(ctrl, "buttonDisableOther").PerformClick();
            Assert.Equal(new[] { first }, Rows.Where(r => r.Enabled).Select(r => r.Node));
            toggle.PerformClick();
            Assert.All(Rows, r => Assert.False(r.Enabled));
            // With every row disabled, a simulation run shows a warning and uses none of the two
            // runs left.
            Assert.Equal(new[] { "Warning" }, AnswerMessages(Find<Button>(ctrl, "buttonRunSimulation").PerformClick, "OK"));
            Assert.Equal("2", Find<Label>(ctrl, "labelSimulationsLeft").Text);

            // OnKeyDown is protected, so reflection is used to send Shift+O to the action list,
            // which enables every row again.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Find<ListBox>(actForm, "listBox1"), new object[] { new KeyEventArgs(Keys.O | Keys.Shift) });
            Assert.All(Rows, r => Assert.True(r.Enabled));

            Find<Button>(ctrl, "buttonDisableOther").PerformClick();
            Find<Button>(ctrl, "buttonEnableAll").PerformClick();
            Assert.All(Rows, r => Assert.True(r.Enabled));
        }

        [Fact]
        public void ResizedBoardWindowRescalesTheView()
        {
            var view = (RectangularBoardView)ctrl.ViewForm.mainView;
            // At 425 by 425 the view reports half scale and a margin of 10, and the pixel at
            // (200,200) shows the clear colour.
            ctrl.ViewForm.ClientSize = new Size(425, 425);

            Assert.Equal(0.5, view.ScaleFactor);
            Assert.Equal(10, view.MARGIN);
            using (var bitmap = new Bitmap(425, 425))
            {
                ctrl.ViewForm.DrawToBitmap(bitmap, new Rectangle(0, 0, 425, 425));
                Assert.Equal(view.ClearClr.ToArgb(), bitmap.GetPixel(200, 200).ToArgb());
            }
        }

        [Fact]
        public void BoardPictureSavedAsJpegIsMapped()
        {
            var view = (RectangularBoardView)ctrl.ViewForm.mainView;
            using (var picture = new Bitmap(4, 4))
            {
                // A 4 by 4 picture saved with the .jpeg extension in the image folder is found by
                // MapImage under its base name.
                picture.Save(Path.Combine("image", "board_saved.jpeg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            Assert.Equal(4, view.MapImage("board_saved").Width);
        }
        [Fact]
        public void AlphabeticalOrderSortsTheListedActions()
        {
            var simulator = new PentagoSimulator();
            // One Pentago move is played first, so player 1 is to move in the tree's root.
            simulator.State.Apply(simulator.State.LegalActions()[0]);
            simulator.ComputeLegalMoves();
            var tree = new GameTree(simulator);
            var texts = tree.Root.AvailableMoves[1].Realizations.Select(a => tree.Root.State.ActionToHuman(1, a, new List<Point>())).ToList();

            actForm.OnPlay(tree);
            // checkBox1 starts checked, and the list is then sorted by the current culture;
            // unchecked, it keeps the tree's order.
            Assert.Equal(texts.OrderBy(t => t, StringComparer.CurrentCulture), Actions);

            Find<CheckBox>(actForm, "checkBox1").Checked = false;
            actForm.OnPlay(tree);
            Assert.Equal(texts, Actions);
        }
    }
}
