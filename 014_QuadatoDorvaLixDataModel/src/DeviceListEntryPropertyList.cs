/*
 * Stores PropertyValue objects into a device list entry's property list through write-only
 * setters, each forwarding to the inherited setProp with a fixed numeric property id. Each named
 * property has a plain setter for the unindexed value. Most also have a set_ method that takes an
 * index; for id 23216 the class indexer fills that role instead. Nothing here reads values back,
 * so reads must go through the base class. Dispose runs an empty step and then passes the same
 * disposing flag to the base list.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
    public class DeviceListEntryPropertyList : StorableObjectPropertyList
    {
        /// <summary>
        /// Binds the list to obj through the base constructor; the parameterless constructor leaves
        /// setup to the base default.
        /// </summary>
        public DeviceListEntryPropertyList(StorableObject obj) : base(obj)
        {
        }

        public DeviceListEntryPropertyList()
        {
        }

        private void EmptyStepOne()
        {
        }

        private void EmptyStepTwo()
        {
        }

        /// <summary>
        /// Indexed write for id 23216, the same id DEVICELISTENTRY_ERPNR uses, so list[2] = pv
        /// calls setProp(23216, 2, pv). It is the only indexed setter for that id, and because it
        /// has no getter the indexer cannot be read.
        /// </summary>
        public PropertyValue this[int index] { set => setProp((AnyPropertyId)23216, index, value); }

        /// <summary>
        /// Unindexed write for id 23216; use the indexer to target a specific slot.
        /// </summary>
        public PropertyValue DEVICELISTENTRY_ERPNR { set => setProp((AnyPropertyId)23216, value); }

        /// <summary>
        /// Each property and its set_ partner below must carry the same id, or the indexed and
        /// unindexed writes for one name would land under different ids.
        /// </summary>
        public PropertyValue FUNC_CRAFT { set => setProp((AnyPropertyId)20466, value); }

        /// <summary>
        /// Writes through the indexed overload of setProp, so set_FUNC_CRAFT(1, pv) calls
        /// setProp(20466, 1, pv), the id the FUNC_CRAFT setter uses.
        /// </summary>
        public void set_FUNC_CRAFT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20466, index, pv);
        }

        public PropertyValue FUNC_SUBCRAFT { set => setProp((AnyPropertyId)20467, value); }

        public void set_FUNC_SUBCRAFT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20467, index, pv);
        }

        /// <summary>
        /// The DEVICELISTENTRY_ ids run consecutively from 23200 to 23215 in declaration order,
        /// with 23216 above for the ERPNR pair. A new property needs an id not yet used here, since
        /// two names on one id make identical setProp calls.
        /// </summary>
        public PropertyValue DEVICELISTENTRY_PARTNR { set => setProp((AnyPropertyId)23200, value); }

        public void set_DEVICELISTENTRY_PARTNR(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23200, index, pv);
        }

        public PropertyValue DEVICELISTENTRY_COUNTALLOWED { set => setProp((AnyPropertyId)23201, value); }

        public void set_DEVICELISTENTRY_COUNTALLOWED(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23201, index, pv);
        }

        public PropertyValue DEVICELISTENTRY_DESCRIPTION { set => setProp((AnyPropertyId)23202, value); }

        public void set_DEVICELISTENTRY_DESCRIPTION(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23202, index, pv);
        }

        public PropertyValue DEVICELISTENTRY_TYPENR { set => setProp((AnyPropertyId)23203, value); }

        public void set_DEVICELISTENTRY_TYPENR(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23203, index, pv);
        }

        public PropertyValue DEVICELISTENTRY_COUNTALLOWEDALL { set => setProp((AnyPropertyId)23204, value); }

        public void set_DEVICELISTENTRY_COUNTALLOWEDALL(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23204, index, pv);
        }

        public PropertyValue DEVICELISTENTRY_COUNTUSED { set => setProp((AnyPropertyId)23205, value); }

        public void set_DEVICELISTENTRY_COUNTUSED(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23205, index, pv);
        }

        public PropertyValue DEVICELISTENTRY_RESERVE { set => setProp((AnyPropertyId)23206, value); }

        public void set_DEVICELISTENTRY_RESERVE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23206, index, pv);
        }

        public PropertyValue DEVICELISTENTRY_ORDERNR { set => setProp((AnyPropertyId)23207, value); }

        public void set_DEVICELISTENTRY_ORDERNR(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23207, index, pv);
        }

        public PropertyValue DEVICELISTENTRY_PLANT { set => setProp((AnyPropertyId)23208, value); }

        public void set_DEVICELISTENTRY_PLANT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23208, index, pv);
        }

        public PropertyValue DEVICELISTENTRY_VARIANT { set => setProp((AnyPropertyId)23209, value); }

        public void set_DEVICELISTENTRY_VARIANT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23209, index, pv);
        }

        public PropertyValue DEVICELISTENTRY_DESIGNATION1 { set => setProp((AnyPropertyId)23210, value); }

        public void set_DEVICELISTENTRY_DESIGNATION1(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23210, index, pv);
        }

        public PropertyValue DEVICELISTENTRY_DESIGNATION2 { set => setProp((AnyPropertyId)23211, value); }

        public void set_DEVICELISTENTRY_DESIGNATION2(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23211, index, pv);
        }

        public PropertyValue DEVICELISTENTRY_DESIGNATION3 { set => setProp((AnyPropertyId)23212, value); }

        public void set_DEVICELISTENTRY_DESIGNATION3(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23212, index, pv);
        }

        public PropertyValue DEVICELISTENTRY_MANUFACTURER { set => setProp((AnyPropertyId)23213, value); }

        public void set_DEVICELISTENTRY_MANUFACTURER(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23213, index, pv);
        }

        public PropertyValue DEVICELISTENTRY_MACRO { set => setProp((AnyPropertyId)23214, value); }

        public void set_DEVICELISTENTRY_MACRO(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23214, index, pv);
        }

        /// <summary>
        /// Last id in the consecutive run; 23216 follows as DEVICELISTENTRY_ERPNR.
        /// </summary>
        public PropertyValue DEVICELISTENTRY_DISCONTINUED { set => setProp((AnyPropertyId)23215, value); }

        public void set_DEVICELISTENTRY_DISCONTINUED(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)23215, index, pv);
        }

        /// <summary>
        /// When marshalled, disposing travels as a one-byte boolean. The finally blocks make
        /// base.Dispose run with the matching flag even if a step throws. The early return keeps
        /// the true path from falling into the false path, so the base is disposed once per call.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Empty body, so in effect disposal only forwards the flag to the base.
                    this.EmptyStepOne();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            // Reached only when disposing is false, which is the finalizer path.
            try
            {
                // Also empty; the base call in the finally is all that runs here.
                this.EmptyStepTwo();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
