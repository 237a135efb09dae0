/*
 * Writes macro-box values onto a StorableObject through the inherited setProp, each keyed by a
 * fixed AnyPropertyId literal. The ids fall into groups: page-macro values at 0x2b00 and 0x2b06, a
 * placeholder id shared with the placeholder list, four rectangle values, and a run of MACROBOX
 * values from 0x59d9 to 0x59e7. Each id but the last has a set-only named property and a
 * set_X(index, pv) method. The last, MACROBOX_DIRECTORY, uses the class indexer for indexed
 * writes. No member here reads values back. Dispose runs a local release step, then the base
 * Dispose.
 */
namespace Quadato.DorvaLix.DataModel
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class MacroBoxPropertyList : SymbolReferencePropertyList
    {
        /// <summary>
        /// Hands obj to the SymbolReferencePropertyList constructor; the parameterless overload
        /// calls the base's parameterless constructor.
        /// </summary>
        public MacroBoxPropertyList(StorableObject obj) : base(obj)
        {
        }

        public MacroBoxPropertyList()
        {
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        /// <summary>
        /// Forwards index to setProp's indexed overload under 0x2b00, the id that the
        /// PAGE_MACRO_NAME property below writes without an index.
        /// </summary>
        public void set_PAGE_MACRO_NAME(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x2b00L, index, pv);
        }

        public PropertyValue PAGE_MACRO_NAME
        {
            set
            {
                this.setProp((AnyPropertyId) 0x2b00L, value);
            }
        }

        /// <summary>
        /// The page-macro description uses 0x2b06, a separate id from MACROBOX_MACRO_DESCRIPTION at
        /// 0x59dc, so writing one leaves the other untouched.
        /// </summary>
        public void set_PAGE_MACRO_DESCRIPTION(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x2b06L, index, pv);
        }

        public PropertyValue PAGE_MACRO_DESCRIPTION
        {
            set
            {
                this.setProp((AnyPropertyId) 0x2b06L, value);
            }
        }

        /// <summary>
        /// Same number 0x4b66 as the placeholder list's PLACEHOLDER_UNIQUE_LORDEMEX_ID; changing it in
        /// one class and not the other would split them.
        /// </summary>
        public void set_PLACEHOLDER_UNIQUE_LORDEMEX_ID(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x4b66L, index, pv);
        }

        /// <summary>
        /// Obsolete raises a compile warning on each use, and EditorBrowsableState.Never hides the
        /// member from IntelliSense. The set_ method above carries neither attribute.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("This property is for internal use only.")]
        public PropertyValue PLACEHOLDER_UNIQUE_LORDEMEX_ID
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4b66L, value);
            }
        }

        /// <summary>
        /// The start point uses 0x4b8c and 0x4b8d, while the size uses 0x4efd and 0x4efe. All four
        /// are written one by one, with no check that width or height relate to the start.
        /// </summary>
        public void set_RECTANGLE_START_X(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x4b8cL, index, pv);
        }

        public PropertyValue RECTANGLE_START_X
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4b8cL, value);
            }
        }

        public void set_RECTANGLE_START_Y(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x4b8dL, index, pv);
        }

        public PropertyValue RECTANGLE_START_Y
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4b8dL, value);
            }
        }

        public void set_RECTANGLE_WIDTH(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x4efdL, index, pv);
        }

        public PropertyValue RECTANGLE_WIDTH
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4efdL, value);
            }
        }

        public void set_RECTANGLE_HEIGHT(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x4efeL, index, pv);
        }

        public PropertyValue RECTANGLE_HEIGHT
        {
            set
            {
                this.setProp((AnyPropertyId) 0x4efeL, value);
            }
        }

        /// <summary>
        /// The MACROBOX ids start here at 0x59d9 and rise by one per value. The values after
        /// MACROBOX_NAME continue at 0x59e3, so each literal must match its own member.
        /// </summary>
        public void set_MACROBOX_MACRO(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x59d9L, index, pv);
        }

        public PropertyValue MACROBOX_MACRO
        {
            set
            {
                this.setProp((AnyPropertyId) 0x59d9L, value);
            }
        }

        /// <summary>
        /// Setting the macro does not update its version, source or description. Each has its own
        /// id and is written only through its own setter.
        /// </summary>
        public void set_MACROBOX_MACRO_VERSION(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x59daL, index, pv);
        }

        public PropertyValue MACROBOX_MACRO_VERSION
        {
            set
            {
                this.setProp((AnyPropertyId) 0x59daL, value);
            }
        }

        public void set_MACROBOX_MACRO_SOURCE(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x59dbL, index, pv);
        }

        public PropertyValue MACROBOX_MACRO_SOURCE
        {
            set
            {
                this.setProp((AnyPropertyId) 0x59dbL, value);
            }
        }

        public void set_MACROBOX_MACRO_DESCRIPTION(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x59dcL, index, pv);
        }

        public PropertyValue MACROBOX_MACRO_DESCRIPTION
        {
            set
            {
                this.setProp((AnyPropertyId) 0x59dcL, value);
            }
        }

        public void set_MACROBOX_SOURCEPROJECT(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x59ddL, index, pv);
        }

        public PropertyValue MACROBOX_SOURCEPROJECT
        {
            set
            {
                this.setProp((AnyPropertyId) 0x59ddL, value);
            }
        }

        /// <summary>
        /// Stores whatever PropertyValue is passed under 0x59de. No checking or transformation
        /// happens in this class.
        /// </summary>
        public void set_MACROBOX_INSERTED_BY(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x59deL, index, pv);
        }

        public PropertyValue MACROBOX_INSERTED_BY
        {
            set
            {
                this.setProp((AnyPropertyId) 0x59deL, value);
            }
        }

        public void set_MACROBOX_REPRESENTATION_TYPE(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x59dfL, index, pv);
        }

        public PropertyValue MACROBOX_REPRESENTATION_TYPE
        {
            set
            {
                this.setProp((AnyPropertyId) 0x59dfL, value);
            }
        }

        public void set_MACROBOX_VARIANT(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x59e0L, index, pv);
        }

        public PropertyValue MACROBOX_VARIANT
        {
            set
            {
                this.setProp((AnyPropertyId) 0x59e0L, value);
            }
        }

        public void set_MACROBOX_NAME(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x59e1L, index, pv);
        }

        public PropertyValue MACROBOX_NAME
        {
            set
            {
                this.setProp((AnyPropertyId) 0x59e1L, value);
            }
        }

        public void set_MACROBOX_USAGE(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x59e3L, index, pv);
        }

        public PropertyValue MACROBOX_USAGE
        {
            set
            {
                this.setProp((AnyPropertyId) 0x59e3L, value);
            }
        }

        /// <summary>
        /// The three MACROBOX flag-like values, USEPROTECTEDGROUP, INSERTMODE and
        /// USECONNECTIONPOINTDESIGNATION, use 0x59e4, 0x59e5 and 0x59e6 and are set independently.
        /// </summary>
        public void set_MACROBOX_USEPROTECTEDGROUP(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x59e4L, index, pv);
        }

        public PropertyValue MACROBOX_USEPROTECTEDGROUP
        {
            set
            {
                this.setProp((AnyPropertyId) 0x59e4L, value);
            }
        }

        public void set_MACROBOX_INSERTMODE(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x59e5L, index, pv);
        }

        public PropertyValue MACROBOX_INSERTMODE
        {
            set
            {
                this.setProp((AnyPropertyId) 0x59e5L, value);
            }
        }

        public void set_MACROBOX_USECONNECTIONPOINTDESIGNATION(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x59e6L, index, pv);
        }

        public PropertyValue MACROBOX_USECONNECTIONPOINTDESIGNATION
        {
            set
            {
                this.setProp((AnyPropertyId) 0x59e6L, value);
            }
        }

        /// <summary>
        /// Writes MACROBOX_DIRECTORY at a position. For example, list[4] = pv calls setProp(0x59e7,
        /// 4, pv), the same id the named property below writes without an index.
        /// </summary>
        public PropertyValue this[int index]
        {
            set
            {
                this.setProp((AnyPropertyId) 0x59e7L, index, value);
            }
        }

        public PropertyValue MACROBOX_DIRECTORY
        {
            set
            {
                this.setProp((AnyPropertyId) 0x59e7L, value);
            }
        }

        /// <summary>
        /// When disposing is true, ReleaseManaged runs and base.Dispose(true) follows in a finally.
        /// When it is false, ReleaseUnmanaged and base.Dispose(false) pair up the same way, so the
        /// base step runs even if the local one throws.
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
