/*
 * Builds a property editor from reflection over the selected objects. Every public readable
 * property that carries an EditableAttribute is counted across the selection, and an editor
 * control is built, wrapped in a labelled row and placed in a category group only for properties
 * that every selected object exposes. When an editor reports a change, pi_ValueChanged writes the
 * new value back into each selected object by reflection and records the old and new values in an
 * undoable command. It then executes that command through the CommandInvoker and re-renders the
 * graphics view, and it may also rebuild the editors or publish a light-refresh event. Subclasses
 * supply the layout through AddGroup, AddControlToGroup, SuspendDraw and ResumeDraw. Init must be
 * called first, or no command is executed and no render happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;

using DevComponents.DotNetBar;

using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using System.Threading;

namespace QUADATO.Harness.AppCore.PropGrid
{
    /// <summary>
    /// Describes one editable property found by reflection; equality compares only Name and Typ, so
    /// the same property seen on different selected objects counts as one entry in _props.
    /// </summary>
    public struct PropertyDesc
    {
        public string Name;
        public Type Typ;
        public EditableAttribute EditableAttribute;
        public bool Writable;
        public UvcPropertyDescriptor UvcPropertyDescriptor;

        public PropertyDesc(string name, Type t, EditableAttribute ea, bool writable)
        {
            Name = name;
            Typ = t;
            EditableAttribute = ea;
            // A property is writable only when it has a setter and its attribute is not ReadOnly;
            // ea is dereferenced here, so it must not be null.
            Writable = writable && !ea.ReadOnly;
            UvcPropertyDescriptor = null;
        }

        public static bool operator ==(PropertyDesc a, PropertyDesc b)
        {
            // EditableAttribute, Writable and UvcPropertyDescriptor are ignored, so two different
            // classes that each declare a double named "Width" compare equal.
            return a.Name == b.Name && a.Typ == b.Typ;
        }

        public static bool operator !=(PropertyDesc a, PropertyDesc b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            PropertyDesc pd = (PropertyDesc)obj;
            return this == pd;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class PropEditCtrlBase : UserControl, IPropertyReflectionEditor
    {
        /// <summary>
        /// Static, so it is shared by every instance; it is true only while pi_ValueChanged
        /// rebuilds the editors after a ForceRefreshAttribute property changes.
        /// </summary>
        internal static bool ForcingRefresh = false;
        #region Private Consts
        /// <summary>
        /// Width in pixels of the label column, passed to each labCtrl and changed by dragging the
        /// splitter in the mouse handlers below.
        /// </summary>
        internal int Col1Width = 72;
        #endregion

        #region Protected Var's
        /// <summary>
        /// Only cleared here; the base class never adds entries, since AddGroup is left to
        /// subclasses.
        /// </summary>
        protected Dictionary<string, int> _groups = new Dictionary<string, int>();
        protected List<object> _selectedObjects = new List<object>();
        /// <summary>
        /// Maps each property to the number of selected objects that expose it; LoadObjects builds
        /// an editor only where that count equals the selection size.
        /// </summary>
        protected Dictionary<PropertyDesc, int> _props = new Dictionary<PropertyDesc, int>();
        /// <summary>
        /// Keyed by "Category_Name" and holds the inner editor controls, not their label wrappers;
        /// UpdateValues finds the editors through the same key.
        /// </summary>
        protected Dictionary<string, Control> _ctrs = new Dictionary<string, Control>();
        protected IGraphicsControl _grControl;
        protected CommandInvoker _invoker;

        protected eDotNetBarStyle _Style;
        /// <summary>
        /// While true, pi_ValueChanged returns at once, so pushing values into editors in
        /// UpdateValues does not write them back or create commands.
        /// </summary>
        protected bool _duringUpdateValues;
        protected bool _firstRepaintAfterLoad = false;
        /// <summary>
        /// True only while the SelectedObject setter is rebuilding the editors.
        /// </summary>
        protected bool __Loading;
        #endregion

        #region Private Var's
        /// <summary>
        /// Chooses labCtrl_2Row over labCtrl for each row and turns off the column splitter in
        /// OnMouseMove.
        /// </summary>
        private bool _2RowCtrls;
        /// <summary>
        /// When set, this type is created with the graphics control as its only constructor
        /// argument and is cast to CmdPropertyStorage, so it must derive from it and have such a
        /// constructor.
        /// </summary>
        protected Type _CommandType = null;
        #endregion

        #region Public Construct & Destruct
        public PropEditCtrlBase()
            : base()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Clearing the group, control and property maps releases references to the editors and
            // the selection. Not from the finalizer: the editors are other objects then, possibly
            // finalized already (an undisposed settings editor crashed the finalizer at exit).
            if (disposing)
            {
                Clear();
                _grControl = null;
                _invoker = null;
            }

            base.Dispose(disposing);
        }
        #endregion

        public void Init(CommandInvoker Invoker, IGraphicsControl View)
        {
            _invoker = Invoker;
            _grControl = View;
        }

        #region Event ValueChanged
        public event EventHandler<ValueChangedEventArgs> ValueChanged;
		#endregion

        #region Public Properties
        public bool R2Ctrls
        {
            get
            {
                return _2RowCtrls;
            }
            set
            {
                _2RowCtrls = value;
            }
        }

        public Type CommandType
        {
            get { return _CommandType; }
            set { _CommandType = value; }
        }

        public object SelectedObject
        {
            get 
            {
                if (_selectedObjects.Count > 0)
                    return _selectedObjects[0];
                return null;
            }
            set
            {
                // A null assignment is ignored, so the previous selection and its editors stay in
                // place.
                if (value == null)
                    return;
                _selectedObjects.Clear();
                _selectedObjects.Add(value);

                __Loading = true;

                ForceUpdate();//when object changed - a change of size may occur                

                __Loading = false;
            }
        }

        /// <summary>
        /// Gets or sets the selected Objects of the PropertyGrid
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public object[] SelectedObjects
        {
            get
            {
                return _selectedObjects.ToArray();
            }
            set
            {
                // Every element is checked before the list is cleared, so a rejected array leaves
                // the current selection untouched; unlike SelectedObject, no Refresh follows the
                // rebuild.
                foreach (object o in value)
                {
                    if (o == null)
                        throw new ArgumentException("No item in the array can be null", "value");
                }
                _selectedObjects.Clear();
                _selectedObjects.AddRange(value);
                LoadObjects();
            }
        }

        /// <summary>
        /// Gets or sets the Style of the PropertyGrid
        /// </summary>
        public eDotNetBarStyle Style
        {
            get
            {
                return _Style;
            }
            set
            {
                _Style = value;
            }
        }
        #endregion

        /// <summary>
        /// Empty hooks that LoadObjects calls around the rebuild so subclasses can stop and restart
        /// painting.
        /// </summary>
        public virtual void SuspendDraw()
        {
        }

        public virtual void ResumeDraw()
        {
        }

		#region Protected Methods
		/// <summary>
		/// Handles a change from any editor: the editor's Name is the property name, set in
		/// LoadObjects, and it is used to look up that property on each selected object.
		/// </summary>
		protected virtual void pi_ValueChanged(object sender, EventArgs e)
		{
			if (_duringUpdateValues) return;
			object[] origvals = new object[_selectedObjects.Count];
			int k = 0;

			Type type;
			object value;
            Control control = sender as Control;
            var editor = sender as IPropertyBarControl;
            IUndoable command;
            // A default storage command is created up front; the IPropertyBarControlCMD branch
            // below replaces it with a command that editor builds itself.
            if (_CommandType == null)
                command = new CmdPropertyStorage(_grControl);
            else
                command = (CmdPropertyStorage)Activator.CreateInstance(_CommandType, _grControl);

            bool forceRefresh = false;
            bool lightRefresh = false;
            object newvalue;
            // Each selected type is checked for ForceRefreshAttribute; GetProperty must find the
            // property on every type, which holds because LoadObjects builds only editors shared
            // by the whole selection.
            foreach (object o in _selectedObjects)
            {
                type = o.GetType();
                if (!forceRefresh)
                    forceRefresh = TestAttribute(type, control.Name, typeof(ForceRefreshAttribute));
            }
            // The editor builds the whole command itself, so no value is set here and lightRefresh
            // stays false on this path.
            if (sender is IPropertyBarControlCMD)
            {
                command = ((IPropertyBarControlCMD)sender).PrepareCommand(_selectedObjects, _grControl);
                // Without a command nothing is executed, no ValueChanged is raised and the view is
                // not rendered.
                if (command == null)
                {
                    RedPillMod.Assert(false, "dev.owner", "No command was returned from {0}".FormatMe(control), false, false, false);
                    return;
                }
            }
            else
            {
                CmdPropertyStorage storage = command as CmdPropertyStorage;
                foreach (object o in _selectedObjects)
                {
                    type = o.GetType();
                    if (!forceRefresh)
                        forceRefresh = TestAttribute(type, control.Name, typeof(ForceRefreshAttribute));
                    if (!lightRefresh)
                        lightRefresh = TestAttribute(type, control.Name, typeof(LightRefreshAttribute));

                    // Read before the set, so it is the old value stored in the ChangedItem.
                    value = GetValueFromType(type, control.Name, o);
                    origvals[k++] = value;

                    //set value
                    EditableAttribute ea = GetEAfromType(type, control.Name, o);
                    // The editor's PrepareValueForSetToObj receives the object's current property
                    // value and returns the value that is stored.
                    newvalue = editor.PrepareValueForSetToObj(GetValueFromType(type, control.Name, o));
                    // For objects that report their own side effects, BeforePropChange returns the
                    // original values of everything the change touches, and all of them are added
                    // to the command instead of one item.
                    if (o is IPropCmdChangeOwnGen && ea != null && Core.Utils.Utils.TestFlag((int)ea.Options, (int)EditableOptions.ChangeOwn))
                    {
                        IPropCmdChangeOwnGen propertyChanger = o as IPropCmdChangeOwnGen;
                        var originalPropertyValues = propertyChanger.BeforePropChange(control.Name);
                        SetValueToType(newvalue, type, control.Name, o);

                        propertyChanger.AfterPropChange(control.Name, originalPropertyValues);
                        storage.AddChangedItems(originalPropertyValues.Values);
                    }
                    else
                    {
                        SetValueToType(newvalue, type, control.Name, o);
                        storage.AddChangedItem(new ChangedItem(o, control.Name, value, newvalue, false));
                    }
                }//foreach
            }//if

			// Raised after the objects already hold the new values and before the command is
			// executed.
			OnValueChanged(control.Name);

			if (_invoker != null)
				_invoker.ExecuteCommand(command);
			if (_grControl != null)
				_grControl.Render();
            // Pending window messages are processed before and after a 100 ms pause, and then
            // every editor is rebuilt from the current selection while ForcingRefresh is true; the
            // editor that sent this event is replaced as part of that rebuild.
            if (forceRefresh)
            {
                Application.DoEvents();
   
                Thread.Sleep(100);  

                Application.DoEvents();

                ForcingRefresh = true;
                ForceUpdate();
                ForcingRefresh = false;
            }
            if (lightRefresh)
            {
                // Rather than rebuilding the editors, the selection is published as an
                // ObjectLightRefresh event for other listeners.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.ObjectLightRefresh, this, _selectedObjects.ToArray());
            }
		}

        protected virtual void OnValueChanged(string name)
        {
            if (ValueChanged != null)
                ValueChanged(this, new ValueChangedEventArgs(name));
        }

        /// <summary>
        /// Throws if the type has no public property with this name; inherit is false.
        /// </summary>
        protected virtual bool TestAttribute(Type t, string name, Type attribut)
        {
            return t.GetProperty(name).GetCustomAttributes(attribut, false).Length != 0;
        }

        protected virtual void SetValueToType(object value, Type t, string name, object o)
        {
            PropertyInfo pi = t.GetProperty(name);
            // Convert.ChangeType adapts the editor's value to the property type, so the string "3"
            // can be stored into an int; a value it cannot convert throws and no value is set.
            pi.SetValue(o, Convert.ChangeType(value, pi.PropertyType), null);
        }

        protected virtual EditableAttribute GetEAfromType(Type t, string name, object o)
        {
            // The first EditableAttribute on the property is used, or null when there is none, and
            // pi_ValueChanged then takes the plain set path.
            object[] eas = t.GetProperty(name).GetCustomAttributes(typeof(EditableAttribute), false);
            if (eas.Length != 0)
                return (EditableAttribute)eas[0];
            return null;
        }


		/// <summary>
		/// Provede vyèištìní všeho, co se naèetlo pøi zadání nového objektu
		/// </summary>
		public virtual void Clear()
		{
			// Empties the group, control and property maps; LoadObjects calls it before each
			// rebuild and Dispose calls it too.
			_groups.Clear();
			_ctrs.Clear();
			_props.Clear();
		}

		public void ForceUpdate()
		{
			// Rebuilds the editors from the current selection and then repaints the control.
			LoadObjects();
			Refresh();
		}

		private void LoadProperties()
		{
			// Counting example: with A exposing Width and Height and B exposing only Width, the
			// result is Width:2 and Height:1, so only Width gets an editor.
			_props.Clear();
			// 1. z objektu si vybereme všechny properties
			foreach (object o in _selectedObjects)
			{
				Type type = o.GetType();
                foreach (PropertyDesc pd in GetDescFromType(type, o))
                {
                    if (_props.ContainsKey(pd))
                        _props[pd]++;
                    else
                        _props.Add(pd, 1);
                }
            }
        }
        #endregion

        protected virtual IEnumerable<PropertyDesc> GetDescFromType(Type t, object o)
        {
            // 1. z objektu si vybereme všechny properties
            foreach (PropertyInfo pi in t.GetProperties())
            {
                // Write-only properties are skipped because their current values could not be
                // shown.
                if (!pi.CanRead)
                    continue;

                object[] eas = pi.GetCustomAttributes(typeof(EditableAttribute), true);
                // 2. vybíráme pouze properties, které mají atribut EditableAttribute
                if (eas == null || eas.Length == 0)
                {
                    continue;
                }

                // When several EditableAttributes are present, the first one returned is used.
                EditableAttribute ea = eas[0] as EditableAttribute;

                // Objects implementing IPropertyGridQuery can hide individual properties at run
                // time.
                if (o is IPropertyGridQuery && !((IPropertyGridQuery)o).ShowProperty(pi.Name))
                    continue;
                
                PropertyDesc pd = new PropertyDesc(pi.Name, pi.PropertyType, ea, pi.CanWrite);
                yield return pd;
            }
        }

        /// <summary>
        /// Vyvolá naèíntání vlastností pro jednotlivé grupy, následné vytvoøení a naplnìní grupy
        /// </summary>
        protected virtual void LoadObjects()
        {
            // Rebuild order: suspend drawing, clear the maps, count the properties, create and
            // group one editor per shared property, resume drawing, then raise LoadFinished.
            SuspendDraw();

            Clear();

            LoadProperties();

            // 4. cyklus pøes vlastnosti z atributu
            EditableAttribute ea;
            int group;
            Control tb = null;
            PropertyDesc pd;

            AttributeEvents.AttributeEventsDictionary attribEvents = new AttributeEvents.AttributeEventsDictionary();

            foreach (KeyValuePair<PropertyDesc, int> kvPair in _props)
            {
                // With an empty selection _props is empty as well, so no editor is built.
                if (kvPair.Value != _selectedObjects.Count)
                    continue;

                pd = kvPair.Key;
                ea = null;
                group = 0;
                ea = pd.EditableAttribute;
                // The group caption is the category looked up through LRS, while the raw category
                // is also passed to AddGroup.
                group = AddGroup(Singleton<LRS>.Instance["PropGrid", ea.Category, ea.Category], ea.Category);
                // Attribute events are registered in this dictionary during one rebuild, so
                // editors created in the same pass can be wired to each other by event name.
                IPropertyBarControlBase editor = CreateControlFromType(pd, attribEvents);

                tb = editor as Control;
                if (tb == null)
                    throw new ArgumentException("nepodarilo se zjistit typ, nebo neni Control");

                // pi_ValueChanged depends on this Name being the property name.
                tb.Name = pd.Name;

                if (editor != null)
                {
                    editor.ValueChanged += new EventHandler(pi_ValueChanged);

                    Control iisc = GetItemBaseControl(ea, tb);

                    AddControlToGroup(group, iisc, ea);
                    _ctrs.Add(pd.EditableAttribute.Category + "_" + pd.Name, tb);
                }                
            }

			ResumeDraw();
			
			//jen z duvodu lepsiho naplneni groupy (vyhnuti se vizualnim nepovlakum pri prsvnim refresh)
			_firstRepaintAfterLoad = true;
			OnLoadFinished();
			// ForceUpdate repaints in any case; here a Refresh is needed only when the selection
			// is empty.
			if (_selectedObjects.Count == 0)
				Refresh();
		}

		#region Event LoadFinished
		public event EventHandler LoadFinished;

		protected void OnLoadFinished()
		{
			if (LoadFinished != null)
				LoadFinished(this, new EventArgs());
		}
		#endregion

		protected virtual Control GetItemBaseControl(EditableAttribute ea, Control innerctrl)
		{
			// The label and tooltip go through LRS only when the attribute is LRSable; a blank
			// description gives an empty tooltip.
			string label = ea.LRSable ? Singleton<LRS>.Instance["PropGrid", ea.Name, ea.Name] : ea.Name;
			string ctip = !string.IsNullOrWhiteSpace(ea.Description) ? ea.LRSable ? Singleton<LRS>.Instance["PropGrid", ea.Description, ea.Description] : ea.Description : "";
			if (!_2RowCtrls)
				return new labCtrl(label, ctip, innerctrl, Col1Width);
			else
				return new labCtrl_2Row(label, ctip, innerctrl);
		}

        /// <summary>
		/// Provede naètení všech hodnot do control±
		/// </summary>
		public void UpdateValues()
		{
			_duringUpdateValues = true;

			foreach(PropertyDesc pd in _props.Keys)
			{
				string key = pd.EditableAttribute.Category+"_"+pd.Name;
				if(_ctrs.ContainsKey(key))
				{
                    var pictrl = _ctrs[key] as IPropertyBarControlBase;
                    if (pictrl != null)
                        pictrl.SetValue(GetValue(pd), _selectedObjects.ToArray());
				}
			}
            _duringUpdateValues = false;

		}

		/// <summary>
		/// Vytvoøí vhodný ovládací prvek dle typu property
		/// </summary>
        protected IPropertyBarControlBase CreateControlFromType(PropertyDesc pd, AttributeEvents.AttributeEventsDictionary attributeEvents)
        {
            IPropertyBarControlBase ipb = null;
            Type editor = null;
            if (pd.EditableAttribute.Editor != "")
            {
                editor = Type.GetType(pd.EditableAttribute.Editor, true, true);
                ipb = (IPropertyBarControlBase)Activator.CreateInstance(editor);
            }

            if (editor == null)
            {
                if (pd.Typ.IsEnum)
                {
                    ipb = new PIEnumCombo(pd.Typ);
                }
                else
                {
                    if (pd.Typ == typeof(Boolean))
                        ipb = new PICheckBox();
                    else if (pd.Typ == typeof(FlexColor))
                        ipb = new PIColorPicker();
                    else if (pd.Typ == typeof(QUADATO.Harness.Core.Props.Collections.ValueHolderList))
                        ipb = new nLabCtrl();
                    else if (pd.Typ == typeof(QUADATO.Harness.Core.Props.ValueHolder))
                        ipb = new n1LabCtrl();
                    else if (pd.Typ == typeof(Point3))
                        ipb = new LabTriadVector3();
                    else if (pd.Typ == typeof(Vector3))
                        ipb = new LabTriadVector3();
                    else if (pd.Typ == typeof(Point2))
                        ipb = new Lab2Point2();
                    else if (pd.Typ == typeof(FlexLocation))
                        ipb = new QUADATO.Harness.Primitives.Editors.TextAlignment.ComboBoxLocationPicker();
                    else if (pd.Typ == typeof(FlexAlignment))
                        ipb = new QUADATO.Harness.Primitives.Editors.TextAlignment.AlignmentPicker();
                    else if (pd.Typ == typeof(FlexSpacing))
                        ipb = new QUADATO.Harness.Primitives.Editors.TextAlignment.TextSpacingPicker();
                    else if (pd.Typ == typeof(FlexFont))
                        ipb = new PropEditors.FontEditor();
                    else if (pd.Typ == typeof(PGTreeData))
                        ipb = new PITreeView();
                    else
                        ipb = new PITextBox(pd.Typ);
                }
            }

            {
                // Editors that send or receive attribute events are registered under each event
                // name listed in the attribute; a null list registers nothing.
                AttributeEvents.IAttributeEventSender sender;
                if ((sender = ipb as AttributeEvents.IAttributeEventSender) != null)
                {
                    var senderruns = pd.EditableAttribute.SendEvents;
                    foreach (var evt in senderruns ?? Enumerable.Empty<string>())
                        attributeEvents.AddSender(evt, sender);
                }
                AttributeEvents.IAttributeEventReciever reciever;
                if ((reciever = ipb as AttributeEvents.IAttributeEventReciever) != null)
                {
                    var recieverruns = pd.EditableAttribute.RecieveEvents;
                    foreach (var evt in recieverruns ?? Enumerable.Empty<string>())
                        attributeEvents.AddReciever(evt, reciever);
                }
            }

            {
                // Each "Name=Value" constraint sets a property on the editor, so "Maximum = 10" is
                // trimmed and converted to Maximum's type. Entries without exactly one '=', and
                // names that are missing or read-only on the editor, are skipped.
                var constraints = pd.EditableAttribute.Constraints;
                foreach (string contstraintPair in constraints ?? Enumerable.Empty<string>())
                {
                    string[] nameValue = contstraintPair.Split('=');
                    if (nameValue.Length == 2)
                    {
                        string propertyName = nameValue[0].Trim();
                        string propertyValue = nameValue[1].Trim();
                        var pinfo = ipb.GetType().GetProperty(propertyName);
                        if (pinfo != null && pinfo.CanWrite)
                        {
                            pinfo.SetValue(ipb, Convert.ChangeType(propertyValue, pinfo.PropertyType));
                        }
                    }
                }
            }

            if (ipb is IPropertyBarControlUnitClass)
                //vytvoøení bindingu mezi různými typy třídy UnitClass                
                ((IPropertyBarControlUnitClass)ipb).SetUpUnitClass(pd.EditableAttribute.UnitClass);

            if (ipb != null)
            {
                // The editor gets one value per selected object and the objects themselves before
                // ReadOnly is applied.
                ipb.SetValue(GetValue(pd), _selectedObjects.ToArray());
                ipb.ReadOnly = !pd.Writable || pd.EditableAttribute.ReadOnly;
            }

            return ipb;
        }

        /// <summary>
        /// The base class has no groups: it returns -1, and AddControlToGroup discards the row;
        /// subclasses provide the layout.
        /// </summary>
        protected virtual int AddGroup(string name, string eacat)
        {
           return -1;
        }
    
        protected virtual void AddControlToGroup(int group, Control c, EditableAttribute ea)
        {
        }

		/// <summary>
		/// Naète danou hodnotu z jednotlivých objektù do pole objektù 
		/// </summary>
		protected object[] GetValue(PropertyDesc pi)
		{
			if (_selectedObjects.Count == 0)
				return null;
			
			var ret = new List<object>(_selectedObjects.Count);
			foreach (object obj in _selectedObjects)
			{
				Type type = obj.GetType();
				ret.Add(GetValueFromType(type, pi.Name, obj));
			}
			return ret.ToArray();
		}

        protected virtual object GetValueFromType(Type t, string name, object o)
        {
            return t.GetProperty(name).GetValue(o, null);
        }

		#region Resizing
		private bool _cursorChanged;
		private bool _resizing;

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!_2RowCtrls)
			{
				// With Col1Width 72, the splitter cursor appears only for X from 72 to 74.
				if (e.X < Col1Width + 3 && e.X > Col1Width - 1)
				{
					if (!_cursorChanged)
					{
						this.Cursor = System.Windows.Forms.Cursors.VSplit;
						_cursorChanged = true;
					}
				}
				else
				{
					if (_cursorChanged)
					{
						this.Cursor = System.Windows.Forms.Cursors.Default;
						_cursorChanged = false;
					}
				}
			}
			// While dragging, the old guide line is erased, the width is moved to just right of
			// the mouse and the new line is drawn; the width is not clamped.
			if (_resizing)
			{
				DL();
				Col1Width = e.X + 1;
				DL();
				ResizeItems();
			}
		}

		/// <summary>
		/// Draws a reversible gray line at the column edge; drawing it a second time in the same
		/// place erases it, so calls come in pairs.
		/// </summary>
		private void DL()
		{
			Point p1, p2;
			p1 = this.PointToScreen(new Point(Col1Width, 0));
			p2 = this.PointToScreen(new Point(Col1Width, this.Height));
			System.Windows.Forms.ControlPaint.DrawReversibleLine(p1, p2, Color.Gray);
		}

		private void ResizeItems()
		{
			// Walks only two levels, the direct children and their children, updating the label
			// width of each labCtrl; labCtrl_2Row rows are not resized.
			foreach (object o in this.Controls)
			{
				foreach (Control c in ((Control)o).Controls)
				{
					if (c is labCtrl)
						(c as labCtrl).LabSize = Col1Width;
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// A drag starts only when the mouse is over the splitter zone, where the cursor was
			// switched.
			if (_cursorChanged)
			{
				_resizing = true;
				DL();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (_resizing)
			{
				_resizing = false;
				// Erases the last guide line; the width has already been applied during the move.
				DL();
			}
		}
		#endregion
	}
}
