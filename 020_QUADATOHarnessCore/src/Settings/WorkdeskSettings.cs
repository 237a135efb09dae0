/*
 * Holds the workdesk settings as auto-properties that override members of DesignerSettings. Each
 * one carries a Settings attribute with a display-name key, a category path and sometimes an
 * editor type and unit class, plus a Serialized attribute with a short persistence key. Because
 * each override is an auto-property, its value lives in a backing field of this class and never
 * reaches a base implementation; GlobalAddOn is the exception and forwards to the base property.
 * The only logic is in two methods. Clone fills a new instance through the base Clone helper and
 * then carries over ShowDimensions. Reset runs the base reset first and then assigns this class's
 * own defaults for preview layout, path interpolation, dimension visibility and the global add-on
 * flag.
 */
namespace QUADATO.Harness.Core.Settings
{
    using QUADATO.Harness.CodeGenAttributes;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Core.Attributes;
    using QUADATO.Harness.Core.DataStructures;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.Core.Props;
    using global::QUADATO.Harness.MathLib.Algorithms;
    using System;

    /// <summary>
    /// Marked Serializable and exposed under the API name WorkdeskSettings for workdesk documents,
    /// with the type-level persistence name wdsettings. Every Serialized key on the members below
    /// is a distinct string, so no two members share a key.
    /// </summary>
    [Serializable]
    [ApiClass(ApiName = "WorkdeskSettings", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk)]
    [SerializedClass("wdsettings")]
    public class WorkdeskSettings :DesignerSettings
    {
        /// <summary>
        /// Adds no initialisation of its own. The auto-properties declared here start at their type
        /// defaults (null for references, false for flags, zero for numbers and enums) unless base
        /// code assigns them.
        /// </summary>
        public WorkdeskSettings()
            : base()
        {
        }

        /// <summary>
        /// Gets or sets the view layout as one of the 3D camera orientations.
        /// </summary>
        [Settings(Name = "pgnPreviewLayout", Category = "pgcWorkdesk\\Preview")]
        [Serialized("PreviewDSKLayout")]
        public override CommonSettings.Preview3DMode PreviewWLayout
        {
            // Reset in this class sets this to Preview3DMode.Top after the base reset. The
            // Serialized key PreviewDSKLayout is a separate literal, so renaming the property
            // leaves the key unchanged.
            get;
            set;
        }

        /// <summary>
        /// Single default value to create branches with.
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", Name = "pgnDefaultBundleDiameter", Category = "pgcWorkdesk\\Organizers", UnitClass = UNIT_CLASS.LENGTH)]
        [Serialized("defbundlediam")]
        public override ValueHolder DefaultBundleDiameter
        {
            // A ValueHolder with the LENGTH unit class and the ValHolderUnitCtr editor. The same
            // editor string is used for DefaultTwistDiameter, DefaultTwistFactor, DummyPinRadius
            // and CableEndOffset, which differ only in unit class, category and key. Reset here
            // assigns none of them, so they stay null after construction unless base code sets
            // them.
            get;
            set;
        }

        /// <summary>
        /// Default diameter of the twist.
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", Name = "pgnDefaultTwistDiameter", Category = "pgcWorkdesk\\Organizers", UnitClass = UNIT_CLASS.LENGTH)]
        [Serialized("deftwistdiam")]
        public override ValueHolder DefaultTwistDiameter
        {
            get;
            set;
        }

        /// <summary>
        /// Default Twist factor.
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", Name = "pgnDefaultTwistFactor", Category = "pgcWorkdesk\\Organizers", UnitClass = UNIT_CLASS.RATIO)]
        [Serialized("deftwistfactor")]
        public override ValueHolder DefaultTwistFactor
        {
            // Unlike the two diameter settings, it is tagged with the RATIO unit class instead of
            // LENGTH, while sharing their editor and the Organizers category.
            get;
            set;
        }

        /// <summary>
        /// Default bundle color - used only for display reasons.
        /// </summary>
        [Settings(Name = "pgnDefaultBundleColor", Category = "pgcWorkdesk\\Organizers")]
        [Serialized("defbundlecol")]
        public override FlexColor DefaultBundleColor
        {
            // The FlexColor settings in this class (bundle, twist, share point and dummy pin
            // colors) name no Editor, unlike the ValueHolder settings, and none of them is
            // assigned in Reset here.
            get;
            set;
        }

