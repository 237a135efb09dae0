/*
 * Holds the cabinet's property list, which declares no property of its own and reports exactly the
 * attached properties of its base list; disposal runs a release hook picked by the disposing flag
 * before the base cleanup.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D
{
    /// <summary>
    /// Container for properties of a cabinet. It extends the base class <see cref="T:Quadato.DorvaLix.DataModel.E3D.Function3DPropertyList" />.
    /// </summary>
    public class CabinetPropertyList : Function3DPropertyList
    {
        public CabinetPropertyList(StorableObject obj) : base(obj)
        {
        }

        public CabinetPropertyList()
        {
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        /// <summary>
        /// Only forwards the set to the base, so cabinet and base list attach the same properties.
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
                // The try/finally makes base disposal run with the same flag even if the release
                // hook throws.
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
    }
}
