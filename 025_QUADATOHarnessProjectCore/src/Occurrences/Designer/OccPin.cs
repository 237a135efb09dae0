using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Class for pin occurrences.
    /// </summary>
    [ApiClass(ApiName = "OccWsInlineRibbonPin", DocumentSelection = ApiAttribute.DocumentSelectionFlags.LdContext)]
    [ApiClass(ApiName = "OccWsPin", DocumentSelection = ApiAttribute.DocumentSelectionFlags.LdContext)]
    [ApiClass(ApiName = "OccWdInlineRibbonPin", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk)]
    [ApiClass(ApiName = "OccWdPin", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]{"Supplier","Manufacturer","InBom","P8Exportable","Color"})]
    //Ignored only in inline pin case
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] {"MultiWireTerminal","PreferedPlating",
        "CavitySize","StripLength","FullPinName","ConnectionPointDesignationsString",
        "FunctionDefinitionName","Customized"}, IgnoreOnlyInClassApiNames = new string[]{"OccWsInlineRibbonPin","OccWdInlineRibbonPin"}, InheritThisAttribute = false)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Exportable3D" }, InheritThisAttribute = false)]

    [SerializedClass("o3_pin")]

    //for ws pin and wd pin property FixedExtraLength is read only
    [ApiPropertyRedefine(ApiName = "FixedExtraLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/FixedExtraLength/*", ApiClassNames = new string[]{"OccWsPin"},
        PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, IsRpEnabled = GenerateRpProperty.Generate, IsRpReadOnly = false,
        Style = PropertyStyle.Calculated, HpdName = "AddOnLength")]
    [ApiPropertyRedefine(ApiName = "FixedExtraLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/FixedExtraLength/*", ApiClassNames = new string[]{"OccWdPin"},
        PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, IsRpEnabled = GenerateRpProperty.Generate, IsRpReadOnly = false,
        HpdName = "AddOnLength")]
    //Inline pin case
    [ApiPropertyRedefine(ApiName = "FixedExtraLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/FixedExtraLength/*",
        ApiClassNames = new string[] { "OccWsInlineRibbonPin", "OccWdInlineRibbonPin" },
        PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, HpdName = "AddOnLength")]
    public class OccPin : OccOrientedControlPoint, ITypedGraphOcc<R3DPinBase>, IOccPinDesignation, IOccPin
    {
        #region Data members

        /// <summary> The pin color</summary>
        [NonSerialized]
        protected FlexColor _color;

        /// <summary> Is wire terminal required</summary>
        [Serialized("termr")]
        protected bool _wireTerminalRequired;

        /// <summary> Do not add terminal ontop the pin</summary>
        [Serialized("termonpin")]
        protected bool _terminalOnPinRequired;

        /// <summary> Is the seal required</summary>
        [Serialized("sealr")]
        protected bool _sealRequired;

        /// <summary> Is the plug required</summary>
        [Serialized("plugr")]
        protected bool _plugRequired;

        /// <summary> Are the requirements customized or default from connector</summary>
        [Serialized("cust")]
        protected bool _customized;

        /// <summary> Is multi terminal allowed on this pin</summary>
        [Serialized("multit")]
        protected bool _multiWireTerminal = true;

        /// <summary> ID of the corresponding pin info</summary>
        [Serialized("pinnfoid")]
        string _pinInfoID;

        /// <summary>
        /// Pin Level (kind of plug direction)
        /// </summary>
        [Serialized("lvl")]
        protected string _level;

        /// <summary>
        /// Plug designation.
        /// </summary>
        [Serialized("pdt")]
        protected string _plugDT;

        /// <summary>
        /// Designation of relay coil index or similar special contact attachement to parent component.
        /// </summary>
        [Serialized("contactcoilindex")]
        protected string _contactCoilIndex;

        /// <summary>Pin CPDs for Pin and Terminal only</summary>
        [Serialized("cpds")]
        protected StringList _connectionPointDesignations;

        /// <summary>Pin name or designation</summary>
        [Serialized("pDsgn")]
        protected string _pinDesignation;

        #endregion
        #region Constructors

        /// <summary>
        /// Constructor of OccPin class.
        /// </summary>
        /// <param name="workspace"></param>
        public OccPin(FlexBaseOrganizer workspace) : base(workspace)
        {
            _disabledActions = GetDefaultDisabledActions();
            _independent = false;
            _type = OCC_TYPE.wPIN;

            // New pins in a designer take the multi-wire terminal default from its settings;
            // otherwise the field initializer's true stays.
            if ((workspace as FlexDesigner)?.Settings != null)
            {
                _multiWireTerminal = ((FlexDesigner)workspace).Settings.MultiWireTeminator;
            }
        }

        /// <summary>
        /// Constructor of OccPin class.
        /// </summary>
        public OccPin()
        {
            _disabledActions = GetDefaultDisabledActions();
            _independent = false;
            _type = OCC_TYPE.wPIN;
        }

        #endregion
        #region Properties
        //! IMPORTANT: Property ordering can change in PropertyGrid.

        /// <summary>
        /// Pin library name.
        /// </summary>
        [Editable(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
        public override string LibraryName
        {
            get
            {
                if(PinInfo == null)
                    return string.Empty;
                return PinInfo.GetFullPinName(this.GetPinType(), true);
            }
        }

        /// <summary>
        /// Parent connector RefDes
        /// </summary>
        [ApiProperty(ApiName = "RefDes", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/RefDes/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnREFDES", Description = "pgdREFDES", Category = "pgcGeneral")]
        [ForceRefresh]
        public string ParentRefDes
        {
            get
            {
                string refDes = string.Empty;
                if (Connector != null)
                    refDes = Connector.Name;
                else if (SpecialComponent != null)
                    refDes = SpecialComponent.Name;

                return refDes;
            }
        }

        /// <summary>
        /// Returns the ElOption applied to this pin or to the parent connector
        /// if this pin is not customized.
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions", Name = "pgnElOptions", Description = "pgdElOptions", Category = "pgcAdvanced")]
        public override ExchElOptions ElOptions {
            get{
                BaseOccurrence o = PinParentPart;
                if (o != null)
                    return o.ElOptions;
                // With no parent, an empty options object bound to this pin is returned; the
                // setter discards values because options belong to the parent.
                return new ExchElOptions(new List<string>(), this);
            }
            set{}
        }
        
        /// <summary>
        /// Electrical options id/name/zoneType list.
        /// </summary>
        public override List<string> ElOptionsIDs
        {
            get {
                BaseOccurrence o = PinParentPart;
                if (o != null)
                    return o.ElOptionsIDs;
                return new List<string>(); }
            set { base.ElOptionsIDs = value; }
        }

        /// <summary>
        /// Connector color (used for rendering pin).
        /// </summary>
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral")]
        public override FlexColor Color
        {
            get
            {
                // The color getter refreshes the cached field from the renderable when one exists,
                // so the graphics value wins over the last value set.
                var ee = GetSpecialRenderable();
                if (ee != null)
                    _color = ee.Color;
                return _color;
            }
            set
            {
                _color = value;
                var ee = GetSpecialRenderable();
                if (ee != null)
                    ee.Color = _color;
            }
        }

        /// <summary>
        /// Flag determines if special multiple wire terminalation is allowed.
        /// This flag is set from user, and depends on PinInfo property MultipleWireTerminal
        /// </summary>
        [ApiProperty(ApiName = "MultipleWireTerminal", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MultipleWireTerminal/*", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnMultipleWireTerminal", Description = "pgdMultipleWireTerminal", Category = "pgcAdvanced")]
        public virtual bool MultiWireTerminal
        {
            get
            { return _multiWireTerminal; }
            set
            { _multiWireTerminal = value; SetDocumentDirty(); ResetTreeViewName(); }
        }

        /// <summary>
        /// Get by pin info, or value from Preferred value from connector if is not customized
        /// </summary>
        [ApiProperty(ApiName = "PreferredCoating", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/PreferredCoating/*", ApiClassNames = new string[]{"OccWsInlineRibbonPin","OccWdInlineRibbonPin","OccWsPin"},
            Style = PropertyStyle.Calculated, PropertyType = "TextProperty", IsReadOnly = true, IsRpEnabled = GenerateRpProperty.Generate, IsRpReadOnly = false, DataRequest = ApiDataReaderRequest.Read)]
        [ApiProperty(ApiName = "PreferredCoating", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/PreferredCoating/*", ApiClassNames = new string[]{"OccWdPin"},
            PropertyType = "TextProperty", IsReadOnly = true, IsRpEnabled = GenerateRpProperty.Generate, IsRpReadOnly = false, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnPreferedPlating", Description = "pgdPlating", Category = "pgcGeneral", UnitClass = UNIT_CLASS.STRING)]
        public string PreferedPlating
        {
            get
            {
                return GetPreferedPlating().ValueHolder.StrVal;
            }
        }

        /// <summary>
        /// Gets a part of length added to OccWire which is directly connected to current pin.
        /// This begins contact part and retains also for terminated connections.
        /// Set won't have any effect since proper value is specified in connector module.
        /// </summary>
        [ApiProperty(ApiName = "FixedExtraLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/FixedExtraLength/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnAddOnLength", Description = "pgdAddOnLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public virtual ValueHolder AddOnLength
        {
            get
            {
                return GetAddOnLength().ValueHolder;
            }
            set
            {}
        }

        /// <summary>
        /// Get by pin info, or maximal designated cavity size if is not customized
        /// </summary>
        [ApiProperty(ApiName = "CavitySize", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CavitySize/*", ApiClassNames = new string[]{"OccWsInlineRibbonPin","OccWdInlineRibbonPin","OccWsPin"},
            Style = PropertyStyle.Calculated, PropertyType = "LengthProperty", IsReadOnly = true, IsRpEnabled = GenerateRpProperty.Generate, IsRpReadOnly = false, DataRequest = ApiDataReaderRequest.Read)]
        [ApiProperty(ApiName = "CavitySize", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CavitySize/*", ApiClassNames = new string[]{"OccWdPin"},
            PropertyType = "LengthProperty", IsReadOnly = true, IsRpEnabled = GenerateRpProperty.Generate, IsRpReadOnly = false, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnCavitySize", Description = "pgdCavitySize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder CavitySize
        {
            get
            {
                return GetCavitySize().ValueHolder;
            }
        }

        /// <summary>
        /// Returns stripping length in milimeters.
        /// </summary>
        [ApiProperty(ApiName = "StrippingLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/StrippingLengthRO/*", ApiClassNames = new string[]{"OccWsInlineRibbonPin","OccWdInlineRibbonPin","OccWsPin"},
            Style = PropertyStyle.Calculated, PropertyType = "LengthProperty", IsReadOnly = true, IsRpEnabled = GenerateRpProperty.Generate, IsRpReadOnly = false, DataRequest = ApiDataReaderRequest.Read)]
        [ApiProperty(ApiName = "StrippingLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/StrippingLengthRO/*", ApiClassNames = new string[]{"OccWdPin"},
            PropertyType = "LengthProperty", IsReadOnly = true, IsRpEnabled = GenerateRpProperty.Generate, IsRpReadOnly = false, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnStripLength", Description = "pgdStripLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder StripLength
        {
            get
            {
                return GetPinStripLength().ValueHolder;
            }
        }

        /// <summary>
        /// Gets the parent harness property
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddToHarness, QUADATO.Harness.Designer", Name = "pgnHarness", Description = "pgdHarness", Category = "pgcGeneral")]
        public override BaseOccurrence PG_Harness
        {
            get { return base.PG_Harness; }
            set
            {
                // Wire terminals on the pin are moved into the new harness only while no wire is
                // attached; when connected, only the pin's own harness is changed.
                if(!Connected)
                    RelationsContructor.CreateHarnessRelation(Children.OfType<OccWireTerminal>(), value as OccHarness);
                base.PG_Harness = value;
            }
        }

        /// <summary>
        /// Get by pin info, or preferred plating from parent if is not customized
        /// </summary>
        public Property GetPreferedPlating()
        {
            // A customized pin takes plating straight from PinInfo; PinInfo is not null-checked on
            // this path, so a customized pin must have a resolvable PinInfo.
            if (_customized)
                return new Property(UNIT_CLASS.STRING, new ValueHolder(PinInfo.Plating));

            if (Connector != null)
                return Connector.GetPreferedPlating();

            if (SpecialComponent != null)
                return SpecialComponent.GetPreferedPlating();

            // do not know if this pin has connector or SC as parent (most likely not possible)
            return new Property(new PropDef(UNIT_CLASS.LENGTH, string.Empty, PROP_TYPE.DATA), true);
        }

        /// <summary>
        /// Returns/sets the name of the pin occurrence.
        /// </summary>
        [Editable(Name = "pgnName", Description = "pgdName", Category = "pgcGeneral")]
        [ForceRefresh]
        public override string Name
        {
            get
            {
                // When designation properties are displayed, the name is derived from FullPinName
                // and assignments are ignored; subclasses that return false keep a plain editable
                // name.
                if (ShouldDisplayPinDesignationProps == false)
                    return base.Name;

                return FullPinName;
            }
            set
            {
                if (ShouldDisplayPinDesignationProps == false)
                    base.Name = value;
            }
        }
        /// <summary>
        /// Composes full designation of pin: PinInfo + " (" + PlugDesignation + ")" 
        /// the "PlugDesignation" is composition of PinDesignations and Level (direction).
        /// </summary>
        [ApiProperty(ApiName = "FullPinName", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/FullPinName/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnFullPinName", Description = "pgdFullPinName", Category = "pgcGeneral", ReadOnly = true)]
        public string FullPinName
        {
            get { return this.ComposeFullPinName(); }
        }

        /// <summary>
        /// Pin direction.(aka Level)
        /// </summary>
        [Editable(Name = "pgnLevel", Description = "pgdLevel", Category = "pgcGeneral")]
        [ForceRefresh]
        public string Level
        {
            // Null fields read as empty strings, while the null itself is kept so that
            // SetUpPinIdentifier can still tell the field was never set.
            get { return _level ?? String.Empty; }
            set { _level = value; AfterRename(); }
        }

        /// <summary>
        /// Aggregate of all designations strings in this PinOccurrence
        /// </summary>
        [Editable(Name = "pgnPlugDT", Description = "pgdPlugDT", Category = "pgcGeneral")]
        [ForceRefresh]
        public string PlugDT
        {
            get { return _plugDT ?? String.Empty; }
            set { _plugDT = value; AfterRename(); }
        }

        /// <summary>
        /// Contact coil index designation.
        /// </summary>
        [ApiProperty(ApiName = "ContactCoilIndex", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ContactCoilIndex/*", ApiClassNames = new string[]{"OccWsPin","OccWdPin"},
            Style = PropertyStyle.Calculated, PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnContactCoilIndex", Description = "pgdContactCoilIndex", Category = "pgcGeneral")]
        [ForceRefresh]
        public string ContactCoilIndex
        {
            get { return _contactCoilIndex ?? String.Empty; }
            set { _contactCoilIndex = value; AfterRename(); }
        }

        /// <summary>
        /// Pin designation string (or technical designation).
        /// </summary>
        [Editable(Name = "pgnPD", Description = "pgdPD", Category = "pgcGeneral")]
        [ForceRefresh]
        public string PinDesignation
        {
            get { return _pinDesignation ?? String.Empty; }
            set { _pinDesignation = value; AfterRename(); }
        }

        /// <summary>
        /// Terminal designation (PinDesignation alias)
        /// </summary>
        [Editable(Name = "pgnTerminalDesignation", Description = "pgdTerminalDesignation", Category = "pgcGeneral")]
        [ForceRefresh]
        public string TerminalDesignation
        {
            get { return PinDesignation; }
            set { PinDesignation = value; }
        }

        /// <summary>
        /// Connection point designations as a single string.
        /// </summary>
        [ApiProperty(ApiName = "ConnectionPointDesignations", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ConnectionPointDesignations/*", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnCPD", Description = "pgdCPD", Category = "pgcGeneral")]
        [ForceRefresh]
        public string ConnectionPointDesignationsString
        {
            get
            {
                // Both directions go through PinInfo's static helpers; the setter splits the text
                // into a new list and then triggers a rename through ConnectionPointDesignations.
                return PinInfo.GetConnectionPointDesignationstring(this.ConnectionPointDesignations);
            }
            set
            {
                ConnectionPointDesignations = new StringList(PinInfo.GetCPDarray(value));
            }
        }

        /// <summary>
        /// Designation of functional definition on this pin - applies to o3_connector definitions of functional pins (e.g. digital input or output)
        /// </summary>
        [ApiProperty(ApiName = "FunctionDefinition", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/FunctionDefinition/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnFunctionDefinition", Description = "pgdFunctionDefinition", Category = "pgcGeneral", ReadOnly = true)]
        public string FunctionDefinitionName
        {
            get
            {
                return FunctionDefinitionFactory.GetFunctionDefinition(PinInfo, true)?.Name ?? string.Empty;
            }
        }

        [Editable(Name = "PinType", Category = "DEBUG", Description = "Pininfo pintype", ReadOnly = true, LRSable = false)]
        public string DBG_PinType
        {
            get => PinInfo?.PinType.ToString();
        }

        /// <summary>
        /// Property editor visibility setting.
        /// </summary>
        public override bool ShowProperty(string name)
        {
            // The checks before the base call force these answers whatever the base decides; the
            // checks after it can only hide properties the base already shows.
            if (name == "P8Exportable")
                return false;

            if (name == "Exportable3D")
                return false;

            if (name == "LibraryName")
                return true;

            if (name == "LibraryVariant") //! Probably should be false since does not have any meaning for pin occurrences and it is for all occurrences equal to FlexParent library variant
                return false;

            if (name == "ERPNumber")
                return false;

            if (name == "ElOptions")
                return true;

            if (name == "Exportable3D")
                return false;

            if (base.ShowProperty(name) == false)
                return false;

            if (name == "Translation_VH")
                return false;

            if (name == "Rotation_VH")
                return false;

            if ("LeadTime" == name)
                return false;

            if ("ManufacturingColor" == name)
                return false;

            if ("Temperature" == name)
                return false;

            if ("MinimumOrderQuantity" == name)
                return false;

            if ("LeadTime_RP" == name)
                return false;

            if ("Temperature_RP" == name)
                return false;

            if ("MinimumOrderQuantity_RP" == name)
                return false;

            if (name == "Name")
                return ! this.ShouldDisplayPinDesignationProps;
            if (name == "FullPinName" || name == "ConnectionPointDesignationsString")
                return this.ShouldDisplayPinDesignationProps;
            if (name == "Level")
            {
                if (this.ShouldDisplayPinDesignationProps)
                {
                    // Without a typed pin info, visibility falls back to the parent connector's
                    // connectable type; with one, the pin type or its supported property list
                    // decides.
                    if (PinInfo == null || PinInfo.PinType == PinType.Undefined)
                        return this.IsParentConnectorOfType(ConnectableObjectType.Pin);
                    return PinInfo.IsPropertySupportedWithPinType(PinProperty.Level);
                }
                return false;
            }
            if (name == "PinDesignation")
            {
                if (this.ShouldDisplayPinDesignationProps)
                {
                    if (PinInfo == null || PinInfo.PinType == PinType.Undefined)
                        return this.IsParentConnectorOfType(ConnectableObjectType.Terminal);
                    // PinDesignation is shown for a standard pin, TerminalDesignation for a
                    // terminal pin, so only one of the two aliases appears for a typed pin.
                    return PinInfo.PinType == PinType.ConnectorPin;
                }
                return false;
            }
            if (name == "TerminalDesignation")
            {
                if (this.ShouldDisplayPinDesignationProps)
                {
                    if (PinInfo == null || PinInfo.PinType == PinType.Undefined)
                        return this.IsParentConnectorOfType(ConnectableObjectType.Pin);
                    return PinInfo.PinType == PinType.TerminalPin;
                }
                return false;
            }
            if (name == "PlugDT")
            {
                if (this.ShouldDisplayPinDesignationProps)
                {
                    if (PinInfo == null || PinInfo.PinType == PinType.Undefined)
                        return this.IsParentConnectorOfType(ConnectableObjectType.Connector);
                    return PinInfo.IsPropertySupportedWithPinType(PinProperty.PlugDesignation);
                }
                return false;
            }
            if (name == "ContactCoilIndex")
            {
                if (this.ShouldDisplayPinDesignationProps)
                {
                    if (PinInfo == null || PinInfo.PinType == PinType.Undefined)
                        return this.IsParentConnectorOfType(ConnectableObjectType.SensorSwitchPushbutton);
                    return PinInfo.IsPropertySupportedWithPinType(PinProperty.ContactCoilIndex);
                }
                return false;
            }
            if (name == "FunctionDefinitionName")
                return FunctionDefinitionName.IsNotNullOrEmpty();

            return true;
        }

        protected virtual bool ShouldDisplayPinDesignationProps
        {
            get { return true; }
        }

        private bool IsParentConnectorOfType(ConnectableObjectType coType)
        {
            OccConnector parCnn = this.Connector;
            return (parCnn != null) && (parCnn.ConnectableObjectType == coType);
        }

        /// <summary>
        /// Forward P8: switch to all dependent occurrences.
        /// </summary>
        [Editable(Name = "pgnP8Exportable", Description = "pgdP8Exportable", Category = "pgcAdvanced")]
        public override bool P8Exportable
        {
            get
            {
                return base.P8Exportable;
            }
            set
            {
                // Slaved occurrences are updated before the pin itself, and only those
                // implementing IPlatformSynchronizable are changed.
                this.GetParentOrganizer().GetSlavedOccs(this, RelationType.PlatformSynchronizeable).Where(o => o is IPlatformSynchronizable).ForEach(o => o.P8Exportable = value);
                base.P8Exportable = value;
            }
        }
        
        /// <summary>
        /// Adds the linked wire terminal of the pin into the list of library linked parts
        /// </summary>
        /// <returns></returns>
        public override List<GUIDVer> GetLibraryLinkedPartsGUIDVer()
        {
            List<GUIDVer> linked = base.GetLibraryLinkedPartsGUIDVer();
            PinInfo pinInfo =  PinInfo;
            if (pinInfo == null)
                return linked;

            // A customized pin info with terminal-on-pin adds its first wire terminal; otherwise
            // the parent library entity's first wire terminal is used when it requires one. At
            // most one terminal is ever added, and empty lists add nothing.
            if (pinInfo.Customized && pinInfo.TerminalOnPin && pinInfo.WireTerminals != null && pinInfo.WireTerminals.Count > 0)
            {
                linked.Add(pinInfo.WireTerminals.First());
            }
            else if (this.PinParentPart != null && this.PinParentPart.GetLibEntity() is PinBaseEnt && (this.PinParentPart.GetLibEntity() as PinBaseEnt).TerminalOnPinRequired &&
                (this.PinParentPart.GetLibEntity() as PinBaseEnt).WireTerminals != null && (this.PinParentPart.GetLibEntity() as PinBaseEnt).WireTerminals.Count > 0)
            {
                linked.Add((this.PinParentPart.GetLibEntity() as PinBaseEnt).WireTerminals.First());
            }

            return linked;
        }

        #endregion Properties
        #region Methods


/// <summary>
/// Returns occurrence actions that should be disabled by default.
/// </summary>
public override OccurrenceActionType GetDefaultDisabledActions()
{
    // Scaling is disabled by default for pins; the constructors assign this to _disabledActions.
    return OccurrenceActionType.Scale;
}

/// <summary>
/// Determines whether harness ID is separated.
/// </summary>
public virtual bool HarnessIDSeparation {
    get {
        IHarnessSeparator ihs = (this.PinParentPart as IHarnessSeparator); 
        return ihs != null && ihs.HarnessIDSeparation; }
    set {}
}

/// <summary>
/// Gets transformation related objects.
/// </summary>
public override List<BaseOccurrence> GetTransformationRelatedObjects()
{
    // Only master connectors count as transformation-related, so the pin moves with its connector
    // rather than on its own.
    return _organizer.GetMasterOccs(this, typeof(OccConnector));
}

/// <summary>
/// Occurrence renderable that is repainted when color or style is set.
/// </summary>
/// <returns>first child renderable, the renderable itself if it has no children, or <c>null</c></returns>
public override IRenderable GetSpecialRenderable()
{
    IRenderable e = GetRenderable();
    if(e != null)
    {
        // Returns the first child if there is one, else the renderable itself; the loop only ever
        // runs once.
        foreach(var c in e.Children)
            return c;
        return e;
    }
    return null;
}

/// <summary>
/// Clones this occurrence.
/// </summary>
public override object Clone()
{
    throw new Exception("The method or operation is not implemented.");
}

/// <summary>
/// Calculates orientation of related entity to given wire.
/// </summary>
/// <returns>Normalized direct orientation vector</returns>
public override Vector3 GetOrientationForWire(OccControlPath wire)
{
        return Orientation.ToNormalized();
}

/// <summary>
/// Handles graphical radius update of this occurrence
/// </summary>
/// <param name="setvalue">if set to <c>true</c> [setvalue].</param>
/// <returns>Defined visual diameter</returns>
public override float UpdateRadius(bool setvalue)
{
    return Radius;
}

/// <summary>
/// Handles graphical radius update of this occurrence tangent to 2nd wire orientation
/// </summary>
/// <param name="setvalue">if set to <c>true</c> [setvalue].</param>
/// <returns>Defined visual 2nd diameter</returns>
public override float UpdateRadius2(bool setvalue)
{
    return UpdateRadius(setvalue);
}

/// <summary>
/// Updates visual style of occurrence
/// </summary>
/// <param name="tryKeepRndColor">if set to <c>true</c> will not change the color known from the library (default)..</param>
public override void UpdateStyle(bool tryKeepRndColor = true)
{
}

/// <summary>
/// Gets a sorted occurrence defining its corresponding structure flags
/// </summary>
public override SortedOccurrences GetStructure()
{
    return new SortedOccsPin() { Occurrence = this, Linked =  GetLinkedStructure() }; //finally we have to set root occurrence and flags for sure
}

/// <summary>
/// Gets main occurrence representing complex entity
/// </summary>
public override BaseOccurrence GetComplexEntityRepresentative()
{
    return this.Connector;
}

/// <summary>
/// Gets main occurrence representing cable unit
/// </summary>
public override BaseOccurrence GetCableUnitRepresentative()
{
    return Connector?.GetCableUnitRepresentative();
}

/// <summary>
/// Gets main occurrence representing assembly
/// </summary>
public override BaseOccurrence GetAssemblyRepresentative()
{
    return this.Connector;
}

/// <summary>
    /// do some cable effected work after load and graphics is fully loaded too
    /// </summary>
public override void AfterFullLoaded(bool graphicsLoaded)
{
    // The base load runs before the identifiers are filled, because SetUpPinIdentifier reads
    // PinInfo, which needs the parent connector relation and its library entity to resolve.
    base.AfterFullLoaded(graphicsLoaded);
    // PinInfo can be null here (no connector or no library entity), in which case
    // SetUpPinIdentifier leaves every designation field untouched.
    SetUpPinIdentifier(PinInfo);
}

/// <summary>
    /// Propagates cable unit if pin is connected only to wire terminals.
    /// </summary>
public override void PropagateCableUnit(OccCableUnit cu)
{
    // Same rule as the harness setter: terminals join the cable unit only when no wire is
    // connected, and only those passing ShouldHaveCUrelation.
    if (!Connected)
    {
        foreach (var wt in this.Children.OfType<OccWireTerminal>().Where(OccCableUnit.ShouldHaveCUrelation))
        {
            cu.AddOccurrence(wt);
        }
    }
    base.PropagateCableUnit(cu);
}

/// <summary>
    /// Implements the relations logic of the connection pin occurrence.
    /// </summary>
    /// <param name="origInvoker">The orig invoker.</param>
    /// <param name="forcedInvoker">The forced invoker.</param>
    /// <param name="prevInvoker">The prev invoker.</param>
    /// <param name="action">The action.</param>
    /// <param name="relHolder">The rel holder.</param>
    /// <param name="data">The data.</param>
    /// <param name="outForcedInvoker">The out forced invoker.</param>
    /// <param name="outContinue">if set to <c>true</c> [out continue].</param>
    /// <param name="outAction">The out action.</param> 
    /// <param name="outData">The out data.</param>
    /// <param name="useSnapshot">Use snapshot if available.</param>
    public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
    {
        var commandItems = new List<DynamicCommandItem>();

        outData = null;
        outContinue = true;
        outAction = RelationAction.Nothing;
        outForcedInvoker = null;

        // Transformations are followed only when the connector passed the signal on; moves
        // arriving from other invokers produce no commands.
        if (action.IsAnyOf(RelationAction.Translation, RelationAction.Scale, RelationAction.Rotation) && prevInvoker is OccConnector)
        {
            commandItems = HandleTransformations(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }
        else if(action == RelationAction.Update)
        {
            // An update redraws the pin when it comes from the connector or the first master
            // assembly, or from the first master support pattern unless that pattern also started
            // the signal.
            if ((prevInvoker is OccConnector) || (_organizer.GetMasterOccsFirstIs<BaseAssemblyOcc>(this) == prevInvoker) ||
                (_organizer.GetMasterOccsFirstIs<OccSupportPattern>(this) == prevInvoker && !(origInvoker is OccSupportPattern)))
            {
                var cmd = new DynamicCommandItem(this, DynamicCommands.GraphicUpdateCommand, null);
                outContinue = true;
                outAction = RelationAction.Update;
                outData = null;
                commandItems.Add(cmd);
            }
        }
        else if (action == RelationAction.Deleted && prevInvoker is OccConnector)
        {
            // A pin goes with its connector (as OccPart with its assembly) and passes the delete
            // on to its virtual pins.
            commandItems.Add(new DynamicCommandItem(this, DynamicCommands.CmdDeleteOcc, null));
            outAction = RelationAction.Deleted;
        }
        
        return commandItems;
    }

/// <summary>
/// Internals the snaphot create.
/// </summary>
/// <param name="origInvoker">The orig invoker.</param>
/// <param name="forcedInvoker">The forced invoker.</param>
/// <param name="prevInvoker">The prev invoker.</param>
/// <param name="action">The action.</param>
/// <param name="relHolder">The rel holder.</param>
/// <param name="data">The data.</param>
/// <param name="outForcedInvoker">The out forced invoker.</param>
/// <param name="outContinue">if set to <c>true</c> [out continue].</param>
/// <param name="outAction">The out action.</param>
/// <param name="outData">The out data.</param>
public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
{
    // Only a move stores a transform snapshot; scale and rotate leave the previous stored value in
    // place.
    if (action == RelationAction.Translation)
    {
        _internalCustomStorage = new TransformSnapshot(Translation, Rotation, Scale, Transform.Matrix);
    }
    outData = null;
    outAction = action;
    outForcedInvoker = null;

    outContinue = true;
}



#endregion
            #region Methods inherited from ITypedGraphOcc<T, R>
            public R3DPinBase ToTypedRenderable()
            {
                return GetRenderable() as R3DPinBase;
            }
            #endregion

            #region Methods inherited from IOccPin
            

            /// <summary>
            /// Gets all loaded wires connected to this pin.
            /// </summary>
            public virtual IEnumerable<IOccWire> GetConnectedWires()
            {
                return _organizer.GetMasterOccsIs<IOccWire, IOccWire>(this);
            }
            #endregion
            #region Properties inherited from IOccPin
            /// <summary>
            /// PinInfo of this pin
            /// </summary>
            public virtual PinInfo PinInfo
            {
                get
                {
                    // The pin info is never stored on the pin; only its ID is kept, and the object
                    // is looked up through the parent connector's library entity on every read, so
                    // a pin without a connector has no PinInfo.
                    if (this.Connector == null)
                        return null;
                    var cb = this.Connector.GetLibEntity() as ConnectorBase;
                    // Indexing Pins with _pinInfoID assumes the ID exists in this connector's
                    // library; GetPinInfo below checks Contains first for callers that cannot
                    // assume that.
                    return (cb != null) ? cb.Pins[this._pinInfoID] : null;
                }
                // Only the ID is kept, so assigning a PinInfo from a different connector library
                // leaves a pin whose getter looks the ID up in its own connector.
                set { _pinInfoID = value.ID; }
            }

            /// <summary>
            /// Returns PinInfo by desired ConnectorType
            /// </summary>
            public PinInfo GetPinInfo(PinBaseEnt cnnBase)
            {
                if (cnnBase == null)
                    return null;
                // Returns null rather than indexing when the ID is absent, so a pin can be matched
                // against another library entity that may not hold it.
                if (cnnBase.Pins.Contains(_pinInfoID) == true)
                    return cnnBase.Pins[_pinInfoID];
                else
                    return null;
            }

            /// <summary>
            /// Meta pin - interface only for compatiblity with
            /// superpin and connpin.
            /// </summary>
            public virtual IOccPin MetaPin
            {
                get { return this.ConnectionPin; }
            }

            #endregion
            #region Properties inherited from IOccPinDesignation

            /// <summary>
            /// Parent connector of this pin
            /// </summary>
            public OccConnector Connector
            {
                get { return _organizer?.GetMasterOccsFirst<OccConnector>(this); }
            }

            /// <summary>
            /// SpecialCompoennt (photo_diode...)
            /// </summary>
            public OccSpecialComponentBase SpecialComponent
            {
                get { return null; }
            }

            /// <summary>
            /// Superpin (staggered...)
            /// </summary>
            public OccSuperPin SuperPin
            {
                get { return null; }
            }

            /// <summary>
            /// Connection pin (twist...)
            /// </summary>
            public OccConnectionPin ConnectionPin
            {
                get
                {
                  
                    return _organizer.GetMasterOccsFirstIs<OccConnectionPin>(this) as OccConnectionPin;
                }
            }
            /// <summary>
            /// Gets the cavity seal.
            /// </summary>
            /// <returns></returns>
            public OccCavitySeal GetCavitySeal()
            {
                if (_organizer!=null)
                    return _organizer.GetSlavedOccsFirstIs<OccCavitySeal>(this) as OccCavitySeal;
                return null;
            }

            /// <summary>
            /// Gets the cavity plug.
            /// </summary>
            /// <returns></returns>
            public OccCavityPlug GetCavityPlug()
            {
                if (_organizer!=null)
                    return _organizer.GetSlavedOccsFirstIs<OccCavityPlug>(this) as OccCavityPlug;
                return null;
            }
            public IOccTerminal GetTerminalOnPin()
            {
                if (_organizer!=null)
                    return _organizer.GetSlavedOccsFirstIs<IOccTerminal>(this) as IOccTerminal;
                return null;
            }
            #endregion

            #region Properties inherited from IOccPin

            /// <summary>
            /// Whether this Pin is connected
            /// </summary>
            public bool Connected
            {
                get
                {
                    // Connected is true when at least one wire is a master of this pin; it is not
                    // null-safe when the organizer is null, unlike Connector.
                    return _organizer.GetMasterOccsIs<IOccWire, IOccWire>(this).Any();
                }
            }

            /// <summary>
            /// Is pin seal required
            /// </summary>
            public bool SealRequired
            {
                get
                {
                    // Each requirement getter uses the pin's own stored flag only when customized;
                    // otherwise it mirrors the connector, and with no connector it reports false.
                    // The setter stores the flag regardless, so a value set while not customized
                    // takes effect only once Customized is turned on.
                    if (_customized)
                        return _sealRequired;
                    if (Connector == null)
                        return false;
                    return Connector.SealRequired;
                }
                set
                {
                    _sealRequired = value;
                    SetDocumentDirty();
                }
            }

            /// <summary>
            /// Is wire terminal required
            /// </summary>
            public bool WireTerminalRequired
            {
                get
                {
                    if (_customized)
                        return _wireTerminalRequired;
                    if (Connector == null)
                        return false;
                    return Connector.WireTerminalRequired;
                }
                set
                {
                    _wireTerminalRequired = value;
                    SetDocumentDirty();
                }
            }

            /// <summary>
            /// Add terminal directly ontop the pin
            /// </summary>
            public bool TerminalOnPinRequired
            {
                get
                {
                    if (_customized)
                        return _terminalOnPinRequired;
                    if (Connector == null)
                        return false;
                    return Connector.TerminalOnPinRequired;
                }
                set
                {
                    _terminalOnPinRequired = value;
                    SetDocumentDirty();
                }
            }

            /// <summary>
            /// Is the plug required
            /// </summary>
            public bool PlugRequired
            {
                get
                {
                    if (_customized)
                        return _plugRequired;
                    if (Connector == null)
                        return false;
                    return Connector.PlugRequired;
                }
                set
                {
                    _plugRequired = value;
                    SetDocumentDirty();
                }
            }

            /// <summary>
            /// Are the pin requirements customized
            /// </summary>
            [ApiProperty(ApiName = "CustomizedPinRequirements", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CustomizedPinRequirements/*", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Read)]
            public bool Customized
            {
                get
                {
                    return _customized;
                }
                set
                {
                    _customized = value;
                    SetDocumentDirty();
                    ResetTreeViewName();
                }
            }

            /// <summary>
            /// Returns pin requirements description.
            /// </summary>
            [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlPinOptions, QUADATO.Harness.Designer", Name = "pgnRequirements", Description = "pgdRequirements", Category = "pgcAdvanced")]
            [ForceRefresh]
            public PinOptions Options
            {
                get
                {
                    // The options snapshot reflects the effective values, i.e. the connector's
                    // values for a non-customized pin, not the stored fields.
                    return new PinOptions(Customized, SealRequired, WireTerminalRequired, TerminalOnPinRequired, PlugRequired);
                }
                set
                {
                    // An indefinable tristate leaves that flag unchanged, so a multi-selection
                    // edit only writes the flags the user actually set. Customized is applied
                    // first, before the four requirement flags.
                    if(value.Customized != Tristate.isIndefinable)
                        Customized = value.IsCustomized();
                    if(value.SealRequired != Tristate.isIndefinable)
                        SealRequired = value.IsSealRequired();
                    if (value.WireTerminalRequired != Tristate.isIndefinable)
                        WireTerminalRequired = value.IsWireTerminalRequired();
                    if (value.TerminalOnPinRequired != Tristate.isIndefinable)
                        TerminalOnPinRequired = value.IsTerminalOnPinRequired();
                    if (value.PlugRequired != Tristate.isIndefinable)
                        PlugRequired = value.IsPlugRequired();
                }
            }

            /// <summary>
            /// Returns parent part of pin.
            /// It can be connector or special component
            /// </summary>
            public BaseOccurrence PinParentPart
            {
                get
                {
                    // Connector takes precedence; SpecialComponent always returns null in this
                    // class, so without a connector the parent is null.
                    return this.Connector != null ? this.Connector : this.SpecialComponent;
                }
            }

            #endregion
            #region "get" functions no params (reference only) inherited from IOccPin

            /// <summary>
            /// Get by pin info, or maximal designated cavity size if is not customized
            /// </summary>
            public Property GetCavitySize()
            {
                // Same pattern as plating: customized reads PinInfo directly, otherwise the parent
                // connector's value is used, and with no parent a predefined empty length property
                // is returned.
                if (_customized)
                    return new Property(UNIT_CLASS.LENGTH, string.Empty, PROP_TYPE.CUSTOM) { ValueHolder = PinInfo.CavitySize };
                if (Connector != null)
                    return Connector.GetCavitySize();
                if (SpecialComponent != null)
                    return SpecialComponent.GetCavitySize();
                return new Property(new PropDef(UNIT_CLASS.LENGTH, string.Empty, PROP_TYPE.DATA), true);
            }

            /// <summary>
            /// Get by pin info, or strip length from parent if is not customized
            /// </summary>
            public Property GetPinStripLength()
            {
                if (_customized)
                    return new Property(UNIT_CLASS.LENGTH, string.Empty, PROP_TYPE.CUSTOM) { ValueHolder = PinInfo.StripLength };
                if(Connector != null)
                    return Connector.GetPinStripLength();
                if (SpecialComponent != null)
                    return SpecialComponent.GetPinStripLength();
                return new Property(new PropDef(UNIT_CLASS.LENGTH, string.Empty, PROP_TYPE.DATA), true);
            }

            /// <summary>
            /// Get by pin info, or extra length from parent if is not customized
            /// </summary>
            public virtual Property GetAddOnLength()
            {
                // Customized pins read the add-on length from PinInfo; otherwise the parent
                // supplies it, so changing the connector's value changes every non-customized pin.
                if (_customized)
                    return new Property(UNIT_CLASS.LENGTH, this.PinInfo.WireAddOnLen);
                else
                    return this.GetExtraLengthFromParent();
            }

            /// <summary>
            /// Returns true if this pin needs cavity seal.
            /// </summary>
            public bool MultiplePinSealRequired
            {
                get
                {
                    if (Connector != null)
                        return Connector.MultiplePinSealRequired;
                    return (SpecialComponent != null) && SpecialComponent.MultiplePinSealRequired;
                }
            }
            #endregion
            #region IOccTransformable implementation

            /// <summary>
            /// Gets all transformation-related occurrences. Used in RelationKnot transformation - MUST be overridden in
            /// any occurrence that can be part of compounded transformation.
            /// </summary>
            /// <returns></returns>
            public IEnumerable<BaseOccurrence> GetTransformableParentOccurence()
            {
                // The connector is the sole transformable parent; it can be null when the pin has
                // no connector relation.
                yield return this.Connector;
            }
            #endregion
            #region Properties inherited from IOccPinDesignation
            /// <summary>
            /// Pin CPDs for Pin and Terminal only
            /// </summary>
            public StringList ConnectionPointDesignations
            {
                // A null list is read back as a fresh empty list, which is not stored, so
                // SetUpPinIdentifier still sees the field as null and fills it from the library.
                get { return _connectionPointDesignations ?? new StringList(0); }
                set { _connectionPointDesignations = value;  AfterRename(); }
            }
            /// <summary>
            /// Reads the pin indentifiers (PinDesignation, CPDs, PlugDt, ContactCoilIndex, Level) form pinInfo
            /// into occurrences identifiers.
            /// </summary>
            public void SetUpPinIdentifier(PinInfo pinInfo)
            {
                // The upgrade path runs first and, when it reports true, the copy from pinInfo
                // below is skipped entirely, so values written by the upgrade are never
                // overwritten here.
                if (this.Upgrade(pinInfo))
                    return;

                if (pinInfo == null)
                    return;

                // Each identifier is copied from the library pin only while the field is still
                // null. An empty string set by the user is not null, so it survives reloads, while
                // a never-set field picks up the library value.
                if (_pinDesignation == null)
                    _pinDesignation = pinInfo.Name;
                if (_connectionPointDesignations == null)
                    _connectionPointDesignations = pinInfo.ConnectionPointDesignations;
                if (_plugDT == null)
                    _plugDT = pinInfo.PlugDesignation;
                if (_contactCoilIndex == null)
                    _contactCoilIndex = pinInfo.ContactCoilIndex;
                if (_level == null)
                    _level = pinInfo.Level;
            }

            // Delegates to UpgradePinOccurrence, passing the five designation fields by ref so
            // that method can rewrite them in place; a true result means the upgrade has already
            // settled the identifiers.
            private bool Upgrade(PinInfo entityPinInfo)
            {
                return this.UpgradePinOccurrence(_organizer, entityPinInfo, ref _pinDesignation, ref _plugDT, ref _level, ref _contactCoilIndex, ref _connectionPointDesignations);
            }
            #endregion
            #region IUVPOccurrence implementation
            /// <summary>
            /// Gets all transformation-related occurrences. Used in RelationKnot transformation - MUST be overridden in
            /// any occurrence that can be part of compounded transformation.
            /// </summary>
            /// <returns></returns>
            public IEnumerable<BaseOccurrence> GetTransformableOccurrences()
            {
                yield return this.Connector;
            }
            #endregion

    }
}
