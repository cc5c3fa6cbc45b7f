namespace Poker_Tracker
{
    partial class GamePlayForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            InGameLiveView.eventGameOverPressed -= new gameOverPressedHandler(gameOverPressed);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GamePlayForm));
            this.GameTimer = new System.Windows.Forms.Timer(this.components);
            this.txtClock = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.BtnKnockOut = new System.Windows.Forms.Button();
            this.btnEndGame = new System.Windows.Forms.Button();
            this.btnLiveView = new System.Windows.Forms.Button();
            this.txtGameStatus = new System.Windows.Forms.Label();
            this.btnStopStart = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnHalfBlind = new System.Windows.Forms.Button();
            this.btnDoubleBlinds = new System.Windows.Forms.Button();
            this.lblNextBlinds = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCurrentBlinds = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // GameTimer
            // 
            this.GameTimer.Enabled = true;
            this.GameTimer.Interval = 1000;
            this.GameTimer.Tick += new System.EventHandler(this.GameTimer_Tick);
            // 
            // txtClock
            // 
            this.txtClock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtClock.AutoSize = true;
            this.txtClock.BackColor = System.Drawing.Color.Transparent;
            this.txtClock.Font = new System.Drawing.Font("Arial", 72F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtClock.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtClock.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.txtClock.Location = new System.Drawing.Point(62, 27);
            this.txtClock.MinimumSize = new System.Drawing.Size(300, 0);
            this.txtClock.Name = "txtClock";
            this.txtClock.Size = new System.Drawing.Size(300, 111);
            this.txtClock.TabIndex = 0;
            this.txtClock.Text = "000";
            this.txtClock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.BtnKnockOut);
            this.groupBox1.Controls.Add(this.btnEndGame);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.MenuBar;
            this.groupBox1.Location = new System.Drawing.Point(12, 273);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(430, 76);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Game Events";
            // 
            // BtnKnockOut
            // 
            this.BtnKnockOut.ForeColor = System.Drawing.SystemColors.WindowText;
            this.BtnKnockOut.Location = new System.Drawing.Point(19, 19);
            this.BtnKnockOut.Name = "BtnKnockOut";
            this.BtnKnockOut.Size = new System.Drawing.Size(184, 49);
            this.BtnKnockOut.TabIndex = 3;
            this.BtnKnockOut.Text = "Player Eliminated";
            this.BtnKnockOut.UseVisualStyleBackColor = true;
            this.BtnKnockOut.Click += new System.EventHandler(this.BtnKnockOut_Click);
            // 
            // btnEndGame
            // 
            this.btnEndGame.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnEndGame.Location = new System.Drawing.Point(225, 19);
            this.btnEndGame.Name = "btnEndGame";
            this.btnEndGame.Size = new System.Drawing.Size(184, 49);
            this.btnEndGame.TabIndex = 5;
            this.btnEndGame.Text = "End Game";
            this.btnEndGame.UseVisualStyleBackColor = true;
            this.btnEndGame.Click += new System.EventHandler(this.btnEndGame_Click);
            // 
            // btnLiveView
            // 
            this.btnLiveView.Location = new System.Drawing.Point(12, 363);
            this.btnLiveView.Name = "btnLiveView";
            this.btnLiveView.Size = new System.Drawing.Size(430, 23);
            this.btnLiveView.TabIndex = 4;
            this.btnLiveView.Text = "Live View";
            this.btnLiveView.UseVisualStyleBackColor = true;
            this.btnLiveView.Click += new System.EventHandler(this.btnLiveView_Click);
            // 
            // txtGameStatus
            // 
            this.txtGameStatus.AutoSize = true;
            this.txtGameStatus.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGameStatus.ForeColor = System.Drawing.Color.LightCyan;
            this.txtGameStatus.Location = new System.Drawing.Point(124, 16);
            this.txtGameStatus.Name = "txtGameStatus";
            this.txtGameStatus.Size = new System.Drawing.Size(177, 22);
            this.txtGameStatus.TabIndex = 2;
            this.txtGameStatus.Text = "Game In Progress";
            this.txtGameStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnStopStart
            // 
            this.btnStopStart.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnStopStart.Location = new System.Drawing.Point(102, 142);
            this.btnStopStart.Name = "btnStopStart";
            this.btnStopStart.Size = new System.Drawing.Size(95, 34);
            this.btnStopStart.TabIndex = 1;
            this.btnStopStart.Text = "Pause";
            this.btnStopStart.UseVisualStyleBackColor = true;
            this.btnStopStart.Click += new System.EventHandler(this.btnStopStart_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.btnHalfBlind);
            this.groupBox2.Controls.Add(this.btnDoubleBlinds);
            this.groupBox2.Controls.Add(this.lblNextBlinds);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.lblCurrentBlinds);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.MenuBar;
            this.groupBox2.Location = new System.Drawing.Point(12, 197);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(430, 67);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Blinds";
            // 
            // btnHalfBlind
            // 
            this.btnHalfBlind.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHalfBlind.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnHalfBlind.Location = new System.Drawing.Point(355, 36);
            this.btnHalfBlind.Name = "btnHalfBlind";
            this.btnHalfBlind.Size = new System.Drawing.Size(60, 17);
            this.btnHalfBlind.TabIndex = 7;
            this.btnHalfBlind.Text = "Half";
            this.btnHalfBlind.UseVisualStyleBackColor = true;
            this.btnHalfBlind.Click += new System.EventHandler(this.btnHalfBlind_Click);
            // 
            // btnDoubleBlinds
            // 
            this.btnDoubleBlinds.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDoubleBlinds.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnDoubleBlinds.Location = new System.Drawing.Point(355, 17);
            this.btnDoubleBlinds.Name = "btnDoubleBlinds";
            this.btnDoubleBlinds.Size = new System.Drawing.Size(60, 17);
            this.btnDoubleBlinds.TabIndex = 6;
            this.btnDoubleBlinds.Text = "Double";
            this.btnDoubleBlinds.UseVisualStyleBackColor = true;
            this.btnDoubleBlinds.Click += new System.EventHandler(this.btnDoubleBlinds_Click);
            // 
            // lblNextBlinds
            // 
            this.lblNextBlinds.AutoSize = true;
            this.lblNextBlinds.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNextBlinds.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.lblNextBlinds.Location = new System.Drawing.Point(188, 48);
            this.lblNextBlinds.Name = "lblNextBlinds";
            this.lblNextBlinds.Size = new System.Drawing.Size(44, 15);
            this.lblNextBlinds.TabIndex = 3;
            this.lblNextBlinds.Text = "$2 / $4";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.label2.Location = new System.Drawing.Point(9, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Next Blinds:";
            // 
            // lblCurrentBlinds
            // 
            this.lblCurrentBlinds.AutoSize = true;
            this.lblCurrentBlinds.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentBlinds.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblCurrentBlinds.Location = new System.Drawing.Point(167, 17);
            this.lblCurrentBlinds.Name = "lblCurrentBlinds";
            this.lblCurrentBlinds.Size = new System.Drawing.Size(86, 29);
            this.lblCurrentBlinds.TabIndex = 1;
            this.lblCurrentBlinds.Text = "$2 / $4";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.label1.Location = new System.Drawing.Point(9, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "Current Blinds:";
            // 
            // btnReset
            // 
            this.btnReset.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnReset.Location = new System.Drawing.Point(203, 142);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(98, 34);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.txtGameStatus);
            this.groupBox3.Controls.Add(this.txtClock);
            this.groupBox3.Controls.Add(this.btnStopStart);
            this.groupBox3.Controls.Add(this.btnReset);
            this.groupBox3.ForeColor = System.Drawing.SystemColors.MenuBar;
            this.groupBox3.Location = new System.Drawing.Point(12, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(430, 184);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Game Play";
            // 
            // GamePlayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Poker_Tracker.Properties.Resources.gradientBG;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(454, 401);
            this.Controls.Add(this.btnLiveView);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GamePlayForm";
            this.Text = "Game In Play";
            this.Load += new System.EventHandler(this.GamePlayForm_Load);
            this.Shown += new System.EventHandler(this.GamePlayForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GamePlayForm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Timer GameTimer;
        private System.Windows.Forms.Label txtClock;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnStopStart;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblNextBlinds;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblCurrentBlinds;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label txtGameStatus;
        private System.Windows.Forms.Button BtnKnockOut;
        private System.Windows.Forms.Button btnEndGame;
        private System.Windows.Forms.Button btnHalfBlind;
        private System.Windows.Forms.Button btnDoubleBlinds;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnLiveView;
        private System.Windows.Forms.GroupBox groupBox3;
    }
}
