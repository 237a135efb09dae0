/*
 * Inserts an inner dimension between two given base points, with no picking. Execute first checks
 * CanInsertDimension, which hides the base member with new and runs FilterCPoints on the second
 * point. The inline comment says this guards against an infinite loop. Only then does Execute call
 * the base Execute. The InsertInnerDimesnion override builds the renderable. If that succeeds, it
 * creates the occurrence under the first point's harness, assigns its layer, shows it in the tree
 * and finishes. Otherwise it breaks.
 */
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib.Utils.Dimensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DInsertInnerDimesnionDynamic : CmdN2DInsertInnerDimension
    {
        public CmdN2DInsertInnerDimesnionDynamic(FlexNailboard nailboard, OccNBasePoint point1, OccNBasePoint point2) : base(nailboard, nailboard.CurrentView.Scene)
        {
            _occParentPt1 = point1;
            _occParentPt2 = point2;
        }

        /// <summary>
        /// true if dimension can be placed, false otherwise
        /// </summary>
        public new bool CanInsertDimension
        {
            // Only the second point is passed to FilterCPoints.
            get => FilterCPoints(_occParentPt2);
        }

        public override void Execute()
        {
            //check if it doesnt create infinite loop
            if (!CanInsertDimension)
            {
                Break();
                return;
            }
            base.Execute();
        }

        protected override void InsertInnerDimesnion()
        {
            R2DText renderable = CreateDimensionRenderable();
            if (renderable != null)
            {
                // The harness is taken from the first point only.
                CreateDimensionOccurrence(renderable, _occParentPt1.GetHarness());
                OccAsBaseNailboard.AssignLayer();
                _CreatedEntity = renderable;
                _CreatedEntity.TreeNodeVisible = true;
                Finish();
            }
            else
            {
                // A null renderable ends the command as broken, with no occurrence created.
                Break();
            }
        }

        public override object Clone()
        {
            return new CmdN2DInsertInnerDimesnionDynamic(Nailboard, _occParentPt1, _occParentPt2);
        }
    }
}
