/*
 * Path text property list that extends TextPropertyList with one write-only property,
 * PATHTEXT_FUNCTIONS. It can be set directly or by index, and both routes call setProp with the
 * same id.
 */
namespace Quadato.DorvaLix.DataModel.Graphics {
    public class PathTextPropertyList : TextPropertyList {
        public PathTextPropertyList(StorableObject obj) : base(obj)
        {
        }

        public PathTextPropertyList()
        {
        }

        private void ReleaseManaged() {
        }
        private void ReleaseUnmanaged() {
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // Base.Dispose gets the same flag from a finally block, so it runs even if the release
            // step throws.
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
        /// <summary>
        /// Indexed counterpart of the PATHTEXT_FUNCTIONS setter; the index goes straight to setProp
        /// next to the id and value.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_PATHTEXT_FUNCTIONS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.PATHTEXT_FUNCTIONS, index, pv);
        }
        /// <summary>
        /// Write-only: without a getter, the value cannot be read back here.
        /// </summary>
        public PropertyValue PATHTEXT_FUNCTIONS {
            set {
                this.setProp(AnyPropertyId.PATHTEXT_FUNCTIONS, value);
            }
        }
    }
}
