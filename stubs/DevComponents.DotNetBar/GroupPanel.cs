// Stand-in for the DotNetBar group panel (written for this build from its callers: the harness's
// GroupBoxStd settings and editor groups): a panel with a caption, drawn with an ElementStyle.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A panel with a title line and a styled frame; the style's scheme parts resolve through the global colours.</summary>
    public class GroupPanel : Panel
    {
        public GroupPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Style.StyleChanged += (s, e) => Invalidate();
        }

        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color CanvasColor { get; set; } = SystemColors.Control;
        public Color DisabledBackColor { get; set; } = Color.Empty;

        /// <summary>Whether the caption is drawn in a box on the frame (true) or as a plain title line.</summary>
        public bool DrawTitleBox { get; set; } = true;

        private int TitleHeight => string.IsNullOrEmpty(Text) ? 0 : Font.Height + 4;

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                int t = TitleHeight;
                return new Rectangle(r.X, r.Y + t, r.Width, r.Height - t);
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            PerformLayout();
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!Enabled && !DisabledBackColor.IsEmpty)
            {
                using (var b = new SolidBrush(DisabledBackColor)) e.Graphics.FillRectangle(b, ClientRectangle);
                return;
            }
            using (var b = new SolidBrush(BackColor.IsEmpty ? CanvasColor : BackColor)) e.Graphics.FillRectangle(b, ClientRectangle);
            int t = TitleHeight / 2;
            Style.PaintBackground(e.Graphics, new Rectangle(0, t, Width, Height - t));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (string.IsNullOrEmpty(Text))
                return;
            Color fore = !Style.TextColor.IsEmpty ? Style.TextColor
                : Style.TextColorSchemePart != eColorSchemePart.None ? Rendering.GlobalManager.Colors.GetColor(Style.TextColorSchemePart) : ForeColor;
            Size size = TextRenderer.MeasureText(e.Graphics, Text, Font);
            var r = new Rectangle(DrawTitleBox ? 8 : 2, 0, size.Width + 4, TitleHeight);
            if (DrawTitleBox)
                using (var b = new SolidBrush(BackColor.IsEmpty ? CanvasColor : BackColor)) e.Graphics.FillRectangle(b, r);
            TextRenderer.DrawText(e.Graphics, Text, Font, r, Enabled ? fore : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
