/*
 * Extends ConnectionPropertyList with one hidden, obsolete entry, CONNECTION3D_BUNDLE_WIRE_INDEX.
 * It is reachable as a write-only property or as an indexed set_ method, and both pass it to the
 * base setProp. Dispose runs the empty local release step for the current flag and then, in a
 * finally block, the base Dispose.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D
{
    public class Connection3DPropertyList : ConnectionPropertyList
    {
        public Connection3DPropertyList(StorableObject obj) : base(obj)
        {
        }

        public Connection3DPropertyList()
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
        /// EditorBrowsable Never plus Obsolete hides this setter from completion and makes any use
        /// a compiler warning. Assigning pv calls
        /// setProp(AnyPropertyId.CONNECTION3D_BUNDLE_WIRE_INDEX, pv).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue CONNECTION3D_BUNDLE_WIRE_INDEX
        {
            set
            {
                base.setProp(AnyPropertyId.CONNECTION3D_BUNDLE_WIRE_INDEX, value);
            }
        }

        /// <summary>
        /// Carries the same two attributes, so the indexed path is hidden and warned about too.
        /// index goes to setProp unchanged, with no range check here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public void set_CONNECTION3D_BUNDLE_WIRE_INDEX(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.CONNECTION3D_BUNDLE_WIRE_INDEX, index, pv);
        }
    }
}
