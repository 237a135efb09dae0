/*
 * Property list for a strand interconnector. Like DynamicConnectionLinePropertyList, it builds on
 * SymbolReferencePropertyList and adds no properties; only dispose and addAttachedProperties are
 * overridden.
 */
namespace Quadato.DorvaLix.DataModel {
    public class StrandInterConnectorPropertyList : SymbolReferencePropertyList {
        public StrandInterConnectorPropertyList(StorableObject obj) : base(obj)
        {
        }

        public StrandInterConnectorPropertyList()
        {
        }

        private void ReleaseManaged() {
        }
        private void ReleaseUnmanaged() {
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // Base Dispose is called from finally in both branches, so it runs even if the local
            // release throws.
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
        /// Delegates unchanged to the base.
        /// </summary>
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array) {
            base.addAttachedProperties(array);
        }
    }
}
