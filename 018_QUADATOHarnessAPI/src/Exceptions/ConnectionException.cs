using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during connection to database, license, or library, maybe in case that are required something that are already used.
    /// </summary>
    public class ConnectionException : HpdApiException
    {
        /// <summary>
        /// The exception resolver creates this for any library provider failure that the checks
        /// before it did not classify more specifically.
        /// </summary>
        internal ConnectionException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
