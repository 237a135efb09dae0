/*
 * Wizard-driven library-component update: Execute sets the status to READY and shows the wizard
 * modally. The base update runs only when the wizard calls StartReplace, and each finished
 * replacement is added to the wizard's message list. A non-OK result breaks the command, and a UI
 * refresh is requested either way. Dispose releases the form before the base.
 */
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.AppCore.Tasks;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Designer.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.Designer.Commands
{
    public class CmdD3DUpdateLibraryComponentsWizard : CmdD3DUpdateLibraryComponents
    {
        protected UpdateLibraryComponentsWizard _wizardForm;

        public CmdD3DUpdateLibraryComponentsWizard(FlexDesigner designer)
            : base(designer)
        { }

        /// <summary>
        /// Выполнение команды
        /// </summary>		
        public override void Execute()
        {
            // The base Execute is not called here; it is deferred to StartReplace.
            _cmdStatus = CommandStatus.READY;

            _wizardForm = new UpdateLibraryComponentsWizard(this, _designer);
            _wizardForm.ShowDialog();

            if (_wizardForm.DialogResult != DialogResult.OK)
            {
                Break();
            }

            Singleton<EventProvider>.Instance.Invoke(NamedEvents.UI_RefreshNeeded, null);
        }

        public override void Dispose()
        {
            if (_wizardForm != null)
            {
                _wizardForm.Dispose();
            }
            _wizardForm = null;

            base.Dispose();
        }

        protected override void OnSubCommandFinished(string partToBeReplacedPartName, string partToBeReplacedLibName, GUIDVerClass partToBeReplacedGuidVer, GUIDVerClass partForReplaceGuidVer, bool replaceResult, string comment)
        {
            // Depends on _wizardForm being set, which holds while StartReplace runs from the open
            // wizard.
            _wizardForm.AddMessageItem(partToBeReplacedPartName, partToBeReplacedLibName, partToBeReplacedGuidVer, partForReplaceGuidVer, replaceResult, comment);
        }

        public void StartReplace()
        {
            base.Execute();
        }
    }
}
