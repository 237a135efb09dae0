/*
 * Hosts a vertical, scrolling stack of UvProcessorItem panels, each wrapping an editor control
 * under a header. AddControl places each new item 2 px below the last child and subscribes to its
 * size and delete events. When an item collapses or expands, the items after it shift so the stack
 * stays tight. A delete removes that item and every item after it, then UvProcessorRemoved reports
 * the index. Colors set on the container are copied into an item only when it is added, and child
 * index order matches the vertical order.
 */
namespace QUADATO.Harness.AppCore.Controls
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using QUADATO.Harness.Core.Uvp;
  public class UvProcEditorsContainer : ScrollableControl
  {
    /// <summary>
    /// Signature of UvProcessorRemoved; Args.Index is the position the deleted item held.
    /// </summary>
    public delegate void UvProcessorRemovedEventHandler(object Sender, UvProcessorRemovedEventArgs Args);
    public UvProcEditorsContainer() : base()
    {
      InitializeComponent();
      this.AutoScroll = true;
      _frameColor = Color.Black;
      _backgroundGradientColor1 = SystemColors.Control;
      _backgroundGradientColor2 = SystemColors.ControlLight;
    }
    protected Color _frameColor;
    protected Color _backgroundGradientColor1, _backgroundGradientColor2;
    protected Color _backgroundColor;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Always returns true; a null Control or UvProcessorInfo throws ArgumentNullException from the
    /// UvProcessorItem constructor instead.
    /// </summary>
    public bool AddControl(Control Control, String Header, UvProcessorInfo UvProcessorInfo)
    {
      UvProcessorItem uvProcItem = new UvProcessorItem(Control, Header, UvProcessorInfo);
      uvProcItem.FrameColor = _frameColor;
      uvProcItem.BackgroundColor1 = _backgroundGradientColor1;
      uvProcItem.BackgroundColor2 = _backgroundGradientColor2;
      uvProcItem.BackgroundColor = _backgroundColor;
      uvProcItem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      // Stacks below the last child with a 2 px gap: if that child's Bottom is 51, the new item
      // goes at y 53; the first item sits at (1, 1).
      if (this.Controls.Count > 0)
      {
        uvProcItem.Location = new Point(1, this.Controls[this.Controls.Count - 1].Bottom + 2);
      }
      else
      {
        uvProcItem.Location = new Point(1, 1);
      }
      // Leaves one pixel on each side, matching the x of 1.
      uvProcItem.Width = this.ClientRectangle.Width - 2;
      uvProcItem.SizeChanged += new EventHandler(uvProcItem_SizeChanged);
      uvProcItem.DeleteClicked += new EventHandler(uvProcItem_DeleteClicked);
      this.Controls.Add(uvProcItem);
      // The editor itself takes the container's BackgroundColor, which holds the default Color
      // value until the property is set.
      Control.BackColor = _backgroundColor;
      return true;
    }
    private void UvProcEdContainer_SizeChanged(object sender, EventArgs e)
    {
      int width = this.ClientRectangle.Width;
      foreach (Control item in this.Controls)
      {
        item.Width = width;
      }  
    }

    /// <summary>
    /// Raised when an item collapses or expands; each later item keeps its x and moves to 2 px
    /// below its predecessor's new Bottom. Example: item 0 shrinks to Bottom 27, so item 1 moves to
    /// y 29.
    /// </summary>
    private void uvProcItem_SizeChanged(object sender, EventArgs e)
    {
      UvProcessorItem uvProcItem = sender as UvProcessorItem;
      int index = this.Controls.IndexOf(uvProcItem);
      if(index < 0)
      {
        return;
      }      
      
      for (int i = index + 1; i < this.Controls.Count; i++)
      {
        this.Controls[i].Location = new Point(this.Controls[i].Left, this.Controls[i - 1].Bottom + 2);
      }
    }
    /// <summary>
    /// Removes one child without moving the ones after it or raising UvProcessorRemoved; returns
    /// false for an out-of-range index.
    /// </summary>
    public bool RemoveAt(int Index)
    {
      if (Index < 0 || Controls.Count == 0 || Index >= Controls.Count)
      {
        return false;
      }
      this.Controls.RemoveAt(Index);
      return true;
    }
    /// <summary>
    /// Removes the child at Index and every later one, working from the end so lower indices stay
    /// valid; returns false when Index is out of range.
    /// </summary>
    public bool RemoveStartingAt(int Index)
    {
      if (Index < 0 || Controls.Count == 0 || Index >= Controls.Count)
      {
        return false;
      }
      for (int i = Controls.Count - 1; i >= Index; --i)
      {
        this.Controls.RemoveAt(i);
      }
      return true;
    }
    public void ClearControls()
    {
      this.Controls.Clear();
    }
    /// <summary>
    /// Each collapse may be cancelled by that item's StateChanging handler; a real height change
    /// triggers the reflow in uvProcItem_SizeChanged.
    /// </summary>
    public void CollapseAll()
    {
      foreach (Control control in this.Controls)
      {
        if (control is UvProcessorItem)
        {
          UvProcessorItem uvProc = control as UvProcessorItem;
          uvProc.Collapse();
        }
      }
    }
    /// <summary>
    /// Null for an out-of-range index or a child that is not a UvProcessorItem.
    /// </summary>
    public UvProcessorItem GetUvProcessorItemAt(int Index)
    {
      if (Controls.Count > 0 && Index >= 0 && Index < Controls.Count)
      {
        return this.Controls[Index] as UvProcessorItem;
      }
      return null;
    }
    /// <summary>
    /// Null arguments are dropped; the delegate is read once so the check and the call use the same
    /// subscribers.
    /// </summary>
    protected void OnUvProcessorRemoved(UvProcessorRemovedEventArgs Args)
    {
      if (Args == null)
      {
        return;
      }
      UvProcessorRemovedEventHandler UvProcessorRemovedHandler = this.UvProcessorRemoved;
      if (UvProcessorRemovedHandler != null)
      {
        UvProcessorRemovedHandler(this, Args);
      }
    }
    public class UvProcessorRemovedEventArgs : EventArgs
    {
      internal UvProcessorRemovedEventArgs(int Index)
      {
        this._index = Index;
      }
      public int Index
      {
        get
        {
          return _index;
        }
      }
      protected int _index;
    }
    public event UvProcessorRemovedEventHandler UvProcessorRemoved;
    /// <summary>
    /// Deleting an item also discards every item below it. The event is raised in either case, with
    /// Index -1 when the sender is not a child.
    /// </summary>
    private void uvProcItem_DeleteClicked(object sender, EventArgs e)
    {
      UvProcessorItem uvProcItem = sender as UvProcessorItem;
      int index = this.Controls.IndexOf(uvProcItem);
      if (index >= 0 && index < this.Controls.Count)
      {
        for (int i = this.Controls.Count - 1; i >= index; --i)
        {
          this.Controls.RemoveAt(i);
        }
      }
			OnUvProcessorRemoved(new UvProcessorRemovedEventArgs(index));
      
    }
    protected int GetProcessorItemIndex(UvProcessorItem ProcessorItem)
    {
      if (ProcessorItem == null)
      {
        return -1;
      }
      return this.Controls.IndexOf(ProcessorItem);
    }
    /// <summary>
    /// Lazily yields, in stacking order, each item's content that is a UvProcessorControl; other
    /// children and contents are skipped.
    /// </summary>
    public IEnumerable<UvProcessorControl> UvProcessorControls
    {
      get
      {
        foreach (Control control in this.Controls)
        {
          if (control is UvProcessorItem)
          {
            UvProcessorControl UvProcessorControl = (control as UvProcessorItem).Content as UvProcessorControl;
            
            if (UvProcessorControl != null)
            {
              yield return UvProcessorControl;
            }
          }
        }
      }
    }

    /// <summary>
    /// Color.Empty is ignored here and in the other color setters; a new value reaches only items
    /// added afterwards.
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
    public Color BackgroundGradientColor1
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
    public Color BackgroundGradientColor2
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

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
  }
}
