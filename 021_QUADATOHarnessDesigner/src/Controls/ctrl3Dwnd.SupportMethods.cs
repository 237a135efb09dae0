/*
 * Supports the 3D designer control by refreshing context actions and running autocheck after
 * commands, and by adding each successfully placed library part to a last-placed bookmark list.
 * Command history changes and finished commands both run the base handler first, then the
 * selection-independent action refresh, then autocheck. It also wires tree-view icons through an
 * IoC-registered provider keyed per organizer, builds the task and import bottom panels, and fills
 * the electric configuration combo with a leading all-configurations entry. Render quality and
 * render mode actions write the choice to settings, raise Settings_Changed and re-render the
 * current view.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.Tasks;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.FormsDebug;
using QUADATO.Harness.AppCore.FormsDebug.InputFaker;
using QUADATO.Harness.AppCore.StudioCommon.TreeView;
using QUADATO.Harness.AppCore.Tasks;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Autocheck;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.UIFactory;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Algorithms;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Designer.Controls
{
    public partial class ctrl3Dwnd : BaseStudioControl
    {
        /// <summary>
        /// The split action is enabled in two cases: exactly one item is selected, it is a
        /// non-oriented control point, and that point can be split; or nothing is selected and at
        /// least one such point anywhere can be split. For example, with two items selected, nonCp
        /// stays null and WSblank is false, so the action is disabled.
        /// </summary>
        private void SetContextMenuActions_SplitBundle()
        {
            OccNonOrientedControlPoint nonCp = null;

            if (_organizer.SelectSet.Count == 1)
                nonCp = _organizer.SelectSet.SelectedItem as OccNonOrientedControlPoint;

            // This is computed whatever the selection is, by scanning the control points slaved to
            // every bundle in the organizer; Any stops at the first splittable point.
            var WS =
                _organizer.GetOrganizerOccurrences<OccBundle, OccBundle>()
                        .SelectMany(b => _organizer.GetSlavedOccsIs<OccNonOrientedControlPoint, OccNonOrientedControlPoint>(b))
                        .Where(cp => CmdD3DSplitBundle.CanSplitBundleAtPoint(cp))
                        .Any()
            ;

            var WSblank = _organizer.SelectSet.Count == 0;

            acSplitBundle.Enabled =
                (nonCp != null && CmdD3DSplitBundle.CanSplitBundleAtPoint(nonCp)) || (WSblank && WS);
        }

        /// <summary>
        /// Holds the context-action refreshes that do not depend on the current selection. It is
        /// called from both command event handlers below.
        /// </summary>
        private void SetContextMenuActions_SSindependent()
        {
            SetContextMenuActions_SplitBundle();
        }
        protected override void _CommandInvoker_HistoryChanged(object sender, EventArgs e)
        {
            base._CommandInvoker_HistoryChanged(sender, e);

            SetContextMenuActions_SSindependent();
            AutocheckAfteCommand();
        }

        /// <summary>
        /// After the shared refresh and autocheck, this records the part of a successful library
        /// placement in the last-placed list.
        /// </summary>
        protected override void _CommandInvoker_CommandFinished(object sender, CommandFinishedEventArgs e)
        {
            base._CommandInvoker_CommandFinished(sender, e);

            SetContextMenuActions_SSindependent();
            AutocheckAfteCommand();

            var cmdPl = e.Command as ILibraryPlaceCommand;
            // It continues only for library place commands that did not finish unsuccessfully and
            // that carry a non-empty part identifier; every other command stops here.
            if (cmdPl == null || e.Command.Status == CommandStatus.FINISHED_UNSUCCESSFUL || cmdPl.PartGuidVer.isEmpty())
                return;

            // Without a library provider there is no active connection path to store with the
            // bookmark.
            if (!LibrarySystem.LibraryProviderExists)
                return;

            GenericPart part = _organizer.LibraryPool.GetEntity(cmdPl.PartGuidVer, true, false).ExportGenericPart();
            if (part == null)
                return;

            // The last constructor argument is true only when the created occurrence exists and is
            // a BaseGraphOcc.
            _lastPlaced.ItemList.Add(new BookmarkItem(part, LibrarySystem.Provider.ActiveConnection.Path,
                (((ICreateOccCommand)cmdPl).CreatedOccurrenceSorted != null && ((ICreateOccCommand)cmdPl).CreatedOccurrenceSorted.Occurrence is BaseGraphOcc)));

            // Raises the list's change notification after the add.
            _lastPlaced.ItemList.OnDataChange();
        }

        protected override string GetLrsName()
        {
            return "ctrl3Dwnd";
        }

        protected override UserControlFactory CreateUserControlFactory()
        {
            return new UserControlFactory_Designer(GetTreeViewImgIndex, _occTreeView);
        }

        /// <summary>
        /// After the base cleanup, this closes three kinds of form: bundle inner organization forms
        /// whose Designer is this organizer, path ending forms that share this control's select
        /// set, and every open InputFaker form whatever its owner.
        /// </summary>
        protected override void CloseAllAssociatedRedPillWindows()
        {
            base.CloseAllAssociatedRedPillWindows();
            GetApplicationForms<BundleInnerOrganization>()
                .Where(bio => bio.Designer == _organizer)
                .OfType<Form>()
                .Concat(
                    GetApplicationForms<PathEndingInfos>()
                        .Where(pei => pei.SelectSet == _organizer.SelectSet)
                )
                .Concat(GetApplicationForms<InputFaker>())
                .ToArray()
                .ForEach(frm => frm.Close());
        }

        internal void SetGeneratedPreview()
        {
            _nvgProps.Preview = _organizer.CommonProps.Preview;
        }

        protected virtual IGraphicsControl CreateGraphicsControl_internal()
        {
            return null;
        }

        /// <summary>
        /// Supplies the icon index for a tree node. Senders that are not occurrence tree nodes get
        /// the fixed index 32767 and no lookup.
        /// </summary>
        internal void occTreeView_ImageRequest(object sender, EventArgs<int> e)
        {
            var node = sender as DatTreeNodeEx<BaseOccurrence>;
            if (node == null)
            {
                e.Object = 32767;
                return;
            }
            // When the node has a parent ID, the parent occurrence is found by that ID and passed
            // to the icon provider, so the index can depend on the parent; root nodes pass null.
            var parentOcc = node.ParentID != null ? SelfControler<BaseOccurrence>.FindInstance(node.ParentID) : null;

            OccurrenceIconProvider iconprv = new OccurrenceIconProvider();
            e.Object = iconprv.GetTreeViewImgIndexEx(node.Data, parentOcc);
        }

        /// <summary>
        /// Parentless lookup used by the user control factory and by the IoC-registered
        /// IconProvider lambda.
        /// </summary>
        internal static int GetTreeViewImgIndex(BaseOccurrence occ)
        {
            OccurrenceIconProvider iconprv = new OccurrenceIconProvider();
            return iconprv.GetTreeViewImgIndexEx(occ, null);
        }

        internal static int GetTreeViewImgIndexByType(OCC_TYPE type)
        {
            OccurrenceIconProvider iconprv = new OccurrenceIconProvider();
            return iconprv.GetTreeViewImgIndexByType(type);
        }

        /// <summary>
        /// If the current settings document is not a DesignerSettings, the change is only flagged
        /// as delayed and nothing is rendered.
        /// </summary>
        protected virtual void flexDesigner_DesignerSettingsChanged(object sender, EventArgs e)
        {
            DesignerSettings designerSettings = StudioSettings.Instance.ActualDocument as DesignerSettings;
            if (designerSettings == null)
            {
                _delayedSettingsChange = true;
                return;
            }
            BundleDiamAlg bndlAlg = designerSettings.BundleDiameterAlg;
            // A changed bundle diameter algorithm is cached and triggers a recalculation of all
            // bundles and control points. The view is rendered whether or not the algorithm
            // changed.
            if (bndlAlg != _bndlAlg)
            {
                _bndlAlg = bndlAlg;
                (_organizer as FlexDesigner).UpdateAllBundlesAndCPs();
            }
            GraphicsControl.Render();
        }

        private void nvgProps_ContentChanged(object sender, EventArgs e)
        {
            this.Modified = true;
        }

        private void nvgGenInfo_ContentChanged(object sender, EventArgs e)
        {
            this.Modified = true;
        }

        private void nvgGobalSearch_BeforeSearchStart(object sender, EventArgs e)
        {
            // Before a global search starts, the handler of action1 runs first.
            action1_Execute(this, EventArgs.Empty);
        }

        /// <summary>
        /// Highlights the placement button that matches the categories of a started command.
        /// Categories are mapped to action controls, non-radio and null results are dropped, and
        /// duplicates are removed. For example, Part and Uncategorized both map to acCmdPlacePart
        /// and collapse to one control. When SingleOrDefaultSafe returns null, the buttons are left
        /// unchanged.
        /// </summary>
        private void HighlightButtonByCategory(CategoryType[] types)
        {
            var actionRadio = types
                   .Select(GetActionControlByCategory)
                   .OfType<ActionControlRadio>()
                   .Distinct()
                   .SingleOrDefaultSafe();

            if (actionRadio == null)
                return;

            CheckActionRadio(actionRadio);
        }

        /// <summary>
        /// Part and Uncategorized share the place-part button, and categories not listed return
        /// null. The dictionary indexer throws KeyNotFoundException if a listed action has no entry
        /// in _actionControlsDict.
        /// </summary>
        private ActionControlBase GetActionControlByCategory(CategoryType typ)
        {
            switch (typ)
            {
                case CategoryType.Part: return _actionControlsDict[acCmdPlacePart];
                case CategoryType.Connector:
                    return _actionControlsDict[acCmdPlaceConnector];
                case CategoryType.Wire: return _actionControlsDict[acCmdPlaceWire];
                case CategoryType.Splice: return _actionControlsDict[acPlaceSplice];
                case CategoryType.Fuse: return _actionControlsDict[acPlaceFuse];
                case CategoryType.Light: return _actionControlsDict[acPlaceLight];
                case CategoryType.Capacitor: return _actionControlsDict[acPlaceCapacitor];
                case CategoryType.Resistor: return _actionControlsDict[acPlaceResistor];
                case CategoryType.Cable: return _actionControlsDict[acPlaceCable];
                case CategoryType.LeadingPart: return _actionControlsDict[acCmdPlaceLeadingPart];
                case CategoryType.Tie: return _actionControlsDict[acPlaceTie];
                case CategoryType.SurfaceProtection: return _actionControlsDict[acPlaceSurfProt];
                case CategoryType.FlexTube: return _actionControlsDict[acPlaceFlexTubing];
                case CategoryType.WrapTape: return _actionControlsDict[acPlaceWrap];
                case CategoryType.Loom: return _actionControlsDict[acPlaceLoom];
                case CategoryType.Terminal: return _actionControlsDict[acAddTermin];
                case CategoryType.Label: return _actionControlsDict[acPlaceLabel];
                case CategoryType.CavityPlug: return _actionControlsDict[acAddPlug];
                case CategoryType.CavitySeal: return _actionControlsDict[acAddSeal];
                case CategoryType.MultiplePinSeal: return _actionControlsDict[acPlaceMultiPinSeal];
                case CategoryType.CustomAttached: return _actionControlsDict[acAddAttached];
                case CategoryType.Assembly: return _actionControlsDict[acPlaceAssembly];
                case CategoryType.BraidedSleeve: return _actionControlsDict[acPlaceBraidedSleeve];
                case CategoryType.ShrinkTube: return _actionControlsDict[acPlaceShrinkTubing];
                case CategoryType.Uncategorized: return _actionControlsDict[acCmdPlacePart];
                case CategoryType.FlatCable: return _actionControlsDict[acCmdPlaceFlatCable];
                default:
                    return null;
            }
        }

        private void _taskView_AfterProcessTask(object sender, EventArgs e)
        {
        }

        private void _taskView_BeforeProcessTask(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Registers one singleton IconProvider per organizer under that organizer's tree-view key.
        /// The HasInstance check stops a second call from replacing an existing registration, and
        /// the factory lambda delays creating the provider until it is first resolved.
        /// </summary>
        private void RegisterTreeviewIconProvider()
        {
            if (!SimpleIoCContainer.HasInstance(typeof(IconProvider),
                FlexBaseOrganizer.GetTreeviewIoCKey(_organizer)))
            {
                SimpleIoCContainer.Register(
                    typeof(IconProvider),
                    LifeDefinition.Singleton,
                    () => new IconProvider(icons, (obj) => GetTreeViewImgIndex(obj as BaseOccurrence)),
                    FlexBaseOrganizer.GetTreeviewIoCKey(_organizer));
            }
        }

        /// <summary>
        /// Removes the registration under the same per-organizer key used by
        /// RegisterTreeviewIconProvider.
        /// </summary>
        private void UnregisterTreeviewIconProvider()
        {
            SimpleIoCContainer.DeRegister(typeof(IconProvider), FlexBaseOrganizer.GetTreeviewIoCKey(_organizer));
        }

        /// <summary>
        /// Returns the configuration whose Id matches the designer's current configuration ID,
        /// otherwise the first entry, and null for an empty list. In FillElConfigCombo the list
        /// always starts with the all-configurations entry, so a missing match selects that entry.
        /// </summary>
        private ElectricConfiguration GetDefaultElConfiguration(List<ElectricConfiguration> elCfgs)
        {
            ElectricConfiguration result = null;

            foreach (ElectricConfiguration elCfg in elCfgs)
            {
                if (elCfg.Id == (_organizer as FlexDesigner).CurrentElConfigurationID)
                {
                    result = elCfg;
                    break;
                }
            }

            if (result == null && elCfgs.Count > 0)
            {
                result = elCfgs[0];
            }
            return result;
        }
        /// <summary>
        /// Creates the task view and the import panel and docks them into their containers. The
        /// panel's callbacks switch between the import and command docks, highlight buttons through
        /// HighlightButtonByCategory, and run the before and after project import handlers.
        /// </summary>
        private void CreateBottomBarAutoHide()
        {
            _taskController = new TaskViewController(_organizer, new Tasks.TaskSearcherWS(_organizer));
            _taskView = new TaskView(_taskController) { Dock = DockStyle.Fill };
            pDCTasks.Controls.Add(_taskView);

            _p8Panel = new P8ImportPanel(_organizer as FlexDesigner);
            _p8Panel.Dock = DockStyle.Fill;
            _p8Panel.SetP8PanelActivateAction(new Action(SelectP8ImportDock));
            _p8Panel.SetCommandBarActivateAction(new Action(SelectCommandDock));
            _p8Panel.SetOnCommandStartedAction(new Action<CategoryType[]>(HighlightButtonByCategory));
            _p8Panel.SetBeforeQUADATOProjectImportStarted(new Action(BeforeQUADATOProjectImportStarted));
            _p8Panel.SetAfterQUADATOProjectImportFinished(new Action(AfterQUADATOProjectImportFinished));
            pDcP8Container.Controls.Add(_p8Panel);
        }


        /// <summary>
        /// The flag marks the item and selection changes below as programmatic; it is cleared once
        /// the default selection has been restored.
        /// </summary>
        private void FillElConfigCombo()
        {
            this._elDoNotReactOnElCfgUpdate = true;

            FlexVariant variant = this._organizer.Project.GetVariant(_organizer as FlexDesigner);
            // The variant is read fully when needed, so ElConfigurations holds every configuration
            // before the list is built.
            if (variant.ReaderStatus != DataReaderStatus.Full)
                variant.Read(DataReaderRequest.Full);
            List<ElectricConfiguration> elCfgs = new List<ElectricConfiguration>();

            // A synthetic first entry that uses the same localized text for two constructor
            // arguments and an empty string for the other. It always sits at index 0 ahead of the
            // variant's configurations.
            elCfgs.Add(new ElectricConfiguration(
                Singleton<LRS>.Instance["Studio", "AllConfigurations", "AllConfigurations"],
                "",
                Singleton<LRS>.Instance["Studio", "AllConfigurations", "AllConfigurations"],
                null));

            elCfgs.AddRange(variant.ElConfigurations);

            ActionControlCombo combo = _actionControlsDict[acConfigurations] as ActionControlCombo;
            // The selection is cleared before the items are removed, so it never points at an item
            // that is no longer in the list.
            combo.SelectedItem = null;
            combo.Items.Clear();

            foreach (ElectricConfiguration elCfg in elCfgs)
            {
                combo.Items.Add(elCfg);
            }

            // The combo is told explicitly that its item list changed, after every item has been
            // added.
            combo.OnItemListChanged();

            ElectricConfiguration elConfig = GetDefaultElConfiguration(elCfgs);
            if (elConfig != null)
            {
                // When a default exists, it is selected and the selection-changed notification is
                // raised explicitly.
                combo.SelectedItem = elConfig;
                combo.OnSelectedItemChanged();
            }
            this._elDoNotReactOnElCfgUpdate = false;

            // The configuration action's enabled state depends only on whether variants and
            // options are available, not on how many configurations were loaded.
            _actionControlsDict[acConfigurations].Action.Enabled = Lamparna.Instance.IsVariantAndOptionsAvailable();
        }

        /// <summary>
        /// Each Imp_SetUp setter below stores one import file or template path in the studio
        /// settings.
        /// </summary>
        private void Imp_SetUpWireSet(string path)
        {
            StudioSettings.Instance.Path_ImportWire = path;
        }

        private void Imp_SetUpCnnSet(string path)
        {
            StudioSettings.Instance.Path_ImportConnector = path;
        }

        private void Imp_SetUpCnnNamesSet(string path)
        {
            StudioSettings.Instance.Path_ImportConnectorNames = path;
        }

        private void Imp_SetUpBundleSet(string path)
        {
            StudioSettings.Instance.Path_ImportBundles = path;
        }

        private void Imp_SetUpWire_TmplSet(string path)
        {
            StudioSettings.Instance.Path_ImportWireTemplate = path;
        }

        private void Imp_SetUpCnn_TmplSet(string path)
        {
            StudioSettings.Instance.Path_ImportConnectorTemplate = path;
        }

        private void Imp_SetUpCnnNames_TmplSet(string path)
        {
            StudioSettings.Instance.Path_ImportConnectorNamesTemplate = path;
        }

        private void Imp_SetUpBundle_TmplSet(string path)
        {
            StudioSettings.Instance.Path_ImportBundlesTemplate = path;
        }

        /// <summary>
        /// Does nothing when the requested quality equals the cached one. Otherwise it updates both
        /// the default setting and the cache, raises Settings_Changed, and applies the quality to
        /// the current view and renders it.
        /// </summary>
        private void ChangeRenderQuality(Quality quality)
        {
            if (quality == _curQuality)
                return;

            Settings.DefaultQuality = _curQuality = quality;

            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Settings_Changed, Settings.Common, null);

            GraphicsControl_New gc = _organizer.CurrentView as GraphicsControl_New;
            gc.Quality = quality;
            gc.Render();
        }

        /// <summary>
        /// Keeps the show-task-list action in step with the visibility of the task dock item.
        /// </summary>
        private void dCITask_VisibleChanged(object sender, EventArgs e)
        {
            DockItemVisibleChanged(dCITask, _actionControlsList, acShowTaskList);
        }

        private void dCiP8ContainerItem_VisibleChanged(object sender, EventArgs e)
        {
            DockItemVisibleChanged(dCiP8ContainerItem, _actionControlsList, acShowP8);
        }

        /// <summary>
        /// Reapplies the stored default quality; ChangeRenderQuality returns early when that
        /// matches the cached quality.
        /// </summary>
        private void acRenderQuality_Execute(object sender, EventArgs e)
        {
            ChangeRenderQuality(Settings.DefaultQuality);
        }

        private void acWorst_Execute(object sender, EventArgs e)
        {
            ChangeRenderQuality(Quality.Worst);
        }

        private void acLow_Execute(object sender, EventArgs e)
        {
            ChangeRenderQuality(Quality.Low);
        }

        private void acStandard_Execute(object sender, EventArgs e)
        {
            ChangeRenderQuality(Quality.Standard);
        }

        private void acHigh_Execute(object sender, EventArgs e)
        {
            ChangeRenderQuality(Quality.High);
        }

        private void acBest_Execute(object sender, EventArgs e)
        {
            ChangeRenderQuality(Quality.Best);
        }

        /// <summary>
        /// Unlike ChangeRenderQuality, there is no equality check here, so every call raises
        /// Settings_Changed and renders again.
        /// </summary>
        private void ChangeRenderMode(RenderMode mode)
        {

            Settings.DefaultRenderMode = _curRenderMode = mode;
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Settings_Changed, Settings.Common, null);
            _organizer.CurrentView.RenderMode = mode;
            _organizer.CurrentView.Render();
        }


        private void acRenderMode_Execute(object sender, EventArgs e)
        {
            ChangeRenderMode(Settings.DefaultRenderMode);
        }

        /// <summary>
        /// Chooses the solid render mode that matches the configured shading model; any other
        /// shading model leaves the mode unchanged.
        /// </summary>
        private void acSolid_Execute(object sender, EventArgs e)
        {
            switch (Settings.Common.GraphicsSettings3D.ShadingModel)
            {
                case ShadingModel.Flat:
                    ChangeRenderMode(RenderMode.Flat);
                    break;
                case ShadingModel.Gooch:
                    ChangeRenderMode(RenderMode.Gooch);
                    break;
                case ShadingModel.Gouraud:
                    ChangeRenderMode(RenderMode.Gouraud);
                    break;
                case ShadingModel.Phong:
                    ChangeRenderMode(RenderMode.Phong);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same mapping as the solid action, but using the with-edges variant of each mode.
        /// </summary>
        private void acSolidWire_Execute(object sender, EventArgs e)
        {
            switch (Settings.Common.GraphicsSettings3D.ShadingModel)
            {
                case ShadingModel.Flat:
                    ChangeRenderMode(RenderMode.FlatWithEdges);
                    break;
                case ShadingModel.Gooch:
                    ChangeRenderMode(RenderMode.GoochWithEdges);
                    break;
                case ShadingModel.Gouraud:
                    ChangeRenderMode(RenderMode.GouraudWithEdges);
                    break;
                case ShadingModel.Phong:
                    ChangeRenderMode(RenderMode.PhongWithEdges);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Wireframe mode does not depend on the shading model.
        /// </summary>
        private void acWire_Execute(object sender, EventArgs e)
        {
            ChangeRenderMode(RenderMode.Wireframe);
        }

        #region Autocheck
        /// <summary>
        /// Raises the AfterOperation autocheck trigger for this organizer after each command event.
        /// </summary>
        private void AutocheckAfteCommand()
        {
            Singleton<Autocheck>.Instance.TriggerEvent(Trigger.AfterOperation, _organizer);
        }
        #endregion
        /// <summary>
        /// Shows the organizer's relations together with the import panel's base lines. _p8Panel is
        /// created in CreateBottomBarAutoHide, so that method must have run before this one.
        /// </summary>
        private void actTreview_Execute(object sender, EventArgs e)
        {
            RelationViewer viewer = new RelationViewer();
            viewer.LoadOcc(_organizer);
            viewer.BaseLines = _p8Panel.GetAllBaseLines();
            viewer.Show();
        }

        private void acDBGHoopsSave_Execute(object sender, EventArgs e)
        {
            // The scene save runs as a command through RunCommand and is not called directly on
            // the graphics control.
            RunCommand(new QUADATO.Harness.Actuator.Commands.Common.CmdSaveSceneR(GraphicsControl));
        }

        private void acDBGHoopsCamera_Execute(object sender, EventArgs e)
        {
            GraphicsControl.ToggleCamera();
        }

        private void acDEBUGHoopstree_Execute(object sender, EventArgs e)
        {
            GraphicsControl.ShowRenderableTreeForm(false);
        }
    }
}
