/*
 * Exercises the clock form for a fresh game. The tests cover its starting display, the
 * once-a-second countdown, and level ends doubling the blinds up to a maximum. They also cover
 * pause, manual doubling and halving, reset, and the two outcomes of End Game. Tick steps seconds
 * by hand; only the countdown test waits on the real timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Poker_Tracker.Tests.TestGame;

namespace Poker_Tracker.Tests
{
    public class GamePlayFormTests : FormTest
    {
        [Fact]
        public void PlayOpensTheClockAtTheGamesTimeAndBlinds()
        {
            NewDatabase(minutes: 15, startingBigBlind: 5);
            GamePlayForm clock = OpenClock();
            Assert.Equal("15:00", Text(clock, "txtClock"));
            // The small blind is half the big blind of 5, and the next level doubles both.
            Assert.Equal("$2.5 / $5", Text(clock, "lblCurrentBlinds"));
            Assert.Equal("$5 / $10", Text(clock, "lblNextBlinds"));
            // without recorded knockouts there is nothing to eliminate or view
            Assert.False(Get<Button>(clock, "BtnKnockOut").Enabled);
            Assert.False(Get<Button>(clock, "btnLiveView").Enabled);
        }

        [Fact]
        public void ClockCountsDownOnceASecond()
        {
            NewDatabase(minutes: 15);
            GamePlayForm clock = OpenClock();
            Assert.Equal(1000, Get<Timer>(clock, "GameTimer").Interval);
            Assert.True(WaitFor(() => Text(clock, "txtClock") == "14:59"));
        }

        [Fact]
        public void LevelEndDoublesTheBlindsAndRestartsUntilTheMaximum()
        {
            NewDatabase(minutes: 1, startingBigBlind: 5, maxBlind: 20);
            GamePlayForm clock = OpenClock();
            // Stopped so only the hand-driven ticks move the clock.
            Get<Timer>(clock, "GameTimer").Stop();
            Tick(clock, 59);
            // With under a minute left, the display shows just the seconds.
            Assert.Equal("01", Text(clock, "txtClock"));
            Tick(clock);
            // The sixtieth tick ends the level: the blinds double from $2.5 / $5 and the clock
            // restarts at the full minute.
            Assert.Equal("1:00", Text(clock, "txtClock"));
            Assert.Equal("$5 / $10", Text(clock, "lblCurrentBlinds"));

            Tick(clock, 60);
            // The next level reaches the big-blind maximum of 20, so the clock shows "--" and its
            // timer stops.
            Assert.Equal("$10 / $20", Text(clock, "lblCurrentBlinds"));
            Assert.Equal("--", Text(clock, "txtClock"));
            Assert.Equal("Maxed Blinds", Text(clock, "txtGameStatus"));
            Assert.False(Get<Timer>(clock, "GameTimer").Enabled);
        }

        [Fact]
        public void PauseAndContinue()
        {
            NewDatabase();
            GamePlayForm clock = OpenClock();
            Click(clock, "btnStopStart");
            Assert.False(Get<Timer>(clock, "GameTimer").Enabled);
            Assert.Equal("Game Paused", Text(clock, "txtGameStatus"));
            Assert.Equal("Continue", Text(clock, "btnStopStart"));

            Click(clock, "btnStopStart");
            Assert.True(Get<Timer>(clock, "GameTimer").Enabled);
            Assert.Equal("Game In Progress", Text(clock, "txtGameStatus"));
            Assert.Equal("Pause", Text(clock, "btnStopStart"));
        }

        [Fact]
        public void DoubleAndHalfTheBlindsKeepThePause()
        {
            NewDatabase(startingBigBlind: 5);
            GamePlayForm clock = OpenClock();
            Click(clock, "btnDoubleBlinds");
            Assert.Equal("$5 / $10", Text(clock, "lblCurrentBlinds"));
            Assert.Equal("$10 / $20", Text(clock, "lblNextBlinds"));
            Assert.True(Get<Timer>(clock, "GameTimer").Enabled);

            Click(clock, "btnStopStart");
            // Two halvings from $5 / $10 give $1.25 / $2.5, and the paused timer stays off.
            Click(clock, "btnHalfBlind");
            Click(clock, "btnHalfBlind");
            Assert.Equal("$1.25 / $2.5", Text(clock, "lblCurrentBlinds"));
            Assert.False(Get<Timer>(clock, "GameTimer").Enabled);
        }

        [Fact]
        public void ResetRestartsTheLevel()
        {
            NewDatabase(minutes: 15);
            GamePlayForm clock = OpenClock();
            Tick(clock, 5);
            Assert.Equal("14:55", Text(clock, "txtClock"));
            // Reset restores the full 15 minutes, and the countdown continues from there.
            Click(clock, "btnReset");
            Assert.Equal("15:00", Text(clock, "txtClock"));
            Tick(clock);
            Assert.Equal("14:59", Text(clock, "txtClock"));
        }

        [Fact]
        public void EndGameWithKnockoutsOpensTheResultsWhichOutliveTheClock()
        {
            NewDatabase(options: "0, 1, 0");
            // Built but not shown: Program.Run shows it and runs the message loop, which ends once
            // the handler below closes every form.
            GamePlayForm clock = new GamePlayForm(1);
            List<string> asked = null;
            bool resultsOpenAfterClockClosed = false;
            WhenOpen("GamePlayForm", form =>
            {
                // Set up before the click so the end-game confirmation is answered Yes.
                asked = AnswerMessageBox("Yes");
                Click(form, "btnEndGame");
            });
            WhenOpen("EditGame", results =>
            {
                resultsOpenAfterClockClosed = clock.IsDisposed;
                // Copied with ToList first, since closing a form removes it from
                // Application.OpenForms while the loop runs.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
            });

            Program.Run(clock);

            Assert.Equal(new[] { "Are you sure you want to end this game?" }, asked);
            Assert.True(resultsOpenAfterClockClosed);
            // With knockouts recorded, the game row is kept for the results.
            Assert.Equal("1", DatabaseManager.Database.SelectSingle("SELECT COUNT(*) FROM Games"));
        }

        [Fact]
        public void EndGameWithoutKnockoutsDeletesTheGame()
        {
            NewDatabase();
            GamePlayForm clock = OpenClock();
            Click(clock, "btnEndGame");
            Assert.True(clock.IsDisposed);
            Assert.Equal("0", DatabaseManager.Database.SelectSingle("SELECT COUNT(*) FROM Games"));
            Assert.Equal("0", DatabaseManager.Database.SelectSingle("SELECT COUNT(*) FROM PlayerGameDetails"));
        }

        [Fact]
        public void ClosingTheClockAnyOtherWayIsRefused()
        {
            NewDatabase();
            GamePlayForm clock = OpenClock();
            List<string> said = AnswerMessageBox("OK");
            // Any close other than End Game is cancelled with a message, leaving the form open and
            // visible.
            clock.Close();
            Assert.Equal(new[] { "Press the End Game button to end the game" }, said);
            Assert.False(clock.IsDisposed);
            Assert.True(clock.Visible);
        }
    }
}
