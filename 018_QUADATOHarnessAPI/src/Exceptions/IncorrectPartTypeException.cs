using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during incorrect part type in <see cref="WireOccurrence"/> constructing.
    /// </summary>
    public class IncorrectPartTypeException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form, because the exception
        /// resolver relies on it.
        /// </summary>
        internal IncorrectPartTypeException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
