/*
 * Attaches a property list to a StorableObject without adding any property of its own. It hands
 * the attached-property set to the base unchanged. Its Dispose picks the managed or the unmanaged
 * release step by the flag, then calls the base Dispose with the same flag inside a finally.
 */
namespace Quadato.DorvaLix.DataModel.E3D
{
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class PlaceHolder3DPropertyList : StorableObjectPropertyList
    {
        public PlaceHolder3DPropertyList(StorableObject obj) : base(obj)
        {
        }

        public PlaceHolder3DPropertyList()
        {
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
        {
            // Passes the set straight through, so this list reports exactly the attached
            // properties its base adds and nothing more.
            base.addAttachedProperties(array);
        }

        /// <summary>
        /// A throw from the release step still lets the finally run base.Dispose with the same
        /// flag. MarshalAs U1 marshals the bool as a single byte.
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
