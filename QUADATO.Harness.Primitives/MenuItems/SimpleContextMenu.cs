// A context menu bound to a control whose items stand for the program's actions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Primitives.MenuItems;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Primitives.MenuItems
{
    /// <summary>A menu item that shows an action: its text, tooltip, enabled, checked and visible state; a click runs it.</summary>
    public class ActionMenuItemWrapper : ToolStripMenuItem
    {
        public ActionMenuItemWrapper(Action action)
        {
            Action = action;
            Name = action.Name;
            UpdateFromAction();
            action.Changed += (s, e) => UpdateFromAction();
        }

        public Action Action { get; }

        /// <summary>Takes over the action's current state.</summary>
        public void UpdateFromAction()
        {
            Text = Action.Text;
            ToolTipText = Action.ToolTipText;
            Enabled = Action.Enabled;
            Checked = Action.Checked;
            Available = Action.Visible;
            ShortcutKeyDisplayString = Action.ShortCut == Keys.None ? null : new KeysConverter().ConvertToString(Action.ShortCut);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Action.DoExecute();
        }
    }
}

namespace QUADATO.Harness.Primitives
{
    /// <summary>
    /// The right-click menu of a control. Before it opens, <see cref="PopupContextMenu"/> may adapt the items (e.g.
    /// hide those that do not fit the selection); the items refresh from their actions.
    /// </summary>
    public class SimpleContextMenu : IDisposable
    {
        private readonly Control _parent;
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();

        public SimpleContextMenu(Control parent)
        {
            _parent = parent;
            _parent.ContextMenuStrip = _menu;
            _menu.Opening += (s, e) =>
            {
                foreach (ActionMenuItemWrapper item in _menu.Items.OfType<ActionMenuItemWrapper>()) item.UpdateFromAction();
                PopupContextMenu?.Invoke(this, _parent);
                e.Cancel = !_menu.Items.Cast<ToolStripItem>().Any(i => i.Available);
            };
        }

        /// <summary>Called with this menu and its control right before the menu opens.</summary>
        public Action<SimpleContextMenu, Control> PopupContextMenu { get; set; }

        public IEnumerable<ToolStripItem> Items => _menu.Items.Cast<ToolStripItem>();

        /// <summary>Adds an item; <paramref name="beginGroup"/> puts a separator before it.</summary>
        public void AddMenuItem(ToolStripItem item, bool beginGroup = false)
        {
            if (beginGroup && _menu.Items.Count > 0) _menu.Items.Add(new ToolStripSeparator());
            _menu.Items.Add(item);
        }

        public void AddMenuItems(IEnumerable<ToolStripItem> items)
        {
            foreach (ToolStripItem item in items) AddMenuItem(item);
        }

        public void Clear() => _menu.Items.Clear();

        /// <summary>Shows or hides the item of that name (the action's name).</summary>
        public void SetItemVisibility(string name, bool visible)
        {
            foreach (ToolStripItem i in _menu.Items)
                if (i.Name == name)
                    i.Available = visible;
        }

        public void Dispose()
        {
            if (_parent.ContextMenuStrip == _menu) _parent.ContextMenuStrip = null;
            _menu.Dispose();
        }
    }
}
