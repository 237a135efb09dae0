using QUADATO.Harness.Primitives.StdControls;
using System;
using System.Windows.Forms;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
  /// <summary>
  /// Provides a base editor that shows a label describing the editor at the left side and
  /// lets the user input one or more values of a connection point of a universal processor.
  /// </summary>
  /// <remarks>
  /// The right side is reserved for a custom editor part that is implemented by a derived class.
  /// </remarks>
  public abstract class Editor : UserControl, IEditor
  {
    /// <summary>
    /// SplitterMoved is raised only for splitter moves not made by Relayout or the SplitterDistance
    /// setter. EditorChangeValue is raised when a derived editor forwards its input control's
    /// change event.
    /// </summary>
    public event EventHandler SplitterMoved;
    public event EventHandler EditorChangeValue;

    #region Constructors

    /// <summary>
    /// Initializes a new Editor with the standard label and a changeable text label.
    /// </summary>
    /// <remarks>
    /// If there are multiple editors in any <see cref="EditorsGroup"/> at runtime then
    /// this constructor sets the owner of the editor to null. The <see cref="EditorsGroup"/>
    /// that shows the editor is responsible to set the owner property before adding it to the
    /// collection.
    /// </remarks>
    public Editor()
    {
      InitializeComponent();

      _ignoreSizeChange = true;
      _ignoreSplitterMoved = true;

      _ignoreSizeChange = false;

      _splitContainer.TabStop = false;

      // A header text or size change re-runs layout. Without an owner the splitter follows the
      // label width. With an owner, the group lays out all its editors together.
      _header.SizeChanged += new EventHandler(_header_SizeChanged);
      _header.TextChanged += new EventHandler(_header_TextChanged);

      _splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(_splitContainer_SplitterMoved);

      _ignoreSizeChange = false;
      _ignoreSplitterMoved = false;
    }

    /// <summary>
    /// Initializes a new Editor with the standard label and a changeable text label.
    /// </summary>
    /// <remarks>
    /// If there are multiple editors in any <see cref="EditorsGroup"/> at runtime then
    /// this constructor sets the owner of the editor to null. The <see cref="EditorsGroup"/>
    /// that shows the editor is responsible to set the owner property before adding it to
    /// the collection.
    /// </remarks>
    /// <param name="owner">Specifies the <see cref="EditorsGroup"/> the editor belongs to.</param>
    public Editor(EditorsGroup owner)
      : this()
    {
      Owner = owner;
    }

    /// <summary>
    /// Initializes the components of the user control.
    /// </summary>
    private void InitializeComponent()
    {
      _splitContainer = new System.Windows.Forms.SplitContainer();
      _header = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      ((System.ComponentModel.ISupportInitialize)(_splitContainer)).BeginInit();
      _splitContainer.Panel1.SuspendLayout();
      _splitContainer.Panel2.SuspendLayout();
      _splitContainer.SuspendLayout();
      this.SuspendLayout();
      // 
      // _splitContainer
      // 
      _splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      _splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      _splitContainer.Location = new System.Drawing.Point(0, 0);
      _splitContainer.Name = "_splitContainer";
      // 
      // _splitContainer.Panel1
      // 
      _splitContainer.Panel1.Controls.Add(_header);
      _splitContainer.Size = new System.Drawing.Size(472, 20);
      _splitContainer.SplitterDistance = 77;
      _splitContainer.TabIndex = 0;
      // 
      // _header
      // 
      _header.AutoSize = true;
      _header.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      _header.ForeColor = System.Drawing.SystemColors.WindowText;
      _header.Location = new System.Drawing.Point(3, 1);
      _header.Name = "_header";
      _header.Size = new System.Drawing.Size(48, 15);
      _header.TabIndex = 0;
      _header.Text = "labelStd1";
      // 
      // TextEditor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(_splitContainer);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "TextEditor";
      this.Size = new System.Drawing.Size(472, 20);
      _splitContainer.Panel1.ResumeLayout(false);
      _splitContainer.Panel1.PerformLayout();
      _splitContainer.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(_splitContainer)).EndInit();
      _splitContainer.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// Sets the splitter distance of the editor to the specified header width.
    /// </summary>
    /// <remarks>
    /// This method is called by the parent <see cref="EditorsGroup"/> to recalculate the
    /// positions and layouts of the editors it contains.
    /// </remarks>
    /// <param name="HeaderWidth">Width of the header area in pixel.</param>
    public void Relayout(int HeaderWidth)
    {
      // Both flags are set while the group applies its width. This keeps the resulting splitter
      // move from being reported back as SplitterMoved, and keeps header size handling from
      // calling the group's Relayout again.
      _ignoreSizeChange = true;
      _ignoreSplitterMoved = true;

      _splitContainer.SplitterDistance = HeaderWidth;

      _ignoreSizeChange = false;
      _ignoreSplitterMoved = false;
    }

    protected void OnSplitterMoved(EventArgs Args)
    {
      SplitterMoved?.Invoke(this, Args);
    }

    protected void OnEditorValueChanged(EventArgs Args)
    {
      EditorChangeValue?.Invoke(this, Args);
    }

    /// <summary>
    /// Gets or sets the position of the splitter in pixels.
    /// </summary>
    /// <remarks>
    /// For example, if the SplitterDistance property is set to 10,
    /// the upper left corner of the splitter is 10 pixels from the
    /// left edge of the control if the Orientation property is set
    /// to Vertical, or 10 pixels from the top edge of the control
    /// if the Orientation property is set to Horizontal.
    /// </remarks>
    public int SplitterDistance
    {
      get { return _splitContainer.SplitterDistance; }
      set
      {
        // Setting the distance from code never raises SplitterMoved. Only moves made while the
        // flag is clear are reported.
        _ignoreSplitterMoved = true;
        _splitContainer.SplitterDistance = value;
        _ignoreSplitterMoved = false;
      }
    }

    /// <summary>
    /// Gets or sets a string that is shown in the label at the left.
    /// </summary>
    public string HeaderText
    {
      get { return _header.Text; }
      set { _header.Text = value; }
    }

    /// <summary>
    /// Gets or sets the parent <see cref="EditorsGroup"/> object.
    /// </summary>
    public EditorsGroup Owner
    {
      get { return _owner; }
      protected set
      {
        if (value == null)
        {
          // the reason is that the collection expects it that way.
          throw new ArgumentNullException("owner",
            "The group that a editor belongs to must be specified.");
        }
        _owner = value;
      }
    }

    /// <summary>
    /// Gets the width of the <see cref="Editor"/> header label in pixel.
    /// </summary>
    public int HeaderWidth
    {
      // This returns 0 while the header label does not exist.
      get { return (_header != null) ? _header.Width : 0; }
    }

    #region local memebers

    // parent owner of the editor
    private EditorsGroup _owner;

    protected bool _ignoreSizeChange;
    protected bool _ignoreSplitterMoved;

    #region events
    protected virtual void _header_TextChanged(object sender, EventArgs e)
    {
      // A text change can resize the auto-sized label, so it is handled exactly like a size
      // change.
      _header_SizeChanged(sender, e);
    }

    protected void _header_SizeChanged(object sender, EventArgs e)
    {
      if (_ignoreSizeChange)
        return;

      if (_owner == null)
      {
        // Example: a 48-pixel header gives a splitter distance of 50, leaving a 2-pixel gap before
        // the input part.
        _splitContainer.SplitterDistance = _header.Width + 2;
      }
      else
        _owner.Relayout();
    }

    private void _splitContainer_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
    {
      if (true == _ignoreSplitterMoved)
        return;

      OnSplitterMoved(new EventArgs());
    }

    /// <summary>
    /// Derived editors attach this to their input control's change event so every value change
    /// surfaces as EditorChangeValue.
    /// </summary>
    protected void _editor_ValueChanged(object sender, EventArgs e)
    {
      OnEditorValueChanged(new EventArgs());
    }
    #endregion

    #endregion

    protected QUADATO.Harness.Primitives.StdControls.LabelStd _header;

    /// <remarks>If multiple editors are in a parent group at runtime then the
    /// splitter is never moved by a user.</remarks>
    protected System.Windows.Forms.SplitContainer _splitContainer;

    /// <summary>
    /// These explicit IEditor members map straight to the control's own position and size.
    /// </summary>
    int IEditor.Height { get => this.Height; set => this.Height = value; }
    int IEditor.Top { get => this.Top; set => this.Top = value; }
    int IEditor.Bottom { get => this.Bottom; }
  }
}
