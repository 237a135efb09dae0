/*
 * Writes cable values onto a StorableObject through the inherited setProp, with each value keyed
 * by a fixed AnyPropertyId literal. Most ids have two entry points: a set-only named property that
 * calls setProp(id, value), and a set_X(index, pv) method that calls setProp(id, index, pv). For
 * the last id, 0x8927, the class indexer takes the indexed role instead of a set_ method. No
 * member here reads a value back. Dispose runs a local release step, then the base Dispose.
 */
namespace Quadato.DorvaLix.DataModel.EObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class CablePropertyList : FunctionPropertyList
    {
        /// <summary>
        /// Hands obj to the FunctionPropertyList constructor; the parameterless overload below
        /// calls the base's parameterless constructor instead.
        /// </summary>
        public CablePropertyList(StorableObject obj) : base(obj)
        {
        }

        public CablePropertyList()
        {
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        public void set_CABLE_COUNTOFUSEDWIRES(int index, PropertyValue pv)
        {
            // The indexed form of CABLE_COUNTOFUSEDWIRES uses the same id, 0x891c, and forwards
            // index to setProp's three-argument overload. The named setter below uses the
            // two-argument overload.
            this.setProp((AnyPropertyId) 0x891cL, index, pv);
        }

        public PropertyValue CABLE_COUNTOFUSEDWIRES
        {
            set
            {
                this.setProp((AnyPropertyId) 0x891cL, value);
            }
        }

        public void set_CABLE_COUNTOFFREEWIRES(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x891dL, index, pv);
        }

        public PropertyValue CABLE_COUNTOFFREEWIRES
        {
            set
            {
                this.setProp((AnyPropertyId) 0x891dL, value);
            }
        }

        public void set_CABLE_COUNTOFSHIELDS(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x891eL, index, pv);
        }

        public PropertyValue CABLE_COUNTOFSHIELDS
        {
            set
            {
                this.setProp((AnyPropertyId) 0x891eL, value);
            }
        }

        public void set_CABLE_COUNTOFPEWIRES(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x891fL, index, pv);
        }

        public PropertyValue CABLE_COUNTOFPEWIRES
        {
            set
            {
                this.setProp((AnyPropertyId) 0x891fL, value);
            }
        }

        public void set_CABLE_COUNTOFNWIRES(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x8920L, index, pv);
        }

        public PropertyValue CABLE_COUNTOFNWIRES
        {
            set
            {
                this.setProp((AnyPropertyId) 0x8920L, value);
            }
        }

        /// <summary>
        /// Each setter writes only its own id. Setting the normal-wire count here does not update
        /// the used, free or all-wire counts, which have separate ids.
        /// </summary>
        public void set_CABLE_COUNTOFNORMALWIRES(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x8921L, index, pv);
        }

        public PropertyValue CABLE_COUNTOFNORMALWIRES
        {
            set
            {
                this.setProp((AnyPropertyId) 0x8921L, value);
            }
        }

        public void set_CABLE_DIAGRAMPAGE(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x8922L, index, pv);
        }

        public PropertyValue CABLE_DIAGRAMPAGE
        {
            set
            {
                this.setProp((AnyPropertyId) 0x8922L, value);
            }
        }

        public void set_CABLE_CONNECTIONDIAGRAMPAGE(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x8923L, index, pv);
        }

        public PropertyValue CABLE_CONNECTIONDIAGRAMPAGE
        {
            set
            {
                this.setProp((AnyPropertyId) 0x8923L, value);
            }
        }

        public void set_CABLE_COUNTOFALLWIRES(int index, PropertyValue pv)
        {
            // The ids step by one from 0x891c up to 0x8924 here. The next pair uses 0x8926, so
            // each value is told apart only by its literal.
            this.setProp((AnyPropertyId) 0x8924L, index, pv);
        }

        public PropertyValue CABLE_COUNTOFALLWIRES
        {
            set
            {
                this.setProp((AnyPropertyId) 0x8924L, value);
            }
        }

        public void set_CABLE_COUNTOFWIRES_DESTINATION(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x8926L, index, pv);
        }

        public PropertyValue CABLE_COUNTOFWIRES_DESTINATION
        {
            set
            {
                this.setProp((AnyPropertyId) 0x8926L, value);
            }
        }

        /// <summary>
        /// Writes CABLE_DISTRIBUTORS at a position. For example, list[3] = pv calls setProp(0x8927,
        /// 3, pv), the same id the named property below writes without an index.
        /// </summary>
        public PropertyValue this[int index]
        {
            set
            {
                this.setProp((AnyPropertyId) 0x8927L, index, value);
            }
        }

        public PropertyValue CABLE_DISTRIBUTORS
        {
            set
            {
                this.setProp((AnyPropertyId) 0x8927L, value);
            }
        }

        /// <summary>
        /// When disposing is true, ReleaseManaged runs and base.Dispose(true) follows in a finally,
        /// so the base still disposes if the release throws. When it is false, ReleaseUnmanaged and
        /// base.Dispose(false) pair up the same way. The bool is marshalled as one byte.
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
