/*
 * Fills in pin-specific data when 2D pins are created from 3D pins in a cable drawing, and keeps
 * connectable symbols anchored when a connection pin is removed. The 2D pin receives an end-point
 * flag, type flags, and a library pin ID taken from the 3D pin's info or from its connector's
 * super pin. Two relation types get their own movement actions; all others use the base ones.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    internal class PinAdapter : CpointAdapter
    {
        public override void InitializeAfterOccurrenceCreation(BaseOccurrence occ2d, FlexCableDrawing cableDrawing, FlexDesigner designer3d)
        {
            OccCPin pin2D = occ2d as OccCPin;
            OccPin pin3D;
            if (pin2D == null || ((pin3D = designer3d.GetOccurrenceByID(pin2D.IDW) as OccPin)) == null)
                return;

            // IsEndPoint needs the 3D pin. When the 2D occurrence is not an OccCPin, or its IDW
            // finds no OccPin, the flag is left unchanged.
            pin2D.IsEndPoint = IsEndPoint(pin3D);
        }

        public override void SetSpecialProperties(BaseOccurrence occ3d, BaseOccurrence occ2d, FlexCableDrawing cableDrawing, FlexDesigner designer3d)
        {
            base.SetSpecialProperties(occ3d, occ2d, cableDrawing, designer3d);

            OccCPin cPin = occ2d as OccCPin;
            if (cPin != null)
            {
                if (occ3d is OccConnectionPin)
                {
                    cPin.IsConnectionPin = true;
                }

                if (occ3d is OccDummyPin)
                {
                    cPin.IsDummyPin = true;
                }

                // This is an exact type check, so a subclass of OccSuperPin is not flagged. The
                // connection and dummy checks above also accept subclasses.
                if (occ3d.GetType() == typeof(OccSuperPin))
                {
                    cPin.IsSuperPin = true;
                }
            }
        }

        public override void RemoveAdditionalOccurrences(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D)
        {
            base.RemoveAdditionalOccurrences(occ2D, cableUnit, designer3D, designer2D);
            OccCPin cPin;
            if ((cPin = occ2D as OccCPin) != null && cPin.IsConnectionPin)
            {
                OccCConnectableObject connectableObject = cPin.ConnectableObject;
                if (connectableObject != null)
                {
                    // Reference comparison: only a symbol anchored at this very pin gets a new
                    // control-path end point. That point is related to the symbol as its child and
                    // kept out of the tree view.
                    if ((object)connectableObject.Symbol?.Point == cPin)
                    {
                        var endPoint = ConnectableAdapter.CreateControlPathEndSymbolPoint(designer2D, connectableObject);

                        designer2D.AddOccOccRelation(connectableObject.Symbol, endPoint, RelationType.ConnectableObjectGraphicalRepresentationRelation,
                            RelationDirection.Child, GetRelationActions(RelationType.ConnectableObjectGraphicalRepresentationRelation), false);
                    }
                }
            }
        }

        public override void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D, OccCableUnit cableUnit3D, FlexDesigner designer3D, string elConfigId)
        {
            base.CopyProperties(occ3D, occ2D, cableUnit3D, designer3D, elConfigId);
            var pin3D = occ3D as IOccPin;
            var pin2D = occ2D as OccCPin;
            
            if (pin3D != null && pin2D != null && pin3D.PinInfo != null)
            {
                pin2D.LibPinID = pin3D.PinInfo.ID;
            }
            else
            {
                OccSuperPin superPin;
                if ((superPin = pin3D as OccSuperPin) != null)
                {
                    Connector connector = superPin.Connector?.GetLibEntity() as Connector;
                    if (connector != null)
                    {
                        SuperPinInfo superpin = connector.Superpin;
                        if (superpin != null)
                        {
                            pin2D.LibPinID = superpin.ID;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pin designations and pin point connections both move and translate together with their
        /// parent pin.
        /// </summary>
        public override List<RelationAction> GetRelationActions(RelationType relationType)
        {
            if (relationType == RelationType.StructuredElementDesignatingRelation ||
                relationType == RelationType.PinPointConnectionRelation)
            {
                return new List<RelationAction>() { RelationAction.MoveWithParent, RelationAction.Translation };
            }

            return base.GetRelationActions(relationType);
        }

        /// <summary>
        /// A pin outside any cable unit is never an end point, and any other non-connection pin
        /// always is. A connection pin is an end point as soon as one of its wires has no node
        /// whose parent pin maps back to it. For example, with two wires, if the first wire's nodes
        /// all sit on pins whose ConnectionPin is another pin or null, the loop stops there and
        /// returns true.
        /// </summary>
        private bool IsEndPoint(OccPin occ3d)
        {
            if (occ3d.GetParentCableUnit() == null)
                return false;

            OccConnectionPin connectedCpin = occ3d as OccConnectionPin;

            if (connectedCpin != null)
            {
                bool isEndPoint = false;
                foreach (IOccWire wire in connectedCpin.GetAllWires())
                {
                    if (!wire.Children.OfType<OccNode>().SelectMany(node => node.Parents.OfType<OccPin>()).Select(pin => pin.ConnectionPin).WhereNotNull().Contains(connectedCpin))
                    {
                        isEndPoint = true;
                        break;
                    }
                }
                return isEndPoint;
            }
            else
            {
                return true;
            }
        }
    }
}
