/*
 * Picks the DataModelActionHandler for an action. Place chooses a handler by the model's import
 * type, and every other action type maps to a single handler class. Unknown action types, unknown
 * import types and a Place action with no model all give null. The autoplace flags and the cable
 * endpoints reach only the place handlers that take them, and Select and ZoomTo build the same
 * handler class.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.Enums;


namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
    public static class DataModelActionHandlerFactory
    {
        #region Methods

        public static DataModelActionHandler GetActionHandler(FlexDesigner org, ActionProcessorData actionData,
            PlatformDataSearcher dataSearcher, bool autoplace, bool autoplaceWires)
        {
            switch (actionData.ActionType)
            {
                // Place needs a model, because its import type decides which handler builds the
                // placement command.
                case DataModelActionType.Place:
                    var datum = actionData.Model;
                    if (datum == null)
                        return null;

                    switch (datum.ImportType)
                    {
                        // Carriers, components, devices, special parts, connectors and splices all
                        // share one connectable-part handler, which takes autoplace.
                        case PlatformCore.Enums.ImportType.CARRIER_CARTRIDGE:
                        case PlatformCore.Enums.ImportType.CARRIER:
                        case PlatformCore.Enums.ImportType.CARRIER_BLANK:
                        case PlatformCore.Enums.ImportType.Component:
                        case PlatformCore.Enums.ImportType.Device:
                        case PlatformCore.Enums.ImportType.LightSource:
                        case PlatformCore.Enums.ImportType.Resistor:
                        case PlatformCore.Enums.ImportType.Capacitor:
                        case PlatformCore.Enums.ImportType.SafetyFuse:
                        case PlatformCore.Enums.ImportType.Connector:
                        case PlatformCore.Enums.ImportType.Splice:
                            return new ConnectablePartPlaceDataModelHandler(org, dataSearcher, autoplace);
                        // The harness handler is the only place handler built without autoplace.
                        case PlatformCore.Enums.ImportType.Harness:
                            return new HarnessPlaceDataModelHandler(org, dataSearcher);
                        case PlatformCore.Enums.ImportType.Terminal:
                            return new TerminalPlaceDataModelHandler(org, dataSearcher, autoplace);
                        case PlatformCore.Enums.ImportType.TerminalStrip:
                            return new TerminalStripPlaceDataModelHandler(org, dataSearcher, autoplace);
                        case PlatformCore.Enums.ImportType.Connection:
                            // Wires are the one place handler that also takes autoplaceWires
                            // together with autoplace.
                            return new WirePlaceDataModelHandler(org, dataSearcher, autoplace, autoplaceWires);
                        case PlatformCore.Enums.ImportType.Cable:
                        case PlatformCore.Enums.ImportType.FlatCable:
                            // Cable and flat cable share a handler that also gets the source and
                            // target points carried by the action data.
                            return new CablePlaceDataModelHandler(org, dataSearcher, actionData.SourcePoint, actionData.TargetPoint, autoplace, autoplaceWires);
                        case PlatformCore.Enums.ImportType.Accessory:
                            return new AccessoryPlaceDataModelHandler(org, dataSearcher, autoplace);
                        default:
                            return null;
                    }

                // Non-place actions need only the designer and the data searcher; the autoplace
                // flags are ignored here.
                case DataModelActionType.Replace:
                    return new ReplaceDataModelHandler(org, dataSearcher);

                case DataModelActionType.Delete:
                    return new DeleteDataModelHandler(org, dataSearcher);

                case DataModelActionType.Reconnect:
                    return new ReconnectDataModelHandler(org, dataSearcher);

                // ZoomTo builds the same handler class as Select, while ZoomToExecute has its own
                // handler.
                case DataModelActionType.ZoomTo:
                    return new SelectOccurrenceModelHandler(org, dataSearcher);
                case DataModelActionType.ZoomToExecute:
                    return new ZoomToExecuteDataModelHandler(org, dataSearcher);

                case DataModelActionType.Select:
                    return new SelectOccurrenceModelHandler(org, dataSearcher);

                case DataModelActionType.SelectExecute:
                    return new SelectExecuteDataModelHandler(org, dataSearcher);

                default:
                    return null;
            }
        }

        #endregion //Methods
    }
}
