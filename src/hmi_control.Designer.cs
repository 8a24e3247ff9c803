namespace HMI_Player
{
    partial class ControlForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerProgress = new System.Windows.Forms.Timer(this.components);
            this.buttonRemovePriorities = new System.Windows.Forms.Button();
            this.labelProgress = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelSimulationsLeft = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonSort = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonEnableAll = new System.Windows.Forms.Button();
            this.buttonDisableOther = new System.Windows.Forms.Button();
            this.buttonPriority = new System.Windows.Forms.Button();
            this.buttonEnableNode = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonRunSimulation = new System.Windows.Forms.Button();
            this.listBoxNodes = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // buttonRemovePriorities
            // 
            this.buttonRemovePriorities.BackColor = System.Drawing.SystemColors.Control;
            this.buttonRemovePriorities.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonRemovePriorities.Location = new System.Drawing.Point(437, 380);
            this.buttonRemovePriorities.Name = "buttonRemovePriorities";
            this.buttonRemovePriorities.Size = new System.Drawing.Size(149, 41);
            this.buttonRemovePriorities.TabIndex = 85;
            this.buttonRemovePriorities.Text = "Remove all Priorities";
            this.buttonRemovePriorities.UseVisualStyleBackColor = true;
            this.buttonRemovePriorities.Visible = false;
            this.buttonRemovePriorities.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // labelProgress
            // 
            this.labelProgress.AutoSize = true;
            this.labelProgress.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelProgress.Location = new System.Drawing.Point(264, 602);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(310, 18);
            this.labelProgress.TabIndex = 70;
            this.labelProgress.Text = "please wait: simulation in progress";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label7.Location = new System.Drawing.Point(-1, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(379, 16);
            this.label7.TabIndex = 84;
            this.label7.Text = "[active player action] [Q: quality (0-100%)] [N: % of simulations] ";
            // 
            // labelSimulationsLeft
            // 
            this.labelSimulationsLeft.AutoSize = true;
            this.labelSimulationsLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSimulationsLeft.Location = new System.Drawing.Point(224, 645);
            this.labelSimulationsLeft.Name = "labelSimulationsLeft";
            this.labelSimulationsLeft.Size = new System.Drawing.Size(25, 25);
            this.labelSimulationsLeft.TabIndex = 81;
            this.labelSimulationsLeft.Text = "3";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(12, 649);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(206, 16);
            this.label5.TabIndex = 80;
            this.label5.Text = "Simulations left in the current step:";
            // 
            // buttonSort
            // 
            this.buttonSort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSort.Location = new System.Drawing.Point(122, 50);
            this.buttonSort.Name = "buttonSort";
            this.buttonSort.Size = new System.Drawing.Size(127, 25);
            this.buttonSort.TabIndex = 79;
            this.buttonSort.Text = "SORT by QUALITY";
            this.buttonSort.UseVisualStyleBackColor = true;
            this.buttonSort.Click += new System.EventHandler(this.buttonSort_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(2, 555);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(584, 26);
            this.richTextBox1.TabIndex = 78;
            this.richTextBox1.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.ForeColor = System.Drawing.Color.DarkMagenta;
            this.label3.Location = new System.Drawing.Point(5, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(373, 18);
            this.label3.TabIndex = 73;
            this.label3.Text = "Prediction (data from your machine co-operator)";
            // 
            // buttonEnableAll
            // 
            this.buttonEnableAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonEnableAll.Location = new System.Drawing.Point(433, 147);
            this.buttonEnableAll.Name = "buttonEnableAll";
            this.buttonEnableAll.Size = new System.Drawing.Size(149, 40);
            this.buttonEnableAll.TabIndex = 77;
            this.buttonEnableAll.Text = "Enable all Actions";
            this.buttonEnableAll.UseVisualStyleBackColor = false;
            this.buttonEnableAll.Click += new System.EventHandler(this.buttonEnableAll_Click);
            // 
            // buttonDisableOther
            // 
            this.buttonDisableOther.Enabled = false;
            this.buttonDisableOther.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonDisableOther.Location = new System.Drawing.Point(433, 193);
            this.buttonDisableOther.Name = "buttonDisableOther";
            this.buttonDisableOther.Size = new System.Drawing.Size(149, 40);
            this.buttonDisableOther.TabIndex = 76;
            this.buttonDisableOther.Text = "Disable all Actions";
            this.buttonDisableOther.UseVisualStyleBackColor = false;
            this.buttonDisableOther.Click += new System.EventHandler(this.buttonDisableOther_Click);
            // 
            // buttonPriority
            // 
            this.buttonPriority.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPriority.Enabled = false;
            this.buttonPriority.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonPriority.Location = new System.Drawing.Point(437, 335);
            this.buttonPriority.Name = "buttonPriority";
            this.buttonPriority.Size = new System.Drawing.Size(149, 39);
            this.buttonPriority.TabIndex = 75;
            this.buttonPriority.Text = "Toggle Priority";
            this.buttonPriority.UseVisualStyleBackColor = true;
            this.buttonPriority.Visible = false;
            this.buttonPriority.Click += new System.EventHandler(this.buttonPriority_Click);
            // 
            // buttonEnableNode
            // 
            this.buttonEnableNode.Enabled = false;
            this.buttonEnableNode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonEnableNode.Location = new System.Drawing.Point(433, 101);
            this.buttonEnableNode.Name = "buttonEnableNode";
            this.buttonEnableNode.Size = new System.Drawing.Size(149, 40);
            this.buttonEnableNode.TabIndex = 74;
            this.buttonEnableNode.Text = "Enable / Disable Selected Action";
            this.buttonEnableNode.UseVisualStyleBackColor = false;
            this.buttonEnableNode.Click += new System.EventHandler(this.buttonEnableNode_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.ForeColor = System.Drawing.Color.DarkMagenta;
            this.label2.Location = new System.Drawing.Point(437, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(149, 54);
            this.label2.TabIndex = 87;
            this.label2.Text = "Ways to interact \r\nwith your machine \r\nco-operator:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(437, 236);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 60);
            this.label1.TabIndex = 88;
            this.label1.Text = "(simulations used in \r\nthe prediction process \r\nstart only from \r\nenabled actions)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(437, 424);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(149, 60);
            this.label4.TabIndex = 89;
            this.label4.Text = "(actions with priorities are \r\nselected more often than\r\nequally good actions \r\n" +
    "without priorities)";
            this.label4.Visible = false;
            // 
            // buttonRunSimulation
            // 
            this.buttonRunSimulation.BackColor = System.Drawing.SystemColors.Control;
            this.buttonRunSimulation.Enabled = false;
            this.buttonRunSimulation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonRunSimulation.Location = new System.Drawing.Point(8, 583);
            this.buttonRunSimulation.Name = "buttonRunSimulation";
            this.buttonRunSimulation.Size = new System.Drawing.Size(243, 59);
            this.buttonRunSimulation.TabIndex = 90;
            this.buttonRunSimulation.Text = "Simulate";
            this.buttonRunSimulation.UseVisualStyleBackColor = true;
            this.buttonRunSimulation.Click += new System.EventHandler(this.buttonRunSimulation_Click);
            // 
            // listBoxNodes
            // 
            this.listBoxNodes.BackColor = System.Drawing.SystemColors.Control;
            this.listBoxNodes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.listBoxNodes.FormattingEnabled = true;
            this.listBoxNodes.ItemHeight = 15;
            this.listBoxNodes.Location = new System.Drawing.Point(8, 101);
            this.listBoxNodes.Name = "listBoxNodes";
            this.listBoxNodes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxNodes.Size = new System.Drawing.Size(419, 439);
            this.listBoxNodes.TabIndex = 91;
            this.listBoxNodes.SelectedIndexChanged += new System.EventHandler(this.listBoxNodes_SelectedIndexChanged);
            // 
            // ControlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ClientSize = new System.Drawing.Size(586, 672);
            this.Controls.Add(this.listBoxNodes);
            this.Controls.Add(this.buttonRunSimulation);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonRemovePriorities);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.labelSimulationsLeft);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonSort);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonEnableAll);
            this.Controls.Add(this.buttonDisableOther);
            this.Controls.Add(this.buttonPriority);
            this.Controls.Add(this.buttonEnableNode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(140, 411);
            this.Name = "ControlForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Co-operation form";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ControlForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timerProgress;
        private System.Windows.Forms.Button buttonRemovePriorities;
        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelSimulationsLeft;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonSort;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonEnableAll;
        private System.Windows.Forms.Button buttonDisableOther;
        private System.Windows.Forms.Button buttonPriority;
        private System.Windows.Forms.Button buttonEnableNode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonRunSimulation;
        private System.Windows.Forms.ListBox listBoxNodes;
    }
}
