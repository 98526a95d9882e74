/*
 * Tests ErrorListControl hosted on a Form: its child controls are reached by their names to check
 * the listed rows, the Info filter, the detail pane, the recovery buttons and the More dialog. The
 * ErrorDialog tests check the automatic dialog running on its own thread. They cover opening on
 * the first shown error, closing on the last clear, suppression, two RunErrorDialog threads
 * started together, reopening as the dialog closes, and a host's own dialog. Changes arrive
 * asynchronously, so Pump runs this thread's messages until the expected state appears.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Ellalin.Metrology.ErrorHandling;
using Xunit;

namespace Tests
{
    public class ErrorListControlTests : TestBase
    {
        private readonly Form host = new Form();
        private readonly ErrorListControl control = new ErrorListControl();
        private readonly ListView list;

        public ErrorListControlTests()
        {
            this.host.Controls.Add(this.control);
            // listView1 is the list's control name inside ErrorListControl.
            this.list = (ListView)this.control.Controls["listView1"];
        }

        public override void Dispose()
        {
            this.host.Dispose();
            base.Dispose();
        }

        private Control Find(string name)
        {
            return this.control.Controls[name];
        }

        private string[] Rows()
        {
            // Each row's Text is the error's name, read in display order.
            return this.list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
        }

        [Fact]
        public void ListsTheActiveErrorsAndInfoOnlyWhileShown()
        {
            new Error(Severity.Warning, ErrorCode.EmergencyStop).Set();
            new Error(Severity.Info, ErrorCode.LostMainAirPressue).Set();
            // Errors set before Show are listed once the form shows; the Info error stays hidden
            // by default.
            this.host.Show();
            Assert.Equal(new[] { "Emergency Stop" }, this.Rows());

            new Error(Severity.Fatal, ErrorCode.MissingMachineConstantsFile).Set();
            // An error set while the control is shown arrives later, so the test pumps until the
            // second row appears.
            Pump(() => this.list.Items.Count == 2);

            this.control.ShowInfoSeverity = true;
            // Turning ShowInfoSeverity on adds the Info error, which the test expects last.
            // Turning it off removes it again, and neither change needs pumping.
            Assert.Equal(new[] { "Emergency Stop", "Missing Machine Constants File", "Lost Main Air Pressue" }, this.Rows());
            this.control.ShowInfoSeverity = false;
            Assert.Equal(new[] { "Emergency Stop", "Missing Machine Constants File" }, this.Rows());
        }

        [Fact]
        public void TheDetailPaneFollowsTheSelection()
        {
            Error stop = new Error(Severity.Critical, ErrorCode.EmergencyStop, RecoveryOption.Retry | RecoveryOption.Stop);
            stop.Message = "Pressed\nby the operator";
            stop.RetryText = "Try again";
            Error air = new Error(Severity.Warning, ErrorCode.LostMainAirPressue);
            air.Source = this;
            stop.Set();
            air.Set();
            this.host.Show();

            this.list.Items[0].Selected = true;
            Assert.Equal("Emergency Stop", this.Find("errorNameLabel").Text);
            // A newline in the message is shown as a carriage return and newline in the text box.
            Assert.Equal("Pressed\r\nby the operator", this.Find("messageText").Text);
            Assert.Equal("Severity: Critical", this.Find("severity").Text);
            // The code appears as its number, not its name.
            Assert.Equal("Code: 2001", this.Find("code").Text);
            // RetryText replaces the retry button's caption.
            Assert.Equal("Try again", this.Find("retryButton").Text);
            // Only the buttons for the error's own recovery options are visible.
            Assert.True(this.Find("retryButton").Visible && this.Find("stopButton").Visible);
            Assert.False(this.Find("continueButton").Visible || this.Find("moreButton").Visible);

            this.list.Items[1].Selected = true;
            Assert.Equal("Lost Main Air Pressue", this.Find("errorNameLabel").Text);
            // Made without options, the air error shows Continue; More is visible for this error,
            // which has a Source, and hidden for the one without.
            Assert.True(this.Find("continueButton").Visible && this.Find("moreButton").Visible);
            Assert.False(this.Find("retryButton").Visible || this.Find("stopButton").Visible);
        }

        [Theory]
        [InlineData("continueButton", RecoveryOption.Continue)]
        [InlineData("retryButton", RecoveryOption.Retry)]
        [InlineData("stopButton", RecoveryOption.Stop)]
        public void ARecoveryButtonClearsTheSelectedErrorWithItsOption(string button, RecoveryOption option)
        {
            // All three options are given so that each button in the theory is visible.
            Error error = new Error(Severity.Error, ErrorCode.EmergencyStop, RecoveryOption.Continue | RecoveryOption.Retry | RecoveryOption.Stop);
            RecoveryOption chosen = RecoveryOption.None;
            error.RecoveryHandler = delegate(Error e, RecoveryOption recoveryOption) { chosen = recoveryOption; };
            error.Set();
            // Nothing is selected by hand; a single listed error is expected to be selected once
            // shown, as the last test also relies on.
            this.host.Show();

            ((Button)this.Find(button)).PerformClick();
            // The handler has already run when PerformClick returns, but removing the row needs
            // pumping.
            Assert.Equal(option, chosen);
            Pump(() => this.list.Items.Count == 0);
            // With the list empty, the detail pane shows no name.
            Assert.Equal(string.Empty, this.Find("errorNameLabel").Text);
        }

        [Fact]
        public void MoreShowsTheExceptionChainAndTheSourceUntilOk()
        {
            Error error = new Error(Severity.Error, ErrorCode.EmergencyStop);
            error.Message = "Axis stopped";
            error.Source = new Version(1, 2);
            error.Exception = new InvalidOperationException("Axis did not home", new TimeoutException("Encoder timed out"));
            error.Set();
            this.host.Show();
            this.list.Items[0].Selected = true;

            // The dialog is modal: a timer reads it while it is open, then clicks its OK.
            string[] seen = null;
            bool leftOpen = false;
            // A WinForms timer ticks on this thread's message loop, which keeps running while the
            // modal dialog is open.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // The dialog is found among the open forms by its type's name.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "MoreInfoDialog");
                    if (dialog == null)
                    {
                        return;
                    }
                    // A second tick that still finds the dialog means OK did not close it, so the
                    // test records that and closes the dialog itself to avoid hanging.
                    if (seen != null)
                    {
                        leftOpen = true;
                        dialog.Close();
                        return;
                    }
                    Func<string, string> text = name => dialog.Controls.Find(name, true)[0].Text;
                    // Captures the caption, the error name, the stack trace text, the source's
                    // type and the source's string.
                    seen = new[] { dialog.Text, text("errorName"), text("stackTrace"), text("sourceType"), text("sourceString") };
                    ((Button)dialog.Controls.Find("button1", true)[0]).PerformClick();
                };
                timer.Start();
                ((Button)this.Find("moreButton")).PerformClick();
            }

            Assert.False(leftOpen, "OK left the dialog open");
            Assert.Equal(new[] { "Emergency Stop", "Emergency Stop" }, seen.Take(2));
            // The stack trace text holds both the outer and the inner exception's type and
            // message.
            foreach (string part in new[] { "System.InvalidOperationException", "Axis did not home", "System.TimeoutException", "Encoder timed out" })
            {
                Assert.Contains(part, seen[2]);
            }
            // The source is shown as its full type name and its ToString, here 1.2.
            Assert.Equal(new[] { "System.Version", "1.2" }, seen.Skip(3));
        }

        [Fact]
        public void AnErrorWithoutAMessageIsShownAndCleared()
        {
            Error error = new Error(Severity.Critical, ErrorCode.EmergencyStop, RecoveryOption.Stop);
            error.Set();
            this.host.Show();

            // Without a message, the name still appears and the error is selected on its own.
            Assert.Equal("Emergency Stop", this.Find("errorNameLabel").Text);
            ((Button)this.Find("stopButton")).PerformClick();
            Assert.False(error.IsSet);
        }
    }

    public class ErrorDialogTests : TestBase
    {
        /// <summary>The automatic dialog, once its handle belongs to its own thread.</summary>
        private static ErrorDialog OpenDialog()
        {
            // InvokeRequired is true only for a dialog whose handle was made on another thread,
            // which leaves out a dialog a test creates itself.
            return Application.OpenForms.OfType<ErrorDialog>().FirstOrDefault(dialog => dialog.InvokeRequired);
        }

        private static Thread DialogThread()
        {
            // Invoke runs the lambda on the dialog's thread, and so returns that thread.
            return (Thread)OpenDialog().Invoke(new Func<Thread>(() => Thread.CurrentThread));
        }

        [Fact]
        public void TheFirstDisplayedErrorOpensTheDialogAndTheLastClearClosesIt()
        {
            ErrorManager.AutoShowDialog = true;
            Error info = new Error(Severity.Info, ErrorCode.LostMainAirPressue);
            info.Set();
            Thread.Sleep(300);
            // Info is hidden by default, so an Info error opens no dialog.
            Assert.Null(OpenDialog());

            Error error = new Error(Severity.Error, ErrorCode.EmergencyStop);
            error.Set();
            Pump(() => OpenDialog() != null);

            error.Clear(RecoveryOption.Continue);
            info.Clear(RecoveryOption.Continue);
            // The dialog stays open while the hidden Info error is still set, and closes only
            // after the last clear.
            Pump(() => OpenDialog() == null);
        }

        [Fact]
        public void AnInfoErrorOpensTheDialogWhenInfoIsShown()
        {
            ErrorManager.AutoShowDialog = true;
            ErrorManager.ShowInfoSeverity = true;
            Error info = new Error(Severity.Info, ErrorCode.LostMainAirPressue);
            info.Set();
            Pump(() => OpenDialog() != null);

            info.Clear(RecoveryOption.Continue);
            Pump(() => OpenDialog() == null);
        }

        [Fact]
        public void SurpressShowDialogClosesTheDialogUntilItIsTurnedOff()
        {
            ErrorManager.AutoShowDialog = true;
            Error first = new Error(Severity.Warning, ErrorCode.EmergencyStop);
            first.Set();
            Pump(() => OpenDialog() != null);
            Thread dialogThread = DialogThread();

            // The dialog may only be closed on its own thread.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                // Setting it closes the open dialog. Because cross-thread checks are on, the test
                // fails if the dialog is touched from this thread.
                ErrorManager.SurpressShowDialog = true;
            }
            finally
            {
                // The check is a static, process-wide switch, so it is turned off again even if
                // the set throws.
                Control.CheckForIllegalCrossThreadCalls = false;
            }
            // The dialog's thread ends once its dialog has closed.
            Pump(() => !dialogThread.IsAlive);

            // Set after the close reaches no dead dialog, and while suppressed a first error opens none.
            Error second = new Error(Severity.Warning, ErrorCode.LostMainAirPressue);
            second.Set();
            first.Clear(RecoveryOption.Continue);
            second.Clear(RecoveryOption.Continue);
            first.Set();
            // While suppressed, a first error set again opens nothing.
            Thread.Sleep(300);
            Assert.Null(OpenDialog());

            ErrorManager.SurpressShowDialog = false;
            // Turning suppression off opens nothing on its own; the error is cleared and set again
            // for a new first set.
            first.Clear(RecoveryOption.Continue);
            first.Set();
            Pump(() => OpenDialog() != null);
            first.Clear(RecoveryOption.Continue);
            Pump(() => OpenDialog() == null);
        }

        [Fact]
        public void TwoDialogThreadsStartedTogetherOpenOneDialog()
        {
            Error error = new Error(Severity.Warning, ErrorCode.EmergencyStop);
            error.Set();
            // AutoShowDialog is off from TestBase, so only these two direct calls can open a
            // dialog.
            Thread[] threads = { new Thread(ErrorManager.RunErrorDialog), new Thread(ErrorManager.RunErrorDialog) };
            foreach (Thread thread in threads)
            {
                thread.Start();
            }
            Pump(() => OpenDialog() != null);
            Thread.Sleep(300);
            // After the pause, still only one dialog is open.
            Assert.Single(Application.OpenForms.OfType<ErrorDialog>());

            error.Clear(RecoveryOption.Continue);
            // Both threads end after the clear, including the one that opened no dialog.
            Pump(() => threads.All(thread => !thread.IsAlive));
        }

        [Fact]
        public void AnErrorSetAgainAsTheDialogClosesOpensANewOne()
        {
            ErrorManager.AutoShowDialog = true;
            Error error = new Error(Severity.Error, ErrorCode.EmergencyStop);
            error.Set();
            Pump(() => OpenDialog() != null);
            // Held so the test can tell a new dialog from the one being closed.
            ErrorDialog closing = OpenDialog();

            error.Clear(RecoveryOption.Retry);
            error.Set();
            // A set that races the closing must open a new dialog instead of counting on the
            // closing one.
            Pump(() => OpenDialog() != null && OpenDialog() != closing);
            error.Clear(RecoveryOption.Continue);
            Pump(() => OpenDialog() == null);
        }

        [Fact]
        public void AHostsDialogClosesWhenTheOperatorClicksClose()
        {
            // Made on the test thread, this dialog is not found by OpenDialog.
            using (ErrorDialog dialog = new ErrorDialog())
            {
                // Lets the operator close it, which shows the close button.
                dialog.AllowOperatorToClose = true;
                dialog.Show();
                Button close = (Button)dialog.Controls["close"];
                Assert.True(close.Visible);

                close.PerformClick();
                // Hiding may finish only after messages run, so the test pumps.
                Pump(() => !dialog.Visible);
            }
        }
    }
}
