/*
 * Covers recording a knockout from the clock. It checks the elimination dialog's choices and its
 * check for a missing player. It checks what a stored knockout does to finish positions, blinds
 * and clock under two option strings. It also checks that the live view tracks knockouts and that
 * its Game Over ends the game. Dialogs are answered by handlers registered with WhenOpen before
 * the click that opens them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using static Poker_Tracker.Tests.TestGame;

namespace Poker_Tracker.Tests
{
    public class KnockoutTests : FormTest
    {
        private static string Single(string query)
        {
            return DatabaseManager.Database.SelectSingle(query);
        }

        // Ten seconds into the level, Archer knocks Cole out; then the clock ticks once.
        private static GamePlayForm KnockOutCole(string options)
        {
            NewDatabase(options: options, minutes: 15, startingBigBlind: 5);
            GamePlayForm clock = OpenClock();
            Tick(clock, 10);
            // Registered first, because the dialog opens during the knockout button's click, and
            // this handler must choose both players and press OK from inside it.
            WhenOpen("EliminatedPlayer", dialog =>
            {
                Choose(dialog, "cmbPlayer", "Cole, Cat");
                Choose(dialog, "cmbKnockedOutBy", "Archer, Ann");
                Click(dialog, "btnOK");
            });
            Click(clock, "BtnKnockOut");
            // This tick is where the knockout's effect on clock and blinds shows up.
            Tick(clock);
            return clock;
        }

        [Fact]
        public void KnockoutIsStoredAndDoublesAndResetsOnTheNextTick()
        {
            // Eleven ticks have run, yet the clock reads the full 15:00 and the blinds have
            // doubled from $2.5 / $5, unlike the "0, 1, 0" run below.
            GamePlayForm clock = KnockOutCole("1, 1, 1");
            Assert.Equal("1", Single("SELECT KnockedOutBy FROM PlayerGameDetails WHERE PlayerID = 3"));
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", Single("SELECT KnockedOutTime FROM PlayerGameDetails WHERE PlayerID = 3"));
            // Player 3 went out first of three, with two players still ahead: position 3. Player 1
            // is still in: position 1.
            Assert.Equal("3", Single("SELECT FinishPosition FROM PlayerGameDetails WHERE PlayerID = 3"));
            Assert.Equal("1", Single("SELECT FinishPosition FROM PlayerGameDetails WHERE PlayerID = 1"));
            Assert.Equal("15:00", Text(clock, "txtClock"));
            Assert.Equal("$5 / $10", Text(clock, "lblCurrentBlinds"));
        }

        [Fact]
        public void KnockoutWithTheOptionsOffLeavesBlindsAndClock()
        {
            GamePlayForm clock = KnockOutCole("0, 1, 0");
            // That is 15:00 less the 11 ticks.
            Assert.Equal("14:49", Text(clock, "txtClock"));
            Assert.Equal("$2.5 / $5", Text(clock, "lblCurrentBlinds"));
        }

        [Fact]
        public void EliminatedPlayerOffersOnlyPlayersStillInAndNeedsAChoice()
        {
            NewDatabase(options: "0, 1, 0");
            // Player 2 is already out, so only players 1 and 3 should be offered, sorted by last
            // name.
            DatabaseManager.Database.Update("UPDATE PlayerGameDetails SET KnockedOutTime = '2026-12-15 20:00:00' WHERE PlayerID = 2");
            List<string> players = new List<string>();
            List<string> knockers = new List<string>();
            List<string> said = null;
            bool stayedOpen = false;
            EliminatedPlayer dialog = new EliminatedPlayer(1);
            WhenOpen("EliminatedPlayer", form =>
            {
                ComboBox combo = Get<ComboBox>(form, "cmbPlayer");
                foreach (object item in combo.Items) players.Add(combo.GetItemText(item));
                said = AnswerMessageBox("OK");
                // OK with no player chosen shows a message and leaves the dialog open.
                Click(form, "btnOK");
                stayedOpen = form.Visible;

                Choose(form, "cmbPlayer", "Cole, Cat");
                combo = Get<ComboBox>(form, "cmbKnockedOutBy");
                foreach (object item in combo.Items) knockers.Add(combo.GetItemText(item));
                // Closing without OK gives Cancel and stores nothing, leaving only the seeded
                // knockout.
                form.Close();
            });
            Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());

            Assert.Equal(new[] { "Archer, Ann", "Cole, Cat" }, players);
            Assert.Equal(new[] { "Choose the player who was eliminated." }, said);
            Assert.True(stayedOpen);
            Assert.Equal(new[] { "Archer, Ann" }, knockers);
            Assert.Equal("1", Single("SELECT COUNT(*) FROM PlayerGameDetails WHERE KnockedOutTime IS NOT NULL"));
        }

        [Fact]
        public void LiveViewStaysCurrentAndItsGameOverEndsTheGame()
        {
            NewDatabase(options: "0, 1, 0");
            DatabaseManager.Database.Update("UPDATE PlayerGameDetails SET KnockedOutTime = '2026-12-15 20:00:00', KnockedOutBy = 1 WHERE PlayerID = 2");
            GamePlayForm clock = OpenClock();
            Form live = OpenForm("InGameLiveView");
            DataGridView grid = Get<DataGridView>(live, "dgvPlayers");
            // Still-in players come first by last name, then those out.
            Assert.Equal(new[] { "Archer, Ann", "Cole, Cat", "Baker, Bob" }, Column(grid, "Player"));
            Assert.Equal(new[] { "", "", "Archer, Ann" }, Column(grid, "Knocked Out By"));
            Assert.Equal(new[] { "", "", "2026-12-15 20:00:00" }, Column(grid, "Knocked Out Time"));

            // Written straight to the database, so only the timer's once-a-second re-read can
            // bring it into the grid; WaitFor polls until row 1 shows the knocker.
            DatabaseManager.Database.Update("UPDATE PlayerGameDetails SET KnockedOutTime = '2026-12-15 20:30:00', KnockedOutBy = 1 WHERE PlayerID = 3");
            Assert.True(WaitFor(() => Column(grid, "Player")[1] == "Cole, Cat" && Column(grid, "Knocked Out By")[1] == "Archer, Ann"));

            Click(live, "btnGameOver");
            // Game Over closes both the clock and the live view, and the results form is left
            // open.
            Assert.True(clock.IsDisposed);
            Assert.True(live.IsDisposed);
            Form results = OpenForm("EditGame");
            Assert.NotNull(results);
            results.Close();
        }
    }
}
