/*
 * Common base type of the API's exceptions, created only inside this assembly; message and inner
 * exception are optional.
 */
using System;

namespace QUADATO.Harness.API.Exceptions
{
    public class HpdApiException : Exception
    {
        internal HpdApiException(string message = null,
            Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
