/*
 * Builds the crumb-bar items that show and edit a template's chain of tree-name items. A root
 * crumb and one hidden crumb per name item each carry a popup of action sub-items: add separator
 * and add property, plus edit and remove on non-root crumbs. Clicking an action sub-item closes
 * its owner's popup, opens an input or property dialog, and hands the result to the owning
 * TreeNameEditor. That editor changes the template's item list and rebuilds the whole bar. Action
 * sub-items keep the owning crumb's name item as their parent item, and edit, remove and
 * insert-after act on that item.
 */
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Uvp;

namespace QUADATO.Harness.AppCore.Controls
{
    public class SepPropCrumbItem : CrumbBarItem
    {
        /// <summary>
        /// Editor that owns the template; every add, remove, reload and popup position goes through
        /// it.
        /// </summary>
        private TreeNameEditor _parentEditor;
        /// <summary>
        /// For action sub-items, this is the name item of the crumb whose popup holds them: edit
        /// and remove act on it, and add inserts after it. For bar crumbs, it is the previous
        /// crumb's name item.
        /// </summary>
        private TreeNameItem _parentItem;
        private TreeNameItem _nameItem;
        /// <summary>
        /// When false, OnMyClick does nothing; ReloadCrumbBar clears it while it selects the last
        /// crumb.
        /// </summary>
        public bool OnSelectDialogEnabled { get; set; } = true;

        /// <summary>
        /// Stored on NameItem, so reading or setting it on a crumb without a name item first
        /// creates an empty TreeNameItem.
        /// </summary>
        public TreeNameItemType ItemType 
        { 
            get
            {
                return NameItem.ItemType;
            }
            set
            {
                NameItem.ItemType = value;
            } 
        }

        /// <summary>
        /// Chooses what OnMyClick does: crumbs show their popup, and sub-items add, edit or remove.
        /// </summary>
        public CrumbItemAction ItemAction { get; set; }

        /// <summary>
        /// Created on first read, so the root crumb and action sub-items, which are given no name
        /// item, still have one to hold ItemType.
        /// </summary>
        public TreeNameItem NameItem 
        {
            get
            {
                if (_nameItem == null)
                {
                    _nameItem = new TreeNameItem();
                }

                return _nameItem; 
            }
            set { _nameItem = value; } 
        }

        #region Construction

        /// <summary>
        /// The root crumb has no parent item and offers only the two add actions.
        /// </summary>
        public static SepPropCrumbItem CreateRootNode(TreeNameEditor parentEditor)
        {
            return new SepPropCrumbItem(parentEditor);
        }

        public static SepPropCrumbItem CreateBarItem(TreeNameEditor parentEditor, TreeNameItem parentItem, TreeNameItem newNameItem)
        {
            return new SepPropCrumbItem(parentEditor, parentItem, newNameItem);
        }

        private SepPropCrumbItem(TreeNameEditor parentEditor)
        {
            _parentEditor = parentEditor;
            InsertAddSeparatorAddProperty();
            ItemAction = CrumbItemAction.ShowPopup;
        }

        /// <summary>
        /// Add-action sub-item: itemType is the kind of item to create, and it is kept on this
        /// sub-item's own NameItem.
        /// </summary>
        private SepPropCrumbItem(TreeNameEditor parentEditor, TreeNameItem parentItem, string text, TreeNameItemType itemType)
        {
            _parentEditor = parentEditor;
            _parentItem = parentItem;

            Text = text;
            ItemType = itemType;
            ItemAction = CrumbItemAction.Add;
        }

        /// <summary>
        /// Edit and remove sub-items copy the parent item's type, so the edit dialog matches the
        /// item being edited.
        /// </summary>
        private SepPropCrumbItem(TreeNameEditor parentEditor, TreeNameItem parentItem, string text, CrumbItemAction itemAction)
        {
            _parentEditor = parentEditor;
            _parentItem = parentItem;

            Text = text;
            ItemType = parentItem.ItemType;
            ItemAction = itemAction;
        }

        private SepPropCrumbItem(TreeNameEditor parentEditor, TreeNameItem parentItem, TreeNameItem newNameItem)
        {
            _parentEditor = parentEditor;
            _parentItem = parentItem;
            Visible = false;

            // newNameItem is the object from the template's list, so edits made through this
            // crumb's sub-items change the template in place.
            NameItem = newNameItem;
            Text = NameItem.VisibleText;

            Tooltip = NameItem.Tooltip;

            ItemAction = CrumbItemAction.ShowPopup;
            InsertAddSeparatorAddProperty();
            InsertEditRemove();
        }

        #endregion Construction

