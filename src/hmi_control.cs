/*
 * Runs a human-versus-machine game loop for several board games, using two separate UCT search
 * trees: PlayerTree is searched on the UI thread to advise the human, and OpponentTree is searched
 * on a background task to pick the machine's move. Ready reads the game name from the command line
 * and sets the player indices, and OnStart builds the view, the simulators and both trees before
 * calling OnPlay. OnPlay applies the last pair of actions to both trees, ends the game on a
 * terminal state, starts the opponent search, and runs one player simulation batch. Between
 * batches the human can enable, disable or prioritise root children shown in the list, and can run
 * up to MaxActionStep batches per step. OnPlayClicked waits for the opponent task, records both
 * chosen indices in takenActionsByPlayers and loops back into OnPlay.
 */
#define RESOLVE_STATIC

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using System.Threading.Tasks;
using QueryInterpreter._Tree;
using QueryInterpreter;
using QueryInterpreter.ConcreteSimulators;
using System.IO;
using HMI_Player.ConcreteViews;
using QueryInterpreter._UCT_TREE;
using ConreteSimulators;

namespace HMI_Player
{
    public partial class ControlForm : Form
    {
        /// <summary>
        /// Both search loops compare GC.GetTotalMemory against this limit: the first time it is
        /// exceeded a collection is forced, and the second time the loop returns early.
        /// </summary>
        public const long RAM_LIMIT = 2000000000; //2x10^9 = ok. 3x10^9 = overflow!

        /// <summary>
        /// Indexed by player index, this holds the realization index each player took in the last
        /// step. Both slots start at -1, which makes OnPlay skip applying actions on the first
        /// step.
        /// </summary>
        private int[] takenActionsByPlayers = new int[2]; 
        public bool Cooperation = true;
        /// <summary>
        /// Number of search batches per game step. OnPlay runs one batch itself, so with 3 the
        /// human can start two more before SimulateFinished disables the button.
        /// </summary>
        public int MaxActionStep = 3;
        /// <summary>
        /// Time budget in milliseconds for each Job_Player batch.
        /// </summary>
        public int ActionStepTime = 1500;
        /// <summary>
        /// Budget for the background opponent search. Ready sets it to 2.4 × ActionStepTime, which
        /// is 3600 ms for 1500.
        /// </summary>
        public int PlayClock;

        /// <summary>
        /// Maps each root child of PlayerTree to its list item. It is cleared in OnPlay and filled
        /// in SimulateFinished, so enable and priority edits stay on the same NodeElement across
        /// the batches of one step. The list box is rebuilt from its values.
        /// </summary>
        public Dictionary<UctNode, NodeElement> NodeMapping = new Dictionary<UctNode, NodeElement>();

        /// <summary>
        /// The background opponent search. OnPlayClicked waits on it before reading the machine's
        /// move from OpponentTree.
        /// </summary>
        private Task opponentTask;

        /// <summary>
        /// Snapshot of the list selection. Handlers save it before RegenerateList and restore it
        /// afterwards, because clearing the items also clears the selection.
        /// </summary>
        private List<Object> savedSelectedItems = new List<object>();
                
        public static GameName Game;     
        /// <summary>
        /// Set to NodeMapping.Count after each batch. When DisabledNodesCount equals it and it is
        /// nonzero, Simulate refuses to run.
        /// </summary>
        public int TotalNodesCount;
        /// <summary>
        /// Changed only by EnableNode, by one per real state change. It is reset to 0 in
        /// OnPlayClicked and Emergency.
        /// </summary>
        public int DisabledNodesCount;

 
        public bool ShutdownRequest;

        /// <summary>
        /// Each tree is built on its own simulator, so the player and opponent searches work on
        /// separate objects. OnPlay advances both with the same action pair.
        /// </summary>
        public GameTree PlayerTree, OpponentTree;

        /// <summary>
        /// Incremented at the start of every OnPlay, so the first step is 1.
        /// </summary>
        public int Step;
        public bool OurTurn;
        /// <summary>
        /// Batches run in the current step. OnPlay resets it and Simulate increments it.
        /// </summary>
        public int ActionStep;

