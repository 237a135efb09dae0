/*
 * Argument exception with a caller-supplied message whose constructor is internal to this
 * assembly.
 */
using System;

namespace IxreVio.BusinnesLogic.Exceptions
{
    public class InvalidPartNumberPositionException : ArgumentException
    {
        internal InvalidPartNumberPositionException(string message) : base(message) {}
    }
}
