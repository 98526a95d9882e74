/*
 * Holds one error condition: its severity, a fault code, a display code, a name, a message and the
 * recovery options it offers. Set or Reset marks the error active and passes it to
 * ErrorManager.SetError. Clear first asks the optional try-handler, which may veto. If not vetoed,
 * it marks the error inactive, records the chosen option, calls ErrorManager.ClearError and the
 * recovery handler, then signals a wait event. WaitForClear blocks until Clear completes or is
 * vetoed and returns the chosen option. ErrorEventArgs carries an Error together with a
 * set-or-cleared flag and a recovery option.
 */
namespace Ellalin.Metrology.ErrorHandling
{
    using System;
    using System.Text;

    #region Class Error

    /// <summary>
    /// Disposable because each instance owns two ManualResetEvent handles, which Dispose closes.
    /// </summary>
    public class Error : IDisposable
    {
        private Severity severity;

        /// <summary>
        /// Returned by both Code and FaultCode; constructors taking a single code store it here and
        /// in displayErrorCode alike.
        /// </summary>
        private readonly ErrorCode faultErrorCode;

        private readonly ErrorCode displayErrorCode;

        private readonly string name;

        private string message = string.Empty;

        private object errorSource;

        private Exception exception;

        private ErrorRecoveryHandler recoveryHandler;

        private TryErrorRecoveryHandler tryRecoveryHandler;

        /// <summary>
        /// Stays Continue unless a constructor argument or the RecoveryOptions setter replaces it;
        /// ErrorListControl reads it as bit flags to choose which buttons to show.
        /// </summary>
        private RecoveryOption recoveryOptions = RecoveryOption.Continue;

        /// <summary>
        /// Taken at construction and refreshed by Set, but not by Reset.
        /// </summary>
        private DateTime time = DateTime.Now;

        private bool isSet;

        private readonly ErrorEvents events = new ErrorEvents();

        /// <summary>
        /// Signaled by a Clear that goes through; recoveryCanceledEvent is signaled by a vetoed
        /// Clear. Both start unsignaled, are reset by Set and Reset, and are the two handles
        /// WaitForClear waits on.
        /// </summary>
        private readonly System.Threading.ManualResetEvent recoveredEvent = new System.Threading.ManualResetEvent(false);

        private readonly System.Threading.ManualResetEvent recoveryCanceledEvent = new System.Threading.ManualResetEvent(false);

        /// <summary>
        /// Set to None by Set and Reset, and written by Clear before recoveredEvent is signaled.
        /// </summary>
        private RecoveryOption selectedRecoveryOption;

        private string continueText = "Continue";

        private string retryText = "Retry";

        private string stopText = "Stop";

        private bool isDisposed;

        /// <summary>
        /// Taken only by Dispose, so a call from Dispose() and one from the finalizer cannot both
        /// close the events.
        /// </summary>
        private readonly object syncObject = new object();

        #region Constructors

        public Error(Severity severity, ErrorCode code, string name)
        {
            this.severity = severity;
            this.faultErrorCode = code;
            this.displayErrorCode = code;
            this.name = name;
        }

        public Error(Severity severity, ErrorCode faultCode, ErrorCode displayCode, string name)
        {
            this.severity = severity;
            this.faultErrorCode = faultCode;
            this.displayErrorCode = displayCode;
            this.name = name;
        }

        /// <summary>
        /// With no name given, the name is built from the code's enum text by NameFromCode.
        /// </summary>
        public Error(Severity severity, ErrorCode code)
        {
            this.severity = severity;
            this.faultErrorCode = code;
            this.displayErrorCode = code;
            this.name = Error.NameFromCode(code);
        }

        /// <summary>
        /// The name comes from the display code, not the fault code.
        /// </summary>
        public Error(Severity severity, ErrorCode faultCode, ErrorCode displayCode)
        {
            this.severity = severity;
            this.faultErrorCode = faultCode;
            this.displayErrorCode = displayCode;
            this.name = Error.NameFromCode(displayCode);
        }

