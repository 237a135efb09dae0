/*
 * Comment property list that inherits every text property from TextPropertyList and adds none of
 * its own. It only overrides dispose and forwards addAttachedProperties.
 */
namespace Quadato.DorvaLix.DataModel.Graphics {
    public class CommentPropertyList : TextPropertyList {
        public CommentPropertyList(StorableObject obj) : base(obj)
        {
        }

        public CommentPropertyList()
        {
        }

        private void ReleaseManaged() {
        }
        private void ReleaseUnmanaged() {
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // The finally blocks keep the TextPropertyList cleanup running even if the local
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
        /// <summary>
        /// Delegating keeps the attached-property set identical to that of TextPropertyList.
        /// </summary>
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array) {
            base.addAttachedProperties(array);
        }
    }
}
