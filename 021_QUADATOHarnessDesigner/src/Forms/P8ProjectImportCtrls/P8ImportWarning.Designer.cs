using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Import;

namespace QUADATO.Harness.Designer.Forms.P8ProjectImportCtrls
{
  partial class P8ImportWarning
  {
    private System.ComponentModel.IContainer components = null;

    private TaskItemView taskItemView1;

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
      this.taskItemView1 = new QUADATO.Harness.AppCore.Import.TaskItemView();
      this.SuspendLayout();
      // 
      // taskItemView1
      // 
      this.taskItemView1.Anchor =
        ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
      this.taskItemView1.Location = new System.Drawing.Point(20, 0);
      this.taskItemView1.Name = "taskItemView1";
      this.taskItemView1.Size = new System.Drawing.Size(490, 201);
      this.taskItemView1.TabIndex = 0;
      // 
      // P8ImportWarning
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.taskItemView1);
      this.Name = "P8ImportWarning";
      this.Size = new System.Drawing.Size(532, 412);
      this.ResumeLayout(false);
    }
  }
}
