using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during set property value out of allowed bounds.
    /// </summary>
    public class OutOfBoundsException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form for the exception
        /// resolver.
        /// </summary>
        internal OutOfBoundsException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
