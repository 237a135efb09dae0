/*
 * Its only members are constructors and an addAttachedProperties override that just calls
 * LinePropertyList's, so line values are written through the inherited LINE_ setters and indexer.
 */
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.Graphics;

public class TopologyLinePropertyList : LinePropertyList
{
    public TopologyLinePropertyList(StorableObject obj) : base(obj)
    {
    }

    public TopologyLinePropertyList()
    {
    }

    private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
    {
        base.addAttachedProperties(array);
    }
}
