/*
 * Checks an Error's life cycle against the static ErrorManager. Set lists the error. Clear removes
 * it and hands the chosen option to RecoveryHandler and to WaitForClear. Reset sets the error
 * again and keeps its first time. A TryRecoveryHandler that returns false vetoes a clear. A
 * missing name is built from a code. TestBase clears any error a test leaves set.
 */
using System;
using System.Threading;
using Ellalin.Metrology.ErrorHandling;
using Xunit;

namespace Tests
{
    public class ErrorTests : TestBase
    {
        [Fact]
        public void SetListsTheErrorAndClearRemovesItWithTheOption()
        {
            Error error = new Error(Severity.Error, ErrorCode.EmergencyStop, RecoveryOption.Retry | RecoveryOption.Stop);
            RecoveryOption handled = RecoveryOption.None;
            error.RecoveryHandler = delegate(Error e, RecoveryOption option) { handled = option; };

            error.Set();
            Assert.True(error.IsSet);
            Assert.Equal(1, ErrorManager.Count);
            Assert.Same(error, ErrorManager.GetActiveErrors()[0]);

            error.Clear(RecoveryOption.Retry);
            Assert.False(error.IsSet);
            Assert.Equal(0, ErrorManager.Count);
            Assert.Equal(RecoveryOption.Retry, handled);
            // Once the error is cleared, WaitForClear returns the option that was passed to Clear,
            // here Retry.
            Assert.Equal(RecoveryOption.Retry, error.WaitForClear());
        }

        [Fact]
        public void ResetSetsTheErrorAgainAndKeepsItsFirstTime()
        {
            Error error = new Error(Severity.Warning, ErrorCode.EmergencyStop);
            error.Set();
            DateTime first = error.Time;
            error.Clear(RecoveryOption.Continue);
            // The pause lets the clock move on, so an equal Time after Reset shows that Reset kept
            // the first Set's time instead of stamping a new one.
            Thread.Sleep(20);

            error.Reset();
            Assert.True(error.IsSet);
            Assert.Equal(1, ErrorManager.Count);
            Assert.Equal(first, error.Time);
        }

        [Fact]
        public void AVetoKeepsTheErrorSetAndEndsAWaitWithNone()
        {
            Error error = new Error(Severity.Error, ErrorCode.EmergencyStop, RecoveryOption.Retry);
            error.TryRecoveryHandler = delegate(Error e, RecoveryOption option) { return false; };
            error.Set();

            // Starting at Retry means only a wait that ends with None can pass the assertion
            // below.
            RecoveryOption chosen = RecoveryOption.Retry;
            Thread wait = new Thread(() => chosen = error.WaitForClear());
            wait.IsBackground = true;
            wait.Start();
            // A veto before the wait begins is thrown away, so the clear is tried until the wait ends.
            for (int i = 0; i < 100 && !wait.Join(50); i++)
            {
                // At most 100 tries of 50 ms each, so about five seconds before the test gives up.
                error.Clear(RecoveryOption.Retry);
            }

            Assert.Equal(RecoveryOption.None, chosen);
            Assert.True(error.IsSet);
            Assert.Contains(error, ErrorManager.GetActiveErrors());
        }

        [Fact]
        public void AnErrorWithoutANameIsNamedFromItsCode()
        {
            Assert.Equal("Emergency Stop", new Error(Severity.Error, ErrorCode.EmergencyStop).Name);
            // With a second code given, the name comes from that code, and each capital letter
            // starts a word, so IOException reads as I O Exception.
            Assert.Equal("I O Exception", new Error(Severity.Error, ErrorCode.EmergencyStop, ErrorCode.IOException).Name);
        }
    }
}
