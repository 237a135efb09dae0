using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during calling the <see cref="BaseDocument.Revise(IDocumentInfo)">Revise</see> method against a
    /// document that is already revised (has unique Id).
    /// </summary>
    public class CanNotReviseRevisionedDocumentException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) signature so the exception
        /// resolver can recreate this type via reflection.
        /// </summary>
        internal CanNotReviseRevisionedDocumentException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
