using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during connecting to the library that doesn't have valid version.
    /// </summary>
    public class LibraryVersionException : HpdApiException
    {
        /// <summary>
        /// The resolver maps both the wrong-version and greater-version library provider exceptions
        /// onto this type.
        /// </summary>
        internal LibraryVersionException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
