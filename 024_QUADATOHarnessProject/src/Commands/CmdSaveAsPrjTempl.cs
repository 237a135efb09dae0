/*
 * Asks the user for a file name in a save dialog and writes the given project there as a project
 * template, then shows a success or error message. Execute calls the base Execute first and calls
 * Break last, and the project passed to the constructor is used for the save.
 */
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Project.Commands
{
    /// <summary>
    /// Command of saving project as project template.
    /// </summary>
    public class CmdSaveAsPrjTempl : BasePointCommand
    {
        private FlexProject _project;
        public CmdSaveAsPrjTempl(FlexProject project):base(null, null)
        {
            _project = project;
        }
        public override void Execute()
        {
            base.Execute();

            // get path name
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = QUADATO.Harness.Common.Singleton<Common.LrsSystem.LRS>.Instance["HXPT_Filter", "HXPT_Filter"];
            dlg.InitialDirectory = StudioSettings.Instance.DefaultTemplatePath;
            dlg.CheckPathExists = true;
            dlg.OverwritePrompt = true;

            // When the dialog is cancelled nothing is written and no message appears.
            if (Core.IO.FlexIO.Browse(dlg) == DialogResult.OK)
            {
                // save template
                if (FlexProjectTemplate.SaveProjectTemplate(_project, dlg.FileName))
                    FlexMessageBox.Info("Project", "SuccessSavePrjTempl");
                else
                    FlexMessageBox.Error("Project", "ErrorSavePrjTempl");
            }

            // Break is called on every path, including a cancelled dialog or a failed save.
            Break();
        }
        public override void Dispose()
        {
            // Drops the project reference before base disposal.
            _project = null;
            base.Dispose();
        }
        public override object Clone()
        {
            return null;
        }
    }
}
