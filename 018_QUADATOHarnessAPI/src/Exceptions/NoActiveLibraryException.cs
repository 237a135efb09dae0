using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during setting library to occurrence, but there is no active library.
    /// </summary>
    public class NoActiveLibraryException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form, because the exception
        /// resolver uses it.
        /// </summary>
        internal NoActiveLibraryException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
