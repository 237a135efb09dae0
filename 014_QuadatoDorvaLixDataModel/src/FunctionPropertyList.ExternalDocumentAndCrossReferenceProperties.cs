/*
 * Exposes a block of function properties as write-only members, each of which forwards an
 * assignment to setProp under a fixed numeric AnyPropertyId. Every id except the one behind
 * RECTANGLE_HEIGHT appears twice: once in a set_NAME(int index, PropertyValue) method that passes
 * the index to the three-argument setProp, and once in a setter-only property that calls the
 * two-argument overload. Both routes therefore reach the same id. No getters are declared, so
 * nothing in this part reads a value back, and no call order is required between members. Within
 * this part the ids are distinct and rise in declaration order, with gaps such as 20235–20236 and
 * 20305 that no member here uses.
 */
using System;
using System.ComponentModel;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.ApplicationFramework;
namespace Quadato.DorvaLix.DataModel
{
    public partial class FunctionPropertyList : FunctionBasePropertyList
    {
        /// <summary>
        /// Setter-only property for id 20222. Unlike the members after it, it has no indexed
        /// set_RECTANGLE_HEIGHT method, so through this part the value can only be assigned without
        /// an index.
        /// </summary>
        public PropertyValue RECTANGLE_HEIGHT
        {
            // A write-only property: code such as "var v = list.RECTANGLE_HEIGHT" fails to
            // compile, and only assignments are accepted.
            set
            {
                // The cast turns the bare integer into an AnyPropertyId so that the overload
                // taking an id and a value is chosen. Changing the number redirects every
                // assignment made through this property.
                setProp((AnyPropertyId)20222, value);
            }
        }

        /// <summary>
        /// Indexed route for id 20223. The index is passed to setProp unchanged, so any range check
        /// on it happens there and not here. The language reserves the signature
        /// set_FUNC_DISTRIBUTED_TERMINALINDEX(PropertyValue) for the property's own setter, so this
        /// method can coexist with it only because its parameter list differs.
        /// </summary>
        public void set_FUNC_DISTRIBUTED_TERMINALINDEX(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20223, index, pv); }
        /// <summary>
        /// Non-indexed route to the same id 20223 as the method above. If one of the two numbers is
        /// changed, the other must be changed too, or the indexed and plain assignments will write
        /// to different properties.
        /// </summary>
        public PropertyValue FUNC_DISTRIBUTED_TERMINALINDEX
        {
            set
            {
                // Uses the two-argument setProp overload, so no index is supplied for this
                // assignment.
                setProp((AnyPropertyId)20223, value);
            }
        }

