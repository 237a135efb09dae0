/*
 * Adds nothing beyond GroupPropertyList: the constructors only reach the base, and
 * addAttachedProperties just calls the base version.
 */
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel;

public class DocumentBasePropertyList : GroupPropertyList
{
    public DocumentBasePropertyList(StorableObject obj) : base(obj)
    {
    }

    public DocumentBasePropertyList()
    {
    }

    private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
    {
        base.addAttachedProperties(array);
    }
}
