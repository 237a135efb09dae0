// The editor of the color-to-text processor
// (UvColorToStringProcessor.GetControl), built like StringToColorControl the other way round: a grid of
// color/text pairs (color is the key), Add and Remove buttons, and the text given for colors not listed.
using System;
using System.Windows.Forms;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Primitives.StdControls;
using static QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// Control for showing and changing UvColorToStringProcessor properties.
    /// </summary>
    public class ColorToStringControl : UvProcessorControl
    {
        /// <summary>
        /// Only Initialize replaces this after construction: the constructor rejects null, and the
        /// Processor setter assigns only while the field is null.
        /// </summary>
        protected UvColorToStringProcessor _processor;

        private ColorStringControl _colorStringControl;
        private TextBox _defaultValueBox;

        /// <summary>
        /// This is set while Initialize fills the grid and the text box, so the four handlers below
        /// ignore the events that filling raises; if AddItem raises ItemAdded, each loaded pair
        /// would otherwise be added to the processor a second time.
        /// </summary>
        protected bool _initializing;

        public ColorToStringControl(UvColorToStringProcessor Processor) : base(Processor)
        {
            if (Processor == null)
                throw new ArgumentNullException("Processor", "The control requires uv processor, which it will edit.");

            _processor = Processor;

            // Row 0 holds the buttons and row 2 the default-text line, both sized to their
            // content; row 1, the grid, takes all the remaining height.
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 3 };
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            var addButton = new Button { AutoSize = true, Text = Instance["Controls", "ImageViewBrowser.grbPreview.btnAdd", "Add"] };
            var removeButton = new Button { AutoSize = true, Text = Instance["Controls", "ShortCuts_Del", "Remove"] };
            // The lambdas read _colorStringControl when clicked, not now; it is assigned a few
            // lines below, before the control can be shown.
            addButton.Click += (s, e) => _colorStringControl.AddRow();
            removeButton.Click += (s, e) => _colorStringControl.RemoveSelectedRows();
            buttons.Controls.Add(addButton);
            buttons.Controls.Add(removeButton);
            layout.Controls.Add(buttons, 0, 0);

            _colorStringControl = new ColorStringControl(ColorStringControl.Direction.ColorToString) { Dock = DockStyle.Fill };
            layout.Controls.Add(_colorStringControl, 0, 1);

            var defaultRow = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2, RowCount = 1 };
            defaultRow.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            defaultRow.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            var defaultHeader = new LabelStd { AutoSize = true, Anchor = AnchorStyles.Left, Text = Instance["Project", "ColorToStringControl._defaultValueHeader.Text", "Default text"] };
            _defaultValueBox = new TextBox { Dock = DockStyle.Fill };
            defaultRow.Controls.Add(defaultHeader, 0, 0);
            defaultRow.Controls.Add(_defaultValueBox, 1, 0);
            layout.Controls.Add(defaultRow, 0, 2);

            Controls.Add(layout);

            // Handlers are attached only after every child exists, so building the layout raises
            // nothing into the processor.
            _defaultValueBox.TextChanged += _defaultValueBox_TextChanged;
            _colorStringControl.ItemAdded += _colorStringControl_ItemAdded;
            _colorStringControl.ItemChanged += _colorStringControl_ItemChanged;
            _colorStringControl.ItemsRemoved += _colorStringControl_ItemsRemoved;
        }

        /// <summary>
        /// Fills this control from the processor's color/text pairs and default text.
        /// </summary>
        public virtual bool Initialize(UvColorToStringProcessor Processor)
        {
            if (Processor == null)
                return false;

            _initializing = true;
            _processor = Processor;

            // Pair i is strings[i] with colors[i]; the loop runs over Colors, so Strings must hold
            // at least as many entries. Rows are appended to whatever the grid already holds, and
            // nothing is cleared first.
            string[] strings = Processor.Strings;
            MathLib.Styling.FlexColor[] colors = Processor.Colors;
            for (int i = 0, length = colors.Length; i < length; ++i)
                _colorStringControl.AddItem(strings[i], colors[i]);

            // Assigning Text raises TextChanged, which _initializing still blocks at this point.
            _defaultValueBox.Text = Processor.DefaultValue;

            _initializing = false;
            return true;
        }

        public UvColorToStringProcessor Processor
        {
            get { return _processor; }
            set { if (_processor == null && value != null) _processor = value; }
        }

        public override IUvProcessor UvProcessor
        {
            get { return _UvProcessor; }
        }

        private void _colorStringControl_ItemsRemoved(object Sender, ItemsRemovedEventArgs Args)
        {
            if (_initializing)
                return;

            // Each index goes to RemoveItem on its own, in the order that Args.Indices gives them.
            for (int i = 0, length = Args.Indices.Length; i < length; ++i)
                _processor.RemoveItem(Args.Indices[i]);
        }

        private void _colorStringControl_ItemChanged(object Sender, ItemChangedEventArgs Args)
        {
            if (_initializing)
                return;

            // Any ItemType other than Color is taken as a text edit.
            if (Args.ItemType == StringColorItemType.Color)
                _processor.SetColor(Args.Color, Args.Index);
            else
                _processor.SetString(Args.String, Args.Index);
        }

        private void _colorStringControl_ItemAdded(object Sender, ItemAddedEventArgs Args)
        {
            if (_initializing)
                return;

            // AddColor takes the color first and the text second, the reverse of the grid's
            // AddItem(string, color) used in Initialize.
            _processor.AddColor(Args.Color, Args.String);
        }

        private void _defaultValueBox_TextChanged(object sender, EventArgs e)
        {
            if (_initializing)
                return;

            // The processor's DefaultValue follows every keystroke, not only the moment the box is
            // left.
            _processor.DefaultValue = _defaultValueBox.Text;
        }
    }
}
