/*
 * Writes strand-connector values under ids 19070 to 19072 into the store inherited from
 * SymbolReferencePropertyList. Each id has a whole-value property. Description and designation
 * also have indexed set_ methods, while per-index writes to 19072 go only through the indexer.
 */
using System.Runtime.CompilerServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel;

public class StrandConnectorPropertyList : SymbolReferencePropertyList
{
    public StrandConnectorPropertyList(StorableObject obj) : base(obj)
    {
    }

    public StrandConnectorPropertyList()
    {
    }

    /// <summary>
    /// this[i] writes index i of property 19072 (STRANDCONNECTOR_DATA_AUTOMATIC).
    /// </summary>
    public PropertyValue this[int index]
    {
        set => setProp((AnyPropertyId)19072, index, value);
    }

    public PropertyValue STRANDCONNECTOR_DATA_AUTOMATIC
    {
        set => setProp((AnyPropertyId)19072, value);
    }

    public PropertyValue STRANDCONNECTOR_DESCRIPTION
    {
        set => setProp((AnyPropertyId)19071, value);
    }

    public PropertyValue STRANDCONNECTOR_DESIGNATION
    {
        set => setProp((AnyPropertyId)19070, value);
    }

    /// <summary>
    /// The indexed twin of STRANDCONNECTOR_DESCRIPTION; both must keep id 19071. For example,
    /// set_STRANDCONNECTOR_DESCRIPTION(3, pv) becomes setProp(19071, 3, pv).
    /// </summary>
    public void set_STRANDCONNECTOR_DESCRIPTION(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)19071, index, pv);
    }

    /// <summary>
    /// Pairs with STRANDCONNECTOR_DESIGNATION on 19070; pv is forwarded with no check in this
    /// class.
    /// </summary>
    public void set_STRANDCONNECTOR_DESIGNATION(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)19070, index, pv);
    }
}
