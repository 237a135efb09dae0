/*
 * A designer virtual group master that adds an origin point and rotation and translation value
 * holder lists.
 */
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore
{
    public interface IDesignerVirtualOccGroupMaster : IVirtualOccGroupMaster
    {

        Point3 GetOrigin();

        ValueHolderList Rotation_VH { get; set; }
        ValueHolderList Translation_VH { get; set; }
    }
}