        /// <summary>
        /// Tree simulators are handed to the GameTrees. simulator1 and simulator2 run the playouts,
        /// synchronised to the selected node's state, for the player search and the opponent search
        /// respectively.
        /// </summary>
        public ISimulator treeSimulator1;
        public ISimulator simulator1;

        public ISimulator treeSimulator2;
        public ISimulator simulator2;

        /// <summary>
        /// The list item last reported by the selection handler, or null. The enable and priority
        /// handlers return early when it is null.
        /// </summary>
        public NodeElement SelectedNode;

        public ViewForm ViewForm;
        
        public ActionForm actForm;
        
        /// <summary>
        /// Links this form back into actForm, places the window at the top right of the primary
        /// screen and marks both players as not having acted. It then calls Ready, which sets up
        /// the game and runs the first search batch before the constructor returns.
        /// </summary>
        public ControlForm(ActionForm actForm)
        {            
            this.actForm = actForm;

            actForm.ctrlForm = this;
           
            InitializeComponent();

            // For example, a 1920-pixel-wide screen and a 600-pixel-wide form give x = 1320.
            int rightMost = Screen.PrimaryScreen.Bounds.Width - this.Width;

            Location = new Point(rightMost, 0);

            takenActionsByPlayers[0] = 
                takenActionsByPlayers[1] = -1;

            Ready();
        }
             

        /// <summary>
        /// A "nopriority.cfg" file in the working directory hides the priority controls. Each case
        /// creates the view and four simulators of one game type. Some cases call the state's
        /// InitializeStatics before any simulator is built. Legal moves are computed on both tree
        /// simulators before they are wrapped in GameTrees, and then the first step starts.
        /// </summary>
        private void OnStart()
        {
            if (System.IO.File.Exists("nopriority.cfg"))
            {
                label4.Visible = buttonRemovePriorities.Visible = buttonPriority.Visible = false;
            }

            switch (Game)
            {
                case GameName.PentagoSuicide:
                    {                     
                        ViewForm = new ViewForm(new PentagoSui_View());
                        treeSimulator1 = new PentagoSuicideSimulator();
                        simulator1 = new PentagoSuicideSimulator();

                        treeSimulator2 = new PentagoSuicideSimulator();
                        simulator2 = new PentagoSuicideSimulator();

                        break;
                    }
                case GameName.Pentago:
                    {                       
                        ViewForm = new ViewForm(new PentagoSui_View());
                        treeSimulator1 = new PentagoSimulator();
                        simulator1 = new PentagoSimulator();

                        treeSimulator2 = new PentagoSimulator();
                        simulator2 = new PentagoSimulator();

                        break;
                    }
                case GameName.NineBoardTicTacToe:
                    {                      
                        ViewForm = new ViewForm(new NineBoardTTT_View());
                        treeSimulator1 = new NbSimulator();
                        simulator1 = new NbSimulator();

                        treeSimulator2 = new NbSimulator();
                        simulator2 = new NbSimulator();

                        break;
                    }
                case GameName.ConnectFour:
                    {
                        ConnectFourState.InitializeStatics();
                                               
                        ViewForm = new ViewForm(new Connect4_View());
                        treeSimulator1 = new ConnectFourSimulator();
                        simulator1 = new ConnectFourSimulator();

                        treeSimulator2 = new ConnectFourSimulator();
                        simulator2 = new ConnectFourSimulator();

                        break;
                    }
                case GameName.ConnectFourSuicide:
                    {
                        ConnectFourState.InitializeStatics();
                                               
                        ViewForm = new ViewForm(new Connect4_View());
                        treeSimulator1 = new ConnectFourSuicideSimulator();
                        simulator1 = new ConnectFourSuicideSimulator();

                        treeSimulator2 = new ConnectFourSuicideSimulator();
                        simulator2 = new ConnectFourSuicideSimulator();

                        break;
                    }
                case GameName.CephalopodMicro:
                    {                      
                        ViewForm = new ViewForm(new CephalopodView());
                        treeSimulator1 = new CephalopodSimulator();
                        simulator1 = new CephalopodSimulator();

                        treeSimulator2 = new CephalopodSimulator();
                        simulator2 = new CephalopodSimulator();

                        break;
                    }

                case GameName.Breakthrough:
                    {
                        BreakthroughState.InitializeStatics();
                                               
                        ViewForm = new ViewForm(new Breakthrough_View());
                        treeSimulator1 = new BreakthroughSimulator();
                        simulator1 = new BreakthroughSimulator();

                        treeSimulator2 = new BreakthroughSimulator();
                        simulator2 = new BreakthroughSimulator();
                                                                      
                        break;
                    }
                case GameName.LinesOfAction:
                    {

                        LinesOfActionState.InitializeStatics();

                        ViewForm = new ViewForm(new LinesOfAction_View());
                        treeSimulator1 = new LinesOfActionSimulator();
                        simulator1 = new LinesOfActionSimulator();

                        treeSimulator2 = new LinesOfActionSimulator();
                        simulator2 = new LinesOfActionSimulator();

                        break;
                    }
                case GameName.LinesOfActionSmall:
                    {

                        LinesOfAction7State.InitializeStatics();

                        ViewForm = new ViewForm(new LinesOfActionSmall_View());
                        treeSimulator1 = new LinesOfAction7Simulator();
                        simulator1 = new LinesOfAction7Simulator();

                        treeSimulator2 = new LinesOfAction7Simulator();
                        simulator2 = new LinesOfAction7Simulator();

                        break;
                    }
            }
            this.ViewForm.Visible = true;
            this.Focus();

            treeSimulator1.ComputeLegalMoves();
            treeSimulator2.ComputeLegalMoves();

            PlayerTree = new GameTree(treeSimulator1);
            OpponentTree = new GameTree(treeSimulator2);

            OnPlay();
        }

