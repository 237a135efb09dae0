/*
 * Write-only property list for a bus bar, built on BarBasePropertyList, that adds two properties
 * keyed by AnyPropertyId. Each property has a plain setter and an indexed set_ method. Both
 * forward to setProp with the same id, and the indexed one also passes its index.
 */
namespace Quadato.DorvaLix.DataModel.E3D {
    public class BusBarPropertyList : BarBasePropertyList {
        public BusBarPropertyList(StorableObject obj) : base(obj)
        {
        }

        public BusBarPropertyList()
        {
        }

        private void ReleaseManaged() {
        }
        private void ReleaseUnmanaged() {
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // The finally blocks make base.Dispose run with the same flag even when the local
            // release step throws.
            if (disposing) {
                try {
                    this.ReleaseManaged();
                } finally {
                    base.Dispose(true);
                }
            } else {
                try {
                    this.ReleaseUnmanaged();
                } finally {
                    base.Dispose(false);
                }
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_COPPER_DRILLS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNCTION3D_COPPER_DRILLS, index, pv);
        }
        /// <summary>
        /// Obsolete with EditorBrowsable Never: the property can still be called, but using it
        /// raises an obsolete warning and editors hide it. The indexed form above carries no such
        /// marking.
        /// </summary>
        [global::System.Obsolete("This property is for internal use only.")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public PropertyValue FUNCTION3D_COPPER_DRILLS {
            set {
                this.setProp(AnyPropertyId.FUNCTION3D_COPPER_DRILLS, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_COPPERBUNDLE_DESIGNATION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.COPPERBUNDLE_DESIGNATION, index, pv);
        }
        /// <summary>
        /// No getter is defined, so this value can only be written through this list.
        /// </summary>
        public PropertyValue COPPERBUNDLE_DESIGNATION {
            set {
                this.setProp(AnyPropertyId.COPPERBUNDLE_DESIGNATION, value);
            }
        }
    }
}
