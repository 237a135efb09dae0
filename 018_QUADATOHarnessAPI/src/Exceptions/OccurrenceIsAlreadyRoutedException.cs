using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during routing an occurrence as direct, but this occurrence is already routed as direct.
    /// </summary>
    public class OccurrenceIsAlreadyRoutedException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form for the exception
        /// resolver.
        /// </summary>
        internal OccurrenceIsAlreadyRoutedException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
