/*
 * Extends DotNetBar docking so a dock item can be selected or shown and hidden while its bar stays
 * consistent. SetVisibility hides the whole bar when its last visible item is hidden. It stores
 * the bar's auto-hide state in Tag as "autohide", and restores that state when an item is shown
 * again. Layout is suspended on the owning manager for the whole change.
 */
using System.Windows.Forms;

using DevComponents.DotNetBar;

using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.AppCore.Extensions
{
    /// <summary>
    /// Windows Form Extensions
    ///</summary>
    public static class BarExtensions
    {
        /// <summary>
        /// Will select item in bar
        /// </summary>
        public static void SelectItem(this Bar bar, DockContainerItem item)
        {
            // Auto-hide is switched off only while the selection changes, then set back to its
            // earlier value.
            if (bar.SelectedDockContainerItem != item)
            {
                var autoHide = bar.AutoHide;
                bar.AutoHide = false;
                bar.SelectedDockContainerItem = item;
                bar.AutoHide = autoHide;
            }
        }

        /// <summary>
        /// this will select item in bar and sets its visibility to true
        /// </summary>
        public static void SelectItemAndSetVisible(this Bar bar, DockContainerItem item)
        {
            // Selects the item both before and after making it visible, with drawing on the parent
            // suspended around the sequence.
            bar.Parent.DrawingSuspend();
            bar.SelectItem(item);

            item.SetVisibility(true);
            bar.SelectItem(item);
            bar.Parent.DrawingResume();
        }

        public static void SetVisibility(this DockContainerItem item, bool visible)
        {
            if (item == null || item.Visible == visible)
                return;

            // Counts the bar's items that are visible before this change. Hiding uses it to detect
            // the last visible item, and showing uses it to detect a bar with at most one.
            int counter = 0;

            var bar = item.ContainerControl as Bar;
            if (bar == null)
            {
                item.Visible = visible;
                return;
            }
            var manager = bar.Owner;

            if (manager != null)
            {
                manager.SuspendLayout = true;
            }

            try
            {
                foreach (BaseItem items in bar.Items)
                {
                    if (items.Visible)
                    {
                        counter++;
                    }
                }

                if (visible)
                {
                    item.Visible = true;

                    // Example: a bar whose only item was hidden while auto-hide was on got Tag
                    // "autohide" and AutoHide false. Showing that item again finds counter 0,
                    // shows the bar, and turns auto-hide back on.
                    if (!bar.AutoHide && !bar.Visible && counter <= 1)
                    {
                        bar.Visible = true;
                        if (bar.Tag != null && bar.Tag.ToString() == "autohide")
                        {
                            bar.AutoHide = true;
                        }
                    }

                    bar.Visible = true;
                }
                else
                {
                    item.Visible = false;

                    // Only when the hidden item was the bar's single visible one is the bar itself
                    // hidden. Its auto-hide state is remembered in Tag first.
                    if (counter == 1)
                    {
                        if (bar.AutoHide)
                        {
                            bar.AutoHide = false;
                            bar.Tag = "autohide";
                        }
                        else
                        {
                            bar.Tag = string.Empty;
                        }

                        bar.Visible = false;
                    }
                }
            }
            finally
            {
                // Releases the manager's layout suspension. If the bar has no owning manager, the
                // bar's own layout is recalculated instead.
                if (manager != null)
                {
                    manager.SuspendLayout = false;
                }
                else
                {
                    bar.RecalcLayout();
                }
            }
        }
    }
}
