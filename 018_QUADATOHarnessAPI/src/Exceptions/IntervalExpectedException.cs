using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during setting xml tag in <see cref="Bundle"/>. When bundle is divided to more parts, we need the interval where to set that xml tag.
    /// </summary>
    public class IntervalExpectedException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) shape that the exception
        /// resolver reflects on.
        /// </summary>
        internal IntervalExpectedException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
