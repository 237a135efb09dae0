/*
 * Adds two image values to a rectangle property list, each written through the inherited setProp
 * under a fixed id. FILE has a named setter and a set_FILE(index, pv) method. DESCRIPTION_ML has a
 * named setter and uses the class indexer for indexed writes. Dispose runs a local release step,
 * then the base Dispose.
 */
namespace Quadato.DorvaLix.DataModel.Graphics
{
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class ImagePropertyList : RectanglePropertyList
    {
        public ImagePropertyList(StorableObject obj) : base(obj)
        {
        }

        public ImagePropertyList()
        {
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        public void set_FILE(int index, PropertyValue pv)
        {
            // Passes index to setProp's indexed overload under 0x4b68, the same id the FILE
            // property uses without an index.
            this.setProp((AnyPropertyId) 0x4b68L, index, pv);
        }

        public PropertyValue FILE
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4b68L, value);
            }
        }

        /// <summary>
        /// Writes DESCRIPTION_ML at a position. For example, list[1] = pv calls setProp(0x4b6a, 1,
        /// pv).
        /// </summary>
        public PropertyValue this[int index]
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4b6aL, index, value);
            }
        }

        public PropertyValue DESCRIPTION_ML
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4b6aL, value);
            }
        }

        /// <summary>
        /// The finally makes base.Dispose run with the same flag even when the local release step
        /// throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.ReleaseUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
