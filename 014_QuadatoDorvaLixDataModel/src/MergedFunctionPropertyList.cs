/*
 * Attaches a property list to a StorableObject that defines no property ids of its own. Collecting
 * attached properties goes straight to the base. Disposal pairs a local release step with the base
 * Dispose in try/finally, choosing the pair by the disposing flag.
 */
namespace Quadato.DorvaLix.DataModel
{
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class MergedFunctionPropertyList : StorableObjectPropertyList
    {
        public MergedFunctionPropertyList(StorableObject obj) : base(obj)
        {
        }

        public MergedFunctionPropertyList()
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
            // Hands the set to the base unchanged, so the attached properties are exactly those
            // the base adds.
            base.addAttachedProperties(array);
        }

        /// <summary>
        /// The finally keeps base.Dispose running with the same flag even if the local release step
        /// throws. The bool parameter is marshalled as one byte.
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
