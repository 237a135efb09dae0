/*
 * Builds and then completes the command batch that places a terminal strip, its terminals and
 * their graphical accessories from an imported function line. GetCommand records which terminals
 * and accessories already have occurrences. It then queues a strip-place command (only when no
 * strip occurrence exists), one place command per unplaced terminal and one per graphical
 * accessory into a single multicommand, mapping each create command to its source line in a shared
 * dictionary. After the batch runs, CreateAdditionalCommandsAfterExecute walks the created
 * occurrences in queue order, attaches terminals to the strip and positions each one. Each is
 * placed either from its imported layout-space transform or along a running X cursor, after which
 * property sync, strip membership, positioning, pivot and constraint commands are appended as
 * inner commands. When not autoplacing, every queued command's AfterExecute drives a progress bar
 * that the batch closes when it finishes.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Extensions;
using System.Linq;
using System.Text;

using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.Core.Extensions;
using System.Windows.Forms;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.Commands.Designer.TerminalStrips;
using QUADATO.Harness.Actuator.Commands.Designer.Constraints;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib.Geometries;
using OccDesigner = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using P8Objects = QUADATO.Harness.PlatformCore.P8Objects;

using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables;

using QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
    /// <summary>
    /// GetCommand must run before CreateAdditionalCommandsAfterExecute, because the second method
    /// reads the strip, terminal list, ID sets and command-to-line map that the first one fills.
    /// </summary>
    class TerminalStripPlaceDataModelHandler : PlaceDataModelHandler
    {
        /// <summary>
        /// Holds the strip occurrence the searcher already found; it stays null when the batch
        /// itself creates the strip, and the strip is then taken from the first command's result.
        /// </summary>
        private OccTerminalStrip _createdTerminalStrip;

        /// <summary>
        /// Terminal lines that had no occurrence when GetCommand ran; only these get place
        /// commands.
        /// </summary>
        private List<TerminalLine> _terminals = new List<TerminalLine>();

        /// <summary>
        /// Set only when not autoplacing; the progress callbacks are attached only in that case
        /// too, so they never see it null.
        /// </summary>
        private IProgress _progress;
        private int _progressBarCounter;
        private int _progressBarTotalStepsCount;

        /// <summary>
        /// Stays true unless GetCommand queues a new strip command; passed on to the strip
        /// positioning command.
        /// </summary>
        private bool _terminalStripPlacedBefore = true;
        /// <summary>
        /// Starts as the IDs of terminal occurrences that existed before the batch;
        /// TransformPlacedOccurrence also adds newly placed terminals that took their transform
        /// from an imported layout space.
        /// </summary>
        private HashSet<string> _terminalsPlacedBefore = new HashSet<string>();
        /// <summary>
        /// Same as the terminal set, but for accessory occurrences, and likewise extended with
        /// accessories positioned from a layout space.
        /// </summary>
        private HashSet<string> _otherOccsPlacedBefore = new HashSet<string>();

        /// <summary>
        /// Every command is a new instance, so Add never meets a duplicate key; read after
        /// execution to match each created occurrence to its line, and by the progress callback for
        /// captions.
        /// </summary>
        private readonly Dictionary<ICreateOccCommand, BaseLine> _commandBaseLineHolder  = new Dictionary<ICreateOccCommand, BaseLine>();

        /// <summary>
        /// Kept between progress callbacks so a command with no mapped line reuses the last caption
        /// shown.
        /// </summary>
        string previousprogressCaption = "";

        public TerminalStripPlaceDataModelHandler(FlexDesigner org, PlatformDataSearcher dataSearcher, bool autoplacing)
            : base(org, dataSearcher, autoplacing)
        {
        }

        /// <summary>
        /// Returns null when the line has no P8 function; otherwise returns one multicommand whose
        /// commands run in the order they are added here: strip, strip accessories, then each
        /// terminal followed by its accessories, then accessories of terminals that already
        /// existed.
        /// </summary>
        protected override Command GetCommand(BaseLine model, ProjectImportSettings settings)
        {
            if (!(model?.GetDataObjectFunction() is P8Objects.Function function))
                return null;

            if (!Autoplacing)
            {
                // The progress bar is opened here and closed by CloseProgressBar when the whole
                // multicommand finishes.
                _progress = SimpleIoCContainer.GetInstance<IProgress>();
                _progress.BeginProgress($"{LRS.Instance["PleaseWait", "Please Wait..."]}", false);
            }

            // These snapshots are taken before anything is placed, so later steps can tell
            // pre-existing occurrences from new ones.
            this._terminals = GetNotPlacedTerminalLines(model);
            this._terminalsPlacedBefore = GetPlacedTerminalOccurrences(model).Select(t => t.ID).ToHashSet();
            this._otherOccsPlacedBefore = GetPlacedAccessories(model).Select(t => t.ID).ToHashSet();

            var returnValue = new List<Command>();
            this._createdTerminalStrip = _dataSearcher.FindOccurrence(model) as OccTerminalStrip;
            CmdD3DPlaceTerminalStrip placeTerminalStrip = null;
            // A new strip is queued only when none exists, which keeps the strip command first in
            // the list for the lookup after execution.
            if (this._createdTerminalStrip == null)
            {
                placeTerminalStrip = new CmdD3DPlaceTerminalStrip(_org, model.GetName(), function.FullObjectId.IsArtificial)
                {
                    SelectAfterwards = false
                };

                returnValue.Add(placeTerminalStrip);

                this._commandBaseLineHolder.Add(placeTerminalStrip, model);
                this._terminalStripPlacedBefore = false;
            }

            // Lets a command's output feed a later command's input inside the same batch;
            // accessories use it to receive the strip or terminal created earlier in the batch as
            // their master.
            var ccdDataCoupling = new CommandBatchDataCoupling();
            // Accessories directly under the strip line get exactly one master source: the new
            // strip command as publisher, or the existing strip, as the assert in
            // AddPlaceGraphicalAccessoryCommand expects.
            foreach (AccessoryLine line in ((model as FunctionLine)?.GetChildrenLines()?.OfType<AccessoryLine>()).EmptyIfNull())
            {
                AddPlaceGraphicalAccessoryCommand(line,
                    returnValue,
                    ccdDataCoupling,
                    placeTerminalStrip,
                    false,
                    this._createdTerminalStrip);
            }

            foreach (var terminalLine in _terminals)
            {
                // A terminal whose library part cannot be resolved is skipped entirely, together
                // with its accessories.
                var part = GetLibEntity<Terminal>(terminalLine, false, _org, !Autoplacing);

                if (part == null)
                    continue;

                if (terminalLine == null)
                    continue;

                SnappedPositionInput positionInput = null;
                var enclosureItem = terminalLine.GetDataObjectFunction()?.Function3D?.GetReference() as HpDEnclosureItem;
                var terminalInSomeParentSpace = false;
                // Terminals inside an imported layout space are placed with their
                // TransformationTerminal matrix. Others are skipped when autoplacing, or placed at
                // identity and laid out along the cursor after execution.
                if (enclosureItem != null && IsItemInImportedLayoutSpaces(enclosureItem))
                {
                    positionInput = new SnappedPositionInput(enclosureItem.TransformationTerminal);
                    terminalInSomeParentSpace = true;
                }
                else
                {
                    if (Autoplacing)
                        continue;

                    positionInput = new SnappedPositionInput(Matrix4.Identity);
                }

                var placeTerminalCmd = new CmdD3DPlaceTerminalR(_org, null, terminalLine.GetDataObjectFunction());

                placeTerminalCmd
                    .WithInput(new LibraryPartInput(part.GuidVer) { RequestName = "PartGuidVer" })
                    .WithInput(positionInput);

                returnValue.Add(placeTerminalCmd);
                this._commandBaseLineHolder.Add(placeTerminalCmd, terminalLine);

                // Pozbierej GA
                foreach (var accessoryLine in terminalLine.GetChildrenLines().OfType<AccessoryLine>().ToList())
                {
                    // The terminal command acts as publisher, so each accessory's master is the
                    // terminal created earlier in this same batch.
                    AddPlaceGraphicalAccessoryCommand(accessoryLine,
                        returnValue,
                        ccdDataCoupling,
                        placeTerminalCmd,
                        terminalInSomeParentSpace);
                }

                SetLinkedBehavior(terminalLine, placeTerminalCmd, false);
            }

            // Searched recursively, so this also finds accessories under terminals that were
            // placed before this import.
            var graphicalAccessoryLinesDirectlyInPHSNotUnderTerminal = GetNotPlacedGraphicalAccessoryLines(model);

            foreach (var graphicalAccessoryLine in graphicalAccessoryLinesDirectlyInPHSNotUnderTerminal)
            {
                TerminalLine terminalLine = graphicalAccessoryLine.GetParentLine() as TerminalLine;
                // Only accessories whose parent terminal already existed are handled here; those
                // under newly queued terminals were added in the loop above, and those directly
                // under the strip fail the TerminalLine cast.
                if (terminalLine != null && !_terminals.Contains(terminalLine))
                {
                    // The existing terminal occurrence is passed as a forced master because no
                    // command in the batch publishes it.
                    BaseOccurrence forcedMaster = _dataSearcher.FindOccurrence(terminalLine);
                    if (forcedMaster != null)
                    {
                        var enclosure = terminalLine.GetDataObjectFunction()?.Function3D?.GetReference() as HpDEnclosureItem;
                        var isInEncsLS = enclosure is HpDEnclosureItem enclosureItem && IsItemInImportedLayoutSpaces(enclosureItem);
                        AddPlaceGraphicalAccessoryCommand(graphicalAccessoryLine,
                            returnValue,
                            null,
                            null,
                            isInEncsLS,
                            null,
                            forcedMaster);
                    }
                }
            }

            // Redraw stays off through the whole batch; CreateAdditionalCommandsAfterExecute turns
            // it back on, in both its empty and its normal path.
            _org.CurrentView.AllowRedraw = false;
            var multiCmd = new CommandBatchMulticommand(_org.CommandInvoker.InputProvider, ccdDataCoupling, returnValue.ToArray());
            
            if (!Autoplacing)
            {
                // One progress step per queued command; for example, with a strip, 4 terminals and
                // 3 accessories the total is 8, and after the third command the bar shows 3/8 =
                // 0.375.
                _progressBarTotalStepsCount = returnValue.Count;
                foreach (var cmd in returnValue)
                    cmd.AfterExecute += InvokeProgressBar;

                multiCmd.AfterExecute += CloseProgressBar;
            }

            return multiCmd;
        }

        /// <summary>
        /// Runs after the batch has executed, so every create command's CreatedOccurrence can be
        /// read here; what it appends goes in through AddInnerCommand.
        /// </summary>
        protected override void CreateAdditionalCommandsAfterExecute(Command cmd, BaseLine model)
        {
            var multiCommand = cmd as CommandBatchMulticommand;
            var commands = multiCommand?.Commands.ToArray();
            // An empty batch only restores rendering; nothing else here would have work to do.
            if (commands == null || !commands.Any())
            {
                _org.CurrentView.AllowRedraw = true;
                _org.CurrentView.Render();
                return;
            }

            // When the strip was created in this batch, its command is commands[0], so the cast
            // yields the new strip.
            var terminalStrip = this._createdTerminalStrip ?? ((commands[0] as ICreateOccCommand)?.CreatedOccurrence as OccTerminalStrip);
            // Running X cursor starting at the origin; occurrences without a layout-space
            // transform are lined up along it in command order.
            var position = Vector3.Zero;
            OccHandle previousWHandle = null;

            var createOccCommands = commands.OfType<ICreateOccCommand>().ToList();
            foreach (var createCommand in createOccCommands)
            {
                // Non-accessory connectors are the placed terminals; they are added to the strip
                // before being moved.
                if (createCommand.CreatedOccurrence is OccDesigner.OccConnector connector && !connector.IsGraphicalAccessory())
                {
                    this._commandBaseLineHolder.TryGetValue(createCommand, out var terminalLine);
                    // The terminal occurrence gets the full designation of its function, or empty
                    // when the line has no function.
                    connector.FullDt = terminalLine.GetDataObjectFunction()?.FullDt ?? string.Empty;

                    new CmdD3DAddToTerminalStripR(_org, false) { HandleTreeviewUpdate = false }
                        .WithInput((OccurrenceInput)connector)
                        .WithInput((OccurrenceInput)terminalStrip)
                        .Execute();

                    (_org.CurrentView as GraphicsControl_New)?.UpdateScene(true);
                    TransformPlacedOccurrence(terminalLine, connector, ref previousWHandle, ref position);
                }
                else
                {
                    this._commandBaseLineHolder.TryGetValue(createCommand, out var baseLine);
                    // Graphical accessories keep the article row index and quantity index of their
                    // line, so each copy of a multi-quantity article is tied to its own position
                    // in the article.
                    if (createCommand.CreatedOccurrence is BaseGraphOccWsp graphOcc && baseLine is AccessoryLine accessoryLine)
                    {
                        graphOcc.P8RowIndex = accessoryLine.Article.GetReference().Index;
                        graphOcc.P8QuantityIndex = accessoryLine.QuantityIndex;

                        (_org.CurrentView as GraphicsControl_New)?.UpdateScene(true);
                        TransformPlacedOccurrence(accessoryLine, graphOcc, ref previousWHandle, ref position);
                    }
                }
            }

            // Runs for every non-rapid terminal line with an occurrence, including older ones, so
            // their level designations, device position and full designation match the imported
            // function; missing values become empty.
            foreach (var terminalLine in GetTerminalLines(model))
            {
                if (_dataSearcher.FindOccurrence(terminalLine) is OccDesigner.OccConnector terminal)
                {
                    var function = terminalLine?.Function;
                    var levelDesignations = function?.TerminalLevelDesignations ?? new StringDict();
                    var devicePosition = function?.TerminalDevicePosition ?? string.Empty;
                    var fullDt = function?.FullDt ?? string.Empty;

                    var propertyChange = new CmdPropertyChange(_org.CurrentView, false, false);
                    propertyChange.ChangedItems.Add(new ChangedItem(terminal, "TerminalLevelDesignations", terminal.TerminalLevelDesignations, levelDesignations, false));
                    propertyChange.ChangedItems.Add(new ChangedItem(terminal, "TerminalDevicePosition", terminal.TerminalDevicePosition, devicePosition, false));
                    propertyChange.ChangedItems.Add(new ChangedItem(terminal, "FullDt", terminal.FullDt, fullDt, false));
                    AddInnerCommand(propertyChange, false);
                }
            }

            // Terminals that already existed and sit in a strip are detached before positioning;
            // the loop further down adds every one that still exists back to this strip.
            foreach (var occurrenceId in _terminalsPlacedBefore)
            {
                var occurrence = _org.GetOccurrenceByID(occurrenceId);
                if ((occurrence as OccDesigner.OccConnector)?.GetParentTerminalStrip() != null)
                {
                    AddInnerCommand(new CmdD3DRemoveFromTerminalStripR(_org) { HandleTreeviewUpdate = false }
                        .WithInput((OccurrenceInput)occurrence), true);
                }
            }

            if (!Autoplacing)
            {
                // Positioning runs only when some terminal has no 3D function in an imported
                // layout space or an accessory was placed. Terminals placed entirely from layout
                // transforms need no positioning.
                if (_terminals.Any(line => line.GetDataObjectFunction()?.Function3D == null
                                           || !IsItemInImportedLayoutSpaces(line.GetDataObjectFunction().Function3D.GetReference() as HpDEnclosureItem))
                    || createOccCommands.Any(command => command is CmdD3DPlaceGraphicalAccessoryR))
                {
                    if (createOccCommands.Any())
                    {
                        AddInnerCommand(new CmdD3DCenterPivot(_org, terminalStrip), true);
                        // The passed IDs include pre-existing occurrences and those positioned
                        // from layout spaces, both gathered in the two sets.
                        AddInnerCommand(new CmdD3DPositionPlacedTerminalStripWithTerminalsR(_org,
                            terminalStrip,
                            _terminalsPlacedBefore.Concat(_otherOccsPlacedBefore).ToList(),
                            _terminalStripPlacedBefore), false);
                    }
                }
            }

            foreach (var occurrenceId in _terminalsPlacedBefore)
            {
                var occurrence = _org.GetOccurrenceByID(occurrenceId);
                if (occurrence != null)
                {
                    AddInnerCommand(new CmdD3DAddToTerminalStripR(_org, false) { HandleTreeviewUpdate = false }
                        .WithInput((OccurrenceInput)occurrence)
                        .WithInput((OccurrenceInput)terminalStrip), true);
                }
            }

            AddInnerCommand(new CmdD3DCenterPivot(_org, terminalStrip), true);

            // The first terminal that has an enclosure item decides whether the strip gets
            // constrained to a parent enclosure.
            var enclosureItem = GetTerminalLines(model)
                .Select(line => line.GetDataObjectFunction()?.Function3D?.GetReference() as HpDEnclosureItem)
                .WhereNotNull()
                .FirstOrDefault();
            if (IsItemInImportedLayoutSpaces(enclosureItem))
            {
                var enclosure = FindParentEnclosure(enclosureItem);
                // The constraint is created only when the enclosure has no constraint slaving this
                // strip yet, so repeated imports don't stack constraints.
                if (enclosure != null && terminalStrip != null
                    && _org.GetSlavedOccs(enclosure).OfType<BaseOccConstraint>().All(constraint => constraint.ConstraintSlave != terminalStrip))
                {
                    var createConstraint = new CmdD3DCreateConstraint(_org)
                        .WithInput((OccurrenceInput)enclosure)
                        .WithInput((OccurrenceInput)terminalStrip);
                    AddInnerCommand(createConstraint, true);
                }
            }

            // Every recordable command in the batch that has not finished yet stops passing its
            // output data to the next recordable command.
            multiCommand.Commands
                .WhereNot(command => command.IsFinished)
                .ForEach(command =>
                {
                    if (command is BaseRecordableCommand recordableCommand)
                        recordableCommand.PassOutputDataToNextRecordableCommand = false;
                });

            _org.CurrentView.AllowRedraw = true;
            _org.CurrentView.Render();
        }

        /// <summary>
        /// Moves one placed occurrence and advances the shared cursor. The width comes from handle
        /// spacing when the WX and WX2080 handles exist. Example: WX at X=2, WX2080 at X=12 and a
        /// bounding box 14 wide give width 10 and extra 4. The first occurrence shifts the cursor
        /// by 10+4=14; later ones subtract the 4 from their translation and advance it by 10.
        /// </summary>
        private void TransformPlacedOccurrence(BaseLine baseLine, BaseGraphOccWsp baseGraphOcc, ref OccHandle previousWHandle, ref Vector3 position)
        {
            if (baseGraphOcc == null || baseLine == null)
                return;
            
            var function3D = baseLine.GetDataObjectFunction()?.Function3D?.GetReference();
            

            // Accessories take the 3D function matched to their own line rather than their
            // function's primary 3D reference.
            if (baseLine is AccessoryLine accessoryLine)
                function3D = accessoryLine.GetMatchingFunction3D();

            var handles = _org.GetSlavedOccs(baseGraphOcc).OfType<OccHandle>().ToList();

            var mainHandle = handles.Find(handle => handle.Name == R3DHandleBase.MainHandleName);
            var handleWX = handles.Find(handle => handle.Name == R3DHandleBase.GetHandleName(HandleGridPosition.X2080));
            var handleWX2080 = handles.Find(handle => handle.Name == R3DHandleBase.GetHandleName(HandleGridPosition.WX2080));
            
            // When only the X080 and WX2080 handles exist, their spacing is the width and no extra
            // offset is used; with neither pair, the full bounding-box width is used.
            var handle2080X = handles.Find(handle => handle.Name == R3DHandleBase.GetHandleName(HandleGridPosition.X080));

            var calculatedRenderableWidth = 0.0f;
            var transformVec = Vector3.Zero;
            var offsetFromPreviousOccurrence = Vector3.Zero;

            if (handleWX != null && handleWX2080 != null)
            {
                calculatedRenderableWidth = handleWX2080.Translation.X - handleWX.Translation.X;

                // Calculate width for first and second occurrence (offsetFromPreviousOccurrence)
                if (previousWHandle == null)
                {
                    transformVec.X = CalculateBoundingBox(baseGraphOcc).Width - calculatedRenderableWidth;
                }
                else
                {
                    offsetFromPreviousOccurrence.X = CalculateBoundingBox(baseGraphOcc).Width - calculatedRenderableWidth;
                }
            }
            else if (handle2080X != null && handleWX2080 != null)
            {
                calculatedRenderableWidth = handleWX2080.Translation.X - handle2080X.Translation.X;
            }
            else
            {
                calculatedRenderableWidth = CalculateBoundingBox(baseGraphOcc).Width;
            }

            // An occurrence inside an imported layout space takes the imported transform, and its
            // ID is recorded so the later positioning command treats it as already placed.
            if (function3D is HpDEnclosureItem enclosureItem && this.IsItemInImportedLayoutSpaces(enclosureItem))
            {
                // Transform
                this.TransformOccurrenceWithTransformFromProPanel(baseGraphOcc, enclosureItem);

                if (baseGraphOcc is OccDesigner.OccConnector connector && !connector.IsGraphicalAccessory())
                {
                    _terminalsPlacedBefore.Add(baseGraphOcc.ID);
                }
                else
                {
                    _otherOccsPlacedBefore.Add(baseGraphOcc.ID);
                }
                
            }
            else if (mainHandle != null)
            {
                // Moves the occurrence so its main handle lands on the cursor, shifted back by any
                // extra width beyond the handle spacing.
                new CmdD3DTransform(_org, baseGraphOcc, position - mainHandle.Translation - offsetFromPreviousOccurrence, TransformTypeDesigner.Translation, false, true, false).Execute();
            }
            else
            {
                // Transform without matrix
                var box = this.TransformOccurrenceWithoutTransformFromProPanel(baseGraphOcc, ref position);
                // The helper subtracted the box minimum before moving; adding it back restores the
                // cursor to where the occurrence's box begins.
                position = position + new Vector3(box.min.X, 0, box.min.Z);
            }

            // The cursor still advances for layout-space occurrences, so the cursor-placed ones
            // that follow leave room for them.
            position.X += calculatedRenderableWidth + transformVec.X;
            // Stays null when this occurrence has no WX handle, so the next occurrence is treated
            // like the first one.
            previousWHandle = handleWX;
        }

        private void TransformOccurrenceWithTransformFromProPanel(BaseGraphOccWsp occurrence, HpDEnclosureItem enclosureItem)
        {
            (this.CreateOccurrenceTransformCommand(occurrence, enclosureItem) as CmdD3DTransform)?.Execute();
        }

        /// <summary>
        /// Moves the occurrence so its bounding-box minimum X and Z land on the cursor; the box is
        /// returned so the caller can restore the cursor.
        /// </summary>
        private Box TransformOccurrenceWithoutTransformFromProPanel(BaseGraphOccWsp occurrence, ref Vector3 position)
        {
            var box = this.CalculateBoundingBox(occurrence);
            position -= new Vector3(box.min.X, 0, box.min.Z);
            new CmdD3DTransform(_org, occurrence, position, TransformTypeDesigner.Translation, false, false, false).Execute();
            return box;
        }

        private Box CalculateBoundingBox(BaseGraphOcc graphOcc)
        {
            // Some group masters have no valid box of their own; their box is then built from all
            // their graphical sub-objects except handles.
            var bb = graphOcc.GetRenderable().ComputeBoundingBox(true);
            if (!bb.IsValid() || bb.IsEmpty())
            {
                if (graphOcc is IOccGroupMaster exoticOccGroupMaster)
                {
                    exoticOccGroupMaster.GetAllGraphicalSuborderedObjects()
                        .OfType<BaseGraphOcc>()
                        .WhereNot(occ => occ is OccHandle)
                        .ForEach(occ => bb.Add(occ.GetRenderable().BoundingBox));
                }
            }

            return bb;
        }

        /// <summary>
        /// The master comes from one of three sources: an existing strip, a publisher command in
        /// the same batch through the data coupling, or a forced existing occurrence. The assert
        /// requires either a forced master or exactly one of strip and publisher.
        /// </summary>
        private void AddPlaceGraphicalAccessoryCommand(
            AccessoryLine accessoryLine,
            List<Command> cmds,
            CommandBatchDataCoupling dataCoupling,
            ICommandDataPublisher publisher,
            bool parentHas3DFunctionAndIsInLayoutSpace,
            OccTerminalStrip strip = null,
            BaseOccurrence forcedMaster = null)
        {
            RedPillMod.Assert(forcedMaster != null || (strip != null) != (publisher != null), "john.doe",
                "TUDUDUM TUUUM. Creating CmdD3DPlaceGraphicalAccessoryR without MasterOccurrence input -> publisher/consumer behavior with CmdPlaceTerminalStrip. Or TerminalStrip already exists, so Input object is needed.");

            // Accessories that already have an occurrence, or that are not marked for graphical
            // placement, are never queued again.
            if (_dataSearcher.FindOccurrence(accessoryLine) != null)
                return;

            if (!accessoryLine.PlaceAccessoryGraphically)
                return;

            var part = GetLibEntity<LibEntity>(accessoryLine, false, _org, !Autoplacing);

            // Only parts in a graphical accessory category are placed, and housings are excluded
            // even though they pass that test.
            if (part == null || !CategoryTypeExtension.GetAllGraphicalAccessoryTypes().Contains(part.CategoryType)
                || part.CategoryType == CategoryType.Housing)
                return;

            var placeGraphicalAccessory = new CmdD3DPlaceGraphicalAccessoryR(_org, new BookmarkList(), true);

            var placeGraphicalAccessoryWithPart = placeGraphicalAccessory
                .WithInput(new LibraryPartInput(part.GuidVer) { RequestName = "PartGuidVer" });

            var enclosureItem = accessoryLine.GetDataObjectFunction()?.Associated3DFunctions.GetMatchingFunction3D(accessoryLine, true);
            var matrix = Matrix4.Identity;

            // The imported matrix is used only when it is valid and its item lies in an imported
            // layout space. Otherwise autoplacing skips the accessory, and so does a parent placed
            // from its layout space. Only in the remaining case is the accessory placed at
            // identity.
            if (IsItemInImportedLayoutSpaces(enclosureItem) && enclosureItem != null && enclosureItem.TransformationTerminal.IsValid())
                matrix = enclosureItem.TransformationTerminal;
            else if (Autoplacing)
                return;
            else if (parentHas3DFunctionAndIsInLayoutSpace)
                return;

            placeGraphicalAccessoryWithPart.WithInput(new SnappedPositionInput(matrix));

            cmds.Add(placeGraphicalAccessory);

            // Mapped to its line so the accessory can be matched to its line after execution and
            // named in the progress caption.
            this._commandBaseLineHolder.Add(placeGraphicalAccessory, accessoryLine);

            if (strip != null)
                placeGraphicalAccessory.WithInput(RecordableCommandsUtil.GetOccInput(strip, "OccurrenceMaster"));
            else if(forcedMaster == null)
            {
                dataCoupling?.Add(publisher, "Occurrence", placeGraphicalAccessory, "OccurrenceMaster");
            }
            else
            {
                placeGraphicalAccessory.WithInput(RecordableCommandsUtil.GetOccInput(forcedMaster, "OccurrenceMaster"));
            }
        }

        #region Getters
        private List<TerminalLine> GetTerminalLines(BaseLine model)
        {
            // Rapid terminals and lines without a data-object function are left out of every
            // terminal operation in this class.
            return model.GetChildrenLines().Where(l => l?.GetDataObjectFunction() != null).OfType<TerminalLine>().Where(l => l.IsRapid == false).ToList();
        }

        private List<TerminalLine> GetNotPlacedTerminalLines(BaseLine model)
        {
            return GetTerminalLines(model).Where(l => _dataSearcher.FindOccurrence(l) == null).ToList();
        }

        private List<BaseOccurrence> GetPlacedTerminalOccurrences(BaseLine model)
        {
            return GetTerminalLines(model).
                Select(terminalLine => _dataSearcher.FindOccurrence(terminalLine)).
                Where(occurrence => occurrence != null).
                ToList();
        }

        private List<AccessoryLine> GetNotPlacedGraphicalAccessoryLines(BaseLine model)
        {
            // Recursive, so accessories at any depth below the strip line are included.
            return model.GetChildrenLinesRecursive().OfType<AccessoryLine>().
                Where(al => al.PlaceAccessoryGraphically && _dataSearcher.FindOccurrence(al) == null).
                ToList();
        }

        private List<BaseOccurrence> GetPlacedAccessories(BaseLine model)
        {
            return model.GetChildrenLinesRecursive().OfType<AccessoryLine>().
                Select(baseLine => _dataSearcher.FindOccurrence(baseLine)).
                Where(occurrence => occurrence != null).
                ToList();
        }
        #endregion

        /// <summary>
        /// Runs after each queued command; only create commands that have a mapped line change the
        /// caption.
        /// </summary>
        private void InvokeProgressBar(object sender, CommandBaseEventArgs w)
        {
            var obj = sender as ICreateOccCommand;
            if (obj is ICreateOccCommand command && _commandBaseLineHolder.TryGetValue(command, out var commandBaseLine))
            {
                if (commandBaseLine is BaseLine line)
                {
                    if (line is AccessoryLine gaLine)
                    {
                        // A missing article gives quantity -1, so no counter is shown. With
                        // quantity 3 and QuantityIndex 1, " (2/3)" is appended to the parent and
                        // accessory names.
                        var quantity = ((P8Objects.Article)gaLine.Article)?.Quantity ?? -1;
                        var stringBuilder = new StringBuilder();
                        stringBuilder.AppendFormat("{0}  {1}", commandBaseLine.GetParentLine()?.GetName(), gaLine.GetName());
                        if (quantity > 1)
                            stringBuilder.AppendFormat("  ({0}/{1})", gaLine.QuantityIndex + 1, quantity);
                        previousprogressCaption = stringBuilder.ToString();
                    }
                    else
                        previousprogressCaption = line.GetName();
                }
            }

            // The counter is pre-incremented, so the last of N commands reports exactly 1.0.
            _progress.DoProgress(++_progressBarCounter / (float)_progressBarTotalStepsCount, previousprogressCaption, 0);
        }

        /// <summary>
        /// Attached only to the multicommand, so the bar closes once after the last command has
        /// run.
        /// </summary>
        private void CloseProgressBar(object sender, CommandBaseEventArgs w)
        {
            _progress.EndProgress();
        }
    }
}
