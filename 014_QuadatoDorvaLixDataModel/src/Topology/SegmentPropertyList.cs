/*
 * Exposes cabling-segment attributes as write-only members. Each one forwards a PropertyValue to
 * the inherited setProp under its own AnyPropertyId key. Every attribute has two entry points: a
 * property setter that writes the value and a set_ method that also passes an index to setProp.
 * Dispose sends cleanup to the private DisposeManaged or DisposeUnmanaged hook, and in both cases
 * then calls the base Dispose with the same flag.
 */
namespace Quadato.DorvaLix.DataModel.Topology
{
    public class SegmentPropertyList : FunctionPropertyList
    {
        /// <summary>
        /// Passes the stored object straight to the base constructor; this class declares no fields
        /// of its own.
        /// </summary>
        public SegmentPropertyList(StorableObject obj) : base(obj)
        {
        }

        /// <summary>
        /// Uses the base class's parameterless constructor, so no stored object is supplied here.
        /// </summary>
        public SegmentPropertyList()
        {
        }

        private void DisposeManaged()
        {
        }

        private void DisposeUnmanaged()
        {
        }

        /// <summary>
        /// The property has only a setter, so assigning it writes under the CABLINGSEGMENT_SOURCE
        /// key and nothing can be read back through it; every attribute below follows the same
        /// pattern.
        /// </summary>
        public PropertyValue CABLINGSEGMENT_SOURCE
        {
            set
            {
                this.setProp(AnyPropertyId.CABLINGSEGMENT_SOURCE, value);
            }
        }

        /// <summary>
        /// This is the indexed form of the setter above: index and value go unchanged to setProp's
        /// three-argument overload, so any checking of the index happens there.
        /// </summary>
        public void set_CABLINGSEGMENT_SOURCE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.CABLINGSEGMENT_SOURCE, index, pv);
        }

        public PropertyValue CABLINGSEGMENT_AUTO_CREATED
        {
            set
            {
                this.setProp(AnyPropertyId.CABLINGSEGMENT_AUTO_CREATED, value);
            }
        }

        public void set_CABLINGSEGMENT_AUTO_CREATED(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.CABLINGSEGMENT_AUTO_CREATED, index, pv);
        }

        public PropertyValue CABLINGSEGMENT_CONNECTIONFILTER
        {
            set
            {
                this.setProp(AnyPropertyId.CABLINGSEGMENT_CONNECTIONFILTER, value);
            }
        }

        public void set_CABLINGSEGMENT_CONNECTIONFILTER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.CABLINGSEGMENT_CONNECTIONFILTER, index, pv);
        }

        public PropertyValue CABLINGSEGMENT_CROSSSECTION
        {
            set
            {
                this.setProp(AnyPropertyId.CABLINGSEGMENT_CROSSSECTION, value);
            }
        }

        public void set_CABLINGSEGMENT_CROSSSECTION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.CABLINGSEGMENT_CROSSSECTION, index, pv);
        }

        public PropertyValue CABLINGSEGMENT_LENGTH_AUTO
        {
            set
            {
                this.setProp(AnyPropertyId.CABLINGSEGMENT_LENGTH_AUTO, value);
            }
        }

        public void set_CABLINGSEGMENT_LENGTH_AUTO(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.CABLINGSEGMENT_LENGTH_AUTO, index, pv);
        }

        public PropertyValue CABLINGSEGMENT_DESTINATION
        {
            set
            {
                this.setProp(AnyPropertyId.CABLINGSEGMENT_DESTINATION, value);
            }
        }

        public void set_CABLINGSEGMENT_DESTINATION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.CABLINGSEGMENT_DESTINATION, index, pv);
        }


        public PropertyValue CABLINGSEGMENT_FILLING
        {
            set
            {
                this.setProp(AnyPropertyId.CABLINGSEGMENT_FILLING, value);
            }
        }

        public void set_CABLINGSEGMENT_FILLING(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.CABLINGSEGMENT_FILLING, index, pv);
        }

        public PropertyValue CABLINGSEGMENT_DUCT_TYPE
        {
            set
            {
                this.setProp(AnyPropertyId.CABLINGSEGMENT_DUCT_TYPE, value);
            }
        }

        public void set_CABLINGSEGMENT_DUCT_TYPE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.CABLINGSEGMENT_DUCT_TYPE, index, pv);
        }

        public PropertyValue CABLINGSEGMENT_HEIGHT_DIFF
        {
            set
            {
                this.setProp(AnyPropertyId.CABLINGSEGMENT_HEIGHT_DIFF, value);
            }
        }

        public void set_CABLINGSEGMENT_HEIGHT_DIFF(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.CABLINGSEGMENT_HEIGHT_DIFF, index, pv);
        }

        /// <summary>
        /// Each setProp call here uses the AnyPropertyId key with the same name as its member, so a
        /// new attribute needs a matching key and both members.
        /// </summary>
        public PropertyValue CABLINGSEGMENT_DIRECTION_OF_HEIGHT_DIFF
        {
            set
            {
                this.setProp(AnyPropertyId.CABLINGSEGMENT_DIRECTION_OF_HEIGHT_DIFF, value);
            }
        }

        public void set_CABLINGSEGMENT_DIRECTION_OF_HEIGHT_DIFF(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.CABLINGSEGMENT_DIRECTION_OF_HEIGHT_DIFF, index, pv);
        }

        /// <summary>
        /// Under the .NET Framework, this attribute makes the method's exception handling also
        /// apply to corrupted-state exceptions.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // When disposing is true only the managed hook runs, and when it is false only the
            // unmanaged hook runs.
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
                    // Returning inside the try keeps this path from falling through to the
                    // unmanaged block below. The finally still calls base.Dispose(true), even if
                    // DisposeManaged throws.
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                // This line is reached only when disposing is false. The finally makes sure
                // base.Dispose(false) still runs if the unmanaged hook throws.
                this.DisposeUnmanaged();
            }
            finally
            {
                base.Dispose(false);
            }
        }


    }
}
