using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during calling the <see cref="Part.CreateUserDefinedProperty(string, ApiValueType)">CreateUserDefinedProperty</see> method, when tried property name already exists for property
    /// type.
    /// </summary>
    public class DuplicateUserDefinedPropertyException : HpdApiException
    {
        /// <summary>
        /// A constant, so it can serve as the optional parameter default, which must be a
        /// compile-time value.
        /// </summary>
        private const string _message = "Property with this name and type already exists.";

        /// <summary>
        /// The resolver passes the original message here, so a rewrapped instance keeps the same
        /// text.
        /// </summary>
        internal DuplicateUserDefinedPropertyException(string message = _message, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
