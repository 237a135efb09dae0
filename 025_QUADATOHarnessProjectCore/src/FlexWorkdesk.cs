/*
 * Holds the workdesk document, a designer variant whose data also carries a global grid, a radial
 * grid and an active-dimension style occurrence. After deserialization it creates any of these
 * three that are missing, but only when graphics are loaded. Its nested data class finds existing
 * ones by scanning the occurrences and caches them. ConvertToWorkspace builds a new FlexWorkspace:
 * it serializes the current scene into memory, reloads it with new renderable IDs, and converts
 * the organizer data through the old-to-new ID map, leaving out workdesk-only helper occurrences.
 */
using System;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Image = System.Drawing.Image;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Serialization;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables;



namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Flexworkdesk contains virtual cables for logical planning.
    /// </summary>
    public class FlexWorkdesk : FlexDesigner
    {
        /// <summary>
        /// Extension for an flexworkdesk file.
        /// </summary>
#pragma warning disable 1591
        public const string EXTENSION = "hxd";
#pragma warning restore 1591

        /// <summary>
        /// Extension for a flex-file template
        /// </summary>
        public const string TemplateExtension = "hxwdt";
        /// <summary>
        /// Filter key for project template in the LRS
        /// </summary>
        public const string LrsKeyTemplateFilter = "HXWDT_Filter";
        /// <summary>
        /// Filter key for project template in the LRS
        /// </summary>
        public override string LrsKeyTemplateFilt => LrsKeyTemplateFilter;

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public FlexWorkdesk()
        {
        }

        /// <summary>
        /// Constructor which initializes a new flexworkdesk object with specific path and project.
        /// </summary>
        /// <param name="name">the name for the FlexWorkdesk</param>
        /// <param name="project">the project of the FlexWorkdesk</param>
        public FlexWorkdesk(string name, FlexProject project) : base(name, project)
        {
        }

        #endregion

        /// <summary>
        /// Saves the current flex document with a new path.
        /// </summary>
        /// <param name="newName">the new name for the FlexWorkdesk</param>
        /// <returns></returns>
        [APIMacroFunction(APIMacroFunctionAttribute.APIMacroFunctionStatus.InUse)]
        public FlexWorkdesk SaveAs(string newName)
        {
            // The as-cast yields null if SaveAsDesigner returns something other than a
            // FlexWorkdesk.
            return SaveAsDesigner(newName) as FlexWorkdesk;
        }

        /// <summary>
        /// The document prefix to be shown in errors.
        /// </summary>
        public override string MsgPrefix => "Workdesk";

        /// <summary>
        /// Checks in the workdesk settings if the active dimensioning should be shown
        /// </summary>
        public override bool ActiveDimensionEnabled => ActiveDimensionStyleOcc.Visible;

        /// <summary>
        /// The base runs first so the loaded occurrences are in place; the lazy getters below then
        /// find saved grids and styles instead of creating duplicates. Without graphics, missing
        /// helpers stay null, so every member that reads them null-checks.
        /// </summary>
        protected override void AfterAllDataDeserialized(bool loadGraphics)
        {
            base.AfterAllDataDeserialized(loadGraphics);

            // The getter has already searched the occurrences, so null here means the loaded
            // document had no global grid.
            if (WorkdeskData.GlobalGrid == null)
            {
                if (loadGraphics)
                {

                    WorkdeskData.GlobalGrid = new OccGridGlobal(this);
                    // The display name comes from the LRS, and the third argument is the text used
                    // when no entry exists.
                    WorkdeskData.GlobalGrid.Name = LRS.Instance["Studio", "OccGlobalGrid", "## Global Grid"];
                    AddOccurrence(WorkdeskData.GlobalGrid, false);
                    WorkdeskData.GlobalGrid.GraphicLoaded = true;
                }
            }

            if (WorkdeskData.LocalRadialGrid == null)
            {
                if (loadGraphics)
                {

                    WorkdeskData.LocalRadialGrid = new OccGridRadial(this);
                    WorkdeskData.LocalRadialGrid.Name = LRS.Instance["Studio", "OccGridRadial", "## Radial Grid"];
                    AddOccurrence(WorkdeskData.LocalRadialGrid, false);
                    WorkdeskData.LocalRadialGrid.GraphicLoaded = true;
                    // The radial grid starts hidden, while a new global grid keeps its default
                    // visibility.
                    WorkdeskData.LocalRadialGrid.Visible = false;
                }
            }

            if (WorkdeskData.ActiveDimensions == null)
            {
                if (loadGraphics)
                {

                    // Unlike the two grids, the style occurrence is not flagged GraphicLoaded
                    // after being added.
                    WorkdeskData.ActiveDimensions = new OccActiveDimensionStyle(this);
                    WorkdeskData.ActiveDimensions.Name = LRS.Instance["Studio", "OccActiveDimensionStyle", "## Active Dimensions"];
                    AddOccurrence(WorkdeskData.ActiveDimensions, false);
                }
            }
            
        }

        #region Overrides

       

        /// <summary>
        /// Creates the data on first request, so repeated calls return the same FlexWorkdeskData
        /// instance.
        /// </summary>
        public override FlexOrganizerData GetOrganizerData()
        {
            if (_data == null)
            {
                _data = new FlexWorkdeskData(this);
            }

            return _data;
        }

        /// <summary>
        /// The backup prefix is joined directly to "hxd" with no separator.
        /// </summary>
        public override string GetFileExtension() => $"{GetBackupPrefix()}{EXTENSION}";

        /// <summary>
        /// Uses the bare extension, without the backup prefix that GetFileExtension adds.
        /// </summary>
        public override string GetOrganizerDataName()
        {
            return EXTENSION;
        }

        public override FlexDocType GetDocumentType()
        {
            return FlexDocType.Workdesk;
        }


        public override ArrangeType GetArrangeType() => ArrangeType.Retrace;

        /// <summary>
        /// Checks run in order and the first match decides. Wires, rounded cables, flat cables and
        /// bundles each map to their own flag in the workdesk settings.
        /// </summary>
        public override bool ActiveDimensionsEnabled(BaseOccurrence occ)
        {
            // Occurrences that cannot carry dimensions, or a document without workdesk settings,
            // never show active dimensions.
            if (!(occ is IActiveDimensionable) || WorkdeskSettings == null)
                return false;

            var visInfo = WorkdeskSettings.ShowDimensions;

            if (occ is OccWire)
                return visInfo.Wires;

            // The exact type comparison matches only OccCable itself, so its subclasses pass this
            // test only through IOccCablesSubpart.
            if (occ is IOccCablesSubpart || occ.GetType() == typeof(OccCable))
                return visInfo.CablesRounded;

            if (occ is OccFlatCable)
                return visInfo.CablesFlat;

            if (occ is OccBundle)
                return visInfo.Bundle;

            return false;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Null when the base Settings object is not a WorkdeskSettings.
        /// </summary>
        public WorkdeskSettings WorkdeskSettings => Settings as WorkdeskSettings;

        #endregion

       
        /// <summary>
        /// Syncs the grid settings with the renderable.
        /// Old occ values will be copied to renderable!
        /// </summary>
        public void SyncGridParams()
        {
            // Both grids must already exist, as after a load with graphics. Values flow from the
            // occurrences into the renderables, and the view re-renders only if one is attached.
            WorkdeskData.GlobalGrid.SyncToRnd();
            WorkdeskData.LocalRadialGrid.SyncToRnd();
            CurrentView?.Render();
        }
        
        /// <summary>
        /// Retrieves the grid size in m from the occurrence
        /// </summary>
        /// <returns></returns>
        public Point3 GetGridSize() => GetGridSize(false);
        
        /// <summary>
        /// When preferSettings is true or no grid occurrence exists, the project setting fills X
        /// and Y and Z is zero. For example, a setting of 0.01 gives (0.01, 0.01, 0).
        /// </summary>
        public Point3 GetGridSize(bool preferSettings)
        {
            if (!preferSettings && WorkdeskData != null && WorkdeskData.GlobalGrid != null)
                return WorkdeskData.GlobalGrid.GridSize;
            
            return new Point3( (float)Project.Settings.GlobalGridSize.NumVal, (float)Project.Settings.GlobalGridSize.NumVal,0f) ;
        }

        /// <summary>
        /// Gets if the grid is visible or not.
        /// </summary>
        /// <returns></returns>
        public bool GetGridVisibility() =>
            WorkdeskData != null && WorkdeskData.GlobalGrid != null && WorkdeskData.GlobalGrid.Visible;

        /// <summary>
        /// Sets the grid visibility to the desired value and returns the old visibility.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetGridVisibility(bool value)
        {
            // With no grid this returns false and changes nothing, the same as a hidden grid.
            bool oldVis = false;
            if (WorkdeskData != null && WorkdeskData.GlobalGrid != null)
            {
                oldVis = GetGridVisibility();
                WorkdeskData.GlobalGrid.Visible = value;
            }
            return oldVis;
        }

        /// <summary>
        /// Null when the designer data is missing or is not workdesk data; the getter itself may
        /// still find no style.
        /// </summary>
        public OccActiveDimensionStyle ActiveDimensionStyleOcc {
            get
            {
                if (WorkdeskData != null)
                    return WorkdeskData.ActiveDimensions;
                return null;
            }
            }
            /// <summary>
            /// This method is called by the graphics control after the camera has updated.
            /// The visibility of objects is based on the camera
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            public void GraphControl_OnCameraChanged_callback(object sender, EventArgs e)
        {
            // Lets the grid recompute its visibility for the new camera. It is skipped while no
            // grid exists.
            if (WorkdeskData != null && WorkdeskData.GlobalGrid != null)
                WorkdeskData.GlobalGrid.UpdateVisibility();
           

        }

        /// <summary>
        /// The conversion assumes CurrentView is a GraphicsControl_New. The workdesk keeps its own
        /// scene and occurrences, and the caller receives a separate, fully populated workspace.
        /// </summary>
        public FlexWorkspace ConvertToWorkspace()
        {
            // Registration after deserialize is blocked for the whole conversion. The old
            // occurrences whose IDs appear in the renumber map are registered again by hand near
            // the end.
            using (SelfControler<BaseOccurrence>.BlockRegistration_AfterDeserialize_Using(true))
            {
                SaveOldVersionSharedGeometries((CurrentView as GraphicsControl_New).SceneNode);

                FlexWorkspace workspace = new FlexWorkspace(Name, Project);
                // The workspace gets a view with no display, and its loading context disposes the
                // items it loads.
                workspace.CurrentView = new EmptyGraphicsControl { LoadingContext = new LoadingContext("workdesk-ConvertToWorkspace") { DisposeItems = true } };
                workspace.Tasks = new TaskList();
                // Only CustomTaskInfo entries are cloned, and adding them in silent mode
                // suppresses list notifications.
                using (workspace.Tasks.Silent_Using(true))
                {
                    foreach (CustomTaskInfo taskInfo in Tasks.OfType<CustomTaskInfo>())
                    {
                        workspace.Tasks.Add((TaskInfo)taskInfo.Clone());
                    }
                }

                // The scene is round-tripped through an in-memory file under the key "MainStruct",
                // which both the writer and the loader use.
                var structFileWriter = FileManager.OpenUpdateMemFile();

                SceneNodeSerializerFactory
                    .GetIFlexSerializer(structFileWriter, "MainStruct")
                    .SerializeWithStyles((CurrentView as GraphicsControl_New).SceneNode, false, true);

                // ForceRenumber gives every loaded renderable a new ID. RndRenumberDict then maps
                // each old ID to its new one.
                var loader = new SceneLoaderFlex(structFileWriter, "MainStruct", true) { ForceRenumber = true };

                loader.LoadData(SerializerLifetime.UnusedForever, true, workspace.CurrentView.LoadingContext);

                var renum = loader.RndRenumberDict;

                loader.AddToScene(workspace.CurrentView.Scene, out bool _, workspace.CurrentView);
                loader.LoadCustomSettings(workspace.CurrentView, workspace.CurrentView.LoadingContext);
               
                // The list is taken now, before the conversion, so the re-registration below sees
                // the workdesk's own occurrences.
                List<BaseOccurrence> oldOccs = GetOrganizerOccurrences().ToList();

                // Maps the document's own ID, so references to the workdesk translate to the
                // workspace.
                renum.Add(ID, workspace.ID);
               
                //can contain destroyed already renderables, we want to delete their connections
                workspace.SetOrganizerData(((FlexWorkdeskData)_data).ConvertToWorkspaceData(workspace, renum, GetOrganizerOccurrences(), CanTranferToWsp,
                    out var rends2delete));
                // The workspace's coordinate system occurrence is added after its data has been
                // replaced.
                workspace.AddOccurrence(workspace.CoordinateSystem, false);

                // Renderables flagged during conversion are looked up by their new IDs and
                // disposed. Old IDs missing from the map, or not found, are skipped.
                rends2delete.Select(oldId => renum.ContainsKey(oldId) ? RenderableConfig.Find(renum[oldId]) : null)
                    .WhereNotNull().ForEach(br => br.Dispose());

                // Registers each old occurrence again under its own old ID, because registration
                // was blocked during loading.
                oldOccs.Where(oo => renum.ContainsKey(oo.ID)).ForEach(bo =>
                {
                    SelfControler<BaseOccurrence>.Register(bo.ID, bo);
                });
                
                // The camera is cloned so the two views do not share one camera.
                workspace.CurrentView.Camera = CurrentView.Camera.MemoryClone();
                
                // The preview image is cloned so each document owns its own Image.
                if (CommonProps != null && CommonProps.Preview != null && workspace.CommonProps != null)
                {
                    workspace.CommonProps.Preview = (Image) CommonProps.Preview.Clone();
                }
                
                // Marks the workspace as fully read, because its data was built in memory and not
                // loaded from a file.
                workspace.SetReaderStatus(DataReaderStatus.Full);
             
                return workspace;
            }
        }

        /// <summary>
        /// Grids, center planes, active dimensions and their style, and vector symbols stay in the
        /// workdesk and are not copied.
        /// </summary>
        private bool CanTranferToWsp(BaseOccurrence bo)
        {
            return !(bo is OccCenterPlanes) && !(bo is OccGridBase) && !(bo is OccActiveDimensionBase) &&
                   !(bo is OccActiveDimensionStyle) && !(bo is OccVectorSymbol);
        }

        /// <summary>
        /// Null when the designer data is not workdesk data.
        /// </summary>
        public FlexWorkdeskData WorkdeskData => DesignerData as FlexWorkdeskData;

        /// <summary>
        /// Organizes the data for an Flexworkdesk, like occurrences, connections, etc.
        /// </summary>
        [Serializable]
        [SerializedClass("flexworkdeskdata")]
        public class FlexWorkdeskData : FlexDesignerData
        {
            /// <summary>
            /// These caches are not serialized. After a load, the getters fill them again by
            /// searching the occurrences.
            /// </summary>
            [NonSerialized]
            protected OccGridGlobal _globalGrid;

            [NonSerialized]
            protected OccGridRadial _localRadGrid;

            [NonSerialized]
            protected OccActiveDimensionStyle _adimStyle;

               /// <summary>
            /// Default constructor
            /// </summary>
            /// <param name="workdesk"></param>
            public FlexWorkdeskData(FlexWorkdesk workdesk)
            : base(workdesk)
            {
                // New workdesk data always starts with default WorkdeskSettings.
                _settings = new WorkdeskSettings();
            }
            /// <summary>
            /// The parameterless constructor sets up the same default settings.
            /// </summary>
            public FlexWorkdeskData()
            {
                _settings = new WorkdeskSettings();
            }

            /// <summary>
            /// Grid occurrence getter/setter, lazily initialized.
            /// STUD-113863
            /// </summary>
            public OccGridGlobal GlobalGrid
            {
                // Returns the first OccGridGlobal in the occurrence enumeration. If none exists,
                // the cache stays null and the search runs again on every call.
                get
                {
                    if (_globalGrid == null)
                    {
                        foreach (var pair in GetAllOccurrences())
                        {
                            if (pair.Value is OccGridGlobal)
                            {
                                _globalGrid = (OccGridGlobal)pair.Value;

                                break;
                            }
                        }
                    }

                    return _globalGrid;
                }
                set { _globalGrid = value; }
            }

            /// <summary>
            /// LocalRadialGrid occurrence getter/setter, lazily initialized.
            /// STUD-113863
            /// </summary>
            public OccGridRadial LocalRadialGrid
            {
                // Same lookup as GlobalGrid, but for the first OccGridRadial.
                get
                {
                    if (_localRadGrid == null)
                    {
                        foreach (var pair in GetAllOccurrences())
                        {
                            if (pair.Value is OccGridRadial)
                            {
                                _localRadGrid = (OccGridRadial)pair.Value;

                                break;
                            }
                        }
                    }

                    return _localRadGrid;
                }
                set { _localRadGrid = value; }
            }

            /// <summary>
            /// Active dimension style occurrence getter/setter, lazily initialized.
            /// STUD-113863
            /// </summary>
            public OccActiveDimensionStyle ActiveDimensions
            {
                // Same lookup as GlobalGrid, but for the first OccActiveDimensionStyle.
                get
                {
                    if (_adimStyle == null)
                    {
                        foreach (var pair in GetAllOccurrences())
                        {
                            if (pair.Value is OccActiveDimensionStyle)
                            {
                                _adimStyle = (OccActiveDimensionStyle)pair.Value;

                                break;
                            }
                        }
                    }

                    return _adimStyle;
                }
                set { _adimStyle = value; }
            }



            /// <summary>
            /// Only the cached global grid is disposed and cleared here, before the base cleanup
            /// runs.
            /// </summary>
            public override void Dispose()
            {
                if (_globalGrid != null)
                {
                    _globalGrid.Dispose();
                    _globalGrid = null;
                }

                base.Dispose();
            }

            /// <summary>
            /// FillClone copies this data into the workspace data. It translates IDs through renum,
            /// keeps only occurrences accepted by canConvertOcc, and reports renderable IDs to
            /// remove through rends2delete.
            /// </summary>
            public FlexWorkspace.FlexWorkspaceData ConvertToWorkspaceData(FlexWorkspace wsp, Dictionary<string, string> renum, IEnumerable<BaseOccurrence> getAllOccs, Func<BaseOccurrence, bool> canConvertOcc, out List<string> rends2delete)
            {
                var wspData = new FlexWorkspace.FlexWorkspaceData(wsp);

                this.FillClone(wspData, renum, getAllOccs, canConvertOcc, out rends2delete);

                // The workdesk settings are cloned into a new WorkspaceSettings target, so the
                // workspace gets its own settings object.
                wspData.Settings = (WorkspaceSettings)_settings.Clone(new WorkspaceSettings());

                return wspData;
            }

            
        }
    }
}
