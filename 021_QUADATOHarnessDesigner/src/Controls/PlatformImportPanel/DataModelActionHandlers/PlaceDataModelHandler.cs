/*
 * Base for import handlers that place library occurrences. It builds place commands either from a
 * library entity or as rapid placeholder commands chosen by the import line's type, and it sets
 * whether each command shows a link dialog, depending on the Autoplacing flag. Once a place
 * command has finished, AfterExecute queues property-update commands derived from the import line
 * and then lets subclasses add their own commands through CreateAdditionalCommandsAfterExecute.
 * Helpers compute a transform command that moves a placed graphical occurrence to the position
 * recorded in an enclosure item, relative to the parent enclosure when one is found.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Import.P8Import;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
    /// <summary>
    /// This class serves to handle all place commands
    /// </summary>
    public abstract class PlaceDataModelHandler : DataModelActionHandler
    {
        /// <summary>
        /// When true, lines without accessory children default to no link dialog in
        /// SetLinkedBehavior; only the three-argument constructor sets it, otherwise it stays
        /// false.
        /// </summary>
        protected bool Autoplacing;

        /// <summary>
        /// Creates object Place Data Model Handler
        /// </summary>
        /// <param name="org">Base Organizer</param>
        /// <param name="dataSearcher">Searcher for searching for existing occurences.</param>
        protected PlaceDataModelHandler(FlexDesigner org, PlatformDataSearcher dataSearcher) : base(org, dataSearcher)
        {
        }

        /// <summary>
        /// Creates object Place Data Model Handler
        /// </summary>
        /// <param name="org">Base Organizer</param>
        /// <param name="dataSearcher">Searcher for searching for existing occurences.</param>
        protected PlaceDataModelHandler(FlexDesigner org, PlatformDataSearcher dataSearcher, bool autoplacing) : this(org, dataSearcher)
        {
            Autoplacing = autoplacing;
        }
        /// <summary>
        /// Creates Place command for entity
        /// </summary>
        protected Core.Commands.Command GetPlaceCommand(Core.LibEntities.LibEntity entity, bool useRapid = false)
        {
            // The factory picks the command kind from the occurrence type mapped from the entity's
            // category type, and the entity is identified to the command only by its GuidVer.
            return StudioCMDFactory.GetPlaceCommandByType(StudioCMDFactory.GetOccType(entity.Category.Type), _org,
                null, null, entity.GuidVer, _org.GetRuntimeEnvironment(), useRapid, false);
        }

        /// <summary>
        /// Creates Recordable Place Command
        /// </summary>
        protected Actuator.Commands.BaseCommands.BaseRecordableOccCommand GetPlaceCommandR(Core.LibEntities.LibEntity entity, bool useRapid = false)
        {
            // A place command that is not a BaseRecordableOccCommand becomes null through the
            // as-cast, and the assertion reports it with the entity's part number.
            return (GetPlaceCommand(entity, useRapid) as Actuator.Commands.BaseCommands.BaseRecordableOccCommand)
                .AssertNotNullRedPill("dev.alpha", "Failed to get recordable command for part '{0}'".FormatMe(entity.PartNumber));
        }

        /// <summary>
        /// Create rapid place command
        /// </summary>
        protected Command GetPlaceRapidCommand(FlexDesigner org, BaseLine model)
        {
            Command outCmd = null;
            // A null model falls back to ImportType.Unknown, which matches no case below, so the
            // method then returns null.
            ImportType
                importType = model?.ImportType ?? ImportType.Unknown;
            switch (importType)
            {
                // Each discrete part type gets its own rapid place command, created with an empty
                // bookmark list.
                case ImportType.Splice:
                    outCmd = new CmdD3DPlaceRPSplice(org, new Core.Common.BookmarkList());
                    break;
                case ImportType.Fuse:
                    outCmd = new CmdD3DPlaceRPFuse(org, new Core.Common.BookmarkList());
                    break;
                case ImportType.LightSource:
                    outCmd = new CmdD3DPlaceRPLight(org, new Core.Common.BookmarkList());
                    break;
                case ImportType.Resistor:
                    outCmd = new CmdD3DPlaceRPResistor(org, new Core.Common.BookmarkList());
                    break;
                case ImportType.Capacitor:
                    outCmd = new CmdD3DPlaceRPCapacitor(org, new Core.Common.BookmarkList());
                    break;
                // All functional types share the connector rapid command, sized by the line's
                // linked connection count; for these types the model must be a FunctionLine, or
                // the cast throws InvalidCastException.
                case ImportType.FunctionalConnector:
                case ImportType.FunctionalFeeder:
                case ImportType.FunctionalInductivity:
                case ImportType.FunctionalMotor:
                case ImportType.FunctionalResistor:
                case ImportType.FunctionalAntenna:
                    outCmd = new CmdD3DPlaceRPConnectorR(_org, ((FunctionLine)model).LinkedConnections.Count);                    
                    break;
            }

            (outCmd as IRecordableCommand)?.SetInputProvider(org?.CommandInvoker?.InputProvider);

            // Null for unmatched types; matched recordable commands have received the organizer's
            // input provider, or null when the organizer or invoker is null.
            return outCmd;
        }

        /// <summary>
        /// Sets linked behaviour of place command
        /// </summary>
        protected void SetLinkedBehavior(BaseLine baseLine, Command command, bool? forcedShowDialog = null)
        {
            ObjectLine obj = (baseLine as ObjectLine);
            // Rapid object lines are left with the command's own link defaults and no dialog
            // setting.
            if (obj != null && obj.IsRapid)
            {
                return;
            }
            
            LinkType linkType;
            bool showLinkDialog;
            // Link type is None either way; lines with accessory children never show the dialog by
            // default, while other lines show it only when not autoplacing.
            if (baseLine.GetChildrenLines().Any(child => child is AccessoryLine))
            {
                linkType = LinkType.None;
                showLinkDialog = false;
            }
            else
            {
                linkType = LinkType.None;
                showLinkDialog = !Autoplacing;
            }
            // An explicit forcedShowDialog overrides both defaults, e.g. true still shows the
            // dialog with Autoplacing set, and false hides it for a manual placement.
            showLinkDialog = forcedShowDialog.GetValueOrDefault(showLinkDialog);

            // Recordable library place commands take both settings as properties, IPositionPlace
            // commands get them through SetPosRot with null for the first two arguments, and any
            // other command type is reported through RedPillMod.Fail.
            if (command is Actuator.Commands.Designer.BaseCommands.CmdD3DCreateLibPlaceOccRecordable cd3dp)
            {
                cd3dp.LinkType = linkType;
                cd3dp.ShowLinkDialog = showLinkDialog;
            }
            else if (command is IPositionPlace ip)
            {
                ip.SetPosRot(null, null, linkType, showLinkDialog);
            } else
            {
                RedPillMod.Fail("dev.beta", "SetLinkedBehavior: Unknown command type for setting linked behaviour type.");
            }
        }
        /// <summary>
        /// After a finished place command adds commands updating the properties of the placed occurrence and additional commands needed for proper place.
        /// </summary>
        protected override void AfterExecute(object sender, BaseLine model)
        {
            Command cmd = sender as Command;
            var cmdPlace = sender as ICreateOccCommand;
            // Unfinished commands and non-command senders add nothing; a finished command that is
            // not an ICreateOccCommand skips the property updates but still gets the subclass's
            // additional commands.
            if (cmd == null || !cmd.IsFinished)
                return;
            CreateUpdatePropsCommands(cmdPlace?.CreatedOccurrence, model);
            CreateAdditionalCommandsAfterExecute(cmd, model);

        }

        /// <summary>
        /// Each update command from OccurrenceUpdater, requested with false, becomes an inner
        /// command, so property values from the import line are applied after the placement; a null
        /// occurrence or model adds none.
        /// </summary>
        protected void CreateUpdatePropsCommands(BaseOccurrence occ, BaseLine model)
        {
            if (occ == null || model == null) return;
            OccurrenceUpdater oUpdater = new OccurrenceUpdater(occ, model, _dataSearcher);
            foreach (Command updateProp in oUpdater.GetUpdateCommands(false))
            {
                AddInnerCommand(updateProp);
            }
        }

        /// <summary>
        /// Create additional Commands that are neede for proper place.
        /// </summary>
        /// <param name="cmd">Place Command</param>
        /// <param name="model">Data model for place Command</param>
        protected virtual void CreateAdditionalCommandsAfterExecute(Command cmd, BaseLine model)
        {
        }

        /// <summary>
        /// Returns null when the enclosure item is missing, when the occurrence is not a
        /// BaseGraphOccWsp, or when no target vector can be computed.
        /// </summary>
        protected ICommand CreateOccurrenceTransformCommand(BaseOccurrence occ, HpDEnclosureItem enclosureItem)
        {
            if (enclosureItem == null)
            {
                RedPillMod.Assert(false, "dev.gamma", "Trying to move connector to position from ProPanel, but HpDEnclosureItem is null.", true, true, false);
                return null;
            }
            if (!(occ is BaseGraphOccWsp occToMove))
            {
                return null;
            }

            Vector3? toPosition = CalculateFinalLayoutSpacePosition(occToMove, enclosureItem);
            ICommand cmd = null;
            if (toPosition.HasValue)
            {
                var enclosure = FindParentEnclosure(enclosureItem);
                if (enclosure != null)
                {
                    // Only the translation comes from the computed vector; the occurrence's
                    // current rotation and scale are kept, and the enclosure's DeltaTransform is
                    // multiplied in on the left.
                    Matrix4 m = Matrix4.FromTransform(toPosition.Value, occToMove.Transform.Matrix.Rotation, occToMove.Scale);
                    Matrix4Transform mTransform = new Matrix4Transform(enclosure.DeltaTransform * m);
                    cmd = new CmdD3DTransform(_org, occToMove, mTransform, false);
                }
                else
                {
                    // Without an enclosure the computed vector is applied as a plain translation.
                    cmd = new CmdD3DTransform(_org, occToMove, toPosition.Value, TransformTypeDesigner.Translation, false);
                }
            }

            return cmd;
        }

        protected bool IsItemInImportedLayoutSpaces(HpDEnclosureItem enclosureItem)
        {
            if (enclosureItem == null)
            {
                return false;
            }

            // A missing layout space or reference gives an empty name, which counts as not
            // imported.
            string layoutSpaceFilter = enclosureItem.LayoutSpace?.GetReference()?.VisibleName ?? string.Empty;

            if (layoutSpaceFilter.IsNullOrEmpty())
            {
                return false;
            }

            // True only when the import settings exist and their selected layout spaces contain
            // this visible name; a null anywhere along the chain yields false.
            bool? isLayoutSpaceFilterSet = _org?.PlatformData?.P8ProjectImportSettings?.SelectedLayoutSpaces?.Contains(layoutSpaceFilter);
            
            if (!isLayoutSpaceFilterSet.HasValue)
            {
                return false;
            }

            return isLayoutSpaceFilterSet.Value;
        }

        protected OccEnclosure FindParentEnclosure(HpDEnclosureItem enclosureItem)
        {
            // A direct enclosure ID is matched against each enclosure's ProPanelUniqueID;
            // enclosureItem must not be null here.
            if (enclosureItem.EnclosureID.IsNotNullOrEmpty())
            {
                return _org.GetOrganizerOccurrences().OfType<OccEnclosure>().FirstOrDefault(enclosure => enclosure.ProPanelUniqueID == enclosureItem.EnclosureID);
            }

            // Without a direct ID, the layout space found by LayoutSpaceId supplies a dummy
            // enclosure ID, and the enclosure with that ID is returned, or null when none matches.
            var dummyEncId = _org.GetOrganizerOccurrences().OfType<OccLayoutSpace>().FirstOrDefault(ls => ls.ProPanelUniqueID == enclosureItem.LayoutSpaceId)?.DummyEnclosureId;
            return _org.GetOrganizerOccurrences().OfType<OccEnclosure>().FirstOrDefault(enclosure => enclosure.ID == dummyEncId);
        }

        private Vector3? CalculateFinalLayoutSpacePosition(BaseGraphOccWsp occ, HpDEnclosureItem enclosureItem)
        {
            if (enclosureItem == null)
            {
                RedPillMod.Assert(false, "dev.gamma", "Trying to move connector to position from ProPanel, but HpDEnclosureItem is null.", true, true, false);
                return null;
            }

            // Only the first main handle is used; an occurrence with no handles gives an invalid
            // position and falls through to the bounding-box strategy.
            var mainHandle = occ.GetMainHandles().FirstOrDefault();
            Vector3 moveVector = Vector3.Invalid;

            //transformation using the handle position
            Vector3 CalculateVectorForTransformCommand(Point3 actualPosition, Point3 desiredPosition)
            {
                // The move is the gap from actual to desired point plus the terminal translation,
                // e.g. handle (10,0,0), desired (15,2,0), translation (1,1,1) gives (6,3,1).
                return (desiredPosition - actualPosition) + enclosureItem.TransformationTerminal.Translation;
            }
            
            Point3 handlePosition = mainHandle?.Position ?? Point3.Invalid;
            // The handle-based move is preferred and needs both the occurrence's handle and the
            // item's recorded handle position to be valid.
            if (handlePosition.IsValid() && enclosureItem.MainHandlePosition.IsValid())
            {
                moveVector = CalculateVectorForTransformCommand(handlePosition, enclosureItem.MainHandlePosition);
            }
            else if (enclosureItem.LowerLeftBackCorner.IsValid())
            {
                // The bounding-box strategy applies only when the item has a valid corner and the
                // occurrence has a renderable with a box.
                var prepanelVectorBox = occ.GetRenderable()?.BoundingBox;
                if(prepanelVectorBox != null)
                {
                    //transformation using the lower left back corner of bounding box
                    var toPosition = enclosureItem.LowerLeftBackCorner;
                    Point3 objectBottomLeftBackCorner = prepanelVectorBox.Value.min;
                    // The reference corner is the box minimum raised by its height in y, e.g. min
                    // (0,0,0) with height 4 gives (0,4,0).
                    objectBottomLeftBackCorner.y += prepanelVectorBox.Value.Height;
                    moveVector = CalculateVectorForTransformCommand(objectBottomLeftBackCorner, toPosition);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // Neither a valid handle pair nor a valid corner leaves no position, so no
                // transform command is built.
                return null;
            }

            return moveVector;
        }
    }
}
