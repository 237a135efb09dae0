// Replacement of the DevComponents DotNetBar library, written from the Harness parts' callers: element and panel
// styles, button shapes, tooltips, balloon tips, and the global renderer with its colour tables.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>How a control or element looks: colours, borders, corners, text alignment.</summary>
    public class ElementStyle : Component
    {
        public event EventHandler StyleChanged;

        private Color _backColor = Color.Empty, _textColor = Color.Empty;

        public string Name { get; set; }
        public string Class { get; set; }

        public Color BackColor
        {
            get => _backColor;
            set { _backColor = value; StyleChanged?.Invoke(this, EventArgs.Empty); }
        }

        public Color TextColor
        {
            get => _textColor;
            set { _textColor = value; StyleChanged?.Invoke(this, EventArgs.Empty); }
        }

        public Color BackColor2 { get; set; } = Color.Empty;
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public Color BorderColor { get; set; } = Color.Empty;
        public Color BorderColor2 { get; set; } = Color.Empty;
        public Color BorderTopColor { get; set; } = Color.Empty;
        public Color BorderBottomColor { get; set; } = Color.Empty;
        public eStyleBorderType Border { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public int MarginLeft { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public bool WordWrap { get; set; }

        /// <summary>The border pen colour the style resolves to.</summary>
        internal Color ResolvedBorderColor => !BorderColor.IsEmpty ? BorderColor
            : BorderColorSchemePart != eColorSchemePart.None ? Rendering.GlobalManager.Colors.GetColor(BorderColorSchemePart) : Color.Empty;

        internal bool HasBorder => Border != eStyleBorderType.None || BorderTop != eStyleBorderType.None || BorderBottom != eStyleBorderType.None
            || BorderLeft != eStyleBorderType.None || BorderRight != eStyleBorderType.None;

        /// <summary>Draws the style's background and border over a rectangle.</summary>
        internal void PaintBackground(Graphics g, Rectangle r)
        {
            Color back = !BackColor.IsEmpty ? BackColor
                : BackColorSchemePart != eColorSchemePart.None ? Rendering.GlobalManager.Colors.GetColor(BackColorSchemePart) : Color.Empty;
            if (!back.IsEmpty)
                using (var b = new SolidBrush(back)) g.FillRectangle(b, r);
            Color border = ResolvedBorderColor;
            if (HasBorder && !border.IsEmpty && r.Width > 0 && r.Height > 0)
                using (var p = new Pen(border)) g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
        }
    }

    /// <summary>A colour that is either set or taken from a colour-scheme part.</summary>
    public class ColorEx
    {
        public Color Color { get; set; } = Color.Empty;
        public eColorSchemePart ColorSchemePart { get; set; }

        internal Color Resolve(Color fallback)
            => !Color.IsEmpty ? Color : ColorSchemePart != eColorSchemePart.None ? Rendering.GlobalManager.Colors.GetColor(ColorSchemePart) : fallback;
    }

    /// <summary>The look of a panel: two background colours, border, text colour and alignment.</summary>
    public class ItemStyle
    {
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public int GradientAngle { get; set; }
        public StringAlignment Alignment { get; set; }
        public StringAlignment LineAlignment { get; set; } = StringAlignment.Center;
        public StringAlignment TextAlign { get => Alignment; set => Alignment = value; }
        public bool WordWrap { get; set; }
        public Font Font { get; set; }
        public int MarginLeft { get; set; }
    }

    /// <summary>Rounded-corner shape of a button.</summary>
    public class RoundRectangleShapeDescriptor
    {
        public RoundRectangleShapeDescriptor() { }
        public RoundRectangleShapeDescriptor(int cornerSize) { TopLeft = TopRight = BottomLeft = BottomRight = cornerSize; }

        public int TopLeft { get; set; }
        public int TopRight { get; set; }
        public int BottomLeft { get; set; }
        public int BottomRight { get; set; }
    }

    /// <summary>Text and image of a rich tooltip.</summary>
    public class SuperTooltipInfo
    {
        public SuperTooltipInfo() { }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image footerImage, Image bodyImage, eTooltipColor color)
        {
            HeaderText = headerText; FooterText = footerText; BodyText = bodyText; FooterImage = footerImage; BodyImage = bodyImage; Color = color;
        }

        public string HeaderText { get; set; }
        public string FooterText { get; set; }
        public string BodyText { get; set; }
        public Image FooterImage { get; set; }
        public Image BodyImage { get; set; }
        public eTooltipColor Color { get; set; }

        internal string Joined => string.Join(Environment.NewLine, new[] { HeaderText, BodyText, FooterText }).Trim();
    }

    /// <summary>Rich tooltips for controls, shown on hover or on demand.</summary>
    public class SuperTooltip : Component
    {
        private readonly ToolTip _tip = new ToolTip();
        private readonly Dictionary<Control, SuperTooltipInfo> _infos = new Dictionary<Control, SuperTooltipInfo>();

        public SuperTooltip() { }
        public SuperTooltip(IContainer container) { container?.Add(this); }

        public string LicenseKey { get; set; }
        public int DelayTooltipHideDuration { get; set; }

        /// <summary>The settings a tooltip starts from (its colour); texts set per control replace it.</summary>
        public SuperTooltipInfo DefaultTooltipSettings { get; set; } = new SuperTooltipInfo();

        public void SetSuperTooltip(Control control, SuperTooltipInfo info)
        {
            if (control == null) return;
            if (info == null) { _infos.Remove(control); _tip.SetToolTip(control, null); return; }
            _infos[control] = info;
            _tip.SetToolTip(control, info.Joined);
        }

        public SuperTooltipInfo GetSuperTooltip(Control control) => _infos.TryGetValue(control, out SuperTooltipInfo i) ? i : null;

        /// <summary>Shows the tooltip of a control under the mouse now.</summary>
        public void ShowTooltip(Control control)
        {
            if (control != null && _infos.TryGetValue(control, out SuperTooltipInfo i))
                _tip.Show(i.Joined, control, control.PointToClient(Control.MousePosition) + new Size(12, 12));
        }

        public void HideTooltip() { foreach (Control c in _infos.Keys) _tip.Hide(c); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _tip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Balloon messages for controls.</summary>
    public class BalloonTip : Component
    {
        private readonly ToolTip _tip = new ToolTip { IsBalloon = true };
        private readonly Dictionary<Control, string> _texts = new Dictionary<Control, string>();
        private Control _shown;

        public BalloonTip() { }
        public BalloonTip(IContainer container) { container?.Add(this); }

        public bool AutoClose { get; set; } = true;
        public bool ShowBalloonOnFocus { get; set; }
        public bool ShowCloseButton { get; set; }
        public string CaptionText { get; set; }

        public event CancelEventHandler BalloonClosing;

        public void SetBalloonText(Control control, string text)
        {
            if (control == null) return;
            if (string.IsNullOrEmpty(text)) _texts.Remove(control);
            else
            {
                if (!_texts.ContainsKey(control) && ShowBalloonOnFocus) control.GotFocus += (s, e) => ShowBalloon(control);
                _texts[control] = text;
            }
        }

        public string GetBalloonText(Control control) => _texts.TryGetValue(control, out string t) ? t : null;

        public void ShowBalloon(Control control)
        {
            if (control == null || !_texts.TryGetValue(control, out string text)) return;
            CloseBalloon();
            _shown = control;
            _tip.ToolTipTitle = CaptionText ?? "";
            _tip.Show(text, control, control.Width / 2, control.Height, AutoClose ? 5000 : 600000);
        }

        /// <summary>Closes the open balloon unless BalloonClosing cancels.</summary>
        public void CloseBalloon()
        {
            if (_shown == null) return;
            var e = new CancelEventArgs();
            BalloonClosing?.Invoke(this, e);
            if (e.Cancel) return;
            _tip.Hide(_shown);
            _shown = null;
        }

        public void Remove(Control control)
        {
            if (control == _shown) CloseBalloon();
            _texts.Remove(control);
        }

        public void RemoveAll()
        {
            CloseBalloon();
            _texts.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _tip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Base of the renderers that hold the colours of all controls.</summary>
    public abstract class BaseRenderer
    {
    }

    public delegate void ExpandChangeEventHandler(object sender, ExpandedChangeEventArgs e);

    public class ExpandedChangeEventArgs : EventArgs
    {
        public ExpandedChangeEventArgs(eEventSource source, bool newExpandedState) { EventSource = source; NewExpandedState = newExpandedState; }
        public eEventSource EventSource { get; }
        public bool NewExpandedState { get; }
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    /// <summary>Holds the renderer every control paints with and the colour scheme it resolves parts from.</summary>
    public static class GlobalManager
    {
        public static BaseRenderer Renderer { get; set; } = new Office2007Renderer();

        internal static ColorScheme Colors { get; } = new ColorScheme();
    }

    /// <summary>Switches the colour scheme every control paints with (019 BaseApp applies the user's UI colour).</summary>
    public static class RibbonPredefinedColorSchemes
    {
        /// <summary>Tints the bar and panel colours with <paramref name="baseColor"/>; an empty colour keeps the scheme's own.</summary>
        public static void ChangeOffice2010ColorTable(Control owner, eOffice2010ColorScheme scheme, Color baseColor)
        {
            var c = GlobalManager.Colors;
            if (!baseColor.IsEmpty && baseColor.A != 0)
            {
                c.BarBackground = baseColor;
                c.BarBackground2 = ControlPaint.Light(baseColor);
                c.PanelBackground = baseColor;
                c.PanelBorder = ControlPaint.Dark(baseColor);
            }
            owner?.Invalidate(true);
        }
    }

    public class Office2007Renderer : BaseRenderer
    {
        public Office2007ColorTable ColorTable { get; set; } = new Office2007ColorTable();
    }

    /// <summary>The colours of each kind of control.</summary>
    public class Office2007ColorTable
    {
        public Office2007DataGridViewColorTable DataGridView { get; } = new Office2007DataGridViewColorTable();
        public Office2007RibbonBarColorTable RibbonBar { get; } = new Office2007RibbonBarColorTable();
        public AdvTree.Display.TreeColorTable AdvTree { get; } = new AdvTree.Display.TreeColorTable();
        public Office2007ComboBoxColorTable ComboBox { get; } = new Office2007ComboBoxColorTable();
    }

    public class Office2007ComboBoxColorTable
    {
        public Color Background { get; set; } = SystemColors.Window;
        public Color Border { get; set; } = SystemColors.ControlDark;
    }

    /// <summary>A two-colour gradient.</summary>
    public class LinearGradientColorTable
    {
        public LinearGradientColorTable(Color start, Color end) { Start = start; End = end; }
        public Color Start { get; set; }
        public Color End { get; set; }
        public int GradientAngle { get; set; } = 90;
    }

    public class Office2007DataGridViewColorTable
    {
        public LinearGradientColorTable ColumnHeaderNormalBackground { get; set; } = new LinearGradientColorTable(SystemColors.ControlLightLight, SystemColors.Control);
        public LinearGradientColorTable SelectorMouseOverBackground { get; set; } = new LinearGradientColorTable(SystemColors.ControlLight, SystemColors.ControlDark);
        public Color SelectorBorder { get; set; } = SystemColors.ControlDark;
    }

    public class Office2007RibbonBarStateColorTable
    {
        public LinearGradientColorTable TopBackground { get; set; } = new LinearGradientColorTable(SystemColors.Control, SystemColors.ControlLight);
        public LinearGradientColorTable BottomBackground { get; set; } = new LinearGradientColorTable(SystemColors.ControlLight, SystemColors.Control);
        public LinearGradientColorTable TitleBackground { get; set; } = new LinearGradientColorTable(SystemColors.ActiveCaption, SystemColors.GradientActiveCaption);
        public LinearGradientColorTable OuterBorder { get; set; } = new LinearGradientColorTable(SystemColors.ControlDark, SystemColors.ControlDarkDark);
    }

    public class Office2007RibbonBarColorTable
    {
        public Office2007RibbonBarStateColorTable Default { get; set; } = new Office2007RibbonBarStateColorTable();
    }
}

namespace DevComponents.AdvTree.Display
{
    /// <summary>The colours of the tree control (kept with the renderer that hands them out).</summary>
    public class TreeColorTable
    {
        public Color GridLines { get; set; } = SystemColors.ControlLight;
    }
}
