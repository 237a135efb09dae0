using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Quadato.MiveVio.EMultiuserMonitor;

namespace Quadato.MiveVio.MultiuserMonitorService
{
    /// <summary>
    /// Compares client callbacks by reference: under Mono a callback proxy's own Equals is false
    /// even for itself, so dictionaries keyed by the callback would find nothing.
    /// </summary>
    internal sealed class CallbackComparer : IEqualityComparer<IWCFMultiUserMonitorCallback>
    {
        public static readonly CallbackComparer Instance = new CallbackComparer();

        public bool Equals(IWCFMultiUserMonitorCallback x, IWCFMultiUserMonitorCallback y)
        {
            return ReferenceEquals(x, y);
        }

        public int GetHashCode(IWCFMultiUserMonitorCallback cb)
        {
            return RuntimeHelpers.GetHashCode(cb);
        }
    }
}
