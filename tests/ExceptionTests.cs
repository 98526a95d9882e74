/*
 * Checks how ExceptionMap.CreateError picks an Error for an exception. It walks from the thrown
 * type up through its base types. At each level a registered prototype beats an Error attribute,
 * which beats an ErrorCode named like the type. When nothing matches, it falls back to
 * ErrorCode.Exception with Severity.Error. The ExceptionDebug tests route Trace output into a
 * StringWriter to check the logged lines and the Continue-only error that ShowMessage and
 * LogAndShowMessage set. With EnableErrorDialogs off, these calls only log.
 */
using System;
using System.Diagnostics;
using System.IO;
using Ellalin.Metrology.Common.Logging;
using Ellalin.Metrology.ErrorHandling;
using Xunit;

namespace Tests
{
    /// <summary>Named like ErrorCode.ArgumentException, and with an attribute of its own.</summary>
    [Error(Severity.Warning, ErrorCode.EmergencyStop, "Attributed")]
    public class ArgumentException : Exception
    {
        public ArgumentException(string message) : base(message) { }
    }

    /// <summary>Named like ErrorCode.FormatException, with no attribute.</summary>
    public class FormatException : ArgumentException
    {
        public FormatException(string message) : base(message) { }
    }

    /// <summary>
    /// Has no attribute and no prototype of its own, so the tests expect it to map to
    /// ErrorCode.Exception unless one is added.
    /// </summary>
    public class UnmappedException : Exception
    {
        public UnmappedException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Does not derive from TestBase, because it sets no errors. Its Dispose empties the static
    /// prototype map, so prototypes added by one test cannot change the next.
    /// </summary>
    public class ExceptionMapTests : IDisposable
    {
        public void Dispose()
        {
            ExceptionMap.Clear();
        }

        [Fact]
        public void APrototypeBeatsAnAttributeWhichBeatsACodeName()
        {
            // FormatException has no attribute of its own, so at its level the matching code name
            // wins before the lookup reaches the attribute on the base class.
            Assert.Equal(ErrorCode.FormatException, ExceptionMap.CreateError(new FormatException("m")).Code);
            Error attributed = ExceptionMap.CreateError(new ArgumentException("m"));
            Assert.Equal("Attributed", attributed.Name);
            Assert.Equal(Severity.Warning, attributed.Severity);

            // A prototype for the thrown type now outranks that type's code name.
            ExceptionMap.AddPrototype(typeof(FormatException), new Error(Severity.Info, ErrorCode.LostMainAirPressue, "Prototype"));
            Assert.Equal("Prototype", ExceptionMap.CreateError(new FormatException("m")).Name);

            // Registering by full type name works like registering by Type, and it beats the
            // attribute on the same class.
            ExceptionMap.AddPrototype(typeof(ArgumentException).FullName, new Error(Severity.Info, ErrorCode.LostMainAirPressue, "Base prototype"));
            Assert.Equal("Base prototype", ExceptionMap.CreateError(new ArgumentException("m")).Name);

            // Clear drops every prototype, so the attribute decides again.
            ExceptionMap.Clear();
            Assert.Equal("Attributed", ExceptionMap.CreateError(new ArgumentException("m")).Name);
        }

        [Fact]
        public void EachLevelFromTheThrownTypeUpIsTried()
        {
            // DerivedArgumentException carries nothing of its own, so the lookup moves up one
            // level and takes ArgumentException's attribute.
            Assert.Equal("Attributed", ExceptionMap.CreateError(new DerivedArgumentException()).Name);
            // ObjectDisposedException derives from InvalidOperationException, so its code comes
            // from the base level.
            Assert.Equal(ErrorCode.InvalidOperationException, ExceptionMap.CreateError(new ObjectDisposedException("x")).Code);

            Error error = ExceptionMap.CreateError(new UnmappedException("m", null));
            Assert.Equal(ErrorCode.Exception, error.Code);
            Assert.Equal(Severity.Error, error.Severity);
        }

        [Fact]
        public void EachCallGivesANewErrorWithTheExceptionsDetails()
        {
            ExceptionMap.AddPrototype(typeof(UnmappedException), new Error(Severity.Info, ErrorCode.LostMainAirPressue, "Prototype"));
            UnmappedException exception = new UnmappedException("lost", null);
            exception.Source = "stage";

            Error first = ExceptionMap.CreateError(exception);
            // Each call builds a new Error instead of handing out the prototype. The new Error
            // copies the exception's message, its source and the exception itself, and keeps the
            // prototype's code.
            Assert.NotSame(first, ExceptionMap.CreateError(exception));
            Assert.Equal("lost", first.Message);
            Assert.Equal("stage", first.Source);
            Assert.Same(exception, first.Exception);
            Assert.Equal(ErrorCode.LostMainAirPressue, first.Code);
        }

