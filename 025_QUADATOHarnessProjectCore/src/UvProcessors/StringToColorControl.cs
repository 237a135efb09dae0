/*
 * Provides the editing UI for a string-to-color processor: a string/color grid created at runtime,
 * add and remove buttons that drive the grid, and a default color picker. The grid's add, change
 * and remove events are passed to the processor as edits. Initialize fills the grid from the
 * processor's strings and colors while _initializing is set, so those fills are not sent back as
 * new edits. The constructor does not call Initialize, so callers must call it to load existing
 * values.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics.Contracts;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Primitives.Editors.ColorPicker;
using DevComponents.DotNetBar.Controls;
using static QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// Control for showing and chaning UvStringToColorProcessor properties.
    /// </summary>
    public partial class StringToColorControl : UvProcessorControl
    {
        protected UvStringToColorProcessor _processor;

        private ColorStringControl _stringColorControl;

        /// <summary>
        /// True only while Initialize fills the grid; the three grid handlers return early while it
        /// is set, so AddItem calls are not added to the processor a second time.
        /// </summary>
        protected bool _initializing;

        /// <summary>
        /// Creates instance of the STring To Color processor control.
        /// </summary>
        /// <param name="Processor">The processor that can be processed with this control.</param>
        public StringToColorControl(UvStringToColorProcessor Processor) : base(Processor)
        {
            if (Processor == null)
                throw new ArgumentNullException("Processor", "The control requires uv processor, which it will edit.");

            _processor = Processor;

            InitializeComponent();

            // The grid goes into row 1 of _tableLayoutBarGrid, the 100% row between the button bar
            // in row 0 and the default color table in row 2.
            _stringColorControl = new ColorStringControl(ColorStringControl.Direction.StringToColor);

            _stringColorControl.Dock = DockStyle.Fill;
            _tableLayoutBarGrid.Controls.Add(_stringColorControl, 0, 1);
            // This must follow Controls.Add, because Parent is still null before the grid is
            // added.
            _stringColorControl.Width = _stringColorControl.Parent.ClientRectangle.Width;
            _addButton.Text = Instance["Controls", "ImageViewBrowser.grbPreview.btnAdd", "Add"];
            _removeButton.Text = Instance["Controls", "ShortCuts_Del", "Remove"];
            _defaultColorHeader.Text = Instance["Project", "StringToColorControl._defaultColorHeader.Text", "Default color"];

            _tlpLayoutMain.SizeChanged += new EventHandler(_tlpLayoutMain_SizeChanged);
            _defaultColorPicker.ColorChanged += new EventHandler(_defaultColorPicker_ColorChanged);

            _stringColorControl.ItemAdded += new ItemAddedEventHandler(_stringColorControl_ItemAdded);
            _stringColorControl.ItemChanged += new ItemChangedEventHandler(_stringColorControl_ItemChanged);
            _stringColorControl.ItemsRemoved += new ItemsRemovedEventHandler(_stringColorControl_ItemsRemoved);
        }

        /// <summary>
        /// Initializes this control when the underlying Uv processor is completeley constructed.
        /// </summary>
        /// <param name="Processor">The Uv processor that can be processed with this control.</param>
        /// <returns>True on success, false otherwise.</returns>
        public virtual bool Initialize(UvStringToColorProcessor Processor)
        {
            if (Processor == null)
                return false;

            _initializing = true;

            _processor = Processor;

            string[] strings = Processor.Strings;
            MathLib.Styling.FlexColor[] colors = Processor.Colors;

            bool addRowError = false;

            // The colors array is indexed by the count of strings, so it must hold at least as
            // many entries as strings, or an IndexOutOfRangeException is thrown partway through
            // filling.
            for (int i = 0, length = strings.Length; i < length; ++i)
               _stringColorControl.AddItem(strings[i], colors[i]);

            _defaultColorPicker.Color = Processor.DefaultColor;

            _initializing = false;

            return !addRowError;
        }

        /// <summary>
        /// Gets or sets processor for which is this control UI.
        /// Can be set only once if it was null before.
        /// </summary>
        public UvStringToColorProcessor Processor
        {
            get { return _processor; }
            // The constructor rejects null, so _processor is never null after construction and
            // this setter changes nothing from then on.
            set { if (_processor == null && value != null) _processor = value; }
        }

        /// <summary>
        /// Gets the UV processor for which is this control UI.
        /// </summary>
        public override IUvProcessor UvProcessor
        {
            get { return _UvProcessor; }
        }

        private void _stringColorControl_ItemsRemoved(object Sender, ItemsRemovedEventArgs Args)
        {
            if (_initializing)
                return;

            // Each index from the event is passed to RemoveString in the order the event lists it.
            for(int i = 0, length = Args.Indices.Length; i < length; ++i)
                _processor.RemoveString(Args.Indices[i]);
        }

        private void _stringColorControl_ItemChanged(object Sender, ItemChangedEventArgs Args)
        {
            if (_initializing)
                return;

            // ItemType says which half of the row changed; any type other than Color is handled as
            // a string edit at the same index.
            if (Args.ItemType == StringColorItemType.Color)
                _processor.SetColor(Args.Color, Args.Index);
            else
                _processor.SetString(Args.String, Args.Index);
        }

        private void _stringColorControl_ItemAdded(object Sender, ItemAddedEventArgs Args)
        {
            if (_initializing)
                return;

            _processor.AddString(Args.String, Args.Color);
        }

        private void _defaultColorPicker_ColorChanged(object sender, EventArgs e)
        {
            // The default color is written by property name rather than by a typed setter, and
            // this handler does not check _initializing.
            _processor.SetProperty("DefaultColor", _defaultColorPicker.Color);
        }

        private void _addButton_Click(object sender, EventArgs e)
        {
            // The click handlers only change the grid; the processor is updated only through the
            // grid's events handled above.
            _stringColorControl.AddRow();
        }

        private void _removeButton_Click(object sender, EventArgs e)
        {
            _stringColorControl.RemoveSelectedRows();
        }

        private void _tlpLayoutMain_SizeChanged(object sender, EventArgs e)
        {
        }
    }
}
