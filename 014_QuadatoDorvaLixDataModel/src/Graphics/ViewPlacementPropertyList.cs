/*
 * Writes view-placement settings into the store inherited from GroupPropertyList; no member reads
 * a value back. Each named property passes its value to the two-argument setProp under one fixed
 * AnyPropertyId. Each set_ method passes an index and a value to the three-argument setProp under
 * that same id, so a setting can be written whole or one index at a time. Only
 * DMG_VIEWPLACEMENT_SHOWBLACKWIHTE lacks a set_ method and is written per index through the
 * indexer. The class declares no fields, so it keeps no state of its own between calls.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.Graphics;

public class ViewPlacementPropertyList : GroupPropertyList
{
    /// <summary>
    /// Hands obj to the GroupPropertyList constructor; every setter here then acts on whatever the
    /// base holds, since this class stores nothing.
    /// </summary>
    public ViewPlacementPropertyList(StorableObject obj) : base(obj)
    {
    }

    /// <summary>
    /// Implicitly calls the parameterless GroupPropertyList constructor; no object is supplied
    /// here.
    /// </summary>
    public ViewPlacementPropertyList()
    {
    }

    /// <summary>
    /// this[i] writes index i of id 36526 (the SHOWBLACKWIHTE property); no separate set_ method
    /// exists for it.
    /// </summary>
    public PropertyValue this[int index]
    {
        set => setProp((AnyPropertyId)36526, index, value);
    }

    /// <summary>
    /// Writes all of 36526, the id the indexer above writes per index. The two must name the same
    /// id, or whole and indexed writes would reach different properties.
    /// </summary>
    public PropertyValue DMG_VIEWPLACEMENT_SHOWBLACKWIHTE
    {
        set => setProp((AnyPropertyId)36526, value);
    }

    /// <summary>
    /// The FUNC_ and INSTANCE_ setters use ids outside the 365xx block. Each has a set_ twin
    /// further down with the identical id; for example, FUNC_COMMENT and set_FUNC_COMMENT both pass
    /// 20045.
    /// </summary>
    public PropertyValue FUNC_COMMENT
    {
        set => setProp((AnyPropertyId)20045, value);
    }

    /// <summary>
    /// Ids 20440 here and 20441 below are adjacent; changing either means changing its set_ twin
    /// near the end of the class as well.
    /// </summary>
    public PropertyValue FUNC_MOUNTINGPLATE_CAPTIONFORM
    {
        set => setProp((AnyPropertyId)20440, value);
    }

    public PropertyValue FUNC_MOUNTINGPLATE_FORMEVALUATION
    {
        set => setProp((AnyPropertyId)20441, value);
    }

    /// <summary>
    /// Unlike its INSTANCE_ neighbours at 19009 and 19309, this setter is not marked Obsolete, so
    /// assignments compile without a warning.
    /// </summary>
    public PropertyValue INSTANCE_ACTIVE_PROPERTYSET
    {
        set => setProp((AnyPropertyId)19307, value);
    }

    /// <summary>
    /// Obsolete turns any source reference into a compiler warning, and EditorBrowsable(Never)
    /// keeps the member out of completion lists; neither attribute changes what the setter writes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue INSTANCE_USER_DEFINED_PROPERTYSET_CHANGED
    {
        set => setProp((AnyPropertyId)19009, value);
    }

    /// <summary>
    /// Writes 19008 only. No member here also writes the adjacent 19009 _CHANGED id, so each one
    /// needs its own call.
    /// </summary>
    public PropertyValue INSTANCE_USER_DEFINED_PROPERTYSET
    {
        set => setProp((AnyPropertyId)19008, value);
    }

    /// <summary>
    /// Marked the same way as the _CHANGED property, so references cause the same warning; its set_
    /// twin below carries no mark.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This property is for internal use only.")]
    public PropertyValue INSTANCE_USE_3D_PROPERTYSET
    {
        set => setProp((AnyPropertyId)19309, value);
    }

    /// <summary>
    /// The DMG_VIEWPLACEMENT block takes ids 36500 to 36525, one per property in declaration order,
    /// and SHOWBLACKWIHTE above uses 36526. A new entry needs an id that no other member here
    /// writes, or two names would set the same property.
    /// </summary>
    public PropertyValue DMG_VIEWPLACEMENT_DESCRIPTION
    {
        set => setProp((AnyPropertyId)36500, value);
    }


    public PropertyValue DMG_VIEWPLACEMENT_MANUAL_CENTER
    {
        set => setProp((AnyPropertyId)36501, value);
    }


    public PropertyValue DMG_VIEWPLACEMENT_FROZEN_VIEW
    {
        set => setProp((AnyPropertyId)36502, value);
    }


    public PropertyValue DMG_VIEWPLACEMENT_DESIGNATION
    {
        set => setProp((AnyPropertyId)36503, value);
    }

    public PropertyValue DMG_VIEWPLACEMENT_BUILDINGAREA
    {
        set => setProp((AnyPropertyId)36504, value);
    }

    public PropertyValue DMG_VIEWPLACEMENT_BUILDINGAREA_DESCRIPTION
    {
        set => setProp((AnyPropertyId)36505, value);
    }

    public PropertyValue DMG_VIEWPLACEMENT_UNITSELECTIONSCHEME
    {
        set => setProp((AnyPropertyId)36506, value);
    }

    public PropertyValue DMG_VIEWPLACEMENT_LABELINGSCHEME
    {
        set => setProp((AnyPropertyId)36507, value);
    }

    public PropertyValue DMG_VIEWPLACEMENT_CONSIDER_TRANSFORM_OF_PLANE
    {
        set => setProp((AnyPropertyId)36508, value);
    }

    public PropertyValue DMG_VIEWPLACEMENT_MAINOBJECT
    {
        set => setProp((AnyPropertyId)36509, value);
    }


    public PropertyValue DMG_VIEWPLACEMENT_SCALE
    {
        set => setProp((AnyPropertyId)36510, value);
    }

    public PropertyValue DMG_VIEWPLACEMENT_ADIMSCHEME
    {
        set => setProp((AnyPropertyId)36511, value);
    }

    public PropertyValue DMG_VIEWPLACEMENT_TEMPLATE_NAME
    {
        set => setProp((AnyPropertyId)36512, value);
    }

    public PropertyValue DMG_VIEWPLACEMENT_SHOWSILOUETTES
    {
        set => setProp((AnyPropertyId)36513, value);
    }

    public PropertyValue DMG_VIEWPLACEMENT_ORIENTATION
    {
        set => setProp((AnyPropertyId)36514, value);
    }

    public PropertyValue DMG_VIEWPLACEMENT_DISPLAY_FREE_ROUTED_CABLES
    {
        set => setProp((AnyPropertyId)36515, value);
    }

    public PropertyValue DMG_VIEWPLACEMENT_FREE_ROUTED_CONNECTIONS
    {
        set => setProp((AnyPropertyId)36516, value);
    }

    public PropertyValue DMG_VIEWPLACEMENT_ROUTED_HOSE_ASSEMBLY
    {
        set => setProp((AnyPropertyId)36517, value);
    }

    public PropertyValue DMG_VIEWPLACEMENT_FREE_ROUTED_HOSES
    {
        set => setProp((AnyPropertyId)36518, value);
    }

    public PropertyValue DMG_VIEWPLACEMENT_SHOWDRILLINGS
    {
        set => setProp((AnyPropertyId)36519, value);
    }


    public PropertyValue DMG_VIEWPLACEMENT_SHOWBENDINGLINES
    {
        set => setProp((AnyPropertyId)36520, value);
    }


    public PropertyValue DMG_VIEWPLACEMENT_SHOWBENDINGAREA
    {
        set => setProp((AnyPropertyId)36521, value);
    }


    public PropertyValue DMG_VIEWPLACEMENT_SHOWBENDINGHINT
    {
        set => setProp((AnyPropertyId)36522, value);
    }


    /// <summary>
    /// Ids follow declaration position, not name grouping: free-routed pipes is 36523, while
    /// cables, connections, hose assembly and hoses hold 36515 to 36518.
    /// </summary>
    public PropertyValue DMG_VIEWPLACEMENT_DISPLAY_FREE_ROUTED_PIPES
    {
        set => setProp((AnyPropertyId)36523, value);
    }


    public PropertyValue DMG_VIEWPLACEMENT_EDGE_WIDTH
    {
        set => setProp((AnyPropertyId)36524, value);
    }


    public PropertyValue DMG_VIEWPLACEMENT_TEXTDIRECTION_LIKE_IN_3D
    {
        set => setProp((AnyPropertyId)36525, value);
    }

    /// <summary>
    /// The indexed set_ twins start here, in the same order and with the same ids as the properties
    /// above. Each forwards index and pv to setProp with no check in this class, so the base
    /// decides valid index ranges and null handling.
    /// </summary>
    public void set_DMG_VIEWPLACEMENT_DESCRIPTION(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36500, index, pv);
    }


    public void set_DMG_VIEWPLACEMENT_MANUAL_CENTER(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36501, index, pv);
    }


    public void set_DMG_VIEWPLACEMENT_FROZEN_VIEW(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36502, index, pv);
    }


    public void set_DMG_VIEWPLACEMENT_DESIGNATION(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36503, index, pv);
    }

    public void set_DMG_VIEWPLACEMENT_BUILDINGAREA(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36504, index, pv);
    }

    public void set_DMG_VIEWPLACEMENT_BUILDINGAREA_DESCRIPTION(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36505, index, pv);
    }

    public void set_DMG_VIEWPLACEMENT_UNITSELECTIONSCHEME(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36506, index, pv);
    }

    public void set_DMG_VIEWPLACEMENT_LABELINGSCHEME(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36507, index, pv);
    }

    public void set_DMG_VIEWPLACEMENT_CONSIDER_TRANSFORM_OF_PLANE(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36508, index, pv);
    }

    public void set_DMG_VIEWPLACEMENT_MAINOBJECT(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36509, index, pv);
    }


    /// <summary>
    /// For example, set_DMG_VIEWPLACEMENT_SCALE(2, pv) calls setProp(36510, 2, pv) and writes index
    /// 2 only, while DMG_VIEWPLACEMENT_SCALE = pv calls setProp(36510, pv) with no index.
    /// </summary>
    public void set_DMG_VIEWPLACEMENT_SCALE(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36510, index, pv);
    }

    public void set_DMG_VIEWPLACEMENT_ADIMSCHEME(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36511, index, pv);
    }

    public void set_DMG_VIEWPLACEMENT_TEMPLATE_NAME(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36512, index, pv);
    }

    public void set_DMG_VIEWPLACEMENT_SHOWSILOUETTES(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36513, index, pv);
    }

    public void set_DMG_VIEWPLACEMENT_ORIENTATION(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36514, index, pv);
    }

    public void set_DMG_VIEWPLACEMENT_DISPLAY_FREE_ROUTED_CABLES(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36515, index, pv);
    }

    public void set_DMG_VIEWPLACEMENT_FREE_ROUTED_CONNECTIONS(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36516, index, pv);
    }

    public void set_DMG_VIEWPLACEMENT_ROUTED_HOSE_ASSEMBLY(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36517, index, pv);
    }

    public void set_DMG_VIEWPLACEMENT_FREE_ROUTED_HOSES(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36518, index, pv);
    }

    public void set_DMG_VIEWPLACEMENT_SHOWDRILLINGS(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36519, index, pv);
    }


    public void set_DMG_VIEWPLACEMENT_SHOWBENDINGLINES(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36520, index, pv);
    }


    public void set_DMG_VIEWPLACEMENT_SHOWBENDINGAREA(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36521, index, pv);
    }


    public void set_DMG_VIEWPLACEMENT_SHOWBENDINGHINT(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36522, index, pv);
    }


    public void set_DMG_VIEWPLACEMENT_DISPLAY_FREE_ROUTED_PIPES(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36523, index, pv);
    }


    public void set_DMG_VIEWPLACEMENT_EDGE_WIDTH(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36524, index, pv);
    }


    public void set_DMG_VIEWPLACEMENT_TEXTDIRECTION_LIKE_IN_3D(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)36525, index, pv);
    }

    /// <summary>
    /// The twins for the INSTANCE_ and FUNC_ properties follow the 365xx block, and each reuses its
    /// property's id exactly, such as 19008 here and in INSTANCE_USER_DEFINED_PROPERTYSET.
    /// </summary>
    public void set_INSTANCE_USER_DEFINED_PROPERTYSET(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)19008, index, pv);
    }

    /// <summary>
    /// Unlike INSTANCE_USER_DEFINED_PROPERTYSET_CHANGED, this method has no Obsolete mark, so
    /// callers can write 19009 by index without a warning.
    /// </summary>
    public void set_INSTANCE_USER_DEFINED_PROPERTYSET_CHANGED(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)19009, index, pv);
    }

    public void set_INSTANCE_ACTIVE_PROPERTYSET(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)19307, index, pv);
    }

    public void set_INSTANCE_USE_3D_PROPERTYSET(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)19309, index, pv);
    }

    public void set_FUNC_COMMENT(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)20045, index, pv);
    }

    public void set_FUNC_MOUNTINGPLATE_CAPTIONFORM(int index, PropertyValue pv)
    {
        setProp((AnyPropertyId)20440, index, pv);
    }

    public void set_FUNC_MOUNTINGPLATE_FORMEVALUATION(int index, PropertyValue pv)
    {
        // This is the last setter. Like every member here it has no getter, so a value written
        // under 20441 cannot be read back through this class.
        setProp((AnyPropertyId)20441, index, pv);
    }
}
