/*
 * Maps the action controls exposed by IExposeAction objects onto DotNetBar toolbar items and keeps
 * the two in step. Items already placed in the bars are indexed by their tag ID in _baDict, with
 * leading prefix characters stripped. ShowActions binds each exposed action to the item with the
 * same ID, or builds a new item and puts it on a ribbon bar, under a parent item or in the side
 * bar. While items are bound, SetEvents wires UI events to the handlers the action provider
 * supplies. HideActions unbinds them, and ApplyHideLogic then removes created items that have no
 * actions left and hides, shows or disables items according to their tag prefix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces.Plugins;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Utils;

namespace QUADATO.Harness.AppCore.UIProvider
{
    using Graphics = System.Drawing.Graphics; // the namespace QUADATO.Harness.Graphics hides the type
    /// <summary>
    /// Keeps one DictItem per stripped tag ID, so several UI items and several action controls can
    /// share an ID. The enable and visibility state of prefixed items follows how many actions are
    /// bound to that ID.
    /// </summary>
    public class BarUIProvider : BaseUIProvider
    {
        /// <summary>
        /// One entry of _baDict. Items holds every UI item carrying this ID, and Actions holds the
        /// action controls currently bound to it. AllowDeleteCtrl is true only for entries created
        /// by ShowActions, so ApplyHideLogic removes those entries and never the design-time items
        /// found by RefreshOwnerStructure.
        /// </summary>
        private class DictItem
        {
            public List<BaseItem> Items;
            public ActionControlBaseList Actions;
            public bool AllowDeleteCtrl;

            /// <summary>
            /// Used when ShowActions creates a new UI item for an action, so the entry starts with
            /// one item and one bound action.
            /// </summary>
            public DictItem(BaseItem baseItemb, ActionControlBase actionControlBase, bool allowDeleteCtrl)
            {
                Items = new List<BaseItem> { baseItemb };
                Actions = new ActionControlBaseList { actionControlBase };
                AllowDeleteCtrl = allowDeleteCtrl;
            }

            /// <summary>
            /// Used by RecurseSubItems for items that already exist in a bar. The entry starts with
            /// no bound action, so RefCount is 0 until ShowActions binds one.
            /// </summary>
            public DictItem(List<BaseItem> baseItemList, bool allowDeleteCtrl)
            {
                Actions = new ActionControlBaseList();
                Items = baseItemList;
                AllowDeleteCtrl = allowDeleteCtrl;
            }

            /// <summary>
            /// Number of bound actions, which ApplyHideLogic uses to decide hiding, disabling and
            /// removal. It counts 0 when Actions is null.
            /// </summary>
            public int RefCount
            {
                get { return Actions?.Count ?? 0;  }
            }
        }

        /// <summary>
        /// List of action controls that can also be searched by ID, not only by reference.
        /// </summary>
        private class ActionControlBaseList : List<ActionControlBase>
        {
            /// <summary>
            /// Matches on ID rather than on the instance. HideActions uses it when the exact
            /// control being hidden is not in the list but one with the same ID is.
            /// </summary>
            public bool Contains(string id)
            {
                foreach (ActionControlBase acb in this)
                {
                    if (acb.ID == id)
                        return true;
                }

                return false;
            }
        }

        private List<Bar> _bars;
        private Dictionary<string, DictItem> _baDict;
        /// <summary>
        /// Tracks which toolbar buttons belong to radio actions, so that clicking one can update
        /// the checked state of the others.
        /// </summary>
        private UIradioDNB _radio;
        /// <summary>
        /// Items whose tag starts with '#': they are shown but disabled while no action is bound to
        /// their ID.
        /// </summary>
        private List<BaseItem> _toDisable;
        /// <summary>
        /// Items whose tag starts with '@': they are visible only while at least one action is
        /// bound to their ID.
        /// </summary>
        private List<BaseItem> _toHide;
        /// <summary>
        /// Items whose tag starts with '§': they are visible only while an action is bound and at
        /// least one bound action is visible.
        /// </summary>
        private List<BaseItem> _toHideSuper;
        /// <summary>
        /// Items whose tag starts with '$': they are hidden when every one of their sub items is
        /// hidden.
        /// </summary>
        private List<BaseItem> _toHideSub;
        private Bar _ribbonDoc;
        private Bar _ribbonCTRL;
        private Bar _ribbonCMD;
        private DotNetBarManager _manager;
        /// <summary>
        /// Set for the length of ShowActions, so combo selection and text changes caused by binding
        /// are not passed on to the action handlers.
        /// </summary>
        private bool _isShowing;
        private Control _sideUiBarControl;
        private BarUISideBar _sideUiBar;

        /// <summary>
        /// Shortens a combo text so it fits the visible width and adds an ellipsis if it was cut.
        /// The room available is ComboWidth minus 16, and minus a further 8 on Vista or later. For
        /// example, a ComboWidth of 100 leaves 84, or 76 on Vista or later. Text that already fits
        /// is returned unchanged. Otherwise one character is dropped, "…" is appended, and
        /// characters are removed one at a time until the measured string fits.
        /// </summary>
        public static string AdjustStringWidth(Graphics g, string orig, ComboBoxItem c)
        {
            int len = c.ComboWidth - 16;
            if (Utils.VistaOrBetterPresent)
                len -= 8;
            var width = g.MeasureString(orig, c.ComboBoxEx.Font);
            string newText = orig.Clone() as string;

            if (width.Width > len)
                newText = newText.Substring(0, newText.Length - 1);
            else
                return orig;

            string adder = "…";
            width = g.MeasureString(newText + adder, c.ComboBoxEx.Font);

            while (width.Width > len)                
            {
                newText = newText.Substring(0, newText.Length - 1);
                width = g.MeasureString(newText + adder, c.ComboBoxEx.Font);
            }

            return newText + adder;
        }

        /// <summary>
        /// Removes any run of leading prefix characters, so "@#Save" becomes "Save". Null input
        /// gives null.
        /// </summary>
        internal static string GetTagString(object objectx)
        {
            return objectx?.ToString().TrimStart('@','$','§','#');
        }

        /// <summary>
        /// The three ribbon bars, when given, are appended after the plain bars in the order CMD,
        /// CTRL, Doc. That order matters, because getBarHeight uses the first visible bar and
        /// Measure uses _bars[0]. The constructor ends by indexing every tagged item already in the
        /// bars.
        /// </summary>
        public BarUIProvider(DotNetBarManager mangor, Bar ribbonDoc, Bar ribbonCTRL, Bar ribbonCMD, params Bar[] bars)
            : this()
        {
            _manager = mangor;
            // The five spare slots leave room for the ribbons and for later AddToolbars calls.
            _bars = new List<Bar>(bars.Length + 5);
            _bars.AddRange(bars);
            _ribbonDoc = ribbonDoc;
            _ribbonCTRL = ribbonCTRL;
            _ribbonCMD = ribbonCMD;

            if (_ribbonCMD != null)
                _bars.Add(_ribbonCMD);

            if (_ribbonCTRL != null)
                _bars.Add(_ribbonCTRL);

            if (_ribbonDoc != null)
                _bars.Add(_ribbonDoc);

            RefreshOwnerStructure();
        }

        /// <summary>
        /// Handler that the action provider supplied for each bound control. The UI event handlers
        /// below look these up to call the action's code; an entry is removed when SetEvents
        /// unwires the control.
        /// </summary>
        private readonly Dictionary<TextBox, EventHandler> _textEvents = new Dictionary<TextBox, EventHandler>();
        private readonly Dictionary<ComboBoxItem, EventHandler> _cmbEvents = new Dictionary<ComboBoxItem, EventHandler>();
        private readonly Dictionary<ButtonItem, EventHandler> _btnEvents = new Dictionary<ButtonItem, EventHandler>();        
        /// <summary>
        /// Items that ShowActions attached under a parent item rather than onto a bar.
        /// CleanNewlyAddedToparent detaches them again.
        /// </summary>
        private readonly List<BaseItem> _newlyAddedToParent = new List<BaseItem>();

        /// <summary>
        /// Creates only the collections. The public constructor supplies the bars and the manager.
        /// </summary>
        protected BarUIProvider()
        {
            _baDict = new Dictionary<string, DictItem>();
            _radio = new UIradioDNB();
            _toHideSub = new List<BaseItem>();
            _toHide = new List<BaseItem>();
            _toHideSuper = new List<BaseItem>();
            _toDisable = new List<BaseItem>();
        }

        public DockSite ToolBarDockSite { get; set; }
        /// <summary>
        /// Setting a control creates a BarUISideBar around it, which ShowActions uses for
        /// Minor-level actions. Setting null disposes the current side bar and clears it.
        /// </summary>
        public Control SideUiBarControl
        {
            get { return _sideUiBarControl; }

            set
            {
                _sideUiBarControl = value;
                if (value == null)
                {
                    _sideUiBar?.Dispose();
                    _sideUiBar = null;
                    return;
                }
                _sideUiBar = new BarUISideBar(value);
            }
        }

        /// <summary>
        /// Parent menu for the plugin buttons. It must be set before RegisterPlugins,
        /// DeRegisterPlugins or DisablePluginButtons is called, because they use it directly.
        /// </summary>
        public ButtonItem PluginsMenu { get; set; }

        /// <summary>
        /// Invoked just before actions are passed to the side bar.
        /// </summary>
        public System.Action OnLoadingSideBar { get; set; }

        /// <summary>
        /// Chooses the target bar from the show level stored for the exposer: Main goes to the Doc
        /// ribbon, SubMain to CTRL, and Minor to CMD. Any other level gives null, and ShowActions
        /// then skips top-level items for that exposer.
        /// </summary>
        private Bar GetRibbon(IExposeAction ie)
        {
            switch (_ctrs[ie])
            {
                case SHOW_ACTION_LEVEL.Main:
                    return _ribbonDoc;
                case SHOW_ACTION_LEVEL.SubMain:
                    return _ribbonCTRL;
                case SHOW_ACTION_LEVEL.Minor:
                    return _ribbonCMD;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the UI item that matches the kind of action control. A radio button is also
        /// registered with _radio at this point. At high DPI (a ratio above 1), labels and text
        /// boxes get a smaller font. Action kinds not handled here return null, and ShowActions
        /// skips those actions.
        /// </summary>
        private BaseItem GetByType(ActionControlBase b)
        {
            double ratiox, ratioy;
            Utils.GetDPIRatio(_manager.ParentForm, out ratiox, out ratioy);
            if (b is ActionControlButton)
                return new ButtonItem();

            if (b is ActionControlRadio)
            {
                ActionControlRadio t = b as ActionControlRadio;
                ButtonItem button = new ButtonItem();
                button.Checked = t.Checked;
                _radio.Add(t, button);
                return button;
            }

            if (b is ActionControlLabel)
            {
                LabelItem l = new LabelItem();
                if (ratiox > 1)
                    l.Font = new Font(_manager.ParentForm.Font.FontFamily.Name, 8.0f);
                return l;
            }

            if (b is ActionControlTextBox)
            {
                ActionControlTextBox t = b as ActionControlTextBox;
                ControlContainerItem mlt = new ControlContainerItem();
                MultiLineTextBoxStd mlc = new MultiLineTextBoxStd();
                if (ratiox > 1)
                    mlc.Font = new Font(_manager.ParentForm.Font.FontFamily.Name, 6.0f);
                // Keeps the hosted text box a few pixels shorter than the bar, so it fits inside
                // the bar's item row.
                mlc.Height = getBarHeight() -5;
                if (ratiox > 1 && Utils.VistaOrBetterPresent) //adjust for drop-down
                    mlc.Height -= 3;
                mlc.Text = t.Action.Text;
                mlc.Width = t.Width;
                // SetEvents and the text handlers read the action control back from this tag.
                mlc.Tag = b;
                mlt.Control = mlc;
                return mlt;
            }

            if (b is ActionControlCombo)
            {
                ComboBoxItem cmb = new ComboBoxItem();
                SetUpCombo(cmb, (ActionControlCombo)b);
                return cmb;
            }

            // The OK button sits inside a panel that is hosted in a container item. SetEvents
            // later finds the button as the panel's first control.
            if (b is ActionControl_OK_Button)
            {
                ControlContainerItem cti = new ControlContainerItem();
                PanelEx pan = new PanelEx();
                OkButton okBtn = new OkButton();
                pan.Controls.Add(okBtn);
                okBtn.Dock = DockStyle.Fill;
                okBtn.Text = b.Action.Text;
                okBtn.Style = _manager.Style;
                pan.Height = getBarHeight() - 6;
                if (ratiox > 1 && Utils.VistaOrBetterPresent) //adjust for drop-down
                    pan.Height -= 3;
                using (Graphics g = Graphics.FromHwnd(_manager.ParentForm.Handle))
                    pan.Width = (int)((g.MeasureString(b.Action.Text, okBtn.Font)).Width) + 6;
                cti.Control = pan;

                return cti;
            }

            return null;
        }

        /// <summary>
        /// Height of the first visible bar in _bars order, or 19 when none is visible.
        /// </summary>
        private int getBarHeight()
        {
            for (int i=0; i < _bars.Count; i++)
            {
                if (_bars[i].Visible)
                    return _bars[i].Height;
            }

            return 19;
        }

        /// <summary>
        /// Called when another action is bound to an ID that already has items, so the combo
        /// contents and the text box tag follow the newly bound action.
        /// </summary>
        private void SetupItem(BaseItem bi, ActionControlBase ac)
        {
            if (bi is ComboBoxItem && ac is ActionControlCombo)
            {
                SetUpCombo((ComboBoxItem)bi, (ActionControlCombo)ac);
            }

            if (bi is ControlContainerItem && ac is ActionControlTextBox)
                ((ControlContainerItem)bi).Control.Tag = ac;
        }

        /// <summary>
        /// Sets a compact font and item height, which become smaller still at high DPI, then loads
        /// the items. The inner ComboBoxEx gets the ComboBoxItem as its tag, so the WinForms event
        /// handlers can get from the control back to the item.
        /// </summary>
        private void SetUpCombo(ComboBoxItem ct, ActionControlCombo acmb)
        {
            ct.ComboBoxEx.Font = new Font(ct.ComboBoxEx.Font.FontFamily.Name, 8.0f);
            ct.ItemHeight = 14;
            ct.ComboWidth = acmb.Width;

            double ratiox, ratioy;
            Utils.GetDPIRatio(ct.ComboBoxEx, out ratiox, out ratioy);
            if (ratiox > 1)
            {
                ct.ComboBoxEx.Font = new Font(ct.ComboBoxEx.Font.FontFamily.Name, 6.5f);
                ct.ItemHeight = 13;
            }

            LoadComboItem(ct, acmb);

            ct.DropDownStyle = acmb.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            ct.ComboBoxEx.Tag = ct;
        }

        /// <summary>
        /// Rebuilds the combo from the action's items, wrapping each one in UIComboObj. The entry
        /// whose hash code matches the action's SelectedItem is selected; if several match, the
        /// last one wins. The drop-down width is the larger of the action width and the widest
        /// measured text, plus 1.
        /// </summary>
        private void LoadComboItem(ComboBoxItem ct, ActionControlCombo acmb)
        {
            // With no selected item the hash falls back to 0.
            int hv = acmb.SelectedItem?.GetHashCode() ?? 0;
            
            using (Graphics g = ct.ComboBoxEx.CreateGraphics())
            {
                float width = acmb.Width;
                ct.Items.Clear();

                foreach (object o in acmb.Items)
                {
                    SizeF stringSize = g.MeasureString(o.ToString(), ct.ComboBoxEx.Font);
                    width = Math.Max(width, stringSize.Width);
                    UIComboObj _comboObj = new UIComboObj(o, o.ToString());
                    ct.Items.Add(_comboObj);

                    if (o.GetHashCode() == hv)
                        ct.SelectedItem = _comboObj;
                }
                ct.DropDownWidth = (int)width + 1;
            }
        }
        
        /// <summary>
        /// Registered as the action provider's event callback while items are bound or unbound. On
        /// is true when wiring and false when unwiring. Each branch records the handler per control
        /// in a dictionary and subscribes the matching UI handlers. Removing a handler that was
        /// never added does nothing in .NET, so the unwire branches can remove every handler
        /// unconditionally.
        /// </summary>
        private void SetEvents(IComponent component, Common.Actions.Action a, EventHandler hndl, bool On)            
        {
            if (component is ControlContainerItem)
            {
                ControlContainerItem cont = component as ControlContainerItem;

                MultiLineTextBoxStd b;
                if ((b = cont.Control as MultiLineTextBoxStd) != null)
                {
                    ActionControlTextBox d = b.Tag as ActionControlTextBox;
                    if (On)
                    {
                        _textEvents[b] = hndl;
                        // The Enter flag makes the handler fire on Enter. The TextChanged flag
                        // makes it fire when focus leaves the box, not on every keystroke.
                        if ((d.Events & TextBoxEvents.Enter) != 0)
                            b.EnterUp += Txt_EnterUp;
                        if ((d.Events & TextBoxEvents.TextChanged) != 0)
                            b.LostFocus += Txt_LostFocus;
                        // Always subscribed, so the action text is kept equal to the box text
                        // whatever the flags are.
                        b.TextChanged += Txt_TextChanged;
                        // These subscriptions work in the opposite direction: changes or focus
                        // requests on the action control are pushed back into the UI text box.
                        d.TextUpdated += rd_TextUpdated;
                        d.Focus += rd_Focus;
                    }
                    else
                    {
                        b.EnterUp -= Txt_EnterUp;
                        b.LostFocus -= Txt_LostFocus;
                        b.TextChanged -= Txt_TextChanged;
                        if (_textEvents.ContainsKey(b))
                            _textEvents.Remove(b);
                        d.TextUpdated -= rd_TextUpdated;
                        d.Focus -= rd_Focus;
                    }
                }
                else
                {
                    PanelEx pnl = cont.Control as PanelEx;
                    if (pnl != null && pnl.Controls.Count > 0)
                    {
                        ButtonX bX = pnl.Controls[0] as ButtonX;
                        if (bX != null)
                        {
                            if (On)
                            {
                                // The handler is stored in the button's tag, and btx_Click calls
                                // it from there.
                                bX.Tag = hndl;
                                pnl.ApplyPanelStyle();
                                bX.Click += btx_Click;
                            }
                            else
                            {
                                bX.Tag = null;
                                bX.Click -= btx_Click;
                            }
                        }
                    }
                }            
            }
            else if (component is ComboBoxItem)
            {
                ComboBoxItem cmb = component as ComboBoxItem;
                ActionControlCombo acm;

                // The combo is configured from the first action bound to its ID. If no action is
                // bound, nothing is wired.
                string tempTag = GetTagString(cmb.Tag);
                if (_baDict[tempTag].Actions.Count > 0)
                    acm = (ActionControlCombo)_baDict[tempTag].Actions[0];
                else
                    return;

                if (On)
                {
                    _cmbEvents[cmb] = hndl;
                    cmb.ComboBoxEx.DropDown += ComboBoxEx_DropDown;
                    cmb.ComboBoxEx.DropDownClosed += ComboBoxEx_DropClose;

                    // An editable combo reports typed text. A drop-down list reports a selection,
                    // and selection changes made on the action side are mirrored back to the
                    // combo.
                    if (!acm.DropDownList)
                    {
                        cmb.ComboBoxEx.KeyDown += ComboBoxEx_KeyDown;
                        cmb.ComboBoxEx.TextChanged += ComboBoxEx_TextChanged;
                    }
                    else
                    {
                        acm.SelectedItemChanged += acm_SelectedItemChanged;
                        cmb.ComboBoxEx.SelectedValueChanged += t_SelectedIndexChanged;
                    }

                    acm.ItemListChanged += acm_ItemListChanged;                        
                }
                else
                {
                    cmb.ComboBoxEx.DropDown -= ComboBoxEx_DropDown;
                    cmb.ComboBoxEx.DropDownClosed -= ComboBoxEx_DropClose;

                    if (!acm.DropDownList)
                    {
                        cmb.ComboBoxEx.KeyDown -= ComboBoxEx_KeyDown;
                        cmb.ComboBoxEx.TextChanged -= ComboBoxEx_TextChanged;
                    }
                    else
                    {
                        acm.SelectedItemChanged -= acm_SelectedItemChanged;
                        cmb.ComboBoxEx.SelectedValueChanged -= t_SelectedIndexChanged;
                    }

                    acm.ItemListChanged -= acm_ItemListChanged;   
                    
                    if (_cmbEvents.ContainsKey(cmb))
                        _cmbEvents.Remove(cmb);
                }
            }
            else if (component is ButtonItem)            
            {
                // A button with no handler gets no click subscription at all, so t_Click never
                // runs for it.
                if (hndl == null)
                    return;
                ButtonItem b = component as ButtonItem;
                if (On)
                {
                    _btnEvents[b] = hndl;
                    b.Click += t_Click;
                }
                else
                {
                    b.Click -= t_Click;
                    if (_btnEvents.ContainsKey(b))
                        _btnEvents.Remove(b);
                }
            }
        }

        /// <summary>
        /// Focuses the text box of the first container item with this ID. The method stops after
        /// that first container item whatever its control type.
        /// </summary>
        private void rd_Focus(object sender, EventArgs e)
        {
            var txtCtrl = sender as ActionControlTextBox;
            foreach (BaseItem bI in _baDict[txtCtrl.ID].Items)
            {
                ControlContainerItem cci;
                if ((cci = bI as ControlContainerItem) != null)
                {
                    Control c;
                    if ((c = cci.Control as MultiLineTextBoxStd) == null) return;
                    c.Focus();
                    return;
                }
            }
        }

        /// <summary>
        /// Copies the action's text into every text box that shares the action's ID.
        /// </summary>
        private void rd_TextUpdated(object sender, EventArgs e)
        {
            ActionControlTextBox cmb = sender as ActionControlTextBox;
            foreach (BaseItem bI in _baDict[cmb.ID].Items)
            {
                ControlContainerItem cci;
                if ((cci = bI as ControlContainerItem) != null)
                    (cci.Control as MultiLineTextBoxStd).Text = cmb.Action.Text;
            }
        }

        /// <summary>
        /// Calls the handler that SetEvents stored in the button's tag.
        /// </summary>
        private void btx_Click(object sender, EventArgs e)        
        {
            ((EventHandler)(sender as Control).Tag).Invoke(sender, e);
        }

        /// <summary>
        /// Before the list opens, every entry gets its full text back, because the closed box may
        /// show a shortened one. The list width is the widest entry or the combo width, whichever
        /// is larger, plus 10 when a scroll bar is needed, times 1.15. For example, entries up to
        /// 120 wide in a 100-wide combo with 12 items and MaxDropDownItems of 8 give (120 + 10) ×
        /// 1.15, which is 149.
        /// </summary>
        private void ComboBoxEx_DropDown(object sender, EventArgs e)
        {
            if (!(((Control) sender).Tag is ComboBoxItem cmbx))
                return;

            Form form = (sender as Control).FindForm();
            using (Graphics g = Graphics.FromHwnd(form != null ? form.Handle : (sender as Control).Handle))
            {
                ChangeUIComboTexts(cmbx, null);
                int maxWidth = 0;
                foreach (object item in cmbx.Items)
                {
                    int width = (int)g.MeasureString(item.ToString(), cmbx.ComboBoxEx.Font).Width;
                    if (width > maxWidth)
                        maxWidth = width;
                }

                if (maxWidth < cmbx.Size.Width)
                    maxWidth = cmbx.Size.Width;
                if (cmbx.Items.Count > cmbx.ComboBoxEx.MaxDropDownItems)
                    maxWidth += 10;

                cmbx.ComboBoxEx.DropDownWidth = (int)(maxWidth * 1.15f);
            }
        }

        /// <summary>
        /// After the list closes, only the selected entry is shortened to fit the box; the others
        /// keep their full text.
        /// </summary>
        private void ComboBoxEx_DropClose(object sender, EventArgs e)
        {
            if (!(((Control) sender).Tag is ComboBoxItem cmbx))
                return;

            ChangeUIComboTexts(cmbx, cmbx.SelectedItem as UIComboObj);
        }

        private void ComboBoxEx_TextChanged(object sender, EventArgs e)
        {
            CmInfoEventArgs E = new CmInfoEventArgs();
            cmbChanged(sender, E);
        }

        /// <summary>
        /// Passes Enter = true only for the Return key, so the handler can tell a confirmed entry
        /// from ordinary typing.
        /// </summary>
        private void ComboBoxEx_KeyDown(object sender, KeyEventArgs e)
        {
            CmInfoEventArgs E = new CmInfoEventArgs();
            if (e.KeyCode == Keys.Return) //Enter
                E.Enter = true;
            
            cmbChanged(sender, E);
        }

        /// <summary>
        /// Shared by the text-change and key handlers of editable combos. It copies the typed text
        /// into every bound action and then calls the stored handler, passing the text as the
        /// sender. The call is skipped during ShowActions.
        /// </summary>
        private void cmbChanged(object sender, CmInfoEventArgs E)
        {
            ComboBoxEx c = sender as ComboBoxEx;
            ComboBoxItem cmbx = c.Tag as ComboBoxItem;
            if (cmbx == null)
                return;
            if (!_cmbEvents.ContainsKey(cmbx))
                return;

            string tempTag = GetTagString(cmbx.Tag);

            if (_baDict[tempTag].Actions.Count > 0)
            {
                foreach (ActionControlBase actionControlBase in _baDict[tempTag].Actions)
                    actionControlBase.Action.Text = cmbx.ComboBoxEx.Text;
            }

            if (_cmbEvents[cmbx] != null && !_isShowing)
                _cmbEvents[cmbx](cmbx.ComboBoxEx.Text, E);
        }

        /// <summary>
        /// Reloads every combo that shares the action's ID when the action's item list changes.
        /// </summary>
        private void acm_ItemListChanged(object sender, EventArgs e)
        {
            ActionControlCombo acm = sender as ActionControlCombo;
            foreach (BaseItem b in _baDict[acm.ID].Items)
            {
                ComboBoxItem cmbx = b as ComboBoxItem;                
                if (acm != null)
                {                    
                    cmbx.Items.Clear();
                    LoadComboItem(cmbx, acm);
                }
            }
        }

        /// <summary>
        /// Selects, in every combo with this ID, the entry whose data has the same hash code as the
        /// action's new selection.
        /// </summary>
        private void acm_SelectedItemChanged(object sender, EventArgs e)
        {
            ActionControlCombo acm = sender as ActionControlCombo;
            int hv = acm.SelectedItem == null ? 0 : acm.SelectedItem.GetHashCode();
            foreach (BaseItem b in _baDict[acm.ID].Items)
            {
                if (b is ComboBoxItem)
                {
                    ComboBoxItem cmbx = b as ComboBoxItem;
                    foreach (UIComboObj _comboObj in cmbx.Items)
                    {
                        if (_comboObj.Data.GetHashCode() == hv)
                        {
                            cmbx.SelectedItem = _comboObj;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Copies the typed text into every action bound to the box's ID. Any exception, such as a
        /// missing dictionary entry, is swallowed, so typing never fails.
        /// </summary>
        private void Txt_TextChanged(object sender, EventArgs e)
        {
            TextBox t = sender as TextBox;
            try
            {
                foreach (ActionControlBase acb in _baDict[GetTagString(((ActionControlBase) t.Tag).ID)].Actions)
                    acb.Action.Text = t.Text;
            }
            catch { }
        }

        /// <summary>
        /// Returns the help topic of the first bound action that has an Action. It returns an empty
        /// string for a null item, an empty tag, an unknown ID, or a missing topic.
        /// </summary>
        public string GetActionHelpTopic(BaseItem baseItem)
        {
            if (baseItem == null)
                return string.Empty;
            string id = GetTagString(baseItem.Tag);
            if (id.IsNullOrWhiteSpace())
                return string.Empty;
            if (!_baDict.TryGetValue(id, out var di))
                return string.Empty;
            Common.Actions.Action[] actions = di.Actions.Select(a => a.Action).Where(a => a != null).ToArray();
            string helpTopic = actions.Select(act => act.HelpTopic).FirstOrDefault();
            return helpTopic ?? string.Empty;
        }

        /// <summary>
        /// Decides whether a button click reaches the action handler. A radio click is passed on
        /// only if the button was not already checked, so clicking the active choice does nothing.
        /// A check action toggles the state and always fires, and the loop stops there. Any other
        /// action kind fires. Focus then returns to the first hosted control bound by the last
        /// ShowActions.
        /// </summary>
        private void t_Click(object sender, EventArgs e)
        {
            var b = sender as ButtonItem;
            if (b == null)
                return;
            if (!_btnEvents.ContainsKey(b))
                return;

            bool raiseEvent = false;
            foreach (ActionControlBase actionControlBase in _baDict[GetTagString(b.Tag)].Actions)
            {
                Type t = actionControlBase.GetType();
                if (t == typeof (ActionControlRadio))
                {
                    ActionControlRadio acr = actionControlBase as ActionControlRadio;
                    bool chk = b.Checked;
                    _radio.Click(b, acr);
                    if (!chk)
                        raiseEvent = true;
                    
                    continue;
                }

                if (actionControlBase is ActionControlCheck)
                {
                    ActionControlCheck acc = actionControlBase as ActionControlCheck;
                    _radio.ClickCheck(b, acc, !b.Checked);
                    raiseEvent = true;
                    break;
                }

                raiseEvent = true;
            }
           
            if (raiseEvent && _btnEvents[b] != null)
                    _btnEvents[b](b, new EventArgs());

            if (_fcs != null)
                _fcs.Focus();
        }

        /// <summary>
        /// First hosted control (text box or panel) bound during the most recent ShowActions.
        /// Clicks and setFocus return focus to it.
        /// </summary>
        private Control _fcs;
        /// <summary>
        /// For drop-down-list combos. The handler is called with the selected data as the sender,
        /// unless ShowActions is running. The displayed text is then shortened, and the selection
        /// is stored back into every bound combo action. The handler runs before the actions'
        /// SelectedItem is updated.
        /// </summary>
        private void t_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxItem cmbx = (sender as ComboBoxEx)?.Tag as ComboBoxItem;
            if (cmbx == null)
                return;
            if (!_cmbEvents.ContainsKey(cmbx))
                return;

            UIComboObj o;
            if ((o = cmbx.SelectedItem as UIComboObj) == null)
                return;

            if (_cmbEvents[cmbx] != null && !_isShowing)
                _cmbEvents[cmbx](o.Data, new EventArgs());

            ChangeUIComboTexts(cmbx, o);

            string tempTag = GetTagString(cmbx.Tag);
            if (_baDict[tempTag].Actions.Count > 0)
            {
                foreach (ActionControlBase actionControlBase in _baDict[tempTag].Actions)
                {
                    ActionControlCombo a;
                    if ((a = actionControlBase as ActionControlCombo) != null)
                        a.SelectedItem = o.Data;
                }
            }
        }

        /// <summary>
        /// With no selection, every entry gets its original text back. Otherwise only the selected
        /// entry is shortened with AdjustStringWidth and the rest stay in full.
        /// </summary>
        private void ChangeUIComboTexts(ComboBoxItem comboBoxItem, UIComboObj selectedComboItem)
        {
            if (selectedComboItem == null)
            {
                foreach (UIComboObj cboj in comboBoxItem.Items.OfType<UIComboObj>())
                    cboj.Text = cboj.OriginalText;
                return;
            }

            using (Graphics g = comboBoxItem.ComboBoxEx.CreateGraphics())
                foreach (UIComboObj cboj in comboBoxItem.Items.OfType<UIComboObj>())
                    cboj.Text = selectedComboItem == cboj ? AdjustStringWidth(g, cboj.OriginalText, comboBoxItem) : cboj.OriginalText;
        }

        private void Txt_LostFocus(object sender, EventArgs e)
        {
            TextBox t;
            if ((t = sender as TextBox) == null) return;
            raiseTextEvent(t);
        }

        /// <summary>
        /// Fires the text handler on Enter. When the action asks for TabNext, it then sends a Tab
        /// keystroke so focus moves to the next control.
        /// </summary>
        private void Txt_EnterUp(object sender, EventArgs e)
        {
            TextBox t = sender as TextBox;
            if (t == null) return;

            if (!_textEvents.ContainsKey(t))
                return;

            raiseTextEvent(t);
            ActionControlTextBox c;
            if ((c = t.Tag as ActionControlTextBox) == null) return;
            if ((c.Events & TextBoxEvents.TabNext) != 0)
                SendKeys.SendWait("\t");
        }

        private void raiseTextEvent(TextBox t)
        {
            if (_textEvents[t] != null) _textEvents[t](t.Text, new EventArgs());
        }

        /// <summary>
        /// Detaches the items earlier added under parent items. This only happens when the exposer
        /// has no recorded level or is at SubMain level; for other levels the list is left
        /// unchanged.
        /// </summary>
        public void CleanNewlyAddedToparent(IExposeAction ie)
        {
            if (!_ctrs.ContainsKey(ie) || _ctrs[ie] == SHOW_ACTION_LEVEL.SubMain)
            {
                foreach (BaseItem bi in _newlyAddedToParent)
                {
                    if (bi.Parent != null)
                        bi.Parent.SubItems.Remove(bi);
                }
                _newlyAddedToParent.Clear();
            }
        }

        /// <summary>
        /// Binds an exposer's actions to UI items. An action whose ID already exists joins that
        /// entry and reuses its items. A new action gets a new item, placed under the parent item
        /// named by ParentTag, or on the ribbon for its level, or in the side bar at Minor level.
        /// The call does nothing for an exposer that has no actions or is already shown, and it
        /// marks the exposer as shown at the end.
        /// </summary>
        protected override void ShowActions(IExposeAction iExposeAction, bool setFocus)            
        {
            CleanNewlyAddedToparent(iExposeAction);

            if (iExposeAction?.ExposedMainActions == null || iExposeAction.ExposedMainActions.Count == 0 || iExposeAction.IsShown)
                return;

            List<ActionControlBase> sideBarActions = new List<ActionControlBase>();
            bool showToolBox = _ctrs.ContainsKey(iExposeAction) && _ctrs[iExposeAction] == SHOW_ACTION_LEVEL.Minor;

            _isShowing = true;
            bool resumeNeeded = false;
            // Layout is resumed only if this call suspended it, so a caller that already suspended
            // layout keeps control of when it resumes.
            if (!SuspendLayout)
            {
                SuspendLayout = true;
                resumeNeeded = true;
            }

            iExposeAction.ActionProvider.SetEventProvider(SetEvents);

            List<BaseItem> toFix = null;
            Bar ribbonBar = GetRibbon(iExposeAction);
            // Sentinel meaning that no category has been placed yet, so the first new item never
            // starts a group. Each later item whose category differs from the previous one gets a
            // group separator through BeginGroup.
            string oldCategory = "!@#$%!@#$%";
            bool isSet = false;
            _fcs = null;

            foreach (ActionControlBase a in iExposeAction.ExposedMainActions)
            {
                if (_baDict.ContainsKey(a.ID))
                {
                    DictItem di = _baDict[a.ID];
                    toFix = di.Items;
                    di.Actions.Add(a);
                    foreach (BaseItem biF in toFix)
                    {
                        SetupItem(biF, a);
                    }

                    if (a is ActionControlRadio)
                    {
                        foreach (BaseItem b in toFix)
                        {
                            if (b is ButtonItem)
                            {
                                ButtonItem bi = b as ButtonItem;
                                var c = a as ActionControlRadio;
                                if (bi.Checked != c.Checked)
                                    bi.Checked = c.Checked;
                                _radio.Add(c, bi);
                            }
                        }
                    }
                }
                else
                {
                    // At Minor level, actions with no existing item go to the side bar. toFix is
                    // cleared so that no binding happens for them below.
                    if (showToolBox)
                    {
                        sideBarActions.Add(a);
                        toFix = null;
                        continue;
                    }

                    BaseItem biN = GetByType(a);
                    if (biN == null)
                        continue;
                    biN.Tag = a.ID;

                    // Items under a parent are recorded, so CleanNewlyAddedToparent can remove
                    // them before the next show.
                    if (!string.IsNullOrEmpty(a.ParentTag) && _baDict.ContainsKey(a.ParentTag))
                    {
                        foreach (BaseItem bTemp in _baDict[a.ParentTag].Items)
                            bTemp.SubItems.Add(biN);
                        _newlyAddedToParent.Add(biN);
                    }
                    else
                    {
                        if (ribbonBar == null)
                            continue;
                        if(oldCategory != "!@#$%!@#$%" && oldCategory != a.Category)
                            biN.BeginGroup = true;
                        ribbonBar.Items.Add(biN);
                        oldCategory = a.Category;
                    }
                    _baDict.Add(a.ID, new DictItem(biN, a, true));
                    toFix = new List<BaseItem> { biN };
                }

                // Binds the action to each of its items through the action's provider. The first
                // container item seen here becomes _fcs.
                if (toFix != null && toFix.Count > 0)
                {
                    foreach (BaseItem bi in toFix)
                    {
                        if (a.Action != null && a.Action.Provider != null)
                            a.Action.Provider.SetAction(bi, a.Action);
                        if (bi is ControlContainerItem && !isSet)
                        {
                            _fcs = ((ControlContainerItem)bi).Control;
                            isSet = true;
                        }
                    }
                }
            }

            iExposeAction.ActionProvider.SetEventProvider(null);

            ribbonBar?.RecalcLayout();

            //Fix sizes
            double ratiox, ratioy;
            Utils.GetDPIRatio(_manager.ParentForm, out ratiox, out ratioy);
            // At high DPI, text-only buttons that sit on a bar get a fixed size: the text width
            // plus 4, and the first bar's height minus 4.
            if (ratiox > 1.0f)
            {
                foreach (ActionControlBase a in iExposeAction.ExposedMainActions)
                {
                    if (!_baDict.ContainsKey(a.ID))
                        continue;
                    toFix = _baDict[a.ID].Items;
                    foreach (BaseItem bi in toFix)
                    {
                        if (bi.IsOnBar && bi is ButtonItem && (bi as ButtonItem).ImageIndex == -1)
                            (bi as ButtonItem).FixedSize = new Size(Measure(bi) + 4, _bars[0].Height - 4);
                    }
                }
            }

            ApplyHideLogic();
            
            if (resumeNeeded)
                SuspendLayout = false;

            if (sideBarActions.Count != 0 && _sideUiBar != null)
            {
                // The side bar is given only the Minor-level actions that had no existing item.
                OnLoadingSideBar?.Invoke();
                _sideUiBar.ShowActions(sideBarActions, setFocus);
            }
            
            if (setFocus)
                _fcs?.Focus();

            _isShowing = false;

            iExposeAction.IsShown = true;            
        }

        private int Measure(BaseItem b)
        {            
            using (Graphics g = _manager.ParentForm.CreateGraphics())
            {
                SizeF stringSize = g.MeasureString(b.Text, _bars[0].Font);
                return (int)stringSize.Width;
            }
        }

        /// <summary>
        /// Reverses ShowActions. Each action is unbound from its items and its radio buttons are
        /// removed, and the action is taken out of its entry, by reference or else by ID. The side
        /// bar is cleared once per call, when a custom control or an unregistered ID is met and a
        /// side bar control exists. ApplyHideLogic then removes created items that have no actions
        /// left and updates the prefixed items.
        /// </summary>
        protected override void HideActions(IExposeAction iExposeAction)
        {
            bool showToolBox = _ctrs.ContainsKey(iExposeAction) && _ctrs[iExposeAction] == SHOW_ACTION_LEVEL.Minor && _sideUiBarControl != null;
            if (iExposeAction == null || iExposeAction.ExposedMainActions == null || iExposeAction.ExposedMainActions.Count == 0 || !iExposeAction.IsShown)
                return;

            iExposeAction.ActionProvider.SetEventProvider(SetEvents);

            bool resumeNeeded = false;
            if (!SuspendLayout)
            {
                SuspendLayout = true;
                resumeNeeded = true;
            }

            bool sbBarCleared = false;

            foreach (ActionControlBase a in iExposeAction.ExposedMainActions)
            {
                if (a is ActionControlSeparator)
                    continue;
                if (a is ActionControlCustom)
                {
                    if (showToolBox && !sbBarCleared)
                    {
                        _sideUiBar.HideActions(iExposeAction.ExposedMainActions, true);
                        sbBarCleared = true;
                    }
                }

                if (_baDict.ContainsKey(a.ID))
                {
                    DictItem di = _baDict[a.ID];

                    foreach (BaseItem bi in di.Items)
                    {
                        iExposeAction.ActionProvider.SetAction(bi, null);
                    }

                    if (a is ActionControlRadio)
                    {
                        ActionControlRadio acr = a as ActionControlRadio;
                        foreach (BaseItem b in di.Items)
                        {
                            if (b is ButtonItem)
                            {
                                ButtonItem bi = b as ButtonItem;
                                _radio.Remove(bi, acr);
                            }
                        }
                    }

                    if (di.Actions.Contains(a))
                        di.Actions.Remove(a);
                    else
                    {
                        if (di.Actions.Contains(a.ID))
                            di.Actions.RemoveAll(x => a.ID == x.ID);
                    }
                }
                else
                {
                    if (showToolBox && !sbBarCleared)
                    {
                        _sideUiBar.HideActions(iExposeAction.ExposedMainActions, true);
                        sbBarCleared = true;
                    }
                }
            }

            iExposeAction.ActionProvider.SetEventProvider(null);

            ApplyHideLogic();
            if (resumeNeeded)
                SuspendLayout = false;
            iExposeAction.IsShown = false;            
        }

        /// <summary>
        /// Removes nothing. Created items are detached by ApplyHideLogic once no action refers to
        /// their ID.
        /// </summary>
        protected override void RemoveItems(IExposeAction ie)
        {           
        }

        /// <summary>
        /// Copies an action's tooltip, image and text onto every item with its ID. A combo with the
        /// same number of entries has them replaced in place. Otherwise it is rebuilt and keeps its
        /// previous index when that index is still in range. A combo item paired with an action
        /// that is not a combo action ends the whole update.
        /// </summary>
        protected override void UpdateOneAction(ActionControlBase acb)
        {
            if (!_baDict.ContainsKey(acb.ID))
                return;

            foreach (BaseItem bi in _baDict[acb.ID].Items)
            {
                bi.Tooltip = acb.Action.ToolTipText;
                if (bi is ButtonItem)
                    (bi as ButtonItem).Image = acb.Action.Image;
                if (bi is ComboBoxItem)
                {
                    ComboBoxItem cmb = bi as ComboBoxItem;
                    ActionControlCombo ac;
                    if ((ac = acb as ActionControlCombo) == null)
                        return;

                    if (cmb.Items.Count == ac.Items.Count)
                    {
                        for (int i = 0; i < ac.Items.Count; i++)
                            cmb.Items[i] = new UIComboObj(ac.Items[i], ac.Items[i].ToString());
                    }
                    else
                    {
                        int previousIndex = cmb.SelectedIndex;
                        cmb.Items.Clear();
                        foreach (var o in ac.Items)
                            cmb.Items.Add(new UIComboObj(o, o.ToString()));
                        if (previousIndex < cmb.Items.Count)
                            cmb.SelectedIndex = previousIndex;
                    }
                }
                else
                    bi.Text = acb.Action.Text;                    
            }
        }
        
        /// <summary>
        /// Rebuilds the ID index and the prefix lists from scratch by walking every bar. Entries
        /// created by ShowActions, and their bindings, are dropped from the index.
        /// </summary>
        public override void RefreshOwnerStructure()
        {     
            _baDict.Clear();
            _toDisable.Clear();
            _toHide.Clear();
            _toHideSub.Clear();
            _toHideSuper.Clear();
            
            foreach (Bar bar in _bars)
                RecurseSubItems(bar.Items);

            ApplyHideLogic();
        }

        /// <summary>
        /// Rebuilds only the prefix lists, leaving _baDict and its bindings untouched. Used after
        /// ChangeItemModifier alters tags.
        /// </summary>
        private void RefreshDisableHide()
        {
            _toDisable.Clear();
            _toHide.Clear();
            _toHideSub.Clear();
            _toHideSuper.Clear();

            foreach (Bar bar in _bars)
                RecurseSubItemsDH(bar.Items);

            ApplyHideLogic();
        }

        /// <summary>
        /// Only the first character of a tag decides which prefix list an item joins. Sub items are
        /// walked recursively.
        /// </summary>
        private void RecurseSubItemsDH(SubItemsCollection subItemsCollection)
        {
            foreach (BaseItem bi in subItemsCollection)
            {
                if (bi.Tag != null && bi.Tag.ToString() != string.Empty)
                {
                    string textTag = bi.Tag.ToString();
                    if (textTag.StartsWith('$'.ToString()))
                    {
                        _toHideSub.Add(bi);
                    }

                    if (textTag.StartsWith('§'.ToString()))
                    {                        
                        _toHideSuper.Add(bi);
                    }

                    if (textTag.StartsWith('@'.ToString()))
                    {                        
                        _toHide.Add(bi);
                    }

                    if (textTag.StartsWith('#'.ToString()))
                    {  
                        _toDisable.Add(bi);
                    }
                }
                if (bi.SubItems.Count > 0)
                    RecurseSubItemsDH(bi.SubItems);
            }
        }

        private void RecurseSubItems(SubItemsCollection subItemsCollection)
        {
            foreach (BaseItem bi in subItemsCollection)
            {
                if (bi.Tag != null && bi.Tag.ToString() != string.Empty)
                {
                    string textTag = bi.Tag.ToString();
                    List<BaseItem> toFix;
                    string id = GetTagString(bi.Tag);
                    if (_baDict.ContainsKey(id))
                        toFix = _baDict[id].Items;
                    else
                    {
                        toFix = new List<BaseItem>();
                        _baDict[id] = new DictItem(toFix, false);
                    }
                    toFix.Add(bi);

                    if (textTag.StartsWith('$'.ToString()))
                    {                        
                        _toHideSub.Add(bi);
                    }

                    if (textTag.StartsWith('§'.ToString()))
                    {                        
                        _toHideSuper.Add(bi);
                    }

                    if (textTag.StartsWith('@'.ToString()))
                    {                        
                        _toHide.Add(bi);
                    }

                    if (textTag.StartsWith('#'.ToString()))
                    {                        
                        _toDisable.Add(bi);
                    }
                }
                if (bi.SubItems.Count > 0)
                    RecurseSubItems(bi.SubItems);                
            }
        }       

        /// <summary>
        /// Applies the rules in a fixed order. Created entries with no actions are removed first,
        /// detaching their item when the entry holds exactly one item that has a parent. Then '#'
        /// items are shown and disabled while unbound, '@' and '§' items are shown or hidden, '$'
        /// items follow their sub items, and '$'-tagged bars follow their items. Finally every
        /// undocked bar is resized to fit its items.
        /// </summary>
        private void ApplyHideLogic()
        {
            List<string> toRemove = new List<string>();

            foreach (var item in _baDict)
            {
                DictItem data = item.Value;
                if(data.AllowDeleteCtrl && data.RefCount <= 0 && data.Actions.Count <= 0)
                {
                    toRemove.Add(item.Key);
                    if(data.Items.Count == 1 && data.Items[0].Parent !=null)
                        data.Items[0].Parent.SubItems.Remove(data.Items[0]);
                }
            }

            foreach (var k in toRemove)
                _baDict.Remove(k);

            toRemove.Clear();

            // Only disables; nothing in this loop enables an item again.
            foreach (BaseItem bi in _toDisable)
            {
                if (!bi.Visible)
                    bi.Visible = true;

                if (_baDict[bi.Tag.ToString().TrimStart('#')].RefCount == 0 && bi.Enabled)
                {
                    try
                    {
                        bi.Enabled = false;
                    }
                    catch (Exception)
                    {
                        //ignore
                    }
                }
            }

            foreach (BaseItem bi in _toHide)
            {                
                bool tempBool = _baDict[bi.Tag.ToString().TrimStart('@')].RefCount > 0;
                if (bi.Visible != tempBool)
                    bi.Visible = tempBool;
            }

            foreach (BaseItem bi in _toHideSuper)
            {
                DictItem items = _baDict[bi.Tag.ToString().TrimStart('§')];
                // Hidden unless an action is bound and at least one bound action is itself
                // visible.
                bool tempBool = items.RefCount > 0 && items.Actions.Any(a => a.Action.Visible);

                if (bi.Visible != tempBool)
                    bi.Visible = tempBool;
            }

            //twice, first might hide the childs from the second, causing the first not to settle
            for(int i = 0; i < 2; i++)
            {
                foreach (BaseItem bi in _toHideSub)
                {
                    bool allSubHidden = true;
                    foreach (BaseItem bii in bi.SubItems)
                    {
                        if (bii.Visible)
                        {
                            allSubHidden = false;
                            break;
                        }
                    }
                    
                    if (bi.Visible == allSubHidden)
                        bi.Visible = !allSubHidden;
                }
            }

            foreach (Bar bar in _bars)
            {                
                // A bar whose tag starts with '$' is hidden when all its items are hidden, and is
                // laid out again if it is visible and docked.
                if (bar.Tag != null && bar.Tag.ToString().StartsWith('$'.ToString()))
                {
                    bool allHidden = true;
                    foreach (BaseItem bi in bar.Items)
                    {
                        if (bi.Visible)
                        {
                            allHidden = false;
                            break;
                        }
                    }
                    
                    if (bar.Visible == allHidden)
                        bar.Visible = !allHidden;
                    if (bar.Visible && bar.Docked)
                        bar.RecalcLayout();                    
                }
            }

            foreach (Bar bar in _bars)
            {
                // Floating bars get the sum of their item widths plus one pixel per item. For
                // example, items 20, 30 and 40 wide give a width of 93.
                if (!bar.Docked)
                {
                    int totalWidth = 0;
                    foreach (BaseItem bi in bar.Items)
                    {
                        totalWidth += bi.Size.Width;
                    }                
                    bar.Width = totalWidth + bar.Items.Count;
                    if (bar.Items.Count > 0)
                        bar.RecalcLayout();
                }
            }
        }

        /// <summary>
        /// The getter reads the manager's flag. The setter forwards the value to the manager,
        /// ignoring any exception it raises. It also suspends or resumes the floating bars, which
        /// are laid out again on resume, and always lays out the bottom toolbar dock site again.
        /// </summary>
        public override bool SuspendLayout
        {
            get
            {
                return _manager.SuspendLayout;
            }

            set
            {
                try
                {
                    _manager.SuspendLayout = value;
                }
                catch { }

                foreach (Bar bar in _bars)
                {
                    if (!bar.Docked)
                    {
                        if (value)
                            bar.SuspendLayout();
                        else
                        {
                            bar.ResumeLayout();
                            bar.RecalcLayout();
                        }
                    }
                }
                _manager.ToolbarBottomDockSite.RecalcLayout();
            }
        }
        
        public override void SaveLayout(string name)
        {
            UIFormSet.SaveDockSites(name, _manager);
        }

        public override void LoadLayout(string name)
        {
            UIFormSet.LoadDockSites(name, _manager);
        }

        public DotNetBarManager Manager
        {
            get { return _manager; }
        }

        /// <summary>
        /// Switches the prefix of items with the given IDs. For example, changing '@' to '#' turns
        /// hide-when-unbound into disable-when-unbound. Every occurrence of the old character in
        /// the tag is replaced, not only the leading one. The IDs stay the same, so _baDict needs
        /// no change and only the prefix lists are rebuilt.
        /// </summary>
        public override void ChangeItemModifier(IEnumerable<string> names, char prefix_Before, char prefix_After)
        {            
            string tempTag;
            foreach (string uiName in names)
            {
                if(_baDict.ContainsKey(uiName))
                {
                    foreach (BaseItem bi in _baDict[uiName].Items)
                    {
                        tempTag = bi.Tag.ToString();
                        if (tempTag.StartsWith(prefix_Before.ToString()))
                            bi.Tag = tempTag.Replace(prefix_Before, prefix_After);
                    }
                }
            }
            RefreshDisableHide();
        }

        /// <summary>
        /// Fills PluginsMenu with one button per initialized plugin of the module, and each button
        /// runs its plugin through the executer. The buttons are enabled only when the API license
        /// is in use or available. A plugin whose button fails to build is logged and skipped, a
        /// bad icon is ignored, and the menu is shown only when it has at least one entry.
        /// </summary>
        public override void RegisterPlugins(HpDModule module)
        {
            ClearPluginsMenu();
            IPluginLoader loader = SimpleIoCContainer.GetInstance<IPluginLoader>();
            IPluginExecuter executer = SimpleIoCContainer.GetInstance<IPluginExecuter>();
            if (loader == null || executer == null)
            {
                RedPillMod.Fail("dev.user", "Failed to register plugins", false);
                return;
            }
            // The loader returns plugins grouped per key, and SelectMany flattens those groups
            // into one list.
            List<IHpDPluginInfo> plugins = loader.GetInitializedPlugins(module).SelectMany(kv => kv.Value).ToList();
            if (plugins.Count == 0)
                return;
            bool licAvail = Lamparna.Instance.IsApiLicUsed() || Lamparna.Instance.IsApiLicAvailable();
            foreach (IHpDPluginInfo plugin in plugins)
            {
                try
                {
                    var button = new ButtonItem(plugin.ToolbarText);
                    button.Text = plugin.ToolbarText ?? string.Empty;
                    button.Tooltip = plugin.ToolbarTooltip ?? string.Empty;
                    button.Click += (sender, args) => executer.ExecutePlugin(plugin);
                    button.Enabled = licAvail;
                    try
                    {
                        button.Image = plugin.ToolbarIcon;
                    }
                    catch { /* ignore bad icons/images */ }
                    button.ImageSize = new Size(16, 16);
                    PluginsMenu.SubItems.Add(button);
                }
                catch (Exception exception)
                {
                    Log.WriteException(exception, true);
                }
            }
            if (PluginsMenu.SubItems.Count > 0)
                PluginsMenu.Visible = true;
        }

        public override void DeRegisterPlugins()
        {
            ClearPluginsMenu();
        }

        public void DisablePluginButtons()
        {
            foreach (BaseItem button in PluginsMenu.SubItems)
                button.Enabled = false;
        }

        private void ClearPluginsMenu()
        {
            PluginsMenu.SubItems.Clear();
            PluginsMenu.Visible = false;
        }

        /// <summary>
        /// Only takes the bars out of the list; the ID index is not rebuilt, so their items keep
        /// their entries.
        /// </summary>
        public void RemoveToolbars(params Bar[] bars)
        {
            foreach (Bar bar in bars)
                _bars.Remove(bar);
        }

        /// <summary>
        /// Rebuilding the whole index also drops the entries and bindings that ShowActions created.
        /// </summary>
        public void AddToolbars(params Bar[] bars)
        {
            this._bars.AddRange(bars);
            RefreshOwnerStructure();
        }
    }
}
