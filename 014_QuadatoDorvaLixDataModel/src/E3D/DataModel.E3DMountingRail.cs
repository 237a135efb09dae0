/*
 * Holds the mounting rail's property list, which adds no property on top of its bar base list;
 * attached properties come solely from the base, and disposal calls a flag-specific release hook
 * and then the base cleanup.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D
{
    /// <summary>
    /// Container for properties of a mounting rail. It extends the base class <see cref="T:Quadato.DorvaLix.DataModel.E3D.BarBasePropertyList" />.
    /// </summary>
    public class MountingRailPropertyList : BarBasePropertyList
    {
        public MountingRailPropertyList(StorableObject obj) : base(obj)
        {
        }

        public MountingRailPropertyList()
        {
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        /// <summary>
        /// Leaves the set exactly as the base fills it; nothing is added for mounting rails.
        /// </summary>
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
        {
            base.addAttachedProperties(array);
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // When disposing is false only the unmanaged hook runs, and finally still hands
                // false to the base even if that hook throws.
                try
                {
                    this.ReleaseUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
