using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during setting new library file name and the file name is not valid. Not valid means
    /// that there are any of invalid signs or invalid name.
    /// </summary>
    public class InvalidFileNameException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. The exception resolver needs the (message, innerException) form to
        /// recreate this type.
        /// </summary>
        internal InvalidFileNameException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
