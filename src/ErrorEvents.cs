/*
 * Groups the events that a subscriber attaches to for one filter. ErrorManager keeps one instance
 * per filter key and calls RaiseSet or RaiseCleared, which fire the specific event first and
 * SetOrCleared second with the same arguments.
 */
using System;

namespace Ellalin.Metrology.ErrorHandling
{
    public class ErrorEvents
    {
        public event EventHandler<ErrorEventArgs> Set;
        public event EventHandler<ErrorEventArgs> Cleared;
        public event EventHandler<ErrorEventArgs> SetOrCleared;

        internal void RaiseSet(Error error)
        {
            ErrorEventArgs errorEventArgs = new ErrorEventArgs(error, true, RecoveryOption.None);
            Set?.Invoke(this, errorEventArgs);
            SetOrCleared?.Invoke(this, errorEventArgs);
        }

        internal void RaiseCleared(Error error, RecoveryOption recoveryOption)
        {
            ErrorEventArgs errorEventArgs = new ErrorEventArgs(error, false, recoveryOption);
            Cleared?.Invoke(this, errorEventArgs);
            SetOrCleared?.Invoke(this, errorEventArgs);
        }
    }
}
