/*
 * Represents one connectable part occurrence in a designer workspace, such as a connector,
 * terminal, wire terminal or terminal-strip item. It holds the requirement flags the user sets and
 * exposes values read from its library entity to the property grid. Its graphical pins, superpins,
 * virtual pins and coordinate systems are not stored here: they are queried from the organizer as
 * slaved occurrences each time they are needed. Terminal-strip membership is resolved through
 * master relations and drives naming, visibility and serialization rules. While 3D graphics load,
 * pin and coordinate-system renderables are rewired onto their occurrences, and relation signals
 * from pins, patterns and assemblies are turned into position commands.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System;
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using UNIT_CLASS = QUADATO.Harness.Common.UNIT_CLASS;
using IRenderable = QUADATO.Harness.Graphics.Renderables.Common.IRenderable;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Relations;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	// Each ApiClass entry publishes this class under one API name for one document selection. The
	// ApiIgnoreProperties entries below drop the listed properties only from the API classes they
	// name, and each entry sets its own InheritThisAttribute.
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Studio, ApiName = "BaseWsConnectableObject")] 
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Studio, ApiName = "OccWsConnectableObject", GenerateAccessEnd = false)] 
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Studio, ApiName = "OccWsConnector", GenerateAccessEnd = false)] 
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Studio, ApiName = "OccWsTerminal", GenerateAccessEnd = false)] 
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Studio, ApiName = "OccWsSensorSwitchPushbutton", GenerateAccessEnd = false)] 
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Studio, ApiName = "OccWsSignalDevice", GenerateAccessEnd = false)] 
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Studio, ApiName = "OccWsRelayContactor", GenerateAccessEnd = false)] 

	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "BaseWdConnectableObject")] 
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWdConnectableObject", GenerateAccessEnd = false)] 
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWdConnector", GenerateAccessEnd = false)] 
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWdSensorSwitchPushbutton", GenerateAccessEnd = false)] 
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWdSignalDevice", GenerateAccessEnd = false)] 
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWdRelayContactor", GenerateAccessEnd = false)] 
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWdTerminal", GenerateAccessEnd = false)] 

	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Studio, ApiName = "BaseWsRapidConnectableObject", GenerateAccessEnd = false)] 
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "BaseWdRapidConnectableObject", GenerateAccessEnd = false)] 

	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "GenderType", "InBom", "Selectable", "RefDes", "StripLength", "AddOnLength",
							 "PlugRequired", "WireTerminalRequired", "TerminalOnPinRequired", "SealRequired", "MultiplePinSealRequired",
							 "HarnessIDSeparation", "Anchored" },
		IgnoreOnlyInClassApiNames = new[] { "OccWsConnectableObject", "OccWsConnector", "OccWsTerminal", "OccWsSensorSwitchPushbutton", "OccWsSignalDevice", "OccWsRelayContactor", "BaseWsRapidConnectableObject",
							"OccWdConnectableObject", "OccWdConnector", "OccWdTerminal", "OccWdSensorSwitchPushbutton", "OccWdSignalDevice", "OccWdRelayContactor", "BaseWdRapidConnectableObject" },
		InheritThisAttribute = false)]
	[ApiIgnoreProperties(InheritThisAttribute = true,
		IgnoredPropertiesHpdNames = new[] { "Supplier", "Manufacturer", "P8Exportable"},
		IgnoreOnlyInClassApiNames = new[] { "BaseWsRapidConnectableObject", "BaseWdRapidConnectableObject" })]
	[ApiIgnoreProperties(InheritThisAttribute = true,
		IgnoredPropertiesHpdNames = new[] { "Exportable3D" },
		IgnoreOnlyInClassApiNames = new[] { "BaseWsRapidConnectableObject", "BaseWdRapidConnectableObject", "OccWdConnectableObject", "OccWsConnectableObject",
							"OccWsConnector", "OccWdConnector", "OccWsTerminal", "OccWdTerminal", "OccWsSignalDevice", "OccWdSignalDevice",
							"OccWdSensorSwitchPushbutton", "OccWsSensorSwitchPushbutton", "OccWsRelayContactor", "OccWdRelayContactor" })]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "PreferedPlating", "CavitySize", "Manufacturer", "Supplier", "P8Exportable" },
		IgnoreOnlyInClassApiNames = new[] { "BaseWsConnectableObject", "BaseWdConnectableObject"})]
	[SerializedClass("o3_conn")]
	public class OccConnector : BaseGraphOccWsp, IHarnessSeparator, IConnectablePart, IDesignerOccurrence, IConnectableOccurrence3D, IOccTerminal, IOccGroupMaster
	{
		// Tied to _terminalOnPinRequired by the two setters: terminal-on-pin can only be true
		// while this flag is true. Clearing this flag clears that one, and setting that one sets
		// this flag.
		[Serialized("termreq")]
		protected bool _wireTerminalRequired;

		[Serialized("termonpin")]
		protected bool _terminalOnPinRequired;

		// Kept mutually exclusive with _multiSealRequired by the SealRequired and
		// MultiplePinSealRequired setters.
		[Serialized("sealreq")]
		protected bool _sealRequired;

		[Serialized("msealreq")]
		protected bool _multiSealRequired;

		[Serialized("plugreq")]
		protected bool _plugRequired;

		[Serialized("hidSep")]
		protected bool _harnessIDSeparation;

		// Marked ShouldAskForSer. ShouldSerialize answers for the matching property name and
		// returns true only when the object type is TerminalStrip.
		[Serialized("terminaldeviceposition", ShouldAskForSer = true)]
		protected string _terminalDevicePosition;

		// Maps a level key to the designation of pins on that level. The TerminalLevelDesignations
		// getter returns this field only for non-rapid-prototype objects.
		[Serialized("terminalleveldesignation", ShouldAskForSer = true)]
		protected StringDict _terminalLevelDesignations;

		// Read and written only through AssemblyMemberID. That property is shown only while
		// RedPillMod is active.
		[Serialized("arid")]
		protected string _asmRendID;

		// Starts with an empty GUID. CurrectApplicator treats an empty GUID as "none chosen yet"
		// and fills it with the first applicator found in the library.
		[Serialized("o4_appid")]
		protected GUIDVer _applicatorID = new GUIDVer(string.Empty, 0);

		#region Constructors

		// Both constructors set the type to wCONNECTOR and register the same removed field, so
		// every construction path gives the same serialization setup.
		public OccConnector()
		{
			_type = OCC_TYPE.wCONNECTOR;
			this.AddRemovedField("fulldtwithoutdeviceposition", typeof(string));
		}

		protected OccConnector(FlexBaseOrganizer workspace)
			: base(workspace, false)
		{
			_type = OCC_TYPE.wCONNECTOR;
			this.AddRemovedField("fulldtwithoutdeviceposition", typeof(string));
		}

		// _libID and _libVersion are assigned before the occurrence factory generates the name, so
		// the name generator already sees the library link.
		public OccConnector(FlexBaseOrganizer organizer, string libID, int libVersion) : this(organizer)
		{
			_libID = libID;
			_libVersion = libVersion;
			_name = organizer.OccurrenceFactory.GenerateOccName(this, null);
		}
		#endregion

		#region Named Properties the property names have to correspond to respective properties defined in OCCURRENCE_PROPERTIES !!!

		// For an item on a terminal strip, assignments are ignored unless they equal the composed
		// strip name. This keeps such names derived, not typed.
		[Editable("pgnName", "pgdName", "pgcGeneral")]
		[ForceRefresh]
		public override string Name
		{
			get => base.Name;
			set
			{
				// Do not allow user to change names of Terminals which are part of TerminalStrip.
				if (GetParentTerminalStrip() != null)
				{
					// The composed form must match what RenameBasedOnParentTerminalStrip would
					// write. If FullDt is set it omits the device position, otherwise it includes
					// it, as in "X1.3[2]" with a "." separator.
					if (value != (FullDt.IsNotNullOrEmpty() ? ComposeTerminalStripName(false) : ComposeTerminalStripName(true)))
						return;
				}

				base.Name = value;
			}
		}

		// An alias of Name, so the terminal-strip guard in the Name setter also applies here.
		// ShowProperty shows it only when there is no parent strip.
		[ApiProperty(ApiName = "RefDes", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/RefDes/*",
			PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.LibraryData)]
		[Editable("pgnREFDES", "pgdREFDES", "pgcGeneral")]
		[ForceRefresh]
		public string RefDes //pgnREFDES pgdREFDES pgcGeneral
		{
			get => this.Name;
			set => Name = value;
		}

		// Uses the same accessors as RefDes but is read-only in the grid and shown only for strip
		// members. RenameBasedOnParentTerminalStrip writes through it.
		[Editable("pgnREFDES", "pgdREFDES", "pgcGeneral", ReadOnly = true)]
		[ForceRefresh]
		public string RefDesReadOnly //pgnREFDES pgdREFDES pgcGeneral
		{
			get => this.Name;
			set => Name = value;
		}

		[Editable("pgnConnectorType", "pgdConnectorType", "pgcGeneral")]
		public string ConnectableObjectType_PG
		{
			// Localized text for the object type. ShowProperty shows it only for
			// non-rapid-prototype objects, where the editable ConnectableObjectType is hidden.
			get => Singleton<LRS>.Instance.GetEnum("PropGrid", ConnectableObjectType);
		}

		[Editable("pgnSelectable", "pgdSelectable", "pgcGeneral")]
		public override bool Selectable
		{
			get => base.Selectable;
			set
			{
				// The base value is set first, then the same flag is pushed to pins, superpins,
				// coordinate systems and graphical accessories, so child selection follows the
				// connector.
				base.Selectable = value;

				PropagateSelectability(GraphicalPins, value);
				PropagateSelectability(SuperPins, value);
				PropagateSelectability(CoordinateSystems, value);
				PropagateSelectability(GetGraphicalAccessories(), value);
			}
		}

		[ApiProperty(ApiName = "PreferredCoating", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/PreferredCoating/*",
			PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.LibraryData)]
		[Editable("pgnPreferedPlating", "pgdPreferedPlating", "pgcGeneral", UnitClass = UNIT_CLASS.CUSTOM)]
		public ValueHolder PreferedPlating => GetPreferedPlating().ValueHolder;

		[Editable("pgnHarness", "pgdHarness", "pgcGeneral",
			Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddToHarness, QUADATO.Harness.Designer")]
		public override BaseOccurrence PG_Harness
		{
			get => base.PG_Harness;
			set
			{
				// If the value is not an OccHarness, the cast gives null and null is passed on as
				// the harness for every child group.
				var harness = value as OccHarness;
				// Harness relations are created for pins, superpins, coordinate systems and
				// attached parts before the connector's own harness is set.
				RelationsContructor.CreateHarnessRelation(GraphicalPins, harness);
				RelationsContructor.CreateHarnessRelation(SuperPins, harness);
				RelationsContructor.CreateHarnessRelation(CoordinateSystems, harness);
				RelationsContructor.CreateHarnessRelation(GetAttachedParts(), harness);
				base.PG_Harness = value;
			}
		}

		[Editable("pgnAddOnLength", "pgdAddOnLength", "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder AddOnLength_VH => GetAddOnLength()?.ValueHolder;

		[Editable("pgnEditor", "pgdEditor", "pgcGeneral",
			Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlSuperPinEditor, QUADATO.Harness.Designer")]
		public OccSuperPin EditSuperpin
		{
			get => SuperPin;
			set { } 
		}

		public bool HasRealSuperpin
		{
			// True when at least one slaved superpin fails the IsTypeof<OccInLineSuperPin> check.
			// In-line superpins alone leave this false.
			get => _organizer.GetSlavedOccsIs<OccSuperPin>(this).Where(sp => !Core.Utils.Utils.IsTypeof<OccInLineSuperPin>(sp)).Any();
		}


		public bool IsFlatConnector
		{
			// True if any superpin is flat, while CreateRPDefinition judges flatness from the
			// first superpin only.
			get => SuperPins.OfType<OccFlatSuperPin>().Any();
		}


		[Editable("pgnAddVirtualPin", "pgdAddVirtualPin", "pgcGeneral",
			Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddRPVirtualPin, QUADATO.Harness.Designer")]
		public OccSuperPin AddRPVirtualPin
		{
			get => SuperPin;
			set { }
		}


		[ApiProperty(ApiName = "CavitySize", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/CavitySize/*",
			PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.LibraryData)]
		[Editable("pgnCavitySize", "pgdCavitySize", "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder CavitySize => GetCavitySize()?.ValueHolder;

		[ApiProperty(ApiName = "StrippingLength", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/StrippingLength/*",
			PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.LibraryData)]
		[Editable("pgnStripLength", "pgdStripLength", "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder StripLength => GetPinStripLength()?.ValueHolder;

		[Editable("pgnInsulationCrimp", "pgdInsulationCrimp", "pgcGeneral", UnitClass = UNIT_CLASS.BOOL)]
		public bool InsulationCrimp
		{
			get
			{
				// Returns true when the entity is not a WireTerminal. WithProtection falls back to
				// false in the same case.
				var wireTerm = GetLibEntity() as WireTerminal;

				return wireTerm is null || (bool)wireTerm.InsulationCrimp;
			}
		}

		[Editable("pgnCoreSize", "pgdCoreSize", "pgcGeneral", UnitClass = UNIT_CLASS.NONE)]
		public ValueHolder CoreSizeInterval
		{
			get
			{
				var wireTerm = GetLibEntity() as WireTerminal;

				if (wireTerm != null)
				{
					return wireTerm.CoreSize.ValueHolder;
				}
				else
				{
					// Without a wire-terminal entity this is a zero value in the current length
					// units, not null.
					return new ValueHolder(0, Settings.GetUnits().Length);
				}
			}
		}

		[Editable("pgnOutsideDiameter", "pgdOutsideDiameter", "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder OutsideDiameter
		{
			get
			{
				var wireTerm = GetLibEntity() as WireTerminal;

				if (wireTerm != null)
				{
					return wireTerm.OutsideDiameter.ValueHolder;
				}
				else
				{
					return new ValueHolder(0, Settings.GetUnits().Length);
				}
			}
		}

		[Editable("pgnPlating", "pgdPlating", "pgcAdvanced", UnitClass = UNIT_CLASS.CUSTOM)]
		public ValueHolder Plating
		{
			get
			{
				var wireTerm = GetLibEntity() as WireTerminal;

				if (wireTerm != null)
				{
					return wireTerm.Plating.ValueHolder;
				}
				else
				{
					// Without a wire-terminal entity this is an empty text value. PullOfForce and
					// BaseMaterial fall back the same way.
					return new ValueHolder(String.Empty);
				}
			}
		}

		[Editable("pgnPullOfForce", "pgdPullOfForce", "pgcAdvanced", UnitClass = UNIT_CLASS.FORCE)]
		public ValueHolder PullOfForce
		{
			get
			{
				var wireTerm = GetLibEntity() as WireTerminal;

				if (wireTerm != null)
				{
					return wireTerm.PulloffForce.ValueHolder;
				}
				else
				{
					return new ValueHolder(String.Empty);
				}
			}
		}

		[Editable("pgnWithProtection", "pgdWithProtection", "pgcAdvanced")]
		public bool WithProtection
		{
			get
			{
				var wireTerm = GetLibEntity() as WireTerminal;

				return wireTerm != null && (bool)wireTerm.WithProtection;
			}
		}

		[Editable("pgnApplicator", "pgdApplicator", "pgcAdvanced", Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlApplicator, QUADATO.Harness.Designer")]
		public object PG_Applicator => this;

		[Editable("pgnBaseMaterial", "pgdBaseMaterial", "pgcAdvanced", UnitClass = UNIT_CLASS.CUSTOM)]
		public ValueHolder BaseMaterial
		{
			get
			{
				var wireTerm = GetLibEntity() as WireTerminal;

				if (wireTerm != null)
				{
					return wireTerm.BaseMaterial.ValueHolder;
				}
				else
				{
					return new ValueHolder(String.Empty);
				}
			}
		}


		[ApiProperty(ApiName = "FixedExtraLength", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/FixedExtraLength/*",
			PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.LibraryData)]
		[Editable("pgnAddOnLength", "pgdAddOnLength", "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder AddOnLength => AddOnLength_VH;

		[Editable("pgnAsmMemberID", "pgdAsmMemberID", "DEBUG")]
		public string AssemblyMemberID 
		{
			get => this._asmRendID;
			set => this._asmRendID = value;
		}

		[Editable("pgnTranslation", "pgdTranslation", "pgcPosition", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true,
				Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DTranslationEditor, QUADATO.Harness.Designer")]
		public ValueHolderList Translation_VH_R => base.Translation_VH;

		[Editable("pgnRotation", "pgdRotation", "pgcPosition", UnitClass = UNIT_CLASS.ANGLE, ReadOnly = true,
				Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DRotationEditor, QUADATO.Harness.Designer")]
		public ValueHolderList Rotation_VH_R => base.Rotation_VH;

		[ApiProperty(ApiName = "CavityPlugRequired", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/CavityPlugRequired/*",
			PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.LibraryData)]
		[Editable("pgnPlugRequired", "pgdPlugRequired", "pgcAdvanced")]
		public bool PlugRequired
		{
			get => _plugRequired;
			set
			{
				// Every requirement flag setter marks the document dirty, so the change is saved.
				_plugRequired = value;
				SetDocumentDirty();
			}
		}

		[ApiProperty(ApiName = "WireTerminalRequired", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/WireTerminalRequired/*",
			PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.LibraryData, Style = PropertyStyle.WriteOnly)]
		[Editable("pgnWireTerminalRequired", "pgdWireTerminalRequired", "pgcAdvanced")]
		[ForceRefresh]
		public bool WireTerminalRequired
		{
			get => _wireTerminalRequired;
			set
			{
				_wireTerminalRequired = value;
				// Clearing this flag also clears terminal-on-pin through the field, so no second
				// setter runs.
				if (_wireTerminalRequired == false)
				{
					// Rule "terminal on cavity" required "wire terminal required"
					_terminalOnPinRequired = false;
				}
				SetDocumentDirty();
			}
		}

		[ApiProperty(ApiName = "WireTerminalOnPinRequired", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/WireTerminalOnPinRequired/*",
			PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.LibraryData, Style = PropertyStyle.WriteOnly)]
		[Editable("pgnTerminalOnPin", "pgdTerminalOnPin", "pgcAdvanced")]
		[ForceRefresh]
		public bool TerminalOnPinRequired
		{
			get => _terminalOnPinRequired;
			set
			{
				_terminalOnPinRequired = value;
				// Setting true forces _wireTerminalRequired to true. Setting false leaves it as it
				// is.
				if (_terminalOnPinRequired == true)
				{
					// Rule "terminal on cavity" required "wire terminal required"
					_wireTerminalRequired = true;
				}
				SetDocumentDirty();
			}
		}

		[ApiProperty(ApiName = "CavitySealRequired", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/CavitySealRequired/*",
			PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.LibraryData, Style = PropertyStyle.WriteOnly)]
		[Editable("pgnSealRequired", "pgdSealRequired", "pgcAdvanced")]
		[ForceRefresh]
		public bool SealRequired
		{
			get => _sealRequired;
			set
			{
				_sealRequired = value;
				// Setting true calls the MultiplePinSealRequired setter with false. That setter
				// only cross-clears on true, so there is no recursion: SealRequired=true stores
				// true, then multi stores false and marks dirty, then this marks dirty.
				if (value == true)
				{
					// Rule "seal required" outrules "multiple pin seal"
					this.MultiplePinSealRequired = false;
				}
				SetDocumentDirty();
			}
		}

		[ApiProperty(ApiName = "MultipleSealRequired", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/MultipleSeal/*",
			PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.LibraryData, Style = PropertyStyle.WriteOnly)]
		[Editable("pgnMultiSealRequired", "pgdMultiSealRequired", "pgcAdvanced")]
		[ForceRefresh]
		public bool MultiplePinSealRequired
		{
			get => _multiSealRequired;
			set
			{
				_multiSealRequired = value;
				// Mirror of SealRequired. At most one of the two seal flags ends up true after any
				// single assignment.
				if (value == true)
				{
					// Rule "seal required" outrules "multiple pin seal"
					this.SealRequired = false;
				}
				SetDocumentDirty();
			}
		}

		[Editable("pgnElOptions", "pgdElOptions", "pgcAdvanced", Editor="QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions")]
		public override ExchElOptions ElOptions
		{
			get => base.ElOptions;
			set
			{
				// Options go to pins, superpins and coordinate systems before the connector's own
				// base value changes.
				PropagateElOptions(GraphicalPins, value);
				PropagateElOptions(SuperPins, value);
				PropagateElOptions(CoordinateSystems, value);
				base.ElOptions = value;
			}
		}

		[Editable("pgnConnectorGender", "pgdConnectorGender", "pgcAdvanced", UnitClass = UNIT_CLASS.CUSTOM)]
		public string Gender
		{
			get
			{
				var wireTerm = GetLibEntity() as ConnectorBase;
				if (wireTerm != null)
				{
					// The numeric library value is cast to int, then to Gender, and looked up as
					// localized text under "Library". It is empty when the entity is not a
					// ConnectorBase.
					return Singleton<LRS>.Instance.GetEnum("Library", (Gender)(int)wireTerm.Gender.ValueHolder.NumVal);
				}
				else
				{
					return string.Empty;
				}
			}
		}

		[ApiProperty(ApiName = "Gender", IsReadOnly = true, CodeSuffix = ".ToString()",
			PropertyType = "TextProperty", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/Gender/*", DataRequest = ApiDataReaderRequest.LibraryData)]
		public Gender GenderType
		{
			get
			{
				var wireTerm = GetLibEntity() as ConnectorBase;
				if (wireTerm != null)
				{
					return (Gender)(int)wireTerm.Gender.ValueHolder.NumVal;
				}
				else
				{
					// Without a ConnectorBase this is the Gender member with value zero.
					return default(Gender);
				}
			}
		}

		[Editable("pgnConnectorType", "pgdConnectorType", "pgcGeneral")]
		[ForceLoad()]
		public ConnectableObjectType ConnectableObjectType
		{
			// Derived from the object's 3D type, not stored here. Changing it swaps the library
			// entity.
			get => this.GetConnectableObject3DType();
			set
			{
				var oldType = this.GetConnectableObject3DType();

				// Assigning the current type does nothing: no entity lookup, no dirty flag, no
				// tree reload.
				if (oldType == value)
				{
					return;
				}

				// Without a superpin the prefix is empty, which makes CreateRPDefinition derive
				// one from the pin names. CreateRPDefinition returns null for non-rapid-prototype
				// objects, and ShowProperty only offers this setter for rapid prototypes off a
				// strip.
				var rpPrefix = SuperPin?.GetRPVirtualPinNamePrefix(false) ?? "";
				var rpDefinition = CreateRPDefinition(rpPrefix);
				var connectorEntity = _organizer.FlexLibraryPool.GetEntityRPConnector(rpDefinition, value);

				// The occurrence now points at the rapid-prototype connector entity returned for
				// the new type, with its version.
				_libID = connectorEntity.GUID;
				_libVersion = connectorEntity.VersionNum;
				// The pins take the new entity's pin info (they keep only its id).
				SuperPin.GetVirtualPins().WhereNotIsType(typeof(OccDummyPinVirtual)).ForEach(vp => vp.PinInfo = ((ConnectorBase)connectorEntity).Superpin.Pins[0]);

				// Terminals keep their text in PinDesignation, while other types keep it in
				// connection-point designations. Switching to Terminal moves the joined string
				// over and clears the list.
				if (value == ConnectableObjectType.Terminal)
				{
					foreach (var vp in SuperPin.GetVirtualPins().WhereNotIsType(typeof(OccDummyPinVirtual)))
					{
						vp.PinDesignation = vp.ConnectionPointDesignationsString;
						vp.ConnectionPointDesignations.Clear();
					}
				}
				else if (oldType == ConnectableObjectType.Terminal)
				{
					// Leaving Terminal reverses that: the designation becomes a one-element
					// connection-point list and PinDesignation is emptied.
					foreach (var vp in SuperPin.GetVirtualPins().WhereNotIsType(typeof(OccDummyPinVirtual)))
					{
						vp.ConnectionPointDesignations = new StringList(new[] {vp.PinDesignation});
						vp.PinDesignation = "";
					}
				}

				this.SetDocumentDirty();

				// The tree view is reloaded after the document is marked dirty, so the node
				// reflects the new type.
				ReloadInTreeView(true);
			}
		}

		public string TerminalDesignation
		{
			// Values are joined with "+" in the dictionary's enumeration order, so
			// {"0":"1","1":"2"} gives "1+2". Null gives an empty string.
			get => TerminalLevelDesignations != null ? string.Join("+", TerminalLevelDesignations.Values) : string.Empty;
		}

		[Editable("pgnTerminalDesignation", "pgdTerminalDesignation", "pgcGeneral",
			Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.TerminalDesignationEditor")]
		[ForceRefresh]
		public StringDict TerminalLevelDesignations
		{
			get
			{
				// For rapid prototypes the map is rebuilt from the superpins' virtual pins on
				// every read, and the stored field is ignored.
				if (RapidPrototype)
				{
					var dict = new StringDict();

					foreach (var pin in SuperPins
						.SelectMany(superpin => superpin.Pins)
						.Cast<OccVirtualPin>()
						.WhereNotNull())
					{
						// An empty level is keyed as "0", and the first pin seen on a level wins.
						// Pins with levels "", "1", "" and designations A, B, C give
						// {"0":"A","1":"B"}.
						var level = pin.Level.IsEmpty() ? "0" : pin.Level;

						if (!dict.ContainsKey(level))
						{
							dict.Add(level, pin.PinDesignation);
						}
					}

					return dict;
				}
				else
				{
					return _terminalLevelDesignations;
				}
			}
			set
			{
				// The "" key is renamed to "0" in the passed dictionary itself, before it is
				// stored.
				if (value.ContainsKey(""))
				{
					value.UpdateKey("", "0");
				}

				_terminalLevelDesignations = value;

				// Pins take the new designations immediately, and a strip member is renamed.
				PropagateTerminalLevelDesignations(_terminalLevelDesignations);
			}
		}

		[Editable("pgnTerminalDevicePosition", "pgdTerminalDevicePosition", "pgcGeneral", ReadOnly = false)]
		[ForceRefresh]
		public string TerminalDevicePosition
		{
			get => _terminalDevicePosition;
			set
			{
				// The document is not marked dirty here. A strip member's name includes this
				// position, so it is renamed and AfterRename runs.
				_terminalDevicePosition = value;
				if (GetParentTerminalStrip() != null)
				{
					RenameBasedOnParentTerminalStrip();
					this.AfterRename();
				}
			}
		}

		[ApiProperty(ApiName = "WireHarnessSeparator", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/WireHarnessSeparator/*",
			PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.LibraryData)]
		[Editable("pgnHarnessIDSeparation", "pgdHarnessIDSeparation", "pgcAdvanced", UnitClass = UNIT_CLASS.BOOL)]
		[ForceLoad()]
		public bool HarnessIDSeparation
		{
			get => _harnessIDSeparation;
			set
			{
				_harnessIDSeparation = value;
				SetDocumentDirty();
			}
		}

		[Editable("pgnP8Exportable", "pgdP8Exportable", "pgcAdvanced")]
		public override bool P8Exportable
		{
			get => base.P8Exportable;
			set
			{
				// Only pins that are BaseOccurrence receive the flag, and they get it before the
				// connector's own value.
				GetPins().OfType<BaseOccurrence>().ForEach(o => o.P8Exportable = value);
				base.P8Exportable = value;
			}
		}

		// GetPins builds a fresh list on every call, so this count is recomputed each time.
		public int PinCount => GetPins().Count();

		// Looks for a strip that is directly a master of this connector. Otherwise it goes through
		// a master support pattern to that pattern's master strip, and returns null when neither
		// exists.
		public OccTerminalStrip GetParentTerminalStrip()
		{
			if (IsGraphicalAccessory()) 
			{ 
				// there is no terminal strip as a parent of graphical accessory
				return null;
			}
			var ts = _organizer.GetMasterOccsFirst<OccTerminalStrip>(this);
			if (ts == null)
			{
				if (_organizer.GetMasterOccsFirst<OccSupportPattern>(this) == null)
					return null;

				ts = _organizer.GetMasterOccsFirst<OccTerminalStrip>(_organizer.GetMasterOccsFirst<OccSupportPattern>(this));
			}

			return ts;
		}

		public string ComposeTerminalStripName(bool withDevicePosition)
		{
			// The result is strip name (or empty), the separator setting, the first level
			// designation (nothing when the map is null), and optionally the bracketed position.
			// With "X1", ".", "3" and "2" it gives "X1.3[2]".
			var fullDt = new System.Text.StringBuilder();

			fullDt.Append(GetParentTerminalStrip()?.Name ?? string.Empty);
			fullDt.Append(Settings.Common.SeparatorBetweenDeviceAndPin);
			fullDt.Append(TerminalLevelDesignations?.Values.FirstOrDefault());

			if (withDevicePosition)
			{
				fullDt.Append("[" + TerminalDevicePosition + "]");
			}

			return fullDt.ToString();
		}

		public void RenameBasedOnParentTerminalStrip()
		{
			// Writes through RefDesReadOnly and Name. The Name guard accepts exactly this composed
			// value, so the rename passes.
			RefDesReadOnly = FullDt.IsNotNullOrEmpty() ? ComposeTerminalStripName(false) : ComposeTerminalStripName(true);
		}

		public override string GetNameWithoutStructure()
		{
			string withoutStructure = RefDes;
			// A TerminalStrip-type item on a strip uses its composed name without position instead
			// of RefDes.
			if (this.ConnectableObjectType == Core.LibEntities.Enums.ConnectableObjectType.TerminalStrip && GetParentTerminalStrip()!=null)
				withoutStructure = ComposeTerminalStripName(false);

			// A P8ObjectId of -1 returns the name as is. Otherwise P8Separators removes the
			// structure part.
			return FullObjectId.P8ObjectId == -1 ? withoutStructure :
				PlatformCore.P8Separators.GetNameWithoutStructure(withoutStructure);
		}

		public override string TreeViewName
		{
			get 
			{
				var treeName = base.TreeViewName;
				// The composed name with position replaces the tree label only when the base label
				// equals Name, the type is TerminalStrip and a parent strip exists.
				if (treeName.Equals(this.Name) &&
					this.ConnectableObjectType == Core.LibEntities.Enums.ConnectableObjectType.TerminalStrip &&
					this.GetParentTerminalStrip() != null)
					return ComposeTerminalStripName(true);
				return treeName;
			}
		}

		public void SetUpTerminalLevelDesignations()
		{
			// Only non-rapid Terminal entities are read. Here a later pin on the same level
			// overwrites an earlier one, unlike the rapid-prototype getter where the first pin
			// wins.
			if (GetLibEntity() is Terminal terminal && !terminal.RapidEntity)
			{
				var dict = new StringDict();
				terminal.GetPinInfoList().ForEach(pin => dict[pin.Level] = pin.Name);

				// Assigned through the property, so propagation to pins and any strip rename run
				// too.
				TerminalLevelDesignations = dict;
			}
		}


		public void PropagateTerminalLevelDesignations(StringDict levelDesignations)
		{
			// Works on a copy, so the caller's dictionary keeps its keys.
			var copy = levelDesignations.Copy();
			var DEFAULT_KEY = "0";

			// "" and "0" are made aliases of each other, so pins whose Level is either one get the
			// default designation. {"0":"5"} becomes {"0":"5","":"5"}.
			if (copy.ContainsKey("") && (!copy.ContainsKey(DEFAULT_KEY)))
			{
				copy[DEFAULT_KEY] = copy[""];
			}

			if (copy.ContainsKey(DEFAULT_KEY) && (!copy.ContainsKey("")))
			{
				copy[""] = copy[DEFAULT_KEY];
			}

			foreach (var levelDesignation in copy)
			{
				GraphicalPins.Where(p => p.Level == levelDesignation.Key).ForEach(p => p.PinDesignation = levelDesignation.Value);
				VirtualPins.Where(p => p.Level == levelDesignation.Key).ForEach(p => p.PinDesignation = levelDesignation.Value);
			}

			if (GetParentTerminalStrip() != null)
			{
				RenameBasedOnParentTerminalStrip();
			}
		}


		public List<Applicator> GetApplicatorList()
		{
			// Applicator references that do not resolve to an Applicator are dropped. The list is
			// empty when the entity is not a WireTerminal.
			return GetApplicatorGVs().Select(gv => LibraryPool.GetEntity(gv, true, true) as Applicator).WhereNotNull().ToList();
		}

		private IEnumerable<GUIDVerClass> GetApplicatorGVs()
		{
			var wireTerm = GetLibEntity() as WireTerminal;
			if (wireTerm == null)
				return new GUIDVerList();
			return wireTerm.Applicators;
		}

		public Applicator CurrectApplicator
		{
			get
			{
				// With no applicator chosen, the first library applicator becomes current and its
				// id is stored without marking the document dirty. An empty list gives null.
				if (this._applicatorID.GUID == String.Empty)
				{
					var appList = GetApplicatorList();
					if (appList.Count > 0)
					{
						_applicatorID = appList[0].GuidVer;
						return appList[0];
					}
					return null;
				}

				// Once an id is stored it is looked up directly, so it may differ from the first
				// list entry.
				return LibraryPool.GetEntity(_applicatorID, true, false) as Applicator;
			}
			set
			{
				// Any explicit choice is stored and marks the document dirty.
				_applicatorID = value.GuidVer;
				this.SetDocumentDirty();
			}
		}


		// This and the next two getters return null when the entity is not a ConnectorBase, and
		// the property wrappers pass that null on.
		public Property GetAddOnLength()
		{
			var conn = GetLibEntity() as ConnectorBase;

			if (conn == null)
			{
				return null;
			}

			return conn.AddOnLen;
		}

		public Property GetPinStripLength()
		{
			var conn = GetLibEntity() as ConnectorBase;

			if (conn == null)
			{
				return null;
			}

			return conn.StripLen;
		}

		public Property GetCavitySize()
		{
			var conn = GetLibEntity() as ConnectorBase;

			if (conn == null)
			{
				return null;
			}

			return conn.CavitySize;
		}


		public BaseOccurrence ParentOfPins
		{
			// Pins hang under the superpin only when a superpin that is not in-line exists.
			// Otherwise the connector itself is their parent.
			get => this.HasRealSuperpin ? this.SuperPin : this;
		}


		public List<IOccPin> GetPins()
		{
			return this.Pins;
		}

		public IEnumerable<IOccPin> FindMatchingPins(PinID pin)
		{
			// Only pins implementing IPinDesignation can be matched.
			var comparedPins = this.GetPins().OfType<IPinDesignation>().ToList();

			if (!comparedPins.Any())
			{
				// Returns null, not an empty sequence, when no pin can be compared.
				return null;
			}

			// Each pin is compared using its own pin type, or the connector's type when it is not
			// an IOccPin.
			return comparedPins.Where(p => p.HasMatchingPin(pin, (p as IOccPin)?.GetPinType() ?? GetPinType())).Select(w => w as IOccPin);
		}

		public PinType GetPinType()
		{
			return ConnectableObjectType.GetPinType();
		}

		public IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
		{
			// Pins, then superpins, then coordinate systems. Visibility, transformation and
			// pin-related propagation use this set, while GetExportableChildren leaves coordinate
			// systems out.
			var suborderedObjects = new List<BaseOccurrence>();

			suborderedObjects.AddRange(this.GraphicalPins);
			suborderedObjects.AddRange(this.SuperPins);
			suborderedObjects.AddRange(this.CoordinateSystems);

			return suborderedObjects;
		}


		public IEnumerable<BaseOccurrence> GetTransformableOccurrences()
		{
			return GetAllGraphicalSuborderedObjects(); 
		}

		public IEnumerable<BaseOccurrence> GetAllOccurrences()
		{
			return GetStructure();
		}


		public void SetUpPinIdentifiers()
		{
			var cn = GetLibEntity() as ConnectorBase;

			// cn is null when the entity is not a ConnectorBase, and it is still passed to each
			// pin's GetPinInfo.
			GraphicalPins.ForEach(p => p.SetUpPinIdentifier(p.GetPinInfo(cn)));
			VirtualPins.ForEach(p => p.SetUpPinIdentifier(p.GetPinInfo(cn)));
		}


		protected override void GraphicLoadingFinished()
		{
			base.GraphicLoadingFinished();

			// Runs after the base finishes loading graphics, so pins exist before identifiers and
			// level designations are applied.
			this.SetUpPinIdentifiers();
			this.SetUpTerminalLevelDesignations();

		}


		public override List<GUIDVerClass> GetUsedLibObjects()
		{
			var retList = base.GetUsedLibObjects();
			// Applicators of a wire terminal are reported as used library objects in addition to
			// the base list.
			retList.AddRange(GetApplicatorList().Select(ap => new GUIDVerClass(ap.GuidVer)));
			return retList;
		}

		public override List<GUIDVer> GetLibraryLinkedPartsGUIDVer()
		{
			var ret = base.GetLibraryLinkedPartsGUIDVer();
			var conn = GetLibEntity() as ConnectorBase;
			// Seals count as linked parts only when the CO_SEAL_REQUIRED bit is set in the library
			// options value. A value with only other bits set adds none.
			if (conn != null && (((int)conn.Options.ValueHolder.NumVal & (int)CONNECTOR_OPTIONS.CO_SEAL_REQUIRED) == (int)CONNECTOR_OPTIONS.CO_SEAL_REQUIRED))
			{
				foreach (var vg in conn.Seals)
				{
					GUIDVer gv = vg;
					ret.Add(gv);
				}
			}
			return ret;
		}

		public override bool IsExportable
		{
			get => true;
		}

		public override IEnumerable<BaseGraphOccWsp> GetExportableChildren()
		{
			var renderables = new List<BaseGraphOccWsp>();
			renderables.AddRange(GraphicalPins);
			renderables.AddRange(SuperPins);
			return renderables;
		}

		// Returns the library Finishing property, or an empty custom property when there is no
		// ConnectorBase.
		public Property GetPreferedPlating()
		{
			var connRes = GetLibEntity() as ConnectorBase;

			if (connRes == null)
			{
				return new Property(UNIT_CLASS.CUSTOM, new ValueHolder( String.Empty ));
			}

			return connRes.Finishing;
		}

		public ConnectorType GetConnectorType()
		{
			var connRes = GetLibEntity() as ConnectorBase;

			if (connRes != null)
			{
				return (ConnectorType)(int)connRes.ConnectorType.ValueHolder.NumVal;
			}

			// Without a ConnectorBase this is ConnectorType.None.
			return (ConnectorType)(int)Core.LibEntities.Enums.ConnectorType.None;
		}

		public override bool Visible
		{
			get => base.Visible;
			set
			{
				var designer = _organizer as FlexDesigner;

				// Showing is refused for an occurrence the designer does not count as part of the
				// configuration. Hiding is always allowed.
				if (!designer.IsPartOfConfiguration(this) && value)
				{
					return;
				}

				base.Visible = value;
				// Child renderables and graphical accessories follow the connector's visibility.
				PropagateVisibility(GetAllGraphicalSuborderedObjects(), value);
				PropagateVisibility(GetGraphicalAccessories(), value);
			}
		}

		public override bool VisibleByUser
		{
			get => base.VisibleByUser;
			set
			{
				var designer = _organizer as FlexDesigner;

				// Same configuration rule as Visible, applied to the user-controlled flag.
				if (!designer.IsPartOfConfiguration(this) && value)
				{
					return;
				}

				base.VisibleByUser = value;
				PropagateVisibleByUser(GetAllGraphicalSuborderedObjects(), value);
				PropagateVisibleByUser(GetGraphicalAccessories(), value);
			}
		}

		public override List<BaseOccurrence> GetTransformationRelatedObjects()
		{
			return GetAllGraphicalSuborderedObjects().ToList();
		}

		protected override void HandleLoadedGraphics(IRenderable br, DictionaryBidirectional<string, string> renumber, int level)
		{
			// Pin renderables are matched to occurrences by the original renderable id, mapped
			// through the renumber table, against the loaded renderable id.
			if (br is R3DPinBase)
			{
				OccPin pin = null;
				// Superpin renderables are searched among superpins only, and other pin
				// renderables among graphical pins.
				IEnumerable<OccPin> items = br is R3DSuperPin ? SuperPins : GraphicalPins;
				foreach (var p in items)
				{
					if (this.GetNewID(p.__OriginalRendID, renumber) == br.ID)
					{
						pin = p;
						break;
					}
				}

				if (pin != null)
				{
					if (br.Parent is R3DGroup)
					{
						// The group's net transform is baked into the renderable before it leaves
						// the group, so its position survives detachment.
						var mx = br.GetNetTransform(true);
						br.Transform = new Matrix4Transform(mx);   // taking transformation of the group
					}
					br.Parent.Remove(br);   // bypassing restrictions for C3D model

					/* creating control point */
					var node = SceneNode.CreateNewNode(pin.Name, (_organizer.CurrentView as GraphicsControl_New).LoadingContext);
					node.Flags = node.Flags | SceneNodeFlags.Input | SceneNodeFlags.Output;
					node.RenderableType = RENDERABLE_TYPE.R3D_EMPTY;
					var cp = node.Renderable as R3DEmpty;

					cp.Owner = _organizer.CurrentView;
					cp.Register();

					/* simplification: neglecting original overall pin transformation */
					cp.Add(br);

					cp.Color = br.Color;
					br.TransferSelection = true;
					cp.Properties = (br as BaseRenderable_New).Properties;

					pin.AddRenderable(cp);
					pin.GraphicLoaded = true;
				}
			}
			else if (br is R3DCoordinateSystemBase)
			{
				// Coordinate-system renderables are matched the same way, against slaved
				// coordinate-system occurrences.
				OccCoordinateSystemBase cs = null;
				foreach (var subord in _organizer.GetSlavedOccsIs<OccCoordinateSystemBase, OccCoordinateSystemBase>(this))
				{
					if (this.GetNewID(subord.__OriginalRendID, renumber) == br.ID)
					{
						cs = subord;
						break;
					}
				}

				if (cs != null)
				{
					// The occurrence takes the renderable's name and is renamed through the
					// organizer. Its visibility follows the ShowCoordinateSystems setting.
					cs.Name = br.Name;
					cs.GraphicLoaded = true;
					cs.AttachGraphics(null);
					cs.AddRenderable(br);
					_organizer.RenameOccurrence(cs);
					cs.Visible = (_organizer as FlexDesigner).Settings.ShowCoordinateSystems;
				}
			}
			else
			{
				// Level -1 renderables attach directly to the connector. Deeper ones stay where
				// they are and only pass selection up.
				if (level == -1)
				{
					AddRenderable(br);
				}
				else
				{
					if (br is R3DCoordinateSystemBase)
					{
						br.TransferSelection = false;
					}
					else
					{
						br.TransferSelection = true;
					}
				}
			}
		}

		protected override List<IRenderable> PostHandleLoadedGraphics(IRenderable root)
		{
			var ret = new List<IRenderable>();
			var pins = new List<IRenderable>();
			// Depth-first: each child's subtree is processed before this level's collected items
			// are detached, so detaching never alters the loop.
			foreach (var c in root.Children)
			{
				if (c is R3DRadialGrid
				|| c is R3DGrid
				|| c is R3DSupportPlane
				|| c is R3DPinBase)
				{
					pins.Add(c);
				}

				// recusivelly checking all renderables in the root
				ret.AddRange(PostHandleLoadedGraphics(c));
			}

			foreach (var r in pins)
			{
				// Grids, support planes and pin renderables leave the loaded tree. Only pin
				// renderables survive, because the others are disposed.
				r.Parent.Remove(r);  // bypassing restrictions for C3D and CSYS

				if (!(r is R3DPinBase))
				{
					r.Dispose();  // R3DRadialGrid and R3DGrid could still exist in other graphical renderables!!!
					// so disposing only in case they are not processed (already disposed)
				}
			}

			// Items of this level come first, followed by those collected in deeper levels.
			pins.AddRange(ret);

			return pins;
		}


		public IOccPin FindPinByName(string name, bool caseSensitive)
		{
			// Returns the first pin whose name matches under the case flag, or null.
			return Pins.Where(p => p.Name.Match(name, caseSensitive: caseSensitive)).FirstOrDefault();
		}

		#endregion

		#region Auxiliary Properties with no direct representation in OCCURRENCE_PROPERTIES

		public List<IOccPin> Pins
		{
			get
			{
				// With a superpin, only the first superpin's virtual pins count. Otherwise
				// graphical pins are used, and a new list is built each call.
				if (this.SuperPin != null)
				{
					return this.SuperPin.GetVirtualPins().OfType<IOccPin>().ToList();
				}
				else
				{
					return this.GraphicalPins.OfType<IOccPin>().ToList();
				}
			}
		}

		public IEnumerable<IOccPin> PinsAndGroupPin
		{
			get
			{
				var superPin = this.SuperPin;
				if (superPin == null) return this.Pins;

				// The superpin comes first. Union drops any pin equal to one already yielded.
				return Enumerable.Repeat((IOccPin)superPin, 1).Union(this.Pins);
			}
		}

		public List<OccPin> GraphicalPins
		{
			// Queried from the organizer each time, and empty when there is no organizer.
			get => _organizer?.GetSlavedOccs<OccPin, OccPin>(this).ToList() ?? new List<OccPin>();

		}

		public List<OccSuperPin> SuperPins
		{
			get => _organizer?.GetSlavedOccsIs<OccSuperPin, OccSuperPin>(this) ?? new List<OccSuperPin>();

		}

		public IEnumerable<OccVirtualPin> VirtualPins
		{
			// Unlike Pins, this covers the virtual pins of every superpin.
			get => this._organizer?.GetSlavedOccsIs<OccSuperPin, OccSuperPin>(this).SelectMany(sp => sp.GetVirtualPins()) ?? new List<OccVirtualPin>();
		}

		public OccSuperPin SuperPin
		{
			get => this.SuperPins.FirstOrDefault();
		}

		#endregion

		public override object Clone()
		{
			throw new Exception("The method or operation is not implemented.");
		}


		public override void Dispose()
		{
			// Pins and superpins are disposed before the base, and only on the first call.
			if (!_disposed)
			{
				GraphicalPins.ForEach(p => p.Dispose());
				SuperPins.ForEach(p => p.Dispose());
				base.Dispose();
			}
		}

		public override bool ShouldSerialize(string name)
		{
			if (name == "TerminalLevelDesignations")
			{
				return this.ConnectableObjectType == ConnectableObjectType.TerminalStrip;
			}
			else if (name == "TerminalDevicePosition")
			{
				return this.ConnectableObjectType == ConnectableObjectType.TerminalStrip;
			}

			return base.ShouldSerialize(name);
		}


		public override bool ShowProperty(string name)
		{
			// These two checks return true before the base is consulted, so the base cannot hide
			// Anchored for a non-assembly subpart or Exportable3D when connector export is
			// enabled.
			if ("Anchored" == name && !this.IsAssemblySubpart()) return true;

			if (name == "Exportable3D" &&
				this.IsExportable &&
				((this._organizer as FlexDesigner)?.Settings.ExportConnectors ?? false))
			{
				return true;
			}

			if (!base.ShowProperty(name))
			{
				return false;
			}
			else if ("AssemblyMemberID" == name)
			{
				return RedPillMod.IsActive;
			}
			else if ("Translation_VH" == name)
			{
				return !this.ShouldShowPropertyPositionReadOnly();
			}
			else if ("Rotation_VH" == name)
			{
				return !this.ShouldShowPropertyPositionReadOnly();
			}
			else if ("Scale_VH" == name)
			{
				return !this.ShouldShowPropertyPositionReadOnly();
			}
			else if ("Translation_VH_R" == name)
			{
				return this.ShouldShowPropertyPositionReadOnly();
			}
			else if ("Rotation_VH_R" == name)
			{
				return this.ShouldShowPropertyPositionReadOnly();
			}
			else if ("Scale_VH_R" == name)
			{
				return this.ShouldShowPropertyPositionReadOnly();
			}
			else if ("CostPerUnit" == name)   // virtual property didn't have SER/Deser for this property, so they were not shown, 
			{                             // because they should be regulary deserialized -> NEVER !
				return false;
			}
			else if ("WeightPerUnit" == name)     // -- || --
			{
				return false;
			}
			else if ("CostPerUnit_RP" == name)    // -- || --
			{
				return false;
			}
			else if ("WeightPerUnit_RP" == name)    // -- || --
			{
				return false;
			}
			else if (name == "Name")
			{
				// Name is never shown. RefDes or RefDesReadOnly stands in for it, depending on
				// strip membership.
				return false;
			}
			else if (name == "EditSuperpin")
			{
				return this.HasRealSuperpin;
			}
			else if (name == "AddRPVirtualPin")
			{
				return this.HasRealSuperpin && this.RapidPrototype;
			}
			else if (name == "ConnectableObjectType")
			{
				// The type is editable only for rapid prototypes that are not strip members.
				return this.RapidPrototype && GetParentTerminalStrip()==null;   // don't allow edit type of terminals of terminalstrip directly
			}
			else if (name == "ConnectableObjectType_PG")
			{
				return !this.RapidPrototype;
			}
			else if ("CavitySize" == name)
			{
				// Connector-only rows are hidden for wire terminals, and the rows below are shown
				// only for them.
				return this.ConnectableObjectType != ConnectableObjectType.WireTerminal;
			}
			else if ("PreferedPlating" == name)
			{
				return this.ConnectableObjectType != ConnectableObjectType.WireTerminal;
			}
			else if ("AddOnLength_VH" == name)
			{
				return this.ConnectableObjectType != ConnectableObjectType.WireTerminal;
			}
			else if ("InsulationCrimp" == name)
			{
				return this.ConnectableObjectType == ConnectableObjectType.WireTerminal;
			}
			else if ("CoreSizeInterval" == name)
			{
				return this.ConnectableObjectType == ConnectableObjectType.WireTerminal;
			}
			else if ("OutsideDiameter" == name)
			{
				return this.ConnectableObjectType == ConnectableObjectType.WireTerminal;
			}
			else if ("Plating" == name)
			{
				return this.ConnectableObjectType == ConnectableObjectType.WireTerminal;
			}
			else if ("PullOfForce" == name)
			{
				return this.ConnectableObjectType == ConnectableObjectType.WireTerminal;
			}
			else if ("WithProtection" == name)
			{
				return this.ConnectableObjectType == ConnectableObjectType.WireTerminal;
			}
			else if ("PG_Applicator" == name)
			{
				return this.ConnectableObjectType == ConnectableObjectType.WireTerminal;
			}
			else if ("BaseMaterial" == name)
			{
				return this.ConnectableObjectType == ConnectableObjectType.WireTerminal;
			}
			else if ("AddOnLength" == name)
			{
				return this.ConnectableObjectType == ConnectableObjectType.WireTerminal;
			}
			else if (name == "TerminalLevelDesignations")
			{
				return this.ConnectableObjectType == ConnectableObjectType.TerminalStrip;
			}
			else if (name == "TerminalDevicePosition")
			{
				return this.ConnectableObjectType == ConnectableObjectType.TerminalStrip
					&& this.GetParentTerminalStrip() != null;
			}
			else if ("RefDes" == name)
			{
				return this.GetParentTerminalStrip() == null;
			}
			else if ("RefDesReadOnly" == name)
			{
				return this.GetParentTerminalStrip() != null;
			}

			return true;
		}

		public override List<IRenderable> GetSpecialRenderables()
		{
			// The children of the connector's own renderable, which are the shapes
			// CreateRPDefinition counts as boxes and cylinders.
			var children = this.GetRenderable().Children;
			return children.ToList();
		}

		public override IRenderable GetSpecialRenderable()
		{
			return GetSpecialRenderables().FirstOrDefault();
		}

		public override SortedOccurrences GetStructure()
		{
			// Pins and superpins are given with their own sub-structure, coordinate systems as
			// flat occurrences, plus linked items and constraints.
			var sortedOccs = new SortedOccsConnector
			{
				Occurrence = this,
				Pins = this.GetSuborderedStructure<OccPin, SortedOccsPin>().ToList(),
				Superpins = this.GetSuborderedStructure<OccSuperPin, SortedOccsSuperpin>().ToList(),
				CoordinateSystems = _organizer.GetSlavedOccsIs<OccCoordinateSystemBase>(this).ToList(),
				Linked = GetLinkedStructure(),
				Constraints = this.GetConstraints().ToList()
			};

			return sortedOccs;
		}

		public override void CopyP8Properties(BaseOccurrence sourceOccurrence)
		{
			base.CopyP8Properties(sourceOccurrence);
			// Designations are copied only between two TerminalStrip-type objects.
			if (this.ConnectableObjectType == ConnectableObjectType.TerminalStrip)
			{
				if (sourceOccurrence is OccConnector connector && connector.ConnectableObjectType == ConnectableObjectType.TerminalStrip)
				{
					var occurrence = sourceOccurrence as OccConnector;
					var levelDesignation = new StringDict();
					var oldValues = (occurrence.TerminalLevelDesignations??new StringDict()).ToArray();
					var newValues = TerminalLevelDesignations.ToArray();

					int i = 0;
					// The first entries are taken from the source by position, and any extra own
					// entries are kept. Source {"0":"A"} and own {"0":"X","1":"Y"} give
					// {"0":"A","1":"Y"}.
					for (; i < Math.Min(oldValues.Length, newValues.Length); i++)
					{
						levelDesignation[oldValues[i].Key] = oldValues[i].Value;
					}

					for (; i < newValues.Length; i++)
					{
						levelDesignation[newValues[i].Key] = newValues[i].Value;
					}

					// Assigned through the properties, so pins are updated and a strip member is
					// renamed.
					this.TerminalLevelDesignations = levelDesignation;
					this.TerminalDevicePosition = occurrence.TerminalDevicePosition;
				}
			}
		}

		public override void PropagateCableUnit(OccCableUnit cu)
		{
			// Graphical pins take the cable unit before the connector itself.
			foreach (var o in GraphicalPins)
				o.PropagateCableUnit(cu);
			base.PropagateCableUnit(cu);
		}
		public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
			RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction,
			out object outData, bool useSnapshot)
		{
			var dynCmd = new List<DynamicCommandItem>();
			// By default the signal continues with no action and no data.
			outData = null;
			outContinue = true;
			outAction = RelationAction.Nothing;
			outForcedInvoker = null;

			// Transformation

			// 1st CASE
			// Pin Set Original Matrix   ...graphical pin has been transformed
			// Connector Transform With OWN translation		<- pin should transform the connector
			if (action == RelationAction.SetOriginalMatrix || action == RelationAction.Transform || action == RelationAction.TransformWithOwnTransf)
			{
				// Only a transform that started at a pin or coordinate system and reached the
				// connector directly is handed to HandleTransformations.
				if (prevInvoker is OccPin || prevInvoker is OccCoordinateSystemBase)
				{
					if (origInvoker == prevInvoker)
					{
						dynCmd = HandleTransformations(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker,
							out outContinue, out outAction, out outData, useSnapshot);
					}
				}
			}
			if (action == RelationAction.TransformFromCableUnit)
			{
				// 2nd CASE
				// Pin/Cable Set Original Matrix   ...association cable unit - graphical pin has been transformed.
				// Pin | Cable Transform With OWN translation		<- pin or cable should transform something
				if ( prevInvoker is OccPin || 
					 prevInvoker is OccCoordinateSystemBase ||
					 prevInvoker == this.GetMasterAssembly() ||
					 (prevInvoker == this.GetMasterPattern() && origInvoker is OccSupportPattern == false) ||
					 prevInvoker == _organizer.GetMasterOccsFirst(this, Core.RelationType.ASSEMBLY_SUPPORT_PATTERN))   // isMaster relation SUPPORT_PATTERN-CONNECTOR
				{
					DynamicCommandItem d = new DynamicCommandItem(this, DynamicCommands.SendAbsolutePosition, null);
					outContinue = true;
					outAction = RelationAction.TransformFromCableUnit;
					outData = null;
					dynCmd.Add(d);
				}

				// When the signal began at a support pattern that belongs to a strip and arrives
				// from the master pattern, a position command with that strip is queued.
				if (prevInvoker == this.GetMasterPattern())
				{
					if (origInvoker is OccSupportPattern pattern)
					{
						OccTerminalStrip ts = pattern.GetParentTerminalStrip();
						if (ts != null)
						{
							DynamicCommandItem d = new DynamicCommandItem(this, DynamicCommands.SendPosition, ts);
							dynCmd.Add(d);
						}

					}
				}
			}

			return dynCmd;
		}

		public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker,
			RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
		{
			//transform
			if(action == RelationAction.Transform)
			{
				// Only Transform actions snapshot translation, rotation, scale and matrix. Every
				// action is passed on unchanged.
				_internalCustomStorage = new TransformSnapshot((Point3)Translation, (Point3)Rotation, (Point3)Scale, Transform.Matrix);
			}
			
			outData = null;
			outAction = action;
			outContinue = true;
			outForcedInvoker = null;
		}

		private RPConnectorDefinition CreateRPDefinition(string rpSetPrefix)
		{
			// Non-rapid-prototype objects get null.
			if (this.RapidPrototype == false)
			{
				return null;
			}

			var controlPoints = GetSpecialRenderables().GroupBy(rnd => rnd.GetType()).ToDictionary();

			RPConnectorShape size;

			var controlPointsBox = controlPoints.TryGetValue(typeof(R3DBox), out var rndBox)
				? rndBox.Count : 0;
			var controlPointsCylinder = controlPoints.TryGetValue(typeof(R3DCylinder), out var rndCylinder)
				? rndCylinder.Count : 0;

			// Box wins only with strictly more control points. A tie with at least one gives
			// Cylinder, and 0/0 gives None: 2 boxes and 2 cylinders give Cylinder.
			if (controlPointsBox > controlPointsCylinder)
			{
				size = RPConnectorShape.Box;
			}
			else if (controlPointsCylinder > 0)
			{
				size = RPConnectorShape.Cylinder;
			}
			else
			{
				size = RPConnectorShape.None;
			}

			List<IRenderable> renderables = null;

			float sizeValue = 0;

			switch (size)
			{
				case RPConnectorShape.Box:
				{
					// The first shape gives the size: a box's x size, or a cylinder's diameter
					// (radius 3 gives 6). None keeps 0.
					renderables = controlPoints[typeof(R3DBox)];
					sizeValue = (renderables[0] as R3DBox).Size.x;
					break;
				}
				case RPConnectorShape.Cylinder:
				{
					renderables = controlPoints[typeof(R3DCylinder)];
					sizeValue = ((renderables[0] as R3DCylinder).Radius) * 2;
					break;
				}
			}

			// The most frequent color among shapes of the chosen kind. On a tie, the color first
			// seen later wins, because OrderBy is stable. With None there are no shapes and the
			// default color is used.
			var connectorColor = renderables
				.EmptyIfNull()
				.Select(r => r.Color)
				.GroupBy(c => c).OrderBy(g => g.Count())
				.Select(g => g.Key)
				.LastOrDefault();

			var pin0 = SuperPin;
			var pin0rnd = SuperPin.GetSpecialRenderable() as R3DSuperPin;
			var flat = pin0 is OccFlatSuperPin;

			float pinSizeValue;
			// The pin size is expressed relative to the definition's unit-size pin. For example,
			// if GetPinRadius(1) returned 0.5, a radius of 1 gives 2.
			if (flat)
			{
				pinSizeValue = (1 / RPConnectorDefinition.GetFlatPinSize(1).x) * (pin0rnd as R3DFlatSuperPin).Width;
			}
			else
			{
				pinSizeValue = (1 / RPConnectorDefinition.GetPinRadius(1)) * pin0rnd.Radius;
			}


			var pinPrefix = "";

			// A given prefix wins. Otherwise the common prefix of non-dummy pins' designation
			// strings, or names, is used with trailing separator characters trimmed: "A-" with
			// separator "-" gives "A".
			if (rpSetPrefix.IsNotNullOrEmpty())
			{
				pinPrefix = rpSetPrefix;
			}
			else
			{
				if (GetPinType() == PinType.Virtual)
				{
					pinPrefix = OccFactory.GetCommonPrefix(this.Pins
						.WhereNotIsType(typeof(OccDummyPinVirtual))
						.Select(p => (p as OccVirtualPin)?.ConnectionPointDesignationsString.Trim())
						.EmptyIfNull())
						.TrimEnd(StudioSettings.Instance.NameSeparator.ToCharArray());
				}
				else
				{
					pinPrefix = OccFactory.GetCommonPrefix(this.Pins
						.WhereNotIsType(typeof(OccDummyPinVirtual))
						.Select(p => p.Name.Trim()))
						.TrimEnd(StudioSettings.Instance.NameSeparator.ToCharArray());
				}
			}

			var connectorRpDefinition = new RPConnectorDefinition
			{
				Color = connectorColor,
				ColorPin = pin0.Color,
				Flat = flat,
				PinCount = RPConnectorDefinition.GetPinCountProperty(Pins.Count),
				PinNamePrefix = pinPrefix,
				Shape = size,
				Size = RPConnectorDefinition.GetSizeProperty(sizeValue),
				SizePin = RPConnectorDefinition.GetPinSizeProperty(pinSizeValue),
			};

			return connectorRpDefinition;
		}
	}
}
