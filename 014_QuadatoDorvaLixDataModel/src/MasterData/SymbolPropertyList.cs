/*
 * Builds on StorableObjectPropertyList with write-only, editor-hidden properties. Each one
 * forwards a PropertyValue to the inherited setProp under a fixed numeric id cast to
 * AnyPropertyId. Every property has a twin method set_<Name>(int index, PropertyValue) that sends
 * the same id plus an index to the indexed setProp overload, so one id can be written either whole
 * or at a position. Members are grouped in regions by the label after "Properties from:", and ids
 * rise within each region. The class declares no fields: values go straight to the base, and
 * disposal only chains to the base Dispose.
 */
using System;
using System.ComponentModel;
using Quadato.DorvaLix.Base;
using System.Runtime.ExceptionServices;

namespace Quadato.DorvaLix.DataModel.MasterData
{
    /// <summary>
    /// Adds no storage of its own to StorableObjectPropertyList, so any validation of ids, indexes
    /// or values, and where they end up, is decided by the base through setProp.
    /// </summary>
    public class SymbolPropertyList : StorableObjectPropertyList
    {
        /// <summary>
        /// Binds the list to an existing StorableObject by handing obj straight to the base
        /// constructor; nothing is checked here, so a null obj reaches the base as is.
        /// </summary>
        public SymbolPropertyList(StorableObject obj) : base(obj)
        {
        }

        /// <summary>
        /// Relies on the base's parameterless constructor, which runs implicitly; no StorableObject
        /// is supplied, so the list starts with whatever the base sets up without one.
        /// </summary>
        public SymbolPropertyList()
        {
        }

        #region Destructors
        /// <summary>
        /// Follows the usual Dispose(bool) pattern, where disposing is true for an explicit Dispose
        /// call and false on the finalizer path; both branches end by passing that same flag to the
        /// base.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The split between the two branches gives managed cleanup a place that runs only when
            // disposing is true, because on the finalizer path other managed objects may already
            // have been finalized and must not be touched.
            if (disposing)
            {
                // The try block only holds an empty region. The try/finally shape ensures
                // base.Dispose still runs if code added to that region throws.
                try 
                {
                    #region Destruktor-Inhalt
                    #endregion Destruktor-Inhalt
                }
                finally 
                {
                    // Passing disposing through unchanged lets the base choose its own cleanup for
                    // an explicit dispose; leaving out this call would skip whatever the base
                    // releases.
                    base.Dispose(disposing);
                }

            }
            else
            {
                // This is the finalizer-path counterpart and is also empty; anything placed here
                // must not rely on other managed objects still being usable.
                try 
                {
                    #region Destruktor-Inhalt
                    #endregion
                }
                finally 
                {
                    // Called with disposing false here, which matches the branch taken, so the
                    // base also runs its finalizer-path cleanup only.
                    base.Dispose(disposing);
                }
            }
        }

        #endregion

        #region PUBLIC PROPERTIES

