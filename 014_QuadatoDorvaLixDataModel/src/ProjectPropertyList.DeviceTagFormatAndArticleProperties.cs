/*
 * Routes writes for a fixed set of project, device-tag-format and article properties into setProp,
 * and each member names exactly one AnyPropertyId. Every id gets a pair of members. One is a set_
 * method that takes an index and a PropertyValue and calls the three-argument setProp; the other
 * is a write-only property whose setter calls the two-argument setProp with no index. Nothing here
 * holds state, checks input or needs calls in a set order, since each call hands its arguments
 * straight through. Two of the properties also carry Obsolete and EditorBrowsable(Never), which is
 * what the System and System.ComponentModel imports serve.
 */
using System;
using System.ComponentModel;

namespace Quadato.DorvaLix.DataModel
{
    public partial class ProjectPropertyList : StorableObjectPropertyList
    {
        /// <summary>
        /// Indexed form of the pair. The index and pv pass to setProp unchanged, with no check on a
        /// negative index or a null pv, so any range or null rule applies only inside setProp. For
        /// example, set_PROJ_BLOCKFORMAT_PLTFUNCTION(1, pv) becomes
        /// setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PLTFUNCTION, 1, pv).
        /// </summary>
        public void set_PROJ_BLOCKFORMAT_PLTFUNCTION(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PLTFUNCTION , index, pv);
        }

