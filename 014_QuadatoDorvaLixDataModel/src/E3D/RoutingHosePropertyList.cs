/*
 * Routing hose property list that extends RoutingAccessoryPropertyList without new properties. It
 * keeps the dispose chain and forwards addAttachedProperties to the base.
 */
namespace Quadato.DorvaLix.DataModel.E3D {
    public class RoutingHosePropertyList : RoutingAccessoryPropertyList {
        /// <summary>
        /// Passes obj to the base constructor; the parameterless overload below builds the list
        /// without an object.
        /// </summary>
        public RoutingHosePropertyList(StorableObject obj) : base(obj)
        {
        }

        public RoutingHosePropertyList()
        {
        }

        private void ReleaseManaged() {
        }
        private void ReleaseUnmanaged() {
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // Base cleanup runs in finally for both flag values.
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
        /// Pure pass-through to the base.
        /// </summary>
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array) {
            base.addAttachedProperties(array);
        }
    }
}
