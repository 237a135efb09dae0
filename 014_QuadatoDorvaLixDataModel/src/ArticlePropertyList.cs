/*
 * Writes article and part properties of one storable object. Each property id has two members: an
 * indexed set_ method and a write-only property. Both hand a fixed AnyPropertyId to the inherited
 * setProp, so the caller supplies only a slot index and a value, or just the value. The
 * one-argument constructor hands a StorableObject to StorableObjectPropertyList, and that base
 * class handles every id. Disposal uses the Dispose(bool) pattern: a local release hook runs
 * first, then the base gets the same flag. ARTICLE_CPMS_GUID has no set_ method; its indexed write
 * goes through the class indexer instead.
 */
namespace Quadato.DorvaLix.DataModel
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Adds no fields. All state lives in StorableObjectPropertyList, so this class only maps
    /// member names to AnyPropertyId values before calling setProp.
    /// </summary>
    public class ArticlePropertyList : StorableObjectPropertyList
    {
        /// <summary>
        /// Passes obj straight to the base constructor and keeps no reference of its own, so any
        /// binding between the list and the object is the base class's concern.
        /// </summary>
        public ArticlePropertyList(StorableObject obj) : base(obj)
        {
        }

        /// <summary>
        /// Runs the base class's parameterless constructor; no StorableObject is handed over on
        /// this path.
        /// </summary>
        public ArticlePropertyList()
        {
        }

        /// <summary>
        /// HandleProcessCorruptedStateExceptions lets this method's try/finally blocks run even for
        /// corrupted-state exceptions on runtimes that honour the attribute. MarshalAs U1 makes the
        /// bool marshal as a single byte.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Picks the release hook from the flag. Dispose(true) runs ReleaseManagedResources
            // then base.Dispose(true); Dispose(false) runs ReleaseUnmanagedResources then
            // base.Dispose(false). The flag is passed on unchanged, so the base sees the same
            // path.
            if (disposing)
            {
                // The finally makes base.Dispose(true) run even if ReleaseManagedResources throws;
                // the exception then propagates after the base has finished.
                try
                {
                    this.ReleaseManagedResources();
                }
                finally
                {
                    // Runs last, so anything the local hook touches is released while the
                    // base-class state is still intact.
                    base.Dispose(true);
                }
            }
            else
            {
                // Same guard as the disposing branch: base.Dispose(false) runs whether or not
                // ReleaseUnmanagedResources throws.
                try
                {
                    this.ReleaseUnmanagedResources();
                }
                finally
                {
                    // The false flag tells the base that managed members must not be touched on
                    // this path.
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Called only from Dispose(true), before the base call. It has no statements, so that path
        /// currently comes down to base.Dispose(true).
        /// </summary>
        private void ReleaseManagedResources()
        {
        }
        /// <summary>
        /// Called only from Dispose(false), before the base call. Its body is empty, so that path
        /// currently just runs base.Dispose(false).
        /// </summary>
        private void ReleaseUnmanagedResources()
        {
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_INPUTS: set_ARTICLE_PLCGROUP_DATALENGTH_INPUTS(index, pv)
        /// writes one slot through the indexed setProp, and the write-only property below writes
        /// through the unindexed overload.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_INPUTS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_INPUTS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS, value);
            }
        }

        /// <summary>
        /// The _2 suffix is part of the id name, not a slot number:
        /// set_ARTICLE_PLCGROUP_DATALENGTH_INPUTS_2(0, pv) writes slot 0 of the id
        /// ARTICLE_PLCGROUP_DATALENGTH_INPUTS_2.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_INPUTS_2(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_2, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_INPUTS_2
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_2, value);
            }
        }

        /// <summary>
        /// Indexed and whole-value writers for ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS. Neither checks
        /// index or value; both pass them to setProp as given.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_2 is its own enum member;
        /// set_ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_2(1, pv) becomes
        /// setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_2, 1, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_2(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_2, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_2
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_2, value);
            }
        }

        /// <summary>
        /// The one id here outside the ARTICLE_ and PART_ prefixes, MESSAGEMGMT_MESSAGES. It gets
        /// the same pair: the indexed set_ method and the write-only property, both forwarding to
        /// setProp.
        /// </summary>
        [SpecialName]
        public void set_MESSAGEMGMT_MESSAGES(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.MESSAGEMGMT_MESSAGES, index, pv);
        }

        public PropertyValue MESSAGEMGMT_MESSAGES
        {
            set
            {
                this.setProp(AnyPropertyId.MESSAGEMGMT_MESSAGES, value);
            }
        }
        /// <summary>
        /// ARTICLE_CRAFT_PROCESS has no getter in this class; the set_ method writes a given slot,
        /// and assigning the property writes without an index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CRAFT_PROCESS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CRAFT_PROCESS, index, pv);
        }

        public PropertyValue ARTICLE_CRAFT_PROCESS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CRAFT_PROCESS, value);
            }
        }

        /// <summary>
        /// For example set_ARTICLE_PARTNR(0, pv) becomes setProp(AnyPropertyId.ARTICLE_PARTNR, 0,
        /// pv); the ARTICLE_PARTNR property passes the value with no index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PARTNR(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PARTNR, index, pv);
        }

        public PropertyValue ARTICLE_PARTNR
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PARTNR, value);
            }
        }

        /// <summary>
        /// ARTICLE_TYPENR writers: the indexed set_ method targets one slot through setProp, and
        /// the write-only property calls the two-argument setProp.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_TYPENR(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_TYPENR, index, pv);
        }

        public PropertyValue ARTICLE_TYPENR
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_TYPENR, value);
            }
        }

        /// <summary>
        /// Indexed and whole-value writers for ARTICLE_ORDERNR; the index is not range-checked
        /// here, so any int reaches setProp.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ORDERNR(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ORDERNR, index, pv);
        }

        public PropertyValue ARTICLE_ORDERNR
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ORDERNR, value);
            }
        }

        /// <summary>
        /// ARTICLE_DESCR1: the set_ method passes (id, index, pv) and the property passes (id,
        /// value); the 1 is part of the id name, not a slot.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DESCR1(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DESCR1, index, pv);
        }

        public PropertyValue ARTICLE_DESCR1
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DESCR1, value);
            }
        }

        /// <summary>
        /// ARTICLE_DESCR2 is a separate id from ARTICLE_DESCR1; set_ARTICLE_DESCR2(0, pv) writes
        /// slot 0 of ARTICLE_DESCR2 only.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DESCR2(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DESCR2, index, pv);
        }

        public PropertyValue ARTICLE_DESCR2
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DESCR2, value);
            }
        }

        /// <summary>
        /// ARTICLE_DESCR3 writers: one slot through the indexed setProp, or the whole value through
        /// the write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DESCR3(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DESCR3, index, pv);
        }

        public PropertyValue ARTICLE_DESCR3
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DESCR3, value);
            }
        }

        /// <summary>
        /// ARTICLE_MANUFACTURER has its own pair: the set_ method for a given slot, the write-only
        /// property for the unindexed call.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_MANUFACTURER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_MANUFACTURER, index, pv);
        }

        public PropertyValue ARTICLE_MANUFACTURER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_MANUFACTURER, value);
            }
        }

        /// <summary>
        /// Indexed and whole-value writers for ARTICLE_SUPPLIER, both plain forwards to the
        /// inherited setProp with the id fixed.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SUPPLIER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SUPPLIER, index, pv);
        }

        public PropertyValue ARTICLE_SUPPLIER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SUPPLIER, value);
            }
        }

        /// <summary>
        /// ARTICLE_NOTE: set_ARTICLE_NOTE(index, pv) hands the index through unchanged; the
        /// property form has no index argument at all.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_NOTE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_NOTE, index, pv);
        }

        public PropertyValue ARTICLE_NOTE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_NOTE, value);
            }
        }

        /// <summary>
        /// ARTICLE_MACRO writers. ARTICLE_MACRONAME and ARTICLE_3DMACRO are separate ids with their
        /// own pairs further down.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_MACRO(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_MACRO, index, pv);
        }

        public PropertyValue ARTICLE_MACRO
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_MACRO, value);
            }
        }

        /// <summary>
        /// ARTICLE_CODELETTER: write-only pair, one member per calling style, each passing
        /// AnyPropertyId.ARTICLE_CODELETTER to setProp.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CODELETTER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CODELETTER, index, pv);
        }

        public PropertyValue ARTICLE_CODELETTER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CODELETTER, value);
            }
        }

        /// <summary>
        /// ARTICLE_HEIGHT writers; the panel and door heights below use separate ids, so writing
        /// this one does not touch them here.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_HEIGHT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_HEIGHT, index, pv);
        }

        public PropertyValue ARTICLE_HEIGHT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_HEIGHT, value);
            }
        }

        /// <summary>
        /// For example set_ARTICLE_WIDTH(2, pv) becomes setProp(AnyPropertyId.ARTICLE_WIDTH, 2,
        /// pv); the ARTICLE_WIDTH property drops the index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_WIDTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_WIDTH, index, pv);
        }

        public PropertyValue ARTICLE_WIDTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_WIDTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_DEPTH: indexed set_ method and write-only property, both forwarding the fixed id
        /// and the caller's value unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DEPTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DEPTH, index, pv);
        }

        public PropertyValue ARTICLE_DEPTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DEPTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_SPACING_WIDTH writers; only the property below carries the deprecation
        /// attributes, so this indexed method remains visible and warning-free.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SPACING_WIDTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SPACING_WIDTH, index, pv);
        }

        /// <summary>
        /// Obsolete makes every use of this property raise a compiler warning with the given text,
        /// and EditorBrowsable Never hides it from IntelliSense; the setter still forwards
        /// normally.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("This property has been deprecated.")]
        public PropertyValue ARTICLE_SPACING_WIDTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SPACING_WIDTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_SPACING_HEIGHT writers: set_ARTICLE_SPACING_HEIGHT(index, pv) writes one slot;
        /// the property form is deprecated below.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SPACING_HEIGHT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SPACING_HEIGHT, index, pv);
        }

        /// <summary>
        /// Deprecated and hidden from the editor like ARTICLE_SPACING_WIDTH. Callers of the
        /// property get a warning, but the value still reaches setProp.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("This property has been deprecated.")]
        public PropertyValue ARTICLE_SPACING_HEIGHT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SPACING_HEIGHT, value);
            }
        }

        /// <summary>
        /// ARTICLE_CHARACTERISTICS: the set_ method sends (id, index, pv), the write-only property
        /// sends (id, value) to the inherited setProp.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CHARACTERISTICS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CHARACTERISTICS, index, pv);
        }

        public PropertyValue ARTICLE_CHARACTERISTICS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CHARACTERISTICS, value);
            }
        }

        /// <summary>
        /// ARTICLE_MACRONAME is an id distinct from ARTICLE_MACRO; its pair forwards to setProp in
        /// the same two calling styles.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_MACRONAME(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_MACRONAME, index, pv);
        }

        public PropertyValue ARTICLE_MACRONAME
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_MACRONAME, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCISBUSCOUPLER writers; no type check happens here, so whatever PropertyValue
        /// the caller builds goes to setProp as is.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCISBUSCOUPLER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCISBUSCOUPLER, index, pv);
        }

        public PropertyValue ARTICLE_PLCISBUSCOUPLER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCISBUSCOUPLER, value);
            }
        }

        /// <summary>
        /// Indexed and whole-value writers for ARTICLE_PLCISCPU, each a one-line forward with the
        /// id fixed.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCISCPU(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCISCPU, index, pv);
        }

        public PropertyValue ARTICLE_PLCISCPU
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCISCPU, value);
            }
        }

        /// <summary>
        /// ARTICLE_ADDITIONALTEXT: this indexed set_ method has no Obsolete attribute, unlike the
        /// property below, so it stays visible in IntelliSense.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ADDITIONALTEXT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ADDITIONALTEXT, index, pv);
        }

        /// <summary>
        /// Marked internal-use-only and hidden from IntelliSense; using it from code still
        /// compiles, but with an obsolete warning.
        /// </summary>
        [Obsolete("This property is for internal use only."), EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue ARTICLE_ADDITIONALTEXT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ADDITIONALTEXT, value);
            }
        }

        /// <summary>
        /// ARTICLE_MOUNTINGSITE: the set_ method writes a given slot, the property writes through
        /// the setProp overload without an index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_MOUNTINGSITE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_MOUNTINGSITE, index, pv);
        }

        public PropertyValue ARTICLE_MOUNTINGSITE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_MOUNTINGSITE, value);
            }
        }

        /// <summary>
        /// ARTICLE_PARTTYPE writers; for example set_ARTICLE_PARTTYPE(0, pv) calls
        /// setProp(AnyPropertyId.ARTICLE_PARTTYPE, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PARTTYPE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PARTTYPE, index, pv);
        }

        public PropertyValue ARTICLE_PARTTYPE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PARTTYPE, value);
            }
        }

        /// <summary>
        /// ARTICLE_VARIANT: write-only pair forwarding to setProp; the busbar holder and rail
        /// variants below are separate ids.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_VARIANT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_VARIANT, index, pv);
        }

        public PropertyValue ARTICLE_VARIANT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_VARIANT, value);
            }
        }

        /// <summary>
        /// Indexed and whole-value writers for ARTICLE_ACCESSORYID; the property has no getter, so
        /// the value cannot be read back through it.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ACCESSORYID(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ACCESSORYID, index, pv);
        }

        public PropertyValue ARTICLE_ACCESSORYID
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ACCESSORYID, value);
            }
        }

        /// <summary>
        /// ARTICLE_FUNCTIONGROUP: set_ method for one slot, write-only property for the unindexed
        /// call, both fixed to this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_FUNCTIONGROUP(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_FUNCTIONGROUP, index, pv);
        }

        public PropertyValue ARTICLE_FUNCTIONGROUP
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_FUNCTIONGROUP, value);
            }
        }

        /// <summary>
        /// ARTICLE_PIECETYPE writers, forwarding index and value untouched to the inherited
        /// setProp.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PIECETYPE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PIECETYPE, index, pv);
        }

        public PropertyValue ARTICLE_PIECETYPE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PIECETYPE, value);
            }
        }

        /// <summary>
        /// ARTICLE_PRODUCTSUBGROUP: one of the product group ids alongside ARTICLE_PRODUCTGROUP and
        /// ARTICLE_PRODUCTTOPGROUP, each with its own pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PRODUCTSUBGROUP(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PRODUCTSUBGROUP, index, pv);
        }

        public PropertyValue ARTICLE_PRODUCTSUBGROUP
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PRODUCTSUBGROUP, value);
            }
        }

        /// <summary>
        /// ARTICLE_ASSEMBLY writers; the indexed set_ method is unattributed, while the property
        /// below is internal-use-only.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ASSEMBLY(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ASSEMBLY, index, pv);
        }

        /// <summary>
        /// Hidden from IntelliSense and flagged obsolete as internal-use-only; any assignment
        /// compiles with a warning and still calls setProp.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("This property is for internal use only.")]
        public PropertyValue ARTICLE_ASSEMBLY
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ASSEMBLY, value);
            }
        }

        /// <summary>
        /// ARTICLE_CABLETYPE: the set_ method passes (id, index, pv), and the write-only property
        /// passes (id, value).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CABLETYPE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CABLETYPE, index, pv);
        }

        public PropertyValue ARTICLE_CABLETYPE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CABLETYPE, value);
            }
        }

        /// <summary>
        /// ARTICLE_CABLEWIRECOUNT writers. ARTICLE_PE_WIRE_COUNT further down is a separate id with
        /// its own pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CABLEWIRECOUNT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CABLEWIRECOUNT, index, pv);
        }

        public PropertyValue ARTICLE_CABLEWIRECOUNT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CABLEWIRECOUNT, value);
            }
        }

        /// <summary>
        /// For example set_ARTICLE_CABLEWIRECROSSSECTION(1, pv) becomes
        /// setProp(AnyPropertyId.ARTICLE_CABLEWIRECROSSSECTION, 1, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CABLEWIRECROSSSECTION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CABLEWIRECROSSSECTION, index, pv);
        }

        public PropertyValue ARTICLE_CABLEWIRECROSSSECTION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CABLEWIRECROSSSECTION, value);
            }
        }

        /// <summary>
        /// ARTICLE_VOLTAGE: indexed and whole-value writers; the IEC, UL, CSA and coil voltage ids
        /// below each have their own pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_VOLTAGE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_VOLTAGE, index, pv);
        }

        public PropertyValue ARTICLE_VOLTAGE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_VOLTAGE, value);
            }
        }

        /// <summary>
        /// ARTICLE_CABLEDISPLAYFORM writers, both single-line forwards to setProp with this id
        /// fixed.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CABLEDISPLAYFORM(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CABLEDISPLAYFORM, index, pv);
        }

        public PropertyValue ARTICLE_CABLEDISPLAYFORM
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CABLEDISPLAYFORM, value);
            }
        }

        /// <summary>
        /// ARTICLE_PINCOUNT: the set_ method targets one slot, and assigning the property calls
        /// setProp with no index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PINCOUNT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PINCOUNT, index, pv);
        }

        public PropertyValue ARTICLE_PINCOUNT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PINCOUNT, value);
            }
        }

        /// <summary>
        /// Indexed and whole-value writers for ARTICLE_CONNECTIONCROSSSECTION; neither validates
        /// the value before passing it on.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CONNECTIONCROSSSECTION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CONNECTIONCROSSSECTION, index, pv);
        }

        public PropertyValue ARTICLE_CONNECTIONCROSSSECTION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CONNECTIONCROSSSECTION, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICE_ID writers; ARTICLE_PLCDEVICE_INDEX is a different id with its own
        /// pair further down.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICE_ID(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICE_ID, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICE_ID
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICE_ID, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCOBJECT_DESCRIPTION: the set_ method writes slot index, and the write-only
        /// property writes without one.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCOBJECT_DESCRIPTION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCOBJECT_DESCRIPTION, index, pv);
        }

        public PropertyValue ARTICLE_PLCOBJECT_DESCRIPTION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCOBJECT_DESCRIPTION, value);
            }
        }

        /// <summary>
        /// ARTICLE_CONNECTIONDESIGNATION writers forwarding the fixed id to setProp in both calling
        /// styles.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CONNECTIONDESIGNATION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CONNECTIONDESIGNATION, index, pv);
        }

        public PropertyValue ARTICLE_CONNECTIONDESIGNATION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CONNECTIONDESIGNATION, value);
            }
        }

        /// <summary>
        /// ARTICLE_ASSEMBLY_POS_PLACE_SPREADED: indexed set_ method and write-only property, named
        /// as they stand in AnyPropertyId.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ASSEMBLY_POS_PLACE_SPREADED(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ASSEMBLY_POS_PLACE_SPREADED, index, pv);
        }

        public PropertyValue ARTICLE_ASSEMBLY_POS_PLACE_SPREADED
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ASSEMBLY_POS_PLACE_SPREADED, value);
            }
        }

        /// <summary>
        /// ARTICLE_PRODUCTGROUP writers; for example set_ARTICLE_PRODUCTGROUP(0, pv) calls
        /// setProp(AnyPropertyId.ARTICLE_PRODUCTGROUP, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PRODUCTGROUP(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PRODUCTGROUP, index, pv);
        }

        public PropertyValue ARTICLE_PRODUCTGROUP
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PRODUCTGROUP, value);
            }
        }

        /// <summary>
        /// ARTICLE_QUANTITYUNIT: both members only write, one per slot index and one for the value
        /// as a whole.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_QUANTITYUNIT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_QUANTITYUNIT, index, pv);
        }

        public PropertyValue ARTICLE_QUANTITYUNIT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_QUANTITYUNIT, value);
            }
        }

        /// <summary>
        /// Indexed and whole-value writers for ARTICLE_PRICEUNIT, each passing the caller's
        /// PropertyValue through unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PRICEUNIT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PRICEUNIT, index, pv);
        }

        public PropertyValue ARTICLE_PRICEUNIT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PRICEUNIT, value);
            }
        }

        /// <summary>
        /// ARTICLE_GROUPNUMBER: the set_ method sends (id, index, pv), the property sends (id,
        /// value) to the inherited setProp.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_GROUPNUMBER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_GROUPNUMBER, index, pv);
        }

        public PropertyValue ARTICLE_GROUPNUMBER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_GROUPNUMBER, value);
            }
        }

        /// <summary>
        /// ARTICLE_PICTUREFILE writers; the string or path content is whatever the PropertyValue
        /// holds, with no handling here.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PICTUREFILE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PICTUREFILE, index, pv);
        }

        public PropertyValue ARTICLE_PICTUREFILE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PICTUREFILE, value);
            }
        }

        /// <summary>
        /// ARTICLE_WEIGHT: ARTICLE_WEIGHT_DISPLAY_UNIT, ARTICLE_WEIGHT_FULL and ARTICLE_CABLEWEIGHT
        /// are separate ids, so this pair writes only ARTICLE_WEIGHT.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_WEIGHT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_WEIGHT, index, pv);
        }

        public PropertyValue ARTICLE_WEIGHT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_WEIGHT, value);
            }
        }

        /// <summary>
        /// ARTICLE_MOUNTINGSPACE writers; the panel and door mounting space ids below are distinct
        /// members with their own pairs.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_MOUNTINGSPACE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_MOUNTINGSPACE, index, pv);
        }

        public PropertyValue ARTICLE_MOUNTINGSPACE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_MOUNTINGSPACE, value);
            }
        }

        /// <summary>
        /// ARTICLE_CERTIFICATE: the base certificate id; the UL, VDE, CE and ATEX variants each
        /// have their own pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CERTIFICATE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CERTIFICATE, index, pv);
        }

        public PropertyValue ARTICLE_CERTIFICATE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CERTIFICATE, value);
            }
        }

        /// <summary>
        /// ARTICLE_CERTIFICATE_UL writers: set_ method for one slot, write-only property for the
        /// unindexed setProp overload.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CERTIFICATE_UL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CERTIFICATE_UL, index, pv);
        }

        public PropertyValue ARTICLE_CERTIFICATE_UL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CERTIFICATE_UL, value);
            }
        }

        /// <summary>
        /// For example set_ARTICLE_CERTIFICATE_VDE(0, pv) becomes
        /// setProp(AnyPropertyId.ARTICLE_CERTIFICATE_VDE, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CERTIFICATE_VDE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CERTIFICATE_VDE, index, pv);
        }

        public PropertyValue ARTICLE_CERTIFICATE_VDE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CERTIFICATE_VDE, value);
            }
        }

        /// <summary>
        /// ARTICLE_ATTRIBUTE_VALUE: indexed and whole-value writers with no getter, forwarding
        /// straight to setProp.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ATTRIBUTE_VALUE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ATTRIBUTE_VALUE, index, pv);
        }

        public PropertyValue ARTICLE_ATTRIBUTE_VALUE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ATTRIBUTE_VALUE, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCISPOWERSUPPLY writers, one of several PLCIS ids each handled by its own
        /// identical pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCISPOWERSUPPLY(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCISPOWERSUPPLY, index, pv);
        }

        public PropertyValue ARTICLE_PLCISPOWERSUPPLY
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCISPOWERSUPPLY, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCISBUSDISTRIBUTOR: the set_ method passes the index through, and the property
        /// form omits it.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCISBUSDISTRIBUTOR(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCISBUSDISTRIBUTOR, index, pv);
        }

        public PropertyValue ARTICLE_PLCISBUSDISTRIBUTOR
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCISBUSDISTRIBUTOR, value);
            }
        }

        /// <summary>
        /// ARTICLE_IS_ACCESSORY writers; ARTICLE_ACCESSORYID above is a different id and is not
        /// written by this pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_IS_ACCESSORY(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_IS_ACCESSORY, index, pv);
        }

        public PropertyValue ARTICLE_IS_ACCESSORY
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_IS_ACCESSORY, value);
            }
        }

        /// <summary>
        /// ARTICLE_CABLELENGTH: write-only pair; ARTICLE_DELIVERYLENGTH and ARTICLE_STROKELENGTH
        /// are separate ids.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CABLELENGTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CABLELENGTH, index, pv);
        }

        public PropertyValue ARTICLE_CABLELENGTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CABLELENGTH, value);
            }
        }

        /// <summary>
        /// Indexed and whole-value writers for ARTICLE_ERPNR, each a direct setProp call with the
        /// id fixed.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ERPNR(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ERPNR, index, pv);
        }

        public PropertyValue ARTICLE_ERPNR
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ERPNR, value);
            }
        }

        /// <summary>
        /// ARTICLE_PREASSEMBLED writers; only the property carries the internal-use-only
        /// attributes, so this indexed method shows in IntelliSense.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PREASSEMBLED(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PREASSEMBLED, index, pv);
        }

        /// <summary>
        /// Obsolete with an internal-use message and hidden from the editor; assignments still
        /// compile, with a warning, and still reach setProp.
        /// </summary>
        [Obsolete("This property is for internal use only."), EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue ARTICLE_PREASSEMBLED
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PREASSEMBLED, value);
            }
        }

        /// <summary>
        /// ARTICLE_DELIVERYLENGTH: the set_ method writes one slot, and assigning the property
        /// writes with no index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DELIVERYLENGTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DELIVERYLENGTH, index, pv);
        }

        public PropertyValue ARTICLE_DELIVERYLENGTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DELIVERYLENGTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_WEIGHT_DISPLAY_UNIT writers, kept separate from ARTICLE_WEIGHT by their own enum
        /// member.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_WEIGHT_DISPLAY_UNIT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_WEIGHT_DISPLAY_UNIT, index, pv);
        }

        public PropertyValue ARTICLE_WEIGHT_DISPLAY_UNIT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_WEIGHT_DISPLAY_UNIT, value);
            }
        }

        /// <summary>
        /// ARTICLE_UNIQUEID: for example set_ARTICLE_UNIQUEID(0, pv) calls
        /// setProp(AnyPropertyId.ARTICLE_UNIQUEID, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_UNIQUEID(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_UNIQUEID, index, pv);
        }

        public PropertyValue ARTICLE_UNIQUEID
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_UNIQUEID, value);
            }
        }

        /// <summary>
        /// ARTICLE_SYMBOLFILE writers; the indexed method is unattributed, while the property below
        /// is deprecated.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SYMBOLFILE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SYMBOLFILE, index, pv);
        }

        /// <summary>
        /// Deprecated and hidden from IntelliSense; any use warns at compile time, but the setter
        /// forwards to setProp as before.
        /// </summary>
        [Obsolete("This property has been deprecated."), EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue ARTICLE_SYMBOLFILE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SYMBOLFILE, value);
            }
        }

        /// <summary>
        /// ARTICLE_SYMBOLNUMBER: set_ARTICLE_SYMBOLNUMBER(index, pv) stays un-deprecated, unlike
        /// the property that follows.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SYMBOLNUMBER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SYMBOLNUMBER, index, pv);
        }

        /// <summary>
        /// Same deprecation as ARTICLE_SYMBOLFILE: compiler warning on use, hidden from the editor,
        /// behaviour unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("This property has been deprecated.")]
        public PropertyValue ARTICLE_SYMBOLNUMBER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SYMBOLNUMBER, value);
            }
        }

        /// <summary>
        /// ARTICLE_BENDINGRADIUS writers; ARTICLE_BENDINGRADIUS_COPPER further down is a separate
        /// id with its own pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BENDINGRADIUS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BENDINGRADIUS, index, pv);
        }

        public PropertyValue ARTICLE_BENDINGRADIUS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BENDINGRADIUS, value);
            }
        }

        /// <summary>
        /// ARTICLE_CABLEDESIGNATION: indexed and whole-value writers forwarding the fixed id to
        /// setProp.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CABLEDESIGNATION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CABLEDESIGNATION, index, pv);
        }

        public PropertyValue ARTICLE_CABLEDESIGNATION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CABLEDESIGNATION, value);
            }
        }

        /// <summary>
        /// ARTICLE_OUTERDIAMETER: the set_ method targets slot index, and the write-only property
        /// calls setProp without one.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_OUTERDIAMETER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_OUTERDIAMETER, index, pv);
        }

        public PropertyValue ARTICLE_OUTERDIAMETER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_OUTERDIAMETER, value);
            }
        }

        /// <summary>
        /// ARTICLE_COPPERNUMBER writers, both simple forwards with no checks on index or value.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_COPPERNUMBER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_COPPERNUMBER, index, pv);
        }

        public PropertyValue ARTICLE_COPPERNUMBER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_COPPERNUMBER, value);
            }
        }

        /// <summary>
        /// ARTICLE_CABLEWEIGHT: write-only pair, distinct from ARTICLE_WEIGHT through its own
        /// AnyPropertyId member.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CABLEWEIGHT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CABLEWEIGHT, index, pv);
        }

        public PropertyValue ARTICLE_CABLEWEIGHT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CABLEWEIGHT, value);
            }
        }

        /// <summary>
        /// ARTICLE_WIRECROSSSECTION_UNIT writers; ARTICLE_CONNECTION_WIRECROSSSECTION_UNIT below is
        /// a different id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_WIRECROSSSECTION_UNIT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_WIRECROSSSECTION_UNIT, index, pv);
        }

        public PropertyValue ARTICLE_WIRECROSSSECTION_UNIT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_WIRECROSSSECTION_UNIT, value);
            }
        }

        /// <summary>
        /// ARTICLE_WIRECROSSSECTION_AND_DIAMETER: the set_ method sends (id, index, pv), the
        /// property sends (id, value).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_WIRECROSSSECTION_AND_DIAMETER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_WIRECROSSSECTION_AND_DIAMETER, index, pv);
        }

        public PropertyValue ARTICLE_WIRECROSSSECTION_AND_DIAMETER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_WIRECROSSSECTION_AND_DIAMETER, value);
            }
        }

        /// <summary>
        /// ARTICLE_VOLTAGETYPE writers; for example set_ARTICLE_VOLTAGETYPE(0, pv) calls
        /// setProp(AnyPropertyId.ARTICLE_VOLTAGETYPE, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_VOLTAGETYPE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_VOLTAGETYPE, index, pv);
        }

        public PropertyValue ARTICLE_VOLTAGETYPE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_VOLTAGETYPE, value);
            }
        }

        /// <summary>
        /// ARTICLE_ELECTRICALCURRENT: indexed and whole-value writers with no getter in this class.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ELECTRICALCURRENT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ELECTRICALCURRENT, index, pv);
        }

        public PropertyValue ARTICLE_ELECTRICALCURRENT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ELECTRICALCURRENT, value);
            }
        }

        /// <summary>
        /// ARTICLE_ELECTRICALPOWER writers: one slot through the indexed overload, or the value
        /// through the two-argument one.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ELECTRICALPOWER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ELECTRICALPOWER, index, pv);
        }

        public PropertyValue ARTICLE_ELECTRICALPOWER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ELECTRICALPOWER, value);
            }
        }

        /// <summary>
        /// ARTICLE_HOLDINGPOWER: write-only pair forwarding the caller's PropertyValue unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_HOLDINGPOWER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_HOLDINGPOWER, index, pv);
        }

        public PropertyValue ARTICLE_HOLDINGPOWER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_HOLDINGPOWER, value);
            }
        }

        /// <summary>
        /// ARTICLE_POWERDISSIPATION writers, each a single setProp call with this id fixed.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_POWERDISSIPATION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_POWERDISSIPATION, index, pv);
        }

        public PropertyValue ARTICLE_POWERDISSIPATION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_POWERDISSIPATION, value);
            }
        }

        /// <summary>
        /// ARTICLE_TRIGGERCURRENT: the set_ method passes the index through, and the property form
        /// has none.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_TRIGGERCURRENT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_TRIGGERCURRENT, index, pv);
        }

        public PropertyValue ARTICLE_TRIGGERCURRENT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_TRIGGERCURRENT, value);
            }
        }

        /// <summary>
        /// ARTICLE_3DMACRO writers; the identifier starts with a digit after the prefix, so call
        /// sites must spell it exactly as ARTICLE_3DMACRO.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_3DMACRO(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_3DMACRO, index, pv);
        }

        public PropertyValue ARTICLE_3DMACRO
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_3DMACRO, value);
            }
        }

        /// <summary>
        /// ARTICLE_SUBCRAFT_ELECTRICAL: the SUBCRAFT ids are separate from the CRAFT ids below,
        /// each with its own pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SUBCRAFT_ELECTRICAL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_ELECTRICAL, index, pv);
        }

        public PropertyValue ARTICLE_SUBCRAFT_ELECTRICAL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_ELECTRICAL, value);
            }
        }

        /// <summary>
        /// ARTICLE_PANELMOUNTINGSPACE writers, distinct from ARTICLE_MOUNTINGSPACE and
        /// ARTICLE_DOORMOUNTINGSPACE.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PANELMOUNTINGSPACE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PANELMOUNTINGSPACE, index, pv);
        }

        public PropertyValue ARTICLE_PANELMOUNTINGSPACE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PANELMOUNTINGSPACE, value);
            }
        }

        /// <summary>
        /// ARTICLE_DOORMOUNTINGSPACE: indexed set_ method and write-only property, both fixed to
        /// this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DOORMOUNTINGSPACE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DOORMOUNTINGSPACE, index, pv);
        }

        public PropertyValue ARTICLE_DOORMOUNTINGSPACE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DOORMOUNTINGSPACE, value);
            }
        }

        /// <summary>
        /// ARTICLE_COLOR writers; for example set_ARTICLE_COLOR(1, pv) becomes
        /// setProp(AnyPropertyId.ARTICLE_COLOR, 1, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_COLOR(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_COLOR, index, pv);
        }

        public PropertyValue ARTICLE_COLOR
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_COLOR, value);
            }
        }

        /// <summary>
        /// ARTICLE_MATERIAL: write-only pair; ARTICLE_RAILMATERIAL further down is a separate id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_MATERIAL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_MATERIAL, index, pv);
        }

        public PropertyValue ARTICLE_MATERIAL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_MATERIAL, value);
            }
        }

        /// <summary>
        /// ARTICLE_DEGOFPROTECTION writers passing index and value straight to setProp.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DEGOFPROTECTION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DEGOFPROTECTION, index, pv);
        }

        public PropertyValue ARTICLE_DEGOFPROTECTION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DEGOFPROTECTION, value);
            }
        }

        /// <summary>
        /// ARTICLE_RATEDCROSSSECTIION is used exactly as spelled in AnyPropertyId; this indexed
        /// writer carries no obsolete attribute.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_RATEDCROSSSECTIION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_RATEDCROSSSECTIION, index, pv);
        }

        /// <summary>
        /// Internal-use-only and hidden from IntelliSense; assigning it compiles with a warning and
        /// still writes through setProp.
        /// </summary>
        [Obsolete("This property is for internal use only."), EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue ARTICLE_RATEDCROSSSECTIION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_RATEDCROSSSECTIION, value);
            }
        }

        /// <summary>
        /// ARTICLE_CROSSSECTIONFROM writers; ARTICLE_CROSSSECTIONTILL is the separate id right
        /// below.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CROSSSECTIONFROM(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CROSSSECTIONFROM, index, pv);
        }

        public PropertyValue ARTICLE_CROSSSECTIONFROM
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CROSSSECTIONFROM, value);
            }
        }

        /// <summary>
        /// ARTICLE_CROSSSECTIONTILL: the set_ method writes slot index, and the property writes
        /// without an index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CROSSSECTIONTILL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CROSSSECTIONTILL, index, pv);
        }

        public PropertyValue ARTICLE_CROSSSECTIONTILL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CROSSSECTIONTILL, value);
            }
        }

        /// <summary>
        /// ARTICLE_AWGFROM writers, independent of the CROSSSECTION ids; neither member converts
        /// between them.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_AWGFROM(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_AWGFROM, index, pv);
        }

        public PropertyValue ARTICLE_AWGFROM
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_AWGFROM, value);
            }
        }

        /// <summary>
        /// ARTICLE_AWGTILL: indexed and whole-value writers forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_AWGTILL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_AWGTILL, index, pv);
        }

        public PropertyValue ARTICLE_AWGTILL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_AWGTILL, value);
            }
        }

        /// <summary>
        /// ARTICLE_CURRENTIEC writers; the UL and CSA current ids below are written only through
        /// their own pairs.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CURRENTIEC(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CURRENTIEC, index, pv);
        }

        public PropertyValue ARTICLE_CURRENTIEC
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CURRENTIEC, value);
            }
        }

        /// <summary>
        /// ARTICLE_VOLTAGEIEC: for example set_ARTICLE_VOLTAGEIEC(0, pv) calls
        /// setProp(AnyPropertyId.ARTICLE_VOLTAGEIEC, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_VOLTAGEIEC(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_VOLTAGEIEC, index, pv);
        }

        public PropertyValue ARTICLE_VOLTAGEIEC
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_VOLTAGEIEC, value);
            }
        }

        /// <summary>
        /// ARTICLE_CURRENTUL writers, one per calling style, both write-only.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CURRENTUL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CURRENTUL, index, pv);
        }

        public PropertyValue ARTICLE_CURRENTUL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CURRENTUL, value);
            }
        }

        /// <summary>
        /// ARTICLE_VOLTAGEUL: the set_ method sends (id, index, pv), the property sends (id,
        /// value).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_VOLTAGEUL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_VOLTAGEUL, index, pv);
        }

        public PropertyValue ARTICLE_VOLTAGEUL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_VOLTAGEUL, value);
            }
        }

        /// <summary>
        /// ARTICLE_CURRENTCSA writers forwarding without any check on the PropertyValue.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CURRENTCSA(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CURRENTCSA, index, pv);
        }

        public PropertyValue ARTICLE_CURRENTCSA
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CURRENTCSA, value);
            }
        }

        /// <summary>
        /// ARTICLE_VOLTAGECSA: indexed set_ method and write-only property for this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_VOLTAGECSA(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_VOLTAGECSA, index, pv);
        }

        public PropertyValue ARTICLE_VOLTAGECSA
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_VOLTAGECSA, value);
            }
        }

        /// <summary>
        /// ARTICLE_SUBCRAFT_MECHANICS writers; ARTICLE_CRAFT_MECHANICS is a separate id with its
        /// own pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SUBCRAFT_MECHANICS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_MECHANICS, index, pv);
        }

        public PropertyValue ARTICLE_SUBCRAFT_MECHANICS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_MECHANICS, value);
            }
        }

        /// <summary>
        /// ARTICLE_CONTACTOR_ARRANGEMENT: one slot through the indexed setProp, or the value
        /// without an index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CONTACTOR_ARRANGEMENT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CONTACTOR_ARRANGEMENT, index, pv);
        }

        public PropertyValue ARTICLE_CONTACTOR_ARRANGEMENT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CONTACTOR_ARRANGEMENT, value);
            }
        }

        /// <summary>
        /// ARTICLE_AIRGAP writers, each a one-line forward with AnyPropertyId.ARTICLE_AIRGAP fixed.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_AIRGAP(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_AIRGAP, index, pv);
        }

        public PropertyValue ARTICLE_AIRGAP
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_AIRGAP, value);
            }
        }

        /// <summary>
        /// ARTICLE_CREEPAGEDISTANCE: write-only pair passing the caller's index and value through
        /// unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CREEPAGEDISTANCE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CREEPAGEDISTANCE, index, pv);
        }

        public PropertyValue ARTICLE_CREEPAGEDISTANCE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CREEPAGEDISTANCE, value);
            }
        }

        /// <summary>
        /// ARTICLE_STANDARDINVERS writers, used with the id spelled as it stands in AnyPropertyId.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_STANDARDINVERS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_STANDARDINVERS, index, pv);
        }

        public PropertyValue ARTICLE_STANDARDINVERS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_STANDARDINVERS, value);
            }
        }

        /// <summary>
        /// ARTICLE_CONTACTTYPE: for example set_ARTICLE_CONTACTTYPE(0, pv) becomes
        /// setProp(AnyPropertyId.ARTICLE_CONTACTTYPE, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CONTACTTYPE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CONTACTTYPE, index, pv);
        }

        public PropertyValue ARTICLE_CONTACTTYPE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CONTACTTYPE, value);
            }
        }

        /// <summary>
        /// ARTICLE_DESIGN writers: set_ method for a slot, property for the unindexed overload.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DESIGN(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DESIGN, index, pv);
        }

        public PropertyValue ARTICLE_DESIGN
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DESIGN, value);
            }
        }

        /// <summary>
        /// ARTICLE_CONNECTIONMETHOD: indexed and whole-value writers with no getter here.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CONNECTIONMETHOD(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CONNECTIONMETHOD, index, pv);
        }

        public PropertyValue ARTICLE_CONNECTIONMETHOD
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CONNECTIONMETHOD, value);
            }
        }

        /// <summary>
        /// ARTICLE_ADVANCECONTACTS writers forwarding the fixed id to the inherited setProp.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ADVANCECONTACTS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ADVANCECONTACTS, index, pv);
        }

        public PropertyValue ARTICLE_ADVANCECONTACTS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ADVANCECONTACTS, value);
            }
        }

        /// <summary>
        /// ARTICLE_CODING: the set_ method passes the index through, and the property form omits
        /// it.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CODING(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CODING, index, pv);
        }

        public PropertyValue ARTICLE_CODING
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CODING, value);
            }
        }

        /// <summary>
        /// ARTICLE_FIRMWAREVERSION writers; the value is passed on as given, with no parsing or
        /// checks.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_FIRMWAREVERSION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_FIRMWAREVERSION, index, pv);
        }

        public PropertyValue ARTICLE_FIRMWAREVERSION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_FIRMWAREVERSION, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCTYPE: write-only pair; ARTICLE_PLCSTATIONTYPE further down is a separate id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCTYPE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCTYPE, index, pv);
        }

        public PropertyValue ARTICLE_PLCTYPE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCTYPE, value);
            }
        }

        /// <summary>
        /// ARTICLE_ADDRESSRANGE writers; ARTICLE_ADDRESSRANGE_2 is its own id, not slot 2 of this
        /// one.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ADDRESSRANGE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ADDRESSRANGE, index, pv);
        }

        public PropertyValue ARTICLE_ADDRESSRANGE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ADDRESSRANGE, value);
            }
        }

        /// <summary>
        /// ARTICLE_SALESPRICE_1: the _1 is part of the id name; set_ARTICLE_SALESPRICE_1(0, pv)
        /// writes slot 0 of that id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SALESPRICE_1(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SALESPRICE_1, index, pv);
        }

        public PropertyValue ARTICLE_SALESPRICE_1
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SALESPRICE_1, value);
            }
        }

        /// <summary>
        /// ARTICLE_SALESPRICE_2 writers, a separate enum member from ARTICLE_SALESPRICE_1.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SALESPRICE_2(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SALESPRICE_2, index, pv);
        }

        public PropertyValue ARTICLE_SALESPRICE_2
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SALESPRICE_2, value);
            }
        }

        /// <summary>
        /// ARTICLE_PURCHASEPRICE_1: indexed and whole-value writers; the suffix belongs to the id,
        /// not the index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PURCHASEPRICE_1(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PURCHASEPRICE_1, index, pv);
        }

        public PropertyValue ARTICLE_PURCHASEPRICE_1
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PURCHASEPRICE_1, value);
            }
        }

        /// <summary>
        /// ARTICLE_PURCHASEPRICE_2 writers forwarding its own id to setProp in both styles.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PURCHASEPRICE_2(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PURCHASEPRICE_2, index, pv);
        }

        public PropertyValue ARTICLE_PURCHASEPRICE_2
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PURCHASEPRICE_2, value);
            }
        }

        /// <summary>
        /// ARTICLE_PACKAGINGPRICE_1: the set_ method sends (id, index, pv), and the property sends
        /// (id, value).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PACKAGINGPRICE_1(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PACKAGINGPRICE_1, index, pv);
        }

        public PropertyValue ARTICLE_PACKAGINGPRICE_1
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PACKAGINGPRICE_1, value);
            }
        }

        /// <summary>
        /// ARTICLE_PACKAGINGPRICE_2 writers, separate from the _1 id and from
        /// ARTICLE_PACKAGINGQUANTITY.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PACKAGINGPRICE_2(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PACKAGINGPRICE_2, index, pv);
        }

        public PropertyValue ARTICLE_PACKAGINGPRICE_2
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PACKAGINGPRICE_2, value);
            }
        }

        /// <summary>
        /// ARTICLE_CERTIFICATE_CE: write-only pair, distinct from the plain ARTICLE_CERTIFICATE id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CERTIFICATE_CE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CERTIFICATE_CE, index, pv);
        }

        public PropertyValue ARTICLE_CERTIFICATE_CE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CERTIFICATE_CE, value);
            }
        }

        /// <summary>
        /// ARTICLE_INTRINSICSAFETY writers; for example set_ARTICLE_INTRINSICSAFETY(0, pv) calls
        /// setProp(AnyPropertyId.ARTICLE_INTRINSICSAFETY, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_INTRINSICSAFETY(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_INTRINSICSAFETY, index, pv);
        }

        public PropertyValue ARTICLE_INTRINSICSAFETY
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_INTRINSICSAFETY, value);
            }
        }

        /// <summary>
        /// ARTICLE_SHORTCIRCUITRESISTANT: indexed set_ method and write-only property, both fixed
        /// to this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SHORTCIRCUITRESISTANT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SHORTCIRCUITRESISTANT, index, pv);
        }

        public PropertyValue ARTICLE_SHORTCIRCUITRESISTANT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SHORTCIRCUITRESISTANT, value);
            }
        }

        /// <summary>
        /// ARTICLE_PANELHEIGHT writers, separate from ARTICLE_HEIGHT and ARTICLE_DOORHEIGHT.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PANELHEIGHT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PANELHEIGHT, index, pv);
        }

        public PropertyValue ARTICLE_PANELHEIGHT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PANELHEIGHT, value);
            }
        }

        /// <summary>
        /// ARTICLE_PANELWIDTH: one slot through the indexed overload, or the value through the
        /// unindexed one.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PANELWIDTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PANELWIDTH, index, pv);
        }

        public PropertyValue ARTICLE_PANELWIDTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PANELWIDTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_PANELDEPTH writers forwarding index and value untouched.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PANELDEPTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PANELDEPTH, index, pv);
        }

        public PropertyValue ARTICLE_PANELDEPTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PANELDEPTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_DOORHEIGHT: write-only pair with its own AnyPropertyId member.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DOORHEIGHT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DOORHEIGHT, index, pv);
        }

        public PropertyValue ARTICLE_DOORHEIGHT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DOORHEIGHT, value);
            }
        }

        /// <summary>
        /// ARTICLE_DOORWIDTH writers: the set_ method passes the index, and the property does not.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DOORWIDTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DOORWIDTH, index, pv);
        }

        public PropertyValue ARTICLE_DOORWIDTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DOORWIDTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_DOORDEPTH: indexed and whole-value writers; ARTICLE_DOORTHICKNESS below is a
        /// different id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DOORDEPTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DOORDEPTH, index, pv);
        }

        public PropertyValue ARTICLE_DOORDEPTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DOORDEPTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_PACKAGINGQUANTITY writers, both plain forwards to setProp.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PACKAGINGQUANTITY(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PACKAGINGQUANTITY, index, pv);
        }

        public PropertyValue ARTICLE_PACKAGINGQUANTITY
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PACKAGINGQUANTITY, value);
            }
        }

        /// <summary>
        /// ARTICLE_PE_WIRE_COUNT: separate from ARTICLE_CABLEWIRECOUNT; this pair writes only its
        /// own id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PE_WIRE_COUNT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PE_WIRE_COUNT, index, pv);
        }

        public PropertyValue ARTICLE_PE_WIRE_COUNT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PE_WIRE_COUNT, value);
            }
        }

        /// <summary>
        /// ARTICLE_PRESSURE writers; ARTICLE_PRESSURE_FULL and ARTICLE_PRESSURELEVEL are separate
        /// ids with their own pairs.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PRESSURE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PRESSURE, index, pv);
        }

        public PropertyValue ARTICLE_PRESSURE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PRESSURE, value);
            }
        }

        /// <summary>
        /// ARTICLE_ADJUSTRANGE: for example set_ARTICLE_ADJUSTRANGE(0, pv) becomes
        /// setProp(AnyPropertyId.ARTICLE_ADJUSTRANGE, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ADJUSTRANGE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ADJUSTRANGE, index, pv);
        }

        public PropertyValue ARTICLE_ADJUSTRANGE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ADJUSTRANGE, value);
            }
        }

        /// <summary>
        /// ARTICLE_FLOW writers, distinct from ARTICLE_FLOW_FULL further down.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_FLOW(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_FLOW, index, pv);
        }

        public PropertyValue ARTICLE_FLOW
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_FLOW, value);
            }
        }

        /// <summary>
        /// ARTICLE_THREAD: indexed set_ method and write-only property forwarding this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_THREAD(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_THREAD, index, pv);
        }

        public PropertyValue ARTICLE_THREAD
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_THREAD, value);
            }
        }

        /// <summary>
        /// ARTICLE_INNERDIAMETER writers; ARTICLE_OUTERDIAMETER above has its own pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_INNERDIAMETER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_INNERDIAMETER, index, pv);
        }

        public PropertyValue ARTICLE_INNERDIAMETER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_INNERDIAMETER, value);
            }
        }

        /// <summary>
        /// ARTICLE_STROKELENGTH: the set_ method sends (id, index, pv), and the property sends (id,
        /// value).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_STROKELENGTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_STROKELENGTH, index, pv);
        }

        public PropertyValue ARTICLE_STROKELENGTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_STROKELENGTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_CONNECTION writers, one of several CONNECTION-prefixed ids each with its own
        /// pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CONNECTION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CONNECTION, index, pv);
        }

        public PropertyValue ARTICLE_CONNECTION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CONNECTION, value);
            }
        }

        /// <summary>
        /// ARTICLE_CRAFT_ELECTRICAL: the CRAFT ids are written independently; setting this one does
        /// not touch ARTICLE_SUBCRAFT_ELECTRICAL here.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CRAFT_ELECTRICAL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CRAFT_ELECTRICAL, index, pv);
        }

        public PropertyValue ARTICLE_CRAFT_ELECTRICAL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CRAFT_ELECTRICAL, value);
            }
        }

        /// <summary>
        /// ARTICLE_CRAFT_FLUID writers; ARTICLE_CRAFT_FLUID_UNDEFINED is a separate id below.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CRAFT_FLUID(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CRAFT_FLUID, index, pv);
        }

        public PropertyValue ARTICLE_CRAFT_FLUID
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CRAFT_FLUID, value);
            }
        }

        /// <summary>
        /// ARTICLE_CRAFT_MECHANICS: write-only pair forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CRAFT_MECHANICS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CRAFT_MECHANICS, index, pv);
        }

        public PropertyValue ARTICLE_CRAFT_MECHANICS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CRAFT_MECHANICS, value);
            }
        }

        /// <summary>
        /// ARTICLE_CRAFT_HYDRAULICS writers: one slot through the indexed setProp, or the value
        /// without one.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CRAFT_HYDRAULICS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CRAFT_HYDRAULICS, index, pv);
        }

        public PropertyValue ARTICLE_CRAFT_HYDRAULICS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CRAFT_HYDRAULICS, value);
            }
        }

        /// <summary>
        /// ARTICLE_CRAFT_PNEUMATICS: indexed and whole-value writers with no getter.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CRAFT_PNEUMATICS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CRAFT_PNEUMATICS, index, pv);
        }

        public PropertyValue ARTICLE_CRAFT_PNEUMATICS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CRAFT_PNEUMATICS, value);
            }
        }

        /// <summary>
        /// ARTICLE_CRAFT_LUBRICATION writers, each a single setProp call.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CRAFT_LUBRICATION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CRAFT_LUBRICATION, index, pv);
        }

        public PropertyValue ARTICLE_CRAFT_LUBRICATION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CRAFT_LUBRICATION, value);
            }
        }

        /// <summary>
        /// ARTICLE_CRAFT_COOLING: distinct from ARTICLE_CRAFT_COOLINGLUBRICANT further down.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CRAFT_COOLING(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CRAFT_COOLING, index, pv);
        }

        public PropertyValue ARTICLE_CRAFT_COOLING
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CRAFT_COOLING, value);
            }
        }

        /// <summary>
        /// ARTICLE_PRODUCTTOPGROUP writers; for example set_ARTICLE_PRODUCTTOPGROUP(0, pv) calls
        /// setProp(AnyPropertyId.ARTICLE_PRODUCTTOPGROUP, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PRODUCTTOPGROUP(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PRODUCTTOPGROUP, index, pv);
        }

        public PropertyValue ARTICLE_PRODUCTTOPGROUP
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PRODUCTTOPGROUP, value);
            }
        }

        /// <summary>
        /// ARTICLE_WEAR: the set_ method writes slot index, and the property writes without one.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_WEAR(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_WEAR, index, pv);
        }

        public PropertyValue ARTICLE_WEAR
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_WEAR, value);
            }
        }

        /// <summary>
        /// ARTICLE_SPARE writers forwarding the caller's PropertyValue unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SPARE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SPARE, index, pv);
        }

        public PropertyValue ARTICLE_SPARE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SPARE, value);
            }
        }

        /// <summary>
        /// ARTICLE_MAINTENANCE: write-only pair fixed to this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_MAINTENANCE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_MAINTENANCE, index, pv);
        }

        public PropertyValue ARTICLE_MAINTENANCE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_MAINTENANCE, value);
            }
        }

        /// <summary>
        /// ARTICLE_LIFETIME writers, both one-line forwards to the inherited setProp.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_LIFETIME(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_LIFETIME, index, pv);
        }

        public PropertyValue ARTICLE_LIFETIME
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_LIFETIME, value);
            }
        }

        /// <summary>
        /// ARTICLE_STRESS: indexed set_ method and write-only property for this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_STRESS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_STRESS, index, pv);
        }

        public PropertyValue ARTICLE_STRESS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_STRESS, value);
            }
        }

        /// <summary>
        /// ARTICLE_USAGE writers: the index is passed through, or left out in the property form.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_USAGE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_USAGE, index, pv);
        }

        public PropertyValue ARTICLE_USAGE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_USAGE, value);
            }
        }

        /// <summary>
        /// ARTICLE_GROUPSYMBOLMACRO: one of the macro ids, written only through this pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_GROUPSYMBOLMACRO(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_GROUPSYMBOLMACRO, index, pv);
        }

        public PropertyValue ARTICLE_GROUPSYMBOLMACRO
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_GROUPSYMBOLMACRO, value);
            }
        }

        /// <summary>
        /// ARTICLE_FREE_DATA_DESCRIPTION writers; the FREE_DATA ids are separate, so description,
        /// value and unit are each set on their own.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_FREE_DATA_DESCRIPTION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_FREE_DATA_DESCRIPTION, index, pv);
        }

        public PropertyValue ARTICLE_FREE_DATA_DESCRIPTION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_FREE_DATA_DESCRIPTION, value);
            }
        }

        /// <summary>
        /// ARTICLE_FREE_DATA_VALUE: distinct from ARTICLE_FREE_DATA_NEWVALUE further down; this
        /// pair writes only this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_FREE_DATA_VALUE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_FREE_DATA_VALUE, index, pv);
        }

        public PropertyValue ARTICLE_FREE_DATA_VALUE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_FREE_DATA_VALUE, value);
            }
        }

        /// <summary>
        /// ARTICLE_FREE_DATA_UNIT writers; for example set_ARTICLE_FREE_DATA_UNIT(2, pv) becomes
        /// setProp(AnyPropertyId.ARTICLE_FREE_DATA_UNIT, 2, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_FREE_DATA_UNIT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_FREE_DATA_UNIT, index, pv);
        }

        public PropertyValue ARTICLE_FREE_DATA_UNIT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_FREE_DATA_UNIT, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_1: the _1 names a separate id, not a slot; the set_ method's
        /// own index argument picks the slot.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_1(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_1, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_1
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_1, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_2 writers, independent of the _1 id and of the unsuffixed
        /// ARTICLE_EXTERNAL_DOCUMENT.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_2(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_2, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_2
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_2, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_3: indexed and whole-value writers for this numbered id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_3(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_3, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_3
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_3, value);
            }
        }

        /// <summary>
        /// ARTICLE_SPACING_LEFT writers, not tied to the deprecated ARTICLE_SPACING_WIDTH in this
        /// class.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SPACING_LEFT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SPACING_LEFT, index, pv);
        }

        public PropertyValue ARTICLE_SPACING_LEFT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SPACING_LEFT, value);
            }
        }

        /// <summary>
        /// ARTICLE_SPACING_RIGHT: the set_ method sends (id, index, pv), the property sends (id,
        /// value).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SPACING_RIGHT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SPACING_RIGHT, index, pv);
        }

        public PropertyValue ARTICLE_SPACING_RIGHT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SPACING_RIGHT, value);
            }
        }

        /// <summary>
        /// ARTICLE_SPACING_ABOVE writers forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SPACING_ABOVE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SPACING_ABOVE, index, pv);
        }

        public PropertyValue ARTICLE_SPACING_ABOVE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SPACING_ABOVE, value);
            }
        }

        /// <summary>
        /// ARTICLE_SPACING_BELOW: write-only pair, separate from the deprecated
        /// ARTICLE_SPACING_HEIGHT.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SPACING_BELOW(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SPACING_BELOW, index, pv);
        }

        public PropertyValue ARTICLE_SPACING_BELOW
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SPACING_BELOW, value);
            }
        }

        /// <summary>
        /// ARTICLE_SPACING_FRONT writers: one slot, or the value with no index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SPACING_FRONT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SPACING_FRONT, index, pv);
        }

        public PropertyValue ARTICLE_SPACING_FRONT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SPACING_FRONT, value);
            }
        }

        /// <summary>
        /// ARTICLE_SPACING_REAR: indexed and whole-value writers for the last of the six side
        /// spacing ids.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SPACING_REAR(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SPACING_REAR, index, pv);
        }

        public PropertyValue ARTICLE_SPACING_REAR
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SPACING_REAR, value);
            }
        }

        /// <summary>
        /// ARTICLE_SUBCRAFT_HYDRAULICS writers, distinct from ARTICLE_CRAFT_HYDRAULICS.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SUBCRAFT_HYDRAULICS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_HYDRAULICS, index, pv);
        }

        public PropertyValue ARTICLE_SUBCRAFT_HYDRAULICS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_HYDRAULICS, value);
            }
        }

        /// <summary>
        /// ARTICLE_SUBCRAFT_PNEUMATICS: for example set_ARTICLE_SUBCRAFT_PNEUMATICS(0, pv) calls
        /// setProp(AnyPropertyId.ARTICLE_SUBCRAFT_PNEUMATICS, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SUBCRAFT_PNEUMATICS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_PNEUMATICS, index, pv);
        }

        public PropertyValue ARTICLE_SUBCRAFT_PNEUMATICS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_PNEUMATICS, value);
            }
        }

        /// <summary>
        /// ARTICLE_DOOR_RABBET writers forwarding index and value unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DOOR_RABBET(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DOOR_RABBET, index, pv);
        }

        public PropertyValue ARTICLE_DOOR_RABBET
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DOOR_RABBET, value);
            }
        }

        /// <summary>
        /// ARTICLE_DOOR_OFFSET_TOP: write-only pair fixed to this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DOOR_OFFSET_TOP(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DOOR_OFFSET_TOP, index, pv);
        }

        public PropertyValue ARTICLE_DOOR_OFFSET_TOP
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DOOR_OFFSET_TOP, value);
            }
        }

        /// <summary>
        /// ARTICLE_DOOR_OFFSET_RIGHT writers; only top and right offset ids are declared in this
        /// class.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DOOR_OFFSET_RIGHT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DOOR_OFFSET_RIGHT, index, pv);
        }

        public PropertyValue ARTICLE_DOOR_OFFSET_RIGHT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DOOR_OFFSET_RIGHT, value);
            }
        }

        /// <summary>
        /// ARTICLE_SIDEPANELPROJECTIONFRONT: the set_ method writes a slot, and the property writes
        /// without one.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SIDEPANELPROJECTIONFRONT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SIDEPANELPROJECTIONFRONT, index, pv);
        }

        public PropertyValue ARTICLE_SIDEPANELPROJECTIONFRONT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SIDEPANELPROJECTIONFRONT, value);
            }
        }

        /// <summary>
        /// ARTICLE_SIDEPANELPROJECTIONBACK writers, each a direct setProp call.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SIDEPANELPROJECTIONBACK(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SIDEPANELPROJECTIONBACK, index, pv);
        }

        public PropertyValue ARTICLE_SIDEPANELPROJECTIONBACK
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SIDEPANELPROJECTIONBACK, value);
            }
        }

        /// <summary>
        /// ARTICLE_SIDEPANELPROJECTIONTOP: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SIDEPANELPROJECTIONTOP(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SIDEPANELPROJECTIONTOP, index, pv);
        }

        public PropertyValue ARTICLE_SIDEPANELPROJECTIONTOP
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SIDEPANELPROJECTIONTOP, value);
            }
        }

        /// <summary>
        /// ARTICLE_SIDEPANELPROJECTIONBOTTOM writers completing the four side panel projection ids.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SIDEPANELPROJECTIONBOTTOM(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SIDEPANELPROJECTIONBOTTOM, index, pv);
        }

        public PropertyValue ARTICLE_SIDEPANELPROJECTIONBOTTOM
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SIDEPANELPROJECTIONBOTTOM, value);
            }
        }

        /// <summary>
        /// ARTICLE_SIDEPANELDISTANCE: write-only pair forwarding this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SIDEPANELDISTANCE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SIDEPANELDISTANCE, index, pv);
        }

        public PropertyValue ARTICLE_SIDEPANELDISTANCE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SIDEPANELDISTANCE, value);
            }
        }

        /// <summary>
        /// ARTICLE_SIDEPANELDEPTH writers; the set_ method passes (id, index, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SIDEPANELDEPTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SIDEPANELDEPTH, index, pv);
        }

        public PropertyValue ARTICLE_SIDEPANELDEPTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SIDEPANELDEPTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_REARPANELPROJECTIONLEFT: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_REARPANELPROJECTIONLEFT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_REARPANELPROJECTIONLEFT, index, pv);
        }

        public PropertyValue ARTICLE_REARPANELPROJECTIONLEFT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_REARPANELPROJECTIONLEFT, value);
            }
        }

        /// <summary>
        /// ARTICLE_REARPANELPROJECTIONRIGHT writers forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_REARPANELPROJECTIONRIGHT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_REARPANELPROJECTIONRIGHT, index, pv);
        }

        public PropertyValue ARTICLE_REARPANELPROJECTIONRIGHT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_REARPANELPROJECTIONRIGHT, value);
            }
        }

        /// <summary>
        /// ARTICLE_REARPANELPROJECTIONTOP: one slot through setProp, or the value without an index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_REARPANELPROJECTIONTOP(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_REARPANELPROJECTIONTOP, index, pv);
        }

        public PropertyValue ARTICLE_REARPANELPROJECTIONTOP
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_REARPANELPROJECTIONTOP, value);
            }
        }

        /// <summary>
        /// ARTICLE_REARPANELPROJECTIONBOTTOM writers, both plain forwards.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_REARPANELPROJECTIONBOTTOM(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_REARPANELPROJECTIONBOTTOM, index, pv);
        }

        public PropertyValue ARTICLE_REARPANELPROJECTIONBOTTOM
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_REARPANELPROJECTIONBOTTOM, value);
            }
        }

        /// <summary>
        /// ARTICLE_REARPANELDISTANCE: for example set_ARTICLE_REARPANELDISTANCE(0, pv) becomes
        /// setProp(AnyPropertyId.ARTICLE_REARPANELDISTANCE, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_REARPANELDISTANCE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_REARPANELDISTANCE, index, pv);
        }

        public PropertyValue ARTICLE_REARPANELDISTANCE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_REARPANELDISTANCE, value);
            }
        }

        /// <summary>
        /// ARTICLE_REARPANELDPEPTH is used exactly as spelled in AnyPropertyId; renaming it here
        /// alone would break the build.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_REARPANELDPEPTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_REARPANELDPEPTH, index, pv);
        }

        public PropertyValue ARTICLE_REARPANELDPEPTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_REARPANELDPEPTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_TOPPANELPROJECTIONLEFT writers, each a single setProp call.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_TOPPANELPROJECTIONLEFT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_TOPPANELPROJECTIONLEFT, index, pv);
        }

        public PropertyValue ARTICLE_TOPPANELPROJECTIONLEFT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_TOPPANELPROJECTIONLEFT, value);
            }
        }

        /// <summary>
        /// ARTICLE_TOPPANELPROJECTIONRIGHT: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_TOPPANELPROJECTIONRIGHT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_TOPPANELPROJECTIONRIGHT, index, pv);
        }

        public PropertyValue ARTICLE_TOPPANELPROJECTIONRIGHT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_TOPPANELPROJECTIONRIGHT, value);
            }
        }

        /// <summary>
        /// ARTICLE_TOPPANELPROJECTIONFRONT writers forwarding index and value unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_TOPPANELPROJECTIONFRONT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_TOPPANELPROJECTIONFRONT, index, pv);
        }

        public PropertyValue ARTICLE_TOPPANELPROJECTIONFRONT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_TOPPANELPROJECTIONFRONT, value);
            }
        }

        /// <summary>
        /// ARTICLE_TOPPANELPROJECTIONBACK: write-only pair for this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_TOPPANELPROJECTIONBACK(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_TOPPANELPROJECTIONBACK, index, pv);
        }

        public PropertyValue ARTICLE_TOPPANELPROJECTIONBACK
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_TOPPANELPROJECTIONBACK, value);
            }
        }

        /// <summary>
        /// ARTICLE_TOPPANELDISTANCE writers: the set_ method passes the index, the property does
        /// not.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_TOPPANELDISTANCE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_TOPPANELDISTANCE, index, pv);
        }

        public PropertyValue ARTICLE_TOPPANELDISTANCE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_TOPPANELDISTANCE, value);
            }
        }

        /// <summary>
        /// ARTICLE_TOPPANELDPEPTH keeps the AnyPropertyId spelling; the pair forwards like every
        /// other.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_TOPPANELDPEPTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_TOPPANELDPEPTH, index, pv);
        }

        public PropertyValue ARTICLE_TOPPANELDPEPTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_TOPPANELDPEPTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_BOTTOMPANELPROJECTIONLEFT writers forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BOTTOMPANELPROJECTIONLEFT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BOTTOMPANELPROJECTIONLEFT, index, pv);
        }

        public PropertyValue ARTICLE_BOTTOMPANELPROJECTIONLEFT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BOTTOMPANELPROJECTIONLEFT, value);
            }
        }

        /// <summary>
        /// ARTICLE_BOTTOMPANELPROJECTIONRIGHT: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BOTTOMPANELPROJECTIONRIGHT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BOTTOMPANELPROJECTIONRIGHT, index, pv);
        }

        public PropertyValue ARTICLE_BOTTOMPANELPROJECTIONRIGHT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BOTTOMPANELPROJECTIONRIGHT, value);
            }
        }

        /// <summary>
        /// ARTICLE_BOTTOMPANELPROJECTIONFRONT writers, both direct setProp calls.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BOTTOMPANELPROJECTIONFRONT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BOTTOMPANELPROJECTIONFRONT, index, pv);
        }

        public PropertyValue ARTICLE_BOTTOMPANELPROJECTIONFRONT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BOTTOMPANELPROJECTIONFRONT, value);
            }
        }

        /// <summary>
        /// ARTICLE_BOTTOMPANELPROJECTIONBACK: one slot, or the value with no index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BOTTOMPANELPROJECTIONBACK(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BOTTOMPANELPROJECTIONBACK, index, pv);
        }

        public PropertyValue ARTICLE_BOTTOMPANELPROJECTIONBACK
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BOTTOMPANELPROJECTIONBACK, value);
            }
        }

        /// <summary>
        /// ARTICLE_BOTTOMPANELDISTANCE writers; for example set_ARTICLE_BOTTOMPANELDISTANCE(1, pv)
        /// calls setProp(AnyPropertyId.ARTICLE_BOTTOMPANELDISTANCE, 1, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BOTTOMPANELDISTANCE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BOTTOMPANELDISTANCE, index, pv);
        }

        public PropertyValue ARTICLE_BOTTOMPANELDISTANCE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BOTTOMPANELDISTANCE, value);
            }
        }

        /// <summary>
        /// ARTICLE_BOTTOMPANELDEPTH: spelled without the transposition the rear and top panel ids
        /// carry.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BOTTOMPANELDEPTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BOTTOMPANELDEPTH, index, pv);
        }

        public PropertyValue ARTICLE_BOTTOMPANELDEPTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BOTTOMPANELDEPTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_PROFILEHEIGHT writers forwarding this id to setProp.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PROFILEHEIGHT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PROFILEHEIGHT, index, pv);
        }

        public PropertyValue ARTICLE_PROFILEHEIGHT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PROFILEHEIGHT, value);
            }
        }

        /// <summary>
        /// ARTICLE_PROFILEDEPTH: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PROFILEDEPTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PROFILEDEPTH, index, pv);
        }

        public PropertyValue ARTICLE_PROFILEDEPTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PROFILEDEPTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_VPROFILEWIDTH writers, separate from the plain PROFILE ids.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_VPROFILEWIDTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_VPROFILEWIDTH, index, pv);
        }

        public PropertyValue ARTICLE_VPROFILEWIDTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_VPROFILEWIDTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_VPROFILEDPETH is spelled as in AnyPropertyId; both members forward it unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_VPROFILEDPETH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_VPROFILEDPETH, index, pv);
        }

        public PropertyValue ARTICLE_VPROFILEDPETH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_VPROFILEDPETH, value);
            }
        }

        /// <summary>
        /// ARTICLE_PROFILEDISTANCE: write-only pair for this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PROFILEDISTANCE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PROFILEDISTANCE, index, pv);
        }

        public PropertyValue ARTICLE_PROFILEDISTANCE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PROFILEDISTANCE, value);
            }
        }

        /// <summary>
        /// ARTICLE_DOORTYPE writers: one slot through the indexed overload, or the value through
        /// the other.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DOORTYPE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DOORTYPE, index, pv);
        }

        public PropertyValue ARTICLE_DOORTYPE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DOORTYPE, value);
            }
        }

        /// <summary>
        /// ARTICLE_HINGEPOSITION: the set_ method sends (id, index, pv), the property sends (id,
        /// value).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_HINGEPOSITION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_HINGEPOSITION, index, pv);
        }

        public PropertyValue ARTICLE_HINGEPOSITION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_HINGEPOSITION, value);
            }
        }

        /// <summary>
        /// ARTICLE_DOORTHICKNESS writers, distinct from ARTICLE_DOORDEPTH.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DOORTHICKNESS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DOORTHICKNESS, index, pv);
        }

        public PropertyValue ARTICLE_DOORTHICKNESS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DOORTHICKNESS, value);
            }
        }

        /// <summary>
        /// ARTICLE_SUBCRAFT_LUBRICATION: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SUBCRAFT_LUBRICATION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_LUBRICATION, index, pv);
        }

        public PropertyValue ARTICLE_SUBCRAFT_LUBRICATION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_LUBRICATION, value);
            }
        }

        /// <summary>
        /// ARTICLE_SUBCRAFT_COOLING writers, separate from ARTICLE_SUBCRAFT_COOLINGLUBRICANT.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SUBCRAFT_COOLING(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_COOLING, index, pv);
        }

        public PropertyValue ARTICLE_SUBCRAFT_COOLING
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_COOLING, value);
            }
        }

        /// <summary>
        /// ARTICLE_SUBCRAFT_PROCESS: pairs with ARTICLE_CRAFT_PROCESS only by name; each has its
        /// own id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SUBCRAFT_PROCESS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_PROCESS, index, pv);
        }

        public PropertyValue ARTICLE_SUBCRAFT_PROCESS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_PROCESS, value);
            }
        }

        /// <summary>
        /// ARTICLE_WIDTHTOP writers; for example set_ARTICLE_WIDTHTOP(0, pv) calls
        /// setProp(AnyPropertyId.ARTICLE_WIDTHTOP, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_WIDTHTOP(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_WIDTHTOP, index, pv);
        }

        public PropertyValue ARTICLE_WIDTHTOP
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_WIDTHTOP, value);
            }
        }

        /// <summary>
        /// ARTICLE_WIDTHBOTTOM: write-only pair fixed to this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_WIDTHBOTTOM(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_WIDTHBOTTOM, index, pv);
        }

        public PropertyValue ARTICLE_WIDTHBOTTOM
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_WIDTHBOTTOM, value);
            }
        }

        /// <summary>
        /// ARTICLE_BARGEOMETRY writers forwarding the caller's value as given.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BARGEOMETRY(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BARGEOMETRY, index, pv);
        }

        public PropertyValue ARTICLE_BARGEOMETRY
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BARGEOMETRY, value);
            }
        }

        /// <summary>
        /// ARTICLE_BARCOUNT: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BARCOUNT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BARCOUNT, index, pv);
        }

        public PropertyValue ARTICLE_BARCOUNT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BARCOUNT, value);
            }
        }

        /// <summary>
        /// ARTICLE_BARDISTANCE writers, separate from ARTICLE_BARMOUNTINGPLATEDISTANCE.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BARDISTANCE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BARDISTANCE, index, pv);
        }

        public PropertyValue ARTICLE_BARDISTANCE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BARDISTANCE, value);
            }
        }

        /// <summary>
        /// ARTICLE_BARMOUNTINGPLATEDISTANCE: the set_ method passes the index, the property omits
        /// it.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BARMOUNTINGPLATEDISTANCE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BARMOUNTINGPLATEDISTANCE, index, pv);
        }

        public PropertyValue ARTICLE_BARMOUNTINGPLATEDISTANCE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BARMOUNTINGPLATEDISTANCE, value);
            }
        }

        /// <summary>
        /// ARTICLE_BUSBARHOLDERPARTNR writers; ARTICLE_BUSBARRAILPARTNR further down is its own id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BUSBARHOLDERPARTNR(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BUSBARHOLDERPARTNR, index, pv);
        }

        public PropertyValue ARTICLE_BUSBARHOLDERPARTNR
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BUSBARHOLDERPARTNR, value);
            }
        }

        /// <summary>
        /// ARTICLE_BUSBARHOLDERVARIANT: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BUSBARHOLDERVARIANT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BUSBARHOLDERVARIANT, index, pv);
        }

        public PropertyValue ARTICLE_BUSBARHOLDERVARIANT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BUSBARHOLDERVARIANT, value);
            }
        }

        /// <summary>
        /// ARTICLE_CRAFT_SUMMARY writers; the indexed method stays unattributed while the property
        /// below is internal-use-only.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CRAFT_SUMMARY(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CRAFT_SUMMARY, index, pv);
        }

        /// <summary>
        /// Obsolete for internal use and hidden from IntelliSense; assignment compiles with a
        /// warning and forwards as usual.
        /// </summary>
        [Obsolete("This property is for internal use only."), EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue ARTICLE_CRAFT_SUMMARY
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CRAFT_SUMMARY, value);
            }
        }

        /// <summary>
        /// ARTICLE_INSERTPOINTOFFSETX writers; no Y counterpart is declared under this name in this
        /// class.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_INSERTPOINTOFFSETX(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_INSERTPOINTOFFSETX, index, pv);
        }

        public PropertyValue ARTICLE_INSERTPOINTOFFSETX
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_INSERTPOINTOFFSETX, value);
            }
        }

        /// <summary>
        /// ARTICLE_IDENTCODE: one slot through setProp, or the value without an index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_IDENTCODE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_IDENTCODE, index, pv);
        }

        public PropertyValue ARTICLE_IDENTCODE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_IDENTCODE, value);
            }
        }

        /// <summary>
        /// ARTICLE_IDENTTYPE writers forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_IDENTTYPE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_IDENTTYPE, index, pv);
        }

        public PropertyValue ARTICLE_IDENTTYPE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_IDENTTYPE, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT: the unsuffixed id, distinct from ARTICLE_EXTERNAL_DOCUMENT_1
        /// through _20.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT, value);
            }
        }

        /// <summary>
        /// ARTICLE_SNAPHEIGHT writers; for example set_ARTICLE_SNAPHEIGHT(0, pv) becomes
        /// setProp(AnyPropertyId.ARTICLE_SNAPHEIGHT, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SNAPHEIGHT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SNAPHEIGHT, index, pv);
        }

        public PropertyValue ARTICLE_SNAPHEIGHT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SNAPHEIGHT, value);
            }
        }

        /// <summary>
        /// ARTICLE_CUSTOM_DATA_INDEX is an id name; the index argument of
        /// set_ARTICLE_CUSTOM_DATA_INDEX is a separate slot number.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CUSTOM_DATA_INDEX(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CUSTOM_DATA_INDEX, index, pv);
        }

        public PropertyValue ARTICLE_CUSTOM_DATA_INDEX
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CUSTOM_DATA_INDEX, value);
            }
        }

        /// <summary>
        /// ARTICLE_CUSTOM_DATA_VALUE writers, set independently of ARTICLE_CUSTOM_DATA_INDEX.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CUSTOM_DATA_VALUE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CUSTOM_DATA_VALUE, index, pv);
        }

        public PropertyValue ARTICLE_CUSTOM_DATA_VALUE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CUSTOM_DATA_VALUE, value);
            }
        }

        /// <summary>
        /// ARTICLE_REPORT_IDENTIFIER: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_REPORT_IDENTIFIER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_REPORT_IDENTIFIER, index, pv);
        }

        public PropertyValue ARTICLE_REPORT_IDENTIFIER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_REPORT_IDENTIFIER, value);
            }
        }

        /// <summary>
        /// ARTICLE_MIDDLEOFFSET writers forwarding index and value unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_MIDDLEOFFSET(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_MIDDLEOFFSET, index, pv);
        }

        public PropertyValue ARTICLE_MIDDLEOFFSET
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_MIDDLEOFFSET, value);
            }
        }

        /// <summary>
        /// ARTICLE_WALLTHICKNESS: separate from ARTICLE_FLUID_WALLTHICKNESS further down.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_WALLTHICKNESS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_WALLTHICKNESS, index, pv);
        }

        public PropertyValue ARTICLE_WALLTHICKNESS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_WALLTHICKNESS, value);
            }
        }

        /// <summary>
        /// ARTICLE_REF_CONSTRUCTION_NAME writers: set_ method for a slot, property without one.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_REF_CONSTRUCTION_NAME(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_REF_CONSTRUCTION_NAME, index, pv);
        }

        public PropertyValue ARTICLE_REF_CONSTRUCTION_NAME
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_REF_CONSTRUCTION_NAME, value);
            }
        }

        /// <summary>
        /// ARTICLE_COILVOLTAGE: write-only pair, distinct from the other voltage ids.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_COILVOLTAGE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_COILVOLTAGE, index, pv);
        }

        public PropertyValue ARTICLE_COILVOLTAGE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_COILVOLTAGE, value);
            }
        }

        /// <summary>
        /// ARTICLE_ECABINET_MACRO writers forwarding this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ECABINET_MACRO(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ECABINET_MACRO, index, pv);
        }

        public PropertyValue ARTICLE_ECABINET_MACRO
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ECABINET_MACRO, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_PLACEMENT: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_PLACEMENT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_PLACEMENT, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_PLACEMENT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_PLACEMENT, value);
            }
        }

        /// <summary>
        /// ARTICLE_DISCOUNT writers; for example set_ARTICLE_DISCOUNT(0, pv) calls
        /// setProp(AnyPropertyId.ARTICLE_DISCOUNT, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DISCOUNT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DISCOUNT, index, pv);
        }

        public PropertyValue ARTICLE_DISCOUNT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DISCOUNT, value);
            }
        }

        /// <summary>
        /// ARTICLE_MANUFACTURER_NAME: separate from ARTICLE_MANUFACTURER; writing one does not set
        /// the other here.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_MANUFACTURER_NAME(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_MANUFACTURER_NAME, index, pv);
        }

        public PropertyValue ARTICLE_MANUFACTURER_NAME
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_MANUFACTURER_NAME, value);
            }
        }

        /// <summary>
        /// ARTICLE_SUPPLIER_NAME writers, likewise independent of ARTICLE_SUPPLIER.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SUPPLIER_NAME(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SUPPLIER_NAME, index, pv);
        }

        public PropertyValue ARTICLE_SUPPLIER_NAME
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SUPPLIER_NAME, value);
            }
        }

        /// <summary>
        /// ARTICLE_PIPECLASS: one slot, or the value with no index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PIPECLASS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PIPECLASS, index, pv);
        }

        public PropertyValue ARTICLE_PIPECLASS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PIPECLASS, value);
            }
        }

        /// <summary>
        /// ARTICLE_WIDTHRATING writers forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_WIDTHRATING(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_WIDTHRATING, index, pv);
        }

        public PropertyValue ARTICLE_WIDTHRATING
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_WIDTHRATING, value);
            }
        }

        /// <summary>
        /// ARTICLE_PRESSURELEVEL: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PRESSURELEVEL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PRESSURELEVEL, index, pv);
        }

        public PropertyValue ARTICLE_PRESSURELEVEL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PRESSURELEVEL, value);
            }
        }

        /// <summary>
        /// ARTICLE_NORM writers, each a single setProp call.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_NORM(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_NORM, index, pv);
        }

        public PropertyValue ARTICLE_NORM
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_NORM, value);
            }
        }

        /// <summary>
        /// ARTICLE_REPORT_SYMBOL: write-only pair for this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_REPORT_SYMBOL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_REPORT_SYMBOL, index, pv);
        }

        public PropertyValue ARTICLE_REPORT_SYMBOL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_REPORT_SYMBOL, value);
            }
        }

        /// <summary>
        /// ARTICLE_CAN_BE_LINED_UP writers passing the PropertyValue as given.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CAN_BE_LINED_UP(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CAN_BE_LINED_UP, index, pv);
        }

        public PropertyValue ARTICLE_CAN_BE_LINED_UP
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CAN_BE_LINED_UP, value);
            }
        }

        /// <summary>
        /// ARTICLE_PRESSURE_FULL: separate from ARTICLE_PRESSURE; this pair writes only the _FULL
        /// id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PRESSURE_FULL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PRESSURE_FULL, index, pv);
        }

        public PropertyValue ARTICLE_PRESSURE_FULL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PRESSURE_FULL, value);
            }
        }

        /// <summary>
        /// ARTICLE_ADJUSTRANGE_FULL writers, independent of ARTICLE_ADJUSTRANGE.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ADJUSTRANGE_FULL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ADJUSTRANGE_FULL, index, pv);
        }

        public PropertyValue ARTICLE_ADJUSTRANGE_FULL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ADJUSTRANGE_FULL, value);
            }
        }

        /// <summary>
        /// ARTICLE_FLOW_FULL: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_FLOW_FULL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_FLOW_FULL, index, pv);
        }

        public PropertyValue ARTICLE_FLOW_FULL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_FLOW_FULL, value);
            }
        }

        /// <summary>
        /// ARTICLE_WEIGHT_FULL writers; for example set_ARTICLE_WEIGHT_FULL(0, pv) becomes
        /// setProp(AnyPropertyId.ARTICLE_WEIGHT_FULL, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_WEIGHT_FULL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_WEIGHT_FULL, index, pv);
        }

        public PropertyValue ARTICLE_WEIGHT_FULL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_WEIGHT_FULL, value);
            }
        }

        /// <summary>
        /// ARTICLE_FREE_DATA_FULL: its own id, written without touching the other FREE_DATA ids
        /// here.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_FREE_DATA_FULL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_FREE_DATA_FULL, index, pv);
        }

        public PropertyValue ARTICLE_FREE_DATA_FULL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_FREE_DATA_FULL, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_4 writers; the numbered documents continue in steps of one
        /// through _20.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_4(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_4, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_4
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_4, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_5: set_ARTICLE_EXTERNAL_DOCUMENT_5(0, pv) writes slot 0 of id
        /// _5, not slot 5.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_5(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_5, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_5
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_5, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_6 writers forwarding their own enum member.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_6(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_6, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_6
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_6, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_7: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_7(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_7, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_7
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_7, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_8 writers, each a single setProp call.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_8(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_8, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_8
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_8, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_9: write-only pair for this numbered id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_9(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_9, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_9
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_9, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_10 writers; the suffix is part of the name, the index argument
        /// is separate.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_10(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_10, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_10
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_10, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_11: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_11(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_11, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_11
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_11, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_12 writers forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_12(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_12, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_12
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_12, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_13: one slot through setProp, or the value with no index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_13(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_13, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_13
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_13, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_14 writers, plain forwards.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_14(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_14, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_14
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_14, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_15: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_15(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_15, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_15
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_15, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_16 writers for this numbered id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_16(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_16, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_16
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_16, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_17: write-only pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_17(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_17, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_17
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_17, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_18 writers forwarding index and value unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_18(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_18, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_18
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_18, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_19: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_19(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_19, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_19
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_19, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_20 writers, the highest numbered document id declared here.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_20(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_20, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_20
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_20, value);
            }
        }

        /// <summary>
        /// ARTICLE_BUSBARRAILPARTNR: separate from ARTICLE_BUSBARHOLDERPARTNR.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BUSBARRAILPARTNR(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BUSBARRAILPARTNR, index, pv);
        }

        public PropertyValue ARTICLE_BUSBARRAILPARTNR
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BUSBARRAILPARTNR, value);
            }
        }

        /// <summary>
        /// ARTICLE_BUSBARRAILVARIANT writers forwarding this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BUSBARRAILVARIANT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BUSBARRAILVARIANT, index, pv);
        }

        public PropertyValue ARTICLE_BUSBARRAILVARIANT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BUSBARRAILVARIANT, value);
            }
        }

        /// <summary>
        /// ARTICLE_WIRETYPE: one slot, or the value without an index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_WIRETYPE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_WIRETYPE, index, pv);
        }

        public PropertyValue ARTICLE_WIRETYPE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_WIRETYPE, value);
            }
        }

        /// <summary>
        /// ARTICLE_CONNECTION_WIRECROSSSECTION_UNIT writers, independent of
        /// ARTICLE_WIRECROSSSECTION_UNIT.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CONNECTION_WIRECROSSSECTION_UNIT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CONNECTION_WIRECROSSSECTION_UNIT, index, pv);
        }

        public PropertyValue ARTICLE_CONNECTION_WIRECROSSSECTION_UNIT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CONNECTION_WIRECROSSSECTION_UNIT, value);
            }
        }

        /// <summary>
        /// ARTICLE_ASSEMBLYVARIANT writers; the indexed method carries no attributes, unlike the
        /// property below.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ASSEMBLYVARIANT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ASSEMBLYVARIANT, index, pv);
        }

        /// <summary>
        /// Hidden from the editor and obsolete as internal-use-only; any assignment still reaches
        /// setProp after a compile warning.
        /// </summary>
        [Obsolete("This property is for internal use only."), EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue ARTICLE_ASSEMBLYVARIANT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ASSEMBLYVARIANT, value);
            }
        }

        /// <summary>
        /// ARTICLE_BENDINGRADIUS_COPPER: its own id, separate from ARTICLE_BENDINGRADIUS.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BENDINGRADIUS_COPPER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BENDINGRADIUS_COPPER, index, pv);
        }

        public PropertyValue ARTICLE_BENDINGRADIUS_COPPER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BENDINGRADIUS_COPPER, value);
            }
        }

        /// <summary>
        /// ARTICLE_DISCONTINUED writers; for example set_ARTICLE_DISCONTINUED(0, pv) calls
        /// setProp(AnyPropertyId.ARTICLE_DISCONTINUED, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DISCONTINUED(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DISCONTINUED, index, pv);
        }

        public PropertyValue ARTICLE_DISCONTINUED
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DISCONTINUED, value);
            }
        }

        /// <summary>
        /// ARTICLE_BUNDLE_MAXDIAMETER: indexed and whole-value writers; no check against the MIN id
        /// is made here.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BUNDLE_MAXDIAMETER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BUNDLE_MAXDIAMETER, index, pv);
        }

        public PropertyValue ARTICLE_BUNDLE_MAXDIAMETER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BUNDLE_MAXDIAMETER, value);
            }
        }

        /// <summary>
        /// ARTICLE_BUNDLE_MINDIAMETER writers, set independently of the MAX id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_BUNDLE_MINDIAMETER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_BUNDLE_MINDIAMETER, index, pv);
        }

        public PropertyValue ARTICLE_BUNDLE_MINDIAMETER
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_BUNDLE_MINDIAMETER, value);
            }
        }

        /// <summary>
        /// ARTICLE_ADDRESSRANGE_2: separate from ARTICLE_ADDRESSRANGE; the _2 is not a slot index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_ADDRESSRANGE_2(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_ADDRESSRANGE_2, index, pv);
        }

        public PropertyValue ARTICLE_ADDRESSRANGE_2
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_ADDRESSRANGE_2, value);
            }
        }

        /// <summary>
        /// ARTICLE_CRAFT_COOLINGLUBRICANT writers forwarding this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CRAFT_COOLINGLUBRICANT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CRAFT_COOLINGLUBRICANT, index, pv);
        }

        public PropertyValue ARTICLE_CRAFT_COOLINGLUBRICANT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CRAFT_COOLINGLUBRICANT, value);
            }
        }

        /// <summary>
        /// ARTICLE_CRAFT_GASTECHNOLOGY: write-only pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CRAFT_GASTECHNOLOGY(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CRAFT_GASTECHNOLOGY, index, pv);
        }

        public PropertyValue ARTICLE_CRAFT_GASTECHNOLOGY
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CRAFT_GASTECHNOLOGY, value);
            }
        }

        /// <summary>
        /// ARTICLE_CRAFT_FLUID_UNDEFINED writers, distinct from ARTICLE_CRAFT_FLUID.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CRAFT_FLUID_UNDEFINED(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CRAFT_FLUID_UNDEFINED, index, pv);
        }

        public PropertyValue ARTICLE_CRAFT_FLUID_UNDEFINED
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CRAFT_FLUID_UNDEFINED, value);
            }
        }

        /// <summary>
        /// ARTICLE_SUBCRAFT_COOLINGLUBRICANT: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SUBCRAFT_COOLINGLUBRICANT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_COOLINGLUBRICANT, index, pv);
        }

        public PropertyValue ARTICLE_SUBCRAFT_COOLINGLUBRICANT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_COOLINGLUBRICANT, value);
            }
        }

        /// <summary>
        /// ARTICLE_SUBCRAFT_GASTECHNOLOGY writers forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SUBCRAFT_GASTECHNOLOGY(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_GASTECHNOLOGY, index, pv);
        }

        public PropertyValue ARTICLE_SUBCRAFT_GASTECHNOLOGY
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_GASTECHNOLOGY, value);
            }
        }

        /// <summary>
        /// ARTICLE_SUBCRAFT_FLUID_UNDEFINED: one slot through setProp, or the value with no index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SUBCRAFT_FLUID_UNDEFINED(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_FLUID_UNDEFINED, index, pv);
        }

        public PropertyValue ARTICLE_SUBCRAFT_FLUID_UNDEFINED
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SUBCRAFT_FLUID_UNDEFINED, value);
            }
        }

        /// <summary>
        /// ARTICLE_INSTALLATION_DEPTH writers, both plain forwards.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_INSTALLATION_DEPTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_INSTALLATION_DEPTH, index, pv);
        }

        public PropertyValue ARTICLE_INSTALLATION_DEPTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_INSTALLATION_DEPTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCSTATIONTYPE: separate from ARTICLE_PLCTYPE.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCSTATIONTYPE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCSTATIONTYPE, index, pv);
        }

        public PropertyValue ARTICLE_PLCSTATIONTYPE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCSTATIONTYPE, value);
            }
        }

        /// <summary>
        /// ARTICLE_CERTIFICATE_ATEX writers, the last of the certificate ids declared here.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CERTIFICATE_ATEX(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CERTIFICATE_ATEX, index, pv);
        }

        public PropertyValue ARTICLE_CERTIFICATE_ATEX
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CERTIFICATE_ATEX, value);
            }
        }

        /// <summary>
        /// ARTICLE_RAILCROSSSECTION: for example set_ARTICLE_RAILCROSSSECTION(0, pv) becomes
        /// setProp(AnyPropertyId.ARTICLE_RAILCROSSSECTION, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_RAILCROSSSECTION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_RAILCROSSSECTION, index, pv);
        }

        public PropertyValue ARTICLE_RAILCROSSSECTION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_RAILCROSSSECTION, value);
            }
        }

        /// <summary>
        /// ARTICLE_RAILMATERIAL writers, separate from ARTICLE_MATERIAL.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_RAILMATERIAL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_RAILMATERIAL, index, pv);
        }

        public PropertyValue ARTICLE_RAILMATERIAL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_RAILMATERIAL, value);
            }
        }

        /// <summary>
        /// ARTICLE_CONDUCTIVITY: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_CONDUCTIVITY(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_CONDUCTIVITY, index, pv);
        }

        public PropertyValue ARTICLE_CONDUCTIVITY
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_CONDUCTIVITY, value);
            }
        }

        /// <summary>
        /// ARTICLE_TEMPERATURE_COEFFICIENT writers forwarding the caller's value unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_TEMPERATURE_COEFFICIENT(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_TEMPERATURE_COEFFICIENT, index, pv);
        }

        public PropertyValue ARTICLE_TEMPERATURE_COEFFICIENT
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_TEMPERATURE_COEFFICIENT, value);
            }
        }

        /// <summary>
        /// ARTICLE_FLUID_WALLTHICKNESS: distinct from ARTICLE_WALLTHICKNESS.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_FLUID_WALLTHICKNESS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_FLUID_WALLTHICKNESS, index, pv);
        }

        public PropertyValue ARTICLE_FLUID_WALLTHICKNESS
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_FLUID_WALLTHICKNESS, value);
            }
        }

        /// <summary>
        /// ARTICLE_REF_TERMINAL_OFFSET_X writers; the Y offset is the separate id just below.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_REF_TERMINAL_OFFSET_X(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_REF_TERMINAL_OFFSET_X, index, pv);
        }

        public PropertyValue ARTICLE_REF_TERMINAL_OFFSET_X
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_REF_TERMINAL_OFFSET_X, value);
            }
        }

        /// <summary>
        /// ARTICLE_REF_TERMINAL_OFFSET_Y: write-only pair set independently of the X id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_REF_TERMINAL_OFFSET_Y(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_REF_TERMINAL_OFFSET_Y, index, pv);
        }

        public PropertyValue ARTICLE_REF_TERMINAL_OFFSET_Y
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_REF_TERMINAL_OFFSET_Y, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_DESIGNATION writers forwarding this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_DESIGNATION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_DESIGNATION, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_DESIGNATION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_DESIGNATION, value);
            }
        }

        /// <summary>
        /// ARTICLE_EXTERNAL_DOCUMENT_URL: the value is passed as given; nothing here parses or
        /// checks it.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_EXTERNAL_DOCUMENT_URL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_URL, index, pv);
        }

        public PropertyValue ARTICLE_EXTERNAL_DOCUMENT_URL
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_EXTERNAL_DOCUMENT_URL, value);
            }
        }

        /// <summary>
        /// ARTICLE_TERMINALSIZE_SOURCE writers; the destination id below has its own pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_TERMINALSIZE_SOURCE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_TERMINALSIZE_SOURCE, index, pv);
        }

        public PropertyValue ARTICLE_TERMINALSIZE_SOURCE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_TERMINALSIZE_SOURCE, value);
            }
        }

        /// <summary>
        /// ARTICLE_TERMINALSIZE_DESTINATION: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_TERMINALSIZE_DESTINATION(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_TERMINALSIZE_DESTINATION, index, pv);
        }

        public PropertyValue ARTICLE_TERMINALSIZE_DESTINATION
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_TERMINALSIZE_DESTINATION, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICE_INDEX is an id name; the set_ method's index argument is a separate
        /// slot number.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICE_INDEX(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICE_INDEX, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICE_INDEX
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICE_INDEX, value);
            }
        }

        /// <summary>
        /// ARTICLE_MACRODEFINED writers; the indexed method is not deprecated, only the property
        /// below is.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_MACRODEFINED(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_MACRODEFINED, index, pv);
        }

        /// <summary>
        /// Deprecated and hidden from IntelliSense; using it warns at compile time but writes as
        /// before.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("This property has been deprecated.")]
        public PropertyValue ARTICLE_MACRODEFINED
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_MACRODEFINED, value);
            }
        }

        /// <summary>
        /// ARTICLE_TAB_WIDTH writers; for example set_ARTICLE_TAB_WIDTH(0, pv) calls
        /// setProp(AnyPropertyId.ARTICLE_TAB_WIDTH, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_TAB_WIDTH(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_TAB_WIDTH, index, pv);
        }

        public PropertyValue ARTICLE_TAB_WIDTH
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_TAB_WIDTH, value);
            }
        }

        /// <summary>
        /// ARTICLE_SLOT_GAP: one slot, or the value without an index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_SLOT_GAP(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_SLOT_GAP, index, pv);
        }

        public PropertyValue ARTICLE_SLOT_GAP
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_SLOT_GAP, value);
            }
        }

        /// <summary>
        /// ARTICLE_DISTANCE_WIRE_HOLD_BACK_NOSE writers forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DISTANCE_WIRE_HOLD_BACK_NOSE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DISTANCE_WIRE_HOLD_BACK_NOSE, index, pv);
        }

        public PropertyValue ARTICLE_DISTANCE_WIRE_HOLD_BACK_NOSE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DISTANCE_WIRE_HOLD_BACK_NOSE, value);
            }
        }

        /// <summary>
        /// ARTICLE_MODULE_POS_PLACE_SPREADED: separate from ARTICLE_ASSEMBLY_POS_PLACE_SPREADED.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_MODULE_POS_PLACE_SPREADED(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_MODULE_POS_PLACE_SPREADED, index, pv);
        }

        public PropertyValue ARTICLE_MODULE_POS_PLACE_SPREADED
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_MODULE_POS_PLACE_SPREADED, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCISMOUNTEDONHEADMODULE writers, both write-only.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCISMOUNTEDONHEADMODULE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCISMOUNTEDONHEADMODULE, index, pv);
        }

        public PropertyValue ARTICLE_PLCISMOUNTEDONHEADMODULE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCISMOUNTEDONHEADMODULE, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_INPUTS_3: numbered id continuing the _2 above; _4 through
        /// _12 follow further down.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_INPUTS_3(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_3, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_INPUTS_3
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_3, value);
            }
        }

        /// <summary>
        /// ARTICLE_DISASSEMBLE_MODE: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_DISASSEMBLE_MODE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_DISASSEMBLE_MODE, index, pv);
        }

        public PropertyValue ARTICLE_DISASSEMBLE_MODE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_DISASSEMBLE_MODE, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENAME_1 starts twelve numbered ids; set_ARTICLE_PLCDEVICENAME_1(3, pv)
        /// writes slot 3 of id _1.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENAME_1(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_1, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENAME_1
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_1, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENAME_2 writers forwarding their own enum member.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENAME_2(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_2, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENAME_2
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_2, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENAME_3: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENAME_3(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_3, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENAME_3
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_3, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENAME_4 writers, plain forwards.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENAME_4(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_4, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENAME_4
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_4, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENAME_5: one slot, or the value with no index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENAME_5(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_5, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENAME_5
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_5, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENAME_6 writers for this numbered id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENAME_6(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_6, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENAME_6
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_6, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENAME_7: write-only pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENAME_7(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_7, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENAME_7
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_7, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENAME_8 writers forwarding index and value unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENAME_8(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_8, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENAME_8
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_8, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENAME_9: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENAME_9(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_9, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENAME_9
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_9, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENAME_10 writers; the suffix names the id, not the slot.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENAME_10(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_10, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENAME_10
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_10, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENAME_11: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENAME_11(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_11, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENAME_11
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_11, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENAME_12 writers, the last of the twelve device name ids.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENAME_12(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_12, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENAME_12
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENAME_12, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENUMBER_1 starts twelve numbered ids; each is written only through its
        /// own pair, with no link to the matching device name.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENUMBER_1(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_1, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENUMBER_1
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_1, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENUMBER_2 writers forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENUMBER_2(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_2, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENUMBER_2
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_2, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENUMBER_3: one slot through setProp, or the value without one.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENUMBER_3(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_3, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENUMBER_3
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_3, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENUMBER_4 writers, plain forwards.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENUMBER_4(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_4, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENUMBER_4
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_4, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENUMBER_5: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENUMBER_5(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_5, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENUMBER_5
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_5, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENUMBER_6 writers for this numbered id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENUMBER_6(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_6, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENUMBER_6
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_6, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENUMBER_7: write-only pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENUMBER_7(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_7, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENUMBER_7
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_7, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENUMBER_8 writers forwarding index and value unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENUMBER_8(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_8, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENUMBER_8
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_8, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENUMBER_9: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENUMBER_9(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_9, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENUMBER_9
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_9, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENUMBER_10 writers; for example set_ARTICLE_PLCDEVICENUMBER_10(0, pv)
        /// calls setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_10, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENUMBER_10(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_10, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENUMBER_10
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_10, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENUMBER_11: one slot, or the value with no index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENUMBER_11(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_11, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENUMBER_11
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_11, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCDEVICENUMBER_12 writers, the last device number id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCDEVICENUMBER_12(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_12, index, pv);
        }

        public PropertyValue ARTICLE_PLCDEVICENUMBER_12
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCDEVICENUMBER_12, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_INPUTS_4 writers; the numbered inputs run up to _12 in steps
        /// of one.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_INPUTS_4(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_4, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_INPUTS_4
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_4, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_INPUTS_5: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_INPUTS_5(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_5, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_INPUTS_5
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_5, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_INPUTS_6 writers forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_INPUTS_6(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_6, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_INPUTS_6
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_6, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_INPUTS_7: write-only pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_INPUTS_7(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_7, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_INPUTS_7
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_7, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_INPUTS_8 writers, plain forwards.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_INPUTS_8(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_8, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_INPUTS_8
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_8, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_INPUTS_9: one slot, or the value without an index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_INPUTS_9(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_9, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_INPUTS_9
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_9, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_INPUTS_10 writers for this numbered id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_INPUTS_10(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_10, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_INPUTS_10
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_10, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_INPUTS_11: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_INPUTS_11(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_11, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_INPUTS_11
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_11, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_INPUTS_12 writers, the highest numbered inputs id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_INPUTS_12(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_12, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_INPUTS_12
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_12, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_3 writers; the outputs run from _3 to _12 here.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_3(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_3, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_3
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_3, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_4: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_4(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_4, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_4
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_4, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_5 writers forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_5(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_5, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_5
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_5, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_6: write-only pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_6(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_6, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_6
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_6, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_7 writers, plain forwards.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_7(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_7, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_7
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_7, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_8: one slot through setProp, or the value with no
        /// index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_8(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_8, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_8
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_8, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_9 writers for this numbered id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_9(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_9, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_9
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_9, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_10: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_10(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_10, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_10
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_10, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_11 writers forwarding index and value unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_11(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_11, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_11
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_11, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_12 writers, the highest numbered outputs id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_12(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_12, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_12
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_12, value);
            }
        }

        /// <summary>
        /// ARTICLE_FREE_DATA_IDENTNAME: indexed and whole-value writers for this FREE_DATA id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_FREE_DATA_IDENTNAME(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_FREE_DATA_IDENTNAME, index, pv);
        }

        public PropertyValue ARTICLE_FREE_DATA_IDENTNAME
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_FREE_DATA_IDENTNAME, value);
            }
        }

        /// <summary>
        /// ARTICLE_FREE_DATA_NEWVALUE writers, separate from ARTICLE_FREE_DATA_VALUE.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_FREE_DATA_NEWVALUE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_FREE_DATA_NEWVALUE, index, pv);
        }

        public PropertyValue ARTICLE_FREE_DATA_NEWVALUE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_FREE_DATA_NEWVALUE, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCTEMPLATEREFERENCE: write-only pair forwarding this id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCTEMPLATEREFERENCE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCTEMPLATEREFERENCE, index, pv);
        }

        public PropertyValue ARTICLE_PLCTEMPLATEREFERENCE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCTEMPLATEREFERENCE, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCAXIS_DEVICETYPE writers; for example set_ARTICLE_PLCAXIS_DEVICETYPE(0, pv)
        /// becomes setProp(AnyPropertyId.ARTICLE_PLCAXIS_DEVICETYPE, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCAXIS_DEVICETYPE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCAXIS_DEVICETYPE, index, pv);
        }

        public PropertyValue ARTICLE_PLCAXIS_DEVICETYPE
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCAXIS_DEVICETYPE, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_TYPIDENTIFIER_2 writers; _2 through _12 follow in steps of one, and _1
        /// is declared near the end.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_TYPIDENTIFIER_2(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_2, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_TYPIDENTIFIER_2
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_2, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_TYPIDENTIFIER_3: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_TYPIDENTIFIER_3(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_3, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_TYPIDENTIFIER_3
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_3, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_TYPIDENTIFIER_4 writers forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_TYPIDENTIFIER_4(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_4, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_TYPIDENTIFIER_4
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_4, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_TYPIDENTIFIER_5: write-only pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_TYPIDENTIFIER_5(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_5, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_TYPIDENTIFIER_5
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_5, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_TYPIDENTIFIER_6 writers, plain forwards.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_TYPIDENTIFIER_6(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_6, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_TYPIDENTIFIER_6
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_6, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_TYPIDENTIFIER_7: one slot, or the value with no index.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_TYPIDENTIFIER_7(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_7, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_TYPIDENTIFIER_7
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_7, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_TYPIDENTIFIER_8 writers for this numbered id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_TYPIDENTIFIER_8(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_8, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_TYPIDENTIFIER_8
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_8, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_TYPIDENTIFIER_9: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_TYPIDENTIFIER_9(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_9, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_TYPIDENTIFIER_9
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_9, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_TYPIDENTIFIER_10 writers forwarding index and value unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_TYPIDENTIFIER_10(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_10, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_TYPIDENTIFIER_10
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_10, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_TYPIDENTIFIER_11: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_TYPIDENTIFIER_11(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_11, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_TYPIDENTIFIER_11
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_11, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_TYPIDENTIFIER_12 writers, the highest TYPIDENTIFIER id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_TYPIDENTIFIER_12(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_12, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_TYPIDENTIFIER_12
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_12, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_INDEXINFILE_2 writers; INDEXINFILE is part of the id name, separate
        /// from the set_ method's index argument.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_INDEXINFILE_2(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_2, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_INDEXINFILE_2
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_2, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_INDEXINFILE_3: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_INDEXINFILE_3(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_3, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_INDEXINFILE_3
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_3, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_INDEXINFILE_4 writers forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_INDEXINFILE_4(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_4, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_INDEXINFILE_4
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_4, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_INDEXINFILE_5: write-only pair.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_INDEXINFILE_5(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_5, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_INDEXINFILE_5
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_5, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_INDEXINFILE_6 writers, plain forwards.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_INDEXINFILE_6(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_6, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_INDEXINFILE_6
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_6, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_INDEXINFILE_7: one slot through setProp, or the value without one.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_INDEXINFILE_7(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_7, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_INDEXINFILE_7
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_7, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_INDEXINFILE_8 writers for this numbered id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_INDEXINFILE_8(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_8, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_INDEXINFILE_8
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_8, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_INDEXINFILE_9: indexed set_ method and write-only property.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_INDEXINFILE_9(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_9, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_INDEXINFILE_9
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_9, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_INDEXINFILE_10 writers forwarding index and value unchanged.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_INDEXINFILE_10(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_10, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_INDEXINFILE_10
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_10, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_INDEXINFILE_11: indexed and whole-value writers.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_INDEXINFILE_11(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_11, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_INDEXINFILE_11
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_11, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_INDEXINFILE_12 writers, the highest INDEXINFILE id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_INDEXINFILE_12(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_12, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_INDEXINFILE_12
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_12, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_INPUTS_1 is a separate enum member from the unsuffixed
        /// ARTICLE_PLCGROUP_DATALENGTH_INPUTS; each pair writes only its own id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_INPUTS_1(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_1, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_INPUTS_1
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_INPUTS_1, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_1 writers, likewise separate from the unsuffixed
        /// OUTPUTS id.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_1(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_1, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_1
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_DATALENGTH_OUTPUTS_1, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_TYPIDENTIFIER_1: completes the _1 to _12 set; no unsuffixed
        /// TYPIDENTIFIER id is declared in this class.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_TYPIDENTIFIER_1(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_1, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_TYPIDENTIFIER_1
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_TYPIDENTIFIER_1, value);
            }
        }

        /// <summary>
        /// ARTICLE_PLCGROUP_INDEXINFILE_1 writers; for example
        /// set_ARTICLE_PLCGROUP_INDEXINFILE_1(0, pv) calls
        /// setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_1, 0, pv).
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_PLCGROUP_INDEXINFILE_1(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_1, index, pv);
        }

        public PropertyValue ARTICLE_PLCGROUP_INDEXINFILE_1
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_PLCGROUP_INDEXINFILE_1, value);
            }
        }

        /// <summary>
        /// PART_LASTCHANGE: the PART_ ids use the same pair of writers; the _USER and _DATE ids
        /// below are separate.
        /// </summary>
        [SpecialName]
        public void set_PART_LASTCHANGE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.PART_LASTCHANGE, index, pv);
        }

        public PropertyValue PART_LASTCHANGE
        {
            set
            {
                this.setProp(AnyPropertyId.PART_LASTCHANGE, value);
            }
        }

        /// <summary>
        /// PART_CREATE writers; PART_CREATE_USER and PART_CREATE_DATE are written only through
        /// their own pairs.
        /// </summary>
        [SpecialName]
        public void set_PART_CREATE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.PART_CREATE, index, pv);
        }

        public PropertyValue PART_CREATE
        {
            set
            {
                this.setProp(AnyPropertyId.PART_CREATE, value);
            }
        }

        /// <summary>
        /// PART_USEMOUNTINGRAIL writers; the indexed method is unattributed, while the property
        /// below is internal-use-only.
        /// </summary>
        [SpecialName]
        public void set_PART_USEMOUNTINGRAIL(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.PART_USEMOUNTINGRAIL, index, pv);
        }

        /// <summary>
        /// Obsolete as internal-use-only and hidden from IntelliSense; an assignment compiles with
        /// a warning and still calls setProp.
        /// </summary>
        [Obsolete("This property is for internal use only."), EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PART_USEMOUNTINGRAIL
        {
            set
            {
                this.setProp(AnyPropertyId.PART_USEMOUNTINGRAIL, value);
            }
        }

        /// <summary>
        /// ARTICLE_REF_TERMINAL_NAME: indexed and whole-value writers, separate from the
        /// REF_TERMINAL_OFFSET ids.
        /// </summary>
        [SpecialName]
        public void set_ARTICLE_REF_TERMINAL_NAME(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.ARTICLE_REF_TERMINAL_NAME, index, pv);
        }

        public PropertyValue ARTICLE_REF_TERMINAL_NAME
        {
            set
            {
                this.setProp(AnyPropertyId.ARTICLE_REF_TERMINAL_NAME, value);
            }
        }

        /// <summary>
        /// PART_LASTCHANGE_USER writers forwarding the fixed id.
        /// </summary>
        [SpecialName]
        public void set_PART_LASTCHANGE_USER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.PART_LASTCHANGE_USER, index, pv);
        }

        public PropertyValue PART_LASTCHANGE_USER
        {
            set
            {
                this.setProp(AnyPropertyId.PART_LASTCHANGE_USER, value);
            }
        }

        /// <summary>
        /// PART_LASTCHANGE_DATE: the value is passed as the caller built it; no date handling
        /// happens here.
        /// </summary>
        [SpecialName]
        public void set_PART_LASTCHANGE_DATE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.PART_LASTCHANGE_DATE, index, pv);
        }

        public PropertyValue PART_LASTCHANGE_DATE
        {
            set
            {
                this.setProp(AnyPropertyId.PART_LASTCHANGE_DATE, value);
            }
        }

        /// <summary>
        /// PART_CREATE_USER: write-only pair for this id.
        /// </summary>
        [SpecialName]
        public void set_PART_CREATE_USER(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.PART_CREATE_USER, index, pv);
        }

        public PropertyValue PART_CREATE_USER
        {
            set
            {
                this.setProp(AnyPropertyId.PART_CREATE_USER, value);
            }
        }

        /// <summary>
        /// PART_CREATE_DATE writers, indexed and whole-value, both forwarding unchanged.
        /// </summary>
        [SpecialName]
        public void set_PART_CREATE_DATE(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.PART_CREATE_DATE, index, pv);
        }

        public PropertyValue PART_CREATE_DATE
        {
            set
            {
                this.setProp(AnyPropertyId.PART_CREATE_DATE, value);
            }
        }

        /// <summary>
        /// Writing list[i] = v stores slot i of ARTICLE_CPMS_GUID.
        /// </summary>
        public PropertyValue this[int index]
        {
            // There is no getter, so list[i] can only be assigned. Every index, whatever its
            // value, is passed to setProp with the same ARTICLE_CPMS_GUID id, and no range check
            // is made here.
            set
            {
				setProp(AnyPropertyId.ARTICLE_CPMS_GUID, index, value);
			}
		}

		/// <summary>
		/// Whole-value writer for ARTICLE_CPMS_GUID. With the indexer, it forms the pair that every
		/// other id gets from a set_ method and a property.
		/// </summary>
		public PropertyValue ARTICLE_CPMS_GUID
        {
            set
            {
				setProp(AnyPropertyId.ARTICLE_CPMS_GUID, value);
			}
        }
	}
}