        /// <summary>
        /// Default color for new twist.
        /// </summary>
        [Settings(Name = "pgnDefaultTwistColor", Category = "pgcWorkdesk\\Organizers")]
        [Serialized("deftwistcol")]
        public override FlexColor DefaultTwistColor
        {
            get;
            set;
        }

        /// <summary>
        /// Bundle diameter algorithm
        /// </summary>
        [Settings(Name = "pgnBundleDiamAlg", Category = "pgcWorkdesk\\Organizers")]
        [Serialized("bundlediamalg")]
        public override BundleDiamAlg BundleDiameterAlg
        {
            // An enum-typed setting with no Editor or UnitClass. Reset in this class does not
            // touch it, so it keeps its default or whatever the base assigns.
            get;
            set;
        }

        /// <summary>
        /// Path interpolation algorithm
        /// </summary>
        [Serialized("interpAlg")]
        public override PathInterpolationAlg PathInterpolationAlg
        {
            // Within the Organizers block, this is the only member that has a Serialized key but
            // no Settings attribute, so it gets no display name or category here. Reset in this
            // class assigns it.
            get;
            set;
        }
        /// <summary>
        /// Default ratio of Bundle TurningPoint radius against bundle depending on interpolation algorithm
        /// </summary>
        [Settings(Name = "pgnDefaultBundleInteprolationRadiusRatio", Category = "pgcWorkdesk\\Organizers")]
        [Serialized("BndlInterRadRatio")]
        public override float DefaultBundleInterpolatioRadiusRatio
        {
            // A plain float with no Editor or UnitClass, unlike the ValueHolder lengths around it.
            // Reset here does not set it, so it is 0 after construction unless base code assigns
            // it.
            get;
            set;
        }

        /// <summary>
        /// Relative size of the control points against the main body radius
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.NudControlCPSize", Name = "pgnControlPointSizeRatio", Category = "pgcWorkdesk\\CPoints", UnitClass = UNIT_CLASS.PERCENT)]
        [Serialized("cpsize")]
        public override int ControlPointSizeRatio
        {
            // Stored as an int with the PERCENT unit class and its own NudControlCPSize editor
            // instead of the ValueHolder editor used for lengths. The auto-property enforces no
            // bounds, so any int, including a negative one, can be stored.
            get;
            set;
        }

        /// <summary>
        /// Flag that controls whether control points take over the color
        /// </summary>
        [Settings(Name = "pgnTakeverColor", Category = "pgcWorkdesk\\CPoints")]
        [Serialized("cptakeovercol")]
        public override bool ControlPointTakeoverColor
        {
            // A boolean in the CPoints category with no editor. It is false after construction
            // unless base code sets it.
            get;
            set;
        }

        /// <summary>
        /// Share point color
        /// </summary>
        [Settings(Name = "pgnSharePointColor", Category = "pgcWorkdesk\\CPoints")]
        [Serialized("sharepcol")]
        public override FlexColor SharePointColor
        {
            get;
            set;
        }

        /// <summary>
        /// Dummy pin display color
        /// </summary>
        [Settings(Name = "pgnDummyPinColor", Category = "pgcWorkdesk\\CPoints")]
        [Serialized("dpincol")]
        public override FlexColor DummyPinColor
        {
            get;
            set;
        }
        /// <summary>
        /// Dummy pin Radius
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", Name = "pgnDummyPinRadius", Category = "pgcWorkdesk\\CPoints", UnitClass = UNIT_CLASS.LENGTH)]
        [Serialized("dpinsiz")]
        public override ValueHolder DummyPinRadius
        {
            // Like CableEndOffset below, this is a length in the CPoints category using
            // ValHolderUnitCtr with the LENGTH unit class. A null value is possible, since nothing
            // in this class assigns it.
            get;
            set;
        }

        /// <summary>
        /// Default offset from connector bounding box surface
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", Name = "pgnCableEndOffset", Category = "pgcWorkdesk\\CPoints", UnitClass = UNIT_CLASS.LENGTH)]
        [Serialized("cableendoffset")]
        public override ValueHolder CableEndOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Flag that controls whether to automatically propagate the harness ID.
        /// </summary>
        [Settings(Name = "pgnAutoPropagetHarnessID", Category = "pgcWorkdesk\\Automatisms")]
        [Serialized("autopropagetharnessid")]
        public override bool AutoPropagetHarnessID
        {
            // This flag and the next four booleans make up the Automatisms category. None is
            // assigned in Reset here, so each starts false unless base code sets it.
            get;
            set;
        }

