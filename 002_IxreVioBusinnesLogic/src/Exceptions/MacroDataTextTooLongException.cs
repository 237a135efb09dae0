/*
 * Public argument exception that passes its caller-supplied message straight to the base.
 */
using System;

namespace IxreVio.BusinnesLogic.Exceptions
{
    public class MacroDataTextTooLongException : ArgumentException
    {
        public MacroDataTextTooLongException(string message) : base(message){}
    }

}
