using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during typical sample operation, but any problem came.
    /// </summary>
    public class OperationFailedException : HpdApiException
    {
        /// <summary>
        /// The resolver's general target for IO, database, null-reference and several project
        /// failures. It carries the original message.
        /// </summary>
        internal OperationFailedException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
