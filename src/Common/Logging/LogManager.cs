using System;
using System.Diagnostics;

namespace Ellalin.Metrology.Common.Logging
{
    /// <summary>
    /// Hands out loggers that write through System.Diagnostics.Trace, so a host's trace listeners
    /// receive each line.
    /// </summary>
    public static class LogManager
    {
        public static ILog GetLogger(Type type)
        {
            return new TraceLog(type);
        }

        private sealed class TraceLog : ILog
        {
            private readonly Type type;

            public TraceLog(Type type)
            {
                this.type = type;
            }

            public bool IsErrorEnabled
            {
                get { return true; }
            }

            public void Error(object message)
            {
                // One line a message: the level, the logger's type name and the message.
                Trace.WriteLine(string.Format("ERROR {0} - {1}", this.type.Name, message));
            }
        }
    }
}
