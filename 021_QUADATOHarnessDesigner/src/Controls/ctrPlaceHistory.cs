/*
 * A variant of the bookmark list that, when built with an organizer, hides both add buttons, so
 * parts can be placed or deleted but not added.
 */
namespace QUADATO.Harness.Designer.Controls
{
    using QUADATO.Harness.Core.Commands;
    using QUADATO.Harness.ProjectCore;

    public class ctrPlaceHistory : ctrlBookmarkBase
    {
        #region Construction

        public ctrPlaceHistory()
        {
        }

        public ctrPlaceHistory(FlexBaseOrganizer org, CommandInvoker CI, ctrl3Dwnd wnd)
            : base(org, CI, wnd)
        {
            this.biAdd.Visible = false;
            this.biTadd.Visible = false;
        }

        #endregion
    }
}
