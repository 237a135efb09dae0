using System;
using System.ComponentModel;
using Quadato.DorvaLix.Base;
using System.Diagnostics.CodeAnalysis;

namespace Quadato.DorvaLix.DataModel.E3D
{
    /// <summary>
    /// The list of properties for Placement3D
    /// </summary>
    public partial class Placement3DPropertyList : StorableObjectPropertyList
    {

#pragma warning disable 1591

        /// <summary>
        /// Each entry comes as a pair that writes the same fixed id: an indexed setter and a
        /// write-only property. The setter passes its index through to setProp, and the property
        /// uses the setProp overload without an index. Changing an id in one half but not the other
        /// would send the two forms to different properties. This entry writes id 20459 and is the
        /// first of a mostly ascending run up to 20581.
        /// </summary>
        public void set_FUNC_ARTICLEPLACEMENT_PLACEMENT_YSIZE(int index, PropertyValue pv) { setProp(20459, index, pv); }
        /// <summary>
        /// Defines the placement position in the cabinet/ on mounting plate (y-axis)
        /// <para>Valid for: placement3Ds</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_ARTICLEPLACEMENT_PLACEMENT_YSIZE { set { setProp(20459, value); } }

        /// <summary>
        /// Writes id 20460, either whole or at an index.
        /// </summary>
        public void set_FUNC_ARTICLEPLACEMENT_DEVICE_TECHNICAL_CHARACTERISTIC(int index, PropertyValue pv) { setProp(20460, index, pv); }
        /// <summary>
        /// Specifies the technical function
        /// <para>Valid for: placement3Ds</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_ARTICLEPLACEMENT_DEVICE_TECHNICAL_CHARACTERISTIC { set { setProp(20460, value); } }

        /// <summary>
        /// Writes id 20461. The property summary below names a TC path for this value.
        /// </summary>
        public void set_FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONDEFINITION(int index, PropertyValue pv) { setProp(20461, index, pv); }
        /// <summary>
        /// Specifies the function (-> TC: device.loc.device.functionqualifier).
        /// <para>Valid for: placement3Ds</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONDEFINITION { set { setProp(20461, value); } }

        /// <summary>
        /// Writes id 20462.
        /// </summary>
        public void set_FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE_MOUNTINGLOCATION(int index, PropertyValue pv) { setProp(20462, index, pv); }
        /// <summary>
        /// Defines the location in the mount
        /// <para>Valid for: placement3Ds</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE_MOUNTINGLOCATION { set { setProp(20462, value); } }

        /// <summary>
        /// Writes id 20463. The summary below names a TC path ending in functionflags.
        /// </summary>
        public void set_FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONTEXT(int index, PropertyValue pv) { setProp(20463, index, pv); }
        /// <summary>
        /// Specifies the function (-> TC:device.loc.device.functionflags)
        /// <para>Valid for: placement3Ds</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONTEXT { set { setProp(20463, value); } }

        /// <summary>
        /// Writes id 20464.
        /// </summary>
        public void set_FUNC_ARTICLE_POSNR(int index, PropertyValue pv) { setProp(20464, index, pv); }
        /// <summary>
        /// Position in variant
        /// <para>Valid for: placement3Ds</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_ARTICLE_POSNR { set { setProp(20464, value); } }

        /// <summary>
        /// Writes id 20465.
        /// </summary>
        public void set_FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE(int index, PropertyValue pv) { setProp(20465, index, pv); }
        /// <summary>
        /// Specifies the mounting plate the device is mounted on.
        /// <para>Valid for: placement3Ds</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE { set { setProp(20465, value); } }

        /// <summary>
        /// From here through 20469, each entry holds whether the placement lies in or outside a
        /// container: craft, subcraft, macro or device group. The summaries list a different "Valid
        /// for" set for each one. This entry writes id 20466.
        /// </summary>
        public void set_FUNC_CRAFT(int index, PropertyValue pv) { setProp(20466, index, pv); }
        /// <summary>
        /// Placement is located in or outside of craft
        /// <para>Valid for: blockOrDeviceCraftPlacements</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_CRAFT { set { setProp(20466, value); } }

        /// <summary>
        /// Writes id 20467, the subcraft counterpart of 20466.
        /// </summary>
        public void set_FUNC_SUBCRAFT(int index, PropertyValue pv) { setProp(20467, index, pv); }
        /// <summary>
        /// Placement is located in or outside of subcraft
        /// <para>Valid for: blockOrDeviceCraftPlacements</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_SUBCRAFT { set { setProp(20467, value); } }

