/*
 * Shows platform project data in two tree grids, one for connectable parts and one for
 * connections, and lets the user place, delete, replace, reconnect or select the matching
 * occurrences in a FlexDesigner organizer. Loading runs from PlatformProjectLoader through
 * ReloadViewModels and SortViewModelsToGrids into the collections of an ImportPanelViewModel, and
 * FlexGridBindingTreeSupport objects bind those collections to the grids. Grid clicks, context
 * menu entries and the import wizard all end in ExecuteDataModels, which hands prepared action
 * data to an ActionProcessor through a ProcessingStateObserver. A wizard import runs three phases
 * in order: reading the project, importing layout spaces as STEP geometry, and optionally
 * auto-placing connectable parts, all reported to one multi-step QuadatoImportProgress. These
 * paths share the PlatformDataSearcher, the dirty-document block flag and the import settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.AppCore.Bindings;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library.Exceptions;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Commands;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.ContextMenu;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.Enums;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.Designer.Forms;
using QUADATO.Harness.ProjectCore.Tools.Designer;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binding;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.PlatformCore.Extensions;
using Action = System.Action;
using EventHandler = System.EventHandler;
using ContextMenu = QUADATO.Harness.Designer.Controls.PlatformImportPanel.ContextMenu.ContextMenu;

using ProgressInfo = QUADATO.Harness.ProjectCore.FlexProject.ProgressInfo;
namespace QUADATO.Harness.Designer.Controls
{
    public class P8ImportPanel : UserControl
    {
        #region Managers
        /// <summary>
        /// Holds the search-box binding made in the constructor and is disposed with the panel.
        /// </summary>
        private readonly BindingManager _bindingManager;
        #endregion Managers

        #region Fields
        /// <summary>
        /// Index into the step list built by InitializeQuadatoImportProgressBar. Step 2 exists only
        /// when AutoPlaceTerminals is set, because only then are steps 2 and 3 added.
        /// </summary>
        private const int AutoplaceConnectablePartsStepIndex = 2;
        /// <summary>
        /// Index of the layout-space import step, which is always the second entry after the
        /// marquee "reading project" step at index 0.
        /// </summary>
        private const int ImportEnclosuresStepIndex = 1;
        /// <summary>
        /// Property name raised on a parent view model after its AllChildrenPlaced flag changes, so
        /// that its row style is refreshed.
        /// </summary>
        private const string StylePropertyName = "Style";
        private readonly ImportPanelViewModel _panelViewModel;
        /// <summary>
        /// Cell style names registered on both grids in the constructor. Each one also has an
        /// "_Alt" twin that uses the alternate row back color.
        /// </summary>
        internal const string ResolvedstyleId = "x_resolved";
        internal const string DisabledstyleId = "x_disabled";
        internal const string MarkedForDeletionId = "x_markedForDeletion";
        private readonly ContextMenu _contextMenu;
        /// <summary>
        /// Stays null until the first ReloadViewModels call creates it and hands it to the panel
        /// view model; later reloads reset and reuse the same instance.
        /// </summary>
        private PlatformDataSearcher _platformDataSearcher;
        /// <summary>
        /// While true, the "DirtyDoc" notifications and checkbox changes caused by a reload do not
        /// mark the document modified; the private ReloadProject sets it around loading.
        /// </summary>
        private bool _blockDirtyDocument;
        /// <summary>
        /// Created only by the organizer constructor. With the parameterless constructor it stays
        /// null, and ExecuteLine then does nothing.
        /// </summary>
        private readonly ProcessingStateObserver _processingStateObserver;

        private readonly FlexDesigner _organizer;
        /// <summary>
        /// Created lazily and only once by the Ensure...BindingExists methods, so null checks are
        /// needed until OnCreateControl or ReloadProject has run.
        /// </summary>
        private FlexGridBindingTreeSupport<DeviceGridViewModelBase> _bindingConnectableObjects;
        private FlexGridBindingTreeSupport<ConnectionGridViewModelBase> _bindingConnections;
        /// <summary>
        /// When set, SortViewModelsToGrids advances it by one per visited view model and publishes
        /// the ratio as a progress event.
        /// </summary>
        private ProgressInfo _progressInfo;
        /// <summary>
        /// Built by InitializeQuadatoImportProgressBar. CurrentQuadatoImportProgress returns it, so
        /// any auto-place or layout-space import needs that method to have run first.
        /// </summary>
        private QuadatoImportProgress _quadatoImportProgressHandler;
        #endregion Fields

        #region Fields_for_Delegates
        private Action _activateP8Panel;
        private Action _activateCommandPanel;
        /// <summary>
        /// Called before a wizard import starts. ShowProjectImportWizard invokes it without a null
        /// check, so it has to be set first.
        /// </summary>
        private Action _beforeQUADATOProjectImportStarted;
        private Action _afterQUADATOProjectImportFinished;
        /// <summary>
        /// Passed to each ActionProcessor so callers learn which categories a started command
        /// touches.
        /// </summary>
        private Action<CategoryType[]> _onCommandStarted;
        #endregion Fields_for_Delegates

        #region Constructor
        public P8ImportPanel()
        {
            // Designer controls must exist before anything below reads the grids, buttons or help
            // provider.
            InitializeComponent();

            var helpKeyword = "WSP_QuadatoElectric_Overview.htm";
            helpProvider1.SetHelpKeyword(this, helpKeyword);
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            helpProvider1.SetHelpString(this, helpKeyword);
            helpProvider1.SetShowHelp(this, true);
            // Tooltips come from the LRS resource lookup with a fallback default text as the last
            // argument.
            btnCollapse.Tooltip = Singleton<LRS>.Instance["Designer", "P8ImportPanel.CollapseAll", "CollapseAll"];
            btnExpand.Tooltip = Singleton<LRS>.Instance["Designer", "P8ImportPanel.ExpandAll", "ExpandAll"];
            btnSynchronizeSelection.Tooltip = Singleton<LRS>.Instance["Designer", "P8ImportPanel.SynchronizeSelection", "SynchronizeSelection"];

            // This menu is built before any searcher exists; the organizer constructor replaces it
            // with one that has a searcher and the organizer.
            _contextMenu = new ContextMenu(ExecuteViewModels, _platformDataSearcher, null);
            BackColor = ControlUtils.GetFormBGColor();

            _bindingManager = new BindingManager();
            _panelViewModel = new ImportPanelViewModel();

            // Derived styles copy the normal style, so fonts are built from its font to keep the
            // size and family and add only the strikeout or italic flags.
            var normalStyle = fgConnectableObjects.Styles.Normal;
            var strikeoutFont = new Font(normalStyle.Font, FontStyle.Strikeout);
            var italicStrikeoutFont = new Font(normalStyle.Font, FontStyle.Italic | FontStyle.Strikeout);

            // Each style is created on the connectable-objects grid and then added under the same
            // name to the connections grid, so cell code can use one name for both grids.
            var disabledStyle = fgConnectableObjects.Styles.Add(DisabledstyleId, normalStyle);
            disabledStyle.ForeColor = SystemColors.GrayText;
            fgConnections.Styles.Add(DisabledstyleId, disabledStyle);

            // Resolved is derived from disabled, so it keeps the gray text and adds strikeout.
            var resolvedStyle = fgConnectableObjects.Styles.Add(ResolvedstyleId, disabledStyle);
            resolvedStyle.Font = strikeoutFont;
            fgConnections.Styles.Add(ResolvedstyleId, resolvedStyle);

            // Marked-for-deletion derives from the normal style, not from disabled, so it gets its
            // own dark red italic strikeout look.
            var markedForDeletionStyle = fgConnectableObjects.Styles.Add(MarkedForDeletionId, normalStyle);
            markedForDeletionStyle.Font = italicStrikeoutFont;
            markedForDeletionStyle.ForeColor = Color.DarkRed;
            fgConnections.Styles.Add(MarkedForDeletionId, markedForDeletionStyle);

            // The "_Alt" variants copy their base style but take the grid's alternate back color,
            // so alternating row stripes stay visible under the custom styles.
            var disabledAltStyle = fgConnectableObjects.Styles.Add(DisabledstyleId + "_Alt", disabledStyle);
            disabledAltStyle.BackColor = fgConnectableObjects.Styles.Alternate.BackColor;
            fgConnections.Styles.Add(DisabledstyleId + "_Alt", disabledAltStyle);

            var resolvedAltStyle = fgConnectableObjects.Styles.Add(ResolvedstyleId + "_Alt", resolvedStyle);
            resolvedAltStyle.BackColor = fgConnectableObjects.Styles.Alternate.BackColor;
            fgConnections.Styles.Add(ResolvedstyleId + "_Alt", resolvedAltStyle);

            var markedForDeletionAltStyle = fgConnectableObjects.Styles.Add(MarkedForDeletionId + "_Alt", markedForDeletionStyle);
            markedForDeletionAltStyle.BackColor = fgConnectableObjects.Styles.Alternate.BackColor;
            fgConnections.Styles.Add(MarkedForDeletionId + "_Alt", markedForDeletionAltStyle);

            // Forwards the panel view model's "DirtyDoc" notification to the organizer unless a
            // reload is in progress.
            _panelViewModel.PropertyChanged += ViewModel_PropertyChanged;

            // Binds the search box text to the Filter property. The setter hides the find button
            // or the cancel button, expands every row so the filter sees nested items, applies the
            // filter, and then collapses both grids again.
            _bindingManager.Add(txtSearchC,
                () => _panelViewModel.Filter,
                (filter) =>
                {
                    // BeginUpdate on both grids keeps the expand, filter and collapse steps from
                    // repainting row by row; each BeginUpdate is paired with the EndUpdate below.
                    fgConnections.BeginUpdate();
                    fgConnectableObjects.BeginUpdate();

                    if (txtSearchC.Text.Equals(string.Empty))
                        ShowSearchFindButton(txtSearchC);
                    else
                        ShowSearchCancelButton(txtSearchC);

                    _bindingConnectableObjects?.GridWithTreeview.ExpandAllRows();
                    _bindingConnections?.GridWithTreeview.ExpandAllRows();
                    _panelViewModel.Filter = filter;

                    fgConnections.EndUpdate();
                    fgConnectableObjects.EndUpdate();

                    fgConnectableObjects.CollapseAllRows();
                    fgConnections.CollapseAllRows();
                });

            // Reload starts enabled only under a commercial license;
            // ReloadPanelControlsFromSettings and SetContolsEnabled apply the same check again
            // later.
            btnReload.Enabled = Lamparna.Instance.IsCommercial();

            // Reading the singleton and throwing the value away forces the mapping list to be
            // created during construction.
            _ = StdProviders.MasterData.MasterDataMappingList.Instance;
        }

        /// <summary>
        /// Used when the panel is attached to a designer: it sets the organizer and replaces the
        /// context menu with one that can search that organizer's data.
        /// </summary>
        public P8ImportPanel(FlexDesigner org) : this()
        {
            _organizer = org;
            _contextMenu = new ContextMenu(ExecuteViewModels, new PlatformDataSearcher(_organizer), org);
            _processingStateObserver = new ProcessingStateObserver();
        }
        #endregion Constructor

        #region Public_Members
        /// <summary>
        /// Returns nothing until both grid bindings exist; after that it yields the data models of
        /// all connectable-object rows first and then those of all connection rows.
        /// </summary>
        public IEnumerable<PlatformCore.DataModels.BaseLine> GetAllBaseLines()
        {
            if (_bindingConnectableObjects == null || _bindingConnections == null)
                return Enumerable.Empty<PlatformCore.DataModels.BaseLine>();

            return _bindingConnectableObjects.Data.Select(vm => vm.DataModel)
                .Concat(_bindingConnections.Data.Select(vm => vm.DataModel));
        }

        public void SetP8PanelActivateAction(Action activateP8Panel)
        {
            _activateP8Panel = activateP8Panel;
        }

        public void SetCommandBarActivateAction(Action activateCommandPanel)
        {
            _activateCommandPanel = activateCommandPanel;
        }

        public void SetOnCommandStartedAction(Action<CategoryType[]> cmdAction)
        {
            _onCommandStarted = cmdAction;
        }

        public void SetBeforeQUADATOProjectImportStarted(Action beforeQUADATOProjectImportStarted)
        {
            _beforeQUADATOProjectImportStarted = beforeQUADATOProjectImportStarted;
        }

        /// <summary>
        /// Uses += so each call adds another handler to the ones already set, and
        /// ShowProjectImportWizard runs them all when an import finishes.
        /// </summary>
        public void SetAfterQUADATOProjectImportFinished(Action afterQUADATOProjectImportFinished)
        {
            _afterQUADATOProjectImportFinished += afterQUADATOProjectImportFinished;
        }

        /// <summary>
        /// When true, OnCreateControl reloads the project if the organizer's import settings are
        /// bound to a platform project.
        /// </summary>
        private bool _loadProjectOnControlCreate = true;
        public void SetLoadProjectOnCreate(bool loadProjectOnCreate)
        {
            _loadProjectOnControlCreate = loadProjectOnCreate;
        }

        /// <summary>
        /// Rebuilds only the connections grid from the given models, for example after a sort,
        /// leaving the connectable-object collection as it is.
        /// </summary>
        public void UpdateViewModelsOfConnections(List<DeviceGridViewModelBase> viewModels, bool lightUpdate)
        {
            _panelViewModel.Connections.Clear();

            // The flags make SortViewModelsToGrids fill only the connections collection, while
            // still walking the full hierarchy to work out grid membership.
            SortViewModelsToGrids(viewModels, false, true);
            _panelViewModel.Update(_organizer, lightUpdate);
            fgConnections.AutoSizeCols();
            _bindingConnections?.GridWithTreeview.CollapseAllRows(1, typeof(HarnessViewModel));
        }

        /// <summary>
        /// Counterpart of UpdateViewModelsOfConnections that refills only the connectable-objects
        /// collection.
        /// </summary>
        public void UpdateViewModelsOfConnectableParts(List<DeviceGridViewModelBase> viewModels, bool lightUpdate)
        {
            _panelViewModel.ConnectableObjects.Clear();

            SortViewModelsToGrids(viewModels, true, false);
            _panelViewModel.Update(_organizer, lightUpdate);
            fgConnectableObjects.AutoSizeCols();
            _bindingConnectableObjects?.GridWithTreeview.CollapseAllRows(1, typeof(HarnessViewModel));
        }

        /// <summary>
        /// Full rebuild of both collections. It resets progress so that ProgressMax equals the
        /// number of models, which makes each visited model one step.
        /// </summary>
        public void ReloadViewModels(List<DeviceGridViewModelBase> viewModels, bool lightUpdate)
        {
            if (_progressInfo != null)
            {
                _progressInfo.ProgressVal = 0.0;
                _progressInfo.ProgressMax = viewModels.Count;
            }

            _panelViewModel.ConnectableObjects.Clear();
            _panelViewModel.Connections.Clear();
            // The occurrence cache is on only while the models are sorted and updated, and it is
            // turned off and emptied at the end, so later lookups do not see stale occurrences.
            if (_platformDataSearcher != null)
            {
                _platformDataSearcher.Reset();
                _platformDataSearcher.UseOccurrenceCache = true;
            }
            else
            {
                _platformDataSearcher = new PlatformDataSearcher(_organizer);
                _panelViewModel.PlatformDataSearcher = _platformDataSearcher;
            }

            // Must run before sorting and updating so that ribbon cables already carry the flat
            // subgroup when their rows are evaluated.
            AssignProductGrupToRibbonCablesDynamically(viewModels);

            SortViewModelsToGrids(viewModels);
            _panelViewModel.Update(_organizer, lightUpdate);

            fgConnectableObjects.AutoSizeCols();
            fgConnections.AutoSizeCols();

            _platformDataSearcher.UseOccurrenceCache = false;
            _platformDataSearcher.EmptyOccurrenceCache();
        }

        /// <summary>
        /// Re-evaluates the existing view models against the organizer without reloading platform
        /// data; it uses the same cache bracket as ReloadViewModels.
        /// </summary>
        public void UpdatePanel(bool lightUpdate)
        {
            using (WaitCursor.Using)
            {
                if (_platformDataSearcher != null)
                {
                    _platformDataSearcher.Reset();
                    _platformDataSearcher.UseOccurrenceCache = true;
                }
                _panelViewModel?.Update(_organizer, lightUpdate);
                if (_platformDataSearcher != null)
                {
                    _platformDataSearcher.UseOccurrenceCache = false;
                    _platformDataSearcher.EmptyOccurrenceCache();
                }
            }
        }

        /// <summary>
        /// Setting the checkbox raises CheckedChanged, which writes AutoResolveWires back and may
        /// mark the document dirty; the reload path keeps _blockDirtyDocument set around this call
        /// to stop the dirty mark.
        /// </summary>
        public void ReloadPanelControlsFromSettings()
        {
            var settings = ProjectImportSettings;
            if (settings != null)
            {
                chbAutoPlaceWires.Checked = settings.AutoResolveWires;
                txtFileName.Text = settings.ImportPath;
                // Reload needs a valid import path as well as a commercial license; detach is
                // offered only while bound to a platform project.
                btnReload.Enabled = settings.IsImportPathValid() && Lamparna.Instance.IsCommercial();
                btnDetachProject.Enabled = settings.AreBoundToPlatform;
            }
            // The file name box shortens its text with a path ellipsis, so the tooltip shows the
            // full text.
            toolTip.SetToolTip(txtFileName, txtFileName.TextWithoutEllipsisApplied);
        }

        /// <summary>
        /// Public reload. It brackets the work in BeginUpdate/EndUpdate on both grids with
        /// try/finally, so an exception cannot leave the grids frozen.
        /// </summary>
        public void ReloadProject(bool reloadPlatformData, bool lightUpdate,
            bool showProgressBar = true, bool showWaitCursor = true)
        {
            fgConnections.BeginUpdate();
            fgConnectableObjects.BeginUpdate();
            try
            {

            // A using statement accepts null, so passing showWaitCursor=false simply skips the
            // cursor scope.
            using (showWaitCursor ? WaitCursor.Using : null)
            {
                // With showProgressBar false, the last _progressInfo is kept, so an earlier
                // progress object may still be advanced by the sort.
                if (showProgressBar)
                {
                    _progressInfo = new ProgressInfo(0, 0);
                }

                // The bools are boxed into an array for the private overload, which unpacks them
                // by comparing each element with true.
                ReloadProject(new object[] { reloadPlatformData, lightUpdate });
            }

            // Bindings are created here as well as in OnCreateControl, because a reload can run
            // before the control is created; both methods return early once a binding exists.
            EnsureConnectableObjectsBindingExists();
            EnsureConnectionsBindingExits();

            _bindingConnectableObjects?.GridWithTreeview.CollapseAllRows(1, typeof(HarnessViewModel));
            _bindingConnections?.GridWithTreeview.CollapseAllRows(1, typeof(HarnessViewModel));

            // Called directly with null arguments to update the expand and collapse buttons after
            // the programmatic collapse, since the handler does not read its arguments.
            Grid_AfterCollapseExpandChanged(null, null);

            fgConnections.RedrawAllRowsAlternationStyle();
            fgConnectableObjects.RedrawAllRowsAlternationStyle();
            }
            finally
            {
            fgConnections.EndUpdate();
            fgConnectableObjects.EndUpdate();
            }
        }
        #endregion Public_Members

        #region Project_Import_Methods
        /// <summary>
        /// Never returns null: when the loader has no settings for the organizer, a new default
        /// settings object is returned, and writes to it are not kept anywhere.
        /// </summary>
        public PlatformCore.ProjectImport.ProjectImportSettings ProjectImportSettings
        {
            get
            {
                return
                    PlatformProjectLoader.GetProjectImportSettings(_organizer)
                    ?? new PlatformCore.ProjectImport.ProjectImportSettings();
            }
        }

        /// <summary>
        /// Places the given parts as one batch of the auto-place progress step. AutoResolveWires is
        /// forced to true only for this run and restored in finally, even if placing throws.
        /// </summary>
        public void AutoPlaceConnectableParts(HashSet<DeviceGridViewModelBase> connectablePartsToPlace)
        {
            var autoResolveSetting = false;
            try
            {
                // The old value is read before it is overwritten, so the finally block can put it
                // back.
                autoResolveSetting = ProjectImportSettings.AutoResolveWires;
                // The project setting is used in actual implementations. Hence it's set here, but not
                // persisted.
                ProjectImportSettings.AutoResolveWires = true;

                var actionData = new List<ActionProcessorData>();
                // Each model may return several actions, and models that share children can return
                // the same action more than once.
                foreach (var viewModel in connectablePartsToPlace)
                {
                    actionData.AddRange(viewModel.PrepareAction(DataModelActionType.Place,
                        _platformDataSearcher, ProjectImportSettings));
                }

                // Removes duplicates and keeps the last occurrence of each. Example: [A,B,A,C]
                // reversed is [C,A,B,A], distinct gives [C,A,B], and reversing again gives
                // [B,A,C], so A stays in its later position. Equality is that of
                // ActionProcessorData.
                var distinctActionData = actionData.AsEnumerable().Reverse().Distinct().Reverse().ToList();

                ((MultiStepProgress)CurrentQuadatoImportProgress)[AutoplaceConnectablePartsStepIndex].Steps = distinctActionData.Count();

                // Controls are disabled once for the whole run instead of per batch, because
                // ExecuteDataModels with autoPlace true skips OnExecutionBegin and OnExecutionEnd.
                CurrentQuadatoImportProgress.StartAutoplaceConnectableParts();
                OnExecutionBegin();
                // Actions run in strides of 100, passing a start index and i+99 to the Take
                // extension, and cancellation is checked between strides. Example: 250 actions
                // give strides starting at 0, 100 and 200.
                for (int i = 0; i < distinctActionData.Count; i += 100)
                {
                    if (CurrentQuadatoImportProgress.IsCanceled)
                    {
                        Log.Write("Auto place of connectable parts canceled.");
                        break;
                    }
                    // Each stride must not kill running commands, or it would end the stride
                    // started before it.
                    ExecuteDataModels(distinctActionData.Take(i, i+100-1).ToList(), true, shouldKillAllRunningAndSuspendedCommands: false);
                }
                // Stops the observer's command after the last stride, because autoPlace callbacks
                // do not run the normal completion path.
                _processingStateObserver.StopCommand();
                OnExecutionEnd();
            }
            finally
            {
                ProjectImportSettings.AutoResolveWires = autoResolveSetting;
            }
        }

        /// <summary>
        /// Collects the ready-to-place parts that qualify for auto-placement by walking the rows of
        /// the connectable-objects grid. A parent row comes before its children, so a terminal
        /// strip is in the set before its terminals are checked.
        /// </summary>
        private HashSet<DeviceGridViewModelBase> ObtainConnectablePartsToAutoplace()
        {
            var connectableViewModels = new HashSet<DeviceGridViewModelBase>();
            foreach (Row row in _bindingConnectableObjects.Grid.Rows)
            {
                // Rows whose UserData is not a ConnectablePartViewModel, such as the header row,
                // are skipped by the type pattern.
                if (row.UserData is ConnectablePartViewModel connPartModel &&
                    connPartModel.State == ModelState.ReadyToPlace &&
                    CanConnectablePartBeAutoplaced(connPartModel))
                {
                    // A terminal is left out when its parent terminal strip is already queued, so
                    // the strip is not handled once for itself and again for each terminal.
                    if (!
                         (connectableViewModels.Contains(connPartModel.Parent) &&
                            connPartModel is TerminalViewModel &&
                            connPartModel.Parent is TerminalStripViewModel
                          )
                    )
                    {
                        connectableViewModels.Add(connPartModel);
                    }
                }
            }

            return connectableViewModels;
        }

        /// <summary>
        /// Decides eligibility from the part's platform data: it needs an enclosure item in a
        /// layout space chosen for import and, for non-rapid parts, a library entity.
        /// </summary>
        private bool CanConnectablePartBeAutoplaced(ConnectablePartViewModel connPartModel)
        {
            // Cables are never auto-placed here.
            if (connPartModel is CableViewModel)
            {
                return false;
            }
            // A strip qualifies when at least one child passes this same check; recursion goes as
            // deep as the children do.
            if (connPartModel is TerminalStripViewModel)
            {
                return connPartModel.Children.Any(l => l is ConnectablePartViewModel cableViewModel && CanConnectablePartBeAutoplaced(cableViewModel));
            }

            // Anything that is not a platform Function, including a missing data model, is
            // rejected.
            var functionCandidateModel = connPartModel.DataModel?.GetDataObject() as PlatformCore.P8Objects.Function;
            if (functionCandidateModel == null)
            {
                return false;
            }
            // Only functions whose 3D reference is an enclosure item qualify, so parts that are
            // not in a cabinet layout are left for manual placement.
            var layoutSpace = functionCandidateModel?.Function3D?.GetReference();
            var enclosureCandidate = layoutSpace as PlatformCore.P8Objects.HpDEnclosureItem;
            if (enclosureCandidate == null)
            {
                return false;
            }

            var enclosureLayoutSpaceName = enclosureCandidate.LayoutSpace?.GetReference()?.VisibleName;
            // A missing import filter falls back to an empty list, which rejects every part.
            var layoutSpacesToImport = _organizer.PlatformData?.P8ProjectImportSettings?.ImportFilter?.LayoutSpaces
                ?? new List<string> { };

            // Check for valid, defined layout space
            if (enclosureLayoutSpaceName == null || !layoutSpacesToImport.Contains(enclosureLayoutSpaceName))
            {
                return false;
            }

            // Check for P8 data model to make auto-placement possible
            var dataModel = !connPartModel.IsRapid ? DataModelActionHandler.GetLibEntity<LibEntity>(connPartModel.DataModel, connPartModel.IsRapid, _organizer, false) : null;
            if (dataModel == null)
            {
                return false;
            }
            return true;
        }
        #endregion Project_Import_Methods

        #region Initialization_Methods
        /// <summary>
        /// Sets up the panel once it has a handle. Drawing stays suspended from before
        /// base.OnCreateControl until the last refresh, so styling, the optional reload and binding
        /// show as one repaint.
        /// </summary>
        protected override void OnCreateControl()
        {
            // The two group boxes are left out because their contents are restyled and refreshed
            // below.
            foreach (var control in tableLayoutPanel1.Controls.Cast<Control>()
                .Where(c => c != grpConnectors && c != groupBoxFlex2))
            {
                control.Update();
            }

            this.DrawingSuspend();

            base.OnCreateControl();

            groupBoxFlex2.Load2007Style();
            grpConnectors.Load2007Style();
            fgConnectableObjects.Load2007Style();
            fgConnections.Load2007Style();

            // Loads project data right away only when asked to and when the organizer is already
            // bound to a platform project, using a light update with progress and wait cursor.
            if (_loadProjectOnControlCreate)
            {
                var importSettings = PlatformProjectLoader.GetProjectImportSettings(_organizer);
                if (importSettings != null && importSettings.AreBoundToPlatform)
                {
                    ReloadProject(false, true, true, true);
                }
            }

            // Context menus and bindings are set up after the optional reload; if that reload
            // already created the bindings, these calls return early.
            BindContextMenus();
            EnsureConnectableObjectsBindingExists();

            fgConnectableObjects.MouseEnterCell += Grid_MouseEnterCell;

            fgConnectableObjects.MouseLeaveCell += Grid_MouseLeaveCell;

            // Owner draw is needed so that Grid_OwnerDrawCell can hide or show the checkbox cells
            // for each row.
            fgConnectableObjects.DrawMode = DrawModeEnum.OwnerDraw;

            EnsureConnectionsBindingExits();
            fgConnections.MouseEnterCell += Grid_MouseEnterCell;

            fgConnections.MouseLeaveCell += Grid_MouseLeaveCell;

            fgConnections.DrawMode = DrawModeEnum.OwnerDraw;

            fgConnectableObjects.AutoSizeCols();
            fgConnections.AutoSizeCols();

            groupBoxFlex2.Refresh();
            grpConnectors.Refresh();

            this.DrawingResume();
        }

        /// <summary>
        /// Creates the connectable-objects binding once and wires sorting, clicks, drawing and edit
        /// validation to this panel. The panel later clears and refills this same collection rather
        /// than replacing it.
        /// </summary>
        private void EnsureConnectableObjectsBindingExists()
        {
            if (_bindingConnectableObjects != null)
            {
                return;
            }

            _bindingConnectableObjects = new FlexGridBindingTreeSupport<DeviceGridViewModelBase>
            {
                OnOwnerDrawCell = Grid_OwnerDrawCell,
                OnSortConditionChanged = SortingConditionChanged,
                OnCellClicked = Grid_OnClick,
                OnValidateEdit = Grid_ValidateEdit,
            };

            _bindingConnectableObjects.BindGrid(fgConnectableObjects);
            _bindingConnectableObjects.BindData(_panelViewModel.ConnectableObjects);
        }
        /// <summary>
        /// Same as the connectable-objects binding, but also reports row selection so the command
        /// label can show a single wire's info.
        /// </summary>
        private void EnsureConnectionsBindingExits()
        {
            if (_bindingConnections != null)
            {
                return;
            }

            _bindingConnections = new FlexGridBindingTreeSupport<ConnectionGridViewModelBase>
            {
                OnCellClicked = Grid_OnClick,
                OnOwnerDrawCell = Grid_OwnerDrawCell,
                OnRowSelectionChanged = ConnectionsRowSelectionChanged,
                OnSortConditionChanged = SortingConditionChanged,
                OnValidateEdit = Grid_ValidateEdit
            };

            _bindingConnections.BindGrid(fgConnections);
            _bindingConnections.BindData(_panelViewModel.Connections);
        }

        /// <summary>
        /// Each top-level device view model recognised as a ribbon cable gets the flat subgroup on
        /// its first article; models without articles are left unchanged.
        /// </summary>
        private void AssignProductGrupToRibbonCablesDynamically(IEnumerable<DeviceGridViewModelBase> viewModels)
        {
            // Assigns the product group for a supplier article of ribbon cables dynamically
            foreach (var viewModel in viewModels)
            {
                if (viewModel is FunctionViewModelBase && IsRibbonCable(viewModel as FunctionViewModelBase))
                {
                    var artcile = viewModel.DataModel.GetDataObject().Articles.FirstOrDefault();
                    if (artcile != null)
                    {
                        artcile.ProductSubGroup = PlatformCore.Enums.ProductSubGroups.Flat;
                    }
                }
            }
        }

        /// <summary>
        /// Assigns models, given as a depth-first list with levels, to the two grids. A stack of
        /// ancestor memberships lets a model without its own membership take the one of its nearest
        /// ancestor that has one.
        /// </summary>
        private void SortViewModelsToGrids(IEnumerable<DeviceGridViewModelBase> viewModels,
            bool connectableObject = true, bool connection = true)
        {
            var hierarchyGridStack = new Stack<GridMembership>();
            foreach (var viewModel in viewModels)
            {
                // Pops ancestors at the same or a deeper level, so the stack keeps only the
                // current model's ancestors. Example: levels 0 (membership Connections), 1 (none),
                // 0 (none): the level-1 model takes Connections, and the second level-0 model pops
                // it, finds the stack empty and is skipped.
                while (hierarchyGridStack.Count > 0 && hierarchyGridStack.Peek().Level >= viewModel.Level)
                {
                    hierarchyGridStack.Pop();
                }

                var gridMembership = viewModel.GetGridMembership();
                if (gridMembership != null)
                {
                    hierarchyGridStack.Push(gridMembership);
                }

                // Models with no membership in their ancestry appear in neither grid and are not
                // subscribed or counted for progress.
                if (hierarchyGridStack.Count == 0)
                {
                    continue;
                }

                // A membership can mark both grids, so one model can be added to both collections;
                // the method flags restrict this to one grid for partial updates.
                if (hierarchyGridStack.Peek().ConnectableObjectGrid && connectableObject)
                {
                    _panelViewModel.AddConnectableObject(viewModel);
                }
                if (hierarchyGridStack.Peek().ConnectionsGrid && connection)
                {
                    // The cast gives null for models that are not connection view models, and
                    // AddConnection receives that null.
                    _panelViewModel.AddConnection(viewModel as ConnectionGridViewModelBase);
                }

                // Lets placement changes of this model update the expand button state of its
                // parents through OnPropertyChanged.
                viewModel.PropertyChanged += OnPropertyChanged;

                if (_progressInfo != null)
                {
                    _progressInfo.ProgressVal++;
                    // Reports the fraction done. Example: with ProgressMax 200, the 50th model
                    // reports 0.25.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, _progressInfo.ProgressVal / _progressInfo.ProgressMax, Singleton<LRS>.Instance["PleaseWait", "PleaseWait"]);
                }
            }
        }

        /// <summary>
        /// A ribbon cable here is a top-level device import whose original part number resolves in
        /// the library pool to a FlatCable entity.
        /// </summary>
        private bool IsRibbonCable(FunctionViewModelBase viewModel)
        {
            if (viewModel.Parent != null)
                return false;
            var originalPartNumber = viewModel.OriginalPartNumber;
            if (viewModel.DataModel.ImportType != PlatformCore.Enums.ImportType.Device)
                return false;
            // The part number is looked up in two categories, one given by its numeric value and
            // CategoryType.Part.
            var gv = ProjectLibPool.GetGVByPartNumberCat(originalPartNumber, false, true, new CategoryType[]
            {
                (CategoryType)536870914,
                CategoryType.Part
            });
            var libEntity = _organizer.LibraryPool.GetEntity(gv, true, false) as FlatCable;
            return libEntity != null;

        }
        #endregion Initialization_Methods


        #region Project_Loading_Methods
        /// <summary>
        /// Loads panel data and rebuilds the view models. Notifications during the load are kept
        /// from marking the document dirty, and one explicit dirty mark is sent afterwards only if
        /// platform data was reloaded. Returns null.
        /// </summary>
        private object ReloadProject(object[] data)
        {
            // Resets the progress display to zero before loading starts.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, 0.0, Singleton<LRS>.Instance["PleaseWait", "PleaseWait"]);

            // Equals(true) is true only for a boxed bool with value true, so any other element
            // counts as false.
            bool reloadPlatformData = data[0].Equals(true);
            bool lightUpdate = data[1].Equals(true);

            // The flag is cleared in finally, so a failed load does not leave dirty tracking
            // switched off.
            _blockDirtyDocument = true;
            try
            {
            var viewModels = PlatformProjectLoader.LoadDataForPanel(_organizer, ProjectImportSettings, reloadPlatformData);

            ReloadPanelControlsFromSettings();
            ReloadViewModels(viewModels, lightUpdate);
            }
            finally
            {
            _blockDirtyDocument = false;
            }
            if (reloadPlatformData)
            {
                DirtyDocument();
            }

            return null;
        }
        #endregion Project_Loading_Methods

        #region View_Methods
        /// <summary>
        /// Both grids share one context menu instance, but the menu type sets which entries each
        /// grid gets.
        /// </summary>
        private void BindContextMenus()
        {
            _contextMenu.BindContextMenu(fgConnectableObjects, QUADATO.Harness.Designer.Controls.PlatformImportPanel.ContextMenu.ContextMenu.ContextMenuType.ConnectableParts);
            _contextMenu.BindContextMenu(fgConnections, QUADATO.Harness.Designer.Controls.PlatformImportPanel.ContextMenu.ContextMenu.ContextMenuType.Connections);
        }

        /// <summary>
        /// Re-evaluates all view models against the organizer with a full (not light) update and
        /// then redraws the current view.
        /// </summary>
        public void UpdateScene()
        {
            _panelViewModel.Update(_organizer, false);
            this._organizer.CurrentView.Render();
        }
        #endregion View_Methods

        #region ButtonsEnabling_Members
        private void OnExecutionBegin()
        {
            SetContolsEnabled(false);
        }

        private void OnExecutionEnd()
        {
            SetContolsEnabled(true);
        }

        /// <summary>
        /// The requested state is ANDed with AreBoundToPlatform, so re-enabling after a command
        /// still leaves the controls disabled once the project is detached.
        /// </summary>
        private void SetContolsEnabled(bool enabled)
        {
            var settings = ProjectImportSettings;
            if (settings != null)
            {
                enabled &= settings.AreBoundToPlatform;
                btnReload.Enabled = enabled && settings.IsImportPathValid() && Lamparna.Instance.IsCommercial();
            }
            // When settings are null, only the requested state is applied and btnReload keeps its
            // current state.
            grpConnectors.Enabled = groupBoxFlex2.Enabled = enabled;
            btnUpdate.Enabled = btnDetachProject.Enabled = enabled;
            chbAutoPlaceWires.Enabled = enabled;
        }

        /// <summary>
        /// The search box swaps two custom buttons: find while empty, cancel while a filter is
        /// active.
        /// </summary>
        private void ShowSearchFindButton(TextBoxStd textBox)
        {
            textBox.ButtonCustom2.Visible = false;
            textBox.ButtonCustom.Visible = true;
        }
        private void ShowSearchCancelButton(TextBoxStd textBox)
        {
            textBox.ButtonCustom.Visible = false;
            textBox.ButtonCustom2.Visible = true;
        }

        /// <summary>
        /// Empties both grids and clears the file name; used after detaching.
        /// </summary>
        private void ResetPanel()
        {
            _panelViewModel.ConnectableObjects.Clear();
            _panelViewModel.Connections.Clear();
            btnUpdate.Enabled = false;
            btnDetachProject.Enabled = false;
            txtFileName.Text = string.Empty;
        }
        #endregion ButtonsEnabling_Members

        #region Import_PP_Layouts
        /// <summary>
        /// Counts progress steps for the layout-space phase: one per enclosure item of a chosen
        /// category that is not imported yet, plus one per listed layout space. Example: one new
        /// enclosure with 5 items gives 5+1; an existing enclosure with 4 items, 3 of them
        /// imported, gives 1+1; the total is 8.
        /// </summary>
        private int CalculateStepsToImport(PlatformCore.ProjectImport.ProjectImportSettings importSettings)
        {
            var stepsToImport = 0;

            var categories = importSettings.ImportFilter.ProPanelImportSettings.CategoriesToImport.ToHashSet();
            foreach (var layoutSpaceName in importSettings.ImportFilter.LayoutSpaces)
            {
                var layoutSpace = _organizer.PlatformData.Function3Ds.OfType<PlatformCore.P8Objects.HpDLayoutSpace>()
                    .FirstOrDefault(ls => ls.VisibleName == layoutSpaceName);
                var enclosures = _organizer.PlatformData.Function3Ds.OfType<PlatformCore.P8Objects.HpDEnclosure>()
                    .Where(cab => cab.LayoutSpace.GetReference() == layoutSpace)
                    .ToList();
                foreach (var enclosure in enclosures)
                {
                    // Matches an enclosure occurrence already in the organizer by its unique ID;
                    // when none exists, every item in it counts as new.
                    var existingLayoutSpace = _organizer.GetOrganizerOccurrences<OccEnclosure, OccEnclosure>()
                        .FirstOrDefault(existingEnclosure => existingEnclosure.ProPanelUniqueID == enclosure.UniqueIdentifier);

                    var enclosureItems =
                            _organizer.PlatformData.Function3Ds.OfType<PlatformCore.P8Objects.HpDEnclosureItem>()
                            .Where(cabItem => cabItem.Enclosure.GetReference() == enclosure &&
                                              categories.Contains(cabItem.GeometryCategory))
                            .ToList();
                    if (existingLayoutSpace == null)
                    {
                        stepsToImport += enclosureItems.Count;
                        continue;
                    }
                    // Only OccPart occurrences under the enclosure count as imported, matched by
                    // their unique ID.
                    var alreadyImportedParts =
                                existingLayoutSpace.GetAllGraphicalSuborderedObjects().OfType<OccPart>()
                                    .Select(subPart => subPart.ProPanelUniqueId).ToHashSet();
                    var stepsInLayoutSpace = enclosureItems.WhereNot(f3D => alreadyImportedParts.Contains(f3D.UniqueIdentifier)).Count();

                    stepsToImport += stepsInLayoutSpace;
                }

                // This extra step per layout space is counted even when the layout space has no
                // enclosures.
                stepsToImport++;
            }
            return stepsToImport;
        }

        /// <summary>
        /// Imports each listed layout space in order inside one log task group and stops before the
        /// next space once progress is canceled.
        /// </summary>
        private void ImportProPanelLayoutSpaces(PlatformCore.ProjectImport.ProjectImportSettings projImpSettings)
        {
            Log.StartTaskGroup("Importing layout spaces into " + _organizer?.Name + ".");
            foreach (var layoutSpaceName in projImpSettings.ImportFilter.LayoutSpaces)
            {
                if (CurrentQuadatoImportProgress.IsCanceled)
                {
                    Log.Write("Import of layout spaces canceled.");
                    break;
                }
                ImportProPanelLayoutSpace(projImpSettings.ImportPath, layoutSpaceName,
                    projImpSettings.ImportFilter.ProPanelImportSettings.CategoriesToImport);
            }
            Log.Write("Import of layout spaces ended.");
            Log.EndTaskGroup();
        }

        /// <summary>
        /// Finds or creates the occurrence for one layout space, imports each of its enclosures,
        /// then imports items without an enclosure into a dummy enclosure. Missing platform data or
        /// an unknown layout space name only logs an error.
        /// </summary>
        private void ImportProPanelLayoutSpace(string pathToProject, string layoutSpaceName, IEnumerable<PlatformCore.Enums.ProPanelGeometryCategory> categories)
        {
            if (_organizer.PlatformData == null)
            {
                Log.Error("No platform data in organizer when importing layout spaces");
                return;
            }

            Log.Write("Importing layout space " + layoutSpaceName + ".");
            var layoutSpace = _organizer.PlatformData.Function3Ds.OfType<PlatformCore.P8Objects.HpDLayoutSpace>()
                .FirstOrDefault(ls => ls.VisibleName == layoutSpaceName);
            if (layoutSpace == null)
            {
                Log.Error("No layout space data in organizer when importing layout spaces!");
                return;
            }

            var occLayoutSpace = _organizer.GetOrganizerOccurrences().OfType<OccLayoutSpace>()
                .FirstOrDefault(existingLayoutSpace => existingLayoutSpace.ProPanelUniqueID == layoutSpace.UniqueIdentifier);
            // A newly created layout space gets a renderable with an identity transform; an
            // existing one keeps its transform and only gets renamed.
            if (occLayoutSpace == null)
            {
                occLayoutSpace = new OccLayoutSpace(_organizer, layoutSpace.UniqueIdentifier);
                _organizer.AddOccurrence(occLayoutSpace);
                occLayoutSpace.AddRenderable();
                occLayoutSpace.GetRenderable().Transform = new MathLib.Matrix4Transform(MathLib.Matrix4.Identity);
            }

            occLayoutSpace.Name = layoutSpaceName;

            var enclosures = _organizer.PlatformData.Function3Ds.OfType<PlatformCore.P8Objects.HpDEnclosure>()
                .Where(cab => cab.LayoutSpace.GetReference() == layoutSpace).ToList();
            // Items in this layout space with no enclosure reference are the standalone objects
            // handled after the loop.
            var sourceFunctions =
                _organizer.PlatformData.Function3Ds.OfType<PlatformCore.P8Objects.HpDEnclosureItem>()
                    .Where(ci => ci.LayoutSpace.GetReference() == layoutSpace && ci.Enclosure.GetReference() == null).ToList();

            Log.Write($"There are {enclosures.Count} enclosure(s) and {sourceFunctions.Count} standalone object(s).");
            for (var i = 0; i < enclosures.Count; i++)
            {
                var currentEnclosure = enclosures[i];

                Log.StartTaskGroup("Importing enclosure " + currentEnclosure.VisibleName);
                var occEnclosure = _organizer.GetOrganizerOccurrences<OccEnclosure, OccEnclosure>()
                    .FirstOrDefault(existingEnclosure => existingEnclosure.ProPanelUniqueID == currentEnclosure.UniqueIdentifier);
                var createdEnclosure = false;
                if (occEnclosure == null)
                {
                    occEnclosure = new OccEnclosure(_organizer, currentEnclosure.UniqueIdentifier);
                    _organizer.AddOccurrence(occEnclosure);
                    createdEnclosure = true;
                }

                // A blank platform name is replaced by a name generated by the occurrence factory.
                if (string.IsNullOrWhiteSpace(currentEnclosure.VisibleName))
                {
                    occEnclosure.Name = _organizer?.OccurrenceFactory?.GenerateOccName(occEnclosure);
                }
                else
                {
                    occEnclosure.Name = currentEnclosure.VisibleName;
                }
                
                occLayoutSpace.AddEnclosure(occEnclosure);


                // The category filter limits which items of this enclosure are imported, matching
                // the count in CalculateStepsToImport.
                var functionsToImport = _organizer.PlatformData.Function3Ds.OfType<PlatformCore.P8Objects.HpDEnclosureItem>().Where(cabItem => cabItem.Enclosure.GetReference() == currentEnclosure && categories.Contains(cabItem.GeometryCategory));

                // True only for the last enclosure and only when no standalone items follow; it is
                // passed as the final argument of the STEP export in ImportProPanelEnclosureItems.
                // When standalone items exist, the dummy enclosure import passes true instead.
                var isLastEnclosureProcessed = i == enclosures.Count - 1 && sourceFunctions.Count == 0;

                ImportProPanelEnclosureItems(functionsToImport, occEnclosure, pathToProject, layoutSpaceName, isLastEnclosureProcessed);

                // Only new enclosures get a renderable, placed at the first item renderable whose
                // translation is not the identity translation, or at identity if all are at the
                // origin.
                if (createdEnclosure)
                {
                    occEnclosure.AddRenderable();
                    var existingRenderable = occEnclosure.GetAllGraphicalSuborderedObjects().OfType<ProjectCore.Occurrences.BaseGraphOcc>().Select(gso => gso.GetRenderable()).FirstOrDefault(r =>
                    {
                        var value = r.Transform.Translation;
                        return !value.Equals(MathLib.Matrix4Transform.Identity.Translation);
                    });
                    occEnclosure.GetRenderable().Transform = existingRenderable != null
                        ? existingRenderable.Transform
                        : new MathLib.Matrix4Transform(MathLib.Matrix4.Identity);
                }
                Log.Write("Import of enclosure " + currentEnclosure.VisibleName + " ended.");
                Log.EndTaskGroup();
            }

            if (sourceFunctions.Any())
            {
                Log.StartTaskGroup("Importing standalone objects to a dummy enclosure.");
                // The dummy enclosure is looked up by the ID kept on the layout space. A new one
                // is created only when no ID is stored; if an ID is stored but no occurrence
                // matches, the variable stays null.
                var occDummyEnclosure = _organizer.GetOrganizerOccurrences()
                    .OfType<OccEnclosure>()
                    .FirstOrDefault(enc => enc.ID == occLayoutSpace.DummyEnclosureId);
                var createdEnclosure = false;
                if (occLayoutSpace.DummyEnclosureId.IsNullOrEmpty())
                {
                    // The dummy enclosure gets an empty unique ID because it has no platform
                    // enclosure behind it, and it takes the layout space's name.
                    occDummyEnclosure = new OccEnclosure(_organizer, "");
                    _organizer.AddOccurrence(occDummyEnclosure);
                    occDummyEnclosure.Name = occLayoutSpace.Name;
                    occLayoutSpace.AddDummyEnclosure(occDummyEnclosure);
                    createdEnclosure = true;
                }

                var functionsToImport = _organizer.PlatformData.Function3Ds.OfType<PlatformCore.P8Objects.HpDEnclosureItem>().Where(cabItem => cabItem.LayoutSpace.GetReference() == layoutSpace && cabItem.Enclosure.GetReference() == null && categories.Contains(cabItem.GeometryCategory));

                ImportProPanelEnclosureItems(functionsToImport, occDummyEnclosure, pathToProject, layoutSpaceName, true);

                if (createdEnclosure)
                {
                    occDummyEnclosure.AddRenderable();
                    var existingRenderable =
                        occDummyEnclosure.GetAllGraphicalSuborderedObjects().OfType<ProjectCore.Occurrences.BaseGraphOcc>().Select(gso => gso.GetRenderable()).FirstOrDefault(r =>
                        {
                            var value = r.Transform.Translation;
                            return !value.Equals(MathLib.Matrix4Transform.Identity.Translation);
                        });
                    occDummyEnclosure.GetRenderable().Transform = existingRenderable != null
                        ? existingRenderable.Transform
                        : new MathLib.Matrix4Transform(MathLib.Matrix4.Identity);
                }
                Log.Write("Import of standalone objects ended.");
                Log.EndTaskGroup();
            }
        }

        /// <summary>
        /// Brings one enclosure in line with the given platform items: exports STEP files for new
        /// items, imports each as an OccPart, places and constrains it in the enclosure, and then
        /// deletes parts whose platform item has gone. Redraw is off during the loop.
        /// </summary>
        private void ImportProPanelEnclosureItems(IEnumerable<PlatformCore.P8Objects.HpDFunction3D> functionsToImport, OccEnclosure occEnclosure, string pathToProject, string layoutSpaceName, bool closeProject)
        {
            Log.Write("Importing parts of enclosure " + (occEnclosure.Name) + " in LS '" + layoutSpaceName + "' of project '" + pathToProject + "'.");

            var sourceFunctions = functionsToImport as PlatformCore.P8Objects.HpDFunction3DList ?? functionsToImport.ToHpDFunction3DList();
            // The unique IDs already on OccParts in the enclosure decide which items still need
            // importing.
            var alreadyImportedParts = occEnclosure.GetAllGraphicalSuborderedObjects().OfType<OccPart>().Select(subPart => subPart.ProPanelUniqueId).ToHashSet();

            // ToDictionary throws if two items share a unique ID, because keys must be unique.
            var parts = sourceFunctions.WhereNot(f3D => alreadyImportedParts.Contains(f3D.UniqueIdentifier))
                .ToDictionary(f3D => f3D.UniqueIdentifier, f3D => f3D);

            // Imported IDs that no longer appear among the source items are removed at the end.
            // Example: imported {a,b} and source {b,c} give parts {c} and removals {a}.
            var stepsToSkip = alreadyImportedParts.Where(importedPart =>
                sourceFunctions.All(functionToImport => functionToImport.UniqueIdentifier != importedPart)).ToHashSet();
            var tempDir = PlatformCore.PlatformApi.PlatformBridgeApi.GetTempDirWithinTempDir();
            Log.Write($"Stats: already imported: {alreadyImportedParts.Count}, imported to remove: {stepsToSkip.Count}, to import: {parts.Count}.");

            Log.Write("Exporting STEP(s) for each enclosure item which must be imported (not imported yet).");

            // One export call covers all new items and returns, for each exported item, a list of
            // files keyed by unique ID.
            var subobjectDictionary = Singleton<PlatformCore.PlatformApi.PlatformBridgeApi>.Instance.GetEnclosureSteps(pathToProject, layoutSpaceName,
                parts.Select(pair=>pair.Key),
                tempDir, closeProject);

            var progCounter = new MultiProgressEventHandler();
            var index = 0;

            // Captured once before the loop so that every item is placed relative to the same
            // enclosure transform.
            var originalTransform = occEnclosure.DeltaTransform;

            // Redraw is restored after the loop to its saved value, not simply turned on.
            var isDrawingEnabled = _organizer.CurrentView.AllowRedraw;
            _organizer.CurrentView.AllowRedraw = false;

            foreach (var keyValuePair in parts)
            {
                if (CurrentQuadatoImportProgress.IsCanceled)
                {
                    Log.Write("Import of layout space (" + layoutSpaceName + ") items canceled.");
                    break;
                }

                index++;


                List<string> files = null;
                // Only enclosure items that got exported files go on; other entries do nothing and
                // add no progress step.
                if (!alreadyImportedParts.Contains(keyValuePair.Key) && keyValuePair.Value is PlatformCore.P8Objects.HpDEnclosureItem enclosureItem && subobjectDictionary.TryGetValue(keyValuePair.Key, out files))
                {
                    // Exactly one STEP file is expected per item; other counts are reported and
                    // skipped without a progress step.
                    if (files.Count == 1)
                    {
                        // The import command is set up to run quietly inside this batch, with no
                        // license check, no progress bar, no render and no command panel
                        // activation, and it gets the single file as its input.
                        var cmdChimney = SimpleIoCContainer.GetInstance<ICmdD3DImportMultiGraphicsR>(_organizer.ID);
                        if (cmdChimney is ICmdImport3DGraphicsLicenseR licenseCmd)
                        {
                            licenseCmd.CheckLicense = false;
                        }
                        cmdChimney.ShowProgressBar = false;
                        cmdChimney.NonTrackingImport = true;
                        cmdChimney.AllowRender = false;
                        cmdChimney.SelectCommandPanelOnStart = false;
                        FilePathsInput folderPath = new FilePathsInput(new List<string> { files[0] });
                        folderPath.RequestName = "ExchangeFile";
                        cmdChimney.InputProvider.AppendInputs(cmdChimney.RequestToken, new Input[] { folderPath });

                        cmdChimney.RequiresWaitCursor = false;
                        cmdChimney.Execute();

                        if (cmdChimney.OperationResult == ExchangeResult.Ok)
                        {
                            // Anything other than one created OccPart leaves occPart null, and
                            // nothing is added for this item.
                            var occPart = cmdChimney.CreatedOccurrences.SingleOrDefaultSafe() as OccPart;
                            if (occPart != null)
                            {
                            // The part's platform category and unique ID are stored so that later
                            // imports and CalculateStepsToImport know it as already imported.
                            _organizer.AddOccurrence(occPart); // This assigns an ID to the occ, so that it can be added to the occEnclosure parent.
                            occPart.ProPanelGeometryCategory = enclosureItem.GeometryCategory;
                            occPart.ProPanelUniqueId = enclosureItem.UniqueIdentifier;

                            string nameForLog = GetNameForEnclosureItem(keyValuePair.Value);
                            // The generated name is based on the first non-empty identifier from
                            // GetNameForEnclosureItem.
                            occPart.Name = _organizer.OccurrenceFactory.GenerateOccName(occPart, nameForLog);

                            occEnclosure.AddEnclosureItem(occPart, true);
                            if (occPart != null)
                            {
                                occPart.ProPanelTransformationEnclosure = enclosureItem.TransformationEnclosure;
                                // World placement is the enclosure transform captured before the
                                // loop multiplied by the item's transform inside the enclosure;
                                // the item transform is also stored on the part.
                                var transform = originalTransform * enclosureItem.TransformationEnclosure;
                                var transformCommand =
                                    new Actuator.Commands.Designer.CmdD3DTransform(_organizer, occPart,
                                        new MathLib.Matrix4Transform(transform), false, false, false);
                                transformCommand.RequiresWaitCursor = false;
                                transformCommand.Execute();
                                transformCommand.Dispose();
                            }
                            // Adds a constraint between the new part and its enclosure after the
                            // part has been moved into place.
                            var cmdDove = new Actuator.Commands.Designer.Constraints.CmdD3DCreateConstraint(_organizer,
                                occPart, new[] { occEnclosure });
                            cmdDove.RequiresWaitCursor = false;
                            cmdDove.Execute();
                            }
                        }
                        else
                        {
                            Log.Error("Import of STEP of item '" + enclosureItem.VisibleName + "' failed.");
                        }

                        // One progress step is counted per single-file item, whether or not the
                        // STEP import succeeded.
                        CurrentQuadatoImportProgress.AddStep();
                        cmdChimney.Dispose();
                    }
                    else
                    {
                        RedPillMod.Assert(false,
                            "jane.sample",
                            $"Function {enclosureItem.VisibleName} has {files.Count} files visible.");
                        Log.Error($"Function {enclosureItem.VisibleName} has {files.Count} STEP files, this is not right.");
                    }
                }
            }

            _organizer.CurrentView.AllowRedraw = isDrawingEnabled;
            _organizer.CurrentView.Render();

            // Deletion runs after redraw is restored and happens even if the loop stopped because
            // of cancellation.
            RemoveProPanelParts(occEnclosure, stepsToSkip);

            // Makes sure that the temporary dir for the functions is removed.
            try
            {
                // The temporary export directory is deleted last; errors while deleting are
                // ignored.
                IO.FlexIOBase.DeleteDir(tempDir);
            }
            catch
            {
                // Ignored because we cannot do anything about.
            }

            progCounter.Finish();
        }

        /// <summary>
        /// Deletes every OccPart under the enclosure whose unique ID is in the set, using one
        /// delete command; an empty set gives an empty list for the command.
        /// </summary>
        private void RemoveProPanelParts(OccEnclosure enclosure, IEnumerable<string> partsToRemove)
        {
            var partsToRemoveSource = partsToRemove as HashSet<string> ?? partsToRemove.ToHashSet();
            var occurrencesToRemove =
                enclosure.GetAllGraphicalSuborderedObjects()
                    .OfType<OccPart>()
                    .Where(subPart => partsToRemoveSource.Contains(subPart.ProPanelUniqueId)).ToList();
            
            var cmdDelete = new Actuator.Commands.CommonOcc.CmdDeleteOcc(_organizer);
            cmdDelete.SetOccurrences(occurrencesToRemove);
            cmdDelete.RequiresWaitCursor = false;
            cmdDelete.Execute();
        }

        /// <summary>
        /// Picks a naming hint by priority: part number, then visible name, then component type,
        /// then unique ID; the first value that passes IsNotNullOrEmpty wins, otherwise an empty
        /// string is returned.
        /// </summary>
        private string GetNameForEnclosureItem(PlatformCore.P8Objects.HpDFunction3D function)
        {
            var valuesInPriority = new List<string>();
            valuesInPriority.Add(function.TryGetPartNumber());
            valuesInPriority.Add(function.VisibleName);
            valuesInPriority.Add(function.ComponentType);
            valuesInPriority.Add(function.UniqueIdentifier);

            return (valuesInPriority.FirstOrDefault(s => s.IsNotNullOrEmpty()) ?? "");
        }
        #endregion


        #region QuadatoImportProgressBar
        /// <summary>
        /// Builds the step list for one wizard import. Index 0 is the marquee reading step, index 1
        /// the layout-space step, and indices 2 and 3 (place and connect) are added only when
        /// AutoPlaceTerminals is on. The step constants at the top of the class depend on this
        /// order.
        /// </summary>
        public void InitializeQuadatoImportProgressBar(PlatformCore.ProjectImport.ProjectImportSettings projImportSettings)
        {
            var stepDefs = new List<MultiStepProgressStep>();

            stepDefs.Add(new MultiStepProgressStep()
            { IsMarquee = true, PartOfOverallProcess = 0.33f, Steps = 0 });   // Reading project

            // This first count uses the data known before reloading; ShowProjectImportWizard
            // counts again after the reload and overwrites step 1.
            var layoutSpaceSteps = CalculateStepsToImport(projImportSettings);


            stepDefs.Add(new MultiStepProgressStep()
            { IsMarquee = false, PartOfOverallProcess = 0.33f, Steps = layoutSpaceSteps });   // Import Layout Spaces

            if (projImportSettings.ImportFilter.ProPanelImportSettings.AutoPlaceTerminals)
            {
                stepDefs.Add(new MultiStepProgressStep()
                { IsMarquee = false, PartOfOverallProcess = 0.16f, Steps = 0 }); // Place connectable
                stepDefs.Add(new MultiStepProgressStep()
                { IsMarquee = false, PartOfOverallProcess = 0.16f, Steps = 0 }); // Connect connectable
            }

            // Replaces any handler from an earlier import, so each wizard run starts with fresh
            // progress.
            _quadatoImportProgressHandler = new QuadatoImportProgress(stepDefs);
        }

        public QuadatoImportProgress CurrentQuadatoImportProgress
        {
            get { return _quadatoImportProgressHandler; }
        }
        #endregion
        #region Events_Handler
        /// <summary>
        /// The command label shows a wire's flag info only when exactly one wire is selected; any
        /// other selection clears it.
        /// </summary>
        private void ConnectionsRowSelectionChanged(List<ConnectionGridViewModelBase> wires)
        {
            if (wires.Count == 1 && wires.First() != null)
            {
                lblCommandText.Text = wires.First().Flags.Info;
            }
            else
            {
                lblCommandText.Text = string.Empty;
            }
        }
        /// <summary>
        /// Only the PartName column is sorted by the panel itself: the sorted models are fed back
        /// through UpdateViewModelsOfConnections with a light update.
        /// </summary>
        private void SortingConditionChanged(FlexBinding<ConnectionGridViewModelBase> viewModel, string columnName, bool ascending)
        {
            if (columnName != "PartName") return;

            var sorter = new ViewModelSorter(ascending);
            // ToList takes a snapshot before UpdateViewModelsOfConnections clears the collection
            // the models come from.
            var sortedViewModels = sorter.SortViewModels(_panelViewModel.Connections).ToList();

            fgConnections.BeginUpdate();
            UpdateViewModelsOfConnections(sortedViewModels, true);
            fgConnections.EndUpdate();
        }

        /// <summary>
        /// Overload for the connectable-objects grid; it works like the connections overload but on
        /// the other collection.
        /// </summary>
        private void SortingConditionChanged(FlexBinding<DeviceGridViewModelBase> viewModel, string columnName, bool ascending)
        {
            if (columnName != "PartName") return;

            var sorter = new ViewModelSorter(ascending);
            var sortedViewModels = sorter.SortViewModels(_panelViewModel.ConnectableObjects).ToList();

            fgConnectableObjects.BeginUpdate();
            UpdateViewModelsOfConnectableParts(sortedViewModels, true);
            fgConnectableObjects.EndUpdate();
        }

        /// <summary>
        /// Tells the binding whether a cell may be edited, with the checks run in order: IsSkipped
        /// never; PlaceAccessoryGraphically only for toggleable accessories; article, removed-part
        /// and harness rows nothing; IsRapid only when not Placed or NeedReplace and no action is
        /// blocked; any other property on the remaining rows is editable.
        /// </summary>
        private bool Grid_ValidateEdit(DeviceGridViewModelBase vm, string prop)
        {
            if (vm == null) return false;
            if (prop == nameof(vm.IsSkipped)) return false;
            if (vm is AccessoryViewModel accessoryViewModel && prop == nameof(accessoryViewModel.PlaceAccessoryGraphically))
            {
                return ((AccessoryViewModelFlags)accessoryViewModel.Flags).PlaceGraphically == PlaceGraphicallyState.Toggleable;
            }
            if (vm is ArticleViewModelBase || vm is RemovedPartViewModel || vm is HarnessViewModel) return false;
            if (prop == nameof(vm.IsRapid) && vm.State != ModelState.Placed && vm.State != ModelState.NeedReplace && !vm.HasBlockActions())  return true;
            if (prop == nameof(vm.IsRapid)) return false;

            return true;
        }

        /// <summary>
        /// Runs the action of one row when its Action cell is clicked, picking place, delete,
        /// replace or reconnect from the model state. Redraw is restored and the view rendered in
        /// finally, even when the method returns early.
        /// </summary>
        private void ExecuteLine(DeviceGridViewModelBase vm, string prop, bool autoPlace)
        {
            var isDrawingEnabled = _organizer.CurrentView.AllowRedraw;
            _organizer.CurrentView.AllowRedraw = false;

            try
            {
                // Ignores clicks while another command is still running or when the panel has no
                // observer.
                if (_processingStateObserver == null || _processingStateObserver.IsCommandRunning) return;
                if (prop != nameof(vm.Action) || vm == null || vm.HasBlockActions()) return;
                // Turns the occurrence cache off and empties it so that preparing actions sees the
                // current organizer state.
                ClearOccurrenceCache();

                // Placing also applies to an already placed model when it can still place its
                // children.
                if (vm.State == ModelState.ReadyToPlace ||
                    (vm.IsPlaced && vm.CanPlaceChildren))
                {
                    var actionData = vm.PrepareAction(DataModelActionType.Place,
                        _platformDataSearcher, ProjectImportSettings);

                    // When every action is a single cable or connection line, wires are not
                    // auto-placed even if the checkbox is on, since the click already places that
                    // line.
                    var areAllTasksSingleCableOrConnection = actionData.All(ad => ad.Model is CableLine || ad.Model is ConnectionLine);

                    ExecuteDataModels(actionData,
                        autoPlace,
                        chbAutoPlaceWires.Checked && !areAllTasksSingleCableOrConnection,
                        shouldKillAllRunningAndSuspendedCommands: true);
                }
                else if (vm.State == ModelState.NeedDelete)
                {
                    ExecuteDataModels(vm.PrepareAction(DataModelActionType.Delete,
                        _platformDataSearcher, ProjectImportSettings), 
                        autoPlace,
                        shouldKillAllRunningAndSuspendedCommands: true);
                }
                else if (vm.State == ModelState.NeedReplace)
                {
                    ExecuteDataModels(vm.PrepareAction(DataModelActionType.Replace,
                        _platformDataSearcher, ProjectImportSettings), 
                        autoPlace,
                        shouldKillAllRunningAndSuspendedCommands: true);
                }
                else if (vm.State == ModelState.NeedReconect)
                {
                    ExecuteDataModels(vm.PrepareAction(DataModelActionType.Reconnect,
                        _platformDataSearcher, ProjectImportSettings), 
                        autoPlace,
                        shouldKillAllRunningAndSuspendedCommands: true);
                }
            }
            finally
            {
                _organizer.CurrentView.AllowRedraw = isDrawingEnabled;
                _organizer.CurrentView.Render();
            }
        }

        private void ClearOccurrenceCache()
        {
            _platformDataSearcher.UseOccurrenceCache = false;
            _platformDataSearcher.EmptyOccurrenceCache();
        }

        private void Grid_OnClick(DeviceGridViewModelBase vm, string prop)
        {
            ExecuteLine(vm, prop, false);
        }

        /// <summary>
        /// Used by the context menu and selection sync. It prepares one action list for all given
        /// models and starts it only when at least one action results.
        /// </summary>
        private void ExecuteViewModels(List<DeviceGridViewModelBase> viewModels,
            DataModelActionType actionType)
        {
            var actionData = viewModels.PrepareMultiAction(actionType,
                _platformDataSearcher, ProjectImportSettings);
            if (actionData.Count > 0)
            {
                ExecuteDataModels(actionData, false);
            }
        }

        /// <summary>
        /// Runs prepared actions through an ActionProcessor. With autoPlace true, each finished
        /// sub-command adds a progress step and cancellation is passed on, and the caller handles
        /// enabling the controls. Otherwise the controls are disabled now and re-enabled in the
        /// completion callback.
        /// </summary>
        private void ExecuteDataModels(List<ActionProcessorData> actionData, bool autoPlace, bool autoPlaceWires = false, bool shouldKillAllRunningAndSuspendedCommands = true)
        {
            var ap = new ActionProcessor(
                _organizer,
                _platformDataSearcher,
                actionData,
                _onCommandStarted,
                autoPlace, autoPlaceWires);

            // Only connectable parts will be autoplaced
            if (autoPlace)
            {
                // Setting IsCanceled on the processor inside this callback stops the rest of the
                // auto-place batch once the user cancels the progress.
                ap.SubCommandFinished += (sender, args) =>
                {
                    CurrentQuadatoImportProgress.AddStep();
                    if(CurrentQuadatoImportProgress.IsCanceled)
                    {
                        Log.Write("Auto place of connectable parts canceled.");
                        ap.IsCanceled = true;
                    }
                };
            }

            if (!autoPlace)
            {
               OnExecutionBegin();
            }

            _processingStateObserver.StartProcessing(ap, status =>
            {
                // The completion callback does nothing for autoPlace, because
                // AutoPlaceConnectableParts enables the controls itself after all its strides.
                if (!autoPlace)
                {
                    _platformDataSearcher.EmptyOccurrenceCache();
                    // Pure select or zoom runs change no data, so a render is enough; any other
                    // action needs UpdateScene to re-evaluate the view models.
                    if (!actionData.All(
                        action => action.ActionType == DataModelActionType.Select ||
                                  action.ActionType == DataModelActionType.SelectExecute ||
                                  action.ActionType == DataModelActionType.ZoomTo ||
                                  action.ActionType == DataModelActionType.ZoomToExecute
                        )
                    )
                    {
                        UpdateScene();
                    }
                    else
                    {
                        _organizer.CurrentView.Render();
                    }
                    OnExecutionEnd();
                }
            }, shouldKillAllRunningAndSuspendedCommands);
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DirtyDoc" && !_blockDirtyDocument)
            {
               DirtyDocument();
            }
        }

        /// <summary>
        /// Keeps AllChildrenPlaced up to date when placement changes. It recomputes the flag on the
        /// sender and its parent and, if the parent's flag changed, calls itself for the parent so
        /// the change climbs until a parent's flag is unchanged or the root is reached.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // To update the expander button we need to keep track if all the children are placed.
            // Item property changed event is called when property "OccExists" is set.
            if (e.PropertyName == "OccExists" || e.PropertyName == "BlockingForPlace")
            {
                if (sender is DeviceGridViewModelBase viewModel)
                {
                    viewModel.AllChildrenPlaced = viewModel.AreAllChildrenPlaced();

                    var parent = viewModel?.Parent;
                    if (parent != null)
                    {
                        var allChildrenPlaced = parent.AreAllChildrenPlaced();
                        if (allChildrenPlaced != parent.AllChildrenPlaced)
                        {
                            parent.AllChildrenPlaced = allChildrenPlaced;

                            // To update button in the parent's grid
                            OnPropertyChanged(parent, e);

                            // Raises Action, Style and Icon on the parent so its row redraws the
                            // expander button and style.
                            parent.RaisePropertiesChanged(new[] { "Action", StylePropertyName, "Icon" });
                        }
                    }
                }
            }
        }

        private void DirtyDocument()
        {
            _organizer.OnDataModified(new DocChangedEventArg(null));
        }

        private void Grid_MouseLeaveCell(object sender, RowColEventArgs e)
        {
            var grid = (FlexFlexGrid)sender;

            toolTip.Hide(grid);
        }

        /// <summary>
        /// Chooses how each cell draws: IsRapid shows only for rapidifiable rows not yet placed,
        /// PlaceAccessoryGraphically only for unplaced toggleable accessories, and every other cell
        /// draws as an overlay.
        /// </summary>
        private void Grid_OwnerDrawCell(DeviceGridViewModelBase vm, string prop, OwnerDrawCellEventArgs e)
        {
            if (prop == nameof(vm.IsRapid))
            {
                e.Style.Display = vm.IsRapidifiable && vm.State != ModelState.Placed ?
                    DisplayEnum.TextOnly : DisplayEnum.None;
            }
            else if(prop == nameof(AccessoryViewModel.PlaceAccessoryGraphically))
            {
                e.Style.Display = (vm is AccessoryViewModel accessoryViewModel &&
                                   vm.State != ModelState.Placed && ((AccessoryViewModelFlags)accessoryViewModel.Flags).PlaceGraphically == PlaceGraphicallyState.Toggleable) ?
                    DisplayEnum.TextOnly : DisplayEnum.None;
            }
            else
            {
                e.Style.Display = DisplayEnum.Overlay;
            }
        }

        /// <summary>
        /// Shows a tooltip 16 pixels right of and below the cursor: the row's action tooltip for
        /// column 1 of data rows, and the column's header style UserData text for row 0.
        /// </summary>
        private void Grid_MouseEnterCell(object sender, EventArgs e)
        {
            var grid = (FlexFlexGrid)sender;

            var col = grid.MouseCol;
            var row = grid.MouseRow;

            if (col < 0 || row < 0) return;

            var mousePosition = grid.PointToClient(MousePosition);
            mousePosition.Offset(16, 16);

            if (col == 1 && row > 0)
            {
                if (grid.Rows[row].UserData is DeviceGridViewModelBase vm)
                {
                    toolTip.Show(vm.ActionTooltip, grid, mousePosition);
                }
            }

            if (row == 0)
            {
                var s = (string)grid.Cols[col].StyleFixedNew.UserData;
                toolTip.Show(s, grid, mousePosition);
            }
        }

        /// <summary>
        /// Collapse stays enabled while either grid has an expanded row, and expand while either
        /// grid has a collapsed row.
        /// </summary>
        private void Grid_AfterCollapseExpandChanged(object sender, EventArgs e)
        {
            btnCollapse.Enabled = !fgConnectableObjects.AllRowsCollapsed() || !fgConnections.AllRowsCollapsed();
            btnExpand.Enabled = !fgConnectableObjects.AllRowsExpanded() || !fgConnections.AllRowsExpanded();
        }

        /// <summary>
        /// Sync selection is offered only when some selected row in either grid is already placed.
        /// </summary>
        private void Grid_AfterSelectionChanged(object sender, EventArgs e)
        {
            btnSynchronizeSelection.Enabled =
                fgConnectableObjects.GetSelectedViewModels().Any(x => x.IsPlaced) ||
                fgConnections.GetSelectedViewModels().Any(x => x.IsPlaced);
        }


        /// <summary>
        /// Opens the wizard with the current settings when their import path is valid, otherwise
        /// with the settings read fresh from the loader for the organizer.
        /// </summary>
        private void btnReloadFile_Click(object sender, EventArgs e)
        {
            var projImpSettings = ProjectImportSettings;
            if (projImpSettings != null && projImpSettings.IsImportPathValid())
            {
                ShowProjectImportWizard(projImpSettings);
            }
            else
            {
                // The file seems to be invalid, so lets use the updated project from organizer.
                ShowProjectImportWizard(PlatformProjectLoader.GetProjectImportSettings(_organizer));
            }
        }

        /// <summary>
        /// Runs a full import after the wizard returns OK: store the new settings, build the
        /// progress, reload platform data, import layout spaces, and auto-place if asked. The
        /// finish callbacks and the history clear run in finally, even when an import step fails.
        /// </summary>
        public void ShowProjectImportWizard(PlatformCore.ProjectImport.ProjectImportSettings importSettings)
        {
            var form = new P8ProjectImportWizard(importSettings);
            if (form.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                // Throws if SetBeforeQUADATOProjectImportStarted was not called, since the
                // delegate is invoked directly.
                _beforeQUADATOProjectImportStarted();

                // The settings are stored before the progress and the reload, because both read
                // them from the organizer.
                PlatformProjectLoader.SetProjectImportSettings(_organizer, form.ImportSettings);

                InitializeQuadatoImportProgressBar(form.ImportSettings);
                CurrentQuadatoImportProgress.StartReadingQuadaToProject();
                // Reloads platform data with a full update and a progress bar but no wait cursor.
                ReloadProject(true, false, true, false);

                // Import Layout Spaces
                if (_organizer != null && !CurrentQuadatoImportProgress.IsCanceled)
                {
                    // Counted again after the reload so that the layout-space step matches the
                    // freshly loaded platform data.
                    var stepsToImport = CalculateStepsToImport(ProjectImportSettings);
                    ((MultiStepProgress)CurrentQuadatoImportProgress)[ImportEnclosuresStepIndex].Steps = stepsToImport;
                    CurrentQuadatoImportProgress.StartImportingLayoutSpaces();
                    ImportProPanelLayoutSpaces(ProjectImportSettings);

                    // Auto-placement runs only if the layout-space phase was not canceled and the
                    // filter asks for it; it then uses progress step 2, which exists only in that
                    // case.
                    if (!CurrentQuadatoImportProgress.IsCanceled &&
                        ProjectImportSettings.ImportFilter.ProPanelImportSettings.AutoPlaceTerminals)
                    {
                        var connectablePartsToPlace = ObtainConnectablePartsToAutoplace();
                        AutoPlaceConnectableParts(connectablePartsToPlace);
                    }
                }

                CurrentQuadatoImportProgress.Stop();
            }
            catch (LibraryProviderConnectionException exception)
            {
                ((MultiStepProgress)CurrentQuadatoImportProgress)?.Stop();

                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, FlexMessageBox.Buttons.OK, exception.Message);
            }
            finally
            {
                // Throws if no after-import handler was added; it also clears the organizer's
                // history after every import attempt.
                _afterQUADATOProjectImportFinished();
                _organizer.ClearHistory();
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            UpdatePanel(false);
        }

        /// <summary>
        /// After the user confirms, removes platform properties and data from the organizer between
        /// start and end dispose events, then empties the panel.
        /// </summary>
        private void btnDetachProject_Click(object sender, EventArgs e)
        {
            var result = FlexMessageBox.Warning(FlexMessageBox.Buttons.OK_CANCEL,
                "Designer",
                "P8ImportPanel.DetachPlatformProjectWarning");

            if (result == DialogResult.OK)
            {
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.PlatformStartDisposeModelChanged, this, null);

                PlatformProjectRemover.RemovePlatformProperties(_organizer);
                PlatformProjectRemover.RemovePlatformData(_organizer);

                ResetPanel();

                btnCollapse.Enabled = false;
                btnExpand.Enabled = false;

                Singleton<EventProvider>.Instance.Invoke(NamedEvents.PlatformEndDisposeModelChanged, this, null);
            }
        }

        /// <summary>
        /// Marks the document dirty only for user changes, not while a reload sets the checkbox,
        /// and always writes the new state into the import settings.
        /// </summary>
        private void chbAutoPlaceWires_CheckedChanged(object sender, EventArgs e)
        {
            if (!_blockDirtyDocument)
            { 
               DirtyDocument(); 
            }
            // This goes through the ProjectImportSettings getter, so the value lands on whatever
            // object the loader returns for the organizer.
            ProjectImportSettings.AutoResolveWires = chbAutoPlaceWires.Checked;
        }

        /// <summary>
        /// Clears the text and the filter and switches back to the find button; unlike the text
        /// binding, it does not expand or collapse rows.
        /// </summary>
        private void txtSearch_CancelSearchClick(object sender, EventArgs e)
        {
            fgConnections.BeginUpdate();
            fgConnectableObjects.BeginUpdate();
            
            var textBox = (TextBoxStd)sender;
            textBox.ResetText();
            _panelViewModel.Filter = string.Empty;
            ShowSearchFindButton(textBox);
            
            fgConnections.EndUpdate();
            fgConnectableObjects.EndUpdate();
        }

        /// <summary>
        /// Applies the typed filter the same way as the text binding: expand all rows, filter, then
        /// collapse both grids. Empty text is ignored.
        /// </summary>
        private void txtSearch_SearchClick(object sender, EventArgs e)
        {
            var textBox = (TextBoxStd)sender;
            if (textBox == null || textBox.Text.Equals(string.Empty)) return;

            fgConnections.BeginUpdate();
            fgConnectableObjects.BeginUpdate();
            _bindingConnectableObjects?.GridWithTreeview.ExpandAllRows();
            _bindingConnections?.GridWithTreeview.ExpandAllRows();
            _panelViewModel.Filter = textBox.Text;
            ShowSearchCancelButton(textBox);
            fgConnections.EndUpdate();
            fgConnectableObjects.EndUpdate();
            fgConnections.CollapseAllRows();
            fgConnectableObjects.CollapseAllRows();
        }

        /// <summary>
        /// On entering the search box, puts the caret at the end of any existing text instead of
        /// selecting it.
        /// </summary>
        private void txtSearch_EnterControl(object sender, EventArgs e)
        {
            TextBoxStd textBox = sender as TextBoxStd;
            if (textBox == null || textBox.TextLength == 0)
                return;
            textBox.SelectionLength = 0;
            textBox.SelectionStart = textBox.TextLength;
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            fgConnectableObjects.ExpandAllRows();
            fgConnections.ExpandAllRows();
            btnExpand.Enabled = false;
            btnCollapse.Enabled = true;
        }

        private void btnCollapse_Click(object sender, EventArgs e)
        {
            fgConnectableObjects.CollapseAllRows();
            fgConnections.CollapseAllRows();
            btnExpand.Enabled = true;
            btnCollapse.Enabled = false;
        }

        /// <summary>
        /// Selects in the designer the placed objects behind the rows selected in both grids,
        /// skipping skipped and deletion-marked rows. The grid selection is stored and restored
        /// around the run.
        /// </summary>
        private void btnSynchronizeSelection_Click(object sender, EventArgs e)
        {
            fgConnectableObjects.StoreSelectedRows();
            fgConnections.StoreSelectedRows();

            var viewModels = fgConnectableObjects.GetSelectedViewModels().ToList();
            viewModels.AddRange(fgConnections.GetSelectedViewModels());

            ExecuteViewModels(
                viewModels.Where(vm => !vm.IsSkipped && !vm.MarkedForDeletion).ToList(),
                DataModelActionType.Select
            );

            fgConnectableObjects.RestoreSelectedRows();
            fgConnections.RestoreSelectedRows();
        }

        #endregion Events_Handler

        #region Dispose
        /// <summary>
        /// Binding objects and the manager are disposed only when disposing with a components
        /// container; the searcher reference is dropped so the panel no longer holds it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();

                _bindingManager.Dispose();
                _bindingConnectableObjects?.Dispose();
                _bindingConnections?.Dispose();
                _platformDataSearcher = null;
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Component Designer generated code
        /// <summary>
        /// Owns the components created with it, including langRes1 and toolTip, and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnReload;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpConnectors;
        private QUADATO.Harness.Primitives.StdControls.GroupBoxStd groupBoxFlex2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// Its designer Name is "fgConnectors", which is also the key for its style resource
        /// string.
        /// </summary>
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGridTreeSupport fgConnectableObjects;
        /// <summary>
        /// Its designer Name is "fgWires", which is also the key for its style resource string.
        /// </summary>
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGridTreeSupport fgConnections;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnUpdate;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtSearchC;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtFileName;
        private QUADATO.Harness.Core.FlexHelpProvider helpProvider1;
        private DevComponents.DotNetBar.LabelX lblCommandText;
        private System.Windows.Forms.ToolTip toolTip;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chbAutoPlaceWires;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnDetachProject;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnExpand;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnCollapse;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnSynchronizeSelection;

        /// <summary>
        /// Lays the panel out in a five-column table: file name with detach, reload and update
        /// buttons on the first row, search with expand, collapse and sync buttons on the second,
        /// the two grid group boxes below, and the command label last. Expand, collapse, sync and
        /// detach start disabled and auto place wires starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(P8ImportPanel));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtSearchC = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.groupBoxFlex2 = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.fgConnections = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGridTreeSupport();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.chbAutoPlaceWires = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.grpConnectors = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.fgConnectableObjects = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGridTreeSupport();
            this.lblCommandText = new DevComponents.DotNetBar.LabelX();
            this.txtFileName = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.btnUpdate = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.btnReload = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.btnExpand = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.btnCollapse = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.btnSynchronizeSelection = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnDetachProject = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxFlex2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgConnections)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.grpConnectors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgConnectableObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 49.39F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.61F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.txtFileName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnExpand, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnCollapse, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnSynchronizeSelection, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtSearchC, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnDetachProject, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnReload, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnUpdate, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpConnectors, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxFlex2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCommandText, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.tableLayoutPanel1, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(486, 632);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // txtSearchC
            // 
            this.txtSearchC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchC.Border.Class = "TextBoxBorder";
            this.txtSearchC.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSearchC.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("txtSearchC.ButtonCustom.Image")));
            this.txtSearchC.ButtonCustom.Tooltip = "";
            this.txtSearchC.ButtonCustom.Visible = true;
            this.txtSearchC.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("txtSearchC.ButtonCustom2.Image")));
            this.txtSearchC.ButtonCustom2.Tooltip = "";
            this.txtSearchC.IsControlInvalid = false;
            this.txtSearchC.Location = new System.Drawing.Point(369, 29);
            this.langRes1.SetLRSable(this.txtSearchC, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.tableLayoutPanel1.SetColumnSpan(this.txtSearchC, 2);
            this.txtSearchC.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.txtSearchC.Name = "txtSearchC";
            this.txtSearchC.Size = new System.Drawing.Size(114, 21);
            this.txtSearchC.TabIndex = 5;
            this.txtSearchC.ButtonCustomClick += new System.EventHandler(this.txtSearch_SearchClick);
            this.txtSearchC.ButtonCustom2Click += new System.EventHandler(this.txtSearch_CancelSearchClick);
            this.txtSearchC.Enter += new System.EventHandler(this.txtSearch_EnterControl);
            // 
            // groupBoxFlex2
            // 
            this.groupBoxFlex2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxFlex2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxFlex2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxFlex2, 5);
            this.groupBoxFlex2.Controls.Add(this.fgConnections);
            this.groupBoxFlex2.Controls.Add(this.tableLayoutPanel3);
            this.groupBoxFlex2.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupBoxFlex2.DrawTitleBox = false;
            this.groupBoxFlex2.IsControlInvalid = false;
            this.groupBoxFlex2.Location = new System.Drawing.Point(3, 325);
            this.langRes1.SetLRSable(this.groupBoxFlex2, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.groupBoxFlex2.Name = "groupBoxFlex2";
            this.groupBoxFlex2.Padding = new System.Windows.Forms.Padding(5);
            this.groupBoxFlex2.Size = new System.Drawing.Size(480, 273);
            this.groupBoxFlex2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxFlex2.Style.BackColorGradientAngle = 90;
            this.groupBoxFlex2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxFlex2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxFlex2.Style.BorderBottomWidth = 1;
            this.groupBoxFlex2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxFlex2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxFlex2.Style.BorderLeftWidth = 1;
            this.groupBoxFlex2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxFlex2.Style.BorderRightWidth = 1;
            this.groupBoxFlex2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxFlex2.Style.BorderTopWidth = 1;
            this.groupBoxFlex2.Style.CornerDiameter = 4;
            this.groupBoxFlex2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxFlex2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupBoxFlex2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxFlex2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxFlex2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxFlex2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxFlex2.TabIndex = 13;
            this.groupBoxFlex2.Text = "Wires / Cables";
            // 
            // fgConnections
            // 
            this.fgConnections.AllowDeselect = true;
            this.fgConnections.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.fgConnections.BackColor = System.Drawing.Color.WhiteSmoke;
            this.fgConnections.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.fgConnections.ColumnInfo = "10,1,0,0,0,90,Columns:0{Width:0;}\t1{Width:25;}\t2{Width:25;}\t";
            this.fgConnections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fgConnections.DoubleClickTreeBehaviour = true;
            this.fgConnections.ExtendLastCol = true;
            this.fgConnections.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.fgConnections.IsControlInvalid = false;
            this.fgConnections.Location = new System.Drawing.Point(5, 31);
            this.langRes1.SetLRSable(this.fgConnections, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.fgConnections.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.fgConnections.Name = "fgWires";
            this.fgConnections.Rows.DefaultSize = 18;
            this.fgConnections.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.fgConnections.Size = new System.Drawing.Size(464, 215);
            this.fgConnections.StyleInfo = resources.GetString("fgWires.StyleInfo");
            this.fgConnections.TabIndex = 15;
            this.fgConnections.AfterCollapse += new C1.Win.C1FlexGrid.RowColEventHandler(this.Grid_AfterCollapseExpandChanged);
            this.fgConnections.AfterSelChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.Grid_AfterSelectionChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel3.ColumnCount = 8;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.Controls.Add(this.chbAutoPlaceWires, 6, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(5, 5);
            this.langRes1.SetLRSable(this.tableLayoutPanel3, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(464, 26);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // chbAutoPlaceWires
            // 
            this.chbAutoPlaceWires.AutoSize = true;
            this.chbAutoPlaceWires.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbAutoPlaceWires.Checked = true;
            this.chbAutoPlaceWires.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbAutoPlaceWires.CheckValue = "Y";
            this.chbAutoPlaceWires.FocusCuesEnabled = false;
            this.chbAutoPlaceWires.IsControlInvalid = false;
            this.chbAutoPlaceWires.Location = new System.Drawing.Point(3, 3);
            this.langRes1.SetLRSable(this.chbAutoPlaceWires, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.chbAutoPlaceWires.Name = "chbAutoPlaceWires";
            this.chbAutoPlaceWires.Size = new System.Drawing.Size(102, 16);
            this.chbAutoPlaceWires.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbAutoPlaceWires.TabIndex = 14;
            this.chbAutoPlaceWires.Text = "Auto place wires";
            this.chbAutoPlaceWires.CheckedChanged += new System.EventHandler(this.chbAutoPlaceWires_CheckedChanged);
            // 
            // grpConnectors
            // 
            this.grpConnectors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpConnectors.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpConnectors.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tableLayoutPanel1.SetColumnSpan(this.grpConnectors, 5);
            this.grpConnectors.Controls.Add(this.fgConnectableObjects);
            this.grpConnectors.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpConnectors.DrawTitleBox = false;
            this.grpConnectors.IsControlInvalid = false;
            this.grpConnectors.Location = new System.Drawing.Point(3, 53);
            this.langRes1.SetLRSable(this.grpConnectors, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.grpConnectors.Name = "grpConnectors";
            this.grpConnectors.Padding = new System.Windows.Forms.Padding(5);
            this.grpConnectors.Size = new System.Drawing.Size(480, 266);
            this.grpConnectors.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpConnectors.Style.BackColorGradientAngle = 90;
            this.grpConnectors.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpConnectors.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpConnectors.Style.BorderBottomWidth = 1;
            this.grpConnectors.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpConnectors.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpConnectors.Style.BorderLeftWidth = 1;
            this.grpConnectors.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpConnectors.Style.BorderRightWidth = 1;
            this.grpConnectors.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpConnectors.Style.BorderTopWidth = 1;
            this.grpConnectors.Style.CornerDiameter = 4;
            this.grpConnectors.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpConnectors.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpConnectors.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpConnectors.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpConnectors.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpConnectors.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpConnectors.TabIndex = 9;
            this.grpConnectors.Text = "Connectors";
            // 
            // fgConnectableObjects
            // 
            this.fgConnectableObjects.AllowDeselect = true;
            this.fgConnectableObjects.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.fgConnectableObjects.BackColor = System.Drawing.Color.WhiteSmoke;
            this.fgConnectableObjects.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.fgConnectableObjects.ColumnInfo = "10,1,0,0,0,90,Columns:0{Width:0;}\t1{Width:25;}\t2{Width:25;}\t";
            this.fgConnectableObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fgConnectableObjects.DoubleClickTreeBehaviour = true;
            this.fgConnectableObjects.ExtendLastCol = true;
            this.fgConnectableObjects.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.fgConnectableObjects.IsControlInvalid = false;
            this.fgConnectableObjects.Location = new System.Drawing.Point(5, 5);
            this.langRes1.SetLRSable(this.fgConnectableObjects, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.fgConnectableObjects.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.fgConnectableObjects.Name = "fgConnectors";
            this.fgConnectableObjects.Rows.DefaultSize = 18;
            this.fgConnectableObjects.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.fgConnectableObjects.Size = new System.Drawing.Size(464, 234);
            this.fgConnectableObjects.StyleInfo = resources.GetString("fgConnectors.StyleInfo");
            this.fgConnectableObjects.TabIndex = 10;
            this.fgConnectableObjects.AfterCollapse += new C1.Win.C1FlexGrid.RowColEventHandler(this.Grid_AfterCollapseExpandChanged);
            this.fgConnectableObjects.AfterSelChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.Grid_AfterSelectionChanged);
            // 
            // lblCommandText
            // 
            this.lblCommandText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCommandText.BackColor = System.Drawing.SystemColors.Info;
            this.lblCommandText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblCommandText, 5);
            this.lblCommandText.Location = new System.Drawing.Point(3, 604);
            this.langRes1.SetLRSable(this.lblCommandText, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.lblCommandText.Name = "lblCommandText";
            this.lblCommandText.PaddingLeft = 5;
            this.lblCommandText.PaddingRight = 5;
            this.lblCommandText.PaddingTop = 5;
            this.lblCommandText.Size = new System.Drawing.Size(480, 25);
            this.lblCommandText.TabIndex = 1;
            this.lblCommandText.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // txtFileName
            // 
            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.txtFileName, 2);
            this.txtFileName.Enabled = true;
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Location = new System.Drawing.Point(66, 3);
            this.langRes1.SetLRSable(this.txtFileName, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(352, 21);
            this.txtFileName.TabIndex = 1;
            this.txtFileName.TabStop = false;
            this.txtFileName.AutomaticEllipsis = QUADATO.Harness.Primitives.StdControls.TextBoxStd.EllipsisStyle.Path;
            // 
            // btnUpdate
            // 
            this.btnUpdate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUpdate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnUpdate.Image = QUADATO.Harness.Designer.Properties.Resources._16_ProcessTasks;
            this.btnUpdate.IsControlInvalid = false;
            this.btnUpdate.Location = new System.Drawing.Point(459, 3);
            this.langRes1.SetLRSable(this.btnUpdate, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnUpdate.Size = new System.Drawing.Size(24, 21);
            this.btnUpdate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnUpdate.SymbolSize = 12F;
            this.btnUpdate.TabIndex = 4;
            this.btnUpdate.Tooltip = "#Reload imported file";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnReload
            // 
            this.btnReload.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnReload.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnReload.Image = ((System.Drawing.Image)(resources.GetObject("btnReload.Image")));
            this.btnReload.IsControlInvalid = false;
            this.btnReload.Location = new System.Drawing.Point(429, 3);
            this.langRes1.SetLRSable(this.btnReload, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.btnReload.Name = "btnReload";
            this.btnReload.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnReload.Size = new System.Drawing.Size(24, 21);
            this.btnReload.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnReload.SymbolSize = 12F;
            this.btnReload.TabIndex = 3;
            this.btnReload.Tooltip = "#Reload selected file";
            this.btnReload.Click += new System.EventHandler(this.btnReloadFile_Click);
            // 
            // btnExpand
            // 
            this.btnExpand.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExpand.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnExpand.Image = QUADATO.Harness.Designer.Properties.Resources._16_Expand.ToBitmap();
            this.btnExpand.IsControlInvalid = false;
            this.btnExpand.Location = new System.Drawing.Point(429, 3);
            this.langRes1.SetLRSable(this.btnExpand, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnExpand.Size = new System.Drawing.Size(24, 21);
            this.btnExpand.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnExpand.SymbolSize = 12F;
            this.btnExpand.TabIndex = 6;
            this.btnExpand.Tooltip = "#Expand all components";
            this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
            this.btnExpand.Enabled = false;
            // 
            // btnCollapse
            // 
            this.btnCollapse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCollapse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCollapse.Image = QUADATO.Harness.Designer.Properties.Resources._16_Collapse.ToBitmap();
            this.btnCollapse.IsControlInvalid = false;
            this.btnCollapse.Location = new System.Drawing.Point(429, 3);
            this.langRes1.SetLRSable(this.btnCollapse, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnCollapse.Size = new System.Drawing.Size(24, 21);
            this.btnCollapse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCollapse.SymbolSize = 12F;
            this.btnCollapse.TabIndex = 7;
            this.btnCollapse.Tooltip = "#Collapse all components";
            this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
            this.btnCollapse.Enabled = false;
            // 
            // btnSynchronizeSelection
            // 
            this.btnSynchronizeSelection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSynchronizeSelection.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSynchronizeSelection.Image = QUADATO.Harness.Designer.Properties.Resources._16_Synchronize.ToBitmap();
            this.btnSynchronizeSelection.IsControlInvalid = false;
            this.btnSynchronizeSelection.Location = new System.Drawing.Point(429, 3);
            this.langRes1.SetLRSable(this.btnSynchronizeSelection, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.btnSynchronizeSelection.Name = "btnSynchronizeSelection";
            this.btnSynchronizeSelection.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnSynchronizeSelection.Size = new System.Drawing.Size(24, 21);
            this.btnSynchronizeSelection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSynchronizeSelection.SymbolSize = 12F;
            this.btnSynchronizeSelection.TabIndex = 8;
            this.btnSynchronizeSelection.Tooltip = "#Synchronize selection";
            this.btnSynchronizeSelection.Click += new System.EventHandler(this.btnSynchronizeSelection_Click);
            this.btnSynchronizeSelection.Enabled = false;
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "P8ImportPanel";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // helpProvider1
            // 
            this.langRes1.SetLRSable(this.helpProvider1, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            // 
            // toolTip
            // 
            this.langRes1.SetLRSable(this.toolTip, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            // 
            // btnDetachProject
            // 
            this.btnDetachProject.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDetachProject.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDetachProject.Enabled = false;
            this.btnDetachProject.Image = QUADATO.Harness.Designer.Properties.Resources._16_Delete;
            this.btnDetachProject.IsControlInvalid = false;
            this.btnDetachProject.Location = new System.Drawing.Point(399, 3);
            this.langRes1.SetLRSable(this.btnDetachProject, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.btnDetachProject.Name = "btnDetachProject";
            this.btnDetachProject.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnDetachProject.Size = new System.Drawing.Size(24, 21);
            this.btnDetachProject.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDetachProject.SymbolSize = 12F;
            this.btnDetachProject.TabIndex = 2;
            this.btnDetachProject.Tooltip = "Detach the platform project";
            this.btnDetachProject.Click += new System.EventHandler(this.btnDetachProject_Click);
            // 
            // P8ImportPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.Name = "P8ImportPanel";
            this.Size = new System.Drawing.Size(486, 632);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBoxFlex2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fgConnections)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.grpConnectors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fgConnectableObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
