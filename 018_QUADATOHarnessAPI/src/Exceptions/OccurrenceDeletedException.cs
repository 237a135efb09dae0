using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during accessing the <see cref="BaseOccurrence.Name"/> property, but the occurrence no longer has a name,
    /// because it was deleted.
    /// </summary>
    public class OccurrenceDeletedException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. The two-argument shape lets the exception resolver rebuild the
        /// exception with the original message and cause.
        /// </summary>
        internal OccurrenceDeletedException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
