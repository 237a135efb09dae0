/*
 * Drives every dialog-based operator through a fixed sequence when it is attached. It first shows
 * the subclass's dialog synchronously. It then raises ValueConfirmed with either the subclass's
 * selected input or AbortInput.Instance. Finally it reports any files a subclass flagged as
 * unsupported. Subclasses supply ShowDialog and GetSelectedInput, and may refine acceptance
 * through CheckFileExtMatch and UnsupportedFiles.
 */
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Settings;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Dialog
{
    /// <summary>
    /// Base for all operators that use a dialog of some kind as the GUI controller.
    /// </summary>
    public abstract class OpInputDialogBase : OpInputBase
    {
        #region Properties

        protected abstract DialogResult ShowDialog();
        protected abstract Input GetSelectedInput();

        /// <summary>
        /// Set by CheckFileExtMatch overrides; a non-empty array produces an error message after
        /// the input is confirmed.
        /// </summary>
        protected string[] UnsupportedFiles { get; set; }

        #endregion

        #region Construction and destruction

        protected OpInputDialogBase(ICommand requestor)
            : base(requestor)
        {}

        #endregion

        #region Methods

        protected override void OnAttach()
        {
            base.OnAttach();

            var dr = ShowDialog();
            // Because of short-circuiting, CheckFileExtMatch runs only when the dialog returned
            // OK; any other result, or a failed check, aborts the input.
            RaiseValueConfirmed((dr == DialogResult.OK && CheckFileExtMatch(dr))?
                GetSelectedInput() :
                AbortInput.Instance);

            // The error is shown after the value has already been raised, so an aborted or
            // accepted input is reported first.
            if (UnsupportedFiles != null && UnsupportedFiles.Any())
                FlexMessageBox.Error("Commands", "ioImportUnsupportedFiles", string.Join(", ", UnsupportedFiles));
        }

        /// <summary>
        /// Default accepts every result; only file browsing operators narrow it.
        /// </summary>
        protected virtual bool CheckFileExtMatch(DialogResult dialogResult)
        { 
            return true;
        }

        #endregion
    }
}
