using System;
using System.Threading;
using Ellalin.Metrology.ErrorHandling;

namespace Example
{
    /// <summary>
    /// A host program's part: it sets an instrument error, waits for the operator's choice, then
    /// reports a caught exception. ErrorManager opens the error dialog by itself.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            Error error = new Error(Severity.Critical, ErrorCode.EmergencyStop,
                RecoveryOption.Continue | RecoveryOption.Retry | RecoveryOption.Stop);
            error.Message = "The emergency stop was pressed.";
            error.Set();
            Console.WriteLine(error.WaitForClear());

            try
            {
                throw new InvalidOperationException("The stage is not homed.");
            }
            catch (Exception ex)
            {
                ExceptionDebug.ShowMessage("Could not move the stage.", ex);
            }

            while (ErrorManager.Count > 0)
            {
                Thread.Sleep(100);
            }
        }
    }
}
