/*
 * Derives from plain Exception rather than ArgumentException, so argument-error handlers do not
 * catch it.
 */
using System;

namespace IxreVio.BusinnesLogic.Exceptions
{
    public class UnableToFindEmptyColumnException : Exception
    {
        public UnableToFindEmptyColumnException(string message) : base(message) { }
    }
}
