/*
 * Builds and drives right-click menus for the platform import grids. The constructor fills fixed
 * lists of Action objects once. BindContextMenu wraps those same Action objects into a new
 * SimpleContextMenu for each control, adding the base actions first and then the list for the
 * requested menu type. On every popup, ContextMenuPopUp reads the grid's current selection and
 * shows or hides items by their Name. A click handler takes the selected view models from the grid
 * carried in the event args, then either edits their flags in place (skip, deletion mark, tree
 * collapse) or filters and deduplicates them and hands the list, with a DataModelActionType, to
 * the callback supplied to the constructor.
 */
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.FormsDebug;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.Enums;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels;
using QUADATO.Harness.Designer.Properties;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.MenuItems;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.ContextMenu
{
    public class ContextMenu
    {
        #region fields

        /// <summary>
        /// Menu items present on every bound menu. Each tuple pairs an Action with the flag passed
        /// unchanged as the second argument of SimpleContextMenu.AddMenuItem; every entry added
        /// here uses false.
        /// </summary>
        private readonly List<Tuple<Action, bool>> _baseContextMenuActions =
            new List<Tuple<Action, bool>>();

        /// <summary>
        /// Added only for ContextMenuType.ConnectableParts; the constructor does not fill this
        /// list.
        /// </summary>
        private readonly List<Tuple<Action, bool>> _connectablePartContextMenuActions =
            new List<Tuple<Action, bool>>();

        /// <summary>
        /// Added only for ContextMenuType.Connections; it holds the Reconnect action.
        /// </summary>
        private readonly List<Tuple<Action, bool>> _connectionContextMenuActions =
            new List<Tuple<Action, bool>>();

        /// <summary>
        /// Callback that carries out the grid-level actions Place, Replace, Reconnect, Delete,
        /// ZoomTo and Select on an already filtered list of view models.
        /// </summary>
        private readonly Action<List<DeviceGridViewModelBase>, DataModelActionType> _executeViewModels;
        /// <summary>
        /// Used only by the popup, to decide through IsForSelectSync whether SynchronizeSelection
        /// and ZoomTo are shown.
        /// </summary>
        private readonly PlatformDataSearcher _searcher;
        private readonly FlexDesigner _organizer;
        /// <summary>
        /// Created on first use by GoToBaseline and created again if the previous window was
        /// disposed, so repeated clicks reuse one viewer.
        /// </summary>
        private RelationViewer? _relationViewer;

        #endregion fields

        #region constructors

        /// <summary>
        /// The action lists are filled once here, and every menu later bound shares these same
        /// Action instances and their Execute handlers.
        /// </summary>
        public ContextMenu(Action<List<DeviceGridViewModelBase>, DataModelActionType> executeViewModels,
            PlatformDataSearcher searcher, FlexDesigner organizer)
        {
            _searcher = searcher;
            _executeViewModels = executeViewModels;
            _organizer = organizer;

            // The GoToBaseline entry is added only if RedPillMod.IsActive is true at this point;
            // later changes to that flag only affect the visibility of items that already exist.
            FillBaseContextMenuActions(_baseContextMenuActions);
            FillConnectionContextMenuActions(_connectionContextMenuActions);
        }

        #endregion constructors

        #region public methods

        /// <summary>
        /// Creates a new menu on each call, but wraps the shared Action objects, so binding several
        /// grids does not duplicate any handlers.
        /// </summary>
        public void BindContextMenu(Control parent, ContextMenuType menuType)
        {
            var contextMenu = new SimpleContextMenu(parent)
            {
                PopupContextMenu =
                    (scm, ctrl) => ContextMenuPopUp(scm, ctrl),
            };

            // Base items always come first, so type-specific items appear after them in the menu.
            AddMenuItemsToContextMenu(contextMenu, _baseContextMenuActions);

            switch (menuType)
            {
                case ContextMenuType.ConnectableParts:
                    AddMenuItemsToContextMenu(contextMenu, _connectablePartContextMenuActions);
                    break;

                case ContextMenuType.Connections:
                    AddMenuItemsToContextMenu(contextMenu, _connectionContextMenuActions);
                    break;

                // Any other value gets only the base items.
                default:
                    break;
            }
        }

        /// <summary>
        /// A new ActionMenuItemWrapper is built per Action, so one Action can back items in several
        /// menus at once.
        /// </summary>
        public static void AddMenuItemsToContextMenu(SimpleContextMenu contextMenu,
            List<Tuple<Action, bool>> actions)
        {
            foreach (var actionTuple in actions)
            {
                var menuItem = new ActionMenuItemWrapper(actionTuple.Item1);
                contextMenu.AddMenuItem(menuItem, actionTuple.Item2);
            }
        }

        #endregion public methods

        #region private methods

        private void FillBaseContextMenuActions(List<Tuple<Action, bool>> contextMenu)
        {
            // Ignore and Include share ExecuteExcludeIncludeAction, and MarkForDeletion and
            // UnmarkForDeletion share UnmarkMarkForDeletion; those handlers tell the pair apart by
            // the clicked ButtonItem's Name. The Name values set here are also the keys
            // ContextMenuPopUp uses in SetItemVisibility.
            var action = new Action
            {
                Name = "Ignore",
                Text = Singleton<LRS>.Instance["Designer", "Ignore", "Ignore"]
            };

            action.Execute += ExecuteExcludeIncludeAction;
            contextMenu.Add(Tuple.Create(action, false));

            action = new Action
            {
                Name = "Include",
                Text = Singleton<LRS>.Instance["Designer", "Include", "Include"]
            };

            action.Execute += ExecuteExcludeIncludeAction;
            contextMenu.Add(Tuple.Create(action, false));

            action = new Action
            {
                Name = "Place",
                Text = Singleton<LRS>.Instance["Designer", "P8ImportPanel.Place", "Place"]
            };

            action.Execute += ExecutePlaceAction;
            contextMenu.Add(Tuple.Create(action, false));

            action = new Action
            {
                Name = "Replace",
                Text = Singleton<LRS>.Instance["Designer", "P8ImportPanel.Replace", "Replace"]
            };

            action.Execute += ExecuteReplaceAction;
            contextMenu.Add(Tuple.Create(action, false));

            action = new Action
            {
                Name = "Delete",
                Text = Singleton<LRS>.Instance["Designer", "P8ImportPanel.Delete", "Delete"]
            };

            action.Execute += ExecuteDeleteAction;
            contextMenu.Add(Tuple.Create(action, false));

            action = new Action
            {
                Name = "MarkForDeletion",
                Text = Singleton<LRS>.Instance["Designer", "P8ImportPanel.MarkForDeletion", "MarkForDeletion"]
            };

            action.Execute += UnmarkMarkForDeletion;
            contextMenu.Add(Tuple.Create(action, false));

            action = new Action
            {
                Name = "UnmarkForDeletion",
                Text = Singleton<LRS>.Instance[
                    "Designer", "P8ImportPanel.UnmarkForDeletion", "UnmarkForDeletion"]
            };

            action.Execute += UnmarkMarkForDeletion;
            contextMenu.Add(Tuple.Create(action, false));

            action = new Action
            {
                Name = "ZoomTo",
                Image = Resources._16_ZoomToObject.ToBitmap(),
                Text = Singleton<LRS>.Instance["Designer", "P8ImportPanel.ZoomTo", "ZoomTo"]
            };

            action.Execute += ExecuteZoomToAction;
            contextMenu.Add(Tuple.Create(action, false));

            action = new Action
            {
                Name = "SynchronizeSelection",
                Image = Resources._16_Synchronize.ToBitmap(),
                Text = Singleton<LRS>.Instance["Designer", "P8ImportPanel.SynchronizeSelection",
                    "SynchronizeSelection"]
            };

            action.Execute += ExecuteSynchronizeSelectionAction;
            contextMenu.Add(Tuple.Create(action, false));

            action = new Action
            {
                Name = "CollapseAll",
                Image = Resources._16_Collapse.ToBitmap(),
                Text = Singleton<LRS>.Instance["Designer", "P8ImportPanel.CollapseAll",
                    "CollapseAll"]
            };

            action.Execute += ExecuteCollapseAllAction;
            contextMenu.Add(Tuple.Create(action, false));

            action = new Action
            {
                Name = "ExpandAll",
                Image = Resources._16_Expand.ToBitmap(),
                Text = Singleton<LRS>.Instance["Designer", "P8ImportPanel.ExpandAll",
                    "ExpandAll"]
            };

            action.Execute += ExecuteExpandAllAction;
            contextMenu.Add(Tuple.Create(action, false));

            // A debug-only entry; its visibility is also driven by RedPillMod.IsActive in
            // ContextMenuPopUp.
            if (RedPillMod.IsActive)
            {
                action = new Action
                {
                    Name = "GoToBaseline",
                    Text = "[RedPill] Go to Baseline"
                };

                action.Execute += ExecuteGoToBaselineAction;
                contextMenu.Add(Tuple.Create(action, false));
            }
        }

        /// <summary>
        /// The event args must carry a FlexFlexGrid whose selected rows hold
        /// DeviceGridViewModelBase in UserData, because the casts are not checked.
        /// </summary>
        private void ExecuteGoToBaselineAction(object sender, EventArgs e)
        {
            var baseLines = ((e as EventArgs<Control>)!.Object as FlexFlexGrid)!
                .GetSelectedRows().ToList()
                .Select(r => r.UserData as DeviceGridViewModelBase).ToList()
                .Select(vm => vm!.DataModel).ToList();

            // A viewer the user has closed is disposed, so it must be replaced rather than shown
            // again.
            if (_relationViewer is null || _relationViewer.IsDisposed)
            {
                _relationViewer = new RelationViewer();
            }

            // The viewer is loaded, given the baselines, shown and its button handler run before
            // the selection is applied, so SelectBaselinesAndFunctions works on populated content.
            _relationViewer.LoadOcc(_organizer);
            _relationViewer.BaseLines = _organizer.PlatformData.P8PanelDataModels;
            _relationViewer.Show();
            _relationViewer.FindForm()?.BringToFront();
            _relationViewer.btnOccVsFunctions_Click(this, new EventArgs());

            _relationViewer.SelectBaselinesAndFunctions(baseLines);
        }

        private void FillConnectionContextMenuActions(List<Tuple<Action, bool>> contextMenu)
        {
            var action = new Action
            {
                Name = "Reconnect",
                Text = Singleton<LRS>.Instance["Designer", "P8ImportPanel.Reconnect", "Reconnect"]
            };

            action.Execute += ExecuteReconnectAction;
            contextMenu.Add(Tuple.Create(action, false));
        }

        /// <summary>
        /// Reaching the cast below needs a non-empty list, and GetViewModels only returns a
        /// non-empty list when sender is a ButtonItem. So the cast only runs on a ButtonItem.
        /// </summary>
        private void ExecuteExcludeIncludeAction(object sender, EventArgs e)
        {
            var viewModels = GetViewModels(sender, e).EmptyIfNull().ToList();

            if (viewModels.Count == 0)
            {
                return;
            }

            // Name "Include" clears IsSkipped; any other name, in practice "Ignore", sets it. Rows
            // that are not IsIgnorable are left unchanged.
            var ignoredIncludeValue = !((ButtonItem)sender).Name.Equals("Include");

            viewModels.Where(vm => vm.IsIgnorable).ForEach(vm => vm.IsSkipped = ignoredIncludeValue);
        }

        /// <summary>
        /// The chain is lazy until ToList: selected rows, minus skipped or marked ones, then
        /// IsForPlace, then grouping by top placeable parent so parents precede children.
        /// </summary>
        private void ExecutePlaceAction(object sender, EventArgs e)
        {
            _executeViewModels.Invoke(
                FilterDuplicatedViewModelsForPlace(
                    GetActiveViewModels(
                        GetViewModels(sender, e))
                    .Where(ContextMenuSupport.IsForPlace))
                .ToList(),
                DataModelActionType.Place);
        }

        /// <summary>
        /// Unlike Place, duplicates are collapsed to one entry per parent by
        /// FilterDuplicatedViewModels rather than kept in parent-first order.
        /// </summary>
        private void ExecuteReplaceAction(object sender, EventArgs e)
        {
            _executeViewModels.Invoke(
                FilterDuplicatedViewModels(
                    GetActiveViewModels(
                        GetViewModels(sender, e))
                    .Where(ContextMenuSupport.IsForReplace))
                .ToList(),
                DataModelActionType.Replace);
        }

        private void ExecuteReconnectAction(object sender, EventArgs e)
        {
            _executeViewModels.Invoke(
                FilterDuplicatedViewModels(
                    GetActiveViewModels(
                        GetViewModels(sender, e))
                    .Where(ContextMenuSupport.IsForReconnect))
                .ToList(),
                DataModelActionType.Reconnect);
        }

        /// <summary>
        /// Delete and ZoomTo pass every active selected row with no further filtering or
        /// deduplication.
        /// </summary>
        private void ExecuteDeleteAction(object sender, EventArgs e)
        {
            _executeViewModels.Invoke(
                GetActiveViewModels(
                    GetViewModels(sender, e))
                .ToList(),
                DataModelActionType.Delete);
        }

        private void ExecuteZoomToAction(object sender, EventArgs e)
        {
            _executeViewModels.Invoke(
                GetActiveViewModels(
                    GetViewModels(sender, e))
                .ToList(),
                DataModelActionType.ZoomTo);
        }

        /// <summary>
        /// The grid is taken with unchecked casts, unlike GetViewModels, so this handler requires
        /// event args carrying a FlexFlexGrid. The row selection is stored before the callback and
        /// restored after it.
        /// </summary>
        private void ExecuteSynchronizeSelectionAction(object sender, EventArgs e)
        {
            var grid = ((e as EventArgs<Control>)!.Object as FlexFlexGrid)!;
            grid.StoreSelectedRows();

            _executeViewModels.Invoke(
                GetActiveViewModels(
                    GetViewModels(sender, e))
                .ToList(),
                DataModelActionType.Select);

            grid.RestoreSelectedRows();
        }

        private void ExecuteCollapseAllAction(object sender, EventArgs e)
        {
            // Anything other than a ButtonItem click on a FlexFlexGrid is ignored.
            if (!(sender is ButtonItem && e is EventArgs<Control> eventArgs)
                || !(eventArgs.Object is FlexFlexGrid grid))
            {
                return;
            }

            foreach (Row row in grid.Rows)
            {
                // Only rows that belong to the tree have a Node; other rows are skipped.
                if (row.Node != null)
                    row.Node.Collapsed = true;
            }
        }

        private void ExecuteExpandAllAction(object sender, EventArgs e)
        {
            if (!(sender is ButtonItem && e is EventArgs<Control> eventArgs)
                || !(eventArgs.Object is FlexFlexGrid grid))
            {
                return;
            }

            foreach (Row row in grid.Rows)
            {
                if (row.Node != null)
                    row.Node.Expanded = true;
            }
        }

        /// <summary>
        /// Rows that are already skipped are filtered out first, and only rows that are
        /// IsDeleteable and not yet placed get their mark changed. The name "MarkForDeletion" sets
        /// the mark; any other name clears it.
        /// </summary>
        private void UnmarkMarkForDeletion(object sender, EventArgs e)
        {
            var viewModels = GetViewModels(sender, e).Where(vm => !vm.IsSkipped).EmptyIfNull().ToList();

            if (viewModels.Count == 0)
            {
                return;
            }

            bool markedForDeletion = ((ButtonItem)sender).Name.Equals("MarkForDeletion");

            viewModels.Where(vm => vm.IsDeleteable && !vm.Flags.Placed)
                .ForEach(vm => vm.MarkedForDeletion = markedForDeletion);
        }

        /// <summary>
        /// Active means neither skipped nor marked for deletion. Filtering is deferred until the
        /// caller enumerates.
        /// </summary>
        private IEnumerable<DeviceGridViewModelBase> GetActiveViewModels(
            IEnumerable<DeviceGridViewModelBase> viewModels)
        {
            return viewModels.Where(vm => !vm.IsSkipped && !vm.MarkedForDeletion);
        }

        /// <summary>
        /// A MainArticleViewModel is grouped under its Parent, which must be non-null; any other
        /// row is its own key. A group of one yields that row, and a larger group yields only the
        /// key. Selecting only main article M under P yields M. Selecting P and M, or M1 and M2
        /// both under P, yields just P, even when P itself was not selected.
        /// </summary>
        private IEnumerable<DeviceGridViewModelBase> FilterDuplicatedViewModels(
            IEnumerable<DeviceGridViewModelBase> viewModels)
        {
            var dict = new DictionaryKeyList<DeviceGridViewModelBase, DeviceGridViewModelBase>();

            viewModels.ForEach(vm => dict.Add(vm is MainArticleViewModel ? vm.Parent! : vm, vm));

            foreach (var viewModelKeyValue in dict)
            {
                if (viewModelKeyValue.Value.Count == 1)
                {
                    yield return viewModelKeyValue.Value.First();
                    continue;
                }

                yield return viewModelKeyValue.Key;
            }

            yield break;
        }

        private IEnumerable<DeviceGridViewModelBase> FilterDuplicatedViewModelsForPlace(
            IEnumerable<DeviceGridViewModelBase> viewModels)
        {
            // Groups rows by their top placeable parent. The parent is emitted first when it is
            // selected itself, and then every other member follows. A
            // selection of parent P and child C therefore yields P, C. Order matters here:
            // parents come before their children.
            var dict = new DictionaryKeyList<DeviceGridViewModelBase, DeviceGridViewModelBase>();

            // Every row is keyed by its top placeable parent, which may be the row itself.
            viewModels.ForEach(vm => dict.Add(ContextMenuSupport.FindTopPlacableParent(vm), vm));

            foreach (var viewModelKeyValue in dict)
            {
                // The key is yielded only if it was itself selected; otherwise the group
                // contributes just its other members.
                if (viewModelKeyValue.Value.Any(vm => vm == viewModelKeyValue.Key))
                {
                    yield return viewModelKeyValue.Key;
                }

                foreach (var viewModel in viewModelKeyValue.Value.Where(vm => vm != viewModelKeyValue.Key))
                {
                    yield return viewModel;
                }
            }

            yield break;
        }

        /// <summary>
        /// Returns an empty list instead of null on a mismatched sender or args, so every handler
        /// can chain LINQ on the result safely.
        /// </summary>
        private IEnumerable<DeviceGridViewModelBase> GetViewModels(object sender, EventArgs e)
        {
            if (!(sender is ButtonItem && e is EventArgs<Control> eventArgs)
                || !(eventArgs.Object is FlexFlexGrid grid))
            {
                return new List<DeviceGridViewModelBase>();
            }

            return ContextMenuSupport.GetSelectedViewModels(grid);
        }

        /// <summary>
        /// Runs each time the menu opens, so visibility always reflects the current selection.
        /// </summary>
        private void ContextMenuPopUp(SimpleContextMenu scm, Control ctrl)
        {
            if (!(ctrl is FlexFlexGrid grid) || scm is null)
            {
                return;
            }

            // The four two-state flags start true, and a single qualifying row turns them false.
            // ignore goes false once any eligible row is ignorable. unignose goes false once such
            // a row is also skipped. mark and unmark follow the same pattern for deletion.
            var unignose = true;
            var ignore = true;
            var unmark = true;
            var mark = true;
            var isForPlace = false;
            var isForReplace = false;
            var isForReconnect = false;
            var isDeleteable = false;
            var isSelectSync = false;
            var isRedPillActive = RedPillMod.IsActive;

            var viewModels = ContextMenuSupport.GetSelectedViewModels(grid);

            // The IsFor flags are true if any one selected row qualifies. An empty selection
            // leaves them false and the two-state flags true.
            foreach (var viewModel in viewModels)
            {
                if (ContextMenuSupport.IsForPlace(viewModel)) isForPlace = true;
                if (ContextMenuSupport.IsForReplace(viewModel)) isForReplace = true;
                if (ContextMenuSupport.IsForReconnect(viewModel)) isForReconnect = true;
                if (ContextMenuSupport.IsForDelete(viewModel)) isDeleteable = true;
                if (ContextMenuSupport.IsForSelectSync(viewModel, _searcher)) isSelectSync = true;

                // Rows that are placed, or that have a placed child, take part in neither the
                // ignore check nor the deletion check.
                if (!viewModel.Flags.Placed && !viewModel.AnyChildPlaced())
                {
                    // For example, with row A ignorable and not skipped and row B ignorable and
                    // skipped, both unplaced and unmarked, ignore and unignose both become false,
                    // and the helper gets (false, true) for Ignore and Include.
                    if (viewModel.IsIgnorable && !viewModel.MarkedForDeletion
                        && !viewModel.AnyChildMarkedForDeletion())
                    {
                        ignore = false;

                        if (viewModel.IsSkipped)
                        {
                            unignose = false;
                        }
                    }

                    // Rows with a skipped child are excluded here, so ignoring and deletion
                    // marking do not combine within one subtree.
                    if (viewModel.IsDeleteable && !viewModel.IsSkipped
                        && !viewModel.AnyChildSkipped())
                    {
                        mark = false;

                        if (viewModel.MarkedForDeletion)
                        {
                            unmark = false;
                        }
                    }
                }
            }

            scm.SetItemVisibility("Place", isForPlace);
            scm.SetItemVisibility("Replace", isForReplace);
            scm.SetItemVisibility("Reconnect", isForReconnect);
            scm.SetItemVisibility("Delete", isDeleteable);
            scm.SetItemVisibility("SynchronizeSelection", isSelectSync);
            // ZoomTo shares the SynchronizeSelection condition.
            scm.SetItemVisibility("ZoomTo", isSelectSync);
            // CollapseAll is shown unless every row is already collapsed, and ExpandAll unless
            // every row is already expanded.
            scm.SetItemVisibility("CollapseAll", !grid.AllRowsCollapsed());
            scm.SetItemVisibility("ExpandAll", !grid.AllRowsExpanded());
            scm.SetItemVisibility("GoToBaseline", isRedPillActive);
            // The pair of flags goes to SetTwoStateItemVisibility together with both item names.
            ContextMenuSupport.SetTwoStateItemVisibility(scm, "Ignore", "Include", unignose, !ignore);
            ContextMenuSupport.SetTwoStateItemVisibility(scm, "MarkForDeletion", "UnmarkForDeletion", unmark, !mark);
        }

        #endregion private methods

        #region public enum

        /// <summary>
        /// Chooses which extra action list BindContextMenu appends after the base items.
        /// </summary>
        public enum ContextMenuType
        {
            ConnectableParts,
            Connections,
        }

        #endregion public enum
    }
}