        /// <summary>
        /// While the trees do not exist yet, visibility simply follows Cooperation. Afterwards the
        /// form is shown only when cooperating and the root's active player is the human.
        /// </summary>
        private void UpdateVisibility()
        {
            this.Visible = Cooperation;
            if (Cooperation && PlayerTree != null && PlayerTree.Root != null && PlayerTree.Root.State != null )                
            {
                this.Visible = PlayerTree.Root.State.ActivePlayerIndex == ISimulator.PlayerIndex;
            }
        }

        /// <summary>
        /// Visibility is re-evaluated each time the form is activated.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            UpdateVisibility();
        }

        /// <summary>
        /// Matches exact, case-sensitive lowercase names. Any other string, including an unknown
        /// game name, falls back to NineBoardTicTacToe.
        /// </summary>
        public static GameName ResolveGameName(string name)
        {
            if (name.Equals("pentagosuicide"))
                return GameName.PentagoSuicide;
            else if (name.Equals("connectfour"))
                return GameName.ConnectFour;
            else if (name.Equals("breakthrough"))
                return GameName.Breakthrough;
            else if (name.Equals("cephalopod"))
                return GameName.CephalopodMicro;
            else if (name.Equals("connectfoursuicide"))
                return GameName.ConnectFourSuicide;
            else if (name.Equals("pentago"))
                return GameName.Pentago;
            else if (name.Equals("linesofaction"))
                return GameName.LinesOfAction;
            else if (name.Equals("linesofactionsmall"))
                return GameName.LinesOfActionSmall;

            //fallback
            return GameName.NineBoardTicTacToe;
        }

        /// <summary>
        /// Log lines get a "#" prefix and the local long time appended in brackets.
        /// </summary>
        public void LogTimestamp(string message)
        {
            Utils.Log2File("#" + message + " [" + System.DateTime.Now.ToLongTimeString() + "]", false);
        }

