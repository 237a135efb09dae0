/*
 * Signals an invalid argument. It derives from HpdApiException, not System.ArgumentException, so
 * handlers for the system type do not catch it.
 */
using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Used template: https://msdn.microsoft.com/en-us/library/system.argumentexception(v=vs.110).aspx
    /// </summary>
    public class ArgumentException : HpdApiException
    {        
        internal ArgumentException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
