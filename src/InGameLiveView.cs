/*
 * Lists one game's players beside the clock. The same query runs on load and on every one-second
 * timer tick, replacing the grid's data each time, so knockouts written elsewhere appear within a
 * second. The form is owned by the clock form and closes when it does. Game Over opens the results
 * form without blocking and then raises a static event for any listeners.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Poker_Tracker
{
    /// <summary>
    /// Shows the game's players beside the clock, still in first, with who knocked them out and
    /// when, and re-reads them once a second. Game Over opens the results and ends the game.
    /// </summary>
    public class InGameLiveView : Form
    {
        /// <summary>
        /// Static, so every listener hears a press from any live view; it carries no arguments.
        /// </summary>
        public static event GamePlayForm.gameOverPressedHandler eventGameOverPressed;

        private int gameID;

        private System.Windows.Forms.DataGridView dgvPlayers;
        private System.Windows.Forms.Button btnGameOver;
        private System.Windows.Forms.Timer RefreshTimer;
        private System.ComponentModel.IContainer components = null;

        public InGameLiveView(int gameID, GamePlayForm gamePlayForm)
        {
            this.InitializeComponent();
            this.gameID = gameID;
            // owned by the clock, so it closes with it (Mono only unhooks owned forms, so close it here too)
            this.Owner = gamePlayForm;
            gamePlayForm.FormClosed += new FormClosedEventHandler(gamePlayForm_FormClosed);
        }

        private void gamePlayForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Close();
        }

        private void refreshPlayers(object sender, EventArgs e)
        {
            Dictionary<String, Object> parameters = new Dictionary<String, Object>();
            parameters.Add("@gameID", this.gameID);
            // Sorting on the boolean IFNULL(...) <> '' puts 0 (still in) before 1 (out). Players
            // who are out then run newest knockout first, and ties fall back to last name. A NULL
            // knocker name makes the whole concatenation NULL, so still-in rows show that column
            // blank.
            this.dgvPlayers.DataSource = DatabaseManager.Database.Select("SELECT LastName || ', ' || FirstName AS Player, " +
                "KnockedOutByLastName || ', ' || KnockedOutByFirstName AS \"Knocked Out By\", KnockedOutTime AS \"Knocked Out Time\" " +
                "FROM InGameDetailsView WHERE GameID = @gameID ORDER BY IFNULL(KnockedOutTime, '') <> '', KnockedOutTime DESC, LastName", parameters);
        }

        private void btnGameOver_Click(object sender, EventArgs e)
        {
            EditGame results = new EditGame(this.gameID);
            results.Show();
            if (eventGameOverPressed != null)
            {
                eventGameOverPressed();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvPlayers = new System.Windows.Forms.DataGridView();
            this.btnGameOver = new System.Windows.Forms.Button();
            this.RefreshTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlayers)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPlayers
            // 
            this.dgvPlayers.AllowUserToAddRows = false;
            this.dgvPlayers.AllowUserToDeleteRows = false;
            this.dgvPlayers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPlayers.Location = new System.Drawing.Point(0, 0);
            this.dgvPlayers.Name = "dgvPlayers";
            this.dgvPlayers.ReadOnly = true;
            this.dgvPlayers.RowHeadersVisible = false;
            this.dgvPlayers.Size = new System.Drawing.Size(434, 231);
            this.dgvPlayers.TabIndex = 0;
            // 
            // btnGameOver
            // 
            this.btnGameOver.Location = new System.Drawing.Point(347, 237);
            this.btnGameOver.Name = "btnGameOver";
            this.btnGameOver.Size = new System.Drawing.Size(75, 23);
            this.btnGameOver.TabIndex = 1;
            this.btnGameOver.Text = "Game Over";
            this.btnGameOver.UseVisualStyleBackColor = true;
            this.btnGameOver.Click += new System.EventHandler(this.btnGameOver_Click);
            // 
            // RefreshTimer
            // 
            this.RefreshTimer.Enabled = true;
            this.RefreshTimer.Interval = 1000;
            this.RefreshTimer.Tick += new System.EventHandler(this.refreshPlayers);
            // 
            // InGameLiveView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 266);
            this.Controls.Add(this.dgvPlayers);
            this.Controls.Add(this.btnGameOver);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "InGameLiveView";
            this.Text = "Live View";
            this.Load += new System.EventHandler(this.refreshPlayers);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlayers)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
