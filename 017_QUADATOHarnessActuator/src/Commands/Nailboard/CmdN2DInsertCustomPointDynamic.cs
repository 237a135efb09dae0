/*
 * Inserts one custom point into a channel path between two neighbouring control points, at a set
 * straight-line distance from the first, with no picking by the user. CheckAndSetupParameters must
 * run before Execute. It rejects points that share a loop, finds a channel that holds both points,
 * and requires them to sit next to each other in that channel's point list. It then stores the
 * insertion index and the interpolated position and sets inputValid. Execute builds the renderable
 * and the OccNCustomPoint occurrence, relates them to the path and inserts the point at the stored
 * index. Undo and Redo remove and re-insert it around the base behaviour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Actuator.Commands.Common2D;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    /// <summary>
    /// class for inserting single custom point able to compute position
    /// </summary>
    public class CmdN2DInsertCustomPointDynamic : BaseN2DPlaceCommand
    {
        /// <summary>
        /// Insertion index in the path's MyPoints. It stays -1 until CheckAndSetupParameters
        /// succeeds, and then holds the lower index of the two neighbours.
        /// </summary>
        private int _index = -1;
        private OccNChannel _occPath;
        /// <summary>
        /// Distance measured from _controlPoint1 toward _controlPoint2. When the points are stored
        /// in reverse list order, CheckAndSetupParameters rewrites it to length minus distance and
        /// swaps the points.
        /// </summary>
        private double _distance1;
        private OccNBasePoint _controlPoint1;
        private OccNBasePoint _controlPoint2;
        private Point3 _position;
        /// <summary>
        /// Set only at the successful end of CheckAndSetupParameters, so Execute breaks if that
        /// method never ran or returned false.
        /// </summary>
        private bool inputValid;

        public CmdN2DInsertCustomPointDynamic(FlexNailboard nailboard,
            OccNBasePoint controlPoint1, OccNBasePoint controlPoint2, double distance1) : base(nailboard, nailboard.CurrentView.Scene)
        {
            _controlPoint1 = controlPoint1;
            _controlPoint2 = controlPoint2;
            _distance1 = distance1;
        }

        #region override
        public override void Execute()
        {
            // All three conditions come from a successful CheckAndSetupParameters. Without it
            // there is no path or index to insert into.
            if (!inputValid || _occPath == null || _index < 0)
            {
                Break();
                return;
            }
            base.Execute();
            R2DCustomPoint renderable = new R2DCustomPoint(_position, (float)Nailboard.Settings.CustomPointSize.NumVal);
            // Breaks before any occurrence exists if the scene node refuses the renderable.
            if (_parentNode.Add(renderable) == false)
            {
                Break();
                return;
            }

            // The point is kept out of the tree view.
            renderable.TreeNodeVisible = false;
            _occ = new OccNCustomPoint(Nailboard);
            _drawing.AddOccurrence(_occ);
            _occ.AddRenderable(renderable, _parentNode);
            OccAsBaseNailboard.UpdateContent(true);
            OccNHarness occHarness = _occPath.GetHarness();
            // The path must belong to a harness for the derivation root relation below. By this
            // point the occurrence has already been added to the drawing.
            if (occHarness == null)
            {
                Break();
                return;
            }

            // The path is the master and the new point is the derived slave, so the path's colours
            // are passed to the point.
            Nailboard.AddOccOccRelation(_occPath, OccAsBaseNailboard, RelationType.DrawingToDrawingDerived, 0, new List<RelationAction>
            {
                RelationAction.PASS_COLORS_FROM_MASTER_TO_SLAVE,
            });
            Nailboard.AddDrawingDerivationRootRelation(occHarness, OccAsBaseNailboard, _occPath);
            // Links the occurrence into the path at _index. Undo and Redo repeat this link and its
            // removal with the same index.
            _occPath.InsertCustomPoint(_index, (OccNCustomPoint)_occ);
            OccAsBaseNailboard.AssignLayer();

            _CreatedEntity = renderable;
            Finish();
        }

        /// <summary>
        /// Undo removes the path link before the base undo, and Redo adds it back after the base
        /// redo, so each reverses the other.
        /// </summary>
        public override void Undo()
        {
            _occPath.RemoveCustomPoint(_index, (OccNCustomPoint)_occ);
            base.Undo();
        }

        public override void Redo()
        {
            base.Redo();
            _occPath.InsertCustomPoint(_index, (OccNCustomPoint)_occ);
        }

        /// <summary>
        /// The clone gets the current control points and distance, which may already have been
        /// swapped and rewritten. CheckAndSetupParameters on the clone then sees the points in list
        /// order and computes the same position. It must still be called before Execute.
        /// </summary>
        public override object Clone()
        {
            return new CmdN2DInsertCustomPointDynamic(Nailboard, _controlPoint1, _controlPoint2, _distance1);
        }

        /// <summary>
        /// check inputs for dynamic placement. if valid it sets internal variables - index of place and position of point
        /// </summary>
        /// <param name="message">output message for invalid inputs</param>
        /// <returns>validity of inputs</returns>
        public bool CheckAndSetupParameters(out string message)
        {
            // Loops that are masters of each control point. Any loop shared by both points,
            // matched by ID, makes the input invalid.
            IEnumerable<OccNLoop> occLoops1 = Nailboard.GetMasterOccsIs<OccNLoop>(_controlPoint1);
            IEnumerable<OccNLoop> occLoops2 = Nailboard.GetMasterOccsIs<OccNLoop>(_controlPoint2);
            if (occLoops1 != null && occLoops2 != null && occLoops1.Any() && occLoops2.Any())
            {
                //invalid inputs with points on same loop
                foreach (OccNLoop loop1 in occLoops1)
                {
                    if (occLoops2.Any(l => l.ID == loop1.ID))
                    {
                        message = "Cannot place control point on loop segment.";
                        return false;
                    }
                }
            }
            //not using dcast since needs switching paths to make them identical
            IEnumerable<OccNChannel> occPaths1 = Nailboard.GetMasterOccsIs<OccNChannel>(_controlPoint1);
            // Both points need at least one master channel. Otherwise no common path can exist.
            IEnumerable<OccNChannel> occPaths2 = Nailboard.GetMasterOccsIs<OccNChannel>(_controlPoint2);
            if (occPaths1 == null || occPaths2 == null || !occPaths1.Any() || !occPaths2.Any())
            {
                message = "Invalid path of selected control points.";
                return false;
            }
            OccNChannel path2 = null;
            // Despite the loop variable's name, this walks the second point's channels. It picks
            // the first one whose ID also appears among the first point's channels.
            foreach (OccNChannel path1 in occPaths2)
            {
                if (occPaths1.FirstOrDefault(c => c.ID == path1.ID) != null)
                {
                    path2 = path1;
                    break;
                }
            }
            if (path2 == null)
            {
                message = "Control points aren't on same path.";
                return false;
            }
            _occPath = path2;
            // Both indices are looked up by ID in the chosen channel's point list. A point missing
            // from that list rejects the input.
            int index1 = _occPath.MyPoints.IndexOf(_controlPoint1.ID);
            int index2 = _occPath.MyPoints.IndexOf(_controlPoint2.ID);
            if (index1 < 0 || index2 < 0)
            {
                message = "Cannot find control point in control path.";
                return false;
            }
            // The distance must be strictly positive. Zero, within 1e-12, and negative values are
            // rejected.
            if (_distance1.IsCloseToZero(1e-12) || _distance1 < 0.0)
            {
                message = "Invalid distance.";
                return false;
            }
            Point3 diff = _controlPoint1.Center - _controlPoint2.Center;
            Vector3 dir = diff.ToVector3();
            double length = dir.Length;
            // Length is the straight distance between the two centres. A distance equal to the
            // length is allowed, and the point then lands on the second control point.
            if (length.IsCloseToZero(1e-12) || length < _distance1)
            {
                message = "Distance beetween control points is lower than required distance.";
                return false;
            }
            float coeficient = 0;
            // Example with length 10 and distance 2: if index1=3 and index2=4, then _index=3 and
            // the coefficient is 0.2 from point 1. If index1=4 and index2=3, then _index=3, the
            // distance becomes 8, the points swap, and the coefficient is 0.8 from the point at
            // index 3. That is still 2 units from the original first point. Any other difference,
            // including 0, is rejected.
            switch (index1 - index2)
            {
                case -1:
                    _index = index1;
                    // The coefficient is stored as a float, so the interpolated position carries
                    // float precision in the ratio.
                    coeficient = (float)(_distance1 / length);
                    break;
                case 1:
                    _index = index2;
                    _distance1 = length - _distance1;
                    coeficient = (float)(_distance1 / length);
                    OccNBasePoint cPointTemp = _controlPoint1;
                    _controlPoint1 = _controlPoint2;
                    _controlPoint2 = cPointTemp;
                    break;
                default:
                    message = "Control points are not neighbours.";
                    return false;
            }
            //compute position
            _position = new Point3(_controlPoint1.Center.X + (_controlPoint2.Center.X - _controlPoint1.Center.X) * coeficient,
                _controlPoint1.Center.Y + (_controlPoint2.Center.Y - _controlPoint1.Center.Y) * coeficient,
                _controlPoint1.Center.Z + (_controlPoint2.Center.Z - _controlPoint1.Center.Z) * coeficient);
            // The position above is the linear interpolation point1 + (point2 − point1) ×
            // coefficient, taken along each axis.
            message = "";
            inputValid = true;
            return true;
        }
        #endregion
    }
}
