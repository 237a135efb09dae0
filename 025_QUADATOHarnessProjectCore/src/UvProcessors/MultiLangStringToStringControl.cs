using QUADATO.Harness.Common.LrsSystem;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Common;

using lrs = QUADATO.Harness.Common.LrsSystem.LRS;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
  /// <summary>
  /// Provides a control to edit a <see cref="UVMultiLangStringToStringProcessor"/>.
  /// </summary>
  public class MultiLangStringToStringControl : UvProcessorControl
  {
    /// <summary>
    /// Initializes a new instance of this control.
    /// </summary>
    public MultiLangStringToStringControl()
      : base(_processor)
    {
      // Designer setup runs first so the description box exists before its text is replaced.
      InitializeComponent();
      // _tbDescription.Text は配置前に変更しておく必要がある。
      _tbDescription.Text =  LRS.Instance["Project", "MultiLangStringToStringControl._tbDescription.Text", "This processor gets the current language from multi-language string. No setting is applicable."];
    }

    /// <summary>
    /// The processor has no settings to edit, so the same shared instance is returned every time.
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
      this._tbDescription.Text = "This processor gets the current language from multi-language string. No setting is applicable.";
      // 
      // MultiLangStringToStringControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._tbDescription);
      this.Name = "MultiLangStringToStringControl";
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
    private static readonly UVMultiLangStringToStringProcessor _processor = new UVMultiLangStringToStringProcessor();
    #endregion local members
  }
}