        /// <summary>
        /// Takes the first argument after the executable, or "cephalopod" when there is none, and
        /// strips any extension, so an argument of "games/breakthrough.cfg" yields "breakthrough".
        /// The static indices make the human player 1 and the machine player 0 for every simulator
        /// and tree.
        /// </summary>
        public void Ready()
        {
            richTextBox1.Visible = false;
            string gameName = Environment.GetCommandLineArgs().Skip(1).FirstOrDefault() ?? "cephalopod";
            string conf = Path.GetFileNameWithoutExtension(gameName);

            Cooperation = true;

            Game = ResolveGameName(conf);

            ISimulator.PlayerIndex = 1;
            ISimulator.MachineIndex = 0;

            ActionStepTime = 1500;
            
            PlayClock = (int)(2.4 * ActionStepTime);

            LogTimestamp("started game: " + conf + " cooperation:" + Cooperation.ToString());
            
            // Environment.MachineName can throw, and a failure only skips this log line.
            try
            {
                LogTimestamp(Environment.MachineName);
            }
            catch (Exception)
            { }

            OnStart();
        }
              

        /// <summary>
        /// Compares both root Q values scaled to whole percentages, where p1 is the human's. For
        /// example, Q values of 1.0 and 0.0 give 100 &gt; 0, a win. Truncation makes close values
        /// equal: 0.499 and 0.495 both become 49, which counts as a draw. The final state is shown
        /// before the message box, and the application exits after it.
        /// </summary>
        private void OnStop()
        {
            int p1 = (int)(PlayerTree.Root.Q[ISimulator.PlayerIndex] * 100);
            int p2 = (int)(PlayerTree.Root.Q[ISimulator.MachineIndex] * 100);

            this.ViewForm.ConsumeState(PlayerTree.Root.State);

            string res = "Game ended with a draw";

            if (p1 > p2)
            {
                res = string.Format("You won! Press OK to exit.");
            }
            else if (p1 == p2)
            {
                 res = string.Format("The game ended with a draw! Press OK to exit.");
            }
            else
            {
                res = string.Format("You lost! Press OK to exit.");
            }
            Utils.Log2File("#STOP: "+res, false);

            MessageBox.Show(res, "Game Over", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            Exit();
        }

        /// <summary>
        /// Runs one game step in a fixed order: advance both trees, show the state, stop on a
        /// terminal state, start the opponent search, run the first player batch synchronously,
        /// then refresh the texts and pass the tree to actForm.
        /// </summary>
        private void OnPlay()
        {          
            labelProgress.Visible = false;

            Step++;
            ActionStep = 0;

            this.NodeMapping.Clear();
            listBoxNodes.Items.Clear();

            buttonRunSimulation.Enabled = true;

            // Skipped on the first step, while both indices are -1. Both action texts are built
            // from the current root before the trees are advanced. Their board coordinates are
            // gathered into one list for highlighting.
            if (takenActionsByPlayers[0] >= 0 && takenActionsByPlayers[1] >= 0)
            {
                List<Point> coordinates = new List<Point>();
                string p1act = PlayerTree.Root.State.ActionToHuman(0,
                                                                    PlayerTree.Root.AvailableMoves[0].Realizations[takenActionsByPlayers[0]], coordinates);
                string p2act = PlayerTree.Root.State.ActionToHuman(1,
                                                                    PlayerTree.Root.AvailableMoves[1].Realizations[takenActionsByPlayers[1]], coordinates);

                this.ViewForm.mainView.LastActionSelected(coordinates);
                PlayerTree.OnPlayed(takenActionsByPlayers, Step);
                OpponentTree.OnPlayed(takenActionsByPlayers, Step);

                this.ViewForm.Text = "Player1 action = [" + p1act + "],  Player2 action = [" + p2act + "]";
            }

            this.ViewForm.ConsumeState(PlayerTree.Root.State);

            UpdateVisibility();

            if (PlayerTree.Root.State.IsTerminal)
            {
                OnStop();
                return;
            }
            
            actForm.OnPlay(PlayerTree);

            // The opponent search runs on the thread pool while Simulate blocks the UI thread. The
            // two searches use different trees and simulators.
            opponentTask = Task.Factory.StartNew(() => { Job_Opponent(PlayClock); });
            Simulate();
                        

            PlayerTree.Root.UpdateTexts(simulator1);

            actForm.OnPlay(PlayerTree);
        }

        public void Exit()
        {
            if (this.ViewForm != null)
            {
                this.ViewForm.Close();
                this.ViewForm = null;
            }

            Application.Exit();
        }

        /// <summary>
        /// Does nothing when no list item is selected.
        /// </summary>
        public void UpdateAdvancedInfo()
        {
            if (SelectedNode == null)
                return;

            richTextBox1.Text = SelectedNode.AdvancedText;
        }

        /// <summary>
        /// Writes the step counters and then each list item in its displayed order, prefixing
        /// disabled ones with "DISABLED: ".
        /// </summary>
        public void LogTree()
        {
            Utils.Log2File("#game_step: " +  Step, false);
            Utils.Log2File("#action_step: " + ActionStep, false);

            foreach (var it in listBoxNodes.Items)
            {
                var node = it as NodeElement;
                if (node.Enabled)
                {
                    Utils.Log2File(it.ToString(), false);
                }
                else Utils.Log2File("DISABLED: " + it.ToString(), false);
            }
            Utils.Log2File("", false);
        }

        private void buttonSimulate_Click(object sender, EventArgs e)
        {
            LogTimestamp("simulate");

            LogTree();

            Simulate();
        }

        private void timerStep_Tick(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// On a step's first batch TotalNodesCount is still 0, so the all-disabled guard lets it
        /// run. The button stays disabled until SimulateFinished decides whether batches remain.
        /// DoEvents lets the progress label paint before Job_Player blocks the UI thread.
        /// </summary>
        private void Simulate()
        {
            if (DisabledNodesCount == TotalNodesCount && TotalNodesCount > 0)
            {
                MessageBox.Show("Please enable at least one action", "Warning",
                        MessageBoxButtons.OK);
                return;
            }

            buttonRunSimulation.Enabled = false;

            ActionStep++;

            actForm.OnWait();
            labelProgress.Visible = true;

            Application.DoEvents();
            Job_Player(ActionStepTime);
           
           
            SimulateFinished();
        }      

        /// <summary>
        /// Items come back in dictionary enumeration order, so any ordering applied by
        /// buttonSort_Click is lost.
        /// </summary>
        private void RegenerateList()
        {
            listBoxNodes.Items.Clear();
            foreach (var it in this.NodeMapping)
            {
                listBoxNodes.Items.Add(it.Value);
            }
        }
        
        /// <summary>
        /// The counter shows MaxActionStep − ActionStep: after batch 1 of 3 it reads "2" and the
        /// button stays enabled, and after batch 3 it reads "0" and the button is disabled. On a
        /// terminal root the list is left untouched. Otherwise each non-null root child gets a new
        /// or refreshed NodeElement along with a text summary of its playout outcomes.
        /// </summary>
        private void SimulateFinished()
        {
            labelProgress.Visible = false;
            labelSimulationsLeft.Text = (MaxActionStep - ActionStep).ToString();

            buttonRunSimulation.Enabled = (ActionStep < MaxActionStep);

            actForm.OnWaitEnded();

            if (PlayerTree.Root.State.IsTerminal)
                return;

            PlayerTree.Root.UpdateTexts(simulator1);

            foreach (UctNode node in PlayerTree.Root.ChildrenByID)
            {
                if (node == null)
                    continue;

                NodeElement el = null;
                if (!this.NodeMapping.TryGetValue(node, out el))
                {
                    el = new NodeElement(node, node.MoveText[ISimulator.PlayerIndex]);
                    this.NodeMapping.Add(node, el);
                }
                else
                {
                    el.Update();
                }

                var sb = new System.Text.StringBuilder();
                // Histogram keys are sorted descending, so the highest scores print first. Scores
                // above 0.1 and below 0.9 print as DRAWS, scores below 0.1 print as YOUR LOSSES,
                // and anything else, such as 1.0, prints as YOUR WINS.
                var quals = el.Node.HmiData.ScoreHistogram.Keys.ToList();
                quals.Sort();
                quals.Reverse();
                sb.Append("SIMULATIONS ENDED WITH: ");

                foreach (double quality in quals)
                {
                    string outcome = "YOUR WINS";
                    if (quality > 0.1 && quality < 0.9)
                        outcome = "DRAWS";
                    else if (quality < 0.1)
                        outcome = "YOUR LOSSES";

                    sb.AppendFormat("[{0}: {1}] ", outcome, el.Node.HmiData.ScoreHistogram[quality]);                 
                                                            
                }
                el.AdvancedText = sb.ToString();                
            }

            RegenerateList();
            // Counted after the list is rebuilt, so the all-disabled check in Simulate compares
            // against the current number of children.
            TotalNodesCount = NodeMapping.Count;
        }
       
        /// <summary>
        /// Runs the UCT loop for the human's tree on the UI thread. A budget of zero or less
        /// returns at once. Otherwise the loop keeps going past the budget while the root is not
        /// expanded. Each pass selects a continuation, synchronises the playout simulator to it,
        /// and backs up the goals only when the playout status is OK.
        /// </summary>
        public void Job_Player(int timeMs)
        {
            if (timeMs <= 0)
                return;

            var simulator = simulator1;
              
            int remains = timeMs;
            int start = Environment.TickCount;
            
            UctNode selected = null;

            bool ignored = false;
            
            while (remains > 0 || PlayerTree.Root.NotExpanded())            
            {
                // Remaining time is the budget minus the elapsed ticks. For example, 1500 ms with
                // 400 ms elapsed leaves 1100. Unchecked int subtraction keeps this correct across
                // the wrap of Environment.TickCount.
                remains = timeMs - Environment.TickCount + start;

                selected = PlayerTree.ComputeUctContinuation();

                if (selected != null && !selected.Destroyed)
                {
                    simulator.Synchronize(selected.State);

                    simulator.MonteCarlo(remains);

                    if (simulator.Status == GameSimulatorStatus.OK)
                    {
                        selected.Update(null, simulator.MonteCarloGoals);
                    }
                }

                // GetTotalMemory(false) reads the heap size without forcing a collection. The
                // first excess triggers GC.Collect, and a second excess ends the batch with a note
                // in the title bar.
                if (GC.GetTotalMemory(false) > RAM_LIMIT)
                {
                    if (ignored)
                    {
                        this.Text = "RAM exceed: second time";
                        Application.DoEvents();
                        return;
                    }
                    else
                    {
                        this.Text = "RAM exceed: first time";
                        Application.DoEvents();
                        ignored = true;
                        GC.Collect();
                    }
                }
            }
        }

        /// <summary>
        /// Same search loop over OpponentTree and simulator2, run on a background thread. Title
        /// updates are posted to the UI thread with BeginInvoke instead of being set directly.
        /// </summary>
        public void Job_Opponent(int timeMs)
        {
            if (timeMs <= 0)
                return;

            var simulator = simulator2;

            int remains = timeMs;
            int start = Environment.TickCount;

            UctNode selected = null;
            bool ignored = false;

            while (remains > 0 || OpponentTree.Root.NotExpanded())
            {
                remains = timeMs - Environment.TickCount + start;

                selected = OpponentTree.ComputeUctContinuation();

                if (selected != null && !selected.Destroyed)
                {
                    simulator.Synchronize(selected.State);

                    simulator.MonteCarlo(remains);

                    if (simulator.Status == GameSimulatorStatus.OK)
                    {
                        selected.Update(null, simulator.MonteCarloGoals);
                    }
                }
                if (GC.GetTotalMemory(false) > RAM_LIMIT)
                {
                    if (ignored)
                    {
                        BeginInvoke(new Action(() => this.Text = "RAM exceed: second time"));
                        return;
                    }
                    else
                    {
                        BeginInvoke(new Action(() => this.Text = "RAM exceed: first time"));
                        ignored = true;
                        GC.Collect();
                    }
                }
            }
        }

        /// <summary>
        /// If the selected list item already holds the action text, nothing changes. Otherwise the
        /// first matching item is selected, and its selection handler tells the view. The view is
        /// told directly only when no item matches or when selecting throws.
        /// </summary>
        public void OnSelectedAction(ActionElement ae, bool fromActionForm)
        {
            if (ae == null)
                return;
           
            var actionText = ae.DisplayedText;

            if (listBoxNodes.SelectedItem != null)
            {
                var nodeEl = listBoxNodes.SelectedItem as NodeElement;

                if (NodeContainsAction(nodeEl, actionText) )
                    return; 
            }

            
            try
            {
                listBoxNodes.SelectedIndices.Clear();
                foreach (var it in listBoxNodes.Items)
                {
                    var node = it as NodeElement;
                    if (NodeContainsAction(node, actionText))
                    {                        
                        listBoxNodes.SelectedItem = it;
                        listBoxNodes.Select();
                        listBoxNodes.Focus();

                        return;
                    }
                }
            }
            catch (Exception)
            { }
            
            this.ViewForm.ActionSelected(ae);
        }


        /// <summary>
        /// This is a substring match, so "a1" would also match an item whose action reads "a1b2".
        /// </summary>
        public bool NodeContainsAction(NodeElement el, string action)
        {
            return el.OurAction.Contains(action);
        }
        
        private void ControlForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ShutdownRequest = true;
        }

        /// <summary>
        /// With multi-selection, SelectedItem is the first selected item. The enable toggle is
        /// offered for any item, while priority and disable-others are offered only for enabled
        /// ones. The matching action in actForm is selected, and the view is told about it.
        /// </summary>
        private void listBoxNodes_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedNode = null;

            if (listBoxNodes.SelectedItem != null)
            {
                richTextBox1.Visible = true;

                var nodeEl = listBoxNodes.SelectedItem as NodeElement;

                SelectedNode = nodeEl;

                buttonEnableNode.Enabled = true;
                buttonPriority.Enabled = buttonDisableOther.Enabled = SelectedNode.Enabled;

                richTextBox1.Text = SelectedNode.AdvancedText;

                var actionElement = this.actForm.SelectAction(nodeEl.OurAction);

                listBoxNodes.Select();

                this.ViewForm.ActionSelected(actionElement);
            }
        }

