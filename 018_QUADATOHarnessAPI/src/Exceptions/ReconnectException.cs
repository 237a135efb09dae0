/*
 * API exception with optional message and inner exception, created only inside this assembly.
 */
using System;

namespace QUADATO.Harness.API.Exceptions
{
    public class ReconnectException : HpdApiException
    {
        internal ReconnectException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
