/*
 * Builds the action lists that grid view models in the platform import panel hand to action
 * processors, and keeps each row's occurrence id, flags and state in step with the occurrence
 * found through PlatformDataSearcher. PrepareAction wraps one view model and goes through
 * PrepareMultiAction, which drops blocked rows. For Select and ZoomTo it returns entries for the
 * rows' own lines followed by one execute entry. For other actions it collects non-placed lines,
 * adds harness entries for Place, and adds linked connection entries when AutoResolveWires is set.
 * Main article lines are swapped for their parent lines on these paths.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.Import.P8Import;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.Enums;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.PlatformCore.DataModels.Interfaces;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public static class PartViewModelExtensions
    {
        public static List<ActionProcessorData> PrepareAction(
            this DeviceGridViewModelBase vm,
            DataModelActionType actionType,
            PlatformDataSearcher platformDataSearcher,
            ProjectImportSettings settings)
        {
            // Wrapping the single view model in a list means it passes through the same blocking
            // filter as a multi-selection.
            return PrepareMultiAction(new List<DeviceGridViewModelBase> { vm }, actionType, platformDataSearcher, settings);
        }

        public static List<ActionProcessorData> PrepareMultiAction(
            this List<DeviceGridViewModelBase> vms,
            DataModelActionType actionType,
            PlatformDataSearcher platformDataSearcher,
            ProjectImportSettings settings)
        {
            var actionHandlerDataList = new List<ActionProcessorData>();
            // Null rows, rows without a data model, and rows that are deleted, skipped or marked
            // for deletion contribute nothing to any branch below.
            var validVms = vms.Where(vm => vm?.DataModel != null && !vm.HasBlockActions()).ToList();

            if (actionType == DataModelActionType.Place)
            {
                // For Place, harness entries are added first and only for rows that are not
                // placed, so they precede the line entries in the result.
                actionHandlerDataList.AddRange(PrepareHarnessesForPlace(validVms.WhereNot(vm => vm.IsPlaced), platformDataSearcher));
            }

            //For select or zoomto only the models themselves are prepared, main articles are replaced by their parent lines.
            if (actionType is DataModelActionType.ZoomTo or DataModelActionType.Select)
            {
                List<BaseLine> dataModels = validVms.Select(vm => vm.DataModel).WhereNotNull().
                        Select(dm => dm is MainArticleLine ? dm.GetParentLine() : dm).ToList();
                actionHandlerDataList.AddRange(dataModels.Select(modelLine => modelLine.GetActionHandlerData(actionType)));

                if (actionType == DataModelActionType.ZoomTo)
                {
                    // A single entry with no model, ZoomToExecute or SelectExecute by action type,
                    // is appended after all line entries.
                    actionHandlerDataList.Add(new ActionProcessorData(null, DataModelActionType.ZoomToExecute));
                }
                else
                {
                    actionHandlerDataList.Add(new ActionProcessorData(null, DataModelActionType.SelectExecute));
                }

                // Static flag shared with SelectOccurrenceModelHandler, set after the list is
                // built; this branch returns here, so the harness and wire steps never run for
                // Select or ZoomTo.
                SelectOccurrenceModelHandler.FirstOcc = true;

                return actionHandlerDataList;
            }

            // A parent and its main article can both map to the same parent line here; such
            // repeats are left to the Distinct at the end.
            var objectsInAction = validVms.SelectMany(vm => vm.GetAllNonPlacedModelLines(actionType)).WhereNotNull().Select(dm => dm is MainArticleLine ? dm.GetParentLine() : dm).ToList();
            actionHandlerDataList.AddRange(objectsInAction.Select(modelLine => modelLine.GetActionHandlerData(actionType))); //Prepare all non placed model lines
            // Wires are resolved only when the setting is on and the action is Place or Replace;
            // other actions get just the line entries.
            if (settings.AutoResolveWires)
            {
                if (actionType == DataModelActionType.Place || actionType == DataModelActionType.Replace)
                {
                    actionHandlerDataList.AddRange(PrepareAutoPlaceWires(objectsInAction));
                }
            }

            // Null entries, such as those GetActionHandlerData returns for a null line, are
            // removed, and Distinct drops entries that ActionProcessorData treats as equal.
            return actionHandlerDataList.WhereNotNull().Distinct().WhereNotNull().ToList();
        }

        private static IEnumerable<ActionProcessorData> PrepareAutoPlaceWires(List<BaseLine> objectsInAction)
        {
            // Takes the action lines plus the children of InEdge lines, maps main articles to
            // parents, keeps only FunctionLine instances and gathers their linked connections.
            var connectionsToPlace = objectsInAction.Concat(objectsInAction.Where(line => line.ImportType == ImportType.InEdge).
                                    SelectMany(line => line.GetChildrenLines())).Select(obj => obj is MainArticleLine ? obj.GetParentLine() : obj).OfType<FunctionLine>().
                                    SelectMany(co => co.LinkedConnections).ToList();
            // Accessory children of those connections are added, then a line survives only if it
            // is both IIgnorable and not ignored and IDeleteable and not marked for deletion; a
            // line implementing neither interface is dropped.
            return connectionsToPlace.Concat(connectionsToPlace.SelectMany(cl => cl.GetChildrenInFilter().Where(l => l is AccessoryLine))).
                WhereNotNull().Distinct().WhereNotNull().Where(cl =>
                {
                    if (cl is IIgnorable { Ignored: false } && cl is IDeleteable deleteableCl)
                    {
                        return !deleteableCl.MarkedForDeletion;
                    }
                    return false;
                }).Select(connectionLine => connectionLine.GetActionHandlerData(DataModelActionType.Place));
        }

        /// <summary>
        /// Returns the model of the view model if it is not placed and, for import, the models of all
        /// children for place that are not placed.
        /// </summary>
        public static IEnumerable<BaseLine> GetAllNonPlacedModelLines(this DeviceGridViewModelBase vm, DataModelActionType actionType)
        {
            var dataModel = vm.DataModel;
            // Returns null rather than an empty list; PrepareMultiAction never reaches this
            // because it filters rows without a data model first.
            if (dataModel == null) return null;

            var objectsInAction = new List<BaseLine>();
            // The row's own line is skipped when placed, but for Place its children are still
            // scanned, so a placed parent can still bring in unplaced descendants.
            if (!vm.IsPlaced)
                objectsInAction.Add(dataModel);

            if (actionType == DataModelActionType.Place)
            {
                objectsInAction.AddRange(vm.GetAllChildrenForPlaceExceptMainArticles().WhereNot(childVM => childVM.IsPlaced).Select(v => v.DataModel));
            }
            return objectsInAction;
        }

        public static void UpdateItemFlags(this DeviceGridViewModelBase vm, FlexDesigner org, PlatformDataSearcher platformDataSearcher, bool lightUpdate)
        {
            // A main article row acts on its parent row, so the occurrence, id and flags belong to
            // the parent part.
            var attachedModelVM = vm is MainArticleViewModel ? vm.Parent : vm;
            var dataModel = attachedModelVM.DataModel;
            var occ = platformDataSearcher.FindOccurrence(dataModel);

            // A deleted or skipped row proceeds only when an occurrence exists, and then its marks
            // are cleared; with no occurrence it returns before anything is touched.
            if (vm.HasBlockActionsForUpdate() && !vm.TryToResolveBlockVsOcc(occ))
                return;

            // Set to null when no occurrence is found, which clears a stale id; IsRapid is left
            // unchanged in that case.
            attachedModelVM.OccId = occ?.ID;
            if (occ != null)
                attachedModelVM.IsRapid = occ.RapidPrototype;

            //We do not update flags for main articles because the partNumber belongs to the parent part,
            //and we cant update flags for placeholder objects because the designerOcc isnt created yet.
            if (dataModel is not MainArticleLine && dataModel is not PinParentLine && occ != null)
            {
                var updater = new OccurrenceUpdater(occ, dataModel, platformDataSearcher);
                // Update commands are executed immediately, one after another, before the flags
                // are refreshed.
                updater.GetUpdateCommands(lightUpdate).ForEach(cmd => cmd.Execute());
            }
            // Runs even when occ is null, so flags are refreshed for unplaced rows too.
            attachedModelVM.UpdateFlags(org, occ, platformDataSearcher);
        }

        public static void UpdateItemState(this DeviceGridViewModelBase vm, FlexDesigner org)
        {
            var attachedModelVM = vm is MainArticleViewModel ? vm.Parent : vm;
            attachedModelVM.UpdateState(org);
        }

        public static ActionProcessorData GetActionHandlerData(
            this BaseLine model, DataModelActionType actionType)
        {
            // CeasedLine and any other non-null line produce the same entry; only a null line
            // yields null.
            if (model is CeasedLine)
            {
                return new ActionProcessorData(model, actionType);
            }
            if (model == null) return null;
            return new ActionProcessorData(model, actionType);
        }

        private static IEnumerable<DeviceGridViewModelBase> GetAllChildrenForPlaceExceptMainArticles(this DeviceGridViewModelBase vm)
        {
            // Depth-first: each child is yielded before its own descendants, recursing through
            // every level.
            var children = vm.GetAllActiveChildrenForPlace();
            foreach (var child in children)
            {
                yield return child;
                foreach (var grandChild in child.GetAllChildrenForPlaceExceptMainArticles())
                {
                    yield return grandChild;
                }
            }
        }

        private static IEnumerable<ActionProcessorData> PrepareHarnessesForPlace(IEnumerable<DeviceGridViewModelBase> vms, PlatformDataSearcher platformDataSearcher)
        {
            // EmptyIfNull lets a null harness sequence give no entries instead of failing in
            // Select.
            return vms.Select(vm => vm.DataModel).GetHarnessLinesForPlace(platformDataSearcher).EmptyIfNull().Select(harness => harness.GetActionHandlerData(DataModelActionType.Place));
        }

        private static IEnumerable<HarnessLine> GetHarnessLinesForPlace(this IEnumerable<BaseLine> models, PlatformDataSearcher platformDataSearcher)
        {
            // Only harnesses with no existing occurrence are placed; several rows under one
            // harness each yield it, and the repeats reach the final Distinct.
            return models.Select(m => m.GetHarnessLine()).Where(harnessLine => harnessLine != null && platformDataSearcher.FindOccurrence(harnessLine) == null);
        }

        public static GridMembership GetGridMembership(this DeviceGridViewModelBase vm)
        {
            var gridMembershipType = vm.GetGridMembershipType();
            // Undefined maps to no membership rather than a GridMembership with an Undefined type.
            if (gridMembershipType == GridMembershipType.Undefined)
                return null;
            return new GridMembership(vm.Level, gridMembershipType);
        }

        public static GridMembershipType GetGridMembershipType(this DeviceGridViewModelBase vm)
        {
            // Order matters: cable and connection lines go to the connections grid, harness lines
            // to both grids, every other ObjectLine to the connectable grid.
            if (vm.DataModel is ObjectLine)
            {
                if (vm.DataModel is CableLine or ConnectionLine)
                {
                    return GridMembershipType.ConnectionsGrid;
                }

                if (vm.DataModel is HarnessLine)
                {
                    return GridMembershipType.Both;
                }

                return GridMembershipType.ConnectableGrid;
            }

            if (vm is RemovedPartViewModel)
            {
                if (vm?.DataModel is not CeasedLine obsoleteLine) return GridMembershipType.Undefined;
                // For an accessory on an empty clip the type is inherited by recursing up through
                // parents; reaching a row without a parent gives Undefined.
                if (obsoleteLine.ImportType == ImportType.AccessoryToEmptyClip) //if its empty clip, get it from the ancestors
                {
                    var parentVm = vm.Parent;

                    if (parentVm == null)
                    {
                        return GridMembershipType.Undefined;
                    }

                    return GetGridMembershipType(parentVm);
                }

                // Other ceased import types are looked up in GridMembership's table; a type
                // missing from it falls through to Undefined.
                if (GridMembership.ImportTypeGridMembership.TryGetValue(obsoleteLine.ImportType, out var accessoryGridMembership))
                {
                    return accessoryGridMembership;
                }
            }

            return GridMembershipType.Undefined;
        }

        public static IEnumerable<DeviceGridViewModelBase> GetAllValidChildren(this DeviceGridViewModelBase vm)
        {
            return vm.ChildrenRecursively.Where(child => child.DataModel != null && !child.HasBlockActions()).EmptyIfNull();
        }

        /// <summary>
        /// An OR logic bool to determine whether a model has actions that should block other actions on it.
        /// Which means that it not only block other actions, but also prevent the update of it's flags.
        /// </summary>
        public static bool HasBlockActions(this DeviceGridViewModelBase vm)
        {
            // Unlike HasBlockActionsForUpdate, this also counts the Deleted state, so a deleted
            // row is kept out of actions but can still have its flags updated.
            return vm.MarkedForDeletion || vm.IsSkipped ||
                   vm.State == ModelState.Deleted;
        }

        /// <summary>
        /// This method is checking block actions that should forbid the update of flags.
        /// </summary>
        public static bool HasBlockActionsForUpdate(this DeviceGridViewModelBase vm)
        {
            return vm.MarkedForDeletion || vm.IsSkipped;
        }

        public static bool AnyChildPlaced(this DeviceGridViewModelBase vm)
        {
            // Checks descendants at every depth; a row with no children gives false.
            return vm.ChildrenRecursively.Any(child => child.State == ModelState.Placed);
        }

        public static bool AnyChildSkipped(this DeviceGridViewModelBase vm)
        {
            return vm.ChildrenRecursively.Any(child => child.IsSkipped);
        }

        public static bool AnyChildMarkedForDeletion(this DeviceGridViewModelBase vm)
        {
            return vm.ChildrenRecursively.Any(child => child.MarkedForDeletion);
        }

        /// <summary>
        /// Returns false if there is no occurrence. Otherwise clears the deletion and skip marks and returns true.
        /// </summary>
        public static bool TryToResolveBlockVsOcc(this DeviceGridViewModelBase vm, BaseOccurrence occ)
        {
            if (occ == null)
            {
                return false;
            }

            // Marks are cleared on the row passed in; when UpdateItemFlags is given a main article
            // row, that row is cleared, not its parent.
            if (vm.MarkedForDeletion)
            {
                vm.MarkedForDeletion = false;
            }

            if (vm.IsSkipped)
            {
                vm.IsSkipped = false;
            }

            return true;
        }
    }
}
