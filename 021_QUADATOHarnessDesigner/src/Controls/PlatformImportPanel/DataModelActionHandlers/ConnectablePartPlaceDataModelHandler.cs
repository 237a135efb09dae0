/*
 * Turns an imported platform data model for a connectable part into a place command, then queues
 * follow-up commands once that command has run. GetCommand skips models that already have an
 * occurrence and looks up a library part. If none is found it may ask the user about rapid
 * placement. It then picks an occurrence type and builds either a rapid place command or a typed
 * place command, preset with the imported 3D position when available.
 * CreateAdditionalCommandsAfterExecute then uses AddInnerCommand to queue extra commands. For
 * rapid models these set the connectable type and replace the pins. For connector or special
 * component placements they add a transform and a constraint to the parent enclosure. Base
 * follow-ups come last.
 */
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Constraints;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.PlatformCore.DataModels.Interfaces;
using OccConnector = QUADATO.Harness.ProjectCore.Occurrences.Designer.OccConnector;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers;

/// <summary>
/// Command construction for connector import - separated into own class since is using a lot of platform specific code
/// </summary>
public class ConnectablePartPlaceDataModelHandler(FlexDesigner org, PlatformDataSearcher dataSearcher, bool autoplacing)
    : PlaceDataModelHandler(org, dataSearcher, autoplacing)
{
    /// <summary>
    /// A null result means nothing is placed for this model.
    /// </summary>
    protected override Command GetCommand(BaseLine model, ProjectImportSettings settings)
    {
        // Asks the data searcher for an existing occurrence, so a repeated import does not create
        // duplicates.
        if (CheckIfTargetOccurrenceExists(model))
        {
            //skip existing occurrences 
            return null;
        }

        // Models that do not implement IRapidifiable count as not rapid.
        var isRapidPlace = (model as IRapidifiable)?.IsRapid ?? false;

        // GetGuidVer resolves the library part and reports through skip whether the model should
        // be left out.
        var guidVer = DataModelActionHandler.GetGuidVer(_org, model, isRapidPlace, true, out var skip);

        // If no part is found for a non-rapid model, the user is asked. Yes repeats the lookup in
        // rapid mode, but isRapidPlace stays false, so the typed place path below is still used
        // with the new guidVer.
        if (!skip && guidVer.isEmpty() && !isRapidPlace)
        {
            //try to place rapid object
            //to not lose display name
            if (FlexMessageBox.Info(FlexMessageBox.Buttons.YES_NO, "PlaceRapid") == DialogResult.Yes)
            {
                //search again
                guidVer = DataModelActionHandler.GetGuidVer(_org, model, true, true, out skip);
            }
            else
            {
                // Declining sets skip, so the method returns null below.
                skip = true;
            }
        }

        var func = model.GetDataObjectFunction();

        // Without a data object function there is nothing to place.
        if (skip || func == null)
        {
            //aborted or invalid data
            //ignore
            return null;
        }

        // The type defaults to the model's first category type. For non-rapid placement with a
        // found part, the part's own PartType replaces it.
        var type = StudioCMDFactory.GetOccType(model.GetCategoryTypes().FirstOrDefault());
        if (!isRapidPlace && !guidVer.isEmpty())
        {
            type = StudioCMDFactory.GetOccType(LibrarySystem.Provider.GetPart(guidVer).PartType);
        }

        var cmd = isRapidPlace ? GetPlaceRapidCommand(_org, model) : StudioCMDFactory.GetPlaceCommandByType(type, _org, null, null, guidVer, _org.GetRuntimeEnvironment(), false, true);

        SetLinkedBehavior(model, cmd);

        var recorderCmd = cmd as BaseRecordableCommand;
        var specialCmd = cmd as CmdD3DPlaceSpecialComponentBase;

        // Null when the function has no 3D function, or when its reference is not an
        // HpDEnclosureItem.
        var importFunction = func.Function3D?.GetReference() as HpDEnclosureItem;

        // A position is preset only for items in imported layout spaces. Recordable commands take
        // it as a SnappedPositionInput and special component commands take it through SetPosRot.
        // Any other command is placed without a preset position.
        if (recorderCmd != null && IsItemInImportedLayoutSpaces(importFunction))
        {
            recorderCmd.WithInput(new SnappedPositionInput(importFunction.TransformationTerminal));
        }
        else if (specialCmd != null && IsItemInImportedLayoutSpaces(importFunction))
        {
            //command does not support recorder commands
            specialCmd.SetPosRot(importFunction.TransformationTerminal.Translation, importFunction.TransformationTerminal.Rotation, null, null);
        }

        return cmd;
    }

    protected bool CheckIfTargetOccurrenceExists(BaseLine model)
    {
        return _dataSearcher.FindOccurrence(model) != null;
    }

    /// <summary>
    /// Runs after the place command has executed. Commands are queued in the order they are added
    /// here, and base follow-ups come last.
    /// </summary>
    protected override void CreateAdditionalCommandsAfterExecute(Command cmd, BaseLine model)
    {
        // Constraint commands return before the base call, so they get no follow-ups at all.
        if (cmd is CmdD3DCreateConstraint)
            return; //#16976 don't need follow up commands for this type - causes performance issues

        //#9054: if placed with rapid V2 command, pins have to be added afterwards
        if ((model as IRapidifiable)?.IsRapid ?? false)
        {
            // Null when the command creates no occurrence or the occurrence is not an IPinCarrier;
            // rapid handling is then skipped.
            var createdOcc = (cmd as ICreateOccCommand)?.CreatedOccurrence as IPinCarrier;

            if (createdOcc != null)
            {
                // The connector cast may yield null, and SetSpecialRapidProperties then adds
                // nothing. The property change is queued before the pin commands.
                SetSpecialRapidProperties(model, createdOcc as OccConnector);
                CreatePinsForRapidConnectablePart(model, createdOcc);
            }
        }

        //Apply always imported 3D constraints
        if (cmd is CmdD3DPlaceConnectorBaseR ||
            cmd is CmdD3DPlaceSpecialComponentBase)
        {
            // Special component commands are read through CmdD3DPlaceControlPointBrowseBase. The
            // occurrence is null unless it is a BaseGraphOccWsp.
            var occurrence = cmd is CmdD3DPlaceConnectorBaseR placeConnectorBaseR ? placeConnectorBaseR.CreatedOccurrence as BaseGraphOccWsp : ((CmdD3DPlaceControlPointBrowseBase)cmd).CreatedOccurrence as BaseGraphOccWsp;

            if (occurrence != null)
            {
                //have to add transform commands since for connectors its not handled in command itself

                var func = model.GetDataObjectFunction();

                var connector3DFunction = func?.Function3D?.GetReference() as HpDEnclosureItem;

                // Only items inside imported layout spaces get a transform and a constraint.
                if (connector3DFunction != null && IsItemInImportedLayoutSpaces(connector3DFunction))
                {
                    var transformCmd = CreateOccurrenceTransformCommand(occurrence, connector3DFunction) as CmdD3DTransform;

                    // The transform is queued with false and the constraint with true.
                    AddInnerCommand(transformCmd, false);

                    //that way only nearest space occ wins that has to be placed
                    var enc = FindParentEnclosure(connector3DFunction);

                    if (enc != null)
                    {
                        //#17870: connectors that already have a constraint due to terminal strip shouldn't get another constraint, so that they are interactable
                        if (occurrence is not OccConnector connector || connector.GetParentTerminalStrip() == null)
                        {
                            // The enclosure is passed as the first input and the placed occurrence
                            // as the second.
                            var constraintCommand = new CmdD3DCreateConstraint(_org)
                            .WithInput(enc)
                            .WithInput(occurrence);

                            AddInnerCommand(constraintCommand, true);
                        }
                    }
                }
            }
        }

        base.CreateAdditionalCommandsAfterExecute(cmd, model);
    }

    /// <summary>
    /// Swaps the pins created with the occurrence for pins built from the platform data. One
    /// CmdD3DCreateRPVirtualPin is queued per GetPins entry. For example, an entry whose key holds
    /// three names gives a pin command with count 3 and those names.
    /// </summary>
    private void CreatePinsForRapidConnectablePart(IPlatformDatum platformObject, IPinCarrier occAsPinCarrier)
    {
        if (occAsPinCarrier == null)
            return; //something wrong or maybe not supported indeed..

        Command innerCmd;

        //delete initially created pins
        innerCmd = new CmdDeleteOcc(_org, _org.CurrentView, occAsPinCarrier.GetPins().OfType<BaseOccurrence>(), false);
        // Queued before the create commands, so the old pins are gone before the new ones are
        // added.
        AddInnerCommand(innerCmd);

        //and create new pins according to platform object
        foreach (var kvp in platformObject.GetPins())
        {
            innerCmd = new CmdD3DCreateRPVirtualPin(_org, occAsPinCarrier.ParentOfPins, kvp.Key.Count)
            {
                PinNames = kvp.Key
            };
            AddInnerCommand(innerCmd);
        }
    }

    /// <summary>
    /// Maps the import type to a ConnectableObjectType and queues a property change to it. Any type
    /// not listed falls back to Connector, and HarnessAccessory becomes Tube.
    /// </summary>
    private void SetSpecialRapidProperties(IPlatformDatum platformObject, OccConnector connector)
    {
        if (connector == null)
            return; //something wrong or maybe not supported indeed..

        ConnectableObjectType conntype;

        switch (platformObject.ImportType)
        {
            case ImportType.HarnessAccessory:
                {
                    conntype = ConnectableObjectType.Tube;
                }
                break;
            case ImportType.FixingPoint:
                {
                    conntype = ConnectableObjectType.FixingPoint;
                }
                break;
            case ImportType.Shield:
                {
                    conntype = ConnectableObjectType.Shield;
                }
                break;
            case ImportType.LineWire:
                {
                    conntype = ConnectableObjectType.LineWire;
                }
                break;
            case ImportType.TdrObject:
                {
                    conntype = ConnectableObjectType.TdrObject;
                }
                break;
            default:
                {
                    conntype = ConnectableObjectType.Connector;
                }
                break;
        }

        // The change is queued even when the current value already equals the mapped one.
        AddInnerCommand(GetPropertyChangeCommand(connector, "ConnectableObjectType", connector.ConnectableObjectType, conntype));
    }
}
