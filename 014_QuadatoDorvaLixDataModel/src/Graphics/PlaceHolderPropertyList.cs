/*
 * Writes placeholder values onto a StorableObject through the inherited setProp, each keyed by a
 * fixed id in the 0x4b64–0x4b73 range. Every id except the last has a set-only named property and
 * a set_X(index, pv) method. The last, PLACEHOLDER_DELETE_AFTER_USAGE_IN_COGINEER, gets its
 * indexed write through the class indexer. One property is hidden from editors and marked
 * obsolete, but it still writes its value. Dispose runs a local release step, then the base
 * Dispose.
 */
namespace Quadato.DorvaLix.DataModel.Graphics
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class PlaceHolderPropertyList : GraphicalPlacementPropertyList
    {
        /// <summary>
        /// Hands obj to the GraphicalPlacementPropertyList constructor; the parameterless overload
        /// calls the base's parameterless constructor.
        /// </summary>
        public PlaceHolderPropertyList(StorableObject obj) : base(obj)
        {
        }

        public PlaceHolderPropertyList()
        {
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        /// <summary>
        /// Writes PLACEHOLDER_NAME at the given index through setProp's indexed overload under
        /// 0x4b64.
        /// </summary>
        public void set_PLACEHOLDER_NAME(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x4b64L, index, pv);
        }

        public PropertyValue PLACEHOLDER_NAME
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4b64L, value);
            }
        }

        public void set_PLACEHOLDER_LASTUSEDVALUESET(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x4b65L, index, pv);
        }

        public PropertyValue PLACEHOLDER_LASTUSEDVALUESET
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4b65L, value);
            }
        }

        /// <summary>
        /// Unlike the property below, this set_ method has neither Obsolete nor EditorBrowsable, so
        /// indexed writes to 0x4b66 compile without a warning.
        /// </summary>
        public void set_PLACEHOLDER_UNIQUE_LORDEMEX_ID(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x4b66L, index, pv);
        }

        /// <summary>
        /// Obsolete makes each compiled use raise a warning, and EditorBrowsableState.Never hides
        /// the member from IntelliSense. The setter still writes 0x4b66 normally.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("This property is for internal use only.")]
        public PropertyValue PLACEHOLDER_UNIQUE_LORDEMEX_ID
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4b66L, value);
            }
        }

        public void set_PLACEHOLDER_VALUESET_NAME(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x4b67L, index, pv);
        }

        public PropertyValue PLACEHOLDER_VALUESET_NAME
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4b67L, value);
            }
        }

        public void set_PLACEHOLDER_DESCRIPTION(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x4b6cL, index, pv);
        }

        public PropertyValue PLACEHOLDER_DESCRIPTION
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4b6cL, value);
            }
        }

        /// <summary>
        /// The two COGINEER values use separate ids, 0x4b72 and 0x4b73, so setting one does not
        /// change the other.
        /// </summary>
        public void set_PLACEHOLDER_USE_IN_COGINEER(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x4b72L, index, pv);
        }

        public PropertyValue PLACEHOLDER_USE_IN_COGINEER
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4b72L, value);
            }
        }

        /// <summary>
        /// Writes PLACEHOLDER_DELETE_AFTER_USAGE_IN_COGINEER at a position. For example, list[2] =
        /// pv calls setProp(0x4b73, 2, pv).
        /// </summary>
        public PropertyValue this[int index]
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4b73L, index, value);
            }
        }

        public PropertyValue PLACEHOLDER_DELETE_AFTER_USAGE_IN_COGINEER
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4b73L, value);
            }
        }

        /// <summary>
        /// When disposing is true, ReleaseManaged runs and base.Dispose(true) follows in a finally.
        /// When it is false, ReleaseUnmanaged and base.Dispose(false) pair up the same way, so the
        /// base disposes even if the local step throws.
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
