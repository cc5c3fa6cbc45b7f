/*
 * Shows the players of one game in an editable grid and writes the edits back to the database. On
 * load, one query reads each player's name, knockout details and money for the game. The rows are
 * reordered by knockout time, newest first, and each one becomes a grid row whose Knocked Out By
 * drop-down is filled with player names. While the user edits, cell validation checks knockout
 * times and money amounts. On save, each grid row becomes an UPDATE keyed by the game ID and the
 * hidden player ID, the chosen knocker's name is mapped back to that player's ID, finish positions
 * are recomputed, and the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace Poker_Tracker
{
    public class EditGame : Form
    {
        /// <summary>
        /// Game whose rows are loaded and updated; it is quoted into both the load query and every
        /// save query's WHERE clause.
        /// </summary>
        private int gameID;

        private System.Windows.Forms.DataGridView dgvEditGame;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Player;
        private System.Windows.Forms.DataGridViewComboBoxColumn KnockedOutBy;
        private System.Windows.Forms.DataGridViewTextBoxColumn KnockedOutTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn MoneyWonLost;
        /// <summary>
        /// Hidden column holding each row's player key; save uses it in the WHERE clause and to
        /// turn a Knocked Out By name into an ID.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn PlayerID;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The grid is built here, but it is filled only when the Load event fires, so gameID is
        /// already set by then.
        /// </summary>
        public EditGame(int gameID)
        {
            this.InitializeComponent();
            this.gameID = gameID;
        }

        private void EditGame_Load(object sender, EventArgs e)
        {
            // Any failure in the query or in filling the grid goes to the message box below, and
            // the grid keeps whatever rows were added before the failure.
            try
            {
                // first get a list of all the players in the game
                DataTable allRows = Poker_Tracker.DatabaseManager.Database.Select("SELECT PlayerID, LastName || ', ' || FirstName AS \"Player\", KnockedOutByLastName || ', ' || KnockedOutByFirstName AS KnockedOutBy, KnockedOutTime, MoneyWonLost " +
                    "FROM InGameDetailsView Where GameID = '" + this.gameID + "' ORDER BY KnockedOutTime, LastName");
                // now sort it by KnockedOutTime desc. This is quicker than doing another sql call
                DataRow[] foundRows = allRows.Select("", "KnockedOutTime DESC");

                // now add those items to the game table
                addPlayersToTable(foundRows);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Adds one grid row per data row in the given order, so row i of the grid matches
        /// foundRows[i].
        /// </summary>
        private void addPlayersToTable(DataRow[] foundRows)
        {
            // Index of the row just appended. It matches Rows.Add's new row only while the grid
            // started out empty, which holds because Load fills it once.
            int currentRow = 0;
            foreach (DataRow row in foundRows)
            {
                // now add each player to the table
                this.dgvEditGame.Rows.Add();

                // we also need a drop down box for the knocked out by combo box since you can update who you are knocked out by
                // Mono inserts rather than replaces a cell set by column name, so the row's own combo cell takes the items.
                DataGridViewComboBoxCell knockedOutByCell = (DataGridViewComboBoxCell)this.dgvEditGame.Rows[currentRow].Cells["KnockedOutBy"];
                // init combo box with an empty item
                knockedOutByCell.Items.Add("");
                // now add the rest of the players minus the current player to the list
                foreach (DataRow rowI in foundRows)
                {
                    if (row["Player"] != rowI["Player"])
                    {
                        knockedOutByCell.Items.Add(rowI["Player"]);
                    }
                }

                // Values are copied after the combo items are set, so the Knocked Out By value can
                // be chosen from the list just built.
                this.dgvEditGame.Rows[currentRow].Cells["Player"].Value = row["Player"];
                this.dgvEditGame.Rows[currentRow].Cells["KnockedOutBy"].Value = row["KnockedOutBy"];
                this.dgvEditGame.Rows[currentRow].Cells["KnockedOutTime"].Value = row["KnockedOutTime"];
                this.dgvEditGame.Rows[currentRow].Cells["MoneyWonLost"].Value = row["MoneyWonLost"];
                this.dgvEditGame.Rows[currentRow].Cells["PlayerID"].Value = row["PlayerID"];

                currentRow++;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Bound to the grid's double-click event in InitializeComponent, but it does nothing.
        /// </summary>
        private void dgvEditGame_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Runs when a cell loses focus. Only the time and money columns are checked; the other
        /// columns accept any value.
        /// </summary>
        private void dgvEditGame_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Columns are told apart by header text, so renaming a header in InitializeComponent
            // silently turns off its check.
            String columnHeader = this.dgvEditGame.Columns[e.ColumnIndex].HeaderText;

            // time must be date
            if (columnHeader.Equals("Knocked Out Time"))
            {
                // allow blank entries
                if (string.IsNullOrEmpty(e.FormattedValue.ToString())) return;

                // Parsing follows the current culture, so any form that DateTime.Parse accepts
                // passes, not only the format named in the message.
                if (!IsDate(e.FormattedValue.ToString()))
                {
                    MessageBox.Show("Date entered is not valid. \n\rFormat must be MM/DD/YYYY HH:MM:SS PM");
                    this.dgvEditGame.Columns[e.ColumnIndex].Selected = true;
                    // Cancelling keeps the user in the cell until the value passes or is cleared.
                    e.Cancel = true;
                }
            }
            // money must be integer
            else if (columnHeader.Equals("Money Won/Lost"))
            {
                int amount = 0;
                // Unlike the time column, a blank amount fails here, because int.TryParse rejects
                // an empty string. A value such as "12.5" also fails.
                if (!int.TryParse(e.FormattedValue.ToString(), out amount))
                {
                    MessageBox.Show("Amount entered is not valid. \n\rMust be an integer.");
                    this.dgvEditGame.Columns[e.ColumnIndex].Selected = true;
                    e.Cancel = true;
                }
            }
            else
            {
            }

        }




        #region IsDate

        /// <summary>
        /// Returns true if the string object is a date.
        /// </summary>
        /// <param name="obj">The object to be validated.</param>
        public static bool IsDate(Object obj)
        {
            // Callers pass the cell's formatted text, so this ToString leaves it as it is.
            string str = obj.ToString();
            try
            {
                DateTime dt = DateTime.Parse(str);
                // A value that parses to DateTime.MinValue or DateTime.MaxValue still counts as
                // not a date.
                if (dt != DateTime.MinValue && dt != DateTime.MaxValue)
                    return true;
                return false;
            }
            catch (Exception)
            {
                // A parse failure (FormatException) is turned into false rather than passed on to
                // the validating handler.
                return false;
            }
        }

        #endregion



        /// <summary>
        /// Saves each grid row with its own UPDATE, in grid order, and then closes the form.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            for (int i = 0; i <= (this.dgvEditGame.Rows.Count - 1); i++)
            {
                string thisQuery = "";

                // The value here is the text the user typed or the loaded value, which has already
                // passed CellValidating.
                string rowKO = this.dgvEditGame.Rows[i].Cells["KnockedOutTime"].Value.ToString();
                // Stored as yyyy-MM-dd HH:mm:ss, e.g. "3/14/2015 9:05:00 PM" becomes "2015-03-14
                // 21:05:00" under a US culture. Text in this form sorts in time order. A blank time
                // (a player still in) is saved blank.
                if (rowKO != "")
                {
                    rowKO = DateTime.Parse(rowKO).ToString("yyyy-MM-dd HH:mm:ss");
                }
                // Single quotes are doubled when these values are placed in the query below, so
                // they stay inside the SQL string literal.
                string rowMoney = this.dgvEditGame.Rows[i].Cells["MoneyWonLost"].Value.ToString();
                string rowPlayerID = this.dgvEditGame.Rows[i].Cells["PlayerID"].Value.ToString();

                // Stays empty when no row's Player matches this row's Knocked Out By, so the blank
                // drop-down choice saves an empty KnockedOutBy.
                string KOPlayerID = "";
                // get the player id for the player knocked out by
                for (int i2 = 0; i2 <= (this.dgvEditGame.Rows.Count - 1); i2++)
                {
                    if (this.dgvEditGame.Rows[i2].Cells["Player"].Value != null && this.dgvEditGame.Rows[i].Cells["KnockedOutBy"].Value != null)
                    {
                        // Names are compared as text, so with two identical display names the last
                        // matching row's PlayerID wins.
                        if (this.dgvEditGame.Rows[i2].Cells["Player"].Value.ToString() == this.dgvEditGame.Rows[i].Cells["KnockedOutBy"].Value.ToString())
                        {
                            KOPlayerID = this.dgvEditGame.Rows[i2].Cells["PlayerID"].Value.ToString();
                        }
                    }
                }

                // save it
                thisQuery = "Update PlayerGameDetails SET KnockedOutTime = '" + rowKO + "', MoneyWonLost = '" + rowMoney.Replace("'", "''") +
                    "', KnockedOutBy = '" + KOPlayerID.Replace("'", "''") + "' WHERE GameID = '" + this.gameID + "' and PlayerID = '" + rowPlayerID.Replace("'", "''") + "'";
                Poker_Tracker.DatabaseManager.Database.Update(thisQuery);

                // now update finish position
                finishPositionHelper fph = new finishPositionHelper();
                // Finish positions are recomputed after every row's update, so each run sees all
                // rows saved up to that point.
                fph.updateFinishPosition(this.gameID);
            }

            this.Close();
        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with five columns: Player is read-only and PlayerID is hidden. It also
        /// wires the Load, validation and button handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditGame));
            this.dgvEditGame = new System.Windows.Forms.DataGridView();
            this.Player = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KnockedOutBy = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.KnockedOutTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MoneyWonLost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PlayerID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEditGame)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvEditGame
            // 
            this.dgvEditGame.AllowUserToAddRows = false;
            this.dgvEditGame.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvEditGame.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvEditGame.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEditGame.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Player,
            this.KnockedOutBy,
            this.KnockedOutTime,
            this.MoneyWonLost,
            this.PlayerID});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEditGame.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEditGame.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvEditGame.Location = new System.Drawing.Point(-2, 1);
            this.dgvEditGame.MultiSelect = false;
            this.dgvEditGame.Name = "dgvEditGame";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvEditGame.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvEditGame.Size = new System.Drawing.Size(561, 296);
            this.dgvEditGame.TabIndex = 0;
            this.dgvEditGame.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgvEditGame_MouseDoubleClick);
            this.dgvEditGame.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvEditGame_CellValidating);
            // 
            // Player
            // 
            this.Player.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Player.HeaderText = "Player";
            this.Player.Name = "Player";
            this.Player.ReadOnly = true;
            // 
            // KnockedOutBy
            // 
            this.KnockedOutBy.HeaderText = "Knocked Out By";
            this.KnockedOutBy.Name = "KnockedOutBy";
            // 
            // KnockedOutTime
            // 
            this.KnockedOutTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Format = "G";
            dataGridViewCellStyle4.NullValue = null;
            this.KnockedOutTime.DefaultCellStyle = dataGridViewCellStyle4;
            this.KnockedOutTime.HeaderText = "Knocked Out Time";
            this.KnockedOutTime.Name = "KnockedOutTime";
            // 
            // MoneyWonLost
            // 
            this.MoneyWonLost.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MoneyWonLost.HeaderText = "Money Won/Lost";
            this.MoneyWonLost.Name = "MoneyWonLost";
            // 
            // PlayerID
            // 
            this.PlayerID.HeaderText = "PlayerID";
            this.PlayerID.Name = "PlayerID";
            this.PlayerID.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(384, 303);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(93, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save && Close";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(483, 303);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // EditGame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 332);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgvEditGame);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EditGame";
            this.Text = "Edit Game";
            this.Load += new System.EventHandler(this.EditGame_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEditGame)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
