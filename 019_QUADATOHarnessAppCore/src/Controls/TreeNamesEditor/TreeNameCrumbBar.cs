/*
 * Crumb bar that forwards left and right mouse clicks to SepPropCrumbItem entries and blocks
 * selecting an item whose OnSelectDialogEnabled is set. It also disposes its items along with
 * itself.
 */
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Controls.TreeNamesEditor
{
    #region SepCrumb

    internal class TreeNameCrumbBar : CrumbBar
    {
        protected override void OnItemMouseUp(BaseItem item, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Left)
            {
                // The click is forwarded before the base mouse-up handling runs.
                OnItemRightOrLeftClick(item);
            }

            base.OnItemMouseUp(item, e);
        }

        protected void OnItemRightOrLeftClick(BaseItem item)
        {
            // A click can arrive on the view that wraps an item or on the item itself, so both
            // shapes are checked.
            CrumbBarItemView itemView = item as CrumbBarItemView;
            if (itemView != null)
            {
                SepPropCrumbItem sepPropCrumbItem = itemView.AttachedItem as SepPropCrumbItem;
                if (sepPropCrumbItem != null)
                {
                    sepPropCrumbItem.OnMyClick();
                }
            }
            else
            {
                SepPropCrumbItem sepPropCrumbItem = item as SepPropCrumbItem;
                if (sepPropCrumbItem != null)
                {
                    sepPropCrumbItem.OnMyClick();
                }
            }
        }

        protected override void OnSelectedItemChanging(CrumbBarSelectionEventArgs e)
        {
            SepPropCrumbItem selectble = e.NewSelectedItem as SepPropCrumbItem;
            SepPropCrumbItem selectedItem = selectble;
            if (selectble == null || !selectedItem.OnSelectDialogEnabled)
            {
                return;
            }
            // Putting back the current selection cancels the change, leaving the selection where
            // it was.
            e.NewSelectedItem = SelectedItem;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each item is disposed together with the bar.
                foreach (var item in this.Items)
                {
                    (item as CrumbBarItem).Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }

    #endregion
}
