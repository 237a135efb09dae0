/*
 * Holds a relative position and rotation that can be saved, restored or updated, with
 * IsRelativePosSet reporting whether one is set.
 */
namespace QUADATO.Harness.ProjectCore {
    using QUADATO.Harness.MathLib;

    public interface IRelativePositionNOcc {

        void SaveRelativePosition();

        void RestoreRelativePosition();

        bool IsRelativePosSet { get; }

        void UpdateRelativePosition(Vector3 relativePosition, float relativeRotation);

        float RelativeRotation { get; }

        Vector3 RelativePosition { get; }

        string ID { get; }
    }
}
