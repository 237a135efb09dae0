/*
 * Property-bar button whose command centers the pivot of the selected occurrence within its
 * organizer. The occurrence is passed as OccComposedUnit, which is null for any other type. The
 * command panel switch is blocked from construction.
 */
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public class ctrlMovePivotToCenter : StudioButtonEditorCMD
    {
        
        public ctrlMovePivotToCenter()
        {
            __blockCmdPanelSwitch = true;
        }

        protected override Core.Commands.Command CreateCommand()
        {
            return new CmdD3DCenterPivot(_org, _occ as OccComposedUnit);
        }

        protected override string GetButtonText()
        {
            return Singleton<LRS>.Instance["Designer", "MovePivotToCenter", "MovePivotToCenter"];
        }
    }
}