        public Error(Severity severity, ErrorCode code, string name, RecoveryOption recoveryOptions)
        {
            this.severity = severity;
            this.faultErrorCode = code;
            this.displayErrorCode = code;
            this.name = name;
            this.recoveryOptions = recoveryOptions;
        }

        public Error(Severity severity, ErrorCode faultCode, ErrorCode displayCode, string name, RecoveryOption recoveryOptions)
        {
            this.severity = severity;
            this.faultErrorCode = faultCode;
            this.displayErrorCode = displayCode;
            this.name = name;
            this.recoveryOptions = recoveryOptions;
        }

        public Error(Severity severity, ErrorCode code, RecoveryOption recoveryOptions)
        {
            this.severity = severity;
            this.faultErrorCode = code;
            this.displayErrorCode = code;
            this.name = Error.NameFromCode(code);
            this.recoveryOptions = recoveryOptions;
        }

        public Error(Severity severity, ErrorCode faultCode, ErrorCode displayCode, RecoveryOption recoveryOptions)
        {
            this.severity = severity;
            this.faultErrorCode = faultCode;
            this.displayErrorCode = displayCode;
            this.name = Error.NameFromCode(displayCode);
            this.recoveryOptions = recoveryOptions;
        }

        #endregion

        #region Properties

        public ErrorCode Code
        {
            get { return this.faultErrorCode; }
        }

        public string ContinueText
        {
            get { return this.continueText; }
            set { this.continueText = value; }
        }

        public ErrorCode DisplayCode
        {
            get { return this.displayErrorCode; }
        }

        public ErrorEvents Events
        {
            get { return this.events; }
        }

        public Exception Exception
        {
            get { return this.exception; }
            set { this.exception = value; }
        }

        public ErrorCode FaultCode
        {
            get { return this.faultErrorCode; }
        }

        public bool IsSet
        {
            get { return this.isSet; }
        }

        public string Message
        {
            get { return this.message; }
            set { this.message = value; }
        }

        public string Name
        {
            get { return this.name; }
        }

        public ErrorRecoveryHandler RecoveryHandler
        {
            get { return this.recoveryHandler; }
            set { this.recoveryHandler = value; }
        }

        public RecoveryOption RecoveryOptions
        {
            get { return this.recoveryOptions; }
            set { this.recoveryOptions = value; }
        }

        public string RetryText
        {
            get { return this.retryText; }
            set { this.retryText = value; }
        }

        public Severity Severity
        {
            get { return this.severity; }
            set { this.severity = value; }
        }

        public object Source
        {
            get { return this.errorSource; }
            set { this.errorSource = value; }
        }

        public string StopText
        {
            get { return this.stopText; }
            set { this.stopText = value; }
        }

        public DateTime Time
        {
            get { return this.time; }
        }

