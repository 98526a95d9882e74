using System;
using System.Collections.Generic;

namespace Ellalin.Metrology.ErrorHandling
{
    /// <summary>
    /// Turns exceptions into Error instances, matching by registered prototype, ErrorAttribute or
    /// ErrorCode name, from the thrown type up through its base types.
    /// </summary>
    public static class ExceptionMap
    {
        private static Dictionary<string, Error> map = new Dictionary<string, Error>();

        public static void AddPrototype(Type exceptionType, Error errorPrototype)
        {
            // Dictionary.Add throws on a duplicate key, so each type name can be registered only
            // once until Clear is called.
            map.Add(exceptionType.FullName, errorPrototype);
        }

        public static void AddPrototype(string exceptionTypeName, Error errorPrototype)
        {
            map.Add(exceptionTypeName, errorPrototype);
        }

        /// <summary>
        /// The first match wins per type level: a registered prototype beats an ErrorAttribute,
        /// which beats an ErrorCode whose name equals the type's short name.
        /// </summary>
        public static Error CreateError(Exception exception)
        {
            Type exceptionType = exception.GetType();
            while (exceptionType != typeof (object))
            {
                string fullName = exceptionType.FullName;
                if (map.ContainsKey(fullName))
                {
                    Error error = map[fullName];
                    // A new Error is built each time so the shared prototype never carries one
                    // exception's message, source or exception.
                    Error errorDynamic = new Error(error.Severity, error.Code, error.Name);
                    errorDynamic.Message = exception.Message;
                    errorDynamic.Source = exception.Source;
                    errorDynamic.Exception = exception;
                    return errorDynamic;
                }
                // Inherited is false on ErrorAttribute, so only the current type is checked here;
                // base types are reached by the loop.
                object[] objArray = exceptionType.GetCustomAttributes(typeof (ErrorAttribute), false);
                if (objArray.Length > 0)
                {
                    ErrorAttribute attribute = objArray[0] as ErrorAttribute;
                    Error errorDynamic = new Error(attribute.Severity, attribute.Code, attribute.Name);
                    errorDynamic.Message = exception.Message;
                    errorDynamic.Source = exception.Source;
                    errorDynamic.Exception = exception;
                    return errorDynamic;
                }
                string name = exceptionType.Name;
                try
                {
                    // Enum.Parse also accepts numeric strings, but a type name cannot start with a
                    // digit, so only named members match.
                    ErrorCode code = (ErrorCode) Enum.Parse(typeof (ErrorCode), name);
                    Error errorDynamic = new Error(Severity.Error, code);
                    errorDynamic.Message = exception.Message;
                    errorDynamic.Source = exception.Source;
                    errorDynamic.Exception = exception;
                    return errorDynamic;
                }
                catch (ArgumentException)
                {
                    // do nothing, we still want to try to match with the base class name
                }

                // An exception type always derives from object, so the loop ends at the latest
                // when it reaches object.
                exceptionType = exceptionType.BaseType;
            }
            // Nothing matched anywhere in the hierarchy, so the error is treated as fatal; Source
            // is left unset on this path.
            Error errorDynamic1 = new Error(Severity.Fatal, ErrorCode.Exception);
            errorDynamic1.Message = exception.Message;
            errorDynamic1.Exception = exception;
            return errorDynamic1;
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
