using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during reloading the document, but one or more occurrences are not in the document now.
    /// </summary>
    public class OccurrenceMissingInDocumentException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form, because the exception
        /// resolver relies on it.
        /// </summary>
        internal OccurrenceMissingInDocumentException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
