using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during creating HpD.API instance, but your licences does not allow to use APIs.
    /// </summary>
    public class SecurityException : HpdApiException
    {
        /// <summary>
        /// The resolver maps the library's security exception onto this type and keeps the original
        /// message.
        /// </summary>
        internal SecurityException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
