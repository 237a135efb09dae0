/*
 * Derives a terminal row's state from its flags, where ForReplace outranks Placed.
 */
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    class TerminalViewModel : ConnectablePartViewModel
    {
        public override void UpdateState(FlexDesigner org)
        {
            // A terminal flagged for replacement shows NeedReplace even if it is already placed.
            if (Flags.ForReplace)
            {
                State = ModelState.NeedReplace;
            }
            else
            {
                if (Flags.Placed)
                {
                    State = ModelState.Placed;
                }
                else
                {
                    State = ModelState.ReadyToPlace;
                }
            }
        }
    }
}
