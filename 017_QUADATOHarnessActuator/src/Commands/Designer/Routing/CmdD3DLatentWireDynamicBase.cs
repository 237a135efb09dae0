/*
 * Gives the wire-activation commands their shared state and helpers for moving between a latent
 * wire and a normal wire. A derived Execute fills the fields in this order: GetParentEndpoints for
 * the parent's outer points, optionally SortPoints, then CreateWireNodes and CreateWireRnds.
 * ToNormalWire reads those fields and adds the wire and its nodes to the designer. It copies
 * relations from the latent wire and removes the latent wire, then links the nodes, pins and
 * cylinders. ToLatentWire registers the latent wire again, copies the relations back and removes
 * the wire and nodes, so the two calls must be used in matching pairs with the same flag.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Actuator.Commands.CommonOcc;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public abstract partial class CmdD3DLatentWireDynamicBase : CmdD3DBaseDynamic, ICreateOccCommand
    {
        #region Private fields

        protected OccLatentWire _lwire = null;
        protected OccWire _wire = null;

        protected R3DPolycylinderBendChecking _scyl = null;
        protected R3DPolycylinderBendChecking _ecyl = null;

        protected OccControlPoint _spin = null; //phys pin at the start
        protected OccControlPoint _epin = null; //phys pin at the end
        /// <summary>
        /// Outer points of the latent wire's parent entity, set by GetParentEndpoints; either may
        /// be null.
        /// </summary>
        protected OccControlPoint _spoint = null;
        protected OccControlPoint _epoint = null;

        protected IOccPin _svpin = null; //el pin at the start
        protected IOccPin _evpin = null; //el pin at the end
        protected OccNode _snode = null;
        protected OccNode _enode = null;

        /// <summary>
        /// IDs of the control points on each end cylinder, recorded by CreateWireRnds and turned
        /// back into objects by ToNormalWire; null when that cylinder was not made.
        /// </summary>
        protected List<string> _cps_start = null;
        protected List<string> _cps_end = null;

        #endregion Private fields

        #region Contructors

        /// <summary>
        /// The latent wire goes only into _occurrences; a derived constructor has to set _lwire.
        /// </summary>
        protected CmdD3DLatentWireDynamicBase(FlexDesigner wsp, OccLatentWire lwire, IOccPin startPin, IOccPin endPin) : base(wsp, null)
        {
            _occurrences.Add(lwire);

            _svpin = startPin;
            _evpin = endPin;

            // A virtual pin is mapped to the control point that holds it. Any other pin is used
            // directly if it is a control point, and _spin is left null if it is not.
            if (startPin is OccVirtualPin)
            {
                _spin = ((OccVirtualPin)startPin).PinHolder as OccControlPoint;
            }
            else
            {
                _spin = startPin as OccControlPoint;
            }

            if (endPin is OccVirtualPin)
            {
                _epin = ((OccVirtualPin)endPin).PinHolder as OccControlPoint;
            }
            else
            {
                _epin = endPin as OccControlPoint;
            }
        }

        /// <summary>
        /// Only registers the wire; every pin, point and node field stays null.
        /// </summary>
        protected CmdD3DLatentWireDynamicBase(FlexDesigner wsp, OccWire wire) : base(wsp, null)
        {
            _occurrences.Add(wire);
        }

        #endregion Contructors

        #region Public properties

        public OccLatentWire LatentWire
        {
            get { return _lwire; }
        }

        public OccWire Wire
        {
            get { return _wire; }
        }

        #endregion Public properties

        #region Protected methods

        /// <summary>
        /// Sets up the graphic side of the process
        /// </summary>
        /// <param name="cyl1">polycylinder between start control point and start virtual pin</param>
        /// <param name="cyl2">polycylinder between end virtual point and end control pin</param>
        protected void CreateWireRnds(OccWire wire, OccControlPoint startPin, OccControlPoint startPoint, OccControlPoint endPin, OccControlPoint endPoint, out R3DPolycylinderBendChecking cyl1, out R3DPolycylinderBendChecking cyl2)
        {
            // The wire's render root is created under ParentRenderable first, so the cylinders
            // below have a root to attach to.
            wire.CreateRoot(ParentRenderable);

            // surroundig of starting control point and starting virtual pin
            if (startPin != startPoint && startPin != null && startPoint != null)
            {
                cyl1 = wire.CreatePolycylinder(new OccControlPoint[] { startPin, startPoint });
                cyl1.CheckCPLines();

                _cps_start = wire.Indexer.GetPointsOfCyl(cyl1.ID, true);
            }
            else
                cyl1 = null;

            // surroundig of ending control point and ending virtual pin
            if (endPin != endPoint && endPin != null && endPoint != null)
            {
                // Ordered point then pin, the reverse of the start cylinder, so both run in the
                // wire's start-to-end direction.
                cyl2 = wire.CreatePolycylinder(new OccControlPoint[] { endPoint, endPin });
                cyl2.CheckCPLines();

                _cps_end = wire.Indexer.GetPointsOfCyl(cyl2.ID, true);
            }
            else
                cyl2 = null;
        }

        protected void CreateWireNodes(OccControlPoint startPoint, IOccCablesSubpart wire, out OccNode snode, out OccNode enode)
        {
            var occCableLayers = this.Designer.GetSlavedOccsIs<OccNode>(startPoint);  //Nodu spojenych s controlpointem, na ktery napojuju za behu
            // Requires the top cable to be an OccCableForked; any other type makes this cast throw
            // InvalidCastException.
            var cableLayers = ((OccCableForked)wire.GetTopCable()).GetSubpartsStructure().Keys.Cast<BaseOccurrence>().ToList();  //seznam vrstev kabelu
            occCableLayers = occCableLayers.Where(N => cableLayers.Contains(this.Designer.GetMasterOccsFirstIs<OccControlPath>(N))).ToList();   //Prune nodu nespoejenych na cabel

            // The new nodes mirror the first node found on the start point. If it is a start node,
            // snode becomes a start node and enode an end node. If it is an end node, the roles
            // swap.
            if (occCableLayers.FirstOrDefault() is OccNodeStart)
            {
                snode = new OccNodeStart(this.Designer);
                snode.Name = Singleton<LRS>.Instance["Studio", "occStartNode", "occStartNode"];
                enode = new OccNodeEnd(this.Designer);
                enode.Name = Singleton<LRS>.Instance["Studio", "occEndNode", "occEndNode"];
            }
            else if (occCableLayers.FirstOrDefault() is OccNodeEnd)
            {
                snode = new OccNodeEnd(this.Designer);
                snode.Name = Singleton<LRS>.Instance["Studio", "occEndNode", "occEndNode"];
                enode = new OccNodeStart(this.Designer);
                enode.Name = Singleton<LRS>.Instance["Studio", "occStartNode", "occStartNode"];
            }
            else
            {
                // With no matching node both outputs are null and neither node is parented or
                // typed.
                snode = null;
                enode = null;
                return;
            }

            // Both nodes get the ID of the subpart passed in as their forced parent and are typed
            // as layers.
            snode.__ForcedParentID = wire.ID;
            snode.Type = OCC_TYPE.HAR_OCC_LAYER;
            enode.__ForcedParentID = wire.ID;
            enode.Type = OCC_TYPE.HAR_OCC_LAYER;
        }

        /// <summary>
        /// Returns first pair of endpoints of parent latent wire
        /// </summary>
        public static void GetParentEndpoints(IOccCablesSubpart wire, out OccControlPoint startPoint, out OccControlPoint endpoint)
        {
            startPoint = null;
            endpoint = null;

            // Both outputs stay null when the subpart has no parent entity.
            var parentEntity = wire.GetParentEntity();
            if (parentEntity != null)
            {
                startPoint = parentEntity.OuterPoint1;
                endpoint = parentEntity.OuterPoint2;
            }
        }

        /// <summary>
        /// Swap points and pins so that startPoint is always the closest one to a startPin
        /// </summary>
        protected void SortPoints(OccControlPoint spoint, ref OccControlPoint spin, ref IOccPin svpin, OccControlPoint epoint, ref OccControlPoint epin, ref IOccPin evpin)
        {
            // Compares the summed squared distances of the straight pairing with the crossed
            // pairing; squared lengths keep the comparison without square roots. Example: spin at
            // (0,0,0) and epin at (10,0,0), with spoint at (10,0,0) and epoint at (0,0,0). That
            // gives distOrig = 100 + 100 = 200 and distOpposite = 0. Every Center is read
            // directly, so all four points must be non-null.
            float distOrig = new Vector3(spin.Center, spoint.Center).LengthSquared
                + new Vector3(epin.Center, epoint.Center).LengthSquared;

            float distOpposite = new Vector3(spin.Center, epoint.Center).LengthSquared
                + new Vector3(epin.Center, spoint.Center).LengthSquared;

            // Only the pins are swapped, physical and electrical together; the outer points stay
            // put. On a tie the order is kept.
            if (distOrig > distOpposite)
            {
                var plsSwapPoints = spin;
                spin = epin;
                epin = plsSwapPoints;

                var plsSwapPins = svpin;
                svpin = evpin;
                evpin = plsSwapPins;
            }
        }

        /// <summary>
        /// Master relations of the source become relations where the same other occurrence is
        /// master of destination; slave relations make destination the master. Type, order, actions
        /// and tree visibility are copied, types in omitRelTypes are skipped, and an empty list
        /// copies all. The source keeps its own relations here.
        /// </summary>
        protected void CopyRelations(BaseOccurrence source, BaseOccurrence destionation, List<QUADATO.Harness.Core.RelationType> omitRelTypes)
        {
            foreach (var relation in Designer.GetMasterRelationsOcc(source)) //wire od lwire
            {
                if (!omitRelTypes.Contains(relation.Type))
                {
                    Designer.AddOccOccRelation(relation.GetObject() as BaseOccurrence, destionation, relation.Type, relation.Order, 
                        relation.RelationSupportedActions, 
                        relation.TreeViewVisible);
                }
            }

            foreach (var relation in Designer.GetSlaveRelationsOcc(source)) //wire od lwire
            {
                if (!omitRelTypes.Contains(relation.Type))
                {
                    Designer.AddOccOccRelation(destionation, relation.GetObject() as BaseOccurrence, relation.Type, relation.Order,
                        relation.RelationSupportedActions, 
                        relation.TreeViewVisible);
                }
            }
        }

        /// <summary>
        /// Mirrors CopyRelations, except it copies only the listed types.
        /// </summary>
        protected void CopyRelationsPositive(BaseOccurrence source, BaseOccurrence destionation, List<QUADATO.Harness.Core.RelationType> relationTypes)
        {
            foreach (var relation in Designer.GetMasterRelationsOcc(source))
            {
                if (relationTypes.Contains(relation.Type))
                {
                    Designer.AddOccOccRelation(relation.GetObject() as BaseOccurrence, destionation, relation.Type, relation.Order, 
                        relation.RelationSupportedActions, 
                        relation.TreeViewVisible);
                }
            }

            foreach (var relation in Designer.GetSlaveRelationsOcc(source))
            {
                if (relationTypes.Contains(relation.Type))
                {
                    Designer.AddOccOccRelation(destionation, relation.GetObject() as BaseOccurrence, relation.Type, relation.Order, 
                        relation.RelationSupportedActions, 
                        relation.TreeViewVisible);
                }
            }
        }

        protected void ToNormalWire(bool copyRelationsPositive)
        {
            // latent wire -> normal wire
            Designer.AddOccurrence(_wire);
            // Graphics are attached and the nodes registered before any relation refers to them.
            _wire.AttachGraphics(_parentNode);
            _wire.CreateRoot(_parentNode);
            Designer.AddOccurrence(_snode);
            Designer.AddOccurrence(_enode);

            // With copyRelationsPositive only the cable-to-wire and layer-to-layer relations are
            // copied; otherwise all relations are.
            if (copyRelationsPositive)
            {
                var relationTypes = new List<QUADATO.Harness.Core.RelationType> {
                    QUADATO.Harness.Core.RelationType.OCC_OCC_CABLE_WIRE_MASTER_SLAVE,
                    QUADATO.Harness.Core.RelationType.LAYER_LAYER_MASTER_SLAVE
                };

                CopyRelationsPositive(_lwire, _wire, relationTypes);
            }
            else
            {
                CopyRelations(_lwire, _wire, new List<QUADATO.Harness.Core.RelationType>());
            }

            // Relations are copied first, while the latent wire is still registered and its
            // relations can be read.
            Designer.RemoveOccurrence(_lwire);

            if (_scyl != null)
            {
                _wire.AddPolycylinder(_scyl);
                if (_cps_start != null)
                {
                    foreach (var cp_id in _cps_start)
                    {
                        // The stored IDs are resolved again on each call, so the same control
                        // points are linked to the re-added cylinder every time.
                        var cp = SelfControler<BaseOccurrence>.FindInstance(cp_id);
                        _wire.AddRelationToCylinder(cp as OccControlPoint, _scyl);
                    }
                }
            }

            if (_ecyl != null)
            {
                _wire.AddPolycylinder(_ecyl);
                if (_cps_end != null)
                {
                    foreach (var cp_id in _cps_end)
                    {
                        var cp = SelfControler<BaseOccurrence>.FindInstance(cp_id);
                        _wire.AddRelationToCylinder(cp as OccControlPoint, _ecyl);
                    }
                }
            }

            // node <-> point <- node
            OccNode.ConnectToPoint(Designer, _snode, _svpin as BaseOccurrence);
            // A node connects to the electrical pin when one is known and falls back to the
            // physical pin otherwise.
            if (_svpin == null)
            {
                OccNode.ConnectToPoint(Designer, _snode, _spin);
            }
            OccNode.ConnectToPoint(Designer, _enode, _evpin as BaseOccurrence);
            if (_evpin == null)
            {
                OccNode.ConnectToPoint(Designer, _enode, _epin);
            }

            // wire <-> pin
            if (_svpin != _spin)
            {
                OccWireBase.AddWirePinRelation(Designer, _wire, _svpin, null);
            }
            if (_evpin != _epin)
            {
                OccWireBase.AddWirePinRelation(Designer, _wire, _evpin, null);
            }

            // wire -> nodes
            Designer.AddOccOccRelation(_wire, _snode, RelationType.OCC_OCC_CABLE_WIRE_MASTER_SLAVE_END, 0, QUADATO.Harness.ProjectCore.Organization.Designer.RelationActionDefaults.Node, true);
            Designer.AddOccOccRelation(_wire, _enode, RelationType.OCC_OCC_CABLE_WIRE_MASTER_SLAVE_END, 0, QUADATO.Harness.ProjectCore.Organization.Designer.RelationActionDefaults.Node, true);

            // For rounded interpolation the bend radius is reset to the wire's default before the
            // start and end vectors are set.
            if (_wire.Algorithm == PathInterpolationAlg.Rounded) _wire.InterpolationRadius = _wire.DefaultInterpBendRadius;

            _wire.SetStartEndVectors(true);
        }

        /// <summary>
        /// The way back of ToNormalWire: registers the latent wire again, moves the relations from the wire back (the
        /// same relation types ToNormalWire moved), then detaches the wire and removes it and its
        /// nodes, which takes their relations with them.
        /// </summary>
        protected void ToLatentWire(bool copyRelationsPositive)
        {
            // normal wire -> latent wire
            Designer.AddOccurrence(_lwire);

            // Uses the same choice and type list as ToNormalWire, so a matching pair of calls
            // moves the same relations back.
            if (copyRelationsPositive)
            {
                var relationTypes = new List<QUADATO.Harness.Core.RelationType> {
                    QUADATO.Harness.Core.RelationType.OCC_OCC_CABLE_WIRE_MASTER_SLAVE,
                    QUADATO.Harness.Core.RelationType.LAYER_LAYER_MASTER_SLAVE
                };

                CopyRelationsPositive(_wire, _lwire, relationTypes);
            }
            else
            {
                CopyRelations(_wire, _lwire, new List<QUADATO.Harness.Core.RelationType>());
            }

            // Graphics are detached before the wire leaves the designer.
            _wire.DetachGraphics();
            Designer.RemoveOccurrence(_wire);
            Designer.RemoveOccurrence(_snode);
            Designer.RemoveOccurrence(_enode);
        }
        #endregion Protected methods

        public SortedOccurrences CreatedOccurrenceSorted
        {
            get
            {
                // A direct cast, so it throws InvalidCastException when CreatedOccurrence is not a
                // SortedOccurrences and yields null when it is null.
                return (SortedOccurrences)CreatedOccurrence;
            }
        }

        /// <summary>
        /// Each derived command reports what it created; the activate command returns Wire.
        /// </summary>
        public abstract BaseOccurrence CreatedOccurrence { get; }
    }
}
