/*
 * Runs the database layer against a real file made by NewDatabase and seeded with three players.
 * It tests the public calls, the finish-position rule, opening an existing file at start-up, and
 * rejecting bad arguments. No forms are involved, so the class does not derive from FormTest.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using Xunit;
using static Poker_Tracker.Tests.TestGame;

namespace Poker_Tracker.Tests
{
    public class SqliteDatabaseTests
    {
        [Fact]
        public void PublicCallsWorkAgainstARealFile()
        {
            string path = NewDatabase();
            IDatabase db = DatabaseManager.Database;
            Assert.True(db.doesDatabaseExist("Data Source=" + path));
            // Only a data source naming an existing file counts as present.
            Assert.False(db.doesDatabaseExist("Data Source=" + path + ".missing"));

            DataTable players = db.Select("SELECT * FROM Players ORDER BY ID");
            Assert.Equal(3, players.Rows.Count);
            Assert.Equal("Archer", players.Rows[0]["LastName"]);

            db.Update("UPDATE Players SET FirstName = 'Anne' WHERE ID = 1");
            Assert.Equal("Anne", db.SelectSingle("SELECT FirstName FROM Players WHERE ID = 1"));
            // A query that finds no row gives an empty string.
            Assert.Equal("", db.SelectSingle("SELECT FirstName FROM Players WHERE ID = 99"));

            db.Update("ALTER TABLE Players ADD COLUMN Photo BLOB");
            // The zero byte inside the array must survive; the hex check confirms all four bytes
            // were stored.
            db.UpdateImage("UPDATE Players SET Photo = @img WHERE ID = 2", "@img", new byte[] { 1, 2, 0, 3 });
            Assert.Equal("01020003", db.SelectSingle("SELECT hex(Photo) FROM Players WHERE ID = 2"));

            db.Delete("DELETE FROM Players WHERE ID = 3");
            Assert.Equal("2", db.SelectSingle("SELECT COUNT(*) FROM Players"));

            // Dates are written as year-month-day with a 24-hour time and seconds.
            Assert.Equal("2015-03-14 21:05:00", db.formatDateAsString(new DateTime(2015, 3, 14, 21, 5, 0)));
        }

        [Fact]
        public void FinishPositionsFollowTheKnockoutTimesOfThatGameOnly()
        {
            NewDatabase();
            IDatabase db = DatabaseManager.Database;
            db.Insert("Players", "ID, FirstName, LastName", "4, 'Dan', 'Dunn'");
            // Player 4 joins game 1 with a blank time, and the rows for game 2 give the helper
            // other data it must leave alone.
            db.Insert("PlayerGameDetails", "GameID, PlayerID, KnockedOutTime", "1, 4, ''), (2, 1, NULL), (2, 2, '2026-12-15 19:00:00'");
            db.Update("UPDATE PlayerGameDetails SET KnockedOutTime = '2026-12-15 21:00:00' WHERE GameID = 1 AND PlayerID = 2");
            db.Update("UPDATE PlayerGameDetails SET KnockedOutTime = '2026-12-15 20:00:00' WHERE GameID = 1 AND PlayerID = 3");

            new finishPositionHelper().updateFinishPosition(1);

            // still in (NULL or blank) is 1; then 1 + those still in or out later
            Assert.Equal("1,3,4,1", db.SelectSingle("SELECT group_concat(FinishPosition) FROM (SELECT FinishPosition FROM PlayerGameDetails WHERE GameID = 1 ORDER BY PlayerID)"));
            Assert.Equal("0", db.SelectSingle("SELECT COUNT(FinishPosition) FROM PlayerGameDetails WHERE GameID = 2"));
        }

        [Fact]
        public void StartMakesTheSchemaOnceAndExplainsABadCall()
        {
            string path = NewDatabase();
            // the file is there now, so the schema is not run again
            Program.OpenDatabase("Data Source=" + path);
            // Still three players, so the seed was not replaced.
            Assert.Equal("3", DatabaseManager.Database.SelectSingle("SELECT COUNT(*) FROM Players"));

            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                // Main is private, so it is reached by reflection; a non-numeric game ID prints
                // the usage line.
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "play", "one" } });
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal("Usage: mono Poker_Tracker.exe play|edit <gameID>", output.ToString().Trim());
        }
    }
}
