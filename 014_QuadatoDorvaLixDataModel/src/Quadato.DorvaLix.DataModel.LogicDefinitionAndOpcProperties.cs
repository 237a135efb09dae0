/*
 * Stores values in a function's property list by numeric property id. Each entry has two forms: a
 * write-only property that passes its value to setProp with a fixed AnyPropertyId, and a set_
 * method that also passes an index to the three-argument setProp. Both forms of an entry use the
 * same id, so changing the number in one form and not the other would make them write different
 * slots. There are no getters here, so reading values needs other members of FunctionPropertyList
 * or FunctionBasePropertyList. Ids rise from 20323 to 20411 with gaps, and twelve of the
 * properties are hidden and marked obsolete.
 */
using System;
using System.ComponentModel;

namespace Quadato.DorvaLix.DataModel {
    public partial class FunctionPropertyList : FunctionBasePropertyList {
        /// <summary>
        /// SpecialName flags this method in metadata. Its set_ prefix matches the name of the
        /// property just below, which takes no index. The body only forwards its arguments, so any
        /// check on index or pv is left to setProp.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_LOGDEF_SAFETYISPOSSIBLE(int index, PropertyValue pv) {
            // The int literal is cast to AnyPropertyId so the typed setProp overload is chosen.
            // index passes through untouched, and nothing here rejects a negative or very large
            // value.
            this.setProp((AnyPropertyId)20323, index, pv);
        }

        /// <summary>
        /// There is no get accessor, so the property can only be assigned. A read such as var v =
        /// list.FUNC_LOGDEF_SAFETYISPOSSIBLE does not compile.
        /// </summary>
        public PropertyValue FUNC_LOGDEF_SAFETYISPOSSIBLE {
            set {
                    // value is the PropertyValue on the right of the assignment. It goes to the
                    // two-argument setProp overload, which carries no index, so this form and the
                    // set_ method call different overloads for the same id 20323.
                    this.setProp((AnyPropertyId)20323, value);
                }
        }

