/*
 * Hosts the designer's 3D view in the studio shell and connects it to a FlexDesigner document. The
 * constructor subscribes to the designer's settings and save-as events, builds the bookmark and
 * placing-history panels, and takes the designer's task list. GetSideBarItems creates the
 * navigator panels; when the control is modified, ValidateContent copies their content back into
 * the document's common properties. Loading data synchronizes the coordinate-system renderable
 * once and resets render quality and mode to their defaults. Commands go through RunCommand, which
 * gives the graphics control focus unless a one-shot flag suppresses it. Save-as unregisters from
 * IoC first, then re-registers, clears the tasks and reloads the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.Forms;
using QUADATO.Harness.AppCore.Navigators;
using QUADATO.Harness.AppCore.Tasks;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Constants;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Algorithms;
using QUADATO.Harness.ProjectCore;
using Action = QUADATO.Harness.Common.Actions.Action;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using System.Drawing.Text;
using QUADATO.Harness.Designer.Forms;
using DevComponents.Editors;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.Graphics.Operators;


namespace QUADATO.Harness.Designer.Controls
{
    [SkipControlTest]
    public partial class ctrl3Dwnd : BaseStudioControl
    {
        #region Ivars

        private bool _elDoNotReactOnElCfgUpdate = false;
        /// <summary>
        /// Created in GetSideBarItems. When Modified is true, ValidateContent reads the creator,
        /// description and revision text from it, so GetSideBarItems must have run first.
        /// </summary>
        private NvgGeneralInfoRevision _nvgGenInfo;
        /// <summary>
        /// Created in GetSideBarItems. ValidateContent copies its property list, preview and
        /// extended preview into the document's common properties.
        /// </summary>
        private NvgProperties _nvgProps;
        private NvgTreeView _nvgTreeView;
        private bool _delayedSettingsChange;
        /// <summary>
        /// Makes the coordinate-system sync and the saved-geometry marking in OnCI_LoadData run
        /// once per control, even if data is loaded again.
        /// </summary>
        private bool _csAdded;
        /// <summary>
        /// Taken from the designer in the constructor and read again after save-as. It stays null
        /// when no designer was passed.
        /// </summary>
        private TaskList _tasks;
        /// <summary>
        /// Built in the constructor only when a designer is given, so it is null otherwise.
        /// GetSideBarItems hands this instance to the Bookmarks side bar item.
        /// </summary>
        private ctrlBookmarkBase _bookmarks;
        /// <summary>
        /// Same lifetime as _bookmarks. It backs the Placing_History side bar item.
        /// </summary>
        private ctrlBookmarkBase _lastPlaced;

        #endregion

        #region Enums

        /// <summary>
        /// These names identify the six side bar items that GetSideBarItems creates.
        /// </summary>
        internal const String NAV_GENERAL_INFO = "General_Info";
        internal const String NAV_PROPERTIES = "Props";
        internal const String NAV_DESIGNER = "3D_Designer";
        internal const String NAV_HISTORY = "Placing_History";
        internal const String NAV_BOOKMARKS = "Bookmarks";
        internal const String NAV_GLOBAL_SEARCH = "Global_Search";

        #endregion

        #region Public Properties

        /// <summary>
        /// AfterSaveAs calls ProcessTasks(false) on this view after it clears the task list.
        /// </summary>
        internal TaskView _taskView;
        /// <summary>
        /// SetUpDefaultCommand gives it the command invoker, so it must be set before that method
        /// runs.
        /// </summary>
        internal TaskViewController _taskController;
        internal P8ImportPanel _p8Panel;
        #endregion

        #region Private variables

        /// <summary>
        /// Starts at the default. OnCI_LoadData calls ChangeRenderMode only when this differs from
        /// Settings.DefaultRenderMode.
        /// </summary>
        private RenderMode _curRenderMode = Settings.DefaultRenderMode;

        /// <summary>
        /// Each caption is looked up once per instance from the LRS singleton under the Studio
        /// section when the field is initialized. It then becomes the title of a side bar item.
        /// </summary>
        private string _generalinfoLabel = Singleton<LRS>.Instance["Studio", "nvgGeneralInfo", "nvgGeneralInfo"];
        private string _propertiesLabel = Singleton<LRS>.Instance["Studio", "nvgProperties", "nvgProperties"];
        private string _designerLabel = Singleton<LRS>.Instance["Studio", "nvgDesigner", "nvgDesigner"];
        private string _placinghistoryLabel = Singleton<LRS>.Instance["Studio", "nvgPlacingHst", "nvgPlacingHst"];
        private string _bookmarksLabel = Singleton<LRS>.Instance["Studio", "nvgBookmarks", "nvgBookmarks"];
        private string _globalsearchLabel = Singleton<LRS>.Instance["Studio", "nvgGlobalSearch", "nvgGlobalSearch"];
        /// <summary>
        /// One-shot switch read by the RunCommand override. A false value skips refocusing the
        /// graphics control for one call and is then set back to true.
        /// </summary>
        private bool _focus3DWindowAfterRunningCommand = true;

        /// <summary>
        /// Works like _curRenderMode: OnCI_LoadData resets quality only when this differs from
        /// Settings.DefaultQuality.
        /// </summary>
        private Quality _curQuality = Settings.DefaultQuality;

        /// <summary>
        /// Bitwise OR of two flags, so the value covers both the Designer and the Studio run
        /// environment.
        /// </summary>
        protected CmdRunEnv _cmdEnvironment = CmdRunEnv.Designer | CmdRunEnv.Studio;

        #endregion

        #region Controls

        private PanelDockContainer pDCTasks;
        private DockContainerItem dCITask;
        private PanelDockContainer pDcP8Container;
        private DockContainerItem dCiP8ContainerItem;

        /// <summary>
        /// Keys the action control that SetUpDefaultCommand pairs with the default CmdD3DBasic
        /// command.
        /// </summary>
        protected Action acCmd3DBasic;

        #region CABLE LOOP
        /// <summary>
        /// Command actions. Of these fields, the code here looks up only acCmd3DBasic, through
        /// _actionControlsDict.
        /// </summary>
        protected Action acCmdPlacePart;
        protected Action acCmdPlaceLeadingPart;
        protected Action acCmdPlaceConnector;
        protected Action acCmd3DTranslate;
        protected Action acCmd3DRotate;
        protected Action acCmd3DScale;
        protected Action acCmdPlaceWire;
        protected Action acDBGTreview;
        protected Action acViewRight;
        protected Action acViewLeft;
        protected Action acViewTop;
        protected Action acViewBottom;
        protected Action acViewFront;
        protected Action acViewRear;
        protected Action acViewZoom2Area;
        protected Action acViewISO;
        protected Action acCreateBundle;
        protected Action acCreateTwist;
        protected Action acAddWireToBundle;
        protected Action acDBGHoopsSave;
        protected Action acDBGHoopsCamera;
        protected Action acDBGhoopstree;
        protected Action acDBGFps;
        protected Action acDBGRelGraph;
        protected Action acDBGMetaGeoms;
        protected Action acDBGBoundingBox;
        protected Action acDBGBundleDiam;
        protected Action acDBGEndingInfo;
        protected Action acDBGhoosStats;
        protected Action acDBGIsolateCmd;
        protected Action acDBGRendHAsh;
        protected Action acDBGTest;
        protected Action acRemoveWireFromBundle;
        protected Action acImport3DGraphics;
        protected Action acImportConns;
        protected Action acImportWires;
        protected Action acCmdPlaceCtrlPnt;
        protected Action acShowTaskList;
        protected Action acManipulateFaceOnFace;
        protected Action acAddPlug;
        protected Action acAddTermin;
        protected Action acAddSeal;
        protected Action acAddAttached;
        protected Action acAddHarness;
        protected Action acAddTerminalStrip;
        protected Action acRoute;
        protected Action acRouteCables;
        protected Action acAutoAttachParts;
        protected Action acRouteSemiAuto;
        protected Action acRouteManual;
        protected Action acUnroute;
        protected Action acExportGraphics;
        protected Action acPlaceCable;
        protected Action acPlaceCableAH;
        protected Action acPlaceTie;
        protected Action acRouteAutoSel;
        protected Action acShowFullPAth;
        protected Action acPlaceSplice;
        protected Action acPlaceFuse;
        protected Action acPlaceLight;
        protected Action acPlaceCapacitor;
        protected Action acPlaceResistor;
        protected Action acPlaceSurfProt;
        protected Action acPlaceWrap;
        protected Action acPlaceFlexTubing;
        protected Action acPlaceLoom;
        protected Action acAddBundles2SFP;
        protected Action acRemoveBundleFromSFP;
        protected Action acGotoWire;
        protected Action acConfigurations;
        protected Action acReplace;
        protected Action acPropagateHarnessID;
        protected Action acGotoPin;
        protected Action acReconnect;
        protected Action acCopyPath;
        protected Action acPastePath;
        protected Action acMergeBundles;
        protected Action acPlaceLabel;
        protected Action acSplitBundle;
        protected Action acRemoveSpecialComponent;
        protected Action acMeasure;
        protected Action acCS2CS;
        protected Action acRenderQuality;
        protected Action acWorst;
        protected Action acLow;
        protected Action acStandard;
        protected Action acHigh;
        protected Action acBest;
        protected Action acRenderMode;
        protected Action acSolid;
        protected Action acSolidWire;
        protected Action acWire;
        protected Action acEdgeParalellity;
        protected Action acPoint2Point;
        protected Action acImportConnNAmes;
        protected Action acExportWPD;
        protected Action acRepeatTie;
        protected Action acCreateReport;
        protected Action acPlace3DAnnotation;
        protected Action acShowHideCS;
        protected Action acShowHideCPs;
        protected Action acCmdPlaceFlatCable;
        protected Action acPlaceDummyPin;
        protected Action acPlaceBraidedSleeve;
        protected Action acPlaceShrinkTubing;
        protected Action acImportBndls;
        protected Action acBndlPt2Pt;
        protected Action acAdd2Bmk;
        protected Action acPlaceAssembly;
        protected Action acConfigurationRefresh;
        protected Action acPlaceNGPart;
        protected Action acPlaceGraphicalAccessory;
        protected Action acDeactivateWire;
        protected Action acActivateWire;
        protected Action acPattern;
        protected Action acCreateNailboard;
        protected Action acCreateCableDrawing;
        protected Action acCECreate;
        protected Action acCEAddOcc;
        protected Action acCERemoveOcc;
        protected Action acCEModify;
        protected Action acCEImport;
        protected Action acCEExport;
        protected Action acCUCreate;
        protected Action acCUAddOcc;
        protected Action acCURemoveOcc;
        protected Action acCUModify;
        protected Action acImportImage;
        protected Action acPlaceRPWire;
        protected Action acPlaceRPCable;
        protected Action acPlaceRPFCable;
        protected Action acPlaceRPConnector;
        protected Action acPlaceRPSplice;
        protected Action acPlaceRPLight;
        protected Action acPlaceRPResistor;
        protected Action acPlaceRPCapacitor;
        protected Action acPlaceRPFuse;
        protected Action acPlaceRPSpecialComponent;
        protected Action acAddRPPin;
        protected Action acAddRPWire;

        /// <summary>
        /// Dispose only runs its managed cleanup, including event unsubscription, when this
        /// container is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected Action acPlaceMultiPinSeal;
        #endregion

        private Action acQuadatoImport;
        private Action acP8Export;
        private Action acAuxLine;
        private Action acAuxPoint;
        private Action acAuxPlane;
        private Action acAuxCS;
        private System.Windows.Forms.ToolTip toolTip1;
        private Action acConstraint;
        private Action acShowP8;
        private Action acUpdatePartsFromLibrary;
        protected Action acInsertAuxObjects;
        protected Action acPlaceLoop;
        protected Action acAddWireTerminalGraph;
        private Action acWireTerminalMenu;
        protected Action acTSAddTerminal;
        protected Action acTSRemoveTerminal;
        #endregion

        #region Constructors

        /// <summary>
        /// The base constructor receives the UI provider and the designer before the local setup
        /// runs, so base members are available from this point.
        /// </summary>
        public ctrl3Dwnd(BaseUIProvider uiprov, ProjectCore.FlexDesigner flexDesigner)
            : base(uiprov, flexDesigner)
        {
            InitializeComponent();

            // The bundle diameter algorithm is taken only when the active settings document is
            // DesignerSettings. Otherwise _bndlAlg keeps its default value.
            if (StudioSettings.Instance.ActualDocument is DesignerSettings designerSettings)
            {
                _bndlAlg = designerSettings.BundleDiameterAlg;
            }

            _lrsNamespace = "Designer";
            _formSetName = "designer";
            _organizer = flexDesigner;
            
            // With a null designer no events are subscribed, and _bookmarks, _lastPlaced and
            // _tasks stay null.
            if (flexDesigner != null)
            {
                flexDesigner.DesignerSettingsChanged += flexDesigner_DesignerSettingsChanged;

                CreateBottomBarAutoHide();

                // Both panels share the organizer and the command invoker, so commands started
                // from either panel go through the same invoker as the 3D view.
                _bookmarks = new ctrlBookmark(_organizer, _commandInvoker, this);
                _lastPlaced = new ctrPlaceHistory(_organizer, _commandInvoker, this);
                _tasks = flexDesigner.Tasks;

                // These two handlers form a pair: IoC registration is dropped before save-as and
                // restored after it.
                flexDesigner.BeforeSaveAs += flexDesigner_BeforeSaveAs;
                flexDesigner.AfterSaveAs += flexDesigner_AfterSaveAs;
            }
            // Turns off B-rep processing in RenderableConfig each time this constructor runs,
            // whether or not a designer was passed.
            RenderableConfig.SetBRepProcessing(false);
        }

        /// <summary>
        /// default ctor
        /// </summary>
        public ctrl3Dwnd()
        {
            // Only builds the designer-generated controls. No designer, subscriptions, panels or
            // task list are set up.
            InitializeComponent();
        }

        private void flexDesigner_BeforeSaveAs(object sender, EventArgs e)
        {
            // Undone by RegisterToIoC in flexDesigner_AfterSaveAs.
            UnregisterFromIoC();
        }

        private void flexDesigner_AfterSaveAs(object sender, EventArgs e)
        {
            RegisterToIoC();

            // _organizer was set from the designer that this handler is subscribed to, so the
            // as-cast yields that FlexDesigner. The task list is read again from it before being
            // cleared.
            _tasks = (_organizer as FlexDesigner).Tasks;
            _tasks.Clear();
            // Runs after Clear, so the view processes an empty task list.
            _taskView.ProcessTasks(false);
            // The tree reload is bracketed by the BeginUpdate and EndUpdate named events, so
            // subscribers see where it starts and ends.
            EventProvider.Instance.Invoke(NamedEvents.TreeView_BeginUpdate, this);
            _organizer.ReloadOccTreeView();
            EventProvider.Instance.Invoke(NamedEvents.TreeView_EndUpdate, this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Null-conditional because these panels exist only once GetSideBarItems has run. They
            // are disposed before the disposing check is made.
            _nvgProps?.Dispose();
            _nvgGenInfo?.Dispose();
            _nvgTreeView?.Dispose();

            if (disposing && components != null)
            {
                // This is null when the parameterless constructor was used or no designer was
                // given, and then no designer events are detached.
                FlexDesigner flexDesigner = _organizer as FlexDesigner;
                if (flexDesigner != null)
                {
                    flexDesigner.BeforeSaveAs -= flexDesigner_BeforeSaveAs;
                    flexDesigner.AfterSaveAs -= flexDesigner_AfterSaveAs;
                    flexDesigner.DesignerSettingsChanged -= flexDesigner_DesignerSettingsChanged; 
                }

                // Detaches the four graphics-control handlers, so the graphics control no longer
                // calls back into this control after disposal.
                if (GraphicsControl != null)
                {
                    GraphicsControl.MouseHover -= GraphicsControlMouseHover;
                    GraphicsControl.on_MouseDown -= GraphicsControlOnMouseDown;
                    GraphicsControl.HighlightChanging -= GraphicsControlHighlightChanging;
                    GraphicsControl.on_MouseUp -= GraphicsControlOnMouseUp;
                }

                // Clearing these references releases the panels, the task objects and the action
                // control list held by this control.
                _taskView = null;
                _taskController = null;
                _lastPlaced = null;
                _tasks = null;
                _bookmarks = null;
                _p8Panel = null;
                _actionControlsList = null;
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Overrided

        /// <summary>
        /// The base load runs first. The one-time scene setup follows, then the render defaults are
        /// restored, and the view renders last.
        /// </summary>
        protected override void OnCI_LoadData()
        {
            base.OnCI_LoadData();
            // Synchronizes the designer's coordinate-system renderable the first time data is
            // loaded and sets _csAdded to block later repeats.
            if (!_csAdded)
            {
                (_organizer as FlexDesigner).CoordinateSystem.SychronizeRenderable();
                _csAdded = true;
                SceneNode scn = ((GraphicsControl_New)GraphicsControl).SceneNode;
                // Only when the scene node has a Loader: every sub node is walked, each geometry
                // reference is resolved to its shared geometry, nulls are skipped, and each result
                // is marked IsSaved.
                if (scn.Loader != null)
                    scn.AllSubNodes().ForEach(n => n.Geometries.OfType<IGeometryReference>()
                        .Select(g => g.GetSharedGeometry()).WhereNotNull().ForEach(g => g.IsSaved = true));
            }
            // For example, if _curQuality is not Settings.DefaultQuality when data loads,
            // ChangeRenderQuality(Settings.DefaultQuality) is called. The same check follows for
            // render mode.
            if (_curQuality != Settings.DefaultQuality)
            {
                ChangeRenderQuality(Settings.DefaultQuality);
            }
            if (_curRenderMode != Settings.DefaultRenderMode)
            {
                ChangeRenderMode(Settings.DefaultRenderMode);
            }
            // Forces a render of the current view after the scene and render settings have
            // changed.
            _organizer.CurrentView.Render(true);
        }

        protected override void OnAfterCI_AttachControls()
        {
            base.OnAfterCI_AttachControls();

            grphControl_x.Dock = DockStyle.Fill;
        }

        protected override void AfterAddedToScene()
        {
            // Moves the Loader from the organizer's renderable root node to the view scene's node.
            // It is then cleared on the root, so only the scene node holds it.
            BaseRenderable_New renderable = _organizer.CurrentView.Scene;
            SceneNode node = (_organizer.RenderableRoot as BaseRenderable_New).Node;
            renderable.Node.Loader = node.Loader;
            node.Loader = null;
        }

        public override void BeforeDestroy()
        {
            // Detaches the handlers attached in GetSideBarItems. The panels are dereferenced
            // without a null check, so GetSideBarItems must have run before this.
            _nvgGenInfo.ContentChanged -= nvgGenInfo_ContentChanged;

            _nvgProps.ContentChanged -= nvgProps_ContentChanged;

            _occTreeView.ImageRequest -= occTreeView_ImageRequest;

            base.BeforeDestroy();
        }

        public override void AfterWindowRegistered()
        {
            base.AfterWindowRegistered();
            GraphicsControl.Render(true); // this update is necessary for SpecialComponent Connections
        }

        public override IEnumerable<SideBarItem> GetSideBarItems()
        {
            // Items are added in this order: general info, properties, designer tree, placing
            // history, bookmarks and global search.
            List<SideBarItem> list = new List<SideBarItem>();

            // Each call creates new general-info and properties panels, overwrites the fields and
            // subscribes to ContentChanged on the new instances.
            _nvgGenInfo = new NvgGeneralInfoRevision(_organizer);
            _nvgGenInfo.ContentChanged += nvgGenInfo_ContentChanged;
            list.Add(new SideBarItem(NAV_GENERAL_INFO,
                                     "Designer",
                                     _generalinfoLabel,
                                     _nvgGenInfo,
                                     0,
                                     addBottomSeparator: false,
                                     isExtended: false,
                                     helpFile: "WSP_General_Info.htm"
                                    ));

            _nvgProps = new NvgProperties(_organizer);
            _nvgProps.ContentChanged += nvgProps_ContentChanged;
            list.Add(new SideBarItem(NAV_PROPERTIES,
                                     "Designer",
                                     _propertiesLabel,
                                     _nvgProps,
                                     12,
                                     addBottomSeparator: false,
                                     isExtended: false,
                                     helpFile: "WSP_Properties.htm"
                                    ));


            _nvgTreeView = new NvgTreeView(_occTreeView);
            list.Add(new SideBarItem(NAV_DESIGNER, "Designer",
                                     _designerLabel,
                                     _nvgTreeView,
                6,
                addBottomSeparator: true,
                helpFile: "WSP_Designer.htm"
                ));

            // Reuses the panel built in the constructor, which is null when no designer was
            // passed.
            list.Add(new SideBarItem(NAV_HISTORY, "Designer",
                                     _placinghistoryLabel,
                                     _lastPlaced,
                7,
                addBottomSeparator: true,
                helpFile: "WSP_Placing_History.htm"
                ));

            list.Add(new SideBarItem(NAV_BOOKMARKS, "Designer",
                                     _bookmarksLabel,
                                     _bookmarks,
                8,
                addBottomSeparator: true,
                helpFile: "WSP_Bookmarks.htm"
                ));

            // Kept only in a local variable. Its BeforeSearchStart subscription is not detached in
            // BeforeDestroy.
            NvgGlobalSearch nvgGlobalSearch = new NvgGlobalSearch(_organizer);
            nvgGlobalSearch.BeforeSearchStart += nvgGobalSearch_BeforeSearchStart;
            list.Add(
                new SideBarItem(NAV_GLOBAL_SEARCH, "Designer",
                                _globalsearchLabel,
                                 nvgGlobalSearch,
                1,
                addBottomSeparator: false,
                helpFile: "WSP_Global_Searching.htm"
                ));

            return list;
        }

        public override bool ValidateContent(System.Text.StringBuilder errorMsg, System.Text.StringBuilder warnings)
        {
            // Copies the navigator content into the document's common properties only when the
            // control is modified. It returns true in every case and never writes to errorMsg or
            // warnings.
            if (Modified)
            {
                _organizer.CommonProps.CreatedBy = _nvgGenInfo.DocCreatedBy;
                _organizer.CommonProps.Description = _nvgGenInfo.Description;
                _organizer.CommonProps.RevisionText = _nvgGenInfo.RevisionText;
                // Stores the result of Clone() instead of the panel's own PropertyList reference.
                _organizer.CommonProps.CustomProps = _nvgProps.PropertyList.Clone();
                _organizer.CommonProps.ExtPreview = _nvgProps.ExtPreview;
                _organizer.CommonProps.Preview = _nvgProps.Preview;
            }
            return true;
        }

        /// <summary>
        /// The switch for Visual commands
        /// </summary>
        internal void RunCmdVisual(ICommand cmd, CategoryType typ)
        {
            // Resolves the action control for the category, then runs the command through the
            // RunCommand override, so the focus handling applies.
            RunCommand(cmd, GetActionControlByCategory(typ));
        }

        protected override void RunCommand(ICommand c, ActionControlBase ab)
        {
            base.RunCommand(c, ab);
            // Focuses the graphics control after the base run. If the one-shot flag was false,
            // focus is skipped and the flag is reset, so the suppression lasts for exactly one
            // call.
            if (_focus3DWindowAfterRunningCommand) GraphicsControl.Focus();
            else _focus3DWindowAfterRunningCommand = true;
        }

        /// <summary>
        /// The switch for Visual commands
        /// </summary>
        /// <param name="c">The Command</param>
        /// <param name="ab">The action control</param>
        /// <param name="focus3D">if set canvas is focused after running the command</param>
        protected virtual void RunCommand(ICommand c, ActionControlBase ab, bool focus3D)
        {
            _focus3DWindowAfterRunningCommand = focus3D;
            RunCommand(c, ab);
            _focus3DWindowAfterRunningCommand = true;
        }

        protected override void SetUpDefaultCommand()
        {
            base.SetUpDefaultCommand();
            // The organizer is cast to FlexDesigner directly, so a different organizer type would
            // throw InvalidCastException here.
            _commandInvoker.DefaultCommand = new CmdD3DBasic((FlexDesigner)_organizer, GraphicsControl);
            _defaultCommand = _commandInvoker.DefaultCommand;
            // Pairs the default command with the acCmd3DBasic action control. The indexer needs
            // that action to be present in _actionControlsDict.
            _commands[_commandInvoker.DefaultCommand] = _actionControlsDict[acCmd3DBasic];
            RunCommand(_commandInvoker.DefaultCommand, _actionControlsDict[acCmd3DBasic]);

            // Hands the invoker to the task controller only after the default command has been set
            // up and run.
            _taskController.CmdInvoker = _commandInvoker;
            GraphicsControl.Render(true);
        }
        #endregion

        private readonly List<MetaGeometryRenderable> _mgRendVisualizers = new List<MetaGeometryRenderable>();
        /// <summary>
        /// Set from DesignerSettings in the constructor when the active settings document is of
        /// that type.
        /// </summary>
        private BundleDiamAlg _bndlAlg;
        private readonly List<IRenderable> _boundingBoxVisualizers = new List<IRenderable>();
    }
}
