/*
 * Declares the workspace- and document-level settings object as a DesignerSettings subclass. Most
 * members re-declare inherited properties as auto-properties so each can carry a Settings
 * attribute (display name, category path, optional editor and unit class) and a Serialized key.
 * Because these overrides are auto-implemented, each keeps its own backing field in this class,
 * and every read or write through the virtual property, including one made from base-class code,
 * reaches that field. GlobalAddOn is the exception: it forwards to the base property, so its value
 * stays in DesignerSettings. The constructor registers two removed fields, Clone supplies a fresh
 * instance of this type, and Reset reapplies the base defaults before fixing the preview layout.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Algorithms;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.CodeGenAttributes;
using System;
namespace QUADATO.Harness.Core.Settings
{
    /// <summary>
    /// Contains all workspace and document settings.
    /// </summary>
	[ApiClass(ApiName = "WorkspaceSettings", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project)]        
    [SerializedClass("wssettings"), Serializable]
	public class WorkspaceSettings : DesignerSettings
    {
		/// <summary>
		/// The registrations run per instance, so every WorkspaceSettings carries them, including
		/// the one Clone creates. No property here has an initializer, so these calls are the only
		/// work done at construction.
		/// </summary>
		public WorkspaceSettings()
		{
            // The name is paired with a type, Graphicals.CameraBase. This class declares no camera
            // property, so the type is referenced only as this argument.
            this.AddRemovedField("camera", typeof(Graphicals.CameraBase));
            // The second registration pairs a name with bool. No property in this class uses that
            // name.
            this.AddRemovedField("compatibilityMode", typeof(bool));
		}

		/// <summary>
		/// Reset sets this property explicitly, to Iso. Every other override keeps whatever
		/// base.Reset leaves in it.
		/// </summary>
		[Settings(Name = "pgnPreviewLayout", Category = "pgcWorkspace\\Preview")]
		[Serialized("PreviewWSPLayout")]
		public override CommonSettings.Preview3DMode PreviewWLayout { get; set; }

        /// <summary>
        /// A ValueHolder edited with the unit-aware ValHolderUnitCtr control. The LENGTH unit class
        /// separates it from the RATIO-classed twist factor, which uses the same editor.
        /// </summary>
        [Settings(Name = "pgnDefaultBundleDiameter",Category = "pgcWorkspace\\Organizers",Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.LENGTH)]
		[Serialized("defbundlediam")]
		public override ValueHolder DefaultBundleDiameter {get;set;}

        /// <summary>
        /// Only the Settings name and the Serialized key set this entry apart from the bundle
        /// diameter above. Type, editor, unit class and category are identical.
        /// </summary>
        [Settings(Name = "pgnDefaultTwistDiameter",Category = "pgcWorkspace\\Organizers",Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.LENGTH)]
		[Serialized("deftwistdiam")]
		public override ValueHolder DefaultTwistDiameter {get;set;}

        /// <summary>
        /// Uses the same unit control as the diameters but with the factor class:
        /// the value is a plain factor (default 1.2), not a length.
        /// </summary>
        [Settings(Name = "pgnDefaultTwistFactor",Category = "pgcWorkspace\\Organizers",Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.RATIO)]
		[Serialized("deftwistfactor")]
		public override ValueHolder DefaultTwistFactor {get;set;}
        
		/// <summary>
		/// FlexColor properties give no Editor or UnitClass, so their Settings attribute supplies
		/// only a name and a category path.
		/// </summary>
		[Settings(Name = "pgnDefaultBundleColor", Category = "pgcWorkspace\\Organizers")]
		[Serialized("defbundlecol")]
		public override FlexColor DefaultBundleColor {get;set;}

		[Settings(Name = "pgnDefaultTwistColor", Category = "pgcWorkspace\\Organizers")]
		[Serialized("deftwistcol")]
		public override FlexColor DefaultTwistColor {get;set;}
        
        /// <summary>
        /// The bundle diameter algorithm is held as the BundleDiamAlg type from MathLib.Algorithms
        /// and sits in the same Organizers category as the diameters.
        /// </summary>
        [Settings(Name = "pgnBundleDiamAlg", Category = "pgcWorkspace\\Organizers")]
        [Serialized("bundlediamalg")]
        public override BundleDiamAlg BundleDiameterAlg { get; set; }

        /// <summary>
        /// Has a Serialized key but no Settings attribute, unlike its neighbours. Its attributes
        /// therefore give it no display name and no category path.
        /// </summary>
        [Serialized("interpAlg")]
        public override PathInterpolationAlg PathInterpolationAlg { get; set; }

        /// <summary>
        /// A plain float with no editor or unit class. Unlike the ValueHolder lengths above,
        /// nothing in its attribute ties it to a unit.
        /// </summary>
        [Settings(Name = "pgnDefaultBundleInteprolationRadiusRatio", Category = "pgcWorkspace\\Organizers")]
        [Serialized("BndlInterRadRatio")]
        public override float DefaultBundleInterpolatioRadiusRatio { get; set; }

		/// <summary>
		/// Held as an int, edited with NudControlCPSize, and given the CUSTOM unit class rather
		/// than LENGTH or RATIO. It is the only control-point entry with its own editor apart from
		/// the dummy pin radius.
		/// </summary>
		[Settings(Editor = "QUADATO.Harness.AppCore.Settings.NudControlCPSize", Name = "pgnControlPointSizeRatio", Category = "pgcWorkspace\\CPoints", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.CUSTOM)]
		[Serialized("cpsize")]
        public override int ControlPointSizeRatio { get; set; }

        /// <summary>
        /// Holds a true/false flag despite the color-like name. The two properties after it hold
        /// FlexColor values.
        /// </summary>
        [Settings(Name = "pgnTakeverColor", Category = "pgcWorkspace\\CPoints")]
        [Serialized("cptakeovercol")]
        public override bool ControlPointTakeoverColor { get; set; }

        [Settings(Name = "pgnSharePointColor", Category = "pgcWorkspace\\CPoints")]
        [Serialized("sharepcol")]
        public override FlexColor SharePointColor { get; set; }

        [Settings(Name = "pgnDummyPinColor", Category = "pgcWorkspace\\CPoints")]
        [Serialized("dpincol")]
        public override FlexColor DummyPinColor { get; set; }

        /// <summary>
        /// Follows the same pattern as the diameters: a LENGTH-classed ValueHolder with the unit
        /// editor, grouped here with the control-point settings.
        /// </summary>
        [Settings(Name = "pgnDummyPinRadius", Category = "pgcWorkspace\\CPoints", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.LENGTH)]
        [Serialized("dpinsiz")]
        public override ValueHolder DummyPinRadius { get; set; }
        
		/// <summary>
		/// Another LENGTH-classed ValueHolder with the unit editor, kept in the control-point
		/// category next to the dummy pin radius.
		/// </summary>
		[Settings(Name = "pgnCableEndOffset", Category = "pgcWorkspace\\CPoints", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = QUADATO.Harness.Common.UNIT_CLASS.LENGTH)]
		[Serialized("cableendoffset")]
		public override ValueHolder CableEndOffset { get; set; }

		/// <summary>
		/// The Automatisms entries are independent bools. Each has its own Serialized key, and none
		/// depends on another in this class.
		/// </summary>
		[Settings(Name = "pgnAutoPropagetHarnessID", Category = "pgcWorkspace\\Automatisms")]
		[Serialized("autopropagetharnessid")]
		public override bool AutoPropagetHarnessID { get; set; }
                
		[Settings(Name = "pgnAutoPropagetElOptions", Category = "pgcWorkspace\\Automatisms")]
		[Serialized("autopropageteloptions")]
		public override bool AutoPropagetElOptions { get; set; }
        
		[Settings(Name = "pgnMultiWireTerminal", Category = "pgcWorkspace\\Automatisms")]
		[Serialized("multiwireteminator")]
		public override bool MultiWireTeminator { get; set; }

		[Settings(Name = "pgnAutoRouteUseMiddlePts", Category = "pgcWorkspace\\Automatisms")]
		[Serialized("autorouteusemiddlepts")]
		public override bool AutoRouteUseMiddlePts { get; set; }

		[Settings(Name = "pgnAutoRouteOnlyVisible", Category = "pgcWorkspace\\Automatisms")]
		[Serialized("autorouteonlyvisible")]
		public override bool AutoRouteOnlyVisible { get; set; }
        
		/// <summary>
		/// The export flags form one group under pgcDataExchange\Export, a category path outside
		/// the pgcWorkspace tree used by every other Settings-attributed property here. Each flag
		/// is a separate bool with a short Serialized key.
		/// </summary>
		[Settings(Name = "pgnExportWires", Category = "pgcDataExchange\\Export")]
		[Serialized("exwires")]
		public override bool ExportWires { get; set; }

		[Settings(Name = "pgnExportCables", Category = "pgcDataExchange\\Export")]
		[Serialized("excables")]
		public override bool ExportCables { get; set; }

		[Settings(Name = "pgnExportBundles", Category = "pgcDataExchange\\Export")]
		[Serialized("exbundles")]
		public override bool ExportBundles { get; set; }

		[Settings(Name = "pgnExportConnectors", Category = "pgcDataExchange\\Export")]
		[Serialized("exconnectors")]
		public override bool ExportConnectors { get; set; }
        
		[Settings(Name = "pgnExportSpecialComponents", Category = "pgcDataExchange\\Export")]
		[Serialized("exspecialcomponents")]
		public override bool ExportSpecialComponents { get; set; }
                
		[Settings(Name = "pgnExportImportedParts", Category = "pgcDataExchange\\Export")]
		[Serialized("eximportedparts")]
		public override bool ExportImportedParts { get; set; }
        
		[Settings(Name = "pgnExportParts", Category = "pgcDataExchange\\Export")]
		[Serialized("exparts")]
		public override bool ExportParts { get; set; }

		[Settings(Name = "pgnExportLeadingParts", Category = "pgcDataExchange\\Export")]
		[Serialized("exleadingparts")]
		public override bool ExportLeadingParts { get; set; }

		[Settings(Name = "pgnExportTies", Category = "pgcDataExchange\\Export")]
		[Serialized("exties")]
		public override bool ExportTies { get; set; }

		[Settings(Name = "pgnExportLabels", Category = "pgcDataExchange\\Export")]
		[Serialized("exlabels")]
		public override bool ExportLabels { get; set; }
        
		[Settings(Name = "pgnExportCS", Category = "pgcDataExchange\\Export")]
		[Serialized("excs")]
        public override bool ExportCS { get; set; }

		[Settings(Name = "pgnExportControlPoints", Category = "pgcDataExchange\\Export")]
		[Serialized("excp")]
		public override bool ExportControlPoints { get; set; }

        /// <summary>
        /// Every NameTemplate property shares the ctrlNameTemplate editor and sets
        /// AllowControlGroup to false. They differ only in display name, category path and
        /// Serialized key, so adding one means choosing a category path and a new key.
        /// </summary>
        [Settings(Name = "pgnNameTemplateWire", Category = "pgcWorkspace\\Templates", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntwire")]
		public override NameTemplate NameTemplateWire { get; set; }
        
		[Settings(Name = "pgnNameTemplateConnector", Category = "pgcWorkspace\\Templates", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntconnector")]
		public override NameTemplate NameTemplateConnector { get; set; }
        
		[Settings(Name = "pgnNameTemplateCable", Category = "pgcWorkspace\\Templates", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntcable")]
		public override NameTemplate NameTemplateCable { get; set; }
        
		[Settings(Name = "pgnNameTemplateFlatCable", Category = "pgcWorkspace\\Templates", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntflcable")]
		public override NameTemplate NameTemplateFlatCable { get; set; }

		[Settings(Name = "pgnNameTemplateTwist", Category = "pgcWorkspace\\Templates", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
		[Serialized("nttwist")]
		public override NameTemplate NameTemplateTwist { get; set; }

		[Settings(Name = "pgnNameTemplateBundle", Category = "pgcWorkspace\\Templates", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate", AllowControlGroup = false)]
		[Serialized("ntbundle")]
		public override NameTemplate NameTemplateBundle { get; set; }
        
		/// <summary>
		/// Splice and the four electrical components after it sit one path level deeper, under
		/// Templates\SpecialComponents.
		/// </summary>
		[Settings(Name = "pgnNameTemplateSplice", Category = "pgcWorkspace\\Templates\\SpecialComponents", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntsplice")]
		public override NameTemplate NameTemplateSplice { get; set; }
        
		[Settings(Name = "pgnNameTemplateCapacitor", Category = "pgcWorkspace\\Templates\\SpecialComponents", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntcapacitor")]
		public override NameTemplate NameTemplateCapacitor { get; set; }
        
		[Settings(Name = "pgnNameTemplateFuse", Category = "pgcWorkspace\\Templates\\SpecialComponents", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntfuse")]
		public override NameTemplate NameTemplateFuse { get; set; }
        
		[Settings(Name = "pgnNameTemplateLight", Category = "pgcWorkspace\\Templates\\SpecialComponents", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntlight")]
		public override NameTemplate NameTemplateLight { get; set; }
        
		[Settings(Name = "pgnNameTemplateResistor", Category = "pgcWorkspace\\Templates\\SpecialComponents", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntresistor")]
		public override NameTemplate NameTemplateResistor { get; set; }
        
		/// <summary>
		/// Leading part, loop, grommet and clip share the Templates\LeadingParts path.
		/// </summary>
		[Settings(Name = "pgnNameTemplateLeadingPart", Category = "pgcWorkspace\\Templates\\LeadingParts", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntlp")]
		public override NameTemplate NameTemplateLeadingPart { get; set; }
        
		[Settings(Name = "pgnNameTemplateLoop", Category = "pgcWorkspace\\Templates\\LeadingParts", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntloop")]
		public override NameTemplate NameTemplateLoop { get; set; }
        
        [Settings(Name = "pgnNameTemplateGrommet", Category = "pgcWorkspace\\Templates\\LeadingParts", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntgrommet")]
		public override NameTemplate NameTemplateGrommet { get; set; }

		[Settings(Name = "pgnNameTemplateClip", Category = "pgcWorkspace\\Templates\\LeadingParts", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
		[Serialized("ntclip")]
		public override NameTemplate NameTemplateClip { get; set; }

		/// <summary>
		/// The six protection templates from here on share the Templates\SurfaceProt path.
		/// </summary>
		[Settings(Name = "pgnNameTemplateWrapTape", Category = "pgcWorkspace\\Templates\\SurfaceProt", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
		[Serialized("ntwrap")]
		public override NameTemplate NameTemplateWrapTape { get; set; }

		[Settings(Name = "pgnNameTemplateLoom", Category = "pgcWorkspace\\Templates\\SurfaceProt", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
		[Serialized("ntloom")]
		public override NameTemplate NameTemplateLoom { get; set; }

		[Settings(Name = "pgnNameTemplateFlexTubing", Category = "pgcWorkspace\\Templates\\SurfaceProt", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
		[Serialized("ntflextube")]
		public override NameTemplate NameTemplateFlexTubing { get; set; }

		[Settings(Name = "pgnNameTemplateSurfaceProtection", Category = "pgcWorkspace\\Templates\\SurfaceProt", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
		[Serialized("ntsurfprot")]
		public override NameTemplate NameTemplateSurfaceProtection { get; set; }

		[Settings(Name = "pgnNameTemplateBraidedSleeve", Category = "pgcWorkspace\\Templates\\SurfaceProt", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
		[Serialized("ntbrdsleeve")]
		public override NameTemplate NameTemplateBraidedSleeve { get; set; }

		[Settings(Name = "pgnNameTemplateShrinkTubing", Category = "pgcWorkspace\\Templates\\SurfaceProt", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
		[Serialized("ntshtube")]
		public override NameTemplate NameTemplateShrinkTubing { get; set; }
        
        /// <summary>
        /// Control point and dummy pin templates use the Templates\Advanced path, which back shell
        /// and housing also use further down.
        /// </summary>
        [Settings(Name = "pgnNameTemplateControlPoint", Category = "pgcWorkspace\\Templates\\Advanced", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntctrlpts")]
        public override NameTemplate NameTemplateControlPoints { get; set; }
                        
		[Settings(Name = "pgnNameTemplateDummyPin", Category = "pgcWorkspace\\Templates\\Advanced", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntdpin")]
		public override NameTemplate NameTemplateDummyPin { get; set; }
        
        
        /// <summary>
        /// Harness, terminal strip, cable unit, assembly and device return to the top-level
        /// Templates path, even though in the source they follow the Advanced entries.
        /// </summary>
        [Settings(Name = "pgnNameTemplateHarness", Category = "pgcWorkspace\\Templates", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntharness")]
		public override NameTemplate NameTemplateHarness { get; set; }

        [Settings(Name = "pgnNameTemplateTerminalStrip", Category = "pgcWorkspace\\Templates", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntterminalstrip")]
		public override NameTemplate NameTemplateTerminalStrip { get; set; }

		[Settings(Name = "pgnNameTemplateCableUnit", Category = "pgcWorkspace\\Templates", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
		[Serialized("ntcableunit")]
		public override NameTemplate NameTemplateCableUnit { get; set; }

		[Settings(Name = "pgnNameTemplateAssembly", Category = "pgcWorkspace\\Templates", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
		[Serialized("ntasm")]
		public override NameTemplate NameTemplateAssembly { get; set; }

		[Settings(Name = "pgnNameTemplateDevice", Category = "pgcWorkspace\\Templates", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
		[Serialized("ntdev")]
		public override NameTemplate NameTemplateDevice { get; set; }
      

		/// <summary>
		/// Back shell and housing rejoin the Advanced path used by the control point and dummy pin
		/// templates above.
		/// </summary>
		[Settings(Name = "pgnNameTemplateBackShell", Category = "pgcWorkspace\\Templates\\Advanced", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
		[Serialized("ntbshell")]
		public override NameTemplate NameTemplateBackShell { get; set; }

		[Settings(Name = "pgnNameTemplateHousing", Category = "pgcWorkspace\\Templates\\Advanced", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
		[Serialized("nthousing")]
		public override NameTemplate NameTemplateHousing { get; set; }

        
        /// <summary>
        /// Tie, label, wire terminal, cavity seal and plug share the Templates\Attached path,
        /// closing the name template group.
        /// </summary>
        [Settings(Name = "pgnNameTemplateTie", Category = "pgcWorkspace\\Templates\\Attached", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("nttie")]
		public override NameTemplate NameTemplateTie { get; set; }

        [Settings(Name = "pgnNameTemplateLabel", Category = "pgcWorkspace\\Templates\\Attached", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntlabel")]
		public override NameTemplate NameTemplateLabel { get; set; }
        
        [Settings(Name = "pgnNameTemplateWireTerminal", Category = "pgcWorkspace\\Templates\\Attached", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntTerm")]
		public override NameTemplate NameTemplateWireTerminal { get; set; }

        
        [Settings(Name = "pgnNameTemplateCavitySeal", Category = "pgcWorkspace\\Templates\\Attached", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntSeal")]
		public override NameTemplate NameTemplateCavitySeal { get; set; }
        
        [Settings(Name = "pgnNameTemplatePlug", Category = "pgcWorkspace\\Templates\\Attached", Editor = "QUADATO.Harness.AppCore.Settings.ctrlNameTemplate",AllowControlGroup = false)]
        [Serialized("ntPlug")]
		public override NameTemplate NameTemplatePlug { get; set; }

        /// <summary>
        /// The default label font is a FlexFont with no editor, shown under the Text category.
        /// </summary>
        [Settings(Name = "pgnDefaultLabelFont", Category = "pgcWorkspace\\Text")]
        [Serialized("labelFont")]
        public override FlexFont DefaultLabelFont { get; set; }

        /// <summary>
        /// A bool placed under a category path of pgcWorkspace\Template, distinct from the
        /// Templates path used by the name templates.
        /// </summary>
        [Settings(Name = "pgnSaveCustomProps", Category = "pgcWorkspace\\Template")]
        [Serialized("SaveCustomProps")]
        public override bool SaveCustomProps { get; set; }

        /// <summary>
        /// The only override in this class with neither a Settings nor a Serialized attribute.
        /// Being auto-implemented, it still gets its own backing field here instead of using any
        /// storage in the base.
        /// </summary>
        public override VIEWMODE_UI ViewModeUI { get; set; }
        
        /// <summary>
        /// Has a dedicated editor and a Settings attribute but no Serialized key. Unlike the
        /// auto-properties, both accessors forward to the base, so the value lives in
        /// DesignerSettings and this override only adds attributes.
        /// </summary>
        [Settings(Name = "pgnGlobalAddOn", Editor = "QUADATO.Harness.AppCore.Settings.ctrlGlobalAddOnLength",Category = "pgcWorkspace\\Computation")]        
		public override ExchangeAddOnLength GlobalAddOn
        {
          set 
          {
            // Writing through base calls the base implementation directly, not the virtual one, so
            // the setter cannot recurse into this override.
            base.GlobalAddOn=value;
          }
          get 
          {
           // Reads the base implementation directly for the same reason, returning whatever
           // DesignerSettings holds.
           return base.GlobalAddOn;

          }
        }
        /// <summary>
        /// Passes a new WorkspaceSettings to the inherited Clone overload as its target, so the
        /// result has this runtime type and has run this constructor, with both removed-field
        /// registrations, rather than being a bare base instance.
        /// </summary>
        public override Object Clone()
        {
            return Clone(new WorkspaceSettings());
        }

        /// <summary>
        /// Applies the inherited defaults first, then overrides the preview layout on top of them.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // Assigned after base.Reset, so Iso is the value that remains even if the base reset
            // also writes PreviewWLayout. Swapping the two lines would let the base value win.
            this.PreviewWLayout = CommonSettings.Preview3DMode.Iso;
        }

    }
}
