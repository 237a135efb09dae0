using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during connecting to the library that doesn't exist. Some of the <see cref="LibraryManager"/> methods throws
    /// this exception.
    /// </summary>
    public class LibraryNotFoundException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form for the exception
        /// resolver.
        /// </summary>
        internal LibraryNotFoundException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