        /// <summary>
        /// Writes id 20468. Its summary lists only macro placements as valid.
        /// </summary>
        public void set_FUNC_MACRO(int index, PropertyValue pv) { setProp(20468, index, pv); }
        /// <summary>
        /// Placement is located in or outside of macro
        /// <para>Valid for: blockOrDeviceMacroPlacements</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_MACRO { set { setProp(20468, value); } }

        /// <summary>
        /// Writes id 20469. Its summary lists device group placement parts as valid.
        /// </summary>
        public void set_FUNC_INDEVICEGROUP(int index, PropertyValue pv) { setProp(20469, index, pv); }
        /// <summary>
        /// Placement is located in or outside of device group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_INDEVICEGROUP { set { setProp(20469, value); } }

        /// <summary>
        /// Ids 20470 to 20474 are true/false flags for the diagram kinds a device is placed in.
        /// This one writes 20470, for the circuit diagram.
        /// </summary>
        public void set_FUNC_ISPLACEDIN_CIRCUIT(int index, PropertyValue pv) { setProp(20470, index, pv); }
        /// <summary>
        /// Is device placed in circuit diagram true / false? “The property value is accessed via the device PositionAreaType or via the information of the circuit device placement”.
        /// <para>Valid for: blockFromArticlesPlacements</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_ISPLACEDIN_CIRCUIT { set { setProp(20470, value); } }

        /// <summary>
        /// Writes id 20471, for the single line diagram.
        /// </summary>
        public void set_FUNC_ISPLACEDIN_SINGLELINE(int index, PropertyValue pv) { setProp(20471, index, pv); }
        /// <summary>
        /// Is item placed in single line diagram true/ false? “The property value is accessed via the device PositionAreaType or via the information of the circuit device placement”.
        /// <para>Valid for: blockFromArticlesPlacements</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_ISPLACEDIN_SINGLELINE { set { setProp(20471, value); } }

        /// <summary>
        /// Writes id 20472, for page terminal spots.
        /// </summary>
        public void set_FUNC_ISPLACEDIN_PAIRCROSSREFERENCE(int index, PropertyValue pv) { setProp(20472, index, pv); }
        /// <summary>
        /// Is item placed in page terminal spot (Page terminal) true / false? “The property value is accessed via the device PositionAreaType or via the information of the page cross references”.
        /// <para>Valid for: blockFromArticlesPlacements</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_ISPLACEDIN_PAIRCROSSREFERENCE { set { setProp(20472, value); } }

        /// <summary>
        /// Writes id 20473, for the circuit diagram overview.
        /// </summary>
        public void set_FUNC_ISPLACEDIN_OVERVIEW(int index, PropertyValue pv) { setProp(20473, index, pv); }
        /// <summary>
        /// Is device placed in circuit diagram overview true / false? “The property value is accessed via the device PositionAreaType or via the information of the circuit diagram overview device placement”.
        /// <para>Valid for: blockFromArticlesPlacements</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_ISPLACEDIN_OVERVIEW { set { setProp(20473, value); } }

        /// <summary>
        /// Writes id 20474. The summary below says this property cannot be searched.
        /// </summary>
        public void set_FUNC_ISPLACEDIN_PROCESSANDINSTDIAGRAM(int index, PropertyValue pv) { setProp(20474, index, pv); }
        /// <summary>
        /// Is device placed in vector mimic diagram true / false? “The property value is accessed via the device PositionAreaType or via the information of the vector mimic diagram device placement”. The property can not be searched.
        /// <para>Valid for: blockFromArticlesPlacements</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_ISPLACEDIN_PROCESSANDINSTDIAGRAM { set { setProp(20474, value); } }

        /// <summary>
        /// Writes id 20475.
        /// </summary>
        public void set_FUNC_FIXED_DEVICE(int index, PropertyValue pv) { setProp(20475, index, pv); }
        /// <summary>
        /// Condition for a fixed device (ArtID true / false).
        /// <para>Valid for: blockFromArticlesPlacements</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_FIXED_DEVICE { set { setProp(20475, value); } }

