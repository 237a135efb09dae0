/*
 * Specializes the file browse operator with a SaveFileDialog. Whether the user is asked before
 * overwriting an existing file comes from the args. The chosen path is returned through the
 * inherited single FilePathInput.
 */
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Dialog
{
    public class OpInputFileSave : OpInputFileBrowseBase
    {
        #region Construction

        public OpInputFileSave(ICommand requestor, FilePathRequest.Args args)
            : base(requestor)
        {
            _fd = new SaveFileDialog();
            SetupFileBrowse(args);
        }

        #endregion

        protected override void SetupFileBrowse(FilePathRequest.Args args)
        {
            // With null args the dialog keeps its default settings, including its default
            // overwrite prompt.
            if (args == null) return;
            base.SetupFileBrowse(args);
            var fileDialog = _fd as SaveFileDialog;
            RedPillMod.Assert(fileDialog != null, "dev.maintainer", "OpInputFileSave: dialog not created");
            fileDialog.OverwritePrompt = args.ConfirmOverwrite;
        }
    }
}
