/*
 * Exposes write-only setters that pass a fixed numeric property key, from 35200 to 35212, to the
 * inherited setProp, each key once with an index argument and once without. Dispose follows the
 * disposing pattern: it does the managed or unmanaged release first, then calls the base class's
 * Dispose, which still runs if the release step throws.
 */
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.EObjects
{
    public class PlugStripPropertyList : FunctionPropertyList
    {
        /// <summary>
        /// Hands the wrapped object to the FunctionPropertyList constructor; the parameterless
        /// overload below uses the base's parameterless constructor instead.
        /// </summary>
        public PlugStripPropertyList(StorableObject obj) : base(obj)
        {
        }

        public PlugStripPropertyList()
        {
        }

        /// <summary>
        /// Each key comes as an indexed method, which passes index through to setProp, and as a
        /// set-only property for the unindexed write; this class defines no getters.
        /// </summary>
        public void set_PLUGSTRIP_COUNTOFSH(int index, PropertyValue pv) { this.setProp(35200, index, pv); }
        public PropertyValue PLUGSTRIP_COUNTOFSH { set { this.setProp(35200, value); } }
        public void set_PLUGSTRIP_DIAGRAMPAGE(int index, PropertyValue pv) { this.setProp(35201, index, pv); }
        public PropertyValue PLUGSTRIP_DIAGRAMPAGE { set { this.setProp(35201, value); } }
        public void set_PLUGSTRIP_CONNECTIONDIAGRAMPAGE(int index, PropertyValue pv) { this.setProp(35202, index, pv); }
        public PropertyValue PLUGSTRIP_CONNECTIONDIAGRAMPAGE { set { this.setProp(35202, value); } }
        public void set_PLUGSTRIP_FIRSTCONTACT(int index, PropertyValue pv) { this.setProp(35203, index, pv); }
        public PropertyValue PLUGSTRIP_FIRSTCONTACT { set { this.setProp(35203, value); } }
        public void set_PLUGSTRIP_LASTCONTACT(int index, PropertyValue pv) { this.setProp(35204, index, pv); }
        public PropertyValue PLUGSTRIP_LASTCONTACT { set { this.setProp(35204, value); } }
        public void set_PLUGSTRIP_COUNTOFPE(int index, PropertyValue pv) { this.setProp(35205, index, pv); }
        public PropertyValue PLUGSTRIP_COUNTOFPE { set { this.setProp(35205, value); } }
        public void set_PLUGSTRIP_COUNTOFN(int index, PropertyValue pv) { this.setProp(35206, index, pv); }
        public PropertyValue PLUGSTRIP_COUNTOFN { set { this.setProp(35206, value); } }
        public void set_PLUGSTRIP_ITEMCOUNT(int index, PropertyValue pv) { this.setProp(35207, index, pv); }
        public PropertyValue PLUGSTRIP_ITEMCOUNT { set { this.setProp(35207, value); } }
        public void set_PLUGSTRIP_COUNTOFCOMMON(int index, PropertyValue pv) { this.setProp(35208, index, pv); }
        public PropertyValue PLUGSTRIP_COUNTOFCOMMON { set { this.setProp(35208, value); } }
        public void set_PLUGSTRIP_COUNTOFINTERNALOBJECTS(int index, PropertyValue pv) { this.setProp(35209, index, pv); }
        public PropertyValue PLUGSTRIP_COUNTOFINTERNALOBJECTS { set { this.setProp(35209, value); } }
        public void set_PLUGSTRIP_COUNTOFPINS(int index, PropertyValue pv) { this.setProp(35210, index, pv); }
        public PropertyValue PLUGSTRIP_COUNTOFPINS { set { this.setProp(35210, value); } }
        public void set_PLUGSTRIP_COUNTOFSOCKETS(int index, PropertyValue pv) { this.setProp(35211, index, pv); }
        public PropertyValue PLUGSTRIP_COUNTOFSOCKETS { set { this.setProp(35211, value); } }
        /// <summary>
        /// Indexed writer for key 35212, the same key PLUGSTRIP_COUNTOFJOINED writes without an
        /// index, so callers write list[i] = value for it.
        /// </summary>
        public PropertyValue this[int index] { set { this.setProp(35212, index, value); } }
        public PropertyValue PLUGSTRIP_COUNTOFJOINED { set { this.setProp(35212, value); } }
        protected override void Dispose(bool disposing)
        {
            // With disposing true, the return inside try skips the unmanaged branch below, while
            // finally still calls base.Dispose(true) after ReleaseManaged.
            if (disposing)
            {
                try
                {
                    this.ReleaseManaged();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            // Reached only when disposing is false; base.Dispose(false) runs even if
            // ReleaseUnmanaged throws.
            try
            {
                this.ReleaseUnmanaged();
            }
            finally
            {
                base.Dispose(false);
            }
        }
        private void ReleaseManaged()
        {
        }
        private void ReleaseUnmanaged()
        {
        }
    }
}
