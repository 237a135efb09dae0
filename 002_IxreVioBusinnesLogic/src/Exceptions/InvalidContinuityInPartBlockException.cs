/*
 * Argument exception with a caller-supplied message, constructible only inside this assembly.
 */
using System;

namespace IxreVio.BusinnesLogic.Exceptions
{
    public class InvalidContinuityInPartBlockException : ArgumentException
    {
        internal InvalidContinuityInPartBlockException(string message) : base(message){}
    }
}
