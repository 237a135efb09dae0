/*
 * Provides the shared base for studio document views that combine a 3D graphics control, an
 * occurrence tree, a property grid and a dockable side bar. The side bar has three tabs:
 * properties, command and views. The organizer given to the constructor owns the data. The
 * lifecycle overrides subscribe to its selection, highlight and modification events, push its
 * renderables into the scene and rebuild the tree, and BeforeDestroy unhooks all of that again.
 * Selection flows both ways: the tree node handlers fill the organizer's select set, and
 * SelectSet_SelectionChanged marks the matching tree nodes, with _selectSetChange and
 * _updateTreeView stopping each side from re-entering the other. Action handlers turn toolbar and
 * shortcut actions into commands, and a nested solver decides which hide, show and zoom actions
 * the current selection allows.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.AppCore.ActuatorControls;
using QUADATO.Harness.AppCore.Extensions;
using QUADATO.Harness.AppCore.FormsDebug;
using QUADATO.Harness.AppCore.FormsDebug.RelationGrapher;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.AppCore.StudioCommon.TreeView;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.AppCore.Views;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.UIFactory;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Commands;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using System;
using System.Collections.Generic;
using System.Drawing;
using Image = System.Drawing.Image; // Renderables.Common also holds an Image
using System.Linq;
using System.Windows.Forms;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.AppCore.Controls
{
    /// <summary>
    /// Subclasses supply the tree through CreateTreeView, manipulator state through
    /// EnableManipulators, UI state through SetUpUI and hover tooltips through GenereateToolTipText
    /// and GetHoverImage. The base gives all of these empty or null bodies.
    /// </summary>
    [Core.Attributes.SkipControlTestAttribute]
    public class BaseStudioControl : BaseControl, IWithGraphicsControl
    {
        /// <summary>
        /// Selections of this many occurrences or more skip EnsureSelectedItemsVisible in
        /// SelectSet_SelectionChanged. So 105 selected items are still scrolled into view, while
        /// 106 or 500 leave the tree's scroll position and expansion alone.
        /// </summary>
        private const int _MaxTreeviewItemsExpanded = 106;
        /// <summary>
        /// Above this count the tree's node updates are wrapped in TreeView_BeginUpdate and
        /// TreeView_EndUpdate events instead of a plain Refresh. For example, 11 selected items
        /// take the batched path and 10 or fewer just refresh the tree.
        /// </summary>
        private const int _MinTreeviewItemsInvokeUpdate = 10;

        #region Fields

        /// <summary>
        /// Local switch checked by FillPropGrid; the organizer's own FillPropertyGrid flag must
        /// also be true before the grid is filled.
        /// </summary>
        private bool _fillPropertyGrid;

        /// <summary>
        /// Caption of the property grid's grandparent container as it was before any occurrence
        /// type was appended, so the title can always be rebuilt as caption, " - ", type.
        /// </summary>
        private string _propgridText;

        private IGraphicsControl _graphicsControl;

        /// <summary>
        /// Select and highlight sets copied by BeforeSaveDocument and put back by
        /// AfterSaveDocument, so the two calls belong together around a save.
        /// </summary>
        private BaseOccurrence[] _saveSS, _saveHS;

        /// <summary>
        /// Editable search combo built in CreateExposedActionList; PerformQuickSearch inserts each
        /// new search text at index 0, so the newest entry comes first.
        /// </summary>
        private Primitives.ActionControls.ActionControlCombo _accSearch;

        private Type _uvpContextType;
        protected List<ActionControlBase> _actionControlsList;

        /// <summary>
        /// Re-entrancy guard that is true while SelectSet_SelectionChanged writes the selection
        /// into the tree. While it is set, the tree's own select handlers return at once instead of
        /// writing back into the select set.
        /// </summary>
        protected bool _selectSetChange;

        /// <summary>
        /// Created by subclasses in CreateTreeView; OnCI_AttachControls skips its wiring while it
        /// is null, and BeforeDestroy disposes it and sets it to null.
        /// </summary>
        protected StudioCommon.TreeView.EntityTreeViewEx _occTreeView;
        /// <summary>
        /// Action controls that are looked up by their action later on, such as the isolation check
        /// box, whose Checked state the handlers set through this map.
        /// </summary>
        protected Dictionary<Action, ActionControlBase> _actionControlsDict;

        protected FlexBaseOrganizer _organizer;
        protected string _formSetName;

        /// <summary>
        /// Side bar tab that was showing when a panel-handling command started;
        /// GetContainerForSelection hands it back so CommandFinished can select it again.
        /// </summary>
        protected DockContainerItem _lastSelectedDockContainerItem;

        /// <summary>
        /// True until the first DeactivateControl, so ActivateControl resets the property grid's
        /// position and width only on the first showing.
        /// </summary>
        private bool _firstLoad = true;
        /// <summary>
        /// Toolbar item names whose modifier character ChangeItemModifier swaps from '@' to '#' on
        /// activation and back on deactivation.
        /// </summary>
        private string[] _tlbChangeItems = { "Cut", "Copy", "Paste", "Del", "Undo", "Redo", "Highlight" };
        private Action acShowProperties;
        private Action acReInvoke;
        protected Action acHide;
        protected Action acShow;
        protected Action acHideAllNotMe;
        protected Action acShowAllHidden;
        private Action acSelectAll;
        protected Action acZoomEntity;
        protected Action acFitScene;
        private Action acSearch;
        private Action acViewcmb;
        private Action acLblSearch;
        public Bar barProperties;
        protected DockContainerItem dCIProps;
        protected DockContainerItem dCICmd;
        private PanelDockContainer panelDockContainer1;
        private DockSite dockSite4;
        private DockSite dockSite1;
        private DockSite dockSite2;
        private DockSite dockSite3;
        private LabelX lblCommandText;
        private PanelDockContainer pDCCmd;
        private PanelEx pnlCmdHeader;
        private Panel pnlCommand;
        private Panel pnlProps;
        private Action acExpandTV;
        private Action acCollapseTV;
        private Action acShowCmd;
        private Action acDeleteView;
        /// <summary>
        /// Placeholder 1x1 control inside the graphics panel. Context menus, shortcut handling and
        /// focus are tied to it, and Dispose releases it together with the graphics reference.
        /// </summary>
        protected Control grphControl_x;
        private DockSite dockSite5;
        private DockSite dockSite6;
        private DockSite dockSite7;
        private DockSite dockSite8;
        protected DockContainerItem dciViews;
        private PanelDockContainer pdcViews;
        protected QUADATO.Harness.AppCore.PropGrid.PropGrid propEditGrp1;
        protected ViewsControl viewsControl;
        protected DotNetBarManager dotNetBarManager1;

        private List<ActionControlButton> _userViewActionControlButtonList = new System.Collections.Generic.List<ActionControlButton>();
        protected System.ComponentModel.IContainer components;
        private Panel pnlGrphControl;
        protected Action acPrint;
        protected ImageList icons;
        private Action acIsolationMode;
        protected Action acHiddenSelectMode;
        private Action acSaveView;
        private Action acShowView;

        /// <summary>
        /// Cleared while a change that started in the tree is being copied into the organizer, so
        /// the organizer's resulting events do not rewrite the tree nodes or highlight the user
        /// just picked.
        /// </summary>
        protected bool _updateTreeView = true;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Builds the components and action containers only; no organizer, views model or form set
        /// name is attached by this constructor.
        /// </summary>
        public BaseStudioControl()
        {
            InitializeComponent();
            _actionControlsList = new System.Collections.Generic.List<ActionControlBase>();
            _actionControlsDict = new Dictionary<Action, ActionControlBase>();
            _fillPropertyGrid = true;
        }

        /// <summary>
        /// The organizer is stored before InitializeComponent so the views model below can be built
        /// on it. The views control's toolbars are added to the bar UI provider here and removed
        /// again in Dispose.
        /// </summary>
        public BaseStudioControl(BaseUIProvider uiprov, FlexBaseOrganizer org) : base(uiprov)
        {
            _organizer = org;
            _actionControlsList = new System.Collections.Generic.List<ActionControlBase>();
            _actionControlsDict = new Dictionary<Action, ActionControlBase>();
            _formSetName = "BaseStudioControl";

            InitializeComponent();

            ViewsViewModel viewsModel = new ViewsViewModel(_organizer);

            viewsControl.SetViewModel(viewsModel);
            if (_barUIProvider != null)
            {
                _barUIProvider.AddToolbars(viewsControl.GetToolbars());
            }

            _fillPropertyGrid = true;
            _lrsNamespace = "Project";
        }

        /// <summary>
        /// Reads the icon stream from this class's resources, the same stream InitializeComponent
        /// loads into icons, so other controls can build image lists whose indices match.
        /// </summary>
        public static System.Windows.Forms.ImageListStreamer GetImageList16Stream()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseStudioControl));
            return (System.Windows.Forms.ImageListStreamer)(resources.GetObject("icons.ImageStream"));
        }

        /// <summary>
        /// Returns zero or one names: an empty list for a null type or for a type UvpClassInfo has
        /// no class for, otherwise the name of the found class definition.
        /// </summary>
        public IEnumerable<string> GetUvpContext(Type uvpContextType)
        {
            var ret = new List<string>();
            if (uvpContextType == null)
                return ret;

            var def = UvpClassInfo.GetClassByType(uvpContextType);
            if (def != null)
                ret.Add(def.Name);

            return ret;
        }

        /// <summary>
        /// Forwards a single property name so the grid re-reads just that property of its selected
        /// objects.
        /// </summary>
        public void ReloadPropGrid(string propName)
        {
            propEditGrp1.OnPropertyChange(propName);
        }

        #region internal control implementation

        /// <summary>
        /// Releases the designer components first and then the base. For designer organizers it
        /// removes the two IoC registrations made in OnCI_AttachControls. They are keyed by the
        /// organizer ID, so registrations belonging to other documents stay in place.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);

            if (_organizer is FlexDesigner)
            {
                SimpleIoCContainer.DeRegister(typeof(ICmdD3DImportMultiGraphicsR), _organizer.ID);
                SimpleIoCContainer.DeRegister(typeof(ICmdHideShow<BaseOccurrence>), _organizer.ID);
            }
            // The organizer reference is dropped before the graphics teardown; nothing below uses
            // it.
            _organizer = null;

            // The placeholder's context menu is reset before the control is disposed, and then the
            // graphics reference is cleared.
            if (GraphicsControl != null)
            {
                ContextMenuProvider.Instance.SetContextMenu(grphControl_x, DOC_CONTEXTMENU_ITEM.None);
                grphControl_x.Dispose();
                GraphicsControl = null;
            }

            if (_barUIProvider != null)
            {
                _barUIProvider.RemoveToolbars(viewsControl.GetToolbars());
            }
        }

        /// <summary>
        /// Loads the document into the view, and the order matters. Organizer events are hooked
        /// first. Then the organizer's renderables are moved into the scene and groups get the
        /// graphics control as owner, and the tree is rebuilt between Begin/EndUpdate events. The
        /// camera is set after that. Modified is reset only at the end, so loading by itself leaves
        /// the document clean unless the reload reported errors or the organizer changed data while
        /// loading.
        /// </summary>
        protected override void OnCI_LoadData()
        {
            base.OnCI_LoadData();

            _organizer.TreeViewReloadRequired += Organizer_TreeViewReloadRequired;
            _organizer.ClearUndoHistory += _organizer_ClearUndoHistory;
            _organizer.TreeviewIDsChanged += _organizer_TreeviewIDsChanged;
            _organizer.DataModified += _organizer_DataModified;
            _organizer.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
            _organizer.HighlightSet.SelectionChanged += HighlightSet_SelectionChanged;
            _organizer.HighlightSet.AfterSelectionChanged += HighlightSet_AfterSelectionChanged;
            _organizer.DataSaved += OnDataSaved;

            _organizer.UpdateCommandAvailability += _organizer_UpdateCommandAvailability;

            // The scene's dirty flag is mirrored into Modified from here on; see
            // SceneManager_DirtyChanged.
            GraphicsControl.SceneManager.DirtyChanged += SceneManager_DirtyChanged;

            AddToScene();

            // fill renderables with owner
            GraphicsControl.Scene.ForEach(B =>
            {
                if (B is IRenderableGroup)
                    (B as IRenderableGroup).Owner = GraphicsControl;
            });

            // Called after the scene holds the organizer's renderables and the group owners are
            // set.
            _organizer.AfterAddToGraphicControl();

            Log.StartTaskGroup("ReloadOccTreeView");
            // The tree is attached only for the reload and detached after it; ActivateControl
            // attaches it again each time the view is shown.
            _occTreeView.Attach();

            Singleton<EventProvider>.Instance.Invoke(NamedEvents.TreeView_BeginUpdate, this);
            // The reload reports whether it met errors, and that result decides below whether
            // relations are corrected.
            var hadErrors = _organizer.ReloadOccTreeView();
            Log.EndTaskGroup();

            Log.StartTaskGroup("TreeView_EndUpdate");
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.TreeView_EndUpdate, this);
            Log.EndTaskGroup();

            _occTreeView.Detach();

            SetupCamera();

            // Library files opened while loading are released once the scene and tree are built.
            _organizer.LibraryPool.ReleaseAllFiles_R();

            Modified = false;
            _isLoaded = true;
            // After correcting relations the user is told, and the document is marked modified so
            // the corrections are saved.
            if (hadErrors)
            {
                _organizer.TryCorrectRelations();
                FlexMessageBox.Info(FlexMessageBox.Buttons.OK, "Studio", "LoadErrorCorrected");
                Modified = true;
            }
            if (_organizer.DataModifiedDuringLoading)
                Modified = true;
        }

        /// <summary>
        /// Creates the tree through the subclass hook and gives the command and property panels the
        /// form background color. When both an organizer and a command invoker exist, the invoker
        /// is handed to the organizer; BeforeDestroy sets it back to null.
        /// </summary>
        protected override void OnCI_CreateControls()
        {
            base.OnCI_CreateControls();

            CreateTreeView();

            pnlCommand.BackColor = ControlUtils.GetFormBGColor();
            pnlProps.BackColor = pnlCommand.BackColor;
            if (_organizer != null)
            {
                if (_commandInvoker != null)
                    _organizer.CommandInvoker = _commandInvoker;
            }
        }

        /// <summary>
        /// Tab captions come from localized strings with English fallbacks, and each tab's tooltip
        /// repeats its caption.
        /// </summary>
        protected override void AfterLRSLoaded()
        {
            base.AfterLRSLoaded();

            dCIProps.Text = LRS.Instance["PropGrid", "pgcProperties", "Properties"];
            dCICmd.Text = LRS.Instance["Controls", "command", "Command"];
            dciViews.Text = LRS.Instance["Controls", "views", "Views"];
            pnlCmdHeader.Text = LRS.Instance["Controls", "info", "Info"];

            dCIProps.Tooltip = dCIProps.Text;
            dCICmd.Tooltip = dCICmd.Text;
            dciViews.Tooltip = dciViews.Text;
        }

        /// <summary>
        /// Restores the dock layout from two files named from the application name and
        /// _formSetName: '.dm' for this control's dock manager and '.dmx' for the bar provider's
        /// manager. OnCI_SaveLayout writes the same two files.
        /// </summary>
        protected override void OnCI_LoadLayout()
        {
            base.OnCI_LoadLayout();

            _barUIProvider.ChangeItemModifier(_tlbChangeItems, '@', '#');

            // The grid's caption is captured here, before any selection can append a type to it.
            this._propgridText = this.propEditGrp1.Parent.Parent.Text;

            UIFormSet.LoadDockSites(ApplicationInfo.ApplicationName + "." + _formSetName + ".dm", dotNetBarManager1);
            UIFormSet.LoadDockSites(ApplicationInfo.ApplicationName + "." + _formSetName + ".dmx", _barUIProvider.Manager);

            BaseApp.CommandLBL = lblCommandText;
            // The info label is either 85 pixels high or collapsed to 0, from the
            // 'std.exp.info.exp' flag that DeactivateControl saves; the flag defaults to expanded.
            lblCommandText.Height = UIFormSet.LoadBool("std.exp.info.exp", true) ? 85 : 0;

            // When the command panel is visible, the properties tab is brought to the front after
            // loading.
            if (this.pDCCmd.Visible)
                barProperties.SelectItem(dCIProps);
        }

        /// <summary>
        /// Gives the property grid the invoker and graphics control before the guard, so the grid
        /// is set up even when the tree, placeholder or organizer is missing. Everything after the
        /// guard needs all three.
        /// </summary>
        protected override void OnCI_AttachControls()
        {
            base.OnCI_AttachControls();

            propEditGrp1.Init(_commandInvoker, GraphicsControl);

            if ((_occTreeView == null) || (grphControl_x == null) || (_organizer == null))
                return;

            ContextMenuProvider.Instance.SetContextMenu(_occTreeView, DOC_CONTEXTMENU_ITEM.TreeView3D);
            ContextMenuProvider.Instance.SetContextMenu(grphControl_x, DOC_CONTEXTMENU_ITEM.Control3D);

            // From here on the organizer renders through this view; BeforeSaveDocument and
            // AfterSaveDocument use it as the current view.
            _organizer.CurrentView = GraphicsControl;

            // For designer organizers, the import-graphics and hide/show commands are registered
            // as singletons keyed by the organizer ID. The factories run only when first resolved
            // and capture this view's designer and graphics control.
            if ((this._organizer is FlexDesigner designer))
            {
                SimpleIoCContainer.Register(typeof(ICmdD3DImportMultiGraphicsR), LifeDefinition.Singleton, () => new CmdD3DImportMultiGraphicsR(designer, _organizer.GetRuntimeEnvironment(), false, false), _organizer.ID);
                SimpleIoCContainer.Register(typeof(ICmdHideShow<BaseOccurrence>), LifeDefinition.Singleton, () => new CmdHideShow<BaseOccurrence>(GraphicsControl, Enumerable.Empty<BaseOccurrence>(), true), _organizer.ID);
            }

            if (_occTreeView != null)
            {
                _occTreeView.BeforeNodeSelect += _occTreeView_BeforeNodeSelect;
                _occTreeView.SelectChanged += _occTreeView_AfterNodeSelect;
                _occTreeView.HighLightChanging += _occTreeView_HighLightChanging;
                _occTreeView.HighLightChanged += _occTreeView_HighLightChanged;
                _organizer.OccurrenceRemoved += _organizer_OccurrenceRemoved; // will deselect if occ is being removed
            }
            // Shortcut keys of the base action list are routed from the tree, the graphics
            // placeholder and the views control's focus control.
            alpBaseLC.AddShortcutControl(_occTreeView);
            alpBaseLC.AddShortcutControl(grphControl_x);
            alpBaseLC.AddShortcutControl(viewsControl.GetFocusControl());
        }

        /// <summary>
        /// When exactly one command is suspended and it is not the default command, the command
        /// panel's bar is shown and its tab selected, so the command about to resume has its panel
        /// in view.
        /// </summary>
        protected override void BeforeCommandsAwaken()
        {
            base.BeforeCommandsAwaken();

            if ((_commandInvoker.SuspendedCommandsHistoryCount == 1) && !_commandInvoker.SuspendedCommandsHistoryContains(_defaultCommand))
            {
                ShowBar(FindBarByContent(dCICmd.Control, dotNetBarManager1));
                barProperties.SelectItemAndSetVisible(dCICmd);
            }
        }

        /// <summary>
        /// A change in undo history can change the values of the selected objects, so the grid
        /// re-reads them.
        /// </summary>
        protected override void _CommandInvoker_HistoryChanged(object sender, EventArgs e)
        {
            base._CommandInvoker_HistoryChanged(sender, e);
            propEditGrp1.ForceUpdateValues();
        }

        /// <summary>
        /// Copies both sets to arrays before clearing them, so AfterSaveDocument can put them back.
        /// The view is rendered without selection or highlight before the save goes on.
        /// </summary>
        public override void BeforeSaveDocument()
        {
            base.BeforeSaveDocument();

            _saveSS = _organizer.SelectSet.GetSelectionArray();
            _saveHS = _organizer.HighlightSet.GetSelectionArray();

            _organizer.SelectSet.Clear();
            _organizer.HighlightSet.Clear();

            _organizer.CurrentView.Render();
        }

        /// <summary>
        /// Refills both sets from the arrays saved by BeforeSaveDocument and refreshes the view.
        /// </summary>
        public override void AfterSaveDocument()
        {
            base.AfterSaveDocument();

            _organizer.SelectSet.Add(_saveSS);
            _organizer.HighlightSet.Add(_saveHS);

            _organizer.CurrentView.Refresh();
        }

        /// <summary>
        /// Runs each time the view becomes active and is undone by DeactivateControl. Event
        /// registrations, tree attachment, side bar wiring and toolbar modifiers are added here and
        /// removed there, so any change to one list needs the same change in the other.
        /// </summary>
        protected override void ActivateControl()
        {
            base.ActivateControl();

            if (_firstLoad)
            {
                propEditGrp1.Location = new Point(0, 0);
                propEditGrp1.Width = propEditGrp1.Parent.Width;
            }

            SetUpUI(LibrarySystem.LibraryProviderExists, false);

            // Modifiers go from '@' to '#' here and back from '#' to '@' in DeactivateControl.
            _barUIProvider.ChangeItemModifier(_tlbChangeItems, '@', '#');

            Singleton<EventProvider>.Instance.Register(NamedEvents.Project_SettingsModified, RefreshUI);
            Singleton<EventProvider>.Instance.Register(NamedEvents.Library_Changed, LibraryChange);
            _occTreeView.Attach();

            SetContextMenuActions(_organizer.SelectSet.GetSelectionArray());

            _barUIProvider.SideUiBarControl = pnlCommand;
            // Decides on side bar loading whether the command tab comes forward. The first running
            // command other than the default one supplies SelectCommandPanelOnStart, and IfEmpty
            // supplies the whole running list when that filtered list is empty. With no running
            // commands at all, the tab is selected whenever sidebar switching is allowed.
            _barUIProvider.OnLoadingSideBar = () =>
            {
                // Use this to override default behavior
                var shouldSelectComPanel = true;

                var lastCommand = CommandInvoker.RunningCommands
                    .Where(c => c != CommandInvoker.DefaultCommand).IfEmpty(CommandInvoker.RunningCommands)
                    .FirstOrDefault();
                if (lastCommand != null)
                {
                    shouldSelectComPanel = lastCommand.SelectCommandPanelOnStart;
                }

                if (BaseControl.AllowSwitchSidebarOnCommand & shouldSelectComPanel)
                {
                    barProperties.SelectItemAndSetVisible(dCICmd);
                }
            };

            (_actionControlsDict[acIsolationMode] as ActionControlCheck).NotifyCheckedChanged();
            // Every check control, the isolation check first, re-announces its checked state so
            // the toolbar buttons match their actions again after reactivation.
            _actionControlsList.OfType<ActionControlCheck>().ForEach(t => t.NotifyCheckedChanged());
        }

        /// <summary>
        /// _firstLoad is cleared before the base call, so later activations leave the grid's layout
        /// alone. The info label's expanded state is stored as a bool, where a height of 0 means
        /// collapsed.
        /// </summary>
        protected override void DeactivateControl()
        {
            _firstLoad = false;
            base.DeactivateControl();

            _barUIProvider.ChangeItemModifier(_tlbChangeItems, '#', '@');

            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Project_SettingsModified, RefreshUI);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Library_Changed, LibraryChange);
            _occTreeView.Detach();
            _barUIProvider.SideUiBarControl = null;
            _barUIProvider.OnLoadingSideBar = null;
            BaseApp.CommandLBL = null;
            UIFormSet.SaveValue("std.exp.info.exp", lblCommandText.Height != 0);
        }

        /// <summary>
        /// Layout files are written only once the view has loaded and while it is visible, so a
        /// view that never loaded or is hidden does not overwrite the saved dock layout.
        /// </summary>
        protected override void OnCI_SaveLayout()
        {
            base.OnCI_SaveLayout();

            if (_isLoaded && Visible)
            {
                UIFormSet.SaveDockSites(ApplicationInfo.ApplicationName + "." + _formSetName + ".dm", dotNetBarManager1);
                UIFormSet.SaveDockSites(ApplicationInfo.ApplicationName + "." + _formSetName + ".dmx", _barUIProvider.Manager);
            }
        }

        /// <summary>
        /// Tears down what the load and attach steps wired up. It removes the shortcut controls,
        /// organizer and tree event handlers and the scene dirty handler. Then it disposes the
        /// tree, action lists and property grid and sets their fields to null. The base call runs
        /// last, after these fields are already null.
        /// </summary>
        public override void BeforeDestroy()
        {
            alpBaseLC.RemoveShortcutControl(_occTreeView);
            alpBaseLC.RemoveShortcutControl(grphControl_x);
            alpBaseLC.RemoveShortcutControl(viewsControl);

            _organizer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
            _organizer.HighlightSet.SelectionChanged -= HighlightSet_SelectionChanged;
            _organizer.HighlightSet.AfterSelectionChanged -= HighlightSet_AfterSelectionChanged;
            _organizer.UpdateCommandAvailability -= _organizer_UpdateCommandAvailability;

            _occTreeView.SelectChanged -= _occTreeView_AfterNodeSelect;
            _occTreeView.BeforeNodeSelect -= _occTreeView_BeforeNodeSelect;
            _occTreeView.HighLightChanged -= _occTreeView_HighLightChanged;
            _occTreeView.HighLightChanging -= _occTreeView_HighLightChanging;

            _organizer.TreeViewReloadRequired -= Organizer_TreeViewReloadRequired;
            _organizer.ClearUndoHistory -= _organizer_ClearUndoHistory;
            _organizer.TreeviewIDsChanged -= _organizer_TreeviewIDsChanged;
            _organizer.DataModified -= _organizer_DataModified;
            _organizer.OccurrenceRemoved -= _organizer_OccurrenceRemoved;
            _organizer.DataSaved -= OnDataSaved;
            // Drops the invoker handed to the organizer in OnCI_CreateControls.
            _organizer.CommandInvoker = null;

            GraphicsControl.SceneManager.DirtyChanged -= SceneManager_DirtyChanged;

            Log.StartTaskGroup("treeview dispose");
            // The selected nodes are cleared before the tree's internal dispose, and the context
            // menu is reset before the field is set to null.
            _occTreeView.SelectedNodes.Clear();
            _occTreeView.DisposeInternal();
            Log.EndTaskGroup();
            ContextMenuProvider.Instance.SetContextMenu(_occTreeView, DOC_CONTEXTMENU_ITEM.None);
            _occTreeView = null;

            _actionControlsList.Clear();
            _actionControlsList = null;

            _actionControlsDict.Clear();
            _actionControlsDict = null;

            propEditGrp1.Clear();
            propEditGrp1.Dispose();
            propEditGrp1 = null;

            base.BeforeDestroy();
        }

        /// <summary>
        /// When the command handles side panels, the selected side bar tab is stored before the
        /// base starts the command, so CommandFinished can return to it. If the command, or else
        /// the invoker's input provider, exposes an action list, the tree and graphics placeholder
        /// are added to that list's shortcut controls.
        /// </summary>
        protected override void _CommandInvoker_CommandStart(object sender, CommandStartEventArgs e)
        {
            if ((e != null) && (e.Command != null) && e.Command.HandleCommandPannels)
                this.SetDockContainer();

            base._CommandInvoker_CommandStart(sender, e);

            // The command itself is checked first; the input provider is used only when the
            // command has no action list.
            IActionListProxy prox = e.Command as IActionListProxy ?? _commandInvoker.InputProvider as IActionListProxy;
            if (prox == null)
                return;

            prox.ActionProvider.AddShortcutControl(_occTreeView);
            prox.ActionProvider.AddShortcutControl(grphControl_x);
        }

        /// <summary>
        /// Picks the tab to return to before the base finishes the command. That happens only when
        /// sidebar switching is allowed, at most one command is running and the command asks for
        /// it; a null command counts as asking. Afterwards the tree is removed from the command's
        /// shortcut controls, passive views mode ends for hidden-select mode, and focus returns to
        /// the graphics control.
        /// </summary>
        protected override void _CommandInvoker_CommandFinished(object sender, CommandFinishedEventArgs e)
        {
            var shouldSelectComPanel = true;
            ICommand command = e.Command;
            if (command != null)
            {
                shouldSelectComPanel = command.SelectLastPanelOnFinish;
            }

            if (
                (BaseControl.AllowSwitchSidebarOnCommand && _commandInvoker.RunningCommands.Count <= 1)
                && shouldSelectComPanel
            )
            {
                var item = GetContainerForSelection();
                if (item != null)
                {
                    barProperties.SelectItem(item);
                }
            }

            base._CommandInvoker_CommandFinished(sender, e);

            // Commands with PreventCtrlFocusOnFinish stop here, so shortcut removal, the
            // passive-mode reset and the refocus are all skipped for them.
            if (e.Command is ICommandPreventCtrlFocus && (e.Command as ICommandPreventCtrlFocus).PreventCtrlFocusOnFinish)
                return;

            if (e.Command is IExposeAction)
                (e.Command as IExposeAction).ActionProvider.RemoveShortcutControl(_occTreeView);

            // acHiddenSelectMode_Execute put the views control into passive mode for this command,
            // and its end turns that off.
            if (e.Command is Actuator.Commands.Common.CmdInteractiveShowHideOcc)
                viewsControl.PassiveMode = false;
            GraphicsControl.Focus();

        }


        /// <summary>
        /// Subclass hook for choosing the tab selected after a command; the base returns the one
        /// SetDockContainer stored, which can be null, in which case nothing is selected.
        /// </summary>
        protected virtual DockContainerItem GetContainerForSelection()
        {
            return _lastSelectedDockContainerItem;
        }

        protected virtual void SetDockContainer()
        {
            _lastSelectedDockContainerItem = barProperties.SelectedDockContainerItem;
        }


        /// <summary>
        /// Recolors the panels the same way OnCI_CreateControls does and passes the subclass's UVP
        /// environment to the tree, which can already be null after BeforeDestroy.
        /// </summary>
        protected override void OnSettingsChanged(object sender, Core.Events.EPEventArg e)
        {
            base.OnSettingsChanged(sender, e);

            pnlCommand.BackColor = ControlUtils.GetFormBGColor();
            pnlProps.BackColor = pnlCommand.BackColor;

            _occTreeView?.OnSettingsChanged(UvpEnvironment);
        }

        /// <summary>
        /// Occurrence commands get the organizer and graphics commands get the graphics control. A
        /// command that is both gets only the organizer, because the occurrence test comes first.
        /// </summary>
        protected override void InitializeCommand(IRecordableCommand c)
        {
            if (c is IRecordableOccCommand rc)
                rc.SetOrganizer(_organizer);
            else if (c is IRecordableGraphicsCommand g)
                g.SetGraphicsControl(GraphicsControl);

            base.InitializeCommand(c);
        }

        /// <summary>
        /// Closes the relation windows that belong to this organizer: the grapher instance if one
        /// is returned, and every relation viewer whose organizer matches. The viewers are copied
        /// to an array before closing, so closing them does not change the sequence being
        /// enumerated.
        /// </summary>
        protected override void CloseAllAssociatedRedPillWindows()
        {
            base.CloseAllAssociatedRedPillWindows();

            var RelationGrapherView = RelationGrapher.GetInstance(_organizer, false);
            RelationGrapherView?.Close();

            BaseControl.GetApplicationForms<RelationViewer>()
                .Where(rv => rv.Organizer == _organizer)
                .ToArray()
                .ForEach(frm => frm.Close());
        }

        #endregion internal control implementation

        #region Action Control

        /// <summary>
        /// Emptied before the list is rebuilt, so a repeated build does not add the same controls
        /// twice.
        /// </summary>
        protected override void BeforeCreateExposedActionList()
        {
            _actionControlsList.Clear();
        }

        /// <summary>
        /// Builds the action controls shown in toolbars, each with a group key and a name key. The
        /// three panel checks start from the current visibility of their tabs. The search combo is
        /// editable, 150 pixels wide, and kept in _accSearch for the search history.
        /// </summary>
        protected override System.Collections.Generic.List<ActionControlBase> CreateExposedActionList()
        {
            _actionControlsList.Add(new ActionControlButton(acFitScene, "View", "FitScene"));
            _actionControlsList.Add(new ActionControlCheck(acShowProperties, "viewProps", "view_show_properties", dCIProps.Visible));
            _actionControlsList.Add(new ActionControlCheck(acShowCmd, "viewCmd", "view_show_cmd", dCICmd.Visible));
            _actionControlsList.Add(new ActionControlCheck(acShowView, "viewViews", "ViewViews", dciViews.Visible));
            _actionControlsList.Add(new ActionControlButton(acZoomEntity, "treeview3D", "Zoomto"));
            _actionControlsList.Add(new ActionControlButton(acHide, "Hide/Show", "Hide"));
            _actionControlsList.Add(new ActionControlButton(acShow, "Hide/Show", "Show"));
            _actionControlsList.Add(new ActionControlButton(acHideAllNotMe, "Hide/Show", "HideAllNotMe"));
            _actionControlsList.Add(new ActionControlButton(acShowAllHidden, "Hide/Show", "ShowAll"));
            _actionControlsList.Add(new ActionControlButton(acSelectAll, "Selection", "SelectAll"));
            _actionControlsList.Add(new ActionControlButton(acPrint, "Print", "Print"));
            _accSearch = new ActionControlCombo(this.acSearch, "Search", "search");
            _accSearch.DropDownList = false;
            _accSearch.Width = 150;
            _actionControlsList.Add(_accSearch);
            _actionControlsList.Add(new ActionControlLabel(acLblSearch, "Search", "lblSearch"));
            _actionControlsList.Add(new ActionControlButton(acExpandTV, "treeview3D", "Expand"));
            _actionControlsList.Add(new ActionControlButton(acCollapseTV, "treeview3D", "Collapse"));
            _actionControlsList.Add(new ActionControlButton(acSaveView, "view", "biSaveView"));

            // Creates eight custom-view slot actions, 0 to 7, each mapped to
            // 'CustomViewSlot{n}_Glob'. slotID copies the loop index so each handler keeps its own
            // slot. A slot with no saved custom view does nothing; otherwise CmdSetCustomView is
            // executed directly instead of through the command invoker.
            var acList = new List<Action>();
            for (int cIndex = 0; cIndex < 8; cIndex++)
            {
                var actionName = "CustView{0}".FormatMe(cIndex);
                var slotID = cIndex;
                var acCustomViewSlot = new Action(actionName, actionName, alpBaseLC)
                {
                    MappedAction = "CustomViewSlot{0}_Glob".FormatMe(cIndex),
                    GlobalShortCut = false
                };
                acCustomViewSlot.Execute += (object sender, EventArgs arg) =>
                {
                    var customView = _organizer.CustomViews.FirstOrDefault(v => v.SlotID == slotID);
                    if (customView == null)
                        return;
                    new CmdSetCustomView(_organizer, customView).Execute();
                };
                acList.Add(acCustomViewSlot);
            }

            // The isolation check starts unchecked and is stored in the map so its Checked state
            // can be set by key later. The map's values then join the list, followed by the base
            // class's controls.
            _actionControlsDict.Add(acIsolationMode, new ActionControlCheck(acIsolationMode, "isolation", "IsolationMode", false));
            _actionControlsList.AddRange(_actionControlsDict.Values);
            _actionControlsList.AddRange(base.CreateExposedActionList());

            return _actionControlsList;
        }

        /// <summary>
        /// Rebuilds the tree when the organizer asks for it, between the same Begin/EndUpdate
        /// events as the initial load; it does nothing once the organizer has been released.
        /// </summary>
        protected virtual void Organizer_TreeViewReloadRequired(object sender)
        {
            if (_organizer == null)
                return;

            Singleton<EventProvider>.Instance.Invoke(NamedEvents.TreeView_BeginUpdate, this, null);
            _organizer.ReloadOccTreeView();
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.TreeView_EndUpdate, this, null);
        }

        /// <summary>
        /// Removes an occurrence from the selection when the organizer removes it, so the select
        /// set never holds a removed item.
        /// </summary>
        private void _organizer_OccurrenceRemoved(object sender, EventArgs<BaseOccurrence> e)
        {
            if (_organizer != null && _organizer.SelectSet != null && _organizer.SelectSet.Selected(e.Object))
                _organizer.SelectSet.Remove(e.Object);
        }

        /// <summary>
        /// Copies the tree's selected nodes into the select set. Change events are muted while the
        /// set is cleared and refilled and then raised once; nodes with null data and occurrences
        /// the set refuses are skipped. Because _updateTreeView is false, the resulting
        /// SelectSet_SelectionChanged leaves the tree nodes as the user picked them and also skips
        /// the grid, so FillPropGrid is called here.
        /// </summary>
        private void _occTreeView_AfterNodeSelect(object sender, EventArgs e)
        {
            if (_selectSetChange)
                return;
            _updateTreeView = false;

            BaseOccurrence occ = null;
            OccSelectSet selectSet = _organizer.SelectSet;
            selectSet.RaiseSelChanged = false;
            selectSet.Clear();
            // The selected nodes are copied to a list before the loop runs over them.
            foreach (TreeNodeAdv tn in _occTreeView.SelectedNodes.ToList<TreeNodeAdv>())
            {
                if (((DatTreeNode<BaseOccurrence>)tn).Data != null)
                {
                    occ = ((DatTreeNode<BaseOccurrence>)tn).Data;
                    if (selectSet.CanSelect(occ))
                        selectSet.Add(occ);
                }
            }
            selectSet.RaiseSelChanged = true;
            selectSet.OnSelectionChanged();
            GraphicsControl.Render();

            FillPropGrid();

            _updateTreeView = true;
        }

        /// <summary>
        /// Cancels selecting a node that is not an occurrence node, or whose occurrence the select
        /// set refuses, and clears the whole selection in that case. An occurrence node with null
        /// data is let through.
        /// </summary>
        private void _occTreeView_BeforeNodeSelect(object sender, AdvTreeNodeCancelEventArgs e)
        {
            if (_selectSetChange)
                return;
            _updateTreeView = false;

            var node = e.Node as DatTreeNode<BaseOccurrence>;
            if
            (
                (node == null)
                ||
                ((node.Data != null) && !_organizer.SelectSet.CanSelect(node.Data))
            )

            {
                e.Cancel = true;
                _organizer.SelectSet.Clear();
            }
            _updateTreeView = true;
        }

        /// <summary>
        /// Keeps Modified equal to the scene's dirty state, so a clean scene also clears the
        /// document's modified flag.
        /// </summary>
        protected void SceneManager_DirtyChanged(object sender, EventArgs e)
        {
            Modified = GraphicsControl.SceneManager.Dirty;
        }

        /// <summary>
        /// Closing the side bar hides all three tabs, marks the document modified and saves the
        /// dock layout right away.
        /// </summary>
        protected virtual void dotNetBarManager1_BarClosing(object sender, BarClosingEventArgs e)
        {
            dCIProps.SetVisibility(false);
            dCICmd.SetVisibility(false);
            dciViews.SetVisibility(false);

            Modified = true;

            UIFormSet.SaveDockSites(ApplicationInfo.ApplicationName + "." + _formSetName + ".dm", dotNetBarManager1);
        }

        /// <summary>
        /// Each tab's visibility change is passed on together with its show action, so the matching
        /// check control follows the tab.
        /// </summary>
        private void dCICmd_VisibleChanged(object sender, System.EventArgs e)
        {
            DockItemVisibleChanged(dCICmd, _actionControlsList, acShowCmd);
        }

        private void dCIProps_VisibleChanged(object sender, System.EventArgs e)
        {
            DockItemVisibleChanged(dCIProps, _actionControlsList, acShowProperties);
        }

        private void dciViews_VisibleChanged(object sender, System.EventArgs e)
        {
            DockItemVisibleChanged(dciViews, _actionControlsList, acShowView);
        }

        /// <summary>
        /// When the grid becomes visible its title is rebuilt: with exactly one selected occurrence
        /// its localized type is appended, otherwise the plain caption is used. The guard skips
        /// calls before loading or while the container chain is incomplete, and the caption is
        /// captured lazily if OnCI_LoadLayout has not yet done so.
        /// </summary>
        private void propEditGrp1_VisibleChanged(object sender, System.EventArgs e)
        {
            if (!_isLoaded || _organizer == null || propEditGrp1 == null || propEditGrp1.Parent == null || propEditGrp1.Parent.Parent == null)
                return;

            if (_propgridText == null)
                _propgridText = this.propEditGrp1.Parent.Parent.Text;
            if (propEditGrp1.Visible)
            {
                if (_organizer.SelectSet != null && _organizer.SelectSet.Count == 1)
                    propEditGrp1.Parent.Parent.Text = _propgridText + " - " + LRS.Instance.GetEnum<OCC_TYPE>("Studio", _organizer.SelectSet.SelectedItem.Type);
                else
                    propEditGrp1.Parent.Parent.Text = _propgridText;
            }
        }

        /// <summary>
        /// An auto-hidden bar switches the graphics control to forced full updates, and any other
        /// sender leaves that setting alone; the view is re-rendered on every change.
        /// </summary>
        private void dotNetBarManager1_AutoHideChanged(object sender, EventArgs e)
        {
            Bar bar = sender as Bar;
            if (bar != null)
                GraphicsControl.ForceFullUpdate = bar.AutoHide;

            this.GraphicsControl.Render(true);
        }

        protected virtual void _organizer_DataModified(object sender, DocChangedEventArg changedEntity)
        {
            Modified = true;
        }

        /// <summary>
        /// Re-evaluates manipulators, the hide/show/zoom actions and the isolation action from the
        /// current selection, the same three steps SelectSet_SelectionChanged runs.
        /// </summary>
        protected virtual void _organizer_UpdateCommandAvailability(object sender)
        {
            var selectedOccurrences = _organizer.SelectSet.GetSelectionArray();
            SetDisabledActions(selectedOccurrences);
            SetBasicCommands(selectedOccurrences);
            SetContextMenuActions(selectedOccurrences);
        }

        /// <summary>
        /// Passes the organizer's old-to-new ID map to the tree so its nodes follow the renumbered
        /// entities.
        /// </summary>
        protected virtual void _organizer_TreeviewIDsChanged(object sender, TreeviewIDsChangedEventArg changedEntity)
        {
            RenumberTreeviewIDs(changedEntity.OldNewIDList);
        }

        protected virtual void _organizer_ClearUndoHistory(object sender)
        {
            if (CommandInvoker != null)
                CommandInvoker.ClearHistoryList();
        }

        /// <summary>
        /// Empty hook that _occTreeView_HighLightChanged calls with null arguments after it changes
        /// the highlight set.
        /// </summary>
        protected virtual void HighlightSet_AfterSelectionChanged(object sender, EventArgs<BaseOccurrence> E) { }

        /// <summary>
        /// Highlights the tree node of the first occurrence in the highlight set that has a node,
        /// and clears the tree highlight when none has one. It is skipped while a change that
        /// started in the tree is being copied.
        /// </summary>
        protected void HighlightSet_SelectionChanged(object sender, EventArgs e)
        {
            if (_updateTreeView)
            {
                TreeNodeAdv hltn = null;

                foreach (BaseOccurrence occ in _organizer.HighlightSet)
                {
                    var hlight = _occTreeView.GetNodeByEntity(occ);
                    if ((hlight != null) && (hlight.Count > 0))
                    {
                        hltn = hlight[0];
                        break;
                    }
                }
                _occTreeView.HighlightedNode = hltn;
            }
        }

        /// <summary>
        /// Mirrors the select set into the tree with sorting turned off while nodes change. For
        /// example, 50 selected occurrences raise BeginUpdate, rebuild the selected nodes, are
        /// scrolled into view because 50 is below 106, and raise EndUpdate instead of a refresh.
        /// For 3 occurrences there are no update events, only a Refresh. The guard is set for the
        /// whole run because adding nodes raises the tree's select event.
        /// </summary>
        protected virtual void SelectSet_SelectionChanged(object sender, EventArgs e)
        {
            if (_selectSetChange)
                return;

            _selectSetChange = true;
            var newSelection = _organizer.SelectSet.GetSelectionArray();

            SetDisabledActions(newSelection);

            if (_updateTreeView)
            {
                _occTreeView.AllowSortingGlobal = false;

                if (newSelection.Length > _MinTreeviewItemsInvokeUpdate)
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.TreeView_BeginUpdate, this);
                _occTreeView.SelectedNodes.Clear();
            }

            SetBasicCommands(newSelection);

            System.Collections.Generic.List<DatTreeNodeEx<BaseOccurrence>> nodes = null;
            // An occurrence can map to several nodes, and each of them is added only once.
            foreach (var occ in newSelection)
            {
                if (_updateTreeView)
                {
                    nodes = _occTreeView.GetNodeByEntity(occ);
                    if (nodes != null)
                    {
                        foreach (var node in nodes)
                        {
                            if (!_occTreeView.SelectedNodes.Contains(node))
                            {
                                _occTreeView.SelectedNodes.Add(node);
                            }
                        }
                    }
                }
            }

            if (_updateTreeView)
            {
                // Scrolling the selection into view can also be turned off globally through
                // DisableTreeLookup.
                if (!Core.Settings.Settings.Common.DisableTreeLookup && (newSelection.Length < _MaxTreeviewItemsExpanded))
                    _occTreeView.EnsureSelectedItemsVisible();

                if (newSelection.Length > _MinTreeviewItemsInvokeUpdate)
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.TreeView_EndUpdate, this);
                else
                    _occTreeView.Refresh();

                FillPropGrid();
                _occTreeView.AllowSortingGlobal = true;
            }

            SetContextMenuActions(newSelection);

            //Update Propertygrid title
            if (propEditGrp1.Visible)
            {
                // Same title rule as propEditGrp1_VisibleChanged: one selected occurrence appends
                // its localized type.
                if (_organizer.SelectSet.Count == 1)
                    propEditGrp1.Parent.Parent.Text = _propgridText + " - " + LRS.Instance.GetEnum<OCC_TYPE>("Studio", _organizer.SelectSet.SelectedItem.Type);
                else
                    propEditGrp1.Parent.Parent.Text = _propgridText;
            }
            _selectSetChange = false;
        }

        /// <summary>
        /// Cancels a tree highlight on a node without an occurrence, clearing any current highlight
        /// first, and cancels one whose occurrence the highlight set refuses.
        /// </summary>
        private void _occTreeView_HighLightChanging(object sender, AdvTreeNodeCancelEventArgs e)
        {
            var selectSet = _organizer.HighlightSet;
            BaseOccurrence occ = null;
            var node = e.Node as DatTreeNode<BaseOccurrence>;
            if (node != null && node.Data != null)
            { occ = node.Data; }

            if (occ == null)
            {
                if (selectSet.Count > 0)
                    _organizer.HighlightSet.Clear();
                e.Cancel = true;
                return;
            }
            if (occ != null || selectSet.Count != 0)
            {
                if (occ == null || !selectSet.CanSelect(occ))
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Copies the tree's highlighted node into the highlight set unless highlighting is
        /// suppressed in the studio settings. A different occurrence replaces the current one, the
        /// same one changes nothing, and no node clears the set. The view is rendered and the
        /// subclass hook called in either case.
        /// </summary>
        private void _occTreeView_HighLightChanged(object sender, EventArgs e)
        {
            if (StudioSettings.Instance.SuppressHighlight)
                return;

            var selectSet = _organizer.HighlightSet;
            var node = _occTreeView.HighlightedNode as DatTreeNode<BaseOccurrence>;
            if (node != null && node.Data != null)
            {
                if (selectSet.SelectedItem != node.Data)
                {
                    selectSet.Clear();
                    selectSet.SelectedItem = node.Data;
                }
            }
            else
                selectSet.Clear();

            GraphicsControl.Render();
            this.HighlightSet_AfterSelectionChanged(null, null);
        }

        private void BarProperties_Click(object sender, EventArgs e)
        {
            barProperties.Focus();
        }

        /// <summary>
        /// While isolation mode is active the isolation action stays enabled so it can be switched
        /// off. Otherwise it is enabled only when at least one occurrence is selected.
        /// </summary>
        protected virtual void SetContextMenuActions(IEnumerable<BaseOccurrence> selectedOccurrences)
        {
            if (_organizer.IsolationModeCmd != null)
            {
                acIsolationMode.Enabled = true;
                return;
            }
            var list = new List<BaseOccurrence>();
            list.AddRange(selectedOccurrences);
            if (list.Count > 0)
                acIsolationMode.Enabled = true;
            else
                acIsolationMode.Enabled = false;
        }

        #endregion Action Control

        #region Protected/Virtual Members

        /// <summary>
        /// Subclass hook that receives whether moving, rotating and scaling are allowed for the
        /// whole selection; the base does nothing.
        /// </summary>
        protected virtual void EnableManipulators(bool move, bool rot, bool scale)
        { }

        /// <summary>
        /// Subclass hook run on every activation, on project settings changes and on library
        /// changes; the base does nothing.
        /// </summary>
        protected virtual void SetUpUI(bool libraryexists, bool Readonly) { }

        /// <summary>
        /// Subclass hook that is expected to create _occTreeView; OnCI_AttachControls skips the
        /// tree wiring while it is null.
        /// </summary>
        protected virtual void CreateTreeView() { }

        /// <summary>
        /// Called by AddToScene after the organizer's renderables are in the scene and before the
        /// organizer's root is dropped.
        /// </summary>
        protected virtual void AfterAddedToScene()
        {
        }

        protected virtual UserControlFactory CreateUserControlFactory()
        {
            return null;
        }

        /// <summary>
        /// Selects every occurrence, except decoration sets, whose name contains the search text,
        /// or else whose library name does, comparing upper-case copies. For example, 'con' matches
        /// the name 'Connector1' and also 'X1' from library 'CONN-4'. An empty text just clears the
        /// selection. A new text goes to the top of the combo history and a repeated one is not
        /// added again; change events are muted during the search and raised once at the end.
        /// </summary>
        protected virtual void PerformQuickSearch()
        {
            var selectSet = _organizer.SelectSet;
            selectSet.RaiseSelChanged = false;
            selectSet.Clear();
            string totest = acSearch.Text.ToUpper();
            if (acSearch.Text != "")
            {
                if (!_accSearch.Items.Contains(acSearch.Text))
                {
                    _accSearch.Items.Insert(0, acSearch.Text);
                    _accSearch.OnItemListChanged();
                }
                foreach (var occ in _organizer.GetOrganizerOccurrences()
                    .WhereNotOfType(typeof(OccNDecorationSet)))
                {
                    if (occ.Name.ToUpper().Contains(totest))
                        selectSet.Add(occ);
                    else if (!string.IsNullOrEmpty(occ.LibraryName))
                        if (occ.LibraryName.ToUpper().Contains(totest))
                            selectSet.Add(occ);
                }
            }
            selectSet.RaiseSelChanged = true;
            selectSet.OnSelectionChanged();

            grphControl_x.Focus();
            grphControl_x.Invalidate();
        }

        /// <summary>
        /// Links the organizer's camera and the graphics control in both directions and updates the
        /// camera. Without an organizer or camera, the graphics control keeps its current camera.
        /// </summary>
        protected void SetupCamera()
        {
            Camera cam = _organizer != null ? _organizer.Camera : null;
            if (cam != null)
            {
                GraphicsControl.Camera = cam;
                cam.GraphicControl = GraphicsControl;

                GraphicsControl.UpdateCamera(false, true, true);
            }
        }

        /// <summary>
        /// Moves the children of the organizer's renderable root into the current view's scene. The
        /// root is set to null afterwards, so a second call adds nothing. Dirty processing is
        /// turned off while the children are added and back on afterwards.
        /// </summary>
        protected void AddToScene()
        {
            Log.StartTaskGroup("AddToScene");
            if (_organizer.RenderableRoot != null)
            {
                RenderableConfig.Process_Dirty = false;
                IRenderable scene = _organizer.CurrentView.Scene;
                foreach (var iren in _organizer.RenderableRoot.Children)
                    scene.Add(iren);
                AfterAddedToScene();
                _organizer.RenderableRoot = null;
                RenderableConfig.Process_Dirty = true;
            }
            Log.EndTaskGroup();
        }

        /// <summary>
        /// Lets subclasses change which occurrences hide and show act on; the base uses the select
        /// set as it is.
        /// </summary>
        protected virtual IEnumerable<BaseOccurrence> ModifySelectSetForShowHide()
        {
            return _organizer.SelectSet;
        }

        #endregion Protected/Virtual Members

        #region Properties

        /// <summary>
        /// Environment passed to the tree on settings changes; the base reports None.
        /// </summary>
        protected virtual UVPEnvironment UvpEnvironment => UVPEnvironment.None;

        /// <summary>
        /// Setting the property empties the grid first, whatever the new value is, so nothing shows
        /// until FillPropGrid runs again.
        /// </summary>
        public bool FillPropertyGrid
        {
            get { return _fillPropertyGrid; }
            set
            {
                propEditGrp1.SelectedObjects = new object[0];
                _fillPropertyGrid = value;
            }
        }

        public IGraphicsControl GraphicsControl
        {
            get { return _graphicsControl; }
            set { _graphicsControl = value; }
        }

        /// <summary>
        /// 017's symbol derivation calls it on the first 3D view: it attaches the
        /// view and loads its data now if it was never shown, as the document does on its first showing.
        /// </summary>
        public void EnsureLoaded()
        {
            if (!IsLoaded())
            {
                CI_AttachControls();
                CI_LoadData();
            }
        }

        public Type UvpContextType
        {
            get { return _uvpContextType; }
            set { _uvpContextType = value; }
        }

        #endregion Properties

        #region Class UserControlFactory_Studio

        /// <summary>
        /// Factory that builds the select-occurrence dialog with this studio's image-index selector
        /// and the tree's image list, and hands every other UI object to the base factory. For the
        /// dialog, ctorParams holds the organizer and a prefilter list, with an optional
        /// per-instance filter in third place.
        /// </summary>
        public abstract class UserControlFactory_Studio : UserControlFactory
        {
            protected Func<BaseOccurrence, Int32> _SelectImageIndex;
            protected StudioCommon.TreeView.EntityTreeViewEx _treeView;

            public UserControlFactory_Studio(Func<BaseOccurrence, Int32> imageIndexSelector, EntityTreeViewEx treeView) :
                base()
            {
                _SelectImageIndex = imageIndexSelector;
                _treeView = treeView;
            }

            /// <summary>
            /// Drops the tree and selector references so the factory keeps neither alive.
            /// </summary>
            public override void Dispose()
            {
                _treeView = null;
                _SelectImageIndex = null;
            }

            public override IFlexDynamicControl CreateUIControl(UIObject requestedType, params Object[] ctorParams)
            {
                if (requestedType == UIObject.frm_Studio_SelectOccurrence)
                {
                    var org = ctorParams[0] as FlexBaseOrganizer;
                    var preFilterList = ctorParams[1] as IEnumerable<BaseOccurrence>;
                    var instFilter = ctorParams.Length > 2 ? ctorParams[2] as Func<BaseOccurrence, bool> : null;

                    return new SelectOccurrence(org, preFilterList, _SelectImageIndex, _treeView.ImageList, instFilter);
                }
                else
                    return base.CreateUIControl(requestedType, ctorParams);
            }
        }

        #endregion Class UserControlFactory_Studio

        #region Private members

        /// <summary>
        /// Handler for project settings changes: it makes the grid re-read its values, invalidates
        /// the tree, renders the view and runs SetUpUI again. The grid, tree and graphics control
        /// may each be absent.
        /// </summary>
        private void RefreshUI(object sender, QUADATO.Harness.Core.Events.EPEventArg e)
        {
            if (propEditGrp1 != null)
                propEditGrp1.ForceUpdateValues();

            _occTreeView?.Invalidate();

            if (GraphicsControl != null)
                GraphicsControl.Render();

            SetUpUI(LibrarySystem.LibraryProviderExists, false);
        }

        private void LibraryChange(object sender, QUADATO.Harness.Core.Events.EPEventArg e)
        {
            SetUpUI(LibrarySystem.LibraryProviderExists, false);
        }

        /// <summary>
        /// True when every bit of a is set in b's disabled actions. For example, with Visibility
        /// and Translate disabled, asking for Visibility gives true.
        /// </summary>
        private static bool TestDisableAction(OccurrenceActionType a, BaseOccurrence b)
        {
            return (((Int32)b.DisabledActions & (Int32)a) == (Int32)a);
        }

        /// <summary>
        /// An action stays allowed only if no occurrence disables it, because the flags are
        /// combined with AND. For example, one occurrence disabling Translate and another disabling
        /// Scale leave only rotation allowed. An empty array allows all three.
        /// </summary>
        protected void SetDisabledActions(BaseOccurrence[] occarray)
        {
            Boolean move, rot, scale;
            move = scale = true;
            rot = true;
            foreach (var occ in occarray)
            {
                move &= ((int)occ.DisabledActions & (int)OccurrenceActionType.Translate) == 0;
                scale &= ((int)occ.DisabledActions & (int)OccurrenceActionType.Scale) == 0;
                rot &= ((int)occ.DisabledActions & (int)OccurrenceActionType.Rotate) == 0;
            }
            EnableManipulators(move, rot, scale);
        }

        /// <summary>
        /// Applies the solver's four results to the selection-dependent actions, recomputing them
        /// from scratch on every call.
        /// </summary>
        private void SetBasicCommands(BaseOccurrence[] occarray)
        {
            var solver = new BaseActionsAvailabilitySolver(occarray);
            acShow.Enabled = solver.ShowEnabled;
            acHide.Enabled = solver.HideEnabled;
            acHideAllNotMe.Enabled = solver.HideAllButMeEnabled;
            acZoomEntity.Enabled = solver.ZoomEnabled;
        }

        /// <summary>
        /// Shows the selected occurrences in the grid, leaving out those whose disabled actions
        /// include PropertyGrid. Both this control's switch and the organizer's must be on,
        /// otherwise the grid keeps its current objects.
        /// </summary>
        private void FillPropGrid()
        {
            if (_fillPropertyGrid && _organizer.FillPropertyGrid)
            {
                var plist = new List<BaseOccurrence>(_organizer.SelectSet.Count);
                foreach (var o in _organizer.SelectSet)
                    if (!Core.Utils.Utils.TestFlag((Int32)o.DisabledActions, (Int32)OccurrenceActionType.PropertyGrid)) plist.Add(o);
                propEditGrp1.SelectedObjects = plist.ToArray();
                propEditGrp1.Refresh();
            }
        }

        private void OnModified()
        {
            Modified = true;
        }

        private void RenumberTreeviewIDs(Dictionary<String, String> oldNewIDs)
        {
            _occTreeView?.RenumberEntities(oldNewIDs);
        }

        /// <summary>
        /// Works out hide, show, hide-all-but-me and zoom availability for a selection in one pass;
        /// the results are fixed when the object is constructed.
        /// </summary>
        class BaseActionsAvailabilitySolver
        {
            private List<BaseOccurrence> _occs;

            private Boolean _hideEnabled;
            private Boolean _showEnabled;

            private Boolean _hideAllButMeEnabled;

            private Boolean _zoomEnabled;

            public BaseActionsAvailabilitySolver(IEnumerable<BaseOccurrence> occs)
            {
                // The sequence is copied to a list once, so it is enumerated a single time.
                _occs = occs.ToList();
                EvaluateAvailibility();
            }

            public Boolean HideEnabled { get { return _hideEnabled; } }

            public Boolean ShowEnabled { get { return _showEnabled; } }

            public Boolean HideAllButMeEnabled { get { return _hideAllButMeEnabled; } }

            public Boolean ZoomEnabled { get { return _zoomEnabled; } }

            /// <summary>
            /// Accumulates flags over all occurrences. visible and invisible record whether any
            /// occurrence whose visibility may be changed is shown or hidden, and a partially
            /// visible one counts as both. Hide needs a visible one and show a hidden one, and both
            /// also need an occurrence that allows hide/show at all. An empty selection leaves
            /// every result false.
            /// </summary>
            private void EvaluateAvailibility()
            {
                Boolean visible, invisible;
                visible = invisible = false;

                Boolean possibleToHideShow = false;
                Boolean possibleToZoom = false;

                Boolean possibleToHideShowAllButMe_Show = true;

                foreach (var occ in _occs)
                {
                    var graphOcc = occ as BaseGraphOcc;
                    if (graphOcc != null)
                    {
                        // Graph occurrences enable zoom either way. Those without hide-all-but-me
                        // support block that action for the whole selection and add nothing to
                        // hide/show.
                        if (graphOcc.ShowHideShowAllButMeAvailable)
                            possibleToZoom = possibleToHideShow = true;
                        else
                        {
                            possibleToHideShowAllButMe_Show = false;
                            possibleToZoom = true;
                        }
                    }

                    if (occ is OccNode)
                        possibleToZoom = true;

                    // Group masters other than composed units, assemblies and dimension styles
                    // allow hide/show but turn zoom off. A later graph occurrence can turn zoom on
                    // again, so [assembly, graph occ] allows zoom while [graph occ, assembly] does
                    // not.
                    if (((occ is IVirtualOccGroupMaster) && !(occ is OccComposedUnit)) ||
                            ((occ is BaseAssemblyOcc) || Core.Utils.Utils.ObjectIs<OccActiveDimensionStyle>(occ)))
                    {
                        possibleToHideShow = true;
                        possibleToZoom = false;
                    }

                    if (Core.Utils.Utils.ObjectIs<OccActiveDimensionStyle>(occ) || Core.Utils.Utils.ObjectIs<OccActiveDimensionBase>(occ))
                        possibleToHideShowAllButMe_Show = false;

                    // Occurrences that are not shown in the scene graph turn zoom off, again only
                    // until a later occurrence turns it back on.
                    if (Core.Utils.Utils.TestFlag((Int32)occ.DisabledActions, (Int32)OccurrenceActionType.NotShowInSceneGraph))
                        possibleToZoom = false;

                    var vis = occ.CheckVisibilityComplex();
                    if (vis == BaseOccurrence.VisibilityType.NotVisible)
                    {
                        if (!TestDisableAction(OccurrenceActionType.Visibility, occ)) invisible = true;
                    }
                    else
                    {
                        if (!TestDisableAction(OccurrenceActionType.Visibility, occ)) visible = true;
                    }
                    if ((vis == BaseOccurrence.VisibilityType.Partial) && !TestDisableAction(OccurrenceActionType.Visibility, occ))
                    { invisible = true; visible = true; }
                }
                // For example, one visible and one hidden graph occurrence, both with hide/show
                // support and visibility not disabled, enable both Hide and Show.
                _hideEnabled = visible && possibleToHideShow;
                _showEnabled = invisible && possibleToHideShow;

                _hideAllButMeEnabled = possibleToHideShowAllButMe_Show && possibleToHideShow;

                _zoomEnabled = _hideEnabled && possibleToZoom; // only zoom in when hiding/showing is in principle possible
            }
        }
        #endregion Private members

        #region Form item actions

        /// <summary>
        /// Leaves isolation mode first if it is active by undoing and disposing its command and
        /// unchecking the check. Then it puts the views control into passive mode and starts
        /// interactive hide/show through RunCommand; CommandFinished turns passive mode off again.
        /// </summary>
        protected void acHiddenSelectMode_Execute(object sender, EventArgs e)
        {
            if (_organizer.IsolationModeCmd != null)
            {
                var command = _organizer.IsolationModeCmd as QUADATO.Harness.Actuator.Commands.Common.CmdIsolation;
                command.Undo();
                command.Dispose();

                _organizer.IsolationModeCmd = null;
                (_actionControlsDict[acIsolationMode] as ActionControlCheck).Checked = false;
                (_actionControlsDict[acIsolationMode] as ActionControlCheck).NotifyCheckedChanged();
            }
            viewsControl.PassiveMode = true;

            RunCommand(new QUADATO.Harness.Actuator.Commands.Common.CmdInteractiveShowHideOcc(_organizer, null), _actionControlsDict[acHiddenSelectMode]);
        }

        private void acCollapseTV_Execute(object sender, EventArgs e)
        {
            _occTreeView.CollapseAllNodes();
        }

        private void acExpandTV_Execute(object sender, EventArgs e)
        {
            _occTreeView.ExpandAllNodes();
        }

        /// <summary>
        /// The search runs only when the event reports Enter; all other events from the combo are
        /// ignored.
        /// </summary>
        private void acSearch_Execute(object sender, EventArgs e)
        {
            if (!(e as CmInfoEventArgs).Enter)
                return;
            PerformQuickSearch();
        }

        /// <summary>
        /// Toggles isolation. With nothing selected and isolation off, it only resets the check.
        /// Entering executes CmdIsolation on the current selection directly and keeps it on the
        /// organizer, and leaving undoes and disposes that same command. Every path announces the
        /// final check state.
        /// </summary>
        private void acIsolationMode_Execute(object sender, EventArgs e)
        {
            if (_organizer.SelectSet.Count == 0 && _organizer.IsolationModeCmd == null)
            {
                (_actionControlsDict[acIsolationMode] as ActionControlCheck).Checked = false;
                (_actionControlsDict[acIsolationMode] as ActionControlCheck).NotifyCheckedChanged();
                return;
            }

            if (_organizer.IsolationModeCmd == null)
            {
                Actuator.Commands.Common.CmdIsolation command = new QUADATO.Harness.Actuator.Commands.Common.CmdIsolation(_organizer, _organizer.SelectSet);
                _organizer.IsolationModeCmd = command;
                command.Execute();
                (_actionControlsDict[acIsolationMode] as ActionControlCheck).Checked = true;
            }
            else
            {
                var command = _organizer.IsolationModeCmd as QUADATO.Harness.Actuator.Commands.Common.CmdIsolation;
                command.Undo();
                command.Dispose();
                _organizer.IsolationModeCmd = null;
                (_actionControlsDict[acIsolationMode] as ActionControlCheck).Checked = false;
            }
            (_actionControlsDict[acIsolationMode] as ActionControlCheck).NotifyCheckedChanged();
        }

        /// <summary>
        /// Fitting the scene goes through the invoker like the other view actions.
        /// </summary>
        protected virtual void acFitScene_Execute(object sender, EventArgs e)
        {
            _commandInvoker.ExecuteCommand(new CmdFitSceneR(GraphicsControl));
        }

        /// <summary>
        /// Toggles the properties tab, hiding it when visible and otherwise selecting and showing
        /// it, and saves the dock layout after each toggle.
        /// </summary>
        private void acShowProperties_Execute(object sender, EventArgs e)
        {
            if (dCIProps.Visible)
                dCIProps.SetVisibility(false);
            else
            {
                barProperties.SelectItemAndSetVisible(dCIProps);
            }

            UIFormSet.SaveDockSites("studio." + _formSetName + ".dm", dotNetBarManager1);
        }

        /// <summary>
        /// Same toggle and save as acShowProperties_Execute, for the command tab.
        /// </summary>
        private void acShowCmd_Execute(object sender, EventArgs e)
        {
            if (dCICmd.Visible)
                dCICmd.SetVisibility(false);
            else
                barProperties.SelectItemAndSetVisible(dCICmd);

            UIFormSet.SaveDockSites("studio." + _formSetName + ".dm", dotNetBarManager1);
        }

        /// <summary>
        /// Same toggle and save as acShowProperties_Execute, for the views tab.
        /// </summary>
        private void acShowView_Execute(object sender, EventArgs e)
        {
            if (dciViews.Visible)
                dciViews.SetVisibility(false);
            else
                barProperties.SelectItemAndSetVisible(dciViews);

            UIFormSet.SaveDockSites("studio." + _formSetName + ".dm", dotNetBarManager1);
        }

        /// <summary>
        /// 021 ctrl3Dwnd calls it while it updates its actions: re-invoking the last
        /// command is offered only while the invoker's last command is repeatable, which is what
        /// <see cref="acReInvoke_Execute"/> needs to run it again.
        /// </summary>
        protected void CheckReplayEnabled()
        {
            acReInvoke.Enabled = _commandInvoker.LastCommand != null && _commandInvoker.LastCommand.Repeatable;
        }

        /// <summary>
        /// Repeats the last command. If it is the command this control last ran through an action,
        /// a clone is run through RunCommand with that same action. Otherwise a clone is executed
        /// by the invoker directly. Non-repeatable commands and clones that fail the cast do
        /// nothing.
        /// </summary>
        private void acReInvoke_Execute(object sender, EventArgs e)
        {
            if (_commandInvoker.LastCommand != null)
            {
                if (_commandInvoker.LastCommand == _lastCmd)
                {
                    if (_commandInvoker.LastCommand.Repeatable)
                    {
                        var cmd = _commandInvoker.LastCommand.Clone() as ICommand;
                        if (cmd == null)
                            return;

                        RunCommand(cmd, _lastCmdAction);
                    }
                }
                else if (_commandInvoker.LastCommand.Repeatable)
                {
                    var cmd = _commandInvoker.LastCommand.Clone() as CommandBase;
                    if (cmd != null)
                        _commandInvoker.ExecuteCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Zooms the view to the current select set through the organizer, without going through
        /// the command invoker.
        /// </summary>
        private void acZoomEntity_Execute(object sender, EventArgs e)
        {
            _organizer.FitToSelectSet();
        }

        private void acSelectAll_Execute(object sender, EventArgs e)
        {
            _commandInvoker.ExecuteCommand(new CmdSelectAllOcc(_organizer, true));
        }

        private void acShowAllHidden_Execute(object sender, EventArgs e)
        {
            _commandInvoker.ExecuteCommand(new CmdShowAllHiddenOcc(_organizer));
        }

        private void acHideAllNotMe_Execute(object sender, EventArgs e)
        {
            _commandInvoker.ExecuteCommand(new CmdHideAllNotMeOcc(_organizer, _organizer.SelectSet));
        }

        /// <summary>
        /// Hides the selection, as adjusted by ModifySelectSetForShowHide, through the invoker. It
        /// then runs the selection handler directly so Hide, Show and Zoom availability follows the
        /// new visibility.
        /// </summary>
        private void acHide_Execute(object sender, EventArgs e)
        {
            var occlist = ModifySelectSetForShowHide();

            _commandInvoker.ExecuteCommand
                (new CmdHideShow<BaseOccurrence>(GraphicsControl, occlist, false));
            SelectSet_SelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Mirror of acHide_Execute, with the hide/show command's flag set to show.
        /// </summary>
        private void acShow_Execute(object sender, EventArgs e)
        {
            var occlist = ModifySelectSetForShowHide();

            _commandInvoker.ExecuteCommand
                (new CmdHideShow<BaseOccurrence>(GraphicsControl, occlist, true));

            SelectSet_SelectionChanged(this, EventArgs.Empty);
        }

        virtual protected void acPrint_Execute(object sender, EventArgs e)
        {
            _commandInvoker.ExecuteCommand(new CmdPrint("EHpD Studio", GraphicsControl, GraphicsControl.Scene));
        }

        /// <summary>
        /// Forwards to the views control's save-view handler, passing on the sender and arguments.
        /// </summary>
        private void acSaveView_Execute(object sender, EventArgs e)
        {
            viewsControl.biSaveView_Click(sender, e);
        }

        private void acDeleteView_Execute(object sender, EventArgs e)
        {
            viewsControl.biDeleteView_Click(sender, e);
        }

        /// <summary>
        /// Shows a tooltip for the highlighted occurrence while the mouse hovers. It returns early
        /// when the mouse has not moved since the last hover, while a button is down, or when this
        /// occurrence already has its tooltip; with no highlight it hides the tooltip. The subclass
        /// builds the text and may change the title and the occurrence used for the icon, and a
        /// false return shows nothing.
        /// </summary>
        protected void GraphicsControlMouseHover(object sender, EventArgs e)
        {
            var mp = Control.MousePosition;
            if (((mp == _lastHover) || !_handleHover))
                return;
            _lastHover = mp;
            var hltn = _organizer.HighlightSet.SelectedItem;
            if (hltn == null)
            {
                _toolTipInfo.Hide();
                return;
            }
            if (_lastHovered == hltn)
                return;
            var title = hltn.Name;
            var enhanced = string.Empty;
            var baseOccurrence = hltn;
            if (!GenereateToolTipText(hltn, out enhanced, ref title, ref baseOccurrence))
                return;
            _toolTipInfo.MouseLocation = mp;
            superTooltip1.SetSuperTooltip(_toolTipInfo, new SuperTooltipInfo("", title, enhanced, null, GetHoverImage(baseOccurrence), eTooltipColor.Info));

            _toolTipInfo.Show();
            _lastHovered = hltn;
        }

        /// <summary>A press in the view stops the hover tooltip until the button is released (the designer view subscribes it).</summary>
        protected EventResult GraphicsControlOnMouseDown(object sender, Graphics.Operators.FMouseEventArgs e)
        {
            _handleHover = false;
            _toolTipInfo.Hide();
            return EventResult.NOT_HANDLED;
        }

        /// <summary>
        /// Turns hover tooltips back on after GraphicsControlOnMouseDown stopped them, and leaves
        /// the event unhandled for other handlers.
        /// </summary>
        protected EventResult GraphicsControlOnMouseUp(object sender, Graphics.Operators.FMouseEventArgs e)
        {
            _handleHover = true;
            return EventResult.NOT_HANDLED;
        }

        /// <summary>When the highlighted item changes, the tooltip of the old one goes away.</summary>
        protected void GraphicsControlHighlightChanging(object sender, CancelableEventArgs<IRenderable> e)
        {
            _toolTipInfo.Hide();
            _lastHovered = null;
        }

        /// <summary>
        /// Base hook returning false with empty text, so no hover tooltip appears unless a subclass
        /// builds one.
        /// </summary>
        protected virtual bool GenereateToolTipText(BaseOccurrence hs, out string text, ref string title, ref BaseOccurrence occForIcon)
        {
            text = "";
            return false;
        }

        protected virtual Image GetHoverImage(BaseOccurrence occ)
        {
            return null;
        }

        #endregion Form item actions

        #endregion Methods

        #region InitializeComponent

        /// <summary>
        /// Builds the layout. Each action is registered on the base action list with its global
        /// mapped name and Execute handler. The side bar gets three tabs: the property grid, the
        /// command panel with its header and info label, and the views control. Nine dock sites are
        /// created, the graphics panel holds the placeholder control, and the shared icon list is
        /// loaded from resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseStudioControl));
            this.alpBaseLC.Parent = this;
            this.acFitScene = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acShowProperties = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acReInvoke = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acZoomEntity = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acSelectAll = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acShowAllHidden = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acHideAllNotMe = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acHide = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acShow = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acPrint = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acSearch = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acViewcmb = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acLblSearch = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acCollapseTV = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acExpandTV = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acShowCmd = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acDeleteView = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acSaveView = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acIsolationMode = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acHiddenSelectMode = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acShowView = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.dCIProps = new DevComponents.DotNetBar.DockContainerItem();
            this.panelDockContainer1 = new DevComponents.DotNetBar.PanelDockContainer();
            this.pnlProps = new System.Windows.Forms.Panel();
            this.propEditGrp1 = new QUADATO.Harness.AppCore.PropGrid.PropGrid();
            this.dCICmd = new DevComponents.DotNetBar.DockContainerItem();
            this.pDCCmd = new DevComponents.DotNetBar.PanelDockContainer();
            this.pnlCommand = new System.Windows.Forms.Panel();
            this.pnlCmdHeader = new DevComponents.DotNetBar.PanelEx();
            this.lblCommandText = new DevComponents.DotNetBar.LabelX();
            this.dciViews = new DevComponents.DotNetBar.DockContainerItem();
            this.pdcViews = new DevComponents.DotNetBar.PanelDockContainer();
            this.viewsControl = new QUADATO.Harness.AppCore.Views.ViewsControl();
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.barProperties = new DevComponents.DotNetBar.Bar();
            this.dockSite8 = new DevComponents.DotNetBar.DockSite();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dockSite7 = new DevComponents.DotNetBar.DockSite();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.pnlGrphControl = new System.Windows.Forms.Panel();
            this.grphControl_x = new System.Windows.Forms.Control();
            this.icons = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.panelDockContainer1.SuspendLayout();
            this.pnlProps.SuspendLayout();
            this.pDCCmd.SuspendLayout();
            this.pdcViews.SuspendLayout();
            this.dockSite2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barProperties)).BeginInit();
            this.barProperties.SuspendLayout();
            this.pnlGrphControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // langRes1
            // 
            this.langRes1.SetLRSable(this._toolTipInfo, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // alpBaseLC
            // 
            this.alpBaseLC.Actions.Add(this.acFitScene);
            this.alpBaseLC.Actions.Add(this.acShowProperties);
            this.alpBaseLC.Actions.Add(this.acReInvoke);
            this.alpBaseLC.Actions.Add(this.acZoomEntity);
            this.alpBaseLC.Actions.Add(this.acSelectAll);
            this.alpBaseLC.Actions.Add(this.acShowAllHidden);
            this.alpBaseLC.Actions.Add(this.acHideAllNotMe);
            this.alpBaseLC.Actions.Add(this.acHide);
            this.alpBaseLC.Actions.Add(this.acShow);
            this.alpBaseLC.Actions.Add(this.acPrint);
            this.alpBaseLC.Actions.Add(this.acSearch);
            this.alpBaseLC.Actions.Add(this.acViewcmb);
            this.alpBaseLC.Actions.Add(this.acLblSearch);
            this.alpBaseLC.Actions.Add(this.acCollapseTV);
            this.alpBaseLC.Actions.Add(this.acExpandTV);
            this.alpBaseLC.Actions.Add(this.acShowCmd);
            this.alpBaseLC.Actions.Add(this.acDeleteView);
            this.alpBaseLC.Actions.Add(this.acSaveView);
            this.alpBaseLC.Actions.Add(this.acIsolationMode);
            this.alpBaseLC.Actions.Add(this.acHiddenSelectMode);
            this.alpBaseLC.Actions.Add(this.acShowView);
            this.langRes1.ControlClass = "BaseStudioControl";
            // 
            // acCmdRecord
            // 
            this.acCmdRecord.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdRecord, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // acCmdPlay
            // 
            this.acCmdPlay.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdPlay, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // acCmdPlayOne
            // 
            this.acCmdPlayOne.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdPlayOne, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // acCmdStop
            // 
            this.acCmdStop.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdStop, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // acFitScene
            // 
            this.acFitScene.CParent = this.components;
            this.langRes1.SetLRSable(this.acFitScene, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acFitScene.MappedAction = "ViewFit_Glob";
            this.acFitScene.Name = "acFitScene";
            this.acFitScene.Text = "Fit scene";
            this.acFitScene.ToolTipText = "Fit scene";
            this.acFitScene.Execute += new System.EventHandler(this.acFitScene_Execute);
            // 
            // acShowProperties
            // 
            this.acShowProperties.CParent = this.components;
            this.langRes1.SetLRSable(this.acShowProperties, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acShowProperties.Name = "acShowProperties";
            this.acShowProperties.Text = "Show Properties";
            this.acShowProperties.ToolTipText = "Show Properties";
            this.acShowProperties.Execute += new System.EventHandler(this.acShowProperties_Execute);
            // 
            // acReInvoke
            // 
            this.acReInvoke.CParent = this.components;
            this.langRes1.SetLRSable(this.acReInvoke, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acReInvoke.MappedAction = "ReinvokeLastCommand_Glob";
            this.acReInvoke.Name = "acReInvoke";
            this.acReInvoke.Execute += new System.EventHandler(this.acReInvoke_Execute);
            // 
            // acZoomEntity
            // 
            this.acZoomEntity.CParent = this.components;
            this.acZoomEntity.Enabled = false;
            this.langRes1.SetLRSable(this.acZoomEntity, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acZoomEntity.MappedAction = "ZoomTo_Glob";
            this.acZoomEntity.Name = "acZoomEntity";
            this.acZoomEntity.Text = "Zoom to";
            this.acZoomEntity.ToolTipText = "Zoom to";
            this.acZoomEntity.Execute += new System.EventHandler(this.acZoomEntity_Execute);
            // 
            // acSelectAll
            // 
            this.acSelectAll.CParent = this.components;
            this.langRes1.SetLRSable(this.acSelectAll, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acSelectAll.MappedAction = "SelectAll_Glob";
            this.acSelectAll.Name = "acSelectAll";
            this.acSelectAll.Text = "Select All";
            this.acSelectAll.ToolTipText = "Select All";
            this.acSelectAll.Execute += new System.EventHandler(this.acSelectAll_Execute);
            // 
            // acShowAllHidden
            // 
            this.acShowAllHidden.CParent = this.components;
            this.langRes1.SetLRSable(this.acShowAllHidden, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acShowAllHidden.MappedAction = "ShowAllHidden_Glob";
            this.acShowAllHidden.Name = "acShowAllHidden";
            this.acShowAllHidden.Text = "Show all";
            this.acShowAllHidden.ToolTipText = "Show all";
            this.acShowAllHidden.Execute += new System.EventHandler(this.acShowAllHidden_Execute);
            // 
            // acHideAllNotMe
            // 
            this.acHideAllNotMe.CParent = this.components;
            this.acHideAllNotMe.Enabled = false;
            this.langRes1.SetLRSable(this.acHideAllNotMe, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acHideAllNotMe.MappedAction = "HideAllNotMe_Glob";
            this.acHideAllNotMe.Name = "acHideAllNotMe";
            this.acHideAllNotMe.Text = "Hide all but not me";
            this.acHideAllNotMe.ToolTipText = "Hide all but not me";
            this.acHideAllNotMe.Execute += new System.EventHandler(this.acHideAllNotMe_Execute);
            // 
            // acHide
            // 
            this.acHide.CParent = this.components;
            this.acHide.Enabled = false;
            this.langRes1.SetLRSable(this.acHide, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acHide.MappedAction = "Hide_Glob";
            this.acHide.Name = "acHide";
            this.acHide.Text = "Hide";
            this.acHide.ToolTipText = "Hide";
            this.acHide.Execute += new System.EventHandler(this.acHide_Execute);
            // 
            // acShow
            // 
            this.acShow.CParent = this.components;
            this.acShow.Enabled = false;
            this.langRes1.SetLRSable(this.acShow, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acShow.MappedAction = "Show_Glob";
            this.acShow.Name = "acShow";
            this.acShow.Text = "Show";
            this.acShow.ToolTipText = "Show";
            this.acShow.Execute += new System.EventHandler(this.acShow_Execute);
            // 
            // acPrint
            // 
            this.acPrint.CParent = this.components;
            this.acPrint.HelpTopic = "common_commands.htm";
            this.langRes1.SetLRSable(this.acPrint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acPrint.MappedAction = "Print_Glob";
            this.acPrint.Name = "acPrint";
            this.acPrint.Text = "Print";
            this.acPrint.ToolTipText = "Print";
            this.acPrint.Execute += new System.EventHandler(this.acPrint_Execute);
            // 
            // acSearch
            // 
            this.acSearch.CParent = this.components;
            this.langRes1.SetLRSable(this.acSearch, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acSearch.Name = "acSearch";
            this.acSearch.Execute += new System.EventHandler(this.acSearch_Execute);
            // 
            // acViewcmb
            // 
            this.acViewcmb.CParent = this.components;
            this.langRes1.SetLRSable(this.acViewcmb, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.acViewcmb.Name = "acViewcmb";
            // 
            // acLblSearch
            // 
            this.acLblSearch.CParent = this.components;
            this.langRes1.SetLRSable(this.acLblSearch, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acLblSearch.Name = "acLblSearch";
            this.acLblSearch.Text = "Search";
            this.acLblSearch.ToolTipText = "Fulltext search";
            // 
            // acExpandTV
            // 
            this.acExpandTV.CParent = this.components;
            this.langRes1.SetLRSable(this.acExpandTV, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acExpandTV.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Expand.ToBitmap();
            this.acExpandTV.Name = "acExpandTV";
            this.acExpandTV.Text = "Expand all";
            this.acExpandTV.ToolTipText = "Expand all tree nodes";
            this.acExpandTV.Execute += new System.EventHandler(this.acExpandTV_Execute);
            // 
            // acCollapseTV
            // 
            this.acCollapseTV.CParent = this.components;
            this.langRes1.SetLRSable(this.acCollapseTV, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acCollapseTV.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Collapse.ToBitmap();
            this.acCollapseTV.Name = "acCollapseTV";
            this.acCollapseTV.Text = "Collapse all";
            this.acCollapseTV.ToolTipText = "Collapse all tree nodes";
            this.acCollapseTV.Execute += new System.EventHandler(this.acCollapseTV_Execute);
            // 
            // acShowCmd
            // 
            this.acShowCmd.CParent = this.components;
            this.langRes1.SetLRSable(this.acShowCmd, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acShowCmd.Name = "acShowCmd";
            this.acShowCmd.Text = "Show Commands";
            this.acShowCmd.ToolTipText = "Show a command window";
            this.acShowCmd.Execute += new System.EventHandler(this.acShowCmd_Execute);
            // 
            // acDeleteView
            // 
            this.acDeleteView.CParent = this.components;
            this.acDeleteView.HelpTopic = "wsp_scene_control_commands.htm";
            this.langRes1.SetLRSable(this.acDeleteView, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acDeleteView.Name = "acDeleteView";
            this.acDeleteView.Text = "Delete view";
            this.acDeleteView.ToolTipText = "Delete view";
            this.acDeleteView.Execute += new System.EventHandler(this.acDeleteView_Execute);
            // 
            // acSaveView
            // 
            this.acSaveView.CParent = this.components;
            this.acSaveView.HelpTopic = "wsp_scene_control_commands.htm";
            this.langRes1.SetLRSable(this.acSaveView, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acSaveView.Name = "acSaveView";
            this.acSaveView.Text = "Save view";
            this.acSaveView.ToolTipText = "Save view";
            this.acSaveView.Execute += new System.EventHandler(this.acSaveView_Execute);
            // 
            // acIsolationMode
            // 
            this.acIsolationMode.CParent = this.components;
            this.langRes1.SetLRSable(this.acIsolationMode, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acIsolationMode.MappedAction = "IsolationMode_Glob";
            this.acIsolationMode.Name = "acIsolationMode";
            this.acIsolationMode.Text = "IsolationMode";
            this.acIsolationMode.ToolTipText = "IsolationMode_tooltip";
            this.acIsolationMode.Execute += new System.EventHandler(this.acIsolationMode_Execute);
            // 
            // acHiddenSelectMode
            // 
            this.acHiddenSelectMode.CParent = this.components;
            this.langRes1.SetLRSable(this.acHiddenSelectMode, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acHiddenSelectMode.MappedAction = "HiddenSelectMode_Glob";
            this.acHiddenSelectMode.Name = "acHiddenSelectMode";
            this.acHiddenSelectMode.Text = "HiddenSelectMode";
            this.acHiddenSelectMode.ToolTipText = "HiddenSelectMode_tooltip";
            this.acHiddenSelectMode.Execute += new System.EventHandler(this.acHiddenSelectMode_Execute);
            // 
            // acShowView
            // 
            this.acShowView.CParent = this.components;
            this.langRes1.SetLRSable(this.acShowView, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acShowView.Name = "acShowView";
            this.acShowView.Text = "#Show Views";
            this.acShowView.ToolTipText = "#Show Views";
            this.acShowView.Execute += new System.EventHandler(this.acShowView_Execute);
            // 
            // dCIProps
            // 
            this.alpBaseLC.SetAction(this.dCIProps, null);
            this.dCIProps.Control = this.panelDockContainer1;
            this.langRes1.SetLRSable(this.dCIProps, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.dCIProps.Name = "dCIProps";
            this.dCIProps.Text = "Properties";
            this.dCIProps.VisibleChanged += new System.EventHandler(this.dCIProps_VisibleChanged);
            // 
            // panelDockContainer1
            // 
            this.panelDockContainer1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelDockContainer1.Controls.Add(this.pnlProps);
            this.panelDockContainer1.Location = new System.Drawing.Point(3, 23);
            this.langRes1.SetLRSable(this.panelDockContainer1, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.panelDockContainer1.Name = "panelDockContainer1";
            this.panelDockContainer1.Size = new System.Drawing.Size(184, 1508);
            this.panelDockContainer1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainer1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelDockContainer1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelDockContainer1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelDockContainer1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelDockContainer1.Style.GradientAngle = 90;
            this.panelDockContainer1.TabIndex = 0;
            // 
            // pnlProps
            // 
            this.pnlProps.AutoScroll = true;
            this.pnlProps.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pnlProps.Controls.Add(this.propEditGrp1);
            this.pnlProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProps.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.pnlProps, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.pnlProps.Name = "pnlProps";
            this.pnlProps.Size = new System.Drawing.Size(184, 1508);
            this.pnlProps.TabIndex = 1;
            // 
            // propEditGrp1
            // 
            this.propEditGrp1.BackColor = System.Drawing.SystemColors.Control;
            this.propEditGrp1.CommandType = null;
            this.propEditGrp1.Dock = System.Windows.Forms.DockStyle.Top;
            this.propEditGrp1.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.propEditGrp1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.propEditGrp1.Name = "propEditGrp1";
            this.propEditGrp1.Size = new System.Drawing.Size(184, 248);
            this.propEditGrp1.TabIndex = 0;
            this.propEditGrp1.VisibleChanged += new System.EventHandler(this.propEditGrp1_VisibleChanged);
            // 
            // dCICmd
            // 
            this.alpBaseLC.SetAction(this.dCICmd, null);
            this.dCICmd.Control = this.pDCCmd;
            this.langRes1.SetLRSable(this.dCICmd, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.dCICmd.Name = "dCICmd";
            this.dCICmd.Text = "Command";
            this.dCICmd.VisibleChanged += new System.EventHandler(this.dCICmd_VisibleChanged);
            // 
            // pDCCmd
            // 
            this.pDCCmd.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pDCCmd.Controls.Add(this.pnlCommand);
            this.pDCCmd.Controls.Add(this.pnlCmdHeader);
            this.pDCCmd.Controls.Add(this.lblCommandText);
            this.pDCCmd.Location = new System.Drawing.Point(3, 23);
            this.langRes1.SetLRSable(this.pDCCmd, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.pDCCmd.Name = "pDCCmd";
            this.pDCCmd.Size = new System.Drawing.Size(184, 1508);
            this.pDCCmd.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pDCCmd.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pDCCmd.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pDCCmd.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pDCCmd.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pDCCmd.Style.GradientAngle = 90;
            this.pDCCmd.TabIndex = 0;
            // 
            // pnlCommand
            // 
            this.pnlCommand.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCommand.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.pnlCommand, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.pnlCommand.Name = "pnlCommand";
            this.pnlCommand.Size = new System.Drawing.Size(184, 1398);
            this.pnlCommand.TabIndex = 3;
            // 
            // pnlCmdHeader
            // 
            this.pnlCmdHeader.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCmdHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlCmdHeader.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCmdHeader.Location = new System.Drawing.Point(0, 1398);
            this.langRes1.SetLRSable(this.pnlCmdHeader, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.pnlCmdHeader.Name = "pnlCmdHeader";
            this.pnlCmdHeader.Size = new System.Drawing.Size(184, 25);
            this.pnlCmdHeader.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCmdHeader.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlCmdHeader.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlCmdHeader.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCmdHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCmdHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlCmdHeader.Style.GradientAngle = 90;
            this.pnlCmdHeader.TabIndex = 2;
            this.pnlCmdHeader.Text = "Info";
            // 
            // lblCommandText
            // 
            this.alpBaseLC.SetAction(this.lblCommandText, null);
            this.lblCommandText.BackColor = System.Drawing.SystemColors.Info;
            this.lblCommandText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCommandText.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblCommandText.Location = new System.Drawing.Point(0, 1423);
            this.langRes1.SetLRSable(this.lblCommandText, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblCommandText.Name = "lblCommandText";
            this.lblCommandText.PaddingLeft = 5;
            this.lblCommandText.PaddingRight = 5;
            this.lblCommandText.PaddingTop = 5;
            this.lblCommandText.Size = new System.Drawing.Size(184, 85);
            this.lblCommandText.TabIndex = 1;
            this.lblCommandText.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblCommandText.WordWrap = true;
            // 
            // dciViews
            // 
            this.alpBaseLC.SetAction(this.dciViews, null);
            this.dciViews.Control = this.pdcViews;
            this.langRes1.SetLRSable(this.dciViews, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.dciViews.Name = "dciViews";
            this.dciViews.Text = "Views";
            this.dciViews.VisibleChanged += new System.EventHandler(this.dciViews_VisibleChanged);
            // 
            // pdcViews
            // 
            this.pdcViews.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.pdcViews.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pdcViews.Controls.Add(this.viewsControl);
            this.pdcViews.Location = new System.Drawing.Point(3, 23);
            this.langRes1.SetLRSable(this.pdcViews, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.pdcViews.Name = "pdcViews";
            this.pdcViews.Size = new System.Drawing.Size(184, 1508);
            this.pdcViews.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pdcViews.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pdcViews.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pdcViews.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pdcViews.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pdcViews.Style.GradientAngle = 90;
            this.pdcViews.TabIndex = 4;
            // 
            // viewsControl
            // 
            this.viewsControl.BackColor = System.Drawing.SystemColors.Control;
            this.viewsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewsControl.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.viewsControl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.viewsControl.Name = "viewsControl";
            this.viewsControl.PassiveMode = false;
            this.viewsControl.Size = new System.Drawing.Size(184, 1508);
            this.viewsControl.TabIndex = 0;
            // 
            // dotNetBarManager1
            // 
            this.dotNetBarManager1.AllowUserBarCustomize = false;
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.dotNetBarManager1.BottomDockSite = this.dockSite4;
            this.dotNetBarManager1.LeftDockSite = this.dockSite1;
            this.dotNetBarManager1.LicenseKey = "<DOTNETBAR_LICENSE_KEY>";
            this.langRes1.SetLRSable(this.dotNetBarManager1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.dotNetBarManager1.ParentForm = null;
            this.dotNetBarManager1.ParentUserControl = this;
            this.dotNetBarManager1.RightDockSite = this.dockSite2;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
            this.dotNetBarManager1.TopDockSite = this.dockSite3;
            this.dotNetBarManager1.UseGlobalColorScheme = true;
            this.dotNetBarManager1.AutoHideChanged += new System.EventHandler(this.dotNetBarManager1_AutoHideChanged);
            this.dotNetBarManager1.BarClosing += new DevComponents.DotNetBar.DotNetBarManager.BarClosingEventHandler(this.dotNetBarManager1_BarClosing);
            // 
            // dockSite4
            // 
            this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite4.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite4.Location = new System.Drawing.Point(0, 1559);
            this.langRes1.SetLRSable(this.dockSite4, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.dockSite4.Name = "dockSite4";
            this.dockSite4.Size = new System.Drawing.Size(1929, 0);
            this.dockSite4.TabIndex = 3;
            this.dockSite4.TabStop = false;
            // 
            // dockSite1
            // 
            this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite1.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.dockSite1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.dockSite1.Name = "dockSite1";
            this.dockSite1.Size = new System.Drawing.Size(0, 1559);
            this.dockSite1.TabIndex = 0;
            this.dockSite1.TabStop = false;
            // 
            // dockSite2
            // 
            this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite2.Controls.Add(this.barProperties);
            this.dockSite2.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite2.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(this.barProperties, 190, 1559)}, DevComponents.DotNetBar.eOrientation.Vertical);
            this.dockSite2.Location = new System.Drawing.Point(1736, 0);
            this.langRes1.SetLRSable(this.dockSite2, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.dockSite2.Name = "dockSite2";
            this.dockSite2.Size = new System.Drawing.Size(193, 1559);
            this.dockSite2.TabIndex = 1;
            this.dockSite2.TabStop = false;
            // 
            // barProperties
            // 
            this.barProperties.AccessibleDescription = "DotNetBar Bar (barProperties)";
            this.barProperties.AccessibleName = "DotNetBar Bar";
            this.barProperties.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.barProperties.AntiAlias = true;
            this.barProperties.AutoSyncBarCaption = true;
            this.barProperties.CanCustomize = false;
            this.barProperties.CanHide = true;
            this.barProperties.CanUndock = false;
            this.barProperties.Controls.Add(this.pDCCmd);
            this.barProperties.Controls.Add(this.panelDockContainer1);
            this.barProperties.Controls.Add(this.pdcViews);
            this.barProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.barProperties.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
            this.barProperties.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dCIProps,
            this.dCICmd,
            this.dciViews});
            this.barProperties.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.barProperties.Location = new System.Drawing.Point(3, 0);
            this.langRes1.SetLRSable(this.barProperties, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.barProperties.Name = "barProperties";
            this.barProperties.SelectedDockTab = 1;
            this.barProperties.Size = new System.Drawing.Size(190, 1559);
            this.barProperties.Stretch = true;
            this.barProperties.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barProperties.TabIndex = 0;
            this.barProperties.TabStop = false;
            this.barProperties.Text = "Command";
            this.barProperties.Click += new System.EventHandler(this.BarProperties_Click);
            this.barProperties.AlwaysDisplayDockTab = true;
            // 
            // dockSite8
            // 
            this.dockSite8.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite8.Location = new System.Drawing.Point(0, 1559);
            this.langRes1.SetLRSable(this.dockSite8, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.dockSite8.Name = "dockSite8";
            this.dockSite8.Size = new System.Drawing.Size(1929, 0);
            this.dockSite8.TabIndex = 7;
            this.dockSite8.TabStop = false;
            // 
            // dockSite5
            // 
            this.dockSite5.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite5.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite5.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.dockSite5, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.dockSite5.Name = "dockSite5";
            this.dockSite5.Size = new System.Drawing.Size(0, 1559);
            this.dockSite5.TabIndex = 4;
            this.dockSite5.TabStop = false;
            // 
            // dockSite6
            // 
            this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite6.Location = new System.Drawing.Point(1929, 0);
            this.langRes1.SetLRSable(this.dockSite6, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.dockSite6.Name = "dockSite6";
            this.dockSite6.Size = new System.Drawing.Size(0, 1559);
            this.dockSite6.TabIndex = 5;
            this.dockSite6.TabStop = false;
            // 
            // dockSite7
            // 
            this.dockSite7.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite7.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite7.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.dockSite7, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.dockSite7.Name = "dockSite7";
            this.dockSite7.Size = new System.Drawing.Size(1929, 0);
            this.dockSite7.TabIndex = 6;
            this.dockSite7.TabStop = false;
            // 
            // dockSite3
            // 
            this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite3.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite3.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.dockSite3, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.dockSite3.Name = "dockSite3";
            this.dockSite3.Size = new System.Drawing.Size(1929, 0);
            this.dockSite3.TabIndex = 2;
            this.dockSite3.TabStop = false;
            // 
            // pnlGrphControl
            // 
            this.pnlGrphControl.BackColor = System.Drawing.Color.White;
            this.pnlGrphControl.BackgroundImage = global::QUADATO.Harness.AppCore.Properties.Resources._03_welcome_logo;
            this.pnlGrphControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlGrphControl.Controls.Add(this.grphControl_x);
            this.pnlGrphControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrphControl.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.pnlGrphControl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.pnlGrphControl.Name = "pnlGrphControl";
            this.pnlGrphControl.Size = new System.Drawing.Size(1736, 1559);
            this.pnlGrphControl.TabIndex = 8;
            // 
            // grphControl_x
            // 
            this.grphControl_x.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.grphControl_x, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grphControl_x.Name = "grphControl_x";
            this.grphControl_x.Size = new System.Drawing.Size(1, 1);
            this.grphControl_x.TabIndex = 0;
            // 
            // icons
            // 
            this.icons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("icons.ImageStream")));
            this.icons.TransparentColor = System.Drawing.Color.Transparent;
            this.icons.Images.SetKeyName(0, "16_Pin.ico");
            this.icons.Images.SetKeyName(1, "16_SuperPin.ico");
            this.icons.Images.SetKeyName(2, "16_Terminator.ico");
            this.icons.Images.SetKeyName(3, "16_Tie.ico");
            this.icons.Images.SetKeyName(4, "16_Wire.ico");
            this.icons.Images.SetKeyName(5, "16_Wrap.ico");
            this.icons.Images.SetKeyName(6, "16_AttachedPart.ico");
            this.icons.Images.SetKeyName(7, "16_Cable.ico");
            this.icons.Images.SetKeyName(8, "16_Connector.ico");
            this.icons.Images.SetKeyName(9, "16_LabelLib.ico");
            this.icons.Images.SetKeyName(10, "16_LeadingPart.ico");
            this.icons.Images.SetKeyName(11, "16_Loom.ico");
            this.icons.Images.SetKeyName(12, "16_Part.ico");
            this.icons.Images.SetKeyName(13, "16_Plug.ico");
            this.icons.Images.SetKeyName(14, "16_Seal.ico");
            this.icons.Images.SetKeyName(15, "16_Splice.ico");
            this.icons.Images.SetKeyName(16, "16_SurfaceProtection.ico");
            this.icons.Images.SetKeyName(17, "16_ImportedPart.ico");
            this.icons.Images.SetKeyName(18, "16_ImportedAssembly.ico");
            this.icons.Images.SetKeyName(19, "16_RenderModeEdges.ico");
            this.icons.Images.SetKeyName(20, "16_WireBegin.ico");
            this.icons.Images.SetKeyName(21, "16_WireEnd.ico");
            this.icons.Images.SetKeyName(22, "16_Harness.ico");
            this.icons.Images.SetKeyName(23, "16_Bundle.ico");
            this.icons.Images.SetKeyName(24, "16_Bundles.ico");
            this.icons.Images.SetKeyName(25, "16_Cables.ico");
            this.icons.Images.SetKeyName(26, "16_Connectors.ico");
            this.icons.Images.SetKeyName(27, "16_Harnesses.ico");
            this.icons.Images.SetKeyName(28, "16_Others.ico");
            this.icons.Images.SetKeyName(29, "16_Parts.ico");
            this.icons.Images.SetKeyName(30, "16_Wires.ico");
            this.icons.Images.SetKeyName(31, "16_LeadingPath.ico");
            this.icons.Images.SetKeyName(32, "16_LeadingPathEndPoint.ico");
            this.icons.Images.SetKeyName(33, "16_Group.ico");
            this.icons.Images.SetKeyName(34, "16_Surfaces.ico");
            this.icons.Images.SetKeyName(35, "16_CableInsulation.ico");
            this.icons.Images.SetKeyName(36, "16_CableScreening.ico");
            this.icons.Images.SetKeyName(37, "16_CableTwistedPair.ico");
            this.icons.Images.SetKeyName(38, "16_InsulationEnd.ico");
            this.icons.Images.SetKeyName(39, "16_InsulationStart.ico");
            this.icons.Images.SetKeyName(40, "16_SurfaceProtectionBegin.ico");
            this.icons.Images.SetKeyName(41, "16_SurfaceProtectionEnd.ico");
            this.icons.Images.SetKeyName(42, "16_FlexTubing.ico");
            this.icons.Images.SetKeyName(43, "16_TwistedPairBegin.ico");
            this.icons.Images.SetKeyName(44, "16_TwistedPairEnd.ico");
            this.icons.Images.SetKeyName(45, "16_PlaceCableAdHoc.ico");
            this.icons.Images.SetKeyName(46, "16_Splices.ico");
            this.icons.Images.SetKeyName(47, "16_Splices.ico");
            this.icons.Images.SetKeyName(48, "16_LabelLib.ico");
            this.icons.Images.SetKeyName(49, "16_Tie.ico");
            this.icons.Images.SetKeyName(50, "16_Annotation.ico");
            this.icons.Images.SetKeyName(51, "16_LeadingParts.ico");
            this.icons.Images.SetKeyName(52, "16_CoordinateSystem.ico");
            this.icons.Images.SetKeyName(53, "16_DummyPin.ico");
            this.icons.Images.SetKeyName(54, "16_ShrinkTube.ico");
            this.icons.Images.SetKeyName(55, "16_BraidedSleeving.ico");
            this.icons.Images.SetKeyName(56, "16_Grommet.ico");
            this.icons.Images.SetKeyName(57, "16_Assembly.ico");
            this.icons.Images.SetKeyName(58, "16_Clip.ico");
            this.icons.Images.SetKeyName(59, "16_Assemblies.ico");
            this.icons.Images.SetKeyName(60, "16_3DConnectionPoint.ico");
            this.icons.Images.SetKeyName(61, "16_Device.ico");
            this.icons.Images.SetKeyName(62, "16_Applicator.ico");
            this.icons.Images.SetKeyName(63, "16_Backshell.ico");
            this.icons.Images.SetKeyName(64, "16_Housing.ico");
            this.icons.Images.SetKeyName(65, "16_FlatPin.ico");
            this.icons.Images.SetKeyName(66, "16_FlatCable.ico");
            this.icons.Images.SetKeyName(67, "16_ThroughFlatPin.ico");
            this.icons.Images.SetKeyName(68, "16_SideBarGrid.ico");
            this.icons.Images.SetKeyName(69, "16_ImagesGroup.ico");
            this.icons.Images.SetKeyName(70, "16_ImportImage.ico");
            this.icons.Images.SetKeyName(71, "16_RapidCable.ico");
            this.icons.Images.SetKeyName(72, "16_RapidConnector.ico");
            this.icons.Images.SetKeyName(73, "32_RapidFlatCable.ico");
            this.icons.Images.SetKeyName(74, "16_RapidSplice.ico");
            this.icons.Images.SetKeyName(75, "16_RapidWire.ico");
            this.icons.Images.SetKeyName(76, "16_Image.ico");
            this.icons.Images.SetKeyName(77, "16_ActiveDimensions.ico");
            this.icons.Images.SetKeyName(78, "16_RadialGrid.ico");
            this.icons.Images.SetKeyName(79, "16_ImportObject.ico");
            this.icons.Images.SetKeyName(80, "16_ConnectorSeal.ico");
            this.icons.Images.SetKeyName(81, "16_ComplexEntity.ico");
            this.icons.Images.SetKeyName(82, "pattern_tw.ico");
            this.icons.Images.SetKeyName(83, "16_Constrain_Point_on_Face_Master__alternative.ico");
            this.icons.Images.SetKeyName(84, "16_Constrain_Point_on_Face_Slave__alternative.ico");
            this.icons.Images.SetKeyName(85, "16_Constrain_Simple_Pos_Master__alternative.ico");
            this.icons.Images.SetKeyName(86, "16_Constrain_Simple_Pos_Slave__alternative.ico");
            this.icons.Images.SetKeyName(87, "16_Point.ico");
            this.icons.Images.SetKeyName(88, "16_Line.ico");
            this.icons.Images.SetKeyName(89, "16_Plane.ico");
            this.icons.Images.SetKeyName(90, "16_CoordinateSystem.ico");
            this.icons.Images.SetKeyName(91, "16_ConnectableObject_v2.ico");
            this.icons.Images.SetKeyName(92, "16_Terminal.ico");
            this.icons.Images.SetKeyName(93, "16_RapidConnectableObject_v2.ico");
            this.icons.Images.SetKeyName(94, "16_RapidTerminal.ico");
            this.icons.Images.SetKeyName(95, "16_InvalidIcon.ico");
            this.icons.Images.SetKeyName(96, "16_LeadingPoint.ico");
            this.icons.Images.SetKeyName(97, "16_CableUnit.ico");
            this.icons.Images.SetKeyName(98, "16_Loop.ico");
            this.icons.Images.SetKeyName(99, "16_Capacitor.ico");
            this.icons.Images.SetKeyName(100, "16_Fuse.ico");
            this.icons.Images.SetKeyName(101, "16_Light.ico");
            this.icons.Images.SetKeyName(102, "16_Resistor.ico");
            this.icons.Images.SetKeyName(103, "16_TerminalStrip.ico");
            this.icons.Images.SetKeyName(104, "16_RapidCapacitor.ico");
            this.icons.Images.SetKeyName(105, "16_RapidFuse.ico");
            this.icons.Images.SetKeyName(106, "16_RapidLight.ico");
            this.icons.Images.SetKeyName(107, "16_RapidRezistor.ico");
            this.icons.Images.SetKeyName(108, "16_MountingPanel.ico");
            this.icons.Images.SetKeyName(109, "16_MountingRail.ico");
            this.icons.Images.SetKeyName(110, "16_Wire.ico");
            this.icons.Images.SetKeyName(111, "16_WireDuct.ico");
            this.icons.Images.SetKeyName(112, "16_Body.ico");
            this.icons.Images.SetKeyName(113, "16_BusBar.ico");
            this.icons.Images.SetKeyName(114, "16_Enclosure.ico");
            this.icons.Images.SetKeyName(115, "16_LayoutSpace.ico");
            this.icons.Images.SetKeyName(116, "16_handle.ico");
            this.icons.Images.SetKeyName(117, "16_mainHandle.ico");
            this.icons.Images.SetKeyName(118, "16_mountingPoint.ico");
            this.icons.Images.SetKeyName(119, "16_Point.ico");
            this.icons.Images.SetKeyName(120, "16_Line.ico");
            this.icons.Images.SetKeyName(121, "16_Polyline.ico");
            this.icons.Images.SetKeyName(122, "16_NurbsCurve.ico");
            this.icons.Images.SetKeyName(123, "16_Rectangle.ico");
            this.icons.Images.SetKeyName(124, "16_Grid2D.ico");
            this.icons.Images.SetKeyName(125, "16_Polygon.ico");
            this.icons.Images.SetKeyName(126, "16_CircleBy3Points.ico");
            this.icons.Images.SetKeyName(127, "16_ElipseBy3Points.ico");
            this.icons.Images.SetKeyName(128, "16_CircArcBy3Points.ico");
            this.icons.Images.SetKeyName(129, "16_Table.ico");
            this.icons.Images.SetKeyName(130, "16_Text.ico");
            this.icons.Images.SetKeyName(131, "16_Annotation.ico");
            this.icons.Images.SetKeyName(132, "16_ImportObject.ico");
            this.icons.Images.SetKeyName(133, "16_SideBarGrid.ico");
            this.icons.Images.SetKeyName(134, "16_2DMoveHarness.ico");
            this.icons.Images.SetKeyName(135, "16_DrawingFrame.ico");
            this.icons.Images.SetKeyName(136, "16_Header.ico");
            this.icons.Images.SetKeyName(137, "16_Raster.ico");
            this.icons.Images.SetKeyName(138, "16_SideBarBackground.ico");
            this.icons.Images.SetKeyName(139, "16_Backgrounds.ico");
            this.icons.Images.SetKeyName(140, "16_Symbols.ico");
            this.icons.Images.SetKeyName(141, "16_2DEntities.ico");
            this.icons.Images.SetKeyName(142, "16_Harness.ico");
            this.icons.Images.SetKeyName(143, "16_Bundles.ico");
            this.icons.Images.SetKeyName(144, "16_Bundle.ico");
            this.icons.Images.SetKeyName(145, "16_Cables.ico");
            this.icons.Images.SetKeyName(146, "16_Cable.ico");
            this.icons.Images.SetKeyName(147, "16_Wires.ico");
            this.icons.Images.SetKeyName(148, "16_Wire.ico");
            this.icons.Images.SetKeyName(149, "16_Parts.ico");
            this.icons.Images.SetKeyName(150, "16_Part.ico");
            this.icons.Images.SetKeyName(151, "16_LeadingPart.ico");
            this.icons.Images.SetKeyName(152, "16_Symbol.ico");
            this.icons.Images.SetKeyName(153, "16_Connector.ico");
            this.icons.Images.SetKeyName(154, "16_Splice.ico");
            this.icons.Images.SetKeyName(155, "16_Tie.ico");
            this.icons.Images.SetKeyName(156, "16_LabelLib.ico");
            this.icons.Images.SetKeyName(157, "16_ConnectorSymbol.ico");
            this.icons.Images.SetKeyName(158, "16_PlaceConnectorTable.ico");
            this.icons.Images.SetKeyName(159, "16_PlaceSpiderDiagram.ico");
            this.icons.Images.SetKeyName(160, "16_PlaceSpliceTable.ico");
            this.icons.Images.SetKeyName(161, "16_PlaceWireRunList.ico");
            this.icons.Images.SetKeyName(162, "16_PlaceBOMTable.ico");
            this.icons.Images.SetKeyName(163, "16_InsertOuterDimensions.ico");
            this.icons.Images.SetKeyName(164, "16_InsertInnerDimensions.ico");
            this.icons.Images.SetKeyName(165, "16_2DDimension.ico");
            this.icons.Images.SetKeyName(166, "16_Part.ico");
            this.icons.Images.SetKeyName(167, "16_SpliceSymbol.ico");
            this.icons.Images.SetKeyName(168, "16_TieSymbol.ico");
            this.icons.Images.SetKeyName(169, "16_LabelSymbol.ico");
            this.icons.Images.SetKeyName(170, "16_CableInsulation.ico");
            this.icons.Images.SetKeyName(171, "16_CableScreening.ico");
            this.icons.Images.SetKeyName(172, "16_CableTwistedPair.ico");
            this.icons.Images.SetKeyName(173, "16_Shrink.ico");
            this.icons.Images.SetKeyName(174, "16_Grommet.ico");
            this.icons.Images.SetKeyName(175, "16_Clip.ico");
            this.icons.Images.SetKeyName(176, "16_Backshell.ico");
            this.icons.Images.SetKeyName(177, "16_Housing.ico");
            this.icons.Images.SetKeyName(178, "16_Loom.ico");
            this.icons.Images.SetKeyName(179, "16_Wrap.ico");
            this.icons.Images.SetKeyName(180, "16_FlexTubing.ico");
            this.icons.Images.SetKeyName(181, "16_SurfaceProtection.ico");
            this.icons.Images.SetKeyName(182, "16_BraidedSleeving.ico");
            this.icons.Images.SetKeyName(183, "16_ShrinkTube.ico");
            this.icons.Images.SetKeyName(184, "16_PlaceBundleContentList.ico");
            this.icons.Images.SetKeyName(185, "16_FlatCable.ico");
            this.icons.Images.SetKeyName(186, "16_PlaceBOMAnnotation.ico");
            this.icons.Images.SetKeyName(187, "16_ImagesGroup.ico");
            this.icons.Images.SetKeyName(188, "16_ImportImage.ico");
            this.icons.Images.SetKeyName(189, "16_RapidPlaceConnector.ico");
            this.icons.Images.SetKeyName(190, "16_RapidPlaceCable.ico");
            this.icons.Images.SetKeyName(191, "16_RapidPlaceFlatCable.ico");
            this.icons.Images.SetKeyName(192, "16_RapidPlaceWire.ico");
            this.icons.Images.SetKeyName(193, "16_RapidPlaceSplice.ico");
            this.icons.Images.SetKeyName(194, "16_PrintFrame.ico");
            this.icons.Images.SetKeyName(195, "16_pattern_table.ico");
            this.icons.Images.SetKeyName(196, "16_surface_protec_table.ico");
            this.icons.Images.SetKeyName(197, "16_InsertControlPoint.ico");
            this.icons.Images.SetKeyName(198, "16_Pin.ico");
            this.icons.Images.SetKeyName(199, "16_WireSymbol.ico");
            this.icons.Images.SetKeyName(200, "16_ConnectableObject_v2.ico");
            this.icons.Images.SetKeyName(201, "16_RapidConnectableObject_v2.ico");
            this.icons.Images.SetKeyName(202, "16_Terminals.ico");
            this.icons.Images.SetKeyName(203, "16_RapidTerminal.ico");
            this.icons.Images.SetKeyName(204, "16_InvalidIcon.ico");
            this.icons.Images.SetKeyName(205, "16_CableUnit.ico");
            this.icons.Images.SetKeyName(206, "16_CableUnits.ico");
            this.icons.Images.SetKeyName(207, "16_InsulationStart.ico");
            this.icons.Images.SetKeyName(208, "16_InsulationEnd.ico");
            this.icons.Images.SetKeyName(209, "16_SurfaceProtectionBegin.ico");
            this.icons.Images.SetKeyName(210, "16_SurfaceProtectionEnd.ico");
            this.icons.Images.SetKeyName(211, "16_TwistedPairBegin.ico");
            this.icons.Images.SetKeyName(212, "16_TwistedPairEnd.ico");
            this.icons.Images.SetKeyName(213, "16_WireBegin.ico");
            this.icons.Images.SetKeyName(214, "16_WireEnd.ico");
            this.icons.Images.SetKeyName(215, "16_ConnectableObjects_v2.ico");
            this.icons.Images.SetKeyName(216, "16_Splices.ico");
            this.icons.Images.SetKeyName(217, "16_CableUnitsTable.ico");
            this.icons.Images.SetKeyName(218, "16_DrawingNotesTable.ico");
            this.icons.Images.SetKeyName(219, "16_HarnessesTable.ico");
            this.icons.Images.SetKeyName(220, "16_Terminal.ico");
            this.icons.Images.SetKeyName(221, "16_Connector.ico");
            this.icons.Images.SetKeyName(222, "16_LeadingParts.ico");
            this.icons.Images.SetKeyName(223, "16_SuperPin.ico");
            this.icons.Images.SetKeyName(224, "16_Loop.ico");
            this.icons.Images.SetKeyName(225, "16_Terminator.ico");
            this.icons.Images.SetKeyName(226, "16_Fuse.ico");
            this.icons.Images.SetKeyName(227, "16_Light.ico");
            this.icons.Images.SetKeyName(228, "16_Resistor.ico");
            this.icons.Images.SetKeyName(229, "16_Capacitor.ico");
            this.icons.Images.SetKeyName(230, "16_FuseSymbol.ico");
            this.icons.Images.SetKeyName(231, "16_FuseTable.ico");
            this.icons.Images.SetKeyName(232, "16_LightSymbol.ico");
            this.icons.Images.SetKeyName(233, "16_LightTable.ico");
            this.icons.Images.SetKeyName(234, "16_ResistorSymbol.ico");
            this.icons.Images.SetKeyName(235, "16_ResistorTable.ico");
            this.icons.Images.SetKeyName(236, "16_CapacitorSymbol.ico");
            this.icons.Images.SetKeyName(237, "16_CapacitorTable.ico");
            this.icons.Images.SetKeyName(238, "16_Assembly.ico");
            this.icons.Images.SetKeyName(239, "16_Device.ico");
            this.icons.Images.SetKeyName(240, "16_RapidCapacitor.ico");
            this.icons.Images.SetKeyName(241, "16_RapidFuse.ico");
            this.icons.Images.SetKeyName(242, "16_RapidLight.ico");
            this.icons.Images.SetKeyName(243, "16_RapidResistor.ico");
            this.icons.Images.SetKeyName(244, "16_AttachedPart.ico");
            this.icons.Images.SetKeyName(245, "16_FlatPin.ico");
            this.icons.Images.SetKeyName(246, "16_SuperPin.ico");
            this.icons.Images.SetKeyName(247, "16_SurfaceProtectionBegin.ico");
            this.icons.Images.SetKeyName(248, "16_SurfaceProtectionEnd.ico");
            this.icons.Images.SetKeyName(249, "16_ListOfAccessories.ico");
            this.icons.Images.SetKeyName(250, "16_PartAccessoryTable.ico");
            this.icons.Images.SetKeyName(251, "16_TwistedPair.ico");
            this.icons.Images.SetKeyName(252, "16_SwitchSingle.ico");
            this.icons.Images.SetKeyName(253, "16_RapidSwitchSingle.ico");
            this.icons.Images.SetKeyName(254, "16_RelaySingle.ico");
            this.icons.Images.SetKeyName(255, "16_RapidRelaySingle.ico");
            this.icons.Images.SetKeyName(256, "16_SignalingDeviceSingle.ico");
            this.icons.Images.SetKeyName(257, "16_RapidSignalingDeviceSingle.ico");
            this.icons.Images.SetKeyName(258, "_16_nail.ico");
            // 
            // BaseStudioControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrphControl);
            this.Controls.Add(this.dockSite1);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite4);
            this.Controls.Add(this.dockSite5);
            this.Controls.Add(this.dockSite6);
            this.Controls.Add(this.dockSite7);
            this.Controls.Add(this.dockSite8);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "BaseStudioControl";
            this.Size = new System.Drawing.Size(1929, 1559);
            ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.panelDockContainer1.ResumeLayout(false);
            this.pnlProps.ResumeLayout(false);
            this.pDCCmd.ResumeLayout(false);
            this.pdcViews.ResumeLayout(false);
            this.dockSite2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barProperties)).EndInit();
            this.barProperties.ResumeLayout(false);
            this.pnlGrphControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion InitializeComponent
    }
}
