/*
 * Shows the public, EditableAttribute-marked properties shared by the selected objects as a
 * grouped, two-column WinForms editor, and turns every edit into an undoable command. Setting
 * SelectedObjects calls SetUpSelectedObjects, which runs LoadProperties (reflection via
 * GetDescFromType, keeping only properties found on every object) and then LoadStructure (a fresh
 * PG_Profile whose editor controls are added, laid out by PositionControls and then painted by
 * DoPaint). DoPaint also records the header, button, label and UVP-marker rectangles that the
 * mouse handlers hit-test, so hit testing only works after a paint. An edited control's
 * ValueChanged reaches pi_ValueChanged, which writes the value to each object, runs the command
 * through the invoker, re-renders the graphics control and raises ValueChanged. The _suspendReload
 * counter, the splitter position (saved to settings in DPI-independent units) and the UVP context
 * menu are shared state that the mouse and event handlers read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Primitives.Previews;

namespace QUADATO.Harness.AppCore.PropGrid {
    /// <summary>
    /// A control for displaying and editing the properties of the objects selected in the Graphics control 
    /// (or otherwise assigned to the Property Grid's SelectedObject(s) property), 
    /// similar to PropertyGrid, only with some additional features.
    /// Includes UVP (user-value properties) support.
    /// </summary>
    public class PropGrid : Control, IPropertyReflectionEditor {
        #region fields
        /// <summary>
        /// A delay for when the new selection is loaded.
        /// Usually, only task of this time is to avoid the unwanted time
        /// when a 1-element SelectedObjects are changed to 2-element and so on
        /// in quick succession when elements are selected in the Graphics control.
        /// </summary>
        private Timer timer = new Timer();
        /// <summary>
        /// Timer used to show a tooltip after a few moments of hover.
        /// </summary>
        private Timer _hoverTimer = new Timer();
        /// <summary>
        /// Used to show the tooltips for long labels.
        /// </summary>
        private ToolTip _tooltip;
        /// <summary>
        /// Active profile displayed.
        /// </summary>
        private PG_Profile _pgActiveProfile = null;
        /// <summary>
        /// The list of all profiles (only one is displayed at any time).
        /// </summary>
        private Dictionary<String, PG_Profile> _pgProfiles;
        /// <summary>
        /// Used to create the original controls, so they don't have to always create new.
        /// </summary>
        private PropGridControlCache _cache = new PropGridControlCache();

        /// <summary>
        /// Set once in the constructor; when true the constructor returns early, so _painter, the
        /// lists and the menu stay null and members that touch them check this flag first.
        /// </summary>
        private Boolean __designer;
        /// <summary>
        /// True while SetUpSelectedObjects rebuilds the profile, so OnPaint does not draw a
        /// half-built structure.
        /// </summary>
        private Boolean __loading;

        /// <summary>
        /// Descriptions common to every selected object, rebuilt by LoadProperties and used both to
        /// build the profile and to reload its values.
        /// </summary>
        private List<PropertyDesc> _propDescriptions;
        private List<object> _selectedObjects;
        /// <summary>
        /// The graphics control given to Init; used to construct commands and re-rendered after
        /// each edit.
        /// </summary>
        private IGraphicsControl _grControl;
        private CommandInvoker _invoker;
        private bool _useHeader = true;
        private BasePainter _painter;
        /// <summary>
        /// When null, pi_ValueChanged uses a plain CmdPropertyStorage; otherwise an instance of
        /// this type is created with the graphics control as its only constructor argument.
        /// </summary>
        private Type _commandType = null;
        private bool _redrawOnSplit = false;
        /// <summary>
        /// Width of the label column in pixels, measured from the inner edge of the group
        /// (GrpPaddingX + GrpBorderSize); editor controls start to the right of it.
        /// </summary>
        private int _splitter = 0;
        private PreviewManager _previewManager1;
        /// <summary>
        /// True while the cursor shows VSplit over the splitter; OnMouseDown only starts a drag
        /// when this is set.
        /// </summary>
        private bool _cursorChanged;
        /// <summary>
        /// True between a mouse down on the splitter and the following mouse up.
        /// </summary>
        private bool _resizing;
        /// <summary>
        /// Cursor position recorded when the hover timer was armed; HoverTimer_Tick compares it
        /// with the current position.
        /// </summary>
        private Point _hoverPoint;
        /// <summary>
        /// Label rectangle whose tooltip is shown; leaving it ends the hover.
        /// </summary>
        private Rectangle _hoverRect;
        /// <summary>
        /// While true, mouse moves no longer re-record the hover point, so the tooltip stays until
        /// the cursor leaves _hoverRect.
        /// </summary>
        private bool _hovering;
        #endregion

        /// <summary>
        /// Gets or sets the height value.
        /// </summary>
        public int iHeight { get; set; }

        /// <summary>
        /// Raised after a property value has been changed through the grid.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        /// <summary>
        /// Raises the <see cref="ValueChanged"/> event.
        /// </summary>
        /// <param name="name">Name of the changed property.</param>
        protected virtual void OnValueChanged(string name) {
            // Raised without a null check on the arguments; name is the edited control's Name,
            // which equals the property name.
            if (ValueChanged != null)
                ValueChanged(this, new ValueChangedEventArgs(name));
        }

        #region ctors
        /// <summary>
        /// Creates a new instance of the <see cref="PropGrid"/> control.
        /// </summary>
        public PropGrid() {

            // In the designer nothing below runs, so the control stays an empty shell there.
            __designer = Core.Utils.Utils.IsInDesigner();
            if (__designer) return;

            _pgProfiles = new Dictionary<string, PG_Profile>();
            _selectedObjects = new List<object>();
            _painter = new BasePainter();
            _propDescriptions = new List<PropertyDesc>();

            // User painting with double buffering; ResizeRedraw makes each Height change in
            // DoPaint trigger another paint.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // The stored setting is DPI-independent; it is scaled by the X ratio, e.g. a saved 150
            // at ratio 1.5 gives a 225-pixel splitter. OnMouseUp divides it back before saving.
            _splitter = (int)(Core.Settings.Settings.Common.PropGridSplitterPosition * Core.Utils.Utils.GetDPI_XRatio(this));

            // Each tick reloads the selection once and then disables the timer.
            timer.Tick += t_Tick;
            timer.Interval = 300;

            // 600 ms of standing still over a label before its tooltip appears.
            _hoverTimer.Interval = 600;
            _hoverTimer.Tick += HoverTimer_Tick;

            // Both registrations are undone in Dispose so the singleton provider stops calling
            // this control.
            Singleton<EventProvider>.Instance.RegisterAfter(NamedEvents.Settings_Changed, OnSettingsChanged);
            Singleton<EventProvider>.Instance.Register(NamedEvents.PropGrid_Reload, OnReloadPropGrid);

            #region uvp editing items
            // Context menu for UVP formulas; shown by a right-click in OnMouseClick, and its
            // handlers act on editedItem.
            cmStrip = new ContextMenuStrip();
            mnEdit = cmStrip.Items.Add("Edit");
            mnEdit.Click += cmnEditUvp_Click;
            mnClear = cmStrip.Items.Add("Clear");
            mnClear.Click += cmnClearUvp_Click;
            #endregion
        }
        #endregion

        /// <summary>
        /// Reloads only the values of the named property (and of RefDes when Name changes) without
        /// rebuilding controls; nothing happens when no profile is loaded.
        /// </summary>
        public void OnPropertyChange(string nameProperty) {
            var names = new List<string>{nameProperty};
            // A Name change also refreshes RefDes, so both rows show current values.
            if (names.Contains("Name")) names.Add("RefDes");
            if (_pgActiveProfile != null) {
                _pgActiveProfile.LoadValues(
                    _propDescriptions.FindAll(prop => {
                        return (names.Contains(prop.Name));
                    }),
                    _selectedObjects);
            }
        }

        #region methods
        /// <summary>
        /// Initializes the Property Grid by assigning to it the command invoker 
        /// and the <see cref="IGraphicsControl"/>.
        /// </summary>
        /// <param name="Invoker">A command invoker.</param>
        /// <param name="View">The Graphics control.</param>
        public void Init(CommandInvoker Invoker, IGraphicsControl View) {
            // Must run before any edit, since pi_ValueChanged builds commands from _grControl and
            // executes them through _invoker. Parent must already be set, because
            // OnSettingsChanged reads Parent.BackColor.
            _invoker = Invoker;
            _grControl = View;
            OnSettingsChanged(null, null);
            _tooltip = new ToolTip();
            // Starts almost flat; DoPaint later sets the height to fit the painted groups.
            Height = 3;
        }

        /// <summary>
        /// Gets or sets the objects whose properties are displayed and edited.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Object[] SelectedObjects {
            // Returns a copy, so changing the returned array does not change the selection.
            get { return _selectedObjects.ToArray(); }
            set {
                // A null assignment is treated as an empty selection.
                if (value == null) value = new Object[] { };
                foreach (var o in value) {
                    // All items are checked before the list is cleared, so a rejected array leaves
                    // the previous selection in place.
                    if (o == null) throw new ArgumentException("No item in the array can be null", "value");
                }
                _selectedObjects.Clear();
                _selectedObjects.AddRange(value);

                // Rebuilds at once unless a SuspendForceReload is active, in which case the grid
                // keeps its old contents.
                ForceUpdateValues();
            }
        }

        /// <summary>
        /// Validated UVP contexts.
        /// </summary>
        private IEnumerable<string> _uvpContexts;

        /// <summary>
        /// Validated UVP contexts.<br/>
        /// Allowed values:<br/>
        /// "Document"<br/>
        /// "Project"
        /// </summary>
        public IEnumerable<string> UvpContexts {
            get {
                return _uvpContexts;
            }
            set {
                // A null or empty set hides the UVP markers and disables the UVP context menu and
                // double-click editing.
                _uvpContexts = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ICommand"/> type used to store the changes in properties.
        /// </summary>
        public Type CommandType {
            get {
                return _commandType;
            }
            set {
                // pi_ValueChanged casts the created instance to CmdPropertyStorage and passes the
                // graphics control to its constructor, so the type has to support both.
                _commandType = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating if the parts of the <see cref="PropGrid"/> control 
        /// should be redrawn when the splitter control is dragged.
        /// If true, the parts of the control will move with the mouse cursor, 
        /// otherwise a line will be drawn.
        /// </summary>
        [DefaultValue(false)]
        public Boolean RedrawOnSplit {
            get {
                return _redrawOnSplit;
            }
            set {
                // Read by OnMouseMove to resize and repaint during the drag, and by OnMouseUp to
                // resize only once at the end.
                _redrawOnSplit = value;
            }
        }

        /// <summary>
        /// Switch on or off the group titlebar.
        /// </summary>
        public Boolean UseHeader {
            get {
                return _useHeader;
            }
            set {
                _useHeader = value;
                // Only switching the header off changes the painter: padding, header height and
                // border drop to zero so groups pack tightly; setting true does not change them.
                if (!_useHeader) {
                    // In the designer _painter is null.
                    if (__designer) return;
                    _painter.GrpPaddingY = 0;
                    _painter.HeaderH = 0;
                    _painter.GrpBorderSize = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets the X coordinate of the splitter control that is between 
        /// the labels and the controls for input.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Int32 Splitter {
            get {
                return _splitter;
            }
            set {
                // The new value takes effect at the next layout or paint; no repositioning happens
                // here.
                _splitter = value;
            }
        }

        /// <summary>
        /// Clears the current selection and controls.
        /// </summary>
        public void Clear() {
            // Does nothing when no profile is loaded, so the selection list is then left
            // unchanged.
            if (_pgActiveProfile != null) {
                ClearControls();
                _pgActiveProfile.Clear();
                _selectedObjects.Clear();
                _pgActiveProfile = null;
            }
        }
        #endregion

        #region helper methods
        /// <summary>
        /// The collection of property descriptions for the editable properties of all selected objects 
        /// is built from this method.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        protected virtual IEnumerable<PropertyDesc> GetDescFromType(Type type, object obj) {
            // Yields descriptions lazily for each readable public property carrying
            // EditableAttribute (inherited attributes included). An IPropertyGridQuery object can
            // hide whole categories or single properties and replace the attribute; a UVC
            // descriptor is attached when the class is UVC-marked and the property has
            // UvcPropertyAttribute.
            foreach (PropertyInfo pi in type.GetProperties()) {
                if (pi.CanRead) {
                    Object[] atts = pi.GetCustomAttributes(typeof(EditableAttribute), true);
                    if ((atts != null) && (atts.Length > 0)) {
                        // Only the first EditableAttribute found is used.
                        EditableAttribute ea = atts[0] as EditableAttribute;

                        IPropertyGridQuery m = obj as IPropertyGridQuery;
                        if (m != null) {
                            if (m.ShowPropertiesCategory(ea?.Category) == false
                                || m.ShowProperty(pi.Name) == false)
                                continue;
                            // The object may return a changed attribute for this property, and
                            // that attribute is the one the description keeps.
                            ea = m.AlterAttribute(ea, pi.Name);
                        }
                        // Read-only properties are still listed; CanWrite goes into the
                        // description.
                        PropertyDesc pd = new PropertyDesc(pi.Name, pi.PropertyType, ea, pi.CanWrite);

                        var parentType = type;
                        // The marker is tested on the runtime type passed in, not on the declaring
                        // type of the property.
                        if (UvcClassAttribute.IsClassMarked(parentType)) {
                            atts = pi.GetCustomAttributes(typeof(UvcPropertyAttribute), true);
                            if ((atts != null) && (atts.Length > 0)) {
                                var upa = atts[0] as UvcPropertyAttribute;
                                var m2 = obj as IUvcManaged;
                                if (m2 != null) {
                                    // Looked up by the attribute's Name, not by the property name,
                                    // and only for IUvcManaged objects.
                                    pd.UvcPropertyDescriptor = m2.UvcManager.GetUvcPropertyDescriptorByAttributeName(upa?.Name);
                                }
                            }
                        }
                        // Being an iterator, nothing runs until LoadProperties enumerates the
                        // result.
                        yield return pd;
                    }
                }
            }
        }

        /// <summary>
        /// Tests if the property belongs to a specific attribute.
        /// </summary>
        /// <param name="t"></param>
        /// <param name="name"></param>
        /// <param name="attribut"></param>
        /// <returns></returns>
        protected virtual Boolean TestAttribute(Type t, String name, Type attribut) {
            // Looks the property up by name and reports whether the given attribute type is
            // present. If the type has no public property of that name, GetProperty returns null
            // and the call throws.
            Object[] atts = t.GetProperty(name).GetCustomAttributes(attribut, false);
            return atts.Length > 0;
        }

        /// <summary>
        /// Gets the value of the property.
        /// </summary>
        /// <param name="t"></param>
        /// <param name="name"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        protected internal static object GetValueFromType(Type t, String name, object o) {
            // The null-conditional makes a missing property return null instead of throwing.
            return t.GetProperty(name)?.GetValue(o, null);
        }

        /// <summary>
        /// Sets the value of the property.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="t"></param>
        /// <param name="name"></param>
        /// <param name="o"></param>
        protected virtual void SetValueToType(Object value, Type t, String name, Object o) {
            // Convert.ChangeType adapts the value to the property type, e.g. a string "5" set into
            // an Int32 property becomes 5. Any failure is shown in a message box and logged rather
            // than thrown, so callers continue with the next object.
            try {
                PropertyInfo pi = t.GetProperty(name);
                pi.SetValue(o, Convert.ChangeType(value, pi.PropertyType), null);
            } catch (Exception ex) {
                FlexMessageBox.Error("Controls", "value_cannot_be_set");
                Log.WriteException(ex, true);
            }
        }

        /// <summary>
        /// Gets the <see cref="EditableAttribute"/>.
        /// </summary>
        /// <param name="t"></param>
        /// <param name="name"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        protected virtual EditableAttribute GetEditableAttributeFromType(Type t, String name, object o) {
            // Only attributes declared on this property are checked; returns the first one or
            // null.
            Object[] atts = t.GetProperty(name).GetCustomAttributes(typeof(EditableAttribute), false);
            if (atts.Length > 0)
                return (EditableAttribute)atts[0];
            else
                return null;
        }

        /// <summary>
        /// Nesting counter: while above zero, SetUpSelectedObjects returns without rebuilding.
        /// </summary>
        protected int _suspendReload = 0;
        public bool SuspendForceReload() {
            // True only for the outermost call (counter was 0), so a caller can tell whether it
            // started the suspension.
            return (_suspendReload++) == 0;
        }

        public void ResumeForceReload() {
            _suspendReload--;
            // Clamped so extra Resume calls cannot leave the counter negative.
            if (_suspendReload < 0) _suspendReload = 0;
        }

        #endregion

        #region overrides
        /// <summary>
        /// Sizes the controls when the control is resized.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            if (_pgActiveProfile != null) {
                foreach (PG_Group sBox in _pgActiveProfile) {
                    foreach (PG_Item pi in sBox) {
                        // Stretches each editor to the right inner edge, e.g. Width 300, Left 120,
                        // border 1, padding 4 gives a width of 175.
                        pi.Ctr.Width = Width - pi.Ctr.Left - _painter.GrpBorderSize - _painter.GrpPaddingX;
                    }
                }
            }
        }

        /// <summary>
        /// Handles three things in turn: splitter hit-testing, dragging the splitter, and arming
        /// the hover tooltip.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);

            if (!_resizing) {
                // Splitter X in client coordinates.
                int newX = _painter.GrpPaddingX + _painter.GrpBorderSize + _splitter;
                // The hit zone is two pixels wide, e.g. newX 155 matches e.X 154 and 155.
                if ((e.X < newX + 1) && (e.X > newX - 2)) {
                    if (!_cursorChanged) {
                        Cursor = Cursors.VSplit;
                        _cursorChanged = true;
                    }
                } else {
                    if (_cursorChanged) {
                        Cursor = Cursors.Default;
                        _cursorChanged = false;
                    }
                }
            } else {
                // The reversible line is XOR-drawn, so drawing at the old position erases it
                // before the splitter moves and the final call draws it again.
                DrawLine();
                _splitter = (e.X - _painter.GrpPaddingX - _painter.GrpBorderSize);

                // Keeps at least 2 pixels of label column and 4 pixels for the editors on the
                // right.
                if (_splitter < 2) _splitter = 2;
                if (_splitter > Width - _painter.GrpPaddingX - _painter.GrpBorderSize - 4)
                    _splitter = Width - _painter.GrpPaddingX - _painter.GrpBorderSize - 4;

                // Live mode moves the editors with the cursor; otherwise only the line moves until
                // mouse up.
                if (_redrawOnSplit) {
                    MouseSizeControls();
                    Refresh();
                }
                DrawLine();
            }

            // Outside a hover, each move records the point. Enabling an already running timer does
            // not restart it, so the tick checks whether the cursor still sits on the latest
            // recorded point.
            if (!_hovering) {
                _hoverPoint = e.Location;
                if (!_hoverTimer.Enabled)
                    _hoverTimer.Enabled = true;
            }

            // Leaving the hovered label ends the hover: the tooltip is shown with no text and the
            // timer is rearmed.
            if (_hovering && !_hoverRect.Contains(e.Location)) {
                if (_tooltip != null)
                    _tooltip.Show(null, this);
                if (!_hoverTimer.Enabled)
                    _hoverTimer.Enabled = true;
                _hovering = false;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            // A press only starts a drag when the cursor is already over the splitter; the first
            // line is drawn here so the later XOR calls pair up.
            if (_cursorChanged) {
                _resizing = true;
                DrawLine();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            if (_resizing) {
                _resizing = false;
                // Erases the last line before laying out the editors again.
                DrawLine();
                if (!_redrawOnSplit)
                    MouseSizeControls();
                Refresh();

                Cursor = Cursors.Default;
                _cursorChanged = false;
                // Divided by the DPI ratio so the saved value matches the scaling in the
                // constructor, e.g. 225 / 1.5 = 150.
                Core.Settings.Settings.Common.PropGridSplitterPosition = (int)(_splitter / Core.Utils.Utils.GetDPI_XRatio(this));
            }
        }

        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            // Stops a pending tooltip once the cursor leaves the control.
            _hoverTimer.Enabled = false;
        }

        protected override void OnMouseClick(MouseEventArgs e) {
            base.OnMouseClick(e);
            if (_pgActiveProfile != null) {
                foreach (PG_Group sBox in _pgActiveProfile) {
                    // A click inside a group's expand button toggles it and re-lays out the items;
                    // ButtonRect comes from the last DoPaint.
                    if (sBox.ButtonRect.Contains(e.Location)) {
                        sBox.Expanded = !sBox.Expanded;
                        PositionControls();
                        Refresh();
                    }
                    // Checked for every group, so the menu opens for whichever item's UVP marker,
                    // or UVP-allowed label, was right-clicked.
                    if (e.Button == MouseButtons.Right) {
                        foreach (PG_Item pi in sBox) {
                            if ((pi.UvcRect.Contains(e.Location)) || (pi.LabelRect.Contains(e.Location) && pi.UvpAllowed)) {
                                if ((_uvpContexts != null) && (_uvpContexts.Count() > 0)) {
                                    // Remembered for the menu handlers, which reset it after
                                    // acting.
                                    editedItem = pi;
                                    // Clear is disabled when the item has no formula.
                                    mnClear.Enabled = (pi.UvpValue == string.Empty) ? false : true;
                                    cmStrip.Show(PointToScreen(e.Location));
                                }
                            }
                        }
                    }
                }
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e) {
            base.OnMouseDoubleClick(e);
            if (_pgActiveProfile != null) {
                foreach (PG_Group pgGroup in _pgActiveProfile) {
                    // A double-click on a header toggles that group and stops, so nothing else is
                    // tested.
                    if (pgGroup.HeaderRect.Contains(e.Location)) {
                        pgGroup.Expanded = !pgGroup.Expanded;
                        PositionControls();
                        Refresh();
                        return;
                    }

                    foreach (PG_Item pgItem in pgGroup) {
                        // Double-clicking a UVP marker or a UVP-allowed label opens the formula
                        // dialog directly, without the context menu.
                        if ((pgItem.UvcRect.Contains(e.Location)) || (pgItem.LabelRect.Contains(e.Location) && pgItem.UvpAllowed))
                            if ((_uvpContexts != null) && (_uvpContexts.Count() > 0)) {
                                HandleUvpEditedItem(pgItem);
                            }
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            // Skipped during a rebuild so rectangles are not computed from a profile that is only
            // half loaded.
            if (__loading) return;
            if (!__designer && _pgActiveProfile != null) {
                DoPaint(e.Graphics);
            } else base.OnPaint(e);
        }

        protected override void Dispose(bool disposing) {
            // Timers are disposed first so no tick runs against a control being torn down.
            if (_hoverTimer != null) _hoverTimer.Dispose();
            if (timer != null) timer.Dispose();

            Singleton<EventProvider>.Instance.DeRegisterAfter(NamedEvents.Settings_Changed, OnSettingsChanged);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.PropGrid_Reload, OnReloadPropGrid);

            if (_tooltip != null) _tooltip.Dispose();
            // Clear detaches ValueChanged handlers and removes child controls before the cache is
            // disposed.
            if (_pgActiveProfile != null) Clear();
            _grControl = null;
            _invoker = null;

            #region dispose items
            if (cmStrip != null) {
                cmStrip.Dispose();
                cmStrip = null;
            }
            editedItem = null;
            #endregion

            if (_cache != null) {
                _cache.Dispose();
                _cache = null;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region priv methods
        /// <summary>
        /// Counts each PropertyDesc over all selected objects, using PropertyDesc equality as
        /// dictionary key, and keeps those seen once per object. E.g. with 3 objects, a property
        /// found on all 3 has count 3 and is kept, while one found on 2 is dropped. An empty
        /// selection yields no descriptions.
        /// </summary>
        private void LoadProperties() {
            _propDescriptions.Clear();
            Dictionary<PropertyDesc, int> pdList = new Dictionary<PropertyDesc, int>();

            //gets the list of property info's that are editable.
            foreach (object o in _selectedObjects) {
                // Get editable properties from all objects and their base classes.
                Type t = o.GetType();
                foreach (PropertyDesc pd in GetDescFromType(t,o)) {
                    if (pdList.ContainsKey(pd)) {
                        pdList[pd]++;
                        // Uvc masked properties have dynamic enum values & descriptions, depending on owner property...
                        if (UvcClassAttribute.IsClassMarked(o.GetType())
                            && pd.UvcPropertyDescriptor != null
                            && pd.UvcPropertyDescriptor.IsAssigned == false) {
                            // The stored key equal to pd carries the descriptor from an earlier
                            // object. When it differs from this object's unassigned descriptor,
                            // its UvpValue is emptied, so the formula is not shown as shared by
                            // the selection.
                            var destPd = pdList.Keys.First(o1 => o1 == pd).UvcPropertyDescriptor;
                            if (destPd != null 
                                && destPd!= pd.UvcPropertyDescriptor) {
                                destPd.UvpValue = string.Empty;
                            }
                        }
                    } else {
                        pdList.Add(pd, 1);
                    }
                }
            }
            // Kepp only condition-true elements.
            foreach (var item in pdList) {
                // Only properties present on every selected object survive.
                if (item.Value == _selectedObjects.Count) {
                    _propDescriptions.Add(item.Key);
                }
            }
            pdList.Clear();
        }

        /// <summary>
        /// Replaces the displayed profile: old controls are detached, then a new profile is built
        /// from _propDescriptions and the control cache, filled with values, added and laid out.
        /// </summary>
        private void LoadStructure() {
            if (_pgActiveProfile != null) {
                ClearControls();
            }

            // A single unnamed profile is built; _pgProfiles is not used here.
            PG_Profile pgProfile = new PG_Profile(""); // new property group. Only one is supported.
            pgProfile.Load(_propDescriptions, _cache, _grControl);
            pgProfile.LoadValues(_propDescriptions, _selectedObjects);
            _pgActiveProfile = pgProfile;

            // AddControls and PositionControls both iterate _pgActiveProfile, so it has to be
            // assigned first.
            AddControls();
            PositionControls();
        }

        /// <summary>
        /// Adds every item's control as a child in group order with consecutive tab indices, and
        /// subscribes its ValueChanged. ClearControls removes these subscriptions, keeping one
        /// handler per control across reloads.
        /// </summary>
        private void AddControls() {
            int tabIndex = 0;
            foreach (PG_Group sBox in _pgActiveProfile) {
                // We prevent overriding value, for case user explicitly shows (has).
                if (!_useHeader) sBox.Expanded = true;

                foreach (PG_Item pi in sBox) {
                    // Editors other than text and combo boxes get a transparent background so the
                    // painted group shows through.
                    if (!(pi.Ctr is TextBox) && !(pi.Ctr is ComboBox))
                        pi.Ctr.BackColor = Color.Transparent;

                    if (pi.Ctr.Visible != sBox.Expanded)
                        pi.Ctr.Visible = sBox.Expanded;
                    pi.Ctr.TabIndex = tabIndex++;
                    Controls.Add(pi.Ctr);

                    pi.Control.ValueChanged += pi_ValueChanged;
                }
            }
        }

        /// <summary>
        /// Unsubscribes the handlers and removes every child control. The cache numbering is reset
        /// even when no profile was loaded.
        /// </summary>
        private void ClearControls() {
            if (_pgActiveProfile != null) {
                foreach (PG_Group sBox in _pgActiveProfile) {
                    foreach (PG_Item pi in sBox) {
                        pi.Control.ValueChanged -= pi_ValueChanged;
                    }
                }
                Controls.Clear();
            }
            _cache.ClearNumbers();
        }
        /// <summary>
        /// Lays out the editors from top to bottom. Each group starts after the previous one plus
        /// padding, border and header height; each expanded item adds ItemPadding and then its
        /// control height minus one, so adjacent borders overlap. E.g. padding 4, border 1, header
        /// 20, item padding 2 and 21-pixel controls put the first control at y 27 and the second at
        /// y 49. Collapsed groups hide their controls and take no item space.
        /// </summary>
        private void PositionControls() {
            BasePainter p = _painter;
            int startY = 0;
            int lastY = 0;
            int newX = 0;
            foreach (PG_Group sBox in _pgActiveProfile) {
                startY = lastY + p.GrpPaddingY + p.GrpBorderSize;
                if (_useHeader)
                    startY += p.HeaderH;

                foreach (PG_Item pi in sBox) {
                    // when running UITests, forcing refresh nested controls, 
                    // performance is not important
                    if (Core.Settings.Settings.Common.UITest)
                        sBox.Expanded = true;

                    if (sBox.Expanded)
                        startY += _painter.ItemPadding;
                    //Position the labels on the left
                    newX = p.GrpPaddingX + p.GrpBorderSize;

                    // Maximized items start at the group's left edge and span the label column;
                    // the others start right of the splitter.
                    if (pi.Maximize) {
                        pi.Ctr.Location = new Point(newX, startY);
                    } else {
                        pi.Ctr.Location = new Point(newX + _splitter + p.LabelItemPadding, startY);
                    }

                    pi.Ctr.Width = Width - pi.Ctr.Left - p.GrpBorderSize - p.GrpPaddingX;

                    if (pi.Ctr.Visible != sBox.Expanded)
                        pi.Ctr.Visible = sBox.Expanded;

                    if (sBox.Expanded) {
                        startY += pi.Ctr.Height - 1;
                    }
                }
                // The next group starts below this one's last item plus vertical padding.
                lastY = startY + p.GrpPaddingY;
            }
        }

        /// <summary>
        /// Paints group backgrounds, headers, expand buttons, UVP markers and labels, and stores
        /// HeaderRect, ButtonRect, UvcRect and LabelRect for the mouse handlers. It then resizes
        /// the control to fit what was painted.
        /// </summary>
        private void DoPaint(System.Drawing.Graphics graphics) {
            _painter.Graphics = graphics;
            Rectangle rect = new Rectangle(_painter.GrpPaddingX, 0, Width - 2 * _painter.GrpPaddingX, 5);
            int StartY = 0;
            int height;
            int tempY;
            Rectangle r;

            foreach (PG_Group sBox in _pgActiveProfile) {

                //calculate group box height
                Rectangle rectGroup = new Rectangle(_painter.GrpPaddingX, 0, Width - 2 * _painter.GrpPaddingX, 5);
                // Group height is item padding top and bottom, plus the header, plus each control
                // height and padding when expanded.
                height = 2 * _painter.ItemPadding;
                if (_useHeader)
                    height += _painter.HeaderH;
                if (sBox.Expanded) {
                    foreach (PG_Item pi in sBox) {
                        height += pi.Ctr.Height + _painter.ItemPadding;
                    }
                }

                //paint group box
                rectGroup.Location = new Point(_painter.GrpPaddingX, StartY + _painter.GrpPaddingY);
                rectGroup.Height = height;
                _painter.PaintGrpBG(rectGroup);

                if (_useHeader) {
                    //paint group header
                    rectGroup.Location = new Point(_painter.GrpPaddingX + _painter.GrpBorderSize, StartY + _painter.GrpPaddingY + _painter.GrpBorderSize);
                    rectGroup.Height = _painter.HeaderH;
                    rectGroup.Width -= 2 * _painter.GrpBorderSize;

                    _painter.PaintHdrBG(rectGroup);
                    _painter.PaintHdrLabel(sBox.Label, rectGroup);
                    sBox.HeaderRect = rectGroup;

                    //paint group expand/collapse button
                    Rectangle buttonRect = new Rectangle(rectGroup.Location, new Size(12, 12));
                    // Centres the 12-pixel button vertically, e.g. HeaderH 20 gives an offset of
                    // 4, so the button covers 4 to 16.
                    buttonRect.Offset(_painter.HeaderH / 2 - 6, _painter.HeaderH / 2 - 6);
                    _painter.PaintButton(buttonRect, sBox.Expanded);
                    sBox.ButtonRect = buttonRect;
                } else {
                    // Without a header, labels start 2 pixels inside the padding.
                    rectGroup.Location = new Point(_painter.GrpPaddingX + 2, StartY + _painter.GrpPaddingY);
                }

                // Label rows begin below the header when one is shown.
                tempY = rectGroup.Top;
                if (_useHeader) {
                    tempY += rectGroup.Height;
                }

                if (sBox.Expanded) {
                    r = new Rectangle(rectGroup.Location, rectGroup.Size);
                    r.Width = _splitter;

                    foreach (PG_Item pi in sBox) {
                        // If true - it will be painted on the property bar.
                        tempY += _painter.ItemPadding;
                        r.Height = pi.Ctr.Height - 1;

                        if (!pi.Maximize) {
                            int txtLeft = 0;
                            // When UVP editing is available, a 10-pixel marker sits left of the
                            // label and the label column shrinks by 10.
                            if (pi.UvpAllowed && _uvpContexts != null && _uvpContexts.Count() > 0) {
                                txtLeft = 10;
                                r.Location = new Point(rectGroup.Left, tempY);
                                r.Height = pi.Ctr.Height - 1;
                                r.Width = txtLeft;
                                // The marker is drawn in its set state when the item has a
                                // formula.
                                _painter.PaintLabelUvc(r, (pi.UvpValue == string.Empty) ? false : true);
                                pi.UvcRect = r;
                            }
                            //Paint backgrounds
                            r.Location = new Point(rectGroup.Left + txtLeft, tempY);
                            r.Height = pi.Ctr.Height - 1;
                            r.Width = _splitter - txtLeft;
                            _painter.PaintLabelBG(r);

                            //Paint Text
                            _painter.PaintLabel(pi.Label, r);
                            // Stored for tooltip hit-testing and UVP right-click and double-click
                            // detection.
                            pi.LabelRect = r;
                        }
                        // Advances by control height minus one, the same step PositionControls
                        // uses, so labels line up with editors; maximized items advance the same
                        // way without a label.
                        tempY += r.Height;
                    }
                }
                StartY = tempY + _painter.GrpPaddingY;
            }

            // Content height plus 10, or 1 when nothing was painted. The check avoids resetting an
            // unchanged height, because each change causes another paint through ResizeRedraw.
            if (Height != StartY + 10) {
                if (StartY == 0)
                    Height = 1;
                else
                    Height = StartY + 10;
            }
        }

        /// <summary>
        /// Moves and sizes only horizontally after a splitter change; maximized items keep their
        /// position.
        /// </summary>
        private void MouseSizeControls() {
            if (_pgActiveProfile != null) {
                foreach (PG_Group sBox in _pgActiveProfile) {
                    foreach (PG_Item pi in sBox) {
                        if (!pi.Maximize) {
                            pi.Ctr.Left = _painter.GrpPaddingX + _painter.GrpBorderSize + _splitter + _painter.LabelItemPadding;
                            pi.Ctr.Width = Width - pi.Ctr.Left - _painter.GrpBorderSize - _painter.GrpPaddingX;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A function to draw line.
        /// </summary>
        private void DrawLine() {
            // Draws a vertical XOR line in screen coordinates; a second call at the same X erases
            // it. When the grid is taller than its parent, the line spans only the parent's
            // visible height.
            int newX = _painter.GrpPaddingX + _painter.GrpBorderSize + _splitter;
            Point startPoint, endPoint;
            if (Height > Parent.Height) {
                startPoint = Parent.PointToScreen(new Point(newX, 0));
                endPoint = Parent.PointToScreen(new Point(newX, Parent.Height));
            } else {
                startPoint = PointToScreen(new Point(newX, 0));
                endPoint = PointToScreen(new Point(newX, Height));
            }
            ControlPaint.DrawReversibleLine(startPoint, endPoint, Color.Gray);
        }

        /// <summary>
        /// Shows the hovered label's description for 2000 ms just below the cursor and enters hover
        /// mode, which OnMouseMove ends when the cursor leaves that label.
        /// </summary>
        private void HandleMouseHover() {
            Point p = PointToClient(Control.MousePosition);
            if (_pgActiveProfile != null) {
                foreach (PG_Group sBox in _pgActiveProfile) {
                    foreach (PG_Item pi in sBox) {
                        if (pi.LabelRect.Contains(p)) {
                            if (_tooltip != null)
                                _tooltip.Show(pi.Desc, this, p.X, p.Y + Cursor.Size.Height, 2000);
                            _hoverRect = pi.LabelRect;
                            _hovering = true;
                        }
                    }
                }
            }
        }
        #endregion

        #region uvp editing procedures
        /// <summary>
        /// Opens the formula dialog limited to the classes for the configured UVP contexts: empty
        /// for an item with no formula, otherwise with its deserialized formula. Only OK applies
        /// the serialized result.
        /// </summary>
        private void HandleUvpEditedItem(PG_Item pgItem) {
            var uvpDialog = new Forms.UvpDialog(default(UVPEnvironment));
            var resultDlg = DialogResult.Cancel;
            if (pgItem.UvpValue == string.Empty) {
                resultDlg = uvpDialog.ShowDialog(UvpClassInfo.GetClassesByName(_uvpContexts), pgItem.UvpTargetType, pgItem.Label);
            } else {
                resultDlg = uvpDialog.ShowDialog(Uvp.Deserialize(pgItem.UvpValue, false), UvpClassInfo.GetClassesByName(_uvpContexts), pgItem.UvpTargetType, pgItem.Label);
            }
            if (resultDlg == DialogResult.OK) {
                SetUvpValue(pgItem, uvpDialog.EditedUvp.Serialize());
            }
        }

        /// <summary>
        /// Applies the formula to each selected IUvcManaged object by property ID; other objects
        /// are skipped. Each object that accepts the update updates the item, marks its document
        /// dirty, refreshes its UVPs and repaints the grid. An empty value clears the formula.
        /// </summary>
        private void SetUvpValue(PG_Item pgItem, string value) {
            var uvcManagedObjs = _selectedObjects.Where(o => o is IUvcManaged).Cast<IUvcManaged>();
            foreach (var obj in uvcManagedObjs) {
                if (obj.UvcManager.UpdateUvcFormulaByPropname(pgItem.ID, value)) {
                    pgItem.UvpValue = value;
                    obj.SetDocumentDirty();
                    var p = obj as IUvpRefreshable;
                    if (p != null) p.RefreshUvp();

                    Refresh();
                }
            }
        }
        #endregion

        #region events
        /// <summary>
        /// Full rebuild of properties and controls with layout suspended. While a reload suspension
        /// is active the call is dropped rather than queued, so a later reload is needed to show
        /// the current selection.
        /// </summary>
        private void SetUpSelectedObjects() {
            //NOTE: when suspending selection modification don't load UI either
            if (_suspendReload > 0) {
                return;
            }

            SuspendLayout();
            // Set after SuspendLayout and cleared after ResumeLayout, so no paint sees the profile
            // mid-rebuild.
            __loading = true;
            // We need to comporesse items to unique values and update setters.
            LoadProperties();
            LoadStructure();
            ResumeLayout();
            __loading = false;
        }

        /// <summary>
        /// Rebuilds properties and controls for the current selection and repaints at once.
        /// </summary>
        public void ForceUpdateValues() {
            SetUpSelectedObjects();
            Refresh();
        }

        // Called outside when are values modified.
        public void UpdateValues() {
            if (_pgActiveProfile != null) {
                _pgActiveProfile.LoadValues(_propDescriptions, _selectedObjects);
            }
        }

        #endregion
        /// <summary>
        /// Builds a PreviewManager in _previewManager1 with fixed location and size under suspended
        /// layout; it is not added to this grid's Controls here.
        /// </summary>
        private void InitializeComponent() {
            this._previewManager1 = new PreviewManager();
            this.SuspendLayout();
            // 
            // _previewManager1
            // 
            this._previewManager1.Location = new System.Drawing.Point(0, 0);
            this._previewManager1.Name = "_previewManager1";
            this._previewManager1.Size = new System.Drawing.Size(224, 236);
            this._previewManager1.TabIndex = 0;
            this.ResumeLayout(false);
        }




        /// <summary>
        /// Stored clicked property item - right click up property item.<br/>
        /// Used for access to property items in context menu.
        /// </summary>
        PG_Item editedItem;

        /// <summary>
        /// Context menu for handling uvp-assigned formula
        /// </summary>
        ContextMenuStrip cmStrip;

        /// <summary>
        /// Clear assigned formula item in the context menu
        /// </summary>
        ToolStripItem mnClear;

        /// <summary>
        /// Edit formula item in the context menu
        /// </summary>
        ToolStripItem mnEdit;

        /// <summary>
        /// The item is cleared after every menu action so a later menu use cannot act on a stale
        /// row.
        /// </summary>
        private void cmnEditUvp_Click(object sender, EventArgs e) {
            if (editedItem != null)
                HandleUvpEditedItem(editedItem);
            editedItem = null;
        }

        private void cmnClearUvp_Click(object sender, EventArgs e) {
            if (editedItem != null)
                SetUvpValue(editedItem, string.Empty);
            editedItem = null;
        }

        /// <summary>
        /// Disabling first makes the timer one-shot: each enabling leads to one rebuild and
        /// repaint.
        /// </summary>
        private void t_Tick(object sender, EventArgs e) {
            timer.Enabled = false;
            SetUpSelectedObjects();
            Refresh();
        }

        /// <summary>
        /// Value change event - control which need to generate undo/redo commands.
        /// </summary>
        protected virtual void pi_ValueChanged(object sender, EventArgs e) {
            Type cType;
            Control editedControl = sender as Control;
            IUndoable command;
            bool forceRefresh = false, forceLoad = false;
            // A snapshot, so reloads triggered during the change do not alter the array being
            // processed.
            Object[] selObjs2 = _selectedObjects.ToArray();

            if (_commandType == null) {
                command = new CmdPropertyStorage(_grControl);
            } else {
                // The created command is cast to CmdPropertyStorage, which the custom type must
                // support.
                command = (CmdPropertyStorage)Activator.CreateInstance(_commandType, _grControl);
            }
            // We need to test attributes before command is executed
            foreach (Object o in selObjs2) {
                cType = o.GetType();

                // One selected type carrying the attribute is enough; after that the flag stays
                // true and no further types are tested.
                if (forceRefresh == false) {
                    forceRefresh = TestAttribute(cType, editedControl.Name, typeof(ForceRefreshAttribute));
                }
                if (forceLoad == false) {
                    forceLoad = TestAttribute(cType, editedControl.Name, typeof(ForceLoadAttribute));
                }
            }

            var pgc = editedControl as IPropertyBarControlCMD;
            if (pgc != null) {
                var cmd = pgc as IPropertyBarControlCMDPrepareName;
                // Optional hook that gives the control the property name before it prepares its
                // command.
                if (cmd != null)
                    cmd.PreInitalizeCommand(editedControl.Name);
                // The control's command replaces the default one, and no value is written here.
                command = pgc.PrepareCommand(selObjs2, _grControl);
                // Without a command the rest is skipped: nothing is executed, rendered, reported
                // or reloaded.
                if (command == null) {
                    RedPillMod.Assert(false, "alex.doe", "No command was returned from {0}".FormatMe(editedControl), false, false, false);
                    return;
                }
            } else {
                var rcHandleResult = HandleRegularControl(command, selObjs2, editedControl);
                // When every object rejected the value, the control is reset to the old values,
                // given in the same order as selObjs2.
                if (rcHandleResult.SetControlValueBack) {
                    var prbControl = editedControl as IPropertyBarControl;
                    prbControl?.SetValue(rcHandleResult.OldValues.ToArray(), selObjs2);
                }
            }
            //only put store in the undo stack upon return if we have a legit action
            if (_invoker != null) {
                CmdPropertyStorage cps = command as CmdPropertyStorage;
                // Commands other than CmdPropertyStorage always run; a storage command runs only
                // when it holds changes, e.g. three rejected objects add nothing to the undo
                // stack.
                if ((cps == null) || cps.ChangedItems.Any())
                    _invoker.ExecuteCommand(command);
            }
            //Refresh graphics context after value change.
            if (_grControl != null)
                _grControl.Render();

            // Raised after the change has been executed, whether or not any object took the value.
            OnValueChanged(editedControl.Name);

            // ForceRefresh is not PropItemEX
            if (forceRefresh) {
                // Values only, for properties whose change affects other displayed values.
                _pgActiveProfile.LoadValues(_propDescriptions, _selectedObjects);
                Refresh();
            }

            // forceload is PropItemEX
            if (forceLoad) {
                // Full rebuild, for changes that can alter which properties are shown.
                Reload();
            }

        }

        /// <summary>
        /// OldValues holds one entry per selected object in selection order; SetControlValueBack is
        /// true when every object rejected the new value.
        /// </summary>
        private class RegularControlHandleResult
        {
            public List<object> OldValues { get; set; }

            public bool SetControlValueBack;
        }

        /// <summary>
        /// For each object it reads the old value by reflection, asks the control for the new value
        /// based on it, skips objects that reject it, and writes it either through the object's own
        /// before/after hooks or as a plain ChangedItem. The command has to be a CmdPropertyStorage
        /// and the control an IPropertyBarControl, since both are used without checks.
        /// </summary>
        private RegularControlHandleResult HandleRegularControl(IUndoable changingCommand, 
                                                                object[] selectedObjects, 
                                                                Control editedControl) {
            Type cType;
            CmdPropertyStorage storeCmd = changingCommand as CmdPropertyStorage;
            object oldVal, newVal;
            // Presized to the selection count.
            var oldValues = new List<object>(_selectedObjects.Count);
            var pgc = editedControl as IPropertyBarControl;
            int chCounter = 0;

            foreach (Object o in selectedObjects) {
                cType = o.GetType();
                // Get previous value
                oldVal = GetValueFromType(cType, editedControl.Name, o);
                oldValues.Add(oldVal);

                // Get the attribute values
                EditableAttribute atrs = GetEditableAttributeFromType(cType, editedControl.Name, o);

                // Get new value
                newVal = pgc.PrepareValueForSetToObj(oldVal);

                // A rejecting object is counted and skipped, but its old value was already added
                // so OldValues stays aligned with the selection.
                if (o is IPropRejectValue rejecter && rejecter.RejectValue(editedControl.Name, oldVal, newVal)) {
                    chCounter++;
                    continue;
                }

                // With the ExternalCommand option, the object reports which items it changed
                // around the write instead of a single ChangedItem being recorded.
                if (o is IPropCmdChangeOwnGen && atrs != null
                    && Core.Utils.Utils.TestFlag((int)atrs.Options, (int)EditableOptions.ExternalCommand)) {
                    
                    var cmder = o as IPropCmdChangeOwnGen;
                    var changedItemsDict = cmder.BeforePropChange(editedControl.Name);
                    // Set new value
                    SetValueToType(newVal, cType, editedControl.Name, o);
                    // Execute any command the object implements, saving to undo redo
                    cmder.AfterPropChange(editedControl.Name, changedItemsDict);
                    // Items gathered by BeforePropChange and updated by AfterPropChange go into
                    // the undo command.
                    storeCmd.AddChangedItems(changedItemsDict.Values);
                } else {
                    // Just execute simple command
                    // Set new value
                    SetValueToType(newVal, cType, editedControl.Name, o);
                    // Adds command to executed command list
                    storeCmd.AddChangedItem(new ChangedItem(o, editedControl.Name, oldVal, newVal, false));
                }
            }

            // E.g. 3 selected and 3 rejections gives true; 2 rejections gives false and the
            // control keeps its new value.
            return new RegularControlHandleResult { SetControlValueBack = chCounter == selectedObjects.Length, OldValues =oldValues };
        }

        /// <summary>
        /// Full rebuild plus immediate repaint, subject to reload suspension.
        /// </summary>
        private void Reload() {
            SetUpSelectedObjects();
            Refresh();
        }
        #region Misc events
        /// <summary>
        /// Timer for showing labels (tooltips) after brief hovering.
        /// </summary>
        private void HoverTimer_Tick(object sender, EventArgs e) {
            // One-shot: the tooltip is shown only if the cursor still sits exactly on the point
            // recorded when the timer was armed.
            _hoverTimer.Enabled = false;
            if (PointToClient(Control.MousePosition) == _hoverPoint)
                HandleMouseHover();
        }

        /// <summary>
        /// Restyles the painter and copies the parent's background; does nothing in the designer,
        /// where the painter does not exist.
        /// </summary>
        private void OnSettingsChanged(Object Sender, EPEventArg e) {
            if (__designer) return;
            _painter.Load2007Style();
            BackColor = Parent.BackColor;
        }

        /// <summary>
        /// Response to the global reload event: a full rebuild, which is dropped while a reload
        /// suspension is active.
        /// </summary>
        private void OnReloadPropGrid(Object Sender, EPEventArg e) {
            Reload();
        }
        #endregion
    }
}
