using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.PropGrid.PropEditors;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.Editors.TextAlignment;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.AppCore.PropGrid
{
    /// <summary>
    /// Control for editing values stored in a <see cref="List{T}"/> of <see cref="ValueHolder"/> objects.
    /// </summary>
    public class n1LabCtrlDat : n1LabCtrl
    {
        /// <summary>
        /// Values to be edited.
        /// </summary>
        protected List<PropGridUIItem<ValueHolderLight>> _data;

        /// <summary>
        /// Sets the value (list of values) to be edited. Only the values which are <see cref="PropGridUIItem{T}"/> objects are kept as data.
        /// </summary>
        /// <param name="vals">The values being edited.</param>
        /// <param name="senders">The objects which contain the edited values.</param>
        public override void SetValue(object[] vals, object[] senders)
        {
            if (_data != null)
            {
                _data.Clear();
            }
            // The old list is emptied, not just replaced, so anyone still holding it sees it
            // empty. Values of other types are dropped, so _data can be shorter than vals, while
            // the base class still receives the full array.
            _data = vals.OfType<PropGridUIItem<ValueHolderLight>>().ToList();
            base.SetValue(vals, senders);
        }

        /// <summary>
        /// Returns the <see cref="ValueHolder"/> object which is represented by the <paramref name="val"/> object.
        /// </summary>
        /// <param name="val">The object to be resolved.</param>
        /// <param name="sender">The object which contains that <see cref="ValueHolder"/> object.</param>
        /// <returns>The <see cref="ValueHolder"/> object which is represented by the <paramref name="val"/> object.</returns>
        protected override ValueHolder GetValueHolder(object val, object sender)
        {
            // A value that is not a PropGridUIItem resolves to null.
            return (val as PropGridUIItem<ValueHolderLight>)?.GetValue(sender);
        }

    }

    /// <summary>
    /// Control for editing values stored in the <see cref="ValueHolder"/> object.
    /// </summary>
    public class n1LabCtrlLight : n1LabCtrl
    {
        /// <summary>
        /// Returns the <see cref="ValueHolder"/> object which stores the value to be edited.
        /// </summary>
        /// <param name="val">The value to be resolved.</param>
        /// <param name="sender">The object which contains the <see cref="ValueHolder"/> object.</param>
        /// <returns>The <see cref="ValueHolder"/> object which stores the value to be edited.</returns>
        protected override ValueHolder GetValueHolder(object val, object sender)
        {
            if(val is ValueHolderLight)
            {
                return (ValueHolderLight)val;
            }
            else
            {
                // A value of any other type gets a fresh empty holder, not null.
                return new ValueHolder("");
            }
        }

        /// <summary>
        /// Prepares the current <see cref="ValueHolder"/> object value for setting into the object fields.
        /// </summary>
        /// <returns>Prepared value for setting into the object fields.</returns>
        public override object PrepareValueForSetToObj(object valueinObj)
        {
            ValueHolderList lst = new ValueHolderList();
            // The single value is wrapped in a one-element list so the list preparation in the
            // base class can be reused. The first element is then taken back out. valueinObj must
            // be a ValueHolder at run time, or the cast throws.
            lst.Add((ValueHolder)valueinObj);

            var t = base.PrepareValueForSetToObj(lst);
            return (ValueHolderLight)((ValueHolderList)t)[0];
        }
    }

    /// <summary>
    /// Represents the object which stores all data about the item in the Property Grid. Item is simply pair of <see cref="PropertyDesc"/> and the <see cref="IPropertyBarControl"/> objects, which are used for editing.
    /// </summary>
    public class PG_Item
    {
        /// <summary>
        /// The item ID. 
        /// </summary>
        public string ID;

        /// <summary>
        /// Localization ID of the item.
        /// </summary>
        public string LabelID;

        /// <summary>
        /// The localized label for the item.
        /// </summary>
        public string Label;

        /// <summary>
        /// The localized item description.
        /// </summary>
        public string Desc;

        /// <summary>
        /// Area which should contain localized item label.
        /// </summary>
        public System.Drawing.Rectangle LabelRect;

        /// <summary>
        /// Area which be should contain item control.
        /// </summary>
        public System.Drawing.Rectangle UvcRect;

        /// <summary>
        /// Indicates whether the item contol is to be maximized on height.
        /// </summary>
        public bool Maximize;

        /// <summary>
        /// Indicates whether the item is allowed to be used for UVC.
        /// </summary>
        public bool UvpAllowed;

        /// <summary>
        /// The UVC Value which is assigned to the item. Can be set only if the UvpAllowed == true.
        /// </summary>
        public string UvpValue;

        /// <summary>
        /// Value type.
        /// </summary>
        public System.Type UvpTargetType;

        /// <summary>
        /// Allowed studio contexts.
        /// </summary>
        public IEnumerable<string> UvpStudioContexts;

        /// <summary>
        /// The control for editing of the item value.
        /// </summary>
        public IPropertyBarControlBase Control;

        /// <summary>
        /// Initializes the <see cref="PG_Item"/> object.
        /// </summary>
        /// <param name="id">The item ID.</param>
        /// <param name="labelid">Localization ID of the item.</param>
        /// <param name="label">The localized label.</param>
        /// <param name="desc">The localized description.</param>
        public PG_Item(string id, string labelid, string label, string desc)
        {
            ID = id;
            Label = label;
            LabelID = labelid;
            Desc = desc;
        }

        /// <summary>
        /// Return the <see cref="Control"/> object as a <see cref="System.Windows.Forms.Control"/> object,
        /// </summary>
        public System.Windows.Forms.Control Ctr { get => Control as System.Windows.Forms.Control; }
    }

    /// <summary>
    /// Represents the object which stores all data about the single category in the Property Grid.
    /// </summary>
    public class PG_Group : IEnumerable<PG_Item>
    {
        /// <summary>
        /// Category items.
        /// </summary>
        List<PG_Item> _items;

        /// <summary>
        /// Indicates that the category is expanded or not. 
        /// </summary>
        bool _expanded;

        /// <summary>
        /// Simple property bag, the key is property name.
        /// </summary>
        Dictionary<string, PG_Item> _di;

        /// <summary>
        /// Category ID.
        /// </summary>
        public string ID;

        /// <summary>
        /// The localized category label.
        /// </summary>
        public string Label;

        /// <summary>
        /// Area which contains the expand/collapse button.
        /// </summary>
        public System.Drawing.Rectangle ButtonRect;

        /// <summary>
        /// Area which is used as category header.
        /// </summary>
        public System.Drawing.Rectangle HeaderRect;

        /// <summary>
        /// Initializes a new instance of the <see cref="PG_Group"/> class form the supplied ID and label.
        /// </summary>
        /// <param name="id">The category  ID.</param>
        /// <param name="lbl">The localized label.</param>
        public PG_Group(string id, string lbl)
        {
            ID = id;
            Label = lbl;
            _items = new List<PG_Item>();
            _di = new Dictionary<string, PG_Item>();
            // ID must be set before this lookup because it is the settings key. A category seen
            // for the first time is stored as collapsed. A known one restores its saved state
            // through the Expanded setter, which writes the same value back.
            if (!Core.Settings.Settings.Common.PropGridCatStates.ContainsKey(ID))
            {
                Core.Settings.Settings.Common.PropGridCatStates[ID] = false;
            }
            else
            {
                Expanded = Core.Settings.Settings.Common.PropGridCatStates[ID];
            }
        }

        /// <summary>
        /// Indicates whether the category (in the Property Grid) is expanded (items are visible) or not. 
        /// </summary>
        public bool Expanded
        {
            get
            {
                return _expanded;
            }
            set
            {
                _expanded = value;
                // Every change is written to the shared settings at once, so the open state
                // survives when the panel is rebuilt. It is shared by all categories with the same
                // ID.
                Core.Settings.Settings.Common.PropGridCatStates[ID] = value;
            }
        }

        /// <summary>
        /// Sorts the items in the category.
        /// </summary>
        public void Sort()
        {
            _items.Sort(new ItemSorter());
        }

        /// <summary>
        /// Add an item to the category form <paramref name="propDescription"/> object, which is used for creation of the <see cref="PG_Item"/> object.
        /// </summary>
        /// <param name="propDescription">A <see cref="PropertyDesc"/> object which is then used for creation of the <see cref="PG_Item"/> object.</param>
        internal void Add(PropertyDesc propDescription, PropGridControlCache cache, IGraphicsControl ctr)
        {
            EditableAttribute ea = propDescription.EditableAttribute;
            // The label is localized only when the attribute allows it; otherwise the raw name is
            // shown. An empty description becomes null, so no tooltip is set later.
            PG_Item pgItem = new PG_Item(propDescription.Name, ea.Name,
                ea.LRSable ? LRS.Instance["PropGrid", ea.Name, ea.Name] : ea.Name,
                string.IsNullOrEmpty(ea.Description) ? null : LRS.Instance["PropGrid", ea.Description, ea.Description])
            {
                Control = CreateControlFromType(propDescription, cache, ctr),
                Maximize = ea.Maximize
            };

            // A zero or negative height on the attribute keeps the editor's own height.
            if (ea.Height > 0)
            {
                pgItem.Ctr.Height = ea.Height;
            }
            if (propDescription.UvcPropertyDescriptor != null)
            {
                pgItem.UvpAllowed = true;
                pgItem.UvpValue = propDescription.UvcPropertyDescriptor.UvpValue;
                pgItem.UvpTargetType = propDescription.UvcPropertyDescriptor.Type;
            }

            pgItem.Ctr.Name = propDescription.Name;
            _items.Add(pgItem);
            // Property names must be unique within a category, because Dictionary.Add throws on a
            // duplicate key.
            _di.Add(pgItem.ID, pgItem);
        }

        /// <summary>
        /// Sets the value (single value or collection of values) to appropriate item in the category, which is controlled by the item name.
        /// </summary>
        /// <param name="pd">Description of the property, which should get the new value(s).</param>
        /// <param name="val">New value(s).</param>
        public void SetValue(PropertyDesc pd, object[] val, object[] senders)
        {
            PG_Item pgi;
            // Properties that have no item in this category are ignored without error.
            if (_di.TryGetValue(pd.Name, out pgi) == false)
            {
                return;
            }

            if (pgi.Control != null)
            {
                try
                {
                    pgi.Control.SetValue(val, senders);
                    // ReadOnly is set after the value load. If SetValue throws, the read-only
                    // state keeps its previous value.
                    pgi.Control.ReadOnly = !pd.Writable || pd.EditableAttribute.ReadOnly;
                }
                catch (Exception e)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    foreach (object o in val)
                        sb.AppendLine((o == null? "NULL" : o.ToString()));

                    RedPillMod.Fail(e.Message + System.Environment.NewLine + pgi.Label +
                           System.Environment.NewLine + pgi.Desc + System.Environment.NewLine + 
                           pgi.LabelID + $"{System.Environment.NewLine}{sb}", null, false);
                }
            }
        }

        /// <summary>
        /// Clears the item list. All items are removed from the parent controls and the <see cref="Control"/> = null.
        /// </summary>
        public void Clear()
        {
            foreach (PG_Item pgi in _items)
            {
                // Controls are only detached from their parent here, not disposed.
                if (pgi.Ctr.Parent != null)
                {
                    pgi.Ctr.Parent.Controls.Remove(pgi.Ctr);
                }
                pgi.Control = null;
            }

            _items.Clear();
            _di.Clear();
        }

        /// <summary>
        /// Create the appropriate <see cref="IPropertyBarControl"/> object for editing / viewing the control value, which is specified by <paramref name="propDesc"/> argument. 
        /// </summary>
        /// <param name="propDesc"><see cref="PropertyDesc"/> object.</param>
        /// <returns>Appropriate <see cref="IPropertyBarControl"/> object.</returns>
        IPropertyBarControlBase CreateControlFromType(PropertyDesc propDesc, PropGridControlCache cache, IGraphicsControl ctr)
        {
            IPropertyBarControlBase ctrl = null;
            Type t = null;
            PropertyDesc? pd = null;

            // The check order matters. An explicit editor name on the attribute overrides every
            // type-based choice, and enums are matched before the fixed types. Any type not listed
            // falls through to the generic text box.
            if (propDesc.EditableAttribute.Editor != "")
            {
                // throwOnError is true and the name is matched case-insensitively, so an editor
                // name that cannot be resolved throws here instead of falling back to a default
                // editor.
                t = Type.GetType(propDesc.EditableAttribute.Editor, true, true);
            }
            else if (propDesc.Typ.IsEnum == true)
            {
                t = typeof(PIEnumComboX<>);
                t = t.MakeGenericType(propDesc.Typ);
            }
            else if (propDesc.Typ == typeof(bool))
            {
                t = typeof(PICheckBox);
            }
            else if (propDesc.Typ == typeof(FlexColor))
            {
                t = typeof(PIColorPicker);
            }
            else if (propDesc.Typ == typeof(RendColor))
            {
                t = typeof(PIColorPickerCMD);
                // Only the Rend* editors receive the property description. Every other editor is
                // requested from the cache with a null description.
                pd = propDesc;
            }
            else if (propDesc.Typ == typeof(RendPattern))
            {
                t = typeof(PIPatternComboCMD);
                pd = propDesc;
            }
            else if (propDesc.Typ == typeof(RendWidth))
            {
                t = typeof(RendWidthEditor);
                pd = propDesc;
            }
            else if (propDesc.Typ == typeof(ValueHolderList))
            {
                t = typeof(nLabCtrl);
            }
            else if (propDesc.Typ == typeof(ValueHolder))
            {
                t = typeof(n1LabCtrl);
            }
            else if (propDesc.Typ == typeof(ValueHolderLight) || propDesc.Typ == typeof(ValueHolderLight?))
            {
                t = typeof(n1LabCtrlLight);
            }
            else if (propDesc.Typ == typeof(Point3))
            {
                t = typeof(LabTriadVector3);
            }
            else if (propDesc.Typ == typeof(Vector3))
            {
                t = typeof(LabTriadVector3);
            }
            else if (propDesc.Typ == typeof(Point2))
            {
                t = typeof(Lab2Point2);
            }
            else if (propDesc.Typ == typeof(FlexLocation))
            {
                t = typeof(ComboBoxLocationPicker); 
            }
            else if (propDesc.Typ == typeof(FlexAlignment))
            {
                t = typeof(AlignmentPicker);
            }
            else if (propDesc.Typ == typeof(FlexSpacing))
            {
                t = typeof(TextSpacingPicker);
            }
            else if (propDesc.Typ == typeof(PGTreeData))
            {
                t = typeof(PITreeView);
            }
            else
            {
                t = typeof(PITextBoxX<>);
                t = t.MakeGenericType(propDesc.Typ);
            }

            // The unit class is applied every time the control is handed out, including when it
            // comes from the cache.
            ctrl = cache.GetOrCreateCtrl(t, pd, ctr);

            if (ctrl is IPropertyBarControlUnitClass)
            {
                ((IPropertyBarControlUnitClass)ctrl).SetUpUnitClass(propDesc.EditableAttribute.UnitClass);
            }
            return ctrl;
        }

        /// <summary>
        /// Returns an enumerator that iterates through the items in the category.
        /// </summary>
        /// <returns>An <see cref="IEnumerator{T}"/> that can be used to iterate through the items.</returns>
        public IEnumerator<PG_Item> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the items in the category.
        /// </summary>
        /// <returns>An <see cref="IEnumerator"/> that can be used to iterate through the items.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    /// <summary>
    /// Represents the property bag object, which stores all data about <see cref="IGraphicPart"/>. Class is used in the Property Grid view.
    /// </summary>
    class PG_Profile : IEnumerable<PG_Group>
    {
        /// <summary>
        /// All categories.
        /// </summary>
        List<PG_Group> _lg;

        /// <summary>
        /// Number of categories.
        /// </summary>
        public int GroupCount
        {
            get { return _lg.Count; }
        }

        /// <summary>
        /// Object Type name, for which is the PropertyBag object created.
        /// </summary>
        string _tyname;

        /// <summary>
        /// Dictionary, simple property bag the key is category name. 
        /// </summary>
        Dictionary<string, PG_Group> _dg;

        /// <summary>
        /// Creates and initializes a new <see cref="PG_Profile"/> object from specified object type name.
        /// </summary>
        /// <param name="tpname">Type name of the object, for which is to be created a new <see cref="PG_Profile"/> object.</param>
        public PG_Profile(string tpname)
        {
            _tyname = tpname;
            _lg = new List<PG_Group>();
            _dg = new Dictionary<string, PG_Group>();
        }

        /// <summary>
        /// Loads the Property Bag data. All categories and items are being created based on the Editable attributes of the properties which are specified in the <paramref name="pds"/> parameter.
        /// </summary>
        /// <param name="pds">The <see cref="PropertyDesc"/> objects which are used for <see cref="PG_Profile"/> initialization.</param>
        internal void Load(IEnumerable<PropertyDesc> pds, PropGridControlCache cache, IGraphicsControl ctr)
        {
            foreach (PropertyDesc pd in pds)
            {
                // Categories are created on first use in the order the properties arrive. Both
                // levels are sorted only after every property has been added.
                grp(pd).Add(pd, cache, ctr);
            }

            _lg.Sort(new GroupSorter());

            foreach (PG_Group grp in _lg)
            {
                grp.Sort();
            }
        }

        public void LoadValues(IEnumerable<PropertyDesc> pds, List<object> selobjs)
        {
            foreach (PropertyDesc pd in pds)
            {
                // The senders array is built from the same list as the values, so value i always
                // belongs to selected object i.
                grp(pd).SetValue(pd, GetValue(pd, selobjs), selobjs.ToArray());
            }
        }

        protected object[] GetValue(PropertyDesc pi, List<object> selobjs)
        {
            // With nothing selected, the editors receive null instead of an empty array.
            if (selobjs.Count == 0)
            {
                return null;
            }

            List<object> vals = new List<object>(selobjs.Count);
            Type t = null;

            foreach (object o in selobjs)
            {
                // The type is taken per object, so a mixed selection reads each value through its
                // own type.
                t = o.GetType();
                vals.Add(PropGrid.GetValueFromType(t, pi.Name, o));
            }

            return vals.ToArray();
        }

        /// <summary>
        /// Returns a <see cref="PG_Group"/> object related to a <see cref="EditableAttribute.Category"/> of the supplied <see cref="PropertyDesc"/> object.
        /// </summary>
        /// <param name="pd"><see cref="PropertyDesc"/> object.</param>
        /// <returns><see cref="PG_Group"/> object related to a <see cref="EditableAttribute.Category"/> of the supplied <see cref="PropertyDesc"/> object.</returns>
        PG_Group grp(PropertyDesc pd)
        {
            EditableAttribute ea = pd.EditableAttribute;

            if (_dg.ContainsKey(ea.Category))
            {
                return _dg[pd.EditableAttribute.Category];
            }

            // The category key is both the localization key and its fallback text, and it also
            // serves as the group ID used for the saved open state.
            PG_Group grp = new PG_Group(ea.Category, LRS.Instance["PropGrid", ea.Category, ea.Category]);

            _lg.Add(grp);
            _dg[ea.Category] = grp;
            return grp;
        }

        /// <summary>
        /// Clears all data.
        /// </summary>
        public void Clear()
        {
            foreach (PG_Group grp in this)
            {
                // Groups are cleared first so their editor controls are detached from the panel
                // before the lists are dropped.
                grp.Clear();
            }

            _lg.Clear();
            _dg.Clear();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the categories in the Category list.
        /// </summary>
        /// <returns>An <see cref="IEnumerator{T}"/> that can be used to iterate through the categories.</returns>
        public IEnumerator<PG_Group> GetEnumerator()
        {
            return _lg.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the categories in the Category list.
        /// </summary>
        /// <returns>An <see cref="IEnumerator"/> that can be used to iterate through the categories.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _lg.GetEnumerator();
        }
    }

    /// <summary>
    /// Sorts the category objects.
    /// </summary>
    class GroupSorter : IComparer<PG_Group>
    {
        /// <summary>
        /// The collection of all category IDs and their value. 
        /// </summary>
        static Dictionary<string, int> _vals;

        /// <summary>
        /// STATIC constructor, simple load all groups.dat into local <see cref="Dictionary{TKey, TValue}"/>.
        /// </summary>
        static GroupSorter()
        {
            try
            {
                // If the rank file is missing or cannot be read, ReadAllLines throws and the table
                // stays empty. Every category then ranks 0, and the order comes from the IDs
                // alone.
                _vals = __Loader.Load(IO.FlexIOBase.BuildPath(Application.StartupPath, ApplicationInfo.ApplicationName + "groups.dat"));
            }
            catch (Exception)
            {
                _vals = new Dictionary<string, int>();
            }
        }

        /// <summary>
        /// Compare the two <see cref="PG_Group"/> objects. First try to resolve their values from local _vals <see cref="Dictionary{TKey,TValue}"/>. If the values are equal, the IDs are used for sorting.
        /// </summary>
        /// <param name="x">First <see cref="PG_Group"/> to compare.</param>
        /// <param name="y">Second <see cref="PG_Group"/> to compare.</param>
        /// <returns>Standard value, positive number <paramref name="x"/> object comes after <paramref name="y"/>, negative number if <paramref name="x"/> object comes before <paramref name="y"/>, zero if are same.</returns>
        public int Compare(PG_Group x, PG_Group y)
        {
            int l_x, l_y;
            l_x = l_y = 0;

            _vals.TryGetValue(x.ID, out l_x);
            _vals.TryGetValue(y.ID, out l_y);

            // Ranks are compared negated, so a higher rank sorts first. Example: ranks 10 and 5
            // give -(10.CompareTo(5)) = -1, so the rank 10 category comes first. A category
            // missing from the rank file gets 0 from TryGetValue, so it sorts after positive ranks
            // and before negative ones. Equal ranks fall back to the category ID.
            int z = -l_x.CompareTo(l_y);
            if (z == 0)
            {
                return x.ID.CompareTo(y.ID);
            }

            return z;
        }
    }

    /// <summary>
    /// Sorts the items in the <see cref="PG_Group"/> object.
    /// </summary>
    class ItemSorter : IComparer<PG_Item>
    {
        /// <summary>
        /// The collection of all item label IDs and their value. 
        /// </summary>
        static Dictionary<string, int> _vals;

        /// <summary>
        /// STATIC constructor, simple load all items.dat into local <see cref="Dictionary{TKey, TValue}"/>.
        /// </summary>
        static ItemSorter()
        {
            try
            {
                // A missing or unreadable items rank file leaves the table empty, so items sort
                // only by label.
                _vals = __Loader.Load(IO.FlexIOBase.BuildPath(Application.StartupPath, ApplicationInfo.ApplicationName + "items.dat"));
            }
            catch (Exception)
            {
                _vals = new Dictionary<string, int>();
            }
        }

        /// <summary>
        /// Compare the two <see cref="PG_Item"/> objects. First try to resolve their values from local _vals <see cref="Dictionary{TKey,TValue}"/>. If the values are equal, the labels are used for sorting.
        /// </summary>
        /// <param name="x">First <see cref="PG_Item"/> to compare.</param>
        /// <param name="y">Second <see cref="PG_Item"/> to compare.</param>
        /// <returns>Standard value, positive number if <paramref name="x"/> object comes after <paramref name="y"/>, negative number if <paramref name="x"/> object comes before <paramref name="y"/>, zero if are same.</returns>
        public int Compare(PG_Item x, PG_Item y)
        {
            int l_x, l_y;
            l_x = l_y = 0;

            _vals.TryGetValue(x.LabelID, out l_x);
            _vals.TryGetValue(y.LabelID, out l_y);

            // Same ordering rule as GroupSorter, but keyed by LabelID and tie-broken by the
            // localized Label. Because of that, the order of unranked items can change with the UI
            // language.
            int z = -l_x.CompareTo(l_y);
            if (z == 0)
            {
                return x.Label.CompareTo(y.Label);
            }

            return z;
        }
    }

    /// <summary>
    /// Represents the StaticClass object which is used for loading the 'items.dat' and 'groups.dat' files.
    /// </summary>
    static class __Loader
    {
        /// <summary>
        /// Load data from file specified by <paramref name="file"/> argument.
        /// </summary>
        /// <param name="file">Name of the file to load.</param>
        /// <returns>The <see cref="Dictionary{string, int}"/>, the key is the ID, the value is the item position. Can be used for sorting.</returns>
        public static Dictionary<string, int> Load(string file)
        {
            // ReadAllLines is outside the try, so a missing file throws to the caller. Both sorter
            // static constructors catch that.
            string[] res = System.IO.File.ReadAllLines(file);

            Dictionary<string, int> vals = new Dictionary<string, int>();
            try
            {
                foreach (string val in res)
                {
                    string line = val.Trim();
                    // Lines are trimmed first, so blank lines and lines starting with "#" or "//"
                    // are skipped even when indented.
                    if (line == string.Empty || line.StartsWith("#") || line.StartsWith("//"))
                    {
                        continue;
                    }

                    // Each line is split at the first space only. The rank comes before it and the
                    // key is everything after it, kept as is, so keys may contain spaces. A line
                    // with no space is skipped.
                    string[] spl = line.Split(new char[] { ' ' }, 2);
                    if (spl.Length != 2)
                    {
                        continue;
                    }

                    // A rank that is not an integer makes int.Parse throw. The catch below then
                    // stops reading, and only the entries parsed before that line are kept. A key
                    // that appears again overwrites its earlier rank.
                    int v = int.Parse(spl[0]);
                    vals[spl[1]] = v;
                }
            }
            catch { }
            return vals;
        }

    }

    public class labCtrl : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private LabelX lbl;
        private Panel panel1;
        private ToolTip toolTip1;

        Control _C;
        public labCtrl(string text, string desc, Control C, int size)
        {
            InitializeComponent();

            _C = C;
            // The row height is taken from the wrapped control, and the control then fills the
            // panel to the right of the label.
            Height = C.Height;
            lbl.Text = text;
            C.Dock = DockStyle.Fill;
            panel1.Controls.Add(C);

            if (desc != null && desc != "")
            { toolTip1.SetToolTip(lbl, desc); }

            // The label is docked left, so setting its width moves the boundary between label and
            // editor.
            LabSize = size;

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public Control CTRL
        {
            get
            {
                return _C;
            }
        }
        public int LabSize
        {
            get
            {
                return lbl.Width;
            }
            set
            {
                lbl.Width = value;
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lbl = new LabelX();
            panel1 = new Panel();
            toolTip1 = new ToolTip(components);
            SuspendLayout();
            // 
            // lbl
            // 
            lbl.Dock = DockStyle.Left;
            lbl.Location = new System.Drawing.Point(0, 0);
            lbl.Name = "lbl";
            lbl.Size = new System.Drawing.Size(72, 23);
            lbl.TabIndex = 1;
            lbl.Text = "label1";
            // 
            // panel1
            // 
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(72, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(104, 23);
            panel1.TabIndex = 2;
            // 
            // labCtrl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Controls.Add(lbl);
            Name = "labCtrl";
            Size = new System.Drawing.Size(176, 23);
            ResumeLayout(false);

        }
    }

    public class labCtrl_2Row : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private Panel panel1;
        private LabelX lbl;
        private ToolTip toolTip1;

        Control _C;
        public labCtrl_2Row(string text, string desc, Control C)
        {
            InitializeComponent();

            _C = C;
            // The label sits above the control, so the row is as tall as both together.
            Height = C.Height + lbl.Height;
            lbl.Text = text;
            C.Dock = DockStyle.Fill;
            panel1.Controls.Add(C);

            // Text boxes, combo boxes and numeric fields keep their own background. Other controls
            // are made transparent, and a control that does not support a transparent background
            // throws, which is swallowed.
            if (C is TextBox || C is ComboBox || C is NumericUpDown)
            {
            }
            else
                try
                {
                    C.BackColor = System.Drawing.Color.Transparent;
                }
                catch { }

            if (desc != null && desc != "")
            { toolTip1.SetToolTip(lbl, desc); }

        }

        public Control CTRL
        {
            get
            {
                return _C;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                base.Dispose(disposing);
            }
            catch (Exception)
            {
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panel1 = new Panel();
            lbl = new LabelX();
            toolTip1 = new ToolTip(components);
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 15);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(150, 38);
            panel1.TabIndex = 1;
            // 
            // lbl
            // 
            lbl.Dock = DockStyle.Top;
            lbl.Location = new System.Drawing.Point(0, 0);
            lbl.Name = "lbl";
            lbl.Size = new System.Drawing.Size(150, 15);
            lbl.TabIndex = 0;
            lbl.Text = "label1";
            // 
            // labCtrl_2Row
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(panel1);
            Controls.Add(lbl);
            Name = "labCtrl_2Row";
            Size = new System.Drawing.Size(150, 53);
            ResumeLayout(false);

        }
    }

    public class BasePainter
    {
        /// <summary>
        /// This must be set to the current paint surface before any Paint or Draw method is called.
        /// </summary>
        public System.Drawing.Graphics Graphics;
        public int HeaderH = 20;

        public int GrpPaddingX = 1;
        public int GrpPaddingY = 3;
        public int GrpBorderSize = 2;

        public int ItemPadding = 2;
        public int LabelItemPadding = 2;

        public int TextOffset = 5;

        private StringFormat _strformat;
        private VisualStyle lbl;
        private VisualStyle hdr;
        private VisualStyle grp;
        private VisualStyle uvcAssigned;
        private VisualStyle uvcNotAssigned;

        public BasePainter()
        {
            _strformat = new StringFormat();
            _strformat.FormatFlags = StringFormatFlags.NoWrap;
            _strformat.Trimming = StringTrimming.None;

            lbl = new VisualStyle("lbl", SystemColors.Control);

            hdr = new VisualStyle("hdr", SystemColors.ActiveBorder);
            hdr.BackgroundColor1 = SystemColors.GradientActiveCaption;
            hdr.GradientFill = true;
            hdr.GradientAngle = 90;
            hdr.TextAlign = ContentAlignment.MiddleCenter;
            // The bold copy is built from the previous font before that font is disposed.
            Font ff = hdr.TextFont;
            hdr.TextFont = new Font(ff, FontStyle.Bold);
            ff.Dispose();

            grp = new VisualStyle("grp", SystemColors.Control);

            uvcAssigned = new VisualStyle("uvcAssigned", System.Drawing.Color.RoyalBlue);
            uvcNotAssigned = new VisualStyle("uvcNotAssigned", System.Drawing.Color.DarkGray);
        }

        public VisualStyle HeaderStyle
        {
            get
            {
                return hdr;
            }
            set
            {
                hdr = value;
            }
        }

        public VisualStyle LabelStyle
        {
            get
            {
                return lbl;
            }
            set
            {
                lbl = value;
            }
        }

        public VisualStyle GroupStyle
        {
            get
            {
                return grp;
            }
            set
            {
                grp = value;
            }
        }

        public void PaintControlBG(Rectangle R)
        {
            DrawCell(R, grp);
        }

        public void PaintButton(Rectangle R, bool expanded)
        {
            if (expanded)
                Graphics.DrawImage(Properties.Resources.exp, R);
            else
                Graphics.DrawImage(Properties.Resources.coll, R);
        }

        public void PaintHdrLabel(string name, Rectangle R)
        {
            DrawString(name, R, hdr);
        }

        public void PaintLabel(string name, Rectangle R)
        {
            DrawString(name, R, lbl);
        }

        public void PaintLabelBG(Rectangle R)
        {
            DrawCell(R, lbl);
        }

        public void PaintHdrBG(Rectangle R)
        {
            DrawCell(R, hdr);
        }

        public void PaintGrpBG(Rectangle R)
        {
            DrawCell(R, grp);
        }

        public void PaintLabelUvc(Rectangle R, bool assigned)
        {
            if (assigned)
                DrawCell(R, uvcAssigned);
            else
                DrawCell(R, uvcNotAssigned);
        }

        public void Load2007Style()
        {
            // Both casts assume the global renderer is an Office2007Renderer; any other renderer
            // makes them throw.
            DevComponents.DotNetBar.Rendering.Office2007RibbonBarColorTable cc = ((DevComponents.DotNetBar.Rendering.Office2007Renderer)
                DevComponents.DotNetBar.Rendering.GlobalManager.Renderer).ColorTable.RibbonBar;

            DevComponents.DotNetBar.Rendering.Office2007DataGridViewColorTable dg =
                ((DevComponents.DotNetBar.Rendering.Office2007Renderer)
                    DevComponents.DotNetBar.Rendering.GlobalManager.Renderer).ColorTable.DataGridView;

            // The header takes the ribbon title colors when they exist and otherwise the grid
            // column header colors.
            if (cc.Default.TitleBackground != null)
            {
                HeaderStyle.BackgroundColor = cc.Default.TitleBackground.Start;
                HeaderStyle.BackgroundColor1 = cc.Default.TitleBackground.End;
            }
            else
            {
                HeaderStyle.BackgroundColor = dg.ColumnHeaderNormalBackground.Start;
                HeaderStyle.BackgroundColor1 = dg.ColumnHeaderNormalBackground.End;
            }
            HeaderStyle.TextColor = SystemColors.WindowText;

            LabelStyle.BackgroundColor = cc.Default.TopBackground.Start;
            LabelStyle.BorderColor = cc.Default.OuterBorder.Start;

            GroupStyle.BackgroundColor = cc.Default.TopBackground.Start;
            GroupStyle.BorderColor = dg.SelectorBorder;

        }

        public virtual void Init(Font lbl)
        {

        }

        public virtual void Dispose()
        {
            lbl.Dispose();
            hdr.Dispose();
            grp.Dispose();
        }


        void DrawCell(Rectangle R, VisualStyle style)
        {
            System.Drawing.Brush bgBrush = null;

            if (!style.GradientFill)
            {
                Graphics.FillRectangle(style._bgBrush, R);
            }
            else
            {

                // LinearGradientBrush throws on a rectangle with zero width or height, so such an
                // area gets a solid red brush instead.
                if (R.Width == 0 || R.Height == 0)
                {
                    bgBrush = new SolidBrush(Color.Red);
                }
                else
                {
                    bgBrush = new System.Drawing.Drawing2D.LinearGradientBrush(R,
                        style.BackgroundColor, style.BackgroundColor1, style.GradientAngle);
                }
                Graphics.FillRectangle(bgBrush, R);
            }
            if (style.BorderType !=
                eCellBorderType.None)
            {
                Graphics.DrawRectangle(style._rcPen, R);

            }
            // Only the brush created here is disposed. The style's own brush and pen stay owned by
            // the style.
            if (bgBrush != null)
            {
                bgBrush.Dispose();
            }
        }

        void DrawString(string s, Rectangle R, VisualStyle style)
        {
            Graphics.MeasureString(s, style.TextFont);

            _strformat.Alignment = style._HTextAlign;

            _strformat.LineAlignment = style._VTextAlign;

            // The text is inset by TextOffset on both sides. Example: with TextOffset 5, a 100 px
            // wide cell draws text from x + 5 in a 90 px wide box. NoWrap with no trimming means
            // long text is clipped at the box edge.
            Rectangle r = new Rectangle(R.Left + TextOffset, R.Top, R.Width - 2 * TextOffset, R.Height);

            Graphics.DrawString(s, style.TextFont,
                style._tcBrush, r, _strformat);
        }
    }

    internal class PIEnumComboX<T> : PIEnumCombo
    {
        /// <summary>
        /// The generic wrapper gives each enum its own closed type with a parameterless
        /// constructor, so the editor can be chosen by type through MakeGenericType.
        /// </summary>
        public PIEnumComboX()
            : base(typeof(T))
        {
        }
    }

    public class PIEnumComboVAlign : PIEnumCombo
    {
        public PIEnumComboVAlign()
        {
            SetEnum(typeof(VAlignEnum), VAlignEnum.Dummy);
        }

    }
}
