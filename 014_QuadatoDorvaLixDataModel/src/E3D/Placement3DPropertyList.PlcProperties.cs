/*
 * Gives Placement3DPropertyList a typed, write-only way to set a long run of property identifiers,
 * each of which ends in the inherited setProp. Every identifier gets two members. A method taking
 * an int index and a PropertyValue forwards to the three-argument setProp. A set-only property
 * forwards to the two-argument setProp. No member here keeps state, reads a value, checks its
 * arguments or calls another member, so calls may come in any order and each writes only under its
 * own AnyPropertyId constant; storage, validation and the meaning of the index are decided in
 * setProp.
 */
namespace Quadato.DorvaLix.DataModel.E3D {
    using Quadato.DorvaLix.DataModel;
    
    public partial class Placement3DPropertyList : StorableObjectPropertyList {
        /// <summary>
        /// Forwards the id, the caller's index and pv unchanged to the three-argument setProp.
        /// There is no bounds or null check here, so a negative index or a null pv reaches setProp
        /// exactly as given. Example: set_FUNC_ALLCONNECTIONDIMENSIONS(0, pv) becomes
        /// setProp(AnyPropertyId.FUNC_ALLCONNECTIONDIMENSIONS, 0, pv).
        /// </summary>
        public void set_FUNC_ALLCONNECTIONDIMENSIONS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_ALLCONNECTIONDIMENSIONS, index, pv);
        }
        
        /// <summary>
        /// This property is set-only and has no getter in this part, so the value can be written
        /// under this name but not read back through it. The language reserves
        /// set_FUNC_ALLCONNECTIONDIMENSIONS(PropertyValue) for this setter. The method above takes
        /// an extra int, so its signature differs and both can share the name; the same holds for
        /// every pair below.
        /// </summary>
        public PropertyValue FUNC_ALLCONNECTIONDIMENSIONS {
            set {
                this.setProp(AnyPropertyId.FUNC_ALLCONNECTIONDIMENSIONS, value);
            }
        }
        
        /// <summary>
        /// Source and destination are separate ids. Writing FUNC_CABLE_SOURCE leaves
        /// FUNC_CABLE_DESTINATION untouched, because each member passes exactly one AnyPropertyId
        /// constant and nothing else.
        /// </summary>
        public void set_FUNC_CABLE_SOURCE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_CABLE_SOURCE, index, pv);
        }
        
        /// <summary>
        /// Unlike set_FUNC_CABLE_SOURCE, this setter supplies no index, so it goes to the
        /// two-argument setProp overload. Which slot, if any, that overload writes is decided
        /// there, not here.
        /// </summary>
        public PropertyValue FUNC_CABLE_SOURCE {
            set {
                this.setProp(AnyPropertyId.FUNC_CABLE_SOURCE, value);
            }
        }
        
        /// <summary>
        /// Mirrors set_FUNC_CABLE_SOURCE with the destination id. Keep the constant here identical
        /// to the one in the property below, or indexed writes and whole-value writes would land
        /// under different keys.
        /// </summary>
        public void set_FUNC_CABLE_DESTINATION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_CABLE_DESTINATION, index, pv);
        }
        
        public PropertyValue FUNC_CABLE_DESTINATION {
            set {
                this.setProp(AnyPropertyId.FUNC_CABLE_DESTINATION, value);
            }
        }
        
        /// <summary>
        /// Example: set_FUNC_TERMINALSIZE_SOURCE(3, pv) calls
        /// setProp(AnyPropertyId.FUNC_TERMINALSIZE_SOURCE, 3, pv). The 3 is not interpreted or
        /// adjusted before it reaches setProp.
        /// </summary>
        public void set_FUNC_TERMINALSIZE_SOURCE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_TERMINALSIZE_SOURCE, index, pv);
        }
        
        public PropertyValue FUNC_TERMINALSIZE_SOURCE {
            set {
                this.setProp(AnyPropertyId.FUNC_TERMINALSIZE_SOURCE, value);
            }
        }
        
        /// <summary>
        /// Same forwarding as the source variant above. The two terminal-size ids are written
        /// independently of each other, and setting one never touches the other.
        /// </summary>
        public void set_FUNC_TERMINALSIZE_DESTINATION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_TERMINALSIZE_DESTINATION, index, pv);
        }
        
        public PropertyValue FUNC_TERMINALSIZE_DESTINATION {
            set {
                this.setProp(AnyPropertyId.FUNC_TERMINALSIZE_DESTINATION, value);
            }
        }
        
        /// <summary>
        /// Passes AnyPropertyId.FUNC_PLCTERMINAL_NO_ADRESSING, spelled exactly as the constant is.
        /// The member name and the id are linked only by this call, so renaming one does not carry
        /// over to the other.
        /// </summary>
        public void set_FUNC_PLCTERMINAL_NO_ADRESSING(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCTERMINAL_NO_ADRESSING, index, pv);
        }
        
        public PropertyValue FUNC_PLCTERMINAL_NO_ADRESSING {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCTERMINAL_NO_ADRESSING, value);
            }
        }
        
        /// <summary>
        /// The int parameter is only the slot handed to setProp and is not itself a value of
        /// FUNC_PLCDEVICE_INDEX. The value always travels in pv.
        /// </summary>
        public void set_FUNC_PLCDEVICE_INDEX(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCDEVICE_INDEX, index, pv);
        }
        
        public PropertyValue FUNC_PLCDEVICE_INDEX {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCDEVICE_INDEX, value);
            }
        }
        
        /// <summary>
        /// This is one of eleven numbered input start-address ids (2 through 12) and three numbered
        /// output ones (2 through 4) in this part. They are declared out of numeric order, and no
        /// arithmetic is done on the number: each number has its own constant and its own pair of
        /// members.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS_3_INPUTS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_3_INPUTS, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_3_INPUTS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_3_INPUTS, value);
            }
        }
        
        /// <summary>
        /// FUNC_CABLE_SOURCE_WITH_PLCPLUG_DESIGNATION is a different constant from
        /// FUNC_CABLE_SOURCE above, so setting one does not set the other anywhere in this code.
        /// </summary>
        public void set_FUNC_CABLE_SOURCE_WITH_PLCPLUG_DESIGNATION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_CABLE_SOURCE_WITH_PLCPLUG_DESIGNATION, index, pv);
        }
        
        public PropertyValue FUNC_CABLE_SOURCE_WITH_PLCPLUG_DESIGNATION {
            set {
                this.setProp(AnyPropertyId.FUNC_CABLE_SOURCE_WITH_PLCPLUG_DESIGNATION, value);
            }
        }
        
        /// <summary>
        /// Example: set_FUNC_PLCTERMINAL_INDEX_OF_STARTADDRESS(1, pv) forwards as
        /// setProp(AnyPropertyId.FUNC_PLCTERMINAL_INDEX_OF_STARTADDRESS, 1, pv). The index and pv
        /// pass through untouched.
        /// </summary>
        public void set_FUNC_PLCTERMINAL_INDEX_OF_STARTADDRESS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCTERMINAL_INDEX_OF_STARTADDRESS, index, pv);
        }
        
        public PropertyValue FUNC_PLCTERMINAL_INDEX_OF_STARTADDRESS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCTERMINAL_INDEX_OF_STARTADDRESS, value);
            }
        }
        
        /// <summary>
        /// This is the destination counterpart of set_FUNC_CABLE_SOURCE_WITH_PLCPLUG_DESIGNATION.
        /// Both forward unchanged and share no state, so they can be called in either order.
        /// </summary>
        public void set_FUNC_CABLE_DESTINATION_WITH_PLCPLUG_DESIGNATION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_CABLE_DESTINATION_WITH_PLCPLUG_DESIGNATION, index, pv);
        }
        
        public PropertyValue FUNC_CABLE_DESTINATION_WITH_PLCPLUG_DESIGNATION {
            set {
                this.setProp(AnyPropertyId.FUNC_CABLE_DESTINATION_WITH_PLCPLUG_DESIGNATION, value);
            }
        }
        
        /// <summary>
        /// The numbered _2 bus-address id has an indirect partner just below. Each is written only
        /// through its own pair of members, and writing one leaves the other as it was.
        /// </summary>
        public void set_FUNC_PLC_BUS_ADDRESS_2(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLC_BUS_ADDRESS_2, index, pv);
        }
        
        public PropertyValue FUNC_PLC_BUS_ADDRESS_2 {
            set {
                this.setProp(AnyPropertyId.FUNC_PLC_BUS_ADDRESS_2, value);
            }
        }
        
        /// <summary>
        /// The constant here is FUNC_PLCBUS_ADDRESS_2_INDIRECT, with no underscore between PLC and
        /// BUS, unlike FUNC_PLC_BUS_ADDRESS_2 above. Use the names exactly as AnyPropertyId
        /// declares them.
        /// </summary>
        public void set_FUNC_PLCBUS_ADDRESS_2_INDIRECT(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCBUS_ADDRESS_2_INDIRECT, index, pv);
        }
        
        public PropertyValue FUNC_PLCBUS_ADDRESS_2_INDIRECT {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCBUS_ADDRESS_2_INDIRECT, value);
            }
        }
        
        /// <summary>
        /// This method accepts every int and every PropertyValue. Any range checking of the content
        /// of pv is left to setProp.
        /// </summary>
        public void set_FUNC_PLC_SIGNALRANGE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLC_SIGNALRANGE, index, pv);
        }
        
        public PropertyValue FUNC_PLC_SIGNALRANGE {
            set {
                this.setProp(AnyPropertyId.FUNC_PLC_SIGNALRANGE, value);
            }
        }
        
        /// <summary>
        /// FUNCTION_TEMPLATE_DESCRIPTION is one of two ids in this part that begin with FUNCTION_
        /// rather than FUNC_. It is forwarded the same way as the others.
        /// </summary>
        public void set_FUNCTION_TEMPLATE_DESCRIPTION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNCTION_TEMPLATE_DESCRIPTION, index, pv);
        }
        
        public PropertyValue FUNCTION_TEMPLATE_DESCRIPTION {
            set {
                this.setProp(AnyPropertyId.FUNCTION_TEMPLATE_DESCRIPTION, value);
            }
        }
        
        /// <summary>
        /// This indirect id is separate from FUNC_PLC_BUS_INTERFACENAME, which is declared further
        /// down. Writing this one leaves the direct one unchanged.
        /// </summary>
        public void set_FUNC_PLC_BUS_INTERFACENAME_INDIRECT(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLC_BUS_INTERFACENAME_INDIRECT, index, pv);
        }
        
        public PropertyValue FUNC_PLC_BUS_INTERFACENAME_INDIRECT {
            set {
                this.setProp(AnyPropertyId.FUNC_PLC_BUS_INTERFACENAME_INDIRECT, value);
            }
        }
        
        /// <summary>
        /// This is the indirect counterpart of FUNC_PLC_BUS_INTERFACENAME_MASTER, declared further
        /// down. It uses the same forwarding and has no link to that member in this code.
        /// </summary>
        public void set_FUNC_PLC_BUS_INTERFACENAME_MASTER_INDIRECT(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLC_BUS_INTERFACENAME_MASTER_INDIRECT, index, pv);
        }
        
        public PropertyValue FUNC_PLC_BUS_INTERFACENAME_MASTER_INDIRECT {
            set {
                this.setProp(AnyPropertyId.FUNC_PLC_BUS_INTERFACENAME_MASTER_INDIRECT, value);
            }
        }
        
        /// <summary>
        /// Example for the numbered inputs: set_FUNC_PLCGROUP_STARTADDRESS_4_INPUTS(0, pv) becomes
        /// setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_4_INPUTS, 0, pv). Members 5 through 10
        /// below follow the identical pattern, changing only the constant.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS_4_INPUTS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_4_INPUTS, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_4_INPUTS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_4_INPUTS, value);
            }
        }
        
        public void set_FUNC_PLCGROUP_STARTADDRESS_5_INPUTS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_5_INPUTS, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_5_INPUTS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_5_INPUTS, value);
            }
        }
        
        public void set_FUNC_PLCGROUP_STARTADDRESS_6_INPUTS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_6_INPUTS, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_6_INPUTS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_6_INPUTS, value);
            }
        }
        
        public void set_FUNC_PLCGROUP_STARTADDRESS_7_INPUTS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_7_INPUTS, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_7_INPUTS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_7_INPUTS, value);
            }
        }
        
        public void set_FUNC_PLCGROUP_STARTADDRESS_8_INPUTS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_8_INPUTS, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_8_INPUTS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_8_INPUTS, value);
            }
        }
        
        /// <summary>
        /// Number 9 follows the pattern of 4 through 8 above. When adding a number, add both the
        /// method and the property, each passing the new constant.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS_9_INPUTS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_9_INPUTS, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_9_INPUTS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_9_INPUTS, value);
            }
        }
        
        /// <summary>
        /// Number 10 is the last of the consecutive run. Numbers 11 and 12 appear much further
        /// down, and number 2 appears after them.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS_10_INPUTS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_10_INPUTS, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_10_INPUTS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_10_INPUTS, value);
            }
        }
        
        /// <summary>
        /// pv is stored as given. Nothing here parses or checks its content, whatever the id name
        /// suggests.
        /// </summary>
        public void set_FUNC_ARTICLE_AML_GUID(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_ARTICLE_AML_GUID, index, pv);
        }
        
        public PropertyValue FUNC_ARTICLE_AML_GUID {
            set {
                this.setProp(AnyPropertyId.FUNC_ARTICLE_AML_GUID, value);
            }
        }
        
        /// <summary>
        /// FUNC_PLCADDRESS is separate from the symbolic-address, safety-address and group
        /// start-address ids in this part. Each has its own pair of members and its own constant.
        /// </summary>
        public void set_FUNC_PLCADDRESS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCADDRESS, index, pv);
        }
        
        public PropertyValue FUNC_PLCADDRESS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCADDRESS, value);
            }
        }
        
        /// <summary>
        /// This indexed method carries neither the ObsoleteAttribute nor the
        /// EditorBrowsableAttribute that the property below has. Calls to it raise no obsolete
        /// warning, and it stays visible in code completion.
        /// </summary>
        public void set_FUNC_DEVICETAG_GENERATED(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_DEVICETAG_GENERATED, index, pv);
        }
        
        [System.ObsoleteAttribute("This property is for internal use only.")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public PropertyValue FUNC_DEVICETAG_GENERATED {
            // Because the property is marked obsolete, any code that assigns
            // FUNC_DEVICETAG_GENERATED gets a compile-time warning with the attribute's message.
            // EditorBrowsableState.Never hides the name from code completion in editors that
            // honour it. The assignment itself still reaches setProp the same way as every other
            // setter here.
            set {
                this.setProp(AnyPropertyId.FUNC_DEVICETAG_GENERATED, value);
            }
        }
        
        /// <summary>
        /// MANUAL, CALCULATED and AUTOMATIC are three separate symbolic-address ids. This code
        /// never derives one from another, so writing the manual value does not change the other
        /// two.
        /// </summary>
        public void set_FUNC_PLCSYMBOLICADDRESS_MANUAL(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCSYMBOLICADDRESS_MANUAL, index, pv);
        }
        
        public PropertyValue FUNC_PLCSYMBOLICADDRESS_MANUAL {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCSYMBOLICADDRESS_MANUAL, value);
            }
        }
        
        /// <summary>
        /// This is the calculated variant. Setting it here stores pv under its own id only; no
        /// calculation takes place in this method.
        /// </summary>
        public void set_FUNC_PLCSYMBOLICADDRESS_CALCULATED(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCSYMBOLICADDRESS_CALCULATED, index, pv);
        }
        
        public PropertyValue FUNC_PLCSYMBOLICADDRESS_CALCULATED {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCSYMBOLICADDRESS_CALCULATED, value);
            }
        }
        
        /// <summary>
        /// This is the automatic variant. Like the other two, it forwards unchanged and depends on
        /// no earlier call.
        /// </summary>
        public void set_FUNC_PLCSYMBOLICADDRESS_AUTOMATIC(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCSYMBOLICADDRESS_AUTOMATIC, index, pv);
        }
        
        public PropertyValue FUNC_PLCSYMBOLICADDRESS_AUTOMATIC {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCSYMBOLICADDRESS_AUTOMATIC, value);
            }
        }
        
        /// <summary>
        /// The data-type value is passed inside pv without conversion. Any check against allowed
        /// values is left to setProp.
        /// </summary>
        public void set_FUNC_PLCDATATYPE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCDATATYPE, index, pv);
        }
        
        public PropertyValue FUNC_PLCDATATYPE {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCDATATYPE, value);
            }
        }
        
        /// <summary>
        /// The manual plug designation id is distinct from FUNC_PLCPLUG_DESIGNATION_AUTOMATIC
        /// further down. Each is set only through its own members.
        /// </summary>
        public void set_FUNC_PLCPLUG_DESIGNATION_MANUAL(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCPLUG_DESIGNATION_MANUAL, index, pv);
        }
        
        public PropertyValue FUNC_PLCPLUG_DESIGNATION_MANUAL {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCPLUG_DESIGNATION_MANUAL, value);
            }
        }
        
        /// <summary>
        /// This is the manual channel designation. The automatic and calculated channel ids further
        /// down are separate constants and are not updated by this call.
        /// </summary>
        public void set_FUNC_PLCCHANNEL_DESIGNATION_MANUAL(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCCHANNEL_DESIGNATION_MANUAL, index, pv);
        }
        
        public PropertyValue FUNC_PLCCHANNEL_DESIGNATION_MANUAL {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCCHANNEL_DESIGNATION_MANUAL, value);
            }
        }
        
        /// <summary>
        /// The station name is forwarded as pv. An indirect variant, FUNC_PLCSTATIONNAME_INDIRECT,
        /// is set through its own pair below.
        /// </summary>
        public void set_FUNC_PLCSTATIONNAME(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCSTATIONNAME, index, pv);
        }
        
        public PropertyValue FUNC_PLCSTATIONNAME {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCSTATIONNAME, value);
            }
        }
        
        /// <summary>
        /// The station type has no indirect variant in this part. It forwards like the rest.
        /// </summary>
        public void set_FUNC_PLCSTATIONTYPE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCSTATIONTYPE, index, pv);
        }
        
        public PropertyValue FUNC_PLCSTATIONTYPE {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCSTATIONTYPE, value);
            }
        }
        
        /// <summary>
        /// FUNC_PLCRACK, FUNC_PLCRACK_INDIRECT and FUNC_PLCTHISRACK are three distinct constants in
        /// this part. Setting one leaves the other two as they were.
        /// </summary>
        public void set_FUNC_PLCRACK(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCRACK, index, pv);
        }
        
        public PropertyValue FUNC_PLCRACK {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCRACK, value);
            }
        }
        
        /// <summary>
        /// The socket id has an indirect partner further down. The two pairs are independent.
        /// </summary>
        public void set_FUNC_PLCSOCKET(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCSOCKET, index, pv);
        }
        
        public PropertyValue FUNC_PLCSOCKET {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCSOCKET, value);
            }
        }
        
        /// <summary>
        /// Whatever flag-like value pv carries is passed through as is. Nothing here converts it to
        /// bool or rejects other kinds of value.
        /// </summary>
        public void set_FUNC_PLC_IGNORE_BUSADDRESS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLC_IGNORE_BUSADDRESS, index, pv);
        }
        
        public PropertyValue FUNC_PLC_IGNORE_BUSADDRESS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLC_IGNORE_BUSADDRESS, value);
            }
        }
        
        /// <summary>
        /// The direct DP system id. Its indirect variant is set through
        /// set_FUNC_PLCDP_SYSTEM_INDIRECT further down.
        /// </summary>
        public void set_FUNC_PLCDP_SYSTEM(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCDP_SYSTEM, index, pv);
        }
        
        public PropertyValue FUNC_PLCDP_SYSTEM {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCDP_SYSTEM, value);
            }
        }
        
        /// <summary>
        /// The direct master id. FUNC_PLCMASTER_INDIRECT is a separate constant with its own pair
        /// below.
        /// </summary>
        public void set_FUNC_PLCMASTER(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCMASTER, index, pv);
        }
        
        public PropertyValue FUNC_PLCMASTER {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCMASTER, value);
            }
        }
        
        /// <summary>
        /// The device id value goes in pv, while index only selects the slot in setProp. Do not
        /// confuse this with FUNC_PLCDEVICE_INDEX above, which is a different constant.
        /// </summary>
        public void set_FUNC_PLCDEVICE_ID(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCDEVICE_ID, index, pv);
        }
        
        public PropertyValue FUNC_PLCDEVICE_ID {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCDEVICE_ID, value);
            }
        }
        
        /// <summary>
        /// The type id forwards unchanged. Nothing here checks the value against a list of known
        /// types.
        /// </summary>
        public void set_FUNC_PLCTYPE_ID(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCTYPE_ID, index, pv);
        }
        
        public PropertyValue FUNC_PLCTYPE_ID {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCTYPE_ID, value);
            }
        }
        
        public void set_FUNC_PLCOBJECT_DESCRIPTION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCOBJECT_DESCRIPTION, index, pv);
        }
        
        public PropertyValue FUNC_PLCOBJECT_DESCRIPTION {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCOBJECT_DESCRIPTION, value);
            }
        }
        
        /// <summary>
        /// The firmware value is stored as given. There is no parsing or comparison of its content
        /// in this method.
        /// </summary>
        public void set_FUNC_PLCFIRMWARE_VERSION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCFIRMWARE_VERSION, index, pv);
        }
        
        public PropertyValue FUNC_PLCFIRMWARE_VERSION {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCFIRMWARE_VERSION, value);
            }
        }
        
        /// <summary>
        /// This is the unnumbered group start address. It is a different constant from the numbered
        /// _INPUTS and _OUTPUTS ids and from FUNC_PLCGROUP_STARTADDRESS_INDIRECT.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS, value);
            }
        }
        
        /// <summary>
        /// The first of a run of _INDIRECT ids (station name, rack, socket, group start address,
        /// master, DP system, bus address). Each forwards to setProp under its own constant only.
        /// </summary>
        public void set_FUNC_PLCSTATIONNAME_INDIRECT(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCSTATIONNAME_INDIRECT, index, pv);
        }
        
        public PropertyValue FUNC_PLCSTATIONNAME_INDIRECT {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCSTATIONNAME_INDIRECT, value);
            }
        }
        
        public void set_FUNC_PLCRACK_INDIRECT(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCRACK_INDIRECT, index, pv);
        }
        
        public PropertyValue FUNC_PLCRACK_INDIRECT {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCRACK_INDIRECT, value);
            }
        }
        
        public void set_FUNC_PLCSOCKET_INDIRECT(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCSOCKET_INDIRECT, index, pv);
        }
        
        public PropertyValue FUNC_PLCSOCKET_INDIRECT {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCSOCKET_INDIRECT, value);
            }
        }
        
        /// <summary>
        /// The indirect group start address. Writing it does not change the unnumbered direct id
        /// set by set_FUNC_PLCGROUP_STARTADDRESS.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS_INDIRECT(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_INDIRECT, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_INDIRECT {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_INDIRECT, value);
            }
        }
        
        public void set_FUNC_PLCMASTER_INDIRECT(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCMASTER_INDIRECT, index, pv);
        }
        
        public PropertyValue FUNC_PLCMASTER_INDIRECT {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCMASTER_INDIRECT, value);
            }
        }
        
        public void set_FUNC_PLCDP_SYSTEM_INDIRECT(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCDP_SYSTEM_INDIRECT, index, pv);
        }
        
        public PropertyValue FUNC_PLCDP_SYSTEM_INDIRECT {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCDP_SYSTEM_INDIRECT, value);
            }
        }
        
        /// <summary>
        /// FUNC_PLCBUS_ADDRESS_INDIRECT has no _2 suffix. It is a different constant from
        /// FUNC_PLCBUS_ADDRESS_2_INDIRECT near the top.
        /// </summary>
        public void set_FUNC_PLCBUS_ADDRESS_INDIRECT(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCBUS_ADDRESS_INDIRECT, index, pv);
        }
        
        public PropertyValue FUNC_PLCBUS_ADDRESS_INDIRECT {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCBUS_ADDRESS_INDIRECT, value);
            }
        }
        
        /// <summary>
        /// FUNC_PLCTHISRACK is separate from FUNC_PLCRACK and FUNC_PLCRACK_INDIRECT. No value is
        /// copied between them here.
        /// </summary>
        public void set_FUNC_PLCTHISRACK(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCTHISRACK, index, pv);
        }
        
        public PropertyValue FUNC_PLCTHISRACK {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCTHISRACK, value);
            }
        }
        
        public void set_FUNC_PLCCHANNEL_DESIGNATION_AUTOMATIC(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCCHANNEL_DESIGNATION_AUTOMATIC, index, pv);
        }
        
        public PropertyValue FUNC_PLCCHANNEL_DESIGNATION_AUTOMATIC {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCCHANNEL_DESIGNATION_AUTOMATIC, value);
            }
        }
        
        /// <summary>
        /// FUNCTION_TEMPLATE_COMBINATION is the second FUNCTION_-prefixed id, alongside
        /// FUNCTION_TEMPLATE_DESCRIPTION. It uses the same two-member forwarding.
        /// </summary>
        public void set_FUNCTION_TEMPLATE_COMBINATION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNCTION_TEMPLATE_COMBINATION, index, pv);
        }
        
        public PropertyValue FUNCTION_TEMPLATE_COMBINATION {
            set {
                this.setProp(AnyPropertyId.FUNCTION_TEMPLATE_COMBINATION, value);
            }
        }
        
        /// <summary>
        /// pv passes through unchanged. This method does not itself stop or trigger any numbering;
        /// it only stores the value via setProp.
        /// </summary>
        public void set_FUNC_PLCPREVENT_NUMERATION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCPREVENT_NUMERATION, index, pv);
        }
        
        public PropertyValue FUNC_PLCPREVENT_NUMERATION {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCPREVENT_NUMERATION, value);
            }
        }
        
        public void set_FUNC_PLCPLUG_DESIGNATION_AUTOMATIC(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCPLUG_DESIGNATION_AUTOMATIC, index, pv);
        }
        
        public PropertyValue FUNC_PLCPLUG_DESIGNATION_AUTOMATIC {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCPLUG_DESIGNATION_AUTOMATIC, value);
            }
        }
        
        /// <summary>
        /// The address range is stored as one PropertyValue. Nothing here splits it or checks that
        /// its bounds are ordered.
        /// </summary>
        public void set_FUNC_PLCADDRESSRANGE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCADDRESSRANGE, index, pv);
        }
        
        public PropertyValue FUNC_PLCADDRESSRANGE {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCADDRESSRANGE, value);
            }
        }
        
        /// <summary>
        /// The direct CPU id. Its indirect variant follows immediately and is written
        /// independently.
        /// </summary>
        public void set_FUNC_PLCCPU(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCCPU, index, pv);
        }
        
        public PropertyValue FUNC_PLCCPU {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCCPU, value);
            }
        }
        
        public void set_FUNC_PLCCPU_INDIRECT(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCCPU_INDIRECT, index, pv);
        }
        
        public PropertyValue FUNC_PLCCPU_INDIRECT {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCCPU_INDIRECT, value);
            }
        }
        
        /// <summary>
        /// This combined plug-and-connection-point designation is its own constant. It is not
        /// assembled here from the separate plug designation ids.
        /// </summary>
        public void set_FUNC_PLCPLUG_AND_CONNPTDESIGNATION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCPLUG_AND_CONNPTDESIGNATION, index, pv);
        }
        
        public PropertyValue FUNC_PLCPLUG_AND_CONNPTDESIGNATION {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCPLUG_AND_CONNPTDESIGNATION, value);
            }
        }
        
        /// <summary>
        /// The calculated channel designation is stored only as given in pv. No computation from
        /// the manual or automatic channel ids happens in this method.
        /// </summary>
        public void set_FUNC_PLCCHANNEL_DESIGNATION_CALCULATED(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCCHANNEL_DESIGNATION_CALCULATED, index, pv);
        }
        
        public PropertyValue FUNC_PLCCHANNEL_DESIGNATION_CALCULATED {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCCHANNEL_DESIGNATION_CALCULATED, value);
            }
        }
        
        public void set_FUNC_PLCMODULENAME(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCMODULENAME, index, pv);
        }
        
        public PropertyValue FUNC_PLCMODULENAME {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCMODULENAME, value);
            }
        }
        
        /// <summary>
        /// The value in pv is forwarded as is. Nothing here reacts to the deactivation it names.
        /// </summary>
        public void set_FUNC_PLCDEACTIVATED_IO(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCDEACTIVATED_IO, index, pv);
        }
        
        public PropertyValue FUNC_PLCDEACTIVATED_IO {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCDEACTIVATED_IO, value);
            }
        }
        
        /// <summary>
        /// The safety address is a separate id from FUNC_PLCADDRESS. The two are never kept in step
        /// by this code.
        /// </summary>
        public void set_FUNC_PLCSAFETYADDRESS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCSAFETYADDRESS, index, pv);
        }
        
        public PropertyValue FUNC_PLCSAFETYADDRESS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCSAFETYADDRESS, value);
            }
        }
        
        /// <summary>
        /// The two mounting-plate ids that follow are independent pairs. Setting the caption form
        /// does not set the form evaluation.
        /// </summary>
        public void set_FUNC_MOUNTINGPLATE_CAPTIONFORM(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_MOUNTINGPLATE_CAPTIONFORM, index, pv);
        }
        
        public PropertyValue FUNC_MOUNTINGPLATE_CAPTIONFORM {
            set {
                this.setProp(AnyPropertyId.FUNC_MOUNTINGPLATE_CAPTIONFORM, value);
            }
        }
        
        public void set_FUNC_MOUNTINGPLATE_FORMEVALUATION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_MOUNTINGPLATE_FORMEVALUATION, index, pv);
        }
        
        public PropertyValue FUNC_MOUNTINGPLATE_FORMEVALUATION {
            set {
                this.setProp(AnyPropertyId.FUNC_MOUNTINGPLATE_FORMEVALUATION, value);
            }
        }
        
        /// <summary>
        /// Whatever size flag or value pv carries is forwarded unchanged. No size is computed or
        /// enforced here.
        /// </summary>
        public void set_FUNC_BOXFUNCTION_FIXEDSIZE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_BOXFUNCTION_FIXEDSIZE, index, pv);
        }
        
        public PropertyValue FUNC_BOXFUNCTION_FIXEDSIZE {
            set {
                this.setProp(AnyPropertyId.FUNC_BOXFUNCTION_FIXEDSIZE, value);
            }
        }
        
        /// <summary>
        /// This combined interface-name-and-plug id is not derived from FUNC_PLC_BUS_INTERFACENAME.
        /// Each is stored separately through its own members.
        /// </summary>
        public void set_FUNC_PLCBUSINTERFACENAME_AND_PLCPLUG(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCBUSINTERFACENAME_AND_PLCPLUG, index, pv);
        }
        
        public PropertyValue FUNC_PLCBUSINTERFACENAME_AND_PLCPLUG {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCBUSINTERFACENAME_AND_PLCPLUG, value);
            }
        }
        
        public void set_FUNC_PLCISMOUNTEDONHEADMODULE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCISMOUNTEDONHEADMODULE, index, pv);
        }
        
        public PropertyValue FUNC_PLCISMOUNTEDONHEADMODULE {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCISMOUNTEDONHEADMODULE, value);
            }
        }
        
        public void set_FUNC_ISPLACEDIN_FUNCTIONALOVERVIEW(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_ISPLACEDIN_FUNCTIONALOVERVIEW, index, pv);
        }
        
        public PropertyValue FUNC_ISPLACEDIN_FUNCTIONALOVERVIEW {
            set {
                this.setProp(AnyPropertyId.FUNC_ISPLACEDIN_FUNCTIONALOVERVIEW, value);
            }
        }
        
        /// <summary>
        /// The subnet mask goes through as a PropertyValue. No address format is parsed or
        /// validated in this method.
        /// </summary>
        public void set_FUNC_PLC_SUBNETMASK(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLC_SUBNETMASK, index, pv);
        }
        
        public PropertyValue FUNC_PLC_SUBNETMASK {
            set {
                this.setProp(AnyPropertyId.FUNC_PLC_SUBNETMASK, value);
            }
        }
        
        /// <summary>
        /// The direct interface name. Its indirect variant near the top is a separate constant and
        /// is not changed by this call.
        /// </summary>
        public void set_FUNC_PLC_BUS_INTERFACENAME(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLC_BUS_INTERFACENAME, index, pv);
        }
        
        public PropertyValue FUNC_PLC_BUS_INTERFACENAME {
            set {
                this.setProp(AnyPropertyId.FUNC_PLC_BUS_INTERFACENAME, value);
            }
        }
        
        /// <summary>
        /// The direct master interface name, paired with FUNC_PLC_BUS_INTERFACENAME_MASTER_INDIRECT
        /// above. The two are set independently.
        /// </summary>
        public void set_FUNC_PLC_BUS_INTERFACENAME_MASTER(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLC_BUS_INTERFACENAME_MASTER, index, pv);
        }
        
        public PropertyValue FUNC_PLC_BUS_INTERFACENAME_MASTER {
            set {
                this.setProp(AnyPropertyId.FUNC_PLC_BUS_INTERFACENAME_MASTER, value);
            }
        }
        
        public void set_FUNC_LOGDEF_PLCDESTINATIONTRACKING(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_LOGDEF_PLCDESTINATIONTRACKING, index, pv);
        }
        
        public PropertyValue FUNC_LOGDEF_PLCDESTINATIONTRACKING {
            set {
                this.setProp(AnyPropertyId.FUNC_LOGDEF_PLCDESTINATIONTRACKING, value);
            }
        }
        
        /// <summary>
        /// The caption id is forwarded with the caller's index. For example, index 2 goes to
        /// setProp as 2, with nothing adjusted.
        /// </summary>
        public void set_FUNC_ARTICLEPLACEMENT_CAPTIONID(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_CAPTIONID, index, pv);
        }
        
        public PropertyValue FUNC_ARTICLEPLACEMENT_CAPTIONID {
            set {
                this.setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_CAPTIONID, value);
            }
        }
        
        /// <summary>
        /// No angle normalization or unit conversion happens here. pv reaches setProp exactly as
        /// passed, whatever number it holds.
        /// </summary>
        public void set_FUNC_ARTICLEPLACEMENT_ROTATIONANGLE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_ROTATIONANGLE, index, pv);
        }
        
        public PropertyValue FUNC_ARTICLEPLACEMENT_ROTATIONANGLE {
            set {
                this.setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_ROTATIONANGLE, value);
            }
        }
        
        /// <summary>
        /// Number 11 of the input start-address ids. It sits apart from 4 through 10 in the
        /// declaration order, but it forwards identically.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS_11_INPUTS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_11_INPUTS, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_11_INPUTS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_11_INPUTS, value);
            }
        }
        
        public void set_FUNC_PLCGROUP_STARTADDRESS_12_INPUTS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_12_INPUTS, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_12_INPUTS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_12_INPUTS, value);
            }
        }
        
        /// <summary>
        /// Number 2 of the inputs is declared after 12. Declaration order has no effect, because
        /// each member is self-contained.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS_2_INPUTS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_2_INPUTS, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_2_INPUTS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_2_INPUTS, value);
            }
        }
        
        /// <summary>
        /// The output ids 2, 3 and 4 are different constants from the input ids with the same
        /// numbers. Writing _2_OUTPUTS leaves _2_INPUTS untouched.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS_2_OUTPUTS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_2_OUTPUTS, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_2_OUTPUTS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_2_OUTPUTS, value);
            }
        }
        
        public void set_FUNC_PLCGROUP_STARTADDRESS_3_OUTPUTS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_3_OUTPUTS, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_3_OUTPUTS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_3_OUTPUTS, value);
            }
        }
        
        public void set_FUNC_PLCGROUP_STARTADDRESS_4_OUTPUTS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_4_OUTPUTS, index, pv);
        }
        
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_4_OUTPUTS {
            set {
                this.setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_4_OUTPUTS, value);
            }
        }
        
        /// <summary>
        /// A zero or negative size in pv passes through unchanged. Nothing here checks the sign or
        /// the unit.
        /// </summary>
        public void set_FUNC_ARTICLEPLACEMENT_PLACEMENT_XSIZE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_PLACEMENT_XSIZE, index, pv);
        }
        
        /// <summary>
        /// Like every other property in this part, this setter supplies no index and forwards to
        /// the two-argument setProp overload.
        /// </summary>
        public PropertyValue FUNC_ARTICLEPLACEMENT_PLACEMENT_XSIZE {
            set {
                this.setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_PLACEMENT_XSIZE, value);
            }
        }
    }
}
