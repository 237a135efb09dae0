/*
 * Builds a scrollable side bar inside a host control from a list of action controls, grouped by
 * Category into captioned panels stacked top to bottom. ShowActions first clears earlier content
 * through HideActions, then picks one creator per action-control type. Each creator builds a
 * WinForms or DotNetBar control, places it at its panel's running X/Y cursor and moves that cursor
 * on, and SetUpEvents then binds the control to its action's provider. A second pass gives each
 * non-empty panel a header, widens its labels to a common width, sizes the panel from its cursor
 * and stacks it in the root. Creators keep the UI control and the action control in step in both
 * directions, and disposing a creator undoes the binding and frees its control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Primitives.StdControls;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.AppCore.UIProvider
{
    using Graphics = System.Drawing.Graphics; // the namespace QUADATO.Harness.Graphics hides the type
    /// <summary>
    /// One instance per host control; ShowActions and HideActions must run on the UI thread that
    /// owns that control, since both add, remove and dispose its children.
    /// </summary>
    internal class BarUISideBar : IDisposable
    {
        #region Public

        /// <summary>
        /// Left margin for the start of a row; the code also reads a panel X equal to this value as
        /// "no open row", e.g. when sizing panels and when placing text buttons.
        /// </summary>
        internal const int X = 6;
        /// <summary>
        /// Static, so ShowActions calls on all side bars in the process run one at a time, not only
        /// calls on the same instance.
        /// </summary>
        private static object _lock = new object();
        private const int HeaderSizeDif = 4;
        private const int HeaderHeight = 20;
        /// <summary>
        /// Vertical step taken after each header: the header's height of 20 plus a 2-pixel gap, so
        /// a panel starts at tot + 22.
        /// </summary>
        private const int MagicHeight = 22;
        /// <summary>
        /// Used as a margin both across (panel width = root width - 4, gap between buttons) and
        /// down (added below a panel's last row).
        /// </summary>
        private const int PanelAddOnHeight = 4;
        private const int ControlAddOnHeight = 0;
        /// <summary>
        /// One tooltip component shared by every creator through SetUpEvents; creators clear their
        /// own entry when disposed, and Dispose frees the component.
        /// </summary>
        private SuperTooltip _tooltip;
        private readonly Control _root;
        /// <summary>
        /// Creators for the controls now shown; ShowActions fills it and HideActions disposes and
        /// clears it, which unbinds every control from its action.
        /// </summary>
        private readonly List<SideBarCreatorBase> _creatoros;

        public BarUISideBar(Control parent)
        {
            _root = parent;

            // Only a Panel root gets AutoScroll, so a tall stack of category panels can scroll;
            // other container types are left as they are.
            if (_root is Panel panel)
            {
                panel.AutoScroll = true;
            }

            _creatoros = new List<SideBarCreatorBase>();
            _tooltip = new SuperTooltip();
        }

        /// <summary>
        /// Has the shape of a Comparison for List.Sort; string.CompareTo is culture-sensitive, and
        /// a null Category on the first argument throws NullReferenceException.
        /// </summary>
        private int SortByCat(ActionControlBase a, ActionControlBase b)
        {
            return a.Category.CompareTo(b.Category);
        }

        /// <summary>
        /// Rebuilds the whole side bar from ie. setFocus decides only whether the chosen first
        /// input gets focus at the end; custom controls take focus while being placed in any case.
        /// </summary>
        public void ShowActions(List<ActionControlBase> ie, bool setFocus)
        {
            lock (_lock)
            {
                // A root that is being torn down gets no new children; returning here leaves the
                // old content as it is.
                if (_root.Disposing)
                {
                    return;
                }

                _root.Visible = true;

                // masurable turns true at the first numeric or text input and never goes back, so
                // first becomes that input's creator unless a custom control earlier in the list
                // already took focus.
                var focused = false;
                var masurable = false;
                SideBarCreatorBase first = null;
                if (_creatoros.Count > 0)
                {
                    // Passing false keeps the old panels undisposed: their creators are disposed,
                    // custom controls from ie are detached from them so they can be placed again
                    // below, and the root's children are only removed.
                    HideActions(ie, false);
                }

                SideBarCreatorBase sbc;

                // Key "" collects controls with a null or empty Category under the caption
                // "default"; every panel is 4 pixels narrower than the root.
                var panels = new Dictionary<string, MagicPanel> {{"", new MagicPanel("default", _root.Width - PanelAddOnHeight)}};
                // First pass makes one panel per distinct non-empty Category, so the second pass
                // can index panels without checking for them.
                foreach (var ib in ie)
                {
                    if (!string.IsNullOrEmpty(ib.Category) && !panels.ContainsKey(ib.Category))
                    {
                        panels[ib.Category] = new MagicPanel(ib.Category, _root.Width - PanelAddOnHeight);
                    }
                }

                foreach (var ic in ie)
                {
                    MagicPanel pan = string.IsNullOrEmpty(ic.Category) ? panels[""] : panels[ic.Category];

                    // Reset on each item so separators and custom controls, which are placed
                    // without a creator, skip the block that registers creators.
                    sbc = null;
                    if (ic is ActionControlButton || ic is ActionControl_OK_Button)
                    {
                        sbc = new SideBarCreator_Button();
                    }
                    else if (ic is ActionControlCheck)
                    {
                        sbc = new SideBarCreator_Check();
                    }
                    else if (ic is ActionControlRadio)
                    {
                        sbc = new SideBarCreator_Radio();
                    }
                    else if (ic is ActionControlLabel)
                    {
                        sbc = new SideBarCreator_Label();
                    }
                    else if (ic is ActionControlPictureBox)
                    {
                        sbc = new SideBarCreator_PictureBox();
                    }
                    else if (ic is ActionControlNUD)
                    {
                        sbc = new SideBarCreator_NUD();
                        masurable = true;
                    }
                    else if (ic is ActionControlTextBox)
                    {
                        sbc = new SideBarCreator_Text();
                        masurable = true;
                    }
                    else if (ic is ActionControlCombo)
                    {
                        sbc = new SideBarCreator_Combo();
                    }

                    else if (ic is ActionControlSeparator)
                    {
                        // A separator closes the current row. If the panel already has controls, Y
                        // moves down by the last control's height plus one, at least 25 (a 21-high
                        // button gives 25, a 30-high box gives 31), and X returns to the margin.
                        if (pan.Controls.Count > 0)
                        {
                            pan.Y += GetHeightFromPanel(pan);
                        }

                        pan.X = X;
                    }
                    else if (ic is ActionControlCustom)
                    {
                        // Placed at the start of a row and stretched to the panel width less X and
                        // margin, e.g. a 196-wide panel gives 196 - 6 - 4 = 186; the right anchor
                        // makes it follow later width changes, and Y moves by its own height.
                        pan.X = X;
                        var custom = (ic as ActionControlCustom).CustomControl;
                        custom.Width = pan.Width - pan.X - PanelAddOnHeight;
                        custom.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                        custom.Top = pan.Y;
                        pan.Controls.Add(custom);
                        pan.Y += custom.Height;
                        if (!focused)
                        {
                            custom.Focus();
                            focused = true;
                        }
                    }

                    if (sbc != null)
                    {
                        // A false return (a picture box without image) adds no control, but events
                        // are still set up and the creator is still tracked, so HideActions
                        // disposes it later.
                        if (sbc.CreateControl(ic, pan))
                        {
                            pan.Controls.Add(sbc.Control);
                        }

                        sbc.SetUpEvents(_tooltip);

                        _creatoros.Add(sbc);

                        // & evaluates both sides; with two bools the result is the same as &&.
                        if (!focused & masurable)
                        {
                            first = sbc;
                            focused = true;
                        }
                    }
                }

                // Running top offset inside the root; each shown panel adds its header step and
                // then its own height.
                var tot = 0;
                foreach (var p in panels.Values)
                {
                    // Empty panels, including the default one when every control has a Category,
                    // get neither a header nor a slot.
                    if (p.Controls.Count == 0)
                    {
                        continue;
                    }

                    // Header sits at the same x (2) and width as its panel, directly above it.
                    var headerPanelInput = new HeaderPanel
                    {
                        Text = p.Caption,
                        Location = new Point(2, tot),
                        Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                        Width = p.Width,
                        Height = HeaderHeight
                    };
                    _root.Controls.Add(headerPanelInput);
                    tot += MagicHeight;

                    // Labels share a row with the control after them; widening each label to the
                    // widest one in the panel and shifting that neighbour lines the inputs up in
                    // one column.
                    var maxwidth = -1;
                    var change = -1;

                    foreach (Control con in p.Controls)
                    {
                        if (con is LabelX)
                        {
                            if (con.Width > maxwidth)
                            {
                                maxwidth = con.Width;
                            }
                        }
                    }

                    // change carries one label's growth to the very next control only, then is
                    // reset. Example: labels 40 and 70 wide give maxwidth 70; the 40-wide label
                    // becomes 70 and the control after it moves right by 30, while the 70-wide
                    // label shifts its neighbour by 0.
                    foreach (Control con in p.Controls)
                    {
                        if (change >= 0)
                        {
                            con.Left += change;
                        }
                        else
                        {
                            change = -1;
                        }

                        change = -1;

                        if (!(con is LabelX))
                        {
                            continue;
                        }

                        change = maxwidth - con.Width;
                        con.Width = maxwidth;
                    }

                    // Y marks the bottom of the last closed row; if X is not back at the margin, a
                    // row is still open (labels, checks and buttons don't move Y), so that row's
                    // last control height is added. Example: Y 50 with an open row of 21-high
                    // buttons gives 50 + 4 + 21 = 75.
                    p.Height = p.Y + PanelAddOnHeight;
                    if (p.X != X)
                    {
                        p.Height += p.Controls[p.Controls.Count - 1].Height;
                    }

                    p.Location = new Point(2, tot);

                    p.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    tot += p.Height;
                    // Checked just before the panel reaches the root, so a disposed child never
                    // gets shown.
                    RemoveDisposedObjects(p);
                    _root.Controls.Add(p);
                }

                if (setFocus)
                {
                    first?.Focus();
                }
            }
        }

        /// <summary>
        /// Loops over a copy because removing from a ControlCollection while enumerating it would
        /// break the enumeration; each disposed child is reported through RedPillMod.Fail and then
        /// dropped.
        /// </summary>
        private void RemoveDisposedObjects(MagicPanel m)
        {
            foreach (Control c in m.Controls.ToList<Control>())
            {
                if (!c.IsDisposed)
                {
                    continue;
                }

                RedPillMod.Fail("alex.doe", $"Control {c.Name} was disposed and therefore cannot be used - will not be rendered in UI. \nMost probably the problem will be in HideActions method - BarUISideBar.cs \nThis should not happen, DEV must look at it!");
                m.Controls.Remove(c);
            }
        }

        /// <summary>
        /// Height of the last child plus one, with a floor of 25; a control with no children gives
        /// 25.
        /// </summary>
        internal static int GetHeightFromPanel(Control c)
        {
            const int min = 25;
            var get = 0;
            if (c.Controls.Count > 0)
            {
                get = c.Controls[c.Controls.Count - 1].Height + 1;
            }

            return get <= min ? min : get;
        }

        /// <summary>
        /// Height with a floor of 25: a 21-high box gives 25, a 40-high multi-line box gives 40.
        /// </summary>
        internal static int GetHeight(Control c)
        {
            const int min = 25;
            return c.Height <= min ? min : c.Height;
        }

        /// <summary>
        /// Takes ownership of g and disposes it, so callers must pass a freshly made Graphics (the
        /// label creator passes CreateGraphics()) and never use it again; the width rounds up, e.g.
        /// 47.2 gives 48.
        /// </summary>
        internal static int MeasureText(Graphics g, Font f, string text)
        {
            var width = (int)Math.Ceiling(g.MeasureString(text, f).Width);
            g.Dispose();
            return width;
        }

        /// <summary>
        /// Disposing the creators first unbinds each control from its action and disposes the
        /// creator's own control.
        /// </summary>
        public void HideActions(List<ActionControlBase> ie, bool disposeControls = true)
        {
            foreach (var sbc in _creatoros)
            {
                sbc.Dispose();
            }

            _creatoros.Clear();

            // Custom controls belong to their action controls, not to the side bar, so they are
            // collected here to be saved from the disposal below.
            var customControls = ie.EmptyIfNull()
                                   .Where(actionCb => actionCb is ActionControlCustom)
                                   .Select(actionCb => ((ActionControlCustom)actionCb).CustomControl).ToList();

            foreach (Control control in _root.Controls.ToList<Control>())
            {
                // Removing each custom control from every root child before disposing it keeps the
                // custom control alive; removing a control that is not a child of that collection
                // does nothing.
                customControls.ForEach(useControl => control.Controls.Remove(useControl));

                if (disposeControls)
                {
                    control.Dispose();
                }
            }

            // Detaches whatever is left; with disposeControls false the old panels are removed but
            // not disposed.
            _root.Controls.Clear();
        }

        /// <summary>
        /// Frees only the shared tooltip; panels and creators are released through HideActions.
        /// </summary>
        public void Dispose()
        {
            _tooltip?.Dispose();
            _tooltip = null;
        }

        #endregion

        #region Private

        /// <summary>
        /// Base of the per-type builders: CreateControl builds and places Control and moves the
        /// panel cursor, SetUpEvents binds it to the action, and Dispose reverses both. Handler
        /// holds the delegate the provider hands to setEvents, which subclasses invoke on user
        /// input.
        /// </summary>
        private abstract class SideBarCreatorBase : IDisposable
        {
            public Control Control;
            protected ActionControlBase AC;
            protected EventHandler Handler;
            protected SuperTooltip _tooltip;

            public virtual bool CreateControl(ActionControlBase a, MagicPanel pnl)
            {
                // Subclasses call this first so AC is set before they read it.
                AC = a;
                return true;
            }

            /// <summary>
            /// setEvents is installed as the provider's event callback only around SetAction, so
            /// the event wiring for this Control goes through this creator's override; clearing it
            /// afterwards keeps later provider calls from reaching this creator.
            /// </summary>
            public void SetUpEvents(SuperTooltip tooltip)
            {
                _tooltip = tooltip;
                AC.Action.Provider.SetEventProvider(setEvents);
                AC.Action.Provider.SetAction(Control, AC.Action);
                AC.Action.Provider.SetEventProvider(null); // remove event delegate
            }

            /// <summary>
            /// Order matters: tooltip entry removed, provider binding removed with the same
            /// callback installed, subclass cleanup run while Control still exists, and only then
            /// Control disposed and cleared.
            /// </summary>
            public void Dispose()
            {
                if (Control != null)
                {
                    // Uses the tooltip stored by SetUpEvents, so Dispose expects SetUpEvents to
                    // have run first, as ShowActions does for each creator.
                    _tooltip.SetSuperTooltip(Control, null);
                }

                if (AC.Action.Provider != null)
                {
                    AC.Action.Provider.SetEventProvider(setEvents);
                    AC.Action.Provider.SetAction(Control, null);
                    AC.Action.Provider.SetEventProvider(null); // remove event delegate
                }

                Handler = null;
                Disposing();
                Control?.Dispose();
                Control = null;
            }

            protected virtual void Disposing()
            {
            }

            /// <summary>
            /// Base only records or clears the handler; overrides call it first and then hook or
            /// unhook their own control and action-control events.
            /// </summary>
            protected virtual void setEvents(IComponent ic, Action a, EventHandler hndl, bool On)
            {
                if (On)
                {
                    Handler = hndl;
                    return;
                }

                Handler = null;
            }

            /// <summary>
            /// Does nothing by default; only the text and numeric creators override it, matching
            /// the inputs ShowActions can pick as first.
            /// </summary>
            public virtual void Focus()
            {
            }
        }

        private class SideBarCreator_Text : SideBarCreatorBase
        {
            /// <summary>
            /// Balloon and timer are made together on the first balloon request, so a non-null
            /// _balloon means _tim exists too, which Disposing relies on.
            /// </summary>
            private BalloonTip _balloon;
            private System.Windows.Forms.Timer _tim;

            public override bool CreateControl(ActionControlBase a, MagicPanel pnl)
            {
                base.CreateControl(a, pnl);

                // Width comes from the action control, and AccessibleName carries its ID.
                Control = new MultiLineTextBoxStd {Width = (a as ActionControlTextBox).Width, Text = a.Action.Text, Location = new Point(pnl.X, pnl.Y), AccessibleName = a.ID};
                // A text box ends its row: Y moves by at least 25 and X returns to the margin.
                pnl.Y += GetHeight(Control);
                pnl.X = X;
                return true;
            }

            protected override void setEvents(IComponent ic, Action a, EventHandler hndl, bool On)
            {
                base.setEvents(ic, a, hndl, On);
                var tb = Control as MultiLineTextBoxStd;
                var acntb = AC as ActionControlTextBox;
                if (On)
                {
                    // Enter and Leave reports are opt-in through the Events flags; text sync,
                    // updates from the action, focus requests, balloons and the special button are
                    // always hooked.
                    if ((acntb.Events & TextBoxEvents.Enter) != 0)
                    {
                        tb.EnterUp += Txt_EnterUp;
                    }

                    if ((acntb.Events & TextBoxEvents.Leave) != 0)
                    {
                        tb.LostFocus += Txt_LostFocus;
                    }

                    // TextChanged copies the UI text into the action, and TextUpdated copies the
                    // action text back into the UI, so the two stay in step in both directions.
                    tb.TextChanged += Txt_TextChanged;
                    acntb.TextUpdated += rd_TextUpdated;
                    acntb.Focus += rd_Focus;

                    acntb.ShowBallonRequest += rd_ShowBallonRequest;

                    tb.ButtonCustomClick += tb_ButtonCustomClick;
                    // The special button shows only when enabled; its tooltip is set on the whole
                    // text box through the shared tooltip.
                    if (acntb.SpecialButtonEnabled)
                    {
                        tb.ButtonCustom.Visible = true;
                        tb.ButtonCustom.Image = acntb.SpecialButtonImage;
                        _tooltip.SetSuperTooltip(Control, new SuperTooltipInfo {BodyText = acntb.SpecialButtonToolTip});
                    }

                    return;
                }

                // The off path removes every handler whatever flags were set.
                tb.EnterUp -= Txt_EnterUp;
                tb.LostFocus -= Txt_LostFocus;

                tb.TextChanged -= Txt_TextChanged;
                acntb.TextUpdated -= rd_TextUpdated;
                acntb.Focus -= rd_Focus;

                acntb.ShowBallonRequest -= rd_ShowBallonRequest;

                tb.ButtonCustomClick -= tb_ButtonCustomClick;
                if (acntb.SpecialButtonEnabled)
                {
                    tb.ButtonCustom.Visible = false;
                    tb.ButtonCustom.Image = null;
                }
            }

            private void tb_ButtonCustomClick(object sender, EventArgs e)
            {
                (AC as ActionControlTextBox).NotifySpecialButtonClick();
            }

            /// <summary>
            /// Each request reuses the one balloon: the timer is set to BallonVisibleTime
            /// milliseconds, the text is shown, the box gets focus and the countdown starts;
            /// _tim_Tick closes it.
            /// </summary>
            private void rd_ShowBallonRequest(object sender, EventArgs e)
            {
                if (_balloon == null)
                {
                    _balloon = new BalloonTip();
                    _balloon.ShowBalloonOnFocus = false;
                    _balloon.AutoClose = true;
                    _balloon.ShowCloseButton = false;
                    _balloon.BalloonClosing += _balloon_BalloonClosing;
                    _tim = new System.Windows.Forms.Timer();
                    _tim.Tick += _tim_Tick;
                }

                var acntb = AC as ActionControlTextBox;
                // Timer.Interval must be positive; zero or a negative value throws
                // ArgumentOutOfRangeException.
                _tim.Interval = acntb.BallonVisibleTime;

                _balloon.SetBalloonText(Control, acntb.BallonText);
                _balloon.ShowBalloon(Control);
                Control.Focus();
                _tim.Start();
            }

            /// <summary>
            /// Stops first so the balloon is closed once per request rather than on every interval.
            /// </summary>
            private void _tim_Tick(object sender, EventArgs e)
            {
                _tim.Stop();
                _balloon.CloseBalloon();
                _balloon.RemoveAll();
            }

            /// <summary>
            /// Drops the registration made by SetBalloonText whenever the balloon closes.
            /// </summary>
            private void _balloon_BalloonClosing(object sender, System.ComponentModel.CancelEventArgs e)
            {
                _balloon.Remove(Control);
            }

            /// <summary>
            /// The timer is unhooked and disposed before the balloon is closed, so no later tick
            /// touches a disposed balloon.
            /// </summary>
            protected override void Disposing()
            {
                base.Disposing();
                if (_balloon != null)
                {
                    _tim.Tick -= _tim_Tick;
                    _tim.Dispose();
                    _balloon.CloseBalloon();
                    _balloon.RemoveAll();
                    _balloon.BalloonClosing -= _balloon_BalloonClosing;
                    _balloon.Dispose();
                }
            }

            /// <summary>
            /// Passes the current text as the sender argument, not the control.
            /// </summary>
            private void raise()
            {
                Handler?.Invoke(Control.Text, EventArgs.Empty);
            }

            private void Txt_TextChanged(object sender, EventArgs e)
            {
                AC.Action.Text = Control.Text;
            }

            private void Txt_LostFocus(object sender, EventArgs e)
            {
                raise();
            }

            /// <summary>
            /// Enter always reports first; with TabNext set, a Tab keystroke is then sent, and
            /// SendWait waits until it is processed, moving focus to the next control.
            /// </summary>
            private void Txt_EnterUp(object sender, EventArgs e)
            {
                var tb = Control;

                raise();
                if (((AC as ActionControlTextBox).Events & TextBoxEvents.TabNext) != 0)
                {
                    SendKeys.SendWait("\t");
                }
            }

            private void rd_Focus(object sender, EventArgs e)
            {
                Control.Focus();
            }

            private void rd_TextUpdated(object sender, EventArgs e)
            {
                Control.Text = AC.Action.Text;
            }

            /// <summary>
            /// Used for ShowActions' first input: focus plus select-all, so typing replaces the
            /// whole text.
            /// </summary>
            public override void Focus()
            {
                base.Focus();
                var tb = Control as TextBox;
                Control.Focus();
                tb.SelectAll();
            }
        }

        private class SideBarCreator_NUD : SideBarCreatorBase
        {
            public override bool CreateControl(ActionControlBase a, MagicPanel pnl)
            {
                base.CreateControl(a, pnl);
                var ancn = (ActionControlNUD) a;

                var nu = new NudStd {MinValue = ancn.Min, MaxValue = ancn.Max};

                Control = nu;
                nu.Width = ancn.Width;
                // A failed parse leaves vsl at 0: "12" gives 12, while "" or "abc" gives 0.
                int.TryParse(a.Action.Text, out var vsl);
                nu.Value = vsl;
                nu.AccessibleName = a.ID;
                nu.Location = new Point(pnl.X, pnl.Y);
                pnl.Y += GetHeight(Control);
                pnl.X = X;
                return true;
            }

            /// <summary>
            /// Two-way sync: value changes in the UI update the action text and are reported, and
            /// ValueUpdated pushes the action text back into the control.
            /// </summary>
            protected override void setEvents(IComponent ic, Action a, EventHandler hndl, bool On)
            {
                base.setEvents(ic, a, hndl, On);
                var tb = Control as IntegerInput;
                var acntb = AC as ActionControlNUD;
                if (On)
                {
                    tb.ValueChanged += tb_ValueChanged;
                    acntb.ValueUpdated += rd_ValueUpdated;
                    return;
                }

                tb.ValueChanged -= tb_ValueChanged;
                acntb.ValueUpdated -= rd_ValueUpdated;
            }

            /// <summary>
            /// int.Parse throws FormatException if Action.Text is not an integer, so the text must
            /// be numeric whenever ValueUpdated fires.
            /// </summary>
            private void rd_ValueUpdated(object sender, EventArgs e)
            {
                (Control as IntegerInput).Value = int.Parse(AC.Action.Text);
            }

            private void tb_ValueChanged(object sender, EventArgs e)
            {
                var tb = Control as IntegerInput;
                // The action text is updated before raise, so the handler finds the new value in
                // the action as well as in the Control.Text it receives.
                AC.Action.Text = tb.Value.ToString();
                raise();
            }

            private void raise()
            {
                Handler?.Invoke(Control.Text, EventArgs.Empty);
            }

            public override void Focus()
            {
                base.Focus();
                Control.Focus();
            }
        }

        private class SideBarCreator_Label : SideBarCreatorBase
        {
            public override bool CreateControl(ActionControlBase a, MagicPanel pnl)
            {
                base.CreateControl(a, pnl);
                var tb = new LabelX();

                Control = tb;
                tb.Text = a.Action.Text;

                // Width fits the measured text exactly; the height of 25 matches the row floor
                // used by GetHeight.
                tb.Size = new Size(MeasureText(pnl.CreateGraphics(), pnl.Font, tb.Text), HeaderHeight + 5);
                tb.Location = new Point(pnl.X, pnl.Y);
                tb.TextAlignment = StringAlignment.Near;
                tb.TextLineAlignment = StringAlignment.Center;
                // Y is left alone, so the next control shares this row 5 pixels further right;
                // ShowActions later widens labels and shifts that neighbour. Example: a label at X
                // 6 measuring 48 puts the next control at X 59.
                pnl.X += tb.Size.Width + 5;
                return true;
            }
        }

        private class SideBarCreator_Radio : SideBarCreatorBase
        {
            /// <summary>
            /// True while a change from the action control is being applied, so bb_Click does not
            /// report it as user input.
            /// </summary>
            private bool _acr;

            public override bool CreateControl(ActionControlBase a, MagicPanel pnl)
            {
                base.CreateControl(a, pnl);
                // Width leaves 16 pixels of the panel free.
                var tb = new RadioButton
                {
                    Checked = (a as ActionControlRadio).Checked,
                    BackColor = Color.Transparent,
                    Text = a.Action.Text,
                    Width = pnl.Width - 16
                };

                if (a.Action.Image != null)
                {
                    tb.Image = a.Action.Image;
                    tb.ImageAlign = ContentAlignment.MiddleLeft;
                    tb.TextImageRelation = TextImageRelation.ImageBeforeText;
                    // With an image, the height is 1.5 times the image height, truncated: 16 gives
                    // 24, 15 gives 22.
                    tb.Height = (int) (a.Action.Image.Height * 1.5);
                }

                // Always at the margin (6), with each radio on its own row.
                tb.Location = new Point(6, pnl.Y);
                tb.AccessibleName = a.ID;
                pnl.Y += tb.Height;
                pnl.X = X;
                Control = tb;
                return true;
            }

            protected override void setEvents(IComponent ic, Action a, EventHandler hndl, bool On)
            {
                base.setEvents(ic, a, hndl, On);
                var tb = Control as RadioButton;
                var acntb = AC as ActionControlRadio;
                if (On)
                {
                    tb.CheckedChanged += bb_Click;
                    acntb.CheckedChange += acr_CheckedChange;
                    return;
                }

                tb.CheckedChanged -= bb_Click;
                acntb.CheckedChange -= acr_CheckedChange;
            }

            /// <summary>
            /// When the action reports unchecked, every RadioButton in the same panel is unchecked,
            /// not only this one; when it reports checked, WinForms with AutoCheck on unchecks the
            /// siblings, and their CheckedChanged handlers write false to their action controls.
            /// </summary>
            private void acr_CheckedChange(object sender, EventArgs e)
            {
                _acr = true;
                var tb = Control as RadioButton;
                var ar = AC as ActionControlRadio;
                tb.Checked = ar.Checked;
                if (!ar.Checked)
                {
                    foreach (Control c in tb.Parent.Controls)
                    {
                        if (c is RadioButton button)
                        {
                            button.Checked = false;
                        }
                    }
                }

                _acr = false;
            }

            /// <summary>
            /// Every change is written to the action control, but Handler fires only when this
            /// radio becomes checked by the user; unchecks and changes applied from the action
            /// control are not reported.
            /// </summary>
            private void bb_Click(object sender, EventArgs e)
            {
                var tb = Control as RadioButton;
                (AC as ActionControlRadio).Checked = tb.Checked;
                if (!tb.Checked)
                {
                    return;
                }

                if (!_acr)
                {
                    Handler?.Invoke(Control, EventArgs.Empty);
                }
            }
        }

        private class SideBarCreator_Button : SideBarCreatorBase
        {
            private bool click_Handled;
            private System.Windows.Forms.Timer _tim;

            public override bool CreateControl(ActionControlBase actionControl, MagicPanel panel)
            {
                base.CreateControl(actionControl, panel);

                var button = new ButtonX();

                if (actionControl.Action.Image != null)
                {
                    // Image buttons are 21x21 with no text; text buttons are 65x21.
                    button.Size = new Size(21, 21);
                    button.Image = actionControl.Action.Image;
                    button.Text = "";
                }
                else
                {
                    button.Size = new Size(65, 21);
                    button.Text = actionControl.Action.Text;
                }

                if (!string.IsNullOrEmpty(actionControl.Action.ToolTipText))
                {
                    button.Tooltip = actionControl.Action.ToolTipText;
                }

                // A text button that starts a row jumps to the right edge: a 200-wide panel gives
                // X = 200 - 6 - 65 = 129.
                if (actionControl.Action.Image == null && panel.X == X)
                {
                    panel.X = panel.Width - X - button.Width;
                }

                button.Location = new Point(panel.X, panel.Y);

                // The anchor comes from the action control for text buttons and for the two named
                // categories; an action control that is not an ActionControlButton gets None.
                if (actionControl.Action.Image == null ||
                    actionControl.Category == "Placement_options" ||
                    actionControl.Category == "Coordinate_system")
                {
                    button.Anchor = (actionControl as ActionControlButton)?.GetAnchorStylesByCategory() ?? AnchorStyles.None;
                }

                // Right-anchored buttons fill the row leftwards: from 129 the next one starts at
                // 129 - 65 - 4 = 60; others move right by width + 4. Y does not move, so buttons
                // share a row.
                if (button.Anchor.HasFlag(AnchorStyles.Right))
                {
                    panel.X -= button.Width + PanelAddOnHeight;
                }
                else
                {
                    panel.X += button.Width + PanelAddOnHeight;
                }

                Control = button;
                button.ColorTable = eButtonColor.BlueOrb;
                return true;
            }

            protected override void setEvents(IComponent ic, Action a, EventHandler hndl, bool On)
            {
                base.setEvents(ic, a, hndl, On);
                var tb = Control as ButtonX;
                if (On)
                {
                    tb.Click += bb_Click;
                    return;
                }

                tb.Click -= bb_Click;
            }

            /// <summary>
            /// Debounce: each click throws away any pending timer and starts a new 200 ms one, so
            /// clicks at 0 and 150 ms give one Handler call at about 350 ms.
            /// </summary>
            private void run()
            {
                if (_tim != null)
                {
                    DisposeTim();
                }

                _tim = new System.Windows.Forms.Timer
                {
                    Interval = 200
                };
                _tim.Tick += _tim_Tick;
                _tim.Enabled = true;
            }

            /// <summary>
            /// The timer is disposed before invoking so it fires once; Handler gets the action
            /// control as sender.
            /// </summary>
            private void _tim_Tick(object sender, EventArgs e)
            {
                if (_tim != null)
                {
                    DisposeTim();
                }

                Handler?.Invoke(AC, EventArgs.Empty);
            }

            private void DisposeTim()
            {
                if (_tim == null)
                {
                    return;
                }

                _tim.Enabled = false;
                _tim.Tick -= _tim_Tick;
                _tim.Dispose();
                _tim = null;
            }

            /// <summary>
            /// click_Handled skips run only when true, and it is reset after every click.
            /// </summary>
            private void bb_Click(object sender, EventArgs e)
            {
                if (!click_Handled)
                {
                    run();
                }

                click_Handled = false;
            }
        }

        private class SideBarCreator_Check : SideBarCreatorBase
        {
            public override bool CreateControl(ActionControlBase a, MagicPanel pnl)
            {
                base.CreateControl(a, pnl);
                // AutoSize can replace the 60x21 size with one that fits the text.
                var tb = new CheckBoxX
                {
                    AutoSize = true, Checked = (bool) ((ActionControlRadio) a as ActionControlCheck)?.Checked, Size = new Size(60, 21), Text = a.Action.Text
                };

                tb.Location = new Point(pnl.X, pnl.Y);
                tb.AccessibleName = a.ID;
                // X moves past the box plus 5 while Y stays, so checks line up on one row.
                pnl.X += tb.Width + 5;
                Control = tb;
                return true;
            }

            protected override void setEvents(IComponent ic, Action a, EventHandler hndl, bool On)
            {
                base.setEvents(ic, a, hndl, On);
                var tb = Control as CheckBoxX;
                if (On)
                {
                    tb.CheckedChanged += bb_Click;
                    return;
                }

                tb.CheckedChanged -= bb_Click;
            }

            /// <summary>
            /// Handler fires on every change, checked or unchecked, with the action control as
            /// sender.
            /// </summary>
            private void bb_Click(object sender, EventArgs e)
            {
                (AC as ActionControlCheck).Checked = ((CheckBoxX) sender).Checked;
                Handler?.Invoke(AC, EventArgs.Empty);
            }
        }

        private class SideBarCreator_Combo : SideBarCreatorBase
        {
            public override bool CreateControl(ActionControlBase a, MagicPanel pnl)
            {
                base.CreateControl(a, pnl);
                var ac = a as ActionControlCombo;

                var tb = new ComboBoxEx
                {
                    Style = eDotNetBarStyle.Office2007,
                    DrawMode = DrawMode.OwnerDrawFixed,
                    FormattingEnabled = true,
                    ItemHeight = 14,
                    Location = new Point(pnl.X, pnl.Y),
                    AccessibleName = a.ID
                };

                // Y moves by the combo's height plus 3, and X is reset, so the combo ends its row.
                pnl.Y += tb.Height + 3;

                LoadComboItem(tb, ac);
                // DropDownList makes the combo pick-only; setEvents then follows the selection
                // instead of typed text.
                if (ac.DropDownList)
                {
                    tb.DropDownStyle = ComboBoxStyle.DropDownList;
                }

                Control = tb;
                pnl.X = X;
                return true;
            }

            protected override void setEvents(IComponent ic, Action a, EventHandler hndl, bool On)
            {
                base.setEvents(ic, a, hndl, On);
                var cmbox = Control as ComboBox;
                var acmb = AC as ActionControlCombo;
                if (On)
                {
                    // Editable combos report typing through TextChanged and KeyDown; pick-only
                    // combos sync the selection both ways; item list changes are followed in both
                    // cases.
                    if (!acmb.DropDownList)
                    {
                        cmbox.KeyDown += ComboBoxEx_KeyDown;
                        cmbox.TextChanged += ComboBoxEx_TextChanged;
                    }
                    else
                    {
                        acmb.SelectedItemChanged += acm_SelectedItemChanged;
                        cmbox.SelectedValueChanged += t_SelectedIndexChanged;
                    }

                    acmb.ItemListChanged += acm_ItemListChanged;
                    return;
                }

                if (!acmb.DropDownList)
                {
                    cmbox.KeyDown -= ComboBoxEx_KeyDown;
                    cmbox.TextChanged -= ComboBoxEx_TextChanged;
                }
                else
                {
                    acmb.SelectedItemChanged -= acm_SelectedItemChanged;
                    cmbox.SelectedValueChanged -= t_SelectedIndexChanged;
                }

                acmb.ItemListChanged -= acm_ItemListChanged;
            }

            /// <summary>
            /// Items are wrapped in UIComboObj with their ToString as display text; the selection
            /// is restored by matching GetHashCode against the action's SelectedItem, so when
            /// several items match, the last one stays selected.
            /// </summary>
            private void LoadComboItem(ComboBox ct, ActionControlCombo acmb)
            {
                var id = 0;
                if (acmb.SelectedItem != null)
                {
                    id = acmb.SelectedItem.GetHashCode();
                }

                using (ct.CreateGraphics())
                {
                    ct.Items.Clear();
                    foreach (var o in acmb.Items)
                    {
                        var uco = new UIComboObj(o, o.ToString());
                        ct.Items.Add(uco);
                        if (o.GetHashCode() == id)
                        {
                            ct.SelectedItem = uco;
                        }
                    }
                }
            }

            private void ComboBoxEx_TextChanged(object sender, EventArgs e)
            {
                var arg = new CmInfoEventArgs();
                cmbChanged(sender, arg);
            }

            /// <summary>
            /// Every key press reports the current text; only Return sets Enter, so the handler can
            /// tell a confirmation from plain typing.
            /// </summary>
            private void ComboBoxEx_KeyDown(object sender, KeyEventArgs e)
            {
                var arg = new CmInfoEventArgs();
                if (e.KeyCode == Keys.Return)
                {
                    arg.Enter = true;
                }

                cmbChanged(sender, arg);
            }

            /// <summary>
            /// The action text is updated first; Handler then gets the text as sender together with
            /// the CmInfoEventArgs.
            /// </summary>
            private void cmbChanged(object sender, CmInfoEventArgs E)
            {
                AC.Action.Text = Control.Text;
                Handler?.Invoke(Control.Text, E);
            }

            /// <summary>
            /// cmbChanged runs before SelectedItem is written back, so the handler sees the new
            /// text while the action control still holds the previous SelectedItem.
            /// </summary>
            private void t_SelectedIndexChanged(object sender, EventArgs e)
            {
                var cb = sender as ComboBox;
                cmbChanged(this, new CmInfoEventArgs());
                if (cb.SelectedItem is UIComboObj selected)
                {
                    (AC as ActionControlCombo).SelectedItem = selected.Data;
                }
            }

            /// <summary>
            /// Rebuilds the list from the action control that raised the event; LoadComboItem also
            /// restores its selection.
            /// </summary>
            private void acm_ItemListChanged(object sender, EventArgs e)
            {
                var acmb = sender as ActionControlCombo;
                var tb = Control as ComboBox;

                tb.Items.Clear();
                LoadComboItem(Control as ComboBox, acmb);
            }

            /// <summary>
            /// Same hash-code matching as LoadComboItem; with no match, the UI selection stays as
            /// it was.
            /// </summary>
            private void acm_SelectedItemChanged(object sender, EventArgs e)
            {
                var acmb = sender as ActionControlCombo;
                int id = 0;
                if (acmb.SelectedItem != null)
                {
                    id = acmb.SelectedItem.GetHashCode();
                }

                var tb = Control as ComboBox;
                foreach (UIComboObj it in tb.Items)
                {
                    if (it.Data.GetHashCode() == id)
                    {
                        tb.SelectedItem = it;
                    }
                }
            }
        }

        private class SideBarCreator_PictureBox : SideBarCreatorBase
        {
            public override bool CreateControl(ActionControlBase a, MagicPanel pnl)
            {
                base.CreateControl(a, pnl);
                var ac = a as ActionControlPictureBox;
                // Without an image nothing is built: the false return keeps ShowActions from
                // adding a control, and X does not move.
                if (ac?.Action?.Image == null)
                {
                    return false;
                }

                var tb = new PictureBox {Size = new Size(21, 21), Image = ac.Action.Image, Location = new Point(pnl.X, pnl.Y)};

                // Same row; the next control starts 26 pixels further right (21 + 5).
                pnl.X += tb.Width + 5;

                // The tooltip comes from the action control's own ToolTip, not from the shared
                // SuperTooltip.
                ac.ToolTip.SetToolTip(tb, ac.Action.ToolTipText);
                Control = tb;
                return true;
            }
        }

        #endregion
    }
}
