/*
 * Holds the string keys that name the platform import panel's context-menu items, plus static
 * helpers that decide which items apply to the rows selected in the grid. GetSelectedViewModels
 * yields the view models behind the selected rows. Each IsFor predicate tests a single view model.
 * SetTwoStateItemVisibility then shows or hides one of a paired set of items on a
 * SimpleContextMenu by name.
 */
using System.Collections.Generic;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Core;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.ContextMenu
{
    public class ContextMenuItems
    {
        internal const string Ignore = "Ignore";
        internal const string Include = "Include";

        internal const string Place = "Place";
        internal const string Replace = "Replace";
        internal const string Reconnect = "Reconnect";
        internal const string Delete = "Delete";

        internal const string ZoomTo = "ZoomTo";
        internal const string SynchronizeSelection = "SynchronizeSelection";

        internal const string MarkForDeletion = "MarkForDeletion";
        internal const string UnmarkForDeletion = "UnmarkForDeletion";
        internal const string CollapseAll = "CollapseAll";
        internal const string ExpandAll = "ExpandAll";

        internal const string GoToBaseline = "GoToBaseline";
    }

    public static class ContextMenuSupport
    {
        /// <summary>
        /// Lazily yields the view model stored in each selected row's UserData, in the order of
        /// Rows.Selected. Rows whose UserData is null or not a DeviceGridViewModelBase are skipped,
        /// so the result can be shorter than the selection or empty.
        /// </summary>
        public static IEnumerable<DeviceGridViewModelBase> GetSelectedViewModels(this FlexFlexGrid flexGrid)
        {
            var selectedRows = flexGrid.Rows.Selected;
            for (var i = 0; i < selectedRows.Count; i++)
            {
                if (selectedRows[i].UserData is DeviceGridViewModelBase vm)
                {
                    yield return vm;
                }
            }
        }

        /// <summary>
        /// A row can be placed only when no block action applies, it is not already placed and its
        /// flags do not block placing.
        /// </summary>
        public static bool IsForPlace(DeviceGridViewModelBase vm)
        {
            return !vm.HasBlockActions()
                   && !vm.Flags.Placed
                   && vm.Flags.IsNotBlockedForPlacing;
        }

        public static bool IsForReplace(DeviceGridViewModelBase vm)
        {
            return !vm.HasBlockActions()
                   && vm.Flags.ForReplace;
        }

        public static bool IsForReconnect(DeviceGridViewModelBase vm)
        {
            return !vm.HasBlockActions()
                   && vm.Flags.ForReconnect;
        }

        /// <summary>
        /// Only a RemovedPartViewModel in state NeedDelete qualifies; any other view model type
        /// returns false whatever its state.
        /// </summary>
        public static bool IsForDelete(DeviceGridViewModelBase vm)
        {
            return vm is RemovedPartViewModel && vm.State == ModelState.NeedDelete;
        }

        public static bool IsForSelectSync(DeviceGridViewModelBase vm, PlatformDataSearcher searcher)
        {
            // With no searcher, or when no occurrence is found for the data model, visibility
            // defaults to true, so any placed row qualifies. A found but hidden occurrence
            // excludes the row.
            return vm.Flags.Placed && (searcher?.FindOccurrence(vm.DataModel)?.Visible ?? true);
        }

        /// <summary>
        /// Shows at most one item of the pair. If nothing can be set to the negative state, both
        /// are hidden. Otherwise the item named positiveItemName shows when not all rows are
        /// positive, and negativeItemName shows when all are. Example: allHavePositiveState true
        /// makes showPositiveItem true, which is applied to negativeItemName, so only that item is
        /// visible.
        /// </summary>
        public static void SetTwoStateItemVisibility(SimpleContextMenu scm, string negativeItemName, string positiveItemName, bool allHavePositiveState, bool canBeAnyItemSetToNegativeState)
        {
            bool showNegativeItem = false;
            bool showPositiveItem = false;
            if (canBeAnyItemSetToNegativeState)
            {
                showNegativeItem = !allHavePositiveState;
                showPositiveItem = allHavePositiveState;
            }

            scm.SetItemVisibility(positiveItemName, showNegativeItem);
            scm.SetItemVisibility(negativeItemName, showPositiveItem);
        }

        /// <summary>
        /// Walks up the Parent chain recursively and returns the first view model whose parent is
        /// null or a HarnessViewModel: the row directly under a harness, or the root itself. A view
        /// model that already meets this test is returned unchanged.
        /// </summary>
        public static DeviceGridViewModelBase FindTopPlacableParent(DeviceGridViewModelBase vm)
        {
            if (vm.Parent == null || vm.Parent is HarnessViewModel)
            {
                return vm;
            }

            return FindTopPlacableParent(vm.Parent);
        }
    }
}
