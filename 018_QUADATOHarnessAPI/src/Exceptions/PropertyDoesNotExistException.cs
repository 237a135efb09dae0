using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during set property. Property type is incorrect.
    /// <see cref="ProjectElement.SetProperty"/>
    /// </summary>
    public class PropertyDoesNotExistException : HpdApiException
    {
        /// <summary>
        /// A constant, so it can be the optional parameter default.
        /// </summary>
        private const string DefaultMessage = "Property does not exist for this occurrence.";

        /// <summary>
        /// A rewrapped instance keeps whatever message it was given, not this default.
        /// </summary>
        internal PropertyDoesNotExistException(string message = DefaultMessage,
            Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
