/*
 * Argument exception carrying a caller-supplied message, constructible from any assembly.
 */
using System;

namespace IxreVio.BusinnesLogic.Exceptions
{
    public class InvalidPartNumberCellException : ArgumentException
    {
        public InvalidPartNumberCellException(string message) : base(message) { }
    }
}
