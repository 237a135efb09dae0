using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Interface declares basic methods concerning turning around the object
    /// </summary>
    public interface IRotatable
    {
        /// <summary>
        /// Rotates by r; the overload below rotates about centre c.
        /// </summary>
        void RotateBy(Vector3 r);

        void RotateBy(Vector3 r, Point3 c);

        /// <summary>
        /// Current rotation angles, one for each axis.
        /// </summary>
        Vector3 Rotation { get; set; }
    }
}