        /// <summary>
        /// Stores references to the selected items. Restoring them works because RegenerateList
        /// re-adds the same NodeElement objects.
        /// </summary>
        private void SaveSelection()
        {
            savedSelectedItems.Clear();
            foreach (var it in listBoxNodes.SelectedItems)
            {
                savedSelectedItems.Add(it);
            }
        }
        private void LoadSelection()
        {
            foreach (var it in savedSelectedItems)
            {
                listBoxNodes.SelectedItems.Add(it);
            }
        }

        /// <summary>
        /// Each selected item is toggled on its own, so a mixed selection swaps the state of every
        /// item.
        /// </summary>
        private void buttonEnableNode_Click(object sender, EventArgs e)
        {
            if (SelectedNode == null)
                return;

            SaveSelection();

            foreach (var item in listBoxNodes.SelectedItems)
            {
                var nodeEl = item as NodeElement;

                EnableNode(nodeEl, !nodeEl.Enabled);
            }
            
            RegenerateList();
            LoadSelection();
        }

        /// <summary>
        /// The counter moves only when the flag actually changes, so enabling an already enabled
        /// node leaves DisabledNodesCount as it is.
        /// </summary>
        public void EnableNode(NodeElement el, bool enable)   
       {
            if (enable && !el.Node.HmiData.Enabled)
            {
                DisabledNodesCount--;
                el.Node.HmiData.Enabled = true;
            }
            else if (!enable && el.Node.HmiData.Enabled)
            {
                DisabledNodesCount++;
                el.Node.HmiData.Enabled = false;
            }

            if (SelectedNode != null)
                buttonPriority.Enabled = buttonDisableOther.Enabled = SelectedNode.Enabled;
        }       
       
