using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during unexpected behavior of API or HpD.
    /// </summary>
    public class InternalErrorException : HpdApiException
    {
        /// <summary>
        /// Creating this exception marks the whole API as failed, even if the exception is never
        /// thrown.
        /// </summary>
        internal InternalErrorException(string message, Exception innerException) : base(message, innerException)
        {
            HpdApi.GetInstance().Fail(innerException);
        }

        /// <summary>
        /// Uses an empty message instead of null. It also fails the API with the wrapped cause.
        /// </summary>
        internal InternalErrorException(Exception innerException) : base("", innerException)
        {
            HpdApi.GetInstance().Fail(innerException);
        }

        /// <summary>
        /// An internal fault the API itself detected: fails the API with no cause.
        /// </summary>
        internal InternalErrorException(string message) : base(message, null)
        {
            HpdApi.GetInstance().Fail(null);
        }

        /// <summary>
        /// Fails the API with no cause.
        /// </summary>
        internal InternalErrorException() : base(null, null)
        {
            HpdApi.GetInstance().Fail(null);
        }
    }
}
