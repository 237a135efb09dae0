/*
 * A bookmark control for the 3D window that keeps the ctrlBookmarkBase behaviour but loads its
 * bookmark list from the studio's 3D bookmark settings.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Designer.Controls
{
    internal class ctrlBookmark : ctrlBookmarkBase
    {
        public ctrlBookmark() : base() { }
        public ctrlBookmark(QUADATO.Harness.ProjectCore.FlexBaseOrganizer org, QUADATO.Harness.Core.Commands.CommandInvoker CI, ctrl3Dwnd wnd)
            : base(org, CI, wnd)
        { }

        protected override void LoadListSettings()
        {
            this._bookMarkList = StudioSettings.Instance.Bookmarks_3D;
        }

    }

}
