/*
 * Inserts an outer dimension between two given control points and puts its text at a given
 * position, with no interaction. The ContinueExecute override breaks on null points, on points
 * with the same ID, or when FilterCPoints rejects the second point. It then creates and adds the
 * renderable and syncs the persisted content. Next it applies the text position, renders the view,
 * and creates the occurrence under the first point's harness. The command finishes only once an
 * occurrence exists.
 */
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils.Dimensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DInsertOuterDimensionDynamic : CmdN2DInsertOuterDimension
    {
        Point3 _positon;
        public CmdN2DInsertOuterDimensionDynamic(FlexNailboard nailboard,
            OccNBasePoint controlPoint1, OccNBasePoint controlPoint2,
            Point3 position) : base(nailboard, nailboard.CurrentView.Scene)
        {
            _occParentPt1 = controlPoint1;
            _occParentPt2 = controlPoint2;
            _positon = position;
        }

        public override object Clone()
        {
            return new CmdN2DInsertOuterDimensionDynamic((_drawing as FlexNailboard), _occParentPt1, _occParentPt2, _positon);
        }

        protected override void ContinueExecute()
        {
            // manual derivation
            if(_occParentPt1 == null || _occParentPt2 == null)
            {
                Break();
                return;
            }
            // Both points having the same ID would give a zero-length dimension, so the command
            // breaks.
            if(_occParentPt1.ID == _occParentPt2.ID  ||    // identical points
               FilterCPoints(_occParentPt2) == false)
            {
                Break();
                return;
            }
            R2DDimension renderable = CreateRenderable();
            if (renderable == null || _parentNode.Add(renderable) == false)
            {
                Break();
                return;
            }
            renderable.TreeNodeVisible = true;
            _CreatedEntity = renderable;

            //synchronize persisted Renderable position with the one computed in CreateRenderable 
            (_drawing.GetOccurrenceByRndr(renderable) as IDecorableOccurrence)?.UpdateContent(true);
            // Applied after the content sync, so the caller's position replaces the text position
            // that CreateRenderable computed.
            renderable.TextPosition = (Point3)_positon.ToVector3(); // fast tf
            _drawing.CurrentView.Render();
            CreateOccurrence(_occParentPt1.GetHarness(), renderable);
            // _occ is still null when CreateOccurrence did not produce an occurrence, and that is
            // treated as failure.
            if (_occ == null)
            {
                Break();
                return;
            }
            OccAsBaseNailboard.AssignLayer();
            Finish();
        }
    }
}
