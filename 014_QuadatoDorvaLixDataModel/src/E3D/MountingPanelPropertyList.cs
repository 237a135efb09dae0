/*
 * Mounting-panel property list that inherits all of its properties from Function3DPropertyList.
 * The obj constructor binds through the base, and Dispose calls the matching empty release step
 * and then the base Dispose inside finally. addAttachedProperties hands its array to the base
 * unchanged.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D
{
    public class MountingPanelPropertyList : Function3DPropertyList
    {
        public MountingPanelPropertyList(StorableObject obj) : base(obj)
        {
        }

        public MountingPanelPropertyList()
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
        /// Passing array through unchanged means a mounting panel attaches the same set as its
        /// Function3DPropertyList base.
        /// </summary>
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
        {
            base.addAttachedProperties(array);
        }
    }
}