        /// <summary>
        /// Worked call: list.set_FUNC_LOGDEF_DESTINATIONCOUNT(2, pv) becomes setProp(20324, 2, pv),
        /// while list.FUNC_LOGDEF_DESTINATIONCOUNT = pv becomes setProp(20324, pv).
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_LOGDEF_DESTINATIONCOUNT(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20324, index, pv);
        }

        /// <summary>
        /// Same id as the indexed method above. Keep the two literals equal if either is edited.
        /// </summary>
        public PropertyValue FUNC_LOGDEF_DESTINATIONCOUNT {
            set {
                    this.setProp((AnyPropertyId)20324, value);
                }
        }

        /// <summary>
        /// From 20323 to 20331 the ids go up by exactly one per entry, in the order the entries
        /// appear. This one takes the third value, 20325.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_LOGDEF_BRIDGECOUNT(int index, PropertyValue pv) {
            // Only the number chooses the target slot. The member name plays no part at run time,
            // so renaming the method leaves the stored data where it was.
            this.setProp((AnyPropertyId)20325, index, pv);
        }

        public PropertyValue FUNC_LOGDEF_BRIDGECOUNT {
            set {
                    this.setProp((AnyPropertyId)20325, value);
                }
        }

        /// <summary>
        /// pv is forwarded as given, including null. What a null PropertyValue does is decided
        /// inside setProp.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_LOGDEF_POTENTIALTRANSFER(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20326, index, pv);
        }

        /// <summary>
        /// Assigning here and calling set_FUNC_LOGDEF_POTENTIALTRANSFER reach the same id 20326
        /// through different setProp overloads.
        /// </summary>
        public PropertyValue FUNC_LOGDEF_POTENTIALTRANSFER {
            set {
                    this.setProp((AnyPropertyId)20326, value);
                }
        }

        /// <summary>
        /// The indexed form for id 20327. The caller supplies the position, and this method neither
        /// counts nor limits it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_LOGDEF_CONSUMERSOURCES(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20327, index, pv);
        }

        public PropertyValue FUNC_LOGDEF_CONSUMERSOURCES {
            set {
                    this.setProp((AnyPropertyId)20327, value);
                }
        }

        /// <summary>
        /// The indexed method has no Obsolete or EditorBrowsable attributes, unlike the property
        /// below. Calls to it raise no warning and stay visible in code completion.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_LOGDEF_PLCTRACKING(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20328, index, pv);
        }

        /// <summary>
        /// EditorBrowsableState.Never hides the member from code completion, and Obsolete with
        /// false gives a compile warning rather than an error. Existing assignments still build and
        /// still write id 20328.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property has been deprecated.", false)]
        public PropertyValue FUNC_LOGDEF_PLCTRACKING {
            set {
                    this.setProp((AnyPropertyId)20328, value);
                }
        }

        /// <summary>
        /// Id 20329 is the last of the FUNC_LOGDEF_ entries in this first run. Later LOGDEF entries
        /// pick up at 20369.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_LOGDEF_TYPE(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20329, index, pv);
        }

        /// <summary>
        /// Write-only like the other properties here. Assigning a new PropertyValue passes it
        /// straight to setProp with id 20329, with no comparison against a previous value in this
        /// code.
        /// </summary>
        public PropertyValue FUNC_LOGDEF_TYPE {
            set {
                    this.setProp((AnyPropertyId)20329, value);
                }
        }

        /// <summary>
        /// Id 20330 follows on from the LOGDEF run even though the name has a different prefix. The
        /// id order does not follow the naming scheme.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PRESSURESTANDARD(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20330, index, pv);
        }

        public PropertyValue FUNC_PRESSURESTANDARD {
            set {
                    this.setProp((AnyPropertyId)20330, value);
                }
        }

        /// <summary>
        /// 20331 ends the first unbroken run. The next id used here is 20333, so 20332 has no entry
        /// in this list.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_DISTRIBUTOR_CONNECTED_CONNPOINTS(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20331, index, pv);
        }

        public PropertyValue FUNC_DISTRIBUTOR_CONNECTED_CONNPOINTS {
            set {
                    this.setProp((AnyPropertyId)20331, value);
                }
        }

        /// <summary>
        /// The first id after the gap. Nothing here reserves 20332 or stops another entry from
        /// using it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ISPLACEDIN_CABLING(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20333, index, pv);
        }

        public PropertyValue FUNC_ISPLACEDIN_CABLING {
            set {
                    this.setProp((AnyPropertyId)20333, value);
                }
        }

        /// <summary>
        /// Id 20334. Like every entry, the method builds no value; the caller makes the
        /// PropertyValue.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLC_MASTERSYSTEMID(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20334, index, pv);
        }

        public PropertyValue FUNC_PLC_MASTERSYSTEMID {
            set {
                    this.setProp((AnyPropertyId)20334, value);
                }
        }

        /// <summary>
        /// Ids 20335 and 20336 sit next to each other for the main and nested names but are
        /// separate slots. Setting one sends nothing for the other.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_DEVICETAG_MAINNAME(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20335, index, pv);
        }

        public PropertyValue FUNC_DEVICETAG_MAINNAME {
            set {
                    this.setProp((AnyPropertyId)20335, value);
                }
        }

        /// <summary>
        /// The indexed setter for id 20336. Index meaning is not interpreted here.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_DEVICETAG_NESTEDNAME(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20336, index, pv);
        }

        public PropertyValue FUNC_DEVICETAG_NESTEDNAME {
            set {
                    this.setProp((AnyPropertyId)20336, value);
                }
        }

        /// <summary>
        /// 20337 is skipped, so this entry takes 20338 and begins a run that ends at 20342.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLC_BUSSYSTEM_INDIRECT(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20338, index, pv);
        }

        public PropertyValue FUNC_PLC_BUSSYSTEM_INDIRECT {
            set {
                    this.setProp((AnyPropertyId)20338, value);
                }
        }

        /// <summary>
        /// Id 20339. Together with the two entries that follow, the ids are 20339, 20340 and 20341.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLEPLACEMENT_USEGRIPPERFROMMACRO(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20339, index, pv);
        }

        public PropertyValue FUNC_ARTICLEPLACEMENT_USEGRIPPERFROMMACRO {
            set {
                    this.setProp((AnyPropertyId)20339, value);
                }
        }

        /// <summary>
        /// X and Y go out with different ids, 20340 here and 20341 next. Updating both coordinates
        /// takes two separate calls, and nothing here ties them together.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_X(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20340, index, pv);
        }

        public PropertyValue FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_X {
            set {
                    this.setProp((AnyPropertyId)20340, value);
                }
        }

        /// <summary>
        /// The Y counterpart at 20341. An index given here does not carry over to the X setter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_Y(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20341, index, pv);
        }

        public PropertyValue FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_Y {
            set {
                    this.setProp((AnyPropertyId)20341, value);
                }
        }

        /// <summary>
        /// 20342 ends this run. The following entry jumps to 20344.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_FULLNAME_WITH_CONNECTIONDESIGNATIONS(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20342, index, pv);
        }

        public PropertyValue FUNC_FULLNAME_WITH_CONNECTIONDESIGNATIONS {
            set {
                    this.setProp((AnyPropertyId)20342, value);
                }
        }

        /// <summary>
        /// 20343 is not used. This entry has a CABLING_ prefix and no FUNC_ prefix, but it is set
        /// the same way as the rest.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_CABLING_DUCT_TYPES(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20344, index, pv);
        }

        public PropertyValue CABLING_DUCT_TYPES {
            set {
                    this.setProp((AnyPropertyId)20344, value);
                }
        }

        /// <summary>
        /// 20345 is skipped before this entry and 20347 and 20348 after it, so the next id is
        /// 20349.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLE_POSNR_LIST(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20346, index, pv);
        }

        public PropertyValue FUNC_ARTICLE_POSNR_LIST {
            set {
                    this.setProp((AnyPropertyId)20346, value);
                }
        }

        /// <summary>
        /// This indexed method has no hiding or obsolete attributes, although its property does.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_SELECTIONFILTER(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20349, index, pv);
        }

        /// <summary>
        /// The message marks it for internal use rather than as deprecated. The compile-time result
        /// is the same: a warning, not an error, and the member is still hidden from completion.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.", false)]
        public PropertyValue FUNC_SELECTIONFILTER {
            set {
                    this.setProp((AnyPropertyId)20349, value);
                }
        }

        /// <summary>
        /// Ids 20350 and 20351 go to the intern and extern variants. They are separate targets in
        /// setProp.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_JUMPER_INTERN(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20350, index, pv);
        }

        public PropertyValue FUNC_TERMINAL_JUMPER_INTERN {
            set {
                    this.setProp((AnyPropertyId)20350, value);
                }
        }

        /// <summary>
        /// Indexed setter for 20351. index and pv are forwarded in the same order they arrive.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_JUMPER_EXTERN(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20351, index, pv);
        }

        public PropertyValue FUNC_TERMINAL_JUMPER_EXTERN {
            set {
                    this.setProp((AnyPropertyId)20351, value);
                }
        }

        /// <summary>
        /// The OPC entries are the six ids from 20352 to 20357, plus 20363 and 20364 further down.
        /// All eight of their properties are hidden and obsolete, and none of their set_ methods
        /// are.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION_OPC_ITEM_ASSIGNED(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20352, index, pv);
        }

        /// <summary>
        /// Any assignment still compiles with a warning and still reaches setProp.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property has been deprecated.", false)]
        public PropertyValue FUNCTION_OPC_ITEM_ASSIGNED {
            set {
                    this.setProp((AnyPropertyId)20352, value);
                }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION_OPC_ITEM_ACTIVE(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20353, index, pv);
        }

        /// <summary>
        /// Id 20353. The same hidden and obsolete pattern as 20352.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property has been deprecated.", false)]
        public PropertyValue FUNCTION_OPC_ITEM_ACTIVE {
            set {
                    this.setProp((AnyPropertyId)20353, value);
                }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION_OPC_ITEM_VALUE(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20354, index, pv);
        }

        /// <summary>
        /// Id 20354. A separate indexed-value entry, FUNCTION_OPC_ITEM_VALUE_INDIRECT, comes later
        /// at 20364 and does not follow on from this id.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property has been deprecated.", false)]
        public PropertyValue FUNCTION_OPC_ITEM_VALUE {
            set {
                    this.setProp((AnyPropertyId)20354, value);
                }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION_OPC_NODENAME(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20355, index, pv);
        }

        /// <summary>
        /// Node name at 20355. Still writable despite the deprecation attribute.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property has been deprecated.", false)]
        public PropertyValue FUNCTION_OPC_NODENAME {
            set {
                    this.setProp((AnyPropertyId)20355, value);
                }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION_OPC_RELATEDSCHEMA(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20356, index, pv);
        }

        /// <summary>
        /// Ids 20356 and 20357 are the direct and indirect related-schema slots. They are written
        /// independently.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property has been deprecated.", false)]
        public PropertyValue FUNCTION_OPC_RELATEDSCHEMA {
            set {
                    this.setProp((AnyPropertyId)20356, value);
                }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION_OPC_RELATEDSCHEMA_INDIRECT(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20357, index, pv);
        }

        /// <summary>
        /// This is the last of the six OPC ids in a row. The next entry goes back to the FUNC_
        /// prefix at 20358.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property has been deprecated.", false)]
        public PropertyValue FUNCTION_OPC_RELATEDSCHEMA_INDIRECT {
            set {
                    this.setProp((AnyPropertyId)20357, value);
                }
        }

        /// <summary>
        /// Id 20358. No attributes on either form.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLE_HARNESSPROD_GUID(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20358, index, pv);
        }

        public PropertyValue FUNC_ARTICLE_HARNESSPROD_GUID {
            set {
                    this.setProp((AnyPropertyId)20358, value);
                }
        }

        /// <summary>
        /// Id 20359 is the last before a gap: 20360, 20361 and 20362 have no entries, and the next
        /// id is 20363.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_MODULE_ID(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20359, index, pv);
        }

        public PropertyValue FUNC_MODULE_ID {
            set {
                    this.setProp((AnyPropertyId)20359, value);
                }
        }

        /// <summary>
        /// This entry resumes after the gap. From 20363 the ids run without a break to 20411 at the
        /// end of the class.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION_OPC_ITEM_DIRECTION(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20363, index, pv);
        }

        /// <summary>
        /// Another deprecated OPC entry, placed away from the other OPC ids. It behaves like them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property has been deprecated.", false)]
        public PropertyValue FUNCTION_OPC_ITEM_DIRECTION {
            set {
                    this.setProp((AnyPropertyId)20363, value);
                }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION_OPC_ITEM_VALUE_INDIRECT(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20364, index, pv);
        }

        /// <summary>
        /// The last obsolete OPC property. After it no property is hidden until id 20368.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property has been deprecated.", false)]
        public PropertyValue FUNCTION_OPC_ITEM_VALUE_INDIRECT {
            set {
                    this.setProp((AnyPropertyId)20364, value);
                }
        }

        /// <summary>
        /// Id 20365. The indexed and plain forms behave here as they do everywhere else.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINAL_LABELTYPE(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20365, index, pv);
        }

        public PropertyValue FUNC_TERMINAL_LABELTYPE {
            set {
                    this.setProp((AnyPropertyId)20365, value);
                }
        }

        /// <summary>
        /// Id 20366. Nothing here checks that pv holds a value of any particular kind.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_SAFETY_PROJECT(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20366, index, pv);
        }

        public PropertyValue FUNC_SAFETY_PROJECT {
            set {
                    this.setProp((AnyPropertyId)20366, value);
                }
        }

        /// <summary>
        /// Id 20367. The order of entries in the code matches the order of ids in this part of the
        /// list.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINALDEVICEPOSITION(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20367, index, pv);
        }

        public PropertyValue FUNC_TERMINALDEVICEPOSITION {
            set {
                    this.setProp((AnyPropertyId)20367, value);
                }
        }

        /// <summary>
        /// The set_ method for 20368 has no attributes, while its property is hidden and marked
        /// internal.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_AML_GUID_TRANSIENT(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20368, index, pv);
        }

        /// <summary>
        /// Internal-use wording, handled by the compiler like the deprecated ones: only a warning.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.", false)]
        public PropertyValue FUNC_AML_GUID_TRANSIENT {
            set {
                    this.setProp((AnyPropertyId)20368, value);
                }
        }

        /// <summary>
        /// LOGDEF entries pick up again here at 20369, after stopping at 20329, and continue to
        /// 20373.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_LOGDEF_CONTROL_CONPOINT(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20369, index, pv);
        }

        public PropertyValue FUNC_LOGDEF_CONTROL_CONPOINT {
            set {
                    this.setProp((AnyPropertyId)20369, value);
                }
        }

        /// <summary>
        /// Id 20370. It sits next to the signal-type id 20371, but the two slots are separate.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_LOGDEF_POTENTIAL_TYPE(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20370, index, pv);
        }

        public PropertyValue FUNC_LOGDEF_POTENTIAL_TYPE {
            set {
                    this.setProp((AnyPropertyId)20370, value);
                }
        }

        /// <summary>
        /// Indexed setter for 20371. Writing one index leaves nothing else changed in this code.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_LOGDEF_SIGNAL_TYPE(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20371, index, pv);
        }

        public PropertyValue FUNC_LOGDEF_SIGNAL_TYPE {
            set {
                    this.setProp((AnyPropertyId)20371, value);
                }
        }

        /// <summary>
        /// Id 20372. The property is assigned like the others, with no boolean conversion done
        /// here.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_LOGDEF_ALLOW_SAME_DESIGNATION(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20372, index, pv);
        }

        public PropertyValue FUNC_LOGDEF_ALLOW_SAME_DESIGNATION {
            set {
                    this.setProp((AnyPropertyId)20372, value);
                }
        }

        /// <summary>
        /// Id 20373 ends the second LOGDEF run.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_LOGDEF_SYMBOL_CONPOINT(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20373, index, pv);
        }

        public PropertyValue FUNC_LOGDEF_SYMBOL_CONPOINT {
            set {
                    this.setProp((AnyPropertyId)20373, value);
                }
        }

        /// <summary>
        /// The single and "ALL" connection-dimension entries get 20374 and 20375 in turn.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_CONNECTIONDIMENSIONS(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20374, index, pv);
        }

        public PropertyValue FUNC_CONNECTIONDIMENSIONS {
            set {
                    this.setProp((AnyPropertyId)20374, value);
                }
        }

        /// <summary>
        /// Indexed form for 20375. It is not linked to 20374 by this code.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ALLCONNECTIONDIMENSIONS(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20375, index, pv);
        }

        public PropertyValue FUNC_ALLCONNECTIONDIMENSIONS {
            set {
                    this.setProp((AnyPropertyId)20375, value);
                }
        }

        /// <summary>
        /// Cable source and destination take 20376 and 20377. Terminal size source and destination
        /// follow at 20378 and 20379, so the pairs alternate source then destination.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_CABLE_SOURCE(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20376, index, pv);
        }

        public PropertyValue FUNC_CABLE_SOURCE {
            set {
                    this.setProp((AnyPropertyId)20376, value);
                }
        }

        /// <summary>
        /// Destination at 20377, one above the source.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_CABLE_DESTINATION(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20377, index, pv);
        }

        public PropertyValue FUNC_CABLE_DESTINATION {
            set {
                    this.setProp((AnyPropertyId)20377, value);
                }
        }

        /// <summary>
        /// Id 20378, the source half of the terminal-size pair.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINALSIZE_SOURCE(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20378, index, pv);
        }

        public PropertyValue FUNC_TERMINALSIZE_SOURCE {
            set {
                    this.setProp((AnyPropertyId)20378, value);
                }
        }

        /// <summary>
        /// Id 20379, the destination half.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_TERMINALSIZE_DESTINATION(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20379, index, pv);
        }

        public PropertyValue FUNC_TERMINALSIZE_DESTINATION {
            set {
                    this.setProp((AnyPropertyId)20379, value);
                }
        }

        /// <summary>
        /// Id 20380. Spelled as it is in the code.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCTERMINAL_NO_ADRESSING(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20380, index, pv);
        }

        public PropertyValue FUNC_PLCTERMINAL_NO_ADRESSING {
            set {
                    this.setProp((AnyPropertyId)20380, value);
                }
        }

        /// <summary>
        /// Id 20381. An index value passed here is not compared with anything.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCDEVICE_INDEX(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20381, index, pv);
        }

        public PropertyValue FUNC_PLCDEVICE_INDEX {
            set {
                    this.setProp((AnyPropertyId)20381, value);
                }
        }

        /// <summary>
        /// The start-address entries can't be found by arithmetic on N. The 3-input variant is
        /// 20382, but 4 to 10 use 20388 + N (4 gives 20392, 10 gives 20398), and 20388 itself is
        /// the signal-range entry. Look each id up by name rather than computing it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCGROUP_STARTADDRESS_3_INPUTS(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20382, index, pv);
        }

        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_3_INPUTS {
            set {
                    this.setProp((AnyPropertyId)20382, value);
                }
        }

        /// <summary>
        /// Id 20383. The "with plug designation" variants of source and destination are 20383 and
        /// 20385, with 20384 between them.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_CABLE_SOURCE_WITH_PLCPLUG_DESIGNATION(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20383, index, pv);
        }

        public PropertyValue FUNC_CABLE_SOURCE_WITH_PLCPLUG_DESIGNATION {
            set {
                    this.setProp((AnyPropertyId)20383, value);
                }
        }

        /// <summary>
        /// Id 20384, placed between the two plug-designation cable entries.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCTERMINAL_INDEX_OF_STARTADDRESS(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20384, index, pv);
        }

        public PropertyValue FUNC_PLCTERMINAL_INDEX_OF_STARTADDRESS {
            set {
                    this.setProp((AnyPropertyId)20384, value);
                }
        }

        /// <summary>
        /// Id 20385, the destination counterpart of 20383.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_CABLE_DESTINATION_WITH_PLCPLUG_DESIGNATION(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20385, index, pv);
        }

        public PropertyValue FUNC_CABLE_DESTINATION_WITH_PLCPLUG_DESIGNATION {
            set {
                    this.setProp((AnyPropertyId)20385, value);
                }
        }

        /// <summary>
        /// Bus address at 20386 and its indirect form at 20387 are adjacent, separate slots.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLC_BUS_ADDRESS_2(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20386, index, pv);
        }

        public PropertyValue FUNC_PLC_BUS_ADDRESS_2 {
            set {
                    this.setProp((AnyPropertyId)20386, value);
                }
        }

        /// <summary>
        /// Indexed form of the indirect bus address. It has no attributes.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCBUS_ADDRESS_2_INDIRECT(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20387, index, pv);
        }

        public PropertyValue FUNC_PLCBUS_ADDRESS_2_INDIRECT {
            set {
                    this.setProp((AnyPropertyId)20387, value);
                }
        }

        /// <summary>
        /// Id 20388. This number also comes right before the second start-address run.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLC_SIGNALRANGE(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20388, index, pv);
        }

        public PropertyValue FUNC_PLC_SIGNALRANGE {
            set {
                    this.setProp((AnyPropertyId)20388, value);
                }
        }

        /// <summary>
        /// Id 20389. This entry uses the FUNCTION_ prefix rather than FUNC_, which does not change
        /// how it is set.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION_TEMPLATE_DESCRIPTION(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20389, index, pv);
        }

        public PropertyValue FUNCTION_TEMPLATE_DESCRIPTION {
            set {
                    this.setProp((AnyPropertyId)20389, value);
                }
        }

        /// <summary>
        /// Ids 20390 and 20391 hold the interface name and the master interface name, both
        /// indirect.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLC_BUS_INTERFACENAME_INDIRECT(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20390, index, pv);
        }

        public PropertyValue FUNC_PLC_BUS_INTERFACENAME_INDIRECT {
            set {
                    this.setProp((AnyPropertyId)20390, value);
                }
        }

        /// <summary>
        /// Id 20391. The master form is written on its own and does not update 20390.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLC_BUS_INTERFACENAME_MASTER_INDIRECT(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20391, index, pv);
        }

        public PropertyValue FUNC_PLC_BUS_INTERFACENAME_MASTER_INDIRECT {
            set {
                    this.setProp((AnyPropertyId)20391, value);
                }
        }

        /// <summary>
        /// Start of the 4-to-10 input run: 20392 for 4, rising by one to 20398 for 10.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCGROUP_STARTADDRESS_4_INPUTS(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20392, index, pv);
        }

        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_4_INPUTS {
            set {
                    this.setProp((AnyPropertyId)20392, value);
                }
        }

        /// <summary>
        /// 5 inputs gives 20393, one above the 4-input id.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCGROUP_STARTADDRESS_5_INPUTS(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20393, index, pv);
        }

        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_5_INPUTS {
            set {
                    this.setProp((AnyPropertyId)20393, value);
                }
        }

        /// <summary>
        /// 6 inputs gives 20394.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCGROUP_STARTADDRESS_6_INPUTS(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20394, index, pv);
        }

        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_6_INPUTS {
            set {
                    this.setProp((AnyPropertyId)20394, value);
                }
        }

        /// <summary>
        /// 7 inputs gives 20395.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCGROUP_STARTADDRESS_7_INPUTS(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20395, index, pv);
        }

        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_7_INPUTS {
            set {
                    this.setProp((AnyPropertyId)20395, value);
                }
        }

        /// <summary>
        /// 8 inputs gives 20396.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCGROUP_STARTADDRESS_8_INPUTS(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20396, index, pv);
        }

        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_8_INPUTS {
            set {
                    this.setProp((AnyPropertyId)20396, value);
                }
        }

        /// <summary>
        /// 9 inputs gives 20397.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCGROUP_STARTADDRESS_9_INPUTS(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20397, index, pv);
        }

        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_9_INPUTS {
            set {
                    this.setProp((AnyPropertyId)20397, value);
                }
        }

        /// <summary>
        /// 10 inputs gives 20398, the end of the start-address run. The next entry is unrelated.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCGROUP_STARTADDRESS_10_INPUTS(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20398, index, pv);
        }

        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_10_INPUTS {
            set {
                    this.setProp((AnyPropertyId)20398, value);
                }
        }

        /// <summary>
        /// Id 20399. It is separate from FUNC_AML_GUID_TRANSIENT at 20368, so each slot has to be
        /// set on its own.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_ARTICLE_AML_GUID(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20399, index, pv);
        }

        public PropertyValue FUNC_ARTICLE_AML_GUID {
            set {
                    this.setProp((AnyPropertyId)20399, value);
                }
        }

        /// <summary>
        /// Id 20400. Nothing in this class derives it from the other PLC address entries.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCADDRESS(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20400, index, pv);
        }

        public PropertyValue FUNC_PLCADDRESS {
            set {
                    this.setProp((AnyPropertyId)20400, value);
                }
        }

        /// <summary>
        /// The set_ method is not hidden, while the property for 20401 is.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_DEVICETAG_GENERATED(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20401, index, pv);
        }

        /// <summary>
        /// Hidden and internal, yet still assignable. It compiles with a warning.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.", false)]
        public PropertyValue FUNC_DEVICETAG_GENERATED {
            set {
                    this.setProp((AnyPropertyId)20401, value);
                }
        }

        /// <summary>
        /// Manual, calculated and automatic symbolic addresses take 20402, 20403 and 20404. Each is
        /// written separately, and nothing here makes one take precedence over another.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCSYMBOLICADDRESS_MANUAL(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20402, index, pv);
        }

        public PropertyValue FUNC_PLCSYMBOLICADDRESS_MANUAL {
            set {
                    this.setProp((AnyPropertyId)20402, value);
                }
        }

        /// <summary>
        /// Id 20403, the middle of the three symbolic-address slots.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCSYMBOLICADDRESS_CALCULATED(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20403, index, pv);
        }

        public PropertyValue FUNC_PLCSYMBOLICADDRESS_CALCULATED {
            set {
                    this.setProp((AnyPropertyId)20403, value);
                }
        }

        /// <summary>
        /// Id 20404, the last of the three.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCSYMBOLICADDRESS_AUTOMATIC(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20404, index, pv);
        }

        public PropertyValue FUNC_PLCSYMBOLICADDRESS_AUTOMATIC {
            set {
                    this.setProp((AnyPropertyId)20404, value);
                }
        }

        /// <summary>
        /// Id 20405. The PropertyValue is passed on without any type check.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCDATATYPE(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20405, index, pv);
        }

        public PropertyValue FUNC_PLCDATATYPE {
            set {
                    this.setProp((AnyPropertyId)20405, value);
                }
        }

        /// <summary>
        /// Ids 20406 and 20407 are the manual plug and channel designations.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCPLUG_DESIGNATION_MANUAL(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20406, index, pv);
        }

        public PropertyValue FUNC_PLCPLUG_DESIGNATION_MANUAL {
            set {
                    this.setProp((AnyPropertyId)20406, value);
                }
        }

        /// <summary>
        /// Id 20407.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCCHANNEL_DESIGNATION_MANUAL(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20407, index, pv);
        }

        public PropertyValue FUNC_PLCCHANNEL_DESIGNATION_MANUAL {
            set {
                    this.setProp((AnyPropertyId)20407, value);
                }
        }

        /// <summary>
        /// Station name and type use 20408 and 20409, then rack and socket use 20410 and 20411.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCSTATIONNAME(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20408, index, pv);
        }

        public PropertyValue FUNC_PLCSTATIONNAME {
            set {
                    this.setProp((AnyPropertyId)20408, value);
                }
        }

        /// <summary>
        /// Id 20409.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCSTATIONTYPE(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20409, index, pv);
        }

        public PropertyValue FUNC_PLCSTATIONTYPE {
            set {
                    this.setProp((AnyPropertyId)20409, value);
                }
        }

        /// <summary>
        /// Id 20410. Second to last in the class.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCRACK(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20410, index, pv);
        }

        public PropertyValue FUNC_PLCRACK {
            set {
                    this.setProp((AnyPropertyId)20410, value);
                }
        }

        /// <summary>
        /// Id 20411 is the highest used here. A new entry needs an id that no other entry already
        /// uses, or two members would write the same slot.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_PLCSOCKET(int index, PropertyValue pv) {
            this.setProp((AnyPropertyId)20411, index, pv);
        }

        public PropertyValue FUNC_PLCSOCKET {
            set {
                    this.setProp((AnyPropertyId)20411, value);
                }
        }
    }
}