        [Fact]
        public void APrototypeCanBeAddedOnlyOnceForAType()
        {
            ExceptionMap.AddPrototype(typeof(UnmappedException), new Error(Severity.Info, ErrorCode.None, "One"));
            // Qualified as System.ArgumentException because the Tests class of the same name would
            // otherwise be meant.
            Assert.Throws<System.ArgumentException>(() => ExceptionMap.AddPrototype(typeof(UnmappedException), new Error(Severity.Info, ErrorCode.None, "Two")));
        }

        private class DerivedArgumentException : ArgumentException
        {
            public DerivedArgumentException() : base("m") { }
        }
    }

    /// <summary>
    /// Adds a TextWriterTraceListener so that lines LogManager writes through Trace land in log.
    /// </summary>
    public class ExceptionDebugTests : TestBase
    {
        private readonly StringWriter log = new StringWriter();
        private readonly TextWriterTraceListener listener;

        public ExceptionDebugTests()
        {
            this.listener = new TextWriterTraceListener(this.log);
            Trace.Listeners.Add(this.listener);
        }

        /// <summary>
        /// EnableErrorDialogs is static, so it is restored here. Otherwise a test that turns it off
        /// would silence the tests after it.
        /// </summary>
        public override void Dispose()
        {
            Trace.Listeners.Remove(this.listener);
            ExceptionDebug.EnableErrorDialogs = true;
            base.Dispose();
        }

        [Fact]
        public void ShowMessageLogsTheDescriptionAndSetsAContinueOnlyError()
        {
            ExceptionDebug.ShowMessage("Move failed", new UnmappedException("outer", new TimeoutException("inner")));

            // Flushed before reading, since the listener may still hold buffered text.
            this.listener.Flush();
            // The logger is named after ExceptionDebug, and the description is followed by a
            // newline before the exception's details.
            Assert.Contains("ERROR ExceptionDebug - Move failed\n", this.log.ToString());
            // An inner exception is logged as its full type name and, on the next line, its
            // message.
            Assert.Contains("Inner Exception: System.TimeoutException\ninner", this.log.ToString());
            Error error = Assert.Single(ErrorManager.GetActiveErrors());
            // The error's message is the description, a blank line, then the outer exception's
            // message; Continue is its only recovery option.
            Assert.Equal("Move failed\n\nouter", error.Message);
            Assert.Equal(RecoveryOption.Continue, error.RecoveryOptions);
        }

        [Fact]
        public void ShowMessageForAnObjectSetsAFatalExceptionError()
        {
            // The cast picks the overload for a thrown object that is not an Exception, which the
            // test expects to raise a Fatal error.
            ExceptionDebug.ShowMessage("Thrown", (object)"not an exception");

            Error error = Assert.Single(ErrorManager.GetActiveErrors());
            Assert.Equal(ErrorCode.Exception, error.Code);
            Assert.Equal(Severity.Fatal, error.Severity);
            Assert.Equal(RecoveryOption.Continue, error.RecoveryOptions);
            Assert.StartsWith("Thrown\n\n", error.Message);
        }

        [Fact]
        public void LogAndShowMessageWritesToTheCallersLogger()
        {
            ILog callers = LogManager.GetLogger(typeof(ExceptionDebugTests));
            ExceptionDebug.LogAndShowMessage("Homing failed", new TimeoutException("late"), callers);

            this.listener.Flush();
            // The caller's logger is used, so the line carries ExceptionDebugTests instead of
            // ExceptionDebug.
            Assert.Contains("ERROR ExceptionDebugTests - Homing failed\n", this.log.ToString());
            Assert.Equal("Homing failed\n\nlate", Assert.Single(ErrorManager.GetActiveErrors()).Message);
        }

        [Fact]
        public void WithoutErrorDialogsTheyOnlyLog()
        {
            ExceptionDebug.EnableErrorDialogs = false;
            ExceptionDebug.ShowMessage("Quiet", new TimeoutException());
            ExceptionDebug.ShowMessage("Quiet object", (object)1);
            // Passes a null logger; with dialogs off the test expects no exception.
            ExceptionDebug.LogAndShowMessage("Quiet logged", new TimeoutException(), null);

            this.listener.Flush();
            Assert.Contains("Quiet object", this.log.ToString());
            // All three calls log, and none of them sets an error.
            Assert.Equal(0, ErrorManager.Count);
        }
    }
}
