using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Interface declares base stuff for representation 3D object in PCS and GCS
    /// </summary>
    public interface ITranslatable
    {
        /// <summary>
        /// Origin in the parent system, as against NetOrigin.
        /// </summary>
        Point3 Origin { get; }

        /// <summary>
        /// Just as .Net rule property should be usually inited by constructor or
        /// ?too set? it (if it is practicable move property into constructor).
        /// </summary>
        Point3 NetOrigin { get; }

        /// <summary>
        /// Moves the object by delta.
        /// </summary>
        void TranslateBy(Vector3 delta);
    }
}
