/*
 * Exception whose message is always the MountingRailsNotFound resource string, with no arguments
 * taken.
 */
using System;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class MountingRailsNotFoundException : Exception
    {
        public MountingRailsNotFoundException():
            base(Strings.MountingRailsNotFound)
        {
            
        }
    }
}
