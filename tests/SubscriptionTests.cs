/*
 * Checks the ErrorEvents objects that an Error and ErrorManager's filters hand out. Each raises
 * SetOrCleared for the errors it matches and nothing for others. Creating filters on another
 * thread does not break raising, and a range of one code returns that code's own object. Record
 * turns each raise into a named entry. Dispose unsubscribes, since the filters outlive a test.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Ellalin.Metrology.ErrorHandling;
using Xunit;

namespace Tests
{
    public class SubscriptionTests : TestBase
    {
        private readonly List<string> raised = new List<string>();
        /// <summary>
        /// A list keeps subscription order and lets Record find the name for each sender.
        /// </summary>
        private readonly List<KeyValuePair<ErrorEvents, string>> subscriptions = new List<KeyValuePair<ErrorEvents, string>>();

        private void Subscribe(ErrorEvents events, string name)
        {
            events.SetOrCleared += this.Record;
            this.subscriptions.Add(new KeyValuePair<ErrorEvents, string>(events, name));
        }

        private void Record(object sender, ErrorEventArgs args)
        {
            foreach (KeyValuePair<ErrorEvents, string> pair in this.subscriptions)
            {
                if (pair.Key == sender)
                {
                    // Entries read like "code set" or "range cleared Stop".
                    this.raised.Add(pair.Value + (args.IsSet ? " set" : " cleared " + args.RecoveryOption));
                }
            }
        }

        public override void Dispose()
        {
            foreach (KeyValuePair<ErrorEvents, string> pair in this.subscriptions)
            {
                pair.Key.SetOrCleared -= this.Record;
            }
            base.Dispose();
        }

        [Fact]
        public void EachFilterRaisesSetAndClearedForTheErrorsItMatches()
        {
            Error error = new Error(Severity.Critical, ErrorCode.EmergencyStop, RecoveryOption.Stop);
            error.Exception = new InvalidOperationException();
            error.Source = new Version(1, 0);
            this.Subscribe(error.Events, "error");
            this.Subscribe(ErrorManager.EventsForErrorCode(ErrorCode.EmergencyStop), "code");
            // Enum arithmetic builds a range from one below to one above EmergencyStop.
            this.Subscribe(ErrorManager.EventsForErrorRange(ErrorCode.EmergencyStop - 1, ErrorCode.EmergencyStop + 1), "range");
            this.Subscribe(ErrorManager.EventsForExceptionType(typeof(InvalidOperationException)), "exception");
            this.Subscribe(ErrorManager.EventsForSourceType(typeof(Version)), "source");
            this.Subscribe(ErrorManager.EventsForSeverityLevel(Severity.Critical), "severity");
            this.Subscribe(ErrorManager.Events, "all");

            error.Set();
            // Every filter that matches raises once, in the order the test expects.
            Assert.Equal(new[] { "error set", "code set", "range set", "exception set", "source set", "severity set", "all set" }, this.raised);

            this.raised.Clear();
            error.Clear(RecoveryOption.Stop);
            Assert.Equal(7, this.raised.Count);
            Assert.All(this.raised, name => Assert.EndsWith(" cleared Stop", name));
        }

        [Fact]
        public void AnErrorOutsideAFilterRaisesNothingThere()
        {
            this.Subscribe(ErrorManager.EventsForErrorCode(ErrorCode.EmergencyStop), "code");
            this.Subscribe(ErrorManager.EventsForErrorRange(ErrorCode.EmergencyStop - 2, ErrorCode.EmergencyStop - 1), "range");
            // A filter on the base Exception type does not match an InvalidOperationException, so
            // the type must be the same.
            this.Subscribe(ErrorManager.EventsForExceptionType(typeof(Exception)), "exception");
            // Likewise an object filter does not match a string source.
            this.Subscribe(ErrorManager.EventsForSourceType(typeof(object)), "source");
            // A Fatal filter does not match a Critical error: only that one level matches.
            this.Subscribe(ErrorManager.EventsForSeverityLevel(Severity.Fatal), "severity");

            Error error = new Error(Severity.Critical, ErrorCode.EmergencyStop + 1);
            error.Exception = new InvalidOperationException();
            error.Source = "stage";
            error.Set();
            error.Clear(RecoveryOption.Continue);

            Assert.Empty(this.raised);
        }

        [Fact]
        public void ANewFilterOnAnotherThreadDoesNotBreakARaise()
        {
            Thread subscriber = new Thread(() =>
            {
                for (int i = 2; i < 20000; i++)
                {
                    // Each pass adds a new range, so the filters grow while the main thread
                    // raises, and the test passes if no exception surfaces. Starting at 2 keeps
                    // each range from -i to -1 wider than one code. For example, i = 1 would give
                    // -1 to -1, the code's own events. Negative codes never match EmergencyStop.
                    ErrorManager.EventsForErrorRange((ErrorCode)(-i), (ErrorCode)(-1));
                }
            });
            Error error = new Error(Severity.Info, ErrorCode.EmergencyStop);
            subscriber.Start();
            while (subscriber.IsAlive)
            {
                error.Set();
                error.Clear(RecoveryOption.Continue);
            }
        }

        [Fact]
        public void ARangeOfOneCodeIsTheCodesOwnEvents()
        {
            // The same instance is returned, not an equal one.
            Assert.Same(ErrorManager.EventsForErrorCode(ErrorCode.EmergencyStop),
                ErrorManager.EventsForErrorRange(ErrorCode.EmergencyStop, ErrorCode.EmergencyStop));
        }
    }
}
