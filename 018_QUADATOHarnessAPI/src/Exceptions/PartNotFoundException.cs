using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during relocation a from or a to anchor of the occurrence. Part could be no longer
    /// in the database.
    /// </summary>
    public class PartNotFoundException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. The exception resolver needs the (message, innerException) form to
        /// recreate it.
        /// </summary>
        internal PartNotFoundException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
