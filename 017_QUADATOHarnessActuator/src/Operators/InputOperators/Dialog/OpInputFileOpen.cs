/*
 * Specializes the file browse operator with an OpenFileDialog. On top of the shared options it
 * requires the chosen files to exist and allows several files when the args ask for it. It returns
 * every chosen path as a FilePathsInput rather than the single path the base class reports.
 */
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Dialog
{
    public class OpInputFileOpen : OpInputFileBrowseBase
    {
        #region Construction

        public OpInputFileOpen(ICommand requestor, FilePathRequest.Args args)
            : base(requestor)
        {
            // The dialog must exist before SetupFileBrowse runs, since that method writes straight
            // into _fd.
            _fd = new OpenFileDialog();
            SetupFileBrowse(args);
        }

        #endregion

        protected override void SetupFileBrowse(FilePathRequest.Args args)
        {
            // Null args leave the dialog with its default settings.
            if (args == null) return;
            base.SetupFileBrowse(args);
            var fileDialog = _fd as OpenFileDialog;
            RedPillMod.Assert(fileDialog != null, "dev.maintainer", "OpInputFileOpen: dialog not created");
            fileDialog.CheckFileExists = true;
            fileDialog.Multiselect = args.AllowMultiselect;
        }

        protected override Input GetSelectedInput()
        {
            var fileDialog = _fd as OpenFileDialog;
            RedPillMod.Assert(fileDialog != null, "dev.maintainer", "OpInputFileOpen: dialog not created");
            // FileNames holds all selected paths, or the single path when Multiselect is off.
            return new FilePathsInput(fileDialog.FileNames);
        }
    }
}
