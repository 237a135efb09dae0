/*
 * Drives a two-phase import of platform data-model items into the designer by queuing one
 * sub-command at a time into a single CmdD3DPlatformImportPanelMulti. The constructor splits the
 * incoming items into function items, connection-related items and zoom/select items.
 * StartProcessing builds the multi command, queues the first sub-command and executes it. Each
 * later sub-command is queued from the AfterExecute handler of the one before it, so items run
 * strictly in sequence. When the function items run out, the connection list is rebuilt against
 * the occurrences that now exist, and OnExecutionEnds finishes or breaks the multi command and
 * reports the final status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Import.P8Import;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.Enums;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.PlatformCore.DataModels.Interfaces;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
    public class ActionProcessor
    {
        private readonly FlexDesigner _org;
        private readonly PlatformDataSearcher _dataSearcher;
        private readonly List<ActionProcessorData> _data;
        /// <summary>
        /// Starts as the connection lines and the accessories whose parent is a connection line; at
        /// the phase switch it is replaced by the filtered, ordered connection work list plus the
        /// zoom/select items.
        /// </summary>
        private List<ActionProcessorData> _linkedConnections;
        /// <summary>
        /// Items with no model, or with a ZoomTo or Select action; they are appended after the
        /// connection items in the second phase.
        /// </summary>
        private readonly List<ActionProcessorData> _zoomToActionData;
        /// <summary>
        /// Index into the current phase's list; -1 means nothing has been taken yet, since
        /// TryGetNextActionData increments before reading.
        /// </summary>
        private int _commandForExecution;
        private HandlerState _handlerState;

        private CmdD3DPlatformImportPanelMulti _multiCommand;

        /// <summary>
        /// Set by StartProcessing and cleared after its single invocation in OnExecutionEnds.
        /// </summary>
        private Action<CommandStatus> OnFinish;

        private readonly Action<CategoryType[]> _onHandledCategoriesChanged;
        private readonly bool _autoPlace;
        private readonly bool _autoPlaceWires;

        /// <summary>
        /// Raised after each sub-command's AfterExecute handling, with the sub-command as sender
        /// and null event args, after any end-of-processing callback has already run.
        /// </summary>
        public CommandEventHandler SubCommandFinished;

        public ActionProcessor([NotNull] FlexDesigner org, [NotNull] PlatformDataSearcher dataSearcher, [NotNull] List<ActionProcessorData> data,
            Action<CategoryType[]> onHandledCategoriesChanged, bool autoPlace, bool autoPlaceWires)
        {
            _org = org;
            _dataSearcher = dataSearcher;
            _onHandledCategoriesChanged = onHandledCategoriesChanged;
            // Function items: drops items with no model, connection lines, accessories whose
            // parent is a connection line, and ZoomTo or Select actions.
            _data = data.WhereNot(d => d.Model == null || d.Model is ConnectionLine || (d.Model is AccessoryLine aline && aline.GetParentLine() is ConnectionLine) || d.ActionType == DataModelActionType.ZoomTo || d.ActionType == DataModelActionType.Select).ToList();
            // Connection items are connection lines and accessories whose parent line is a
            // connection line; occurrence and action-type filtering happens later, in
            // GetValidConnectionActionHandlerData.
            _linkedConnections = data.Where(d => d.Model is ConnectionLine || (d.Model is AccessoryLine aline && aline.GetParentLine() is ConnectionLine && (d.ActionType != DataModelActionType.ZoomTo || d.ActionType != DataModelActionType.Select))).ToList();
            _zoomToActionData = data.Where(d => d?.Model == null || d.ActionType == DataModelActionType.ZoomTo || d.ActionType == DataModelActionType.Select).ToList();

            State = CommandStatus.READY;
            _autoPlace = autoPlace;
            _autoPlaceWires = autoPlaceWires;
        }

        public bool AutoPlace => _autoPlace;

        public bool IsCanceled { get; set; }
        public CommandStatus State { get; private set; }

        private HandlerState InnerState
        {
            get { return _handlerState; }
            // Every phase change resets the index to -1, so the next TryGetNextActionData reads
            // element 0 of the new list.
            set
            {
                _handlerState = value;
                _commandForExecution = -1;
            }
        }

        public void Dispose()
        {
            // Does work only when StartProcessing created the multi command, which is broken
            // before being disposed.
            if (_multiCommand == null)
                return;

            _multiCommand.Break();
            _multiCommand.Dispose();
        }

        public void StartProcessing([NotNull] Action<CommandStatus> onFinish, bool autoPlace, bool shouldKillAllRunningAndSuspendedCommands)
        {
            OnFinish = onFinish;

            Log.WriteVerbose("Starting processing of ActionProcessorData ({0} functions, {1} connections)".FormatMe(_data.Count, _linkedConnections.Count));

            // With nothing in any list, the callback receives FINISHED_UNSUCCESSFUL right away.
            if (_data.IsNullOrEmpty() && _linkedConnections.IsNullOrEmpty() && _zoomToActionData.IsNullOrEmpty())
            {
                OnExecutionEnds(false);
                return;
            }

            var icg = _org.CommandInvoker;
            // Without an invoker the method reports through FailByPET and returns without calling
            // onFinish, so State stays READY.
            if (icg == null)
            {
                RedPillMod.FailByPET("{0} has no Invoker set, skipping execution".FormatMe(nameof(ActionProcessor)));
                return;
            }

            // Every sub-command is added to this one multi command, which carries the undo name
            // set below.
            _multiCommand = new CmdD3DPlatformImportPanelMulti(icg?.InputProvider, _org.CurrentView)
            {
                HandleTreeviewUpdate = true,
                RequiresWaitCursor = false,
                ShouldKillAllRunningAndSuspendedCommands = shouldKillAllRunningAndSuspendedCommands
            };
            _multiCommand.UndoName = "Main P8 panel import MultiCommand";

            // Setting the phase also resets the index, so the first MoveNext reads _data[0].
            InnerState = HandlerState.Functions;
            State = CommandStatus.WORKING;

            // Only the first sub-command is queued here; the rest are queued one by one from
            // SubcommandAfterExecuteHandler as each one finishes.
            if (!MoveNext())
            {
                OnExecutionEnds(false);

                // The FailByPET report is skipped only when _linkedConnections contains entries
                // equal, by ActionProcessorData equality, to both a model-less ZoomToExecute and a
                // model-less SelectExecute item.
                if (!_linkedConnections.Contains(new ActionProcessorData(null, DataModelActionType.ZoomToExecute)) ||
                    !_linkedConnections.Contains(new ActionProcessorData(null, DataModelActionType.SelectExecute)))
                    RedPillMod.FailByPET("{0} has noothing to do (no commands), skipping execution".FormatMe(nameof(ActionProcessor)));

                return;
            }

            // This argument is separate from the constructor's autoPlace, which goes to the
            // handlers; this one only turns off the multi command's panel selection and panel
            // handling.
            if (autoPlace)
            {
                _multiCommand.SelectLastPanelOnFinish = false;
                _multiCommand.SelectCommandPanelOnStart = false;
                _multiCommand.HandleCommandPannels = false;
            }

            icg?.ExecuteCommand(_multiCommand);
        }

        /// <summary>
        /// Queues at most one sub-command per call and returns true when one was queued. Items that
        /// are null or yield no command are skipped by recursing to the next item, so a long run of
        /// skipped items deepens the call stack. IsCanceled is checked on every call, so setting it
        /// stops queuing at the next step.
        /// </summary>
        private bool MoveNext()
        {
            if (IsCanceled || !TryGetNextActionData(out var actionData))
                return false;

            if (actionData == null || !TryGetCommand(actionData, out var cmd) || cmd == null)
                return MoveNext();

            return AddCommandToQueue(actionData, cmd);
        }

        /// <summary>
        /// Example: with three function items, calls return _data[0], [1] and [2]; the fourth call
        /// finds index 3 out of range, builds the connection list, switches phase (index back to
        /// -1) and recurses to return its element 0, or false if that list is empty.
        /// </summary>
        private bool TryGetNextActionData(out ActionProcessorData actionData)
        {
            _commandForExecution++;
            switch (_handlerState)
            {
                case HandlerState.Functions when _commandForExecution >= 0 && _commandForExecution < _data.Count:
                    actionData = _data[_commandForExecution];
                    return true;
                case HandlerState.Functions:
                    // The connection work list is built only once the function items are used up,
                    // so its occurrence lookups run after the function sub-commands have executed.
                    _linkedConnections = GetValidConnectionActionHandlerData().Concat(_zoomToActionData).ToList();
                    InnerState = HandlerState.Connections;
                    return TryGetNextActionData(out actionData);
                case HandlerState.Connections when _commandForExecution >= 0 && _commandForExecution < _linkedConnections.Count:
                    actionData = _linkedConnections[_commandForExecution];
                    return true;
                default:
                    actionData = null;
                    return false;
            }
        }

        /// <summary>
        /// The factory may return no handler, and a handler may return no command; either case
        /// yields false and the item is skipped.
        /// </summary>
        private bool TryGetCommand(ActionProcessorData actionData, out CmdD3DPlatformImportPanelMulti cmd)
        {
            var handler = DataModelActionHandlerFactory.GetActionHandler(_org, actionData, _dataSearcher, _autoPlace, _autoPlaceWires);

            cmd = handler?.GetBatchCommand(actionData, AutoPlace);

            return cmd != null;
        }

        /// <summary>
        /// The AfterExecute handler removes itself after its first call and keeps the item's model
        /// for logging and lookup; the OnSubcommandStart handler stays attached.
        /// </summary>
        private bool AddCommandToQueue(ActionProcessorData actionData, [NotNull] CmdD3DPlatformImportPanelMulti command)
        {
            if (command == null)
                return false;

            CommandEventHandler subCommandFinished = null;
            subCommandFinished =
                (sender, evetArgs) =>
                {
                    SubcommandAfterExecuteHandler(sender, evetArgs, actionData.Model);
                    command.AfterExecute -= subCommandFinished;
                };

            command.AfterExecute += subCommandFinished;

            command.OnSubcommandStart += SubcommandStartingEventHandler;

            _multiCommand?.AddCommand(command, null);

            return true;
        }

        /// <summary>
        /// Passes the category types of the starting command to the panel callback, or
        /// CategoryType.None when the command is not an ILibraryPlaceCommand or gives no types.
        /// </summary>
        private void SubcommandStartingEventHandler(object sender, CommandFinishedEventArgs commandFinishedEventArgs)
        {
            var types = GetHandledCategoryTypes(commandFinishedEventArgs?.Command).ToArray();
            _onHandledCategoriesChanged?.Invoke(types);
        }

        private void SubcommandAfterExecuteHandler(object sender, CommandBaseEventArgs eventargs, BaseLine model)
        {
            // Success means every command inside the finished sub-command is finished; an empty
            // command list counts as success.
            var command = sender as CmdD3DPlatformImportPanelMulti;
            if (command == null)
                return;

            // Takes the occurrence from the first finished ICreateOccCommand, if there is one.
            var occurrrence = command.Commands.Where(c => c.IsFinished).OfType<ICreateOccCommand>().Select(cc => cc.CreatedOccurrence).FirstOrDefault();
            var isSuccessfull = command.Commands.All(cmd => cmd.IsFinished);

            Log.WriteVerbose("Finished subcommand for {0}: sucessfull = {1}".FormatMe(model.GetName(), isSuccessfull));

            if (isSuccessfull)
            {
                // The lookup runs only when something was created; its result is not kept here.
                if (occurrrence != null)
                    _dataSearcher.FindOccurrence(model);

                // Success chains to the next item; when none is left, the whole import finishes
                // successfully.
                if (!MoveNext())
                    OnExecutionEnds(true);
            }
            else
            {
                // Example: if the first sub-command fails, the multi command holds one command and
                // is broken; if the third fails, it holds at least two and is finished rather than
                // broken.
                var somethingHasBeenPlaced = _multiCommand.Commands.CountAtLeast(2);
                OnExecutionEnds(somethingHasBeenPlaced);
            }

            SubCommandFinished?.Invoke(sender, null);
        }

        /// <summary>
        /// Builds the second-phase work list in execution order: non-cable wires, new cables, the
        /// child wires of new cables or the selected wires of existing cables, accessories of new
        /// cables, and then the accessory items from the filtered list.
        /// </summary>
        private IEnumerable<ActionProcessorData> GetValidConnectionActionHandlerData()
        {
            var placeMode = new List<ActionProcessorData>();
            var wireData = new List<ActionProcessorData>();
            var validCableConnections = new List<ActionProcessorData>();
            var changeMode = new List<ActionProcessorData>();

            if (_linkedConnections.IsNullOrEmpty())
                return new List<ActionProcessorData>();

            // Place items are kept only when no occurrence exists yet for the model;
            // ZoomToExecute, MoveExecute and SelectExecute items are kept only when one already
            // exists; any other action type is dropped.
            var all = _linkedConnections.Where(linkedConn =>
            {
                var occurrence = _dataSearcher.FindOccurrence(linkedConn.Model);
                switch (linkedConn.ActionType)
                {
                    case DataModelActionType.Place:
                        return occurrence == null;
                    case DataModelActionType.ZoomToExecute:
                    case DataModelActionType.MoveExecute:
                    case DataModelActionType.SelectExecute:
                        return occurrence != null;
                    default:
                        return false;
                }
            }).ToList();

            // build up all cable connections:
            var cableConnections = new Dictionary<ActionProcessorData, WireEnds>();
            foreach (var lc in all.Where(lc => lc.Model is ConnectionLine))
            {
                var wl = (ConnectionLine) lc.Model;
                var wEnds = PlatformSearchHelper.GetWireEnds(wl, _dataSearcher);
                // Connections whose ends are neither valid nor one-side-on-cable are dropped here.
                if (wEnds.IsValidOrOneSideOnCable())
                {
                    if (!wl.IsCableConnection)
                        placeMode.Add(lc);
                    else if (!cableConnections.ContainsKey(lc))
                        cableConnections.Add(lc, wEnds);
                }
            }

            // Cable connections are grouped by their parent cable; connections with no CableLine
            // parent fall into a null group, which is skipped.
            foreach (var conns in cableConnections.GroupBy(vccl => vccl.Key.Model?.GetParentLine() as CableLine))
            {
                var cable = conns.Key;
                if (cable == null) continue;
                // For a cable with no occurrence yet, place data is built for all its child wires,
                // not only the selected ones, and the cable is positioned from those wires' ends.
                if (_dataSearcher.FindOccurrence(cable) == null)
                {
                    var cableCons = cable.ChildrenWires.Select(wLine => Tuple.Create(wLine.GetActionHandlerData(DataModelActionType.Place), PlatformSearchHelper.GetWireEnds(wLine, _dataSearcher)))
                        .Where(t => IsValidWireActionHandler(t.Item1)).ToArray();
                    var wires = cableCons.Select(t => t.Item2).Where(we => we.State != WireEndsState.NotValid).ToList();

                    // If any usable wire lacks a source or target connectable part, or the
                    // computed cable position is invalid, neither the cable nor any of its wires
                    // or accessories is added.
                    if (!wires.Any(we => we.SourceConnectablePart == null || we.TargetConnectablePart == null))
                    {
                        var pos = PlatformSearchHelper.GetCablePosition(wires, _org, false);
                        if (pos.Item1.IsValid() && pos.Item2.IsValid())
                        {
                            var placeDataSource = cable.GetActionHandlerData(DataModelActionType.Place);
                            placeDataSource.SourcePoint = pos.Item1;
                            placeDataSource.TargetPoint = pos.Item2;
                            validCableConnections.Add(placeDataSource);
                            // The accessories of every new cable processed in this loop are kept.
                            changeMode.AddRange(cable.GetChildrenInFilter().Where(l => l is AccessoryLine).WhereNotNull().Distinct().Where(cl =>
                                {
                                    // An accessory is kept only if it implements both IIgnorable
                                    // and IDeleteable, is not ignored and is not marked for
                                    // deletion.
                                    if (cl is IIgnorable ignorable && !ignorable.Ignored)
                                        if (cl is IDeleteable deleteable)
                                            return !deleteable.MarkedForDeletion;

                                    return false;
                                })
                                .Select(connectionLine => connectionLine.GetActionHandlerData(DataModelActionType.Place)));

                            wireData.AddRange(cableCons.Where(t => t.Item2.IsValidOrOneSideOnCable()).Select(t => t.Item1));
                        }
                    }
                }
                else
                {
                    // A cable that already exists is not placed again; only the selected
                    // connection items for it are added.
                    wireData.AddRange(conns.Select(cableConnection => cableConnection.Key));
                }
            }

            var affectedHandlerData = placeMode.Concat(validCableConnections).Concat(wireData).ToList();
            var accessoryLines = all.Where(lc => lc.Model is AccessoryLine);
            return affectedHandlerData.Concat(changeMode).Concat(accessoryLines);
        }

        private static bool IsValidWireActionHandler(ActionProcessorData wireData)
        {
            // Only ObjectLine models count, and only when they are neither ignored nor marked for
            // deletion.
            return wireData.Model is ObjectLine objectLine && !objectLine.Ignored && !objectLine.MarkedForDeletion;
        }

        private void OnExecutionEnds(bool sucessfull)
        {
            // Success finishes the multi command unless it is already finished; failure breaks it
            // unless it is already canceled. OnFinish is cleared after it is invoked, so a second
            // call updates State but does not notify again.
            if (sucessfull)
            {
                if (_multiCommand != null && !_multiCommand.IsFinished)
                    _multiCommand.Finish();

                State = CommandStatus.FINISHED_SUCCESSFUL;
            }
            else
            {
                if (_multiCommand != null && !_multiCommand.IsCanceled)
                    _multiCommand.Break();

                State = CommandStatus.FINISHED_UNSUCCESSFUL;
            }

            Log.WriteVerbose("Finishing processing of ActionProcessorData");
            OnFinish?.Invoke(State);
            OnFinish = null;
        }

        private static IEnumerable<CategoryType> GetHandledCategoryTypes(ICommand cmd)
        {
            var libCmd = cmd as ILibraryPlaceCommand;
            var types = libCmd?.GetCategoryTypes();

            return types ?? CategoryType.None.Enumerate();
        }

        /// <summary>
        /// Functions runs the _data items; Connections runs the list rebuilt by
        /// GetValidConnectionActionHandlerData.
        /// </summary>
        private enum HandlerState
        {
            Functions,
            Connections
        }
    }
}
