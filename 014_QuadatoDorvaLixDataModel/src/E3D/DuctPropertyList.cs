/*
 * Duct property list derived from BarBasePropertyList. Unlike BusBarPropertyList, it adds no
 * setters, only the dispose chain and a forwarding addAttachedProperties override.
 */
namespace Quadato.DorvaLix.DataModel.E3D {
    public class DuctPropertyList : BarBasePropertyList {
        /// <summary>
        /// This constructor passes the object to the base, while the parameterless one relies on
        /// the base default constructor.
        /// </summary>
        public DuctPropertyList(StorableObject obj) : base(obj)
        {
        }

        public DuctPropertyList()
        {
        }

        private void ReleaseManaged() {
        }
        private void ReleaseUnmanaged() {
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // Base.Dispose runs from finally with the matching flag in both branches.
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
        /// Forwards the set unchanged, so any attached properties here are added by the base chain.
        /// </summary>
        private protected override void addAttachedProperties(stl_set_for_ms_cpp array) {
            base.addAttachedProperties(array);
        }
    }
}
