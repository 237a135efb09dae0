using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel
{
  ///<summary>
  ///This property list enumerates all properties belonging to the Function object type.
  ///</summary>
  public partial class FunctionPropertyList : FunctionBasePropertyList
  {

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).<para> The property PlcIgnoreBusAddress can be indexed with the PLC device ID (see QUADATO PPE >> Settings >> User interface >> Indexing lists by >> Define). The number of indices is accordingly equal to the number of PLC device IDs.</para>
    ///</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcIgnoreBusAddress. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcIgnoreBusAddress. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLC_IGNORE_BUSADDRESS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20412, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcIgnoreBusAddress
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLC_IGNORE_BUSADDRESS
    { set { setProp((AnyPropertyId)20412, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcDpSystem. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcDpSystem. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCDP_SYSTEM(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20413, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcDpSystem
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCDP_SYSTEM
    { set { setProp((AnyPropertyId)20413, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcMaster. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcMaster. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCMASTER(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20414, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcMaster
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCMASTER
    { set { setProp((AnyPropertyId)20414, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcDeviceId. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcDeviceId. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCDEVICE_ID(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20415, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcDeviceId
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCDEVICE_ID
    { set { setProp((AnyPropertyId)20415, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).<para> The property PlcTypeId can be indexed with the PLC device ID (see QUADATO PPE >> Settings >> User interface >> Indexing lists by >> Define). The number of indices is accordingly equal to the number of PLC device IDs.</para>
    ///</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcTypeId. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcTypeId. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCTYPE_ID(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20416, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcTypeId
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCTYPE_ID
    { set { setProp((AnyPropertyId)20416, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).<para> The property PlcObjectDescription can be indexed with the PLC device ID (see QUADATO PPE >> Settings >> User interface >> Indexing lists by >> Define). The number of indices is accordingly equal to the number of PLC device IDs.</para></param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcObjectDescription. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcObjectDescription. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCOBJECT_DESCRIPTION(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20417, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcObjectDescription
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCOBJECT_DESCRIPTION
    { set { setProp((AnyPropertyId)20417, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).<para> The property PlcFirmwareVersion can be indexed with the PLC device ID (see QUADATO PPE >> Settings >> User interface >> Indexing lists by >> Define). The number of indices is accordingly equal to the number of PLC device IDs.</para></param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcFirmwareVersion. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcFirmwareVersion. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCFIRMWARE_VERSION(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20418, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcFirmwareVersion
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCFIRMWARE_VERSION
    { set { setProp((AnyPropertyId)20418, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddress. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddress. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20419, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddress
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS
    { set { setProp((AnyPropertyId)20419, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcStationnameIndirect. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcStationnameIndirect. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCSTATIONNAME_INDIRECT(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20420, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcStationnameIndirect
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCSTATIONNAME_INDIRECT
    { set { setProp((AnyPropertyId)20420, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcRackIndirect. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcRackIndirect. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCRACK_INDIRECT(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20421, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcRackIndirect
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCRACK_INDIRECT
    { set { setProp((AnyPropertyId)20421, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcSocketIndirect. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcSocketIndirect. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCSOCKET_INDIRECT(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20422, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcSocketIndirect
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCSOCKET_INDIRECT
    { set { setProp((AnyPropertyId)20422, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddressIndirect. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddressIndirect. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS_INDIRECT(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20423, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddressIndirect
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_INDIRECT
    { set { setProp((AnyPropertyId)20423, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcMasterIndirect. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcMasterIndirect. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCMASTER_INDIRECT(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20424, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcMasterIndirect
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCMASTER_INDIRECT
    { set { setProp((AnyPropertyId)20424, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcDpSystemIndirect. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcDpSystemIndirect. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCDP_SYSTEM_INDIRECT(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20425, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcDpSystemIndirect
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCDP_SYSTEM_INDIRECT
    { set { setProp((AnyPropertyId)20425, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcBusAddressIndirect. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcBusAddressIndirect. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCBUS_ADDRESS_INDIRECT(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20426, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcBusAddressIndirect
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCBUS_ADDRESS_INDIRECT
    { set { setProp((AnyPropertyId)20426, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcThisrack. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcThisrack. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCTHISRACK(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20427, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcThisrack
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCTHISRACK
    { set { setProp((AnyPropertyId)20427, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcChannelDesignationAutomatic. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcChannelDesignationAutomatic. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCCHANNEL_DESIGNATION_AUTOMATIC(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20428, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcChannelDesignationAutomatic
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCCHANNEL_DESIGNATION_AUTOMATIC
    { set { setProp((AnyPropertyId)20428, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Function_Template_Combination. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Function_Template_Combination. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNCTION_TEMPLATE_COMBINATION(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20429, index, pv); }
    ///<summary>
    ///Property set accessor for Function_Template_Combination
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNCTION_TEMPLATE_COMBINATION
    { set { setProp((AnyPropertyId)20429, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcPreventNumeration. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcPreventNumeration. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCPREVENT_NUMERATION(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20430, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcPreventNumeration
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCPREVENT_NUMERATION
    { set { setProp((AnyPropertyId)20430, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcPlugDesignationAutomatic. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcPlugDesignationAutomatic. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCPLUG_DESIGNATION_AUTOMATIC(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20431, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcPlugDesignationAutomatic
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCPLUG_DESIGNATION_AUTOMATIC
    { set { setProp((AnyPropertyId)20431, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcAddressRange. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcAddressRange. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCADDRESSRANGE(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20432, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcAddressRange
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCADDRESSRANGE
    { set { setProp((AnyPropertyId)20432, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcCpu. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcCpu. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCCPU(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20433, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcCpu
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCCPU
    { set { setProp((AnyPropertyId)20433, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcCpuIndirect. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcCpuIndirect. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCCPU_INDIRECT(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20434, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcCpuIndirect
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCCPU_INDIRECT
    { set { setProp((AnyPropertyId)20434, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcPlugAndConnptdesignation. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcPlugAndConnptdesignation. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCPLUG_AND_CONNPTDESIGNATION(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20435, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcPlugAndConnptdesignation
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCPLUG_AND_CONNPTDESIGNATION
    { set { setProp((AnyPropertyId)20435, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcChannelDesignationCalculated. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcChannelDesignationCalculated. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCCHANNEL_DESIGNATION_CALCULATED(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20436, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcChannelDesignationCalculated
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCCHANNEL_DESIGNATION_CALCULATED
    { set { setProp((AnyPropertyId)20436, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).<para> The property PlcModulename can be indexed with the PLC device ID (see QUADATO PPE >> Settings >> User interface >> Indexing lists by >> Define). The number of indices is accordingly equal to the number of PLC device IDs.</para></param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcModulename. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcModulename. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCMODULENAME(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20437, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcModulename
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCMODULENAME
    { set { setProp((AnyPropertyId)20437, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcDeactivatedIo. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcDeactivatedIo. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCDEACTIVATED_IO(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20438, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcDeactivatedIo
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCDEACTIVATED_IO
    { set { setProp((AnyPropertyId)20438, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcSafetyaddress. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcSafetyaddress. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCSAFETYADDRESS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20439, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcSafetyaddress
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCSAFETYADDRESS
    { set { setProp((AnyPropertyId)20439, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).<para> This property can be indexed with the multilingual texts of the projects. The list of languages can be edited by clicking the Define button.</para></param>
    ///<param name="pv">Specify the desired property value for this property Func_MountingplateCaptionform. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_MountingplateCaptionform. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_MOUNTINGPLATE_CAPTIONFORM(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20440, index, pv); }
    ///<summary>
    ///Property set accessor for Func_MountingplateCaptionform
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_MOUNTINGPLATE_CAPTIONFORM
    { set { setProp((AnyPropertyId)20440, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_MountingplateFormevaluation. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_MountingplateFormevaluation. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_MOUNTINGPLATE_FORMEVALUATION(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20441, index, pv); }
    ///<summary>
    ///Property set accessor for Func_MountingplateFormevaluation
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_MOUNTINGPLATE_FORMEVALUATION
    { set { setProp((AnyPropertyId)20441, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_BoxfunctionFixedsize. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_BoxfunctionFixedsize. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_BOXFUNCTION_FIXEDSIZE(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20442, index, pv); }
    ///<summary>
    ///Property set accessor for Func_BoxfunctionFixedsize
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_BOXFUNCTION_FIXEDSIZE
    { set { setProp((AnyPropertyId)20442, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcBusinterfacenameAndPlcPlug. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcBusinterfacenameAndPlcPlug. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCBUSINTERFACENAME_AND_PLCPLUG(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20443, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcBusinterfacenameAndPlcPlug
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCBUSINTERFACENAME_AND_PLCPLUG
    { set { setProp((AnyPropertyId)20443, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcIsmountedonheadmodule. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcIsmountedonheadmodule. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCISMOUNTEDONHEADMODULE(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20444, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcIsmountedonheadmodule
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCISMOUNTEDONHEADMODULE
    { set { setProp((AnyPropertyId)20444, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_IsplacedinFunctionaloverview. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_IsplacedinFunctionaloverview. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ISPLACEDIN_FUNCTIONALOVERVIEW(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20445, index, pv); }
    ///<summary>
    ///Property set accessor for Func_IsplacedinFunctionaloverview
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ISPLACEDIN_FUNCTIONALOVERVIEW
    { set { setProp((AnyPropertyId)20445, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcSubnetmask. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcSubnetmask. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLC_SUBNETMASK(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20446, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcSubnetmask
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLC_SUBNETMASK
    { set { setProp((AnyPropertyId)20446, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcBusInterfacename. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcBusInterfacename. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLC_BUS_INTERFACENAME(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20447, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcBusInterfacename
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLC_BUS_INTERFACENAME
    { set { setProp((AnyPropertyId)20447, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcBusInterfacenameMaster. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcBusInterfacenameMaster. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLC_BUS_INTERFACENAME_MASTER(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20448, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcBusInterfacenameMaster
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLC_BUS_INTERFACENAME_MASTER
    { set { setProp((AnyPropertyId)20448, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).<para> This property can be indexed with the predefined languages of the system. The list of languages can be edited by clicking the Define button.</para></param>
    ///<param name="pv">Specify the desired property value for this property Func_LogdefPlcdestinationtracking. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_LogdefPlcdestinationtracking. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_LOGDEF_PLCDESTINATIONTRACKING(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20449, index, pv); }
    ///<summary>
    ///Property set accessor for Func_LogdefPlcdestinationtracking
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_LOGDEF_PLCDESTINATIONTRACKING
    { set { setProp((AnyPropertyId)20449, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_ArticleplacementCaptionid. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_ArticleplacementCaptionid. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ARTICLEPLACEMENT_CAPTIONID(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20450, index, pv); }
    ///<summary>
    ///Property set accessor for Func_ArticleplacementCaptionid
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ARTICLEPLACEMENT_CAPTIONID
    { set { setProp((AnyPropertyId)20450, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_ArticleplacementRotationangle. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_ArticleplacementRotationangle. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ARTICLEPLACEMENT_ROTATIONANGLE(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20451, index, pv); }
    ///<summary>
    ///Property set accessor for Func_ArticleplacementRotationangle
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ARTICLEPLACEMENT_ROTATIONANGLE
    { set { setProp((AnyPropertyId)20451, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddress11Inputs. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddress11Inputs. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS_11_INPUTS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20452, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddress11Inputs
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_11_INPUTS
    { set { setProp((AnyPropertyId)20452, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddress12Inputs. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddress12Inputs. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS_12_INPUTS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20453, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddress12Inputs
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_12_INPUTS
    { set { setProp((AnyPropertyId)20453, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddress2Inputs. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddress2Inputs. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS_2_INPUTS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20454, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddress2Inputs
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_2_INPUTS
    { set { setProp((AnyPropertyId)20454, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddress2Outputs. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddress2Outputs. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS_2_OUTPUTS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20455, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddress2Outputs
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_2_OUTPUTS
    { set { setProp((AnyPropertyId)20455, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddress3Outputs. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddress3Outputs. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS_3_OUTPUTS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20456, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddress3Outputs
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_3_OUTPUTS
    { set { setProp((AnyPropertyId)20456, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddress4Outputs. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddress4Outputs. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS_4_OUTPUTS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20457, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddress4Outputs
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_4_OUTPUTS
    { set { setProp((AnyPropertyId)20457, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_ArticleplacementPlacementXsize. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_ArticleplacementPlacementXsize. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ARTICLEPLACEMENT_PLACEMENT_XSIZE(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20458, index, pv); }
    ///<summary>
    ///Property set accessor for Func_ArticleplacementPlacementXsize
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ARTICLEPLACEMENT_PLACEMENT_XSIZE
    { set { setProp((AnyPropertyId)20458, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_ArticleplacementPlacementYsize. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_ArticleplacementPlacementYsize. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ARTICLEPLACEMENT_PLACEMENT_YSIZE(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20459, index, pv); }
    ///<summary>
    ///Property set accessor for Func_ArticleplacementPlacementYsize
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ARTICLEPLACEMENT_PLACEMENT_YSIZE
    { set { setProp((AnyPropertyId)20459, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_ArticleplacementDeviceTechnicalCharacteristic. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_ArticleplacementDeviceTechnicalCharacteristic. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ARTICLEPLACEMENT_DEVICE_TECHNICAL_CHARACTERISTIC(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20460, index, pv); }
    ///<summary>
    ///Property set accessor for Func_ArticleplacementDeviceTechnicalCharacteristic
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ARTICLEPLACEMENT_DEVICE_TECHNICAL_CHARACTERISTIC
    { set { setProp((AnyPropertyId)20460, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_ArticleplacementDeviceFunctiondefinition. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_ArticleplacementDeviceFunctiondefinition. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONDEFINITION(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20461, index, pv); }
    ///<summary>
    ///Property set accessor for Func_ArticleplacementDeviceFunctiondefinition
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONDEFINITION
    { set { setProp((AnyPropertyId)20461, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_ArticleplacementMountingplateMountinglocation. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_ArticleplacementMountingplateMountinglocation. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE_MOUNTINGLOCATION(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20462, index, pv); }
    ///<summary>
    ///Property set accessor for Func_ArticleplacementMountingplateMountinglocation
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE_MOUNTINGLOCATION
    { set { setProp((AnyPropertyId)20462, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_ArticleplacementDeviceFunctiontext. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_ArticleplacementDeviceFunctiontext. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONTEXT(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20463, index, pv); }
    ///<summary>
    ///Property set accessor for Func_ArticleplacementDeviceFunctiontext
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ARTICLEPLACEMENT_DEVICE_FUNCTIONTEXT
    { set { setProp((AnyPropertyId)20463, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_ArticlePosnr. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_ArticlePosnr. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ARTICLE_POSNR(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20464, index, pv); }
    ///<summary>
    ///Property set accessor for Func_ArticlePosnr
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ARTICLE_POSNR
    { set { setProp((AnyPropertyId)20464, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_ArticleplacementMountingplate. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_ArticleplacementMountingplate. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20465, index, pv); }
    ///<summary>
    ///Property set accessor for Func_ArticleplacementMountingplate
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ARTICLEPLACEMENT_MOUNTINGPLATE
    { set { setProp((AnyPropertyId)20465, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).<para> This property can be indexed with the predefined languages of the system. The list of languages can be edited by clicking the Define button.</para></param>
    ///<param name="pv">Specify the desired property value for this property Func_Craft. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_Craft. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_CRAFT(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20466, index, pv); }
    ///<summary>
    ///Property set accessor for Func_Craft
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_CRAFT
    { set { setProp((AnyPropertyId)20466, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).<para> This property can be indexed with the predefined languages of the system. The list of languages can be edited by clicking the Define button.</para></param>
    ///<param name="pv">Specify the desired property value for this property Func_Subcraft. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_Subcraft. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_SUBCRAFT(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20467, index, pv); }
    ///<summary>
    ///Property set accessor for Func_Subcraft
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_SUBCRAFT
    { set { setProp((AnyPropertyId)20467, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_Macro. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_Macro. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_MACRO(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20468, index, pv); }
    ///<summary>
    ///Property set accessor for Func_Macro
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_MACRO
    { set { setProp((AnyPropertyId)20468, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_Indevicegroup. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_Indevicegroup. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_INDEVICEGROUP(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20469, index, pv); }
    ///<summary>
    ///Property set accessor for Func_Indevicegroup
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_INDEVICEGROUP
    { set { setProp((AnyPropertyId)20469, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_IsplacedinCircuit. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_IsplacedinCircuit. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ISPLACEDIN_CIRCUIT(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20470, index, pv); }
    ///<summary>
    ///Property set accessor for Func_IsplacedinCircuit
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ISPLACEDIN_CIRCUIT
    { set { setProp((AnyPropertyId)20470, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_IsplacedinSingleline. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_IsplacedinSingleline. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ISPLACEDIN_SINGLELINE(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20471, index, pv); }
    ///<summary>
    ///Property set accessor for Func_IsplacedinSingleline
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ISPLACEDIN_SINGLELINE
    { set { setProp((AnyPropertyId)20471, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_IsplacedinPaircrossreference. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_IsplacedinPaircrossreference. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ISPLACEDIN_PAIRCROSSREFERENCE(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20472, index, pv); }
    ///<summary>
    ///Property set accessor for Func_IsplacedinPaircrossreference
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ISPLACEDIN_PAIRCROSSREFERENCE
    { set { setProp((AnyPropertyId)20472, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_IsplacedinOverview. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_IsplacedinOverview. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ISPLACEDIN_OVERVIEW(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20473, index, pv); }
    ///<summary>
    ///Property set accessor for Func_IsplacedinOverview
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ISPLACEDIN_OVERVIEW
    { set { setProp((AnyPropertyId)20473, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_IsplacedinProcessAndInstDiagram. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_IsplacedinProcessAndInstDiagram. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ISPLACEDIN_PROCESSANDINSTDIAGRAM(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20474, index, pv); }
    ///<summary>
    ///Property set accessor for Func_IsplacedinProcessAndInstDiagram
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ISPLACEDIN_PROCESSANDINSTDIAGRAM
    { set { setProp((AnyPropertyId)20474, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_FixedDevice. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_FixedDevice. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_FIXED_DEVICE(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20475, index, pv); }
    ///<summary>
    ///Property set accessor for Func_FixedDevice
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_FIXED_DEVICE
    { set { setProp((AnyPropertyId)20475, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_ManageFunctions. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_ManageFunctions. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_MANAGE_FUNCTIONS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20476, index, pv); }
    ///<summary>
    ///Property set accessor for Func_ManageFunctions
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_MANAGE_FUNCTIONS
    { set { setProp((AnyPropertyId)20476, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_Allplacementlocations. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_Allplacementlocations. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_ALLPLACEMENTLOCATIONS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20477, index, pv); }
    ///<summary>
    ///Property set accessor for Func_Allplacementlocations
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_ALLPLACEMENTLOCATIONS
    { set { setProp((AnyPropertyId)20477, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddress5Outputs. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddress5Outputs. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS_5_OUTPUTS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20478, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddress5Outputs
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_5_OUTPUTS
    { set { setProp((AnyPropertyId)20478, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddress6Outputs. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddress6Outputs. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS_6_OUTPUTS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20479, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddress6Outputs
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_6_OUTPUTS
    { set { setProp((AnyPropertyId)20479, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddress7Outputs. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddress7Outputs. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS_7_OUTPUTS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20515, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddress7Outputs
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_7_OUTPUTS
    { set { setProp((AnyPropertyId)20515, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddress8Outputs. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddress8Outputs. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS_8_OUTPUTS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20516, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddress8Outputs
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_8_OUTPUTS
    { set { setProp((AnyPropertyId)20516, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddress9Outputs. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddress9Outputs. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS_9_OUTPUTS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20517, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddress9Outputs
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_9_OUTPUTS
    { set { setProp((AnyPropertyId)20517, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddress10Outputs. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddress10Outputs. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS_10_OUTPUTS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20518, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddress10Outputs
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_10_OUTPUTS
    { set { setProp((AnyPropertyId)20518, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddress11Outputs. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddress11Outputs. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS_11_OUTPUTS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20519, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddress11Outputs
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_11_OUTPUTS
    { set { setProp((AnyPropertyId)20519, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcGrStartaddress12Outputs. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcGrStartaddress12Outputs. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCGROUP_STARTADDRESS_12_OUTPUTS(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20520, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcGrStartaddress12Outputs
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCGROUP_STARTADDRESS_12_OUTPUTS
    { set { setProp((AnyPropertyId)20520, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcDevicename1. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcDevicename1. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCDEVICENAME_1(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20521, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcDevicename1
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCDEVICENAME_1
    { set { setProp((AnyPropertyId)20521, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcDevicename2. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcDevicename2. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCDEVICENAME_2(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20522, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcDevicename2
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCDEVICENAME_2
    { set { setProp((AnyPropertyId)20522, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcDevicename3. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcDevicename3. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCDEVICENAME_3(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20523, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcDevicename3
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCDEVICENAME_3
    { set { setProp((AnyPropertyId)20523, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcDevicename4. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcDevicename4. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCDEVICENAME_4(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20524, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcDevicename4
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCDEVICENAME_4
    { set { setProp((AnyPropertyId)20524, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcDevicename5. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcDevicename5. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCDEVICENAME_5(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20525, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcDevicename5
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCDEVICENAME_5
    { set { setProp((AnyPropertyId)20525, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcDevicename6. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcDevicename6. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCDEVICENAME_6(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20526, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcDevicename6
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCDEVICENAME_6
    { set { setProp((AnyPropertyId)20526, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcDevicename7. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcDevicename7. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCDEVICENAME_7(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20527, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcDevicename7
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCDEVICENAME_7
    { set { setProp((AnyPropertyId)20527, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcDevicename8. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcDevicename8. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCDEVICENAME_8(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20528, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcDevicename8
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCDEVICENAME_8
    { set { setProp((AnyPropertyId)20528, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcDevicename9. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcDevicename9. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCDEVICENAME_9(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20529, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcDevicename9
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCDEVICENAME_9
    { set { setProp((AnyPropertyId)20529, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcDevicename10. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcDevicename10. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCDEVICENAME_10(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20530, index, pv); }
    ///<summary>
    ///Property set accessor for Func_PlcDevicename10
    ///Use this accessor to store the value that is contained in the parameter pv in the property represented by this property class. This property belongs to the FunctionPropertyList object type.
    ///</summary>
    public PropertyValue FUNC_PLCDEVICENAME_10
    { set { setProp((AnyPropertyId)20530, value); } }

    /// <param name="index">The index of the requested property (integer, including 0 for the first entry).</param>
    ///<param name="pv">Specify the desired property value for this property Func_PlcDevicename11. The parameter is required.</param>
    ///<remarks> <para>The set accessor of the property Func_PlcDevicename11. The parameter is optional.</para> <para>This property belongs to the FunctionPropertyList object type.</para></remarks>
    public void set_FUNC_PLCDEVICENAME_11(int index, PropertyValue pv)
    { setProp((AnyPropertyId)20531, index, pv); }
  }
}
