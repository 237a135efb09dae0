/*
 * Places a flat cable between two flat super pins and wires it to pins. CreateOccurrences builds
 * the cable from the library entity, can rename its wires from the platform cable line, and passes
 * it to ComposeFlatCable. ComposeFlatCable adds the cable to the designer, drives a temporary
 * CmdD3DFlatCableConstructor through two simulated clicks, ties each wire's free end nodes to the
 * constructor's points, and then connects the wires. The wire-to-pin map comes from one of three
 * sources, chosen by which fields the constructors filled: _connections, _currectWireConnection or
 * the cable line's platform wire ends.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.DataModels.Interfaces;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceFlatCableDynamic : CmdD3DCreateOccByLibEntityDynamic
    {
        /// <summary>
        /// Endpoints of the cable; CreateOccurrences returns no occurrence unless both hold
        /// OccFlatSuperPin control points.
        /// </summary>
        protected readonly ControlPointReference _point1;
        protected readonly ControlPointReference _point2;
        /// <summary>
        /// Creation parameters: the library entity, the two endpoint positions as control points,
        /// and the name later given to the cable occurrence.
        /// </summary>
        protected readonly CreateCableData _data;
        protected readonly CableLine _cableLine;
        /// <summary>
        /// Filled by ComposeFlatCable with the final wire-to-(source pin, target pin) map that
        /// ConnectAssignedWires consumes.
        /// </summary>
        protected Dictionary<IOccWire, Pair<IOccPin, IOccPin>> _wiresToBeConnected;
        readonly PlatformDataSearcher _dataSearcher;
        /// <summary>
        /// Map taken from an existing cable; its wires are matched to the new cable by name. Only
        /// the second constructor sets it.
        /// </summary>
        protected Dictionary<IOccWire, Pair<IOccPin, IOccPin>> _currectWireConnection;
        /// <summary>
        /// Ordered pin pairs set by subclasses; when not null it takes precedence over both other
        /// sources, pairing the i-th pair with the i-th wire.
        /// </summary>
        protected List<Pair<IOccPin, IOccPin>> _connections;

        public CmdD3DPlaceFlatCableDynamic(FlexDesigner designer, LibEntity libEnt,
            ControlPointReference cpRef1, ControlPointReference cpRef2, LinkType linkType, string occName, CableLine cableLine, PlatformDataSearcher dataSearcher) : base(designer, libEnt, linkType)
        {
            _point1 = cpRef1;
            _point2 = cpRef2;
            _data = new CreateCableData()
            {
                LibEnt = libEnt,
                ControlPoints = new Point3List(new[] { cpRef1.Position, cpRef2.Position }),
                OccName = occName
            };
            _cableLine = cableLine;
            _dataSearcher = dataSearcher;
        }

        /// <summary>
        /// Chains with a null cable line and searcher, so the rapid renaming and the article
        /// subgroup change are skipped and wires are connected from the given map.
        /// </summary>
        public CmdD3DPlaceFlatCableDynamic(FlexDesigner designer, LibEntity libEnt, ControlPointReference cpRef1,
            ControlPointReference cpRef2, LinkType linkType, string occName, Dictionary<IOccWire,
                Pair<IOccPin, IOccPin>> currectWireConnection) : this(designer, libEnt, cpRef1, cpRef2, linkType, occName, null, null)
        {
            _currectWireConnection = currectWireConnection;
        }

        protected override SortedOccurrences CreateOccurrences()
        {
            if (!(_point1.ControlPoint is OccFlatSuperPin) || !(_point2.ControlPoint is OccFlatSuperPin))
                return null;

            var self = base.CreateOccurrences() as SortedOccsFlatCable;
            if (self == null) return null; 

            // Casting a null cable line yields null, so the conditional access gives null and
            // renaming is skipped.
            if (((IRapidifiable)_cableLine)?.IsRapid == true)
                MatchWiresNamesWithP8(self);

            // Renaming comes first because WiresToBeConnectedFromP8 later finds the wire
            // occurrences by their P8 names.
            ComposeFlatCable(self, _point1, _point2);
            self.Occurrence.Name = _data.OccName;
            ChangeCableToFlatInP8Model();
            return self;
        }

        protected void ComposeFlatCable(SortedOccsFlatCable sortedFlatCable, ControlPointReference cpRef1, ControlPointReference cpRef2)
        {
            // 1. Add flat cable into workspace
            var occFlatCable = sortedFlatCable.Occurrence as OccFlatCable;
            Designer.AddOccurrence(occFlatCable);

            occFlatCable.AddControlPointRelationOnly(cpRef1.ControlPoint);
            occFlatCable.AddControlPointRelationOnly(cpRef2.ControlPoint);

            // 2. Create root and build renderable of the 3D flat cable object
            occFlatCable.CreateRoot(ParentRenderable);
            occFlatCable.CreateRenderable();

            // 3. Finalize the asssembly of the cable based on existing wires
            RelationsContructor.SetupFlatCable(Designer, sortedFlatCable, true);

            var tmpCmdForConstructor = new CmdD3DFlatCableConstructor(Designer, sortedFlatCable);
            // One branch covering every wire, from index 0 for WireCount wires, since this command
            // has no intermediate branches.
            tmpCmdForConstructor.StartNewBranch(0, occFlatCable.WireCount);
            // Reset so that the clicks below start from an empty control point list.
            sortedFlatCable.ControlPoints = new List<SortedOccurrences>();
            // Simulated clicks on the endpoints with no free position; the first click is made on
            // cpRef1 and the second on cpRef2.
            tmpCmdForConstructor.HandleMouseClick(cpRef1.ControlPoint, Point3.Invalid);
            tmpCmdForConstructor.HandleMouseClick(cpRef2.ControlPoint, Point3.Invalid);

            // Runs after the clicks, so the constructor already has a start point and an ending
            // pin for each wire to attach nodes to.
            CreateNodeRelations(occFlatCable.Wires.Cast<BaseOccurrence>(), tmpCmdForConstructor);

            // Precedence: API pairs first, then the old connection map, then the platform wire
            // ends.
            if(_connections == null)
                _wiresToBeConnected = _currectWireConnection == null ? WiresToBeConnectedFromP8(sortedFlatCable) : WiresToBeConnectedFromOldConnection(_currectWireConnection, occFlatCable);
            else
            {
                _wiresToBeConnected = WiresToBeConnectedFromApi(occFlatCable);
            }

            // A separate command instance used only for its wire connecting step.
            var cmdForConnections = new CmdD3DPlaceFlatCable(Designer);
            cmdForConnections.ConnectAssignedWires(_wiresToBeConnected);
        }

        protected void MatchWiresNamesWithP8(SortedOccsFlatCable sortedOccsFlatCable)
        {
            // Names are copied by index, so ChildrenWires must hold at least as many entries as
            // Subordered; the i-th subordinate occurrence takes the i-th child wire's P8 name.
            for (int i = 0; i < sortedOccsFlatCable.Subordered.Count; i++)
            {
                sortedOccsFlatCable.Subordered[i].Occurrence.Name = _cableLine.ChildrenWires[i].P8Name;
            }
        }

        private void ChangeCableToFlatInP8Model()
        {
            // Only the first article of the cable line's data object is read; a null cable line or
            // data object leaves the model unchanged.
            var article = (_cableLine)?.GetDataObject()?.Articles.FirstOrDefault();
            // The subgroup changes only from Around to Flat; any other value is kept.
            if (article != null && article.ProductSubGroup == ProductSubGroups.Around) // -1
                article.ProductSubGroup = ProductSubGroups.Flat; // 228
        }

        protected Dictionary<IOccWire, Pair<IOccPin, IOccPin>> WiresToBeConnectedFromOldConnection(Dictionary<IOccWire, Pair<IOccPin, IOccPin>> currentWireConnection, OccFlatCable newCable)
        {
            var result = new Dictionary<IOccWire, Pair<IOccPin, IOccPin>>();
            foreach (var wireDictItem in currentWireConnection)
            {
                // Takes the first wire in the new cable with the same name; old entries with no
                // match are dropped, so the result can be smaller than the input.
                var wire = newCable.Wires.Find(w => w.Name.Equals(wireDictItem.Key.Name));

                if(wire != null)
                    result.Add(wire, wireDictItem.Value);
            }
            return result;
        }

        protected Dictionary<IOccWire, Pair<IOccPin, IOccPin>> WiresToBeConnectedFromP8(SortedOccsFlatCable sortedFlatCable)
        {
            var result = new Dictionary<IOccWire, Pair<IOccPin, IOccPin>>();
            var allSubordered = sortedFlatCable.Subordered.ToList();
            // Platform wires with no P8 name get no connection.
            foreach (var wire in _cableLine.ChildrenWires.Where(w => w.P8Name.IsNotNullOrEmpty()))
            {
                var endings = PlatformSearchHelper.GetWireEnds(wire, _dataSearcher);
                // The candidate list shrinks as matches are found, so two platform wires with the
                // same P8 name bind to two different occurrences, in Subordered order.
                var traceSourceSortedOccs = allSubordered.FirstOrDefault(occ => occ.Occurrence.Name == wire.P8Name);

                // Only virtual wire occurrences are mapped; a name match of any other type stays
                // in the candidate list.
                if (traceSourceSortedOccs?.Occurrence is OccVirtualWire traceSource)
                {
                    allSubordered.Remove(traceSourceSortedOccs);
                    result.Add(traceSource, new Pair<IOccPin, IOccPin>(endings.SourceOccPin, endings.TargetOccPin));
                }
            }
            return result;
        }

        protected Dictionary<IOccWire, Pair<IOccPin, IOccPin>> WiresToBeConnectedFromApi(OccFlatCable cable)
        {
            var result = new Dictionary<IOccWire, Pair<IOccPin, IOccPin>>();

            int index = 0;
            foreach (var connection in _connections)
            {
                // Pairs by position: the first pair goes to Wires[0], the second to Wires[1], and
                // so on, so the list must not hold more pairs than the cable has wires.
                IOccWire wire = cable.Wires[index++];
                result.Add(wire, connection);
            }
            
            return result;
        }

        protected void CreateNodeRelations(IEnumerable<BaseOccurrence> forPaths, CmdD3DFlatCableConstructor cmd)
        {
            foreach (BaseOccurrence subpart in forPaths)
            {
                // Both ends of each wire are tried; ends that are already attached are left as
                // they are.
                AddSubPathNodeRelation(subpart, OccCablesSubpartGraph.SIDE.Left, cmd);
                AddSubPathNodeRelation(subpart, OccCablesSubpartGraph.SIDE.Right, cmd);
            }
        }

        private void AddSubPathNodeRelation(BaseOccurrence subpart, OccCablesSubpartGraph.SIDE side, CmdD3DFlatCableConstructor cmd)
        {
            OccNode node = CmdD3DCableConstructor.GetNodeBySide(Designer, subpart, side);

            // if node is already connected there is no need to proceed
            if (node.GetConnectedCPoint() != null || node.GetConnectedPin(false) != null)
                return;

            // Left ends go to the constructor's start point; right ends go to the pin that the
            // constructor assigned as this wire's ending.
            var point = (side == OccCablesSubpartGraph.SIDE.Left) ? cmd.PointStart : cmd.GetEndingPinForWire(subpart as IOccWire);

            OccNode.ConnectToPoint(Designer, node, point);
        }
    }
}