        /// <summary>
        /// Indexed setter for id 20224. It carries no attributes, so unlike the property below it
        /// stays visible in IntelliSense and raises no Obsolete warning.
        /// </summary>
        public void set_FUNC_AUTO_INSERTNOTPLACED(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20224, index, pv); }
        /// <summary>
        /// EditorBrowsable(Never) hides the property from IntelliSense in referencing projects but
        /// does not block its use. The Obsolete attribute, declared without the error flag, makes
        /// each use a compiler warning rather than an error.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_AUTO_INSERTNOTPLACED
        {
            set
            {
                // Writes id 20224, the same id as set_FUNC_AUTO_INSERTNOTPLACED, so the hidden
                // property and the visible method reach the same storage.
                setProp((AnyPropertyId)20224, value);
            }
        }

        /// <summary>
        /// Indexed setter for id 20225; the index and value go to setProp as given.
        /// </summary>
        public void set_FUNC_PINORTERMINALDESCRIPTION(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20225, index, pv); }
        public PropertyValue FUNC_PINORTERMINALDESCRIPTION
        {
            set
            {
                setProp((AnyPropertyId)20225, value);
            }
        }

        /// <summary>
        /// The CONNECTIONDESIGNATION3 and CONNECTIONDESIGNATION4 members use consecutive ids, 20226
        /// and 20227. The digit in each name does not appear in its id.
        /// </summary>
        public void set_FUNC_CONNECTIONDESIGNATION3(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20226, index, pv); }
        public PropertyValue FUNC_CONNECTIONDESIGNATION3
        {
            set
            {
                setProp((AnyPropertyId)20226, value);
            }
        }

        public void set_FUNC_CONNECTIONDESIGNATION4(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20227, index, pv); }
        public PropertyValue FUNC_CONNECTIONDESIGNATION4
        {
            set
            {
                setProp((AnyPropertyId)20227, value);
            }
        }

        /// <summary>
        /// Id 20228. This starts a run of FUNC_TERMINAL_* members whose ids run from 20228 to 20232
        /// without gaps.
        /// </summary>
        public void set_FUNC_TERMINAL_SECONDARY(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20228, index, pv); }
        public PropertyValue FUNC_TERMINAL_SECONDARY
        {
            set
            {
                setProp((AnyPropertyId)20228, value);
            }
        }

        public void set_FUNC_TERMINAL_STRIP_DONT_USE_MAINTERMINAL(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20229, index, pv); }
        public PropertyValue FUNC_TERMINAL_STRIP_DONT_USE_MAINTERMINAL
        {
            set
            {
                setProp((AnyPropertyId)20229, value);
            }
        }

        public void set_FUNC_TERMINAL_FUNCTION(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20230, index, pv); }
        public PropertyValue FUNC_TERMINAL_FUNCTION
        {
            set
            {
                setProp((AnyPropertyId)20230, value);
            }
        }

        public void set_FUNC_TERMINAL_HAS_LED(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20231, index, pv); }
        public PropertyValue FUNC_TERMINAL_HAS_LED
        {
            set
            {
                setProp((AnyPropertyId)20231, value);
            }
        }

        /// <summary>
        /// Id 20232, the last in the consecutive terminal run. The next id in this part, 20233,
        /// belongs to a hidden member.
        /// </summary>
        public void set_FUNC_TERMINAL_IS_OPEN(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20232, index, pv); }
        public PropertyValue FUNC_TERMINAL_IS_OPEN
        {
            set
            {
                setProp((AnyPropertyId)20232, value);
            }
        }

        /// <summary>
        /// The indexed method for id 20233 carries no attributes, while the property below does.
        /// Callers who go through this method therefore get neither the warning nor the hiding.
        /// </summary>
        public void set_FUNC_EXTENSION_IDENTNAME(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20233, index, pv); }
        /// <summary>
        /// This attribute pair, in either order, marks every hidden member in this part. The
        /// compiler ignores the order of the attributes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_EXTENSION_IDENTNAME
        {
            set
            {
                setProp((AnyPropertyId)20233, value);
            }
        }

        /// <summary>
        /// Id 20234. The next member uses 20237, so no member in this part uses 20235 or 20236.
        /// </summary>
        public void set_FUNC_FORM_CONNECTIONDIAGRAM(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20234, index, pv); }
        public PropertyValue FUNC_FORM_CONNECTIONDIAGRAM
        {
            set
            {
                setProp((AnyPropertyId)20234, value);
            }
        }

        /// <summary>
        /// Indexed setter for id 20237, shared with the CABLING_PATH property that follows.
        /// </summary>
        public void set_CABLING_PATH(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20237, index, pv); }
        public PropertyValue CABLING_PATH
        {
            set
            {
                setProp((AnyPropertyId)20237, value);
            }
        }

        /// <summary>
        /// Indexed setter for id 20239. It stays visible even though the property for the same id
        /// is marked Obsolete.
        /// </summary>
        public void set_FUNC_WITH_ARTICLE(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20239, index, pv); }
        /// <summary>
        /// The warning text comes from the Obsolete attribute's message argument and is shown at
        /// every call site of the property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_WITH_ARTICLE
        {
            set
            {
                setProp((AnyPropertyId)20239, value);
            }
        }

        /// <summary>
        /// The cabling and length members use ids 20240, 20241, 20243, 20245, 20246 and 20257. They
        /// are not contiguous and are interleaved with unrelated members.
        /// </summary>
        public void set_FUNC_CABLING_LENGTH(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20240, index, pv); }
        public PropertyValue FUNC_CABLING_LENGTH
        {
            set
            {
                setProp((AnyPropertyId)20240, value);
            }
        }

        public void set_FUNC_CABLING_CP_ADDITIONAL_LENGTH(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20241, index, pv); }
        public PropertyValue FUNC_CABLING_CP_ADDITIONAL_LENGTH
        {
            set
            {
                setProp((AnyPropertyId)20241, value);
            }
        }

        public void set_FUNC_SOURCE_CP_LENGTH(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20243, index, pv); }
        public PropertyValue FUNC_SOURCE_CP_LENGTH
        {
            set
            {
                setProp((AnyPropertyId)20243, value);
            }
        }

        /// <summary>
        /// Id 20245 is shared by this method and the CABLING_STRUCTURE property. No member in this
        /// part uses 20244.
        /// </summary>
        public void set_CABLING_STRUCTURE(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20245, index, pv); }
        public PropertyValue CABLING_STRUCTURE
        {
            set
            {
                setProp((AnyPropertyId)20245, value);
            }
        }

        public void set_FUNC_DEST_CP_LENGTH(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20246, index, pv); }
        public PropertyValue FUNC_DEST_CP_LENGTH
        {
            set
            {
                setProp((AnyPropertyId)20246, value);
            }
        }

        /// <summary>
        /// Id 20252. The ids jump here from 20246, leaving 20247–20251 unused in this part.
        /// </summary>
        public void set_FUNC_DISTRIBUTED_TERMINAL_CROSSREFERENCE(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20252, index, pv); }
        public PropertyValue FUNC_DISTRIBUTED_TERMINAL_CROSSREFERENCE
        {
            set
            {
                setProp((AnyPropertyId)20252, value);
            }
        }

        /// <summary>
        /// The PLC members are scattered through the id range (20253, 20255, 20258–20260, 20282,
        /// 20289, 20298–20299, 20301, 20308–20315, 20319–20320). Their ids cannot be derived from
        /// their names.
        /// </summary>
        public void set_FUNC_PLCCPU_NAME(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20253, index, pv); }
        public PropertyValue FUNC_PLCCPU_NAME
        {
            set
            {
                setProp((AnyPropertyId)20253, value);
            }
        }

        /// <summary>
        /// Id 20255. Its counterpart with the _INDIRECT suffix uses the unrelated id 20298, so the
        /// two are separate properties that setProp stores under different ids.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS_2(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20255, index, pv); }
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_2
        {
            set
            {
                setProp((AnyPropertyId)20255, value);
            }
        }

        public void set_FUNC_CABLELENGTH_FULL(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20257, index, pv); }
        public PropertyValue FUNC_CABLELENGTH_FULL
        {
            set
            {
                setProp((AnyPropertyId)20257, value);
            }
        }

        public void set_FUNC_PLCMODULE_SORTCODE(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20258, index, pv); }
        public PropertyValue FUNC_PLCMODULE_SORTCODE
        {
            set
            {
                setProp((AnyPropertyId)20258, value);
            }
        }

        /// <summary>
        /// The right and left rack-size members use adjacent ids, right at 20259 and left at 20260,
        /// in that order.
        /// </summary>
        public void set_FUNC_PLCRIGHTRACKSIZE(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20259, index, pv); }
        public PropertyValue FUNC_PLCRIGHTRACKSIZE
        {
            set
            {
                setProp((AnyPropertyId)20259, value);
            }
        }

        public void set_FUNC_PLCLEFTRACKSIZE(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20260, index, pv); }
        public PropertyValue FUNC_PLCLEFTRACKSIZE
        {
            set
            {
                setProp((AnyPropertyId)20260, value);
            }
        }

        /// <summary>
        /// Indexed setter for id 20262. Like the other indexed methods whose properties are hidden,
        /// it is itself neither hidden nor marked obsolete.
        /// </summary>
        public void set_FUNC_TERMINAL_CONVERTED_MAINFUNCTION_TO_TERMINALMAIN(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20262, index, pv); }
        /// <summary>
        /// Here Obsolete is listed before EditorBrowsable, the reverse of the earlier members; the
        /// effect is the same.
        /// </summary>
        [Obsolete("This property is for internal use only.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_TERMINAL_CONVERTED_MAINFUNCTION_TO_TERMINALMAIN
        {
            set
            {
                setProp((AnyPropertyId)20262, value);
            }
        }

        /// <summary>
        /// The FUNC_ARTICLE_EXTERNAL_DOCUMENT_N members for N from 4 to 20 all use id 20259 + N.
        /// For example, N = 12 gives 20259 + 12 = 20271, which matches the member below. A new N
        /// must keep this offset, or it will collide with another member's id.
        /// </summary>
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_4(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20263, index, pv); }
        /// <summary>
        /// For N = 4 the offset rule gives 20259 + 4 = 20263.
        /// </summary>
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_4
        {
            set
            {
                setProp((AnyPropertyId)20263, value);
            }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_5(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20264, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_5
        {
            set
            {
                setProp((AnyPropertyId)20264, value);
            }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_6(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20265, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_6
        {
            set
            {
                setProp((AnyPropertyId)20265, value);
            }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_7(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20266, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_7
        {
            set
            {
                setProp((AnyPropertyId)20266, value);
            }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_8(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20267, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_8
        {
            set
            {
                setProp((AnyPropertyId)20267, value);
            }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_9(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20268, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_9
        {
            set
            {
                setProp((AnyPropertyId)20268, value);
            }
        }

        /// <summary>
        /// For N = 10 the offset rule gives 20259 + 10 = 20269.
        /// </summary>
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_10(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20269, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_10
        {
            set
            {
                setProp((AnyPropertyId)20269, value);
            }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_11(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20270, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_11
        {
            set
            {
                setProp((AnyPropertyId)20270, value);
            }
        }

        /// <summary>
        /// For N = 12, the worked case: 20259 + 12 = 20271.
        /// </summary>
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_12(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20271, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_12
        {
            set
            {
                setProp((AnyPropertyId)20271, value);
            }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_13(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20272, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_13
        {
            set
            {
                setProp((AnyPropertyId)20272, value);
            }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_14(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20273, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_14
        {
            set
            {
                setProp((AnyPropertyId)20273, value);
            }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_15(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20274, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_15
        {
            set
            {
                setProp((AnyPropertyId)20274, value);
            }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_16(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20275, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_16
        {
            set
            {
                setProp((AnyPropertyId)20275, value);
            }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_17(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20276, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_17
        {
            set
            {
                setProp((AnyPropertyId)20276, value);
            }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_18(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20277, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_18
        {
            set
            {
                setProp((AnyPropertyId)20277, value);
            }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_19(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20278, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_19
        {
            set
            {
                setProp((AnyPropertyId)20278, value);
            }
        }

        /// <summary>
        /// For N = 20 the offset rule gives 20259 + 20 = 20279, the end of the run. The next id,
        /// 20280, belongs to FUNC_DISTRIBUTED_TERMINAL.
        /// </summary>
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_20(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20279, index, pv); }
        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_20
        {
            set
            {
                setProp((AnyPropertyId)20279, value);
            }
        }

        /// <summary>
        /// Id 20280. The related distributed-terminal members use 20223 (index) and 20252
        /// (cross-reference), so the three are separate properties.
        /// </summary>
        public void set_FUNC_DISTRIBUTED_TERMINAL(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20280, index, pv); }
        public PropertyValue FUNC_DISTRIBUTED_TERMINAL
        {
            set
            {
                setProp((AnyPropertyId)20280, value);
            }
        }

        /// <summary>
        /// Id 20282, and 20281 is not used here. FUNC_PLC_TRANSMISSIONRATE further down uses 20313,
        /// so these two transmission-rate members write different ids.
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_TRANSMISSIONRATE(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20282, index, pv); }
        public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_TRANSMISSIONRATE
        {
            set
            {
                setProp((AnyPropertyId)20282, value);
            }
        }

        public void set_FUNC_TERMINAL_HAS_PLUGADAPTER(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20283, index, pv); }
        public PropertyValue FUNC_TERMINAL_HAS_PLUGADAPTER
        {
            set
            {
                setProp((AnyPropertyId)20283, value);
            }
        }

        public void set_FUNC_ARTICLE_CONSTRUCTION(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20284, index, pv); }
        public PropertyValue FUNC_ARTICLE_CONSTRUCTION
        {
            set
            {
                setProp((AnyPropertyId)20284, value);
            }
        }

        public void set_FUNC_FUNCTIONALTEXT(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20285, index, pv); }
        public PropertyValue FUNC_FUNCTIONALTEXT
        {
            set
            {
                setProp((AnyPropertyId)20285, value);
            }
        }

        public void set_FUNC_ISPLACEDIN_FUNCTIONAL(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20286, index, pv); }
        public PropertyValue FUNC_ISPLACEDIN_FUNCTIONAL
        {
            set
            {
                setProp((AnyPropertyId)20286, value);
            }
        }

        /// <summary>
        /// The two EDP adapter members use consecutive ids, 20287 for the base and 20288 for the
        /// _ADDITIONAL variant.
        /// </summary>
        public void set_FUNCTION_EDP_ADAPTER(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20287, index, pv); }
        public PropertyValue FUNCTION_EDP_ADAPTER
        {
            set
            {
                setProp((AnyPropertyId)20287, value);
            }
        }

        public void set_FUNCTION_EDP_ADAPTER_ADDITIONAL(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20288, index, pv); }
        public PropertyValue FUNCTION_EDP_ADAPTER_ADDITIONAL
        {
            set
            {
                setProp((AnyPropertyId)20288, value);
            }
        }

        public void set_FUNC_PLCMODULE_ISINTEGRATED(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20289, index, pv); }
        public PropertyValue FUNC_PLCMODULE_ISINTEGRATED
        {
            set
            {
                setProp((AnyPropertyId)20289, value);
            }
        }

        public void set_FUNC_TERMINAL_STRIP_ALLOW_SAME_NAME_IN_MULTILEVEL(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20290, index, pv); }
        public PropertyValue FUNC_TERMINAL_STRIP_ALLOW_SAME_NAME_IN_MULTILEVEL
        {
            set
            {
                setProp((AnyPropertyId)20290, value);
            }
        }

        /// <summary>
        /// The switchable-jumper members use 20291 for INTERN and 20292 for EXTERN;
        /// FUNC_TERMINAL_SWITCH_LOCK follows at 20293.
        /// </summary>
        public void set_FUNC_TERMINAL_SWITCHABLE_JUMPER_INTERN(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20291, index, pv); }
        public PropertyValue FUNC_TERMINAL_SWITCHABLE_JUMPER_INTERN
        {
            set
            {
                setProp((AnyPropertyId)20291, value);
            }
        }

        public void set_FUNC_TERMINAL_SWITCHABLE_JUMPER_EXTERN(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20292, index, pv); }
        public PropertyValue FUNC_TERMINAL_SWITCHABLE_JUMPER_EXTERN
        {
            set
            {
                setProp((AnyPropertyId)20292, value);
            }
        }

        public void set_FUNC_TERMINAL_SWITCH_LOCK(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20293, index, pv); }
        public PropertyValue FUNC_TERMINAL_SWITCH_LOCK
        {
            set
            {
                setProp((AnyPropertyId)20293, value);
            }
        }

        public void set_FUNC_DEVICETYPE_MANUAL(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20294, index, pv); }
        public PropertyValue FUNC_DEVICETYPE_MANUAL
        {
            set
            {
                setProp((AnyPropertyId)20294, value);
            }
        }

        /// <summary>
        /// The three cross-section members use 20295, 20296 and 20297, in the order the properties
        /// are declared.
        /// </summary>
        public void set_FUNC_CONNECTIONCROSSSECTIONS(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20295, index, pv); }
        public PropertyValue FUNC_CONNECTIONCROSSSECTIONS
        {
            set
            {
                setProp((AnyPropertyId)20295, value);
            }
        }

        public void set_FUNC_ALLCONNECTIONCROSSSECTIONS(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20296, index, pv); }
        public PropertyValue FUNC_ALLCONNECTIONCROSSSECTIONS
        {
            set
            {
                setProp((AnyPropertyId)20296, value);
            }
        }

        public void set_FUNC_DEPENDEDALLCONNECTIONCROSSSECTIONS(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20297, index, pv); }
        public PropertyValue FUNC_DEPENDEDALLCONNECTIONCROSSSECTIONS
        {
            set
            {
                setProp((AnyPropertyId)20297, value);
            }
        }

        public void set_FUNC_PLCGROUP_STARTADDRESS_2_INDIRECT(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20298, index, pv); }
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_2_INDIRECT
        {
            set
            {
                setProp((AnyPropertyId)20298, value);
            }
        }

        public void set_FUNC_PLCADDRESSRANGE_2(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20299, index, pv); }
        public PropertyValue FUNC_PLCADDRESSRANGE_2
        {
            set
            {
                setProp((AnyPropertyId)20299, value);
            }
        }

        /// <summary>
        /// The cross-reference members are spread over ids 20300–20304, 20306 and 20314, with 20305
        /// not used in this part. Each is a separate property.
        /// </summary>
        public void set_FUNC_CROSSREFERENCE(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20300, index, pv); }
        public PropertyValue FUNC_CROSSREFERENCE
        {
            set
            {
                setProp((AnyPropertyId)20300, value);
            }
        }

        public void set_FUNC_PLCPAIRCROSSREFERENCE(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20301, index, pv); }
        public PropertyValue FUNC_PLCPAIRCROSSREFERENCE
        {
            set
            {
                setProp((AnyPropertyId)20301, value);
            }
        }

        public void set_FUNC_MANUALCROSSREFERENCE(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20302, index, pv); }
        public PropertyValue FUNC_MANUALCROSSREFERENCE
        {
            set
            {
                setProp((AnyPropertyId)20302, value);
            }
        }

        public void set_FUNC_CONTACTIMAGE(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20303, index, pv); }
        public PropertyValue FUNC_CONTACTIMAGE
        {
            set
            {
                setProp((AnyPropertyId)20303, value);
            }
        }

        public void set_FUNC_CROSSREFERENCETODIRECTLYCONNECTEDCOUNTERPART(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20304, index, pv); }
        public PropertyValue FUNC_CROSSREFERENCETODIRECTLYCONNECTEDCOUNTERPART
        {
            set
            {
                setProp((AnyPropertyId)20304, value);
            }
        }

        /// <summary>
        /// Id 20306. It skips 20305, which no member here uses.
        /// </summary>
        public void set_FUNC_MAINCROSSREFERENCE(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20306, index, pv); }
        public PropertyValue FUNC_MAINCROSSREFERENCE
        {
            set
            {
                setProp((AnyPropertyId)20306, value);
            }
        }

        public void set_FUNC_ARTICLE_USED_SAFETYRELATEDVALUE(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20307, index, pv); }
        public PropertyValue FUNC_ARTICLE_USED_SAFETYRELATEDVALUE
        {
            set
            {
                setProp((AnyPropertyId)20307, value);
            }
        }

        /// <summary>
        /// Ids 20308 through 20315 run without gaps across the PLC bus, address, slot, rate and
        /// schema members down to FUNC_PLCCPU_RELATEDPLCSCHEMA.
        /// </summary>
        public void set_FUNC_PLC_BUSSYSTEM(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20308, index, pv); }
        public PropertyValue FUNC_PLC_BUSSYSTEM
        {
            set
            {
                setProp((AnyPropertyId)20308, value);
            }
        }

        public void set_FUNC_PLC_DNS(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20309, index, pv); }
        public PropertyValue FUNC_PLC_DNS
        {
            set
            {
                setProp((AnyPropertyId)20309, value);
            }
        }

        public void set_FUNC_PLCISMASTER(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20310, index, pv); }
        public PropertyValue FUNC_PLCISMASTER
        {
            set
            {
                setProp((AnyPropertyId)20310, value);
            }
        }

        public void set_FUNC_PLC_BUS_ADDRESS(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20311, index, pv); }
        public PropertyValue FUNC_PLC_BUS_ADDRESS
        {
            set
            {
                setProp((AnyPropertyId)20311, value);
            }
        }

        public void set_FUNC_PLC_SUBSLOT(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20312, index, pv); }
        public PropertyValue FUNC_PLC_SUBSLOT
        {
            set
            {
                setProp((AnyPropertyId)20312, value);
            }
        }

        public void set_FUNC_PLC_TRANSMISSIONRATE(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20313, index, pv); }
        public PropertyValue FUNC_PLC_TRANSMISSIONRATE
        {
            set
            {
                setProp((AnyPropertyId)20313, value);
            }
        }

        public void set_FUNC_CROSSREFERENCEMAINFUNCTION(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20314, index, pv); }
        public PropertyValue FUNC_CROSSREFERENCEMAINFUNCTION
        {
            set
            {
                setProp((AnyPropertyId)20314, value);
            }
        }

        public void set_FUNC_PLCCPU_RELATEDPLCSCHEMA(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20315, index, pv); }
        public PropertyValue FUNC_PLCCPU_RELATEDPLCSCHEMA
        {
            set
            {
                setProp((AnyPropertyId)20315, value);
            }
        }

        /// <summary>
        /// Indexed setter for id 20319, after a jump from 20315. Both this id and the next, 20320,
        /// have hidden and obsolete properties but visible indexed methods.
        /// </summary>
        public void set_FUNC_PLCCONFIGURATIONPROJECT_CPU(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20319, index, pv); }
        [Obsolete("This property is for internal use only.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue FUNC_PLCCONFIGURATIONPROJECT_CPU
        {
            set
            {
                setProp((AnyPropertyId)20319, value);
            }
        }

        /// <summary>
        /// Id 20320. As elsewhere, the method carries no attributes and the property carries the
        /// hiding pair.
        /// </summary>
        public void set_FUNC_PLCSTATIONNAME_CPU(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20320, index, pv); }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_PLCSTATIONNAME_CPU
        {
            set
            {
                setProp((AnyPropertyId)20320, value);
            }
        }

        /// <summary>
        /// The two LOGDEF members use 20321 and 20322, the highest ids in this part.
        /// </summary>
        public void set_FUNC_LOGDEF_ISEXTERN(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20321, index, pv); }
        public PropertyValue FUNC_LOGDEF_ISEXTERN
        {
            set
            {
                setProp((AnyPropertyId)20321, value);
            }
        }

        /// <summary>
        /// Indexed setter for id 20322. As with every member here, it only forwards to setProp and
        /// returns nothing.
        /// </summary>
        public void set_FUNC_LOGDEF_ISCABLE(int index, PropertyValue pv)
                             { setProp((AnyPropertyId)20322, index, pv); }
        public PropertyValue FUNC_LOGDEF_ISCABLE
        {
            set
            {
                // The largest id written by this part; the ids rise from 20222 at the top to this
                // value at the end.
                setProp((AnyPropertyId)20322, value);
            }
        }

    }
}
