/*
 * Property-bar button whose command creates an RP virtual pin with the constant argument 1. The
 * selected occurrence is passed as it is, whatever its type. The command panel switch is blocked
 * from construction.
 */
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public class ctrlAddRPVirtualPin : StudioButtonEditorCMD
    {
        public ctrlAddRPVirtualPin()
        {
            __blockCmdPanelSwitch = true;
        }

        protected override Core.Commands.Command CreateCommand()
        {
            return new CmdD3DCreateRPVirtualPin(_org, _occ, 1);
        }

        protected override string GetButtonText()
        {
            return Singleton<LRS>.Instance["Designer", "Add_RPVirtualPin", "Add_RPVirtualPin"];
        }
    }
}
