/*
 * Exports 3D graphics files for designers of a project, either one file per designer or one file
 * per selected harness or cable unit. Execute first maps designer IDs to the drawings to export,
 * then visits each designer. A designer whose data is already read is exported as it stands. Any
 * other designer is locked, read, given a temporary graphics control, exported, and then closed
 * and released again. Export3DData forces all export settings on and runs the pre-action, the
 * graphics export and the post-action. It restores the settings and visibility afterwards, and any
 * failed step breaks the whole command.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.EPIS;
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.Project
{
    public class CmdExport3dDocumentModels : CmdExportDrawingDocumentsBase
    {
        #region FIELDS
        /// <summary>
        /// When true, one file is written per matched harness or cable unit occurrence. When false,
        /// one file is written per designer.
        /// </summary>
        private readonly bool _exportCableUnitsAndHarness;
        /// <summary>
        /// Supplies the pre-processing and post-processing hooks that wrap every single file
        /// export; either hook returning false aborts the command.
        /// </summary>
        private readonly IEpisExportAction _exportAction;
        private readonly EpisCommandEnum _episCommand;
        #endregion

        #region CTOR
        public CmdExport3dDocumentModels(
          List<DrawingId> drawingIds,
          bool exportCableUnitsAndHarness,
          bool execPrePostActions,
          FlexProject project,
          OutputDocumentTypes outputType,
          IEpisExportAction exportAction, 
          EpisCommandEnum episCommand)
          : base(drawingIds, null, execPrePostActions, project, outputType, false)
        {
            _episCommand = episCommand;
            _exportAction = exportAction;
            _exportCableUnitsAndHarness = exportCableUnitsAndHarness;
        }
        #endregion

        #region METHODS
        public override void Execute()
        {
            base.Execute();
            Dictionary<string, List<DrawingId>> designerIDs = new Dictionary<string, List<DrawingId>>();
            // In designer mode, each selected ID is used directly as a designer ID with an empty
            // drawing list. ToDictionary throws if two selected entries share the same Id.
            if (!_exportCableUnitsAndHarness)
                designerIDs = _wireHarnessAndCableUnitIds.ToDictionary(
                    id => id.Id,
                    id => new List<DrawingId>()
                    );
            else
            {
                // In per-unit mode, only designers whose ReaderStatus is Empty or CableUnits get
                // an entry; all other designers are left out of the map.
                foreach (FlexDesigner flexDesigner in Project.GetDesigners())
                {
                    if (flexDesigner.ReaderStatus == DataReaderStatus.Empty || flexDesigner.ReaderStatus == DataReaderStatus.CableUnits)
                    {
                        designerIDs[flexDesigner.ID] = new List<DrawingId>();
                        // A single entry flagged AllPossibleDrawings expands, by its Type, to
                        // every harness (keyed by Key) or every cable unit (keyed by Text2) of the
                        // designer. Any other type adds nothing.
                        if (_wireHarnessAndCableUnitIds.Count == 1 && _wireHarnessAndCableUnitIds[0].AllPossibleDrawings)
                        {
                            if (_wireHarnessAndCableUnitIds[0].Type == DrawingSourceType.Harness)
                                designerIDs[flexDesigner.ID].AddRange(flexDesigner.HarnessesIDs.Select(c => new DrawingId(c.Key, DrawingSourceType.Harness)));
                            else if (_wireHarnessAndCableUnitIds[0].Type == DrawingSourceType.CableUnit)
                                designerIDs[flexDesigner.ID].AddRange(flexDesigner.CableUnitsIDs.Select(c => new DrawingId(c.Text2, DrawingSourceType.CableUnit)));
                        }
                        else
                        {
                            foreach (DrawingId idHarnessCableUnit in _wireHarnessAndCableUnitIds)
                            {
                                List<DrawingId> lstRel = new List<DrawingId>();
                                // An entry matches a harness unless the entry is typed CableUnit;
                                // it matches when the harness Key or Value equals the entry Id.
                                // For example, Id "H1" typed Harness picks up a harness whose
                                // Value is "H1" as DrawingId(Key, Harness) and skips all cable
                                // units.
                                lstRel.AddRange(flexDesigner.HarnessesIDs.Where(h => idHarnessCableUnit.Type != DrawingSourceType.CableUnit && (h.Key == idHarnessCableUnit.Id || h.Value == idHarnessCableUnit.Id)).Select(h => new DrawingId(h.Key, DrawingSourceType.Harness)));
                                // Cable units are matched the same way through Text2 or Text1,
                                // unless the entry is typed Harness. The exported ID is always
                                // Text2.
                                lstRel.AddRange(flexDesigner.CableUnitsIDs.Where(c => idHarnessCableUnit.Type != DrawingSourceType.Harness && (c.Text2 == idHarnessCableUnit.Id || c.Text1 == idHarnessCableUnit.Id)).Select(c => new DrawingId(c.Text2, DrawingSourceType.CableUnit)));
                                designerIDs[flexDesigner.ID].AddRange(lstRel); 
                            }
                        }
                    }
                }
            }

            foreach (string designerID in designerIDs.Keys.Distinct())
            {
                // A designer is skipped only in per-unit mode when no drawing of it matched. In
                // designer mode every key is visited.
                if (!(_exportCableUnitsAndHarness && !designerIDs[designerID].Any()))
                {
                    FlexDesigner designer = SelfControler<FlexBaseOrganizer>.FindInstance(designerID) as FlexDesigner;
                    if (designer != null)
                    {
                        // Designers that already hold drawing or cable unit data are exported in
                        // place, with no loading or release around the export.
                        if (designer.ReaderStatus == DataReaderStatus.DrawingData || designer.ReaderStatus == DataReaderStatus.CableUnits)
                        {
                            if (!Export3DData(designerIDs, designer))
                            {
                                Break();
                                return;
                            }
                        }
                        else
                        {
                            string str = null;
                            // The designer is loaded only when Lock returns a value that is
                            // neither empty nor the literal "???". Otherwise the designer is
                            // skipped without error.
                            str = designer.Lock();
                            if (!(str == "???" || str == string.Empty))
                            {
                                designer.Read(DataReaderRequest.CableUnits);
                                GraphicsControl_New control = null;
                                // The control type depends on the designer kind: a schema graph
                                // for a workspace and a logical graph for a workdesk.
                                if (designer is FlexWorkspace)
                                    control = Singleton<GraphicCtrlLoader>.Instance.GetNewControl(GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_SCHEMA_GRAPH) as GraphicsControl_New;
                                else if (designer is FlexWorkdesk)
                                    control = Singleton<GraphicCtrlLoader>.Instance.GetNewControl(GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_LOGICAL_GRAPH) as GraphicsControl_New;
                                control.LoadingContext = designer.LoadingContext;
                                // The control must be assigned as the current view and initialised
                                // before the camera and scene are set on it.
                                designer.CurrentView = control;
                                control.ForceInit();
                                control.Camera = designer.Camera;
                                if (designer.RenderableRoot != null)
                                {
                                    control.SceneNode.Loader = (designer.RenderableRoot as BaseRenderable_New).Node.Loader;
                                    // Change notifications on renderables are suppressed while the
                                    // children of the loaded root are moved into the control's
                                    // scene. They are switched back on before UpdateScene.
                                    BaseRenderable_New.RaiseOnDataModified = false;
                                    foreach (IRenderable child in designer.RenderableRoot.Children)
                                        control.Scene.Add(child);
                                    control.Scene.ForEach(rendGroup =>
                                    {
                                        // Each renderable group moved into the scene is re-owned
                                        // by the new control.
                                        if (rendGroup is IRenderableGroup)
                                            (rendGroup as IRenderableGroup).Owner = control;
                                    });
                                    if (control.SceneNode.Loader != null)
                                        control.SceneNode.AllSubNodes().ForEach(n =>
                                       {
                                           // Shared geometries referenced by the scene nodes are
                                           // flagged as saved. This happens only when the scene
                                           // node has a loader.
                                           n.Geometries.OfType<IGeometryReference>()
                                                .Select(g => g.GetSharedGeometry(null))
                                                .WhereNotNull()
                                                .ForEach(g => g.IsSaved = true);
                                       });
                                    // The scene now holds the children, so the designer's own root
                                    // reference is cleared.
                                    designer.RenderableRoot = null;
                                    BaseRenderable_New.RaiseOnDataModified = true;
                                    control.UpdateScene(true);
                                }
                                // The export result is kept and checked only after cleanup, so the
                                // designer is disposed and released even when the export fails.
                                bool exported = Export3DData(designerIDs, designer);
                                if (designer.CurrentView != null)
                                    designer.CurrentView.Dispose();
                                designer.CurrentView = null;
                                // The read-only state is captured before it is reset, because it
                                // decides whether the backup is deleted after release.
                                bool wasReadOnly = designer.IsOpenAsReadOnly;
                                designer.IsOpenAsReadOnly = false;
                                designer.IsOpened = false;
                                designer.DisposeData();
                                designer.Release();
                                if (!wasReadOnly)
                                    designer.DeleteBackup();
                                if (!exported)
                                {
                                    Break();
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            // Reached only when no designer export failed; every failure path calls Break and
            // returns early.
            Finish();
        }

        /// <summary>
        /// Exports one designer and returns false after calling Break on the first failing step.
        /// The finally block restores the visibility snapshot, the event flags and the ten export
        /// settings, including on those early returns.
        /// </summary>
        private bool Export3DData(Dictionary<string, List<DrawingId>> designerIDs, FlexDesigner designer)
        {
            // Every export category is forced on for the export. The previous values are kept in
            // locals and written back once the export ends.
            bool exportBundles = designer.Settings.ExportBundles;
            designer.Settings.ExportBundles = true;
            bool exportCables = designer.Settings.ExportCables;
            designer.Settings.ExportCables = true;
            bool exportConnectors = designer.Settings.ExportConnectors;
            designer.Settings.ExportConnectors = true;
            bool exportLabels = designer.Settings.ExportLabels;
            designer.Settings.ExportLabels = true;
            bool exportLeadingParts = designer.Settings.ExportLeadingParts;
            designer.Settings.ExportLeadingParts = true;
            bool exportParts = designer.Settings.ExportParts;
            designer.Settings.ExportParts = true;
            bool exportTies = designer.Settings.ExportTies;
            designer.Settings.ExportTies = true;
            bool exportWires = designer.Settings.ExportWires;
            designer.Settings.ExportWires = true;
            bool exportControlPoints = designer.Settings.ExportControlPoints;
            designer.Settings.ExportControlPoints = true;
            bool exportCS = designer.Settings.ExportCS;
            designer.Settings.ExportCS = true;
            // Designer and renderable change notifications stay off while occurrences are hidden
            // or shown for the export.
            designer.RaiseOnDataModified = false;
            BaseRenderable_New.RaiseOnDataModified = false;
            var designerVisibilitySnapshot = designer.CreateVisibilitySnapshot();
            try
            {
            // Per-unit mode: every listed ID that resolves to an occurrence is exported alone
            // after the others are hidden. IDs with no occurrence are skipped silently.
            if (_exportCableUnitsAndHarness)
            {
                foreach (DrawingId id in designerIDs[designer.ID])
                {
                    BaseOccurrence occByID = SelfControler<BaseOccurrence>.FindInstance(id.Id);
                    if (occByID != null)
                    {
                        CommandBase hideOthers = new CmdHideAllNotMeOcc(designer, occByID);
                        hideOthers.Execute();
                        // The file name joins designer name, drawing type and occurrence name, for
                        // example "WD1", Harness and "Main" giving "WD1_Harness_Main" before
                        // sanitising.
                        _outputFileName = CreateOutputFileNameIncludingFolder($"{designer.Name}_{id.Type}_{occByID.Name}");
                        // The pre-action runs after the output name is set but before the graphics
                        // export.
                        if (!Export3DDataPreAction())
                        {
                            Break();
                            return false;
                        }
                        CommandBase exportGraphics = new CmdD3DExportGraphics(designer, _outputFileName, false);
                        exportGraphics.Execute();
                        // The graphics command signals success through IsFinished; an unfinished
                        // command aborts the export.
                        if (!exportGraphics.IsFinished)
                        {
                            Break();
                            return false;
                        }
                        // The post-action receives the written file path.
                        if (!Export3DDataPostAction(_outputFileName))
                        {
                            Break();
                            return false;
                        }
                    }
                }
            }
            else
            {
                // Designer mode shows all hidden occurrences first, so the single file contains
                // the whole designer under its own name.
                CommandBase commandBase = new CmdShowAllHiddenOcc(designer);
                commandBase.Execute();
                _outputFileName = CreateOutputFileNameIncludingFolder(designer.Name);
                if (!Export3DDataPreAction())
                {
                    Break();
                    return false;
                }
                commandBase = new CmdD3DExportGraphics(designer, _outputFileName, false);
                commandBase.Execute();
                if (!commandBase.IsFinished)
                {
                    Break();
                    return false;
                }
                if (!Export3DDataPostAction(_outputFileName))
                {
                    Break();
                    return false;
                }
            }
            }
            finally
            {
            // Visibility is restored from the snapshot taken before the try, which undoes both the
            // hide and the show commands.
            designer.RestoreVisibilitySnapshot(designerVisibilitySnapshot);
            designer.RaiseOnDataModified = true;
            BaseRenderable_New.RaiseOnDataModified = true;
            designer.Settings.ExportBundles = exportBundles;
            designer.Settings.ExportCables = exportCables;
            designer.Settings.ExportConnectors = exportConnectors;
            designer.Settings.ExportLabels = exportLabels;
            designer.Settings.ExportLeadingParts = exportLeadingParts;
            designer.Settings.ExportParts = exportParts;
            designer.Settings.ExportTies = exportTies;
            designer.Settings.ExportWires = exportWires;
            designer.Settings.ExportControlPoints = exportControlPoints;
            designer.Settings.ExportCS = exportCS;
            }
            return true;
        }

        private bool Export3DDataPreAction()
        {
            // Forwards the command kind and output type to the pre-processing hook; its boolean
            // result decides whether the export continues.
            return _exportAction.PreProcess(_episCommand, _outputType);
        }

        private bool Export3DDataPostAction(string exportFilePath)
        {
            // Same as the pre-action, with the path of the file just written added.
            return _exportAction.PostProcess(_episCommand, _outputType, exportFilePath);
        }

        private string CreateOutputFileNameIncludingFolder(string documentName)
        {
            // The name is made file-system valid before the base class builds the full path. That
            // path is built from the output type, the type's export scheme and the current project
            // culture code.
            documentName = documentName.ToValidFileName();
            return CreateOutputFileName(_outputType, documentName, _outputType.GetExportScheme(), EPISInfo.GetCurrentProjectCultureCode());
        }
        #endregion
    }
}
