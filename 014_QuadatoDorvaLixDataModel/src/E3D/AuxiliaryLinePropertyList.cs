/*
 * Property list for auxiliary lines built on Placement3DPropertyList, with no properties of its
 * own. Construction with or without a storable object goes to the base. Disposal calls the base
 * Dispose with the same flag even if the empty local step throws, and the attached-property
 * collection is the base one.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D
{
    public class AuxiliaryLinePropertyList : Placement3DPropertyList
    {
        public AuxiliaryLinePropertyList(StorableObject obj) : base(obj)
        {
        }

        public AuxiliaryLinePropertyList()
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
        /// Delegates without adding entries, so auxiliary lines attach exactly what
        /// Placement3DPropertyList attaches.
        /// </summary>
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
        {
            base.addAttachedProperties(array);
        }
    }
}
