/*
 * Places a control path table next to a given control point in a 2D drawing, at a position fixed
 * when the command is built. PlaceControlPathTable creates the occurrence and renderable for the
 * point, relates point and table with TABLE_POINT_DECOR, fills the content, moves the renderable
 * to the position and renders the view. It then links the table to the point's cable unit and sub
 * cable unit index, makes it visible in the tree view, assigns its layer and finishes the command.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.Actuator.Commands.Common2D;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
    public class CmdC2DPlaceControlPathTableDynamic : Cmd2DPlaceControlPathTableDynamic
    {
        private readonly OccCPoint _controlPoint;
        public CmdC2DPlaceControlPathTableDynamic(Flex2DDrawing drawing, OccCPoint controlPoint, Point3 position)
            : base(drawing, position)
        {
            _controlPoint = controlPoint;
        }
        
        #region Overridden Methods of Cmd2DPlaceControlPathTableDynamic
        protected override bool PlaceControlPathTable()
        {
            if (_controlPoint != null)
            {
                _CreatedEntity = CreateOccRndr(_controlPoint);
                _drawing.AddOccOccRelation(_controlPoint, _occ, RelationType.TABLE_POINT_DECOR, 0, new List<RelationAction>(), false);
                UpdateOccContent();
                _CreatedEntity.Translation = _position.ToVector3();
                CableDrawing.CurrentView.Render();
                CableDrawing.AddCableUnitOccRelation(_controlPoint.GetCableUnit(), _controlPoint.GetSubCableUnitIndex(), _occ);
                _occ.TreeNodeVisible = true;
                _drawing.ReloadOccInTreeview(_occ, HandleTreeviewUpdate);
                OccAsBaseNailboard.AssignLayer();
                Finish();
                return true;
            }
            // Without a control point nothing is created and the method returns false.
            return false;
        }
        #endregion
        public override object Clone()
        {
            return new CmdC2DPlaceControlPathTableDynamic(Nailboard, _controlPoint, _position);
        }
    }
}
