/*
 * Builds settings editors by reflection from public fields and properties marked with
 * EditableAttribute, and places them on SettingsPanel groups instead of showing itself.
 * LoadObjects clears the previous state and runs Create for each selected object. Create recurses
 * into TransferSettingsAttribute members and records each wrapped editor as a gi entry.
 * LoadObjects then sorts those entries, stacks them onto panels in that order, sorts the panels
 * and raises LoadFinished. Edits come back through pi_ValueChanged, which finds the owning object
 * in the control's Tag and the member in its Name, then writes the value by reflection. While
 * Create runs, _selectedObjects is narrowed to the object being processed; LoadObjects restores it
 * afterwards.
 */
using QUADATO.Harness.AppCore.AttributeEvents;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.AppCore.PropGrid.PropEditors;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Browsers;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Treeviews;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Settings
{
	/// <summary>
	/// prohlížeč nastavení
	///  - 'group' jsou v mém pojetí jen nějaké panely, do kterých jsou skládány jednotlivé prvky editace
	///  - sám se nikde nezobrazí_ - je potřeba přímo zobrazit <see cref="Groups"/>
	/// </summary>
	public class propEditSettings : PropEditCtrlBase
	{
    /// <summary>
    /// This is the horizontal step for each IndentLevel. It is also the padding used around
    /// maximized editors and inside group boxes.
    /// </summary>
    private const int _indentOneLevel = 10;
    /// <summary>
    /// This is the vertical gap added below each stacked editor.
    /// </summary>
    private const int _PaddingY = 5;

    /// <summary>
    /// AddGroup keeps _grps and _names aligned by index, and gi.G stores that index. LoadObjects
    /// sorts only _grps, and does so after every gi has been placed.
    /// </summary>
    private List<SettingsPanel> _grps;
    private List<string> _names;
    /// <summary>
    /// Editors are collected here during Create and added to panels only after sorting, because
    /// placement stacks them in call order.
    /// </summary>
    private List<gi> _gil;

    /// <summary>
    /// konstruktor
    /// </summary>
    public propEditSettings()
    {
      // In the designer the lists stay null and nothing else is set up.
      if (QUADATO.Harness.Primitives.Utils.ControlUtils.IsInDesigner())
        return;
      R2Ctrls = true;
      _grps = new List<SettingsPanel>();
      _names = new List<string>();
      _gil = new List<gi>();
      AutoScroll = true;
    }

    /// <summary>
    /// výčet 'grup' prohlížeče
    /// </summary>
    public List<SettingsPanel> Groups
    {
      get { return _grps; }
    }

		/// <summary>
		/// vytvoří novou 'grupu' v prohlížeču, zaznamená její jméno a ID
		/// </summary>
		/// <param name="name"></param>
		/// <param name="eacat">ID</param>
		/// <returns>index v "Groups"</returns>
		protected override int AddGroup(string name, string eacat)
    {
      // The search is by display name. A repeated name returns the existing index, so categories
      // with the same localized name share one panel, which keeps the first category's EAID.
      for (int i = 0; i < _names.Count; i++)
      {
        if (_names[i] == name)
          return i;
      }
      SettingsPanel pnl;
      pnl = new SettingsPanel();
      pnl.Location = new Point(2, 2);
      pnl.Dock = DockStyle.Fill;
      pnl.Font = Font;
      // Tag holds the next free Y coordinate on the panel. It starts at 8 and AddControlToGroup
      // advances it.
      pnl.Tag = 8;
      pnl.Name = name;
      pnl.EAID = eacat;
      _grps.Add(pnl);
      _names.Add(name);
      return _grps.Count - 1;
    }

    /// <summary>
    /// přídá prvek editace do 'grupy' identifikované indexem
    /// </summary>
    /// <param name="group"></param>
    /// <param name="c"></param>
    /// <param name="ea"></param>
    protected override void AddControlToGroup(int group, Control c, EditableAttribute ea)
    {
      Panel pnl = _grps[group];
      SettingsAttribute sea = (ea as SettingsAttribute);

      // A conditionally displayed setting that ShowProperty rejects is not placed. Its editor has
      // already been created and subscribed by this point.
      if (sea != null && sea.ConditionalDisplay && !ShowProperty(sea.Name))
      {
        return;
      }

      // The separator goes through this same method with a plain EditableAttribute. It therefore
      // takes the current Y and advances Tag by its 1-pixel height plus _PaddingY.
      if (sea != null && sea.BeginGroup)
      {
        Panel sep = new Panel();
        sep.BorderStyle = BorderStyle.FixedSingle;
        sep.BackColor = QUADATO.Harness.Primitives.Utils.ControlUtils.GetFormBGColor();
        sep.Height = 1;
        AddControlToGroup(group, sep, new EditableAttribute());
      }
      if (ea.Height > 0)
        c.Height = ea.Height;
      // Maximized editors fill the panel and do not advance Tag.
      if (ea.Maximize)
      {
        pnl.Padding = new Padding(_indentOneLevel);
        c.Dock = DockStyle.Fill;
      }
      else
      {
        // For example, IndentLevel 2 gives X = (2 + 1) * 10 = 30, and an editor without a
        // SettingsAttribute sits at X = 10.
        if (sea != null)
          c.Location = new Point(((sea.IndentLevel) + 1) * _indentOneLevel, (int)pnl.Tag);
        else
          c.Location = new Point(_indentOneLevel, (int)pnl.Tag);
        c.Font = Font;
        c.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        // For example, an editor at Y 8 with height 21 moves the next free Y to 8 + 21 + 5 = 34.
        pnl.Tag = c.Location.Y + c.Height + _PaddingY;
        // The width is taken from the panel's width at this moment. The right anchor then
        // stretches the editor as the panel resizes.
        c.Width = pnl.Width - 24;
      }
      pnl.Controls.Add(c);
    }

		protected override object GetValueFromType(Type t, string name, object o)
    {
      // A public field of that name takes precedence; only when there is none does the lookup fall
      // back to the base implementation.
      FieldInfo pi = t.GetField(name);
      if (pi != null)
        return pi.GetValue(o);
      return base.GetValueFromType(t, name, o);
    }

    protected override IEnumerable<PropertyDesc> GetDescFromType(Type t, object o)
    {
      PropertyDesc pd;
      // Fields are yielded before properties, and only the first EditableAttribute found is used.
      // An object that implements IPropertyGridQuery can hide members by name. Because the method
      // is an iterator, this runs lazily as Create enumerates it.
      foreach (FieldInfo m in t.GetFields())
      {
        object[] ats = m.GetCustomAttributes(typeof(EditableAttribute), true);
        if (ats != null && ats.Length > 0)
        {
          EditableAttribute ea = ats[0] as EditableAttribute;
          if (!(o is IPropertyGridQuery) || (o as IPropertyGridQuery).ShowProperty(m.Name))
          {
            // Fields are always marked writable, whatever the attribute's ReadOnly says.
            pd = new PropertyDesc(m.Name, m.FieldType, ea, true);
            yield return pd;
          }
        }
      }

      foreach (PropertyInfo m in t.GetProperties())
      {
        object[] ats = m.GetCustomAttributes(typeof(EditableAttribute), true);
        if (ats != null && ats.Length > 0)
        {
          EditableAttribute ea = ats[0] as EditableAttribute;
          if (!(o is IPropertyGridQuery) || (o as IPropertyGridQuery).ShowProperty(m.Name))
          {
            // A property is writable only if it has a setter and its attribute is not ReadOnly.
            pd = new PropertyDesc(m.Name, m.PropertyType, ea, m.CanWrite && ea != null && !ea.ReadOnly);
            yield return pd;
          }
        }
      }  
    }

    protected override Control GetItemBaseControl(EditableAttribute ea, Control innerctrl)
		{
			SettingsAttribute sea = ea as SettingsAttribute;

			// UserControl editors get a captioned GroupBoxStd unless the SettingsAttribute turns
			// grouping off. ValHolderUnitCtr and FileChooser are never wrapped. The caption comes
			// from LRS under PropGrid, with ea.Name as both key and fallback.
			if (innerctrl is UserControl && (sea == null || sea.AllowControlGroup) &&
					!(innerctrl is ValHolderUnitCtr) && !(innerctrl is FileChooser))
			{
				if (ea.Height > 0)
					innerctrl.Height = ea.Height;
				if (ea.Maximize)
				{
					// A maximized editor is returned unwrapped, so AddControlToGroup can dock it
					// to fill the panel.
					return innerctrl;
				}
				else
				{
					// The 25 extra pixels leave room for the group box caption above the docked
					// editor.
					GroupBoxStd grb = new GroupBoxStd() { Text = Singleton<LRS>.Instance["PropGrid", ea.Name, ea.Name], BackColor = Color.Transparent, Padding = new Padding(_indentOneLevel, _PaddingY, _indentOneLevel, _PaddingY), Height = innerctrl.Height + 25 };
					innerctrl.Dock = DockStyle.Fill;
					grb.Controls.Add(innerctrl);
					return grb;
				}
			}
			else if(innerctrl is PICheckBox)
			{
				// A checkbox shows the localized name as its own text, so it needs no surrounding
				// caption.
				innerctrl.Text = Singleton<LRS>.Instance["PropGrid", ea.Name, ea.Name];
				(innerctrl as PICheckBox).AutoSize = true;
				innerctrl.BackColor = Color.Transparent;
				return innerctrl;
			}
			else if (innerctrl is GraphicsEditorBase)
			{
				return innerctrl;
			}
			// Any other editor is wrapped by the base implementation.
			return base.GetItemBaseControl(ea, innerctrl);
		}

		/// <summary>
		/// odstraní všechny prvky editace z prohlížeče 'grup'
		/// </summary>
		public override void Clear()
    {
      // A failure anywhere in the clear is logged rather than thrown. Each child disposal is
      // guarded separately so that one failure does not stop the rest.
      try
      {
        base.Clear();
        _names.Clear();
        for (int i = 0; i < _grps.Count; i++)
        {
          // Children are handled from last to first. Each child's ValueChanged handler is removed
          // before it is disposed.
          for (int j = _grps[i].Controls.Count - 1; j >= 0; j--)
          {
            Control c = _grps[i].Controls[j];
            if (c is IPropertyBarControl)
              ((IPropertyBarControl)c).ValueChanged -= pi_ValueChanged;
            try
            {
              c.Dispose();
            }
            catch (Exception e)
            {
              Log.Error(e.ToString());
            }
          }
          _grps[i].Controls.Clear();
          // The panels themselves are disposed, so callers must read Groups again after each load,
          // as SettingsControl does in its LoadFinished handler.
          _grps[i].Dispose();
        }
        _grps.Clear();
        _gil.Clear();
      }
      catch (Exception e)
      {
        Log.Error(e.ToString());
      }
    }

    protected override bool TestAttribute(Type t, string name, Type attribut)
    {
      FieldInfo pi = t.GetField(name);
      if (pi != null)
        return pi.GetCustomAttributes(attribut, false).Length > 0;
      return base.TestAttribute(t, name, attribut);
    }

    protected override void SetValueToType(object value, Type t, string name, object o)
    {
      FieldInfo pi = t.GetField(name);

      if (pi != null)
      {
        // Convert.ChangeType turns the incoming value into the field's type, for example the int
        // from a NudSettings into a double field. It throws if the value cannot be converted.
        pi.SetValue(o, Convert.ChangeType(value, pi.FieldType));
      }
      else
        base.SetValueToType(value, t, name, o);
    }

    protected override EditableAttribute GetEAfromType(Type t, string name, object o)
    {
      FieldInfo pi = t.GetField(name);

      if (pi != null)
      {
        object[] ats = pi.GetCustomAttributes(typeof(EditableAttribute), false);
        if (ats.Length > 0)
          return (EditableAttribute)ats[0];
        else
          return null;
      }
      return base.GetEAfromType(t, name, o);
    }

    protected override void LoadObjects()
    {
      SuspendLayout();
      SuspendDraw();

      // Clearing first removes the previous panels, editors and gi entries before new ones are
      // built.
      Clear();

      List<object> mso = new List<object>(_selectedObjects);
      foreach (object o in mso)
        Create(o);
      // Sorting must happen before placement, because AddControlToGroup stacks editors downward in
      // the order it is called.
      _gil.Sort(new ItemSorter());
      foreach (gi i in _gil)
      {
        AddControlToGroup(i.G, i.C, i.EA);
      }
      // This sort must come after placement, because gi.G indexes the unsorted group list.
      _grps.Sort(new GroupSorter());

      _selectedObjects.Clear();
      _selectedObjects.AddRange(mso);

      ResumeDraw();
      ResumeLayout();
      _firstRepaintAfterLoad = true;

      // SettingsControl handles LoadFinished by rebuilding its category tree from Groups.
      this.OnLoadFinished();
    }

    /// <summary>
    /// vytvoří prvky editace pro objekt nastavení, vnořená nastavení zpracuje rekurzivně
    /// </summary>
    /// <param name="item"></param>
    private void Create(object item)
    {
      if (item == null)
        return;
      Type t = item.GetType();
      EditableAttribute ea;
      int grp;
      Control c = null;
      // Narrowing _selectedObjects to the current item makes GetValue(pd) read from that item.
      _selectedObjects.Clear();
      _selectedObjects.Add(item);
      AttributeEventsDictionary aed = new AttributeEventsDictionary();
      foreach (PropertyDesc pd in GetDescFromType(t, item))
      {
        IPropertyBarControlBase pbc;
        if (pd.EditableAttribute is TransferSettingsAttribute)
        {
          // The member's value is not edited itself; the editable members of that value are added
          // instead, in whatever categories they declare. A null value is skipped. The owner is
          // restored afterwards because the recursive Create replaces _selectedObjects.
          object inner = GetValue(pd)[0];
          if (inner != null)
          {
            object owner = item;
            _selectedObjects.Clear();
            _selectedObjects.Add(owner);
            Create(inner);
            _selectedObjects.Clear();
            _selectedObjects.Add(owner);
          }
        }
        else
        {
          ea = pd.EditableAttribute;
          // The display name is localized through LRS, with the category as key and fallback, and
          // the raw category becomes the panel's EAID.
          grp = AddGroup(Singleton<LRS>.Instance["PropGrid", ea.Category, ea.Category], ea.Category);
          pbc = CreateControlFromType(pd, aed);
          c = pbc as Control;
          // Every editor that CreateControlFromType returns must be a Control; anything else stops
          // the whole load with an exception.
          if (c == null)
            throw new ArgumentException("nepodarilo se zjistit typ, nebo neni Control");
          // pi_ValueChanged later uses Name and Tag to find the member and its owning object.
          c.Name = pd.Name;
          c.Tag = item;
          if (pbc != null)
          {
            pbc.ValueChanged += pi_ValueChanged;
            Control bc = GetItemBaseControl(ea, c);
            _gil.Add(new gi(grp, bc, ea));
            // The editor is registered under its category and member name joined by an underscore.
            _ctrs.Add(pd.EditableAttribute.Category + "_" + pd.Name, c);
          }
        }
      }
    }

    #region Sorter
    /// <summary>
    /// pro seřazení ovládacích prvků v jednotlivých grupách pro prohlížeč 'grup'
    /// </summary>
    private class gi
    {
      /// <summary>
      /// G is the position in _grps when the entry was created; C is the wrapped editor and EA is
      /// its attribute.
      /// </summary>
      public int G;
      public Control C;
      public EditableAttribute EA;

      public gi(int g, Control c, EditableAttribute ea)
      {
        G = g;
        EA = ea; C = c;
      }
      public override string ToString()
      {
        return $"G: {G}, C.Name: {EA.Name}";
      }
    }

    /// <summary>
    /// pro seřazení 'grup' prohlížeče 'grup'
    /// </summary>
    private class GroupSorter : IComparer<SettingsPanel>
    {
      static GroupSorter()
      {
        try
        {
          // Weights are loaded once per process from a file in the startup folder. If loading
          // throws, the dictionary is empty and every weight is 0.
          _vals = __Loader.Load(FlexIOBase.BuildPath(Application.StartupPath, ApplicationInfo.ApplicationName + "settgrp.dat"));
        }
        catch (Exception)
        {
          _vals = new Dictionary<string, int>();
        }
      }

      private static Dictionary<string, int> _vals;

      public int Compare(SettingsPanel x, SettingsPanel y)
      {
        int gix = 0, giy = 0;
        // An EAID missing from the weights leaves its value at 0.
        _vals.TryGetValue(x.EAID, out gix);
        _vals.TryGetValue(y.EAID, out giy);

        // The comparison is negated so that higher weights come first. For example, weights 5 and
        // 2 put the weight-5 panel first, and equal weights fall back to comparing EAID strings.
        int r = - gix.CompareTo(giy);

        if (r == 0)
          return  x.EAID.CompareTo(y.EAID);

        return r;
      }
    }

    private class ItemSorter : IComparer<gi>
    {
      static ItemSorter()
      {
        try
        {
          _vals = __Loader.Load(FlexIOBase.BuildPath(Application.StartupPath, ApplicationInfo.ApplicationName + "settitems.dat"));
        }
        catch (Exception)
        {
          _vals = new Dictionary<string, int>();
        }
      }

      private static Dictionary<string, int> _vals;

      public int Compare(gi x, gi y)
      {
        int cgi;
        int gix = 0, giy = 0;

        // Items are ordered by group index first, then by descending weight keyed on attribute
        // Name, then by that Name.
        cgi = x.G.CompareTo(y.G);
        if (cgi != 0)
          return cgi;
        _vals.TryGetValue(x.EA.Name, out gix);
        _vals.TryGetValue(y.EA.Name, out giy);


        int r = -gix.CompareTo(giy);

        if (r == 0)
          return x.EA.Name.CompareTo(y.EA.Name);

        return r;
      }
    }
    #endregion

    protected override void pi_ValueChanged(object sender, EventArgs e)
    {
      // Nothing is written while _duringUpdateValues is set.
      if (_duringUpdateValues)
        return;
      Type t;
      Control c = sender as Control;
      object o = c.Tag;
      IPropertyBarControl pickd = sender as IPropertyBarControl;

      bool testflags0 = false;
      bool testflags1 = false;

      t = o.GetType();
      testflags0 = TestAttribute(t, c.Name, typeof(ForceRefreshAttribute));
      testflags1 = TestAttribute(t, c.Name, typeof(LightRefreshAttribute));


      object v = GetValueFromType(t, c.Name, o);

      EditableAttribute ea = GetEAfromType(t, c.Name, o);
      object vo;
      // The current member value is passed in. NudSettings ignores it and returns its own Value.
      vo = pickd.PrepareValueForSetToObj(GetValueFromType(t, c.Name, o));

      // The write is wrapped in BeforePropChange and AfterPropChange only when the object
      // implements IPropCmdChangeOwnGen and the attribute's Options pass TestFlag with 1. The
      // dictionary that BeforePropChange returns is handed back to AfterPropChange.
      if(o is IPropCmdChangeOwnGen cg && ea != null && QUADATO.Harness.Core.Utils.Utils.TestFlag((int)ea.Options, 1))
      {
        IPropCmdChangeOwnGen cog = (o as IPropCmdChangeOwnGen);
        Dictionary<string, ChangedItem> vls= cog.BeforePropChange(c.Name);
        SetValueToType(vo, t, c.Name, o);
        cog.AfterPropChange(c.Name, vls);
      }
      else
      {
        SetValueToType(vo, t, c.Name, o);
      }

      OnValueChanged(c.Name);

      // For ForceRefreshAttribute members, pending window messages are pumped and then ForceUpdate
      // runs.
      if (testflags0)
      {
        Application.DoEvents();

        ForceUpdate();
      }
      if (testflags1)
      {
        // For LightRefreshAttribute members, Settings_Changed is broadcast with the edited object.
        // This is the event that makes the NudSettings subclasses re-read their bounds.
        Singleton<EventProvider>.Instance.Invoke(NamedEvents.Settings_Changed, this, new object[] { o });
      }
    }


    /// <returns>true, pokud se toto nastavení má zobrazit</returns>
    private bool ShowProperty(string name)
    {
      // The pgnErrorNotification setting is shown only while RedPillMod.IsActive; every other name
      // is shown.
      if (name == "pgnErrorNotification" && !RedPillMod.IsActive)
      {
        return false;
      }

      return true;
    }
	}
}