        #region Properties from: FILEINFO
        /// <summary>
        /// EditorBrowsable Never hides the member from IntelliSense in consuming code but leaves it
        /// fully callable. Every property and set_ method in the property regions carries it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROPUSER_LAST_USERCODE
        {
            // There is a setter but no getter. Assigning list.PROPUSER_LAST_USERCODE = pv becomes
            // setProp((AnyPropertyId)3010, pv), and nothing in this class can read the value back.
            set { setProp((AnyPropertyId)3010, value); }
        }
        /// <summary>
        /// The two-parameter signature is what lets C# accept a method named
        /// set_PROPUSER_LAST_USERCODE next to the property. The property's generated setter has the
        /// same name but one parameter, and identical parameter types would not compile.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_PROPUSER_LAST_USERCODE(int index, PropertyValue pv)
        {
            // Writes id 3010 at one position instead of as a whole value. The index goes to
            // setProp unchanged, so range and null handling belong to the base.
            setProp((AnyPropertyId)3010, index, pv);
        }
        /// <summary>
        /// Ids in this region are 3010 to 3013, one per property, consecutive in the order they are
        /// declared.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROPUSER_LAST_USERNAME
        {
            // The cast turns an int literal into AnyPropertyId, so a mistyped number still
            // compiles; the literal is the only link between this member and the id it writes.
            set { setProp((AnyPropertyId)3011, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_PROPUSER_LAST_USERNAME(int index, PropertyValue pv)
        {
            // A property and its set_ method must carry the same id. Changing only one of the pair
            // would make the whole-value write and the indexed write land on different ids.
            setProp((AnyPropertyId)3011, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROPUSER_LAST_USERPHONE
        {
            set { setProp((AnyPropertyId)3012, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_PROPUSER_LAST_USERPHONE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)3012, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue PROPUSER_LAST_USEREMAIL
        {
            // Like every setter here, it passes value through untouched. No conversion or format
            // check happens in this class, whatever form the value takes.
            set { setProp((AnyPropertyId)3013, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_PROPUSER_LAST_USEREMAIL(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)3013, index, pv);
        }
        #endregion
        #region Properties from: SYMBPROP
        /// <summary>
        /// This region starts at 15000 and then continues at 16000, so SYMBLIB_NAME is its only
        /// member outside the 16000 series.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMBLIB_NAME
        {
            set { setProp((AnyPropertyId)15000, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMBLIB_NAME(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)15000, index, pv);
        }
        /// <summary>
        /// As a traced example, list.SYMB_NAME = pv becomes setProp((AnyPropertyId)16000, pv),
        /// while list.set_SYMB_NAME(2, pv) becomes setProp((AnyPropertyId)16000, 2, pv): the same
        /// id, written at index 2.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_NAME
        {
            set { setProp((AnyPropertyId)16000, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_NAME(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16000, index, pv);
        }
        /// <summary>
        /// From SYMB_NAME at 16000 onward, ids rise by one per declared member through 16045, so a
        /// member's id can be checked against its position in this run.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_CONNECTIONNUMBER
        {
            set { setProp((AnyPropertyId)16001, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_CONNECTIONNUMBER(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16001, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_NR
        {
            set { setProp((AnyPropertyId)16002, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_NR(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16002, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_VARIANT
        {
            set { setProp((AnyPropertyId)16003, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_VARIANT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16003, index, pv);
        }
        /// <summary>
        /// SYMB_DEFAULT_PROPERTYSET_A to F use 16004 to 16009, one step per letter. G and H come
        /// later at 16014 and 16015, so letter order and id order stop matching after F.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_PROPERTYSET_A
        {
            set { setProp((AnyPropertyId)16004, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_PROPERTYSET_A(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16004, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_PROPERTYSET_B
        {
            set { setProp((AnyPropertyId)16005, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_PROPERTYSET_B(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16005, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_PROPERTYSET_C
        {
            set { setProp((AnyPropertyId)16006, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_PROPERTYSET_C(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16006, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_PROPERTYSET_D
        {
            set { setProp((AnyPropertyId)16007, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_PROPERTYSET_D(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16007, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_PROPERTYSET_E
        {
            set { setProp((AnyPropertyId)16008, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_PROPERTYSET_E(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16008, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_PROPERTYSET_F
        {
            set { setProp((AnyPropertyId)16009, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_PROPERTYSET_F(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16009, index, pv);
        }
        /// <summary>
        /// SYMB_LOGICMODEL at 16010 begins the four ids, 16010 to 16013, that separate the F and G
        /// members of the property-set letter series.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_LOGICMODEL
        {
            set { setProp((AnyPropertyId)16010, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_LOGICMODEL(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16010, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DESC
        {
            set { setProp((AnyPropertyId)16011, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DESC(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16011, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_PREVENTPLACEMENT
        {
            set { setProp((AnyPropertyId)16012, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_PREVENTPLACEMENT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16012, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_SUPPLEMENTARYFIELD
        {
            set { setProp((AnyPropertyId)16013, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_SUPPLEMENTARYFIELD(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16013, index, pv);
        }
        /// <summary>
        /// G picks up the letter series from F, which uses 16009, but its own id is 16014 because
        /// 16010 to 16013 are taken by the four members declared before it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_PROPERTYSET_G
        {
            set { setProp((AnyPropertyId)16014, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_PROPERTYSET_G(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16014, index, pv);
        }
        /// <summary>
        /// H follows G directly at 16015. This is the last of the SYMB_DEFAULT_PROPERTYSET letters.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_PROPERTYSET_H
        {
            set { setProp((AnyPropertyId)16015, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_PROPERTYSET_H(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16015, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_PLTTYPE
        {
            set { setProp((AnyPropertyId)16016, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_PLTTYPE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16016, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_CRAFT
        {
            set { setProp((AnyPropertyId)16017, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_CRAFT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16017, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_MAINFUNCTION
        {
            set { setProp((AnyPropertyId)16018, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_MAINFUNCTION(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16018, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_INTRINSICALLYSAFE
        {
            set { setProp((AnyPropertyId)16019, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_INTRINSICALLYSAFE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16019, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_CREATOR
        {
            set { setProp((AnyPropertyId)16020, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_CREATOR(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16020, index, pv);
        }
        /// <summary>
        /// Nothing in this class checks the kind of PropertyValue it receives, so assigning any
        /// value here sends it to id 16021 unchanged; what is accepted is decided in setProp.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_CREATIONDATE
        {
            set { setProp((AnyPropertyId)16021, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_CREATIONDATE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16021, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_LASTMODIFICATOR
        {
            set { setProp((AnyPropertyId)16022, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_LASTMODIFICATOR(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16022, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_LASTAUTOMODIFICATIONDATE
        {
            set { setProp((AnyPropertyId)16023, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_LASTAUTOMODIFICATIONDATE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16023, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_MODIFICATIONCOMMENT
        {
            set { setProp((AnyPropertyId)16024, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_MODIFICATIONCOMMENT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16024, index, pv);
        }
        /// <summary>
        /// SYMB_LASTMANUMODIFICATIONDATE at 16025 sits after SYMB_MODIFICATIONCOMMENT at 16024, not
        /// next to SYMB_LASTAUTOMODIFICATIONDATE at 16023, so related names do not guarantee
        /// adjacent ids.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_LASTMANUMODIFICATIONDATE
        {
            set { setProp((AnyPropertyId)16025, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_LASTMANUMODIFICATIONDATE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16025, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_VERSION
        {
            set { setProp((AnyPropertyId)16026, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_VERSION(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16026, index, pv);
        }
        /// <summary>
        /// Names are used as they stand; renaming a member changes what callers must write but not
        /// the id it forwards, since the id is only the literal inside its body.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_SYBMOLFUNCTIONTYPE
        {
            set { setProp((AnyPropertyId)16027, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_SYBMOLFUNCTIONTYPE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16027, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_SYBMOLFUNCTIONTYPE_NAME
        {
            set { setProp((AnyPropertyId)16028, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_SYBMOLFUNCTIONTYPE_NAME(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16028, index, pv);
        }
        /// <summary>
        /// Obsolete makes the compiler warn, with the given message, at every use of this property.
        /// This comes on top of being hidden from IntelliSense.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("This property is for internal use only.")]
        public PropertyValue SYMB_CABLE_RELATED_VDP_SYMBOL_ID
        {
            set { setProp((AnyPropertyId)16029, value); }
        }
        /// <summary>
        /// This indexed method has no Obsolete attribute, so writing id 16029 through it produces
        /// no compiler warning, unlike writing through the property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_CABLE_RELATED_VDP_SYMBOL_ID(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16029, index, pv);
        }
        /// <summary>
        /// Its id 16030 immediately follows the Obsolete member's 16029, but the attribute is not
        /// shared, so uses of this property compile without a warning.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_CABLE_RELATED_VDP_SYMBOL_ID_USE_1ST_VARIANT_ONLY
        {
            set { setProp((AnyPropertyId)16030, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_CABLE_RELATED_VDP_SYMBOL_ID_USE_1ST_VARIANT_ONLY(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16030, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_IMPORTEDVARIANTMAPPING
        {
            set { setProp((AnyPropertyId)16031, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_IMPORTEDVARIANTMAPPING(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16031, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_MOTOR_CONTACT_IMAGE
        {
            set { setProp((AnyPropertyId)16032, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_MOTOR_CONTACT_IMAGE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16032, index, pv);
        }
        /// <summary>
        /// SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_A to G take 16033 to 16039. H is at 16041 because
        /// SYMB_DXF_BLOCKNAME takes 16040 between them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_A
        {
            set { setProp((AnyPropertyId)16033, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_A(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16033, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_B
        {
            set { setProp((AnyPropertyId)16034, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_B(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16034, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_C
        {
            set { setProp((AnyPropertyId)16035, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_C(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16035, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_D
        {
            set { setProp((AnyPropertyId)16036, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_D(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16036, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_E
        {
            set { setProp((AnyPropertyId)16037, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_E(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16037, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_F
        {
            set { setProp((AnyPropertyId)16038, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_F(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16038, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_G
        {
            set { setProp((AnyPropertyId)16039, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_G(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16039, index, pv);
        }
        /// <summary>
        /// Declared at 16040, between alternative sets G and H. Moving the declaration elsewhere in
        /// the file would not change the id it writes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DXF_BLOCKNAME
        {
            set { setProp((AnyPropertyId)16040, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DXF_BLOCKNAME(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16040, index, pv);
        }
        /// <summary>
        /// H sits at 16041, two steps after G at 16039. This is the second letter series in this
        /// region whose H does not follow G's id by exactly one.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_H
        {
            set { setProp((AnyPropertyId)16041, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_DEFAULT_ALTERNATIVE_PROPERTYSET_H(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16041, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_POTENTIALSEPARATED
        {
            set { setProp((AnyPropertyId)16042, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_POTENTIALSEPARATED(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16042, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_NETCONNECTING
        {
            set { setProp((AnyPropertyId)16043, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_NETCONNECTING(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16043, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_SAFETYRELEVANT
        {
            set { setProp((AnyPropertyId)16044, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_SAFETYRELEVANT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16044, index, pv);
        }
        /// <summary>
        /// This is the only SYMBOL_-prefixed member, but its id 16045 still continues the 16000
        /// series of this region without a gap.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMBOL_TRANSFORMATION_POINT
        {
            set { setProp((AnyPropertyId)16045, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMBOL_TRANSFORMATION_POINT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16045, index, pv);
        }
        /// <summary>
        /// The id jumps here from 16045 to 16050; no member of this class writes 16046 to 16049.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue SYMB_PROPERTYINSTANCESET
        {
            set { setProp((AnyPropertyId)16050, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_SYMB_PROPERTYINSTANCESET(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)16050, index, pv);
        }
        #endregion
        #region Properties from: FUNC_PROP
        /// <summary>
        /// Ids in this region are sparse but ascending: 20026, 20088, 20115 to 20117, 20188, 20202
        /// and 20348.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_COMPONENTTYPE
        {
            set { setProp((AnyPropertyId)20026, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_FUNC_COMPONENTTYPE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20026, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CATEGORY_REGION
        {
            set { setProp((AnyPropertyId)20088, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_FUNC_CATEGORY_REGION(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20088, index, pv);
        }
        /// <summary>
        /// FUNC_CATEGORY at 20115 is declared after FUNC_CATEGORY_REGION at 20088 because
        /// declarations here follow id order, not name order.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CATEGORY
        {
            set { setProp((AnyPropertyId)20115, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_FUNC_CATEGORY(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20115, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_GROUP
        {
            set { setProp((AnyPropertyId)20116, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_FUNC_GROUP(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20116, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_DESC
        {
            set { setProp((AnyPropertyId)20117, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_FUNC_DESC(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20117, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_CATEGORY_GROUP_ID
        {
            set { setProp((AnyPropertyId)20188, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_FUNC_CATEGORY_GROUP_ID(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20188, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_BLOCK_FORMAT
        {
            set { setProp((AnyPropertyId)20202, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_FUNC_BLOCK_FORMAT(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20202, index, pv);
        }
        /// <summary>
        /// The name prefix differs from the FUNC_ members around it, but id 20348 still continues
        /// this region's ascending order and is the region's highest id.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue CABLINGSEGMENT_DIRECTION_OF_HEIGHT_DIFF
        {
            set { setProp((AnyPropertyId)20348, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_CABLINGSEGMENT_DIRECTION_OF_HEIGHT_DIFF(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)20348, index, pv);
        }
        #endregion
        #region Properties from: CONNECTIONPROP
        /// <summary>
        /// Ids in this region are 31005, 31011, then 31015 to 31018 for the last four members, all
        /// above the ids of the earlier regions.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue CONNECTION_ACL_COLOR
        {
            set { setProp((AnyPropertyId)31005, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_CONNECTION_ACL_COLOR(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)31005, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue CONNECTION_DESIGNATION
        {
            set { setProp((AnyPropertyId)31011, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_CONNECTION_DESIGNATION(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)31011, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue CONNECTION_ACL_STYLE
        {
            set { setProp((AnyPropertyId)31015, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_CONNECTION_ACL_STYLE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)31015, index, pv);
        }
        /// <summary>
        /// Like every member here, it writes but never reads. A caller that needs the stored width
        /// back must get it through the base or elsewhere, not through this list.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue CONNECTION_ACL_WIDTH
        {
            set { setProp((AnyPropertyId)31016, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_CONNECTION_ACL_WIDTH(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)31016, index, pv);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue CONNECTION_ACL_LAYER
        {
            set { setProp((AnyPropertyId)31017, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_CONNECTION_ACL_LAYER(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)31017, index, pv);
        }
        /// <summary>
        /// CONNECTION_ACL_FACTOR at 31018 carries the highest id in the class and closes the
        /// ascending run of this region.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue CONNECTION_ACL_FACTOR
        {
            set { setProp((AnyPropertyId)31018, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void set_CONNECTION_ACL_FACTOR(int index, PropertyValue pv)
        {
            // Adding a property means adding both a setter property and a set_ method that share
            // one id literal, tagging both with EditorBrowsable Never, and placing them by id
            // within their region.
            setProp((AnyPropertyId)31018, index, pv);
        }
        #endregion

        #endregion PUBLIC PROPERTIES
    }
}
