using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using Crp = QUADATO.Harness.Common.RedPillMod;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using _3Dpnt = QUADATO.Harness.MathLib.Point3;
using _3Dvec = QUADATO.Harness.MathLib.Vector3;
using _3DM = QUADATO.Harness.MathLib.Utils.Math3D;

namespace QUADATO.Harness.Actuator.Commands.Designer.Place_Commands
{
    /// <summary>
    /// Multi-step command that connects a shield's drain wire to up to two pins, adding
    /// sub-commands in CreateSubCommands and running them together as one undo step.
    /// </summary>
    public class CmdD3DConnectShieldWiresMulti : CmdOccMultiCmdHandler
    {
        #region Constructor & Properties

        /// <summary>
        /// Only the ID is kept, and the shield is looked up again on each access through the Shield
        /// property.
        /// </summary>
        private readonly string _shieldId;
        private string _shieldWireId;
        private IOccPin _startPin;
        private IOccPin _endPin;
        private OccControlPoint _startPointPhysical;
        private OccControlPoint _endPointPhysical;

        /// <summary>
        /// Connects Shield to start/end physical control point while trying to guess proper node to link it to.
        /// </summary>
        /// <param name="startPointPhysical">starting CP for Shield wire</param>
        /// <param name="endPointPhysical">ending CP for Shield wire</param>
        public CmdD3DConnectShieldWiresMulti(FlexBaseOrganizer org
            , OccCablesShieldGraph parentShield
            , IOccPin startPin, IOccPin endPin
            , OccControlPoint startPointPhysical, OccControlPoint endPointPhysical) : base(org, true, true, false)
        {
            _shieldId = parentShield.ID;
            _startPin = startPin;
            _endPin = endPin;
            _startPointPhysical = startPointPhysical;
            _endPointPhysical = endPointPhysical;

            this._UndoName = $"{nameof(CmdD3DConnectShieldWiresMulti)} {parentShield.Name}";
            this._UndoDescription = "Connects shield wire to provided pin(s), tries to find the proper nodes on parent shield from which to connect.";
            this._repeatable = false;
        }

        /// <summary>
        /// Resolved by ID on each access, so it returns null if the shield no longer exists or is
        /// not an OccCablesShieldGraph.
        /// </summary>
        private OccCablesShieldGraph Shield => SelfControler<BaseOccurrence>.FindInstance(_shieldId) as OccCablesShieldGraph;

        public OccShieldWire CreatedShieldWire => SelfControler<BaseOccurrence>.FindInstance(_shieldWireId) as OccShieldWire;

        #endregion

        #region Public Methods
        public override void Execute()
        {
            // Sub-commands must exist before base.Execute runs them; if none were added, the
            // command stays out of the undo history.
            CreateSubCommands();

            if (!_commands.Any())
                AddToHistoryList = false;

            base.Execute();
        }
        #endregion

        #region Protected Methods
        protected override void OnAfterExecute(CommandBaseEventArgs e)
        {
            // Takes the wire created by the first sub-command that produced one, falling back to
            // the shield's existing wire, and uses an empty ID when neither exists.
            _shieldWireId = _commands.OfType<CmdD3DConnectShieldWire>().Select(cmd => cmd.ShieldWire).WhereNotNull().Select(s => s.ID).Distinct().FirstOrDefault() ?? (Shield as OccCablesShieldGraphCond)?.ShieldWire?.ID ?? "";
            base.OnAfterExecute(e);
        }
        #endregion