        /// <summary>
        /// Writes id 20476. The summary below says the setting holds for one maintenance run only,
        /// so a value written here covers just that run.
        /// </summary>
        public void set_FUNC_MANAGE_FUNCTIONS(int index, PropertyValue pv) { setProp(20476, index, pv); }
        /// <summary>
        /// This property controls whether only the subtree or all data is maintained during maintenance. This setting is effective for one maintenance run only.
        /// <para>Valid for: blockFromArticlesPlacements</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_MANAGE_FUNCTIONS { set { setProp(20476, value); } }

        /// <summary>
        /// Writes id 20477.
        /// </summary>
        public void set_FUNC_ALLPLACEMENTLOCATIONS(int index, PropertyValue pv) { setProp(20477, index, pv); }
        /// <summary>
        /// Specifies all placement locations
        /// <para>Valid for: blockFromArticlesPlacements</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_ALLPLACEMENTLOCATIONS { set { setProp(20477, value); } }

        /// <summary>
        /// Start addresses here cover groups 5 to 12, and all of them carry the _OUTPUTS suffix.
        /// Only 5 and 6 sit at consecutive ids, 20478 and 20479.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS_5_OUTPUTS(int index, PropertyValue pv) { setProp(20478, index, pv); }
        /// <summary>
        /// Start address of group no. 5
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_5_OUTPUTS { set { setProp(20478, value); } }

        /// <summary>
        /// Writes id 20479, the last of the low run before the jump to 20515.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS_6_OUTPUTS(int index, PropertyValue pv) { setProp(20479, index, pv); }
        /// <summary>
        /// Start address of group no. 6
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_6_OUTPUTS { set { setProp(20479, value); } }

        /// <summary>
        /// Ids jump here from 20479 to 20515, so group 7 is not at 20478 plus two. Each id must be
        /// copied from this list rather than worked out from the group number.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS_7_OUTPUTS(int index, PropertyValue pv) { setProp(20515, index, pv); }
        /// <summary>
        /// Start address of group no. 7
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_7_OUTPUTS { set { setProp(20515, value); } }

        /// <summary>
        /// Writes id 20516. From group 7 on, group n is 20508 + n; for group 8 that is 20508 + 8 =
        /// 20516.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS_8_OUTPUTS(int index, PropertyValue pv) { setProp(20516, index, pv); }
        /// <summary>
        /// Start address of group no. 8
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_8_OUTPUTS { set { setProp(20516, value); } }

        public void set_FUNC_PLCGROUP_STARTADDRESS_9_OUTPUTS(int index, PropertyValue pv) { setProp(20517, index, pv); }
        /// <summary>
        /// Start address of group no. 9
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_9_OUTPUTS { set { setProp(20517, value); } }

        /// <summary>
        /// Writes id 20518, which fits 20508 + 10.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS_10_OUTPUTS(int index, PropertyValue pv) { setProp(20518, index, pv); }
        /// <summary>
        /// Start address of group no. 10
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_10_OUTPUTS { set { setProp(20518, value); } }

        public void set_FUNC_PLCGROUP_STARTADDRESS_11_OUTPUTS(int index, PropertyValue pv) { setProp(20519, index, pv); }
        /// <summary>
        /// Start address of group no. 11
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_11_OUTPUTS { set { setProp(20519, value); } }

        /// <summary>
        /// Writes id 20520, which fits 20508 + 12. It is the last start address, and device names
        /// begin right after it at 20521.
        /// </summary>
        public void set_FUNC_PLCGROUP_STARTADDRESS_12_OUTPUTS(int index, PropertyValue pv) { setProp(20520, index, pv); }
        /// <summary>
        /// Start address of group no. 12
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_STARTADDRESS_12_OUTPUTS { set { setProp(20520, value); } }

        /// <summary>
        /// Device names 1 to 12 take the unbroken ids 20521 to 20532. For example, name 5 is 20521
        /// + 4 = 20525.
        /// </summary>
        public void set_FUNC_PLCDEVICENAME_1(int index, PropertyValue pv) { setProp(20521, index, pv); }
        /// <summary>
        /// Name of the PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENAME_1 { set { setProp(20521, value); } }

        public void set_FUNC_PLCDEVICENAME_2(int index, PropertyValue pv) { setProp(20522, index, pv); }
        /// <summary>
        /// Name of the PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENAME_2 { set { setProp(20522, value); } }

        public void set_FUNC_PLCDEVICENAME_3(int index, PropertyValue pv) { setProp(20523, index, pv); }
        /// <summary>
        /// Name of the PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENAME_3 { set { setProp(20523, value); } }

