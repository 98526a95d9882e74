/*
 * Declares combinable recovery flags and two callback shapes that take an Error and its offered
 * options; the second returns a Boolean.
 */
#region Using directives

using System;

#endregion

namespace Ellalin.Metrology.ErrorHandling {

	[Flags]
	public enum RecoveryOption {
		None = 0x0,
		Continue = 0x1,
		Stop = 0x2,
		Retry = 0x4,
	}

	public delegate void ErrorRecoveryHandler(Error error, RecoveryOption recoveryOption);
	public delegate Boolean TryErrorRecoveryHandler(Error error, RecoveryOption recoveryOption);

}
