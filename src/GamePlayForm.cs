/*
 * Runs the blind clock for one poker game. Load reads the game's row from the Games table, and a
 * one-second timer then counts down, doubles the big blind when the count reaches zero (or on a
 * knockout if that option is set), and stops once the big blind reaches the maximum. The knockout
 * dialog only sets a flag, which the next tick acts on. Closing is refused unless endGamePressed
 * was set by End Game or by the live view's game-over event; the constructor subscribes to that
 * event and Dispose unsubscribes from it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Poker_Tracker
{
    public partial class GamePlayForm : Form
    {
        int gameID;
        float smallBlind;
        /// <summary>
        /// These starting values are replaced in GamePlayForm_Load from the game row.
        /// </summary>
        float bigBlind = 0.5f;
        float maxBlind = 16;
        int intStartTime = 500;
        int intCurrentTime = 5;
        /// <summary>
        /// Set by the knockout button and cleared by the next tick once that tick has acted on it.
        /// </summary>
        bool playerEliminated = false;
        bool endGame = false;
        bool blindsDoubleOnKO = false;
        bool recordKOs = false;
        bool resetClockOnKO = false;
        /// <summary>
        /// Gate checked in GamePlayForm_FormClosing; every path that should really close the form
        /// sets it before calling Close.
        /// </summary>
        bool endGamePressed = false;

        public GamePlayForm(int gameID)
        {
            InitializeComponent();
            this.gameID = gameID;
            // The event is static, so the subscription is removed in Dispose; otherwise the closed
            // form would stay referenced and still receive the event.
            InGameLiveView.eventGameOverPressed += new gameOverPressedHandler(gameOverPressed);
        }

        public delegate void gameOverPressedHandler();
        /// <summary>
        /// Setting the flag first lets the Close call pass GamePlayForm_FormClosing.
        /// </summary>
        public void gameOverPressed()
        {
            endGamePressed = true;
            this.Close();
        }

        public bool PlayerEliminated
        {
            get { return this.playerEliminated; }
            set { this.playerEliminated = value; }
        }

        public bool EndGame
        {
            get { return this.endGame; }
            set { this.endGame = value; }
        }

        private void updateDisplayValues()
        {
        }

        private void GameTimer_Tick(object sender, EventArgs e)
        {
            if (endGame)
            {
                Close();
            }
            intCurrentTime--;
            txtClock.Text = GetClockString(intCurrentTime);
            
            // For example, with intStartTime 600, the 600th tick reaches 0: the buzzer plays, the
            // big blind goes from 2 to 4 and the clock restarts at 10:00. A knockout with only
            // blindsDoubleOnKO set doubles the blinds but leaves the countdown running.
            if (intCurrentTime == 0 || playerEliminated == true)
            {
                if (intCurrentTime == 0)
                {
                    System.Media.SoundPlayer player = new System.Media.SoundPlayer();

                    // A missing configured file falls back to ringin.wav, resolved against the
                    // working directory; SoundPlayer.Play returns without waiting for the sound to
                    // finish.
                    if (System.IO.File.Exists(Properties.Settings.Default.BuzzerSound))
                    {
                        player.SoundLocation = Properties.Settings.Default.BuzzerSound;
                    }
                    else
                    {
                        player.SoundLocation = "ringin.wav";
                    }
                    player.Play();
                }

                if (intCurrentTime == 0 || (playerEliminated == true && blindsDoubleOnKO == true))
                {
                    bigBlind = bigBlind * 2;
                    UpdateBlinds(bigBlind);
                }

                if (intCurrentTime == 0 || (playerEliminated == true && resetClockOnKO == true))
                {
                    txtClock.Text = GetClockString(intStartTime);
                    intCurrentTime = intStartTime;
                }
                // Cleared so that one knockout is applied only once.
                playerEliminated = false;
            }
            // With a starting big blind of 1 and a maximum of 16, the fourth doubling reaches 16,
            // so the clock shows "--" and the timer stops.
            if (bigBlind >= maxBlind)
            {
                txtClock.Text = "--";
                GameTimer.Stop();
                txtGameStatus.ForeColor = Color.Red;
                txtGameStatus.Text = "Maxed Blinds";
            }
        }

        /// <summary>
        /// The button's text is the only pause state, so the two branches flip between the exact
        /// strings "Pause" and "Continue".
        /// </summary>
        private void btnStopStart_Click(object sender, EventArgs e)
        {
            if (btnStopStart.Text == "Pause")
            {
                GameTimer.Stop();
                txtGameStatus.ForeColor = Color.Red;
                txtGameStatus.Text = "Game Paused";
                btnStopStart.Text = "Continue";
            }
            else if (btnStopStart.Text == "Continue")
            {
                GameTimer.Start();
                txtGameStatus.ForeColor = Color.Green;
                txtGameStatus.Text = "Game In Progress";
                btnStopStart.Text = "Pause";
            }
        }

        /// <summary>
        /// The game row must exist, because dt.Rows[0] throws on an empty result. BlindsDoubleTime
        /// is in minutes (15 becomes 900 seconds), and each flag is on only when its text is
        /// exactly "1".
        /// </summary>
        private void GamePlayForm_Load(object sender, EventArgs e)
        {
            txtClock.Text = "";
            System.Data.DataTable dt = DatabaseManager.Database.Select("Select * from Games WHERE ID = " + gameID);
            intCurrentTime = intStartTime;
            bigBlind = 5;
            smallBlind = 5;
            maxBlind = 5;
            intStartTime = int.Parse(dt.Rows[0]["BlindsDoubleTime"].ToString()) * 60;
            intCurrentTime = intStartTime;
            bigBlind = float.Parse(dt.Rows[0]["StartingBigBlind"].ToString());
            smallBlind = bigBlind / 2;
            maxBlind = float.Parse(dt.Rows[0]["MaxBlind"].ToString());
            if (dt.Rows[0]["BlindsDoubleOnKO"].ToString() == "1")
            {
                blindsDoubleOnKO = true;
            }
            if (dt.Rows[0]["RecordKOs"].ToString() == "1")
            {
                recordKOs = true;
            }
            if (dt.Rows[0]["ResetClockOnKO"].ToString() == "1")
            {
                resetClockOnKO = true;
            }
            UpdateBlinds(bigBlind);
            txtClock.Text = GetClockString(intStartTime);
        }

        /// <summary>
        /// The small blind is always half the big blind. For example, 3 gives "$1.5 / $3" now and
        /// "$3 / $6" next.
        /// </summary>
        private void UpdateBlinds(float newBlind)
        {
            bigBlind = newBlind;
            smallBlind = bigBlind / 2;
            lblCurrentBlinds.Text = "$" + smallBlind.ToString() + " / $" + bigBlind.ToString();
            lblNextBlinds.Text = "$" + (smallBlind * 2).ToString() + " / $" + (bigBlind * 2).ToString();
        }

        /// <summary>
        /// Hours appear only when nonzero. 3725 gives "1:02:05", 605 gives "10:05" and 9 gives
        /// "09", because minutes are zero-padded only when hours are shown.
        /// </summary>
        private string GetClockString(int timeInSeconds)
        {
            int hrs;
            int mins;
            int secs;

            string rtn = "";
            string minStr = "";
            string secStr = "";

            hrs = timeInSeconds / (60 * 60);
            mins = (timeInSeconds - (hrs * 60 * 60)) / 60;
            secs = timeInSeconds % 60;

            if (hrs > 0)
            {
                rtn = hrs.ToString() + ":";
            }
            minStr = mins.ToString() + ":";
            if (mins == 0 && hrs == 0) { minStr = ""; }
            else if (hrs > 0 && mins < 10)
            {
                minStr = "0" + minStr;
            }

            secStr = secs.ToString();
            if (secs < 10)
            {
                secStr = "0" + secStr;
            }

            return rtn + minStr + secStr;
        }

        /// <summary>
        /// The dialog is modal, but the knockout takes effect on the next timer tick, when the flag
        /// is read.
        /// </summary>
        private void BtnKnockOut_Click(object sender, EventArgs e)
        {
            EliminatedPlayer dialog = new EliminatedPlayer(gameID);
            dialog.ShowDialog();
            dialog.Dispose();
            playerEliminated = true;
        }

        private void btnEndGame_Click(object sender, EventArgs e)
        {
           // Without KO recording the game and its player details are deleted rather than sent to
           // the results window.
           if (recordKOs)
            {
                DialogResult ret = MessageBox.Show("Are you sure you want to end this game?", "Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ret == DialogResult.Yes)
                {
                    endGamePressed = true;
                    // EditGame is shown without waiting for it, and this form then closes.
                    EditGame dialog = new EditGame(gameID);
                    dialog.Show();
                    Close();
                }
            }
            else
            {
                // Both deletes run without a confirmation prompt.
                DatabaseManager.Database.Delete("Delete FROM Games WHERE ID = '" + gameID + "'");
                DatabaseManager.Database.Delete("Delete FROM PlayerGameDetails WHERE GameID = '" + gameID + "'");
                endGamePressed = true;
                Close();
            }
        }

        /// <summary>
        /// Calling the toggle twice around the change keeps the pause state as it was. If the clock
        /// is running, it pauses and resumes; if it is paused, it resumes and pauses again.
        /// </summary>
        private void btnDoubleBlinds_Click(object sender, EventArgs e)
        {
            btnStopStart_Click(sender, e);
            UpdateBlinds(bigBlind*2);
            btnStopStart_Click(sender, e);
        }
        private void btnHalfBlind_Click(object sender, EventArgs e)
        {
            btnStopStart_Click(sender, e);
            UpdateBlinds(bigBlind / 2);
            btnStopStart_Click(sender, e);
        }
        /// <summary>
        /// Only the countdown restarts; the blinds stay as they are.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            txtClock.Text = GetClockString(intStartTime);
            intCurrentTime = intStartTime;
        }
        /// <summary>
        /// The live view opens at this form's right edge while this form shrinks to a height of
        /// 300; the FormClosed handler restores the height to 439.
        /// </summary>
        private void btnLiveView_Click(object sender, EventArgs e)
        {
            InGameLiveView dialog = new InGameLiveView(gameID, this);
            dialog.StartPosition = FormStartPosition.Manual;
            dialog.Location = new Point(this.Right, this.Top);
            this.Height = 300;
            dialog.FormClosed += new FormClosedEventHandler(InGameLiveView_FormClosed); 
            dialog.Show();
        }

        private void InGameLiveView_FormClosed(object sender, EventArgs e)
        {
            this.Height = 439;
        }
        /// <summary>
        /// When knockouts are recorded, the live view opens at once. Otherwise the knockout and
        /// live view buttons are disabled.
        /// </summary>
        private void GamePlayForm_Shown(object sender, EventArgs e)
        {
            if (recordKOs)
            {
                btnLiveView_Click(sender, e);
            }
            else
            {
                BtnKnockOut.Enabled = false;
                btnLiveView.Enabled = false;
            }
        }

        /// <summary>
        /// Any close that did not come through End Game or the game-over event is cancelled,
        /// including the title-bar close button.
        /// </summary>
        private void GamePlayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!endGamePressed)
            {
                MessageBox.Show("Press the End Game button to end the game");
                e.Cancel = true;
            }
        }
    }
}