        #region Private Methods
        private void CreateSubCommands()
        {
            // With no pin on either end there is nothing to connect, so no sub-commands are added.
            if (_startPin == null && _endPin == null)
                return;

            var graph = Shield;
            if (!graph.CanTransformToConductive())
                return;

            OccControlPoint shieldStart = null;
            OccControlPoint shieldEnd = null;
            var skipStart = false;//indicates if we do not want to connect start to proper shield node
            var skipEnd = false;//indicates if we do not want to connect end to proper shield node
            var startUsedParentStart = false;//indicates that the start pin was connected to parent start node

            List<IOccPin> nonNeededOccPinPoints = new List<IOccPin>();
            var parentShieldStart = graph.GetStartNode();
            var parentShieldEnd = graph.GetEndNode();
            //sort points to make sure that start nodes match parent start and end nodes match parent end
            SortPoints(parentShieldStart.GetConnectedCPoint(), parentShieldEnd.GetConnectedCPoint(), ref _startPin, ref _endPin, ref _startPointPhysical, ref _endPointPhysical);

            //if there exists a ShieldWire then we need to replace existing connections - we don't want to have Shield twice between CPs
            if (graph is OccCablesShieldGraphCond shield && shield.ShieldWire is OccShieldWire wire)
            {
                shieldStart = wire.GetStartNode().GetConnectedCPoint();
                shieldEnd = wire.GetEndNode().GetConnectedCPoint();
                // Pins of the existing wire's ends; a physical point equal to one of them is
                // treated as already connected and is not connected again.
                nonNeededOccPinPoints = new List<IOccPin>() { (shieldStart as IOccPin)?.MetaPin, (shieldEnd as IOccPin)?.MetaPin }.WhereNotNull().ToList();
                // The start point is the shield's own virtual pin carrier but a different pin was
                // chosen, so the wires are reorganized onto that pin instead of adding a second
                // connection.
                if (shield.OuterPoint1 is IVirtualPinCarrierRP wireStartRP && _startPin != wireStartRP && _startPointPhysical == wireStartRP)
                {
                    AddOrganizeSuperPin(shield, wireStartRP, _startPin);
                    skipStart = true;
                }

                if (shield.OuterPoint2 is IVirtualPinCarrierRP wireEndRP && _endPin != wireEndRP && _endPointPhysical == wireEndRP)
                {
                    AddOrganizeSuperPin(shield, wireEndRP, _endPin);
                    skipEnd = true;
                }

                //boh ends are sorted, can return;
                if (skipStart & skipEnd)
                    return;
            }
            //Shield is already connected on both sides & thus cannot be changed
            if (shieldStart != null && !skipStart && shieldEnd != null && !skipEnd)
            {
                Crp.Fail("dev.user", "Shield (Wire) is already connected on both sides, nothing to connect.", false);
                return;
            }


            //add CmdD3DConnectShieldWire if necessary
            if (!skipStart && _startPin != null && _startPin != shieldStart && _startPointPhysical != shieldStart && nonNeededOccPinPoints.All(end => end != _startPointPhysical))
            {
                //user selected virtual end
                if (shieldStart != null)
                {
                    AddCommand(new CmdD3DConnectShieldWire(_organizer as FlexDesigner, parentShieldEnd, _startPin, _startPointPhysical), true);
                    return;
                }
                //parentShieldStart is free to connect
                else
                {
                    AddCommand(new CmdD3DConnectShieldWire(_organizer as FlexDesigner, parentShieldStart, _startPin, _startPointPhysical), true);
                    startUsedParentStart = true;
                }
            }

            // Reached only after a start sub-command was added, and rejects a second connection to
            // the same pin or physical point.
            if (_commands.Any() && (_endPointPhysical == _startPointPhysical || _startPin == _endPin))
            {
                Crp.Fail("dev.user", "Cannot connect both ends to the same pin. If imported from P8, possibly try to Update Connections there.", false);
                return;
            }

            if (!skipEnd && _endPin != null && _endPin != shieldEnd && _endPointPhysical != shieldEnd && nonNeededOccPinPoints.All(end => end != _endPointPhysical))
            {
                //user selected virtual end -> connect at the other end
                if (shieldEnd != null)
                {
                    if (!startUsedParentStart)
                        AddCommand(new CmdD3DConnectShieldWire(_organizer as FlexDesigner, parentShieldStart, _endPin, _endPointPhysical), true);
                }
                else
                    AddCommand(new CmdD3DConnectShieldWire(_organizer as FlexDesigner, parentShieldEnd, _endPin, _endPointPhysical), true);
            }
        }

