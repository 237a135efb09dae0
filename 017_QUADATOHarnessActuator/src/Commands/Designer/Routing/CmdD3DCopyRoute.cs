/*
 * Copies the shape of a control path for a later paste. The selection must be one path, or one
 * path plus one of its real end points. It is checked, and the offsets from the chosen end point
 * to every inner control point go into the static PointsToPaste list. DefaultOrientation records
 * which end was used. TestOcc runs the same check without changing anything, so a selection can be
 * tested beforehand.
 */
using System.Collections.Generic;

using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    /// <summary>
    /// Copies the route of a control path as offsets of its inner points
    /// into a static buffer, so that the route can be pasted later.
    /// </summary>
    public class CmdD3DCopyRoute : BasePointCommand
    {
        /// <summary>
        /// Shared by all instances and replaced by each Execute.
        /// </summary>
        public static List<Point3> PointsToPaste = new List<Point3>();
        /// <summary>
        /// True when the offsets were measured from the first real end point p0, false when from
        /// p1.
        /// </summary>
        public static bool DefaultOrientation = false;

        FlexBaseOrganizer _org;
        OccControlPath _item;
        OccOrientedControlPoint _firsPoint;
        public CmdD3DCopyRoute(FlexBaseOrganizer org)
            :base(org.CurrentView, org.CurrentView.Scene)
        {
            this._org = org;
        }

        public override void Execute()
        {
            Log.WriteVerbose("Cmd {0} executing", GetType().Name);

            base.Execute();

            // Cleared first, so a rejected selection leaves an empty buffer.
            PointsToPaste.Clear();

            if (!GetCPOCP(out _item, out _firsPoint, _org.SelectSet.GetSelectionArray()))
            {
                Break();
                return;
            }

            Redo();
            Break();
        }

        public static bool TestOcc(BaseOccurrence[] occs)
        {
            OccControlPath item = null;
            OccOrientedControlPoint firsPoint = null;

            return GetCPOCP(out item, out firsPoint, occs);
        }

        /// <summary>
        /// One occurrence must be a path. Two must be a path and an oriented point in either order,
        /// the point being one of the path's real end points. Any other count fails. With one
        /// occurrence, p stays null.
        /// </summary>
        private static bool GetCPOCP(out OccControlPath cp, out OccOrientedControlPoint p, BaseOccurrence[] occs)
        {
            cp = null;
            p = null;
            if (occs.Length == 1)
            {
                cp = occs[0] as OccControlPath;

                if (cp == null)
                    return false;

                return TestCP(cp);
            }
            else if (occs.Length == 2)
            {
                if (occs[0] is OccControlPath)
                {
                    cp = occs[0] as OccControlPath;
                    p = occs[1] as OccOrientedControlPoint;
                }
                else if (occs[1] is OccControlPath)
                {
                    cp = occs[1] as OccControlPath;
                    p = occs[0] as OccOrientedControlPoint;
                }

                if (cp == null || p == null)
                    return false;

                OccOrientedControlPoint p0, p1;
                cp.GetRealEndPoints(out p0, out p1);

                return TestCP(cp) && (p == p0 || p == p1);

            }
            return false;
        }

        private static bool TestCP(OccControlPath cp)
        {
            List<string> pts = new List<string>(cp.GetAllControlPoints());
            // More than two control points means at least one inner point; a path with 3 points
            // yields one offset.
            return pts.Count > 2;
        }

        public override void Redo()
        {
            base.Redo();

            _org.GetSlavedOccsIs<OccNonOrientedControlPoint, OccNonOrientedControlPoint>(_item);

            OccOrientedControlPoint p0, p1;
            // GetRealEndPoints is used here, as in selection; the anchor is
            // compared against these.
            _item.GetRealEndPoints(out p0, out p1);

            OccOrientedControlPoint target = p0;
            DefaultOrientation = true;

            // When no anchor was selected (_firsPoint null) or it is p0, offsets are measured from
            // p0.
            if (_firsPoint == p1)
            {
                target = p1;
                DefaultOrientation = false;
            }

            foreach (string id in _item.GetAllControlPoints())
            {
                OccControlPoint p = SelfControler<BaseOccurrence>.FindInstance(id) as OccControlPoint;

                if (p != null && p != p0 && p != p1)
                {
                    // The offset points from the inner point to the anchor: anchor (10,0,0) and
                    // inner point (4,2,0) give (6,-2,0). End points and IDs that do not resolve
                    // are skipped.
                    PointsToPaste.Add(target.Center - p.Center);
                }
            }
        }

        public override object Clone()
        {
            return null;
        }
    }
}