        public TryErrorRecoveryHandler TryRecoveryHandler
        {
            get { return this.tryRecoveryHandler; }
            set { this.tryRecoveryHandler = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The try-handler runs before any state changes, so a veto leaves the error fully set.
        /// After a veto, isSet stays true, selectedRecoveryOption keeps its value, and only
        /// recoveryCanceledEvent is signaled.
        /// </summary>
        public void Clear(RecoveryOption recoveryOption)
        {
            if (this.tryRecoveryHandler != null)
            {
                bool clearAllowed = this.tryRecoveryHandler(this, recoveryOption);
                if (!clearAllowed)
                {
                    this.recoveryCanceledEvent.Set();
                    return;
                }
            }

            this.isSet = false;
            // Stored before recoveredEvent is signaled, so a thread woken in WaitForClear reads
            // this option rather than the None left by Set.
            this.selectedRecoveryOption = recoveryOption;
            ErrorManager.ClearError(this, recoveryOption);

            if (this.recoveryHandler != null)
            {
                this.recoveryHandler(this, recoveryOption);
            }

            // Signaled last, so a waiter resumes only after ErrorManager.ClearError and the
            // recovery handler have both run.
            this.recoveredEvent.Set();
        }

        public void FormatMessage(string format, params object[] args)
        {
            this.message = string.Format(format, args);
        }

        /// <summary>
        /// Does the same as Set, except that Time keeps the earlier timestamp.
        /// </summary>
        public void Reset()
        {
            this.isSet = true;             
            this.recoveredEvent.Reset();
            this.recoveryCanceledEvent.Reset();
            this.selectedRecoveryOption = RecoveryOption.None;
            ErrorManager.SetError(this);
        }

        /// <summary>
        /// Re-arms the error: both wait events go back to unsignaled, so a later WaitForClear
        /// blocks until the next Clear.
        /// </summary>
        public void Set()
        {
            this.time = DateTime.Now;
            this.isSet = true;
            this.recoveredEvent.Reset();
            this.recoveryCanceledEvent.Reset();
            this.selectedRecoveryOption = RecoveryOption.None;
            ErrorManager.SetError(this);
        }

        /// <summary>
        /// Returns the option passed to a successful Clear. When the wait ends through a veto, it
        /// returns the None stored by Set or Reset.
        /// </summary>
        public RecoveryOption WaitForClear()
        {
            var waitHandles = new System.Threading.WaitHandle[] { this.recoveredEvent, this.recoveryCanceledEvent };
            // A veto signaled before this call is discarded here, so only a veto that happens
            // during the wait ends it.
            this.recoveryCanceledEvent.Reset();

            // On a thread running a WinForms message loop, it polls every 100 ms and pumps
            // messages. This lets that thread's own UI, such as ErrorListControl's buttons that
            // call Clear, keep running while it waits.
            if (System.Windows.Forms.Application.MessageLoop)
            {
                while (System.Threading.WaitHandle.WaitAny(waitHandles, 100, false) == System.Threading.WaitHandle.WaitTimeout)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            else
            {
                // Without a message loop, it blocks with no timeout until one of the two events is
                // signaled.
                System.Threading.WaitHandle.WaitAny(waitHandles);
            }

            return this.selectedRecoveryOption;
        }

        /// <summary>
        /// Puts a space before each uppercase letter after the first character. For example, "AbCd"
        /// becomes "Ab Cd" and "ABC" becomes "A B C". A value with no enum name prints as digits,
        /// which pass through unchanged.
        /// </summary>
        private static string NameFromCode(ErrorCode code)
        {
            char[] codeChars = code.ToString().ToCharArray();
            StringBuilder sb = new StringBuilder();
            sb.Append(codeChars[0]);

            // Split at new uppercase characters,

            for (int i = 1; i < codeChars.Length; i++)
            {
                char c = codeChars[i];
                if (Char.IsUpper(c))
                {
                    sb.Append(' ');
                }

                sb.Append(c);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Closes the wait handles only on the Dispose() path; the finalizer path passes false and
        /// leaves them alone. The isDisposed flag makes any repeat call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposeManagedResources)
        {
            lock (this.syncObject)
            {
                if (!this.isDisposed)
                {
                    if (disposeManagedResources)
                    {
                        this.recoveredEvent.Close();
                        this.recoveryCanceledEvent.Close();
                    }

                    this.isDisposed = true;
                }
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Runs only when Dispose() was never called, because Dispose() suppresses finalization.
        /// </summary>
        ~Error()
        {
            this.Dispose(false);
        }
    }

    #endregion

    #region Class ErrorEventArgs

    /// <summary>
    /// Describes a error that has either been set or cleared.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        private Error error;
        /// <summary>
        /// True when the event reports the error being set, false when it reports it being cleared.
        /// </summary>
        private bool set;
        private RecoveryOption recoveryOption;

        /// <summary>
        /// Initializes a new instance of the ErrorEventArgs class.
        /// </summary>
        public ErrorEventArgs(Error error, bool set, RecoveryOption recoveryOption)
        {
            this.error = error;
            this.set = set;
            this.recoveryOption = recoveryOption;
        }

        public Error Error
        {
            get { return this.error; }
        }

        public RecoveryOption RecoveryOption
        {
            get { return this.recoveryOption; }
        }

        public bool IsSet
        {
            get { return this.set; }
        }
    }

    #endregion
}