        /// <summary>
        /// Adds a command that moves the shield onto pin, among copies of the carrier's pin wires.
        /// </summary>
        private void AddOrganizeSuperPin(OccCablesShieldGraphCond shield, IVirtualPinCarrierRP carrier, IOccPin pin)
        {
            var pinConWires = ControlPathWYSIWYG.GetPinConnectedWiresStructure(carrier, null);
            var destination = pinConWires.ToDictionary(kv => kv.Key, kv => new List<BaseOccurrence>(kv.Value));
            if (!destination.TryGetValue(pin, out var wires))
                destination[pin] = wires = new List<BaseOccurrence>();
            wires.Add(shield);
            AddCommand(new CmdD3DOganizeSuperPin(shield.ParentOrganizer, destination, pinConWires, (BaseOccurrence)carrier), true);
        }

        /// <summary>
        /// Swaps the two pins and their physical points as pairs so that each pin lines up with the
        /// cable end it belongs to. It first matches them exactly, then picks the orientation with
        /// the smaller distance.
        /// </summary>
        void SortPoints(OccControlPoint startPoint, OccControlPoint endPoint, ref IOccPin startPin, ref IOccPin endPin, ref OccControlPoint startPointPhysical, ref OccControlPoint endPointPhysical)
        {
            //end nodes on cable
            OccControlPoint a = (startPin as OccControlPoint) ?? (startPin as OccVirtualPin)?.MetaPin as OccControlPoint;
            OccControlPoint b = (endPin as OccControlPoint) ?? (endPin as OccVirtualPin)?.MetaPin as OccControlPoint;

            // A pin that already matches its own cable end leaves the order unchanged.
            if (startPoint != null && a != null && a == startPoint || endPoint != null && b != null && b == endPoint)
                return;

            //3 cases, one -> constellation, second -> diff between distances, third -> both
            //1st = guessed start pin to end virtual CP at cable but it is real end
            if (startPoint != null && b != null && b == startPoint)
            {
                (startPin, endPin) = (endPin, startPin);
                (endPointPhysical, startPointPhysical) = (startPointPhysical, endPointPhysical);
                return;
            }
            //2nd = guessed end pin to start virtual CP at cable but it is real start
            if (endPoint != null && a != null && a == endPoint)
            {
                (startPin, endPin) = (endPin, startPin);
                (endPointPhysical, startPointPhysical) = (startPointPhysical, endPointPhysical);
                return;
            }

            //3rd, attach closest point to cable
            //start pin selected
            float selectedDist, selectedDistInverse;
            // The distance fallback needs both cable points and a resolved point for each set pin;
            // otherwise the original order is kept.
            if (startPoint == null || endPoint == null || (startPin != null && a == null) || (endPin != null && b == null))
                return;
            if (startPin != null && endPin == null)
            {
                selectedDist = _3DM.Distance(a.Center, startPoint.Center);
                selectedDistInverse = _3DM.Distance(a.Center, endPoint.Center);
            }
            //end pin selected
            else if (startPin == null && endPin != null)
            {
                selectedDist = _3DM.Distance(b.Center, endPoint.Center);
                selectedDistInverse = _3DM.Distance(b.Center, startPoint.Center);
            }
            //2 pins selected
            else
            {
                // Sum of the distances for both pins; for example, 2 + 3 = 5 straight against 1 +
                // 1 = 2 crossed gives a swap.
                selectedDist = _3DM.Distance(a.Center, startPoint.Center) + _3DM.Distance(b.Center, endPoint.Center);
                selectedDistInverse = _3DM.Distance(a.Center, endPoint.Center) + _3DM.Distance(b.Center, startPoint.Center);
            }

            // On equal distances, or when the comparison is false such as with NaN, the original
            // order is kept.
            if (!(selectedDist > selectedDistInverse))
                return;

            var temp = startPin;
            startPin = endPin;
            endPin = temp;

            var tempParent = startPointPhysical;
            startPointPhysical = endPointPhysical;
            endPointPhysical = tempParent;
        }
        #endregion
    }
}
