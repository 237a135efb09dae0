using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Core.Props;


namespace QUADATO.Harness.ProjectCore.UvProcessors
{
  /// <summary>
  /// This shows a fixed description for a processor that has no settings. The static _processor is
  /// initialized before any instance constructor runs, so the base constructor always receives an
  /// existing instance.
  /// </summary>
  public class BoolToBoolControl : UvProcessorControl
  {
    /// <summary>
    /// Initializes a new instance of this control.
    /// </summary>
    public BoolToBoolControl()
      : base(_processor)
    {
      InitializeComponent();
      // _tbDescription.Text は配置前に変更しておく必要がある。
      _tbDescription.Text = LRS.Instance["Project", "BoolToBoolControl._tbDescription.Text", "This processor true to false and vice versa. No setting is applicable."];
    }

    /// <summary>
    /// Every control instance shares this one static processor, so the getter always returns the
    /// same object.
    /// </summary>
    public override IUvProcessor UvProcessor
    {
      // Returns the same instance every time because it is no change to the saved instance at errors.
      get { return _processor; }
    }

    public TextBox Description
    {
      get { return _tbDescription; }
    }

    #region local members
    /// <summary>
    /// Disposes all resources registered in this control.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// このメソッドのコンテンツをコード エディターで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      this._tbDescription = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // _tbDescription
      // 
      this._tbDescription.BackColor = System.Drawing.SystemColors.Control;
      this._tbDescription.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tbDescription.Enabled = false;
      this._tbDescription.Location = new System.Drawing.Point(0, 0);
      this._tbDescription.Multiline = true;
      this._tbDescription.Name = "_tbDescription";
      this._tbDescription.Size = new System.Drawing.Size(256, 35);
      this._tbDescription.TabIndex = 0;
      this._tbDescription.Text = "This processor true to false and vice versa. No setting is applicable.";
      // 
      // BoolToBoolControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._tbDescription);
      this.Name = "BoolToBoolControl";
      this.Size = new System.Drawing.Size(256, 35);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.TextBox _tbDescription;

    /// <summary>
    /// Apply the logic of the name processor always.
    /// </summary>
    private static readonly UvBoolToBoolProcessor _processor = new UvBoolToBoolProcessor();
    #endregion local members
  }
}
