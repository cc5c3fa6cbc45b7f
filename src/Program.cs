using System;
using System.IO;
using System.Windows.Forms;

namespace Poker_Tracker
{
    static class Program
    {
        /// <summary>
        /// "play N" opens game N's clock; "edit N" opens game N's results.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            int gameID;
            if (args.Length != 2 || !int.TryParse(args[1], out gameID) || (args[0] != "play" && args[0] != "edit"))
            {
                Console.WriteLine("Usage: mono Poker_Tracker.exe play|edit <gameID>");
                return;
            }

            OpenDatabase("Data Source=PokerTracker.db");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args[0] == "play")
            {
                Run(new GamePlayForm(gameID));
            }
            else
            {
                Run(new EditGame(gameID));
            }
        }

        /// <summary>
        /// Points DatabaseManager at the SQLite file and creates its tables from schema.sql when
        /// the file is not there yet.
        /// </summary>
        public static void OpenDatabase(String connectionString)
        {
            DatabaseManager.Database = new SqliteDatabase(connectionString);
            if (!DatabaseManager.Database.doesDatabaseExist(connectionString))
            {
                DatabaseManager.Database.Update(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
            }
        }

        /// <summary>
        /// Keeps the message loop going while any window is open, e.g. the results window that
        /// End Game opens just before the clock closes.
        /// </summary>
        public static void Run(Form form)
        {
            Application.Run(form);
            while (Application.OpenForms.Count > 0)
            {
                Application.Run(Application.OpenForms[0]);
            }
        }
    }
}