        /// <summary>
        /// Flag that controls whether to automatically propagate electrical options
        /// </summary>
        [Settings(Name = "pgnAutoPropagetElOptions", Category = "pgcWorkdesk\\Automatisms")]
        [Serialized("autopropageteloptions")]
        public override bool AutoPropagetElOptions
        {
            get;
            set;
        }

        /// <summary>
        /// Flag that controls whether as multi wire with be created
        /// on wire terminal creation
        /// </summary>
        [Settings(Name = "pgnMultiWireTerminal", Category = "pgcWorkdesk\\Automatisms")]
        [Serialized("multiwireteminator")]
        public override bool MultiWireTeminator
        {
            get;
            set;
        }

        /// <summary>
        /// Flag determining whether to use middle path positions when computing
        /// automatic length
        /// </summary>
        [Settings(Name = "pgnAutoRouteUseMiddlePts", Category = "pgcWorkdesk\\Automatisms")]
        [Serialized("autorouteusemiddlepts")]
        public override bool AutoRouteUseMiddlePts
        {
            // This flag and AutoRouteOnlyVisible are independent booleans; nothing in this class
            // ties one to the other.
            get;
            set;
        }

        /// <summary>
        /// Flag determining whether to use only visible cables
        /// in automatic length computation
        /// </summary>
        [Settings(Name = "pgnAutoRouteOnlyVisible", Category = "pgcWorkdesk\\Automatisms")]
        [Serialized("autorouteonlyvisible")]
        public override bool AutoRouteOnlyVisible
        {
            get;
            set;
        }

        /// <summary>
        /// Twelve export flags follow, from ExportWires to ExportControlPoints, all under
        /// pgcDataExchange\Export. That is the only category in this class outside pgcWorkdesk.
        /// They have no summaries or editors, and Reset here leaves each one at false unless base
        /// code sets it.
        /// </summary>
        [Settings(Name = "pgnExportWires", Category = "pgcDataExchange\\Export")]
        [Serialized("exwires")]
        public override bool ExportWires
        {
            get;
            set;
        }

        [Settings(Name = "pgnExportCables", Category = "pgcDataExchange\\Export")]
        [Serialized("excables")]
        public override bool ExportCables
        {
            get;
            set;
        }

        [Settings(Name = "pgnExportBundles", Category = "pgcDataExchange\\Export")]
        [Serialized("exbundles")]
        public override bool ExportBundles
        {
            get;
            set;
        }

        [Settings(Name = "pgnExportConnectors", Category = "pgcDataExchange\\Export")]
        [Serialized("exconnectors")]
        public override bool ExportConnectors
        {
            get;
            set;
        }

        [Settings(Name = "pgnExportSpecialComponents", Category = "pgcDataExchange\\Export")]
        [Serialized("exspecialcomponents")]
        public override bool ExportSpecialComponents
        {
            get;
            set;
        }

        [Settings(Name = "pgnExportImportedParts", Category = "pgcDataExchange\\Export")]
        [Serialized("eximportedparts")]
        public override bool ExportImportedParts
        {
            get;
            set;
        }

        [Settings(Name = "pgnExportParts", Category = "pgcDataExchange\\Export")]
        [Serialized("exparts")]
        public override bool ExportParts
        {
            get;
            set;
        }

        [Settings(Name = "pgnExportLeadingParts", Category = "pgcDataExchange\\Export")]
        [Serialized("exleadingparts")]
        public override bool ExportLeadingParts
        {
            get;
            set;
        }

        [Settings(Name = "pgnExportTies", Category = "pgcDataExchange\\Export")]
        [Serialized("exties")]
        public override bool ExportTies
        {
            get;
            set;
        }

        [Settings(Name = "pgnExportLabels", Category = "pgcDataExchange\\Export")]
        [Serialized("exlabels")]
        public override bool ExportLabels
        {
            get;
            set;
        }

        [Settings(Name = "pgnExportCS", Category = "pgcDataExchange\\Export")]
        [Serialized("excs")]
        public override bool ExportCS
        {
            get;
            set;
        }

        [Settings(Name = "pgnExportControlPoints", Category = "pgcDataExchange\\Export")]
        [Serialized("excp")]
        public override bool ExportControlPoints
        {
            get;
            set;
        }

