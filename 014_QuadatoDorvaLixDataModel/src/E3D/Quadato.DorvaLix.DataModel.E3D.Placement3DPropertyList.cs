using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Quadato.DorvaLix.DataModel.E3D
{
	//
	// Summary:
	//     Defines the properties for Placement3D objects.
	public partial class Placement3DPropertyList : StorableObjectPropertyList
	{
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Plccommunicationentity.Transmissionrate'
		//     property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_PLCCOMMUNICATIONENTITY_TRANSMISSIONRATE { set { setProp(AnyPropertyId.FUNC_PLCCOMMUNICATIONENTITY_TRANSMISSIONRATE, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.PLC.Transmission rate' Connector property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_PLC_TRANSMISSIONRATE { set { setProp(AnyPropertyId.FUNC_PLC_TRANSMISSIONRATE, value); } }
		/// <summary>
		/// Indexed counterpart of FUNC_PLC_TRANSMISSIONRATE. The SpecialName flag and the set_
		/// prefix follow the naming the compiler uses for property setters, so tools that honour
		/// that flag treat this method as an accessor rather than an ordinary method. Renaming it
		/// or dropping the flag turns it into a plain method for those tools. It writes one element
		/// under the same identifier that the whole-value setter uses.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PLC_TRANSMISSIONRATE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLC_TRANSMISSIONRATE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.ArticlePlacement.GripperFromMacro_X' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_X { set { setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_X, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.ArticlePlacement.GripperFromMacro_Y' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_Y { set { setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_Y, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.FullName_with_ConnectionDesignations' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_FULLNAME_WITH_CONNECTIONDESIGNATIONS { set { setProp(AnyPropertyId.FUNC_FULLNAME_WITH_CONNECTIONDESIGNATIONS, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Cabling.Duct.Types' property.
		//
		// Value:
		//     The property value.
		public PropertyValue CABLING_DUCT_TYPES { set { setProp(AnyPropertyId.CABLING_DUCT_TYPES, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Article_Posnr_List' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_ARTICLE_POSNR_LIST { set { setProp(AnyPropertyId.FUNC_ARTICLE_POSNR_LIST, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.SelectionFilter' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This is internal PropertyList and use by QUADATO must keep
		//     identical.
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PropertyValue FUNC_SELECTIONFILTER { set { setProp(AnyPropertyId.FUNC_SELECTIONFILTER, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Terminal.Jumper.Intern' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_TERMINAL_JUMPER_INTERN { set { setProp(AnyPropertyId.FUNC_TERMINAL_JUMPER_INTERN, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Terminal.Jumper.Extern' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_TERMINAL_JUMPER_EXTERN { set { setProp(AnyPropertyId.FUNC_TERMINAL_JUMPER_EXTERN, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.Item.Assigned' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property has been deprecated.")]
		public PropertyValue FUNCTION_OPC_ITEM_ASSIGNED { set { setProp(AnyPropertyId.FUNCTION_OPC_ITEM_ASSIGNED, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.Item.Active' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property has been deprecated.")]
		public PropertyValue FUNCTION_OPC_ITEM_ACTIVE { set { setProp(AnyPropertyId.FUNCTION_OPC_ITEM_ACTIVE, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.Item.Value' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property has been deprecated.")]
		public PropertyValue FUNCTION_OPC_ITEM_VALUE { set { setProp(AnyPropertyId.FUNCTION_OPC_ITEM_VALUE, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.Nodename' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property has been deprecated.")]
		public PropertyValue FUNCTION_OPC_NODENAME { set { setProp(AnyPropertyId.FUNCTION_OPC_NODENAME, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.RelatedSchema' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property has been deprecated.")]
		public PropertyValue FUNCTION_OPC_RELATEDSCHEMA { set { setProp(AnyPropertyId.FUNCTION_OPC_RELATEDSCHEMA, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.RelatedSchema_Indirect' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property has been deprecated.")]
		public PropertyValue FUNCTION_OPC_RELATEDSCHEMA_INDIRECT { set { setProp(AnyPropertyId.FUNCTION_OPC_RELATEDSCHEMA_INDIRECT, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Article.HarnessProd_Guid' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_ARTICLE_HARNESSPROD_GUID { set { setProp(AnyPropertyId.FUNC_ARTICLE_HARNESSPROD_GUID, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Module.ID' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_MODULE_ID { set { setProp(AnyPropertyId.FUNC_MODULE_ID, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.Item.Direction' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property has been deprecated.")]
		public PropertyValue FUNCTION_OPC_ITEM_DIRECTION { set { setProp(AnyPropertyId.FUNCTION_OPC_ITEM_DIRECTION, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.Item.Value_Indirect' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property has been deprecated.")]
		public PropertyValue FUNCTION_OPC_ITEM_VALUE_INDIRECT { set { setProp(AnyPropertyId.FUNCTION_OPC_ITEM_VALUE_INDIRECT, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Terminal.LabelType' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_TERMINAL_LABELTYPE { set { setProp(AnyPropertyId.FUNC_TERMINAL_LABELTYPE, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Safety.Project' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_SAFETY_PROJECT { set { setProp(AnyPropertyId.FUNC_SAFETY_PROJECT, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.TerminalDevicePosition' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_TERMINALDEVICEPOSITION { set { setProp(AnyPropertyId.FUNC_TERMINALDEVICEPOSITION, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Aml.Guid_Transient' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This is internal PropertyList and use by QUADATO must keep
		//     identical.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_AML_GUID_TRANSIENT { set { setProp(AnyPropertyId.FUNC_AML_GUID_TRANSIENT, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.Control_ConPoint' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_LOGDEF_CONTROL_CONPOINT { set { setProp(AnyPropertyId.FUNC_LOGDEF_CONTROL_CONPOINT, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.PotentialType' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_LOGDEF_POTENTIAL_TYPE { set { setProp(AnyPropertyId.FUNC_LOGDEF_POTENTIAL_TYPE, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.SignalType' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_LOGDEF_SIGNAL_TYPE { set { setProp(AnyPropertyId.FUNC_LOGDEF_SIGNAL_TYPE, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.AllowSameDesignation' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_LOGDEF_ALLOW_SAME_DESIGNATION { set { setProp(AnyPropertyId.FUNC_LOGDEF_ALLOW_SAME_DESIGNATION, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.Symbol_ConPoint' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_LOGDEF_SYMBOL_CONPOINT { set { setProp(AnyPropertyId.FUNC_LOGDEF_SYMBOL_CONPOINT, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.ConnectionDimensions' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_CONNECTIONDIMENSIONS { set { setProp(AnyPropertyId.FUNC_CONNECTIONDIMENSIONS, value); } }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Plccommunicationentity.Transmissionrate'
		//     property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_PLCCOMMUNICATIONENTITY_TRANSMISSIONRATE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCCOMMUNICATIONENTITY_TRANSMISSIONRATE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Terminal.HasPlugAdapter' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_TERMINAL_HAS_PLUGADAPTER { set { setProp(AnyPropertyId.FUNC_TERMINAL_HAS_PLUGADAPTER, value); } }
		/// <summary>
		/// Writes the element at index of 'Func.Terminal.HasPlugAdapter', while the property setter
		/// above writes the value as a whole. Both overloads must keep passing the same
		/// AnyPropertyId. Otherwise an element write and a whole write would land on different
		/// properties in the store.
		/// </summary>
		[SpecialName]
		public void set_FUNC_TERMINAL_HAS_PLUGADAPTER(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_HAS_PLUGADAPTER, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Article.Construction' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_ARTICLE_CONSTRUCTION { set { setProp(AnyPropertyId.FUNC_ARTICLE_CONSTRUCTION, value); } }
		/// <summary>
		/// Element-wise writer for 'Func.Article.Construction'. The index is passed to setProp
		/// unchanged and nothing here checks its range, so any range rule comes from setProp. The
		/// flag and the set_ prefix keep the accessor naming pattern that this list uses for every
		/// property.
		/// </summary>
		[SpecialName]
		public void set_FUNC_ARTICLE_CONSTRUCTION(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_ARTICLE_CONSTRUCTION, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.FunctionalText' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_FUNCTIONALTEXT { set { setProp(AnyPropertyId.FUNC_FUNCTIONALTEXT, value); } }
		/// <summary>
		/// Writes one index of 'Func.FunctionalText'. Like every indexed writer in this list it has
		/// no return value and no getter, so a caller cannot read back what was stored through this
		/// type.
		/// </summary>
		[SpecialName]
		public void set_FUNC_FUNCTIONALTEXT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_FUNCTIONALTEXT, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.IsPlacedIn.Functional' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_ISPLACEDIN_FUNCTIONAL { set { setProp(AnyPropertyId.FUNC_ISPLACEDIN_FUNCTIONAL, value); } }
		/// <summary>
		/// Indexed write of 'Func.IsPlacedIn.Functional'. It shares its identifier with
		/// FUNC_ISPLACEDIN_FUNCTIONAL, so the whole-value setter and this method address the same
		/// stored property.
		/// </summary>
		[SpecialName]
		public void set_FUNC_ISPLACEDIN_FUNCTIONAL(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_ISPLACEDIN_FUNCTIONAL, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.EdpAdapter' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNCTION_EDP_ADAPTER { set { setProp(AnyPropertyId.FUNCTION_EDP_ADAPTER, value); } }
		/// <summary>
		/// Element write for 'Function.EdpAdapter'. Its identifier is distinct from
		/// FUNCTION_EDP_ADAPTER_ADDITIONAL. The two look alike, and mixing them up would write into
		/// the other property.
		/// </summary>
		[SpecialName]
		public void set_FUNCTION_EDP_ADAPTER(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNCTION_EDP_ADAPTER, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.EdpAdapter.Additional' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNCTION_EDP_ADAPTER_ADDITIONAL { set { setProp(AnyPropertyId.FUNCTION_EDP_ADAPTER_ADDITIONAL, value); } }
		/// <summary>
		/// Indexed writer for 'Function.EdpAdapter.Additional'. It uses the ADDITIONAL identifier,
		/// not the base EdpAdapter one.
		/// </summary>
		[SpecialName]
		public void set_FUNCTION_EDP_ADAPTER_ADDITIONAL(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNCTION_EDP_ADAPTER_ADDITIONAL, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Plcmodule.Isintegrated' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_PLCMODULE_ISINTEGRATED { set { setProp(AnyPropertyId.FUNC_PLCMODULE_ISINTEGRATED, value); } }
		/// <summary>
		/// Writes the element at index of 'Func.Plcmodule.Isintegrated'. The PropertyValue is
		/// forwarded as given. No conversion or null check happens at this level.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PLCMODULE_ISINTEGRATED(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCMODULE_ISINTEGRATED, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Terminal.Strip.Allow_Same_Name_In_Multilevel'
		//     property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_TERMINAL_STRIP_ALLOW_SAME_NAME_IN_MULTILEVEL { set { setProp(AnyPropertyId.FUNC_TERMINAL_STRIP_ALLOW_SAME_NAME_IN_MULTILEVEL, value); } }
		/// <summary>
		/// Indexed writer for 'Func.Terminal.Strip.Allow_Same_Name_In_Multilevel'. The method name
		/// must keep the exact property name after set_. A mismatch breaks the pairing with the
		/// property above for tools that rely on the naming pattern.
		/// </summary>
		[SpecialName]
		public void set_FUNC_TERMINAL_STRIP_ALLOW_SAME_NAME_IN_MULTILEVEL(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_STRIP_ALLOW_SAME_NAME_IN_MULTILEVEL, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Terminal.SwitchableJumper.Intern' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_TERMINAL_SWITCHABLE_JUMPER_INTERN { set { setProp(AnyPropertyId.FUNC_TERMINAL_SWITCHABLE_JUMPER_INTERN, value); } }
		/// <summary>
		/// Element write for the internal switchable jumper. Its identifier differs from the plain
		/// FUNC_TERMINAL_JUMPER_INTERN, so switchable and fixed jumpers are stored apart.
		/// </summary>
		[SpecialName]
		public void set_FUNC_TERMINAL_SWITCHABLE_JUMPER_INTERN(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_SWITCHABLE_JUMPER_INTERN, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Terminal.SwitchableJumper.Extern' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_TERMINAL_SWITCHABLE_JUMPER_EXTERN { set { setProp(AnyPropertyId.FUNC_TERMINAL_SWITCHABLE_JUMPER_EXTERN, value); } }
		/// <summary>
		/// Element write for the external switchable jumper. It is the counterpart of the INTERN
		/// method above and also differs from FUNC_TERMINAL_JUMPER_EXTERN.
		/// </summary>
		[SpecialName]
		public void set_FUNC_TERMINAL_SWITCHABLE_JUMPER_EXTERN(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_SWITCHABLE_JUMPER_EXTERN, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Terminal.Switch.Lock' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_TERMINAL_SWITCH_LOCK { set { setProp(AnyPropertyId.FUNC_TERMINAL_SWITCH_LOCK, value); } }
		/// <summary>
		/// Indexed writer for 'Func.Terminal.Switch.Lock'. It forwards the index and value to
		/// setProp unchanged.
		/// </summary>
		[SpecialName]
		public void set_FUNC_TERMINAL_SWITCH_LOCK(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_SWITCH_LOCK, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.DeviceType.Manual' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_DEVICETYPE_MANUAL { set { setProp(AnyPropertyId.FUNC_DEVICETYPE_MANUAL, value); } }
		/// <summary>
		/// Writes one element of 'Func.DeviceType.Manual' under its fixed identifier.
		/// </summary>
		[SpecialName]
		public void set_FUNC_DEVICETYPE_MANUAL(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DEVICETYPE_MANUAL, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.ConnectionCrossSections' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_CONNECTIONCROSSSECTIONS { set { setProp(AnyPropertyId.FUNC_CONNECTIONCROSSSECTIONS, value); } }
		/// <summary>
		/// Element write for 'Func.ConnectionCrossSections'. This is one of three cross-section
		/// properties with separate identifiers: this one, the All variant and the DependedAll
		/// variant. Each writer must keep its own identifier.
		/// </summary>
		[SpecialName]
		public void set_FUNC_CONNECTIONCROSSSECTIONS(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_CONNECTIONCROSSSECTIONS, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.AllConnectionCrossSections' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_ALLCONNECTIONCROSSSECTIONS { set { setProp(AnyPropertyId.FUNC_ALLCONNECTIONCROSSSECTIONS, value); } }
		/// <summary>
		/// Indexed writer for 'Func.AllConnectionCrossSections'. It stays separate from
		/// FUNC_CONNECTIONCROSSSECTIONS even though the names overlap.
		/// </summary>
		[SpecialName]
		public void set_FUNC_ALLCONNECTIONCROSSSECTIONS(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_ALLCONNECTIONCROSSSECTIONS, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.DependedAllConnectionCrossSections' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_DEPENDEDALLCONNECTIONCROSSSECTIONS { set { setProp(AnyPropertyId.FUNC_DEPENDEDALLCONNECTIONCROSSSECTIONS, value); } }
		/// <summary>
		/// Indexed writer for 'Func.DependedAllConnectionCrossSections'. The spelling of the name
		/// is kept as it stands because the accessor naming must match the property exactly.
		/// </summary>
		[SpecialName]
		public void set_FUNC_DEPENDEDALLCONNECTIONCROSSSECTIONS(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DEPENDEDALLCONNECTIONCROSSSECTIONS, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.PLCGroup.Startaddress_2_Indirect' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_PLCGROUP_STARTADDRESS_2_INDIRECT { set { setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_2_INDIRECT, value); } }
		/// <summary>
		/// Element write for 'Func.PLCGroup.Startaddress_2_Indirect'. The _2 and _Indirect suffixes
		/// are part of the identifier and must not be merged with similarly named PLC identifiers.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PLCGROUP_STARTADDRESS_2_INDIRECT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCGROUP_STARTADDRESS_2_INDIRECT, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.PLCAddressRange_2' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_PLCADDRESSRANGE_2 { set { setProp(AnyPropertyId.FUNC_PLCADDRESSRANGE_2, value); } }
		/// <summary>
		/// Writes the element at index of 'Func.PLCAddressRange_2'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PLCADDRESSRANGE_2(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCADDRESSRANGE_2, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.CrossReference' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_CROSSREFERENCE { set { setProp(AnyPropertyId.FUNC_CROSSREFERENCE, value); } }
		/// <summary>
		/// Indexed writer for 'Func.CrossReference'. Several cross-reference properties follow in
		/// this list, and each one is tied to its own AnyPropertyId.
		/// </summary>
		[SpecialName]
		public void set_FUNC_CROSSREFERENCE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_CROSSREFERENCE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.PLCPairCrossReference' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_PLCPAIRCROSSREFERENCE { set { setProp(AnyPropertyId.FUNC_PLCPAIRCROSSREFERENCE, value); } }
		/// <summary>
		/// Element write for 'Func.PLCPairCrossReference'. It is distinct from the general
		/// FUNC_CROSSREFERENCE identifier.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PLCPAIRCROSSREFERENCE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCPAIRCROSSREFERENCE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.ManualCrossReference' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_MANUALCROSSREFERENCE { set { setProp(AnyPropertyId.FUNC_MANUALCROSSREFERENCE, value); } }
		/// <summary>
		/// Indexed writer for 'Func.ManualCrossReference'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_MANUALCROSSREFERENCE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_MANUALCROSSREFERENCE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.ContactImage' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_CONTACTIMAGE { set { setProp(AnyPropertyId.FUNC_CONTACTIMAGE, value); } }
		/// <summary>
		/// Writes one element of 'Func.ContactImage'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_CONTACTIMAGE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_CONTACTIMAGE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.CrossReferencetoDirectlyConnectedCounterpart'
		//     property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_CROSSREFERENCETODIRECTLYCONNECTEDCOUNTERPART { set { setProp(AnyPropertyId.FUNC_CROSSREFERENCETODIRECTLYCONNECTEDCOUNTERPART, value); } }
		/// <summary>
		/// Indexed writer for 'Func.CrossReferencetoDirectlyConnectedCounterpart'. The name keeps
		/// its lowercase 'to' so that it matches the property declared above.
		/// </summary>
		[SpecialName]
		public void set_FUNC_CROSSREFERENCETODIRECTLYCONNECTEDCOUNTERPART(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_CROSSREFERENCETODIRECTLYCONNECTEDCOUNTERPART, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.MainCrossReference' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_MAINCROSSREFERENCE { set { setProp(AnyPropertyId.FUNC_MAINCROSSREFERENCE, value); } }
		/// <summary>
		/// Element write for 'Func.MainCrossReference'. It is separate from
		/// FUNC_CROSSREFERENCEMAINFUNCTION, which has a similar name.
		/// </summary>
		[SpecialName]
		public void set_FUNC_MAINCROSSREFERENCE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_MAINCROSSREFERENCE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Article.Used_SafetyRelatedValue' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_ARTICLE_USED_SAFETYRELATEDVALUE { set { setProp(AnyPropertyId.FUNC_ARTICLE_USED_SAFETYRELATEDVALUE, value); } }
		/// <summary>
		/// Indexed writer for 'Func.Article.Used_SafetyRelatedValue'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_ARTICLE_USED_SAFETYRELATEDVALUE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_ARTICLE_USED_SAFETYRELATEDVALUE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.PLC.BusSystem' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_PLC_BUSSYSTEM { set { setProp(AnyPropertyId.FUNC_PLC_BUSSYSTEM, value); } }
		/// <summary>
		/// Writes one element of 'Func.PLC.BusSystem'. Its identifier differs from
		/// FUNC_PLC_BUSSYSTEM_INDIRECT, which is declared further down.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PLC_BUSSYSTEM(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLC_BUSSYSTEM, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.PLC.DNS' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_PLC_DNS { set { setProp(AnyPropertyId.FUNC_PLC_DNS, value); } }
		/// <summary>
		/// Indexed writer for 'Func.PLC.DNS'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PLC_DNS(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLC_DNS, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.PLCIsMaster' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_PLCISMASTER { set { setProp(AnyPropertyId.FUNC_PLCISMASTER, value); } }
		/// <summary>
		/// Element write for 'Func.PLCIsMaster'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PLCISMASTER(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCISMASTER, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.PLC.Bus_Address' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_PLC_BUS_ADDRESS { set { setProp(AnyPropertyId.FUNC_PLC_BUS_ADDRESS, value); } }
		/// <summary>
		/// Indexed writer for 'Func.PLC.Bus_Address'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PLC_BUS_ADDRESS(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLC_BUS_ADDRESS, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.PLC.Subslot' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_PLC_SUBSLOT { set { setProp(AnyPropertyId.FUNC_PLC_SUBSLOT, value); } }
		/// <summary>
		/// Writes one element of 'Func.PLC.Subslot'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PLC_SUBSLOT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLC_SUBSLOT, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.CrossReferenceMainFunction' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_CROSSREFERENCEMAINFUNCTION { set { setProp(AnyPropertyId.FUNC_CROSSREFERENCEMAINFUNCTION, value); } }
		/// <summary>
		/// Indexed writer for 'Func.CrossReferenceMainFunction'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_CROSSREFERENCEMAINFUNCTION(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_CROSSREFERENCEMAINFUNCTION, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.PLC.RelatedPlcSchema' property; PLC project
		//     only.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_PLCCPU_RELATEDPLCSCHEMA { set { setProp(AnyPropertyId.FUNC_PLCCPU_RELATEDPLCSCHEMA, value); } }
		/// <summary>
		/// Element write for the related PLC schema. The identifier is
		/// FUNC_PLCCPU_RELATEDPLCSCHEMA, even though the summary names 'Func.PLC.RelatedPlcSchema'.
		/// The summary also limits this property to PLC projects.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PLCCPU_RELATEDPLCSCHEMA(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCCPU_RELATEDPLCSCHEMA, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.PLCConfigurationProject_CPU' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This is internal PropertyList and use by QUADATO must keep
		//     identical.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_PLCCONFIGURATIONPROJECT_CPU { set { setProp(AnyPropertyId.FUNC_PLCCONFIGURATIONPROJECT_CPU, value); } }
		/// <summary>
		/// Indexed writer for the internal 'Func.PLCConfigurationProject_CPU' list. The remarks say
		/// QUADATO's use of it must stay identical.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PLCCONFIGURATIONPROJECT_CPU(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCCONFIGURATIONPROJECT_CPU, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.PLCStationName_CPU' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This is internal PropertyList and use by QUADATO must keep
		//     identical.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue FUNC_PLCSTATIONNAME_CPU { set { setProp(AnyPropertyId.FUNC_PLCSTATIONNAME_CPU, value); } }
		/// <summary>
		/// Indexed writer for the internal 'Func.PLCStationName_CPU' list, which has the same usage
		/// constraint as the entry above.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PLCSTATIONNAME_CPU(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLCSTATIONNAME_CPU, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.Isextern' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_LOGDEF_ISEXTERN { set { setProp(AnyPropertyId.FUNC_LOGDEF_ISEXTERN, value); } }
		/// <summary>
		/// Writes one element of 'Func.Logdef.Isextern'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_LOGDEF_ISEXTERN(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_LOGDEF_ISEXTERN, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.Iscable' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_LOGDEF_ISCABLE { set { setProp(AnyPropertyId.FUNC_LOGDEF_ISCABLE, value); } }
		/// <summary>
		/// Indexed writer for 'Func.Logdef.Iscable'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_LOGDEF_ISCABLE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_LOGDEF_ISCABLE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.SafetyIsPossible' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_LOGDEF_SAFETYISPOSSIBLE { set { setProp(AnyPropertyId.FUNC_LOGDEF_SAFETYISPOSSIBLE, value); } }
		/// <summary>
		/// Element write for 'Func.Logdef.SafetyIsPossible'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_LOGDEF_SAFETYISPOSSIBLE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_LOGDEF_SAFETYISPOSSIBLE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.DestinationCount' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_LOGDEF_DESTINATIONCOUNT { set { setProp(AnyPropertyId.FUNC_LOGDEF_DESTINATIONCOUNT, value); } }
		/// <summary>
		/// Indexed writer for 'Func.Logdef.DestinationCount'. The count is passed as a
		/// PropertyValue, and no numeric range is enforced here.
		/// </summary>
		[SpecialName]
		public void set_FUNC_LOGDEF_DESTINATIONCOUNT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_LOGDEF_DESTINATIONCOUNT, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.BridgeCount' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_LOGDEF_BRIDGECOUNT { set { setProp(AnyPropertyId.FUNC_LOGDEF_BRIDGECOUNT, value); } }
		/// <summary>
		/// Indexed writer for 'Func.Logdef.BridgeCount'. As with DestinationCount, any range rule
		/// comes from setProp.
		/// </summary>
		[SpecialName]
		public void set_FUNC_LOGDEF_BRIDGECOUNT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_LOGDEF_BRIDGECOUNT, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.PotentialTransfer' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_LOGDEF_POTENTIALTRANSFER { set { setProp(AnyPropertyId.FUNC_LOGDEF_POTENTIALTRANSFER, value); } }
		/// <summary>
		/// Writes one element of 'Func.Logdef.PotentialTransfer'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_LOGDEF_POTENTIALTRANSFER(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_LOGDEF_POTENTIALTRANSFER, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.ConsumerSources' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_LOGDEF_CONSUMERSOURCES { set { setProp(AnyPropertyId.FUNC_LOGDEF_CONSUMERSOURCES, value); } }
		/// <summary>
		/// Element write for 'Func.Logdef.ConsumerSources'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_LOGDEF_CONSUMERSOURCES(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_LOGDEF_CONSUMERSOURCES, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.PLCTracking' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property has been deprecated.")]
		public PropertyValue FUNC_LOGDEF_PLCTRACKING { set { setProp(AnyPropertyId.FUNC_LOGDEF_PLCTRACKING, value); } }
		/// <summary>
		/// Indexed writer for the deprecated 'Func.Logdef.PLCTracking' property.
		/// </summary>
		[SpecialName]
		public void set_FUNC_LOGDEF_PLCTRACKING(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_LOGDEF_PLCTRACKING, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.Type' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_LOGDEF_TYPE { set { setProp(AnyPropertyId.FUNC_LOGDEF_TYPE, value); } }
		/// <summary>
		/// Element write for 'Func.Logdef.Type'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_LOGDEF_TYPE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_LOGDEF_TYPE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.PressureStandard' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_PRESSURESTANDARD { set { setProp(AnyPropertyId.FUNC_PRESSURESTANDARD, value); } }
		/// <summary>
		/// Indexed writer for 'Func.PressureStandard'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PRESSURESTANDARD(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PRESSURESTANDARD, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Distributor.Connected_ConnPoints' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_DISTRIBUTOR_CONNECTED_CONNPOINTS { set { setProp(AnyPropertyId.FUNC_DISTRIBUTOR_CONNECTED_CONNPOINTS, value); } }
		/// <summary>
		/// Writes one element of 'Func.Distributor.Connected_ConnPoints'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_DISTRIBUTOR_CONNECTED_CONNPOINTS(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DISTRIBUTOR_CONNECTED_CONNPOINTS, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.IsPlacedIn.Cabling' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_ISPLACEDIN_CABLING { set { setProp(AnyPropertyId.FUNC_ISPLACEDIN_CABLING, value); } }
		/// <summary>
		/// Indexed writer for 'Func.IsPlacedIn.Cabling'. It is separate from the Functional
		/// variant.
		/// </summary>
		[SpecialName]
		public void set_FUNC_ISPLACEDIN_CABLING(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_ISPLACEDIN_CABLING, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.PLC.MasterSystemID' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_PLC_MASTERSYSTEMID { set { setProp(AnyPropertyId.FUNC_PLC_MASTERSYSTEMID, value); } }
		/// <summary>
		/// Element write for 'Func.PLC.MasterSystemID'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PLC_MASTERSYSTEMID(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLC_MASTERSYSTEMID, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.DeviceTag.MainName' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_DEVICETAG_MAINNAME { set { setProp(AnyPropertyId.FUNC_DEVICETAG_MAINNAME, value); } }
		/// <summary>
		/// Indexed writer for 'Func.DeviceTag.MainName'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_DEVICETAG_MAINNAME(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DEVICETAG_MAINNAME, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.DeviceTag.NestedName' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_DEVICETAG_NESTEDNAME { set { setProp(AnyPropertyId.FUNC_DEVICETAG_NESTEDNAME, value); } }
		/// <summary>
		/// Indexed writer for 'Func.DeviceTag.NestedName'.
		/// </summary>
		[SpecialName]
		public void set_FUNC_DEVICETAG_NESTEDNAME(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_DEVICETAG_NESTEDNAME, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.PLC.BusSystem_Indirect' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_PLC_BUSSYSTEM_INDIRECT { set { setProp(AnyPropertyId.FUNC_PLC_BUSSYSTEM_INDIRECT, value); } }
		/// <summary>
		/// Element write for the indirect bus system property. It is distinct from
		/// FUNC_PLC_BUSSYSTEM.
		/// </summary>
		[SpecialName]
		public void set_FUNC_PLC_BUSSYSTEM_INDIRECT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_PLC_BUSSYSTEM_INDIRECT, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.ArticlePlacement.UseGripperFromMacro' property.
		//
		// Value:
		//     The property value.
		public PropertyValue FUNC_ARTICLEPLACEMENT_USEGRIPPERFROMMACRO { set { setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_USEGRIPPERFROMMACRO, value); } }
		/// <summary>
		/// Indexed writer for 'Func.ArticlePlacement.UseGripperFromMacro'. The gripper X and Y
		/// element writers follow below under their own identifiers.
		/// </summary>
		[SpecialName]
		public void set_FUNC_ARTICLEPLACEMENT_USEGRIPPERFROMMACRO(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_USEGRIPPERFROMMACRO, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.ArticlePlacement.GripperFromMacro_X' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_X(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_X, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.ArticlePlacement.GripperFromMacro_Y' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_Y(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_ARTICLEPLACEMENT_GRIPPERFROMMACRO_Y, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.FullName_with_ConnectionDesignations' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_FULLNAME_WITH_CONNECTIONDESIGNATIONS(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_FULLNAME_WITH_CONNECTIONDESIGNATIONS, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Cabling.Duct.Types' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_CABLING_DUCT_TYPES(int index, PropertyValue pv) { setProp(AnyPropertyId.CABLING_DUCT_TYPES, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Article_Posnr_List' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_ARTICLE_POSNR_LIST(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_ARTICLE_POSNR_LIST, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.SelectionFilter' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This is internal PropertyList and use by QUADATO must keep
		//     identical.
		[SpecialName]
		public void set_FUNC_SELECTIONFILTER(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_SELECTIONFILTER, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Terminal.Jumper.Intern' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_TERMINAL_JUMPER_INTERN(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_JUMPER_INTERN, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Terminal.Jumper.Extern' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_TERMINAL_JUMPER_EXTERN(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_JUMPER_EXTERN, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.Item.Assigned' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[SpecialName]
		public void set_FUNCTION_OPC_ITEM_ASSIGNED(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNCTION_OPC_ITEM_ASSIGNED, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.Item.Active' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[SpecialName]
		public void set_FUNCTION_OPC_ITEM_ACTIVE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNCTION_OPC_ITEM_ACTIVE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.Item.Value' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[SpecialName]
		public void set_FUNCTION_OPC_ITEM_VALUE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNCTION_OPC_ITEM_VALUE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.Nodename' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[SpecialName]
		public void set_FUNCTION_OPC_NODENAME(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNCTION_OPC_NODENAME, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.RelatedSchema' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[SpecialName]
		public void set_FUNCTION_OPC_RELATEDSCHEMA(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNCTION_OPC_RELATEDSCHEMA, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.RelatedSchema_Indirect' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[SpecialName]
		public void set_FUNCTION_OPC_RELATEDSCHEMA_INDIRECT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNCTION_OPC_RELATEDSCHEMA_INDIRECT, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Article.HarnessProd_Guid' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_ARTICLE_HARNESSPROD_GUID(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_ARTICLE_HARNESSPROD_GUID, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Module.ID' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_MODULE_ID(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_MODULE_ID, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.Item.Direction' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[SpecialName]
		public void set_FUNCTION_OPC_ITEM_DIRECTION(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNCTION_OPC_ITEM_DIRECTION, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Function.OPC.Item.Value_Indirect' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This property is deprecated.
		[SpecialName]
		public void set_FUNCTION_OPC_ITEM_VALUE_INDIRECT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNCTION_OPC_ITEM_VALUE_INDIRECT, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Terminal.LabelType' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_TERMINAL_LABELTYPE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINAL_LABELTYPE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Safety.Project' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_SAFETY_PROJECT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_SAFETY_PROJECT, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.TerminalDevicePosition' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_TERMINALDEVICEPOSITION(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_TERMINALDEVICEPOSITION, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Aml.Guid_Transient' property.
		//
		// Value:
		//     The property value.
		//
		// Remarks:
		//     Use not recommended. This is internal PropertyList and use by QUADATO must keep
		//     identical.
		[SpecialName]
		public void set_FUNC_AML_GUID_TRANSIENT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_AML_GUID_TRANSIENT, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.Control_ConPoint' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_LOGDEF_CONTROL_CONPOINT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_LOGDEF_CONTROL_CONPOINT, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.PotentialType' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_LOGDEF_POTENTIAL_TYPE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_LOGDEF_POTENTIAL_TYPE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.SignalType' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_LOGDEF_SIGNAL_TYPE(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_LOGDEF_SIGNAL_TYPE, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.AllowSameDesignation' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_LOGDEF_ALLOW_SAME_DESIGNATION(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_LOGDEF_ALLOW_SAME_DESIGNATION, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.Logdef.Symbol_ConPoint' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_LOGDEF_SYMBOL_CONPOINT(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_LOGDEF_SYMBOL_CONPOINT, index, pv); }
		//
		// Summary:
		//     Gets or sets the value of the 'Func.ConnectionDimensions' property.
		//
		// Value:
		//     The property value.
		[SpecialName]
		public void set_FUNC_CONNECTIONDIMENSIONS(int index, PropertyValue pv) { setProp(AnyPropertyId.FUNC_CONNECTIONDIMENSIONS, index, pv); }
	}
}
