/*
 * Derives from StorableObjectPropertyList and adds no members; addAttachedProperties only calls
 * the base version, so the attached set is the base's.
 */
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel;

public class MergedConnectionPropertyList : StorableObjectPropertyList
{
    public MergedConnectionPropertyList(StorableObject obj) : base(obj)
    {
    }

    public MergedConnectionPropertyList()
    {
    }

    private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
    {
        base.addAttachedProperties(array);
    }
}