        /// <summary>
        /// Holds wire name template
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateWire", Category = "pgcWorkdesk\\Templates", AllowControlGroup = false)]
        [Serialized("ntwire")]
        public override NameTemplate NameTemplateWire
        {
            // Every NameTemplate property in this class uses the ctrlNameTemplate editor with
            // AllowControlGroup = false; they differ only in display name, category and Serialized
            // key. Each escaped backslash in a category string becomes a single backslash, so
            // pgcWorkdesk\Templates is a two-segment path.
            get;
            set;
        }

        /// <summary>
        /// Holds connector name template
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateConnector", Category = "pgcWorkdesk\\Templates", AllowControlGroup = false)]
        [Serialized("ntconnector")]
        public override NameTemplate NameTemplateConnector
        {
            get;
            set;
        }

        /// <summary>
        /// Holds cable name template
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateCable", Category = "pgcWorkdesk\\Templates", AllowControlGroup = false)]
        [Serialized("ntcable")]
        public override NameTemplate NameTemplateCable
        {
            get;
            set;
        }

        /// <summary>
        /// Holds flat cable name template
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateFlatCable", Category = "pgcWorkdesk\\Templates", AllowControlGroup = false)]
        [Serialized("ntflcable")]
        public override NameTemplate NameTemplateFlatCable
        {
            get;
            set;
        }

        /// <summary>
        /// Holds twist name template
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateTwist", Category = "pgcWorkdesk\\Templates", AllowControlGroup = false)]
        [Serialized("nttwist")]
        public override NameTemplate NameTemplateTwist
        {
            get;
            set;
        }

        /// <summary>
        /// Holds bundle name template
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateBundle", Category = "pgcWorkdesk\\Templates", AllowControlGroup = false)]
        [Serialized("ntbundle")]
        public override NameTemplate NameTemplateBundle
        {
            get;
            set;
        }

        /// <summary>
        /// Holds splice name template
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateSplice", Category = "pgcWorkdesk\\Templates\\SpecialComponents", AllowControlGroup = false)]
        [Serialized("ntsplice")]
        public override NameTemplate NameTemplateSplice
        {
            // The splice, capacitor, fuse, light and resistor templates sit one level deeper,
            // under pgcWorkdesk\Templates\SpecialComponents.
            get;
            set;
        }

        /// <summary>
        /// Holds capacitor name template
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateCapacitor", Category = "pgcWorkdesk\\Templates\\SpecialComponents", AllowControlGroup = false)]
        [Serialized("ntcapacitor")]
        public override NameTemplate NameTemplateCapacitor
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateFuse", Category = "pgcWorkdesk\\Templates\\SpecialComponents", AllowControlGroup = false)]
        [Serialized("ntfuse")]
        public override NameTemplate NameTemplateFuse
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateLight", Category = "pgcWorkdesk\\Templates\\SpecialComponents", AllowControlGroup = false)]
        [Serialized("ntlight")]
        public override NameTemplate NameTemplateLight
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateResistor", Category = "pgcWorkdesk\\Templates\\SpecialComponents", AllowControlGroup = false)]
        [Serialized("ntresistor")]
        public override NameTemplate NameTemplateResistor
        {
            get;
            set;
        }

        /// <summary>
        /// The leading part, loop, grommet and clip templates share the LeadingParts subcategory of
        /// Templates.
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateLeadingPart", Category = "pgcWorkdesk\\Templates\\LeadingParts", AllowControlGroup = false)]
        [Serialized("ntlp")]
        public override NameTemplate NameTemplateLeadingPart
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateLoop", Category = "pgcWorkdesk\\Templates\\LeadingParts", AllowControlGroup = false)]
        [Serialized("ntloop")]
        public override NameTemplate NameTemplateLoop
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateGrommet", Category = "pgcWorkdesk\\Templates\\LeadingParts", AllowControlGroup = false)]
        [Serialized("ntgrommet")]
        public override NameTemplate NameTemplateGrommet
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateClip", Category = "pgcWorkdesk\\Templates\\LeadingParts", AllowControlGroup = false)]
        [Serialized("ntclip")]
        public override NameTemplate NameTemplateClip
        {
            get;
            set;
        }

