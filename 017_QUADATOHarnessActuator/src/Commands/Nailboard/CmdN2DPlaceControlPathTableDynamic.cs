/*
 * Places a control path table decorating a given base point at a fixed position.
 * PlaceControlPathTable creates the occurrence and renderable, relates the point to the table with
 * TABLE_POINT_DECOR and an empty action list, and updates the content. The remaining steps run
 * only when a harness is set: scaling from the harness scale, colouring, translation, the
 * derivation root relation, the tree view reload and layer assignment. It returns true only after
 * finishing. A null control point or a missing harness returns false.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DPlaceControlPathTableDynamic : Cmd2DPlaceControlPathTableDynamic
    {
        private readonly OccNBasePoint _controlPoint;

        public CmdN2DPlaceControlPathTableDynamic(Flex2DDrawing drawing, OccNBasePoint controlPoint, Point3 position) : base(drawing, position)
        {
            _controlPoint = controlPoint;
        }

        protected override bool PlaceControlPathTable()
        {
            // manual dererivation
            if (_controlPoint != null)
            {
                _CreatedEntity = CreateOccRndr(_controlPoint);
                // The point is the master and the table the decoration. No relation actions are
                // passed.
                _drawing.AddOccOccRelation(_controlPoint, _occ, RelationType.TABLE_POINT_DECOR, 0, new List<RelationAction>());
                UpdateOccContent();
                // By this point the occurrence and the relation already exist even if the harness
                // check fails.
                if (_Harness != null)
                {
                    if (_occ is OccBaseNailboard ctOcc)
                    {
                        var scale = _Harness.HarnessScale;
                        // The scale factor is Ratio1 divided by Ratio2, computed in float. For
                        // example, a scale of 1:2 gives 0.5.
                        float scaleFactorForNCB = (float)scale.Ratio1 / scale.Ratio2;
                        ctOcc.Scale_VH = new ValueHolder(scaleFactorForNCB);
                        ctOcc.UpdateColors(BackgroundColor);
                    }
                    // Translation is set after scaling and colouring, and the view is rendered
                    // before the relation to the harness is added.
                    _CreatedEntity.Translation = _position.ToVector3();
                    Nailboard.CurrentView.Render();
                    Nailboard.AddDrawingDerivationRootRelation(_Harness, OccAsBaseNailboard, _controlPoint);
                    _occ.TreeNodeVisible = true;
                    _drawing.ReloadOccInTreeview(_occ, HandleTreeviewUpdate);
                    OccAsBaseNailboard.AssignLayer();

                    Finish();
                    return true;
                }
            }

            return false;
        }

        public override object Clone()
        {
            return new CmdN2DPlaceControlPathTableDynamic(Nailboard, _controlPoint, _position);
        }
    }
}
