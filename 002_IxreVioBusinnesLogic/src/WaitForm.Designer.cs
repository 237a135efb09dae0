using System.Windows.Forms;

namespace IxreVio.BusinnesLogic
{
    partial class WaitForm
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitForm));
            ProgressBarTask = new ProgressBar();
            LabelTask = new Label();
            SuspendLayout();
            // 
            // ProgressBarTask
            // 
            resources.ApplyResources(ProgressBarTask, "ProgressBarTask");
            ProgressBarTask.Name = "ProgressBarTask";
            ProgressBarTask.Style = ProgressBarStyle.Marquee;
            // 
            // LabelTask
            // 
            resources.ApplyResources(LabelTask, "LabelTask");
            LabelTask.Name = "LabelTask";
            // 
            // WaitForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            ControlBox = false;
            Controls.Add(LabelTask);
            Controls.Add(ProgressBarTask);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WaitForm";
            SizeGripStyle = SizeGripStyle.Hide;
            ResumeLayout(false);
            PerformLayout();
       }

        private ProgressBar ProgressBarTask;
        private Label LabelTask;
    }
}
