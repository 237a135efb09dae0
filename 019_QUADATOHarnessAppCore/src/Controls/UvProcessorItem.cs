/*
 * Implements a collapsible panel that shows a header button above a content editor and keeps the
 * UvProcessorInfo it was built with. Clicking the header calls Toggle, which goes through Expand
 * or Collapse. In each, StateChanging may cancel; otherwise Expanded flips, ArrangeLayout resizes
 * the panel and moves the content, StateChanged fires and the control repaints. The resize raises
 * SizeChanged, which an owning container can use to restack its items. The header paints itself
 * from the owner's gradient colors and Expanded state, and the content is kept 2 px in from each
 * side whenever the panel's size changes.
 */
namespace QUADATO.Harness.AppCore.Controls
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using System.Drawing.Drawing2D;
  using QUADATO.Harness.Core.Uvp;
  /// <summary>
  /// Uv processor item.
  /// </summary>
  public class UvProcessorItem : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Flat button used as the panel header. It paints a gradient, a state glyph and bold text
    /// itself, reading colors and the Expanded flag from its owner, so Parent must not be null.
    /// </summary>
    private class HeaderButton : System.Windows.Forms.Button
    {
      public UvProcessorItem _parent;
      public event EventHandler DeleteClicked;
      private Color _frameColor;
      public HeaderButton(UvProcessorItem Parent, String Text)
        : base()
      {
        FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        Margin = new Padding(4, 4, 4, 4);
        Width = Parent.ClientRectangle.Width - 4;
        Left = 2;
        this.Text = Text;
        // A fixed mid-gray frame; this class offers no way to change it.
        _frameColor = Color.FromArgb(160, 160, 160);
        _parent = Parent;
      }
      /// <summary>
      /// Builds a right-pointing triangle whose side is one third of the height, vertically
      /// centered, with x fixed at 8. Example: Height 23 gives side 7, top 8, bottom 15 and middle
      /// 11, so the points are (8,8), (15,11) and (8,15).
      /// </summary>
      protected GraphicsPath CreateRectangleRight(Rectangle Rectangle)
      {
        GraphicsPath gp = new GraphicsPath();
        GraphicsPath result = new GraphicsPath();
        int sideSize = Rectangle.Height / 3;
        int top = Rectangle.Top + (Rectangle.Height - sideSize) / 2;
        int bottom = Rectangle.Bottom - (Rectangle.Height - sideSize) / 2;
        int left = 8;
        int right = left + sideSize;
        int center = (right - left) / 2;
        int middle = top + (bottom - top) / 2;
        result.AddLine(left, top, right, middle);
        result.AddLine(right, middle, left, bottom);
        result.AddLine(left, bottom, left, top);
        return result;
      }
      /// <summary>
      /// Builds the expanded-state glyph in the same box as CreateRectangleRight: a right triangle
      /// with its vertical edge on the right and its flat edge at the bottom; for Height 23 the
      /// points are (15,8), (15,15) and (8,15).
      /// </summary>
      protected GraphicsPath CreateRectangleDiagonal(Rectangle Rectangle)
      {
        GraphicsPath gp = new GraphicsPath();
        GraphicsPath result = new GraphicsPath();
        int sideSize = Rectangle.Height / 3;
        int top = Rectangle.Top + (Rectangle.Height - sideSize) / 2;
        int bottom = Rectangle.Bottom - (Rectangle.Height - sideSize) / 2;
        int left = 8;
        int right = left + sideSize;
        result.AddLine(right, top, right, bottom);
        result.AddLine(right, bottom, left, bottom);
        result.AddLine(left, bottom, right, top);
        return result;
      }
      protected virtual void OnDeleteClicked(EventArgs Args)
      {
        EventHandler DeleteClickedHandler = DeleteClicked;
        if (DeleteClickedHandler != null)
        {
          DeleteClickedHandler(this, Args);
        }
      }
      /// <summary>
      /// Replaces the button's own painting entirely. It draws a gradient fill over the client
      /// area, a one-pixel frame, the glyph for the owner's Expanded state, and then the text.
      /// </summary>
      protected override void OnPaint(PaintEventArgs pevent)
      {
        Rectangle clientRect = this.ClientRectangle;
        // Width and height minus 1 keep the frame's right and bottom lines inside the client area.
        Rectangle rect = new Rectangle(clientRect.X, clientRect.Y, clientRect.Width - 1, clientRect.Height - 1);
        using (Pen borderPen = new Pen(this.FlatAppearance.BorderColor))
        {
          using (Pen pen = new Pen(_frameColor))
          {
            using (Brush textBrush = new SolidBrush(this.ForeColor))
            {
              using (Brush grBrush = new LinearGradientBrush(clientRect, _parent._backgroundGradientColor1, _parent._backgroundGradientColor2, LinearGradientMode.Vertical))
              {
                using (Font font = new Font(this.Font, FontStyle.Bold))
                {
                  SizeF stringSize = pevent.Graphics.MeasureString(this.Text, font);
                  pevent.Graphics.FillRectangle(grBrush, clientRect);
                  pevent.Graphics.DrawRectangle(pen, rect);
                  GraphicsPath gp = null;
                  if (_parent.Expanded)
                  {
                    gp = CreateRectangleDiagonal(clientRect);
                  }
                  else
                  {
                    gp = CreateRectangleRight(clientRect);
                  }
                  pevent.Graphics.FillPath(textBrush, gp);
                  Rectangle textRect = clientRect;
                  // Centers the text vertically, clamping the top to the client top when the text
                  // is taller than the button. Example: height 23 and text height 13 give top 5.
                  int top = Math.Max(clientRect.Y, clientRect.Y + (clientRect.Height - (int)stringSize.Height) / 2 );
                  textRect = new Rectangle(0, top, textRect.Width, clientRect.Height);
                  // Centered horizontally only when the text fits; otherwise it is drawn from x 0
                  // within the rectangle.
                  if (clientRect.Width > stringSize.Width)
                  {
                    textRect.X = (clientRect.Width - (int)stringSize.Width) / 2;
                  }
                  pevent.Graphics.DrawString(this.Text, font, textBrush, textRect);
                }
              }
            }
          }
        }
      }
      /// <summary>
      /// A header click toggles the owner and repaints so the glyph follows the new state.
      /// </summary>
      protected override void OnClick(EventArgs e)
      {
        _parent.Toggle();
        this.Invalidate();
      }
    }
    /// <summary>
    /// Sets the defaults the public constructor builds on: a 2 px vertical margin, the expanded
    /// state, a black frame and a system-colored gradient. The panel also watches its own size so
    /// the content width stays in step.
    /// </summary>
    private UvProcessorItem()
      : base()
    {
      InitializeComponent();
      this._verticalMargin = 2;
      this._expanded = true;
      this._frameColor = Color.Black;
      _frameColor = Color.Black;
      _backgroundGradientColor1 = SystemColors.Control;
      _backgroundGradientColor2 = SystemColors.ControlLight;
      this.Padding = new System.Windows.Forms.Padding(2, 2, 2, 0);
      this.SizeChanged += new EventHandler(Expander_SizeChanged);
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="QUADATO.Harness.AppCore.Controls.UvProcessorItem"/> class.
    /// </summary>
    /// <param name="Content">Content.</param>
    /// <param name="UvProcessorInfo">Uv processor info.</param>
    /// <exception cref="ArgumentNullException">Content is null or UvProcessorInfo is null.</exception>
    public UvProcessorItem(Control Content, String Header, UvProcessorInfo UvProcessorInfo)
      : this()
    {
      // Both arguments are checked before any child is created; Content is reported first when
      // both are null.
      if (Content == null || UvProcessorInfo == null)
      {
        if (Content == null)
        {
          throw new ArgumentNullException("Content", "The uv processor editor has not been specified.");
        }
        else
        {
          throw new ArgumentNullException("UvProcessorInfo", "The information about the uv processor has not been specified.");
        }
      }

      // Header must be assigned before Content, whose setter reads the header's height;
      // ArrangeLayout then sets the expanded height.
      this.Header = new HeaderButton(this, Header);
      this.Content = Content;
      this._uvProcessorInfo = UvProcessorInfo;
      ArrangeLayout();
    }
    /// <summary>
    /// Expand this instance.
    /// </summary>
    public void Expand()
    {
      if (this.Expanded)
      {
        return;
      }
      // Any StateChanging handler may set Cancel to keep the panel collapsed; StateChanged
      // receives null EventArgs, so handlers must not use it.
      if (StateChanging != null)
      {
        CancelEventArgs CancelArgs = new CancelEventArgs();
        StateChanging(this, CancelArgs);
        if (CancelArgs.Cancel)
        {
          return;
        }
      }
      this.Expanded = true;
      this.ArrangeLayout();
      if (StateChanged != null)
      {
        StateChanged(this, null);
      }
      this.Invalidate();
    }
    /// <summary>
    /// Collapse this instance.
    /// </summary>
    public void Collapse()
    {
      // Mirrors Expand; Invalidate(true) also repaints the child controls.
      if (!this.Expanded)
      {
        return;
      }
      if (StateChanging != null)
      {
        CancelEventArgs CancelArgs = new CancelEventArgs();
        StateChanging(this, CancelArgs);
        if (CancelArgs.Cancel)
        {
          return;
        }
      }
      this.Expanded = false;
      this.ArrangeLayout();
      if (StateChanged != null)
      {
        StateChanged(this, null);
      }
      this.Invalidate(true);
    }
    /// <summary>
    /// Toggle the state of this instance.
    /// </summary>
    public void Toggle()
    {
      if (Expanded)
      {
        Collapse();
      }
      else
      {
        Expand();
      }
    }

    /// <summary>
    /// Occurs when the expanded state of this window has changed.
    /// </summary>
    public event EventHandler StateChanged;
    /// <summary>
    /// Occurs when the expanded state of this window is about to changed.
    /// </summary>
    public event CancelEventHandler StateChanging;
    /// <summary>
    /// Occurs when the delete button has been clicked.
    /// </summary>
    public event EventHandler DeleteClicked;
    /// <summary>
    /// Raises the <see cref="DeleteClicked"/> event.
    /// </summary>
    /// <param name="Args">Arguments.</param>
    protected virtual void OnDeleteClicked(EventArgs Args)
    {
      EventHandler DeleteClickedHandler = DeleteClicked;
      if (DeleteClickedHandler != null)
      {
        DeleteClickedHandler(this, Args);
      }
    }

    /// <summary>
    /// on Paint event.
    /// </summary>
    /// <param name="e">Arguments.</param>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      Rectangle outerRect = new Rectangle(new Point(this.Bounds.X, this.Bounds.Location.Y), new Size(this.Bounds.Size.Width + 1, this.Bounds.Size.Height + 1));
      Rectangle rect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
      using (Pen pen = new Pen(_frameColor))
      {
        using (Pen outerPen = new Pen(Color.Black))
        {
          e.Graphics.DrawRectangle(outerPen, rect);
          e.Graphics.DrawRectangle(pen, rect);
        }
      }
    }
    /// <summary>
    /// Height is header plus margin, plus content plus margin when expanded, or plus one extra
    /// margin when collapsed. Example with header 23, content 100 and margin 2: expanded gives 127
    /// with content at y 26; collapsed gives 27 with content moved to y 35, below the panel's
    /// bottom and so out of view. Both header and content must be set.
    /// </summary>
    private void ArrangeLayout()
    {
      int height = 0;
      if (this._header != null)
      {
        height += this._header.Height;

        height += this._verticalMargin;
      }
      if (this.Expanded && this._content != null)
      {
        height += this._content.Height;

        height += this._verticalMargin;
      }
      if (!this.Expanded)
      {
        height += this._verticalMargin;
      }
      if (Expanded)
      {
        this.Size = new Size(this.Width, height);
        this._content.Top = _header.Height + this._verticalMargin + 1;
      }  
      
      else
      {
        this.Size = new Size(this.Width, height);
        this._content.Top = _header.Height + this._verticalMargin + 10;
      }
    }

    /// <summary>
    /// FrameColor is used by OnPaint, while the gradient colors are read by the header button when
    /// it paints.
    /// </summary>
    public Color FrameColor
    {
      get
      {
        return _frameColor;
      }
      set
      {
        if (value != Color.Empty)
        {
          _frameColor = value;
        }
      }
    }
    public Color BackgroundColor1
    {
      get
      {
        return _backgroundGradientColor1;
      }
      set
      {
        if (value != Color.Empty)
        {
          _backgroundGradientColor1 = value;
        }
      }
    }
    public Color BackgroundColor2
    {
      get
      {
        return _backgroundGradientColor2;
      }
      set
      {
        if (value != Color.Empty)
        {
          _backgroundGradientColor2 = value;
        }
      }
    }
    public Color BackgroundColor
    {
      get
      {
        return _backgroundColor;
      }
      set
      {
        if (value != Color.Empty)
        {
          _backgroundColor = value;
        }
      }
    }
  
    /// <summary>
    /// Expanded.
    /// </summary>
    public bool Expanded
    {
      get
      {
        return this._expanded;
      }
      // Only Expand and Collapse set this, so every state change passes through StateChanging.
      private set
      {
        this._expanded = value;
      }
    }
    /// <summary>
    /// Replacing the header removes the old one first. The new header is docked to the top and put
    /// at child index 1 when other children exist, behind the content at index 0.
    /// </summary>
    private Control Header
    {
      get
      {
        return this._header;
      }
      set
      {
        if (this._header != null)
        {
          this.Controls.Remove(this._header);
        }
        this._header = value;

        this._header.Dock = DockStyle.Top;
        this._header.Width = this.ClientRectangle.Width - 4;
        this._header.Left = 2;
        this.Controls.Add(this._header);
        this.Controls.SetChildIndex(this._header, (this.Controls.Count > 1 ? 1 : 0));
      }
    }

    /// <summary>
    /// Content.
    /// </summary>
    public Control Content
    {
      get
      {
        return this._content;
      }
      // Replaces any previous content and places it 2 px in from the left, under the header, at
      // child index 0 so it draws in front. _header must already be set. The height set here omits
      // the trailing margin, and ArrangeLayout recomputes it.
      set
      {
        if (this._content != null)
        {
          this.Controls.Remove(this._content);
        }
        _content = value;
        this.Size = new Size(this.Width, this._header.Height + this._content.Height + this._verticalMargin);
        this._content.Top = this._header.Height + this._verticalMargin + 2;
        this._content.Left = 2;
        this.Content.Width = this.ClientRectangle.Width - 4;
        this.Controls.Add(this._content);
        this.Controls.SetChildIndex(this._content, 0);
      }
    }

    /// <summary>
    /// Uv processor info.
    /// </summary>
    public UvProcessorInfo UvProcessorInfo
    {
      get
      {
        return this._uvProcessorInfo;
      }
    }


    /// <summary>
    /// Is Content UvProcessor control.
    /// </summary>
    public bool IsContentUvProcessorControl
    {
      get
      {
        return this._content is UvProcessorControl;
      }
    }

    /// <summary>
    /// Null when the content is not a UvProcessorControl.
    /// </summary>
    public UvProcessorControl ContentAsUvProcessorControl
    {
      get
      {
        return Content as UvProcessorControl;
      }
    }
    /// <summary>
    /// Keeps the content 2 px in from each side (Left 2, width minus 4); the docked header follows
    /// the width by itself.
    /// </summary>
    private void Expander_SizeChanged(object sender, EventArgs e)
    {
      if (this._content != null)
      {
        this.Content.Width = this.ClientRectangle.Width - 4;
      }
      this.Invalidate();
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }

    #endregion
    /// <summary>
    /// Set only through the Header and Content setters, which also add them as child controls.
    /// </summary>
    private Control _header, _content;
    protected UvProcessorInfo _uvProcessorInfo;
    protected bool _expanded;
    /// <summary>
    /// Gap in pixels that ArrangeLayout adds between the header, the content and the bottom edge.
    /// </summary>
    protected int _verticalMargin;
    protected Color _frameColor;
    protected Color _backgroundGradientColor1, _backgroundGradientColor2;
    protected Color _backgroundColor;
    private System.ComponentModel.IContainer components = null;
  }
}
