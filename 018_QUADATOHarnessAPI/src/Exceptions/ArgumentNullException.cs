/*
 * API exception for a null argument, separate from System.ArgumentNullException and created only
 * inside this assembly.
 */
using System;

namespace QUADATO.Harness.API.Exceptions
{
    public class ArgumentNullException : HpdApiException
    {
        internal ArgumentNullException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
