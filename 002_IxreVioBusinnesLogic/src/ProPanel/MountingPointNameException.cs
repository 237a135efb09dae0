/*
 * Exception type that only forwards a caller-supplied message about mounting point names.
 */
using System;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class MountingPointNameException : Exception
    {
        public MountingPointNameException(string msg)
            : base(msg)
        { }
    }
}
