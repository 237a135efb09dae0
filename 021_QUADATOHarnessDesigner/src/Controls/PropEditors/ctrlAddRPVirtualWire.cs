/*
 * Property-bar button whose command adds an RP virtual wire, with the constant argument 1, to the
 * selected flat cable. Unlike its sibling buttons, it decides the panel-switch block anew for each
 * selection.
 */
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public class ctrlAddRPVirtualWire : StudioButtonEditorCMD
    {
        public ctrlAddRPVirtualWire()
        {
        }

        protected override Core.Commands.Command CreateCommand()
        {
            // Any occurrence that is not a flat cable yields no command, so the click stores null
            // in cmd.
            if (!_occ.ObjectIs<OccFlatCable>())
            {
                return null;
            }

            return new CmdD3DAddVirtualWireToRPFlatCable(_org, _occ as OccFlatCable, 1);
        }

        protected override string GetButtonText()
        {
            return Singleton<LRS>.Instance["Designer", "Add_RPVirtualWire", "Add_RPVirtualWire"];
        }


        protected override void InitValue(object[] val)
        {
            base.InitValue(val);
            // This runs after base.InitValue, so _occ is already the new selection. The panel
            // switch stays allowed only when the command needs an operator for that occurrence.
            __blockCmdPanelSwitch = !CmdD3DAddVirtualWireToRPFlatCable.NeedOperator(_occ);
        }
    }
}
