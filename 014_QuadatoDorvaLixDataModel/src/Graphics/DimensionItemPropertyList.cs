/*
 * Property list for a dimension item, built on GraphicalPlacementPropertyList, that adds one
 * write-only property, INSTANCE_SIZE. The property setter and the indexed set_INSTANCE_SIZE both
 * hand the id and the value to setProp; only the latter passes an index.
 */
namespace Quadato.DorvaLix.DataModel.Graphics {
    public class DimensionItemPropertyList : GraphicalPlacementPropertyList {
        public DimensionItemPropertyList(StorableObject obj) : base(obj)
        {
        }

        public DimensionItemPropertyList()
        {
        }

        private void ReleaseManaged() {
        }
        private void ReleaseUnmanaged() {
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // Both branches call base.Dispose from finally, so the base releases its state even
            // when the local step fails.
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
        /// Indexed form of the INSTANCE_SIZE setter; the index goes unchanged to setProp with the
        /// value.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_INSTANCE_SIZE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.INSTANCE_SIZE, index, pv);
        }
        /// <summary>
        /// Length of the dimension (distance between the two connection points).
        ///        The value is given according to the QUADATO coordinate system (EASE).
        /// For more information please refer to <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.INSTANCE_SIZE"/>.
        /// </summary>
        public PropertyValue INSTANCE_SIZE {
            // There is no getter, so the length cannot be read back through this list.
            set {
                this.setProp(AnyPropertyId.INSTANCE_SIZE, value);
            }
        }
    }
}
