using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during reading from a stream and stream does not support reading.
    /// </summary>
    /// <see cref="System.IO.Stream.CanRead"/>
    public class FileNotReadableException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form, because the exception
        /// resolver reflects on it.
        /// </summary>
        internal FileNotReadableException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
