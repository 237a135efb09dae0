/*
 * Models a special component occurrence in the harness designer: a placed part that takes its
 * size, color, stripping length, cavity size and seals from a SpecialComponentBase library entity
 * and carries slaved virtual pins. Its property setters keep the terminal, seal and plug flags
 * consistent with each other, and they push harness, electrical-option, visibility and export
 * changes down to the virtual pins or graphical accessories. It also acts as its own pin
 * (IOccPin), so most pin-specific members return null or this. Relation signals are filtered in
 * SendSignal before the base class sees them, and CheckPathRelations checks that the control paths
 * linked to the component match those linked to its own nodes.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System.Xml.Serialization;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.Interfaces;

#endregion

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "BaseWsSpecialComponent")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName = "BaseWdSpecialComponent")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "BaseWsRapidSpecialComponent", GenerateAccessEnd = false)]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName = "BaseWdRapidSpecialComponent", GenerateAccessEnd = false)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Manufacturer", "Supplier", "P8Exportable" })]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Exportable3D" }, IgnoreOnlyInClassApiNames = new[] { "BaseWsRapidSpecialComponent", "BaseWdRapidSpecialComponent" }, InheritThisAttribute = true)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "InBom", "Selectable", "Anchored", "Color", "RefDes", "Size_VH", "AddOnLength", "PreferedPlating", "StripLength", "CavitySize", "PlugRequired", "WireTerminalRequired", "TerminalOnPinRequired", "SealRequired", "MultiplePinSealRequired" }, IgnoreOnlyInClassApiNames = new[] { "BaseWsRapidSpecialComponent", "BaseWdRapidSpecialComponent" })]
    public partial class OccSpecialComponentBase : OccOrientedControlPoint, IOccPin, IDesignerOccurrence, IRelationValidator, IVirtualPinCarrierRP, IPinCarrier, IConnectablePart, IUVPDOccSpecialComponentBase
    {
        #region Instance data

        // Per-pin requirement flags, persisted under the short keys in the Serialized attributes.
        // They are written through the properties below, which keep the flags consistent with each
        // other.
        [Serialized("termr")] protected bool _wireTerminalRequired = false;
        [Serialized("termonpin")] protected bool _terminalOnPinRequired = false;
        [Serialized("sealr")] protected bool _sealRequired = false;
        [Serialized("msealreq")] protected bool _multiSealRequired = false;
        [Serialized("plugr")] protected bool _plugRequired = false;
        // Only written through the Customized property; unlike the other flags, changing it does
        // not mark the document dirty.
        [Serialized("cust")] protected bool _customized = false;

        #endregion

        #region Construction and Destruction
        // Parameterless constructor. Like the organizer constructor, it marks the occurrence as
        // independent.
        public OccSpecialComponentBase()
        {
            _independent = true;
        }

        // Attaches the occurrence to the given organizer through the base constructor and marks it
        // as independent.
        public OccSpecialComponentBase(FlexBaseOrganizer workspace) : base(workspace)
        {
            _independent = true;
        }
        #endregion

        #region Properties

        #region Conduit properties

        // Alias for Name. ShowProperty hides "Name", so in the property grid this is the way the
        // name gets edited.
        [ApiProperty(ApiName = "RefDes",
	        DocumentationFile = "../../Documentation/docsOccProperties.xml",
	        DocumentationPath = "docs/members[@name='Properties']/RefDes/*",
	        PropertyType = "TextProperty",
	        DataRequest = ApiDataReaderRequest.None)]
        [Editable(Name =            "pgnREFDES",
                  Description =     "pgdREFDES",
                  Category =        "pgcGeneral")]
        [ForceRefresh]
        public string RefDes
        {
            get
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }

        // Hands the occurrence itself to the super-pin editor. The setter ignores assignments,
        // because the editor changes the occurrence in place.
        [Editable(Editor =          "QUADATO.Harness.Designer.Controls.PropEditors.ctrlSuperPinEditor, QUADATO.Harness.Designer",
                  Name =            "pgnEditor",
                  Description =     "pgdEditor",
                  Category =        "pgcGeneral")]
        public BaseOccurrence Edit
        {
            get { return this; }
            set {}
        }

        // Read-only diameter taken straight from the library entity. It dereferences LibEntity
        // without a null check, so a library entity must be present.
        [ApiProperty(ApiName = "Size",
	        DocumentationFile = "../../Documentation/docsOccProperties.xml",
	        DocumentationPath = "docs/members[@name='Properties']/Size/*",
	        PropertyType = "LengthProperty",
	        IsReadOnly = true, 
	        DataRequest = ApiDataReaderRequest.None)]
        [Editable(Name =            "pgnSize",
                  Description =     "pgdSize",
                  Category =        "pgcGeneral",
                  UnitClass =       UNIT_CLASS.LENGTH)]
        public ValueHolder Size_VH
        {
            get
            {
                return LibEntity.Size.ValueHolder;
            }
        }

        // Color always comes from the library entity. Assignments are ignored, which keeps the
        // rendered color tied to the library.
        [Editable(Name =            "pgnColor",
                  Description =     "pgdColor",
                  Category =        "pgcGeneral",
                  ReadOnly =        true)]
        public override FlexColor Color
        {
            get
            {
                return (FlexColor)LibEntity.Color;
            }
            set {}
        }

        // Creates harness relations for every slaved virtual pin before the component itself joins
        // the harness. A value that is not an OccHarness is passed on as null.
        [Editable(Editor =          "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddToHarness, QUADATO.Harness.Designer",
                  Name =            "pgnHarness",
                  Description =     "pgdHarness",
                  Category =        "pgcGeneral")]
        public override BaseOccurrence PG_Harness
        {
            get { return base.PG_Harness; }
            set
            {
                RelationsContructor.CreateHarnessRelation(_organizer.GetSlavedOccs<OccVirtualPin>(this), value as OccHarness);
                base.PG_Harness = value;
            }
        }

        // Read-only view of the library add-on length. It is null when there is no library entity.
        [ApiProperty(ApiName = "FixedExtraLength",
	        DocumentationFile = "../../Documentation/docsOccProperties.xml",
	        DocumentationPath = "docs/members[@name='Properties']/FixedExtraLength/*",
	        PropertyType = "LengthProperty",
	        IsReadOnly = true,
	        DataRequest = ApiDataReaderRequest.None)]
        [Editable(Name =            "pgnAddOnLength",
                  Description =     "pgdAddOnLength",
                  Category =        "pgcGeneral",
                  UnitClass =       UNIT_CLASS.LENGTH)]
        public ValueHolder AddOnLength
        {
            get 
            {
                return GetAddOnLength()?.ValueHolder;
            }
        }
        // Read-only. Unlike the other library-derived values, it never returns null, because
        // GetPreferedPlating falls back to an empty text property.
        [ApiProperty(ApiName = "PreferredCoating",
	        DocumentationFile = "../../Documentation/docsOccProperties.xml",
	        DocumentationPath = "docs/members[@name='Properties']/PreferredCoating/*",
	        PropertyType = "TextProperty",
	        IsReadOnly = true,
	        DataRequest = ApiDataReaderRequest.None)]
        [Editable(Name =            "pgnPreferedPlating",
                  Description =     "pgdPreferedPlating",
                  Category =        "pgcGeneral",
                  UnitClass =       UNIT_CLASS.NONE)]
        public ValueHolder PreferedPlating
        {
            get
            {
                return GetPreferedPlating()?.ValueHolder;
            }
        }
        // Read-only stripping length from the library entity, or null when there is none.
        [ApiProperty(ApiName = "StrippingLength",
	        DocumentationFile = "../../Documentation/docsOccProperties.xml",
	        DocumentationPath = "docs/members[@name='Properties']/StrippingLength/*",
	        PropertyType = "LengthProperty",
	        IsReadOnly = true,
	        DataRequest = ApiDataReaderRequest.None)]
        [Editable(Name =            "pgnStripLength",
                  Description =     "pgdStripLength",
                  Category =        "pgcGeneral",
                  UnitClass =       UNIT_CLASS.LENGTH,
                  ReadOnly =        true)]
        public ValueHolder StripLength
        {
            get
            {
                return GetPinStripLength()?.ValueHolder;
            }
        }
        // Read-only cavity size from the library entity, or null when there is none.
        [ApiProperty(ApiName = "CavitySize",
	        DocumentationFile = "../../Documentation/docsOccProperties.xml",
	        DocumentationPath = "docs/members[@name='Properties']/CavitySize/*",
	        PropertyType = "LengthProperty",
	        IsReadOnly = true,
	        DataRequest = ApiDataReaderRequest.None)]
        [Editable(Name =            "pgnCavitySize",
                  Description =     "pgdCavitySize" ,
                  Category =        "pgcGeneral",
                  UnitClass =       UNIT_CLASS.LENGTH,
                  ReadOnly =        true)] 
        public ValueHolder CavitySize
        {
            get
            {
                return GetCavitySize()?.ValueHolder;
            }
        }

        // Plain flag with no dependency on the other requirement flags. Setting it marks the
        // document dirty.
        [ApiProperty(ApiName = "CavityPlugRequired",
	        DocumentationFile = "../../Documentation/docsOccProperties.xml",
	        DocumentationPath = "docs/members[@name='Properties']/CavityPlugRequired/*",
	        PropertyType = "BooleanProperty",
	        DataRequest = ApiDataReaderRequest.None)]
        [Editable(Name =            "pgnPlugRequired",
                  Description =     "pgdPlugRequired",
                  Category =        "pgcAdvanced")]
        public bool PlugRequired
        {
            get { return _plugRequired; }
            set 
            { 
                _plugRequired = value;
                SetDocumentDirty();
            }
        }

        // Clearing this flag also clears _terminalOnPinRequired, because a terminal on the pin
        // requires a wire terminal. The field is written directly, so TerminalOnPinRequired's
        // setter is not re-entered.
        [ApiProperty(ApiName = "WireTerminalRequired",
	        DocumentationFile = "../../Documentation/docsOccProperties.xml",
	        DocumentationPath = "docs/members[@name='Properties']/WireTerminalRequired/*",
	        PropertyType = "BooleanProperty",
	        DataRequest = ApiDataReaderRequest.None,
	        Style = PropertyStyle.ReadOnly)]
        [Editable(Name =            "pgnWireTerminalRequired",
                  Description =     "pgdWireTerminalRequired",
                  Category =        "pgcAdvanced")]
        [ForceRefresh]
        public bool WireTerminalRequired
        {
            get { return _wireTerminalRequired; }
            set 
            { 
                _wireTerminalRequired = value;
                if (!_wireTerminalRequired)
                {
                    _terminalOnPinRequired = false;
                }
                SetDocumentDirty();
            }
        }

        // Setting this flag to true forces _wireTerminalRequired to true. Together with
        // WireTerminalRequired, this keeps the rule that TerminalOnPinRequired implies
        // WireTerminalRequired.
        [ApiProperty(ApiName = "WireTerminalOnPinRequired",
	        DocumentationFile = "../../Documentation/docsOccProperties.xml",
	        DocumentationPath = "docs/members[@name='Properties']/WireTerminalOnPinRequired/*",
	        PropertyType = "BooleanProperty",
	        DataRequest = ApiDataReaderRequest.None,
	        Style = PropertyStyle.ReadOnly)]
        [Editable(Name =            "pgnTerminalOnPin",
                  Description =     "pgdTerminalOnPin",
                  Category =        "pgcAdvanced")]
        [ForceRefresh]
        public bool TerminalOnPinRequired
        {
            get { return _terminalOnPinRequired; }
            set 
            { 
                _terminalOnPinRequired = value;
                if (_terminalOnPinRequired)
                {
                    _wireTerminalRequired = true;
                }
                SetDocumentDirty();
            }
        }

        // SealRequired and MultiplePinSealRequired exclude each other. Setting one to true sets
        // the other to false through its property. That nested call receives false, so it does not
        // recurse back. For example, SealRequired = true sets MultiplePinSealRequired to false,
        // which only clears _multiSealRequired and marks the document dirty.
        [ApiProperty(ApiName = "CavitySealRequired",
	        DocumentationFile = "../../Documentation/docsOccProperties.xml",
	        DocumentationPath = "docs/members[@name='Properties']/CavitySealRequired/*",
	        PropertyType = "BooleanProperty",
	        DataRequest = ApiDataReaderRequest.None,
	        Style = PropertyStyle.ReadOnly)]
        [Editable(Name =            "pgnSealRequired",
                  Description =     "pgdSealRequired",
                  Category =        "pgcAdvanced")]
        [ForceRefresh]
        public bool SealRequired
        {
            get { return _sealRequired; }
            set 
            { 
                _sealRequired = value;
                if (value)
                {
                    MultiplePinSealRequired = false;
                }
                SetDocumentDirty();
            }
        }
        
        // Mirror of SealRequired: setting this to true clears the single seal flag through its
        // property.
        [ApiProperty(ApiName = "MultipleSealRequired",
	        DocumentationFile = "../../Documentation/docsOccProperties.xml",
	        DocumentationPath = "docs/members[@name='Properties']/MultipleSeal/*",
	        PropertyType = "BooleanProperty",
	        DataRequest = ApiDataReaderRequest.None,
	        Style = PropertyStyle.ReadOnly)]
        [Editable(Name =            "pgnMultiSealRequired",
                  Description =     "pgdMultiSealRequired",
                  Category =        "pgcAdvanced")]
        [ForceRefresh]
        public bool MultiplePinSealRequired
        {
            get { return _multiSealRequired; }
            set
            {
                _multiSealRequired = value;
                if (value)
                {
                    SealRequired = false;
                }
                SetDocumentDirty();
            }
        }

        // Null when the occurrence has no library entity or its library entity is not a
        // SpecialComponentBase.
        public SpecialComponentBase LibEntity => GetLibEntity() as SpecialComponentBase;

        // The base options are stored first, then the same value is propagated to every slaved
        // virtual pin.
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions",
            Name = "pgnElOptions",
            Description = "pgdElOptions",
            Category = "pgcAdvanced")]
        public override ExchElOptions ElOptions
        {
            get { return base.ElOptions; }
            set
            {
                base.ElOptions = value;
                PropagateElOptions(_organizer.GetSlavedOccs<OccVirtualPin>(this), value);
            }
        }

        // Setting the flag writes the value to every pin that is a BaseOccurrence before storing
        // it on the component. Reading it only consults the component's own value.
        [Editable(Name =            "pgnP8Exportable",
                  Description =     "pgdP8Exportable",
                  Category =        "pgcAdvanced")]
        public override bool P8Exportable
        {
            get { return GetP8Exportable(); }
            set 
            {
                GetPins().OfType<BaseOccurrence>().ForEach((BaseOccurrence o) => { o.P8Exportable = value; });
                SetP8Exportable(value);
            }
        }
        #endregion

        // Delegates to GetComponentType, which reports a failure and returns the default value
        // when no special-component library entity exists.
        public SpecialComponentType SpecialComponentType => GetComponentType();

        // Starts from the base list of linked part GUIDVers. The seals of the library entity are
        // appended only when bit value 8 is set in its Options number.
        public override List<GUIDVer> GetLibraryLinkedPartsGUIDVer()
        {
            List<GUIDVer> gUIDVers = base.GetLibraryLinkedPartsGUIDVer();
            SpecialComponentBase libEntity = LibEntity;
            if (libEntity != null && ((int)libEntity.Options.ValueHolder.NumVal & 8) == 8)
            {
                foreach (GUIDVerClass seal in libEntity.Seals)
                {
                    gUIDVers.Add((GUIDVer)seal);
                }
            }
            return gUIDVers;
        }

        // After the base value is stored, selectability is propagated to the graphical
        // accessories.
        [Editable(Name = "pgnSelectable",
            Description = "pgdSelectable",
            Category = "pgcGeneral")]
        public override bool Selectable
        {
            get { return base.Selectable; }
            set
            {
                base.Selectable = value;
                PropagateSelectability(GetGraphicalAccessories(), value);
            }
        }

        // A request to show the component is ignored when Designer.IsPartOfConfiguration returns
        // false. Hiding always goes through. The non-short-circuit & evaluates the configuration
        // check even when value is false. When the change is applied, it reaches the virtual pins
        // first and then the graphical accessories.
        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                if (!Designer.IsPartOfConfiguration(this) & value)
                {
                    return;
                }

                base.Visible = value;
                PropagateVisibility(_organizer.GetSlavedOccs<OccVirtualPin>(this), value);
                PropagateVisibility(GetGraphicalAccessories(), value);
            }
        }

        // User visibility is only propagated to the graphical accessories, not to the virtual
        // pins.
        public override bool VisibleByUser
        {
            get { return base.VisibleByUser; }
            set
            {
                base.VisibleByUser = value;
                PropagateVisibleByUser(GetGraphicalAccessories(), value);
            }
        }

        #endregion

        #region Private/protected methods

        // Computes the marker radius. With at least one master control path, the radius is the
        // larger of the base-computed radius (base.UpdateRadius(false), which does not store) and
        // RadiusLib. Without a path it is just RadiusLib. For example, a library size of 4 gives
        // RadiusLib 2, and a base radius of 3 then gives 3. Radius is assigned only when setvalue
        // is true.
        public override float UpdateRadius(bool setvalue)
        {
            float radius;

            if (_organizer.GetMasterOccsIs<OccControlPath>(this, true).Any())
            {
                radius = MathUtils.Max(base.UpdateRadius(false), RadiusLib);
            }
            else
            {
                radius = RadiusLib;
            }

            if (setvalue)
                Radius = radius;

            return radius;
        }

        // Unlike UpdateRadius, this always takes the larger of the base radius and RadiusLib,
        // whether or not control paths are attached.
        public override float UpdateRadius2(bool setvalue)
        {
            float radius = MathUtils.Max(base.UpdateRadius2(false), RadiusLib);

            if (setvalue)
                Radius = radius;

            return radius;
        }

        // Returns a zero vector for every wire, so wires get no preferred direction from this
        // component.
        public override Vector3 GetOrientationForWire(OccControlPath wire)
        {
            return Vector3.Zero;
        }

        // Decides property-grid visibility with an ordered chain of name checks. An early true or
        // false answers without consulting base.ShowProperty. Names that fall through every check
        // go to the base and then to a final set of hidden names. For example, with RapidPrototype
        // off and a library entity present, "CostPerItem" reaches the base and is shown if the
        // base allows it. "CostPerUnit" follows the same path but is hidden at the end.
        public override bool ShowProperty(string name)
        {
            if ("P8Exportable" == name)
            {
                if (RapidPrototype)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            // Shown outright only when the organizer is a FlexDesigner whose settings export
            // special components. Otherwise the name falls through to the later checks and the
            // base class.
            if (name == "Exportable3D")
            {
                if ((_organizer as FlexDesigner)?.Settings.ExportSpecialComponents ?? false)
                    return true;
            }
            if ("InBom" == name)
            {
                return true;
            }
            // Anchored is forced visible only for parts that are not assembly subparts. For
            // subparts, the decision falls through to the base class.
            if ("Anchored" == name && !IsAssemblySubpart())
            {
                return true;
            }
            if ("Color" == name)
            {
                return true;
            }
            if ("ElOptions" == name)
            {
                return true;
            }
            if ("PG_Harness" == name)
            {
                return true;
            }
            if ("Selectable" == name)
            {
                return true;
            }
            // In rapid-prototype mode, the regular cost, weight, supplier and library fields are
            // hidden and their _RP counterparts are shown. Cost and weight _RP fields still need a
            // library entity, otherwise they are hidden too.
            if (RapidPrototype)
            {
                if ("CostPerUnit" == name || "CostPerItem" == name)
                {
                    return false;
                }
                if ("WeightPerUnit" == name || "WeightPerItem" == name)
                {
                    return false;
                }
                if ("Temperature" == name)
                {
                    return false;
                }
                if ("LeadTime" == name)
                {
                    return false;
                }
                if ("MinimumOrderQuantity" == name)
                {
                    return false;
                }
                if ("ManufacturingColor" == name)
                {
                    return false;
                }
                if ("PG_SupplierID" == name)
                {
                    return false;
                }
                if ("PG_ManufacturerID" == name)
                {
                    return false;
                }
                if ("CostPerUnit_RP" == name || "CostPerItem_RP" == name)
                {
                    if (GetLibEntity() == null)
                    {
                        return false;
                    }
                }
                if ("WeightPerUnit_RP" == name || "WeightPerItem_RP" == name)
                {
                    if (GetLibEntity() == null)
                    {
                        return false;
                    }
                }
                if ("Temperature_RP" == name)
                {
                    return true;
                }
                if ("LeadTime_RP" == name)
                {
                    return true;
                }
                if ("MinimumOrderQuantity_RP" == name)
                {
                    return true;
                }
                if ("ManufacturingColor_RP" == name)
                {
                    return true;
                }
                if ("LibraryName" == name)
                {
                    return false;
                }
                if ("LibraryVariant" == name)
                {
                    return false;
                }
                if ("ERPNumber" == name)
                {
                    return false;
                }
            }
            else
            {
                if ("CostPerUnit" == name || "CostPerItem" == name)
                {
                    if (GetLibEntity() == null)
                    {
                        return false;
                    }
                }
                if ("WeightPerUnit" == name || "WeightPerItem" == name)
                {
                    if (GetLibEntity() == null)
                    {
                        return false;
                    }
                }
                if ("Temperature" == name)
                {
                    return true;
                }
                if ("LeadTime" == name)
                {
                    return true;
                }
                if ("MinimumOrderQuantity" == name)
                {
                    return true;
                }
                if ("ManufacturingColor" == name)
                {
                    return true;
                }
                if ("PG_SupplierID" == name)
                {
                    return true;
                }
                if ("PG_ManufacturerID" == name)
                {
                    return true;
                }
                if ("CostPerUnit_RP" == name || "CostPerItem_RP" == name)
                {
                    return false;
                }
                if ("WeightPerUnit_RP" == name || "WeightPerItem_RP" == name)
                {
                    return false;
                }
                if ("Temperature_RP" == name)
                {
                    return false;
                }
                if ("LeadTime_RP" == name)
                {
                    return false;
                }
                if ("MinimumOrderQuantity_RP" == name)
                {
                    return false;
                }
                if ("ManufacturingColor_RP" == name)
                {
                    return false;
                }
                if ("LibraryName" == name)
                {
                    return true;
                }
                if ("LibraryVariant" == name)
                {
                    return true;
                }
                if ("ERPNumber" == name)
                {
                    return true;
                }
            }
            // Only names not already decided above reach the base class. After it, a few names are
            // always hidden: the per-unit cost and weight fields, and Name, which is edited
            // through RefDes.
            if (!base.ShowProperty(name))
            {
                return false;
            }
            if ("CostPerUnit" == name)
            {
                return false;
            }
            if ("WeightPerUnit" == name)
            {
                return false;
            }
            if ("CostPerUnit_RP" == name)
            {
                return false;
            }
            if ("WeightPerUnit_RP" == name)
            {
                return false;
            }
            if ("Name" == name)
            {
                return false;
            }
            // Alternative parts are listed only for a top-level part that actually has
            // alternatives.
            if ("PG_AlternativeParts" == name)
            {
                if (IsAssemblySubpart() || this == null || GetAlternativeParts().Count == 0)
                {
                    return false;
                }
            }
            // The add-virtual-pin editor is offered only in rapid-prototype mode.
            if ("AddRPVirtualPin" == name)
            {
                return RapidPrototype;
            }
            return true;
        }

        // Gets and sets the stored option-ID list object itself, so callers share that list
        // instance.
        public override List<string> ElOptionsIDs
        {
            get { return _elOptions; }
            set { _elOptions = value; }
        }

        // Intentionally empty: the color comes from the library entity through Color and
        // CreateRenderable rather than from a style update.
        public override void UpdateStyle(bool tryKeepRndColor = true) {}

        // The radius argument is only passed to the R3DSplice constructor. Right after that,
        // Radius is overwritten with RadiusLib, so the drawn size always follows the library size.
        protected override R3DControlPoint CreateRenderable(Point3 center, float radius)
        {
            R3DSplice rend = new R3DSplice(center, radius, RndParams);
            rend.Radius = RadiusLib;
            rend.Color = Color;
            return rend;
        }

        // Filters relation signals before they reach the base control-point logic. All out values
        // start as "stop, do nothing". Create and Break are handled here completely and never
        // reach the base. Translation, Rotation and Update are stopped for the sources listed
        // below. Any other action, or a move from another source, goes to base.SendSignal.
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot = false)
        {
            List<DynamicCommandItem> dynCommands = new List<DynamicCommandItem>();

            outContinue = false;
            outAction = RelationAction.Nothing;
            outForcedInvoker = null;
            outData = null;

            // On create or break, the returned list collects the commands for the caller to run:
            // validity updates and, last, a radius update of this control point.
            if (action == RelationAction.Create || action == RelationAction.Break)
            {
                // When the signal comes from a bundle or twist, the signal continues with Ignore.
                // The first master relation to a bundle other than the signalling one is looked
                // up. If that relation is valid, a SetRelationValidity command is queued for its
                // occurrence and the relation is marked invalid.
                if (prevInvoker.IsTypeof<OccBundle>() || prevInvoker.IsTypeof<OccTwist>())
                {
                    outContinue = true;
                    outAction = RelationAction.Ignore;
                    List<IRelation> rels = _organizer.GetMasterRelationsOcc(ID).Where(rel => _organizer.GetOccurrenceByRel(rel).ObjectIs<OccBundle>()).ToList();

                    string id = ((BaseOccurrence)prevInvoker).ID;
                    IRelation rel2 = rels.FirstOrDefault(rel => _organizer.GetOccurrenceByRel(rel).ID != id);
                    if (rel2 != null && rel2.IsValid)
                    {
                        dynCommands.Add(new DynamicCommandItem(_organizer.GetOccurrenceByRel(rel2), DynamicCommands.SetRelationValidity, true));
                        rel2.IsValid = false;
                    }
                }
                // When the first SpliceLine master is the one creating the relation, the signal
                // continues as Create with a SetRelationValidity command for this component. This
                // overrides the Ignore set just above if both conditions hold.
                if (action == RelationAction.Create && _organizer.GetMasterOccsFirst(this, RelationType.SpliceLine) == prevInvoker)
                {
                    DynamicCommandItem pp = new DynamicCommandItem(this, DynamicCommands.SetRelationValidity, null);
                    outContinue = true;
                    outAction = RelationAction.Create;
                    outData = null;
                    dynCommands.Add(pp);
                }

                // Whatever the source, relations between the signalling occurrence and this
                // component are marked invalid. The radius update queued next recomputes the
                // marker size.
                _organizer.SetRelationsValidity((BaseOccurrence)prevInvoker, this, false);

                dynCommands.Add(new DynamicCommandItem(this, DynamicCommands.CmdUpdateControlPoint, UpdateMode.Radius));

                return dynCommands;
            }

            if (action == RelationAction.Translation || action == RelationAction.Rotation || action == RelationAction.Update)
            {
                // Movement from an exact OccEndPoint (not subclasses, given the GetType
                // comparison) or from any layout element stops here with no commands. That way
                // those moves are not passed on to the base handling.
                if (prevInvoker.GetType() == typeof(OccEndPoint) || prevInvoker is OccLayoutElement)
                {
                    return dynCommands;
                }
                // Moves coming from the splice line that owns this component, or from one of its
                // own accessories, are stopped too. The return is an empty list with outContinue
                // false.
                if (prevInvoker == _organizer.GetMasterOccsFirst(this, RelationType.SpliceLine))
                {
                    return dynCommands;
                }
                if (prevInvoker is BaseOccurrence occ && ReferenceEquals(occ.AccessoryMaster, this))
                {
                    return dynCommands;
                }
            }

            return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }

        #endregion

        #region Accesories methods

        // Builds the generic splice structure first, then replaces its Pins with the sub-ordered
        // structures of the slaved virtual pins.
        public override SortedOccurrences GetStructure()
        {
            var splice = this.GetStructure<SortedOccsSplice>();
            splice.Pins = GetSuborderedStructure<OccVirtualPin, SortedOccsPin>().ToList();

            return splice;
        }

        // Empty hook for adding extra properties to custom reports. Derived classes can override
        // it.
        public virtual void FillCustomReportProperties(Dictionary<string, Core.Props.Property> properties) { }

        #endregion

        #region Interface: IPinCarrier

        // A special component reports no directly connected wires through this interface.
        public IEnumerable<IOccWire> GetConnectedWires() => Enumerable.Empty<IOccWire>();

        #endregion

        #region Interface: IOccPin

        #region DesignProperties : IOccPin

        // The IOccPin members that describe a connector pin return null or ignore assignments. The
        // members that describe the part return this component itself.
        public PinInfo PinInfo { get => null; set { } }

        public PinInfo GetPinInfo(PinBaseEnt cnnBase) => null;

        public OccConnector Connector => null;

        public OccSpecialComponentBase SpecialComponent => this;

        public OccSuperPin SuperPin => null;

        public OccConnectionPin ConnectionPin => null;

        public BaseOccurrence PinParentPart => this;

        public bool MultiWireTerminal
        {
            get => false;
            set { }
        }

        // Builds a fresh PinOptions from the current flags on every read. On write, each field
        // that is not isIndefinable is applied through its property, in this order: Customized,
        // Seal, WireTerminal, TerminalOnPin, Plug. Because of the order, WireTerminalRequired
        // false together with TerminalOnPinRequired true ends with both flags true.
        public PinOptions Options
        {
            get => new PinOptions(
                Customized, 
                SealRequired, WireTerminalRequired, TerminalOnPinRequired, 
                PlugRequired); 
            set
            {
                if (value.Customized != Tristate.isIndefinable)
                {
                    Customized = value.IsCustomized();
                }
                if (value.SealRequired != Tristate.isIndefinable)
                {
                    SealRequired = value.IsSealRequired();
                }
                if (value.WireTerminalRequired != Tristate.isIndefinable)
                {
                    WireTerminalRequired = value.IsWireTerminalRequired();
                }
                if (value.TerminalOnPinRequired != Tristate.isIndefinable)
                {
                    TerminalOnPinRequired = value.IsTerminalOnPinRequired();
                }
                if (value.PlugRequired != Tristate.isIndefinable)
                {
                    PlugRequired = value.IsPlugRequired();
                }
            }
        }

        public bool Customized
        {
            get { return _customized; }
            set { _customized = value; }
        }

        // These lookups return the first slaved occurrence of the requested kind. They return null
        // when there is none or when the organizer is null.
        public OccCavitySeal GetCavitySeal() => _organizer?.GetSlavedOccsFirstIs<OccCavitySeal>(this) as OccCavitySeal;

        public OccCavityPlug GetCavityPlug() => _organizer?.GetSlavedOccsFirstIs<OccCavityPlug>(this) as OccCavityPlug;

        public IOccTerminal GetTerminalOnPin() => _organizer?.GetSlavedOccsFirstIs<IOccTerminal>(this) as IOccTerminal;

        // True when at least one wire is a master of this component. Unlike the lookups above, it
        // assumes an organizer is set.
        public bool Connected => _organizer.GetMasterOccsFirstIs<OccWire>(this) is OccWire;

        #endregion

        #region Occurrence related properties : IOccPin

        #region IOccPin

        public BaseOccurrence ParentOfPins => this;

        // Returns the list built fresh by the Pins property, so changes to it are not stored.
        public List<IOccPin> GetPins()
        {
            return Pins;
        }

        // Returns null, not an empty sequence, when no pin implements IPinDesignation. Each pin is
        // matched using its own pin type, falling back to SplicePin.
        public IEnumerable<IOccPin> FindMatchingPins(PinID pin)
        {
            var pins = GetPins().OfType<IPinDesignation>().ToList();

            if (!pins.Any()) return null;

            return pins
                   .Where(p => p.HasMatchingPin(pin, (p as IOccPin)?.GetPinType() ?? GetPinType()))
                   .Select(w => (IOccPin)w);
        }

        public PinType GetPinType() => PinType.SplicePin;

        #endregion

        #region Radius related metrics properties

        public Core.Props.Property GetPinStripLength()
        {
            return LibEntity?.StripLen;
        }
        public Core.Props.Property GetAddOnLength()
        {
            return LibEntity?.AddOnLen;
        }
        public Core.Props.Property GetCavitySize()
        {
            return LibEntity?.CavitySize;
        }

        // Half the library size, i.e. the radius. A size of 6 gives 3. Needs a library entity.
        public float RadiusLib => (float)LibEntity.Size.ValueHolder.NumVal * 0.5f;

        #endregion

        #endregion

        // Creates a splice marker sized and colored from the library entity. It is added to the
        // current view's scene before the graphics are attached to that same scene.
        public void CreateSpliceRenderable(Point3 center)
        {
            var rend = new R3DSplice(center, 0f, RndParams)
            {
                Radius = (float)LibEntity.Size.ValueHolder.NumVal / 2f,
                Color = (FlexColor)LibEntity.Color
            };

            AddRenderable(rend, _organizer.CurrentView.Scene);
            
            AttachGraphics(_organizer.CurrentView.Scene);
        }

        // Slaved pins, excluding other special components. The component's own pin role is exposed
        // through MetaPin rather than through this list.
        public List<IOccPin> Pins => _organizer.GetSlavedOccsIs<IOccPin, IOccPin>(this)
            .WhereNot((IOccPin pin) => pin is OccSpecialComponentBase).ToList();

        // The comparison is done by the Match extension with the given case sensitivity. Returns
        // null when no pin matches.
        public IOccPin FindPinByName(string name, bool caseSensitive) => Pins.FirstOrDefault(p => p.Name.Match(name, caseSensitive));

        // Falls back to a new empty text property when there is no library entity, so a new
        // instance is created on each such call.
        public Core.Props.Property GetPreferedPlating() => LibEntity?.Finishing ?? new Core.Props.Property(UNIT_CLASS.NONE, new ValueHolder(string.Empty));

        // True only when exactly two bundles are masters of this component. False when the
        // organizer is null.
        public bool IsBundled => _organizer?.GetMasterOccsIs<OccBundle>(this).CountIs(2) ?? false;

        public IOccPin MetaPin => this;

        #endregion

        #region Interface: IRelationValidator

        // Collects the nodes owned by the component and by each of its virtual pins. It compares
        // two sets of control paths: those linked directly to the component that have at least one
        // slaved node, and those linked to any of the collected nodes. The relations are valid
        // only when both sets contain the same paths. For example, a path linked to the component
        // whose nodes are not among the collected nodes makes the result false.
        private bool CheckPathRelations()
        {
            List<OccNode> ownNodes = _organizer.GetSlavedOccsIs<OccNode, OccNode>(this); //get the contained nodes
            ownNodes.AddRange(GetVirtualPins().SelectMany((vp) => _organizer.GetSlavedOccsIs<OccNode, OccNode>(vp))); //get the contained nodes

            //Get lines that belong to the connection relation
            IEnumerable<OccControlPath> linesA = _organizer.GetMasterOccsIs<OccControlPath, OccControlPath>(this); //get linked paths

            //this one needs the access relations to its contents
            IEnumerable<OccControlPath> linesB = ownNodes.SelectMany((OccNode n) => _organizer.GetMasterOccsIs<OccControlPath, OccControlPath>(n));//get linked paths

            linesA = linesA.Distinct().ToList(); //remove duplicates and convert to temporary lists
            linesB = linesB.Distinct().ToList(); //as there might be multiple paths

            linesA = linesA.Where((OccControlPath p) => _organizer.GetSlavedOccsIs<OccNode>(p).Any());

            // Both sides of the non-short-circuit | are evaluated. The result is true only when
            // neither set has a path missing from the other.
            return !((from l in linesA
                      where linesB.NotContains(l)
                      select l).Any() | (from l in linesB
                                         where linesA.NotContains(l)
                                         select l).Any());
        }

        public bool HasValidRelations()
        {
            return CheckPathRelations();
        }

        // Relation correction is not provided for this type and always throws
        // NotSupportedException.
        public void CorrectRelations()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IVirtualPinCarrierRP
        // Hands this component to the add-virtual-pin editor. Assignments are ignored, and
        // ShowProperty only shows it in rapid-prototype mode.
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddRPVirtualPin, QUADATO.Harness.Designer",
            Name = "pgnAddVirtualPin",
            Description = "pgdAddVirtualPin",
            Category = "pgcGeneral")]
        public IVirtualPinCarrierRP AddRPVirtualPin { get => this; set { } }

        // Uses the designation of the first library pin as the virtual-pin name prefix. For
        // example, designation "X" gives "X" followed by the configured name separator, or just
        // "X" when useSeparator is false. Returns an empty string when there are no pins or the
        // designation is blank.
        public string GetRPVirtualPinNamePrefix(bool useSeparator = true)
        {
            string prefix = GetPinInfos().FirstOrDefault()?.ConnectionPointDesignationString ?? "";
            if (!string.IsNullOrWhiteSpace(prefix))
            {
                return prefix + (useSeparator ? StudioSettings.Instance.NameSeparator : "");
            }
            return "";
        }

        #endregion

        #region IVirtualPinCarrier

        // Library pin definitions, or an empty sequence when there is no library entity.
        public IEnumerable<PinInfo> GetPinInfos() => LibEntity?.Pins ?? Enumerable.Empty<PinInfo>();

        public List<OccVirtualPin> GetVirtualPins() => _organizer.GetSlavedOccsIs<OccVirtualPin, OccVirtualPin>(this);

        // The same virtual pins as GetVirtualPins, returned as a new list typed as base
        // occurrences.
        public List<BaseOccurrence> GetAssociatedPins() => GetVirtualPins().Cast<BaseOccurrence>().ToList();
        #endregion

        // Reads the type from the library entity. Without a special-component library entity, it
        // reports the failure through RedPillMod.Fail and returns the enum's default value.
        private SpecialComponentType GetComponentType()
        {
            if (GetLibEntity() is SpecialComponentBase spc)
            {
                return spc.ComponentType;
            }
            else
            {
                Common.RedPillMod.Fail("dev.owner", $"Could not determine Special Component type for {this}");
                return default(SpecialComponentType);
            }
        }
    }
}
