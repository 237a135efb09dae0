/*
 * Lazily creates one shared user control whose resource-backed image list is mapped by position
 * onto the task type enum values, so that GetImage can return an icon for each mapped task type.
 */
using QUADATO.Harness.Core.Tasks;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Tasks
{
    public class TaskImageHolder : UserControl
    {
        private static TaskImageHolder _instance;

        Dictionary<TASK_TYPE, Image> _imgs;

        private TaskImageHolder()
        {
            LoadInst();
        }

        public static TaskImageHolder Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TaskImageHolder();
                }
                return _instance;
            }
        }

        private void LoadInst()
        {
            // Must come first, because it creates imlTask from the resource stream that the loop
            // below reads.
            InitializeComponent();
            _imgs = new Dictionary<TASK_TYPE, Image>();
            var types = (TASK_TYPE[])Enum.GetValues(typeof(TASK_TYPE));
            // Enum.GetValues returns the values sorted by their underlying value, and this loop
            // skips the first and last of them. The value at index i takes image i-1, so index 1
            // maps to image 0.
            for(int i=1; i<types.Length-1; i++)
            {
                var type = types[i];
                _imgs[type] = imlTask.Images[i-1];
            }  
        }

        public Image GetImage(TASK_TYPE task)
        {
            // For an unmapped type, TryGetValue leaves img as null, and that null is what gets
            // returned.
            _imgs.TryGetValue(task, out var img);
            return img;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskImageHolder));
            this.imlTask = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imlTask
            // 
            this.imlTask.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTask.ImageStream")));
            this.imlTask.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTask.Images.SetKeyName(0, "16_Info.ico");
            this.imlTask.Images.SetKeyName(1, "16_Notice.ico");
            this.imlTask.Images.SetKeyName(2, "16_Notice.ico");
            this.imlTask.Images.SetKeyName(3, "16_Exclamation.ico");
            this.imlTask.Images.SetKeyName(4, "text 9.ico");
            this.imlTask.Images.SetKeyName(5, "16_TaskBendRadiusExceeded.ico");
            this.imlTask.Images.SetKeyName(6, "16_AttachedPart.ico");
            this.imlTask.Images.SetKeyName(7, "16_Connector.ico");
            this.imlTask.Images.SetKeyName(8, "16_AttachedPart.ico");
            this.imlTask.Images.SetKeyName(9, "16_TaskDiameterCheck.ico");
            this.imlTask.Images.SetKeyName(10, "16_TaskNotAttachedToPin.ico");
            this.imlTask.Images.SetKeyName(11, "16_TaskNonUniqueName.ico");
            this.imlTask.Images.SetKeyName(12, "16_Harness.ico");
            this.imlTask.Images.SetKeyName(13, "16_Loom.ico");
            this.imlTask.Images.SetKeyName(14, "16_InsulationStart.ico");
            this.imlTask.Images.SetKeyName(15, "16_Cable.ico");
            this.imlTask.Images.SetKeyName(16, "16_TaskCustom.ico");
            this.imlTask.Images.SetKeyName(17, "16_ElectricalClassErr.ico");
            this.imlTask.Images.SetKeyName(18, "16_SeparationCodeErr.ico");
            this.imlTask.Images.SetKeyName(19, "16_Bundle.ico");
            this.imlTask.Images.SetKeyName(20, "empty_ALL_TASKS_v10");
            this.imlTask.Images.SetKeyName(21, "16_WireObjectCollision.ico");
            this.imlTask.Images.SetKeyName(22, "16_AttachedPart.ico");
            this.imlTask.Images.SetKeyName(23, "16_TaskObsolete.ico");
            this.imlTask.Images.SetKeyName(24, "16_TaskHigherVersion.ico");
            this.imlTask.Images.SetKeyName(25, "16_TaskDifferentVersions.ico");
            this.imlTask.Images.SetKeyName(26, "16_ImportObject.ico");
            this.imlTask.Images.SetKeyName(27, "16_TaskIncompleteAHCable.ico");
            this.imlTask.Images.SetKeyName(28, "16_RapidReplace.ico");
            this.imlTask.Images.SetKeyName(29, "16_TaskNonRoutedWires.ico");
            this.imlTask.Images.SetKeyName(30, "16_TaskCoreExceedsCavity.ico");
            this.imlTask.Images.SetKeyName(31, "16_CableUnitInvalid.ico");
            this.imlTask.Images.SetKeyName(32, "16_TerminalStrip.ico");
            this.imlTask.Images.SetKeyName(33, "16_HarnessTask_corner.ico");
            this.imlTask.Images.SetKeyName(34, "16_CableUnitInvalid.ico");
            this.imlTask.Images.SetKeyName(35, "16_TwistedPair.ico");
            // 
            // TaskImageHolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TaskImageHolder";
            this.Size = new System.Drawing.Size(371, 366);
            this.ResumeLayout(false);

        }

        private IContainer components;
        private ImageList imlTask;
    }
}
