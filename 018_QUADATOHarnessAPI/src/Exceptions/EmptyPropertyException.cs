using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during setting property value when property value is empty.
    /// </summary>
    public class EmptyPropertyException : HpdApiException
    {
        /// <summary>
        /// Internal constructor. Keep the (message, innerException) form, because the exception
        /// resolver relies on it to recreate the type.
        /// </summary>
        internal EmptyPropertyException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
