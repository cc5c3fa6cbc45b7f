using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share one X display and one message loop, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Poker_Tracker.Tests
{
    /// <summary>
    /// A fresh database made by the program's own start code, with three players (IDs 1 to 3)
    /// in game 1, and ways to reach the forms' controls and answer their dialogs.
    /// </summary>
    public static class TestGame
    {
        static TestGame()
        {
            // an exception in a dialog's loop fails the test rather than opening an error dialog
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        public static string NewDatabase(string options = "0, 0, 0", int minutes = 15, float startingBigBlind = 5, float maxBlind = 1000)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            Program.OpenDatabase("Data Source=" + path);
            DatabaseManager.Database.Insert("Players", "ID, FirstName, LastName", "1, 'Ann', 'Archer'), (2, 'Bob', 'Baker'), (3, 'Cat', 'Cole'");
            DatabaseManager.Database.Insert("Games", "ID, BlindsDoubleTime, StartingBigBlind, MaxBlind, BlindsDoubleOnKO, RecordKOs, ResetClockOnKO",
                "1, " + minutes + ", " + startingBigBlind + ", " + maxBlind + ", " + options);
            DatabaseManager.Database.Insert("PlayerGameDetails", "GameID, PlayerID", "1, 1), (1, 2), (1, 3");
            return path;
        }

        public static GamePlayForm OpenClock()
        {
            GamePlayForm clock = new GamePlayForm(1);
            clock.Show();
            return clock;
        }

        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static string Text(Form form, string control)
        {
            return Get<Control>(form, control).Text;
        }

        public static List<string> Column(DataGridView grid, string column)
        {
            List<string> values = new List<string>();
            foreach (DataGridViewRow row in grid.Rows) values.Add(row.Cells[column].Value.ToString());
            return values;
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        public static void Choose(Form form, string comboBox, string item)
        {
            ComboBox combo = Get<ComboBox>(form, comboBox);
            foreach (object choice in combo.Items)
            {
                if (combo.GetItemText(choice) == item) combo.SelectedItem = choice;
            }
        }

        public static void Tick(GamePlayForm clock, int times = 1)
        {
            for (int i = 0; i < times; i++)
            {
                typeof(GamePlayForm).GetMethod("GameTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(clock, new object[] { null, EventArgs.Empty });
            }
        }

        public static Form OpenForm(string typeName)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.GetType().Name == typeName && form.Visible && !form.IsDisposed) return form;
            }
            return null;
        }

        /// <summary>
        /// Runs answer on the next form of that type to open (a modal dialog or a message box),
        /// from a timer that ticks inside the dialog's own message loop.
        /// </summary>
        public static void WhenOpen(string typeName, Action<Form> answer)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form form = OpenForm(typeName);
                if (form != null)
                {
                    timer.Dispose();
                    answer(form);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next message box with the button of that text and returns what it said.
        /// </summary>
        public static List<string> AnswerMessageBox(string button)
        {
            List<string> said = new List<string>();
            WhenOpen("MessageBoxForm", box =>
            {
                said.Add(Get<string>(box, "msgbox_text"));
                foreach (Control control in box.Controls)
                {
                    if (control.Text == button) ((Button)control).PerformClick();
                }
            });
            return said;
        }

        /// <summary>
        /// Pumps the message loop until done says so or the seconds run out.
        /// </summary>
        public static bool WaitFor(Func<bool> done, double seconds = 3)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }
    }

    /// <summary>
    /// Closes every window that a test left open, so that the next test starts with none.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
        }
    }
}
