/*
 * Connects each 2D node of a cable drawing to the 2D occurrences that own it, mirroring the 3D
 * node's connections, and checks whether those connections still match the 3D model.
 * CreateRelationsships resolves the 3D node through IDW. It then either applies the
 * shield-conductor handling or links the node to its 2D pin or splice point, and finally links it
 * to the 2D control path. RelationEquals compares the same pin and control path by ID.
 * GetConnectedControlPath falls back to a virtual wire when the 3D node has no control path.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    internal class NodeAdapter : BaseAdapter
    {
        public override void CreateRelationsships(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D, OccurrenceTracker occTracker)
        {
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D, occTracker);

            OccCNode occNode = occ2D as OccCNode;
            
            if (occNode == null) return;

            OccNode node3D = designer3D.GetOccurrenceByID(occNode.IDW) as OccNode;

            if (node3D == null) return;

            // Set in both branches. It is true for shield-handled nodes, otherwise false when any
            // parent of the 3D node is a shield wire, which keeps those relations out of the tree
            // view.
            bool addToTreeView;
            if (!SpecialHandlingOfShieldNodes(occNode, node3D, designer2D, occTracker))
            {
                IOccPin pin = node3D.GetConnectedIOccPin(false);
                addToTreeView = !node3D.Parents.OfType<OccShieldWire>().Any();
                
                if (pin != null)
                {
                    // The 2D pin is first looked up among the occurrences the tracker has added.
                    // If none is found there, the drawing is searched for a splice point with that
                    // IDW instead.
                    OccCPin cPin = occTracker.GetAddedOccurrenceByIDW(pin.ID) as OccCPin;
                    if (cPin != null)
                    {
                        designer2D.AddOccOccRelation(cPin, occNode, RelationType.ConnectsManySlaveToMaster, RelationDirection.Child, GetRelationActions(RelationType.ConnectsManySlaveToMaster), addToTreeView);
                    }
                    else
                    {
                        OccCSplicePoint cSplicePoint = designer2D.GetOccurrenceByIDW(pin.ID) as OccCSplicePoint;

                        if (cSplicePoint != null)
                        {
                            designer2D.AddOccOccRelation(cSplicePoint, occNode, RelationType.ConnectsManySlaveToMaster, RelationDirection.Child, GetRelationActions(RelationType.ConnectsManySlaveToMaster), addToTreeView);
                        }
                    }
                }
            }
            else
            {
                addToTreeView = true;
            }
            
            // This step runs whether or not the shield handling succeeded, so a shield node can
            // end up related to its control point, its shield wire pin and its control path.
            BaseOccurrence connectedControlPath = GetConnectedControlPath(node3D, designer3D);
            
            if (connectedControlPath != null)
            {
                OccCControlPath cControlPath = designer2D.GetOccurrenceByIDW(connectedControlPath.ID) as OccCControlPath;

                if (cControlPath != null)
                {
                    CreateRelationToNode(cControlPath, occ2D, designer2D, addToTreeView);
                }
            }
        }

        /// <summary>
        /// Reports a match only when the base comparison holds and the 2D node's connected pin and
        /// control path carry the IDs of the 3D node's pin and control path. A node missing either
        /// of these on either side never matches.
        /// </summary>
        public override bool RelationEquals(FlexCableDrawing organizer2D, BaseOccurrence occ2D, FlexDesigner organizer3D, BaseOccurrence occ3D, CuLayoutGraph sourceGraph)
        {
            if (!base.RelationEquals(organizer2D, occ2D, organizer3D, occ3D, sourceGraph))
                return false;

            var node2D = occ2D as OccCNode;
            if (node2D == null)
                return false;

            OccNode node3D = organizer3D.GetOccurrenceByID(node2D.IDW) as OccNode;
            if (node3D == null)
                return false;

            IOccPin pin3D = node3D.GetConnectedPin(false);
            OccCPin pin2D = node2D.ConnectedPin;

            if (pin3D == null || pin2D == null)
                return false;

            if (pin2D.IDW != pin3D.ID)
                return false;

            OccControlPath cp3D = node3D.GetControlPath();
            OccCControlPath cp2D = node2D.ControlPath;

            if (cp3D == null || cp2D == null)
                return false;

            if (cp2D.IDW != cp3D.ID)
                return false;

            return true;
        }


        /// <summary>
        /// Prefers the node's own control path. Otherwise it returns the first virtual wire among
        /// the node's masters under ConnectsManySlaveToMaster, or null if there is none.
        /// </summary>
        protected BaseOccurrence GetConnectedControlPath(OccNode Node3D, FlexDesigner Designer3D)
        {
            OccControlPath controlpath = Node3D.GetControlPath();
            if (controlpath != null)
            {
                return controlpath;
            }
            else
            {
                var items = new List<BaseOccurrence>(Designer3D.GetMasterOccs(Node3D, RelationType.ConnectsManySlaveToMaster));

                return items.FirstOrDefault(Wire => (Wire is OccVirtualWire));
            }
        }

        /// <summary>
        /// Returns true only when every lookup succeeds: the 3D node lies on a shield conductor,
        /// its connected control point is not a pin, and both the conductor and the point have 2D
        /// counterparts. The node is then linked to the 2D control point and, when one is found, to
        /// the matching shield wire pin, with both relations shown in the tree view. A false result
        /// makes the caller use the ordinary pin linking.
        /// </summary>
        private bool SpecialHandlingOfShieldNodes(OccCNode node2D, OccNode node3D, FlexCableDrawing cableDrawing, OccurrenceTracker occTracker)
        {
            OccCablesShieldGraphCond cond3D = node3D.GetControlPath() as OccCablesShieldGraphCond;
            
            if (cond3D != null)
            {
                OccControlPoint controlPoint3D = node3D.GetConnectedCPoint();
                OccControlPoint cPoint3D = controlPoint3D;
                
                if (controlPoint3D != null && !(cPoint3D is IOccPin))
                {
                    OccCControlPath controlPath = cableDrawing.GetOccurrenceByIDW(cond3D.ID) as OccCControlPath;

                    if (controlPath != null)
                    {
                        OccCControlPoint cPoint2D = cableDrawing.GetOccurrenceByIDW(cPoint3D.ID) as OccCControlPoint;

                        if (cPoint2D != null)
                        {
                            CreateRelationToNode(cPoint2D, node2D, cableDrawing, true);
                            OccCPin shieldPin = GetCorrespondingShieldWirePin(cond3D, node3D, occTracker);

                            if (shieldPin != null)
                            {
                                CreateRelationToNode(shieldPin, node2D, cableDrawing, true);
                            }

                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private void CreateRelationToNode(BaseOccurrence master2D, BaseOccurrence node2D, FlexCableDrawing cableDrawing, bool addToTreeView)
        {
            cableDrawing.AddOccOccRelation(master2D, node2D, RelationType.ConnectsManySlaveToMaster,
                RelationDirection.Child, GetRelationActions(RelationType.ConnectsManySlaveToMaster), addToTreeView);
        }

        /// <summary>
        /// Picks the shield wire's start node when the given node is a start node, and its end node
        /// otherwise. It then takes that node's parent pin and returns the 2D pin the tracker added
        /// for it. A missing step anywhere gives null.
        /// </summary>
        private OccCPin GetCorrespondingShieldWirePin(OccCablesShieldGraphCond shield, OccNode node, OccurrenceTracker occTracker)
        {
            OccShieldWire wire = shield.ShieldWire;

            if (wire != null)
            {
                OccNode connectedNode = node is OccNodeStart ?
                wire.Children.OfType<OccNodeStart>().SingleOrDefaultSafe() :
                wire.Children.OfType<OccNodeEnd>().SingleOrDefaultSafe();

                if (connectedNode != null)
                {
                    IOccPin connectedPin = connectedNode.Parents.OfType<IOccPin>().SingleOrDefaultSafe();
                    if (connectedPin != null)
                    {
                        OccCPin cPin = occTracker.GetAddedOccurrenceByIDW(connectedPin.ID) as OccCPin;

                        if (cPin != null)
                        {
                            return cPin;
                        }
                    }
                }
            }

            return null;
        }
    }
}
