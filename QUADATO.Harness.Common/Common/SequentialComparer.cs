using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Common
{
    /// <summary>
    /// Compares by a list of comparers in turn: the first one that tells the two apart decides;
    /// the next is asked only when the earlier ones tie.
    /// </summary>
    public class SequentialComparer<T> : IComparer<T>
    {
        private readonly List<IComparer<T>> _comparers;

        public SequentialComparer(IEnumerable<IComparer<T>> enumerable)
        {
            _comparers = enumerable?.ToList() ?? new List<IComparer<T>>();
        }

        public int Compare(T x, T y)
        {
            foreach (IComparer<T> comparer in _comparers)
            {
                int result = comparer.Compare(x, y);
                if (result != 0)
                {
                    return result;
                }
            }
            return 0;
        }
    }
}
