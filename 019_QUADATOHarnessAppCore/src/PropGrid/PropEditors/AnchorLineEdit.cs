/*
 * Shows one anchoring occurrence as a row: a label with a lock image and a go-to button. InitMe
 * keeps the callback and stores the occurrence ID in Tag. Clicking the button passes that Tag ID
 * back to the callback, so the same row can be reused by calling InitMe again with new data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore.Occurrences;

// ReSharper disable once CheckNamespace
namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
  public class AnchorLineEdit : UserControl
  {
    private System.ComponentModel.IContainer components;
    private LabelX lblName;
    public ButtonStd btnGotoConstraint;

    public AnchorLineEdit()
    {
      InitializeComponent();
    }

    protected Action<string> _anchorGoTo;
    public AnchorLineEdit(string name,string id, bool master, Action<string> relationGoTo)
    {
      InitializeComponent();
      InitMe(name,id,master, relationGoTo );
      
    }

    /// <summary>
    /// Can be called more than once on one instance; each call replaces the callback, the label
    /// text and the Tag.
    /// </summary>
    public void InitMe(string name, string id, bool master,
            Action<string> relationGoTo)
    {
      _anchorGoTo = relationGoTo;

      btnGotoConstraint.Tooltip = Singleton<LRS>.Instance["Studio", "GoToAnchorTooltip", "GoToAnchorTooltip"];
      lblName.Text = name;
      var item = BaseOccurrence.FindInstance(id);

      Tag = id;
    }

    private void btnGotoConstraint_Click(object sender, EventArgs e)
    {
      // Nothing happens when no callback was given.
      _anchorGoTo?.Invoke(Tag as string);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
      // Drops the callback so the row no longer refers to its owner's handler.
      _anchorGoTo = null;
    }

    private void InitializeComponent()
    {
      btnGotoConstraint = new ButtonStd();
      lblName = new LabelX();
      SuspendLayout();
      // btnGotoConstraint
      btnGotoConstraint.AccessibleRole = AccessibleRole.PushButton;
      btnGotoConstraint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      btnGotoConstraint.ColorTable = eButtonColor.OrangeWithBackground;
      btnGotoConstraint.Image = Properties.Resources._16_goto_to_source_object1;
      btnGotoConstraint.Location = new Point(135, 3);
      btnGotoConstraint.Name = "btnGotoConstraint";
      btnGotoConstraint.Shape = new RoundRectangleShapeDescriptor();
      btnGotoConstraint.Size = new Size(24, 21);
      btnGotoConstraint.Style = eDotNetBarStyle.StyleManagerControlled;
      btnGotoConstraint.SymbolSize = 11F;
      btnGotoConstraint.TabIndex = 5;
      btnGotoConstraint.Tooltip = "Select";
      btnGotoConstraint.Click += btnGotoConstraint_Click;
      // lblName
      lblName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      lblName.BackgroundStyle.CornerType = eCornerType.Square;
      lblName.Image = Properties.Resources._16_Lock;
      lblName.Location = new Point(3, 3);
      lblName.Name = "lblName";
      lblName.Size = new Size(107, 18);
      lblName.TabIndex = 1;
      lblName.Text = "contrainName";
      // AnchorLineEdit
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(btnGotoConstraint);
      Controls.Add(lblName);
      Name = "AnchorLineEdit";
      Size = new Size(162, 27);
      ResumeLayout(false);
    }

  }
}
