/*
 * Write-only setters for a location box's properties on top of FunctionBasePropertyList. Each of
 * the twelve named setters and twelve indexed set_ methods passes one fixed AnyPropertyId to the
 * base setProp, plus the value and, for the methods, an index; the class stores nothing itself.
 * The ids mix FUNC_ and FUNCTION_ function ids, two RECTANGLE_ ids and one LOCATIONBOX_ id.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    public class LocationBoxPropertyList : FunctionBasePropertyList
    {
        public LocationBoxPropertyList(StorableObject obj) : base(obj)
        {
        }

        public LocationBoxPropertyList()
        {
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        /// <summary>
        /// The flag picks ReleaseManaged or ReleaseUnmanaged, and base.Dispose with that flag
        /// follows in finally. This way the function base is released even if the local step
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

        /// <summary>
        /// Assigning list.FUNC_TEXT = pv becomes setProp(AnyPropertyId.FUNC_TEXT, pv). There is no
        /// getter, so the value cannot be read back through this class.
        /// </summary>
        public PropertyValue FUNC_TEXT
        {
            set
            {
                base.setProp(AnyPropertyId.FUNC_TEXT, value);
            }
        }

        public PropertyValue FUNC_MOUNTINGLOCATION
        {
            set
            {
                base.setProp(AnyPropertyId.FUNC_MOUNTINGLOCATION, value);
            }
        }

        public PropertyValue FUNC_GRAVINGTEXT
        {
            set
            {
                base.setProp(AnyPropertyId.FUNC_GRAVINGTEXT, value);
            }
        }

        public PropertyValue FUNC_TECHNICAL_CHARACTERISTIC
        {
            set
            {
                base.setProp(AnyPropertyId.FUNC_TECHNICAL_CHARACTERISTIC, value);
            }
        }

        public PropertyValue FUNC_BLOCK_VALUE
        {
            set
            {
                base.setProp(AnyPropertyId.FUNC_BLOCK_VALUE, value);
            }
        }

        public PropertyValue FUNC_BLOCK_FORMAT
        {
            set
            {
                base.setProp(AnyPropertyId.FUNC_BLOCK_FORMAT, value);
            }
        }

        /// <summary>
        /// Width and height are written under separate rectangle ids. Nothing here checks that they
        /// are positive or set together, so this class allows only one of them to be set.
        /// </summary>
        public PropertyValue RECTANGLE_WIDTH
        {
            set
            {
                base.setProp(AnyPropertyId.RECTANGLE_WIDTH, value);
            }
        }

        public PropertyValue RECTANGLE_HEIGHT
        {
            set
            {
                base.setProp(AnyPropertyId.RECTANGLE_HEIGHT, value);
            }
        }

        public PropertyValue FUNC_CROSSREFERENCE
        {
            set
            {
                base.setProp(AnyPropertyId.FUNC_CROSSREFERENCE, value);
            }
        }

        /// <summary>
        /// The only location-box-specific id in this list; every other setter reuses a function or
        /// rectangle id.
        /// </summary>
        public PropertyValue LOCATIONBOX_MAINPLACEMENT
        {
            set
            {
                base.setProp(AnyPropertyId.LOCATIONBOX_MAINPLACEMENT, value);
            }
        }

        /// <summary>
        /// A single id, unlike the ten numbered supplementary fields of the communication-entity
        /// list. An index for it can be passed only through set_FUNC_SUPPLEMENTARYFIELD; for
        /// example, index 4 gives setProp(AnyPropertyId.FUNC_SUPPLEMENTARYFIELD, 4, pv).
        /// </summary>
        public PropertyValue FUNC_SUPPLEMENTARYFIELD
        {
            set
            {
                base.setProp(AnyPropertyId.FUNC_SUPPLEMENTARYFIELD, value);
            }
        }

        public PropertyValue FUNCTION_EXTERNALCROSSREFERENCE
        {
            set
            {
                base.setProp(AnyPropertyId.FUNCTION_EXTERNALCROSSREFERENCE, value);
            }
        }

        /// <summary>
        /// Indexed setters follow the property order above. index goes to the three-argument
        /// setProp unchanged, with no range check, so out-of-range values reach the base as given.
        /// </summary>
        public void set_FUNC_TEXT(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.FUNC_TEXT, index, pv);
        }

        public void set_FUNC_MOUNTINGLOCATION(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.FUNC_MOUNTINGLOCATION, index, pv);
        }

        public void set_FUNC_GRAVINGTEXT(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.FUNC_GRAVINGTEXT, index, pv);
        }

        public void set_FUNC_TECHNICAL_CHARACTERISTIC(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.FUNC_TECHNICAL_CHARACTERISTIC, index, pv);
        }

        public void set_FUNC_BLOCK_VALUE(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.FUNC_BLOCK_VALUE, index, pv);
        }

        public void set_FUNC_BLOCK_FORMAT(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.FUNC_BLOCK_FORMAT, index, pv);
        }

        public void set_RECTANGLE_WIDTH(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.RECTANGLE_WIDTH, index, pv);
        }

        public void set_RECTANGLE_HEIGHT(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.RECTANGLE_HEIGHT, index, pv);
        }

        public void set_FUNC_CROSSREFERENCE(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.FUNC_CROSSREFERENCE, index, pv);
        }

        public void set_LOCATIONBOX_MAINPLACEMENT(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.LOCATIONBOX_MAINPLACEMENT, index, pv);
        }

        public void set_FUNC_SUPPLEMENTARYFIELD(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.FUNC_SUPPLEMENTARYFIELD, index, pv);
        }

        /// <summary>
        /// FUNCTION_EXTERNALCROSSREFERENCE keeps its FUNCTION_ prefix, unlike the FUNC_ ids, and
        /// the method name matches that id exactly.
        /// </summary>
        public void set_FUNCTION_EXTERNALCROSSREFERENCE(int index, PropertyValue pv)
        {
            base.setProp(AnyPropertyId.FUNCTION_EXTERNALCROSSREFERENCE, index, pv);
        }
    }
}
