/*
 * Writes segment-definition values onto a StorableObject through the inherited setProp, each keyed
 * by a fixed AnyPropertyId literal. The ids come in groups: two write-protection flags, two
 * function values, and five definition values in the 0xabe2–0xac0e range. Each id but the last has
 * a set-only named property and a set_X(index, pv) method. The last,
 * DMPLAOBJECTDEFINITION_BEGINWITHPREFIX, uses the class indexer for indexed writes. Dispose runs a
 * local release step, then the base Dispose.
 */
namespace Quadato.DorvaLix.DataModel.Planning
{
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class SegmentDefinitionPropertyList : StorableObjectPropertyList
    {
        /// <summary>
        /// Hands obj to the StorableObjectPropertyList constructor; the parameterless overload
        /// calls the base's parameterless constructor.
        /// </summary>
        public SegmentDefinitionPropertyList(StorableObject obj) : base(obj)
        {
        }

        public SegmentDefinitionPropertyList()
        {
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        /// <summary>
        /// WRITEPROTECTED and WRITEPROTECTED_AUTOMATIC use 0xbc6 and 0xbc7. This class does not tie
        /// them together, so setting one leaves the other as it was.
        /// </summary>
        public void set_WRITEPROTECTED(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0xbc6L, index, pv);
        }

        public PropertyValue WRITEPROTECTED
        {
            set
            {
                this.setProp((AnyPropertyId) 0xbc6L, value);
            }
        }

        public void set_WRITEPROTECTED_AUTOMATIC(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0xbc7L, index, pv);
        }

        public PropertyValue WRITEPROTECTED_AUTOMATIC
        {
            set
            {
                this.setProp((AnyPropertyId) 0xbc7L, value);
            }
        }

        /// <summary>
        /// FUNC_BLOCK_FORMAT uses 0x4eea and FUNC_CRAFT uses 0x4ff2. Both are written only through
        /// the index or plain setProp overload each member picks.
        /// </summary>
        public void set_FUNC_BLOCK_FORMAT(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x4eeaL, index, pv);
        }

        public PropertyValue FUNC_BLOCK_FORMAT
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4eeaL, value);
            }
        }

        public void set_FUNC_CRAFT(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x4ff2L, index, pv);
        }

        public PropertyValue FUNC_CRAFT
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4ff2L, value);
            }
        }

        public void set_DMPLAOBJECTDEFINITION_DISPLAYNAME_FORMAT(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0xabe2L, index, pv);
        }

        public PropertyValue DMPLAOBJECTDEFINITION_DISPLAYNAME_FORMAT
        {
            set
            {
                this.setProp((AnyPropertyId) 0xabe2L, value);
            }
        }

        public void set_DMPLAOBJECTDEFINITION_NAME(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0xabe3L, index, pv);
        }

        public PropertyValue DMPLAOBJECTDEFINITION_NAME
        {
            set
            {
                this.setProp((AnyPropertyId) 0xabe3L, value);
            }
        }

        public void set_DMPLAOBJECTDEFINITION_NO_STRUCTUREDELIMITER(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0xac01L, index, pv);
        }

        public PropertyValue DMPLAOBJECTDEFINITION_NO_STRUCTUREDELIMITER
        {
            set
            {
                this.setProp((AnyPropertyId) 0xac01L, value);
            }
        }

        /// <summary>
        /// PREFIX at 0xac0d and BEGINWITHPREFIX at 0xac0e are stored separately. Setting a prefix
        /// does not turn on BEGINWITHPREFIX, and setting BEGINWITHPREFIX does not supply a prefix.
        /// </summary>
        public void set_DMPLAOBJECTDEFINITION_PREFIX(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0xac0dL, index, pv);
        }

        public PropertyValue DMPLAOBJECTDEFINITION_PREFIX
        {
            set
            {
                this.setProp((AnyPropertyId) 0xac0dL, value);
            }
        }

        /// <summary>
        /// Writes DMPLAOBJECTDEFINITION_BEGINWITHPREFIX at a position. For example, list[0] = pv
        /// calls setProp(0xac0e, 0, pv), the same id the named property below writes without an
        /// index.
        /// </summary>
        public PropertyValue this[int index]
        {
            set
            {
                this.setProp((AnyPropertyId) 0xac0eL, index, value);
            }
        }

        public PropertyValue DMPLAOBJECTDEFINITION_BEGINWITHPREFIX
        {
            set
            {
                this.setProp((AnyPropertyId) 0xac0eL, value);
            }
        }

        /// <summary>
        /// When disposing is true, ReleaseManaged runs and base.Dispose(true) follows in a finally.
        /// When it is false, ReleaseUnmanaged and base.Dispose(false) pair up the same way, so the
        /// base still disposes if the local step throws.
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
