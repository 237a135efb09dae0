/*
 * Offers a single localized Fit button for the property bar. Clicking it raises ValueChanged, and
 * PrepareValueForSetToObj then always yields true as the value to apply. Incoming values are
 * ignored, and the editor never reports itself as read-only.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;

// ReSharper disable once CheckNamespace
namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
  public class FitTableEditor : UserControl, IPropertyBarControl
  {
    private System.ComponentModel.IContainer components;
    private ButtonX btnFit;

    public FitTableEditor()
    {
      InitializeComponent();
      btnFit.Text = Singleton<LRS>.Instance["Core", "MappableAction.ViewFit_Glob", "Fit"];
      btnFit.Click += btnFit_Click;
    }

   public event EventHandler ValueChanged;

    private void btnFit_Click(object Sender, EventArgs Args)
    {
      EventHandler handler = ValueChanged;
      if (handler != null)
        handler(this, new EventArgs());

    }

    /// <summary>
    /// Ignores the value it is given, so every click writes true.
    /// </summary>
    public object PrepareValueForSetToObj(object valueinObj)
    {
      return true;
    }

    public void SetValue(object[] vals, object[] senders)
    {
    }

    public bool ReadOnly
    {
      get { return false; }
      // Assignments are discarded, so the button always stays usable.
      set { }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      btnFit = new ButtonX();
      SuspendLayout();
      // btnFit
      btnFit.AccessibleRole = AccessibleRole.PushButton;
      btnFit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnFit.ColorTable = eButtonColor.OrangeWithBackground;
      btnFit.Location = new Point(3, 3);
      btnFit.Name = "btnFit";
      btnFit.Size = new Size(75, 23);
      btnFit.Style = eDotNetBarStyle.StyleManagerControlled;
      btnFit.TabIndex = 0;
      btnFit.Text = "buttonX1";
      // FitTableEditor
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(btnFit);
      Name = "FitTableEditor";
      Size = new Size(81, 29);
      ResumeLayout(false);
    }
  }
}
