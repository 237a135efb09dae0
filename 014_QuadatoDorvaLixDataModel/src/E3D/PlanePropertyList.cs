/*
 * Behaves like Placement3DPropertyList: the constructors reach the base, and the
 * addAttachedProperties override only calls the base version.
 */
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D;

public class PlanePropertyList : Placement3DPropertyList
{
    public PlanePropertyList(StorableObject obj) : base(obj)
    {
    }

    public PlanePropertyList()
    {
    }

    private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
    {
        base.addAttachedProperties(array);
    }
}
