using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Tools.BaseDrawing
{
    /// <summary>
    /// 3 points (x,y,z) comparation to sort them by nearness to the center
    /// </summary>
    public class Point3Comparer : IComparer<MathLib.Point3>
    {
        private readonly MathLib.Point3 _center;
        
        public Point3Comparer(MathLib.Point3 center)
        {
            _center = center;
        }

        /// <summary>
        /// Orders by distance from the centre, nearest first; equal distances compare as 0, so
        /// sorting leaves their order unspecified.
        /// </summary>
        public int Compare(MathLib.Point3 x, MathLib.Point3 y)
        {
            var xlen = (x - _center).ToVector3().Length;
            var ylen = (y - _center).ToVector3().Length;
            // Example: with centre (0,0,0), (3,4,0) has length 5 and sorts after (1,0,0) with
            // length 1.
            return xlen > ylen ? 1 : ylen > xlen ? -1 : 0;
        }
    }
}
