/*
 * Places a library wire between two endpoints, attaches its start and end nodes to pins or control
 * points, and records the terminal switches this makes. The base command calls CreateOccurrences,
 * which hands the new cable subpart to ComposeWire. ComposeWire resolves each endpoint, builds the
 * wire path and then calls CreatePointRels to connect the nodes. Each end that reaches a pin also
 * starts a CmdD3DSwitchTerminalBetweenPinAndNode command. Those commands are kept in two fields
 * and are undone, redone and disposed together with the wire.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceWireDynamic : CmdD3DCreateOccByLibEntityDynamic
    {
        protected OccOrientedControlPoint _ptFrom, _ptTo;
        protected IOccPin _pinFrom, _pinTo;
        /// <summary>
        /// Set only while the wire is being composed and an end attaches to a pin. Both stay null
        /// for ends left on plain control points and for wires at a flat connector, and every
        /// member that uses them skips a null one.
        /// </summary>
        private CmdD3DSwitchTerminalBetweenPinAndNode _cmdSwicthTerminalsPin1;
        private CmdD3DSwitchTerminalBetweenPinAndNode _cmdSwicthTerminalsPin2;

        public CmdD3DPlaceWireDynamic(FlexDesigner designer, Wire libEnt, IOccPin from_p, IOccPin to_p,
            OccOrientedControlPoint from_pcp, OccOrientedControlPoint to_pcp, LinkType linkType )
            :base( designer, libEnt, linkType)
        {
            _pinFrom = from_p;
            _pinTo = to_p;
            _ptFrom = from_pcp;
            _ptTo = to_pcp;
        }

        /// <summary>
        /// Built fresh on every read, so it holds zero, one or two commands, one for each end that
        /// reached a pin. Before CreateOccurrences has run it is empty.
        /// </summary>
        public IEnumerable<Command> AdditionalCreatedCommands
        {
            get
            {
                List<Command> list = new List<Command>();

                if (_cmdSwicthTerminalsPin1 != null)
                    list.Add(_cmdSwicthTerminalsPin1);

                if (_cmdSwicthTerminalsPin2 != null)
                    list.Add(_cmdSwicthTerminalsPin2);

                return list;
            }
        }
        /// <summary>
        /// The base builds the occurrence set from the library wire given to the constructor. The
        /// cast expects a cable subpart, so that the wire, start node and end node can be reached.
        /// </summary>
        protected override SortedOccurrences CreateOccurrences()
        {
            SortedOccsCableSubpart sortedWire = base.CreateOccurrences() as SortedOccsCableSubpart;

            ComposeWire(Designer, sortedWire, _pinFrom, _pinTo, _ptFrom, _ptTo);

            return sortedWire;
        }
        public override void Undo()
        {
            // The terminal switches are undone while the wire's nodes are still in the designer,
            // then the wire.
            if (_cmdSwicthTerminalsPin1 != null)
                _cmdSwicthTerminalsPin1.Undo();

            if (_cmdSwicthTerminalsPin2 != null)
                _cmdSwicthTerminalsPin2.Undo();

            base.Undo();
        }

        public override void Redo()
        {
            // The wire is redone first, so its nodes exist again before the terminal switches that
            // refer to them are reapplied.
            base.Redo();

            if (_cmdSwicthTerminalsPin1 != null)
                _cmdSwicthTerminalsPin1.Redo();

            if (_cmdSwicthTerminalsPin2 != null)
                _cmdSwicthTerminalsPin2.Redo();
        }

        public override void Dispose()
        {
            base.Dispose();

            if (_cmdSwicthTerminalsPin1 != null)
            {
                _cmdSwicthTerminalsPin1.Dispose();
                _cmdSwicthTerminalsPin1 = null;
            }

            if (_cmdSwicthTerminalsPin2 != null)
            {
                _cmdSwicthTerminalsPin2.Dispose();
                _cmdSwicthTerminalsPin2 = null;
            }
        }

        //attaching
        public SortedOccsCableSubpart CreateWire(FlexDesigner designer, GUIDVer gv, IOccPin from_p, IOccPin to_p, OccOrientedControlPoint from_pcp, OccOrientedControlPoint to_pcp,
            LinkType linkType)
        {
            // Does the same composition as CreateOccurrences, but from a library GUID and version.
            // Any switch commands it makes are still stored in this instance's fields.
            SortedOccsCableSubpart sortedWire = designer.OccurrenceFactory.CreateOccurrenceFromLibrary(gv.GUID, gv.Version, designer, false, linkType, false) as SortedOccsCableSubpart;

            ComposeWire(designer, sortedWire, from_p, to_p, from_pcp, to_pcp);

            return sortedWire;
        }

        //attaching
        private void ComposeWire(FlexDesigner designer, SortedOccsCableSubpart sortedWire, IOccPin from_p, IOccPin to_p,
            OccOrientedControlPoint from_pcp, OccOrientedControlPoint to_pcp)
        {
            OccWire w = sortedWire.Occurrence as OccWire;

            // A missing pin falls back to the control point when that point is itself a pin.
            // Otherwise the end stays null and is attached to the control point alone.
            if (from_p == null)
                from_p = from_pcp as IOccPin;

            if (to_p == null)
                to_p = to_pcp as IOccPin;

            // An end on a flat connector stops composition before any relations, geometry or
            // terminal switches are made.
            if ((from_p?.Connector != null && from_p.Connector.IsFlatConnector) ||
                (to_p?.Connector != null && to_p.Connector.IsFlatConnector))
                return;

            RelationsContructor rCtor = new RelationsContructor(designer, true);

            rCtor.SetupCableSubpart(sortedWire);

            // The algorithm is set before the polycylinder is built. The polycylinder runs through
            // exactly the two given control points, and CheckCPLines is run on the result.
            w.Algorithm = OccControlPath.GetAlgorithmByOrganizer(designer);
            w.CreateRoot(designer.CurrentView.Scene);
            w.CreatePolycylinder(w.Radius, w.MinBendCoeficient, true, new OccControlPoint[] { from_pcp, to_pcp }).CheckCPLines();

            CreatePointRels(rCtor, w, sortedWire.StartNode.Occurrence as OccNodeStart, sortedWire.EndNode.Occurrence as OccNodeEnd,
                               from_p, to_p, from_pcp, to_pcp);

            w.InitColor(false);
        }

        protected void CreatePointRels(RelationsContructor rCtor, OccWire w, OccNodeStart ns, OccNodeEnd ne, IOccPin from_p, IOccPin to_p,
                            OccOrientedControlPoint from_pcp, OccOrientedControlPoint to_pcp)
        {
            // The reference test tells a separate pin apart from the fallback made in ComposeWire.
            // If from_p was null and from_pcp is a pin, both names point to the same object, so
            // the else branch runs: it connects the node to the point and still switches the
            // terminal, because the point is a pin.
            if (from_p != null && (object)from_p != from_pcp)
            {
                rCtor.ConnectWireToPin(w, from_p, ns);

                // The switch is executed at once, so it is already applied when the wire command
                // completes.
                _cmdSwicthTerminalsPin1 = new CmdD3DSwitchTerminalBetweenPinAndNode(Designer, null, ns, from_p);
                _cmdSwicthTerminalsPin1.Execute();
            }
            else
            {
                ns.ConnectToPin(from_pcp);

                if (ns != null && from_pcp is IOccPin)
                {
                    _cmdSwicthTerminalsPin1 = new CmdD3DSwitchTerminalBetweenPinAndNode(Designer, null, ns, (IOccPin)from_pcp);
                    _cmdSwicthTerminalsPin1.Execute();
                }
            }

            // The end node follows the same rules as the start node.
            if (to_p != null && (object)to_p != to_pcp)
            {
                rCtor.ConnectWireToPin(w, to_p, ne);

                _cmdSwicthTerminalsPin2 = new CmdD3DSwitchTerminalBetweenPinAndNode(Designer, null, ne, to_p);
                _cmdSwicthTerminalsPin2.Execute();
            }
            else
            {
                ne.ConnectToPin(to_pcp);

                if (ne != null && to_pcp is IOccPin)
                {
                    _cmdSwicthTerminalsPin2 = new CmdD3DSwitchTerminalBetweenPinAndNode(Designer, null, ne, (IOccPin)to_pcp);
                    _cmdSwicthTerminalsPin2.Execute();
                }
            }
        }
    }
}