        /// <summary>
        /// Write-only: the property has a setter and no getter, so reading it, or using a compound
        /// assignment such as ??=, fails to compile. Assigning to it calls the two-argument
        /// setProp. Which entry that overload writes when no index is given is decided by setProp,
        /// not here.
        /// </summary>
        public PropertyValue PROJ_BLOCKFORMAT_PLTFUNCTION {
            set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PLTFUNCTION , value); }
        }

        /// <summary>
        /// Each pair must name the same AnyPropertyId in both members. All ids share one enum type,
        /// so a mismatch still compiles and silently writes a different id from one of the two
        /// routes.
        /// </summary>
        public void set_PROJ_BLOCKFORMAT_PROCESS(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PROCESS , index, pv);
        }

        public PropertyValue PROJ_BLOCKFORMAT_PROCESS {
            set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PROCESS , value); }
        }

        /// <summary>
        /// Same pattern as the pairs above. Only the AnyPropertyId member differs, so adding a new
        /// id means copying both members and changing the id in both setProp calls.
        /// </summary>
        public void set_PROJ_BLOCKFORMAT_PAGE(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PAGE , index, pv);
        }

        public PropertyValue PROJ_BLOCKFORMAT_PAGE {
            set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PAGE , value); }
        }

        /// <summary>
        /// The four BLOCKFORMAT pairs at the top are independent of each other. Setting one does
        /// not touch the others in this code, because each forwards only its own id.
        /// </summary>
        public void set_PROJ_BLOCKFORMAT_MECHANIC(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_BLOCKFORMAT_MECHANIC , index, pv);
        }

        public PropertyValue PROJ_BLOCKFORMAT_MECHANIC {
            set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_MECHANIC , value); }
        }

        /// <summary>
        /// First of the DTFORMAT pairs. The same fifteen suffixes, from FUNCTION through
        /// CABLE_CONNECTION, appear again under the FULLDTFORMAT prefix in the same order, so a
        /// suffix added to one group has a matching slot in the other.
        /// </summary>
        public void set_PROJ_DTFORMAT_FUNCTION(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_DTFORMAT_FUNCTION , index, pv);
        }

        public PropertyValue PROJ_DTFORMAT_FUNCTION {
            set { setProp(AnyPropertyId.PROJ_DTFORMAT_FUNCTION , value); }
        }

        /// <summary>
        /// TERMINAL_DEF_TEXT and TERMINAL, the next pair, are separate AnyPropertyId members. A
        /// value set through one is never routed to the other by these members.
        /// </summary>
        public void set_PROJ_DTFORMAT_TERMINAL_DEF_TEXT(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_DTFORMAT_TERMINAL_DEF_TEXT , index, pv);
        }

        public PropertyValue PROJ_DTFORMAT_TERMINAL_DEF_TEXT {
            set { setProp(AnyPropertyId.PROJ_DTFORMAT_TERMINAL_DEF_TEXT , value); }
        }

        /// <summary>
        /// Traced example: list.set_PROJ_DTFORMAT_TERMINAL(2, pv) calls
        /// setProp(AnyPropertyId.PROJ_DTFORMAT_TERMINAL, 2, pv), while list.PROJ_DTFORMAT_TERMINAL
        /// = pv calls setProp(AnyPropertyId.PROJ_DTFORMAT_TERMINAL, pv) with no index at all.
        /// </summary>
        public void set_PROJ_DTFORMAT_TERMINAL(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_DTFORMAT_TERMINAL , index, pv);
        }

        public PropertyValue PROJ_DTFORMAT_TERMINAL {
            set { setProp(AnyPropertyId.PROJ_DTFORMAT_TERMINAL , value); }
        }

        /// <summary>
        /// CONNECTOR_DEF_TEXT follows the same split as TERMINAL_DEF_TEXT: its own id, kept apart
        /// from PLUG below.
        /// </summary>
        public void set_PROJ_DTFORMAT_CONNECTOR_DEF_TEXT(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_DTFORMAT_CONNECTOR_DEF_TEXT , index, pv);
        }

        public PropertyValue PROJ_DTFORMAT_CONNECTOR_DEF_TEXT {
            set { setProp(AnyPropertyId.PROJ_DTFORMAT_CONNECTOR_DEF_TEXT , value); }
        }

        public void set_PROJ_DTFORMAT_PLUG(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_DTFORMAT_PLUG , index, pv);
        }

        public PropertyValue PROJ_DTFORMAT_PLUG {
            set { setProp(AnyPropertyId.PROJ_DTFORMAT_PLUG , value); }
        }

        /// <summary>
        /// PLCBOX and PLC_TERMINAL, the next pair, are distinct ids despite the shared letters.
        /// Each member names its id explicitly, so the order of the pairs in the file has no effect
        /// on what gets written.
        /// </summary>
        public void set_PROJ_DTFORMAT_PLCBOX(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_DTFORMAT_PLCBOX , index, pv);
        }

        public PropertyValue PROJ_DTFORMAT_PLCBOX {
            set { setProp(AnyPropertyId.PROJ_DTFORMAT_PLCBOX , value); }
        }

        public void set_PROJ_DTFORMAT_PLC_TERMINAL(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_DTFORMAT_PLC_TERMINAL , index, pv);
        }

        public PropertyValue PROJ_DTFORMAT_PLC_TERMINAL {
            set { setProp(AnyPropertyId.PROJ_DTFORMAT_PLC_TERMINAL , value); }
        }

        /// <summary>
        /// The CABLE pair here and the CABLE_CONNECTION pair further down are separate ids. Writing
        /// one leaves the other as it was, as far as these members go.
        /// </summary>
        public void set_PROJ_DTFORMAT_CABLE(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_DTFORMAT_CABLE , index, pv);
        }

        public PropertyValue PROJ_DTFORMAT_CABLE {
            set { setProp(AnyPropertyId.PROJ_DTFORMAT_CABLE , value); }
        }

        public void set_PROJ_DTFORMAT_INTERRUPTION_POINT(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_DTFORMAT_INTERRUPTION_POINT , index, pv);
        }

        public PropertyValue PROJ_DTFORMAT_INTERRUPTION_POINT {
            set { setProp(AnyPropertyId.PROJ_DTFORMAT_INTERRUPTION_POINT , value); }
        }

        /// <summary>
        /// The index argument is an int forwarded as is. A caller that computes it, for example
        /// count - 1 on an empty list giving -1, reaches setProp with that value unchanged.
        /// </summary>
        public void set_PROJ_DTFORMAT_BLACKBOX(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_DTFORMAT_BLACKBOX , index, pv);
        }

        public PropertyValue PROJ_DTFORMAT_BLACKBOX {
            set { setProp(AnyPropertyId.PROJ_DTFORMAT_BLACKBOX , value); }
        }

        public void set_PROJ_DTFORMAT_DEVICE_END_TERMINAL(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_DTFORMAT_DEVICE_END_TERMINAL , index, pv);
        }

        public PropertyValue PROJ_DTFORMAT_DEVICE_END_TERMINAL {
            set { setProp(AnyPropertyId.PROJ_DTFORMAT_DEVICE_END_TERMINAL , value); }
        }

        /// <summary>
        /// The BUSBAR, FLUIDDEVICE and DISTRIBUTOR pairs follow the single pattern with no special
        /// handling. Each differs from its neighbours only in the id it passes.
        /// </summary>
        public void set_PROJ_DTFORMAT_BUSBAR(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_DTFORMAT_BUSBAR , index, pv);
        }

        public PropertyValue PROJ_DTFORMAT_BUSBAR {
            set { setProp(AnyPropertyId.PROJ_DTFORMAT_BUSBAR , value); }
        }

        public void set_PROJ_DTFORMAT_FLUIDDEVICE(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_DTFORMAT_FLUIDDEVICE , index, pv);
        }

        public PropertyValue PROJ_DTFORMAT_FLUIDDEVICE {
            set { setProp(AnyPropertyId.PROJ_DTFORMAT_FLUIDDEVICE , value); }
        }

        public void set_PROJ_DTFORMAT_DISTRIBUTOR(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_DTFORMAT_DISTRIBUTOR , index, pv);
        }

        public PropertyValue PROJ_DTFORMAT_DISTRIBUTOR {
            set { setProp(AnyPropertyId.PROJ_DTFORMAT_DISTRIBUTOR , value); }
        }

        /// <summary>
        /// Last of the DTFORMAT group. Its FULLDTFORMAT counterpart is the final pair of the next
        /// group.
        /// </summary>
        public void set_PROJ_DTFORMAT_CABLE_CONNECTION(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_DTFORMAT_CABLE_CONNECTION , index, pv);
        }

        public PropertyValue PROJ_DTFORMAT_CABLE_CONNECTION {
            set { setProp(AnyPropertyId.PROJ_DTFORMAT_CABLE_CONNECTION , value); }
        }

        /// <summary>
        /// First of the FULLDTFORMAT pairs, mirroring the DTFORMAT group. The two groups share no
        /// code path beyond setProp, so setting PROJ_DTFORMAT_FUNCTION does not set
        /// PROJ_FULLDTFORMAT_FUNCTION in this code.
        /// </summary>
        public void set_PROJ_FULLDTFORMAT_FUNCTION(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_FULLDTFORMAT_FUNCTION , index, pv);
        }

        public PropertyValue PROJ_FULLDTFORMAT_FUNCTION {
            set { setProp(AnyPropertyId.PROJ_FULLDTFORMAT_FUNCTION , value); }
        }

        public void set_PROJ_FULLDTFORMAT_TERMINAL_DEF_TEXT(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_FULLDTFORMAT_TERMINAL_DEF_TEXT , index, pv);
        }

        public PropertyValue PROJ_FULLDTFORMAT_TERMINAL_DEF_TEXT {
            set { setProp(AnyPropertyId.PROJ_FULLDTFORMAT_TERMINAL_DEF_TEXT , value); }
        }

        /// <summary>
        /// Example: set_PROJ_FULLDTFORMAT_TERMINAL(0, pv) and set_PROJ_DTFORMAT_TERMINAL(0, pv)
        /// pass the same index and value but different ids, so they address different properties in
        /// setProp.
        /// </summary>
        public void set_PROJ_FULLDTFORMAT_TERMINAL(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_FULLDTFORMAT_TERMINAL , index, pv);
        }

        public PropertyValue PROJ_FULLDTFORMAT_TERMINAL {
            set { setProp(AnyPropertyId.PROJ_FULLDTFORMAT_TERMINAL , value); }
        }

        public void set_PROJ_FULLDTFORMAT_CONNECTOR_DEF_TEXT(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_FULLDTFORMAT_CONNECTOR_DEF_TEXT , index, pv);
        }

        public PropertyValue PROJ_FULLDTFORMAT_CONNECTOR_DEF_TEXT {
            set { setProp(AnyPropertyId.PROJ_FULLDTFORMAT_CONNECTOR_DEF_TEXT , value); }
        }

        public void set_PROJ_FULLDTFORMAT_PLUG(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_FULLDTFORMAT_PLUG , index, pv);
        }

        public PropertyValue PROJ_FULLDTFORMAT_PLUG {
            set { setProp(AnyPropertyId.PROJ_FULLDTFORMAT_PLUG , value); }
        }

        public void set_PROJ_FULLDTFORMAT_PLCBOX(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_FULLDTFORMAT_PLCBOX , index, pv);
        }

        public PropertyValue PROJ_FULLDTFORMAT_PLCBOX {
            set { setProp(AnyPropertyId.PROJ_FULLDTFORMAT_PLCBOX , value); }
        }

        /// <summary>
        /// PLC_TERMINAL in this group is a separate id from PLC_TERMINAL in the DTFORMAT group. The
        /// prefix is part of the enum member name, not a modifier added at run time.
        /// </summary>
        public void set_PROJ_FULLDTFORMAT_PLC_TERMINAL(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_FULLDTFORMAT_PLC_TERMINAL , index, pv);
        }

        public PropertyValue PROJ_FULLDTFORMAT_PLC_TERMINAL {
            set { setProp(AnyPropertyId.PROJ_FULLDTFORMAT_PLC_TERMINAL , value); }
        }

        public void set_PROJ_FULLDTFORMAT_CABLE(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_FULLDTFORMAT_CABLE , index, pv);
        }

        public PropertyValue PROJ_FULLDTFORMAT_CABLE {
            set { setProp(AnyPropertyId.PROJ_FULLDTFORMAT_CABLE , value); }
        }

        public void set_PROJ_FULLDTFORMAT_INTERRUPTION_POINT(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_FULLDTFORMAT_INTERRUPTION_POINT , index, pv);
        }

        public PropertyValue PROJ_FULLDTFORMAT_INTERRUPTION_POINT {
            set { setProp(AnyPropertyId.PROJ_FULLDTFORMAT_INTERRUPTION_POINT , value); }
        }

        public void set_PROJ_FULLDTFORMAT_BLACKBOX(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_FULLDTFORMAT_BLACKBOX , index, pv);
        }

        public PropertyValue PROJ_FULLDTFORMAT_BLACKBOX {
            set { setProp(AnyPropertyId.PROJ_FULLDTFORMAT_BLACKBOX , value); }
        }

        /// <summary>
        /// The DEVICE_END_TERMINAL pair is independent of the plain TERMINAL pair above, and each
        /// forwards only its own id.
        /// </summary>
        public void set_PROJ_FULLDTFORMAT_DEVICE_END_TERMINAL(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_FULLDTFORMAT_DEVICE_END_TERMINAL , index, pv);
        }

        public PropertyValue PROJ_FULLDTFORMAT_DEVICE_END_TERMINAL {
            set { setProp(AnyPropertyId.PROJ_FULLDTFORMAT_DEVICE_END_TERMINAL , value); }
        }

        public void set_PROJ_FULLDTFORMAT_BUSBAR(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_FULLDTFORMAT_BUSBAR , index, pv);
        }

        public PropertyValue PROJ_FULLDTFORMAT_BUSBAR {
            set { setProp(AnyPropertyId.PROJ_FULLDTFORMAT_BUSBAR , value); }
        }

        public void set_PROJ_FULLDTFORMAT_FLUIDDEVICE(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_FULLDTFORMAT_FLUIDDEVICE , index, pv);
        }

        public PropertyValue PROJ_FULLDTFORMAT_FLUIDDEVICE {
            set { setProp(AnyPropertyId.PROJ_FULLDTFORMAT_FLUIDDEVICE , value); }
        }

        public void set_PROJ_FULLDTFORMAT_DISTRIBUTOR(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_FULLDTFORMAT_DISTRIBUTOR , index, pv);
        }

        public PropertyValue PROJ_FULLDTFORMAT_DISTRIBUTOR {
            set { setProp(AnyPropertyId.PROJ_FULLDTFORMAT_DISTRIBUTOR , value); }
        }

        /// <summary>
        /// Closes the FULLDTFORMAT group. When a new suffix is added to DTFORMAT, a matching pair
        /// goes here to keep the two groups parallel.
        /// </summary>
        public void set_PROJ_FULLDTFORMAT_CABLE_CONNECTION(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_FULLDTFORMAT_CABLE_CONNECTION , index, pv);
        }

        public PropertyValue PROJ_FULLDTFORMAT_CABLE_CONNECTION {
            set { setProp(AnyPropertyId.PROJ_FULLDTFORMAT_CABLE_CONNECTION , value); }
        }

        /// <summary>
        /// The prefix here is BLOCKPROPERTY, not BLOCKFORMAT. It is still a separate AnyPropertyId
        /// member routed the same way.
        /// </summary>
        public void set_PROJ_BLOCKPROPERTY_REPLACETEXT(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_BLOCKPROPERTY_REPLACETEXT , index, pv);
        }

        public PropertyValue PROJ_BLOCKPROPERTY_REPLACETEXT {
            set { setProp(AnyPropertyId.PROJ_BLOCKPROPERTY_REPLACETEXT , value); }
        }

        /// <summary>
        /// PLAOBJECT and LOCATIONBOX use the BLOCKFORMAT prefix but sit apart from the first four.
        /// Where a pair sits in the file does not matter, because only the named id reaches
        /// setProp.
        /// </summary>
        public void set_PROJ_BLOCKFORMAT_PLAOBJECT(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PLAOBJECT , index, pv);
        }

        public PropertyValue PROJ_BLOCKFORMAT_PLAOBJECT {
            set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_PLAOBJECT , value); }
        }

        public void set_PROJ_BLOCKFORMAT_LOCATIONBOX(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_BLOCKFORMAT_LOCATIONBOX , index, pv);
        }

        public PropertyValue PROJ_BLOCKFORMAT_LOCATIONBOX {
            set { setProp(AnyPropertyId.PROJ_BLOCKFORMAT_LOCATIONBOX , value); }
        }

        /// <summary>
        /// SUPPLEMENTARYFIELD and NUMERICTYPE take a PropertyValue like every other pair. No type
        /// conversion or numeric check happens here, so the PropertyValue is forwarded as received.
        /// </summary>
        public void set_PROJ_SUPPLEMENTARYFIELD(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_SUPPLEMENTARYFIELD , index, pv);
        }

        public PropertyValue PROJ_SUPPLEMENTARYFIELD {
            set { setProp(AnyPropertyId.PROJ_SUPPLEMENTARYFIELD , value); }
        }

        public void set_PROJ_NUMERICTYPE(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJ_NUMERICTYPE , index, pv);
        }

        public PropertyValue PROJ_NUMERICTYPE {
            set { setProp(AnyPropertyId.PROJ_NUMERICTYPE , value); }
        }

        /// <summary>
        /// This indexed method carries no attributes, so calling it raises no Obsolete warning.
        /// Only the property form below is marked.
        /// </summary>
        public void set_PROJECT_EXTERNALOBJECTRELATIONS(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJECT_EXTERNALOBJECTRELATIONS , index, pv);
        }

        /// <summary>
        /// Obsolete with only a message yields a compiler warning, not an error, at each use.
        /// EditorBrowsable(Never) keeps the property out of editor completion in referencing code,
        /// yet assignments still compile and still reach setProp.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue PROJECT_EXTERNALOBJECTRELATIONS {
            set { setProp(AnyPropertyId.PROJECT_EXTERNALOBJECTRELATIONS , value); }
        }

        /// <summary>
        /// Like the method above, this indexed form is unmarked, so using it produces no warning.
        /// </summary>
        public void set_PROJECT_PRJOBJCORRECTCOUNT(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJECT_PRJOBJCORRECTCOUNT , index, pv);
        }

        /// <summary>
        /// Same attribute pair as PROJECT_EXTERNALOBJECTRELATIONS. Removing Obsolete would silence
        /// warnings in callers, and removing EditorBrowsable would show the property in completion
        /// lists again.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue PROJECT_PRJOBJCORRECTCOUNT {
            set { setProp(AnyPropertyId.PROJECT_PRJOBJCORRECTCOUNT , value); }
        }

        /// <summary>
        /// ENTERPRISE, SITE, AREA, PRODUCTION_LINE and WORK_CELL are five separate ids. Nothing
        /// here ties them together or makes one need another, so each can be set alone and in any
        /// order.
        /// </summary>
        public void set_PROJECT_ENTERPRISE(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJECT_ENTERPRISE , index, pv);
        }

        public PropertyValue PROJECT_ENTERPRISE {
            set { setProp(AnyPropertyId.PROJECT_ENTERPRISE , value); }
        }

        public void set_PROJECT_SITE(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJECT_SITE , index, pv);
        }

        public PropertyValue PROJECT_SITE {
            set { setProp(AnyPropertyId.PROJECT_SITE , value); }
        }

        public void set_PROJECT_AREA(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJECT_AREA , index, pv);
        }

        public PropertyValue PROJECT_AREA {
            set { setProp(AnyPropertyId.PROJECT_AREA , value); }
        }

        /// <summary>
        /// The PRODUCTION_LINE pair forwards like its neighbours. Any link between these levels
        /// would have to live in setProp or in callers, not in these members.
        /// </summary>
        public void set_PROJECT_PRODUCTION_LINE(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJECT_PRODUCTION_LINE , index, pv);
        }

        public PropertyValue PROJECT_PRODUCTION_LINE {
            set { setProp(AnyPropertyId.PROJECT_PRODUCTION_LINE , value); }
        }

        public void set_PROJECT_WORK_CELL(int index, PropertyValue pv) {
            setProp(AnyPropertyId.PROJECT_WORK_CELL , index, pv);
        }

        public PropertyValue PROJECT_WORK_CELL {
            set { setProp(AnyPropertyId.PROJECT_WORK_CELL , value); }
        }

        /// <summary>
        /// The INSTANCE_ prefix differs from PROJ_ and PROJECT_, but the routing is the same: the
        /// id goes unchanged to setProp on this list.
        /// </summary>
        public void set_INSTANCE_REVISION_LOG_MARKER_FORMAT(int index, PropertyValue pv) {
            setProp(AnyPropertyId.INSTANCE_REVISION_LOG_MARKER_FORMAT , index, pv);
        }

        public PropertyValue INSTANCE_REVISION_LOG_MARKER_FORMAT {
            set { setProp(AnyPropertyId.INSTANCE_REVISION_LOG_MARKER_FORMAT , value); }
        }

        /// <summary>
        /// From here the ids carry the FUNC_ prefix, yet they are written through this same list's
        /// setProp exactly as the project ids above are.
        /// </summary>
        public void set_FUNC_DEVICETAG_FULL(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_DEVICETAG_FULL , index, pv);
        }

        public PropertyValue FUNC_DEVICETAG_FULL {
            set { setProp(AnyPropertyId.FUNC_DEVICETAG_FULL , value); }
        }

        /// <summary>
        /// PARTNR and VARIANT are separate ids, so setting one does not clear or change the other
        /// here.
        /// </summary>
        public void set_FUNC_ARTICLE_PARTNR(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_PARTNR , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_PARTNR {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_PARTNR , value); }
        }

        public void set_FUNC_ARTICLE_VARIANT(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_VARIANT , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_VARIANT {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_VARIANT , value); }
        }

        /// <summary>
        /// COUNT receives a PropertyValue, not an int. Any numeric meaning is carried by the
        /// PropertyValue itself and is neither parsed nor range-checked in this member.
        /// </summary>
        public void set_FUNC_ARTICLE_COUNT(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_COUNT , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_COUNT {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_COUNT , value); }
        }

        public void set_FUNC_ARTICLE_PARTTYPE(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_PARTTYPE , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_PARTTYPE {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_PARTTYPE , value); }
        }

        /// <summary>
        /// SUPPRESSINPARTSLIST is also typed as PropertyValue rather than bool, and the value is
        /// forwarded without conversion.
        /// </summary>
        public void set_FUNC_ARTICLE_SUPPRESSINPARTSLIST(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_SUPPRESSINPARTSLIST , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_SUPPRESSINPARTSLIST {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_SUPPRESSINPARTSLIST , value); }
        }

        /// <summary>
        /// The trailing number is part of the id name and never feeds the index argument.
        /// set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_5(0, pv) passes a different AnyPropertyId than
        /// set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_1(4, pv).
        /// </summary>
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_1(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_1 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_1 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_1 , value); }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_2(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_2 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_2 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_2 , value); }
        }

        /// <summary>
        /// Numbers 1 to 3 come first. The DESCR pairs and the WITHSEPARATOR pair follow, and the
        /// numbering resumes at 4 after them.
        /// </summary>
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_3(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_3 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_3 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_3 , value); }
        }

        /// <summary>
        /// DESCR1, DESCR2 and DESCR3 are three independent ids. The digit selects the id, just as
        /// with the external documents.
        /// </summary>
        public void set_FUNC_ARTICLE_DESCR1(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_DESCR1 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_DESCR1 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_DESCR1 , value); }
        }

        public void set_FUNC_ARTICLE_DESCR2(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_DESCR2 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_DESCR2 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_DESCR2 , value); }
        }

        public void set_FUNC_ARTICLE_DESCR3(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_DESCR3 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_DESCR3 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_DESCR3 , value); }
        }

        /// <summary>
        /// WITHSEPARATOR is its own id, distinct from FUNC_DEVICETAG_FULL above. Writing one does
        /// not touch the other in this code.
        /// </summary>
        public void set_FUNC_DEVICETAG_FULL_WITHSEPARATOR(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_DEVICETAG_FULL_WITHSEPARATOR , index, pv);
        }

        public PropertyValue FUNC_DEVICETAG_FULL_WITHSEPARATOR {
            set { setProp(AnyPropertyId.FUNC_DEVICETAG_FULL_WITHSEPARATOR , value); }
        }

        /// <summary>
        /// Numbering resumes at 4 and runs without gaps to 20. Each number has its own pair, so
        /// adding 21 means a new AnyPropertyId member and a new pair, not a larger index.
        /// </summary>
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_4(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_4 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_4 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_4 , value); }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_5(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_5 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_5 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_5 , value); }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_6(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_6 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_6 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_6 , value); }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_7(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_7 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_7 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_7 , value); }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_8(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_8 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_8 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_8 , value); }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_9(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_9 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_9 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_9 , value); }
        }

        /// <summary>
        /// The external document pairs still use the single pattern. Only the numbered id changes
        /// from pair to pair.
        /// </summary>
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_10(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_10 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_10 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_10 , value); }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_11(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_11 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_11 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_11 , value); }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_12(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_12 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_12 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_12 , value); }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_13(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_13 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_13 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_13 , value); }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_14(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_14 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_14 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_14 , value); }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_15(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_15 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_15 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_15 , value); }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_16(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_16 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_16 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_16 , value); }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_17(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_17 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_17 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_17 , value); }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_18(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_18 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_18 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_18 , value); }
        }

        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_19(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_19 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_19 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_19 , value); }
        }

        /// <summary>
        /// EXTERNAL_DOCUMENT_20 is the highest numbered id in this list.
        /// </summary>
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_20(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_20 , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_20 {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_20 , value); }
        }

        /// <summary>
        /// CONSTRUCTION and USED_SAFETYRELATEDVALUE start the last article group. Each forwards its
        /// PropertyValue unchanged, just as the external document pairs do.
        /// </summary>
        public void set_FUNC_ARTICLE_CONSTRUCTION(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_CONSTRUCTION , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_CONSTRUCTION {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_CONSTRUCTION , value); }
        }

        public void set_FUNC_ARTICLE_USED_SAFETYRELATEDVALUE(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_USED_SAFETYRELATEDVALUE , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_USED_SAFETYRELATEDVALUE {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_USED_SAFETYRELATEDVALUE , value); }
        }

        /// <summary>
        /// POSNR is typed as PropertyValue like the rest, so no numeric form is enforced here.
        /// </summary>
        public void set_FUNC_ARTICLE_POSNR(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_POSNR , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_POSNR {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_POSNR , value); }
        }

        public void set_FUNC_ARTICLE_FUNCTIONGROUP(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_FUNCTIONGROUP , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_FUNCTIONGROUP {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_FUNCTIONGROUP , value); }
        }

        /// <summary>
        /// PIECETYPE is a separate id from PARTTYPE above. The two are never written together by
        /// these members.
        /// </summary>
        public void set_FUNC_ARTICLE_PIECETYPE(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_PIECETYPE , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_PIECETYPE {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_PIECETYPE , value); }
        }

        public void set_FUNC_ARTICLE_ASSIGNMENT(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_ASSIGNMENT , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_ASSIGNMENT {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_ASSIGNMENT , value); }
        }

        /// <summary>
        /// Last pair. A new id added here needs both the indexed method and the write-only
        /// property, each naming that id, to match every other pair.
        /// </summary>
        public void set_FUNC_ARTICLE_ASSEMBLY(int index, PropertyValue pv) {
            setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLY , index, pv);
        }

        public PropertyValue FUNC_ARTICLE_ASSEMBLY {
            set { setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLY , value); }
        }
        
    }
}
