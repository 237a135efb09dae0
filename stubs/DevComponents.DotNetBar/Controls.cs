// Replacement of the DevComponents DotNetBar library, written from the Harness parts' callers: the styled standard
// controls (ButtonX, LabelX, PanelEx, CheckBoxX, TextBoxX, ComboBoxEx, ListViewEx, ProgressBarX, HScrollBarAdv),
// the panels of dock windows and the navigation pane, and the explorer bar.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A button with a colour table, a check state, an optional sub-item menu and a tooltip.</summary>
    public class ButtonX : Button
    {
        private bool _checked;
        private readonly ToolTip _toolTip = new ToolTip();
        private string _tooltip;
        private readonly ButtonItem _menuHolder = new ButtonItem();

        /// <summary>
        /// ColorTable, Style, Shape, ImageFixedSize, ImagePosition, TextAlignment, SymbolSize and
        /// Symbol are only stored in this stub, and nothing here paints with them. DotNetBar's
        /// ButtonX draws its own look from its colour table, style, shape, symbol and image
        /// settings.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public RoundRectangleShapeDescriptor Shape { get; set; }
        public Size ImageFixedSize { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public eButtonTextAlignment TextAlignment { get; set; }
        public bool FocusCuesEnabled { get; set; } = true;
        public bool AutoExpandOnClick { get; set; }
        public bool ShowSubItems { get; set; } = true;
        public float SymbolSize { get; set; }
        public string Symbol { get; set; }

        /// <summary>Items shown as a menu under the button when it is clicked.</summary>
        public SubItemsCollection SubItems => _menuHolder.SubItems;

        public string Tooltip
        {
            get => _tooltip;
            set { _tooltip = value; _toolTip.SetToolTip(this, value); }
        }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                Invalidate();
                OnCheckedChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnCheckedChanged(EventArgs e) => CheckedChanged?.Invoke(this, e);

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (SubItems.Count > 0 && (AutoExpandOnClick || ShowSubItems))
                _menuHolder.Popup(PointToScreen(new Point(0, Height)));
        }

        /// <summary>
        /// Apart from the check state, the button is painted as a plain WinForms Button. Checked
        /// shows only as a 2-pixel highlight frame drawn inset over it, unlike the library, which
        /// paints the checked state in its own colours.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_checked)
                using (var p = new Pen(SystemColors.Highlight, 2)) e.Graphics.DrawRectangle(p, 1, 1, Width - 3, Height - 3);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A label with a background style and alignment.</summary>
    public class LabelX : Label
    {
        public LabelX() { BackgroundStyle.StyleChanged += (s, e) => Invalidate(); }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public bool WordWrap { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }

        public StringAlignment TextAlignment
        {
            get => Align(TextAlign, true);
            set => TextAlign = Compose(value, TextLineAlignment);
        }

        public StringAlignment TextLineAlignment
        {
            get => Align(TextAlign, false);
            set => TextAlign = Compose(TextAlignment, value);
        }

        private static StringAlignment Align(ContentAlignment a, bool horizontal)
        {
            string s = a.ToString();
            if (horizontal) return s.EndsWith("Left") ? StringAlignment.Near : s.EndsWith("Right") ? StringAlignment.Far : StringAlignment.Center;
            return s.StartsWith("Top") ? StringAlignment.Near : s.StartsWith("Bottom") ? StringAlignment.Far : StringAlignment.Center;
        }

        private static ContentAlignment Compose(StringAlignment h, StringAlignment v)
        {
            string row = v == StringAlignment.Near ? "Top" : v == StringAlignment.Far ? "Bottom" : "Middle";
            string col = h == StringAlignment.Near ? "Left" : h == StringAlignment.Far ? "Right" : "Center";
            return (ContentAlignment)Enum.Parse(typeof(ContentAlignment), row + col);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            BackgroundStyle.PaintBackground(e.Graphics, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (PaddingLeft == 0 && PaddingRight == 0 && PaddingTop == 0) { base.OnPaint(e); return; }
            var r = new Rectangle(PaddingLeft, PaddingTop, Width - PaddingLeft - PaddingRight, Height - PaddingTop - PaddingBottom);
            TextRenderer.DrawText(e.Graphics, Text, Font, r, Enabled ? ForeColor : SystemColors.GrayText,
                (WordWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine) | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>A panel drawn with an <see cref="ItemStyle"/>.</summary>
    public class PanelEx : Panel
    {
        public PanelEx()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public ItemStyle Style { get; } = new ItemStyle();
        /// <summary>
        /// StyleMouseDown and StyleMouseOver are never read here, so the panel looks the same when
        /// pressed or hovered, unlike the library's PanelEx, which switches to these styles.
        /// </summary>
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color CanvasColor { get; set; }
        public Color DisabledBackColor { get; set; } = Color.Empty;
        public bool AntiAlias { get; set; }
        public bool ShowFocusRectangle { get; set; }

        /// <summary>Takes the panel colours of the current colour scheme.</summary>
        public void ApplyPanelStyle()
        {
            Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            Style.Border = eBorderType.SingleLine;
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Only BackColor1 is used for the fill, so BackColor2 has no effect in this stub. The
            // library's PanelEx blends the two colours as a gradient.
            Color back = Style.BackColor1.Resolve(BackColor);
            if (!Enabled && !DisabledBackColor.IsEmpty) back = DisabledBackColor;
            using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Style.Border != eBorderType.None)
                using (var p = new Pen(Style.BorderColor.Resolve(SystemColors.ControlDark)))
                    e.Graphics.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            if (!string.IsNullOrEmpty(Text))
            {
                var f = TextFormatFlags.VerticalCenter | (Style.WordWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine)
                    | (Style.Alignment == StringAlignment.Center ? TextFormatFlags.HorizontalCenter : Style.Alignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left);
                TextRenderer.DrawText(e.Graphics, Text, Style.Font ?? Font, ClientRectangle, Style.ForeColor.Resolve(ForeColor), f);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }

    /// <summary>The panel a dock window shows.</summary>
    public class PanelDockContainer : PanelEx
    {
    }

    /// <summary>One panel of a navigation pane, tied to the button that selects it.</summary>
    public class NavigationPanePanel : PanelDockContainer
    {
        public ButtonItem ParentItem { get; set; }
    }

    /// <summary>A pane of panels with a title panel, selected by buttons at the bottom; it can collapse.</summary>
    public class NavigationPane : ContainerControl
    {
        private bool _expanded = true;
        private int _expandedWidth;
        private readonly Bar _buttons = new Bar { Dock = DockStyle.Bottom };

        public NavigationPane()
        {
            TitlePanel = new PanelEx { Dock = DockStyle.Top, Height = 24 };
            Controls.Add(_buttons);
            Controls.Add(TitlePanel);
            _buttons.ItemClick += (s, e) => { if (s is ButtonItem b) SelectPanelOf(b); };
        }

        public PanelEx TitlePanel { get; }
        public SubItemsCollection Items => _buttons.Items;
        public ImageList Images { get => _buttons.Images; set => _buttons.Images = value; }
        public eDotNetBarStyle Style { get; set; }
        public bool AntiAlias { get; set; }
        public bool CanCollapse { get; set; }
        public bool ConfigureItemVisible { get; set; }
        public int ItemPaddingTop { get; set; }
        public int ItemPaddingBottom { get; set; }

        public int NavigationBarHeight
        {
            get => _buttons.Height;
            set => _buttons.Height = value;
        }

        public event EventHandler ItemClick
        {
            add => _buttons.ItemClick += value;
            remove => _buttons.ItemClick -= value;
        }

        public event ExpandChangeEventHandler ExpandedChanged;

        /// <summary>The panel shown; the first panel when none was selected.</summary>
        public NavigationPanePanel SelectedPanel
        {
            get
            {
                NavigationPanePanel first = null;
                foreach (Control c in Controls)
                    if (c is NavigationPanePanel p)
                    {
                        if (p.Visible) return p;
                        first = first ?? p;
                    }
                return first;
            }
        }

        private void SelectPanelOf(ButtonItem b)
        {
            foreach (Control c in Controls)
                if (c is NavigationPanePanel p) p.Visible = p.ParentItem == b;
            TitlePanel.Text = b.Text;
            foreach (BaseItem i in Items) if (i is ButtonItem bi) bi.Checked = bi == b;
        }

        public bool Expanded
        {
            get => _expanded;
            set
            {
                if (_expanded == value) return;
                _expanded = value;
                if (!value) { _expandedWidth = Width; Width = 30; }
                else if (_expandedWidth > 0) Width = _expandedWidth;
                ExpandedChanged?.Invoke(this, new ExpandedChangeEventArgs(eEventSource.Code, value));
            }
        }

        public void RecalcLayout()
        {
            foreach (Control c in Controls)
                if (c is NavigationPanePanel p) p.Dock = DockStyle.Fill;
            _buttons.RecalcLayout();
            PerformLayout();
        }
    }

    /// <summary>A panel of collapsible groups; the program draws it with its own styles.</summary>
    public class ExplorerBar : ContainerControl
    {
        public ExplorerBar()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public ElementStyle BackStyle { get; } = new ElementStyle();
        public bool AntiAlias { get; set; }
        public string LicenseKey { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A check box or radio button with a background style and a check value.</summary>
    public class CheckBoxX : CheckBox
    {
        private eCheckBoxStyle _checkBoxStyle;

        public CheckBoxX() { BackgroundStyle.StyleChanged += (s, e) => Invalidate(); }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public bool FocusCuesEnabled { get; set; } = true;
        public bool EnableMarkup { get; set; }
        public Color TextColor { get => ForeColor; set => ForeColor = value; }

        public eCheckBoxPosition CheckBoxPosition
        {
            get => CheckAlign == ContentAlignment.MiddleRight ? eCheckBoxPosition.Right : eCheckBoxPosition.Left;
            set
            {
                CheckAlign = value == eCheckBoxPosition.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                TextAlign = value == eCheckBoxPosition.Right ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleLeft;
            }
        }

        /// <summary>A radio-button style box unchecks the other radio boxes of its parent when checked.</summary>
        public eCheckBoxStyle CheckBoxStyle
        {
            get => _checkBoxStyle;
            set { _checkBoxStyle = value; Appearance = Appearance.Normal; Invalidate(); }
        }

        /// <summary>The value the check state stands for ("Y"/"N", true/false); setting it checks or unchecks the box.</summary>
        public object CheckValue
        {
            get => Checked;
            set
            {
                bool check = value is bool b ? b
                    : value is string s && (s == "Y" || s.Equals("true", StringComparison.OrdinalIgnoreCase) || s == "1");
                Checked = check;
            }
        }

        public event EventHandler CheckValueChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (Checked && _checkBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c != this && c is CheckBoxX x && x._checkBoxStyle == eCheckBoxStyle.RadioButton) x.Checked = false;
            CheckValueChanged?.Invoke(this, e);
        }

        protected override void OnClick(EventArgs e)
        {
            // a radio button is not unchecked by clicking it again
            if (_checkBoxStyle == eCheckBoxStyle.RadioButton && Checked) return;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_checkBoxStyle != eCheckBoxStyle.RadioButton) { base.OnPaint(e); return; }
            e.Graphics.Clear(BackColor);
            var box = new Rectangle(0, (Height - 13) / 2, 13, 13);
            ControlPaint.DrawRadioButton(e.Graphics, box, Checked ? ButtonState.Checked : ButtonState.Normal);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(16, 0, Width - 16, Height), Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }

    /// <summary>Settings of a button inside an input control.</summary>
    public class InputButtonSettings
    {
        private readonly Control _owner;
        private bool _visible;

        public InputButtonSettings(Control owner) { _owner = owner; }

        public bool Visible
        {
            get => _visible;
            set { _visible = value; _owner?.Invalidate(); }
        }

        public bool Enabled { get; set; } = true;
        public string Text { get; set; }
        public Image Image { get; set; }
        public string Tooltip { get; set; }
        public eShortcut Shortcut { get; set; }
        public int DisplayPosition { get; set; }
    }

    /// <summary>A text box with a border style, a watermark and custom buttons.</summary>
    public class TextBoxX : TextBox
    {
        /// <summary>
        /// The watermark is stored, and setting it invalidates the box, but nothing here draws it.
        /// DotNetBar's TextBoxX shows this grey text while the box is empty.
        /// </summary>
        private string _watermark;

        public TextBoxX()
        {
            ButtonCustom = new InputButtonSettings(this);
            ButtonCustom2 = new InputButtonSettings(this);
        }

        public ElementStyle Border { get; } = new ElementStyle();
        /// <summary>
        /// The custom buttons are never drawn inside the box in this stub, unlike the library.
        /// Their click can run only through a matching Shortcut in OnKeyDown or through
        /// PerformButtonCustomClick and PerformButtonCustom2Click.
        /// </summary>
        public InputButtonSettings ButtonCustom { get; }
        public InputButtonSettings ButtonCustom2 { get; }
        public bool FocusCuesEnabled { get; set; } = true;
        public bool PreventEnterBeep { get; set; }
        public bool AutoSelectAll { get; set; }
        public Color DisabledBackColor { get; set; } = Color.Empty;

        public event EventHandler ButtonCustomClick;
        public event EventHandler ButtonCustom2Click;

        /// <summary>Runs the custom button's click.</summary>
        public void PerformButtonCustomClick() => ButtonCustomClick?.Invoke(this, EventArgs.Empty);
        public void PerformButtonCustom2Click() => ButtonCustom2Click?.Invoke(this, EventArgs.Empty);

        /// <summary>Grey text shown while the box is empty.</summary>
        public string WatermarkText
        {
            get => _watermark;
            set { _watermark = value; Invalidate(); }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (AutoSelectAll) SelectAll();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (PreventEnterBeep && e.KeyChar == '\r') e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (ButtonCustom.Visible && ButtonCustom.Shortcut != eShortcut.None && (Keys)ButtonCustom.Shortcut == e.KeyData) PerformButtonCustomClick();
            else if (ButtonCustom2.Visible && ButtonCustom2.Shortcut != eShortcut.None && (Keys)ButtonCustom2.Shortcut == e.KeyData) PerformButtonCustom2Click();
        }
    }

    /// <summary>A combo box with a bar style.</summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }
        public bool FocusCuesEnabled { get; set; } = true;
        /// <summary>
        /// The watermark is only stored and is never drawn in this stub, unlike the library's
        /// ComboBoxEx, which shows it while nothing is selected.
        /// </summary>
        public string WatermarkText { get; set; }
    }

    /// <summary>A list view with a border style.</summary>
    public class ListViewEx : ListView
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public Color DisabledBackColor { get; set; } = Color.Empty;
        public bool FocusCuesEnabled { get; set; } = true;
    }

    /// <summary>A progress bar with a background style.</summary>
    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public string Text2 { get; set; }
        /// <summary>
        /// Text2 and TextVisible are only stored. The bar is a plain WinForms ProgressBar that
        /// draws no text, unlike the library's ProgressBarX, which can show text over the bar.
        /// </summary>
        public bool TextVisible { get; set; }
    }
}

namespace DevComponents.DotNetBar.ScrollBar
{
    /// <summary>A horizontal scroll bar.</summary>
    public class HScrollBarAdv : HScrollBar
    {
        public eDotNetBarStyle Style { get; set; }
        public bool Appearance { get; set; }
    }
}
