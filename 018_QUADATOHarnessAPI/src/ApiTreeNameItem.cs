using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Core.Uvp;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QUADATO.Harness.API
{
    /// <summary>
    /// Provides access to properties of a single element of multi leveled <see cref="ApiTreeName"/>.
    /// </summary>
    public class ApiTreeNameItem
    {
        /// <summary>
        /// Raised through OnTreeNameItemChanged; nothing in this class raises it, because the item
        /// cannot be changed after construction.
        /// </summary>
        internal event PropertyChangedEventHandler TreeNameItemChanged;
        internal void OnTreeNameItemChanged([CallerMemberName]
        string propertyName = null) => TreeNameItemChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// If <see cref="ApiTreeNameItemType.Literal"/> is specified string parsed from this instance of <see cref="ApiTreeNameItem"/> will
        /// be taken instead of a property data.
        /// </summary>
        protected string _itemText;

        /// <summary>
        /// The item type is fixed at construction and has no setter.
        /// </summary>
        ApiTreeNameItemType _itemType;
        /// <summary>
        /// Gets the type of this item (see <see cref="ApiTreeNameItemType"/>).
        /// </summary>
        public ApiTreeNameItemType ItemType => _itemType;

        /// <summary>
        /// This is either text for literal item or unique identifier for non-literal items.
        /// </summary>
        public string ItemText => _itemText;

        internal ApiTreeNameItem(ApiTreeNameItemType type, string text)
        {
            _itemText = text;
            _itemType = type;
        }

        /// <summary>
        /// Copies the type and text of a core TreeNameItem; a null argument throws
        /// NullReferenceException when the properties are read.
        /// </summary>
        internal ApiTreeNameItem(TreeNameItem temp)
            : this((QUADATO.Harness.API.Common.Enums.ApiTreeNameItemType)temp.ItemType, temp.ItemText)
        {
        }

        /// <summary>
        /// Builds a new core item holding the same type and text.
        /// </summary>
        internal TreeNameItem ToHpd()
            => new TreeNameItem
            {
                ItemText = ItemText,
                ItemType = (QUADATO.Harness.Core.Uvp.TreeNameItemType)ItemType
            };
    }
}
