/*
 * Pairs a text box with a small ".." button. Clicking the button raises BtnClicked for the owning
 * code to handle, and the text is reached through the public txtPath. ReadOnly disables the
 * button, while TextBoxReadonly separately controls whether the text can be typed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
  {
  public class TxtButtonEditor: UserControl
    {
    private System.ComponentModel.IContainer components = null;
    private ButtonX btnLoad;
    public TextBoxX txtPath;

    public TxtButtonEditor()
      {
      InitializeComponent();
			// Set after InitializeComponent so the text can only be changed from code unless
			// TextBoxReadonly is set to false, matching the DefaultValue(true) declared on that
			// property.
			this.txtPath.ReadOnly = true;
      }

    private void btnLoad_Click(object sender, EventArgs e)
      {
      OnBtnClicked();
      }

    protected virtual void OnBtnClicked()
      {
      // The null check means a click with no subscribers does nothing instead of throwing.
      if (this.BtnClicked != null)
        this.BtnClicked(this, EventArgs.Empty);
      }


    public event EventHandler BtnClicked;

		public bool ReadOnly
			{
			get
				{
				// ReadOnly is stored only in the button's Enabled state; a disabled button raises
				// no Click, so BtnClicked cannot come from the user while it is true.
				return !this.btnLoad.Enabled;
				}
			set
				{
				this.btnLoad.Enabled =!value;
				}
			}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		public bool TextBoxReadonly
			{
			get { return this.txtPath.ReadOnly; }
			set { this.txtPath.ReadOnly = value; }
			}

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
      this.btnLoad = new DevComponents.DotNetBar.ButtonX();
      this.txtPath = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.SuspendLayout();
      // 
      // btnLoad
      // 
      this.btnLoad.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnLoad.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnLoad.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnLoad.Location = new System.Drawing.Point(311, 0);
      this.btnLoad.Name = "btnLoad";
      this.btnLoad.Size = new System.Drawing.Size(23, 21);
      this.btnLoad.TabIndex = 3;
      this.btnLoad.Tag = "!nolrs";
      this.btnLoad.Text = "..";
      this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
      // 
      // txtPath
      // 
      this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      // 
      // 
      // 
      this.txtPath.Border.Class = "TextBoxBorder";
      this.txtPath.Location = new System.Drawing.Point(0, 0);
      this.txtPath.Name = "txtPath";
      this.txtPath.Size = new System.Drawing.Size(310, 20);
      this.txtPath.TabIndex = 2;
      // 
      // TxtButtonEditor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.btnLoad);
      this.Controls.Add(this.txtPath);
      this.Name = "TxtButtonEditor";
      this.Size = new System.Drawing.Size(334, 22);
      this.ResumeLayout(false);
      }
    #endregion

    }
  }
