/*
 * Models a bend region between two directions V1 and V2 at Center, with points P1 and P2 and
 * widths OB1 and OB2. Inner points are derived on each read. Each of P1 and P2 is shifted sideways
 * by half its width toward the inside, and the crossing point Ci derived from them closes the
 * triangle that IsPointInSector tests.
 */
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers
{
    /// <summary>
    /// Represents a mathematical sector in a 2D plane
    /// </summary>
    public class Sector
    {
        public Point3 Center { get; set; }

        public Point3 Ci
        {
            get
            {
                // Recomputed on every read from the current points and vectors.
                return GetInnerCenterPoint();
            }
        }
        public float BendRadius { get; set; }
        
        public Vector3 V1 { get; set; }

        public Vector3 V2 { get; set; }

        public string P1ID { get; set; }
        public string P2ID { get; set; }

        public Point3 P1 { get; set; }
        public Point3 P2 { get; set; }

        public float OB1 { get; set; }

        public float OB2 { get; set; }

        public Point3 P1i 
        { 
            get
            {
                return GetInnerTrianglePoint(P1, Center, P2, V1, OB1);
            }
        }

        public Point3 P2i
        {
            get
            {
                return GetInnerTrianglePoint(P2, Center, P1, V2, OB2);
            }
        }

        public Vector3 AxisV
        {
            get
            {
                return V1 + V2;
            }
        }

        public bool AreVectorsOpossite
        {
            get
            {
                // Uses a threshold of 1e-5 on the length of V1 + V2, the same test IsPointInSector
                // makes.
                return (V1 + V2).Length < (float)1/100000;
            }
        }

        public bool IsPointInSector(Point3 point)
        {
            bool contactFound = false;

            // For opposite directions no triangle exists, so the test becomes which side of the
            // line from P1 to P2 the point lies on, by the sign of the cross product's z.
            if ((V1 + V2).Length < (float)1 / 100000)
            {
                Vector3 V1P2 = new Vector3(P1, P2);
                Vector3 V1PointFoo =  new Vector3(P1,point);

                contactFound = V1P2.CrossProduct(V1PointFoo).z > 0;
            }
            else
            {
                contactFound = Math2D.PointInTriangle(point, Ci, P1i, P2i);
            }
            
            return contactFound;
        }

        protected Point3 GetInnerTrianglePoint(Point3 p, Point3 c, Point3 p2, Vector3 v, float obesity)
        {
            Point3 foo = Point3.Invalid;
            // The perpendiculars (y, -x) and (-y, x) give the two candidate sideways shifts, each
            // of half the width.
            Vector3 Vertical = new Vector3(v.y, v.x * -1, 0);
            Vector3 InvVertical = new Vector3(v.y * -1, v.x, 0);
            Point3 Pj1 = Math3D.GetRelativePoint(p, Vertical, (float)(obesity * 0.5));
            Point3 Pj2 = Math3D.GetRelativePoint(p, InvVertical, (float)(obesity * 0.5));

            if (Math2D.PointInTriangle(Pj1, Math3D.GetRelativePoint(c, p, 10000), c, p2))
                foo = Pj1;

            // If both candidates fall inside, Pj2 wins; if neither does, Point3.Invalid is
            // returned.
            if (Math2D.PointInTriangle(Pj2, Math3D.GetRelativePoint(c, p, 10000), c, p2))
                foo = Pj2;

            return foo;
        }

        protected Point3 GetInnerCenterPoint()
        {
            // When the lines through P1i and P2i along the upright vectors of V1 and V2 give no
            // valid crossing, Center is used instead.
            Point3 Ci = Math2D.GetCrossLinesPoint(P1i, V1.GetUpright2DV(), P2i, V2.GetUpright2DV());

            if (!Ci.IsValid())
            {
                Ci = Center;
            }
            return Ci;
        }
    }
}
