/*
 * 3D variant of ContextPropertyPlacementPropertyList that adds no properties. Its only members are
 * the constructors, the two-branch dispose override and a pass-through of addAttachedProperties.
 */
namespace Quadato.DorvaLix.DataModel.E3D {
    public class ContextPropertyPlacement3DPropertyList : ContextPropertyPlacementPropertyList {
        public ContextPropertyPlacement3DPropertyList(StorableObject obj) : base(obj)
        {
        }

        public ContextPropertyPlacement3DPropertyList()
        {
        }

        private void ReleaseManaged() {
        }
        private void ReleaseUnmanaged() {
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // Base cleanup sits in finally, so it still runs if ReleaseManaged or ReleaseUnmanaged
            // throws.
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
        /// Adds nothing to the set, so this list exposes the same attached properties as its base.
        /// </summary>
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array) {
            base.addAttachedProperties(array);
        }
    }
}