        /// <summary>
        /// The wrap tape, loom, flex tubing, surface protection, braided sleeve and shrink tubing
        /// templates share the SurfaceProt subcategory.
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateWrapTape", Category = "pgcWorkdesk\\Templates\\SurfaceProt", AllowControlGroup = false)]
        [Serialized("ntwrap")]
        public override NameTemplate NameTemplateWrapTape
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateLoom", Category = "pgcWorkdesk\\Templates\\SurfaceProt", AllowControlGroup = false)]
        [Serialized("ntloom")]
        public override NameTemplate NameTemplateLoom
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateFlexTubing", Category = "pgcWorkdesk\\Templates\\SurfaceProt", AllowControlGroup = false)]
        [Serialized("ntflextube")]
        public override NameTemplate NameTemplateFlexTubing
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateSurfaceProtection", Category = "pgcWorkdesk\\Templates\\SurfaceProt", AllowControlGroup = false)]
        [Serialized("ntsurfprot")]
        public override NameTemplate NameTemplateSurfaceProtection
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateBraidedSleeve", Category = "pgcWorkdesk\\Templates\\SurfaceProt", AllowControlGroup = false)]
        [Serialized("ntbrdsleeve")]
        public override NameTemplate NameTemplateBraidedSleeve
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateShrinkTubing", Category = "pgcWorkdesk\\Templates\\SurfaceProt", AllowControlGroup = false)]
        [Serialized("ntshtube")]
        public override NameTemplate NameTemplateShrinkTubing
        {
            get;
            set;
        }

        /// <summary>
        /// The control point and dummy pin templates, together with the back shell and housing
        /// templates declared further down, all use the Advanced subcategory, although they appear
        /// in two separate runs.
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateControlPoint", Category = "pgcWorkdesk\\Templates\\Advanced", AllowControlGroup = false)]
        [Serialized("ntctrlpts")]
        public override NameTemplate NameTemplateControlPoints
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateDummyPin", Category = "pgcWorkdesk\\Templates\\Advanced", AllowControlGroup = false)]
        [Serialized("ntdpin")]
        public override NameTemplate NameTemplateDummyPin
        {
            get;
            set;
        }

        /// <summary>
        /// The harness, terminal strip, cable unit, assembly and device templates go back to the
        /// top-level pgcWorkdesk\Templates category.
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateHarness", Category = "pgcWorkdesk\\Templates", AllowControlGroup = false)]
        [Serialized("ntharness")]
        public override NameTemplate NameTemplateHarness
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateTerminalStrip", Category = "pgcWorkdesk\\Templates", AllowControlGroup = false)]
        [Serialized("ntterminalstrip")]
        public override NameTemplate NameTemplateTerminalStrip
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateCableUnit", Category = "pgcWorkdesk\\Templates", AllowControlGroup = false)]
        [Serialized("ntcableunit")]
        public override NameTemplate NameTemplateCableUnit
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateAssembly", Category = "pgcWorkdesk\\Templates", AllowControlGroup = false)]
        [Serialized("ntasm")]
        public override NameTemplate NameTemplateAssembly
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateDevice", Category = "pgcWorkdesk\\Templates", AllowControlGroup = false)]
        [Serialized("ntdev")]
        public override NameTemplate NameTemplateDevice
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateBackShell", Category = "pgcWorkdesk\\Templates\\Advanced", AllowControlGroup = false)]
        [Serialized("ntbshell")]
        public override NameTemplate NameTemplateBackShell
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateHousing", Category = "pgcWorkdesk\\Templates\\Advanced", AllowControlGroup = false)]
        [Serialized("nthousing")]
        public override NameTemplate NameTemplateHousing
        {
            get;
            set;
        }

        /// <summary>
        /// The tie, label, wire terminal, cavity seal and plug templates share the Attached
        /// subcategory.
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateTie", Category = "pgcWorkdesk\\Templates\\Attached", AllowControlGroup = false)]
        [Serialized("nttie")]
        public override NameTemplate NameTemplateTie
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateLabel", Category = "pgcWorkdesk\\Templates\\Attached", AllowControlGroup = false)]
        [Serialized("ntlabel")]
        public override NameTemplate NameTemplateLabel
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateWireTerminal", Category = "pgcWorkdesk\\Templates\\Attached", AllowControlGroup = false)]
        [Serialized("ntTerm")]
        public override NameTemplate NameTemplateWireTerminal
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplateCavitySeal", Category = "pgcWorkdesk\\Templates\\Attached", AllowControlGroup = false)]
        [Serialized("ntSeal")]
        public override NameTemplate NameTemplateCavitySeal
        {
            get;
            set;
        }

        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", Name = "pgnNameTemplatePlug", Category = "pgcWorkdesk\\Templates\\Attached", AllowControlGroup = false)]
        [Serialized("ntPlug")]
        public override NameTemplate NameTemplatePlug
        {
            get;
            set;
        }

