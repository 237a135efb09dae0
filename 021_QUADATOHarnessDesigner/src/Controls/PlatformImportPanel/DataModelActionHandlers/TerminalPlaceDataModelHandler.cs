/*
 * Places terminals from platform import lines and puts each placed terminal into its terminal
 * strip. GetCommand builds a terminal place command, or a rapid connector command for rapid lines,
 * and may pin it to an enclosure item's terminal transform. Once that command has created its
 * connector, CreateAdditionalCommandsAfterExecute copies rapid function data onto it. It then
 * queues an inner command that adds the connector to an existing strip, found by its full DT name,
 * or places a new strip for it.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.Commands.Designer.TerminalStrips;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.PlatformCore.DataModels.Interfaces;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
    public class TerminalPlaceDataModelHandler : ConnectablePartPlaceDataModelHandler
    {
        public TerminalPlaceDataModelHandler(FlexDesigner org, PlatformDataSearcher dataSearcher, bool autoplacing) :
            base(org, dataSearcher, autoplacing) { }

        protected override Command GetCommand(BaseLine model, ProjectImportSettings settings)
        {
            // A line whose target occurrence already exists is not placed again.
            if (CheckIfTargetOccurrenceExists(model))
                return null;
            var function = model?.GetDataObjectFunction();
            if (function == null) return null;
            var isRapid = (model as IRapidifiable)?.IsRapid == true;
            // A library part is required even for rapid lines, although only the non-rapid command
            // receives its GuidVer as the PartGuidVer input.
            var part = GetLibEntity<ConnectorBase>(model, isRapid, _org, !Autoplacing);
            if (part == null) return null;
            BaseRecordableCommand placeCommand;
            if (!isRapid)
                placeCommand =
                    new CmdD3DPlaceTerminalR(_org, null, function)
                       .WithInput(new LibraryPartInput(part.GuidVer) { RequestName = "PartGuidVer" });
            else
                placeCommand = new CmdD3DPlaceRPConnectorR(_org);
            SetLinkedBehavior(model, placeCommand);
            var hpDEnclosureItem = function.Function3D?.GetReference() as HpDEnclosureItem;
            // The snapped position is set only when the function's 3D reference is an enclosure
            // item inside the imported layout spaces; otherwise the command gets no position input
            // here.
            if (hpDEnclosureItem != null && IsItemInImportedLayoutSpaces(hpDEnclosureItem))
            {
                placeCommand.WithInput(new SnappedPositionInput(hpDEnclosureItem.TransformationTerminal));
            }
            return placeCommand;
        }

        protected override void CreateAdditionalCommandsAfterExecute(Command cmd, BaseLine model)
        {
            // Returning here also skips the base class's additional commands for other command
            // types.
            if (!(cmd is CmdD3DPlaceTerminalR) && !(cmd is CmdD3DPlaceRPConnectorR))
                return;
            // For rapid lines the function's level designations, device position and full DT are
            // copied to the new connector, using an empty dictionary or string when the line isn't
            // a TerminalLine or a value is null.
            if ((model as IRapidifiable)?.IsRapid == true)
            {
                var conn = (cmd as ICreateOccCommand)?.CreatedOccurrence as OccConnector;
                if (conn != null)
                {
                    conn.TerminalLevelDesignations = (((model as TerminalLine)?.Function)?.TerminalLevelDesignations ??
                                                      new StringDict());
                    conn.TerminalDevicePosition = (((model as TerminalLine)?.Function)?.TerminalDevicePosition ??
                                                   string.Empty);
                    conn.FullDt = (((model as TerminalLine)?.Function)?.FullDt ?? string.Empty);
                }
            }
            var occTerminal = (cmd as ICreateOccCommand)?.CreatedOccurrence as OccConnector;
            var terminalStripFunction = model.GetDataObjectFunction().Parent;
            // Without a parent strip function or a created connector nothing is queued, and the
            // base step is skipped too.
            if (terminalStripFunction == null || occTerminal == null) return;
            var terminalStripDt = terminalStripFunction.FullDt;
            if (_org.GetOccurrenceByName(terminalStripDt, typeof(OccTerminalStrip)) is OccTerminalStrip occTerminalStrip)
            {
                var addTerminalStripCmd = new CmdD3DAddToTerminalStripR(_org, false)
                                              .WithInput<CmdD3DAddToTerminalStripR>(occTerminal)
                                              .WithInput<CmdD3DAddToTerminalStripR>(occTerminalStrip);
                AddInnerCommand(addTerminalStripCmd, Autoplacing);
            }
            else
            {
                // No strip with that name exists yet, so one is placed around the terminal; it is
                // selected afterwards only when not autoplacing.
                Command innerCommand =
                    new CmdD3DPlaceTerminalStrip(_org, occTerminal, terminalStripDt,
                                                 terminalStripFunction.FullObjectId.IsArtificial)
                    {
                        SelectAfterwards = !Autoplacing
                    };

                AddInnerCommand(innerCommand);
            }
            base.CreateAdditionalCommandsAfterExecute(cmd, model);
        }
    }
}
