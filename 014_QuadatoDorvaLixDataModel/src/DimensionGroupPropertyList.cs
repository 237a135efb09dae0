/*
 * Property list for dimension groups that adds nothing new to GroupPropertyList. Its two
 * constructors pass straight through, and Dispose runs an empty local step for the flag and then
 * the base Dispose in a finally block. addAttachedProperties only delegates.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    public class DimensionGroupPropertyList : GroupPropertyList
    {
        public DimensionGroupPropertyList(StorableObject obj) : base(obj)
        {
        }

        public DimensionGroupPropertyList()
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
        /// private protected allows overriding only from derived classes in this assembly. The
        /// array goes to the base untouched, so the resulting set is exactly GroupPropertyList's.
        /// </summary>
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
        {
            base.addAttachedProperties(array);
        }
    }
}
