/*
 * Pairs the two pins a wire joins, end 1 and end 2; either may be null, and HasFlatPinsOnly counts
 * a null pin as flat.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.DataStructures
{
    public class Connection
    {
        public IPinBase Pin1 { get; }

        public IPinBase Pin2 { get; }

        public Connection(IPinBase pin1, IPinBase pin2)
        {
            Pin1 = pin1;
            Pin2 = pin2;
        }

        internal bool HasFlatPinsOnly()
        {
            return (Pin1 == null || Pin1.IsFlat) && (Pin2 == null || Pin2.IsFlat);
        }
    }
}
