/*
 * Internal argument exception whose message is a resource format string with the offending
 * identifier inserted into it.
 */
using System;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.Exceptions
{
    internal class InvalidTypicalIdentifierException: ArgumentException
    {
        public InvalidTypicalIdentifierException(string typicalIdentifier):
            base(string.Format(Strings.InvalidTypicalIdentifier, typicalIdentifier))
        {
        }
    }
}
