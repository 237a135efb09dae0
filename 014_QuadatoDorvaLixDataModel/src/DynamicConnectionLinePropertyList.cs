/*
 * Property list for a storable object that takes all of its settable properties from
 * SymbolReferencePropertyList; it adds only the dispose chain and an addAttachedProperties
 * override that passes straight through to the base.
 */
namespace Quadato.DorvaLix.DataModel {
    public class DynamicConnectionLinePropertyList : SymbolReferencePropertyList {
        public DynamicConnectionLinePropertyList(StorableObject obj) : base(obj)
        {
        }

        public DynamicConnectionLinePropertyList()
        {
        }

        private void ReleaseManaged() {
        }
        private void ReleaseUnmanaged() {
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // Both branches call the base Dispose in a finally block, so the base cleanup still
            // happens if the release step throws.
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
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array) {
            base.addAttachedProperties(array);
        }
    }
}
