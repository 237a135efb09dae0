using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during getting the Length property is called for a closed stream.
    /// </summary>
    /// <see cref="System.IO.Stream.Length"/>
    public class FileClosedException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form, because the exception
        /// resolver uses it through reflection.
        /// </summary>
        internal FileClosedException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
