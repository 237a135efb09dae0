/*
 * Models a pin with no graphics of its own that hangs under a connector (through a super pin), a
 * connection pin or a special component, and takes most of its data from that parent part. Every
 * relation is resolved on demand by asking the organizer for master or slaved occurrences; no
 * parent reference is stored. The pin's library data (PinInfo) is found by looking up the stored
 * _pinInfoID in the pin list of the parent's library entity. Requirement flags, plating and
 * lengths come from a local override first, then from the pin info when Customized is on, and
 * otherwise from the parent part. After a full load, SetUpPinIdentifier fills the designation
 * fields from PinInfo, but only those still null.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	/// <summary>
	/// Each field is persisted under the short key in its SerializedAttribute. The class is exposed
	/// to the API under one name for Designer documents and another for Manufacturing documents,
	/// and the listed property names are given to the API generator to ignore.
	/// </summary>
	[System.Serializable]
	[CodeGenAttributes.ApiClassAttribute(DocumentSelection=CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Designer, ApiName="OccWsVirtualPin")]
	[CodeGenAttributes.ApiClassAttribute(DocumentSelection=CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Manufacturing, ApiName="OccWdVirtualPin")]
	[ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames=new string[]{
		"Supplier", 
		"Manufacturer", 
		"InBom", 
		"P8Exportable", 
		"Color"})]
	[QUADATO.Harness.Common.Persistence.SerializedClassAttribute("o3_aha")]
	public class OccVirtualPin:BaseNonGraphOcc, IOccPin, IDesignerOccurrence, IOccurrence, QUADATO.Harness.Core.Relations.IRelationTarget, System.ICloneable, QUADATO.Harness.Core.Interfaces.ISelectableHl<BaseOccurrence>, QUADATO.Harness.Core.Interfaces.ISelectable<BaseOccurrence>, QUADATO.Harness.Core.Interfaces.ITreeEntityDescriptor<BaseOccurrence>, QUADATO.Harness.Common.Interfaces.ITreeEntity<BaseOccurrence>, QUADATO.Harness.Common.Interfaces.IIDentifiable, QUADATO.Harness.Core.Interfaces.IParentOf<BaseOccurrence>, QUADATO.Harness.Core.Interfaces.IChildOf<BaseOccurrence>, QUADATO.Harness.Common.Interfaces.INameable, QUADATO.Harness.Core.Interfaces.IManagedByObjectLoader, IOccRapidPrototypeable, QUADATO.Harness.PlatformCore.Interfaces.IPlatformIdentifiable, QUADATO.Harness.PlatformCore.Interfaces.IIndentifiableByHarnessProDGuid, IOccPinDesignation, QUADATO.Harness.Core.Interfaces.IPinDesignation, IHarnessSeparator, IUVPDOccPin, IUVPOccurrence, IUVPLibProperties
	{
		// The only link to the library pin data. The PinInfo getter uses it as a key into the
		// parent's current pin list, so no PinInfo object is kept on this occurrence.
		[SerializedAttribute("pinnfoid")]
		private string _pinInfoID;
		
		// A cache filled lazily by the Color getter. The default FlexColor value counts as "not
		// set yet".
		[SerializedAttribute("vpclr")]
		protected FlexColor _color;
		
		// Read only while _customized is true; otherwise WireTerminalRequired asks the connector
		// or special component.
		[SerializedAttribute("termr")]
		protected bool _wireTerminalRequired;
		
		// Read only while _customized is true, like the other requirement flags.
		[SerializedAttribute("termonpin")]
		protected bool _terminalOnPinRequired;
		
		// Read only while _customized is true; otherwise SealRequired defers to the parent part.
		[SerializedAttribute("sealr")]
		protected bool _sealRequired;
		
		// Read only while _customized is true; otherwise PlugRequired defers to the parent part.
		[SerializedAttribute("plugr")]
		protected bool _plugRequired;
		
		// Switches the requirement flags and the plating, cavity, strip and add-on sources from
		// the parent part to pin-level values.
		[SerializedAttribute("cust")]
		protected bool _customized;
		
		[SerializedAttribute("addOn")]
		protected ValueHolder _addOnLength;
		
		// The four custom fields below use null to mean "no override". When one is non-null it
		// wins over pin info and parent in both the editable getter and the matching Get method.
		[SerializedAttribute("ppl")]
		protected string _customPreferedPlating;
		
		[SerializedAttribute("sl")]
		protected ValueHolder _customStripLength;
		
		[SerializedAttribute("cs")]
		protected ValueHolder _customCavitySize;
		
		[SerializedAttribute("ao")]
		protected ValueHolder _customAddOnLength;
		
		// The designation strings use null to mean "not yet filled". SetUpPinIdentifier copies
		// PinInfo values only into null fields, so a value the user cleared to empty survives a
		// reload.
		[SerializedAttribute("lvl")]
		protected string _level;
		
		[SerializedAttribute("pdt")]
		protected string _plugDT;
		
		[SerializedAttribute("contactcoilindex")]
		protected string _contactCoilIndex;
		
		// Null means "not yet filled", as with the strings above. The public getter substitutes a
		// fresh empty list without storing it.
		[SerializedAttribute("cpds")]
		protected StringList _connectionPointDesignations;
		
		[SerializedAttribute("pDsgn")]
		protected string _pinDesignation;
		
		// Starts as true. The organizer constructor may replace it with the designer setting.
		[SerializedAttribute("multit")]
		protected bool _multiWireTerminal = true;
		// Sets the same fixed state as the organizer constructor. _multiWireTerminal keeps its
		// field default because there are no settings to read.
		public OccVirtualPin():
			base()
		{
			Init();
		}
		
		public OccVirtualPin(FlexBaseOrganizer organizer):
			base(organizer)
		{
			{
				Init();
				// Only a FlexDesigner organizer that has Settings supplies the multi-wire default;
				// any other organizer leaves it true.
				FlexDesigner flexDesigner = (organizer as FlexDesigner);
				if (flexDesigner != null)
				{
					if (!(flexDesigner.Settings is null))
					{
						this._multiWireTerminal = flexDesigner.Settings.MultiWireTeminator;
					}
				}
			}
		}
		
		private void Init()
		{
			// The pin is listed in the tree and is not independent of its holder.
			this._treeNodeVisible = true;
			this._independent = false;
			// These actions are combined as flags, so each one is disabled separately for this
			// pin.
			this._disabledActions = OccurrenceActionType.Translate | OccurrenceActionType.Rotate | OccurrenceActionType.Scale | OccurrenceActionType.Visibility;
			this._type = OCC_TYPE.wPIN;
		}
		
		// Adds at most one wire terminal to the base list. The pin's own library data is checked
		// first and the parent part's library entity second, and only the first terminal of the
		// chosen list is taken. With no pin info the base list is returned without looking at the
		// parent.
		public override	List<GUIDVer> GetLibraryLinkedPartsGUIDVer()
		{
			List<GUIDVer> guidVers = base.GetLibraryLinkedPartsGUIDVer();
			PinInfo pinInfo = PinInfo;
			if (pinInfo is null)
			{
				return guidVers;
			}
			// Customized and TerminalOnPin here belong to the library PinInfo, not to this
			// occurrence's _customized field. Example: the pin info is customized with
			// terminal-on-pin and terminals [A, B], so A is appended and the method returns.
			if (((pinInfo.Customized && pinInfo.TerminalOnPin) && !(pinInfo.WireTerminals is null)) && (pinInfo.WireTerminals.Count > 0))
			{
				guidVers.Add(pinInfo.WireTerminals.First<GUIDVerClass>());
				return guidVers;
			}
			// The parent's library entity must be a PinBaseEnt that requires a terminal on the pin
			// and has at least one wire terminal. GetLibEntity is called again for each test.
			if (((PinParentPart != null && (PinParentPart.GetLibEntity() is PinBaseEnt)) && (PinParentPart.GetLibEntity() as PinBaseEnt).TerminalOnPinRequired) && (!((PinParentPart.GetLibEntity() as PinBaseEnt).WireTerminals is null) && ((PinParentPart.GetLibEntity() as PinBaseEnt).WireTerminals.Count > 0)))
			{
				guidVers.Add((PinParentPart.GetLibEntity() as PinBaseEnt).WireTerminals.First<GUIDVerClass>());
				return guidVers;
			}
			return guidVers;
		}
		
		public override bool CanDelete
		{
			get
			{
				// Takes the first holder that is not an OccConnectionPin: a super pin or a special
				// component, in GetPinHolderList order. Deleting is allowed when there is no such
				// holder, or when that holder is in rapid-prototype mode. Example: a pin under a
				// connector's super pin outside rapid prototype cannot be deleted on its own.
				return (GetPinHolderList().Where((IOccPin ipin) => !Utils.ObjectIs<OccConnectionPin>(ipin)).FirstOrDefault<IOccPin>() as BaseOccurrence) == null || (GetPinHolderList().Where((IOccPin ipin) => !Utils.ObjectIs<OccConnectionPin>(ipin)).FirstOrDefault<IOccPin>() as BaseOccurrence).RapidPrototype;
			}
		}
		
		public override bool ShowProperty(string name)
		{
			// The base class can veto any property before the pin-specific rules run.
			if(!base.ShowProperty(name))
			{
				return false;
			}
			// The editable length and plating properties show only in rapid-prototype mode. Their
			// ReadOnly twins below show in the other case, so exactly one of each pair is visible.
			if (((((((name == "PreferedPlating") || (name == "StripLength")) || (name == "AddOnLength")) || (name == "CavitySize")))))
			{
				return this.RapidPrototype;
			}
			if (((((((name == "PreferedPlatingReadOnly") || (name == "StripLengthReadOnly")) || (name == "AddOnLengthReadOnly")) || (name == "CavitySizeReadOnly")))))
			{
				return !this.RapidPrototype;
			}
			if ((((((((((name == "PG_SupplierID") || (name == "PG_ManufacturerID")) || (name == "ElOptions")) || (name == "ERPNumber")) || (name == "InBom")) || (name == "PG_Harness")) || (name == "Name")))))
			{
				return false;
			}
			// IsInput is meaningful only when the parent part is a special component.
			if ((name == "IsInput") && !(this.PinParentPart is OccSpecialComponentBase))
			{
				return false;
			}
			// Visibility follows the pin's rapid-prototype state, which comes from the parent part
			// when there is one.
			if (name == "LibraryName")
			{
				return !this.RapidPrototype;
			}
			if (name == "LibraryVariant")
			{
				return false;
			}
			// For Level, PlugDT, ContactCoilIndex, PinDesignation and TerminalDesignation: when
			// there is no usable pin info or its type is undefined, the connector's
			// connectable-object type decides; otherwise the pin info decides. Example: no pin
			// info on a female connector shows Level and TerminalDesignation and hides PlugDT.
			if (name == "Level")
			{
				if (this.PinInfo is null || (this.PinInfo.PinType == PinType.Undefined))
				{
					return ((this.Connector != null && (this.Connector.ConnectableObjectType == ConnectableObjectType.Female)));
				}
				return this.PinInfo.IsPropertySupportedWithPinType(PinProperty.Level);
			}
			if (name == "PlugDT")
			{
				if (this.PinInfo is null || (this.PinInfo.PinType == PinType.Undefined))
				{
					return ((this.Connector != null && (this.Connector.ConnectableObjectType == ConnectableObjectType.Male)));
				}
				return this.PinInfo.IsPropertySupportedWithPinType(PinProperty.PlugDesignation);
			}
			if (name == "ContactCoilIndex")
			{
				if (this.PinInfo is null || (this.PinInfo.PinType == PinType.Undefined))
				{
					return ((this.Connector != null && (this.Connector.ConnectableObjectType == ConnectableObjectType.RelayContactor)));
				}
				return this.PinInfo.IsPropertySupportedWithPinType(PinProperty.ContactCoilIndex);
			}
			// PinDesignation and TerminalDesignation edit the same field. In both branches their
			// conditions exclude each other, so at most one of them is shown.
			if (name == "PinDesignation")
			{
				if (this.PinInfo is null || (this.PinInfo.PinType == PinType.Undefined))
				{
					return ((this.Connector != null && (this.Connector.ConnectableObjectType == ConnectableObjectType.NotSet)));
				}
				return (this.PinInfo.PinType == PinType.ConnectorPin);
			}
			if (name == "TerminalDesignation")
			{
				if (this.PinInfo is null || (this.PinInfo.PinType == PinType.Undefined))
				{
					return ((this.Connector != null && (this.Connector.ConnectableObjectType == ConnectableObjectType.Female)));
				}
				return (this.PinInfo.PinType == PinType.TerminalPin);
			}
			// Any name not handled above is shown. FunctionDefinitionName appears only when a
			// definition name resolves.
			if (!(name == "FunctionDefinitionName"))
			{
				return true;
			}
			return this.FunctionDefinitionName.IsNotNullOrEmpty<char>();
		}
		
		// The mode is owned by the parent part. Without a parent the getter falls back to the base
		// value and the setter has no effect.
		public override bool RapidPrototype
		{
			get
			{
				BaseOccurrence pinParentPart = this.PinParentPart;
				if (pinParentPart != null)
				{
					return pinParentPart.RapidPrototype;
				}
				return base.RapidPrototype;
			}
			set
			{
				BaseOccurrence pinParentPart = this.PinParentPart;
				if (pinParentPart != null)
				{
					pinParentPart.RapidPrototype = value;
				}
			}
		}
		
		public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
		{
			// Every out value is reset first, so the default reply is an empty menu, no action and
			// no further propagation.
			outData = null;
			outAction = RelationAction.Nothing;
			outContinue = false;
			outForcedInvoker = null;
			List<DynamicCommandItem> menuItems = new List<DynamicCommandItem>();
			// The delete of one of this pin's own holders deletes it too and lets the signal carry
			// on; any other signal yields an empty menu and stops propagation.
			if ((action == RelationAction.Deleted) && (prevInvoker is IOccPin) && GetPinHolderList().Contains((IOccPin) prevInvoker))
			{
				// Example: deleting the super pin that holds this pin reaches here with that super
				// pin as prevInvoker, and a delete command for this pin is queued.
				menuItems.Add(new DynamicCommandItem(this, DynamicCommands.CmdDeleteOcc, null));
				outAction = RelationAction.Deleted;
				outContinue = true;
			}
			return menuItems;
		}
		
		// This and the next two representatives all delegate to PinHolder, so a connection pin
		// takes precedence over a super pin, which takes precedence over a special component. The
		// result is null when there is no holder or the holder is not a BaseOccurrence.
		public override BaseOccurrence GetComplexEntityRepresentative()
		{
			BaseOccurrence baseOccurrence = this.PinHolder as BaseOccurrence;
			if (baseOccurrence == null)
			{
				return null;
			}
			return baseOccurrence.GetComplexEntityRepresentative();
		}
		
		// Same delegation as GetComplexEntityRepresentative, to the holder's cable-unit
		// representative.
		public override BaseOccurrence GetCableUnitRepresentative()
		{
			BaseOccurrence bo = this.PinHolder as BaseOccurrence;
			if (bo == null)
			{
				return null;
			}
			return bo.GetCableUnitRepresentative();
		}
		
		// Same delegation, to the holder's assembly representative.
		public override BaseOccurrence GetAssemblyRepresentative()
		{
			BaseOccurrence bo = this.PinHolder as BaseOccurrence;
			if (bo == null)
			{
				return null;
			}
			return bo.GetAssemblyRepresentative();
		}
		
		public override void AfterFullLoaded(bool graphicsLoaded)
		{
			base.AfterFullLoaded(graphicsLoaded);
			// Runs after the base load step. It lets the upgrade path rewrite old designation
			// fields, or else fills any still-null ones from the current pin info.
			this.SetUpPinIdentifier(this.PinInfo);
		}
		
		public override SortedOccurrences GetStructure()
		{
			// The linked structure is attached to the pin's own sorted entry.
			return new SortedOccsPin
			{
				Occurrence = this, 
				Linked = this.GetLinkedStructure()
			};
		}
		
		protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
		{
			// Yields exactly one item, the MetaPin cast to BaseOccurrence. That item is null when
			// the meta pin is missing or is not a BaseOccurrence.
			yield return (this.MetaPin as BaseOccurrence);
			yield break;
		}
		
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName="RefDes", DocumentationFile="../../Documentation/docsOccProperties.xml", DocumentationPath="docs/members[@name=\'Properties\']/RefDesRO/*", PropertyType="TextProperty", IsReadOnly=true, DataRequest=CodeGenAttributes.ApiDataReaderRequest.Length)]
		[EditableAttribute(Name="pgnREFDES", Description="pgdREFDES", Category="pgcGeneral")]
		[ForceRefreshAttribute]
		public string ParentRefDes
		{
			get
			{
				// The connector's name is preferred over the special component's; the result is
				// empty when the pin has neither.
				string resu = string.Empty;
				if (this.Connector != null)
				{
					resu = this.Connector.Name;
				}
				else if (this.SpecialComponent != null)
				{
					resu = this.SpecialComponent.Name;
				}
				return resu;
			}
		}
		
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName="PinInput", DocumentationFile="../../Documentation/docsOccProperties.xml", DocumentationPath="docs/members[@name=\'Properties\']/PinInput/*", PropertyType="BooleanProperty", IsReadOnly=true, DataRequest=CodeGenAttributes.ApiDataReaderRequest.Length)]
		[EditableAttribute(Name="pgnIsInput", Description="pgdIsInput", Category="pgcAdvanced", UnitClass=UNIT_CLASS.STRING)]
		public bool IsInput
		{
			get
			{
				// False when no pin info resolves.
				return !(this.PinInfo is null) && this.PinInfo.IsInput;
			}
		}
		
		[EditableAttribute(Name="pgnLibraryName", Description="pgdLibraryName", Category="pgcGeneral", ReadOnly=true)]
		public override string LibraryName
		{
			get
			{
				// Empty when no pin info resolves; otherwise the name is built from the pin info
				// using this pin's type.
				if (this.PinInfo is null)
				{
					return string.Empty;
				}
				return this.PinInfo.GetFullPinName(this.GetPinType(), true);
			}
		}
		
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName="Color", DocumentationFile="../../Documentation/docsOccProperties.xml", DocumentationPath="docs/members[@name=\'Properties\']/Color/*", PropertyType="ColorProperty", DataRequest=CodeGenAttributes.ApiDataReaderRequest.Length)]
		[EditableAttribute(Name="pgnColor", Description="pgdColor", Category="pgcGeneral")]
		public virtual FlexColor Color
		{
			get
			{
				// Lazy fill: the first read copies the pin info colour into the field without
				// marking the document dirty, or stores FlexColor(0) when there is no pin info.
				// Once cached, later changes to the pin info colour are not picked up. Assigning
				// the default value makes the next read fill the field again.
				if (this._color == default(FlexColor))
				{
					if (!(this.PinInfo is null))
					{
						this._color = this.PinInfo.Color;
					}
					else
					{
						this._color = new FlexColor(0);
					}
				}
				return this._color;
			}
			set
			{
				this._color = value;
				this.SetDocumentDirty();
			}
		}
		
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName="PreferredCoating", DocumentationFile="../../Documentation/docsOccProperties.xml", DocumentationPath="docs/members[@name=\'Properties\']/PreferredCoating/*", Style=CodeGenAttributes.PropertyStyle.ReadOnly, PropertyType="TextProperty", IsReadOnly=true, IsRpEnabled=CodeGenAttributes.GenerateRpProperty.Generate, IsRpReadOnly=false, DataRequest=CodeGenAttributes.ApiDataReaderRequest.Length)]
		[EditableAttribute(Name="pgnPreferedPlating", Description="pgdPlating", Category="pgcGeneral", UnitClass=UNIT_CLASS.STRING)]
		public string PreferedPlating
		{
			get
			{
				return this.GetPreferedPlating();
			}
			set
			{
				// Storing null removes the override, and GetPreferedPlating falls back to pin info
				// or parent again.
				this._customPreferedPlating = value;
				this.SetDocumentDirty();
				this.ResetTreeViewName();
			}
		}
		
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName="FixedExtraLength", DocumentationFile="../../Documentation/docsOccProperties.xml", DocumentationPath="docs/members[@name=\'Properties\']/FixedExtraLength/*", Style=CodeGenAttributes.PropertyStyle.ReadOnly, PropertyType="LengthProperty", IsReadOnly=true, IsRpEnabled=CodeGenAttributes.GenerateRpProperty.Generate, IsRpReadOnly=false, DataRequest=CodeGenAttributes.ApiDataReaderRequest.Length)]
		[EditableAttribute(Name="pgnAddOnLength", Description="pgdAddOnLength", Category="pgcGeneral", UnitClass=UNIT_CLASS.LENGTH)]
		public virtual ValueHolder AddOnLength
		{
			get
			{
				// The custom value is returned as is. Setting it back to null restores the derived
				// value from GetAddOnLength.
				if (this._customAddOnLength != null)
				{
					return this._customAddOnLength;
				}
				return this.GetAddOnLength().ValueHolder;
			}
			set
			{
				this._customAddOnLength = value;
				this.SetDocumentDirty();
				this.ResetTreeViewName();
			}
		}
		
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName="CavitySize", DocumentationFile="../../Documentation/docsOccProperties.xml", DocumentationPath="docs/members[@name=\'Properties\']/CavitySize/*", Style=CodeGenAttributes.PropertyStyle.ReadOnly, PropertyType="LengthProperty", IsReadOnly=true, IsRpEnabled=CodeGenAttributes.GenerateRpProperty.Generate, IsRpReadOnly=false, DataRequest=CodeGenAttributes.ApiDataReaderRequest.Length)]
		[EditableAttribute(Name="pgnCavitySize", Description="pgdCavitySize", Category="pgcGeneral", UnitClass=UNIT_CLASS.LENGTH)]
		public ValueHolder CavitySize
		{
			get
			{
				// Same override-then-derived rule as AddOnLength, using GetCavitySize.
				if (this._customCavitySize != null)
				{
					return this._customCavitySize;
				}
				return this.GetCavitySize().ValueHolder;
			}
			set
			{
				this._customCavitySize = value;
				this.SetDocumentDirty();
				this.ResetTreeViewName();
			}
		}
		
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName="StrippingLength", DocumentationFile="../../Documentation/docsOccProperties.xml", DocumentationPath="docs/members[@name=\'Properties\']/StrippingLengthRO/*", Style=CodeGenAttributes.PropertyStyle.ReadOnly, PropertyType="LengthProperty", IsReadOnly=true, IsRpEnabled=CodeGenAttributes.GenerateRpProperty.Generate, IsRpReadOnly=false, DataRequest=CodeGenAttributes.ApiDataReaderRequest.Length)]
		[EditableAttribute(Name="pgnStripLength", Description="pgdStripLength", Category="pgcGeneral", UnitClass=UNIT_CLASS.LENGTH)]
		public ValueHolder StripLength
		{
			get
			{
				// Same override-then-derived rule, using GetPinStripLength.
				if (this._customStripLength != null)
				{
					return this._customStripLength;
				}
				return this.GetPinStripLength().ValueHolder;
			}
			set
			{
				this._customStripLength = value;
				this.SetDocumentDirty();
				this.ResetTreeViewName();
			}
		}
		
		[EditableAttribute(Name="pgnPreferedPlating", Description="pgdPlating", Category="pgcGeneral", UnitClass=UNIT_CLASS.STRING)]
		public string PreferedPlatingReadOnly
		{
			get
			{
				// The read-only twins go through the same Get methods, which check the custom
				// fields first, so a stored override still shows here.
				return this.GetPreferedPlating();
			}
		}
		
		[EditableAttribute(Name="pgnAddOnLength", Description="pgdAddOnLength", Category="pgcGeneral", UnitClass=UNIT_CLASS.LENGTH, ReadOnly=true)]
		public virtual ValueHolder AddOnLengthReadOnly
		{
			get
			{
				return this.GetAddOnLength().ValueHolder;
			}
		}
		
		[EditableAttribute(Name="pgnCavitySize", Description="pgdCavitySize", Category="pgcGeneral", UnitClass=UNIT_CLASS.LENGTH, ReadOnly=true)]
		public ValueHolder CavitySizeReadOnly
		{
			get
			{
				return this.GetCavitySize().ValueHolder;
			}
		}
		
		[EditableAttribute(Name="pgnStripLength", Description="pgdStripLength", Category="pgcGeneral", UnitClass=UNIT_CLASS.LENGTH, ReadOnly=true)]
		public ValueHolder StripLengthReadOnly
		{
			get
			{
				return this.GetPinStripLength().ValueHolder;
			}
		}
		
		[EditableAttribute(Editor="QUADATO.Harness.Designer.Controls.PropEditors.ctrlPinOptions, QUADATO.Harness.Designer", Name="pgnRequirements", Description="pgdRequirements", Category="pgcAdvanced")]
		[ForceRefreshAttribute]
		public PinOptions Options
		{
			get
			{
				// Builds a snapshot from the effective getters. When Customized is off, the flags
				// shown are the parent's, not the stored local ones.
				return new PinOptions(this.Customized, this.SealRequired, this.WireTerminalRequired, this.TerminalOnPinRequired, this.PlugRequired);
			}
			set
			{
				// A field marked isIndefinable is left unchanged, so only defined flags are
				// written. Customized is applied first. The other setters write only the local
				// fields, which take effect only while Customized is true.
				if (value.Customized != Tristate.isIndefinable)
				{
					this.Customized = value.IsCustomized();
				}
				if (value.SealRequired != Tristate.isIndefinable)
				{
					this.SealRequired = value.IsSealRequired();
				}
				if (value.WireTerminalRequired != Tristate.isIndefinable)
				{
					this.WireTerminalRequired = value.IsWireTerminalRequired();
				}
				if (value.TerminalOnPinRequired != Tristate.isIndefinable)
				{
					this.TerminalOnPinRequired = value.IsTerminalOnPinRequired();
				}
				if (value.PlugRequired != Tristate.isIndefinable)
				{
					this.PlugRequired = value.IsPlugRequired();
				}
			}
		}
		
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName="MultipleWireTerminal", DocumentationFile="../../Documentation/docsOccProperties.xml", DocumentationPath="docs/members[@name=\'Properties\']/MultipleWireTerminal/*", PropertyType="BooleanProperty", DataRequest=CodeGenAttributes.ApiDataReaderRequest.Length)]
		[EditableAttribute(Name="pgnMultipleWireTerminal", Description="pgdMultipleWireTerminal", Category="pgcAdvanced")]
		public virtual bool MultiWireTerminal
		{
			get
			{
				return this._multiWireTerminal;
			}
			set
			{
				// No value derivation: the stored flag is returned as is and a change also
				// refreshes the tree name.
				this._multiWireTerminal = value;
				this.SetDocumentDirty();
				this.ResetTreeViewName();
			}
		}
		
		[EditableAttribute(Name="PinType", Category="DEBUG", Description="Pininfo pintype", ReadOnly=true, LRSable=false)]
		public string DBG_PinType
		{
			get
			{
				// Returns null rather than an empty string when no pin info resolves.
				PinInfo pinInfo = this.PinInfo;
				if (pinInfo is null)
				{
					return null;
				}
				return pinInfo.PinType.ToString();
			}
		}
		
		public BaseOccurrence PinParentPart
		{
			get
			{
				// The connector is preferred over the special component; the result is null when
				// neither resolves.
				if (this.Connector != null)
				{
					return this.Connector;
				}
				return this.SpecialComponent;
			}
		}
		
		public override List<string> ElOptionsIDs
		{
			get
			{
				// Read from the parent part; with no parent a new empty list is returned. The
				// setter writes the base storage, which this getter does not read.
				BaseOccurrence pinParentPart = this.PinParentPart;
				if (pinParentPart != null)
				{
					return pinParentPart.ElOptionsIDs;
				}
				return new List<string>();
			}
			set
			{
				base.ElOptionsIDs = value;
			}
		}
		
		public override string Name
		{
			get
			{
				// Recomputed on every read; assignments are discarded.
				return this.ComposeFullPinName();
			}
			set
			{
			}
		}
		
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName="FullPinName", DocumentationFile="../../Documentation/docsOccProperties.xml", DocumentationPath="docs/members[@name=\'Properties\']/FullPinName/*", PropertyType="TextProperty", IsReadOnly=true, DataRequest=CodeGenAttributes.ApiDataReaderRequest.Length)]
		[EditableAttribute(Name="pgnFullPinName", Description="pgdFullPinName", Category="pgcGeneral", ReadOnly=true)]
		public virtual string FullPinName
		{
			get
			{
				return this.ComposeFullPinName();
			}
		}
		
		[EditableAttribute(Name="pgnLevel", Description="pgdLevel", Category="pgcGeneral")]
		[ForceRefreshAttribute]
		public string Level
		{
			get
			{
				// Null is kept in the field as the "not yet filled" marker for SetUpPinIdentifier,
				// and is mapped to empty only on read. Each designation setter calls AfterRename
				// after storing.
				return this._level ?? string.Empty;
			}
			set
			{
				this._level = value;
				this.AfterRename();
			}
		}
		
		[EditableAttribute(Name="pgnPlugDT", Description="pgdPlugDT", Category="pgcGeneral")]
		[ForceRefreshAttribute]
		public string PlugDT
		{
			get
			{
				return this._plugDT ?? string.Empty;
			}
			set
			{
				this._plugDT = value;
				this.AfterRename();
			}
		}
		
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName="ContactCoilIndex", DocumentationFile="../../Documentation/docsOccProperties.xml", DocumentationPath="docs/members[@name=\'Properties\']/ContactCoilIndex/*", ApiClassNames=new string[]{
			"OccWsVirtualPin", 
			"OccWdVirtualPin"}, Style=CodeGenAttributes.PropertyStyle.ReadOnly, PropertyType="TextProperty", DataRequest=CodeGenAttributes.ApiDataReaderRequest.Length)]
		[EditableAttribute(Name="pgnContactCoilIndex", Description="pgdContactCoilIndex", Category="pgcGeneral")]
		[ForceRefreshAttribute]
		public string ContactCoilIndex
		{
			get
			{
				return this._contactCoilIndex ?? string.Empty;
			}
			set
			{
				this._contactCoilIndex = value;
				this.AfterRename();
			}
		}
		
		[EditableAttribute(Name="pgnPD", Description="pgdPD", Category="pgcGeneral")]
		[ForceRefreshAttribute]
		public string PinDesignation
		{
			get
			{
				return this._pinDesignation ?? string.Empty;
			}
			set
			{
				this._pinDesignation = value;
				this.AfterRename();
			}
		}
		
		[EditableAttribute(Name="pgnTerminalDesignation", Description="pgdTerminalDesignation", Category="pgcGeneral")]
		[ForceRefreshAttribute]
		public string TerminalDesignation
		{
			get
			{
				// An alias for PinDesignation, so both properties read and write the same field.
				return this.PinDesignation;
			}
			set
			{
				this.PinDesignation = value;
			}
		}
		
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName="ConnectionPointDesignations", DocumentationFile="../../Documentation/docsOccProperties.xml", DocumentationPath="docs/members[@name=\'Properties\']/ConnectionPointDesignations/*", PropertyType="TextProperty", DataRequest=CodeGenAttributes.ApiDataReaderRequest.Length)]
		[EditableAttribute(Name="pgnCPD", Description="pgdCPD", Category="pgcGeneral")]
		[ForceRefreshAttribute]
		public string ConnectionPointDesignationsString
		{
			get
			{
				// The string form is converted by PinInfo helpers. The setter goes through
				// ConnectionPointDesignations, so AfterRename runs as well.
				return PinInfo.GetConnectionPointDesignationstring(this.ConnectionPointDesignations, null);
			}
			set
			{
				this.ConnectionPointDesignations = new StringList(PinInfo.GetCPDarray(value, null));
			}
		}
		
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName="FunctionDefinition", DocumentationFile="../../Documentation/docsOccProperties.xml", DocumentationPath="docs/members[@name=\'Properties\']/FunctionDefinition/*", PropertyType="TextProperty", IsReadOnly=true, DataRequest=CodeGenAttributes.ApiDataReaderRequest.Length)]
		[EditableAttribute(Name="pgnFunctionDefinition", Description="pgdFunctionDefinition", Category="pgcGeneral", ReadOnly=true)]
		public string FunctionDefinitionName
		{
			get
			{
				// Empty when the factory yields no definition or the definition has no name.
				return FunctionDefinitionFactory.GetFunctionDefinition(this.PinInfo, true)?.Name ?? string.Empty;
			}
		}
		
		// Priority order: custom override, then the pin info plating when customized (empty
		// without pin info), then the connector, then the special component, then empty. Example:
		// a non-customized pin under a connector returns the connector's plating string.
		public string GetPreferedPlating()
		{
			if (this._customPreferedPlating != null)
			{
				return this._customPreferedPlating;
			}
			if (this._customized)
			{
				return this.PinInfo?.Plating ?? string.Empty;
			}
			if (this.Connector != null)
			{
				return this.Connector.GetPreferedPlating().ValueHolder.StrVal;
			}
			if (this.SpecialComponent != null)
			{
				return this.SpecialComponent.GetPreferedPlating().ValueHolder.StrVal;
			}
			return string.Empty;
		}
		
		public OccConnector Connector
		{
			get
			{
				// The connector is reached through the super pin's master rather than from this
				// pin directly. The result is null without an organizer or without a super pin.
				if (this._organizer == null)
				{
					return null;
				}
				if (this.SuperPin != null)
				{
					return (this._organizer.GetMasterOccsFirst(this.SuperPin, typeof(OccConnector))) as OccConnector;
				}
				return null;
			}
		}
		
		public OccSpecialComponentBase SpecialComponent
		{
			get
			{
				if (this._organizer == null)
				{
					return null;
				}
				// The first master of this pin that is an OccSpecialComponentBase, or null without
				// an organizer.
				return (this._organizer.GetMasterOccsFirstIs<OccSpecialComponentBase>(this)) as OccSpecialComponentBase;
			}
		}
		
		public OccSuperPin SuperPin
		{
			get
			{
				// Master OccSuperPins are filtered so a connection pin is not taken as the super
				// pin; ConnectionPin resolves that one separately.
				return (this._organizer.GetMasterOccs(this).OfType<OccSuperPin>().Where((OccSuperPin sp) => !Utils.IsTypeof<OccConnectionPin>(sp))).FirstOrDefault<OccSuperPin>();
			}
		}
		
		public OccConnectionPin ConnectionPin
		{
			get
			{
				return (this._organizer.GetMasterOccsFirstIs<OccConnectionPin>(this)) as OccConnectionPin;
			}
		}
		
		public IOccPin PinHolder
		{
			get
			{
				// Priority: connection pin, then super pin, then special component. MetaPin uses a
				// different order.
				if (this.ConnectionPin != null)
				{
					return this.ConnectionPin;
				}
				if (this.SuperPin != null)
				{
					return this.SuperPin;
				}
				return this.SpecialComponent;
			}
		}
		
		// Collects every holder present, in the same order as PinHolder; the list is empty when
		// the pin has none. CanDelete and SendSignal rely on this order and content.
		public List<IOccPin> GetPinHolderList()
		{
			List<IOccPin> holderList = new List<IOccPin>();
			if (this.ConnectionPin != null)
			{
				holderList.Add(this.ConnectionPin);
			}
			if (this.SuperPin != null)
			{
				holderList.Add(this.SuperPin);
			}
			if (this.SpecialComponent != null)
			{
				holderList.Add(this.SpecialComponent);
			}
			return holderList;
		}
		
		public void SetUpPinIdentifier(PinInfo pinInfo)
		{
			// The upgrade gets the first chance, even with null pin info. When it reports true, no
			// defaults are copied.
			if (this.Upgrade(pinInfo))
			{
				return;
			}
			if (pinInfo is null)
			{
				return;
			}
			// Only null fields are filled. Example: a PinDesignation set to empty by the user
			// stays empty, while one never set takes pinInfo.Name.
			if (this._pinDesignation == null)
			{
				this._pinDesignation = pinInfo.Name;
			}
			if (this._connectionPointDesignations is null)
			{
				this._connectionPointDesignations = pinInfo.ConnectionPointDesignations;
			}
			if (this._plugDT == null)
			{
				this._plugDT = pinInfo.PlugDesignation;
			}
			if (this._contactCoilIndex == null)
			{
				this._contactCoilIndex = pinInfo.ContactCoilIndex;
			}
			if (this._level == null)
			{
				this._level = pinInfo.Level;
			}
		}
		
		private bool Upgrade(PinInfo entityPinInfo)
		{
			// The fields are passed by ref so the upgrade can rewrite them in place.
			return this.UpgradePinOccurrence(this._organizer, entityPinInfo, ref this._pinDesignation, ref this._plugDT, ref this._level, ref this._contactCoilIndex, ref this._connectionPointDesignations);
		}
		
		public IEnumerable<IOccWire> GetConnectedWires()
		{
			// Wires are found among the masters of this pin.
			return this._organizer.GetMasterOccsIs<IOccWire, IOccWire>(this);
		}
		
		public virtual PinInfo PinInfo
		{
			get
			{
				// The connector's library entity is tried first and the special component's
				// second. Either must be a PinBaseEnt, or the lookup yields null.
				PinBaseEnt libEntity = (this.Connector?.GetLibEntity() as PinBaseEnt);
				if (libEntity is null)
				{
					libEntity = (this.SpecialComponent?.GetLibEntity() as PinBaseEnt);
				}
				return this.GetPinInfo(libEntity);
			}
			set
			{
				// Only the ID is kept. Later reads return whatever the parent's pin list holds
				// under that ID.
				this._pinInfoID = value.ID;
			}
		}
		
		public PinInfo GetPinInfo(PinBaseEnt cnnBase)
		{
			if (cnnBase is null)
			{
				return null;
			}
			// The pin is looked up by the stored ID in the list that GetPinInfos picks for the
			// entity.
			return this.GetPinInfos(cnnBase)[this._pinInfoID];
		}
		
		private PinInfoList GetPinInfos(PinBaseEnt libEnt)
		{
			// A connector entity supplies its super pin's pins and a special component entity its
			// own pins. Any other entity, or a missing list, gives an empty PinInfoList.
			return ((libEnt as ConnectorBase)?.Superpin?.Pins)??(((libEnt as SpecialComponentBase)?.Pins)??(new PinInfoList()));
		}
		
		public OccCavityPlug GetCavityPlug()
		{
			// Plug, seal and terminal are slaved occurrences of this pin, unlike the holders,
			// which are masters. Each lookup returns null without an organizer.
			if (this._organizer != null)
			{
				return (this._organizer.GetSlavedOccsFirstIs<OccCavityPlug>(this)) as OccCavityPlug;
			}
			return null;
		}
		
		public OccCavitySeal GetCavitySeal()
		{
			if (this._organizer != null)
			{
				return (this._organizer.GetSlavedOccsFirstIs<OccCavitySeal>(this)) as OccCavitySeal;
			}
			return null;
		}
		
		public IOccTerminal GetTerminalOnPin()
		{
			if (this._organizer != null)
			{
				return (this._organizer.GetSlavedOccsFirstIs<IOccTerminal>(this)) as IOccTerminal;
			}
			return null;
		}
		
		public bool Connected
		{
			get
			{
				// True when some OccNode is slaved to this pin.
				return (this._organizer.GetSlavedOccsFirstIs<OccNode>(this)) is OccNode;
			}
		}
		
		public bool SealRequired
		{
			get
			{
				// Sources: the local flag when customized, then the connector, then the special
				// component. The seal defaults to false when there is no parent.
				if (this._customized)
				{
					return this._sealRequired;
				}
				if (this.Connector != null)
				{
					return this.Connector.SealRequired;
				}
				return (this.SpecialComponent != null) && this.SpecialComponent.SealRequired;
			}
			set
			{
				// Writes only the local flag and does not turn Customized on. The value takes
				// effect only while Customized is true.
				this._sealRequired = value;
				this.SetDocumentDirty();
			}
		}
		
		public bool WireTerminalRequired
		{
			get
			{
				if (this._customized)
				{
					return this._wireTerminalRequired;
				}
				if (this.Connector != null)
				{
					return this.Connector.WireTerminalRequired;
				}
				// Unlike seal and plug, this flag defaults to true when there is no parent part.
				return (this.SpecialComponent != null ? this.SpecialComponent.WireTerminalRequired : true);
			}
			set
			{
				this._wireTerminalRequired = value;
				this.SetDocumentDirty();
			}
		}
		
		public bool TerminalOnPinRequired
		{
			get
			{
				if (this._customized)
				{
					return this._terminalOnPinRequired;
				}
				if (this.Connector != null)
				{
					return this.Connector.TerminalOnPinRequired;
				}
				// Also defaults to true without a parent part.
				return (this.SpecialComponent != null ? this.SpecialComponent.TerminalOnPinRequired : true);
			}
			set
			{
				this._terminalOnPinRequired = value;
				this.SetDocumentDirty();
			}
		}
		
		public bool PlugRequired
		{
			get
			{
				if (this._customized)
				{
					return this._plugRequired;
				}
				if (this.Connector != null)
				{
					return this.Connector.PlugRequired;
				}
				// Defaults to false without a parent part, like SealRequired.
				return (this.SpecialComponent != null) && this.SpecialComponent.PlugRequired;
			}
			set
			{
				this._plugRequired = value;
				this.SetDocumentDirty();
			}
		}
		
		public bool MultiplePinSealRequired
		{
			get
			{
				// Has no pin-level override; the value always comes from the parent part, and is
				// false when there is none.
				if (this.Connector != null)
				{
					return this.Connector.MultiplePinSealRequired;
				}
				return (this.SpecialComponent != null) && this.SpecialComponent.MultiplePinSealRequired;
			}
		}
		
		// Toggling this switches the requirement getters and the plating, cavity, strip and add-on
		// Get methods between local values and the parent part's.
		[QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute(ApiName="CustomizedPinRequirements", DocumentationFile="../../Documentation/docsOccProperties.xml", DocumentationPath="docs/members[@name=\'Properties\']/CustomizedPinRequirements/*", PropertyType="BooleanProperty", DataRequest=CodeGenAttributes.ApiDataReaderRequest.Length)]
		public bool Customized
		{
			get
			{
				return this._customized;
			}
			set
			{
				this._customized = value;
				this.SetDocumentDirty();
				this.ResetTreeViewName();
			}
		}
		
		// Same priority as GetPreferedPlating. The customized branch wraps the pin info value in
		// an AUTO length property, and with no parent the result is an empty AUTO length property.
		public Property GetCavitySize()
		{
			if (this._customCavitySize != null)
			{
				return new Property(UNIT_CLASS.LENGTH, this._customCavitySize);
			}
			if (this._customized)
			{
				return new Property(UNIT_CLASS.LENGTH, "", PROP_TYPE.AUTO) { ValueHolder = this.PinInfo.CavitySize };
			}
			if (this.Connector != null)
			{
				return this.Connector.GetCavitySize();
			}
			if (this.SpecialComponent != null)
			{
				return this.SpecialComponent.GetCavitySize();
			}
			return new Property(new PropDef(UNIT_CLASS.LENGTH, "", PROP_TYPE.AUTO), true);
		}
		
		// Same priority chain as GetCavitySize, using the strip length from the custom field, the
		// pin info or the parent.
		public Property GetPinStripLength()
		{
			if (this._customStripLength != null)
			{
				return new Property(UNIT_CLASS.LENGTH, this._customStripLength);
			}
			if (this._customized)
			{
				return new Property(UNIT_CLASS.LENGTH, "", PROP_TYPE.AUTO) { ValueHolder = this.PinInfo.StripLength };
			}
			if (this.Connector != null)
			{
				return this.Connector.GetPinStripLength();
			}
			if (this.SpecialComponent != null)
			{
				return this.SpecialComponent.GetPinStripLength();
			}
			return new Property(new PropDef(UNIT_CLASS.LENGTH, "", PROP_TYPE.AUTO), true);
		}
		
		// Override, then pin info when customized, then GetExtraLengthFromParent. This method has
		// no separate connector or special-component branch.
		public virtual Property GetAddOnLength()
		{
			if (this._customAddOnLength != null)
			{
				return new Property(UNIT_CLASS.LENGTH, this._customAddOnLength);
			}
			if (this._customized)
			{
				return new Property(UNIT_CLASS.LENGTH, this.PinInfo.WireAddOnLen);
			}
			return this.GetExtraLengthFromParent();
		}
		
		public IOccPin MetaPin
		{
			get
			{
				// Priority: super pin, then special component, then connection pin. This is not
				// the order PinHolder uses.
				IOccPin iocc = this.SuperPin;
				return iocc ?? (IOccPin)this.SpecialComponent ?? this.ConnectionPin;
			}
		}
		
		public StringList ConnectionPointDesignations
		{
			get
			{
				// The substitute empty list is not stored, so changes to it are lost; assign
				// through the setter instead.
				return this._connectionPointDesignations ?? new StringList(0);
			}
			set
			{
				this._connectionPointDesignations = value;
				this.AfterRename();
			}
		}
		
		public bool HarnessIDSeparation
		{
			get
			{
				// Taken from the parent part when it implements IHarnessSeparator, and false
				// otherwise. The setter ignores assignments.
				IHarnessSeparator separator = this.PinParentPart as IHarnessSeparator;
				return separator != null && separator.HarnessIDSeparation;
			}
			set
			{
			}
		}
	}
}
