/*
 * Holds the studio application's settings: the public fields and properties carry serialization
 * names and attributes for the settings grid and the scripting API. A single shared instance is
 * created lazily through Instance, loaded from saved data on first access, and replaced through
 * its setter. When the running application is named "HStudio", the key map's shortcuts are
 * registered on first access and saving is allowed. Reset restores defaults, and FillClone copies
 * the members into a blank instance from createInstance. Project and ActualDocument hold the
 * attached project and document settings, and units, library path, render mode and view mode are
 * read through them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings.Interfaces;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.Core.Settings
{
    /// <summary>
    /// Contains studio settings.
    /// </summary>
    [SerializedClass("StudioSettings")]
    [ApiClass(ApiName = "StudioSettings", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Default)]
    public class StudioSettings : CommonSettings
    {
        /// <summary>
        /// The pending period of the autobackup.
        /// </summary>
        public const int AUTOBACKUP_PENDING_PERIOD = 2500;

        /// <summary>
        /// Represents the name of settings file.
        /// </summary>
        private const string _NAME = "HStudio.dat";

        /// <summary>
        /// default value for accessory report part of name separator
        /// </summary>
        private const string ACCESSORY_REPORT_PARTOF_SEPARATOR_DEFVAL = ".";

        /// <summary>
        /// Stores the singleton instance of StudioSettings.
        /// </summary>
        private static StudioSettings _instance;

        #region fields (+properties)
        /// <summary>
        /// The new shortcut keys settings.
        /// </summary>
        [Settings(Name = "pgnShortCuts", Category = "pgcKeyboard", Editor = "QUADATO.Harness.AppCore.Settings.ctrlShortCutsStudio", Maximize = true)]
        [Serialized("KeyMap")]
        public KeyMapper KeyMap;

        /// <summary>
        /// Entries in currently opened files (example for main menu "recently used projects" - aka "MRU").
        /// </summary>
        [Serialized("ProjectHistory")]
        public StringList ProjectHistory;

        /// <summary>
        ///Boolean flag. If true (default setting), the preservation of the original model during import is turned on and vice versa.
        /// </summary>
        [Settings(Name = "pgnPreserveOriginalModel", Category = "pgcDataExchange\\Import")]
        [Serialized("preserveOriginalModel")]
        [ApiProperty(ApiCategory = "DataExchange\\Import",
            PropertyType = "BooleanProperty",
            ApiName = "PreserveOriginalModel",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SImport\"]/PreserveOriginalModel/*")]
        public bool PreserveOriginalModel;

        /// <summary>
        /// Default print frame paper size.
        /// </summary>
        [Settings(Name = "pgnDefaultPrintFrameSize", Category = "pgcNailboardCableDrawing\\Print", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.BackgroundEditor", UnitClass = UNIT_CLASS.LENGTH)]
        [Serialized("dpfPS")]
        [ApiProperty(ApiCategory = "NailboardCableDrawing\\Print",
            PropertyType = "ApiBackgroundSize",
            ApiName = "DefaultPrintFramePaperSize",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"NailboardCableDrawingSPrint\"]/DefaultPrintFramePaperSize/*",
            IsReadOnly = true)]
        public BackgroundSize DefaultPrintFramePaperSize;

        /// <summary>
        /// defult left print frame margin
        /// </summary>
        [Settings(Name = "pgnDefaultPrintFrameMarginLeft", Category = "pgcNailboardCableDrawing\\Print", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        [Serialized("dpfML")]
        [ApiProperty(ApiCategory = "NailboardCableDrawing\\Print",
            PropertyType = "LengthProperty",
            ApiName = "DefaultPrintFrameMarginLeft",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"NailboardCableDrawingSPrint\"]/DefaultPrintFrameMarginLeft/*")]
        public ValueHolder DefaultPrintFrameMarginLeft;

        /// <summary>
        /// defult right print frame margin
        /// </summary>
        [Settings(Name = "pgnDefaultPrintFrameMarginRight", Category = "pgcNailboardCableDrawing\\Print", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        [Serialized("dpfMR")]
        [ApiProperty(ApiCategory = "NailboardCableDrawing\\Print",
            PropertyType = "LengthProperty",
            ApiName = "DefaultPrintFrameMarginRight",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"NailboardCableDrawingSPrint\"]/DefaultPrintFrameMarginRight/*")]
        public ValueHolder DefaultPrintFrameMarginRight;

        /// <summary>
        /// default top print frame margin
        /// </summary>
        [Settings(Name = "pgnDefaultPrintFrameMarginTop", Category = "pgcNailboardCableDrawing\\Print", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        [Serialized("dpfMT")]
        [ApiProperty(ApiCategory = "NailboardCableDrawing\\Print",
            PropertyType = "LengthProperty",
            ApiName = "DefaultPrintFrameMarginTop",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"NailboardCableDrawingSPrint\"]/DefaultPrintFrameMarginTop/*")]
        public ValueHolder DefaultPrintFrameMarginTop;

        /// <summary>
        /// default bottom print frame margin
        /// </summary>
        [Settings(Name = "pgnDefaultPrintFrameMarginBottom", Category = "pgcNailboardCableDrawing\\Print", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        [Serialized("dpfMB")]
        [ApiProperty(ApiCategory = "NailboardCableDrawing\\Print",
            PropertyType = "LengthProperty",
            ApiName = "DefaultPrintFrameMarginBottom",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"NailboardCableDrawingSPrint\"]/DefaultPrintFrameMarginBottom/*")]
        public ValueHolder DefaultPrintFrameMarginBottom;

        /// <summary>
        /// highlight set color for Designer
        /// </summary>
        [Settings(Name = "pgnHighlightSet3DColor", Category = "pgcWW")]
        [Serialized("HScolorDSG")]
        [ApiProperty(ApiCategory = "WorkspaceWorkdesk",
            PropertyType = "ColorProperty",
            ApiName = "ColorForHighlightedObjects",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SWorkspaceWorkdesk\"]/HighlightSetDSGColor/*")]
        public FlexColor HighlightSetDSGColor;

        /// <summary>
        /// select set color for Designer
        /// </summary>
        [Settings(Name = "pgnSelectSet3DColor", Category = "pgcWW")]
        [Serialized("SScolorDSG")]
        [ApiProperty(ApiCategory = "WorkspaceWorkdesk",
            PropertyType = "ColorProperty",
            ApiName = "ColorForSelectedObjects",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SWorkspaceWorkdesk\"]/SelectSetDSGColor/*")]
        public FlexColor SelectSetDSGColor;

        /// <summary>
        /// highlight set color for Nailboard
        /// </summary>
        [Settings(Name = "pgnHighlightSet2DColor", Category = "pgcNailboardCableDrawing")]
        [Serialized("HScolorNB")]
        [ApiProperty(ApiCategory = "NailboardCableDrawing",
            PropertyType = "ColorProperty",
            ApiName = "HighlightSetNBColor",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SNailboardCableDrawing\"]/HighlightSetNBColor/*")]
        public FlexColor HighlightSetNBColor;

        /// <summary>
        /// select set color for Nailboard
        /// </summary>
        [Settings(Name = "pgnSelectSet2DColor", Category = "pgcNailboardCableDrawing")]
        [Serialized("SScolorNB")]
        [ApiProperty(ApiCategory = "NailboardCableDrawing",
            PropertyType = "ColorProperty",
            ApiName = "SelectSetNBColor",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SNailboardCableDrawing\"]/SelectSetNBColor/*")]
        public FlexColor SelectSetNBColor;

        /// <summary>
        /// The path to backup project export file.
        /// </summary>
        [Serialized("BackupProject_path_export")]
        public string Path_BackupProjectExport;

        /// <summary>
        /// The path to backup project import file.
        /// </summary>
        [Serialized("BackupProject_path_import")]
        public string Path_BackupProjectImport;

        /// <summary>
        /// The path to designer export file.
        /// </summary>
        [Serialized("Designer_path_export")]
        public string Path_DesignerExport;

        /// <summary>
        /// The path to designer import file.
        /// </summary>
        [Serialized("Designer_path_import")]
        public string Path_DesignerImport;
        
        /// <summary>
        /// The path to export Log File for AA parts.
        /// </summary>
        [Serialized("Path_ExportLogAAParts")]
        public string Path_ExportLogAAParts;

        /// <summary>
        /// Last path for wire import.
        /// </summary>
        [Serialized("Import_wire_last_path")]
        public string Path_ImportWire;

        /// <summary>
        /// Last path for "ConnectorPart" - import.
        /// </summary>
        [Serialized("Import_cnn_last_path")]
        public string Path_ImportConnector;

        /// <summary>
        /// Last path for "ConnectorNames" - import/export.
        /// </summary>
        [Serialized("Import_cnnnames_last_path")]
        public string Path_ImportConnectorNames;

        /// <summary>
        /// Last path for "Bundles" - import/export.
        /// </summary>
        [Serialized("Import_bundles_last_path")]
        public string Path_ImportBundles;

        /// <summary>
        /// Last path for wire import template.
        /// </summary>
        [Serialized("Import_wire_last_path_templ")]
        public string Path_ImportWireTemplate;

        /// <summary>
        /// Last path for "ConnectorPart" - import template.
        /// </summary>
        [Serialized("Import_cnn_last_path_templ")]
        public string Path_ImportConnectorTemplate;

        /// <summary>
        /// Last path for "ConnectorNames" - import template.
        /// </summary>
        [Serialized("Import_cnnnames_last_path_templ")]
        public string Path_ImportConnectorNamesTemplate;

        /// <summary>
        /// Last path for "Bundles" - import template.
        /// </summary>
        [Serialized("Import_bundles_last_path_templ")]
        public string Path_ImportBundlesTemplate;

        /// <summary>
        /// Last path for Wire Processing Data export from Designer.
        /// </summary>
        [Serialized("Export_WPD_last_path")]
        public string Path_ExportWireProcessingData;

        /// <summary>
        /// Last path for import of Wire Processing Data XML file into Designer.
        /// </summary>
        [Serialized("Import_WPD_XML_last_path")]
        public string Path_ImportWireProcessingData;

        /// <summary>
        /// Last path for Task exchange file.
        /// </summary>
        [Serialized("Task_exchange_last_path")]
        public string Task_exchange_last_path;

        /// <summary>
        /// Last path for generic report export file.
        /// </summary>
        [Serialized("Report_Externally_last_path")]
        public string Report_Externally_last_path;

        /// <summary>
        /// Last path for P8 import.
        /// </summary>
        [Serialized("p8_import_path")]
        public string P8_Import_path;

        /// <summary>
        /// Last path for P8 export.
        /// </summary>
        [Serialized("p8_export_path")]
        public string P8_Export_path;

        /// <summary>
        /// Last path for quadaTo data exchange import.
        /// </summary>
        [Serialized("Import_QUADATO_lastUsed")]
        public string Path_ImportQUADATOPlatform_last_used;

        /// <summary>
        /// Last path for quadaTo data exchange export.
        /// </summary>
        [Serialized("Export_QUADATO_lastUsed")]
        public string Path_ExportQUADATOPlatform_last_used;

        /// <summary>
        /// Last path for Complex Entity import/export.
        /// </summary>
        [Serialized("CE_path")]
        public string Path_ComplexEntity;

        /// <summary>
        /// Flag for Addition and replacement 
        /// </summary>
        [Serialized("aa_place")]
        public bool AA_Place;

        /// <summary>
        /// Flag for Addition and replacement 
        /// </summary>
        [Serialized("aa_rre")]
        public bool AA_RemoveRedundant;

        /// <summary>
        /// Flag for Addition and replacement 
        /// </summary>
        [Serialized("aa_re")]
        public bool AA_Remove;

        /// <summary>
        /// Flag for Addition and replacement 
        /// </summary>
        [Serialized("aa_ter")]
        public bool AA_Terminals;

        /// <summary>
        /// Flag for Addition and replacement 
        /// </summary>
        [Serialized("aa_seal")]
        public bool AA_Seals;

        /// <summary>
        /// Flag for Addition and replacement 
        /// </summary>
        [Serialized("aa_plg")]
        public bool AA_Plugs;

        /// <summary>
        /// Flag for Addition and replacement 
        /// </summary>
        [Serialized("aa_topins")]
        public bool AA_TerminalsOnPins;

        /// <summary>
        /// Flag for Addition and replacement 
        /// </summary>
        [Serialized("aa_terr")]
        public bool AA_PlaceTermReq;

        /// <summary>
        /// Flag for Addition and replacement 
        /// </summary>
        [Serialized("aa_sealr")]
        public bool AA_PlaceSealsReq;

        /// <summary>
        /// Flag for Addition and replacement 
        /// </summary>
        [Serialized("aa_plgr")]
        public bool AA_PlacePlugsReq;

        /// <summary>
        /// Flag for Addition and replacement 
        /// </summary>
        [Serialized("aa_rter")]
        public bool AA_RePlaceTerm;

        /// <summary>
        /// Flag for Addition and replacement 
        /// </summary>
        [Serialized("aa_rseal")]
        public bool AA_RePlaceSeals;

        /// <summary>
        /// Flag for Addition and replacement 
        /// </summary>
        [Serialized("aa_rplg")]
        public bool AA_RePlacePlugs;

        /// <summary>
        /// forces replacement of any existing terminal by new automatic terminal
        /// </summary>
        [Serialized("aa_fmter")]
        public bool AA_FroceMultiWireTerm;

        /// <summary>
        /// The lat path for export to ReportExport.
        /// </summary>
        [Serialized("exportReport_Path")]
        protected string _reportExport_Path = string.Empty;

        /// <summary>
        /// Path to default template dir.
        /// </summary>
        [Settings(Name = "pgnDefaultTemplatePath", Category = "pgcStudio\\Paths", Editor = "QUADATO.Harness.Primitives.Browsers.DirectoryChooser, QUADATO.Harness.Primitives", AllowControlGroup = false
            )]
        [Serialized("DefaultTemplatePath")]
        [ApiProperty(ApiCategory = "StudioPaths",
            PropertyType = "TextProperty",
            ApiName = "DefaultTemplatePath",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SStudioPaths\"]/DefaultTemplatePath/*")]
        public string DefaultTemplatePath;

        /// <summary>
        /// Path to default project path.
        /// </summary>
        [Settings(Name = "pgnDeafultProjectsRoot", Category = "pgcStudio\\Paths", Editor = "QUADATO.Harness.Primitives.Browsers.DirectoryChooser, QUADATO.Harness.Primitives", AllowControlGroup = false)]
        [Serialized("DeafultProjectsRoot")]
        [ApiProperty(ApiCategory = "StudioPaths",
            PropertyType = "TextProperty",
            ApiName = "DeafultProjectsRoot",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SStudioPaths\"]/DeafultProjectsRoot/*")]
        public string DeafultProjectsRoot;

        /// <summary>
        /// Default path for display configuration root.
        /// </summary>
        [Settings(Name = "pgnDefaultDisplayConfigurationRootPath", Category = "pgcStudio\\Paths", Editor = "QUADATO.Harness.Primitives.Browsers.DirectoryChooser, QUADATO.Harness.Primitives", AllowControlGroup = false)]
        [Serialized("DefaultStyleRootPath")]
        [ApiProperty(ApiCategory = "StudioPaths",
            PropertyType = "TextProperty",
            ApiName = "DefaultDisplayConfigurationRootPath",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SStudioPaths\"]/DefaultDisplayConfigurationRootPath/*")]
        public string DefaultDisplayConfigurationRootPath;

        /// <summary>
        /// Translation dictionary path.
        /// </summary>
        [Settings(Name = "pgnTranslationDictionaryPath", 
            Category = "pgcStudio", 
            Editor = "QUADATO.Harness.Primitives.Browsers.FileChooserTranslationDict, QUADATO.Harness.Primitives")]
        [LightRefresh]
        [Serialized("TranslationDictionaryPath")]
        [ApiProperty(ApiCategory = "",
            PropertyType = "TextProperty",
            ApiName = "TranslationDictionaryPath",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"StudioSettings\"]/TranslationDictionaryPath/*")]
        public string TranslationDictionaryPath;

        /// <summary>
        /// report external program parameters (accessories)
        /// </summary>
        [Settings(Name = "pgnReportExternallyAccessory", 
            Category = "pgcReport\\ReportExternally", 
            Editor = "QUADATO.Harness.Primitives.Editors.ExtProgEditor, QUADATO.Harness.Primitives", AllowControlGroup = false
            )]
        [Serialized("ReportExternallyAccessory")]
        [ApiProperty(ApiCategory = "Report\\ReportExternally",
            PropertyType = "ApiProgramPar",
            ApiName = "ReportExternallyAccessory",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"ReportSReportExternally\"]/ReportExternallyAccessory/*",
            IsReadOnly = true)]
        public StringPair ReportExternallyAccessory;

        /// <summary>
        /// report external program parameters (assemblies)
        /// </summary>
        [Settings(Name = "pgnReportExternallyAssembly", 
            Category = "pgcReport\\ReportExternally", 
            Editor = "QUADATO.Harness.Primitives.Editors.ExtProgEditor, QUADATO.Harness.Primitives", AllowControlGroup = false
            )]
        [Serialized("ReportExternallyAssembly")]
        [ApiProperty(ApiCategory = "Report\\ReportExternally",
            PropertyType = "ApiProgramPar",
            ApiName = "ReportExternallyAssembly",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"ReportSReportExternally\"]/ReportExternallyAssembly/*",
            IsReadOnly = true)]
        public StringPair ReportExternallyAssembly;

        /// <summary>
        /// report external program parameters (aggregated bom)
        /// </summary>
        [Settings(Name = "pgnReportExternallyAggregatedBom", 
            Category = "pgcReport\\ReportExternally", 
            Editor = "QUADATO.Harness.Primitives.Editors.ExtProgEditor, QUADATO.Harness.Primitives", AllowControlGroup = false
            )]
        [Serialized("ReportExternallyBom")]
        [ApiProperty(ApiCategory = "Report\\ReportExternally",
            PropertyType = "ApiProgramPar",
            ApiName = "ReportExternallyAggregatedBom",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"ReportSReportExternally\"]/ReportExternallyAggregatedBom/*",
            IsReadOnly = true)]
        public StringPair ReportExternallyAggregatedBom;

        /// <summary>
        /// report external program parameters (flat bom)
        /// </summary>
        [Settings(Name = "pgnReportExternallyFlatBom", 
            Category = "pgcReport\\ReportExternally", 
            Editor = "QUADATO.Harness.Primitives.Editors.ExtProgEditor, QUADATO.Harness.Primitives", AllowControlGroup = false
            )]
        [Serialized("ReportExternallyFlatBom")]
        [ApiProperty(ApiCategory = "Report\\ReportExternally",
            PropertyType = "ApiProgramPar",
            ApiName = "ReportExternallyRibbonBom",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"ReportSReportExternally\"]/ReportExternallyFlatBom/*",
            IsReadOnly = true)]
        public StringPair ReportExternallyFlatBom;

        /// <summary>
        /// report external program parameters (wire list)
        /// </summary>
        [Settings(Name = "pgnReportExternallyWireList", 
            Category = "pgcReport\\ReportExternally", 
            Editor = "QUADATO.Harness.Primitives.Editors.ExtProgEditor, QUADATO.Harness.Primitives", AllowControlGroup = false)]
        [Serialized("ReportExternallyWireList")]
        [ApiProperty(ApiCategory = "Report\\ReportExternally",
            PropertyType = "ApiProgramPar",
            ApiName = "ReportExternallyWireList",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"ReportSReportExternally\"]/ReportExternallyWireList/*",
            IsReadOnly = true)]
        public StringPair ReportExternallyWireList;

        /// <summary>
        /// report external program parameters (special components)
        /// </summary>
        [Settings(Name = "pgnReportExternallySpecialComponent", 
            Category = "pgcReport\\ReportExternally", 
            Editor = "QUADATO.Harness.Primitives.Editors.ExtProgEditor, QUADATO.Harness.Primitives", AllowControlGroup = false)]
        [Serialized("ReportExternallySpecialComponent")]
        [ApiProperty(ApiCategory = "Report\\ReportExternally",
            PropertyType = "ApiProgramPar",
            ApiName = "ReportExternallySpecialComponent",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"ReportSReportExternally\"]/ReportExternallySpecialComponent/*",
            IsReadOnly = true)]
        public StringPair ReportExternallySpecialComponent;

        /// <summary>
        /// report external program parameters (connector list)
        /// </summary>
        [Settings(Name = "pgnReportExternallyConnector", 
            Category = "pgcReport\\ReportExternally", 
            Editor = "QUADATO.Harness.Primitives.Editors.ExtProgEditor, QUADATO.Harness.Primitives", AllowControlGroup = false
            )]
        [Serialized("ReportExternallyConnector")]
        [ApiProperty(ApiCategory = "Report\\ReportExternally",
            PropertyType = "ApiProgramPar",
            ApiName = "ReportExternallyConnector",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"ReportSReportExternally\"]/ReportExternallyConnector/*",
            IsReadOnly = true)]
        public StringPair ReportExternallyConnector;

        /// <summary>
        /// report external program parameters (surface protections list)
        /// </summary>
        [Settings(Name = "pgnReportExternallySurfProt", 
            Category = "pgcReport\\ReportExternally", 
            Editor = "QUADATO.Harness.Primitives.Editors.ExtProgEditor, QUADATO.Harness.Primitives", AllowControlGroup = false
            )]
        [Serialized("ReportExternallySurfProt")]
        [ApiProperty(ApiCategory = "Report\\ReportExternally",
            PropertyType = "ApiProgramPar",
            ApiName = "ReportExternallySurfProt",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"ReportSReportExternally\"]/ReportExternallySurfProt/*",
            IsReadOnly = true)]
        public StringPair ReportExternallySurfProt;

        /// <summary>
        /// report external program parameters (cables list)
        /// </summary>
        [Settings(Name = "pgnReportExternallyCables", 
            Category = "pgcReport\\ReportExternally", 
            Editor = "QUADATO.Harness.Primitives.Editors.ExtProgEditor, QUADATO.Harness.Primitives", AllowControlGroup = false
            )]
        [Serialized("ReportExternallyCables")]
        [ApiProperty(ApiCategory = "Report\\ReportExternally",
            PropertyType = "ApiProgramPar",
            ApiName = "ReportExternallyCables",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"ReportSReportExternally\"]/ReportExternallyCables/*",
            IsReadOnly = true)]
        public StringPair ReportExternallyCables;

        /// <summary>
        /// report external program parameters (cable unit list)
        /// </summary>
        [Settings(Name = "pgnReportExternallyCableUnit", 
            Category = "pgcReport\\ReportExternally", 
            Editor = "QUADATO.Harness.Primitives.Editors.ExtProgEditor, QUADATO.Harness.Primitives", AllowControlGroup = false
            )]
        [Serialized("ReportExternallyCableUnit")]
        [ApiProperty(ApiCategory = "Report\\ReportExternally",
            PropertyType = "ApiProgramPar",
            ApiName = "ReportExternallyCableUnit",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"ReportSReportExternally\"]/ReportExternallyCableUnit/*",
            IsReadOnly = true)]
        public StringPair ReportExternallyCableUnit;

        /// <summary>
        /// report external program parameters (wire harness list)
        /// </summary>
        [Settings(Name = "pgnReportExternallyWireHarness", 
            Category = "pgcReport\\ReportExternally", 
            Editor = "QUADATO.Harness.Primitives.Editors.ExtProgEditor, QUADATO.Harness.Primitives", AllowControlGroup = false
            )]
        [Serialized("ReportExternallyWireHarness")]
        [ApiProperty(ApiCategory = "Report\\ReportExternally",
            PropertyType = "ApiProgramPar",
            ApiName = "ReportExternallyWireHarness",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"ReportSReportExternally\"]/ReportExternallyWireHarness/*",
            IsReadOnly = true)]
        public StringPair ReportExternallyWireHarness;

        /// <summary>
        /// Hides dialog before project modifying - asks for project modification to which is the Grid connected to.
        /// </summary>
        [Settings(Name = "pgnHideModifyDlg", 
            Category = "pgcStudio")]
        [Serialized("HideModifyDlg")]
        [ApiProperty(ApiCategory = "",
            PropertyType = "BooleanProperty",
            ApiName = "SuppressWarningWhenReloadingProject", 
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"StudioSettings\"]/HideModifyDlg/*")]
        public bool HideModifyDlg;

        /// <summary>
        /// Indicates whether the headers should be exported for views excludes as well.
        /// </summary>
        [Settings(Name = "pgnExportReportHeaders", Category = "pgcReport")]
        [Serialized("ExportReportHeaders")]
        [ApiProperty(ApiCategory = "Report",
            PropertyType = "BooleanProperty",
            ApiName = "ExportReportHeaders",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SReport\"]/ExportReportHeaders/*")]
        public bool ExportReportHeaders;

        /// <summary>
        /// contains value delimiter for export report multipin values
        /// </summary>
        [Settings(Name = "pgnExportReportValuesDelimiter",
            Category = "pgcReport",
            Constraints = new[]
            {
                "MaxLength = 10"
            })]
        [Serialized("ExportReportValuesDelimiter")]
        [ApiProperty(ApiCategory = "Report",
            PropertyType = "TextProperty",
            ApiName = "ExportReportValuesDelimiter",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SReport\"]/ExportReportValuesDelimiter/*")]
        public string ExportReportValuesDelimiter;

        /// <summary>
        /// Separator of the parent name in the accessory report.
        /// </summary>
        [Settings(Name = "pgnAccessoryReportPartOfSeparator", Category = "pgcReport")]
        [Serialized("AccessoryReportPartOfSeparator")]
        [ApiProperty(ApiCategory = "Report",
            PropertyType = "TextProperty",
            ApiName = "ParentAccessoryNameSeparator",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"SReport\"]/ParentAccessoryNameSeparator/*")]
        public string AccessoryReportPartOfSeparator;

        /// <summary>
        /// default background color for 3D WSP monochrome
        /// </summary>
        [Settings(Name = "pgnGraphicsControl_3D_BGColor1", 
            Category = "pgcWorkspace")]
        [Serialized("BGColorWSP1")]
        [ApiProperty(ApiCategory = "Workspace",
            PropertyType = "ColorProperty",
            ApiName = "BackgroundWSPColor1",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SWorkspace\"]/BackgroundWSPColor1/*")]
        public FlexColor BackgroundWSPColor1;
        /// <summary>
        /// default background color for 3D WSP gradient
        /// </summary>
        [Settings(Name = "pgnGraphicsControl_3D_BGColor2", 
            Category = "pgcWorkspace")]
        [Serialized("BGColorWSP2")]
        [ApiProperty(ApiCategory = "Workspace",
            PropertyType = "ColorProperty",
            ApiName = "BackgroundWSPColor2",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SWorkspace\"]/BackgroundWSPColor2/*")]
        public FlexColor BackgroundWSPColor2;
        /// <summary>
        /// default background color for 3D Workdesk monochrome
        /// </summary>
        [Settings(Name = "pgnGraphicsControl_3D_BGColor1", 
            Category = "pgcWorkdesk")]
        [Serialized("BGColorDSK1")]
        [ApiProperty(ApiCategory = "Workdesk",
            PropertyType = "ColorProperty",
            ApiName = "BackgroundDSKColor1",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SWorkdesk\"]/BackgroundDSKColor1/*")]
        public FlexColor BackgroundDSKColor1;
        /// <summary>
        /// default background color for 3D Workdesk gradient
        /// </summary>
        [Settings(Name = "pgnGraphicsControl_3D_BGColor2", 
            Category = "pgcWorkdesk")]
        [Serialized("BGColorDSK2")]
        [ApiProperty(ApiCategory = "Workdesk",
            PropertyType = "ColorProperty",
            ApiName = "BackgroundDSKColor2",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SWorkdesk\"]/BackgroundDSKColor2/*")]
        public FlexColor BackgroundDSKColor2;
        /// <summary>
        /// default background color for 2D Nailboard monochrome
        /// </summary>
        [Settings(Name = "pgnGraphicsControl_2D_BGColor1", 
            Category = "pgcNail")]
        [Serialized("BGColorNB1")]
        [ApiProperty(ApiCategory = "Nailboard",
            PropertyType = "ColorProperty",
            ApiName = "BackgroundNBColor",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SNailboard\"]/BackgroundNBColor/*")]
        public FlexColor BackgroundNBColor1;
        /// <summary>
        /// default background color for Cable drawing monochrome
        /// </summary>
        [Settings(Name = "pgnGraphicsControl_CableDrawing_BGColor1", 
            Category = "pgcCableDrawing")]
        [Serialized("BGColorCD1")]
        [ApiProperty(ApiCategory = "CableDrawing",
            PropertyType = "ColorProperty",
            ApiName = "BackgroundColor",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SCableDrawing\"]/BackgroundColor/*")]
        public FlexColor BackgroundCableDrawingColor1;
        /// <summary>
        /// Drawing exchange file suffix
        /// </summary>
        [Settings(Name = "pgnDrawingExchangeFileSuffix", 
            Category = "pgcDataExchange\\Export")]
        [Serialized("exportSuff")]
        [ApiProperty(ApiCategory = "DataExchange\\Export",
            PropertyType = "TextProperty",
            ApiName = "DrawingExchangeFileSuffix",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SExport\"]/DrawingExchangeFileSuffix/*")]
        public string DrawingExchangeFileSuffix;
        /// <summary>
        /// Drawing exchange file prefix
        /// </summary>
        [Settings(Name = "pgnDrawingExchangeFilePrefix", 
            Category = "pgcDataExchange\\Export")]
        [Serialized("exportPref")]
        [ApiProperty(ApiCategory = "DataExchange\\Export",
            PropertyType = "TextProperty",
            ApiName = "DrawingExchangeFilePrefix",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SExport\"]/DrawingExchangeFilePrefix/*")]
        public string DrawingExchangeFilePrefix;
        /// <summary>
        /// Last used type of BOM annotation frame.
        /// </summary>
        [Serialized("BomAn_Frame_type")]
        public AnnotationFrameType BomAnFrameType;
        /// <summary>
        /// Last used type of annotation leader.
        /// </summary>
        [Serialized("BomAn_Lead_type")]
        public AnnotationEndType BomAnEndType;
        /// <summary>
        /// The project history's max items.
        /// </summary>
        [Settings(Name = "pgnProjectHistoryMaxItems", 
            Category = "pgcStudio", 
            Editor = "QUADATO.Harness.AppCore.Settings.NudSettings")]
        [Serialized("ProjectHistoryMaxItems")]
        [ApiProperty(ApiCategory = "",
            PropertyType = "IntegerProperty",
            ApiName = "MaxEntriesInProjectHistory", 
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"StudioSettings\"]/ProjectHistoryMaxItems/*")]
        public int ProjectHistoryMaxItems;
        /// <summary>
        /// Enables the whole project path without ellipses if it is possible.
        /// </summary>
        [Serialized("ShowWholePath")]
        public bool ShowWholePath;
        /// <summary>
        /// List of bookmarks for Designer 3D view.
        /// </summary>
        [Serialized("Bookmarks_3D")]
        public BookmarkList Bookmarks_3D;
        /// <summary>
        /// Min. number of pixels of selected system to enlarge control point pixel highlight effect upon minimum.
        /// </summary>
        [Serialized("PixelHighlightThreshold")]
        public int PixelHighlightThreshold;
        /// <summary>
        /// Backing field of PinsHighlightEnlarge. The serialized name sits on this field, while the
        /// Settings and ApiProperty attributes sit on the property below. Persistence goes through
        /// the field and the settings grid goes through the property. FillClone copies this field
        /// directly. Reset writes it through the property, which stores the same value.
        /// </summary>
        [Serialized("controlPointHighlightEnlarge")]
        protected bool _pinsHighlightEnlarge;
        /// <summary>
        /// Enables enlarging of pins while hovering over them.
        /// </summary>
        [Settings(Name = "pgnPinsHighlightEnlarge", 
            Category = "pgcWW")]
        [ApiProperty(ApiCategory = "WorkspaceWorkdesk",
            PropertyType = "BooleanProperty",
            ApiName = "ControlPointHighlightEnlarge", 
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SWorkspaceWorkdesk\"]/ControlPointHighlightEnlarge/*")]
        public bool PinsHighlightEnlarge
        { get { return this._pinsHighlightEnlarge; } set { this._pinsHighlightEnlarge = value; } }
        /// <summary>
        /// Contains TaskPanel configurations
        /// </summary>
        [Serialized("TaskConfigurations2")]
        public StringListDict TaskConfigurations;
        /// <summary>
        /// Index of the last selected configuration index.
        /// </summary>
        [Serialized("TaskSelectedConfiguration")]
        public int TaskSelectedConfiguration;
        /// <summary>
        /// Backup of the ProPanel settings.
        /// </summary>
        [Serialized("TaskComboSettings")]
        public StringList TaskComboSettings;
        /// <summary>
        /// Determines whether the obsolete part should be hidden in tree navigator
        /// </summary>
        [Settings(Name = "pgnHideObsoletePart", Category = "pgcStudio")]
        [Serialized("HideObsoletePart")]
        [ApiProperty(ApiCategory = "",
            PropertyType = "BooleanProperty",
            ApiName = "HideObsoletePart",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"StudioSettings\"]/HideObsoletePart/*")]
        public bool HideObsoletePart;
        /// <summary>
        /// The autobackup settings.
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.AutoBackupEditor", 
            Name = "pgnAutoBackup", 
            Description = "pgdAutoBackup", 
            Category = "pgcStudio")]
        [Serialized("autobackupset")]
        [ApiProperty(ApiCategory = "",
            PropertyType = "AutoBackupSettings",
            ApiName = "AutoBackup",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"StudioSettings\"]/AutoBackup/*",
            IsReadOnly = true)]
        public StudioSettings.AutoBackupSettings AutoBackup;
        /// <summary>
        /// Indicates if the multiwire wires should be placed onto a mounting points.
        /// </summary>
        [Serialized("PlacementOptionsUseMountingPoints")]
        public bool PlacementOptionsUseMountingPoints;
        /// <summary>
        /// Indicates whether multiwire wires should place only one bundle per shell.
        /// </summary>
        [Serialized("PlacementOptionsMpSingleSlot")]
        public bool PlacementOptionsMpSingleSlot;

        /// <summary>
        /// The size of the project navigator.
        /// </summary>
        [Serialized("ProjectNavigatorSize")]
        public int ProjectNavigatorSize = -1;

        /// <summary>
        /// Indicates if the multiwire wires should be placed onto the shells.
        /// </summary>
        [Serialized("PlacementOptionsUseShells")]
        public bool PlacementOptionsUseShells = true;

        /// <summary>
        /// Indicates if the multiwire wires should be placed onto the coordinate systems.
        /// </summary>
        [Serialized("PlacementOptionsUseCoordinateSystems")]
        public bool PlacementOptionsUseCoordinateSystems = true;

        /// <summary>
        /// Indicates if the multiwire wires should be placed onto the handles.
        /// </summary>
        [Serialized("PlacementOptionsUseHandles")]
        public bool PlacementOptionsUseHandles = true;

        /// <summary>
        /// The Active Project.
        /// </summary>
        [NonSerialized]
        private IProjectSettings _prj;

        /// <summary>
        /// previously selected project in Studio
        /// </summary>
        [NonSerialized]
        private ICloneable _actual;
        /// <summary>
        /// Contains Active Project.
        /// </summary>
        [TransferSettings]
        public IProjectSettings Project
        {
            // Returns the stored reference as is, so callers work on the same project settings
            // object this instance holds.
            get { return _prj; }
            set
            {
                // Both operands are typed as an interface, so == is a reference comparison here.
                // Assigning the object that is already attached returns at once, and no change
                // notification is raised.
                if (_prj == value)
                {
                    // Early exit for a repeated assignment of the same object.
                    return;
                }
                
                // The field is updated before the notification, so anything that reads Project
                // during OnSettingsChanged sees the new project.
                _prj = value;
                // Assigning null detaches the project but raises no notification. Only a non-null
                // new project triggers OnSettingsChanged, called here with false, whereas the
                // Instance setter passes true.
                if (_prj != null)
                {
                    // Fires for every change to a different non-null project, including a switch
                    // from one project to another.
                    OnSettingsChanged(false);
                }
            }
        }

        /// <summary>
        /// Contains previously selected Active Project.
        /// </summary>
        [TransferSettings]
        public ICloneable ActualDocument
        {
            // ActualDocument has no equality check and no notification, unlike Project.
            // DefaultRenderMode and ViewModeUI test its runtime type on every access to decide
            // which document to consult.
            get { return _actual; }
            // Stores any ICloneable. Reset only acts on it when it implements IResetable, and
            // FillClone only clones it when it is non-null.
            set { _actual = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="StudioSettings"/> class.
        /// </summary>
        public StudioSettings()
        {
            // Default autobackup is Simple mode with a period of 10 * 60 = 600 seconds, which is
            // ten minutes. Reset assigns the same value, so a freshly constructed instance and a
            // reset one agree on this setting.
            AutoBackup = new AutoBackupSettings(AutoBackupType.Simple, new ValueHolder(10 * 60, UNIT.SECOND));
            // The accessory report separator starts as "." from
            // ACCESSORY_REPORT_PARTOF_SEPARATOR_DEFVAL. Reset in this class does not reassign it,
            // so it keeps the constructor or loaded value across a reset.
            AccessoryReportPartOfSeparator = ACCESSORY_REPORT_PARTOF_SEPARATOR_DEFVAL;
            // Both constructors register the removed field names, so every instance carries the
            // same list, whether it is the loaded singleton or a clone target from createInstance.
            InitializeRemovedFields();
        }
        #endregion

        /// <summary>
        /// Hide the constructor to turn off the default singleton.
        /// </summary>
        /// <param name="load">Indicates whether the saved settings are to be loaded or not.</param>
        private StudioSettings(bool load)
        {
            // This constructor creates an empty ProjectHistory. The public constructor does not
            // assign it, which is one reason Dispose checks the list for null before clearing it.
            this.ProjectHistory = new StringList();
            // Sets the same "." default as the public constructor, so both construction paths
            // start with the same separator.
            this.AccessoryReportPartOfSeparator = ACCESSORY_REPORT_PARTOF_SEPARATOR_DEFVAL;

            // Instance passes true, so the singleton is filled from saved data. createInstance
            // passes false, so clone targets skip loading and receive their values from FillClone
            // instead.
            if (load)
            {
                LoadSingleton(); // Load singleton
            }
            InitializeRemovedFields();
        }

        /// <summary>
        /// Disposes an instance of the StudioSettings.
        /// </summary>
        public override void Dispose()
        {
            // Each of the four collections is cleared only if it is assigned. Depending on the
            // constructor used and on whether Reset or loading has run, any of them can still be
            // null here.
            if (this.ProjectHistory != null)
            {
                // Clearing empties the list object itself. Any code still holding a reference to
                // this list, for example through a menu of recent projects, sees it empty
                // afterwards.
                this.ProjectHistory.Clear();
            }

            if (this.Bookmarks_3D != null)
            {
                this.Bookmarks_3D.Clear();
            }

            // TaskComboSettings is never assigned by Reset or the constructors in this class, so
            // the null check matters for it in particular.
            if (this.TaskComboSettings != null)
            {
                this.TaskComboSettings.Clear();
            }

            if (this.TaskConfigurations != null)
            {
                this.TaskConfigurations.Clear();
            }

            // base.Dispose runs last, after this class has emptied its own collections.
            base.Dispose();
        }

        /// <summary>
        /// Update project history paths.
        /// </summary>
        /// <param name="oldPath">old path.</param>
        /// <param name="newPath">new path.</param>
        public void UpdateProjectHistory(string oldPath, string newPath)
        {
            // If either path is null, the call does nothing.
            if (oldPath != null && newPath != null)
            {
                // This method works on the singleton's ProjectHistory through Instance, not on
                // this object's list. Calling it on a clone therefore still changes the global
                // history. Reading Instance here also creates and loads the singleton if it does
                // not exist yet.
                for (int i = 0; i < Instance.ProjectHistory.Count; i++)
                {
                    // Matching is delegated to FlexIOBase.ComparePaths, so a stored entry can
                    // match without being the identical string. Example: with history [A, B, A],
                    // oldPath A and newPath C, the result is [C, B, A], because the loop stops at
                    // the first match.
                    if (FlexIOBase.ComparePaths(oldPath, Instance.ProjectHistory[i]))
                    {
                        // The matching entry is replaced in place, so its position in the history,
                        // and hence its order in a recent-projects list, is kept.
                        Instance.ProjectHistory[i] = newPath;
                        // Only the first matching entry is renamed. Later duplicates keep the old
                        // path.
                        break;
                    }
                }            
            }
        }

        /// <summary>
        /// Initializes the deprecated/removed fields from the settings.
        /// This deprecated field should not be checked  - it is present just to deserialize data.
        /// </summary>
        private void InitializeRemovedFields()
        {
            // Each registration pairs a serialized name with the type of the value stored under
            // it. No current field uses these names, and the types must match what older data
            // holds for each name.
            this.AddRemovedField("AutotranslateNBHeaders", typeof(bool));
            this.AddRemovedField("AutotranslateReportHeaders", typeof(bool));
            // This registration expects a WireRounding value, not a bool, under its name.
            this.AddRemovedField("NextRoundWireLength", typeof(WireRounding));
            // Unlike the other entries, this one has a callback. It takes the value stored under
            // the old name "TaskConfigurations" (the live field is serialized as
            // "TaskConfigurations2") and moves it into the current TaskConfigurations field.
            this.AddRemovedField("TaskConfigurations", typeof(StringListDict),
                obj =>
                {
                    this.TaskConfigurations = (StringListDict)obj;
                    // After moving the old dictionary in, "@INVALID_TERMINAL_STRIP" is appended to
                    // the list under the "Default" key. The callback therefore expects the old
                    // data to contain a "Default" entry.
                    this.TaskConfigurations["Default"].Add("@INVALID_TERMINAL_STRIP");
                });
            // The eight ProPanel import flags and the two P8 flags below are all registered as
            // bool, following the same pattern as the first two entries.
            this.AddRemovedField("ProPanelImportEnclosure", typeof(bool));
            this.AddRemovedField("ProPanelImportMountingPlane", typeof(bool));
            this.AddRemovedField("ProPanelImportMountingRail", typeof(bool));
            this.AddRemovedField("ProPanelImportBusBar", typeof(bool));
            this.AddRemovedField("ProPanelImportWireDuct", typeof(bool));
            this.AddRemovedField("ProPanelImportWires", typeof(bool));
            this.AddRemovedField("ProPanelImportTerminals", typeof(bool));
            this.AddRemovedField("ProPanelAutoPlaceTerminals", typeof(bool));
            this.AddRemovedField("P8IncludeDirectConnections", typeof(bool));
            this.AddRemovedField("P8IncludeUnassignedToWireHarness", typeof(bool));
        }

        /// <summary>
        /// Resets settings to default.
        /// </summary>
        public override void Reset()
        {
            // base.Reset runs first, so for any member that both levels touch, the values assigned
            // below win.
            base.Reset();
            
            // An empty translation dictionary path, not null, is the reset state.
            TranslationDictionaryPath = string.Empty;
            // CableDrawingSeparator is set through its property. Its setter would also turn an
            // empty value into ";", so assigning ";" directly gives the same stored result.
            CableDrawingNotesPath = string.Empty;
            CableDrawingSeparator = ";";
            // The default dimension point color for cable drawings is Blue.
            DimensionPointColor = FlexColor.Blue;

            // Eight of the 14 AA flags default to true. The two remove flags, the three RePlace
            // flags and AA_FroceMultiWireTerm default to false. FillClone copies all 14.
            AA_Place = true;
            AA_RemoveRedundant = false;
            AA_Remove = false;
            AA_Terminals = true;
            AA_Seals = true;
            AA_Plugs = true;
            AA_TerminalsOnPins = true;
            AA_PlaceTermReq = true;
            AA_PlaceSealsReq = true;
            AA_PlacePlugsReq = true;
            AA_RePlaceTerm = false;
            AA_RePlaceSeals = false;
            AA_RePlacePlugs = false;
            AA_FroceMultiWireTerm = false;

            // A new KeyMapper replaces the old one instead of reloading defaults into it. Code
            // that kept the previous map, for example from GetKeys, still holds the old bindings.
            KeyMap = new KeyMapper();
            // The fresh map must have its defaults loaded explicitly. A new KeyMapper is not
            // relied on to contain them.
            KeyMap.LoadDefaults();

            // The Workspace gets two different grays, Gray25 and Gray50. Both Workdesk colors are
            // Gray25, so by default the Workdesk's two background colors coincide.
            BackgroundWSPColor1 = FlexColor.Gray25;
            BackgroundWSPColor2 = FlexColor.Gray50;

            BackgroundDSKColor1 = FlexColor.Gray25;
            BackgroundDSKColor2 = FlexColor.Gray25;

            // Empty strings rather than null, so code that concatenates them with a file name
            // needs no null check after Reset.
            DrawingExchangeFileSuffix = string.Empty;
            DrawingExchangeFilePrefix = string.Empty;

            // The nailboard and cable drawing backgrounds both default to White, unlike the gray
            // 3D views.
            BackgroundNBColor1 = FlexColor.White;

            BackgroundCableDrawingColor1 = FlexColor.White;

            // Designer selection and highlight use Orange and Gold. Nailboard selection and
            // highlight use Tan and PaleBlue.
            SelectSetDSGColor = FlexColor.Orange;
            HighlightSetDSGColor = FlexColor.Gold;
            SelectSetNBColor = FlexColor.Tan;
            HighlightSetNBColor = FlexColor.PaleBlue;

            // ProjectHistoryMaxItems defaults to 20. This class stores and copies the value but
            // never compares ProjectHistory.Count against it.
            ProjectHistoryMaxItems = 20;

            // The default directories are asked from FlexIO at reset time, so they reflect the
            // environment at the moment Reset runs rather than fixed constants.
            DefaultTemplatePath = FlexIO.GetDefaultTemplateDir();
            DeafultProjectsRoot = FlexIO.GetDefaultProjectsRoot();
            DefaultDisplayConfigurationRootPath =
                FlexIO.GetDefaultDisplayConfigurationRootPath();

            // All 11 external report program settings are reset to a pair of empty strings. Each
            // one gets its own new StringPair.
            ReportExternallyAccessory = new StringPair(string.Empty, string.Empty);
            ReportExternallyAssembly = new StringPair(string.Empty, string.Empty);
            ReportExternallyAggregatedBom = new StringPair(string.Empty, string.Empty);
            ReportExternallyFlatBom = new StringPair(string.Empty, string.Empty);
            ReportExternallyCables = new StringPair(string.Empty, string.Empty);
            ReportExternallyConnector = new StringPair(string.Empty, string.Empty);
            ReportExternallySpecialComponent = new StringPair(string.Empty, string.Empty);
            ReportExternallySurfProt = new StringPair(string.Empty, string.Empty);
            ReportExternallyWireHarness = new StringPair(string.Empty, string.Empty);
            ReportExternallyWireList = new StringPair(string.Empty, string.Empty); 
            ReportExternallyCableUnit = new StringPair(string.Empty, string.Empty);

            // By default the modify dialog is shown (HideModifyDlg false) and report headers are
            // not exported.
            HideModifyDlg = false;

            ExportReportHeaders = false;
            // The multi-value delimiter defaults to a comma followed by a space. That is two
            // characters, within the MaxLength = 10 constraint on the field's Settings attribute.
            ExportReportValuesDelimiter = ", ";
            // The same 600-second Simple autobackup as the public constructor.
            AutoBackup = new AutoBackupSettings(AutoBackupType.Simple, new ValueHolder(10 * 60, UNIT.SECOND));

            // The attached document and project are reset in place through IResetable when they
            // implement it. Objects that don't are left unchanged. A null reference fails both is
            // tests, so nothing happens when nothing is attached.
            if (ActualDocument is IResetable)
            {
                (ActualDocument as IResetable).Reset();
            }

            if (Project is IResetable)
            {
                (Project as IResetable).Reset();
            }

            // Bookmarks and, below, task configurations are replaced with new empty collections
            // rather than cleared. Any earlier reference to the old collections still sees the old
            // contents.
            Bookmarks_3D = new BookmarkList();

            // The project path is shown with ellipses by default (ShowWholePath false).
            this.ShowWholePath = false;

            // The threshold defaults to 7 pixels. PinsHighlightEnlarge is set through its
            // property, which writes _pinsHighlightEnlarge.
            PixelHighlightThreshold = 7;
            PinsHighlightEnlarge = true;

            TaskConfigurations = new StringListDict();
            // The selected configuration index defaults to 1. It is stored independently of the
            // contents of TaskConfigurations, which was just emptied.
            TaskSelectedConfiguration = 1;
            // Obsolete parts are hidden by default.
            HideObsoletePart = true;

            // One personal-directory lookup is assigned to eight path fields through chained
            // assignment: both QUADATO platform paths, the connector, connector name, wire and
            // bundle import paths, the task exchange path and the external report path.
            Path_ExportQUADATOPlatform_last_used = Path_ImportQUADATOPlatform_last_used = Path_ImportConnector = Path_ImportConnectorNames = Path_ImportWire = Task_exchange_last_path = Path_ImportBundles = Report_Externally_last_path = FlexIO.GetPersonalDir();
            // The four import template paths start in the default template directory instead. The
            // P8, Designer, backup, wire processing data, AA log and complex entity paths are not
            // assigned here.
            Path_ImportConnectorTemplate = Path_ImportConnectorNamesTemplate = Path_ImportWireTemplate = Path_ImportBundlesTemplate = FlexIO.GetDefaultTemplateDir();

            // Preserving the original model on import is on by default.
            PreserveOriginalModel = true;

            // The last-used BOM annotation shapes reset to a circular frame with no leader end.
            BomAnFrameType = AnnotationFrameType.aftCircle;
            BomAnEndType = AnnotationEndType.aetNone;

            // The default paper size is a new BackgroundSize from its parameterless constructor.
            // Each of the four margins is 0.005 m, which is 5 mm, stored in meters.
            DefaultPrintFramePaperSize = new BackgroundSize();
            DefaultPrintFrameMarginLeft = new ValueHolder(0.005, UNIT.METER);
            DefaultPrintFrameMarginRight = new ValueHolder(0.005, UNIT.METER);
            DefaultPrintFrameMarginTop = new ValueHolder(0.005, UNIT.METER);
            DefaultPrintFrameMarginBottom = new ValueHolder(0.005, UNIT.METER);

            // GridSortingSettings, the filter indexes and the report path are set through their
            // properties. These write the backing fields directly with no extra checks.
            GridSortingSettings = new GridSortingSettings();
            DesignerExport3D_FilterIndex = 0;
            DrawingExport2D_FilterIndex = 0;
            ReportExport_FilterIndex = 0;
            // An empty report export path, matching the field's initializer.
            ReportExport_Path = string.Empty;
            // Both QUADATO import panel flags default to true.
            ShowOnlyPinsWithAccessories = true;
            ExportNotConnectedPins = true;
        }

        /// <summary>
        /// Gets the instance of the StudioSetting.
        /// </summary>
        public static StudioSettings Instance
        {
            // DebuggerStepThrough makes the debugger step over this getter.
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                // The singleton is created lazily on first read. The new object is fully built,
                // including loading its saved data, before it is published.
                if (_instance == null)
                {
                    var tmp = new StudioSettings(true);

                    // CompareExchange stores tmp only if _instance is still null. If another
                    // thread published first, tmp is discarded and the lines below work on
                    // whichever object ended up in _instance.
                    System.Threading.Interlocked.CompareExchange(ref _instance, tmp, null);

                    // KeyMap must be non-null after the loading constructor. Default bindings are
                    // loaded into the singleton's map before any shortcut is registered below.
                    _instance.KeyMap.LoadDefaults();
                    // Shortcuts are registered only when the running application is named
                    // "HStudio", the same condition CanSave uses for writing settings.
                    if (ApplicationInfo.ApplicationName == "HStudio")
                    {
                        //register shortcuts
                        foreach (KeyValuePair<MappableAction, Keys> pair in _instance.KeyMap)
                        {
                            // Each mapped action is registered with ActionMappedKeyProvider under
                            // its ToString() text, together with its Keys value.
                            ActionMappedKeyProvider.SetKey(pair.Key.ToString(), pair.Value);
                        }
                    }
                }
                // Returns the field rather than tmp, so every caller gets the published object.
                return _instance;
            }
            set
            {
                // The outgoing singleton is disposed first, which clears its ProjectHistory,
                // bookmarks and task collections. Assigning the object that is already the
                // singleton disposes it too before it is stored again.
                if (_instance != null)
                {
                    _instance.Dispose();
                }

                // value must be non-null, because the next line calls OnSettingsChanged on it, and
                // by then the old instance is already disposed. Unlike the getter, this path
                // neither loads key defaults nor registers shortcuts.
                _instance = value;
                // Passes true, whereas the Project setter passes false for a project change.
                _instance.OnSettingsChanged(true);
            }
        }

        /// <summary>
        /// Creates an instance of the StudioSettings.
        /// </summary>
        /// <returns>The instance of the StudioSettings.</returns>
        protected override CommonSettings createInstance()
        {
            // The clone target is built with load set to false. It does not read the settings file
            // and starts with an empty ProjectHistory and the removed-field registrations.
            return new StudioSettings(false);
        }

        /// <summary>
        /// Returns copy of "StudioSettings"
        /// </summary>
        /// <param name="cm"></param>
        protected override void FillClone(CommonSettings cm)
        {
            // cm must be a StudioSettings. Otherwise the as cast yields null and the first
            // assignment throws NullReferenceException.
            var as_ = cm as StudioSettings;

            as_.TranslationDictionaryPath = TranslationDictionaryPath;

            as_.AA_Place = AA_Place;
            as_.AA_RemoveRedundant = AA_RemoveRedundant;
            as_.AA_Remove = AA_Remove;
            as_.AA_Terminals = AA_Terminals;
            as_.AA_Seals = AA_Seals;
            as_.AA_Plugs = AA_Plugs;
            as_.AA_TerminalsOnPins = AA_TerminalsOnPins;
            as_.AA_PlaceTermReq = AA_PlaceTermReq;
            as_.AA_PlaceSealsReq = AA_PlaceSealsReq;
            as_.AA_PlacePlugsReq = AA_PlacePlugsReq;
            as_.AA_RePlaceTerm = AA_RePlaceTerm;
            as_.AA_RePlaceSeals = AA_RePlaceSeals;
            as_.AA_RePlacePlugs = AA_RePlacePlugs;
            as_.AA_FroceMultiWireTerm = AA_FroceMultiWireTerm;

            // KeyMap, ProjectHistory, Bookmarks_3D, TaskConfigurations, the paper size and the
            // margins are copied through Clone or a newly built list. KeyMap must therefore be
            // non-null here, as must the others on their lines.
            as_.KeyMap = KeyMap.Clone();

            // new StringList(ProjectHistory) builds the clone's own list from this object's
            // entries, so later edits to the history go only to the list they are made on.
            as_.ProjectHistory = new StringList(ProjectHistory);
            as_.ProjectHistoryMaxItems = ProjectHistoryMaxItems;

            as_.DeafultProjectsRoot = DeafultProjectsRoot;
            as_.DefaultDisplayConfigurationRootPath = this.DefaultDisplayConfigurationRootPath;

            // The StringPair report settings are assigned as they are, with no Clone call.
            as_.ReportExternallyAccessory = this.ReportExternallyAccessory;
            as_.ReportExternallyAssembly = this.ReportExternallyAssembly;
            as_.ReportExternallyAggregatedBom = this.ReportExternallyAggregatedBom;
            as_.ReportExternallyFlatBom = this.ReportExternallyFlatBom;
            as_.ReportExternallyCables = this.ReportExternallyCables;
            as_.ReportExternallyCableUnit = this.ReportExternallyCableUnit;
            as_.ReportExternallyConnector = this.ReportExternallyConnector;
            as_.ReportExternallySpecialComponent = this.ReportExternallySpecialComponent;
            as_.ReportExternallySurfProt = this.ReportExternallySurfProt;
            as_.ReportExternallyWireHarness = this.ReportExternallyWireHarness;
            as_.ReportExternallyWireList = this.ReportExternallyWireList;

            as_.DefaultTemplatePath = DefaultTemplatePath;

            as_.HideModifyDlg = HideModifyDlg;

            as_.ExportReportHeaders = ExportReportHeaders;
            as_.ExportReportValuesDelimiter = ExportReportValuesDelimiter;

            // Colors, flags and strings from here on are plain assignments.
            as_.BackgroundWSPColor1 = BackgroundWSPColor1;
            as_.BackgroundWSPColor2 = BackgroundWSPColor2;
            as_.BackgroundDSKColor1 = BackgroundDSKColor1;
            as_.BackgroundDSKColor2 = BackgroundDSKColor2;
            as_.DrawingExchangeFileSuffix = this.DrawingExchangeFileSuffix;
            as_.DrawingExchangeFilePrefix = this.DrawingExchangeFilePrefix;
            as_.BackgroundNBColor1 = BackgroundNBColor1;
            as_.BackgroundCableDrawingColor1 = BackgroundCableDrawingColor1;
            as_.SelectSetDSGColor = SelectSetDSGColor;
            as_.HighlightSetDSGColor = HighlightSetDSGColor;
            as_.SelectSetNBColor = SelectSetNBColor;
            as_.HighlightSetNBColor = HighlightSetNBColor;
            as_.ShowWholePath = this.ShowWholePath;

            // Bookmarks_3D must be assigned, either by Reset or by loading, before cloning,
            // because Clone is called on it unconditionally.
            as_.Bookmarks_3D = Bookmarks_3D.Clone();
            as_.PixelHighlightThreshold = PixelHighlightThreshold;
            // Copies the backing field directly. Going through the property would store the same
            // value.
            as_._pinsHighlightEnlarge = this._pinsHighlightEnlarge;

            // AutoBackupSettings is a struct, so this copies Type and Period as they are stored.
            // Period is not cloned, unlike the print margins.
            as_.AutoBackup = this.AutoBackup;

            as_.AccessoryReportPartOfSeparator = AccessoryReportPartOfSeparator;

            // The attached document and project are cloned only when present. Otherwise the clone
            // keeps its constructor value. The casts require Clone to return an ICloneable and an
            // IProjectSettings respectively, or InvalidCastException is thrown.
            if (_actual != null)
            {
                as_._actual = (ICloneable)_actual.Clone();
            }

            if (_prj != null)
            {
                as_._prj = (IProjectSettings)_prj.Clone();
            }

            // TaskComboSettings is null-checked, but TaskConfigurations on the next line is cloned
            // unconditionally, so it must already be assigned. Reset assigns it.
            if (TaskComboSettings != null)
            {
                as_.TaskComboSettings = new StringList(TaskComboSettings);
            }
            as_.TaskConfigurations = TaskConfigurations.Clone();
            as_.TaskSelectedConfiguration = TaskSelectedConfiguration;
            as_.HideObsoletePart = this.HideObsoletePart;

            // Only the path fields listed here are copied by this method. Path_ComplexEntity and
            // the placement option flags are not assigned in it.
            as_.Path_ImportWire = this.Path_ImportWire;
            as_.Path_ImportConnector = this.Path_ImportConnector;
            as_.Path_ImportConnectorNames = this.Path_ImportConnectorNames;
            as_.Path_ImportConnectorTemplate = this.Path_ImportConnectorTemplate;
            as_.Path_ImportQUADATOPlatform_last_used = this.Path_ImportQUADATOPlatform_last_used;
            as_.Path_ExportQUADATOPlatform_last_used = this.Path_ExportQUADATOPlatform_last_used;
            as_.Path_ImportConnectorNamesTemplate = this.Path_ImportConnectorNamesTemplate;
            as_.Path_ImportWireTemplate = this.Path_ImportWireTemplate;
            as_.PreserveOriginalModel = PreserveOriginalModel;
            as_.Path_ImportBundles = this.Path_ImportBundles;
            as_.Path_ImportBundlesTemplate = this.Path_ImportBundlesTemplate;
            as_.Path_ExportWireProcessingData = this.Path_ExportWireProcessingData;
            as_.Path_ImportWireProcessingData = this.Path_ImportWireProcessingData;
            as_.Task_exchange_last_path = this.Task_exchange_last_path;
            as_.Report_Externally_last_path = this.Report_Externally_last_path;
            as_.P8_Export_path = this.P8_Export_path;
            as_.P8_Import_path = this.P8_Import_path;
            as_.Path_BackupProjectExport = this.Path_BackupProjectExport;
            as_.Path_BackupProjectImport = this.Path_BackupProjectImport;
            as_.Path_DesignerExport = this.Path_DesignerExport;
            as_.Path_DesignerImport = this.Path_DesignerImport;
            as_.Path_ExportLogAAParts = this.Path_ExportLogAAParts;

            as_.BomAnEndType = BomAnEndType;
            as_.BomAnFrameType = BomAnFrameType;

            // The paper size and all four margins are cloned, so the copy can change them without
            // touching these values.
            as_.DefaultPrintFramePaperSize = DefaultPrintFramePaperSize.Clone();

            as_.DefaultPrintFrameMarginLeft = DefaultPrintFrameMarginLeft.Clone();
            as_.DefaultPrintFrameMarginRight = DefaultPrintFrameMarginRight.Clone();
            as_.DefaultPrintFrameMarginTop = DefaultPrintFrameMarginTop.Clone();
            as_.DefaultPrintFrameMarginBottom = DefaultPrintFrameMarginBottom.Clone();

            // The cable drawing separator goes through its property, so an empty source value
            // would arrive as ";".
            as_.CableDrawingNotesPath = this.CableDrawingNotesPath;
            as_.CableDrawingSeparator = this.CableDrawingSeparator;
            as_.DimensionPointColor = this.DimensionPointColor;
            // GridSortingSettings is assigned without a Clone call.
            as_.GridSortingSettings = this.GridSortingSettings;
            as_.DesignerExport3D_FilterIndex = this.DesignerExport3D_FilterIndex;
            as_.DrawingExport2D_FilterIndex = this.DrawingExport2D_FilterIndex;
            as_.ReportExport_FilterIndex = this.ReportExport_FilterIndex;
            as_.ReportExport_Path = this.ReportExport_Path;
            as_.ShowOnlyPinsWithAccessories = this.ShowOnlyPinsWithAccessories;
            as_.ExportNotConnectedPins = this.ExportNotConnectedPins;

            // The CommonSettings part is filled last, after all StudioSettings members.
            base.FillClone(as_);
        }

        /// <summary>
        /// Indicates whether the given property will be displayed in PropertyGrid as a settable one. By default, everything is visible in the studio.
        /// </summary>
        /// <param name="name">Name of the given property.</param>
        /// <returns>True - the caller must make property as visible.</returns>
        public override bool ShowProperty(string name)
        {
            // A property hidden by the base class stays hidden. This override can only hide more.
            if (!base.ShowProperty(name))
            {
                return false;
            }

            // PreviewWDSKDLayout is hidden when Lamparna reports the Workdesk as unavailable.
            if (name == "PreviewWDSKDLayout" && !Lamparna.Instance.IsWorkdeskAvailable())
            {
                return false;
            }
            // Likewise, Preview3DLayout is hidden when the Workspace is unavailable. Any other
            // name that passes the base check is shown.
            if (name == "Preview3DLayout" && !Lamparna.Instance.IsWorkspaceAvailable())
            {
                return false;
            }

            return true;
        }

        protected override string GetFilePath()
        {
            // The settings file is HStudio.dat inside a Settings folder under the temp directory
            // from FlexIOBase, joined by BuildPath.
            return FlexIOBase.BuildPath(FlexIOBase.GetTempDir(), "Settings", _NAME);
        }

        protected override bool CanSave()
        {
            // Saving is allowed only when the running application is named "HStudio".
            return ApplicationInfo.ApplicationName == "HStudio";
        }

        protected override void SetInstance(object objInstance)
        {
            // Writes the static field directly with a cast, skipping what the Instance setter
            // does: the previous object is not disposed and OnSettingsChanged is not called. A
            // non-StudioSettings argument throws InvalidCastException.
            _instance = (StudioSettings)objInstance;
        }

        protected override object GetInstance()
        {
            // Returns the raw field, possibly null, without the lazy creation that Instance
            // performs.
            return _instance;
        }

        /// <summary>
        /// Font for measuring - 3D.
        /// </summary>
        [Settings(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", 
            Name = "pgnMeasureFont", 
            Description = "pgdMeasureFont", 
            Category = "pgcWW\\Measure")]
        [ApiProperty(ApiCategory = "WorkspaceWorkdesk\\Measure",
            PropertyType = "ApiFont",
            ApiName = "MeasureFont3D", 
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"WSWDSMeasure\"]/MeasureFont3D/*",
            IsReadOnly = true)]
        public override FlexFont MeasureFont3D
        {
            get
            {
                // Forwards to the base property unchanged. Only the attribute set declared on this
                // override differs from the base.
                return base.MeasureFont3D;
            }

            set
            {
                base.MeasureFont3D = value;
            }
        }

        /// <summary>
        /// font for measuring - NB and CDRW
        /// </summary>
        [Settings(Name = "pgnMeasureFont",
            Category = "pgcNailboardCableDrawing\\Measure",
            Description = "pgdMeasureFont",
            Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor")]
        [ApiProperty(ApiCategory = "NailboardCableDrawing\\Measure",
            PropertyType = "ApiFont",
            ApiName = "MeasureFont2D", 
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"NailboardCableDrawingSMeasure\"]/MeasureFont2D/*",
            IsReadOnly = true)]
        public override FlexFont MeasureFont2D
        {
            get
            {
                // Same pass-through as MeasureFont3D. The two fonts share the pgnMeasureFont name
                // but sit in different settings categories.
                return base.MeasureFont2D;
            }

            set
            {
                base.MeasureFont2D = value;
            }
        }

        /// <summary>
        /// Grip point - node for 2D MCD
        /// </summary>
        [Settings(Name = "pgnGripPointSize", 
            Category = "pgcNailboardCableDrawing")]
        [ApiProperty(ApiCategory = "NailboardCableDrawing",
            PropertyType = "ApiManipSize",
            ApiName = "GripPointSize",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SNailboardCableDrawing\"]/GripPointSize/*")]
        public override ManipSize GripPointSize
        {
            get
            {
                // Unlike most overrides here, GripPointSize reads and writes the inherited
                // _gripPointSize field directly, so the base property's accessors are not invoked.
                return this._gripPointSize;
            }
        
            set
            {
                this._gripPointSize = value;
            }
        }

        /// <summary>
        /// Specifies the size of a general key model points in Studio
        /// </summary>
        [Settings(Name = "pgnKeyPointRadius", 
            Category = "pgcCommon")]
        [ApiProperty(ApiCategory = "General",
            PropertyType = "ApiManipSize",
            ApiName = "KeyPointRadius",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SGeneral\"]/KeyPointRadius/*")]
        public override ManipSize KeyPointRadius
        {
            get
            {
                // Reads and writes the inherited _keyPointRadius field directly, like
                // GripPointSize.
                return this._keyPointRadius;
            }

            set
            {
                this._keyPointRadius = value;
            }
        }

        /// <summary>
        /// Get or set the visibility time of Node in seconds.
        /// </summary>
        [Settings(Name = "pgnKeyPVisibleTime", 
            Category = "pgcCommon", 
            Editor = "QUADATO.Harness.AppCore.Settings.TimeTextControlSeconds", 
            UnitClass = UNIT_CLASS.TIME, AllowControlGroup = false)]
        [ApiProperty(ApiCategory = "General",
            PropertyType = "TimeProperty",
            ApiName = "KeyPointVisibleTime",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SGeneral\"]/KeyPointVisibleTime/*")]
        public override ValueHolder KeyPointVisibleTime
        {
            get
            {
                // The value passes through unchanged. The Settings attribute gives this property
                // the TIME unit class and a seconds editor.
                return base.KeyPointVisibleTime;
            }

            set
            {
                base.KeyPointVisibleTime = value;
            }
        }

        /// <summary>
        /// Center plane size in 3D WSP/DSK.
        /// </summary>
        [Settings(Name = "pgnCenterPlaneSize3D",
           Category = "pgcWW",
           Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr",
           UnitClass = UNIT_CLASS.LENGTH)]
        [ApiProperty(ApiCategory = "WorkspaceWorkdesk",
            PropertyType = "LengthProperty",
            ApiName = "ReferencePlanesSize", 
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SWorkspaceWorkdesk\"]/CenterPlaneSize3D/*")]
        public override ValueHolder CenterPlaneSize3D
        {
            get
            {
                // Pass-through. The Settings attribute marks the value as a LENGTH edited with a
                // unit control.
                return base.CenterPlaneSize3D;
            }
            set
            {
                base.CenterPlaneSize3D = value;
            }
        }

        /// <summary>
        /// Center plane visibility in 3D WSP/DSK.
        /// </summary>
        [Settings(Name = "pgnCenterPlane3DVisible", Category = "pgcWW")]
        [ApiProperty(ApiCategory = "WorkspaceWorkdesk",
            PropertyType = "BooleanProperty",
            ApiName = "ReferencePlanesVisible", 
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SWorkspaceWorkdesk\"]/CenterPlane3DVisible/*")]
        public override bool CenterPlane3DVisible
        {
            get
            {
                return base.CenterPlane3DVisible;
            }
            set
            {
                base.CenterPlane3DVisible = value;
            }
        }

        /// <summary>
        /// Getter/setter for "GraphicsSettings3D" to 3D Workdesk/Workspace.
        /// </summary>
        [Settings(Category = "pgcWW\\Graphics",
            Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.GraphicsEditor3D",
            AllowControlGroup = false)]
        [ApiProperty(ApiCategory = "WorkspaceWorkdesk\\Graphics",
            PropertyType = "ApiGraphicsSettings3D",
            ApiName = "GraphicsSettings3D",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"WSWDSGraphics\"]/GraphicsSettings3D/*",
            IsReadOnly = true)]
        public override GraphicsSettings3D GraphicsSettings3D
        {
            get
            {
                // Pass-through. The whole 3D graphics settings object is exposed read-only to the
                // API and edited with a dedicated editor.
                return base.GraphicsSettings3D;
            }
            set
            {
                base.GraphicsSettings3D = value;
            }
        }

        /// <summary>
        /// Getter/setter for "GraphicsSettings2D" to Nailboard/Cable drawing.
        /// </summary>
        [Settings(Category = "pgcNailboardCableDrawing\\Graphics",
            Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.GraphicsEditor2D",
            AllowControlGroup = false)]
        [ApiProperty(ApiCategory = "NailboardCableDrawing\\Graphics",
            PropertyType = "ApiGraphicsSettings2D",
            ApiName = "GraphicsSettings2D",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"NailboardCableDrawingSGraphics\"]/GraphicsSettings2D/*",
            IsReadOnly = true)]
        public override GraphicsSettings2D GraphicsSettings2D
        {
            get
            {
                // Pass-through for the 2D graphics settings, the 2D counterpart of
                // GraphicsSettings3D.
                return base.GraphicsSettings2D;
            }
            set
            {
                base.GraphicsSettings2D = value;
            }
        }

        /// <summary>
        /// Get or set default color for the node without own color.
        /// </summary>
        [Settings(Name = "pgnDefaultColor", 
            Category = "pgcWW")]
        [ApiProperty(ApiCategory = "WorkspaceWorkdesk",
            PropertyType = "ColorProperty",
            ApiName = "DefaultColor",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SWorkspaceWorkdesk\"]/DefaultColor/*")]
        public override FlexColor DefaultColor
        {
            get
            {
                return base.DefaultColor;
            }
            set
            {
                base.DefaultColor = value;
            }
        }

        /// <summary>
        /// Getter/setter for visibility of the Navigation Cube
        /// </summary>
        [Settings(Name = "pgnNavigationCubeVisible", Category = "pgcWorkspace")]
        [ApiProperty(ApiCategory = "Workspace",
            PropertyType = "BooleanProperty",
            ApiName = "NavigationCubeVisible",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SWorkspace\"]/NavigationCubeVisible/*")]
        public override bool NavigationCubeVisible
        {
            get
            {
                // Pass-through. Only the Workspace category shows the navigation cube option,
                // while the axis triad below is listed for both 3D views.
                return base.NavigationCubeVisible;
            }
            set
            {
                base.NavigationCubeVisible = value;
            }
        }

        /// <summary>
        /// Visibility of the axes triad in Workdesk/Workspace.
        /// </summary>
        [Settings(Name = "pgnAxisTriadVisible", Category = "pgcWW")]
        [ApiProperty(ApiCategory = "WorkspaceWorkdesk",
            PropertyType = "BooleanProperty",
            ApiName = "AxisTriadVisible",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SWorkspaceWorkdesk\"]/AxisTriadVisible/*")]
        public override bool AxisTriadVisible
        {
            get
            {
                return base.AxisTriadVisible;
            }
            set
            {
                base.AxisTriadVisible = value;
            }
        }

        /// <summary>
        /// Cable drawing notes separator.
        /// </summary>
        [Settings(Name = "pgnCableDrawingNotesSeparator", Category = "pgcNailboardCableDrawing")]
        [ApiProperty(ApiCategory = "NailboardCableDrawing",
            PropertyType = "TextProperty",
            ApiName = "NotesSeparator",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SNailboardCableDrawing\"]/NotesSeparator/*")]
        public string CableDrawingSeparator
        {
            // Returns the serialized field _cableDrawingSeparator, which holds whatever was
            // stored.
            get { return this._cableDrawingSeparator; }
            set
            {
                // An empty value, as judged by IsNullOrEmpty, becomes ";". This is the same
                // default Reset uses, so the separator stored through this setter is never empty.
                if (value.IsNullOrEmpty())
                {
                    value = ";";
                }

                this._cableDrawingSeparator = value;
            }
        }

        /// <summary>
        /// Cable drawing notes path.
        /// </summary>
        [Settings(Name = "pgnDrawingNotesPath",
            Category = "pgcNailboardCableDrawing",
            Editor = "QUADATO.Harness.Primitives.Browsers.FileChooserNotesFile, QUADATO.Harness.Primitives")]
        [LightRefresh]
        [Serialized("CableDrawingNotesPath")]
        [ApiProperty(ApiCategory = "NailboardCableDrawing",
            PropertyType = "TextProperty",
            ApiName = "NotesPath", 
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SNailboardCableDrawing\"]/CableDrawingNotesPath/*")]
        public string CableDrawingNotesPath;

        /// <summary>
        /// Cable drawing notes separator.
        /// </summary>
        [Serialized("CableDrawingNotesSeparator")]
        protected string _cableDrawingSeparator;

        /// <summary>
        /// Cable drawing notes dimension color.
        /// </summary>
        [Settings(Name = "pgnDimensionPointColor", 
            Category = "pgcCableDrawing")]
        [Serialized("DimPointColor")]
        [ApiProperty(ApiCategory = "CableDrawing",
            PropertyType = "ColorProperty",
            ApiName = "DimensionPointColor",
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"SCableDrawing\"]/DimensionPointColor/*")]
        public FlexColor DimensionPointColor;

        /// <summary>
        /// Grid sorting settings
        /// </summary>
        [Serialized("GridSortingSettingsStudio")]
        private GridSortingSettings _gridSortingSettings;

        /// <summary>
        /// Gets or sets grid sorting settings.
        /// </summary>
        public GridSortingSettings GridSortingSettings
        {
            // A plain pass-through to the serialized private field _gridSortingSettings. Null is
            // accepted.
            get { return this._gridSortingSettings; }
            set { this._gridSortingSettings = value; }
        }

        /// <summary>
        /// Contains last selected filter index in Designer Export 3D.
        /// </summary>
        [Serialized("DesignerExport3D_FilterIndex")]
        protected int _designerExport3D_FilterIndex;

        /// <summary>
        /// Contains last selected filter index in Designer Export 3D.
        /// </summary>
        public int DesignerExport3D_FilterIndex
        {
            // A pass-through to _designerExport3D_FilterIndex. The value is not range-checked
            // against any filter list.
            get { return this._designerExport3D_FilterIndex; }
            set { this._designerExport3D_FilterIndex = value; }
        }

        /// <summary>
        /// Contains last selected filter index in Drawing Export 2D.
        /// </summary>
        [Serialized("DrawingExport2D_FilterIndex")]
        protected int _drawingExport2D_FilterIndex;
        
        /// <summary>
        /// Contains last selected filter index in Drawing Export 2D.
        /// </summary>
        public int DrawingExport2D_FilterIndex
        {
            // A pass-through to _drawingExport2D_FilterIndex, also without a range check.
            get { return this._drawingExport2D_FilterIndex; }
            set { this._drawingExport2D_FilterIndex = value; }
        }

        /// <summary>
        /// Contains last path for Export to Report.
        /// </summary>
        public string ReportExport_Path
        {
            // Wraps _reportExport_Path. That field is declared near the AA flags, is serialized as
            // "exportReport_Path" and starts as an empty string.
            get { return this._reportExport_Path; }
            set { this._reportExport_Path = value; }
        }

        /// <summary>
        /// The last selected filter index in Report Export.
        /// </summary>
        [Serialized("exportReport_FilterIdx")]
        protected int _reportExport_FilterIndex;

        /// <summary>
        /// The last selected filter index in Report Export.
        /// </summary>
        public int ReportExport_FilterIndex
        {
            // A pass-through to _reportExport_FilterIndex, serialized as "exportReport_FilterIdx".
            get { return this._reportExport_FilterIndex; }
            set { this._reportExport_FilterIndex = value; }
        }
        /// <summary>
        /// <para>Parts with accessories only in QuadaTo order list </para>
        /// <para>true - use accessory parts</para>
        /// <para>false - use Accessory required for component</para>
        /// <para>default:true</para>
        /// </summary>
        [Settings(Name = "pgnShowOnlyPinsWithAccessories", 
            Category = "pgcWW\\QuadatoImportPanel")]
        [Serialized("ShowOnlyPinsWithAccessories")]
        [ApiProperty(ApiCategory = "WorkspaceWorkdesk\\QuadatoImportPanel", 
            PropertyType = "BooleanProperty",
            ApiName = "ShowOnlyPinsWithAccessories", 
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"WSWDSQuadatoImportPanel\"]/ShowOnlyPinsWithAccessories/*")]
        public bool ShowOnlyPinsWithAccessories;

        /// <summary>
        /// ExportNotConnectedPins
        /// </summary>
        [Settings(Name = "pgnExportNotConnectedPins", Category = "pgcWW\\QuadatoImportPanel")]
        [Serialized("ExportNotConnectedPins")]
        [ApiProperty(ApiCategory = "WorkspaceWorkdesk\\QuadatoImportPanel", 
            PropertyType = "BooleanProperty",
            ApiName = "ExportNotConnectedPins", 
            DocumentationFile = "../Documentation/docsSettings.xml", 
            DocumentationPath = "docs/members[@name=\"WSWDSQuadatoImportPanel\"]/ExportNotConnectedPins/*")]
        public bool ExportNotConnectedPins;
        #region settings(internally used)
        /// <summary>
        /// Gets units.
        /// </summary>
        /// <returns>The active project units.</returns>
        internal override UnitSettings GetUnits()
        {
            // Units come from the attached project. With no project, a new UnitSettings is created
            // on every call, so changes made to the returned object are not kept.
            if (_prj != null)
            {
                return _prj.Units;
            }

            return new UnitSettings();
        }

        /// <summary>
        /// Contains last browsed library folder path.
        /// </summary>
        /// <returns>Returns last library path.</returns>
        internal override string GetActualLibrary()
        {
            // Returns an empty string, not null, when no project is attached.
            if (_prj != null)
            {
                return _prj.ActualLibraryCnn;
            }

            return "";
        }

        /// <summary>
        /// Clears last browsed library folder path.
        /// </summary>
        internal override void ClearActualLibrary()
        {
            if (this._prj != null)
            {
                // Clears the project's ActualLibraryCnn. With no project the call does nothing.
                this._prj.ActualLibraryCnn = null;
            }

        }

        /// <summary>
        /// Gets or sets the default rendre mode.
        /// </summary>
        internal override RenderMode DefaultRenderMode
        {
            get
            {
                // The render mode belongs to the Designer document: it is read from ActualDocument
                // when that is a DesignerSettings, and is Phong otherwise.
                if (ActualDocument is DesignerSettings)
                {
                    return (ActualDocument as DesignerSettings).DefaultRenderMode;
                }

                return RenderMode.Phong;
            }
            set
            {
                // Setting the mode while the attached document is not a DesignerSettings is
                // ignored, and the getter keeps returning Phong.
                if (ActualDocument is DesignerSettings)
                {
                    (ActualDocument as DesignerSettings).DefaultRenderMode = value;
                }

            }
        }

        /// <summary>
        /// The view mode depends on the document type. DesignerSettings supplies its own value,
        /// NailboardSettings always gives USER, and any other document, or none, gives ISO.
        /// Example: with a nailboard attached, setting ViewModeUI to ISO changes nothing and the
        /// getter still returns USER.
        /// </summary>
        internal override VIEWMODE_UI ViewModeUI
        {
            get
            {
                if (ActualDocument is DesignerSettings)
                {
                    return (ActualDocument as DesignerSettings).ViewModeUI;
                }

                if (ActualDocument is NailboardSettings)
                {
                    return VIEWMODE_UI.USER;
                }

                return VIEWMODE_UI.ISO;
            }
            set
            {
                // Only a DesignerSettings document stores a new value. For any other type the
                // setter does nothing.
                if (ActualDocument is DesignerSettings)
                {
                    (ActualDocument as DesignerSettings).ViewModeUI = value;
                }

            }
        }


        /// <summary>
        /// Provides keyboard shortcuts mapping.
        /// </summary>
        /// <returns>Mapped keyboard shortcut keys.</returns>
        internal override KeyMapper GetKeys()
        {
            // Returns the live KeyMap, not a copy. Reset swaps in a new KeyMapper, after which
            // earlier returned references point to the old map.
            return KeyMap;
        }

        /// <summary>
        /// Configuration settings for autobackup feature.
        /// </summary>
        [SerializedClass("autobackupsts")]
        [System.Serializable]
        public struct AutoBackupSettings
        {
            /// <summary>
            /// Enables the auto backup mode when overwriting a project in the studio.
            /// </summary>
            [Serialized("type")]
            public AutoBackupType Type;

            /// <summary>
            /// The period to autobackup the project when it has been modified.
            /// </summary>
            [Serialized("period")]
            public ValueHolder Period;

            /// <summary>
            /// Initializes a new instance of the <see cref="AutoBackupSettings"/> struct.
            /// </summary>
            /// <param name="type">The type of autobackup.</param>
            /// <param name="period">The period.</param>
            public AutoBackupSettings(AutoBackupType type, ValueHolder period)
            {
                // Both fields are stored as given. A default(AutoBackupSettings) made without this
                // constructor has the zero value for Type and the default for Period.
                this.Type = type;
                this.Period = period;
            }
        }
        #endregion
    }
}