        /// <summary>
        /// Dispatches on ItemAction; the action cases close the owning crumb's popup before opening
        /// a modal dialog or removing an item.
        /// </summary>
        public void OnMyClick()
        {
            if (OnSelectDialogEnabled)
            {
                switch (ItemAction)
                {
                    case CrumbItemAction.ShowPopup:
                        // The popup opens below the bar's left edge, whichever crumb was clicked.
                        PopupMenu(_parentEditor.GetPopupPosition(this));
                        break;
                    case CrumbItemAction.Add:
                        CloseParentPopup();
                        ShowAddOrEditDialog(false);
                        break;
                    case CrumbItemAction.Edit:
                        CloseParentPopup();
                        ShowAddOrEditDialog(true);
                        break;
                    case CrumbItemAction.Remove:
                        CloseParentPopup();
                        RemoveParentItem();
                        break;
                }
            }
        }

        /// <summary>
        /// The parent of an action sub-item is the crumb whose popup lists it; for any other parent
        /// nothing happens.
        /// </summary>
        private void CloseParentPopup()
        {
            (this.Parent as SepPropCrumbItem)?.ClosePopup();
        }

        /// <summary>
        /// For edit, the existing item is changed; for add, a new item of this sub-item's ItemType
        /// is built. Cancelling either dialog leaves newItemText empty, so nothing is changed.
        /// </summary>
        private void ShowAddOrEditDialog(bool openForEdit)
        {
            var newItemText = string.Empty;
            TreeNameItem editedItem;

            if (openForEdit)
            {
                editedItem = _parentItem;
            }
            else
            {
                editedItem = new TreeNameItem();
                editedItem.ItemType = ItemType;
            }

            switch (ItemType)
            {
                // A root item has no text to edit.
                case TreeNameItemType.Root:
                    return;

                case TreeNameItemType.Separator:
                    // The validator rejects empty input.
                    var inputDialog = new InputDialog("TreeNameSeparatorDialog", (val) => val.IsNotNullOrEmpty());
                    if (openForEdit)
                    {
                        inputDialog.TxtInput = editedItem.ItemText ?? string.Empty;
                    }

                    if (inputDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        newItemText = inputDialog.TxtInput;
                    }

                    break;

                case TreeNameItemType.UvProperty:
                    // The dialog starts from the item's current serialized value and is limited to
                    // the classes named by the template's OccTypeName; the result is serialized
                    // back into ItemText.
                    UvpDialog uvpDialog = new UvpDialog(default(UVPEnvironment));
                    if (uvpDialog.ShowDialog(QUADATO.Harness.Core.Uvp.Uvp.Deserialize(editedItem.ItemText, false),
                        UvpClassInfo.GetClassesByName(new[] { _parentEditor.Template.OccTypeName }), typeof(string), string.Empty) == System.Windows.Forms.DialogResult.OK)
                    {
                        newItemText = uvpDialog.EditedUvp.Serialize();
                    }

                    break;
            }

            //add edited item
            if (newItemText.IsNotNullOrEmpty())
            {
                // On edit this writes straight into the template's own item.
                editedItem.ItemText = newItemText;

                //if we edit an item, we need to refresh crumb bar
                if (openForEdit)
                {
                    _parentEditor.ReloadCrumbBar();
                    return;
                }

                // Example: with template items [A, B], choosing add separator in A's popup inserts
                // the new item between A and B; from the root popup it goes first.
                _parentEditor.AddTreeNameItemToTemplate(editedItem, _parentItem);
            }
        }

        protected void RemoveParentItem()
        {
            // Removes the item whose popup this sub-item belongs to; the editor then rebuilds the
            // bar.
            _parentEditor.RemoveTreeNameItemFromTemplate(_parentItem);
        }

        #region Adding Subitems

        protected void AddSubItemWithAddAction(TreeNameItemType itemType, string text)
        {
            // Each sub-item gets this crumb's NameItem as its parent item, which ties the action
            // to the crumb it appears under.
            var subItem = new SepPropCrumbItem(_parentEditor, NameItem, text, itemType);
            SubItems.Add(subItem);
        }

        protected void AddSubItemWithEditOrRemoveAction(CrumbItemAction itemAction, string text)
        {
            var subItem = new SepPropCrumbItem(_parentEditor, NameItem, text, itemAction);
            SubItems.Add(subItem);
        }

        #endregion Adding Subitems

        protected void InsertAddSeparatorAddProperty()
        {
            // Call order here sets the order of the popup entries.
            AddSubItemWithAddAction(TreeNameItemType.Separator, Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Controls", "TreeNameItem_AddSeparator", "Add separator"]);
            AddSubItemWithAddAction(TreeNameItemType.UvProperty, Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Controls", "TreeNameItem_AddProperty", "Add property"]);
        }

        protected void InsertEditRemove()
        {
            // Added only by bar crumbs, after the add actions, so the root offers no edit or
            // remove.
            AddSubItemWithEditOrRemoveAction(CrumbItemAction.Edit, Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Controls", "TreeNameItem_Edit", "Edit"]);
            AddSubItemWithEditOrRemoveAction(CrumbItemAction.Remove, Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Controls", "TreeNameItem_Remove", "Remove"]);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Closes any open popup before base disposal.
                ClosePopup();
            }

            base.Dispose(disposing);
        }
    }
}
