// Replacement of the DevComponents DotNetBar library, written from the Harness parts' callers: the items that bars,
// menus and crumb bars hold (BaseItem, ButtonItem, LabelItem, ComboBoxItem, ControlContainerItem, ...), their
// collection, the paint arguments and the popup menu built from an item's sub-items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>An item of a bar, menu or crumb bar: holds sub-items, lays out in a rectangle and paints itself.</summary>
    public class BaseItem : Component
    {
        private bool _visible = true;
        private bool _enabled = true;
        private string _text;
        private Rectangle _bounds;
        internal Control _container;

        public BaseItem() { SubItems = new SubItemsCollection(this); }

        public BaseItem(string name, string text) : this() { Name = name; _text = text; }

        public string Name { get; set; }
        public object Tag { get; set; }
        public string Tooltip { get; set; }
        public bool BeginGroup { get; set; }
        public Cursor Cursor { get; set; }
        public string AccessibleName { get; set; }
        public eItemAlignment ItemAlignment { get; set; }
        public bool Stretch { get; set; }
        public SubItemsCollection SubItems { get; }
        public BaseItem Parent { get; internal set; }

        public virtual string Text
        {
            get => _text;
            set { _text = value; Refresh(); }
        }

        public virtual bool Visible
        {
            get => _visible;
            set
            {
                if (_visible == value) return;
                _visible = value;
                OnVisibleChanged(EventArgs.Empty);
                Refresh();
            }
        }

        public virtual bool Enabled
        {
            get => _enabled;
            set { _enabled = value; Refresh(); }
        }

        /// <summary>The control that shows this item (its bar), looked up through the parents.</summary>
        public object ContainerControl
        {
            get
            {
                for (BaseItem i = this; i != null; i = i.Parent) if (i._container != null) return i._container;
                return null;
            }
        }

        /// <summary>True when the item sits on a bar rather than in a popup.</summary>
        public bool IsOnBar => ContainerControl is Bar;

        /// <summary>The rectangle the item takes in its container.</summary>
        public Rectangle DisplayRectangle
        {
            get => _bounds;
            set => _bounds = value;
        }

        public Size Size => _bounds.Size;

        private int _widthInternal = -1, _heightInternal = -1;

        /// <summary>The width the layout gives the item; measured from the text when not set.</summary>
        public virtual int WidthInternal
        {
            get => _widthInternal >= 0 ? _widthInternal : MeasureWidth();
            set => _widthInternal = value;
        }

        public virtual int HeightInternal
        {
            get => _heightInternal >= 0 ? _heightInternal : 22;
            set => _heightInternal = value;
        }

        internal virtual int MeasureWidth()
            => string.IsNullOrEmpty(Text) ? 22 : TextRenderer.MeasureText(Text, SystemFonts.MenuFont).Width + 12;

        /// <summary>Draws the item in its display rectangle.</summary>
        public virtual void Paint(ItemPaintArgs p)
        {
            if (string.IsNullOrEmpty(Text)) return;
            TextRenderer.DrawText(p.Graphics, Text, p.Font, DisplayRectangle, Enabled ? p.Colors.ItemText : SystemColors.GrayText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine);
        }

        /// <summary>Redraws the container of the item.</summary>
        public virtual void Refresh()
        {
            if (ContainerControl is Bar bar) bar.RecalcLayout();
            else (ContainerControl as Control)?.Invalidate();
        }

        public void Invalidate() => (ContainerControl as Control)?.Invalidate(DisplayRectangle);

        public event EventHandler Click;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event EventHandler VisibleChanged;

        /// <summary>Runs the item's click: raises Click.</summary>
        public virtual void RaiseClick() => OnClick();

        protected virtual void OnClick() => Click?.Invoke(this, EventArgs.Empty);

        protected virtual void OnVisibleChanged(EventArgs e) => VisibleChanged?.Invoke(this, e);

        public virtual void InternalMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
        public virtual void InternalMouseUp(MouseEventArgs e) => MouseUp?.Invoke(this, e);
        public virtual void InternalMouseEnter() => MouseEnter?.Invoke(this, EventArgs.Empty);
        public virtual void InternalMouseLeave() => MouseLeave?.Invoke(this, EventArgs.Empty);

        public new virtual void Dispose() => base.Dispose();

        public override string ToString() => Text ?? Name ?? base.ToString();
    }

    /// <summary>An item that can show its sub-items as a popup menu.</summary>
    public class PopupItem : BaseItem
    {
        private ContextMenuStrip _menu;

        public PopupItem() { }
        public PopupItem(string name, string text) : base(name, text) { }

        public bool AutoExpandOnClick { get; set; }
        public bool Expanded => _menu != null && _menu.Visible;

        /// <summary>The control the popup was opened over, for a context menu.</summary>
        public Control SourceControl { get; internal set; }

        public event EventHandler PopupShowing;
        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;
        public event EventHandler PopupClose;

        /// <summary>Shows the sub-items as a popup menu at a screen point.</summary>
        public virtual void Popup(Point screenPoint)
        {
            var args = new PopupOpenEventArgs();
            PopupOpen?.Invoke(this, args);
            if (args.Cancel) return;
            PopupShowing?.Invoke(this, EventArgs.Empty);
            ClosePopup();
            // Each popup is an ordinary WinForms ContextMenuStrip, built afresh from the sub-items
            // every time it opens, unlike the library, which shows the items in its own popup
            // windows that draw the items themselves.
            _menu = PopupMenuBuilder.Build(SubItems);
            _menu.Closed += (s, e) => PopupClose?.Invoke(this, EventArgs.Empty);
            _menu.Show(screenPoint);
        }

        public void Popup(int x, int y) => Popup(new Point(x, y));

        /// <summary>Shows the popup under the item (used by crumb bars).</summary>
        public void PopupMenu(Point screenPoint) => Popup(screenPoint);

        public void ClosePopup()
        {
            if (_menu == null) return;
            _menu.Close();
            _menu.Dispose();
            _menu = null;
        }

        protected override void OnClick()
        {
            base.OnClick();
            if (AutoExpandOnClick && SubItems.Count > 0 && ContainerControl is Control c)
                Popup(c.PointToScreen(new Point(DisplayRectangle.Left, DisplayRectangle.Bottom)));
        }
    }

    public class PopupOpenEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>A button of a bar or a menu: text, image, check state, option group.</summary>
    public class ButtonItem : PopupItem
    {
        private bool _checked;
        private Image _image;

        public ButtonItem() { }
        public ButtonItem(string name) : base(name, null) { }
        public ButtonItem(string name, string text) : base(name, text) { }

        public Image Image
        {
            get => _image;
            set { _image = value; Refresh(); }
        }

        public Icon Icon { get; set; }
        public int ImageIndex { get; set; } = -1;
        public Size ImageSize { get; set; }
        public Size FixedSize { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public eButtonStyle ButtonStyle { get; set; }
        public eButtonColor ColorTable { get; set; }
        /// <summary>
        /// ImagePosition, ImageSize, ImagePaddingHorizontal and ColorTable are only stored. Paint
        /// always puts the image at the left, unlike the library, which places the image above,
        /// left or right as ImagePosition says.
        /// </summary>
        public eImagePosition ImagePosition { get; set; }

        /// <summary>Buttons of one option group uncheck each other.</summary>
        public string OptionGroup { get; set; }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                if (value && !string.IsNullOrEmpty(OptionGroup) && Parent != null)
                    foreach (BaseItem sib in Parent.SubItems)
                        if (sib != this && sib is ButtonItem b && b.OptionGroup == OptionGroup) b.Checked = false;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
                Refresh();
            }
        }

        /// <summary>The image to show: Image, else Icon, else the container's image list entry.</summary>
        internal Image DisplayImage
        {
            get
            {
                if (_image != null) return _image;
                if (Icon != null) return Icon.ToBitmap();
                ImageList list = (ContainerControl as Bar)?.Images;
                return list != null && ImageIndex >= 0 && ImageIndex < list.Images.Count ? list.Images[ImageIndex] : null;
            }
        }

        internal override int MeasureWidth()
        {
            if (!FixedSize.IsEmpty) return FixedSize.Width;
            int w = DisplayImage != null ? DisplayImage.Width + 8 : 0;
            bool showText = DisplayImage == null || ButtonStyle == eButtonStyle.ImageAndText;
            if (showText && !string.IsNullOrEmpty(Text)) w += TextRenderer.MeasureText(Text, SystemFonts.MenuFont).Width + 8;
            return Math.Max(w, 22);
        }

        public override void Paint(ItemPaintArgs p)
        {
            Rectangle r = DisplayRectangle;
            if (Checked)
                using (var b = new SolidBrush(p.Colors.ItemPressedBackground))
                    p.Graphics.FillRectangle(b, r);
            int x = r.X + 4;
            Image img = DisplayImage;
            if (img != null)
            {
                p.Graphics.DrawImage(img, x, r.Y + (r.Height - img.Height) / 2, img.Width, img.Height);
                x += img.Width + 4;
            }
            if ((img == null || ButtonStyle == eButtonStyle.ImageAndText) && !string.IsNullOrEmpty(Text))
                TextRenderer.DrawText(p.Graphics, Text, p.Font, new Rectangle(x, r.Y, r.Right - x, r.Height),
                    Enabled ? p.Colors.ItemText : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            if (SubItems.Count > 0)
                p.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(r.Right - 8, r.Y + r.Height / 2 - 1), new Point(r.Right - 3, r.Y + r.Height / 2 - 1), new Point(r.Right - 6, r.Y + r.Height / 2 + 2) });
        }
    }

    /// <summary>A text label on a bar.</summary>
    public class LabelItem : BaseItem
    {
        public LabelItem() { }
        public LabelItem(string name, string text) : base(name, text) { }

        public Font Font { get; set; }
        public int Width { get; set; } = -1;

        internal override int MeasureWidth() => Width >= 0 ? Width : base.MeasureWidth();

        public override void Paint(ItemPaintArgs p)
            => TextRenderer.DrawText(p.Graphics, Text, Font ?? p.Font, DisplayRectangle, p.Colors.ItemText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.SingleLine);
    }

    /// <summary>Hosts a control on a bar or in a menu.</summary>
    public class ControlContainerItem : BaseItem
    {
        private Control _control;

        public ControlContainerItem() { }
        public ControlContainerItem(string name, string text) : base(name, text) { }

        public Control Control
        {
            get => _control;
            set { _control = value; Refresh(); }
        }

        internal override int MeasureWidth() => _control?.Width ?? base.MeasureWidth();
    }

    /// <summary>A combo box on a bar: its list lives in a <see cref="Controls.ComboBoxEx"/>.</summary>
    public class ComboBoxItem : ControlContainerItem
    {
        public ComboBoxItem() : this(null, null) { }

        public ComboBoxItem(string name, string text) : base(name, text)
        {
            ComboBoxEx = new Controls.ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
            ComboBoxEx.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            Control = ComboBoxEx;
        }

        public Controls.ComboBoxEx ComboBoxEx { get; }
        public string Caption { get; set; }
        /// <summary>
        /// Caption and AlwaysShowCaption are only stored, and nothing here draws a caption, unlike
        /// the library's ComboBoxItem, which displays it.
        /// </summary>
        public bool AlwaysShowCaption { get; set; }
        public ComboBox.ObjectCollection Items => ComboBoxEx.Items;

        public int ComboWidth
        {
            get => ComboBoxEx.Width;
            set { ComboBoxEx.Width = value; Refresh(); }
        }

        public int DropDownHeight { get => ComboBoxEx.DropDownHeight; set => ComboBoxEx.DropDownHeight = value; }
        public int DropDownWidth { get => ComboBoxEx.DropDownWidth; set => ComboBoxEx.DropDownWidth = value; }
        public ComboBoxStyle DropDownStyle { get => ComboBoxEx.DropDownStyle; set => ComboBoxEx.DropDownStyle = value; }
        public int ItemHeight { get => ComboBoxEx.ItemHeight; set => ComboBoxEx.ItemHeight = value; }
        public int SelectedIndex { get => ComboBoxEx.SelectedIndex; set => ComboBoxEx.SelectedIndex = value; }
        public object SelectedItem { get => ComboBoxEx.SelectedItem; set => ComboBoxEx.SelectedItem = value; }

        public event EventHandler SelectedIndexChanged;
    }

    /// <summary>The items of a bar or of a parent item.</summary>
    public class SubItemsCollection : CollectionBase
    {
        private readonly BaseItem _parentItem;
        internal Bar _bar;

        internal SubItemsCollection(BaseItem parent) { _parentItem = parent; }
        internal SubItemsCollection(Bar bar) { _bar = bar; }

        public BaseItem this[int index] => (BaseItem)List[index];

        /// <summary>The item of that name, null when there is none.</summary>
        public BaseItem this[string name]
        {
            get
            {
                foreach (BaseItem i in List) if (i.Name == name) return i;
                return null;
            }
        }

        public int Add(BaseItem item) => List.Add(item);
        public void AddRange(BaseItem[] items) { foreach (BaseItem i in items) Add(i); }
        public void RemoveRange(BaseItem[] items) { foreach (BaseItem i in items) Remove(i); }
        public void Insert(int index, BaseItem item) => List.Insert(index, item);
        public void Remove(BaseItem item) { if (List.Contains(item)) List.Remove(item); }
        public void Remove(string name) { BaseItem i = this[name]; if (i != null) Remove(i); }
        public bool Contains(BaseItem item) => List.Contains(item);
        public bool Contains(string name) => this[name] != null;
        public int IndexOf(BaseItem item) => List.IndexOf(item);

        protected override void OnInsertComplete(int index, object value)
        {
            var item = (BaseItem)value;
            item.Parent = _parentItem;
            if (_bar != null) item._container = _bar;
            Changed();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            var item = (BaseItem)value;
            item.Parent = null;
            if (_bar != null) item._container = null;
            Changed();
        }

        protected override void OnClearComplete() => Changed();

        private void Changed()
        {
            if (_bar != null) _bar.RecalcLayout();
            else _parentItem?.Refresh();
        }
    }

    /// <summary>The colours items paint with.</summary>
    public class ColorScheme
    {
        public Color BarBackground { get; set; } = SystemColors.Control;
        public Color BarBackground2 { get; set; } = SystemColors.ControlLight;
        public Color ItemText { get; set; } = SystemColors.ControlText;
        public Color ItemPressedBackground { get; set; } = SystemColors.ControlDark;
        public Color PanelBackground { get; set; } = SystemColors.Control;
        public Color PanelBorder { get; set; } = SystemColors.ControlDark;
        public Color PanelText { get; set; } = SystemColors.ControlText;

        /// <summary>The colour that a colour-scheme part names.</summary>
        public Color GetColor(eColorSchemePart part)
        {
            // Several parts share one colour here: both panel background parts and
            // ToolStripBackground give PanelBackground, and every part not listed gives ItemText.
            // This differs from the library's colour scheme, which keeps a separate colour for
            // each part.
            switch (part)
            {
                case eColorSchemePart.PanelBackground:
                case eColorSchemePart.PanelBackground2:
                case eColorSchemePart.ToolStripBackground: return PanelBackground;
                case eColorSchemePart.PanelBorder:
                case eColorSchemePart.ToolStripWindowBorder:
                case eColorSchemePart.ItemPressedBorder: return PanelBorder;
                case eColorSchemePart.ItemPressedBackground:
                case eColorSchemePart.ItemPressedBackground2:
                case eColorSchemePart.BarCaptionInactiveBackground2: return ItemPressedBackground;
                case eColorSchemePart.None: return Color.Empty;
                default: return ItemText;
            }
        }
    }

    /// <summary>What an item paints with.</summary>
    public class ItemPaintArgs
    {
        public ItemPaintArgs(Control container, Graphics g, ColorScheme colors)
        {
            ContainerControl = container; Graphics = g; Colors = colors;
            Font = container?.Font ?? SystemFonts.MenuFont;
        }

        public Control ContainerControl { get; }
        public Graphics Graphics { get; }
        public ColorScheme Colors { get; }
        public Font Font { get; set; }
    }

    /// <summary>Builds a WinForms popup menu from items; a menu entry's click runs the item's click.</summary>
    internal static class PopupMenuBuilder
    {
        internal static ContextMenuStrip Build(SubItemsCollection items)
        {
            var menu = new ContextMenuStrip();
            Fill(menu.Items, items);
            return menu;
        }

        private static void Fill(ToolStripItemCollection target, SubItemsCollection items)
        {
            foreach (BaseItem item in items)
            {
                if (!item.Visible) continue;
                if (item.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                if (item is ControlContainerItem cc && cc.Control != null)
                {
                    target.Add(new ToolStripControlHost(cc.Control));
                    continue;
                }
                // Each entry copies the item's text, Enabled, tooltip, Checked and image at the
                // moment the menu is built. Later changes to the item do not show until the popup
                // opens again, unlike the library's popups, which draw the live items.
                var entry = new ToolStripMenuItem(item.Text) { Enabled = item.Enabled, ToolTipText = item.Tooltip };
                if (item is ButtonItem b)
                {
                    entry.Checked = b.Checked;
                    entry.Image = b.DisplayImage;
                }
                BaseItem captured = item;
                if (item.SubItems.Count > 0) Fill(entry.DropDownItems, item.SubItems);
                else entry.Click += (s, e) => captured.RaiseClick();
                target.Add(entry);
            }
        }
    }
}
