/*
 * Sets the position, rotation, link type and link dialog flag, where each argument may be null.
 */
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.LibEntities.Enums;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    public interface IPositionPlace
    {
        void SetPosRot(Vector3? pos, Vector3? rot, LinkType? linked, bool? showLinkDialog);
    }
}
