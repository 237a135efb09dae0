/*
 * Polyline property list over GraphicalPlacementPropertyList with no setters of its own;
 * SplinePropertyList derives from it. Constructors forward to the base, and Dispose runs the
 * flag's empty release step before the base Dispose in finally. addAttachedProperties defers
 * entirely to the base.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Graphics
{
    public class PolyLinePropertyList : GraphicalPlacementPropertyList
    {
        public PolyLinePropertyList(StorableObject obj) : base(obj)
        {
        }

        public PolyLinePropertyList()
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
        /// SplinePropertyList's override calls this one, so anything added here also reaches
        /// splines. As written, it only forwards to GraphicalPlacementPropertyList.
        /// </summary>
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
        {
            base.addAttachedProperties(array);
        }
    }
}
