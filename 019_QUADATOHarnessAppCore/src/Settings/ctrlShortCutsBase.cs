/*
 * A property-bar control for viewing and rebinding the keyboard shortcut of each MappableAction
 * value. SetValue clones a KeyMapper, and InitGrid groups the enum values by the text after their
 * last underscore and fills a two-level tree grid; a hidden column holds each row's action.
 * Selecting a row sets _origMA and _prevKeys. A label click, a left double-click or the Assign
 * menu item then enters scan mode, where grid KeyDown/KeyUp capture a key combination into
 * _actKeys and show it in the label. _usedShortCuts keeps the bound keys per group for conflict
 * checks. Set, Default and Delete write into the cloned map, update the grid and raise
 * ValueChanged; PrepareValueForSetToObj hands the clone back.
 */
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Settings
{
    ///-----------------------------------------------------------------------------------------
    public class ctrlShortCutsBase : UserControl, IPropertyBarControl
    {
        /// <summary>
        /// Working copy cloned in SetValue; every edit goes here. While it is null, InitGrid builds
        /// nothing.
        /// </summary>
        protected KeyMapper         _keymap;

        /// <summary>
        /// True while the shortcut label is in scan mode and grid key events are captured instead
        /// of navigating.
        /// </summary>
        protected bool              _scanKey            = false;
        /// <summary>
        /// Keys filled in MyInit whose presses are swallowed during scanning and never become part
        /// of a shortcut.
        /// </summary>
        protected List<Keys>        _forbiddenKeys      = new List<Keys>();
	    /// <summary>
	    /// Last combination seen when a non-modifier key was released (or the current binding after
	    /// a selection change); btnSet commits this value.
	    /// </summary>
	    protected Keys              _prevKeys;
        /// <summary>
        /// Combination currently shown in the label and tested for conflicts by
        /// UpdateSetAndTbxBColor.
        /// </summary>
        protected Keys              _actKeys;

        /// <summary>
        /// Per group, one entry for each non-None binding; rebuilt by ReadActions. The selected
        /// action's own keys are taken out while scanning so they do not count as a conflict.
        /// </summary>
        protected Dictionary<string, List<Keys>> _usedShortCuts = null;

        /// <summary>
        /// Action of the selected row; 0 for group header rows or when no row is selected.
        /// </summary>
        protected MappableAction    _origMA             = new MappableAction();
        /// <summary>
        /// Group names whose actions are shown; ReadActions skips every other group.
        /// </summary>
        protected List<string>      _allowedEnv;


	

		///-----------------------------------------------------------------------------------------
		public ctrlShortCutsBase()
        {
            InitializeComponent();

            // Runs before the designer check, so the label is grey and Set is disabled in the
            // designer as well.
            DeactivateShortcutBox();

            if (Utils.IsInDesigner())
                return;

            MyInit();
        }

        ///-----------------------------------------------------------------------------------------
        private void MyInit()
        {
            _forbiddenKeys.Add(Keys.LWin);
            _forbiddenKeys.Add(Keys.RWin);
            _forbiddenKeys.Add(Keys.NumLock);
            _forbiddenKeys.Add(Keys.Scroll);
            _forbiddenKeys.Add(Keys.Capital);
            _forbiddenKeys.Add(Keys.Pause);
            _forbiddenKeys.Add(Keys.Apps);
            _forbiddenKeys.Add(Keys.Snapshot);
        }

        ///-----------------------------------------------------------------------------------------
        private void InitGrid()
        {
            // The grid can only be built once SetValue has supplied a key map.
            if (_keymap == null)
                return;

            // Columns are name, shortcut text and a hidden column holding the MappableAction value
            // that GetSelectedAction reads back.
            cfgShortcuts.Cols.Count = 3;
            cfgShortcuts.Cols[2].Visible = false;

            Dictionary<string, SortedDictionary<string, MappableAction>>    GroupedActions;
            // Also replaces _usedShortCuts, so conflict tracking always matches the newly loaded
            // map.
            ReadActions(out GroupedActions, out _usedShortCuts);
            FillToGrid(GroupedActions);

            cfgShortcuts.ScaleRows();
        }

        ///-----------------------------------------------------------------------------------------
        #region Events
        private void CfgShortcuts_DoubleClick(object sender, EventArgs e)
        {
            // Only a left-button double-click starts capture.
            if (e is MouseEventArgs && ((MouseEventArgs)e).Button == MouseButtons.Left)
                LblShortcut_Click(sender, e);
        }

        private void LblShortcut_Click(object sender, EventArgs e)
        {
            // btnDefault is enabled only when an action row is selected; the _scanKey test stops a
            // second activation from removing the action's keys from the used set again.
            if (btnDefault.Enabled && !_scanKey)
            {
                ActivateShortcutBox();
            }
        }

        private void LblShortcut_TextChanged(object sender, EventArgs e)
        {
            UpdateSetAndTbxBColor();
        }

        private void CfgShortcuts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ActivateShortcutBox removed the old binding from the used set; since capture is
            // abandoned by moving to another row, it is put back.
            if (_scanKey)
                AddToUsedKeys(GetGroupName(_origMA), _keymap[_origMA]);

            // Header rows store 0 in the hidden column, so Default and Delete stay disabled on
            // them.
            btnDefault.Enabled = btnDelete.Enabled = GetSelectedAction() != 0;
            _origMA            = GetSelectedAction();
            // Resetting _prevKeys to the current binding means Set without a new capture would
            // re-commit the same keys.
            _prevKeys          = _keymap[_origMA];

            UpdateLabelText(_prevKeys);
            DeactivateShortcutBox();
        }

        private void CtrlShortCuts_Paint(object sender, PaintEventArgs e)
        {
            int border = 8;

            // Three equal buttons with 8-pixel gaps: at width 272, each is (272 - 32) / 3 = 80,
            // Default sits at x 88 and Delete at 176, while Set keeps its own x.
            int btnWidth = (this.Width - 4 * border) / 3;
            btnSet.Width = btnWidth;
            btnDefault.Width = btnWidth;
            btnDelete.Width = btnWidth;

            btnDefault.Location = new System.Drawing.Point(border + btnWidth, btnDefault.Location.Y);
            btnDelete.Location = new System.Drawing.Point((2 * border) + (2 * btnWidth), btnDelete.Location.Y);

            // The name column takes 60% of the grid; the shortcut column fills the rest because
            // ExtendLastCol is set.
            cfgShortcuts.Cols[0].Width = (int)(0.6 * cfgShortcuts.Width);
        }

        private void CtrlShortCutsBase_Load(object sender, EventArgs e)
        {
            lblShortcut.Width = cfgShortcuts.Width = this.Width - 16;

            // Stacks from the bottom: buttons 6 pixels above the bottom, the label 9 pixels above
            // them, and the grid ending 8 pixels above the label.
            this.Height = this.Parent.Height - 4;

            btnSet.Top = btnDelete.Top = btnDefault.Top = this.Height - btnDefault.Height - 6;
            lblShortcut.Top = btnSet.Top - lblShortcut.Height - 9;
            cfgShortcuts.Height = lblShortcut.Top - cfgShortcuts.Top - 8;

            // Each menu item and its matching button share one localized text.
            cmiAssign.Text  = btnSet.Text    = Singleton<LRS>.Instance["Controls", "ShortCuts_Asgn", "ShortCuts_Asgn"];
            cmiDefault.Text = btnDefault.Text = Singleton<LRS>.Instance["Controls", "ShortCuts_Dflt", "ShortCuts_Dflt"];
            cmiDelete.Text  = btnDelete.Text = Singleton<LRS>.Instance["Controls", "ShortCuts_Del", "ShortCuts_Del"];
        }

        private void CmiAssign_Click(object sender, EventArgs e)
        {
            LblShortcut_Click(sender, e);
        }

        private void CmiDefault_Click(object sender, EventArgs e)
        {
            btnDefault_Click(sender, e);
        }

        private void CmiDelete_Click(object sender, EventArgs e)
        {
            btnDelete_Click(sender, e);
        }

        private void Ctmenu_Opening(object sender, CancelEventArgs e)
        {
            // Selects the row under the mouse so the menu items act on the row that was
            // right-clicked.
            cfgShortcuts.Select(cfgShortcuts.MouseRow, 0);

            cmiAssign.Enabled = cmiDefault.Enabled = cmiDelete.Enabled =
            GetSelectedAction() != 0 ? true : false;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            // Commits _prevKeys rather than _actKeys, i.e. the combination recorded when the last
            // non-modifier key was released.
            SetShortcut(_prevKeys, _origMA);
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            // With the hotkey mode active, Default runs a collision report of all default bindings
            // instead of restoring one.
            if (RedPillMod.IsActive && RedPillMod.HotkeyDown)
                CheckDefaultKeys();
            else
            {
                Keys defaultKeys = KeyMapper.GetDefault(_origMA);
                // A default already bound elsewhere in the relevant groups is refused; None is
                // always allowed. If the action already holds its default, that key is still in
                // the used set, so the click changes nothing.
                if (IsKeyUsed(defaultKeys) && defaultKeys != Keys.None)
                    return;

                // Drops the current binding first so the used set holds only the new default after
                // SetShortcut adds it.
                RemoveFromUsedKeys(GetGroupName(_origMA), _keymap[_origMA]);
                _prevKeys = _actKeys = defaultKeys;
                SetShortcut(defaultKeys, _origMA);
            }
        }

        private void CheckDefaultKeys()
        {
            // Collects (default key, action) pairs per group. Actions in Undo_Glob's group are
            // added to every group, matching how IsKeyUsed treats that group as conflicting with
            // all others.
            var actions = Enum.GetValues(typeof(MappableAction)).OfType<MappableAction>().ToArray();
            var groups = actions.Select(GetGroupName).Distinct().ToArray();

            var conflictCandidates = new Dictionary<string, List<Tuple<Keys, MappableAction>>>();

            string actionGroupWithConflict = GetGroupName(MappableAction.Undo_Glob);

            foreach (var action in actions)
            {
                string actionGroupName = GetGroupName(action);
                var defShortCutCategories = actionGroupName == actionGroupWithConflict ? groups : new string[] { actionGroupName };

                var shortcut = KeyMapper.GetDefault(action);

                if (shortcut != Keys.None)
                {
                    foreach (var group in defShortCutCategories)
                    {
                        List<Tuple<Keys, MappableAction>> conflictGroup;
                        if (!conflictCandidates.TryGetValue(group, out conflictGroup))
                            conflictCandidates.Add(group, conflictGroup = new List<Tuple<Keys, MappableAction>>());

                        conflictGroup.Add(new Tuple<Keys, MappableAction>(shortcut, action));
                    }
                }
            }

            // Per group, a lookup from key to actions; any key with two or more actions is a
            // collision. For example, two actions defaulting to the same keys in one group are
            // both listed under that group.
            var kvpByCategory = conflictCandidates.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.ToLookup(t => t.Item1, t => t.Item2));
            StringBuilder sb = new StringBuilder();

            bool foundAny = false;

            sb.Append("Following collisions found:\n");

            foreach (var category in kvpByCategory)
            {
                foreach (var shortcutGrouping in category.Value.Where(g => g.CountAtLeast(2)))
                {
                    foreach (var action in shortcutGrouping)
                    {
                        sb.Append("\tcat: {0}, [{1}] {2}\n".FormatMe(category.Key, shortcutGrouping.Key, action));

                        foundAny = true;
                    }
                }
            }

            if (foundAny)
                Core.Controls.FlexMessageBox.ShowText(Core.Controls.FlexMessageBox.Type.WARNING, sb.ToString());
            else
                Core.Controls.FlexMessageBox.ShowText(Core.Controls.FlexMessageBox.Type.INFO, "No collisions found");
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Removes the existing binding from the used set so that no other action can conflict
            // with it any more.
            RemoveFromUsedKeys(GetGroupName(_origMA), _keymap[_origMA]);
            _prevKeys = _actKeys = Keys.None;
            SetShortcut(Keys.None, _origMA);
        }

        private void cfgShortcuts_KeyDown(object sender, KeyEventArgs e)
        {

            if (!_scanKey)
                return;

            // Forbidden keys are swallowed without touching _actKeys or _prevKeys.
            if (_forbiddenKeys.Contains(e.KeyCode))
            {
                e.SuppressKeyPress = true;
                return;
            }

            // KeyData includes the held modifiers, so the label shows the whole combination while
            // it is pressed.
            _actKeys = e.KeyData;
            UpdateLabelText(_actKeys);

            // Cleared on every press so KeyUp can tell whether a non-modifier key has been
            // released since then.
            _prevKeys = Keys.None;
            e.Handled = true;
            // Suppressing the key stops the grid from using it for navigation or editing.
            e.SuppressKeyPress = true;
        }

        private void cfgShortcuts_KeyUp(object sender, KeyEventArgs e)
        {
            if (!_scanKey || _forbiddenKeys.Contains(e.KeyCode))
                return;

            // Releasing a non-modifier key records the full combination, including modifiers still
            // held.
            if (GetMainKey(e.KeyCode) != Keys.None)
                _prevKeys = e.KeyData;
            
            // KeyData minus KeyCode leaves the remaining modifier bits. Press Ctrl, press S,
            // release S: _prevKeys becomes Ctrl+S and is shown. Releasing Ctrl afterwards keeps
            // Ctrl+S because _prevKeys is set. Releasing Ctrl before S instead shows only the
            // modifiers still held, until S is released.
            var actKey = (Keys)(e.KeyData - e.KeyCode);
            if (GetMainKey(actKey) != Keys.None || (GetMainKey(e.KeyCode) == Keys.None && _prevKeys == Keys.None))
                _actKeys = actKey;
            else
                _actKeys = _prevKeys;
            UpdateLabelText(_actKeys);
            e.Handled = true;
            e.SuppressKeyPress = true;
        }
        #endregion

        ///-----------------------------------------------------------------------------------------
        #region Overrides
        protected override  void OnCreateControl()
        {
            base.OnCreateControl();
            // Applies the grid style once the control is created.
            cfgShortcuts.Load2007Style();
        }
        #endregion

        ///-----------------------------------------------------------------------------------------
        #region Helpers
        private string KeysToString(Keys keys)
        {
            // Localized display text for the combination, used for both the label and the grid
            // cells.
            return Singleton<LRS>.Instance.ShortCut(keys);
        }

        private Keys GetMainKey(Keys keys)
        {
            // Masks off the modifier bits; the Alt, Shift and Ctrl keys themselves count as having
            // no main key.
            var key = keys & Keys.KeyCode;
            if (key == Keys.Menu || key == Keys.ShiftKey || key == Keys.ControlKey)
                return Keys.None;
            else
                return key;
        }

        private MappableAction GetSelectedAction()
        {
            // A RowSel below 1 yields 0, the same value header rows hold in column 2.
            return cfgShortcuts.RowSel < 1 ? 0 : (MappableAction)cfgShortcuts.GetData(cfgShortcuts.RowSel, 2);
        }

        private string GetGroupName(MappableAction mappableAction)
        {
            var actionName = mappableAction.ToString();

            // Text after the last underscore, so Undo_Glob gives "Glob"; a name without an
            // underscore gives the whole name.
            return actionName.Substring(actionName.LastIndexOf("_") + 1);
        }        

        private void SetShortcut(Keys keys, MappableAction action)
        {
            // Leaves scan mode before writing; the label and cell show _prevKeys, which Default
            // and Delete set equal to keys and which btnSet passes as keys.
            DeactivateShortcutBox();

            _keymap[action] = keys;
            AddToUsedKeys(GetGroupName(action), keys);
            UpdateLabelText(_prevKeys);
            UpdateSelectedKey(_prevKeys);

            // Tells the property bar the value changed so it can fetch the map through
            // PrepareValueForSetToObj.
            ValueChanged.Fire(this, EventArgs.Empty);
        }

        private bool IsKeyUsed(Keys keys)
        {
            bool usedShortCut = false;
                     // An action in Undo_Glob's group conflicts with keys in any group; any other
                     // action conflicts only with its own group and that global group.
                     string actionColumnGroup = GetGroupName(MappableAction.Undo_Glob);
                     string selectedGroup     = GetGroupName(_origMA);

            if (selectedGroup == actionColumnGroup)
            {
                foreach (var v in _usedShortCuts)
                {
                    usedShortCut = usedShortCut || v.Value.Contains(keys);
                }
            }
            else
            {
                usedShortCut = usedShortCut || (_usedShortCuts.ContainsKey(selectedGroup) && _usedShortCuts[selectedGroup].Contains(keys));
                usedShortCut = usedShortCut || (_usedShortCuts[actionColumnGroup].Contains(keys));
            }

            return usedShortCut;
        }

        private void AddToUsedKeys(string group, Keys keys)
        {
            // None is never recorded, so any number of unbound actions never conflict.
            if (keys == Keys.None)
                return;

            _usedShortCuts[group].Add(keys);
        }

        private void RemoveFromUsedKeys(string group, Keys keys)
        {
            // List.Remove takes out one occurrence, matching the one entry that AddToUsedKeys adds
            // per binding.
            if (_usedShortCuts[group].Contains(keys))
                _usedShortCuts[group].Remove(keys);
        }

        private void UpdateLabelText(Keys keys)
        {
            lblShortcut.Text = KeysToString(keys);
        }

        private void UpdateSelectedKey(Keys keys)
        {
            cfgShortcuts.SetData(cfgShortcuts.RowSel, 1, KeysToString(keys));
        }

        private void UpdateSetAndTbxBColor()
        {
            // Set needs scan mode, a non-empty label and no conflict; a conflict turns the label
            // light pink, and outside scan mode it matches the control background.
            btnSet.Enabled = _scanKey && lblShortcut.Text.Length > 0 && !this.IsKeyUsed(_actKeys);
            lblShortcut.BackColor = _scanKey && !this.IsKeyUsed(_actKeys) ?
                                                 Color.White :
                                                 _scanKey ? Color.LightPink : this.BackColor; // Widget background
        }

        private void ActivateShortcutBox()
        {
            // Focus goes to the grid because that is where the key handlers are attached.
            cfgShortcuts.Focus();
            lblShortcut.ForeColor = Color.Black;
            lblShortcut.BackColor = Color.White;
            _scanKey = true;

            _actKeys = _keymap[_origMA];
            // Without this, the action's own current keys would flag as a conflict; SetShortcut or
            // a selection change adds a binding back.
            RemoveFromUsedKeys(GetGroupName(_origMA), _actKeys);

            UpdateLabelText(_actKeys);
            UpdateSetAndTbxBColor();
        }

        private void DeactivateShortcutBox()
        {
            lblShortcut.ForeColor = Color.Gray;
            lblShortcut.BackColor = this.BackColor;
            btnSet.Enabled = false;
            _scanKey = false;
        }

        private void FillToGrid(Dictionary<string, SortedDictionary<string, MappableAction>> GroupedActions)
        {
            // Group names are sorted so groups appear alphabetically; within a group, the
            // SortedDictionary orders actions by localized name.
            var Keys = new string[GroupedActions.Count];
            GroupedActions.Keys.CopyTo(Keys, 0);

            Array.Sort(Keys);

            int         row;
            Row         rootRow = null;
            cfgShortcuts.Rows.Count = 0;

            for (int i = 0; i < Keys.Length; i++)
            {
                row = cfgShortcuts.Rows.Count;
                cfgShortcuts.Rows.Add();
                cfgShortcuts.SetData(row, 0, Singleton<LRS>.Instance["mag" + Keys[i], "mag" + Keys[i]]);
                // A header row stores 0 in the hidden column so GetSelectedAction treats it as no
                // action.
                cfgShortcuts.SetData(row, 2, 0);
                rootRow = cfgShortcuts.Rows[row];
                rootRow.IsNode = true;
                rootRow.Node.Level = 0;

                foreach (var action in GroupedActions[Keys[i]])
                {
                    Keys shortcut = _keymap[action.Value];
                    row = cfgShortcuts.Rows.Count;
                    cfgShortcuts.Rows.Add();
                    cfgShortcuts.SetData(row, 0, action.Key);
                    cfgShortcuts.SetData(row, 1, KeysToString(shortcut));
                    cfgShortcuts.SetData(row, 2, action.Value);
                    cfgShortcuts.Rows[row].IsNode = true;
                    cfgShortcuts.Rows[row].Node.Level = 1;
                }

                // Each group starts collapsed after its child rows are added.
                rootRow.Node.Collapsed = true;
            }
        }

        private void ReadActions(out Dictionary<string, SortedDictionary<string, MappableAction>> oGroupedActions,
                                 out Dictionary<string, List<Keys>>                               oUsedKeys)
        {
            oGroupedActions = new Dictionary<string, SortedDictionary<string, MappableAction>>();
            oUsedKeys = new Dictionary<string, List<Keys>>();

            var Actions = (MappableAction[])Enum.GetValues(typeof(MappableAction));

            // Starts at index 1, skipping the first value in Enum.GetValues order, which is sorted
            // by value.
            for (int i = 1; i < Actions.Length; i++)
            {
                string actionGroup = GetGroupName(Actions[i]);

                if (!_allowedEnv.Contains(actionGroup))
                    continue;

                if (!oGroupedActions.ContainsKey(actionGroup))
                    oGroupedActions.Add(actionGroup, new SortedDictionary<string, MappableAction>());

                if (!oUsedKeys.ContainsKey(actionGroup))
                    oUsedKeys.Add(actionGroup, new List<Keys>());


                string key = Singleton<LRS>.Instance.GetEnum<MappableAction>("Core", Actions[i]);

                // Two actions with the same localized name would clash as dictionary keys, so the
                // later one gets a "#" plus GUID key and both rows are kept.
                if (oGroupedActions[actionGroup].ContainsKey(key))
                     key = "#" + Guid.NewGuid().ToString();

                oGroupedActions[actionGroup].Add(key, Actions[i]);

                // Seeds the used set with every existing non-None binding in the group.
                if (_keymap[Actions[i]] != Keys.None)
                    oUsedKeys[actionGroup].Add(_keymap[Actions[i]]);
            }
        }

        private void Collapse(List<Row> rows)
        {
            foreach (Row r in rows)
                r.Node.Collapsed = true;
        }
        #endregion

        #region IPropertyBarControl implementation

        public event EventHandler ValueChanged;
        public void SetValue(object[] vals, object[] senders)
        {
            // Cloned so edits stay off the caller's object until the property bar takes the result
            // back.
            _keymap    = ((KeyMapper)vals[0]).Clone();
            InitGrid();
        }

        /// <summary>
        /// Always editable; the setter ignores its value.
        /// </summary>
        public bool ReadOnly
        {
            get { return false; }
            set { }
        }

        public object PrepareValueForSetToObj(object valueinObj)
        {
            // Ignores the argument and returns the edited clone.
            return _keymap;
        }
        #endregion

        #region Autogenerated Code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Enclose 'base.Dispose();' in try catch in case this control is disposed
            // while not being visible.
            try { base.Dispose(disposing); }
            // We do not want to know about this try catch so just catch general Exceptions.
            catch (Exception) { }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlShortCutsBase));
            this.lblShortcut = new DevComponents.DotNetBar.LabelX();
            this.btnDelete = new DevComponents.DotNetBar.ButtonX();
            this.btnDefault = new DevComponents.DotNetBar.ButtonX();
            this.btnSet = new DevComponents.DotNetBar.ButtonX();
            this.ctmenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiAssign = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cfgShortcuts = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.ctmenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cfgShortcuts)).BeginInit();
            this.SuspendLayout();
            // 
            // lblShortcut
            // 
            this.lblShortcut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShortcut.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblShortcut.BackgroundStyle.BorderBottomWidth = 1;
            this.lblShortcut.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.lblShortcut.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblShortcut.BackgroundStyle.BorderLeftWidth = 1;
            this.lblShortcut.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblShortcut.BackgroundStyle.BorderRightWidth = 1;
            this.lblShortcut.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblShortcut.BackgroundStyle.BorderTopWidth = 1;
            this.lblShortcut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShortcut.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblShortcut.Location = new System.Drawing.Point(0, 389);
            this.lblShortcut.Name = "lblShortcut";
            this.lblShortcut.Size = new System.Drawing.Size(272, 23);
            this.lblShortcut.TabIndex = 1;
            this.lblShortcut.TextChanged += new System.EventHandler(this.LblShortcut_TextChanged);
            this.lblShortcut.Click += new System.EventHandler(this.LblShortcut_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(182, 421);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 23);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDefault.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDefault.Enabled = false;
            this.btnDefault.Location = new System.Drawing.Point(95, 421);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(81, 23);
            this.btnDefault.TabIndex = 3;
            this.btnDefault.Text = "Default";
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // btnSet
            // 
            this.btnSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSet.Enabled = false;
            this.btnSet.Location = new System.Drawing.Point(0, 421);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(89, 23);
            this.btnSet.TabIndex = 2;
            this.btnSet.Text = "Assign";
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // ctmenu
            // 
            this.ctmenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiAssign,
            this.cmiDefault,
            this.cmiDelete});
            this.ctmenu.Name = "contextMenuStrip1";
            this.ctmenu.Size = new System.Drawing.Size(160, 70);
            this.ctmenu.Opening += new System.ComponentModel.CancelEventHandler(this.Ctmenu_Opening);
            // 
            // cmiAssign
            // 
            this.cmiAssign.Name = "cmiAssign";
            this.cmiAssign.Size = new System.Drawing.Size(159, 22);
            this.cmiAssign.Text = "Assign shortcut";
            this.cmiAssign.Click += new System.EventHandler(this.CmiAssign_Click);
            // 
            // cmiDefault
            // 
            this.cmiDefault.Name = "cmiDefault";
            this.cmiDefault.Size = new System.Drawing.Size(159, 22);
            this.cmiDefault.Text = "Default shortcut";
            this.cmiDefault.Click += new System.EventHandler(this.CmiDefault_Click);
            // 
            // cmiDelete
            // 
            this.cmiDelete.Name = "cmiDelete";
            this.cmiDelete.Size = new System.Drawing.Size(159, 22);
            this.cmiDelete.Text = "Delete shortcut";
            this.cmiDelete.Click += new System.EventHandler(this.CmiDelete_Click);
            // 
            // cfgShortcuts
            // 
            this.cfgShortcuts.AllowDeselect = true;
            this.cfgShortcuts.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.cfgShortcuts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cfgShortcuts.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cfgShortcuts.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Raised3D;
            this.cfgShortcuts.ColumnInfo = "2,0,0,0,0,85,Columns:0{AllowEditing:False;}\t1{AllowEditing:False;Style:\"TextAlign:" +
    "CenterCenter;\";}\t";
            this.cfgShortcuts.ContextMenuStrip = this.ctmenu;
            this.cfgShortcuts.ExtendLastCol = true;
            this.cfgShortcuts.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.cfgShortcuts.IsControlInvalid = false;
            this.cfgShortcuts.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.cfgShortcuts.Location = new System.Drawing.Point(0, 0);
            this.cfgShortcuts.Name = "cfgShortcuts";
            this.cfgShortcuts.Rows.DefaultSize = 17;
            this.cfgShortcuts.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cfgShortcuts.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.cfgShortcuts.ShowSort = false;
            this.cfgShortcuts.Size = new System.Drawing.Size(272, 381);
            this.cfgShortcuts.StyleInfo = ((string)(resources.GetObject("cfgShortcuts.StyleInfo")));
            this.cfgShortcuts.TabIndex = 0;
            this.cfgShortcuts.Tree.Column = 0;
            this.cfgShortcuts.SelChange += new System.EventHandler(this.CfgShortcuts_SelectedIndexChanged);
            this.cfgShortcuts.DoubleClick += new System.EventHandler(this.CfgShortcuts_DoubleClick);
            this.cfgShortcuts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cfgShortcuts_KeyDown);
            this.cfgShortcuts.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cfgShortcuts_KeyUp);
            // 
            // ctrlShortCutsBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cfgShortcuts);
            this.Controls.Add(this.lblShortcut);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnSet);
            this.Name = "ctrlShortCutsBase";
            this.Size = new System.Drawing.Size(272, 450);
            this.Load += new System.EventHandler(this.CtrlShortCutsBase_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CtrlShortCuts_Paint);
            this.ctmenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cfgShortcuts)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevComponents.DotNetBar.ButtonX btnSet;
        private DevComponents.DotNetBar.ButtonX btnDelete;
        private DevComponents.DotNetBar.ButtonX btnDefault;
        private DevComponents.DotNetBar.LabelX lblShortcut;
        /// <summary>
        /// Tree grid with group header rows at level 0 and action rows at level 1.
        /// </summary>
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid cfgShortcuts;
        private System.Windows.Forms.ContextMenuStrip ctmenu;
        private System.Windows.Forms.ToolStripMenuItem cmiAssign;
        private System.Windows.Forms.ToolStripMenuItem cmiDefault;
        private System.Windows.Forms.ToolStripMenuItem cmiDelete;
        #endregion
    }
}