        /// <summary>
        /// Toggles UCT_BONUS on each enabled selected item: values below 9.0 become 10, and others
        /// become 1.22, so repeated clicks alternate 1.22 → 10 → 1.22. Disabled items are left
        /// unchanged.
        /// </summary>
        private void buttonPriority_Click(object sender, EventArgs e)
        {
            if (SelectedNode == null)
                return;
            
            SaveSelection();

            foreach (var item in listBoxNodes.SelectedItems)
            {
                var el = item as NodeElement;                
                if (el.Enabled)
                {
                    double bon = el.Node.HmiData.UCT_BONUS;
                    if (bon < 9.0)
                        el.Node.HmiData.UCT_BONUS = 10f;
                    else
                        el.Node.HmiData.UCT_BONUS = 1.22f;
                }
            }

            RegenerateList();
            LoadSelection();
        }

        /// <summary>
        /// Disables every listed item outside the saved selection. Selected items keep whatever
        /// state they had.
        /// </summary>
        private void buttonDisableOther_Click(object sender, EventArgs e)
        {
            SaveSelection();

            foreach (var item in listBoxNodes.Items)
            {
                var el = item as NodeElement;
                if (!savedSelectedItems.Contains(el))
                    EnableNode(el, false);
            }

            RegenerateList();
            LoadSelection();
        }

