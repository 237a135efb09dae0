// Helpers of the flat-cable geometry that 022's graphics plug-in calls
// (TriangleStripHandler) and that 025's OccFlatCable/OccFlatPoint and 017's flat cable constructor call (orientations
// of the cable at its control points, the axis and the side of a fold).
using System;
using System.Collections.Generic;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.MathLib.Interpolation.Flat
{
    public static class FlatUtils
    {
        /// <summary>
        /// The kernel face list of a triangle strip over vertexCount points: for each i from 0 to n-3 a face
        /// [3, i, i+1, i+2], every second one wound [3, i+1, i, i+2] so that all face the same way.
        /// </summary>
        public static int[] GetTriangleStipeFaces(int vertexCount)
        {
            var faces = new List<int>();
            for (int i = 0; i + 2 < vertexCount; i++)
            {
                faces.Add(3);
                if (i % 2 == 0) { faces.Add(i); faces.Add(i + 1); }
                else { faces.Add(i + 1); faces.Add(i); }
                faces.Add(i + 2);
            }
            return faces.ToArray();
        }

        /// <summary>
        /// The line the cable bends round between the orientation arriving at a point and the one leaving it: the
        /// line both faces share (<c>in.Normal x out.Normal</c>). Where the faces are parallel (a flat fold or no
        /// fold) the crease halves the turn of the direction, along <c>in.Direction + out.Direction</c>; where the
        /// cable also turns straight back, the crease runs across the cable (its width axis). A unit vector, turned so
        /// that it does not point against the cable's run.
        /// </summary>
        public static Vector3 GetBendAxis(Vector3Pair orientIn, Vector3Pair orientOut)
        {
            Vector3 dIn = orientIn.Direction.Normalized(), dOut = orientOut.Direction.Normalized();
            Vector3 nIn = orientIn.Normal.Normalized(), nOut = orientOut.Normal.Normalized();
            Vector3 axis = Vector3.Cross(nIn, nOut);
            if (axis.Length < 1e-4f)
                axis = Math3D.ProjectVectorToPlane(dIn + dOut, nIn);
            if (axis.Length < 1e-4f)
                axis = Vector3.Cross(dIn, nIn);
            axis = axis.Normalized();
            return axis.Dot(dIn + dOut) < 0 ? -axis : axis;
        }

        /// <summary>
        /// True when the cable leaving a fold rises to the side its incoming face looks at (the incoming normal).
        /// Decided by the outgoing direction and, for the same turn, the outgoing normal leaning back against the
        /// incoming direction; a flat fold (normals opposite, directions in one plane) tells no side and gives false
        /// (the user chooses there).
        /// </summary>
        public static bool GetFoldUpFromOrientations(Vector3Pair orientIn, Vector3Pair orientOut)
        {
            Vector3 nIn = orientIn.Normal.Normalized();
            float rise = orientOut.Direction.Normalized().Dot(nIn) - orientOut.Normal.Normalized().Dot(orientIn.Direction.Normalized());
            return rise > 1e-4f;
        }

        /// <summary>
        /// The orientations arriving at and leaving a control point of the given kind, where the path comes in along
        /// <paramref name="vecIn"/> and goes on along <paramref name="vecOut"/>. The cable lies flat in the plane of
        /// the turn (normal <c>vecIn x vecOut</c>; for a straight run the plane standing closest to upright Z). A
        /// single fold turns the cable over, so its outgoing face looks the other way; every other kind keeps the
        /// face.
        /// </summary>
        public static void ComputeOrientations(FoldType pointType, Vector3 vecIn, Vector3 vecOut, out Vector3Pair orIn, out Vector3Pair orOut)
        {
            Vector3 dIn = vecIn.Normalized(), dOut = vecOut.Normalized();
            Vector3 normal = Vector3.Cross(dIn, dOut);
            if (normal.Length < 1e-4f)
                normal = PerpendicularUp(dIn.IsZero() ? dOut : dIn);
            normal = normal.Normalized();
            bool singleFold = (pointType & FoldType.Folded) != 0 && (pointType & FoldType.DoubleFold) == 0;
            orIn = new Vector3Pair(dIn, normal);
            orOut = new Vector3Pair(dOut, singleFold ? -normal : normal);
        }

        /// <summary>
        /// The orientation of the cable arriving at <paramref name="pathPoint"/> from the previous control point,
        /// which it left with <paramref name="prevOrientationOut"/>: that frame carried along the shortest turn from
        /// its direction onto the new segment (so the cable does not twist). When the points coincide the previous
        /// orientation stays.
        /// </summary>
        public static Vector3Pair ComputeOrientation(Point3 prevPathPoint, Vector3Pair prevOrientationOut, Point3 pathPoint)
        {
            Vector3 dir = new Vector3(prevPathPoint, pathPoint);
            if (dir.Length < MathUtils.Epsilon || !dir.IsValid())
                return prevOrientationOut;
            dir = dir.Normalized();
            Vector3Pair res;
            if (!prevOrientationOut.Direction.IsValid() || prevOrientationOut.Direction.IsZero())
            {
                Vector3 n = prevOrientationOut.Normal.IsValid() ? Math3D.ProjectVectorToPlane(prevOrientationOut.Normal, dir) : Vector3.Zero;
                res = new Vector3Pair(dir, n.Length < 1e-4f ? PerpendicularUp(dir) : n);
            }
            else
            {
                res = Matrix4.FromRotation(prevOrientationOut.Direction, dir) * prevOrientationOut;
                res.Direction = dir;
                res.Normal = Math3D.ProjectVectorToPlane(res.Normal, dir);
            }
            res.Normalize();
            return res;
        }

        /// <summary>A unit vector perpendicular to <paramref name="v"/>, as near to +Z (else +Y) as it can be.</summary>
        private static Vector3 PerpendicularUp(Vector3 v)
        {
            Vector3 n = Math3D.ProjectVectorToPlane(Vector3.UnitZ, v);
            if (n.Length < 1e-4f)
                n = Math3D.ProjectVectorToPlane(Vector3.UnitY, v);
            return n.Normalized();
        }
    }

    /// <summary>
    /// Interpolation of a flat cable's cross sections at its folds.
    /// </summary>
    public static class Interpolator
    {
        /// <summary>
        /// The "K vector" of a single fold: the cross section of the cable in the middle of the fold, halfway through
        /// the turn about the crease (<see cref="FlatUtils.GetBendAxis"/>) that takes the incoming orientation to the
        /// outgoing one. Direction: the cable's run over the crease; normal: the face there. For a flat fold (the
        /// faces turned fully over) the half turn goes over the incoming face when <paramref name="foldUp"/>, else
        /// under it.
        /// </summary>
        public static void ComputeKvector(Vector3Pair orientIn, Vector3Pair orientOut, bool foldUp, out Vector3Pair kVector)
        {
            Vector3 dIn = orientIn.Direction.Normalized(), dOut = orientOut.Direction.Normalized();
            Vector3 nIn = orientIn.Normal.Normalized();
            Vector3 crease = FlatUtils.GetBendAxis(orientIn, orientOut);
            // the run of the cable across the crease, before and after
            Vector3 across1 = Math3D.ProjectVectorToPlane(dIn, crease);
            Vector3 across2 = Math3D.ProjectVectorToPlane(dOut, crease);
            double turn;
            if (across1.Length < 1e-4f || across2.Length < 1e-4f)
            {
                turn = 0;
            }
            else
            {
                across1 = across1.Normalized();
                across2 = across2.Normalized();
                turn = Math.Atan2(Vector3.Cross(across1, across2).Dot(crease), Math.Max(-1f, Math.Min(1f, across1.Dot(across2))));
                if (Math.PI - Math.Abs(turn) < 1e-3)
                {
                    // a flat fold: half a turn either way; the side comes from foldUp (the turn that first lifts the
                    // cable along its incoming normal goes over it)
                    int lift = MathUtils.Sgn(Vector3.Cross(crease, across1).Dot(nIn));
                    turn = Math.PI * (lift == 0 ? 1 : lift) * (foldUp ? 1 : -1);
                }
            }
            kVector = Matrix4.FromRotation(turn / 2, crease) * new Vector3Pair(dIn, nIn);
            kVector.Normalize();
        }
    }
}
