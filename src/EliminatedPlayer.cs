/*
 * Records one knockout for a game. On load, the players whose knockout time is NULL or blank fill
 * the first list. Picking one rebuilds the knocker list from the same held table, leaving that
 * player out. OK writes the time and the optional knocker to that player's row, then recomputes
 * the game's finish positions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Poker_Tracker
{
    /// <summary>
    /// Asks which player still in is out and who knocked them out, then stores the knockout and
    /// updates the finish positions. Closing the dialog records nothing.
    /// </summary>
    public class EliminatedPlayer : Form
    {
        private int gameID;
        /// <summary>
        /// Filled once on load and reused by the selection handler, so both lists are built from
        /// the same rows.
        /// </summary>
        private DataTable playersStillIn;

        private System.Windows.Forms.Label lblPlayer;
        private System.Windows.Forms.ComboBox cmbPlayer;
        private System.Windows.Forms.Label lblKnockedOutBy;
        private System.Windows.Forms.ComboBox cmbKnockedOutBy;
        private System.Windows.Forms.Button btnOK;

        public EliminatedPlayer(int gameID)
        {
            this.InitializeComponent();
            this.gameID = gameID;
        }

        private void EliminatedPlayer_Load(object sender, EventArgs e)
        {
            Dictionary<String, Object> parameters = new Dictionary<String, Object>();
            parameters.Add("@gameID", this.gameID);
            playersStillIn = DatabaseManager.Database.Select("SELECT PlayerID, LastName || ', ' || FirstName AS Player FROM InGameDetailsView " +
                "WHERE GameID = @gameID AND IFNULL(KnockedOutTime, '') = '' ORDER BY LastName, FirstName", parameters);
            foreach (DataRowView row in playersStillIn.DefaultView)
            {
                // Whole row views are stored as items: DisplayMember "Player" shows the joined
                // name, and OK later reads PlayerID from the same item.
                this.cmbPlayer.Items.Add(row);
            }
        }

        // the knocking player is one of the other players still in
        private void cmbPlayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRowView eliminated = (DataRowView)this.cmbPlayer.SelectedItem;
            // Clearing also drops any earlier knocker choice, so a knocker picked for one player
            // never carries over to another.
            this.cmbKnockedOutBy.Items.Clear();
            foreach (DataRowView row in playersStillIn.DefaultView)
            {
                // Compared by the underlying DataRow, so exactly the chosen player is left out.
                if (row.Row != eliminated.Row)
                {
                    this.cmbKnockedOutBy.Items.Add(row);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.cmbPlayer.SelectedItem == null)
            {
                MessageBox.Show("Choose the player who was eliminated.");
                return;
            }

            Dictionary<String, Object> parameters = new Dictionary<String, Object>();
            parameters.Add("@knockedOutTime", DatabaseManager.Database.formatDateAsString(DateTime.Now));
            // With no knocker chosen, the column gets a database NULL instead of a failing cast.
            parameters.Add("@knockedOutBy", this.cmbKnockedOutBy.SelectedItem == null ? DBNull.Value : ((DataRowView)this.cmbKnockedOutBy.SelectedItem)["PlayerID"]);
            parameters.Add("@gameID", this.gameID);
            parameters.Add("@playerID", ((DataRowView)this.cmbPlayer.SelectedItem)["PlayerID"]);
            DatabaseManager.Database.Update("UPDATE PlayerGameDetails SET KnockedOutTime = @knockedOutTime, KnockedOutBy = @knockedOutBy " +
                "WHERE GameID = @gameID AND PlayerID = @playerID", parameters);

            finishPositionHelper fph = new finishPositionHelper();
            // Runs after the update so the new knockout time counts in the recomputed positions.
            fph.updateFinishPosition(this.gameID);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblPlayer = new System.Windows.Forms.Label();
            this.cmbPlayer = new System.Windows.Forms.ComboBox();
            this.lblKnockedOutBy = new System.Windows.Forms.Label();
            this.cmbKnockedOutBy = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPlayer
            // 
            this.lblPlayer.AutoSize = true;
            this.lblPlayer.Location = new System.Drawing.Point(12, 15);
            this.lblPlayer.Name = "lblPlayer";
            this.lblPlayer.Text = "Player Eliminated:";
            // 
            // cmbPlayer
            // 
            this.cmbPlayer.DisplayMember = "Player";
            this.cmbPlayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlayer.Location = new System.Drawing.Point(120, 12);
            this.cmbPlayer.Name = "cmbPlayer";
            this.cmbPlayer.Size = new System.Drawing.Size(200, 21);
            this.cmbPlayer.TabIndex = 0;
            this.cmbPlayer.SelectedIndexChanged += new System.EventHandler(this.cmbPlayer_SelectedIndexChanged);
            // 
            // lblKnockedOutBy
            // 
            this.lblKnockedOutBy.AutoSize = true;
            this.lblKnockedOutBy.Location = new System.Drawing.Point(12, 45);
            this.lblKnockedOutBy.Name = "lblKnockedOutBy";
            this.lblKnockedOutBy.Text = "Knocked Out By:";
            // 
            // cmbKnockedOutBy
            // 
            this.cmbKnockedOutBy.DisplayMember = "Player";
            this.cmbKnockedOutBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKnockedOutBy.Location = new System.Drawing.Point(120, 42);
            this.cmbKnockedOutBy.Name = "cmbKnockedOutBy";
            this.cmbKnockedOutBy.Size = new System.Drawing.Size(200, 21);
            this.cmbKnockedOutBy.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(245, 75);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // EliminatedPlayer
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 110);
            this.Controls.Add(this.lblPlayer);
            this.Controls.Add(this.cmbPlayer);
            this.Controls.Add(this.lblKnockedOutBy);
            this.Controls.Add(this.cmbKnockedOutBy);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EliminatedPlayer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Player Eliminated";
            this.Load += new System.EventHandler(this.EliminatedPlayer_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
