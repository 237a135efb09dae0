using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during creating or opening project, but there is already old project opened.
    /// </summary>
    public class ProjectAlreadyOpenedException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form for the exception
        /// resolver.
        /// </summary>
        internal ProjectAlreadyOpenedException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
