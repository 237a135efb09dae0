using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Actuator.Commands.Designer.Constraints;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
    /// <summary>
    /// This class serves to handle all wire commands
    /// </summary>
    public class WirePlaceDataModelHandler : PlaceDataModelHandler
    {
        /// <summary>
        /// Autoplacing wires also suppresses the library selection prompt and enables endpoint
        /// locking after placement, as does general autoplacing.
        /// </summary>
        protected bool AutoplacingWires;
        
        /// <summary>
        /// Creates object Wire Place Data Model Handler
        /// </summary>
        public WirePlaceDataModelHandler(FlexDesigner org, PlatformDataSearcher dataSearcher, bool autoplacing, bool autoplacingWires) : base(org, dataSearcher, autoplacing)
        {
            AutoplacingWires = autoplacingWires;
        }
        
        /// <summary>
        /// Creates base command for data model
        /// </summary>
        /// <param name="model">Data model for which create command</param>
        /// <param name="settings">Project import settings for PlatformDataSearcher</param>
        /// <returns></returns>
        protected override Command GetCommand(BaseLine model, ProjectImportSettings settings)
        {
            // A main article line stands for its parent connection, so its parent is used;
            // anything that is not a connection is ignored.
            ConnectionLine cl = (model is MainArticleLine ? model.GetParentLine() : model) as ConnectionLine;
            if (cl == null)
            {
                return null;
            }
            return cl.IsCableConnection ? GetCableWirePlaceCommand(cl, settings) :
                                          GetWirePlaceCommand(cl, settings);

        }
        
        /// <summary>
        /// Create command for placing wires, when data model is no in cable
        /// </summary>
        /// <param name="model">Data Model</param>
        /// <param name="settings">Project import settings for PlatformDataSearcher </param>
        /// <returns></returns>
        protected Command GetWirePlaceCommand(ConnectionLine model, ProjectImportSettings settings)
        {
            WireEnds wireEnds;
            OccOrientedControlPoint sourceCp;
            OccOrientedControlPoint targetCp;

            if (!HasWireValidEnds(model, out wireEnds, out sourceCp, out targetCp))
            {
                return null;
            }

            // The entity prompt is allowed only when neither autoplacing flag is set.
            var entity = GetLibEntity<Wire>(model, model.IsRapid, _org, !Autoplacing && !AutoplacingWires);
            if (entity == null)
            {
                return null;
            }

            // Pins may be null when HasWireValidEnds accepted two-edge wires.
            return new CmdD3DPlaceWireDynamic(_org, entity, wireEnds.SourceOccPin, wireEnds.TargetOccPin, sourceCp, targetCp, LinkType.None);
        }
        
        /// <summary>
        /// Create command for placing wires, when data model is inside cable
        /// </summary>
        /// <param name="model">Data Model</param>
        /// <param name="settings">Project import settings for PlatformDataSearcher </param>
        /// <returns></returns>
        protected Command GetCableWirePlaceCommand(ConnectionLine model, ProjectImportSettings settings)
        {
            // Cable wires are activated inside an existing forked cable rather than placed anew,
            // so a missing cable gives no command.
            OccCableForked cable = PlatformSearchHelper.FindCableForCableConnection(model, _dataSearcher) as OccCableForked;
            if (cable == null)
            {
                return null;
            }

            // The wire or shield inside the cable is matched by the data model name.
            string wireDataModelName = model?.GetName() ?? string.Empty;

            OccLatentWire wire = PlatformSearchHelper.FindInCable<OccLatentWire>(cable, wireDataModelName);

            WireEnds wireEnds;
            OccOrientedControlPoint sourceCp;
            OccOrientedControlPoint targetCp;

            if (!HasWireValidEnds(model, out wireEnds, out sourceCp, out targetCp))
            {
                return null;
            }

            // A name that matches no latent wire may match a shield instead; when neither matches,
            // no command is built.
            if (wire == null)
            {
                OccCablesShieldGraph shield = PlatformSearchHelper.FindInCable<OccCablesShieldGraph>(cable, wireDataModelName);
                if (shield == null)
                {
                    return null;
                }
                
                OccCablesShieldGraph shieldGraph = shield;
                IOccPin sourcePin = null;
                IOccPin targetPin = null;
                // A shield end is connected to the pin only when that outer point is not already a
                // pin; otherwise a null pin is passed.
                if (wireEnds.SourceOccPin is IOccPin sourceIOccPin && !(shieldGraph.OuterPoint1 is IOccPin))
                {
                    sourcePin = sourceIOccPin;
                }
                if (wireEnds.TargetOccPin is IOccPin targetIOccPin && !(shieldGraph.OuterPoint2 is IOccPin))
                {
                    targetPin = targetIOccPin;
                }
                return new CmdD3DConnectShieldWiresMulti(_org, shield, sourcePin, targetPin, sourceCp, targetCp); 
            }
                     
           return new CmdD3DLatentWireActivateDynamic(_org, wire, wireEnds.SourceOccPin, sourceCp, wireEnds.TargetOccPin, targetCp, true);
        }

        /// <summary>
        /// Create additional Commands that are neede for proper place.
        /// </summary>
        /// <param name="cmd">Place Command</param>
        /// <param name="model">Data model for place Command</param>
        protected override void CreateAdditionalCommandsAfterExecute(Command cmd, BaseLine model)
        {
            // Follow-up locking applies only when the placed wire belongs to a cable and
            // autoplacing of any kind is on.
            string createdCableId = ((cmd as ICreateOccCommand)?.CreatedOccurrence as OccWire)?.GetTopCable()?.ID;

            if (createdCableId.IsNullOrEmpty() || (!Autoplacing && !AutoplacingWires))
            {
                return;
            }
            
            OccCable cbl = _org.GetOccurrenceByID(createdCableId) as OccCable;
            // Endpoints are deduplicated by occurrence ID. The set is null when the cable is not
            // found.
            HashSet<OccEndPoint> lockEndpoints = cbl?.GetTopCableEntity().GetAllChildrenOccurrences().OfType<OccEndPoint>().ToHashSet(new OccurrenceIDComparer());

            Command lockEPCmd = new CmdD3DLockEndPointsToConnector(_org, lockEndpoints);
            AddInnerCommand(lockEPCmd);
        }

        /// <summary>
        /// Checks whether the wire ends are valid for placing the wire
        /// </summary>
        /// <param name="wireEnds">wire end</param>
        /// <returns>If data model wire has valid ends true, otherwise false</returns>
        private bool HasWireValidEnds(ConnectionLine model, out WireEnds wireEnds, out OccOrientedControlPoint sourceCp, out OccOrientedControlPoint targetCp)
        {
            sourceCp = null;
            targetCp = null;
            wireEnds = PlatformSearchHelper.GetWireEnds(model, _dataSearcher);
            if (!wireEnds.IsValid())
            {
                return false;
            }
            sourceCp = wireEnds.SourceConnectablePartCp;
            targetCp = wireEnds.TargetConnectablePartCp;

            // Wires touching a flat super pin on either end are rejected.
            if (IsWireConnectedtoToFlatConnector(sourceCp, targetCp))
            {
                return false;
            }

            // Missing control points are accepted only for two-edge wires.
            if ((sourceCp == null) || (targetCp == null))
            {
                if (wireEnds.State != WireEndsState.TwoEdgesWires)
                {
                    return false;
                }
            }
            
            return true;
        }

        //vodic nemuze mit jeden konec pripojeny na plochy konektor a druhy konec na platovnu v either way
        private bool IsWireConnectedtoToFlatConnector(OccOrientedControlPoint soureCp, OccOrientedControlPoint targetCp)
        {
            if ((soureCp is OccFlatSuperPin) || (targetCp is OccFlatSuperPin))
            {
                return true;
            }
            return false;
        }
    }
}
