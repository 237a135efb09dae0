/*
 * Writes the LINE_START and LINE_END X and Y properties under ids 19310 to 19313 into the store
 * inherited from GraphicalPlacementPropertyList, and reads nothing back. Each named property
 * writes a whole value through the two-argument setProp. The set_ methods and the indexer each
 * write one index of an id through the three-argument setProp.
 */
using System.Runtime.CompilerServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.Graphics;

public class LinePropertyList : GraphicalPlacementPropertyList
{
    public LinePropertyList(StorableObject obj) : base(obj)
    {
    }

    public LinePropertyList()
    {
    }

    /// <summary>
    /// Writes one index of 19313, the LINE_END_Y id. No set_LINE_END_Y method exists, so per-index
    /// end-Y writes go through this indexer: for example, list[1] = pv calls setProp(19313, 1, pv).
    /// </summary>
    public PropertyValue this[int index]
    {
        set => setProp((AnyPropertyId)19313, index, value);
    }

    public PropertyValue LINE_END_Y
    {
        set => setProp((AnyPropertyId)19313, value);
    }

    public PropertyValue LINE_END_X
    {
        set => setProp((AnyPropertyId)19312, value);
    }

    public PropertyValue LINE_START_X
    {
        set => setProp((AnyPropertyId)19310, value);
    }

    public PropertyValue LINE_START_Y
    {
        set => setProp((AnyPropertyId)19311, value);
    }

    public void set_LINE_END_X(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)19312, index, pv);
    }

    public void set_LINE_START_X(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)19310, index, pv);
    }

    public void set_LINE_START_Y(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)19311, index, pv);
    }
}
