/*
 * Shared base for commands that export drawings and other project documents. It maps each output
 * document type to a file extension, an export format and a transfer directory taken from the EPIS
 * configuration, and builds output paths from these. The three maps are static and filled once by
 * StaticInitialize. The public constructors and the lookup methods call StaticInitialize first, so
 * the EPIS configuration must be readable by then. Path building creates the directories on disk
 * as it goes. ExportDrawingToPdf reads a drawing if needed, renders it into a new graphics control
 * and hands the scene to the IoC-registered IExportSymbol through DoExport.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.EPIS;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Commands.Project
{
    public class CmdExportDrawingDocumentsBase : BaseProjectCmd
    {
        protected const bool ExportPDFA = true;
        protected string _outputFileName;
        /// <summary>
        /// Copy of the caller's list, so later changes to that list do not reach the command; stays
        /// null when null ids are passed.
        /// </summary>
        protected List<DrawingId> _wireHarnessAndCableUnitIds;
        /// <summary>
        /// Starts empty in every constructor and is replaced as a whole by SetTypesToOutput.
        /// </summary>
        protected OutputDocumentTypesList _typesToExport;
        protected bool _execPrePostActions;
        protected bool _showProgress;
        /// <summary>
        /// Stays null with the first constructor; the Project property then asserts before falling
        /// back to the current project.
        /// </summary>
        protected ProjectCore.FlexProject _project;

        public CmdExportDrawingDocumentsBase(
            List<DrawingId> drawingsIDs,
            string outputFileName,
            bool execPrePostActions,
            bool showProgress = true)
        {
            // Fills the static maps if they are missing and resets the export types and the output
            // type.
            Initialize();
            _outputFileName = outputFileName;
            if (drawingsIDs != null)
            {
                _wireHarnessAndCableUnitIds = new List<DrawingId>(drawingsIDs);
            }
            _execPrePostActions = execPrePostActions;
            _showProgress = showProgress;
        }

        public CmdExportDrawingDocumentsBase(
            List<DrawingId> drawingsIDs,
            string outputFileName,
            bool execPrePostActions,
            ProjectCore.FlexProject project)
            :this(drawingsIDs, outputFileName, execPrePostActions)
        {
            // Runs again after the chained constructor; the static maps are already filled, so
            // this only re-creates the empty type list and the None output type.
            Initialize();
            _project = project;
        }

        public CmdExportDrawingDocumentsBase(
            List<DrawingId> drawingsIDs,
            string outputFileName,
            bool execPrePostActions,
            ProjectCore.FlexProject project,
            OutputDocumentTypes outputType,
            bool showProgress = false)
            : this(drawingsIDs, outputFileName, execPrePostActions, showProgress)
        {
            Initialize();
            _project = project;
            // Assigned after Initialize, which would otherwise reset it to None.
            _outputType = outputType;
        }

        /// <summary>
        /// Skips StaticInitialize, so the static tables stay null until
        /// ExtensionForOutputDocumentType, CreateDirectory, CreateOutputFileName or another
        /// constructor fills them.
        /// </summary>
        internal CmdExportDrawingDocumentsBase(
            List<DrawingId> drawingsIDs,
            string outputFileName)
        {
            _typesToExport = new OutputDocumentTypesList();
            _outputType = OutputDocumentTypes.None;
            _outputFileName = outputFileName;
            if (drawingsIDs != null)
            {
                _wireHarnessAndCableUnitIds = new List<DrawingId>(drawingsIDs);
            }
            _execPrePostActions = false;
            _showProgress = false;
        }

        private void Initialize()
        {
            StaticInitialize();
            _typesToExport = new OutputDocumentTypesList();
            _outputType = OutputDocumentTypes.None;
        }

        /// <summary>
        /// The null check on two of the maps decides whether to rebuild, and all three maps are
        /// then replaced together.
        /// </summary>
        private static void StaticInitialize()
        {
            if ((_fileExtensions == null) || (_outputFormats == null))
            {
                _fileExtensions     = new Dictionary<OutputDocumentTypes, string>();
                _outputFormats      = new Dictionary<OutputDocumentTypes, SymbolOutputFormat>();
                _outputDirectories  = new Dictionary<OutputDocumentTypes, string>();

                // Walks every enum value; values not handled by the switch hit the default branch,
                // get no entry in any map, and so give empty results from the lookups.
                foreach (OutputDocumentTypes typeKey in Enum.GetValues(typeof(OutputDocumentTypes)))
                {
                    // These defaults remain for cases that set only a directory: BOM, HtmlBom,
                    // Html and Project end up with an empty extension and the BMP format, and Csv,
                    // Txt, Xlsx, Xml and the 3D data types keep BMP as their format.
                    string extension = string.Empty;
                    SymbolOutputFormat exportFormat = SymbolOutputFormat.BMP;
                    // Left unassigned here; every case that does not continue assigns it.
                    string directory;
                    // Read for each enum value, so the EPIS configuration must be available the
                    // first time any map is needed.
                    var hpdDefinition = BaseEpisRecordableCommand.EpisInfo.Config.Definition;

                    switch (typeKey)
                    {
                        case OutputDocumentTypes.Dwg:
                            extension   = "dwg";
                            exportFormat= SymbolOutputFormat.DWG;
                            directory   = hpdDefinition.TransferpathHpd2PdmDxfdwg;
                            break;
                        case OutputDocumentTypes.Dxf:
                            extension   = "dxf";
                            exportFormat= SymbolOutputFormat.DXF;
                            directory   = hpdDefinition.TransferpathHpd2PdmDxfdwg;
                            break;
                        case OutputDocumentTypes.Bmp:
                            extension   = "bmp";
                            exportFormat= SymbolOutputFormat.BMP;
                            directory   = hpdDefinition.TransferpathHpd2PdmImages;
                            break;
                        case OutputDocumentTypes.Jpg:
                            extension   = "jpg";
                            exportFormat= SymbolOutputFormat.JPG;
                            directory   = hpdDefinition.TransferpathHpd2PdmImages;
                            break;
                        case OutputDocumentTypes.Svg:
                            extension   = "svg";
                            exportFormat= SymbolOutputFormat.SVG;
                            directory   = hpdDefinition.TransferpathHpd2PdmImages;
                            break;
                        case OutputDocumentTypes.Tiff:
                            extension = "tiff";
                            exportFormat= SymbolOutputFormat.TIFF;
                            directory   = hpdDefinition.TransferpathHpd2PdmImages;
                            break;
                        case OutputDocumentTypes.Pdf:
                            extension   = "pdf";
                            exportFormat= SymbolOutputFormat.PDF;
                            directory   = hpdDefinition.TransferpathHpd2PdmPdf;
                            break;
                        // ViewOverview shares the PDF extension, format and directory.
                        case OutputDocumentTypes.ViewOverview:
                            extension   = "pdf";
                            exportFormat= SymbolOutputFormat.PDF;
                            directory   = hpdDefinition.TransferpathHpd2PdmPdf;
                            break;
                        case OutputDocumentTypes.BOM:
                            directory   = hpdDefinition.TransferpathHpd2PdmBom;
                            break;
                        case OutputDocumentTypes.HtmlBom:
                            directory   = hpdDefinition.TransferpathHpd2PdmBom;
                            break;
                        case OutputDocumentTypes.Html:
                            directory   = hpdDefinition.TransferpathHpd2PdmProjects;
                            break;
                        case OutputDocumentTypes.Project:
                            directory   = hpdDefinition.TransferpathHpd2PdmProjects;
                            break;
                        case OutputDocumentTypes.Csv:
                            extension   = "csv";
                            directory   = hpdDefinition.TransferpathHpd2PdmDocuments;
                            break;
                        case OutputDocumentTypes.Txt:
                            extension   = "txt";
                            directory   = hpdDefinition.TransferpathHpd2PdmDocuments;
                            break;
                        case OutputDocumentTypes.Xlsx:
                            extension   = "xlsx";
                            directory   = hpdDefinition.TransferpathHpd2PdmDocuments;
                            break;
                        case OutputDocumentTypes.Xml:
                            extension   = "xml";
                            directory   = hpdDefinition.TransferpathHpd2PdmDocuments;
                            break;
                        case OutputDocumentTypes.Step:
                            extension = "stp";
                            directory = hpdDefinition.TransferpathHpd2PdmStep;
                            break;
                        case OutputDocumentTypes.AcisBinary:
                            extension = "sab";
                            directory = hpdDefinition.TransferpathHpd2PdmData;
                            break;
                        case OutputDocumentTypes.AcisText:
                            extension = "sat";
                            directory = hpdDefinition.TransferpathHpd2PdmData;
                            break;
                        case OutputDocumentTypes.Iges:
                            extension = "igs";
                            directory = hpdDefinition.TransferpathHpd2PdmData;
                            break;
                        case OutputDocumentTypes.JtOpen:
                            extension = "jt";
                            directory = hpdDefinition.TransferpathHpd2PdmData;
                            break;
                        case OutputDocumentTypes.Parasolid:
                            extension = "x_t";
                            directory = hpdDefinition.TransferpathHpd2PdmData;
                            break;
                        case OutputDocumentTypes.Prc3DReviewer:
                            extension = "prc";
                            directory = hpdDefinition.TransferpathHpd2PdmData;
                            break;
                        case OutputDocumentTypes.Vrml:
                            extension = "vrml";
                            directory = hpdDefinition.TransferpathHpd2PdmVrml;
                            break;
                        default:
                            continue;
                    }

                    // Indexer assignment, so an enum alias that repeats a value overwrites the
                    // entry instead of throwing.
                    _fileExtensions[typeKey] = extension;
                    _outputFormats[typeKey]  = exportFormat;                    
                    _outputDirectories[typeKey] = directory;
                }
            }
        }

        /// <summary>
        /// Returns an empty string for types with no directory entry. Otherwise creates the type's
        /// transfer directory, and for non-PDF types also a scheme-language subdirectory; for
        /// example, root T with scheme S and language de gives T joined with S-de.
        /// </summary>
        protected string CreateDirectory(OutputDocumentTypes exportType, string documentName, string scheme, string languageCode)
        {
            StaticInitialize();
            string directoryPath = string.Empty;
            if (!_outputDirectories.TryGetValue(exportType, out directoryPath))
            {
                return string.Empty;
            }

            FlexIOBase.CreateDir(directoryPath);

            // Types for which IsPdfOutputType holds are written straight into the root transfer
            // directory; all others go one level deeper.
            if (!exportType.IsPdfOutputType())
            {
                directoryPath = AddSubDirectory(directoryPath, scheme, languageCode);
            }

            return directoryPath;
        }

        /// <summary>
        /// Builds the subdirectory name as scheme, separator and language code, creates it, and
        /// returns its path.
        /// </summary>
        private string AddSubDirectory(string rootDirectory, string scheme, string languageCode)
        {
            string schemeLanguageSubDir = FlexIOBase.BuildPath(rootDirectory, 
                scheme + TransferDirSubDirSeparator + languageCode);
            FlexIOBase.CreateDir(schemeLanguageSubDir);
            return schemeLanguageSubDir;
        }

        /// <summary>
        /// Joins the directory with the name and the type's extension; no directory is created
        /// here, and a type without an extension entry passes an empty extension to AddExtension.
        /// </summary>
        protected string CreateFullFileName(OutputDocumentTypes exportType, string directoryPath, string outputName)
        {
            return FlexIOBase.BuildPath(directoryPath, FlexIOBase.AddExtension(outputName,
                    ExtensionForOutputDocumentType(exportType)));
        }

        /// <summary>
        /// Unlike CreateDirectory, this always adds the scheme-language subdirectory, PDF types
        /// included, and may prefix the project name. For example, Csv with document Wires, scheme
        /// S, language en and current project P gives the documents directory, then S-en, then
        /// P-Wires with the csv extension added.
        /// </summary>
        public string CreateOutputFileName(OutputDocumentTypes exportType, string documentName, string scheme, string languageCode)
        {
            StaticInitialize();
            string directoryPath = string.Empty;
            if (!_outputDirectories.TryGetValue(exportType, out directoryPath))
            {
                return string.Empty;
            }

            FlexIOBase.CreateDir(directoryPath);

            string schemeLanguageSubDir = FlexIOBase.BuildPath(directoryPath, scheme + TransferDirSubDirSeparator + languageCode);
            FlexIOBase.CreateDir(schemeLanguageSubDir);

            // The prefix comes from FlexProject.CurrentProject, not from the command's own
            // _project.
            string exportedFileName = ShouldAddProjectNamePrefix(exportType)
                ? ProjectCore.FlexProject.CurrentProject.Name + TransferDirSubDirSeparator + documentName
                : documentName;
            return FlexIOBase.BuildPath(schemeLanguageSubDir, FlexIOBase.AddExtension(exportedFileName,
                                            ExtensionForOutputDocumentType(exportType)));
        }

        /// <summary>
        /// Only Project, Html, BOM and HtmlBom keep the bare document name; every other type,
        /// unmapped ones included, gets the prefix.
        /// </summary>
        public bool ShouldAddProjectNamePrefix(OutputDocumentTypes exportType)
        {
            switch (exportType)
            {
                case OutputDocumentTypes.Project:
                case OutputDocumentTypes.Html:
                case OutputDocumentTypes.BOM:
                case OutputDocumentTypes.HtmlBom:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces the whole list rather than adding to it.
        /// </summary>
        public void SetTypesToOutput(IEnumerable<OutputDocumentTypes> typesToOutput)
        {
            _typesToExport = new OutputDocumentTypesList(typesToOutput);
        }

		/// <summary>
		/// Copies only the drawing ids, the output file name and the pre/post flag; the project,
		/// the export types and the output type start again at their defaults, and progress is
		/// shown.
		/// </summary>
		public override object Clone()
		{
            return new CmdExportDrawingDocumentsBase(_wireHarnessAndCableUnitIds, _outputFileName, _execPrePostActions);
		}

        /// <summary>
        /// Exports in whatever outputFormat is given, not only PDF. A drawing that is not fully
        /// read is locked, read, rendered into a new control and released again, while a fully read
        /// one is exported from its current view's scene. Returns false only when Lock returns
        /// "???" or an empty string.
        /// </summary>
        protected bool ExportDrawingToPdf(string outputPath, Flex2DDrawing drawing2D, FlexColor backgroundColor, SymbolOutputFormat outputFormat)
        {
            if (drawing2D.ReaderStatus != DataReaderStatus.Full) // a loaded drawing with changes is Full too
            {
                string sRet = null;
                sRet = drawing2D.Lock();
                if (sRet == @"???" || sRet == string.Empty)
                {
                    return false;
                }

                drawing2D.Read(DataReaderRequest.Full);

                IGraphicsControl itemCtrl = null;
                // The control type follows the drawing class: cable drawings and nailboards each
                // get their own 2D control, both with GDI and no antialiasing.
                if (drawing2D is FlexCableDrawing)
                {
                    itemCtrl = QUADATO.Harness.Common.Singleton<GraphicCtrlLoader>.Instance.GetNewControl
                        (
                        GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_KABELTYPLAN, DriverType.GDI, AntialiasingType.None);
                }
                else if (drawing2D is FlexNailboard)
                {
                    itemCtrl = QUADATO.Harness.Common.Singleton<GraphicCtrlLoader>.Instance.GetNewControl
                        (
                        GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_NAILBOARD, DriverType.GDI, AntialiasingType.None);
                }

                itemCtrl.ForceInit();
                itemCtrl.Camera = itemCtrl.Camera; // resize

                // Setting the control as the drawing's current view ties the two together; the
                // control is later disposed through this same reference.
                FlexBaseOrganizer tmpViewManager = drawing2D;
                tmpViewManager.CurrentView = itemCtrl;

                // Dirty processing is off while the drawing's renderables are added to the scene
                // and is turned back on after the loop.
                RenderableConfig.Process_Dirty = false;

                foreach (IRenderable child in drawing2D.RenderableRoot.Children)
                {
                    // Print frames are left out of the exported scene.
                    if (!(child is R2DPrintFrame))
                        itemCtrl.Scene.Add(child);
                }
                RenderableConfig.Process_Dirty = true;

                FlexNailboard nailboard = drawing2D as FlexNailboard;
                // A nailboard still flagged for post-derivation gets the control's z-order manager
                // and runs FirstOpenAfterDerivation before the export.
                if (nailboard != null && nailboard.StartPostDerivation)
                {
                    tmpViewManager = nailboard; // FlexBaseOrganizer
                    nailboard.LayerMan.ZOrderMan = ((IGraphicsControl2D)tmpViewManager.CurrentView).ZOrderMng;
                    nailboard.FirstOpenAfterDerivation();
                }

                // PDF/A is always requested, and the DXF color mode comes from the common
                // settings.
                DoExport(itemCtrl.Scene, outputPath, outputFormat, Core.Settings.Settings.Common.DXFUseColorCompatibleMode, true, backgroundColor);

                ((IDisposable)tmpViewManager.CurrentView)?.Dispose();

                // The read-only state is saved before it is cleared, because it decides below
                // whether the backup is deleted.
                bool isOpenAsReadOnly = drawing2D.IsOpenAsReadOnly;
                drawing2D.IsOpenAsReadOnly = false;
                drawing2D.IsOpened = false;
                drawing2D.DisposeData();
                drawing2D.Release();
                if (!isOpenAsReadOnly)
                {
                    drawing2D.DeleteBackup();
                }

                // Goes through the Project property, which asserts if no project was passed to the
                // constructor.
                this.Project.CloseAllUsedDocuments();
            }
            else
            {
                // A fully read drawing is exported from its current view without locking, reading
                // or releasing it.
                DoExport(drawing2D.CurrentView.Scene, outputPath, outputFormat, Core.Settings.Settings.Common.DXFUseColorCompatibleMode, true, backgroundColor); 
            }

            return true;
        }

        /// <summary>
        /// Turns dirty processing off for the duration of the export call and sets it to true
        /// afterwards; _showProgress is passed through to the exporter.
        /// </summary>
        private void DoExport(BaseRenderable_NI rootRend, string outputPath, SymbolOutputFormat outputFormat, bool dxfUseColorCompatibleMode, bool exportPdfA, FlexColor backgroundColor)
        {
            RenderableConfig.Process_Dirty = false;

            SimpleIoCContainer.GetInstance<IExportSymbol>().Export(rootRend, outputPath, outputFormat, dxfUseColorCompatibleMode, exportPdfA, backgroundColor, _showProgress);

            RenderableConfig.Process_Dirty = true;
        }

        /// <summary>
        /// Fills the maps if needed; returns an empty string for types without an entry, such as
        /// the enum values the switch skips.
        /// </summary>
        public static string ExtensionForOutputDocumentType(OutputDocumentTypes type)
        {
            StaticInitialize();
            if (_fileExtensions.ContainsKey(type))
            {
                return _fileExtensions[type];
            }
            return string.Empty;
        }

        /// <summary>
        /// Asserts that a project was passed in; if the assertion returns, falls back to
        /// FlexProject.CurrentProject.
        /// </summary>
        public ProjectCore.FlexProject Project
        {
            get
            {
                RedPillMod.Assert(_project != null, "dev.user", "Project has not been set in CmdExportDrawingDocumentsBase", raiseException: true);
                return _project ?? ProjectCore.FlexProject.CurrentProject;
            }
        }
        #region help members
        /// <summary>
        /// Set only by the constructor that takes an OutputDocumentTypes; all other constructors
        /// leave it at None.
        /// </summary>
        protected OutputDocumentTypes _outputType;
        /// <summary>
        /// Static maps shared by all instances and subclasses; they are null until StaticInitialize
        /// first runs.
        /// </summary>
        protected static Dictionary<OutputDocumentTypes, string>
            _fileExtensions;
        protected static Dictionary<OutputDocumentTypes, SymbolOutputFormat>
            _outputFormats;
        protected static Dictionary<OutputDocumentTypes, string>
            _outputDirectories;
        /// <summary>
        /// Joins scheme and language in subdirectory names, and the project name with the document
        /// name, for example S-en and P-Wires.
        /// </summary>
        public static readonly string TransferDirSubDirSeparator = "-";
        #endregion
    }
}