        public void set_FUNC_PLCDEVICENAME_4(int index, PropertyValue pv) { setProp(20524, index, pv); }
        /// <summary>
        /// Name of the PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENAME_4 { set { setProp(20524, value); } }

        public void set_FUNC_PLCDEVICENAME_5(int index, PropertyValue pv) { setProp(20525, index, pv); }
        /// <summary>
        /// Name of the PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENAME_5 { set { setProp(20525, value); } }

        public void set_FUNC_PLCDEVICENAME_6(int index, PropertyValue pv) { setProp(20526, index, pv); }
        /// <summary>
        /// Name of the PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENAME_6 { set { setProp(20526, value); } }

        public void set_FUNC_PLCDEVICENAME_7(int index, PropertyValue pv) { setProp(20527, index, pv); }
        /// <summary>
        /// Name of the PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENAME_7 { set { setProp(20527, value); } }

        public void set_FUNC_PLCDEVICENAME_8(int index, PropertyValue pv) { setProp(20528, index, pv); }
        /// <summary>
        /// Name of the PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENAME_8 { set { setProp(20528, value); } }

        public void set_FUNC_PLCDEVICENAME_9(int index, PropertyValue pv) { setProp(20529, index, pv); }
        /// <summary>
        /// Name of the PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENAME_9 { set { setProp(20529, value); } }

        public void set_FUNC_PLCDEVICENAME_10(int index, PropertyValue pv) { setProp(20530, index, pv); }
        /// <summary>
        /// Name of the PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENAME_10 { set { setProp(20530, value); } }

        public void set_FUNC_PLCDEVICENAME_11(int index, PropertyValue pv) { setProp(20531, index, pv); }
        /// <summary>
        /// Name of the PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENAME_11 { set { setProp(20531, value); } }

        /// <summary>
        /// Writes id 20532, the last device name. Device numbers continue at 20533.
        /// </summary>
        public void set_FUNC_PLCDEVICENAME_12(int index, PropertyValue pv) { setProp(20532, index, pv); }
        /// <summary>
        /// Name of the PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENAME_12 { set { setProp(20532, value); } }

        /// <summary>
        /// Device numbers 1 to 12 take the unbroken ids 20533 to 20544, right after the names. For
        /// example, number 7 is 20533 + 6 = 20539.
        /// </summary>
        public void set_FUNC_PLCDEVICENUMBER_1(int index, PropertyValue pv) { setProp(20533, index, pv); }
        /// <summary>
        /// Number of PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENUMBER_1 { set { setProp(20533, value); } }

        public void set_FUNC_PLCDEVICENUMBER_2(int index, PropertyValue pv) { setProp(20534, index, pv); }
        /// <summary>
        /// Number of PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENUMBER_2 { set { setProp(20534, value); } }

        public void set_FUNC_PLCDEVICENUMBER_3(int index, PropertyValue pv) { setProp(20535, index, pv); }
        /// <summary>
        /// Number of PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENUMBER_3 { set { setProp(20535, value); } }

        public void set_FUNC_PLCDEVICENUMBER_4(int index, PropertyValue pv) { setProp(20536, index, pv); }
        /// <summary>
        /// Number of PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENUMBER_4 { set { setProp(20536, value); } }

        public void set_FUNC_PLCDEVICENUMBER_5(int index, PropertyValue pv) { setProp(20537, index, pv); }
        /// <summary>
        /// Number of PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENUMBER_5 { set { setProp(20537, value); } }

        public void set_FUNC_PLCDEVICENUMBER_6(int index, PropertyValue pv) { setProp(20538, index, pv); }
        /// <summary>
        /// Number of PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENUMBER_6 { set { setProp(20538, value); } }

        public void set_FUNC_PLCDEVICENUMBER_7(int index, PropertyValue pv) { setProp(20539, index, pv); }
        /// <summary>
        /// Number of PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENUMBER_7 { set { setProp(20539, value); } }

        public void set_FUNC_PLCDEVICENUMBER_8(int index, PropertyValue pv) { setProp(20540, index, pv); }
        /// <summary>
        /// Number of PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENUMBER_8 { set { setProp(20540, value); } }

        public void set_FUNC_PLCDEVICENUMBER_9(int index, PropertyValue pv) { setProp(20541, index, pv); }
        /// <summary>
        /// Number of PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENUMBER_9 { set { setProp(20541, value); } }

