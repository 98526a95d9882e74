/*
 * Marks an exception class with the severity, code and name that ExceptionMap.CreateError copies
 * into a new Error when no prototype is registered for that class's full name. The values are set
 * once, in the constructor.
 */
using System;

namespace Ellalin.Metrology.ErrorHandling
{
    /// <summary>
    /// Inherited is false, so only the class that carries the attribute matches. CreateError walks
    /// the base types itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]    
    public sealed class ErrorAttribute : Attribute
    {
        private Severity severity;
        private ErrorCode code;
        private string name;

        public ErrorAttribute(Severity severity, ErrorCode code, string name)
        {
            this.severity = severity;
            this.code = code;
            this.name = name;
        }

        public Severity Severity
        {
            get
            {
                return this.severity;
            }
        }

        public ErrorCode Code
        {
            get
            {
                return this.code;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }
    }
}
