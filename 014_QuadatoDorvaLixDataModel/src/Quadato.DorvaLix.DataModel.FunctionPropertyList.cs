#pragma warning disable CA1707

using Quadato.DorvaLix.Base;
using System;
using Quadato.DorvaLix.AF;

namespace Quadato.DorvaLix.DataModel {
  public partial class FunctionPropertyList : FunctionBasePropertyList {
    /// <summary>
    /// Every member here is a setter only, with no getter, so a value written through this list
    /// cannot be read back from it. Each property writes the whole value under its numeric ID. The
    /// matching set_ method writes the same ID at a single index.
    /// </summary>
    public PropertyValue FUNC_PLCDEVICENAME_11 { set { setProp(20531, value); } }
    /// <summary>
    /// The indexed method and the property below share 20532. A caller may use either, and both
    /// write the same stored property.
    /// </summary>
    public void set_FUNC_PLCDEVICENAME_12(Int32 index, PropertyValue pv) { setProp(20532, index, pv); }
    public PropertyValue FUNC_PLCDEVICENAME_12 { set { setProp(20532, value); } }
    /// <summary>
    /// The device number series runs from 20533 for suffix 1 to 20544 for suffix 12, one ID per
    /// suffix. The suffix maps by offset, so suffix 5 gives 20533 + 4 = 20537.
    /// </summary>
    public void set_FUNC_PLCDEVICENUMBER_1(Int32 index, PropertyValue pv) { setProp(20533, index, pv); }
    /// <summary>
    /// This whole-value setter writes 20533, the same ID as the indexed method above.
    /// </summary>
    public PropertyValue FUNC_PLCDEVICENUMBER_1 { set { setProp(20533, value); } }
    public void set_FUNC_PLCDEVICENUMBER_2(Int32 index, PropertyValue pv) { setProp(20534, index, pv); }
    public PropertyValue FUNC_PLCDEVICENUMBER_2 { set { setProp(20534, value); } }
    public void set_FUNC_PLCDEVICENUMBER_3(Int32 index, PropertyValue pv) { setProp(20535, index, pv); }
    public PropertyValue FUNC_PLCDEVICENUMBER_3 { set { setProp(20535, value); } }
    public void set_FUNC_PLCDEVICENUMBER_4(Int32 index, PropertyValue pv) { setProp(20536, index, pv); }
    public PropertyValue FUNC_PLCDEVICENUMBER_4 { set { setProp(20536, value); } }
    public void set_FUNC_PLCDEVICENUMBER_5(Int32 index, PropertyValue pv) { setProp(20537, index, pv); }
    public PropertyValue FUNC_PLCDEVICENUMBER_5 { set { setProp(20537, value); } }
    public void set_FUNC_PLCDEVICENUMBER_6(Int32 index, PropertyValue pv) { setProp(20538, index, pv); }
    public PropertyValue FUNC_PLCDEVICENUMBER_6 { set { setProp(20538, value); } }
    public void set_FUNC_PLCDEVICENUMBER_7(Int32 index, PropertyValue pv) { setProp(20539, index, pv); }
    public PropertyValue FUNC_PLCDEVICENUMBER_7 { set { setProp(20539, value); } }
    public void set_FUNC_PLCDEVICENUMBER_8(Int32 index, PropertyValue pv) { setProp(20540, index, pv); }
    public PropertyValue FUNC_PLCDEVICENUMBER_8 { set { setProp(20540, value); } }
    public void set_FUNC_PLCDEVICENUMBER_9(Int32 index, PropertyValue pv) { setProp(20541, index, pv); }
    public PropertyValue FUNC_PLCDEVICENUMBER_9 { set { setProp(20541, value); } }
    public void set_FUNC_PLCDEVICENUMBER_10(Int32 index, PropertyValue pv) { setProp(20542, index, pv); }
    public PropertyValue FUNC_PLCDEVICENUMBER_10 { set { setProp(20542, value); } }
    public void set_FUNC_PLCDEVICENUMBER_11(Int32 index, PropertyValue pv) { setProp(20543, index, pv); }
    public PropertyValue FUNC_PLCDEVICENUMBER_11 { set { setProp(20543, value); } }
    /// <summary>
    /// Suffix 12 closes the device number series at 20544. The next ID, 20545, belongs to the block
    /// format member.
    /// </summary>
    public void set_FUNC_PLCDEVICENUMBER_12(Int32 index, PropertyValue pv) { setProp(20544, index, pv); }
    public PropertyValue FUNC_PLCDEVICENUMBER_12 { set { setProp(20544, value); } }
    /// <summary>
    /// Representation of the function text file format
    /// </summary>
    public void set_FUNC_BLOCKFORMAT_FUNCTIONTEXT(Int32 index, PropertyValue pv) { setProp(20545, index, pv); }
    /// <summary>
    /// Representation of the function text file format
    /// </summary>
    public PropertyValue FUNC_BLOCKFORMAT_FUNCTIONTEXT { set { setProp(20545, value); } }
    /// <summary>
    /// This is an internal property for the IO-connector-generation. It is obsolete and it will be removed without additional notice from API.<br />
    /// Please do not use it, since it may harm your QUADATO.
    /// </summary>
    public void set_FUNC_CONNPOINT_GENERATED(Int32 index, PropertyValue pv) { setProp(20546, index, pv); }
    /// <summary>
    /// This is an internal property for the IO-connector-generation. It is obsolete and it will be removed without additional notice from API.<br />
    /// Please do not use it, since it may harm your QUADATO.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue FUNC_CONNPOINT_GENERATED { set { setProp(20546, value); } }
    /// <summary>
    /// The data length series begins with INPUTS_2 at 20547, not INPUTS_1. The suffixes are not in
    /// ID order, so look up each ID directly.
    /// </summary>
    public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_2(Int32 index, PropertyValue pv) { setProp(20547, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_2 { set { setProp(20547, value); } }
    /// <summary>
    /// This unsuffixed INPUTS member takes 20548, between INPUTS_2 and OUTPUTS_2, and is a separate
    /// ID from INPUTS_1 at 20605. Writing one of them leaves the other unchanged.
    /// </summary>
    public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS(Int32 index, PropertyValue pv) { setProp(20548, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS { set { setProp(20548, value); } }
    /// <summary>
    /// OUTPUTS_2 takes 20549, between the two unsuffixed members.
    /// </summary>
    public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_2(Int32 index, PropertyValue pv) { setProp(20549, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_2 { set { setProp(20549, value); } }
    /// <summary>
    /// The unsuffixed OUTPUTS member takes 20550 and is likewise distinct from OUTPUTS_1 at 20604.
    /// </summary>
    public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS(Int32 index, PropertyValue pv) { setProp(20550, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS { set { setProp(20550, value); } }
    /// <summary>
    /// From here the inputs take suffixes 3 to 11 at 20551 to 20559, one per suffix. Suffix 7 maps
    /// to 20551 + 4 = 20555.
    /// </summary>
    public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_3(Int32 index, PropertyValue pv) { setProp(20551, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_3 { set { setProp(20551, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_4(Int32 index, PropertyValue pv) { setProp(20552, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_4 { set { setProp(20552, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_5(Int32 index, PropertyValue pv) { setProp(20553, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_5 { set { setProp(20553, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_6(Int32 index, PropertyValue pv) { setProp(20554, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_6 { set { setProp(20554, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_7(Int32 index, PropertyValue pv) { setProp(20555, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_7 { set { setProp(20555, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_8(Int32 index, PropertyValue pv) { setProp(20556, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_8 { set { setProp(20556, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_9(Int32 index, PropertyValue pv) { setProp(20557, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_9 { set { setProp(20557, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_10(Int32 index, PropertyValue pv) { setProp(20558, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_10 { set { setProp(20558, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_11(Int32 index, PropertyValue pv) { setProp(20559, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_11 { set { setProp(20559, value); } }
    /// <summary>
    /// The outputs take suffixes 3 to 12 at 20560 to 20569. Suffix 8 maps to 20560 + 5 = 20565.
    /// </summary>
    public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_3(Int32 index, PropertyValue pv) { setProp(20560, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_3 { set { setProp(20560, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_4(Int32 index, PropertyValue pv) { setProp(20561, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_4 { set { setProp(20561, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_5(Int32 index, PropertyValue pv) { setProp(20562, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_5 { set { setProp(20562, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_6(Int32 index, PropertyValue pv) { setProp(20563, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_6 { set { setProp(20563, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_7(Int32 index, PropertyValue pv) { setProp(20564, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_7 { set { setProp(20564, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_8(Int32 index, PropertyValue pv) { setProp(20565, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_8 { set { setProp(20565, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_9(Int32 index, PropertyValue pv) { setProp(20566, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_9 { set { setProp(20566, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_10(Int32 index, PropertyValue pv) { setProp(20567, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_10 { set { setProp(20567, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_11(Int32 index, PropertyValue pv) { setProp(20568, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_11 { set { setProp(20568, value); } }
    /// <summary>
    /// OUTPUTS_12 takes 20569 and INPUTS_12 follows at 20570, the reverse of the
    /// inputs-then-outputs order used for suffixes 3 to 11. Keep these two IDs as they are when
    /// reordering the file.
    /// </summary>
    public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_12(Int32 index, PropertyValue pv) { setProp(20569, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_12 { set { setProp(20569, value); } }
    public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_12(Int32 index, PropertyValue pv) { setProp(20570, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_12 { set { setProp(20570, value); } }
    /// <summary>
    /// This is an internal property for creating templates of 3D support files, it will be changed without additional notice.<br />
    /// Please do not use it, since you will experience problems using the templates later.
    /// </summary>
    public void set_FUNC_PLCAXIS_DESIGNATION(Int32 index, PropertyValue pv) { setProp(20576, index, pv); }
    /// <summary>
    /// This is an internal property for creating templates of 3D support files, it will be changed without additional notice.<br />
    /// Please do not use it, since you will experience problems using the templates later.
    /// </summary>
    public PropertyValue FUNC_PLCAXIS_DESIGNATION { set { setProp(20576, value); } }
    /// <summary>
    /// This is an internal property for creating templates of 3D support files, it will be changed without additional notice.<br />
    /// Please do not use it, since you will experience problems using the templates later.
    /// </summary>
    public void set_FUNC_ARTICLE_PLCAXIS_DEVICETYPE(Int32 index, PropertyValue pv) { setProp(20577, index, pv); }
    /// <summary>
    /// This is an internal property for creating templates of 3D support files, it will be changed without additional notice.<br />
    /// Please do not use it, since you will experience problems using the templates later.
    /// </summary>
    public PropertyValue FUNC_ARTICLE_PLCAXIS_DEVICETYPE { set { setProp(20577, value); } }
    /// <summary>
    /// This is an internal property for distributing attributes to a dynamic cable function template. Do not use it, since it may and will lead to problems with your data and your QUADATO.
    /// </summary>
    public void set_FUNC_SUPRESS_SEARCH_CHANNELDESIGNATION(Int32 index, PropertyValue pv) { setProp(20578, index, pv); }
    /// <summary>
    /// This is an internal property for distributing attributes to a dynamic cable function template. Do not use it, since it may and will lead to problems with your data and your QUADATO.
    /// </summary>
    public PropertyValue FUNC_SUPRESS_SEARCH_CHANNELDESIGNATION { set { setProp(20578, value); } }
    /// <summary>
    /// This is an internal property for distributing attributes to a dynamic cable function template. Do not use it, since it may and will lead to problems with your data and your QUADATO.
    /// </summary>
    public void set_FUNC_SUPRESS_SEARCH_PLCPLUG_DESIGNATION(Int32 index, PropertyValue pv) { setProp(20579, index, pv); }
    /// <summary>
    /// This is an internal property for distributing attributes to a dynamic cable function template. Do not use it, since it may and will lead to problems with your data and your QUADATO.
    /// </summary>
    public PropertyValue FUNC_SUPRESS_SEARCH_PLCPLUG_DESIGNATION { set { setProp(20579, value); } }
    /// <summary>
    /// Do not use this property, the identification for the template reference is the plc device name and device number!
    /// </summary>
    public void set_FUNC_ARTICLE_PLCTEMPLATEREFERENCE(Int32 index, PropertyValue pv) { setProp(20580, index, pv); }
    /// <summary>
    /// Do not use this property, the identification for the template reference is the plc device name and device number!
    /// </summary>
    public PropertyValue FUNC_ARTICLE_PLCTEMPLATEREFERENCE { set { setProp(20580, value); } }
    /// <summary>
    /// This property is for internal use only.
    /// </summary>
    public void set_FUNC_PLCCONFIGURATIONPROJECT_AUTOMATIC(Int32 index, PropertyValue pv) { setProp(20581, index, pv); }
    /// <summary>
    /// This property is for internal use only.
    /// </summary>
    public PropertyValue FUNC_PLCCONFIGURATIONPROJECT_AUTOMATIC { set { setProp(20581, value); } }
    /// <summary>
    /// IDs 20571 to 20575 have no member in this file, so the type identifier series starts at
    /// 20582 with suffix 2. Suffix 1 is at 20607.
    /// </summary>
    public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_2(Int32 index, PropertyValue pv) { setProp(20582, index, pv); }
    public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_2 { set { setProp(20582, value); } }
    /// <summary>
    /// Type identifier suffixes 2 to 12 map to 20582 to 20592, so suffix n maps to 20580 + n. For
    /// example, suffix 9 gives 20589.
    /// </summary>
    public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_3(Int32 index, PropertyValue pv) { setProp(20583, index, pv); }
    public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_3 { set { setProp(20583, value); } }
    public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_4(Int32 index, PropertyValue pv) { setProp(20584, index, pv); }
    public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_4 { set { setProp(20584, value); } }
    public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_5(Int32 index, PropertyValue pv) { setProp(20585, index, pv); }
    public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_5 { set { setProp(20585, value); } }
    public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_6(Int32 index, PropertyValue pv) { setProp(20586, index, pv); }
    public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_6 { set { setProp(20586, value); } }
    public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_7(Int32 index, PropertyValue pv) { setProp(20587, index, pv); }
    public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_7 { set { setProp(20587, value); } }
    public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_8(Int32 index, PropertyValue pv) { setProp(20588, index, pv); }
    public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_8 { set { setProp(20588, value); } }
    public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_9(Int32 index, PropertyValue pv) { setProp(20589, index, pv); }
    public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_9 { set { setProp(20589, value); } }
    public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_10(Int32 index, PropertyValue pv) { setProp(20590, index, pv); }
    public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_10 { set { setProp(20590, value); } }
    public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_11(Int32 index, PropertyValue pv) { setProp(20591, index, pv); }
    public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_11 { set { setProp(20591, value); } }
    public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_12(Int32 index, PropertyValue pv) { setProp(20592, index, pv); }
    public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_12 { set { setProp(20592, value); } }
    /// <summary>
    /// The index in file series takes suffixes 2 to 12 at 20593 to 20603, one per suffix. Suffix 6
    /// maps to 20593 + 4 = 20597. Suffix 1 is separate, at 20606.
    /// </summary>
    public void set_FUNC_PLCGROUP_INDEXINFILE_2(Int32 index, PropertyValue pv) { setProp(20593, index, pv); }
    public PropertyValue FUNC_PLCGROUP_INDEXINFILE_2 { set { setProp(20593, value); } }
    public void set_FUNC_PLCGROUP_INDEXINFILE_3(Int32 index, PropertyValue pv) { setProp(20594, index, pv); }
    public PropertyValue FUNC_PLCGROUP_INDEXINFILE_3 { set { setProp(20594, value); } }
    public void set_FUNC_PLCGROUP_INDEXINFILE_4(Int32 index, PropertyValue pv) { setProp(20595, index, pv); }
    public PropertyValue FUNC_PLCGROUP_INDEXINFILE_4 { set { setProp(20595, value); } }
    public void set_FUNC_PLCGROUP_INDEXINFILE_5(Int32 index, PropertyValue pv) { setProp(20596, index, pv); }
    public PropertyValue FUNC_PLCGROUP_INDEXINFILE_5 { set { setProp(20596, value); } }
    public void set_FUNC_PLCGROUP_INDEXINFILE_6(Int32 index, PropertyValue pv) { setProp(20597, index, pv); }
    public PropertyValue FUNC_PLCGROUP_INDEXINFILE_6 { set { setProp(20597, value); } }
    public void set_FUNC_PLCGROUP_INDEXINFILE_7(Int32 index, PropertyValue pv) { setProp(20598, index, pv); }
    public PropertyValue FUNC_PLCGROUP_INDEXINFILE_7 { set { setProp(20598, value); } }
    public void set_FUNC_PLCGROUP_INDEXINFILE_8(Int32 index, PropertyValue pv) { setProp(20599, index, pv); }
    public PropertyValue FUNC_PLCGROUP_INDEXINFILE_8 { set { setProp(20599, value); } }
    public void set_FUNC_PLCGROUP_INDEXINFILE_9(Int32 index, PropertyValue pv) { setProp(20600, index, pv); }
    public PropertyValue FUNC_PLCGROUP_INDEXINFILE_9 { set { setProp(20600, value); } }
    public void set_FUNC_PLCGROUP_INDEXINFILE_10(Int32 index, PropertyValue pv) { setProp(20601, index, pv); }
    public PropertyValue FUNC_PLCGROUP_INDEXINFILE_10 { set { setProp(20601, value); } }
    public void set_FUNC_PLCGROUP_INDEXINFILE_11(Int32 index, PropertyValue pv) { setProp(20602, index, pv); }
    public PropertyValue FUNC_PLCGROUP_INDEXINFILE_11 { set { setProp(20602, value); } }
    public void set_FUNC_PLCGROUP_INDEXINFILE_12(Int32 index, PropertyValue pv) { setProp(20603, index, pv); }
    public PropertyValue FUNC_PLCGROUP_INDEXINFILE_12 { set { setProp(20603, value); } }
    /// <summary>
    /// The _1 members of the data length, index in file and type identifier series sit at 20604 to
    /// 20607, after their _2 to _12 counterparts, so the suffix number does not give the ID by
    /// offset. Find each ID here rather than working it out from a neighbour.
    /// </summary>
    public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_1(Int32 index, PropertyValue pv) { setProp(20604, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_1 { set { setProp(20604, value); } }
    /// <summary>
    /// INPUTS_1 takes 20605, one above OUTPUTS_1. This is the opposite of the unsuffixed pair,
    /// where INPUTS takes the lower ID.
    /// </summary>
    public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_1(Int32 index, PropertyValue pv) { setProp(20605, index, pv); }
    public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_1 { set { setProp(20605, value); } }
    /// <summary>
    /// The first index in file member is at 20606, which breaks the 20592 + n pattern that the
    /// other suffixes follow.
    /// </summary>
    public void set_FUNC_PLCGROUP_INDEXINFILE_1(Int32 index, PropertyValue pv) { setProp(20606, index, pv); }
    public PropertyValue FUNC_PLCGROUP_INDEXINFILE_1 { set { setProp(20606, value); } }
    /// <summary>
    /// The first type identifier member is at 20607, which breaks the 20580 + n pattern that the
    /// other suffixes follow.
    /// </summary>
    public void set_FUNC_PLCGROUP_TYPEIDENTIFIER_1(Int32 index, PropertyValue pv) { setProp(20607, index, pv); }
    public PropertyValue FUNC_PLCGROUP_TYPEIDENTIFIER_1 { set { setProp(20607, value); } }
    /// <summary>
    /// Start addresses exist here only for the first group, with outputs at 20608 before inputs at
    /// 20609. The other groups have no start address members in this file.
    /// </summary>
    public void set_FUNC_PLCGROUP_STARTADDRESS_1_OUTPUTS(Int32 index, PropertyValue pv) { setProp(20608, index, pv); }
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_1_OUTPUTS { set { setProp(20608, value); } }
    public void set_FUNC_PLCGROUP_STARTADDRESS_1_INPUTS(Int32 index, PropertyValue pv) { setProp(20609, index, pv); }
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_1_INPUTS { set { setProp(20609, value); } }
    /// <summary>
    /// The symbolic address group uses 20610, directly after the first group's start addresses.
    /// </summary>
    public void set_FUNC_PLCSYMBOLICADDRESS_GROUP(Int32 index, PropertyValue pv) { setProp(20610, index, pv); }
    public PropertyValue FUNC_PLCSYMBOLICADDRESS_GROUP { set { setProp(20610, value); } }
    /// <summary>
    /// This member takes 20612, and no member in this file uses 20611 between it and the symbolic
    /// address group at 20610.
    /// </summary>
    public void set_FUNC_CANHAVEARTICLEDATA(Int32 index, PropertyValue pv) { setProp(20612, index, pv); }
    public PropertyValue FUNC_CANHAVEARTICLEDATA { set { setProp(20612, value); } }
    /// <summary>
    /// The terminal connection info IDs start a new block at 20801, well after the 20612 group. The
    /// indexed setters carry no attributes, while each whole-value property below is marked
    /// obsolete and hidden from the editor.
    /// </summary>
    public void set_FUNC_TERMINAL_CONNECTIONINFO_0(Int32 index, PropertyValue pv) { setProp(20801, index, pv); }
    /// <summary>
    /// The attributes apply only to the whole-value property on the next line. The indexed setter
    /// above it stays visible and raises no obsolete warning when called.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_0 { set { setProp(20801, value); } }
    /// <summary>
    /// The indexed and whole-value members for suffix 1 both write 20802. The indexed form is not
    /// hidden and does not warn.
    /// </summary>
    public void set_FUNC_TERMINAL_CONNECTIONINFO_1(Int32 index, PropertyValue pv) { setProp(20802, index, pv); }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_1 { set { setProp(20802, value); } }
    /// <summary>
    /// The indexed and whole-value members for suffix 2 both write 20803. Only the property carries
    /// the obsolete attribute.
    /// </summary>
    public void set_FUNC_TERMINAL_CONNECTIONINFO_2(Int32 index, PropertyValue pv) { setProp(20803, index, pv); }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_2 { set { setProp(20803, value); } }
    /// <summary>
    /// The indexed and whole-value members for suffix 3 both write 20804. Only the property carries
    /// the obsolete attribute.
    /// </summary>
    public void set_FUNC_TERMINAL_CONNECTIONINFO_3(Int32 index, PropertyValue pv) { setProp(20804, index, pv); }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue FUNC_TERMINAL_CONNECTIONINFO_3 { set { setProp(20804, value); } }
    /// <summary>
    /// The terminal form uses 20806, and no member in this file uses 20805 between it and the
    /// connection info block.
    /// </summary>
    public void set_FUNC_TERMINAL_FORM(Int32 index, PropertyValue pv) { setProp(20806, index, pv); }
    /// <summary>
    /// The whole-value form writes 20806, the same ID as the indexed method above.
    /// </summary>
    public PropertyValue FUNC_TERMINAL_FORM { set { setProp(20806, value); } }
  }
}
