using System;
using System.Diagnostics;
using System.Windows.Forms;
using Ellalin.Metrology.ErrorHandling;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// ErrorManager is static: each test starts without the automatic dialog and leaves no error set.
    /// </summary>
    public abstract class TestBase : IDisposable
    {
        protected TestBase()
        {
            ErrorManager.AutoShowDialog = false;
        }

        public virtual void Dispose()
        {
            foreach (Error error in ErrorManager.GetActiveErrors())
            {
                error.TryRecoveryHandler = null;
                error.Clear(RecoveryOption.Continue);
            }
            ErrorManager.ShowInfoSeverity = false;
            ErrorManager.SurpressShowDialog = false;
            ErrorManager.AutoShowDialog = true;
        }

        /// <summary>Runs this thread's messages until the condition holds, for five seconds at most.</summary>
        protected static void Pump(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(condition(), "timed out");
        }
    }
}
