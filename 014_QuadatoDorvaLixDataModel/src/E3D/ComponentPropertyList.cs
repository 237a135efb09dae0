/*
 * Component property list over Function3DPropertyList that declares no properties of its own. The
 * dispose override chains to the base, and addAttachedProperties only forwards the set to the base
 * implementation.
 */
namespace Quadato.DorvaLix.DataModel.E3D {
    public class ComponentPropertyList : Function3DPropertyList {
        public ComponentPropertyList(StorableObject obj) : base(obj)
        {
        }

        public ComponentPropertyList()
        {
        }

        private void ReleaseManaged() {
        }
        private void ReleaseUnmanaged() {
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // The flag picks managed or unmanaged release, and the finally passes the same flag to
            // base.Dispose even if that release throws.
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
