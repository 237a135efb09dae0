using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during call the <see cref="Anchor.IsInReverseOrientation"/> method, when anchor is
    /// not written in path of the assignment occurrence.
    /// </summary>
    public class NotSamePartOfPathException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form for rewrapping by the
        /// exception resolver.
        /// </summary>
        internal NotSamePartOfPathException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
