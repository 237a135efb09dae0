using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Interface for internal counter objects.
    /// </summary>
    public interface IRefCounter
    {
        /// <summary>
        /// Counts holders; RefAdd and RefRemove must come in matching pairs.
        /// </summary>
        int RefCount
        {
            get;
        }
        void RefAdd();
        void RefRemove();
    }
}
