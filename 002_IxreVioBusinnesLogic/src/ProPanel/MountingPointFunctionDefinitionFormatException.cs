/*
 * Exception type that only forwards a caller-supplied message for function-definition format
 * errors.
 */
using System;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class MountingPointFunctionDefinitionFormatException : Exception
    {
        public MountingPointFunctionDefinitionFormatException(string msg)
            : base(msg)
        { }
    }
}
