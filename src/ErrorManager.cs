/*
 * Keeps the list of active errors and sends every set or clear to its subscribers. These are the
 * global Events, plus ErrorEvents instances created on demand per severity, exception type, source
 * type, single code or code range. One lock on activeErrors guards the list and every lookup
 * dictionary, and handlers run while it is held. When an error brings the number of displayed
 * errors to one, SetError starts a background thread that runs the error dialog. The static
 * errorDialog field holds that dialog and is shared with the property setters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

namespace Ellalin.Metrology.ErrorHandling
{
    public static class ErrorManager
    {
        /// <summary>
        /// Key for eventsForErrorRange. As a struct, its default equality compares both bounds, so
        /// asking twice for the same min and max finds the same entry.
        /// </summary>
        private struct ErrorRange
        {
            public readonly ErrorCode min;
            public readonly ErrorCode max;

            public ErrorRange(ErrorCode min, ErrorCode max)
            {
                this.min = min;
                this.max = max;
            }
        }
        private static readonly ErrorEvents events = new ErrorEvents();

        private static readonly Dictionary<ErrorRange, ErrorEvents> eventsForErrorRange = new Dictionary<ErrorRange, ErrorEvents>();
        private static readonly Dictionary<Type, ErrorEvents> eventsForSourceType = new Dictionary<Type, ErrorEvents>();
        private static readonly Dictionary<Type, ErrorEvents> eventsForExceptionType = new Dictionary<Type, ErrorEvents>();
        private static readonly Dictionary<Severity, ErrorEvents> eventsForSeverityLevel = new Dictionary<Severity, ErrorEvents>();
        private static readonly Dictionary<ErrorCode, ErrorEvents> eventsForErrorCode = new Dictionary<ErrorCode, ErrorEvents>();
        /// <summary>
        /// Also serves as the lock object for the whole class, including every lookup dictionary.
        /// </summary>
        private static readonly List<Error> activeErrors = new List<Error>();

        private static bool autoShowDialog = true;
        private static bool showInfoSeverity = false;
        /// <summary>
        /// Set through SurpressShowDialog. While it is true, RunErrorDialog returns without showing
        /// anything.
        /// </summary>
        private static bool surpressShowDialog;

        /// <summary>
        /// Non-null only from the moment RunErrorDialog creates the dialog until its FormClosed
        /// handler disposes it and clears the field.
        /// </summary>
        private static ErrorDialog errorDialog;
        /// <summary>
        /// Held by RunErrorDialog while its dialog is open, so only one dialog runs at a time.
        /// </summary>
        private static readonly object dialogLock = new object();
        
        public static bool AutoShowDialog
        {
            get
            {
                return autoShowDialog;
            }
            set
            {
                autoShowDialog = value;
            }
        }

        public static bool ShowInfoSeverity
        {
            get
            {
                return showInfoSeverity;
            }
            set
            {
                showInfoSeverity = value;
                if (errorDialog != null) errorDialog.ShowInfoSeverity = value;
            }
        }

        public static bool SurpressShowDialog
        {
            get
            {
                return surpressShowDialog;
            }
            set
            {
                surpressShowDialog = value;
                // if the dialog is already being shown and this is true,
                // then close the dialog on its own thread
                if (value && errorDialog != null) errorDialog.BeginInvoke(new MethodInvoker(errorDialog.Close));
            }
        }

        public static ErrorEvents Events
        {
            get
            {
                return events;
            }
        }

        public static int Count
        {
            get
            {
                lock (activeErrors)
                {
                    return activeErrors.Count;
                }
            }
        }

        public static ErrorEvents EventsForSeverityLevel(Severity severityLevel)
        {
            lock (activeErrors)
            {
                // Returns the stored instance for a key, creating it on the first request, so all
                // subscribers to one severity share one events object. The other EventsFor methods
                // follow the same pattern.
                if (eventsForSeverityLevel.ContainsKey(severityLevel)) return eventsForSeverityLevel[severityLevel];
            
                ErrorEvents errorEvents = new ErrorEvents();
                eventsForSeverityLevel.Add(severityLevel, errorEvents);

                return errorEvents;
            }
        }

        public static ErrorEvents EventsForExceptionType(Type type)
        {
            lock (activeErrors)
            {
                if (eventsForExceptionType.ContainsKey(type)) return eventsForExceptionType[type];

                ErrorEvents errorEvents = new ErrorEvents();
                eventsForExceptionType.Add(type, errorEvents);

                return errorEvents;
            }
        }

        public static ErrorEvents EventsForSourceType(Type type)
        {
            lock (activeErrors)
            {
                if (eventsForSourceType.ContainsKey(type)) return eventsForSourceType[type];

                ErrorEvents errorEvents = new ErrorEvents();
                eventsForSourceType.Add(type, errorEvents);

                return errorEvents;
            }
        }

        public static ErrorEvents EventsForErrorRange(ErrorCode minErrorCode, ErrorCode maxErrorCode)
        {
            lock (activeErrors)
            {
                // Equal bounds go to the single-code table, so EventsForErrorRange(X, X) and
                // EventsForErrorCode(X) return the same object. The nested lock is re-entered by
                // the same thread.
                if (minErrorCode == maxErrorCode) return EventsForErrorCode(minErrorCode);            

                ErrorRange errorRange = new ErrorRange(minErrorCode, maxErrorCode);

                if (eventsForErrorRange.ContainsKey(errorRange)) return eventsForErrorRange[errorRange];

                ErrorEvents errorEvents = new ErrorEvents();
                eventsForErrorRange.Add(errorRange, errorEvents);

                return errorEvents;
            }
        }

        public static ErrorEvents EventsForErrorCode(ErrorCode code)
        {
            lock (activeErrors)
            {
                if (eventsForErrorCode.ContainsKey(code)) return eventsForErrorCode[code];

                ErrorEvents errorEvents = new ErrorEvents();
                eventsForErrorCode.Add(code, errorEvents);

                return errorEvents;
            }
        }

        public static List<Error> GetActiveErrors()
        {
            lock (activeErrors)
            {
                // Copies under the lock, so the caller can enumerate a snapshot while other
                // threads add or remove errors.
                return new List<Error>(activeErrors);
            }
        }

        /// <summary>
        /// Runs on its own background thread with its own message loop and blocks until the dialog
        /// closes. A second call waits for a dialog still open or closing to close, then opens its
        /// own, which closes by itself if no errors remain.
        /// </summary>
        public static void RunErrorDialog()
        {
            lock (dialogLock)
            {
                // Checked under dialogLock, so a caller waiting for an earlier dialog to close
                // opens nothing once SurpressShowDialog has been set.
                if (SurpressShowDialog) return;

                if (errorDialog == null)
                {
                    errorDialog = new ErrorDialog();
                    errorDialog.AllowOperatorToClose = false;
                    errorDialog.CloseAutomatically = true;
                    errorDialog.ShowInfoSeverity = showInfoSeverity;
                    // Disposing and clearing the field lets the next RunErrorDialog build a fresh
                    // form instead of reusing a closed one.
                    errorDialog.FormClosed += delegate
                    {
                        errorDialog.Dispose();
                        errorDialog = null;
                    };

                    // Blocks this thread in a message loop until the form closes, with dialogLock
                    // still held.
                    Application.Run(errorDialog);
                }
            }
        }

        internal static void SetError(Error error)
        {
            lock(activeErrors)
            {
                activeErrors.Add(error);

                // Counting after the add means count == 1 exactly when this is the only displayed
                // error. Example: showInfoSeverity is false, one Info error is active, and an
                // Error-severity error arrives. The count is 1 and the dialog thread starts; a
                // second Error-severity error makes it 2 and starts nothing.
                int count = GetActiveDisplayErrorCount();
                if (count == 1 && autoShowDialog && IsDisplayed(error))
                {
                    // A separate thread is needed because Application.Run blocks, and as a
                    // background thread it does not keep the process alive. If the dialog reaches
                    // its Count check before this method returns, it waits for this lock.
                    Thread t = new Thread(RunErrorDialog);
                    t.IsBackground = true;
                    t.Start();
                }
                
                // Handlers fire from most specific to most general: the error's own events, its
                // exact code, each range containing the code, its exception type, its source type,
                // its severity, and the global Events last.
                error.Events.RaiseSet(error);
                if (eventsForErrorCode.ContainsKey(error.Code)) eventsForErrorCode[error.Code].RaiseSet(error);

                foreach (KeyValuePair<ErrorRange, ErrorEvents> pair in eventsForErrorRange)
                {
                    // Both bounds are inclusive: a range from code A to code C fires for A, for C
                    // and for every code between them.
                    if (error.Code >= pair.Key.min && error.Code <= pair.Key.max) pair.Value.RaiseSet(error);
                }

                if (error.Exception != null)
                {
                    // Only the exact runtime type matches. Subscribers to a base exception type
                    // are not raised for derived types, unlike ExceptionMap, which walks base
                    // types.
                    Type t = error.Exception.GetType();
                    if (eventsForExceptionType.ContainsKey(t)) eventsForExceptionType[t].RaiseSet(error);
                }

                if (error.Source != null)
                {
                    // Matched by the exact runtime type of the source object.
                    Type t = error.Source.GetType();
                    if (eventsForSourceType.ContainsKey(t)) eventsForSourceType[t].RaiseSet(error);
                }

                if (eventsForSeverityLevel.ContainsKey(error.Severity)) eventsForSeverityLevel[error.Severity].RaiseSet(error);
                
                events.RaiseSet(error);
            }
        }

        internal static void ClearError(Error error, RecoveryOption recoveryOption)
        {
            lock (activeErrors)
            {
                // If the error is not in the list, nothing is removed, yet every cleared event
                // below still fires.
                activeErrors.Remove(error);
                // The order is the reverse of SetError: the global Events first and the error's
                // own events last.
                events.RaiseCleared(error, recoveryOption);
                if (eventsForSeverityLevel.ContainsKey(error.Severity)) eventsForSeverityLevel[error.Severity].RaiseCleared(error, recoveryOption);
                
                if (error.Source != null)
                {
                    Type t = error.Source.GetType();
                    if (eventsForSourceType.ContainsKey(t)) eventsForSourceType[t].RaiseCleared(error, recoveryOption);
                }

                if (error.Exception != null)
                {
                    Type t = error.Exception.GetType();
                    if (eventsForExceptionType.ContainsKey(t)) eventsForExceptionType[t].RaiseCleared(error, recoveryOption);
                }

                foreach (KeyValuePair<ErrorRange, ErrorEvents> pair in eventsForErrorRange)
                {
                    if (error.Code >= pair.Key.min && error.Code <= pair.Key.max) pair.Value.RaiseCleared(error, recoveryOption);
                }

                if (eventsForErrorCode.ContainsKey(error.Code)) eventsForErrorCode[error.Code].RaiseCleared(error, recoveryOption);

                error.Events.RaiseCleared(error, recoveryOption);
            }
        }

        /// <summary>
        /// Enumerates activeErrors without locking, so it is only called from inside SetError's
        /// lock.
        /// </summary>
        private static int GetActiveDisplayErrorCount()
        {
            int i = 0;
            foreach(Error error in activeErrors)
            {
                if (IsDisplayed(error))
                {
                    i = i + 1;
                }
            }
            return i;
        }

        private static bool IsDisplayed(Error error)
        {
            // Info errors count as displayed only when showInfoSeverity is on; every other
            // severity always counts.
            return showInfoSeverity || error.Severity != Severity.Info;
        }
    }
}
