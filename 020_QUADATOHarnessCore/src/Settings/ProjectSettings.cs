/*
 * Holds one project's settings: units, drawing grids, fonts, dimension styles, report stylesheet
 * paths, RP component definitions, tree name templates, EPIS export configurations and library
 * connections. Reset gives every setting its default value. The constructor sets the two library
 * fields, calls Reset, and then registers earlier serialized names together with callbacks that
 * place their values into current members. Clone builds a fresh instance through that constructor
 * and then copies or clones each value over the defaults. Most settings are public fields carrying
 * persistence, property-grid and API attributes. A few properties forward to the nested
 * FixedLengthsSettings and LengthsAnnotationsSettings objects, and ShowProperty hides five
 * workdesk entries when no workdesk is available.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.EPIS;

namespace QUADATO.Harness.Core.Settings
{
	/// <summary>
	/// Stored data uses the key in SerializedClass and each member's Serialized key, not the C#
	/// member name. Renaming a field therefore leaves its key alone. An old key that no longer
	/// matches a member is listed in the constructor through AddRemovedField, as the entries there
	/// show.
	/// </summary>
	[Serializable]
	[SerializedClass("projsett")]
	[System.Reflection.Obfuscation]
	[ApiClass(ApiName = "ProjectSettings", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.WorkspaceWorkdesk)]
	public class ProjectSettings : Interfaces.IProjectSettings, ICloneable, Core.Interfaces.IResetable, IWithRemovedFields, Core.Interfaces.IPropertyGridQuery
	{
		#region Units
		/// <summary>
		/// Exposed through Units with no copy, so callers share this instance. Reset replaces it
		/// with a new UnitSettings, and Clone gives the copy its own clone. A value stored under
		/// the old name "_unitSettings" is routed here by the constructor.
		/// </summary>
		[SerializedAttribute("units")]
		protected UnitSettings _unitSettings;
		#endregion
		#region Computation
		/// <summary>
		/// GetNextRoundWireLength turns this enum into a number by dividing its integer value by
		/// ten. Reset sets it to WR_NONE.
		/// </summary>
		[Settings(Name = "pgnNextRoundWireLength", Category = "pgcCommon\\Computation")]
		[SerializedAttribute("NextRoundWireLength")] [ApiProperty(ApiCategory = "General\\Computation", PropertyType = "ApiWireRounding", ApiName = "NextRoundWireLength", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"GeneralPComputation\"]/NextRoundWireLength/*")] public WireRounding NextRoundWireLength;
		#endregion

		#region Grids
		#region NailboardCableDrawing
		/// <summary>
		/// Reset pairs the width and the height with the default length unit that
		/// Settings.GetUnits() reports at that moment. Clone clones both, so two settings objects
		/// never share these holders.
		/// </summary>
		[Settings(Name = "pgnGridCellWidth2D", Category = "pgcNailboardCableDrawing\\Grids", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
		[SerializedAttribute("GridCellWidth2D")] [ApiProperty(ApiCategory = "NailboardCableDrawing\\Grids", PropertyType = "LengthProperty", ApiName = "CellWidth", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NailboardCableDrawingPGrids\"]/GridCellWidth2D/*")] public ValueHolder GridCellWidth2D;
		/// <summary>
		/// Reset assigns this value before the width, from the same default, so the two start
		/// equal.
		/// </summary>
		[Settings(Name = "pgnGridCellHeight2D", Category = "pgcNailboardCableDrawing\\Grids", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
		[SerializedAttribute("GridCellHeight2D")] [ApiProperty(ApiCategory = "NailboardCableDrawing\\Grids", PropertyType = "LengthProperty", ApiName = "CellHeight", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NailboardCableDrawingPGrids\"]/GridCellHeight2D/*")] public ValueHolder GridCellHeight2D;
		/// <summary>
		/// The three line-style fields carry only a serialization key, with no Settings or
		/// ApiProperty attribute. Clone copies them by plain assignment.
		/// </summary>
		[SerializedAttribute("GridLineWidth2D")] public Single GridLineWidth2D;
		/// <summary>
		/// Reset sets EPattern.Solid.
		/// </summary>
		[SerializedAttribute("GridLinePattern2D")]public EPattern GridLinePattern2D;
		/// <summary>
		/// Reset sets FlexColor.Gray25.
		/// </summary>
		[SerializedAttribute("GridLineColor2D")]public FlexColor GridLineColor2D;
		#endregion

		#region Nailboard
		#region Local Grids
		#region Rotating
		/// <summary>
		/// The field is named LRot..., but it is stored under the key "LGridAngleSpacing2D" and
		/// uses a different name in the API. Reset stores its value with UNIT.NONE.
		/// </summary>
		[Settings(Name = "pgnLGridAngleSpacing2D", Category = "pgcNail\\Grids", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.LocalGridSettingsEditor")]
		[SerializedAttribute("LGridAngleSpacing2D")][ApiProperty(ApiCategory = "Nailboard\\Grids", PropertyType = "ApiLocalGridSpacing", ApiName = "RotateSegmentGrid", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NPGrids\"]/RotateSegmentGrid/*")] public ValueHolder LRotGridAngleSpacing2D;
		/// <summary>
		/// The rotating-grid line fields mirror the global 2D grid line fields. Their defaults
		/// match those in Reset.
		/// </summary>
		[SerializedAttribute("LGridLineWidth2D")] public Single LRotGridLineWidth2D;
		/// <summary>
		/// Reset sets EPattern.Solid.
		/// </summary>
		[SerializedAttribute("LGridLinePattern2D")]public EPattern LRotGridLinePattern2D;
		/// <summary>
		/// Reset sets FlexColor.Gray25.
		/// </summary>
		[SerializedAttribute("LGridLineColor2D")]public FlexColor LRotGridLineColor2D;
		#endregion
		#region Shrinking
		/// <summary>
		/// This is the shrinking-grid angle spacing, stored under "LSGridAngleSpacing2D". Like the
		/// rotating grid, it is unit-less after Reset.
		/// </summary>
		[Settings(Name = "pgnLSGridAngleSpacing2D", Category = "pgcNail\\Grids", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.LocalGridSettingsEditor")]
		[SerializedAttribute("LSGridAngleSpacing2D")][ApiProperty(ApiCategory = "Nailboard\\Grids", PropertyType = "ApiLocalGridSpacing", ApiName = "Segment", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NPGrids\"]/Segment/*")] public ValueHolder LShrGridAngleSpacing2D;
		/// <summary>
		/// Reset creates this holder with only a number, 0.25, and passes no unit argument, unlike
		/// the length settings.
		/// </summary>
		[Settings(Name = "pgnLSGridPercentRatio2D", Category = "pgcNail\\Grids", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.LocalShrinkGridSettingsEditor")]
		[SerializedAttribute("LSGridPercentRatio2D")][ApiProperty(ApiCategory = "Nailboard\\Grids", PropertyType = "ApiLocalGridDividing", ApiName = "CircleDistance", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NPGrids\"]/CircleDistance/*")] public ValueHolder LShrGridPercentRatio2D;
		/// <summary>
		/// A plain int that Reset sets to 1. BeginGroup starts a new group in the settings editor
		/// at this entry.
		/// </summary>
		[Settings(Name = "pgnLSGridMultipleRatio2D", Category = "pgcNail\\Grids",BeginGroup = true, Editor = "QUADATO.Harness.AppCore.Settings.LsGridMultipleRatio2DSize")]
		[SerializedAttribute("LSGridMultipleRatio2D")][ApiProperty(ApiCategory = "Nailboard\\Grids", PropertyType = "ApiLengthCoefficient", ApiName = "MaxLengtheningCoefficient", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NPGrids\"]/MaxLengtheningCoefficient/*")] public int LShrGridMultipleRatio2D;
		/// <summary>
		/// These fields carry only a serialization key. They default to the same width, pattern and
		/// colour as the other grid lines.
		/// </summary>
		[SerializedAttribute("LSGridLineWidth2D")] public Single LShrGridLineWidth2D;
		/// <summary>
		/// Reset sets EPattern.Solid.
		/// </summary>
		[SerializedAttribute("LSGridLinePattern2D")]public EPattern LShrGridLinePattern2D;
		/// <summary>
		/// Reset sets FlexColor.Gray25.
		/// </summary>
		[SerializedAttribute("LSGridLineColor2D")]public FlexColor LShrGridLineColor2D;
		#endregion
		#endregion
		#region Texts
		#region NailboardCableDrawing
		/// <summary>
		/// Reset assigns FlexFont.Default. Clone assigns this reference directly rather than
		/// through a Clone call. A value stored under the old name "DefaultTextFont2D" is routed
		/// here by the constructor.
		/// </summary>
		[Settings(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnTextFont", Description = "pgdTextFont", Category = "pgcNailboardCableDrawing\\Texts")]
		[SerializedAttribute("DefText")][ApiProperty(ApiCategory = "NailboardCableDrawing\\Texts", PropertyType = "ApiFont", ApiName = "DefaultTextFont2D", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NailboardCableDrawingPTexts\"]/DefaultTextFont2D/*", IsReadOnly = true)] public FlexFont DefaultTextFont2D;
		#endregion
		#endregion
		#region Pin/Spider
		/// <summary>
		/// These two fields have only serialization keys. Reset pairs 0.005f and 0.025f with the
		/// default length unit.
		/// </summary>
		[SerializedAttribute("PinSize")] public ValueHolder PinSize;
		/// <summary>
		/// Reset sets 0.025f with the default length unit.
		/// </summary>
		[SerializedAttribute("SpiderLegLength")]public ValueHolder SpiderLegLength;
		#endregion
		#region Hatch
		/// <summary>
		/// Reset creates this config and then sets Enabled to false. Older data saved under
		/// "DefaultHatchStyle" is routed here by the constructor. Clone uses the null-conditional
		/// operator, so a null value stays null in the copy.
		/// </summary>
		[SerializedAttribute("DefHatchStl")]
		public SegHatchConfig Obsolete_DefaultHatchStyle;

		/// <summary>
		/// Reset sets this flag to true.
		/// </summary>
		[Settings(Name = "pgnAdaptHatchColor", Category = "pgcNailboardCableDrawing\\BChatch", UnitClass = UNIT_CLASS.NONE)]
		[SerializedAttribute("AdaptHatchColor")] [ApiProperty(ApiCategory = "NailboardCableDrawing\\CableBundleHatch", PropertyType = "BooleanProperty", ApiName = "AdaptHatchColor", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"CableBundleHatch\"]/AdaptHatchColor/*")]
		public bool Obsolete_AdaptHatchColor;

		/// <summary>
		/// This is an explicit interface implementation, so it can be read only through an
		/// IProjectSettings reference. It returns the stored config itself, not a clone.
		/// </summary>
		Core.Common.SegHatchConfig Interfaces.IProjectSettings.Obsolete_DefaultHatchStyle => Obsolete_DefaultHatchStyle;

		/// <summary>
		/// Like the hatch style above, this read-only member is reachable only through
		/// IProjectSettings.
		/// </summary>
		bool Interfaces.IProjectSettings.Obsolete_AdaptHatchColor => Obsolete_AdaptHatchColor;
		#endregion
		#region Custom dimension settings
		/// <summary>
		/// Reset sets LPattern.Dots.
		/// </summary>
		[Settings(Name = "pgnCustomDimensionLinePattern", Category = "pgcNailboardCableDrawing\\CustomDim")]
		[SerializedAttribute("customDimColor")] [ApiProperty(ApiCategory = "NailboardCableDrawing\\Dimensions", PropertyType = "ApiLPattern", ApiName = "Pattern", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NailboardCableDrawingPDimensions\"]/CustomDimensionPattern/*")] public LPattern CustomDimensionPattern;
		/// <summary>
		/// Reset sets FlexColor.Gray50.
		/// </summary>
		[Settings(Name = "pgnCustomDimensionColor", Category = "pgcNailboardCableDrawing\\CustomDim")]
		[SerializedAttribute("customDimPattern")] [ApiProperty(ApiCategory = "NailboardCableDrawing\\Dimensions", PropertyType = "ColorProperty", ApiName = "Color", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NailboardCableDrawingPDimensions\"]/CustomDimensionColor/*")] public FlexColor CustomDimensionColor;
		/// <summary>
		/// Reset sets FlexFont.Default. Clone assigns the reference directly.
		/// </summary>
		[Settings(Name = "pgnCustomDimensionFont", Category = "pgcNailboardCableDrawing\\CustomDim", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor")]
		[SerializedAttribute("customDimFont")] [ApiProperty(ApiCategory = "NailboardCableDrawing\\Dimensions", PropertyType = "ApiFont", ApiName = "Font", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NailboardCableDrawingPDimensions\"]/CustomDimensionFont/*", IsReadOnly = true)] public FlexFont CustomDimensionFont;
		/// <summary>
		/// Reset pairs 0.00018f with the default length unit. AllowControlGroup is false for this
		/// entry.
		/// </summary>
		[Settings(Name = "pgnCustomDimensionWidth", Category = "pgcNailboardCableDrawing\\CustomDim", UnitClass = UNIT_CLASS.LENGTH, AllowControlGroup = false)]
		[SerializedAttribute("customDimWidth")] [ApiProperty(ApiCategory = "NailboardCableDrawing\\Dimensions", PropertyType = "LengthProperty", ApiName = "Width", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NailboardCableDrawingPDimensions\"]/CustomDimensionWidth/*")] public ValueHolder CustomDimensionWidth;

		#endregion
		#region Document templates
		/// <summary>
		/// The ten stylesheet fields hold file paths chosen through an XSLT file chooser. Reset
		/// sets each one to String.Empty, and Clone copies each by assignment.
		/// </summary>
		[Settings(Name = "pgnStylesheetWireList", Category = "pgcReport\\Templates", Editor = "QUADATO.Harness.Primitives.Browsers.FileChooserXSLTFilter, QUADATO.Harness.Primitives")]
		[SerializedAttribute("xsltWireList")] [ApiProperty(ApiCategory = "Report\\StyleSheets", PropertyType = "TextProperty", ApiName = "Wire", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"ReportPStyleSheets\"]/StylesheetWire/*")] public String StylesheetWire;
		[Settings(Name = "pgnStylesheetAssembly", Category = "pgcReport\\Templates", Editor = "QUADATO.Harness.Primitives.Browsers.FileChooserXSLTFilter, QUADATO.Harness.Primitives")]
		[SerializedAttribute("xsltAssembly")] [ApiProperty(ApiCategory = "Report\\StyleSheets", PropertyType = "TextProperty", ApiName = "Assembly", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"ReportPStyleSheets\"]/StylesheetAssembly/*")] public String StylesheetAssembly;
		[Settings(Name = "pgnStylesheetAggregatedBOM", Category = "pgcReport\\Templates", Editor = "QUADATO.Harness.Primitives.Browsers.FileChooserXSLTFilter, QUADATO.Harness.Primitives")]
		[SerializedAttribute("xsltBOM")] [ApiProperty(ApiCategory = "Report\\StyleSheets", PropertyType = "TextProperty", ApiName = "AggregatedBOM", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"ReportPStyleSheets\"]/StylesheetAggregatedBOM/*")] public String StylesheetAggregatedBOM;
		[Settings(Name = "pgnStylesheetFlatBOM", Category = "pgcReport\\Templates", Editor = "QUADATO.Harness.Primitives.Browsers.FileChooserXSLTFilter, QUADATO.Harness.Primitives")]
		[SerializedAttribute("xsltFlatBOM")] [ApiProperty(ApiCategory = "Report\\StyleSheets", PropertyType = "TextProperty", ApiName = "RibbonBOM", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"ReportPStyleSheets\"]/StylesheetFlatBOM/*")] public String StylesheetFlatBOM;
		[Settings(Name = "pgnStylesheetSpecialComponents", Category = "pgcReport\\Templates", Editor = "QUADATO.Harness.Primitives.Browsers.FileChooserXSLTFilter, QUADATO.Harness.Primitives")]
		[SerializedAttribute("xsltSplice")] [ApiProperty(ApiCategory = "Report\\StyleSheets", PropertyType = "TextProperty", ApiName = "SpecialComponents", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"ReportPStyleSheets\"]/StylesheetSpecialComponents/*")] public String StylesheetSpecialComponents;
		[Settings(Name = "pgnStylesheetConnector", Category = "pgcReport\\Templates", Editor = "QUADATO.Harness.Primitives.Browsers.FileChooserXSLTFilter, QUADATO.Harness.Primitives")]
		[SerializedAttribute("xsltConnector")] [ApiProperty(ApiCategory = "Report\\StyleSheets", PropertyType = "TextProperty", ApiName = "Connector", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"ReportPStyleSheets\"]/StylesheetConnector/*")] public String StylesheetConnector;
		[Settings(Name = "pgnStylesheetSurfProt", Category = "pgcReport\\Templates", Editor = "QUADATO.Harness.Primitives.Browsers.FileChooserXSLTFilter, QUADATO.Harness.Primitives")]
		[SerializedAttribute("xsltSurfProt")] [ApiProperty(ApiCategory = "Report\\StyleSheets", PropertyType = "TextProperty", ApiName = "SurfaceProtection", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"ReportPStyleSheets\"]/StylesheetSurfProt/*")] public String StylesheetSurfProt;	
		[Settings(Name = "pgnStylesheetCables", Category = "pgcReport\\Templates", Editor = "QUADATO.Harness.Primitives.Browsers.FileChooserXSLTFilter, QUADATO.Harness.Primitives")]
		[SerializedAttribute("xsltCables")] [ApiProperty(ApiCategory = "Report\\StyleSheets", PropertyType = "TextProperty", ApiName = "Cable", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"ReportPStyleSheets\"]/StylesheetCable/*")] public String StylesheetCable;
		[Settings(Name = "pgnStylesheetCableUnits", Category = "pgcReport\\Templates", Editor = "QUADATO.Harness.Primitives.Browsers.FileChooserXSLTFilter, QUADATO.Harness.Primitives")]
		[SerializedAttribute("xsltCableUnit")] [ApiProperty(ApiCategory = "Report\\StyleSheets", PropertyType = "TextProperty", ApiName = "CableUnit", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"ReportPStyleSheets\"]/StylesheetCableUnit/*")] public String StylesheetCableUnit;
		[Settings(Name = "pgnStylesheetWireHarness", Category = "pgcReport\\Templates", Editor = "QUADATO.Harness.Primitives.Browsers.FileChooserXSLTFilter, QUADATO.Harness.Primitives")]
		[SerializedAttribute("xsltWireHarness")] [ApiProperty(ApiCategory = "Report\\StyleSheets", PropertyType = "TextProperty", ApiName = "WireHarness", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"ReportPStyleSheets\"]/StylesheetWireHarness/*")] public String StylesheetWireHarness;
		#endregion
		#endregion
		#region WW/RP settings
		/// <summary>
		/// Reset creates a new instance for each of the nine RP definitions. Clone calls each
		/// definition's Clone and casts the result with as.
		/// </summary>
		[Settings(Name = "pgnRPConnectorDefinition", Category = "pgcWW\\RP\\Connector", Editor = "QUADATO.Harness.AppCore.Settings.RPConnectorDef, QUADATO.Harness.AppCore")]
		[SerializedAttribute("rpcdef")] [ApiProperty(ApiCategory = "WorkspaceWorkdesk\\RP", PropertyType = "ApiRPConnectorDefinition", ApiName = "ConnectableObject", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WSWDPRP\"]/RPConnectorDefinition/*")] public RPConnectorDefinition RPConnectorDefinition;
		[Settings(Name = "pgnRPSpliceDefinition", Category = "pgcWW\\RP\\Splice", Editor = "QUADATO.Harness.AppCore.Settings.RPSpecialComponentDef, QUADATO.Harness.AppCore")]
		[SerializedAttribute("rpspldef")] [ApiProperty(ApiCategory = "WorkspaceWorkdesk\\RP", PropertyType = "ApiRPSpliceDefinition", ApiName = "Splice", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WSWDPRP\"]/RPSpliceDefinition/*")] public RPSpliceDefinition RPSpliceDefinition;
		[Settings(Name = "pgnRPLightDefinition", Category = "pgcWW\\RP\\Light", Editor = "QUADATO.Harness.AppCore.Settings.RPSpecialComponentDef, QUADATO.Harness.AppCore")]
		[SerializedAttribute("rpligdef")] [ApiProperty(ApiCategory = "WorkspaceWorkdesk\\RP", PropertyType = "ApiRPLightDefinition", ApiName = "Light", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WSWDPRP\"]/RPLightDefinition/*")] public RPLightDefinition RPLightDefinition;
		[Settings(Name = "pgnRPResistorDefinition", Category = "pgcWW\\RP\\Resistor", Editor = "QUADATO.Harness.AppCore.Settings.RPSpecialComponentDef, QUADATO.Harness.AppCore")]
		[SerializedAttribute("rpresdef")] [ApiProperty(ApiCategory = "WorkspaceWorkdesk\\RP", PropertyType = "ApiRPResistorDefinition", ApiName = "Resistor", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WSWDPRP\"]/RPResistorDefinition/*")] public RPResistorDefinition RPResistorDefinition;
		[Settings(Name = "pgnRPCapacitorDefinition", Category = "pgcWW\\RP\\Capacitor", Editor = "QUADATO.Harness.AppCore.Settings.RPSpecialComponentDef, QUADATO.Harness.AppCore")]
		[SerializedAttribute("rpcapdef")] [ApiProperty(ApiCategory = "WorkspaceWorkdesk\\RP", PropertyType = "ApiRPCapacitorDefinition", ApiName = "Capacitor", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WSWDPRP\"]/RPCapacitorDefinition/*")] public RPCapacitorDefinition RPCapacitorDefinition;
		[Settings(Name = "pgnRPFuseDefinition", Category = "pgcWW\\RP\\Fuse", Editor = "QUADATO.Harness.AppCore.Settings.RPSpecialComponentDef, QUADATO.Harness.AppCore")]
		[SerializedAttribute("rpfusedef")] [ApiProperty(ApiCategory = "WorkspaceWorkdesk\\RP", PropertyType = "ApiRPFuseDefinition", ApiName = "Fuse", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WSWDPRP\"]/RPFuseDefinition/*")] public RPFuseDefinition RPFuseDefinition;

		[Settings(Name = "pgnRPWireDefinition", Category = "pgcWW\\RP\\Wire", Editor = "QUADATO.Harness.AppCore.Settings.RPWireDef, QUADATO.Harness.AppCore")]
		[SerializedAttribute("rpwiredef")] [ApiProperty(ApiCategory = "WorkspaceWorkdesk\\RP", PropertyType = "ApiRPWireDefinition", ApiName = "Wire", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WSWDPRP\"]/RPWireDefinition/*")] public RPWireDefinition RPWireDefinition;
		[Settings(Name = "pgnRPCableDefinition", Category = "pgcWW\\RP\\Cable", Editor = "QUADATO.Harness.AppCore.Settings.RPCableDef, QUADATO.Harness.AppCore")]
		[SerializedAttribute("rpcbldef")] [ApiProperty(ApiCategory = "WorkspaceWorkdesk\\RP", PropertyType = "ApiRPCableDefinition", ApiName = "Cable", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WSWDPRP\"]/RPCableDefinition/*")] public RPCableDefinition RPCableDefinition;
		[Settings(Name = "pgnRPFCablefinition", Category = "pgcWW\\RP\\FlatCable", Editor = "QUADATO.Harness.AppCore.Settings.RPFlatCableDef, QUADATO.Harness.AppCore")]
		[SerializedAttribute("rpfcdef")] [ApiProperty(ApiCategory = "WorkspaceWorkdesk\\RP", PropertyType = "ApiRPRibbonCableDefinition", ApiName = "RibbonCable", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WSWDPRP\"]/RPFlatCableDefinition/*")] public RPFlatCableDefinition RPFlatCableDefinition;

		/// <summary>
		/// Reset sets this flag to true.
		/// </summary>
		[Settings(Name = "pgnRPShareCommonProperties", Category = "pgcWW\\RP")]
		[SerializedAttribute("rpscprop")] [ApiProperty(ApiCategory = "WorkspaceWorkdesk\\RP", PropertyType = "BooleanProperty", ApiName = "ShareCommonProperties", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WSWDPRP\"]/RPShareCommonProperties/*")] public bool RPShareCommonProperties;
		
		/// <summary>
		/// Stored under "loopdefinition". Data saved under the older key "loopdef" is assigned here
		/// by the constructor, which also replaces its version.
		/// </summary>
		[SerializedAttribute("loopdefinition")] public RPLoopDefinition LoopDefinition;
		#endregion


		#region WD settings
		#region GlobalGrid
		/// <summary>
		/// In C#, the attribute name Serialized resolves to SerializedAttribute, so these members
		/// use the same attribute as the fields above.
		/// </summary>
		[Settings(Name = "pgnGlobGridSize", Category = "pgcWorkdesk\\GlobalGrid", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr, QUADATO.Harness.AppCore", UnitClass = UNIT_CLASS.LENGTH)]
		[Serialized("gridSize")] [ApiProperty(ApiCategory = "Workdesk\\GlobalGrid", PropertyType = "LengthProperty", ApiName = "Size", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WDPGlobalGrid\"]/GlobalGridSize/*")] public ValueHolder GlobalGridSize;
		/// <summary>
		/// Reset sets this colour to FlexColor.Blue with a 0.1f argument. The local radial grid
		/// face colour then copies it.
		/// </summary>
		[Settings(Name = "pgnGlobGridColor", Category = "pgcWorkdesk\\GlobalGrid")]
		[Serialized("gridClr")] [ApiProperty(ApiCategory = "Workdesk\\GlobalGrid", PropertyType = "ColorProperty", ApiName = "FaceColor", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WDPGlobalGrid\"]/GlobalGridFaceColor/*")] public FlexColor GlobalGridFaceColor;
		/// <summary>
		/// Reset sets FlexColor.Gray40, and LocalRadialGridLineColor copies this value.
		/// </summary>
		[Settings(Name = "pgnGlobGridLineColor", Category = "pgcWorkdesk\\GlobalGrid")]
		[Serialized("gridLnClr")] [ApiProperty(ApiCategory = "Workdesk\\GlobalGrid", PropertyType = "ColorProperty", ApiName = "LineColor", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WDPGlobalGrid\"]/GlobalGridLineColor/*")] public FlexColor GlobalGridLineColor;
		#endregion
		#region LocalRadialGrid
		/// <summary>
		/// Reset sets 16 wedges.
		/// </summary>
		[Settings(Name = "pgnRadialGridWedgeCnt", Category = "pgcWorkdesk\\LocalRadialGrid", Editor = "QUADATO.Harness.AppCore.Settings.NudSettings")]
		[Serialized("gridRWedgeCnt")] [ApiProperty(ApiCategory = "Workdesk\\LocalRadialGrid", PropertyType = "IntegerProperty", ApiName = "NoOfSegments", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WDPLocalRadialGrid\"]/LocalRadialGridWedgeCnt/*")] public int LocalRadialGridWedgeCnt;
		/// <summary>
		/// Reset sets 4 circles.
		/// </summary>
		[Settings(Name = "pgnRadialGridCircCount", Category = "pgcWorkdesk\\LocalRadialGrid", Editor = "QUADATO.Harness.AppCore.Settings.NudSettings")]
		[Serialized("gridRCircCnt")] [ApiProperty(ApiCategory = "Workdesk\\LocalRadialGrid", PropertyType = "IntegerProperty", ApiName = "NoOfCircles", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WDPLocalRadialGrid\"]/LocalRadialCircCount/*")] public int LocalRadialCircCount;
		/// <summary>
		/// Reset sets this to a clone of GlobalGridSize, so it starts equal to the global grid size
		/// but in its own holder.
		/// </summary>
		[Settings(Name = "pgnRadialGridCircDist", Category = "pgcWorkdesk\\LocalRadialGrid", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr, QUADATO.Harness.AppCore", UnitClass = UNIT_CLASS.LENGTH)]
		[Serialized("gridRCircDist")] [ApiProperty(ApiCategory = "Workdesk\\LocalRadialGrid", PropertyType = "LengthProperty", ApiName = "FixedNoOfCirles", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WDPLocalRadialGrid\"]/LocalRadialCircDist/*")] public ValueHolder LocalRadialCircDist;
		/// <summary>
		/// Reset sets WdskRadialGridMode.FixedDistance.
		/// </summary>
		[Settings(Name = "pgnRadialGridCircMode", Category = "pgcWorkdesk\\LocalRadialGrid")]
		[Serialized("gridRmode")] [ApiProperty(ApiCategory = "Workdesk\\LocalRadialGrid", PropertyType = "ApiWdskRadialGridMode", ApiName = "SteppingOption", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WDPLocalRadialGrid\"]/LocalRadialMode/*")] public WdskRadialGridMode LocalRadialMode;
		[Settings(Name = "pgnRadialGridColor", Category = "pgcWorkdesk\\LocalRadialGrid")]
		[Serialized("gridRClr")] [ApiProperty(ApiCategory = "Workdesk\\LocalRadialGrid", PropertyType = "ColorProperty", ApiName = "GridColor", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WDPLocalRadialGrid\"]/LocalRadialGridFaceColor/*")] public FlexColor LocalRadialGridFaceColor;
		[Settings(Name = "pgnRadialGridLineColor", Category = "pgcWorkdesk\\LocalRadialGrid")]
		[Serialized("gridRLnClr")] [ApiProperty(ApiCategory = "Workdesk\\LocalRadialGrid", PropertyType = "ColorProperty", ApiName = "LineColor", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WDPLocalRadialGrid\"]/LocalRadialGridLineColor/*")] public FlexColor LocalRadialGridLineColor;
		#endregion
		#region ActiveDimension
		/// <summary>
		/// This is an auto-property rather than a field, and it carries the same attributes as the
		/// fields. Reset sets SegmentLength.
		/// </summary>
		[Settings(Name = "pgnADimDisplayedValue", Category = "pgcWorkdesk\\ActiveDimension", Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlADimValSelector, QUADATO.Harness.Designer")]
		[Serialized("adimVal")] [ApiProperty(ApiCategory = "Workdesk\\ActiveDimension", PropertyType = "ApiActiveDimensionValueType", ApiName = "DisplayedValue", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WDPActiveDimension\"]/ActDimValueType/*")] public ActiveDimensionValueType ActDimValueType { set; get; }
		/// <summary>
		/// Reset sets FlexColor.Gray80. ShowProperty hides this entry when no workdesk is
		/// available.
		/// </summary>
		[Settings(Name = "pgnActiveDimensionLineColor", Category = "pgcWorkdesk\\ActiveDimension")]
		[SerializedAttribute("wdskDimLnClr")] [ApiProperty(ApiCategory = "Workdesk\\ActiveDimension", PropertyType = "ColorProperty", ApiName = "Color", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WDPActiveDimension\"]/ActiveDimLineColor/*")] public FlexColor ActiveDimLineColor;
		/// <summary>
		/// Reset sets FlexFont.Default. ShowProperty hides this entry when no workdesk is
		/// available.
		/// </summary>
		[Settings(Name = "pgnActiveDimensionFont", Category = "pgcWorkdesk\\ActiveDimension", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor")]
		[SerializedAttribute("wdskDimFont")] [ApiProperty(ApiCategory = "Workdesk\\ActiveDimension", PropertyType = "ApiFont", ApiName = "Font", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WDPActiveDimension\"]/ActiveDimFont/*", IsReadOnly = true)] public FlexFont ActiveDimFont;
		#endregion
		#region TreeNameTemplates
		/// <summary>
		/// Each of the four areas has its own TreeNameTemplates instance, which Reset creates and
		/// Clone clones. All four share the property name key but use different categories and
		/// editors.
		/// </summary>
		[Settings(Name = "pgnTreeNameTemplates", Category = "pgcWorkdesk\\TreeNameTemplates", Editor = "QUADATO.Harness.AppCore.Controls.TreeNamesEditor.TreeNamesEditorWorkdesk", AllowControlGroup = false, Maximize = true)]
		[SerializedAttribute("TreeNameTemplatesWorkdesk")] [ApiProperty(ApiCategory = "Workdesk\\TreeNameTemplates", PropertyType = "ApiTreeNameTemplates", ApiName = "TreeNamesWorkdesk", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WDPTreeNameTemplates\"]/TreeNamesWorkdesk/*", IsReadOnly = true)] public TreeNameTemplates TreeNamesWorkdesk;
		#endregion
		#endregion

		#region WS settings
		#region TreeNameTemplates
		[Settings(Name = "pgnTreeNameTemplates", Category = "pgcWorkspace\\TreeNameTemplates", Editor = "QUADATO.Harness.AppCore.Controls.TreeNamesEditor.TreeNamesEditorWorkspace", AllowControlGroup = false, Maximize = true)]
		[SerializedAttribute("TreeNameTemplatesWorkspace")] [ApiProperty(ApiCategory = "Workspace\\TreeNameTemplates", PropertyType = "ApiTreeNameTemplates", ApiName = "TreeNamesWorkspace", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WSPTreeNameTemplates\"]/TreeNamesWorkspace/*", IsReadOnly = true)] public TreeNameTemplates TreeNamesWorkspace;
		#endregion
		#endregion

		#region NP settings
		#region TreeNameTemplates
		[Settings(Name = "pgnTreeNameTemplates", Category = "pgcNailboard\\TreeNameTemplates", Editor = "QUADATO.Harness.AppCore.Controls.TreeNamesEditor.TreeNamesEditorNailboard", AllowControlGroup = false, Maximize = true)]
		[SerializedAttribute("TreeNameTemplatesNailboard")] [ApiProperty(ApiCategory = "Nailboard\\TreeNameTemplates", PropertyType = "ApiTreeNameTemplates", ApiName = "TreeNamesNailboard", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NPTreeNameTemplates\"]/TreeNamesNailboard/*", IsReadOnly = true)] public TreeNameTemplates TreeNamesNailboard;
		#endregion
		#endregion

		#region CD settings
		#region TreeNameTemplates
		[Settings(Name = "pgnTreeNameTemplates", Category = "pgcCableDrawing\\TreeNameTemplates", Editor = "QUADATO.Harness.AppCore.Controls.TreeNamesEditor.TreeNamesEditorCableDrawing", AllowControlGroup = false, Maximize = true)]
		[SerializedAttribute("TreeNameTemplatesCableDrawing")] [ApiProperty(ApiCategory = "CableDrawing\\TreeNameTemplates", PropertyType = "ApiTreeNameTemplates", ApiName = "TreeNamesCableDrawing", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"CDPTreeNameTemplates\"]/TreeNamesCableDrawing/*", IsReadOnly = true)] public TreeNameTemplates TreeNamesCableDrawing;
		#endregion
		#endregion

		#region EPIS
		/// <summary>
		/// Get or set the EPIS document export configuration
		/// </summary>
		public ExportDocumentsConfig EpisExportDocConfig
		{
			// The getter returns a clone, so changing the returned object does not change these
			// settings. A caller must assign the object back to store a change.
			get
			{
				// When nothing is stored, the null-conditional operator returns null instead of
				// throwing.
				return _exportDocumentsConfig?.Clone() as ExportDocumentsConfig;
			}
			set
			{
				// The setter stores a clone, so the caller may keep changing its own instance
				// without affecting these settings. Assigning null clears the value.
				_exportDocumentsConfig = value?.Clone() as ExportDocumentsConfig;
			}
		}

		/// <summary>
		/// This property behaves the same as EpisExportDocConfig, with a clone on both read and
		/// write. It has its own backing field.
		/// </summary>
		public ExportDocumentsConfig EpisInsertSaveCheckinConfig
		{
			get
			{
				return _insertSaveCheckinConfig?.Clone() as ExportDocumentsConfig;
			}

			set
			{
				_insertSaveCheckinConfig = value?.Clone() as ExportDocumentsConfig;
			}
		}

		/// <summary>
		/// Reset does not touch this field. A new instance therefore starts with null here, and a
		/// reset keeps whatever was stored.
		/// </summary>
		[SerializedAttribute("episexportdoccfg")]
		protected ExportDocumentsConfig _exportDocumentsConfig;

		/// <summary>
		/// Like _exportDocumentsConfig, this field is left alone by Reset. Clone copies it only
		/// when it is not null.
		/// </summary>
		[SerializedAttribute("sicConfig")]
		protected ExportDocumentsConfig _insertSaveCheckinConfig;

		#endregion

		#region ElLib stuff
		#region Members
		/// <summary>
		/// The constructor sets this field, not Reset, so calling Reset keeps the active library
		/// connection.
		/// </summary>
		[SerializedAttribute("cnn")]
		private string _actLibCnn;
		/// <summary>
		/// Created once in the constructor and never cleared by Reset. Clone fills a fresh list in
		/// the copy.
		/// </summary>
		[SerializedAttribute("cnns")]
		private List<string> _libCnts;
		#endregion
		#region Methods
		#region Init/Deinit
		/// <summary>
		/// Old serialized names are registered after the defaults are in place. Their callbacks
		/// then overwrite the relevant members when old data is read.
		/// </summary>
		public ProjectSettings()
		{
			// These two assignments come before Reset because Reset does not initialise the
			// library fields.
			_actLibCnn = "";
			_libCnts = new List<string>();
			Reset();
			// The handler field is readonly, so this constructor is the only place it can be
			// assigned.
			_removedFieldHandler = new RemovedFieldHandler();
			// Data stored under the former key "globalGrid" is cast to ValueHolder and assigned to
			// GlobalGridSize.
			this.AddRemovedField("globalGrid", typeof(ValueHolder), (value) => { this.GlobalGridSize = (ValueHolder)value; }, null);
			// Entries with a null callback, like this one and the booleans below, give none of
			// their values to any member of this class.
			this.AddRemovedField("ControlPointSize", typeof(ValueHolder), null, null);
			this.AddRemovedField("TakeOverPathColors", typeof(bool), null, null);
			this.AddRemovedField("TakeOverCableColors", typeof(bool), null, null);
			this.AddRemovedField("TakeOverSurfProtColors", typeof(bool), null, null);
			this.AddRemovedField("PlaceConnSymbols", typeof(bool), null, null);
			this.AddRemovedField("PlaceConnTables", typeof(bool), null, null);
			this.AddRemovedField("PlaceSpliceSymbols", typeof(bool), null, null);
			this.AddRemovedField("PlaceSpliceTables", typeof(bool), null, null);
			this.AddRemovedField("PlaceSpliceSpiders", typeof(bool), null, null);
			this.AddRemovedField("ShowSplices", typeof(bool), null, null);
			this.AddRemovedField("PlaceTieSymbols", typeof(bool), null, null);
			this.AddRemovedField("ShowTies", typeof(bool), null, null);
			this.AddRemovedField("PlaceLabelSymbols", typeof(bool), null, null);
			this.AddRemovedField("ShowLabels", typeof(bool), null, null);
			this.AddRemovedField("ShowFlatSpins", typeof(bool), null, null);
			this.AddRemovedField("ShowPinNotes", typeof(bool), null, null);
			this.AddRemovedField("ShowPinInners", typeof(bool), null, null);
			this.AddRemovedField("FanInMode", typeof(bool), null, null);
			this.AddRemovedField("RoundBendRadius", typeof(bool), null, null);
			this.AddRemovedField("PatternOverride", typeof(PatternOverrideSettings), null, null);
			// Entries from here on have callbacks that cast the stored object to the listed type
			// and assign it to the matching current member.
			this.AddRemovedField("DefaultHatchStyle", typeof(Core.Common.SegHatchConfig), (obj) => { Obsolete_DefaultHatchStyle = (SegHatchConfig)obj; }, null);
			this.AddRemovedField("_unitSettings", typeof(UnitSettings), (obj) => { _unitSettings = (UnitSettings)obj; }, null);
			this.AddRemovedField("DefaultTextFont2D", typeof(FlexFont), (obj) => { DefaultTextFont2D = (FlexFont)obj; }, null);
			this.AddRemovedField("_actLibCnn", typeof(String), (obj) => { _actLibCnn = (String)obj; }, null);
			this.AddRemovedField("_libCnts", typeof(List<String>), (obj) => { _libCnts = (List<String>)obj; }, null);
			// After the stored loop definition is assigned, its ID.Version is replaced with the
			// version of a newly constructed RPLoopDefinition.
			this.AddRemovedField("loopdef", typeof(RPLoopDefinition), (obj) => { LoopDefinition = (RPLoopDefinition)obj;
			// This line runs inside the callback, after LoopDefinition has been set from the
			// stored value.
			LoopDefinition.ID.Version = new RPLoopDefinition().ID.Version;
			}, null);
		}
		#endregion

		/// <summary>
		/// Actual active Library Connection
		/// </summary>
		public String ActualLibraryCnn
		{
			// Returns and stores the string as given, with no check.
			get { return _actLibCnn; }
			set { _actLibCnn = value; }
		}
		/// <summary>
		/// All Library Connections
		/// </summary>
		public List<String> LibraryConnections
		{
			// Returns the stored list itself, not a copy, so adding to it changes these settings.
			get { return _libCnts; }
			set { _libCnts = value; }
		}
		#endregion
		#endregion
		#region Methods
		/// <summary>
		/// Returns and replaces the stored UnitSettings directly, with no clone.
		/// </summary>
		[Attributes.TransferSettings]
		public UnitSettings Units
		{
			get { return _unitSettings; }
			set { _unitSettings = value; }
		}
		/// <summary>
		/// Builds the copy on a freshly constructed instance, so every member starts at its Reset
		/// default before the copies below overwrite it. Value holders, RP definitions, tree name
		/// templates, fixed-length and annotation settings and export configs are cloned. Colours,
		/// fonts, patterns, numbers, flags and strings are assigned directly.
		/// </summary>
		public Object Clone()
		{
			// The constructor also registers the removed fields for the copy, so the copy reads
			// old data the same way as the source.
			ProjectSettings t_Newone = new ProjectSettings();
			t_Newone._actLibCnn = _actLibCnn;
			// Each string is appended to the copy's own new list, so the two objects never share
			// the list.
			foreach (String cnn in _libCnts)
			{
				t_Newone._libCnts.Add(cnn);
			}
			// This is called without a null check, unlike the hatch style and the export configs
			// further down.
			t_Newone._unitSettings = _unitSettings.Clone();
			t_Newone.GridCellWidth2D = GridCellWidth2D.Clone();
			t_Newone.GridCellHeight2D = GridCellHeight2D.Clone();
			// Plain assignment here copies a Single, enum or colour value as it stands.
			t_Newone.GridLineWidth2D = GridLineWidth2D;
			t_Newone.GridLinePattern2D = GridLinePattern2D;
			t_Newone.GridLineColor2D = GridLineColor2D;
			t_Newone.LRotGridAngleSpacing2D = LRotGridAngleSpacing2D.Clone();
			t_Newone.LRotGridLineWidth2D = LRotGridLineWidth2D;
			t_Newone.LRotGridLinePattern2D = LRotGridLinePattern2D;
			t_Newone.LRotGridLineColor2D = LRotGridLineColor2D;
			t_Newone.LShrGridAngleSpacing2D = LShrGridAngleSpacing2D.Clone();
			t_Newone.LShrGridPercentRatio2D = LShrGridPercentRatio2D.Clone();
			t_Newone.LShrGridMultipleRatio2D = LShrGridMultipleRatio2D;
			t_Newone.LShrGridLineWidth2D = LShrGridLineWidth2D;
			t_Newone.LShrGridLinePattern2D = LShrGridLinePattern2D;
			t_Newone.LShrGridLineColor2D = LShrGridLineColor2D;
			t_Newone.DefaultTextFont2D = DefaultTextFont2D;
			// The null-conditional call leaves the copy's field null when the source has none. It
			// replaces the default that Reset created.
			t_Newone.Obsolete_DefaultHatchStyle = Obsolete_DefaultHatchStyle?.Clone() as Core.Common.SegHatchConfig;
			t_Newone.Obsolete_AdaptHatchColor = Obsolete_AdaptHatchColor;
			t_Newone.StylesheetWire = StylesheetWire;
			t_Newone.StylesheetAggregatedBOM = StylesheetAggregatedBOM;
			t_Newone.StylesheetFlatBOM = StylesheetFlatBOM;
			t_Newone.StylesheetAssembly = StylesheetAssembly;
			t_Newone.StylesheetSpecialComponents = StylesheetSpecialComponents;
			t_Newone.StylesheetConnector = StylesheetConnector;
			t_Newone.StylesheetSurfProt = StylesheetSurfProt;
			t_Newone.StylesheetCable = StylesheetCable;
			t_Newone.StylesheetWireHarness = StylesheetWireHarness;
			t_Newone.StylesheetCableUnit = StylesheetCableUnit;
			t_Newone.GlobalGridSize = GlobalGridSize.Clone();
			t_Newone.GlobalGridLineColor = GlobalGridLineColor;
			t_Newone.GlobalGridFaceColor = GlobalGridFaceColor;
			t_Newone.LocalRadialCircCount = LocalRadialCircCount;
			t_Newone.LocalRadialGridWedgeCnt = LocalRadialGridWedgeCnt;
			t_Newone.LocalRadialGridFaceColor = LocalRadialGridFaceColor;
			t_Newone.LocalRadialGridLineColor = LocalRadialGridLineColor;
			t_Newone.LocalRadialCircDist = LocalRadialCircDist.Clone();
			t_Newone.LocalRadialMode = LocalRadialMode;
			t_Newone.ActiveDimFont = ActiveDimFont;
			t_Newone.ActiveDimLineColor = ActiveDimLineColor;
			t_Newone.ActDimValueType = ActDimValueType;
			// Each RP definition is cloned and cast with as, so a Clone result of another type
			// would leave the copy's field null.
			t_Newone.RPConnectorDefinition = RPConnectorDefinition.Clone() as RPConnectorDefinition;
			t_Newone.RPSpliceDefinition = RPSpliceDefinition.Clone() as RPSpliceDefinition;
			t_Newone.RPLightDefinition = RPLightDefinition.Clone() as RPLightDefinition;
			t_Newone.RPResistorDefinition = RPResistorDefinition.Clone() as RPResistorDefinition;
			t_Newone.RPCapacitorDefinition = RPCapacitorDefinition.Clone() as RPCapacitorDefinition;
			t_Newone.RPFuseDefinition = RPFuseDefinition.Clone() as RPFuseDefinition;
			t_Newone.RPWireDefinition = RPWireDefinition.Clone() as RPWireDefinition;
			t_Newone.RPCableDefinition = RPCableDefinition.Clone() as RPCableDefinition;
			t_Newone.RPFlatCableDefinition = RPFlatCableDefinition.Clone() as RPFlatCableDefinition;
			t_Newone.RPShareCommonProperties = RPShareCommonProperties;
			t_Newone.LoopDefinition = LoopDefinition.Clone() as RPLoopDefinition;
			t_Newone.CustomDimensionColor = CustomDimensionColor;
			t_Newone.CustomDimensionPattern = CustomDimensionPattern;
			t_Newone.CustomDimensionWidth = CustomDimensionWidth.Clone();
			t_Newone.CustomDimensionFont = CustomDimensionFont;
			// Both nested settings objects are cloned. This also gives the forwarding properties
			// at the end of the class their own targets in the copy.
			t_Newone.FixedLengthsSettings = FixedLengthsSettings.Clone();
			t_Newone.LengthsAnnotationsSettings = LengthsAnnotationsSettings.Clone();
			t_Newone.NextRoundWireLength = NextRoundWireLength;
			t_Newone.TreeNamesWorkdesk = TreeNamesWorkdesk.Clone() as TreeNameTemplates;
			t_Newone.TreeNamesWorkspace = TreeNamesWorkspace.Clone() as TreeNameTemplates;
			t_Newone.TreeNamesNailboard = TreeNamesNailboard.Clone() as TreeNameTemplates;
			t_Newone.TreeNamesCableDrawing = TreeNamesCableDrawing.Clone() as TreeNameTemplates;
			// The two export configs are cloned only when present, the same way the EPIS
			// properties clone on read and write.
			t_Newone._exportDocumentsConfig = _exportDocumentsConfig?.Clone() as ExportDocumentsConfig;
			t_Newone._insertSaveCheckinConfig = _insertSaveCheckinConfig?.Clone() as ExportDocumentsConfig;
			return t_Newone;
		}

		/// <summary>
		/// The rounding step is the integer value of the NextRoundWireLength enum divided by ten,
		/// as a double.
		/// </summary>
		public double GetNextRoundWireLength()
		{
			// For example, an underlying enum value of 25 gives 25 / 10d = 2.5. The d suffix makes
			// this floating-point division, so 5 gives 0.5 rather than 0.
			return (int)NextRoundWireLength / 10d;
		}

		/// <summary>
		/// Sets every setting except the library connections and the two EPIS configs back to its
		/// default. Length defaults take the default length unit returned by Settings.GetUnits()
		/// when this runs.
		/// </summary>
		public void Reset()
		{
			_unitSettings = new UnitSettings();
			// Casting the float literal 0.01f to Double keeps the float's nearest value,
			// 0.009999999776482582, not exactly 0.01.
			GridCellHeight2D = new ValueHolder((Double)0.01f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			GridCellWidth2D = new ValueHolder((Double)0.01f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			// Grid line widths are plain floats with no unit attached.
			GridLineWidth2D = 0.00013f;
			GridLinePattern2D = EPattern.Solid;
			GridLineColor2D = FlexColor.Gray25;
			// Both local grid angle spacings are stored with UNIT.NONE, a unit-less value, and
			// not as a length.
			LRotGridAngleSpacing2D = new ValueHolder(((System.Double)0.7853981852531433), UNIT.NONE);
			LRotGridLineWidth2D = 0.00013f;
			LRotGridLinePattern2D = EPattern.Solid;
			LRotGridLineColor2D = FlexColor.Gray25;

			LShrGridAngleSpacing2D = new ValueHolder(((System.Double)0.7853981852531433), UNIT.NONE);
			// Only the number is passed here, with no unit argument, unlike the length defaults.
			LShrGridPercentRatio2D = new ValueHolder((Double)0.25);
			LShrGridMultipleRatio2D = 1;
			LShrGridLineWidth2D = 0.00013f;
			LShrGridLinePattern2D = EPattern.Solid;
			LShrGridLineColor2D = FlexColor.Gray25;
			
			// FlexFont.Default is assigned by reference to several font settings here and below.
			DefaultTextFont2D = FlexFont.Default;
			PinSize = new ValueHolder((Double)0.005f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			SpiderLegLength = new ValueHolder((Double)0.025f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			// The hatch config is built from a pattern, a size and an angle, and then disabled on
			// the next line.
			Obsolete_DefaultHatchStyle = new Core.Common.SegHatchConfig(LPattern.Hatch, 0.005f, 0.7853982f);
			Obsolete_DefaultHatchStyle.Enabled = false;
			Obsolete_AdaptHatchColor = true;
			StylesheetWire = String.Empty;
			StylesheetAggregatedBOM = String.Empty;
			StylesheetFlatBOM = String.Empty;
			StylesheetAssembly = String.Empty;
			StylesheetSpecialComponents = String.Empty;
			StylesheetConnector = String.Empty;
			StylesheetSurfProt = String.Empty;
			StylesheetCable = String.Empty;
			StylesheetCableUnit = String.Empty;
			StylesheetWireHarness = String.Empty;
			// GlobalGridSize must be set before LocalRadialCircDist, which clones it further down.
			GlobalGridSize = new ValueHolder((Double)0.025f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			GlobalGridLineColor = FlexColor.Gray40;
			// Uses the FlexColor constructor that takes FlexColor.Blue and 0.1f.
			GlobalGridFaceColor = new FlexColor(FlexColor.Blue, 0.1f);
			LocalRadialCircCount = 4;
			LocalRadialGridWedgeCnt = 16;
			LocalRadialMode = WdskRadialGridMode.FixedDistance;
			// These two assignments read the global grid colours set just above, so they must stay
			// after them.
			LocalRadialGridLineColor = GlobalGridLineColor;
			LocalRadialGridFaceColor = GlobalGridFaceColor;
			// Cloning here gives the radial grid its own holder. A later change to GlobalGridSize
			// does not carry over.
			LocalRadialCircDist = GlobalGridSize.Clone();
			ActiveDimLineColor = FlexColor.Gray80;
			ActiveDimFont = FlexFont.Default;
			ActDimValueType = ActiveDimensionValueType.SegmentLength;
			RPConnectorDefinition = new RPConnectorDefinition();
			RPSpliceDefinition = new RPSpliceDefinition();
			RPLightDefinition = new RPLightDefinition();
			RPResistorDefinition = new RPResistorDefinition();
			RPCapacitorDefinition = new RPCapacitorDefinition();
			RPFuseDefinition = new RPFuseDefinition();
			RPWireDefinition = new RPWireDefinition();
			RPCableDefinition = new RPCableDefinition();
			RPFlatCableDefinition = new RPFlatCableDefinition();
			RPShareCommonProperties = true;
			LoopDefinition = new RPLoopDefinition();
			CustomDimensionColor = FlexColor.Gray50;
			CustomDimensionPattern = LPattern.Dots;
			CustomDimensionWidth = new ValueHolder((Double)0.00018f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			CustomDimensionFont = FlexFont.Default;
			// Snapping is on by default, and the tolerance type Absolute selects the 0.005 length
			// tolerance. The relative value, 5.0, is stored without a unit.
			FixedLengthsSettings = new FixedLengthsSettings()
			{
				SnapLength = true,
				Tolerance = new ToleranceSettings()
				{
					ToleranceType = ToleranceTypeEnum.Absolute,
					AbsoluteTolerance = new ValueHolder((Double)0.005, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)),
					RelativeTolerance = new ValueHolder((Double)5.0)
				}
			};
			// Only fixed lengths are annotated by default. The font is Tahoma size 14, with its
			// unit set to millimetres.
			LengthsAnnotationsSettings = new LengthsAnnotationsSettings()
			{
				LengthAnnotationsVisibility = LengthAnnotationsVisibility.FixedLengthsOnly,
				FlexFont = new FlexFont("Tahoma", 14f) { Unit = FontSizeUnit.Millimeter }
			};

			// This default reaches GetNextRoundWireLength as the enum's underlying value divided
			// by ten.
			NextRoundWireLength = WireRounding.WR_NONE;
			// Each of the four tree name areas gets its own new instance.
			TreeNamesWorkdesk = new TreeNameTemplates();
			TreeNamesWorkspace = new TreeNameTemplates();
			TreeNamesNailboard = new TreeNameTemplates();
			TreeNamesCableDrawing = new TreeNameTemplates();
		}
		#endregion

		#region Fields

		/// <summary>
		/// The forwarding properties FixedLengthSnapping and DefaultFixedLengthTolerance read and
		/// write this object, so it must not be null when they are used.
		/// </summary>
		[Serialized("FixedLengthSetting")]
		[Settings(Name = "pgnFixedLengths", Category = "pgcWW\\Computation", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FixedLengthsEditor")]
		public FixedLengthsSettings FixedLengthsSettings;

		/// <summary>
		/// LengthAnnotationsFont and LengthAnnotationsVisibility forward to this object.
		/// </summary>
		[Settings(Name = "pgnLengthAnnotations", Category = "pgcWW\\Computation", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.LengthsAnnotationsEditor")]
		[Serialized("LengthsAnnotationsSettings")]
		public LengthsAnnotationsSettings LengthsAnnotationsSettings;

		/// <summary>
		/// Created in the constructor and filled there by the AddRemovedField calls.
		/// </summary>
		private readonly RemovedFieldHandler _removedFieldHandler;
		/// <summary>
		/// Exposes the handler through the IVersionDeserializer interface.
		/// </summary>
		public IVersionDeserializer RemovedFieldHandler => _removedFieldHandler;
		#endregion

		/// <summary>
		/// Compares the name with == as an exact, case-sensitive match. It hides the five listed
		/// global-grid and active-dimension entries when Lamparna.Instance.IsWorkdeskAvailable()
		/// returns false. Any other name returns true.
		/// </summary>
		public bool ShowProperty(string name)
		{
			// Each condition calls IsWorkdeskAvailable again, but only when the name matches.
			if (name == "ActiveDimLineColor" && !Lamparna.Instance.IsWorkdeskAvailable())
			{
				return false;
			}
			if (name == "ActiveDimFont" && !Lamparna.Instance.IsWorkdeskAvailable())
			{
				return false;
			}
			if (name == "GlobalGridLineColor" && !Lamparna.Instance.IsWorkdeskAvailable())
			{
				return false;
			}
			if (name == "GlobalGridFaceColor" && !Lamparna.Instance.IsWorkdeskAvailable())
			{
				return false;
			}
			if (name == "GlobalGridSize" && !Lamparna.Instance.IsWorkdeskAvailable())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Virtual, so a subclass can hide whole categories. Here every category name returns true.
		/// </summary>
		public virtual bool ShowPropertiesCategory(string name)
		{
			return true;
		}

		/// <summary>
		/// Returns the attribute unchanged for every property name.
		/// </summary>
		public EditableAttribute AlterAttribute(EditableAttribute originalValue, string name)
		{
			return originalValue;
		}
		
		/// <summary>
		/// Stored under its own key and forwarded to LengthsAnnotationsSettings.FlexFont.
		/// </summary>
		[Serialized("LengthAnnotationsFont")]
		[ApiProperty(ApiCategory = "WorkspaceWorkdesk\\Computation", PropertyType = "ApiFont", ApiName = "LengthAnnotationsFont", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WSWDPComputation\"]/LengthAnnotationsFont/*", IsReadOnly = true)]
		public FlexFont LengthAnnotationsFont
		{
			// The getter sets the stored font's Unit to Millimeter on every read and then returns
			// that same instance. Reading therefore also changes the stored font.
			get
			{
				LengthsAnnotationsSettings.FlexFont.Unit = FontSizeUnit.Millimeter;
				return LengthsAnnotationsSettings.FlexFont;
			}

			// The setter stores the given font unchanged. Its unit is forced to millimetres on the
			// next read.
			set
			{
				LengthsAnnotationsSettings.FlexFont = value;
			}
		}

		/// <summary>
		/// Forwards straight to FixedLengthsSettings.SnapLength in both directions.
		/// </summary>
		[Serialized("FixedLengthSnapping")]
		[ApiProperty(ApiCategory = "WorkspaceWorkdesk\\Computation", PropertyType = "BooleanProperty", ApiName = "FixedLengthSnapping", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WSWDPComputation\"]/FixedLengthSnapping/*")]
		public bool FixedLengthSnapping
		{
			get
			{
				return FixedLengthsSettings.SnapLength;
			}


			set
			{
				FixedLengthsSettings.SnapLength = value;
			}
		}

		/// <summary>
		/// The getter returns a clone of the tolerance, but the setter stores the given instance
		/// itself. Changing the object after assigning it therefore changes these settings.
		/// </summary>
		[Serialized("DefaultFixedLengthTolerance")]
		[ApiProperty(ApiCategory = "WorkspaceWorkdesk\\Computation", PropertyType = "ApiToleranceSettings", ApiName = "DefaultFixedLengthTolerance", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WSWDPComputation\"]/DefaultFixedLengthTolerance/*", IsReadOnly = true)]
		public ToleranceSettings DefaultFixedLengthTolerance
		{
			get
			{
				// Because a clone is returned, editing the result has no effect unless it is
				// assigned back.
				return FixedLengthsSettings.Tolerance.Clone();
			}


			set
			{
				// Stores the caller's instance directly, with no clone.
				FixedLengthsSettings.Tolerance = value;
			}
		}

		/// <summary>
		/// Forwards straight to LengthsAnnotationsSettings.LengthAnnotationsVisibility in both
		/// directions.
		/// </summary>
		[Serialized("LengthAnnotationsVisibility")]
		[ApiProperty(ApiCategory = "WorkspaceWorkdesk\\Computation", PropertyType = "ApiLengthAnnotationsVisibility", ApiName = "LengthAnnotationsVisibility", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"WSWDPComputation\"]/LengthAnnotationsVisibility/*")]
		public LengthAnnotationsVisibility LengthAnnotationsVisibility
		{
			get
			{
				return LengthsAnnotationsSettings.LengthAnnotationsVisibility;
			}


			set
			{
				LengthsAnnotationsSettings.LengthAnnotationsVisibility = value;
			}
		}
	}
	#endregion
}
