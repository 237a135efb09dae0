/*
 * Property list for locked mounting areas, a RectanglePropertyList subtype that declares no
 * properties of its own. Both constructors delegate to the base. Dispose pairs the flag with
 * ReleaseManaged or ReleaseUnmanaged and reaches the base Dispose through finally, and the
 * attached-property override only forwards.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Graphics
{
    public class LockedMountingAreaPropertyList : RectanglePropertyList
    {
        public LockedMountingAreaPropertyList(StorableObject obj) : base(obj)
        {
        }

        public LockedMountingAreaPropertyList()
        {
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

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

        /// <summary>
        /// The array arrives from the caller and leaves with only what RectanglePropertyList adds
        /// to it.
        /// </summary>
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
        {
            base.addAttachedProperties(array);
        }
    }
}
