/*
 * Lets the user pick a file with the given extension from a folder through a modal dialog and
 * exposes the choice as SelectedFileName.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Primitives.Browsers;

namespace QUADATO.Harness.Actuator.Commands.Project
{
    public class CmdSelectFileFromFolder : BaseProjectCmd
    {
        public CmdSelectFileFromFolder(string folder, string extension)
        {
            _folder = folder;
            _extension = extension;
        }

        public string SelectedFileName { get; private set; }

        public override void Execute()
        {
            base.Execute();

            var sffDialog = new SelectFileFromFolderForm(_folder, _extension);

            // Only OK finishes the command; any other result breaks it and leaves SelectedFileName
            // unchanged.
            if (sffDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SelectedFileName = sffDialog.SelectedFileName;
                Finish();
            }
            else
            {
                Break();
            }
        }

        public override object Clone()
        {
            // The clone gets the folder and extension but not the selected file.
            return new CmdSelectFileFromFolder(_folder, _extension);
        }

        private string _folder;
        private string _extension;
    }
}