        /// <summary>
        /// The selection is not saved here, so it is lost when the list is rebuilt.
        /// </summary>
        private void buttonEnableAll_Click(object sender, EventArgs e)
        {
            foreach (var kvp in this.NodeMapping)
            {
                EnableNode(kvp.Value, true);
            }

            RegenerateList();
        }

        /// <summary>
        /// Orders items by the human's Q, highest first, in the list only. NodeMapping is not
        /// reordered, so the next RegenerateList restores dictionary order.
        /// </summary>
        private void buttonSort_Click(object sender, EventArgs e)
        {

            var items = NodeMapping.Keys.ToList().OrderByDescending(a => a.Q[ISimulator.PlayerIndex]);
            listBoxNodes.Items.Clear();
            foreach (var it in items)             
            {
                var nodeEl = NodeMapping[it];
                listBoxNodes.Items.Add(nodeEl);
            }
        }

        /// <summary>
        /// Every bonus above 9.0, that is each prioritised node, is set back to 1.22.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            SaveSelection();
            foreach (var kvp in this.NodeMapping)
            {
                if (kvp.Value.Node.HmiData.UCT_BONUS > 9.0)
                    kvp.Value.Node.HmiData.UCT_BONUS = 1.22f;
            }

            RegenerateList();
            LoadSelection();
        }       

        /// <summary>
        /// Blocks the UI until the opponent search finishes its PlayClock budget, then logs the
        /// choice and the list while it still holds this step's items. selectedActionIndex is
        /// stored at the human's index as a realization index, and the machine's index is read from
        /// OpponentTree. OnPlay then uses both indices to advance the trees.
        /// </summary>
        public void OnPlayClicked(int selectedActionIndex, string actionText)
        {
            if (opponentTask != null)
            {
                opponentTask.Wait();
                opponentTask = null;
            }

            Utils.Log2File("#selected_action: " + actionText, false);

            // OnPlay clears NodeMapping, so the disabled count starts from zero for the next step.
            this.DisabledNodesCount = 0;
            labelProgress.Visible = true;
            richTextBox1.Visible = buttonEnableNode.Enabled = buttonPriority.Enabled = buttonDisableOther.Enabled = false;

            Application.DoEvents();

            LogTree();

            if (!PlayerTree.Root.State.IsTerminal)
            {
                takenActionsByPlayers[ISimulator.PlayerIndex] = selectedActionIndex;
                takenActionsByPlayers[ISimulator.MachineIndex] = OpponentTree.Root.GetMachineMoveIndex();
                
                PlayerTree.Root.UpdateTexts(simulator1);

                OnPlay();
            }
        }
       
        private void buttonRunSimulation_Click(object sender, EventArgs e)
        {
            LogTimestamp("simulate");
            LogTree();

            Simulate();
        }

		/// <summary>
		/// When every listed node is disabled, re-enables all of them, ignoring any exception
		/// during the loop. It then forces the counter to 0 and rebuilds the list.
		/// </summary>
		internal void Emergency() {
			if (this.DisabledNodesCount == this.TotalNodesCount && this.TotalNodesCount > 0) {
				try {
				foreach (var it in NodeMapping.Keys) {
					EnableNode(NodeMapping[it], true);
				}
				}
				catch(Exception) {
					
				}
				this.DisabledNodesCount = 0;
				RegenerateList();
			}
		}
    }        
}
