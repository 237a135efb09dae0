/*
 * Writes text properties under ids 19200, 19201 and 19203 to 19205 into the store inherited from
 * TextBasePropertyList, and reads nothing back. Each id can be written whole through a property
 * setter, or one index at a time through a set_ method or the indexer. Members marked Obsolete
 * with EditorBrowsable(Never) cause a compiler warning when referenced and stay out of completion
 * lists, but they write exactly like the unmarked ones; TEXT_CONTENTS is the only whole-value
 * property without these marks.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.Graphics;

public class TextPropertyList : TextBasePropertyList
{
    public TextPropertyList(StorableObject obj) : base(obj)
    {
    }

    public TextPropertyList()
    {
    }

    /// <summary>
    /// Writes one index of 19205, the DMG_TEXT_PARTREF_REFPOINT id. That id has no set_ method, so
    /// this indexer is its only indexed path: for example, list[0] = pv calls setProp(19205, 0,
    /// pv).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue this[int index]
    {
        set => setProp((AnyPropertyId)19205, index, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue DMG_TEXT_PARTREF_PROPINDEX
    {
        set => setProp((AnyPropertyId)19204, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue DMG_TEXT_PARTREF_PROPID
    {
        set => setProp((AnyPropertyId)19203, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue DMG_TEXT_PARTREF_REFPOINT
    {
        set => setProp((AnyPropertyId)19205, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue TEXT_LANGUAGE
    {
        set => setProp((AnyPropertyId)19200, value);
    }

    public PropertyValue TEXT_CONTENTS
    {
        set => setProp((AnyPropertyId)19201, value);
    }

    public void set_TEXT_LANGUAGE(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)19200, index, pv);
    }

    public void set_TEXT_CONTENTS(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)19201, index, pv);
    }

    /// <summary>
    /// The indexed setters for 19203 and 19204 carry no Obsolete attribute, unlike their
    /// whole-value properties, so calls to them compile without a warning.
    /// </summary>
    public void set_DMG_TEXT_PARTREF_PROPID(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)19203, index, pv);
    }

    public void set_DMG_TEXT_PARTREF_PROPINDEX(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)19204, index, pv);
    }
}
