using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Uvp;

namespace QUADATO.Harness.API.Internal.Factories
{
    /// <summary>
    /// Class <see cref="ApiTreeNameItemFactory"/> contains methods for creating <see cref="ApiTreeNameItem"/>.
    /// </summary>
    internal static class ApiTreeNameItemFactory
    {
        /// <summary>
        /// Create instance of <see cref="ApiTreeNameItem"/>.
        /// </summary>
        /// <param name="treeName">Harness instance of <see cref="TreeNameItem"/></param>.
        /// <param name="parentTemplate">Parent item of the item being created.</param>
        /// <returns>Instance of <see cref="ApiTreeNameItem"/></returns>
        internal static ApiTreeNameItem GetTreeNameItem(TreeNameItem treeName, ApiTreeNameTemplate parentTemplate)
        {
            ApiTreeNameItem item = null;
            // Plain and separator items get specialized wrappers; every other item type uses the
            // base wrapper.
            if (treeName.ItemType == TreeNameItemType.UvProperty)
            {
                item = new UvPropertyTreeNameItem(treeName.ItemText, treeName.VisibleText);
            }
            else if (treeName.ItemType == TreeNameItemType.Separator)
            {
                item = new SeparatorTreeNameItem(treeName);
            }
            else
            {
                item = new ApiTreeNameItem(treeName);
            }
            // Every change on an item is passed up to the parent template as a change to
            // GetTreeNameItem; parentTemplate must not be null.
            item.TreeNameItemChanged += (object sender, System.ComponentModel.PropertyChangedEventArgs e) =>
            {
                parentTemplate.OnPropertyChanged(nameof(GetTreeNameItem));
            };
            return item;
        }
    }
}
