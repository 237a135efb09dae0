/*
 * Exception type that only forwards a caller-supplied message about parsed names.
 */
using System;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class MountingPointNameParsedException : Exception
    {
        public MountingPointNameParsedException(string msg)
            :base(msg)
        { }
    }
}