        public void set_FUNC_PLCDEVICENUMBER_10(int index, PropertyValue pv) { setProp(20542, index, pv); }
        /// <summary>
        /// Number of PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENUMBER_10 { set { setProp(20542, value); } }

        public void set_FUNC_PLCDEVICENUMBER_11(int index, PropertyValue pv) { setProp(20543, index, pv); }
        /// <summary>
        /// Number of PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENUMBER_11 { set { setProp(20543, value); } }

        /// <summary>
        /// Writes id 20544, the last device number.
        /// </summary>
        public void set_FUNC_PLCDEVICENUMBER_12(int index, PropertyValue pv) { setProp(20544, index, pv); }
        /// <summary>
        /// Number of PLC
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCDEVICENUMBER_12 { set { setProp(20544, value); } }

        /// <summary>
        /// Writes id 20545. The summary below says this was renamed from function text.
        /// </summary>
        public void set_FUNC_BLOCKFORMAT_FUNCTIONTEXT(int index, PropertyValue pv) { setProp(20545, index, pv); }
        /// <summary>
        /// Renamed supercraft: was function-text
        /// <para>Valid for: blockFromArticlesPlacements</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_BLOCKFORMAT_FUNCTIONTEXT { set { setProp(20545, value); } }

        /// <summary>
        /// The Obsolete and EditorBrowsable attributes below are on the property only. This indexed
        /// setter writes the same id 20546 without them, so calls through it compile with no
        /// obsolete warning.
        /// </summary>
        public void set_FUNC_CONNPOINT_GENERATED(int index, PropertyValue pv) { setProp(20546, index, pv); }
        /// <summary>
        /// Are connection points generated (ConnPoint_Generated)
        /// <para>Valid for: blockFromArticlesPlacements</para>
        /// </summary>
        /// <note type="note">This property is intended for internal use only.</note>
        /// <value></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue FUNC_CONNPOINT_GENERATED { set { setProp(20546, value); } }

