/*
 * Five read-write naming properties of a pin: four plain strings and a StringList of connection
 * point designations. An implementer must provide both a getter and a setter for each one.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Core.Interfaces
{
    public interface IPinDesignation
    {
        string Level {
            get;
            set;
        }

        string PlugDT {
            get;
            set;
        }

        string ContactCoilIndex {
            get;
            set;
        }

        string PinDesignation {
            get;
            set;
        }

        StringList ConnectionPointDesignations {
            get;
            set;
        }
    }
}
