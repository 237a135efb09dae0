/*
 * Spline property list that extends PolyLinePropertyList without new properties. Both constructors
 * reach the base chain, and Dispose disposes the polyline base with the same flag from a finally
 * block. The attached-property override passes straight through.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Graphics
{
    public class SplinePropertyList : PolyLinePropertyList
    {
        public SplinePropertyList(StorableObject obj) : base(obj)
        {
        }

        public SplinePropertyList()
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
        /// This call goes to PolyLinePropertyList, whose override in turn calls
        /// GraphicalPlacementPropertyList's, so the array passes through both.
        /// </summary>
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
        {
            base.addAttachedProperties(array);
        }
    }
}
