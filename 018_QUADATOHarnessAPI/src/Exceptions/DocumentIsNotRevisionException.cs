using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during getting revision number of the document that should be revision.
    /// </summary>
    public class DocumentIsNotRevisionException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. The (message, innerException) form is required by the exception
        /// resolver, which rebuilds API exceptions through it.
        /// </summary>
        internal DocumentIsNotRevisionException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
