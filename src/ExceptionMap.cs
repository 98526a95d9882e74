/*
 * Turns an exception into an Error by checking its runtime type and then each base type, stopping
 * before object. At each level it takes the first match from three sources in order: a registered
 * prototype keyed by full type name, an ErrorAttribute on that exact type, or an ErrorCode member
 * named like the type. If no level matches, the result is a Fatal error with ErrorCode.Exception.
 */
using System;
using System.Collections.Generic;

namespace Ellalin.Metrology.ErrorHandling
{
    public static class ExceptionMap
    {
        /// <summary>
        /// Keyed by full type name, so AddPrototype throws through Dictionary.Add when a name is
        /// added twice. Only a prototype's severity, code and name are used; each call builds a
        /// fresh Error.
        /// </summary>
        private static Dictionary<string, Error> map = new Dictionary<string, Error>();

        public static void AddPrototype(Type exceptionType, Error errorPrototype)
        {
            map.Add(exceptionType.FullName, errorPrototype);
        }

        public static void AddPrototype(string exceptionTypeName, Error errorPrototype)
        {
            map.Add(exceptionTypeName, errorPrototype);
        }

        public static Error CreateError(Exception exception)
        {
            Type exceptionType = exception.GetType();
            while (exceptionType != typeof (object))
            {
                string fullName = exceptionType.FullName;
                if (map.ContainsKey(fullName))
                {
                    Error prototype = map[fullName];
                    Error error = new Error(prototype.Severity, prototype.Code, prototype.Name);
                    error.Message = exception.Message;
                    error.Source = exception.Source;
                    error.Exception = exception;
                    return error;
                }
                object[] attributes = exceptionType.GetCustomAttributes(typeof (ErrorAttribute), false);
                if (attributes.Length > 0)
                {
                    ErrorAttribute attribute = attributes[0] as ErrorAttribute;
                    Error error = new Error(attribute.Severity, attribute.Code, attribute.Name);
                    error.Message = exception.Message;
                    error.Source = exception.Source;
                    error.Exception = exception;
                    return error;
                }
                string name = exceptionType.Name;
                try
                {
                    // Uses the short Name, not FullName, so an exception class in any namespace
                    // whose name matches an ErrorCode member maps to that member. When there is no
                    // match, Enum.Parse throws ArgumentException, and the search moves on to the
                    // base type.
                    ErrorCode code = (ErrorCode) Enum.Parse(typeof (ErrorCode), name);
                    Error error = new Error(Severity.Error, code);
                    error.Message = exception.Message;
                    error.Source = exception.Source;
                    error.Exception = exception;
                    return error;
                }
                catch (ArgumentException)
                {
                    // do nothing, we still want to try to match with the base class name
                }

                exceptionType = exceptionType.BaseType;
            }
            // Reached when no level matched. Unlike the other paths, this one leaves Source unset.
            Error fatalError = new Error(Severity.Fatal, ErrorCode.Exception);
            fatalError.Message = exception.Message;
            fatalError.Exception = exception;
            return fatalError;
        }

        /// <summary>
        /// clear out all error mappings
        /// </summary>
        public static void Clear()
        {
            map.Clear();
        }
    }
}