        /// <summary>
        /// Default font for the label 3D text
        /// </summary>
        [Settings(Name = "pgnDefaultLabelFont", Category = "pgcWorkdesk\\Text")]
        [Serialized("labelFont")]
        public override FlexFont DefaultLabelFont
        {
            // A FlexFont with no Editor, in the Text category. It is not assigned in Reset here.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the individual active dimension visibility.
        /// </summary>
        [ApiProperty(IsReadOnly = true, ApiCategory = "ActiveDimension", ApiName = "ShowDimensions", PropertyType = "ApiDimVisibility", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WDActiveDimension\"]/ShowDimensions/*")]
        [Settings(Name = "pgnCreateDimensionsFor", Category = "pgcWorkdesk\\ActiveDimension",
            Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlADimVisibilty, QUADATO.Harness.Designer")]
        [Serialized("AdimVis")]
        public ADimVisibility ShowDimensions
        {
            // This is the only property in the class declared without override, and both Clone and
            // Reset handle it explicitly. ApiProperty marks it read-only for the API, under
            // ActiveDimension with the API type name ApiDimVisibility. Its editor string is also
            // the only one here that carries an assembly name after a comma.
            get;
            set;
        }

        /// <summary>
        /// Flag that controls whether components should save their runtime custom properties
        /// when creating templates
        /// </summary>
        [Settings(Name = "pgnSaveCustomProps", Category = "pgcWorkdesk\\Template")]
        [Serialized("SaveCustomProps")]
        public override bool SaveCustomProps
        {
            // The category string ends in Template, singular, which is a different literal from
            // the Templates used by the name templates.
            get;
            set;
        }

        /// <summary>
        /// An auto-property override with neither a Settings nor a Serialized attribute; no other
        /// overridden property in this class lacks both.
        /// </summary>
        public override VIEWMODE_UI ViewModeUI
        {
            get;
            set;
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public override System.Object Clone()
        {
            // A fresh WorkdeskSettings is passed to the base Clone overload, and the result is
            // cast back with as. If that result were not a WorkdeskSettings, ws would be null and
            // the next line would throw a NullReferenceException.
            var ws = Clone(new WorkdeskSettings()) as WorkdeskSettings;
            // ShowDimensions exists only in this class, not as an override, so it is assigned here
            // after the base step. The clone ends up holding the same ADimVisibility value as the
            // source.
            ws.ShowDimensions = this.ShowDimensions;
            return ws;
        }

        /// <summary>
        /// Both accessors forward to the base property, so, unlike the auto-property overrides, the
        /// value stays in base storage. What this override adds is the Settings attribute with the
        /// ctrlGlobalAddOnLength editor in the Computation category; it declares no Serialized
        /// attribute of its own.
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.Settings.ctrlGlobalAddOnLength", Name = "pgnGlobalAddOn", Category = "pgcWorkdesk\\Computation")]
        public override ExchangeAddOnLength GlobalAddOn { get => base.GlobalAddOn; set => base.GlobalAddOn = value; }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public override void Reset()
        {
            // The base reset runs first, so the assignments below are the final values for these
            // members. If base.Reset ran last, it could overwrite any of them that it also
            // assigns.
            base.Reset();
            PreviewWLayout = CommonSettings.Preview3DMode.Top;
            // The right-hand side names the enum type PathInterpolationAlg even though a property
            // with the same name is in scope. C# binds the name to the type here, giving the
            // Rounded member.
            PathInterpolationAlg = PathInterpolationAlg.Rounded;

            // A new ADimVisibility is built and filled before being assigned. As a result,
            // dimension visibility starts with bundle on, wires off, and both rounded and flat
            // cables on. Any ADimVisibility members not set here keep whatever its constructor
            // gives them.
            var b = new ADimVisibility();
            b.Bundle = true; 
            b.Wires = false;
            b.CablesRounded = true;
            b.CablesFlat = true;

            ShowDimensions = b;

            // Writes the field _useGlobalAddOn, which is declared outside this class, directly
            // instead of through a property. This method does not assign GlobalAddOn itself.
            _useGlobalAddOn = false;
        }
    }
}
