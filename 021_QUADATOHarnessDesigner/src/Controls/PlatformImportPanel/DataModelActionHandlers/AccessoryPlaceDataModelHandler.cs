/*
 * Turns an imported accessory line into a command that places the accessory on the occurrence
 * already created for its target line, then stamps the new occurrence with its article row and
 * quantity indexes. GetCommand finds the target occurrence. The first PreparePlaceCommand overload
 * resolves the library part and may move the target to a wire node or a matching pin. The second
 * overload picks the command from the part category and target type.
 * CreateAdditionalCommandsAfterExecute runs after the command has executed, and a null command
 * means nothing is placed for that line.
 */
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using System.Linq;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
    public class AccessoryPlaceDataModelHandler : PlaceDataModelHandler
    {
        public AccessoryPlaceDataModelHandler(FlexDesigner org, PlatformDataSearcher dataSearcher, bool autoplacing)
            : base(org, dataSearcher, autoplacing) { }

        /// <summary>
        /// Returns null in three cases: the accessory line already has an occurrence, the line has
        /// no target line, or the target line was never placed.
        /// </summary>
        protected override Command GetCommand(BaseLine model, ProjectImportSettings settings)
        {
            AccessoryLine accessoryLine = model as AccessoryLine;
            if (_dataSearcher.FindOccurrence(accessoryLine) != null)
            {
                // It means the accessory was already placed on a wire and the ArticleLine was kept in PlatformModel
                // PlaceDataModelHandler will take care of the update
                return null;
            }

            ObjectLine targetLine = accessoryLine?.TargetLine;
            if (targetLine == null)
            {
                return null;
            }

            BaseOccurrence targetOcc = _dataSearcher.FindOccurrence(targetLine);
            if (targetOcc == null)
            {
                // Target occ wasn't placed, no shame in that. It happens just nothing to do.
                return null;
            }

            var cmd = PreparePlaceCommand(targetOcc, accessoryLine);

            // Labels and ties are control-point placements, so they also get the occurrence of the
            // accessory's parent line as their control path; if that occurrence is not an
            // OccControlPath, the cast with as leaves the path null.
            if (cmd is CmdD3DPlaceLabel || cmd is CmdD3DPlaceTie)
            {
                var parentLine = accessoryLine.GetParentLine();
                var controlPath = _dataSearcher.FindOccurrence(parentLine);
                ((CmdD3DPlaceControlPointBase)cmd).TargetControlPath = controlPath as OccControlPath;
            }

            return cmd;
        }

        /// <summary>
        /// First stage: resolves the library part and adjusts the target before the category-based
        /// choice of command; returns null when the part cannot be resolved or a cavity part is not
        /// allowed on the pin.
        /// </summary>
        private Command PreparePlaceCommand(BaseOccurrence targetOcc, AccessoryLine accLine)
        {
            var accessoryEntity = GetLibEntity<LibEntity>(accLine, false, _org, !Autoplacing);

            if (accessoryEntity == null)
            {
                return null;
            }

            CategoryType category = accessoryEntity.Category.Type;

            // A custom-attached part on a wire that is not to be placed graphically moves to the
            // wire's start or end node according to PartNumberType, so the second stage sees a
            // node type instead of wWIRE; any other allocation is reported and the wire stays the
            // target.
            if (targetOcc.Type == OCC_TYPE.wWIRE && category.IsInCategoryGroup(CategoryType.CustomAttached))
            {
                if (targetOcc is IOccWire om && accLine != null && !accLine.PlaceAccessoryGraphically)
                {
                    switch (accLine.PartNumberType)
                    {
                        case PartAllocation.StartStrippingOrSplice:
                            targetOcc = om.GetStartNode();
                            break;
                        case PartAllocation.EndStrippingOrSplice:
                            targetOcc = om.GetEndNode();
                            break;
                        default:
                            RedPillMod.FailByPET($"Suspicious Part Type allocation for '{accessoryEntity.PartNumber}' on {targetOcc.ToString()}");
                            break;
                    }
                }

            }

            if (accLine is PinAccessoryLine pna)
            {
                if (targetOcc is IConnectablePart cp)
                {
                    // Each pin id is matched against the part's pins and the first distinct match
                    // becomes the target. If no id matches, the `??` keeps the connectable part
                    // itself as the target.
                    targetOcc = pna.PinIds.SelectMany(p => cp.FindMatchingPins(p)).OfType<BaseOccurrence>().Distinct().FirstOrDefault() ?? targetOcc;
                }

                var pin = targetOcc as IOccPin;
                if (pin == null)
                {
                    RedPillMod.Fail("dev.reviewer", "PinAccessory wants to be placed on something else than a pin. Is that okay?", false);
                }

                // Cavity seals and cavity plugs are placed only when the pin accepts one;
                // otherwise no command is produced for this line.
                if (category.IsInCategoryGroup(CategoryType.CavitySeal) && !OccCavitySeal.CanAddCavitySeal(pin) ||
                    category.IsInCategoryGroup(CategoryType.CavityPlug) && !OccCavityPlug.CanAddCavityPlug(pin))
                {
                    return null;
                }
            }

            return PreparePlaceCommand(targetOcc, accessoryEntity, accLine);
        }
        /// <summary>
        /// Second stage: derives one flag per category and target-type pairing, and the order of
        /// the branches below decides which command wins when several flags are true.
        /// </summary>
        private Command PreparePlaceCommand(BaseOccurrence targetOcc, LibEntity accessoryEntity, AccessoryLine accessoryLine)
        {
            var occType = targetOcc.Type;
            var category = accessoryEntity.Category.Type;

            bool isInSurfacePlacementCategory = occType == OCC_TYPE.COMPONENT &&
                (category.IsInSurfaceProtectionGroup() || category.IsInLeadingPartGroup());

            bool isGenericAccessory = category.IsInCategoryGroup(CategoryType.Label, CategoryType.Uncategorized);

            bool isInSurfaceAccessoryCategory = occType == OCC_TYPE.COMPONENT && isGenericAccessory;

            bool isGenericAccessoryOnCable = (occType == OCC_TYPE.wCABLE || occType == OCC_TYPE.wWIRE) && isGenericAccessory;

            bool isAccesoryJunction = occType == OCC_TYPE.wSPLICE &&
                category.IsInCategoryGroup(CategoryType.JunctionAccessory);

            bool isAttachmentOnNode = (occType == OCC_TYPE.wCONNECTOR || occType == OCC_TYPE.wWIRE_TERMINAL || occType == OCC_TYPE.wSPLICE) &&
                category.IsInCategoryGroup(CategoryType.CustomAttached);

            bool isTieAccessory = category.IsInCategoryGroup(CategoryType.Tie);

            bool isMarkerOnWire = occType == OCC_TYPE.wWIRE &&
                category.IsInCategoryGroup(CategoryType.Label);

            bool isInPartOfGroup = occType == OCC_TYPE.wPIN && category.IsPinAttachedPart();

            // The non-short-circuit `|` only ORs the flags here; if any of them is true, the part
            // is placed through GetPlaceCommandR with filled inputs.
            bool isPlacedByCommandR = isAccesoryJunction
                                    | isAttachmentOnNode
                                    | isTieAccessory
                                    | isInPartOfGroup;

            // | binds tighter than &&, so PlaceAccessoryGraphically gates every case: surface,
            // surface-accessory, wire-marker and cable/wire placements are graphical only when the
            // line asks for it.
            bool graphicalAccessory = isInSurfacePlacementCategory
                                    | isMarkerOnWire
                                    | isInSurfaceAccessoryCategory
                                    | isGenericAccessoryOnCable && accessoryLine.PlaceAccessoryGraphically;

            // Graphical accessory categories, except CustomAttached and except on a component
            // target, are tried first when the line asks for graphical placement; if the command
            // cannot take the target as master, control falls through to the later branches.
            if (CategoryTypeExtension.GetAllGraphicalAccessoryTypes().Contains(category) && category != CategoryType.CustomAttached && occType != OCC_TYPE.COMPONENT && accessoryLine.PlaceAccessoryGraphically)
            {
                var cmd = new CmdD3DPlaceGraphicalAccessoryR(_org, new BookmarkList(), false) ;

                if (cmd.CanSelectAsMaster(targetOcc))
                {
                    var cmdRet = cmd
                                .WithInput(new Core.Commands.Recordable.Recorder.Serializer.LibraryPartInput(accessoryEntity.GuidVer) { RequestName = "PartGuidVer" })
                                .WithInput(targetOcc.GetOccInput("OccurrenceMaster"));

                    // Looks up the line's 3D function; when it lies in an imported layout space,
                    // its terminal transformation is added as a snapped position for the
                    // placement.
                    var function = accessoryLine.GetDataObjectFunction()?.Associated3DFunctions.GetMatchingFunction3D(accessoryLine, true);

                    if (IsItemInImportedLayoutSpaces(function) == true)
                    {
                        cmdRet.WithInput(new Core.Commands.Recordable.Recorder.Serializer.SnappedPositionInput(function.TransformationTerminal));
                    }
                    
                    return cmdRet;
                }
            }

            if (graphicalAccessory)
            {
                // This command gets no part or master input here, unlike the recordable commands
                // below.
                return GetPlaceCommand(accessoryEntity, false);
            }

            if (isPlacedByCommandR)
            {
                // GetPlaceCommandR may return null; FillInputs then skips it and null is returned.
                var placeCmd = GetPlaceCommandR(accessoryEntity, false);
                FillInputs(targetOcc, accessoryEntity, placeCmd);
                return placeCmd;
            }

            // Fallback for every case no branch above took: the part is placed as a non-graphical
            // part on the target with the same two inputs.
            var cmdNonGraph = new CmdD3DPlaceNonGraphPartR(_org, null, false) as BaseRecordableOccCommand;
            FillInputs(targetOcc, accessoryEntity, cmdNonGraph);
            return cmdNonGraph;
        }

        /// <summary>
        /// Adds the same part and master inputs that the graphical branch adds, under the request
        /// names "PartGuidVer" and "OccurrenceMaster".
        /// </summary>
        private void FillInputs(BaseOccurrence targetOcc, LibEntity accessoryEntity, BaseRecordableOccCommand placeCmd)
        {
            placeCmd?.WithInput(new Core.Commands.Recordable.Recorder.Serializer.LibraryPartInput(accessoryEntity.GuidVer) { RequestName = "PartGuidVer" });
            placeCmd?.WithInput(targetOcc.GetOccInput("OccurrenceMaster"));
        }

        /// <summary>
        /// Runs after the command has executed: the created occurrence is linked back to its
        /// article row and quantity index, and graphical accessories get the transform from the
        /// imported layout.
        /// </summary>
        protected override void CreateAdditionalCommandsAfterExecute(Command cmd, BaseLine model)
        {
            BaseOccurrence createdOccurrence = (cmd as ICreateOccCommand)?.CreatedOccurrence;
            var accLine = model as AccessoryLine;
            // Both the accessory line and a created occurrence are required; commands that do not
            // create an occurrence skip the indexes.
            if (accLine != null && createdOccurrence != null)
            {
                createdOccurrence.P8RowIndex = accLine.Article.GetReference().Index;
                createdOccurrence.P8QuantityIndex = accLine.QuantityIndex;
            }

            // Looks up the 3D function the same way as during preparation, so the transform
            // matches the snapped position used at placement.
            var function = accLine?.GetDataObjectFunction()?.Associated3DFunctions.GetMatchingFunction3D(accLine, true);

            if (cmd is CmdD3DPlaceGraphicalAccessoryR && IsItemInImportedLayoutSpaces(function) == true)
            {
                // CreateOccurrenceTransformCommand may return null, in which case no transform is
                // executed.
                CreateOccurrenceTransformCommand(createdOccurrence, function)?.Execute();
            }

            // The base handler runs last, after the indexes above are set on the occurrence.
            base.CreateAdditionalCommandsAfterExecute(cmd, model);
        }
    }
}
