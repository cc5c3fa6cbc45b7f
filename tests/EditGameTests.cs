/*
 * Drives the results editor for game 1, seeded with two players knocked out by player 1 at
 * different times. It checks what the grid shows and what Save writes to each player's row. It
 * also checks that bad cell entries are refused and that Cancel writes nothing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using static Poker_Tracker.Tests.TestGame;

namespace Poker_Tracker.Tests
{
    public class EditGameTests : FormTest
    {
        private static EditGame Open()
        {
            NewDatabase(options: "0, 1, 0");
            // Neither seed sets a finish position or an amount, so any later non-NULL value there
            // came from the form.
            DatabaseManager.Database.Update("UPDATE PlayerGameDetails SET KnockedOutTime = '2026-12-15 20:00:00', KnockedOutBy = 1 WHERE PlayerID = 2");
            DatabaseManager.Database.Update("UPDATE PlayerGameDetails SET KnockedOutTime = '2026-12-15 20:30:00', KnockedOutBy = 1 WHERE PlayerID = 3");
            EditGame results = new EditGame(1);
            results.Show();
            return results;
        }

        private static string Row(int playerID)
        {
            // Since any NULL operand makes SQLite's || yield NULL, expected strings with empty
            // fields mean empty text was saved there, not NULL.
            return DatabaseManager.Database.SelectSingle("SELECT KnockedOutTime || '|' || KnockedOutBy || '|' || MoneyWonLost || '|' || FinishPosition " +
                "FROM PlayerGameDetails WHERE PlayerID = " + playerID);
        }

        [Fact]
        public void EditShowsTheResultsAndSaveWritesEveryRow()
        {
            EditGame results = Open();
            DataGridView grid = Get<DataGridView>(results, "dgvEditGame");
            // Rows run by knockout time, newest first, with the player still in last.
            Assert.Equal(new[] { "Cole, Cat", "Baker, Bob", "Archer, Ann" }, Column(grid, "Player"));
            Assert.Equal(new[] { "Archer, Ann", "Archer, Ann", "" }, Column(grid, "KnockedOutBy"));
            Assert.Equal(new[] { "2026-12-15 20:30:00", "2026-12-15 20:00:00", "" }, Column(grid, "KnockedOutTime"));

            // Baker was really knocked out last, by Cole
            grid.Rows[1].Cells["KnockedOutBy"].Value = "Cole, Cat";
            // Entered without seconds; the expected row shows it saved with ":00" added and the
            // knocker stored as ID 3.
            grid.Rows[1].Cells["KnockedOutTime"].Value = "2026-12-15 21:45";
            grid.Rows[0].Cells["MoneyWonLost"].Value = "-5";
            grid.Rows[1].Cells["MoneyWonLost"].Value = "-5";
            grid.Rows[2].Cells["MoneyWonLost"].Value = "10";
            Click(results, "btnSave");

            Assert.True(results.IsDisposed);
            // Positions follow the edited times: player 1 is still in (1), player 2 now went out
            // last (2) and player 3 first (3).
            Assert.Equal("||10|1", Row(1));
            Assert.Equal("2026-12-15 21:45:00|3|-5|2", Row(2));
            Assert.Equal("2026-12-15 20:30:00|1|-5|3", Row(3));
        }

        [Fact]
        public void BadDatesAndAmountsAreRefusedAndCancelSavesNothing()
        {
            EditGame results = Open();
            DataGridView grid = Get<DataGridView>(results, "dgvEditGame");
            List<string> said = new List<string>();
            foreach (string[] entry in new[] { new[] { "KnockedOutTime", "not a date" }, new[] { "MoneyWonLost", "1.5" } })
            {
                // Each bad value is typed into row 0; moving to row 1 then triggers validation.
                grid.CurrentCell = grid.Rows[0].Cells[entry[0]];
                grid.EditingControl.Text = entry[1];
                List<string> box = AnswerMessageBox("OK");
                grid.CurrentCell = grid.Rows[1].Cells[entry[0]];
                // refused: the entry stays in its cell until it passes
                Assert.Equal(0, grid.CurrentCell.RowIndex);
                said.AddRange(box);
                // Discards the rejected text so the next entry, and Cancel, start from the seeded
                // values.
                grid.CancelEdit();
            }
            Assert.Equal(new[] { "Date entered is not valid. \n\rFormat must be MM/DD/YYYY HH:MM:SS PM", "Amount entered is not valid. \n\rMust be an integer." }, said);

            Click(results, "btnCancel");
            Assert.True(results.IsDisposed);
            Assert.Equal("0", DatabaseManager.Database.SelectSingle("SELECT COUNT(*) FROM PlayerGameDetails WHERE MoneyWonLost IS NOT NULL OR FinishPosition IS NOT NULL"));
        }
    }
}
