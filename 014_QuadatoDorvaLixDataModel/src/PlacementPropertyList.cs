/*
 * Gives typed, write-only access to numbered properties of stored objects. Each class layers named
 * setters over the setProp overloads it inherits from StorableObjectPropertyList, and every setter
 * casts a fixed integer to AnyPropertyId. Every property comes in two forms: a set_NAME(index, pv)
 * method that forwards an index with the value, and a set-only property that forwards only the
 * value, so the caller picks the overload by whether it addresses one indexed entry. The classes
 * form an inheritance tree rooted at StorableObjectPropertyList, so a leaf such as
 * ShieldingPropertyList exposes every setter of its ancestors. Each list is either bound to a
 * StorableObject through the obj constructor or built empty, and that choice is handed straight to
 * the base constructor.
 */
using Quadato.DorvaLix.DataModel.Graphics;
using System;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Root of the placement branch: GroupPropertyList, BlockPropertyList and
    /// GraphicalPlacementPropertyList all derive from it, so the revision setters declared here are
    /// reachable on every one of them and on their subclasses. It adds no fields, and every member
    /// only forwards to base.setProp with its own fixed id.
    /// </summary>
    public class PlacementPropertyList : StorableObjectPropertyList
    {
        /// <summary>
        /// Hands obj unchanged to the base constructor; this class keeps no state of its own, so
        /// whatever binding exists lives in StorableObjectPropertyList.
        /// </summary>
        public PlacementPropertyList(StorableObject obj) : base(obj)
        {
        }

        /// <summary>
        /// Runs the parameterless base constructor implicitly and passes no object, so any later
        /// setProp call works on whatever default the base sets up.
        /// </summary>
        public PlacementPropertyList()
        {
        }

        /// <summary>
        /// Forwards index and pv unchanged together with id 3015; nothing here checks the index
        /// range or a null pv, so such cases are decided inside setProp.
        /// </summary>
        public void set_WRITEPROTECTED_AUTOMATIC(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)3015, index, pv);
        }

        /// <summary>
        /// Obsolete makes the compiler warn at each use and EditorBrowsable Never hides the member
        /// from IntelliSense. The indexed method set_WRITEPROTECTED_AUTOMATIC above carries neither
        /// attribute, so the same id stays reachable without a warning.
        /// </summary>
        [global::System.Obsolete("This property is for internal use only.")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public global::Quadato.DorvaLix.DataModel.PropertyValue WRITEPROTECTED_AUTOMATIC
        {
            // Set-only: there is no getter, so a value written here cannot be read back through
            // this class.
            set
            {
                // Uses the same id 3015 as the indexed method, so both write the same property
                // through different setProp overloads; this one passes no index.
                base.setProp((AnyPropertyId)3015, value);
            }
        }

        /// <summary>
        /// Ids 10152 and 10153, used by this setter and the next one, are adjacent and declared
        /// only here on the placement branch.
        /// </summary>
        public void set_INSTANCE_REVISIONMARKER(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)10152, index, pv);
        }

        /// <summary>
        /// Carries no Obsolete attribute, unlike WRITEPROTECTED_AUTOMATIC, so callers can use it
        /// without a compiler warning.
        /// </summary>
        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISIONMARKER
        {
            set
            {
                base.setProp((AnyPropertyId)10152, value);
            }
        }

        public void set_INSTANCE_REVISIONID(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)10153, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISIONID
        {
            set
            {
                base.setProp((AnyPropertyId)10153, value);
            }
        }

        /// <summary>
        /// The indexed form for id 10170 is left unmarked, while the value-only property below is
        /// marked internal; changing either attribute set changes which of the two paths warns.
        /// </summary>
        public void set_INSTANCE_REVISIONID_NR(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)10170, index, pv);
        }

        /// <summary>
        /// Hidden and obsolete in the same way as WRITEPROTECTED_AUTOMATIC; any caller needs the
        /// warning suppressed or must use set_INSTANCE_REVISIONID_NR instead.
        /// </summary>
        [global::System.Obsolete("This property is for internal use only.")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISIONID_NR
        {
            set
            {
                base.setProp((AnyPropertyId)10170, value);
            }
        }

        /// <summary>
        /// Starts a run of five consecutive ids, 19030 to 19034, for the revision-log setters.
        /// OptionPropertyList declares setters with the same names and ids because it does not
        /// derive from this class, so a change to an id here must be mirrored there.
        /// </summary>
        public void set_INSTANCE_REVISION_LOG_MARKER(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19030, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISION_LOG_MARKER
        {
            set
            {
                base.setProp((AnyPropertyId)19030, value);
            }
        }

        /// <summary>
        /// Id 19031 sits directly after the marker id 19030; the two setters write separate
        /// properties.
        /// </summary>
        public void set_INSTANCE_REVISION_LOG_MARKER_FORMAT(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19031, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISION_LOG_MARKER_FORMAT
        {
            set
            {
                base.setProp((AnyPropertyId)19031, value);
            }
        }

        /// <summary>
        /// Id 19032 goes to setProp as is; whatever type or format pv needs is left to setProp.
        /// </summary>
        public void set_INSTANCE_REVISION_LOG_DATE(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19032, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISION_LOG_DATE
        {
            set
            {
                base.setProp((AnyPropertyId)19032, value);
            }
        }

        /// <summary>
        /// Id 19033 is forwarded with index and pv untouched.
        /// </summary>
        public void set_INSTANCE_REVISION_LOG_USER(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19033, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISION_LOG_USER
        {
            set
            {
                base.setProp((AnyPropertyId)19033, value);
            }
        }

        /// <summary>
        /// Id 19034 closes the revision-log run that begins at 19030.
        /// </summary>
        public void set_INSTANCE_REVISION_LOG_TIME(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19034, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISION_LOG_TIME
        {
            set
            {
                base.setProp((AnyPropertyId)19034, value);
            }
        }
    }
}
namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Adds no setters of its own; it inherits every placement setter and only overrides
    /// addAttachedProperties. SymbolVariantPropertyList builds on it.
    /// </summary>
    public class GroupPropertyList : PlacementPropertyList
    {
        /// <summary>
        /// Forwards obj to PlacementPropertyList, which passes it on to StorableObjectPropertyList.
        /// </summary>
        public GroupPropertyList(StorableObject obj) : base(obj)
        {
        }

        public GroupPropertyList()
        {
        }

        /// <summary>
        /// private protected limits calls and overrides to derived classes in the same assembly.
        /// The body only delegates to base, so the result equals the inherited behaviour; dropping
        /// the base call would skip whatever the base implementation adds to array.
        /// </summary>
        private protected override void addAttachedProperties(global::Quadato.DorvaLix.DataModel.stl_set_for_ms_cpp array)
        {
            base.addAttachedProperties(array);
        }
    }
}
namespace Quadato.DorvaLix.DataModel.MasterData
{
    /// <summary>
    /// Sits in the MasterData namespace but inherits from the group and placement lists, so it
    /// offers the revision setters as well as its two own ids, 16901 and 16902.
    /// </summary>
    public class SymbolVariantPropertyList : GroupPropertyList
    {
        public SymbolVariantPropertyList(StorableObject obj) : base(obj)
        {
        }

        public SymbolVariantPropertyList()
        {
        }

        /// <summary>
        /// Id 16901 is used nowhere else among these lists, so only symbol variant lists can set it
        /// through a named member.
        /// </summary>
        public void set_SYMBVAR_NAME(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)16901, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue SYMBVAR_NAME
        {
            set
            {
                base.setProp((AnyPropertyId)16901, value);
            }
        }

        /// <summary>
        /// Id 16902 goes through setProp like every other setter; no count or range is checked
        /// here.
        /// </summary>
        public void set_SYMBVAR_CONPOINTSCOUNT(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)16902, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue SYMBVAR_CONPOINTSCOUNT
        {
            set
            {
                base.setProp((AnyPropertyId)16902, value);
            }
        }
    }
}
namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Placement list for blocks. It repeats most instance setters of
    /// GraphicalPlacementPropertyList with the same ids, since the two are siblings and share
    /// nothing beyond PlacementPropertyList.
    /// </summary>
    public class BlockPropertyList : PlacementPropertyList
    {
        public BlockPropertyList(StorableObject obj) : base(obj)
        {
        }

        public BlockPropertyList()
        {
        }

        /// <summary>
        /// Id 19002 is also used by GraphicalPlacementPropertyList.set_INSTANCE_XCOORD, so both
        /// classes write the same property slot; keep the two in step when editing ids.
        /// </summary>
        public void set_INSTANCE_XCOORD(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19002, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_XCOORD
        {
            set
            {
                base.setProp((AnyPropertyId)19002, value);
            }
        }

        /// <summary>
        /// Id 19003 follows the x setter's 19002; the two are separate calls, and nothing here
        /// makes one depend on the other.
        /// </summary>
        public void set_INSTANCE_YCOORD(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19003, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_YCOORD
        {
            set
            {
                base.setProp((AnyPropertyId)19003, value);
            }
        }

        /// <summary>
        /// Ids 19005 to 19007, used here and in the next two setters, match those of
        /// GraphicalPlacementPropertyList one for one.
        /// </summary>
        public void set_INSTANCE_PATHID(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19005, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_PATHID
        {
            set
            {
                base.setProp((AnyPropertyId)19005, value);
            }
        }

        public void set_INSTANCE_POSID(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19006, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_POSID
        {
            set
            {
                base.setProp((AnyPropertyId)19006, value);
            }
        }

        public void set_INSTANCE_FULLPLACEMENTLOCATION(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19007, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_FULLPLACEMENTLOCATION
        {
            set
            {
                base.setProp((AnyPropertyId)19007, value);
            }
        }

        /// <summary>
        /// Ids 19008 and 19009 belong to this class only; GraphicalPlacementPropertyList has no
        /// setter for them.
        /// </summary>
        public void set_INSTANCE_USER_DEFINED_PROPERTYSET(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19008, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_USER_DEFINED_PROPERTYSET
        {
            set
            {
                base.setProp((AnyPropertyId)19008, value);
            }
        }

        public void set_INSTANCE_USER_DEFINED_PROPERTYSET_CHANGED(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19009, index, pv);
        }

        /// <summary>
        /// Only the value-only form is obsolete and hidden;
        /// set_INSTANCE_USER_DEFINED_PROPERTYSET_CHANGED above writes id 19009 without a warning.
        /// </summary>
        [global::System.Obsolete("This property is for internal use only.")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_USER_DEFINED_PROPERTYSET_CHANGED
        {
            set
            {
                base.setProp((AnyPropertyId)19009, value);
            }
        }

        /// <summary>
        /// Ids 19020, 19022 and 19023 (page type, name and full name) also appear in
        /// GraphicalPlacementPropertyList, so both classes write them.
        /// </summary>
        public void set_INSTANCE_PAGETYPE(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19020, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_PAGETYPE
        {
            set
            {
                base.setProp((AnyPropertyId)19020, value);
            }
        }

        /// <summary>
        /// Id 19021 has no setter in GraphicalPlacementPropertyList; in that class the page ids
        /// jump from 19020 to 19022.
        /// </summary>
        public void set_INSTANCE_TYPE(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19021, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_TYPE
        {
            set
            {
                base.setProp((AnyPropertyId)19021, value);
            }
        }

        public void set_INSTANCE_PAGENAME(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19022, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_PAGENAME
        {
            set
            {
                base.setProp((AnyPropertyId)19022, value);
            }
        }

        public void set_INSTANCE_PAGEFULLNAME(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19023, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_PAGEFULLNAME
        {
            set
            {
                base.setProp((AnyPropertyId)19023, value);
            }
        }

        /// <summary>
        /// Id 19307 is set only on block lists; its neighbour 19309 below is marked internal.
        /// </summary>
        public void set_INSTANCE_ACTIVE_PROPERTYSET(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19307, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_ACTIVE_PROPERTYSET
        {
            set
            {
                base.setProp((AnyPropertyId)19307, value);
            }
        }

        /// <summary>
        /// Unlike most pairs in this tree, both the indexed and the value-only form of id 19309 are
        /// obsolete and hidden, so every named path to it raises a compiler warning.
        /// </summary>
        [global::System.Obsolete("This property is for internal use only.")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void set_INSTANCE_USE_3D_PROPERTYSET(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19309, index, pv);
        }

        [global::System.Obsolete("This property is for internal use only.")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_USE_3D_PROPERTYSET
        {
            set
            {
                base.setProp((AnyPropertyId)19309, value);
            }
        }
    }

    /// <summary>
    /// Adds no setters; it inherits every block and placement setter and overrides only
    /// addAttachedProperties.
    /// </summary>
    public class ViewPartPropertyList : BlockPropertyList
    {
        public ViewPartPropertyList(StorableObject obj) : base(obj)
        {
        }

        public ViewPartPropertyList()
        {
        }

        /// <summary>
        /// Delegates straight to BlockPropertyList's inherited implementation, so a
        /// ViewPartPropertyList reports exactly what a block list does.
        /// </summary>
        private protected override void addAttachedProperties(global::Quadato.DorvaLix.DataModel.stl_set_for_ms_cpp array)
        {
            base.addAttachedProperties(array);
        }
    }
}
namespace Quadato.DorvaLix.DataModel.Graphics
{
    /// <summary>
    /// Placement list in the Graphics namespace. It shares the coordinate, path, position and page
    /// ids with BlockPropertyList and adds colour, layer, nomination, parametric-rule, visibility
    /// and text-movement ids. ShieldingPropertyList derives from it.
    /// </summary>
    public class GraphicalPlacementPropertyList : PlacementPropertyList
    {
        public GraphicalPlacementPropertyList(StorableObject obj) : base(obj)
        {
        }

        public GraphicalPlacementPropertyList()
        {
        }

        /// <summary>
        /// Same id 19002 as BlockPropertyList.set_INSTANCE_XCOORD; the member is declared again
        /// because the two classes do not inherit from each other.
        /// </summary>
        public void set_INSTANCE_XCOORD(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19002, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_XCOORD
        {
            set
            {
                base.setProp((AnyPropertyId)19002, value);
            }
        }

        public void set_INSTANCE_YCOORD(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19003, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_YCOORD
        {
            set
            {
                base.setProp((AnyPropertyId)19003, value);
            }
        }

        public void set_INSTANCE_PATHID(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19005, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_PATHID
        {
            set
            {
                base.setProp((AnyPropertyId)19005, value);
            }
        }

        public void set_INSTANCE_POSID(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19006, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_POSID
        {
            set
            {
                base.setProp((AnyPropertyId)19006, value);
            }
        }

        public void set_INSTANCE_FULLPLACEMENTLOCATION(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19007, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_FULLPLACEMENTLOCATION
        {
            set
            {
                base.setProp((AnyPropertyId)19007, value);
            }
        }

        /// <summary>
        /// Id 19010 and the layer id 19019 below exist only on this graphical branch among the
        /// lists here.
        /// </summary>
        public void set_INSTANCE_COLOR(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19010, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_COLOR
        {
            set
            {
                base.setProp((AnyPropertyId)19010, value);
            }
        }

        public void set_INSTANCE_LAYER(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19019, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_LAYER
        {
            set
            {
                base.setProp((AnyPropertyId)19019, value);
            }
        }

        /// <summary>
        /// The page setters here use 19020, 19022, 19023 and 19024; 19021 is absent, so
        /// INSTANCE_TYPE cannot be set through a graphical list.
        /// </summary>
        public void set_INSTANCE_PAGETYPE(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19020, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_PAGETYPE
        {
            set
            {
                base.setProp((AnyPropertyId)19020, value);
            }
        }

        public void set_INSTANCE_PAGENAME(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19022, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_PAGENAME
        {
            set
            {
                base.setProp((AnyPropertyId)19022, value);
            }
        }

        public void set_INSTANCE_PAGEFULLNAME(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19023, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_PAGEFULLNAME
        {
            set
            {
                base.setProp((AnyPropertyId)19023, value);
            }
        }

        /// <summary>
        /// Id 19024 has a setter only in this class.
        /// </summary>
        public void set_INSTANCE_PAGENOMINATION(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19024, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_PAGENOMINATION
        {
            set
            {
                base.setProp((AnyPropertyId)19024, value);
            }
        }

        /// <summary>
        /// Ids 19100 and 19101 are consecutive and appear only here; each is written independently
        /// through setProp.
        /// </summary>
        public void set_INSTANCE_PARAMETRICRULE(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19100, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_PARAMETRICRULE
        {
            set
            {
                base.setProp((AnyPropertyId)19100, value);
            }
        }

        /// <summary>
        /// Whatever pv holds is passed on unchanged; nothing here checks that it is a flag.
        /// </summary>
        public void set_INSTANCE_INVISIBLE(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19101, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_INVISIBLE
        {
            set
            {
                base.setProp((AnyPropertyId)19101, value);
            }
        }

        /// <summary>
        /// Both forms of id 19202 are obsolete and hidden, matching the INSTANCE_USE_3D_PROPERTYSET
        /// pair in BlockPropertyList.
        /// </summary>
        [global::System.Obsolete("This property is for internal use only.")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void set_DMG_TEXT_MOVEMENT(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19202, index, pv);
        }

        [global::System.Obsolete("This property is for internal use only.")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public global::Quadato.DorvaLix.DataModel.PropertyValue DMG_TEXT_MOVEMENT
        {
            set
            {
                base.setProp((AnyPropertyId)19202, value);
            }
        }
    }
}
namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Derives directly from StorableObjectPropertyList, so it has none of the placement setters;
    /// every member maps a name to an id in the 20108 to 25031 range.
    /// </summary>
    public class PlcIOPropertyList : StorableObjectPropertyList
    {
        public PlcIOPropertyList(StorableObject obj) : base(obj)
        {
        }

        public PlcIOPropertyList()
        {
        }

        /// <summary>
        /// Id 20108 is forwarded with index and pv untouched; the setProp overload is chosen by the
        /// argument count.
        /// </summary>
        public void set_FUNC_PLCCONFIGURATIONPROJECT_INDIRECT(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)20108, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCONFIGURATIONPROJECT_INDIRECT
        {
            set
            {
                base.setProp((AnyPropertyId)20108, value);
            }
        }

        public void set_FUNCTION_PLCIMPORTCOMPARE_MARKEDTOBEDELETED(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)20186, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue FUNCTION_PLCIMPORTCOMPARE_MARKEDTOBEDELETED
        {
            set
            {
                base.setProp((AnyPropertyId)20186, value);
            }
        }

        /// <summary>
        /// The indexed form of id 20195 has no attributes, while the value-only property below is
        /// obsolete, so only the property path warns.
        /// </summary>
        public void set_FUNCTION_RELATED_OBJECT(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)20195, index, pv);
        }

        [global::System.Obsolete("This property is for internal use only.")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public global::Quadato.DorvaLix.DataModel.PropertyValue FUNCTION_RELATED_OBJECT
        {
            set
            {
                base.setProp((AnyPropertyId)20195, value);
            }
        }

        /// <summary>
        /// Ids 20380, 20384 and 20388, used here and in the next two setters, are not consecutive;
        /// each setter names its id literally.
        /// </summary>
        public void set_FUNC_PLCTERMINAL_NO_ADRESSING(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)20380, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCTERMINAL_NO_ADRESSING
        {
            set
            {
                base.setProp((AnyPropertyId)20380, value);
            }
        }

        public void set_FUNC_PLCTERMINAL_INDEX_OF_STARTADDRESS(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)20384, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCTERMINAL_INDEX_OF_STARTADDRESS
        {
            set
            {
                base.setProp((AnyPropertyId)20384, value);
            }
        }

        public void set_FUNC_PLC_SIGNALRANGE(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)20388, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLC_SIGNALRANGE
        {
            set
            {
                base.setProp((AnyPropertyId)20388, value);
            }
        }

        public void set_FUNC_PLCSTATIONNAME_INDIRECT(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)20420, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCSTATIONNAME_INDIRECT
        {
            set
            {
                base.setProp((AnyPropertyId)20420, value);
            }
        }

        public void set_FUNC_PLCCPU_INDIRECT(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)20434, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCPU_INDIRECT
        {
            set
            {
                base.setProp((AnyPropertyId)20434, value);
            }
        }

        /// <summary>
        /// Ids 23400 to 23403 form the PLCIOENTRY group; of these, 23401 and 23402 have obsolete
        /// value-only forms but plain indexed forms.
        /// </summary>
        public void set_PLCIOENTRY_COMMUNICATIONENTITY_NAME(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)23400, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue PLCIOENTRY_COMMUNICATIONENTITY_NAME
        {
            set
            {
                base.setProp((AnyPropertyId)23400, value);
            }
        }

        public void set_PLCIOENTRY_PLCBOX_DBOBJECTID(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)23401, index, pv);
        }

        /// <summary>
        /// Hidden and obsolete for the value-only path; set_PLCIOENTRY_PLCBOX_DBOBJECTID above
        /// still writes id 23401 without a warning.
        /// </summary>
        [global::System.Obsolete("This property is for internal use only.")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public global::Quadato.DorvaLix.DataModel.PropertyValue PLCIOENTRY_PLCBOX_DBOBJECTID
        {
            set
            {
                base.setProp((AnyPropertyId)23401, value);
            }
        }

        public void set_PLCIOENTRY_DBOBJECTID(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)23402, index, pv);
        }

        /// <summary>
        /// Same arrangement as the previous property, applied to id 23402.
        /// </summary>
        [global::System.Obsolete("This property is for internal use only.")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public global::Quadato.DorvaLix.DataModel.PropertyValue PLCIOENTRY_DBOBJECTID
        {
            set
            {
                base.setProp((AnyPropertyId)23402, value);
            }
        }

        public void set_PLCIOENTRY_DIRECTION(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)23403, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue PLCIOENTRY_DIRECTION
        {
            set
            {
                base.setProp((AnyPropertyId)23403, value);
            }
        }

        /// <summary>
        /// Ids 25030 and 25031 write two separate properties; setting one does not touch the other
        /// here.
        /// </summary>
        public void set_AUTOMATIONML_OBJECTID(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)25030, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue AUTOMATIONML_OBJECTID
        {
            set
            {
                base.setProp((AnyPropertyId)25030, value);
            }
        }

        public void set_AUTOMATIONML_OBJECTID_2(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)25031, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue AUTOMATIONML_OBJECTID_2
        {
            set
            {
                base.setProp((AnyPropertyId)25031, value);
            }
        }
    }
}
namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Adds no setters of its own and serves as the base of OptionPropertyList; its only member
    /// beyond the constructors is the addAttachedProperties override.
    /// </summary>
    public class OptionBasePropertyList : StorableObjectPropertyList
    {
        public OptionBasePropertyList(StorableObject obj) : base(obj)
        {
        }

        public OptionBasePropertyList()
        {
        }

        /// <summary>
        /// Only calls the StorableObjectPropertyList implementation, so the array ends up as the
        /// base class leaves it.
        /// </summary>
        private protected override void addAttachedProperties(global::Quadato.DorvaLix.DataModel.stl_set_for_ms_cpp array)
        {
            base.addAttachedProperties(array);
        }
    }

    /// <summary>
    /// Option list. It declares the revision-log setters with ids 19030 to 19034, the same as
    /// PlacementPropertyList, because it is not on the placement branch, and adds option and
    /// option-group ids from 23100 to 23106.
    /// </summary>
    public class OptionPropertyList : OptionBasePropertyList
    {
        public OptionPropertyList(StorableObject obj) : base(obj)
        {
        }

        public OptionPropertyList()
        {
        }

        /// <summary>
        /// Same id 19030 as PlacementPropertyList.set_INSTANCE_REVISION_LOG_MARKER; the two
        /// declarations must carry the same number to address the same property.
        /// </summary>
        public void set_INSTANCE_REVISION_LOG_MARKER(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19030, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISION_LOG_MARKER
        {
            set
            {
                base.setProp((AnyPropertyId)19030, value);
            }
        }

        public void set_INSTANCE_REVISION_LOG_MARKER_FORMAT(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19031, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISION_LOG_MARKER_FORMAT
        {
            set
            {
                base.setProp((AnyPropertyId)19031, value);
            }
        }

        public void set_INSTANCE_REVISION_LOG_DATE(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19032, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISION_LOG_DATE
        {
            set
            {
                base.setProp((AnyPropertyId)19032, value);
            }
        }

        public void set_INSTANCE_REVISION_LOG_USER(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19033, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISION_LOG_USER
        {
            set
            {
                base.setProp((AnyPropertyId)19033, value);
            }
        }

        public void set_INSTANCE_REVISION_LOG_TIME(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)19034, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISION_LOG_TIME
        {
            set
            {
                base.setProp((AnyPropertyId)19034, value);
            }
        }

        /// <summary>
        /// Ids 23100 and 23104 belong to the option group, while 23101, 23103 and 23106 belong to
        /// the option itself; 23102 and 23105 have no setter here.
        /// </summary>
        public void set_OPTIONGROUP_NAME(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)23100, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue OPTIONGROUP_NAME
        {
            set
            {
                base.setProp((AnyPropertyId)23100, value);
            }
        }

        public void set_OPTION_NAME(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)23101, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue OPTION_NAME
        {
            set
            {
                base.setProp((AnyPropertyId)23101, value);
            }
        }

        /// <summary>
        /// Id 23103 is forwarded as is; nothing here constrains pv to a boolean-like value.
        /// </summary>
        public void set_OPTION_ISACTIVE(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)23103, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue OPTION_ISACTIVE
        {
            set
            {
                base.setProp((AnyPropertyId)23103, value);
            }
        }

        public void set_OPTIONGROUP_DESCR(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)23104, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue OPTIONGROUP_DESCR
        {
            set
            {
                base.setProp((AnyPropertyId)23104, value);
            }
        }

        public void set_OPTION_DESCR(int index, global::Quadato.DorvaLix.DataModel.PropertyValue pv)
        {
            base.setProp((AnyPropertyId)23106, index, pv);
        }

        public global::Quadato.DorvaLix.DataModel.PropertyValue OPTION_DESCR
        {
            set
            {
                base.setProp((AnyPropertyId)23106, value);
            }
        }
    }
}
namespace Quadato.DorvaLix.DataModel.Graphics
{
    /// <summary>
    /// Graphical placement list that adds no setters; it exposes everything from
    /// GraphicalPlacementPropertyList and PlacementPropertyList and overrides only
    /// addAttachedProperties.
    /// </summary>
    public class ShieldingPropertyList : GraphicalPlacementPropertyList
    {
        public ShieldingPropertyList(StorableObject obj) : base(obj)
        {
        }

        public ShieldingPropertyList()
        {
        }

        /// <summary>
        /// Delegates to the inherited implementation, so a shielding list reports the same attached
        /// properties as its base class.
        /// </summary>
        private protected override void addAttachedProperties(global::Quadato.DorvaLix.DataModel.stl_set_for_ms_cpp array)
        {
            base.addAttachedProperties(array);
        }
    }
}
