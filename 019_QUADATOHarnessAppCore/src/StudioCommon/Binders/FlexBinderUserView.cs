/*
 * A ranked checkbox list of CamBool items. Grid editing is turned on and cell buttons are hidden
 * before the columns are added.
 */
namespace QUADATO.Harness.AppCore.StudioCommon.Binders
{
    using C1.Win.C1FlexGrid;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Graphicals;
    
    public class FlexBinderUserView : FlexBinderRankableBool<CamBool>
    {
        protected override void SetColumns()
        {
            this._grid.ShowButtons = ShowButtonsEnum.None;
            this._grid.AllowEditing = true;
            base.SetColumns();
        }
    }
}
