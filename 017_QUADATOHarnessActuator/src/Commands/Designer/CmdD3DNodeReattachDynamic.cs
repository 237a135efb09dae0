/*
 * Command that moves a node's connection from one control point to another, both found by instance
 * ID. The first constructor receives the target ID directly. The second receives a cylinder
 * renderable ID and a flag, and Execute resolves the target as the first or last point of that
 * control path. Redo removes the node's relations to the source point and connects it to the
 * target; Undo does the reverse.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
	public class CmdD3DNodeReattachDynamic : CmdD3DBase<OccNode>
    {
        string _fromID;
        string _toID;
        string _cylID;
        bool _lastPt;

        public CmdD3DNodeReattachDynamic(FlexDesigner wsp, OccNode node, string fromPointID, string toPointID) :
            base(wsp, node)
        {
            _fromID = fromPointID;
            _toID = toPointID;
            // No cylinder lookup is needed when the target ID is given.
            _cylID = string.Empty;
        }

        // constructor used for dynamic where we know exact pick coordinates, such that we do not need newPointId
        // we will get id of closest point - start or end
        public CmdD3DNodeReattachDynamic(FlexDesigner wsp, OccNode node, string cylID, string fromPointID, bool isLastPoint) :
            base(wsp, node)
        {
            _fromID = fromPointID;
            _toID = string.Empty;
            _lastPt = isLastPoint;
            _cylID = cylID;
        }

        public override void Execute()
        {
            base.Execute();
            // An empty target ID marks the second constructor; once it is resolved it is no longer
            // empty, so the lookup runs only once.
            if (_toID == string.Empty) // new constructor
            {
                OccControlPath? occCyl = _organizer.GetOccurrenceByRndr(RenderableConfig.Find(_cylID)) as OccControlPath;
                // Stops the command when the renderable does not belong to a control path.
                if (occCyl == null)
                {
                    Break();
                    return;
                }

                var lCylPoints = occCyl.Indexer.GetPointsOfCyl(_cylID, true);
                // With four points on the cylinder, a last-point flag picks index 3, otherwise
                // index 0.
                _toID = lCylPoints[_lastPt ? lCylPoints.Count - 1 : 0];
            }
            // Execute reuses Redo for the actual reattachment.
            Redo();
            Finish();
        }

        public override void Undo()
        {
            // The relinking runs before base.Undo, mirroring Redo, which calls base.Redo first.
            BaseOccurrence? oldOcc;
            oldOcc = SelfControler<BaseOccurrence>.FindInstance(_toID);
            Designer.RemoveOccRelations(oldOcc, Occurrence);
            oldOcc = SelfControler<BaseOccurrence>.FindInstance(_fromID);
            OccNode.ConnectToPoint(Designer, Occurrence, oldOcc as OccControlPoint);
            base.Undo();
        }

        public override void Redo()
        {
            base.Redo();

            BaseOccurrence? oldOcc;
            oldOcc = SelfControler<BaseOccurrence>.FindInstance(_fromID);
            Designer.RemoveOccRelations(oldOcc, Occurrence);
            oldOcc = SelfControler<BaseOccurrence>.FindInstance(_toID);
            OccNode.ConnectToPoint(Designer, Occurrence, oldOcc as OccControlPoint);
        }
    }
}
