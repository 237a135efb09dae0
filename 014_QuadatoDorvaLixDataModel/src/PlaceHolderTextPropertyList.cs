/*
 * Placeholder text property list that reuses TextPropertyList unchanged, apart from the dispose
 * chain and a forwarding addAttachedProperties.
 */
namespace Quadato.DorvaLix.DataModel {
    /// <summary>
    /// The base type is named in full because this class sits in the parent namespace, which does
    /// not see the Graphics types without a using directive.
    /// </summary>
    public class PlaceHolderTextPropertyList : Quadato.DorvaLix.DataModel.Graphics.TextPropertyList {
        public PlaceHolderTextPropertyList(StorableObject obj) : base(obj)
        {
        }

        public PlaceHolderTextPropertyList()
        {
        }

        private void ReleaseManaged() {
        }
        private void ReleaseUnmanaged() {
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // The finally keeps the base cleanup running with the same flag if the release step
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
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array) {
            base.addAttachedProperties(array);
        }
    }
}
