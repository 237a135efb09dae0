// The program's standard controls: the DotNetBar/WinForms controls with the program's look and the validity flag
// (IsControlInvalid) that forms set while checking their input.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace QUADATO.Harness.Primitives.StdControls
{
    /// <summary>Colours and frame shared by the controls that show an invalid input.</summary>
    internal static class InvalidLook
    {
        public static readonly Color InvalidBack = Color.FromArgb(255, 228, 225);
        public static readonly Color InvalidFrame = Color.Red;

        /// <summary>Draws the red frame of an invalid control inside its client area.</summary>
        public static void PaintFrame(Control c, Graphics g)
        {
            using (var p = new Pen(InvalidFrame))
                g.DrawRectangle(p, 0, 0, c.ClientSize.Width - 1, c.ClientSize.Height - 1);
        }
    }

    public class LabelStd : LabelX
    {
        private bool _invalid;

        /// <summary>An invalid label is drawn in red (it names an input that fails the form's check).</summary>
        [DefaultValue(false)]
        public bool IsControlInvalid
        {
            get => _invalid;
            set { _invalid = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color fore = ForeColor;
            if (_invalid) base.ForeColor = InvalidLook.InvalidFrame;
            base.OnPaint(e);
            if (_invalid) base.ForeColor = fore;
        }
    }

    public class LabelLinkStd : LinkLabel
    {
        private bool _invalid;
        private int _right = -1;
        private eImagePosition _imagePosition;

        public LabelLinkStd()
        {
            BackgroundStyle.StyleChanged += (s, e) => Invalidate();
        }

        public LabelLinkStd(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>The background drawn behind the link (colours, border, corners).</summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>Horizontal alignment of the text (Near: left, Far: right).</summary>
        public StringAlignment TextAlignment
        {
            get => AlignOf(TextAlign, true);
            set => TextAlign = Compose(value, TextLineAlignment);
        }

        /// <summary>Vertical alignment of the text (Near: top, Far: bottom).</summary>
        public StringAlignment TextLineAlignment
        {
            get => AlignOf(TextAlign, false);
            set => TextAlign = Compose(TextAlignment, value);
        }

        /// <summary>Where the image stands beside the text.</summary>
        public eImagePosition ImagePosition
        {
            get => _imagePosition;
            set
            {
                _imagePosition = value;
                ImageAlign = value == eImagePosition.Top ? ContentAlignment.TopCenter : value == eImagePosition.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            }
        }

        private static StringAlignment AlignOf(ContentAlignment a, bool horizontal)
        {
            string s = a.ToString();
            if (horizontal)
                return s.EndsWith("Left") ? StringAlignment.Near : s.EndsWith("Right") ? StringAlignment.Far : StringAlignment.Center;
            return s.StartsWith("Top") ? StringAlignment.Near : s.StartsWith("Bottom") ? StringAlignment.Far : StringAlignment.Center;
        }

        private static ContentAlignment Compose(StringAlignment h, StringAlignment v)
        {
            string row = v == StringAlignment.Near ? "Top" : v == StringAlignment.Far ? "Bottom" : "Middle";
            string col = h == StringAlignment.Near ? "Left" : h == StringAlignment.Far ? "Right" : "Center";
            return (ContentAlignment)Enum.Parse(typeof(ContentAlignment), row + col);
        }

        [DefaultValue(false)]
        public bool IsControlInvalid
        {
            get => _invalid;
            set { _invalid = value; LinkColor = value ? InvalidLook.InvalidFrame : SystemColors.HotTrack; }
        }

        /// <summary>When set, an auto-sized link keeps its right edge where it was and grows to the left.</summary>
        [DefaultValue(false)]
        public bool AutoRight { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            _right = Right;
            base.OnTextChanged(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (AutoRight && AutoSize && _right >= 0 && Right != _right)
            {
                int r = _right;
                _right = -1;
                Left = r - Width;
            }
        }
    }

    public class CheckBoxStd : CheckBoxX
    {
        private bool _invalid;

        [DefaultValue(false)]
        public bool IsControlInvalid
        {
            get => _invalid;
            set { _invalid = value; Invalidate(); }
        }

        /// <summary>Raised when the check state (and so <see cref="CheckBoxX.CheckValue"/>) changes.</summary>
        public event EventHandler CheckValueChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            CheckValueChanged?.Invoke(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_invalid) InvalidLook.PaintFrame(this, e.Graphics);
        }
    }

    /// <summary>A DotNetBar-style radio button: a CheckBoxX in radio style (checking one unchecks its radio siblings).</summary>
    public class RadioButtonStd : CheckBoxX
    {
        private bool _invalid;

        public RadioButtonStd()
        {
            CheckBoxStyle = eCheckBoxStyle.RadioButton;
        }

        [DefaultValue(false)]
        public bool IsControlInvalid
        {
            get => _invalid;
            set { _invalid = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_invalid) InvalidLook.PaintFrame(this, e.Graphics);
        }
    }

    public class TextBoxStd : TextBoxX
    {
        /// <summary>How a text too long for the box is shortened on screen.</summary>
        public enum EllipsisStyle { None, End, Path }

        private bool _invalid;
        private Color _validBack = Color.Empty;
        private EllipsisStyle _ellipsis;
        private string _fullText;
        private bool _applying;

        [DefaultValue(false)]
        public bool IsControlInvalid
        {
            get => _invalid;
            set
            {
                if (_invalid == value) return;
                _invalid = value;
                if (value) { _validBack = BackColor; BackColor = InvalidLook.InvalidBack; }
                else BackColor = _validBack.IsEmpty ? SystemColors.Window : _validBack;
            }
        }

        /// <summary>Shortens the shown text with "..." (at the end, or inside a path) when it does not fit.</summary>
        [DefaultValue(EllipsisStyle.None)]
        public EllipsisStyle AutomaticEllipsis
        {
            get => _ellipsis;
            set { _ellipsis = value; ApplyEllipsis(); }
        }

        /// <summary>The whole text, before it was shortened to fit.</summary>
        public string TextWithoutEllipsisApplied => _ellipsis == EllipsisStyle.None || _fullText == null ? Text : _fullText;

        protected override void OnTextChanged(EventArgs e)
        {
            if (!_applying)
            {
                _fullText = Text;
                ApplyEllipsis();
            }
            base.OnTextChanged(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplyEllipsis();
        }

        protected override void OnEnter(EventArgs e)
        {
            // The user edits the whole text.
            if (_ellipsis != EllipsisStyle.None && _fullText != null) SetShown(_fullText);
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            _fullText = Text;
            ApplyEllipsis();
        }

        private void ApplyEllipsis()
        {
            if (_ellipsis == EllipsisStyle.None || _fullText == null || Focused) return;
            string shown = string.Copy(_fullText);
            var flags = _ellipsis == EllipsisStyle.Path ? TextFormatFlags.PathEllipsis : TextFormatFlags.EndEllipsis;
            TextRenderer.MeasureText(shown, Font, new Size(Math.Max(1, ClientSize.Width - 4), ClientSize.Height),
                flags | TextFormatFlags.ModifyString | TextFormatFlags.SingleLine);
            int nul = shown.IndexOf('\0');
            SetShown(nul >= 0 ? shown.Substring(0, nul) : shown);
        }

        private void SetShown(string s)
        {
            if (Text == s) return;
            _applying = true;
            try { Text = s; }
            finally { _applying = false; }
        }
    }

    public class ButtonStd : ButtonX
    {
        private bool _invalid;

        [DefaultValue(false)]
        public bool IsControlInvalid
        {
            get => _invalid;
            set { _invalid = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_invalid) InvalidLook.PaintFrame(this, e.Graphics);
        }
    }

    /// <summary>A button that toggles its checked state on click and shows <see cref="PressedImage"/> while checked.</summary>
    public class ButtonCheck : ButtonX
    {
        private Image _image;
        private Image _pressedImage;

        public Image PressedImage
        {
            get => _pressedImage;
            set { _pressedImage = value; UpdateImage(); }
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            UpdateImage();
            base.OnCheckedChanged(e);
        }

        private void UpdateImage()
        {
            if (_pressedImage == null) return;
            if (Image != _pressedImage) _image = Image;
            Image = Checked ? _pressedImage : _image;
        }
    }

    /// <summary>
    /// A titled group panel with the program's 2007 look: a DotNetBar GroupPanel (a Panel, so it can stand where
    /// panels are expected, e.g. a settings page).
    /// </summary>
    public class GroupBoxStd : GroupPanel
    {
        private bool _invalid;

        [DefaultValue(false)]
        public bool IsControlInvalid
        {
            get => _invalid;
            set { _invalid = value; Invalidate(); }
        }

        /// <summary>Sets the program's 2007 look: rounded frame, no title box, the form's background colour.</summary>
        public void Load2007Style()
        {
            ColorSchemeStyle = eDotNetBarStyle.Office2007;
            DrawTitleBox = false;
            CanvasColor = SystemColors.Control;
            Style.CornerType = eCornerType.Rounded;
            StyleMouseDown.CornerType = eCornerType.Square;
            StyleMouseOver.CornerType = eCornerType.Square;
            BackColor = Color.Transparent;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_invalid) InvalidLook.PaintFrame(this, e.Graphics);
        }
    }

    public class NudStd : IntegerInput
    {
        private bool _invalid;
        private Color _validBack = Color.Empty;

        [DefaultValue(false)]
        public bool IsControlInvalid
        {
            get => _invalid;
            set
            {
                if (_invalid == value) return;
                _invalid = value;
                if (value) { _validBack = BackColor; BackColor = InvalidLook.InvalidBack; }
                else BackColor = _validBack.IsEmpty ? SystemColors.Window : _validBack;
            }
        }
    }

    public class ComboBoxStd : ComboBoxEx
    {
        private bool _invalid;
        private Color _validBack = Color.Empty;

        [DefaultValue(false)]
        public bool IsControlInvalid
        {
            get => _invalid;
            set
            {
                if (_invalid == value) return;
                _invalid = value;
                if (value) { _validBack = BackColor; BackColor = InvalidLook.InvalidBack; }
                else BackColor = _validBack.IsEmpty ? SystemColors.Window : _validBack;
            }
        }
    }

    /// <summary>A row or column of <see cref="LabelStd"/> labels; set <see cref="LabelCount"/>, fill the labels, then <see cref="PerformLabelLayout"/>.</summary>
    public class LabelFlowStd : Panel
    {
        public enum FlowDirection { Horizontal, Vertical }

        private readonly System.Collections.Generic.List<LabelStd> _labels = new System.Collections.Generic.List<LabelStd>();

        public FlowDirection Direction { get; set; }
        public int LabelMarginHorizontal { get; set; }
        public int LabelMarginVertical { get; set; }

        /// <summary>The number of labels; added labels are empty, removed ones are disposed.</summary>
        [DefaultValue(0)]
        public int LabelCount
        {
            get => _labels.Count;
            set
            {
                while (_labels.Count < value)
                {
                    var l = new LabelStd { AutoSize = true, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleLeft };
                    _labels.Add(l);
                    Controls.Add(l);
                }
                while (_labels.Count > value)
                {
                    LabelStd l = _labels[_labels.Count - 1];
                    _labels.RemoveAt(_labels.Count - 1);
                    Controls.Remove(l);
                    l.Dispose();
                }
            }
        }

        public LabelStd this[int index] => index >= 0 && index < _labels.Count ? _labels[index] : null;

        /// <summary>Places the labels one after another (below each other when vertical) and sizes the panel to them.</summary>
        public void PerformLabelLayout()
        {
            int x = LabelMarginHorizontal, y = LabelMarginVertical, w = 0, h = 0;
            foreach (LabelStd l in _labels)
            {
                l.ForeColor = ForeColor;
                if (l.Image != null) l.Padding = new Padding(l.Image.Width + 2, 0, 0, 0);
                l.Location = new Point(x, y);
                w = Math.Max(w, l.Right);
                h = Math.Max(h, l.Bottom);
                if (Direction == FlowDirection.Vertical) y = l.Bottom + LabelMarginVertical;
                else x = l.Right + LabelMarginHorizontal;
            }
            if (AutoSize) MinimumSize = new Size(0, h + LabelMarginVertical);
            Invalidate();
        }
    }

    /// <summary>A slider with an optional label (its text) on the left or above the track.</summary>
    public class SliderStd : UserControl
    {
        private readonly TrackBar _track = new TrackBar { TickStyle = TickStyle.None, AutoSize = false };
        private readonly Label _label = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
        private eSliderLabelPosition _labelPosition;
        private bool _labelVisible = true;
        private int _labelWidth = 38;

        public SliderStd()
        {
            Controls.Add(_track);
            Controls.Add(_label);
            _track.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
            Height = 23;
            LayoutParts();
        }

        public event EventHandler ValueChanged;

        /// <summary>The background drawn behind the slider (colours, border, corners).</summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>The look the slider follows (the program's style manager, or a fixed one).</summary>
        public eDotNetBarStyle Style { get; set; }

        /// <summary>Whether the track shows a focus frame when it has the focus.</summary>
        public bool FocusCuesEnabled { get; set; } = true;

        protected override bool ShowFocusCues => FocusCuesEnabled && base.ShowFocusCues;

        public int Value { get => _track.Value; set => _track.Value = Math.Max(_track.Minimum, Math.Min(_track.Maximum, value)); }
        public int Minimum { get => _track.Minimum; set => _track.Minimum = value; }
        public int Maximum { get => _track.Maximum; set => _track.Maximum = value; }

        /// <summary>The amount one arrow key or click moves the slider.</summary>
        public int Step
        {
            get => _track.SmallChange;
            set { _track.SmallChange = value; _track.LargeChange = value; }
        }

        /// <summary>Shows tick marks along the track.</summary>
        public bool TrackMarker
        {
            get => _track.TickStyle != TickStyle.None;
            set => _track.TickStyle = value ? TickStyle.BottomRight : TickStyle.None;
        }

        public eSliderLabelPosition LabelPosition
        {
            get => _labelPosition;
            set { _labelPosition = value; LayoutParts(); }
        }

        public bool LabelVisible
        {
            get => _labelVisible;
            set { _labelVisible = value; LayoutParts(); }
        }

        public int LabelWidth
        {
            get => _labelWidth;
            set { _labelWidth = value; LayoutParts(); }
        }

        [Browsable(true)]
        public override string Text
        {
            get => _label.Text;
            set => _label.Text = value;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutParts();
        }

        private void LayoutParts()
        {
            _label.Visible = _labelVisible;
            if (!_labelVisible) { _track.Bounds = ClientRectangle; return; }
            if (_labelPosition == eSliderLabelPosition.Top)
            {
                int h = Font.Height + 2;
                _label.Bounds = new Rectangle(0, 0, ClientSize.Width, h);
                _track.Bounds = new Rectangle(0, h, ClientSize.Width, Math.Max(0, ClientSize.Height - h));
            }
            else
            {
                _label.Bounds = new Rectangle(0, 0, _labelWidth, ClientSize.Height);
                _track.Bounds = new Rectangle(_labelWidth, 0, Math.Max(0, ClientSize.Width - _labelWidth), ClientSize.Height);
            }
        }
    }

    /// <summary>
    /// A list view whose selection is finished with one click (or Enter) on an item: <see cref="SelectFinished"/>
    /// follows the item's activation (set Activation to OneClick for the one click).
    /// </summary>
    public class ListViewStdOneClick : ListView
    {
        public event EventHandler SelectFinished;

        protected override void OnItemActivate(EventArgs e)
        {
            base.OnItemActivate(e);
            SelectFinished?.Invoke(this, e);
        }
    }

    /// <summary>
    /// The text box of a text action on a ribbon or side bar: <see cref="EnterUp"/> follows the release of the
    /// Enter key in it (the moment the action takes the text). Multiline, so that its height follows the bar;
    /// Enter does not break the line (AcceptsReturn stays off).
    /// </summary>
    public class MultiLineTextBoxStd : DevComponents.DotNetBar.Controls.TextBoxX
    {
        public MultiLineTextBoxStd()
        {
            Multiline = true;
        }

        public event EventHandler EnterUp;

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Enter)
                EnterUp?.Invoke(this, EventArgs.Empty);
        }
    }
}
