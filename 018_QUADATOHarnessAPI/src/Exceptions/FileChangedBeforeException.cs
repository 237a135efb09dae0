using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during calling the <see cref="ProjectElement.AcceptChanges">AcceptChanges</see> method when any change has been made to the project element since last AcceptChanges/RejectChanges call.
    /// </summary>
    public class FileChangedBeforeException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. The two-argument form is the one the exception resolver looks for
        /// when it rebuilds API exceptions.
        /// </summary>
        internal FileChangedBeforeException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
