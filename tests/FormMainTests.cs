/*
 * xUnit tests that drive Form_main through its countdown, date, CPU-load and immediate actions.
 * xUnit builds a new instance for each test, so each test gets a fresh form and box-answering
 * timer. The steps are clicks and property sets on the test thread, and WaitFor pumps messages
 * whenever a timer must tick. Dispose restores Console.Out and disposes every open form. The last
 * test checks ShutDownDateTime on its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ByeNow_Csharp;
using MyCsLib;
using Xunit;

// The forms share one display and the console, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ByeNow_Csharp.Tests
{
    /// <summary>
    /// Drives Form_main as its user would: the controls by name, the message boxes answered from a
    /// timer that ticks inside their modal loop, and what the WMI stand-in prints read off Console.Out.
    /// </summary>
    public class FormMainTests : IDisposable
    {
        private readonly Form_main form = new Form_main();
        /// <summary>
        /// A WinForms timer ticks whenever messages are pumped, including inside a modal box's
        /// loop, so a box raised by a click is answered on the same thread.
        /// </summary>
        private readonly System.Windows.Forms.Timer boxAnswerer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly List<string> boxCaptions = new List<string>();
        /// <summary>
        /// Every box gets this reply; Yes by default, so a run is confirmed unless a test sets
        /// otherwise first.
        /// </summary>
        private DialogResult answer = DialogResult.Yes;
        /// <summary>
        /// Kept so Dispose can restore the console that printed replaces.
        /// </summary>
        private readonly TextWriter consoleOut = Console.Out;
        private readonly StringWriter printed = new StringWriter();

        public FormMainTests()
        {
            boxAnswerer.Tick += delegate
            {
                // Records the caption of each open form with this type name, then sets its
                // DialogResult, which closes a modal form. ToList copies OpenForms first because
                // closing changes it.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    boxCaptions.Add(box.Text);
                    box.DialogResult = answer;
                }
            };
            boxAnswerer.Start();
            // Redirected before the form shows, so anything the WMI call writes lands in printed.
            Console.SetOut(printed);
            // Show rather than ShowDialog keeps the test thread in control.
            form.Show();
        }

        public void Dispose()
        {
            // Stops the timer so it answers no boxes after this test.
            boxAnswerer.Dispose();
            Console.SetOut(consoleOut);
            // Copied first, since disposing a form removes it from OpenForms; this includes any
            // Form_Message left by an immediate action.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                open.Dispose();
            }
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches nested containers too. Single throws when the name is missing or repeated,
            // so a renamed control fails the test.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Polls every 20 ms, pumping messages so the form's timers run, until the condition holds
        /// or the deadline passes. The last check decides, so a condition met right at the deadline
        /// still passes.
        /// </summary>
        private static bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        private void StartCountdown(string hours, string minutes)
        {
            // Setting Text rather than SelectedIndex lets a value such as "abc" reach the form's
            // validation.
            Find<ComboBox>("comboBox_hours").Text = hours;
            Find<ComboBox>("comboBox_minutes").Text = minutes;
            Find<Button>("button_Doit").PerformClick();
        }

        private bool Running
        {
            // In these tests, the button shows this caption only while a run is active.
            get { return Find<Button>("button_Doit").Text == "中\u3000止"; }
        }

        [Fact]
        public void CountdownRunLocksTheConditionsUntilStopped()
        {
            // Taken before the click, so the ±2 s range covers the click's duration and any
            // rounding of the shown time.
            DateTime expected = DateTime.Now.AddHours(2);
            StartCountdown("2", "0");

            // A two-hour wait asks no confirmation.
            Assert.Empty(boxCaptions);
            Assert.True(Running);
            DateTime setTime = DateTime.Parse(Find<Label>("Label_SetTime").Text);
            Assert.InRange(setTime, expected.AddSeconds(-2), expected.AddSeconds(2));
            Assert.False(Find<GroupBox>("groupBox_Time").Enabled);
            Assert.False(Find<GroupBox>("groupBox_mode").Enabled);
            TabControl tabs = Find<TabControl>("tabControl1");
            // While the run is active, tab changes are refused; after the stop they are allowed
            // again.
            tabs.SelectedIndex = 1;
            Assert.Equal(0, tabs.SelectedIndex);

            Find<Button>("button_Doit").PerformClick();

            Assert.False(Running);
            Assert.True(Find<GroupBox>("groupBox_Time").Enabled);
            Assert.Equal("", Find<Label>("Label_SetTime").Text);
            tabs.SelectedIndex = 1;
            Assert.Equal(1, tabs.SelectedIndex);
        }

        [Fact]
        public void DeclinedConfirmationRestoresTheForm()
        {
            answer = DialogResult.No;
            // One minute ahead is close enough to ask for confirmation, which is answered No here.
            StartCountdown("0", "1");

            Assert.Equal(new[] { "ByeNow" }, boxCaptions);
            Assert.False(Running);
            Assert.True(Find<GroupBox>("groupBox_Time").Enabled);
        }

        [Fact]
        public void CountdownReachingZeroInTestModeShowsTheTestMessageAndRestores()
        {
            // Index 6 is test mode: it shows a message instead of ending the session, so nothing
            // is printed.
            Find<ComboBox>("comboBox_ShutDownMode").SelectedIndex = 6;
            // With zero time, the confirmation is answered Yes and the run ends on its first timer
            // ticks.
            StartCountdown("0", "0");

            Assert.Equal(new[] { "ByeNow" }, boxCaptions);
            Assert.True(WaitFor(() => !Running, 5));
            Assert.Equal(new[] { "ByeNow", "ByeNow/テストモード" }, boxCaptions);
            Assert.True(Find<GroupBox>("groupBox_Time").Enabled);
            Assert.Equal("", printed.ToString());
        }

        [Fact]
        public void DateModeRunAimsAtTheChosenDateAndTime()
        {
            // Two to three minutes ahead: past the one-minute confirmation however long the steps take.
            DateTime now = DateTime.Now.AddMinutes(3);
            // Seconds are dropped because the form takes only the hour and minute, so the label
            // must end in :00.
            DateTime target = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
            Find<RadioButton>("radioButton_setTime").Checked = true;
            Find<DateTimePicker>("dateTimePicker_Date").Value = target;
            Find<ComboBox>("comboBox_setHour").Text = target.Hour.ToString();
            Find<ComboBox>("comboBox_setMinute").Text = target.Minute.ToString();

            Find<Button>("button_Doit").PerformClick();

            Assert.Empty(boxCaptions);
            Assert.True(Running);
            // The expected format is the short date, a space, then 24-hour time with seconds.
            Assert.Equal(target.ToShortDateString() + " " + target.ToString("HH':'mm':'ss"), Find<Label>("Label_SetTime").Text);
        }

        [Fact]
        public void InvalidInputShowsTheErrorOfItsModeAndStartsNothing()
        {
            // Non-numeric hours in countdown mode.
            StartCountdown("abc", "0");
            Assert.Equal(new[] { "カウントダウン時間設定エラー" }, boxCaptions);
            Assert.False(Running);

            Find<RadioButton>("radioButton_setTime").Checked = true;
            // Hour 24 is out of range in date mode; each mode's error box has its own caption, and
            // neither error starts a run.
            Find<ComboBox>("comboBox_setHour").Text = "24";
            Find<Button>("button_Doit").PerformClick();
            Assert.Equal(new[] { "カウントダウン時間設定エラー", "日時指定設定エラー" }, boxCaptions);
            Assert.False(Running);
        }

        [Fact]
        public void ImmediateActionAsksWmiWithTheForcedFlagAdded()
        {
            // Forced adds 4 to reboot's 2, giving Flags=6 below.
            Find<CheckBox>("checkBox_force").Checked = true;
            // The immediate-action buttons sit on the second tab.
            Find<TabControl>("tabControl1").SelectedIndex = 1;
            Find<Button>("button_reboot").PerformClick();

            Assert.Equal("Win32_OperatingSystem.Win32Shutdown Flags=6" + Environment.NewLine, printed.ToString());
            // The form disables itself and shows Form_Message with the action's text.
            Assert.False(form.Enabled);
            Assert.Equal("リブート（再起動）しています", Application.OpenForms.OfType<Form_Message>().Single().label_message.Text);
        }

        [Fact]
        public void ScheduledRunEndsTheSessionInTheChosenMode()
        {
            // Index 2 sends flag 2 (reboot), per the expected output.
            Find<ComboBox>("comboBox_ShutDownMode").SelectedIndex = 2;
            StartCountdown("0", "0");

            // Waits up to 5 s for the WMI call made when the time is up.
            Assert.True(WaitFor(() => printed.ToString() != "", 5));
            Assert.Equal("Win32_OperatingSystem.Win32Shutdown Flags=2" + Environment.NewLine, printed.ToString());
        }

        [Fact]
        public void CpuConditionShowsTheLoadAndActsOnceItIsAtOrUnderTheThreshold()
        {
            Label load = Find<Label>("label_LoadAve");
            // Checking this starts load readings; the label turns numeric within 3 s.
            Find<CheckBox>("checkBox_LoadAve").Checked = true;
            int reading;
            Assert.True(WaitFor(() => int.TryParse(load.Text, out reading), 3));

            // A threshold of 100 is met by any reading, so the action follows the measuring phase.
            Find<NumericUpDown>("numericUpDown_LoadAve").Value = 100;
            Find<ComboBox>("comboBox_ShutDownMode").SelectedIndex = 6;
            StartCountdown("0", "0");

            // Once the time is up, the remaining-time label shows the measuring text while the
            // load is sampled.
            Assert.True(WaitFor(() => Find<Label>("Label_RemainTime").Text == "CPU使用率測定中", 3));
            Assert.Equal(new[] { "ByeNow" }, boxCaptions);
            // Allows 15 s for sampling plus the test-mode message.
            Assert.True(WaitFor(() => !Running, 15));
            Assert.Equal(new[] { "ByeNow", "ByeNow/テストモード" }, boxCaptions);
        }

        [Fact]
        public void RemainTimeOfAPassedTimeIsZero()
        {
            ShutDownDateTime sdDt = new ShutDownDateTime();
            // A target one minute in the past gives zero, not a negative span.
            sdDt.SetDateTime(DateTime.Now.AddMinutes(-1));
            Assert.Equal(TimeSpan.Zero, sdDt.GetRemainTime());
        }
    }
}
