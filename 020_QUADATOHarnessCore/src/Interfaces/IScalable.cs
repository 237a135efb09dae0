using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Interface declares basic methods concerning scaling of the object
    /// </summary>
    public interface IScalable
    {
        Vector3 Scale { get; set; }

        /// <summary>
        /// Scales by s factors; the overload below scales about centre c.
        /// </summary>
        void ScaleBy(Vector3 s);

        void ScaleBy(Vector3 s, Point3 c);
    }
}
