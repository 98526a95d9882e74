/*
 * Turns an exception, or any other object, into text and logs it at error level. While the static
 * EnableErrorDialogs switch is on, it also builds an Error whose message starts with the caller's
 * headline, sets Continue as its only recovery option, and calls Set on it. The switch is static,
 * so one assignment changes the behaviour of every later call.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Ellalin.Metrology.Common.Logging;

namespace Ellalin.Metrology.ErrorHandling {
public sealed class ExceptionDebug {
	static readonly ILog log = LogManager.GetLogger(typeof(ExceptionDebug));

	private static bool enableErrorDialogs = true;

	private ExceptionDebug() {
	}

	public static string FormatDescription(Exception ex) {
		StringBuilder sb = new StringBuilder();
		if(null != ex) {
			sb.AppendFormat("\nException: {0}\n", ex.GetType());
			sb.AppendFormat("{0}\n", ex.Message);
			sb.Append("\nStack Trace:\n");
			sb.AppendFormat("{0}\n", ex.StackTrace);

			// Walks the InnerException chain from the outermost cause inward, adding a type,
			// message and stack-trace block per level until InnerException is null.
			for(Exception inner = ex.InnerException; inner != null; inner = inner.InnerException) {
				sb.AppendFormat("\nInner Exception: {0}\n", inner.GetType());
				sb.AppendFormat("{0}\n", inner.Message);
				sb.Append("\nStack Trace:\n");
				sb.AppendFormat("{0}\n", inner.StackTrace);
			}
		}
		// A null exception yields an empty string.
		return sb.ToString();
	}

	public static string FormatDescription(Object ex) {
		StringBuilder sb = new StringBuilder();
		if(null != ex) {
			sb.AppendFormat("\nException: {0}\n", ex.GetType());
			sb.AppendFormat("{0}\n", ex.ToString());
		}
		return sb.ToString();
	}

	public static void ShowMessage(string headline, Exception ex) {
		string text = headline + "\n" + FormatDescription(ex);

		if(log.IsErrorEnabled) {
			log.Error(text);
		}

		if(EnableErrorDialogs) {
			Error error = ExceptionMap.CreateError(ex);
			// The headline goes first, then a blank line, then the mapped message.
			error.Message = headline + "\n\n" + error.Message;
			error.RecoveryOptions = RecoveryOption.Continue;
			error.Set();
		}
	}

	public static void ShowMessage(string headline, object ex) {
		// Real exceptions are sent to the Exception overload, so they get stack traces and an
		// Error from ExceptionMap; only other objects continue past here.
		Exception e = ex as Exception;
		if(e != null) {
			ShowMessage(headline, e);
			return;
		}

		string text = headline + "\n" + FormatDescription(ex);

		if(log.IsErrorEnabled) {
			log.Error(text);
		}

		if(EnableErrorDialogs) {
			// The RecoveryOption.None passed here is replaced by Continue two lines below.
			Error error = new Error(Severity.Fatal, ErrorCode.Exception, RecoveryOption.None);
			error.Message = headline + "\n\n" + error.Message;
			error.RecoveryOptions = RecoveryOption.Continue;
			error.Set();
		}

	}

	public static void LogAndShowMessage(string headline, Exception ex, ILog log1) {
		string text = headline + "\n" + FormatDescription(ex);
		// Logs to the caller's logger instead of the class logger, and skips logging when it is
		// null; the Error step still runs.
		if((null != log1) && log1.IsErrorEnabled) {
			log1.Error(text);
		}

		if(EnableErrorDialogs) {
			Error error = ExceptionMap.CreateError(ex);
			error.Message = headline + "\n\n" + error.Message;
			error.RecoveryOptions = RecoveryOption.Continue;
			error.Set();
		}
	}

	public static bool EnableErrorDialogs {
		get {
			return enableErrorDialogs;
		}
		set {
			enableErrorDialogs = value;
		}
	}
}
}
