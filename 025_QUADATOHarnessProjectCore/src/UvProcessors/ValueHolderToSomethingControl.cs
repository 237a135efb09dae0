/*
 * Edits a UvValueHolderToSomethingProcessor<T> whose conditions each produce a bool or a FlexColor
 * result. A grid shows one row per condition with operator, lower endpoint, upper endpoint and
 * result value. A picker below the grid edits the processor's DefaultValue. The target type
 * derived from T decides which picker is created, how the value column is typed and edited, and
 * whether color cells are owner-drawn. Initialize copies the processor into the grid; after that,
 * cell edits, the add and remove buttons and the picker write back through the processor's
 * setters, each addressing a condition as grid row minus the fixed header rows, so grid rows and
 * condition indices must stay in the same order.
 */
using QUADATO.Harness.Primitives.Grids.FlexGrid.Editors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.Editors.ColorPicker;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// Generic over the result type T; the shown code handles bool and FlexColor, branching on
    /// _targetType or on typeof(T).
    /// </summary>
    public class ValueHolderToSomethingControl<T> : UvProcessorControl
    {
        #region Constants

        /// <summary>
        /// Positions of _itemTrue and _itemFalse in _trueFalsePicker, matching the order in which
        /// InitializeComponent adds them.
        /// </summary>
        protected const int TRUE_ITEM_INDEX = 0;
        protected const int FALSE_ITEM_INDEX = 1;

        #endregion // Constants

        #region Fields

        /// <summary>
        /// Created in the constructor after InitializeComponent and null before that, which
        /// ConditionsCount allows for.
        /// </summary>
        private FlexFlexGrid _conditions;

        /// <summary>
        /// Both maps act as grid DataMaps, so cells store enum values while showing these strings,
        /// and SetupEditor fills the editor combo from their Values.
        /// </summary>
        private Dictionary<Comparation, string> _comparationStringMap;
        private Dictionary<TrueFalseEnum, string> _trueFalseStringMap;

        /// <summary>
        /// Replaced by Initialize; every handler reads and writes conditions through this field.
        /// </summary>
        protected UvValueHolderToSomethingProcessor<T> _processor;
        /// <summary>
        /// True only while Initialize is running.
        /// </summary>
        protected bool _initializing;

        /// <summary>
        /// Static fields of a generic class exist once per closed type; the static constructor
        /// gives every closed type the same indices.
        /// </summary>
        private static int _operatorColumn, _lowerEndpointColumn, _upperEndpointColumn, _valueColumn;

        /// <summary>
        /// Set from typeof(T); decides which single default picker InitializeComponent creates and
        /// how the value column is typed.
        /// </summary>
        protected TargetType _targetType;

        private IContainer components;
        private Bar _addRemoveButtonsBar;
        private ButtonItem _addButton;
        private ButtonItem _removeButton;
        private LabelStd _addRemoveButtonsHeader;
        private ImageList _imageList;
        private ComboBoxStd _trueFalsePicker;
        private ComboBoxColorPicker _defaultColorPicker;
        private DevComponents.Editors.ComboItem _itemFalse;
        private DevComponents.Editors.ComboItem _itemTrue;
        private LabelStd _trueFalseHeader;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Column 0 is not among these; InitializeFlexGrid creates five columns, so the data sit in
        /// columns 1 to 4.
        /// </summary>
        static ValueHolderToSomethingControl()
        {
            _operatorColumn = 1;
            _lowerEndpointColumn = 2;
            _upperEndpointColumn = 3;
            _valueColumn = 4;
        }

        public ValueHolderToSomethingControl(UvValueHolderToSomethingProcessor<T> Processor)
            : base(Processor)
        {
            // Null is rejected here; every later step reads the processor.
            if(Processor == null)
            {
                throw new ArgumentNullException("The control requires UvColorToBoolProcessor, which it will edit.", "UvProcessor");
            }

            // _targetType must be known before InitializeComponent picks which picker to create
            // and before InitializeFlexGrid types the value column.
            SetTargetType();
            _processor = Processor;
            _comparationStringMap = ComparationHelper.AllowedOperatorsForValueHolderToBool();
            _trueFalseStringMap = new Dictionary<TrueFalseEnum, string>();
            // The same localized strings are shown in the value column and matched against typed
            // text in GetValueAsBool.
            _trueFalseStringMap.Add(TrueFalseEnum.True, LRS.Instance["Core", "LrsTrue", "True"]);
            _trueFalseStringMap.Add(TrueFalseEnum.False, LRS.Instance["Core", "LrsFalse", "False"]);

            InitializeComponent();

            // The grid starts below whichever of the button bar and its header ends lower.
            Point listLocation = new Point(0, Math.Max(_addRemoveButtonsBar.Bottom, _addRemoveButtonsHeader.Bottom));

            // Replaces the fixed "True" and "False" texts that InitializeComponent gives the
            // picker items.
            _itemTrue.Text = LRS.Instance["Core", "LrsTrue", "True"];
            _itemFalse.Text = LRS.Instance["Core", "LrsFalse", "False"];

            _addRemoveButtonsHeader.Text = string.Empty;

            _conditions = new FlexFlexGrid();

            InitializeFlexGrid();

            _conditions.Location = listLocation;

            if(_targetType == TargetType.Bool)
            {
                // The grid fills the space down to the higher of the bottom label and the picker,
                // e.g. listLocation.Y 28 and tops 81 and 84 give height 53; anchoring on all sides
                // then makes it resize with the control.
                _conditions.Size = new Size(ClientRectangle.Width, Math.Min(_trueFalseHeader.Top, _trueFalsePicker.Top) - listLocation.Y);
                // Set before the picker's handler is attached, so it does not write to the
                // processor; Initialize then selects the item matching DefaultValue.
                _trueFalsePicker.SelectedIndex = TRUE_ITEM_INDEX;
            }
            else
            {
                _conditions.Size = new Size(ClientRectangle.Width, Math.Min(_trueFalseHeader.Top, _defaultColorPicker.Top) - listLocation.Y);
            }
            _conditions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;

            Controls.Add(_conditions);

            // Handlers are attached only after this call, so loading the grid and the default
            // picker does not push values back into the processor.
            Initialize(_processor);

            this.SizeChanged += new System.EventHandler(ValueHolderToBoolControl_SizeChanged);

            _conditions.BeforeEdit += new RowColEventHandler(_Conditions_BeforeEdit);
            _conditions.AfterEdit += new RowColEventHandler(_Conditions_AfterEdit);
            _conditions.SetupEditor += new RowColEventHandler(_Conditions_SetupEditor);
            // Sorting stays off because AfterEdit and the remove button map each row to a
            // condition by its position.
            _conditions.AllowSorting = AllowSortingEnum.None;

            // Only the picker that exists for this target type gets a handler.
            if(_targetType == TargetType.Bool)
            {
                _trueFalsePicker.SelectedIndexChanged += new EventHandler(_trueFalsePicker_SelectedIndexChanged);
            }
            else if(_targetType == TargetType.Color)
            {
                _defaultColorPicker.ColorChanged += new EventHandler(_defaultColorPicker_ColorChanged);
            }
        }

        /// <summary>
        /// Returns false and changes nothing for a null processor; otherwise it rebuilds the grid
        /// from the processor's conditions and shows its DefaultValue.
        /// </summary>
        public virtual bool Initialize(UvValueHolderToSomethingProcessor<T> Processor)
        {
            if(Processor == null)
            {
                return false;
            }

            _initializing = true;
            _processor = Processor;
            var errorOccurred = false;
            // Drops all data rows and keeps the fixed header rows, so repeated calls do not
            // duplicate rows.
            _conditions.Rows.Count = _conditions.Rows.Fixed;

            // Each matched condition appends one row, so Rows.Count - 1 is always the row just
            // added; endpoints are shown as text produced by the processor's UnitClass.
            foreach(var condition in _processor.Conditions)
            {
                if(condition is SimpleConditionBool)
                {
                    var sc = condition as SimpleConditionBool;

                    _conditions.Rows.Add();
                    _conditions[_conditions.Rows.Count - 1, _operatorColumn] = sc.ConditionOperator;
                    _conditions[_conditions.Rows.Count - 1, _lowerEndpointColumn] = _processor.UnitClass.GetStringForValueHolder(sc.ConditionValue);

                    // Bool results are stored as TrueFalseEnum, so the column's DataMap shows the
                    // localized text.
                    if(sc.Value)
                    {
                        _conditions[_conditions.Rows.Count - 1, _valueColumn] = TrueFalseEnum.True;
                    }
                    else
                    {
                        _conditions[_conditions.Rows.Count - 1, _valueColumn] = TrueFalseEnum.False;
                    }
                }
                else if(condition is SimpleConditionFlexColor)
                {
                    var sc = condition as SimpleConditionFlexColor;

                    _conditions.Rows.Add();
                    _conditions[_conditions.Rows.Count - 1, _operatorColumn] = sc.ConditionOperator;
                    _conditions[_conditions.Rows.Count - 1, _lowerEndpointColumn] = _processor.UnitClass.GetStringForValueHolder(sc.ConditionValue);
                    // Color results are stored as the FlexColor itself, which the owner-draw
                    // handler paints as a swatch.
                    _conditions[_conditions.Rows.Count - 1, _valueColumn] = sc.Value;
                }
                else if(condition is IntervalBool)
                {
                    var ib = condition as IntervalBool;

                    _conditions.Rows.Add();
                    // Intervals are always shown with the C_IN operator and both endpoints filled.
                    _conditions[_conditions.Rows.Count - 1, _operatorColumn] = Comparation.C_IN;
                    _conditions[_conditions.Rows.Count - 1, _lowerEndpointColumn] = _processor.UnitClass.GetStringForValueHolder(ib.LowerEndpoint);
                    _conditions[_conditions.Rows.Count - 1, _upperEndpointColumn] = _processor.UnitClass.GetStringForValueHolder(ib.UpperEndpoint);

                    if(ib.Value)
                    {
                        _conditions[_conditions.Rows.Count - 1, _valueColumn] = TrueFalseEnum.True;
                    }
                    else
                    {
                        _conditions[_conditions.Rows.Count - 1, _valueColumn] = TrueFalseEnum.False;
                    }
                }
                else if(condition is IntervalFlexColor)
                {
                    var loi = condition as IntervalFlexColor;

                    _conditions.Rows.Add();
                    _conditions[_conditions.Rows.Count - 1, _operatorColumn] = Comparation.C_IN;
                    _conditions[_conditions.Rows.Count - 1, _lowerEndpointColumn] = _processor.UnitClass.GetStringForValueHolder(loi.LowerEndpoint);
                    _conditions[_conditions.Rows.Count - 1, _upperEndpointColumn] = _processor.UnitClass.GetStringForValueHolder(loi.UpperEndpoint);
                    _conditions[_conditions.Rows.Count - 1, _valueColumn] = loi.Value;
                }
            }

            // Both the target type and the runtime processor type are checked before casting to
            // the closed processor type, because DefaultValue has a concrete type only there.
            if(_targetType == TargetType.Bool && _processor is UvValueHolderToSomethingProcessor<bool>)
            {
                if((_processor as UvValueHolderToSomethingProcessor<bool>).DefaultValue == true)
                {
                    _trueFalsePicker.SelectedItem = _itemTrue;
                }
                else
                {
                    _trueFalsePicker.SelectedItem = _itemFalse;
                }
            }
            else if(_targetType == TargetType.Color && _processor is UvValueHolderToSomethingProcessor<FlexColor>)
            {
                _defaultColorPicker.Color = (_processor as UvValueHolderToSomethingProcessor<FlexColor>).DefaultValue;
            }

            _initializing = false;
            return !errorOccurred;
        }

        /// <summary>
        /// Index is a zero-based condition index mapped to grid row Index + Rows.Fixed, e.g. Index
        /// 0 with one fixed row writes row 1. An index outside 0..Count-1, or an empty grid,
        /// returns false. Only the grid cell changes; the processor is untouched.
        /// </summary>
        public virtual bool SetValue(int Index, T Value)
        {
            var cCount = ConditionsCount;
            if(cCount > 0 && Index >= 0 && Index <= cCount - 1)
            {
                if(_targetType == TargetType.Bool)
                {
                    // T is boxed and read back as bool? so it can be stored as TrueFalseEnum; if
                    // that gives null, nothing is written and false is returned.
                    var val = (object)Value as bool?;
                    if(val != null)
                    {
                        if(val == true)
                        {
                            _conditions[Index + _conditions.Rows.Fixed, _valueColumn] = TrueFalseEnum.True;
                        }
                        else
                        {
                            _conditions[Index + _conditions.Rows.Fixed, _valueColumn] = TrueFalseEnum.False;
                        }

                        return true;
                    }

                    return false;
                }
                else
                {
                    // Other target types store T as it is.
                    _conditions[Index + _conditions.Rows.Fixed, _valueColumn] = Value;
                    return true;
                }
            }

            return false;
        }

        private void SetTargetType()
        {
            // Called from both the constructor and InitializeComponent.
            _targetType = HelperMethods.GetTargetType(typeof (T));
        }

        private bool? GetValueAsBool(int RowIndex)
        {
            // The cell normally holds a TrueFalseEnum, which is read directly. Display text is
            // matched against the same True and False strings the column shows. If nothing
            // matches, the result is null and AfterEdit leaves the processor unchanged.
            var cellValue = _conditions[RowIndex, _valueColumn];
            if(cellValue is TrueFalseEnum)
            {
                return (TrueFalseEnum) cellValue == TrueFalseEnum.True;
            }

            var valAsString = cellValue.ToString();

            // The text is compared with the map's own strings, which are the displayed values.
            if(_trueFalseStringMap[TrueFalseEnum.True] == valAsString)
            {
                return true;
            }
            else if(_trueFalseStringMap[TrueFalseEnum.False] == valAsString)
            {
                return false;
            }

            return null;
        }

        /// <summary>
        /// Color targets switch to owner drawing so FlexColor cells show a swatch and a name; both
        /// target types get typed, captioned columns.
        /// </summary>
        private void InitializeFlexGrid()
        {
            if(_targetType == TargetType.Color)
            {
                _conditions.DrawMode = DrawModeEnum.OwnerDraw;
                _conditions.OwnerDrawCell += _Conditions_OwnerDrawCell;
            }

            _conditions.Cols.Count = 5;
            // Only the caption row remains; Initialize appends data rows below Rows.Fixed.
            _conditions.Rows.Count = 1;

            _conditions.Cols[_operatorColumn].Caption = LRS.Instance["Project", "Operator", "Operator"];
            _conditions.Cols[_lowerEndpointColumn].Caption = LRS.Instance["Project", "LowerValue", "Lower value"];
            _conditions.Cols[_upperEndpointColumn].Caption = LRS.Instance["Project", "UpperValue", "Upper value"];
            _conditions.Cols[_valueColumn].Caption = LRS.Instance["Project", "Value", "Value"];

            _conditions.Cols[_operatorColumn].Caption = LRS.Instance["Project", "Operator", "Operator"];

            _conditions.Cols[_operatorColumn].DataType = typeof (Comparation);
            // With the DataMap, cells hold Comparation values but display the map's strings.
            _conditions.Cols[_operatorColumn].DataMap = _comparationStringMap;

            _conditions.Cols[_lowerEndpointColumn].DataType = typeof (string);
            _conditions.Cols[_upperEndpointColumn].DataType = typeof (string);

            if(_targetType == TargetType.Bool)
            {
                _conditions.Cols[_valueColumn].DataType = typeof (TrueFalseEnum);
                // Bool value cells hold TrueFalseEnum values displayed through the localized map.
                _conditions.Cols[_valueColumn].DataMap = _trueFalseStringMap;
            }
            else if(_targetType == TargetType.Color)
            {
                _conditions.Cols[_valueColumn].DataType = typeof (FlexColor);
                // Color cells are edited with a color-picker editor that has alpha turned off and
                // fixed at 1f.
                var editor = new ColorPickerFlexGrid();
                editor.AlphaEnabled = false;
                editor.DisabledAlphaValue = 1f;
                _conditions.Cols[_valueColumn].Editor = editor;
                _conditions.Cols[_valueColumn].AllowSorting = false;
            }
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// The setter stores a value only when no processor is held and the value is non-null. The
        /// constructor always stores one, so afterwards only Initialize replaces it.
        /// </summary>
        public UvValueHolderToSomethingProcessor<T> Processor
        {
            get
            {
                return _processor;
            }
            set
            {
                if(_processor == null && value != null)
                {
                    _processor = value;
                }
            }
        }

        public override IUvProcessor UvProcessor
        {
            get
            {
                return _UvProcessor;
            }
        }

        /// <summary>
        /// Counts data rows only, e.g. 4 rows with 1 fixed gives 3; it is 0 before the grid exists.
        /// </summary>
        protected int ConditionsCount
        {
            get
            {
                if(_conditions == null)
                {
                    return 0;
                }

                return _conditions.Rows.Count - _conditions.Rows.Fixed;
            }
        }

        #endregion // Properties

        #region Methods

        #region Events

        /// <summary>
        /// Only cells holding a FlexColor are changed: a 16x16 bitmap filled over 15x15 pixels
        /// becomes the cell image, and the color's name becomes its text.
        /// </summary>
        void _Conditions_OwnerDrawCell(object Sender, OwnerDrawCellEventArgs DrawCellEventArgs)
        {
            if(_conditions[DrawCellEventArgs.Row, DrawCellEventArgs.Col] is FlexColor)
            {
                const int cellWidth = 16, cellHeight = 16;
                Bitmap myBitmap;
                FlexColor color;
                myBitmap = new Bitmap(cellWidth, cellHeight);

                using(var gx = System.Drawing.Graphics.FromImage(myBitmap))
                {
                    if(_conditions[DrawCellEventArgs.Row, DrawCellEventArgs.Col] == null)
                    {
                        color = FlexColor.White;
                    }
                    else
                    {
                        color = (FlexColor)_conditions[DrawCellEventArgs.Row, DrawCellEventArgs.Col];
                    }

                    // FlexColor is converted to System.Drawing.Color by an explicit cast; the
                    // brush is disposed, and the bitmap is handed to the grid.
                    using(var brush = new SolidBrush((System.Drawing.Color)color))
                    {
                        gx.FillRectangle(brush, 0, 0, cellWidth - 1, cellHeight - 1);
                    }
                }

                DrawCellEventArgs.Image = myBitmap;
                DrawCellEventArgs.Text = color.GetName();
            }
        }

        /// <summary>
        /// Each time an editor opens on the operator column, or on the value column for Bool, its
        /// items are replaced with the map's display strings.
        /// </summary>
        private void _Conditions_SetupEditor(object sender, RowColEventArgs e)
        {
            if(e.Col == _operatorColumn)
            {
                // The cast assumes the grid's editor for these mapped columns is a ComboBox.
                var combo = (ComboBox) (sender as C1FlexGrid).Editor;
                combo.DrawMode = DrawMode.Normal;
                combo.FormattingEnabled = true;
                combo.Items.Clear();

                foreach(var item in _comparationStringMap.Values)
                {
                    combo.Items.Add(item);
                }
            }
            else if(e.Col == _valueColumn && _targetType == TargetType.Bool)
            {
                var combo = (ComboBox) (sender as C1FlexGrid).Editor;
                combo.DrawMode = DrawMode.Normal;
                combo.FormattingEnabled = true;
                combo.Items.Clear();

                foreach(var item in _trueFalseStringMap.Values)
                {
                    combo.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Writes one edited cell into the processor; row is the condition index, grid row minus
        /// fixed rows.
        /// </summary>
        private void _Conditions_AfterEdit(object Sender, RowColEventArgs ColEventArgs)
        {
            var row = ColEventArgs.Row - _conditions.Rows.Fixed;

            // set endpoints and operator
            if(ColEventArgs.Col == _operatorColumn)
            {
                _processor.SetOperator(row, (Comparation) (_conditions[ColEventArgs.Row, ColEventArgs.Col]));
                // If the condition at this index is a SimpleCondition<T> after SetOperator, it has
                // no upper endpoint, so that cell is cleared to match.
                if(_processor[row] is SimpleCondition<T>)
                {
                    _conditions[ColEventArgs.Row, _upperEndpointColumn] = string.Empty;
                }
            }
            else if(ColEventArgs.Col == _lowerEndpointColumn)
            {
                // Endpoints reach the processor as text; a non-string cell value becomes null
                // through the as cast.
                _processor.SetLowerEndpoint(row, _conditions[ColEventArgs.Row, ColEventArgs.Col] as string);
            }
            else if(ColEventArgs.Col == _upperEndpointColumn)
            {
                _processor.SetUpperEndpoint(row, _conditions[ColEventArgs.Row, ColEventArgs.Col] as string);
            }
            else if(ColEventArgs.Col == _valueColumn)
            {
                // Branches on typeof(T) and casts to the closed processor type, because SetValue
                // needs a concrete bool or FlexColor.
                if(typeof (T) == typeof (bool))
                {
                    var valAsBool = GetValueAsBool(ColEventArgs.Row);
                    // A null from GetValueAsBool means the text matched neither string, and the
                    // processor keeps its old value.
                    if(valAsBool != null)
                    {
                        (_processor as UvValueHolderToSomethingProcessor<bool>).SetValue(row, (bool) valAsBool);
                    }
                }
                else if(typeof (T) == typeof (FlexColor))
                {
                    // Any exception from the cast or from SetValue is swallowed, and the processor
                    // keeps its previous value.
                    try
                    {
                        var valAsColor = (FlexColor) _conditions[ColEventArgs.Row, ColEventArgs.Col];
                        (_processor as UvValueHolderToSomethingProcessor<FlexColor>).SetValue(row, valAsColor);
                    }
                    catch(Exception)
                    {
                    }
                }
            }
        }

        private void _Conditions_BeforeEdit(object Sender, RowColEventArgs ColEventArgs)
        {
            // Blocks editing of the upper endpoint for any condition that is not an Interval<T>;
            // the >= 0 check leaves header rows alone.
            if(ColEventArgs.Col == _upperEndpointColumn && ColEventArgs.Row - _conditions.Rows.Fixed >= 0)
            {
                if(!(_processor[ColEventArgs.Row - _conditions.Rows.Fixed] is Interval<T>))
                {
                    ColEventArgs.Cancel = true;
                }
            }
        }

        private void _trueFalsePicker_SelectedIndexChanged(object Sender, EventArgs E)
        {
            if(_processor is UvValueHolderToSomethingProcessor<bool>)
            {
                // TRUE_ITEM_INDEX means true; any other index, including -1 for no selection, sets
                // false.
                if(_trueFalsePicker.SelectedIndex == TRUE_ITEM_INDEX)
                {
                    (_processor as UvValueHolderToSomethingProcessor<bool>).DefaultValue = true;
                }
                else
                {
                    (_processor as UvValueHolderToSomethingProcessor<bool>).DefaultValue = false;
                }
            }
        }

        private void _defaultColorPicker_ColorChanged(object Sender, EventArgs Args)
        {
            // Copies each newly picked color into the processor's DefaultValue.
            if(_processor is UvValueHolderToSomethingProcessor<FlexColor>)
            {
                (_processor as UvValueHolderToSomethingProcessor<FlexColor>).DefaultValue = _defaultColorPicker.Color;
            }
        }

        /// <summary>
        /// Adds the grid row first, then a condition built with the processor's UnitClass. The last
        /// condition and the last grid row are treated as the new pair. Only the value cell is
        /// filled from the condition; operator and endpoint cells start empty.
        /// </summary>
        private void _addButton_Click(object sender, EventArgs e)
        {
            _conditions.Rows.Add();

            if(_processor is UvValueHolderToSomethingProcessor<bool>)
            {
                _processor.AddCondition((_UvProcessor as UvValueHolderToSomethingProcessor<bool>).UnitClass);
            }
            else if(_processor is UvValueHolderToSomethingProcessor<FlexColor>)
            {
                _processor.AddCondition((_UvProcessor as UvValueHolderToSomethingProcessor<FlexColor>).UnitClass);
            }
            else
            {
                return;
            }

            // With 2 conditions before the click, Count becomes 3, and SetValue(2, …) writes row 2
            // + Rows.Fixed.
            SetValue(_processor.Count - 1, _processor.Conditions[_processor.Count - 1].Value);
        }

        private void _removeButton_Click(object sender, EventArgs e)
        {
            var rows = new List<int>();
            // Rows are collected from the bottom up, so removing a higher row first keeps lower
            // row indices valid.
            for(var r = _conditions.Rows.Count - 1; r >= 0; r--)
            {
                if(_conditions.Selection.ContainsRow(r))
                {
                    rows.Add(r);
                }
            }
            foreach(var r in rows)
            {
                // Grid row r and condition r - Fixed are removed together; e.g. selected rows 2
                // and 4 with one fixed row remove condition 3, then condition 1.
                _conditions.Rows.Remove(r);
                _processor.RemoveCondition(r - _conditions.Rows.Fixed);
            }
        }

        private void ValueHolderToBoolControl_SizeChanged(object Sender, EventArgs E)
        {
            // Keeps the button bar against the control's right edge at its current top.
            _addRemoveButtonsBar.Location = new Point(ClientRectangle.Width - _addRemoveButtonsBar.Width, _addRemoveButtonsBar.Top);
        }

        #endregion // Events

        protected override void Dispose(bool disposing)
        {
            // components owns _imageList, so disposing it releases that list too.
            if(disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls in designer style. It calls SetTargetType itself and creates
        /// and adds only one of _trueFalsePicker and _defaultColorPicker, both at the same
        /// bottom-right spot. The true item is added before the false item, matching
        /// TRUE_ITEM_INDEX and FALSE_ITEM_INDEX. The constructor later replaces the item texts with
        /// localized ones.
        /// </summary>
        private void InitializeComponent()
        {
            SetTargetType();

            this.components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof (StringToBoolControl));

            this._addRemoveButtonsBar = new Bar();
            this._addButton = new ButtonItem();
            this._removeButton = new ButtonItem();
            this._addRemoveButtonsHeader = new LabelStd();
            _imageList = new ImageList(components);
            if(_targetType == TargetType.Bool)
            {
                _trueFalsePicker = new ComboBoxStd();
            }
            else if(_targetType == TargetType.Color)
            {
                _defaultColorPicker = new ComboBoxColorPicker();
            }
            _itemTrue = new DevComponents.Editors.ComboItem();
            _itemFalse = new DevComponents.Editors.ComboItem();
            this._trueFalseHeader = new LabelStd();
            ((System.ComponentModel.ISupportInitialize) (this._addRemoveButtonsBar)).BeginInit();
            SuspendLayout();

            // _addRemoveButtonsBar
            this._addRemoveButtonsBar.AntiAlias = true;
            this._addRemoveButtonsBar.BackColor = System.Drawing.Color.Transparent;
            this._addRemoveButtonsBar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this._addRemoveButtonsBar.Items.AddRange(new BaseItem[]
            {
                this._addButton,
                this._removeButton
            });
            this._addRemoveButtonsBar.Location = new System.Drawing.Point(245, 3);
            this._addRemoveButtonsBar.Name = "_addRemoveButtonsBar";
            this._addRemoveButtonsBar.SingleLineColor = System.Drawing.Color.Transparent;
            this._addRemoveButtonsBar.Size = new System.Drawing.Size(50, 25);
            this._addRemoveButtonsBar.Stretch = true;
            this._addRemoveButtonsBar.Style = eDotNetBarStyle.Office2007;
            this._addRemoveButtonsBar.TabIndex = 4;
            this._addRemoveButtonsBar.TabStop = false;
            this._addRemoveButtonsBar.Text = "bar1";

            // _addButton
            this._addButton.Icon = ((System.Drawing.Icon) (resources.GetObject("_addColor.Icon")));
            this._addButton.Name = "_addButton";
            this._addButton.Text = "Add";
            this._addButton.Click += new System.EventHandler(this._addButton_Click);

            // _removeButton
            this._removeButton.Icon = ((System.Drawing.Icon) (resources.GetObject("_removeButton.Icon")));
            this._removeButton.Name = "_removeButton";
            this._removeButton.Text = "Remove";
            this._removeButton.Click += new System.EventHandler(this._removeButton_Click);

            // _addRemoveButtonsHeader
            this._addRemoveButtonsHeader.Anchor = ((AnchorStyles.Top | AnchorStyles.Left)
                                                   | AnchorStyles.Right);
            this._addRemoveButtonsHeader.BackgroundStyle.CornerType = eCornerType.Square;
            this._addRemoveButtonsHeader.ForeColor = System.Drawing.SystemColors.WindowText;
            this._addRemoveButtonsHeader.Location = new System.Drawing.Point(1, 5);
            this._addRemoveButtonsHeader.Name = "_addRemoveButtonsHeader";
            this._addRemoveButtonsHeader.Size = new System.Drawing.Size(170, 19);
            this._addRemoveButtonsHeader.TabIndex = 7;
            this._addRemoveButtonsHeader.Text = "";

            // _imageList
            _imageList.ColorDepth = ColorDepth.Depth8Bit;
            _imageList.ImageSize = new System.Drawing.Size(16, 16);
            _imageList.TransparentColor = System.Drawing.Color.Transparent;

            // _trueFalsePicker
            if(_trueFalsePicker != null)
            {
                _trueFalsePicker.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                _trueFalsePicker.DisplayMember = "Text";
                _trueFalsePicker.DrawMode = DrawMode.OwnerDrawFixed;
                _trueFalsePicker.DropDownStyle = ComboBoxStyle.DropDownList;
                _trueFalsePicker.FormattingEnabled = true;
                _trueFalsePicker.ItemHeight = 14;
                _trueFalsePicker.Items.AddRange(new object[]
                {
                    _itemTrue,
                    _itemFalse
                });
                _trueFalsePicker.Location = new Point(184, 84);
                _trueFalsePicker.Name = "_trueFalsePicker";
                _trueFalsePicker.Size = new System.Drawing.Size(113, 20);
                _trueFalsePicker.Style = eDotNetBarStyle.Office2007;
                _trueFalsePicker.TabIndex = 5;
            }

            // _itemTrue
            _itemTrue.Text = "True";

            // _itemFalse
            _itemFalse.Text = "False";

            // _defaultColorPicker
            if(_defaultColorPicker != null)
            {
                _defaultColorPicker.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                _defaultColorPicker.DisplayMember = "Text";
                _defaultColorPicker.DrawMode = DrawMode.OwnerDrawFixed;
                _defaultColorPicker.DropDownHeight = 1;
                _defaultColorPicker.DropDownStyle = ComboBoxStyle.DropDownList;
                _defaultColorPicker.DropDownWidth = 1;
                _defaultColorPicker.FormattingEnabled = true;
                _defaultColorPicker.IntegralHeight = false;
                _defaultColorPicker.Items.AddRange(new object[]
                {
                    "Color",
                    "Color",
                    "Color",
                    "Color"
                });
                _defaultColorPicker.Location = new Point(184, 84);
                _defaultColorPicker.Name = "_defaultColorPicker";
                _defaultColorPicker.ShowAlpha = false;
                _defaultColorPicker.ShowAlpha = false;
                _defaultColorPicker.Size = new System.Drawing.Size(113, 20);
                _defaultColorPicker.Style = eDotNetBarStyle.Office2007;
                _defaultColorPicker.TabIndex = 1;
            }

            // _trueFalseHeader
            this._trueFalseHeader.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                                                            | AnchorStyles.Right)));
            this._trueFalseHeader.BackgroundStyle.CornerType = eCornerType.Square;
            this._trueFalseHeader.ForeColor = System.Drawing.SystemColors.WindowText;
            this._trueFalseHeader.Location = new System.Drawing.Point(3, 81);
            this._trueFalseHeader.Name = "_trueFalseHeader";
            this._trueFalseHeader.Size = new System.Drawing.Size(175, 23);
            this._trueFalseHeader.TabIndex = 6;
            this._trueFalseHeader.Text = LRS.Instance["Project", "OtherValue", "Other value will turn into"];

            //
            // ValueHolderToBoolControl
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;

            Controls.Add(this._addRemoveButtonsHeader);
            Controls.Add(this._trueFalseHeader);
            if(_targetType == TargetType.Bool)
            {
                Controls.Add(_trueFalsePicker);
            }
            else if(_targetType == TargetType.Color)
            {
                Controls.Add(_defaultColorPicker);
            }
            Controls.Add(_addRemoveButtonsBar);
            Name = "ValueHolderToBoolControl";
            Size = new System.Drawing.Size(298, 105);

            ((System.ComponentModel.ISupportInitialize) (this._addRemoveButtonsBar)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Stored in Bool value cells and shown through _trueFalseStringMap; GetValueAsBool turns
        /// it back into a bool.
        /// </summary>
        private enum TrueFalseEnum
        {
            True = 1,
            False = 2
        }

        #endregion // Methods
    }
}
