/*
 * Property-bar button whose command creates an RP latent wire with the constant argument 1. The
 * selected occurrence is passed as OccCablesSubpartGraph, which is null for any other type. The
 * command panel switch is blocked from construction.
 */
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public class ctrlAddRPLatentWire : StudioButtonEditorCMD
    {
        
        public ctrlAddRPLatentWire()
        {
            __blockCmdPanelSwitch = true;
        }

        protected override Core.Commands.Command CreateCommand()
        {
            return new CmdD3DCreateRPLatentWire(_org, _occ as OccCablesSubpartGraph, 1);
        }

        protected override string GetButtonText()
        {
            return Common.Singleton<LRS>.Instance["Designer", "Add_RPLatentWire", "Add_RPLatentWire"];
        }
    }
}