        /// <summary>
        /// Bare FUNC_PLCGROUP_DATALENGTH_INPUTS at 20548 comes after INPUTS_2 at 20547. The
        /// unnumbered name therefore does not mark the lowest id of its series.
        /// </summary>
        public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_2(int index, PropertyValue pv) { setProp(20547, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_2 { set { setProp(20547, value); } }

        /// <summary>
        /// Writes id 20548. The summary below calls it the bit width of the inputs, while the
        /// numbered entries are summarised as group lengths.
        /// </summary>
        public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS(int index, PropertyValue pv) { setProp(20548, index, pv); }
        /// <summary>
        /// Bit width of the PLC inputs
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS { set { setProp(20548, value); } }

        /// <summary>
        /// Writes id 20549.
        /// </summary>
        public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_2(int index, PropertyValue pv) { setProp(20549, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_2 { set { setProp(20549, value); } }

        /// <summary>
        /// Same layout as the inputs: bare OUTPUTS at 20550 follows OUTPUTS_2 at 20549. The inputs
        /// and outputs pairs interleave across 20547 to 20550.
        /// </summary>
        public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS(int index, PropertyValue pv) { setProp(20550, index, pv); }
        /// <summary>
        /// Bit width of the PLC outputs
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS { set { setProp(20550, value); } }

        /// <summary>
        /// Input lengths 3 to 11 fit 20548 + n; for group 3 that is 20548 + 3 = 20551.
        /// </summary>
        public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_3(int index, PropertyValue pv) { setProp(20551, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_3 { set { setProp(20551, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_4(int index, PropertyValue pv) { setProp(20552, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_4 { set { setProp(20552, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_5(int index, PropertyValue pv) { setProp(20553, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_5 { set { setProp(20553, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_6(int index, PropertyValue pv) { setProp(20554, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_6 { set { setProp(20554, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_7(int index, PropertyValue pv) { setProp(20555, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_7 { set { setProp(20555, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_8(int index, PropertyValue pv) { setProp(20556, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_8 { set { setProp(20556, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_9(int index, PropertyValue pv) { setProp(20557, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_9 { set { setProp(20557, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_10(int index, PropertyValue pv) { setProp(20558, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_10 { set { setProp(20558, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_11(int index, PropertyValue pv) { setProp(20559, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_11 { set { setProp(20559, value); } }

        /// <summary>
        /// Output lengths 3 to 12 fit 20557 + n; for group 3 that is 20557 + 3 = 20560.
        /// </summary>
        public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_3(int index, PropertyValue pv) { setProp(20560, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_3 { set { setProp(20560, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_4(int index, PropertyValue pv) { setProp(20561, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_4 { set { setProp(20561, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_5(int index, PropertyValue pv) { setProp(20562, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_5 { set { setProp(20562, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_6(int index, PropertyValue pv) { setProp(20563, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_6 { set { setProp(20563, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_7(int index, PropertyValue pv) { setProp(20564, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_7 { set { setProp(20564, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_8(int index, PropertyValue pv) { setProp(20565, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_8 { set { setProp(20565, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_9(int index, PropertyValue pv) { setProp(20566, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_9 { set { setProp(20566, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_10(int index, PropertyValue pv) { setProp(20567, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_10 { set { setProp(20567, value); } }

        public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_11(int index, PropertyValue pv) { setProp(20568, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_11 { set { setProp(20568, value); } }

        /// <summary>
        /// Writes id 20569, the last of the output lengths run that follows on from the inputs run.
        /// </summary>
        public void set_FUNC_PLCGROUP_DATALENGTH_OUTPUTS_12(int index, PropertyValue pv) { setProp(20569, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_OUTPUTS_12 { set { setProp(20569, value); } }

        /// <summary>
        /// Inputs group 12 sits at 20570, after outputs 12 at 20569, not next to inputs 11 at
        /// 20559. Input lengths 3 to 11 run from 20551 to 20559 and output lengths 3 to 12 run from
        /// 20560 to 20569, so inputs 12 is the one entry that breaks the pattern.
        /// </summary>
        public void set_FUNC_PLCGROUP_DATALENGTH_INPUTS_12(int index, PropertyValue pv) { setProp(20570, index, pv); }
        /// <summary>
        /// Length of the group
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCGROUP_DATALENGTH_INPUTS_12 { set { setProp(20570, value); } }

        /// <summary>
        /// The ids skip 20571 to 20575 between the last data length and the axis designation. The
        /// axis entries start again at 20576.
        /// </summary>
        public void set_FUNC_PLCAXIS_DESIGNATION(int index, PropertyValue pv) { setProp(20576, index, pv); }
        /// <summary>
        /// Designation of the PLC axis
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_PLCAXIS_DESIGNATION { set { setProp(20576, value); } }

        /// <summary>
        /// Writes id 20577. The summary below says this value serves search only.
        /// </summary>
        public void set_FUNC_ARTICLE_PLCAXIS_DEVICETYPE(int index, PropertyValue pv) { setProp(20577, index, pv); }
        /// <summary>
        /// Designation of the PLC axis (only for search purposes)
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_ARTICLE_PLCAXIS_DEVICETYPE { set { setProp(20577, value); } }

        /// <summary>
        /// Writes id 20578. The summary below says this value serves search only.
        /// </summary>
        public void set_FUNC_SUPRESS_SEARCH_CHANNELDESIGNATION(int index, PropertyValue pv) { setProp(20578, index, pv); }
        /// <summary>
        /// Designation of the PLC module (only for search purposes)
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_SUPRESS_SEARCH_CHANNELDESIGNATION { set { setProp(20578, value); } }

        /// <summary>
        /// Writes id 20579. The summary below says this value serves search only.
        /// </summary>
        public void set_FUNC_SUPRESS_SEARCH_PLCPLUG_DESIGNATION(int index, PropertyValue pv) { setProp(20579, index, pv); }
        /// <summary>
        /// Designation of the PLC connection (only for search purposes)
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_SUPRESS_SEARCH_PLCPLUG_DESIGNATION { set { setProp(20579, value); } }

        /// <summary>
        /// Writes id 20580. The summary below says this value serves search only.
        /// </summary>
        public void set_FUNC_ARTICLE_PLCTEMPLATEREFERENCE(int index, PropertyValue pv) { setProp(20580, index, pv); }
        /// <summary>
        /// STEP7: Symbol file name (search only)
        /// <para>Valid for: deviceGroupPlacementParts</para>
        /// </summary>
        /// <value></value>
        public PropertyValue FUNC_ARTICLE_PLCTEMPLATEREFERENCE { set { setProp(20580, value); } }

        /// <summary>
        /// Only the indexed setter for id 20581 appears in this class. No whole-value property
        /// writes this id here.
        /// </summary>
        public void set_FUNC_PLCCONFIGURATIONPROJECT_AUTOMATIC(int index, PropertyValue pv) { setProp(20581, index, pv); }
#pragma warning restore 1591
    }

}
