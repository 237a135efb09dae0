using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Common.Actions
{
    /// <summary>
    /// A user command shown by one or more controls (menu items, buttons): text, tool tip, help topic,
    /// enabled/checked state, and the Execute event raised when a bound control is clicked.
    /// </summary>
    [ToolboxItem(false)]
    public class Action : Component
    {
        private bool _enabled = true;
        private bool _checked;
        private bool _visible = true;
        private string _text;
        private System.Drawing.Image _image;

        public Action()
        {
        }

        public Action(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>An action of that name and text, added to <paramref name="provider"/> (when given).</summary>
        public Action(string name, string text, ActionListProvider provider)
        {
            Name = name;
            _text = text;
            provider?.AddAction(this);
        }

        public event EventHandler Execute;

        /// <summary>Raised when Text, Enabled, Checked or Visible change, so bound controls follow.</summary>
        public event EventHandler Changed;

        /// <summary>The container the action belongs to (set by the designer code).</summary>
        public IContainer CParent { get; set; }

        public string Name { get; set; }

        public string Text
        {
            get { return _text; }
            set { _text = value; OnChanged(); }
        }

        public string ToolTipText { get; set; }

        public string HelpTopic { get; set; }

        /// <summary>The image of the action's button.</summary>
        public System.Drawing.Image Image
        {
            get { return _image; }
            set { _image = value; OnChanged(); }
        }

        /// <summary>The list provider that holds the action (set when it is added to one).</summary>
        public ActionListProvider Provider { get; set; }

        /// <summary>The program's mappable action (keyboard map entry) this action answers to.</summary>
        public object MappedAction { get; set; }

        public Keys ShortCut { get; set; }

        public bool GlobalShortCut { get; set; }

        /// <summary>Whether controls showing the action show its shortcut too.</summary>
        public bool ShowShortcut { get; set; }

        /// <summary>Where the (global) shortcut works.</summary>
        public ActionAccess ShortCutAccess { get; set; }

        public bool LRSable { get; set; } = true;

        public object Tag { get; set; }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; OnChanged(); }
        }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; OnChanged(); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; OnChanged(); }
        }

        /// <summary>
        /// Raises Execute when the action is enabled.
        /// </summary>
        /// <summary>Tells the controls bound to the action to show its current state again.</summary>
        public void UpdateAction() => OnChanged();

        public void DoExecute()
        {
            if (_enabled && Execute != null)
            {
                Execute(this, EventArgs.Empty);
            }
        }

        internal void DoExecute(object sender, EventArgs e)
        {
            if (_enabled && Execute != null)
            {
                Execute(sender, e ?? EventArgs.Empty);
            }
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        public override string ToString()
        {
            return Name ?? Text ?? base.ToString();
        }
    }

    /// <summary>
    /// Arguments of the show/hide/changed notifications of exposed actions.
    /// </summary>
    public class ActionEventArgs : EventArgs
    {
        public ActionEventArgs() : this(true)
        {
        }

        public ActionEventArgs(bool setFocus)
        {
            SetFocus = setFocus;
        }

        /// <summary>Whether the shown action controls take the focus.</summary>
        public bool SetFocus { get; private set; }
    }

    /// <summary>
    /// Holds the actions of a form or command and binds them to controls (SetAction): a click on the
    /// control executes the action, and the control follows the action's text and state.
    /// </summary>
    [ProvideProperty("Action", typeof(Component))]
    public class ActionListProvider : Component, IExtenderProvider, ISupportInitialize
    {
        private readonly Dictionary<object, Action> _bindings = new Dictionary<object, Action>();
        private readonly Dictionary<object, EventHandler> _providedHandlers = new Dictionary<object, EventHandler>();
        private System.Action<IComponent, Action, EventHandler, bool> _eventProvider;
        private readonly List<Control> _shortcutControls = new List<Control>();
        private bool _enabled = true;

        public ActionListProvider()
        {
            Actions = new ActionList(this);
        }

        public ActionListProvider(IContainer container) : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public ActionList Actions { get; }

        /// <summary>The list's actions: one added belongs to the list at once, as the designer's are after EndInit.</summary>
        public class ActionList : List<Action>
        {
            private readonly ActionListProvider _owner;

            public ActionList(ActionListProvider owner) { _owner = owner; }

            public new void Add(Action action)
            {
                base.Add(action);
                action.Provider = _owner;
            }
        }

        public Control Parent { get; set; }

        public string InstanceName { get; set; }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public void RemoveAction(Action action)
        {
            Actions.Remove(action);
            foreach (object component in _bindings.Where(b => b.Value == action).Select(b => b.Key).ToList())
            {
                _bindings.Remove(component);
            }
        }

        /// <summary>
        /// Gives every action with a MappedAction the shortcut the keyboard map holds for it (with
        /// overwrite, also actions that already have a shortcut).
        /// </summary>
        public void BuildKeys(bool overwrite = true)
        {
            foreach (Action action in Actions)
            {
                if (action.MappedAction != null && (overwrite || action.ShortCut == Keys.None))
                {
                    action.ShortCut = ActionMappedKeyProvider.GetKey(action.MappedAction.ToString());
                }
            }
        }

        public void InitKeys()
        {
            BuildKeys();
        }

        /// <summary>
        /// Executes the action mapped to the given name (its MappedAction's text, e.g. a MappableAction
        /// member), when this list and the action are enabled; the handlers get the given sender and
        /// arguments. Nothing happens when no action maps to the name.
        /// </summary>
        public void ExecuteAction(string mappedAction, object sender, EventArgs e)
        {
            if (!_enabled)
            {
                return;
            }
            Action action = Actions.FirstOrDefault(a => a.MappedAction != null && a.MappedAction.ToString() == mappedAction);
            if (action != null)
            {
                action.DoExecute(sender, e);
            }
        }

        public void AddActions(params Action[] actions)
        {
            foreach (var action in actions)
                AddAction(action);
        }

        public void AddAction(Action action)
        {
            if (action != null && !Actions.Contains(action))
            {
                Actions.Add(action);
                action.Provider = this;
            }
        }

        /// <summary>
        /// While a provider is set (null removes it), SetAction wires a component it links to an action through
        /// it (On true, with the handler that executes the action) and unwires one it unlinks (On false), instead
        /// of its own click wiring (e.g. for ribbon items, whose events the UI provider knows).
        /// </summary>
        public void SetEventProvider(System.Action<IComponent, Action, EventHandler, bool> provider)
        {
            _eventProvider = provider;
        }

        public bool CanExtend(object extendee)
        {
            return extendee is Control || extendee is ToolStripItem;
        }

        public Action GetAction(object component)
        {
            Action action;
            return component != null && _bindings.TryGetValue(component, out action) ? action : null;
        }

        /// <summary>
        /// Binds the component (control, tool strip item or bar item) to the action; null unbinds it.
        /// </summary>
        public void SetAction(object component, Action action)
        {
            if (component == null)
            {
                return;
            }
            Action old = GetAction(component);
            if (old == action)
            {
                return;
            }
            _bindings.Remove(component);
            EventHandler provided;
            if (old != null && _eventProvider != null && component is IComponent oldComponent
                && _providedHandlers.TryGetValue(component, out provided))
            {
                _providedHandlers.Remove(component);
                _eventProvider(oldComponent, old, provided, false);
            }
            if (action == null)
            {
                return;
            }
            AddAction(action);
            _bindings[component] = action;
            EventHandler click = (s, e) =>
            {
                if (_enabled && GetAction(component) == action)
                {
                    action.DoExecute();
                }
            };
            if (_eventProvider != null && component is IComponent newComponent)
            {
                _providedHandlers[component] = click;
                _eventProvider(newComponent, action, click, true);
                return;
            }
            EventHandler changed = (s, e) => Apply(component, action);
            var item = component as ToolStripItem;
            if (item != null)
            {
                item.Click += click;
            }
            else
            {
                var control = component as Control;
                if (control != null)
                {
                    control.Click += click;
                }
                else if (component is DevComponents.DotNetBar.BaseItem barItem)
                {
                    barItem.Click += click;
                }
            }
            action.Changed += changed;
            Apply(component, action);
        }

        private static void Apply(object component, Action action)
        {
            var item = component as ToolStripItem;
            if (item != null)
            {
                if (action.Text != null)
                {
                    item.Text = action.Text;
                }
                item.ToolTipText = action.ToolTipText;
                item.Enabled = action.Enabled;
                item.Visible = action.Visible;
                var menuItem = item as ToolStripMenuItem;
                if (menuItem != null)
                {
                    menuItem.Checked = action.Checked;
                }
                return;
            }
            var control = component as Control;
            if (control != null)
            {
                if (action.Text != null && !(control is TextBoxBase))
                {
                    control.Text = action.Text;
                }
                control.Enabled = action.Enabled;
                var check = control as CheckBox;
                if (check != null)
                {
                    check.Checked = action.Checked;
                }
                return;
            }
            if (component is DevComponents.DotNetBar.BaseItem barItem)
            {
                barItem.Enabled = action.Enabled;
            }
        }

        /// <summary>
        /// Controls whose key presses run the actions' shortcuts.
        /// </summary>
        public void AddShortcutControl(Control control)
        {
            if (control != null && !_shortcutControls.Contains(control))
            {
                _shortcutControls.Add(control);
                control.KeyDown += OnShortcutKeyDown;
            }
        }

        public void RemoveShortcutControl(Control control)
        {
            if (control != null && _shortcutControls.Remove(control))
            {
                control.KeyDown -= OnShortcutKeyDown;
            }
        }

        /// <summary>
        /// Runs the enabled action whose shortcut is the key; returns true when one ran.
        /// </summary>
        public bool ProcessShortcut(Keys keyData)
        {
            if (!_enabled || keyData == Keys.None)
            {
                return false;
            }
            foreach (Action action in Actions)
            {
                if (action.ShortCut == keyData && action.Enabled)
                {
                    action.DoExecute();
                    return true;
                }
            }
            return false;
        }

        private void OnShortcutKeyDown(object sender, KeyEventArgs e)
        {
            if (ProcessShortcut(e.KeyData))
            {
                e.Handled = true;
            }
        }

        public void BeginInit()
        {
        }

        /// <summary>The actions a designer file puts straight into <see cref="Actions"/> belong to this list.</summary>
        public void EndInit()
        {
            foreach (Action a in Actions)
                a.Provider = this;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Control c in _shortcutControls.ToArray())
                {
                    RemoveShortcutControl(c);
                }
                _bindings.Clear();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The keyboard map: the shortcut of each mappable action, by the action's name.
    /// </summary>
    public static class ActionMappedKeyProvider
    {
        private static readonly Dictionary<string, Keys> _keys = new Dictionary<string, Keys>(System.StringComparer.Ordinal);

        public static void SetKey(string mappedAction, Keys keys)
        {
            lock (_keys)
            {
                _keys[mappedAction] = keys;
            }
        }

        /// <summary>The shortcut of the action (Keys.None when it has none).</summary>
        public static Keys GetKey(string mappedAction)
        {
            lock (_keys)
            {
                Keys keys;
                return mappedAction != null && _keys.TryGetValue(mappedAction, out keys) ? keys : Keys.None;
            }
        }
    }
}
