/*
 * Separator entry of a tree name template, built either from stored item data or from the text
 * that ApiTreeNameTemplate.AddSeparator passes in.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Core.Uvp;

namespace QUADATO.Harness.API.Settings.Common
{

    /// <summary>
    /// Represents a separator contained in <see cref="ApiTreeNameTemplate.TreeNameItems"/>.
    /// </summary>
    public class SeparatorTreeNameItem : ApiTreeNameItem
    {
        /// <summary>
        /// Hands the stored item unchanged to the base constructor.
        /// </summary>
        internal SeparatorTreeNameItem(TreeNameItem temp) : base(temp)
        {
        }

        /// <summary>
        /// Fixes the item type to Separator, so only the text differs between separators.
        /// </summary>
        internal SeparatorTreeNameItem(string text) : base(ApiTreeNameItemType.Separator, text)
        {
        }
    }
}
