// Replacement of the DevComponents DotNetBar library, written from the Harness parts' callers: the wizard control,
// its pages and its page-change events. Back/Next move between pages, Finish and Cancel raise their events.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>One page of a wizard: title, description and which footer buttons it allows.</summary>
    public class WizardPage : Panel
    {
        private string _title, _description;

        public string PageTitle
        {
            get => _title;
            set { _title = value; (Parent?.Parent as Wizard)?.UpdateHeader(); }
        }

        public string PageDescription
        {
            get => _description;
            set { _description = value; (Parent?.Parent as Wizard)?.UpdateHeader(); }
        }

        public Image PageHeaderImage { get; set; }
        public eWizardButtonState BackButtonEnabled { get; set; }
        public eWizardButtonState BackButtonVisible { get; set; }
        public eWizardButtonState NextButtonEnabled { get; set; }
        public eWizardButtonState NextButtonVisible { get; set; }
        public eWizardButtonState FinishButtonEnabled { get; set; }
        public eWizardButtonState CancelButtonVisible { get; set; }
        public eWizardButtonState CancelButtonEnabled { get; set; }
        public eWizardButtonState HelpButtonVisible { get; set; }
        /// <summary>
        /// AntiAlias and ColorSchemeStyle are only stored here. The three ElementStyle objects are
        /// created but nothing in this stub paints with them, whereas in DotNetBar they set how the
        /// page is drawn.
        /// </summary>
        public bool AntiAlias { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public bool InteriorPage { get; set; } = true;

        public event CancelEventHandler NextButtonClick;
        public event CancelEventHandler BackButtonClick;
        public event WizardCancelPageChangeEventHandler BeforePageDisplayed;
        public event WizardPageChangeEventHandler AfterPageDisplayed;

        internal bool RaiseNext() { var e = new CancelEventArgs(); NextButtonClick?.Invoke(this, e); return !e.Cancel; }
        internal bool RaiseBack() { var e = new CancelEventArgs(); BackButtonClick?.Invoke(this, e); return !e.Cancel; }
        internal void RaiseBeforeDisplayed(WizardCancelPageChangeEventArgs e) => BeforePageDisplayed?.Invoke(this, e);
        internal void RaiseAfterDisplayed(WizardPageChangeEventArgs e) => AfterPageDisplayed?.Invoke(this, e);
    }

    /// <summary>The pages of a wizard, in order.</summary>
    public class WizardPageCollection : CollectionBase
    {
        private readonly Wizard _wizard;
        internal WizardPageCollection(Wizard wizard) { _wizard = wizard; }

        public WizardPage this[int index] => (WizardPage)List[index];
        public int Add(WizardPage page) => List.Add(page);
        public void AddRange(WizardPage[] pages) { foreach (WizardPage p in pages) Add(p); }
        public void Insert(int index, WizardPage page) => List.Insert(index, page);
        public void Remove(WizardPage page) => List.Remove(page);
        public bool Contains(WizardPage page) => List.Contains(page);
        public int IndexOf(WizardPage page) => List.IndexOf(page);

        protected override void OnInsertComplete(int index, object value) => _wizard.PageAdded((WizardPage)value);
        protected override void OnRemoveComplete(int index, object value) => _wizard.PageRemoved((WizardPage)value);
    }

    public enum eWizardPageChangeSource { Code, BackButton, NextButton }

    public class WizardPageChangeEventArgs : EventArgs
    {
        public WizardPageChangeEventArgs(WizardPage newPage, WizardPage oldPage, eWizardPageChangeSource source)
        {
            NewPage = newPage; OldPage = oldPage; PageChangeSource = source;
        }

        public WizardPage NewPage { get; protected set; }
        public WizardPage OldPage { get; }
        public eWizardPageChangeSource PageChangeSource { get; }
    }

    public class WizardCancelPageChangeEventArgs : WizardPageChangeEventArgs
    {
        public WizardCancelPageChangeEventArgs(WizardPage newPage, WizardPage oldPage, eWizardPageChangeSource source)
            : base(newPage, oldPage, source) { }

        public bool Cancel { get; set; }

        /// <summary>A handler may send the wizard to another page.</summary>
        public new WizardPage NewPage
        {
            get => base.NewPage;
            set => base.NewPage = value;
        }
    }

    public delegate void WizardPageChangeEventHandler(object sender, WizardPageChangeEventArgs e);
    public delegate void WizardCancelPageChangeEventHandler(object sender, WizardCancelPageChangeEventArgs e);

    /// <summary>Shows one page at a time under a header, with Back/Next/Finish/Cancel/Help buttons in the footer.</summary>
    public class Wizard : UserControl
    {
        private readonly Panel _header = new Panel { Dock = DockStyle.Top, Height = 60 };
        private readonly Panel _footer = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        private readonly Panel _body = new Panel { Dock = DockStyle.Fill };
        private readonly Label _caption = new Label { AutoSize = false, Location = new Point(10, 6), Height = 20 };
        private readonly Label _description = new Label { AutoSize = false, Location = new Point(24, 28), Height = 28 };
        private readonly PictureBox _headerImage = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private readonly Button _back = new Button { Text = "< Back" };
        private readonly Button _next = new Button { Text = "Next >" };
        private readonly Button _finish = new Button { Text = "Finish" };
        private readonly Button _cancel = new Button { Text = "Cancel" };
        private readonly Button _help = new Button { Text = "Help", Visible = false };
        private WizardPage _selected;

        public Wizard()
        {
            WizardPages = new WizardPageCollection(this);
            _caption.Font = new Font(Font, FontStyle.Bold);
            _header.Controls.AddRange(new Control[] { _caption, _description, _headerImage });
            _header.Paint += (s, e) => HeaderStyle.PaintBackground(e.Graphics, _header.ClientRectangle);
            _footer.Paint += (s, e) => FooterStyle.PaintBackground(e.Graphics, _footer.ClientRectangle);
            _footer.Controls.AddRange(new Control[] { _help, _back, _next, _finish, _cancel });
            Controls.Add(_body);
            Controls.Add(_footer);
            Controls.Add(_header);
            _back.Click += (s, e) => NavigateBack();
            _next.Click += (s, e) => NavigateNext();
            _finish.Click += (s, e) => FinishButtonClick?.Invoke(this, new CancelEventArgs());
            _cancel.Click += (s, e) => CancelButtonClick?.Invoke(this, new CancelEventArgs());
            _help.Click += (s, e) => HelpButtonClick?.Invoke(this, new CancelEventArgs());
            LayoutParts();
        }

        /// <summary>Licence key as the designer writes it: a plain value, nothing checks it.</summary>
        public string LicenseKey { get; set; }

        public WizardPageCollection WizardPages { get; }
        public ElementStyle HeaderStyle { get; } = new ElementStyle();
        public ElementStyle FooterStyle { get; } = new ElementStyle();
        /// <summary>
        /// ButtonStyle is stored and never read in this stub, so the footer keeps plain Windows
        /// Forms buttons whatever value is set, whereas DotNetBar draws its wizard buttons in the
        /// chosen style.
        /// </summary>
        public eWizardStyle ButtonStyle { get; set; }
        public eWizardFormAcceptButton FormAcceptButton { get; set; }

        public Font HeaderCaptionFont { get => _caption.Font; set => _caption.Font = value; }
        public Font HeaderDescriptionFont { get => _description.Font; set => _description.Font = value; }
        public int HeaderDescriptionIndent { get => _description.Left; set { _description.Left = value; LayoutParts(); } }
        public int HeaderHeight { get => _header.Height; set { _header.Height = value; LayoutParts(); } }
        public Image HeaderImage { get => _headerImage.Image; set => _headerImage.Image = value; }
        public Size HeaderImageSize { get => _headerImage.Size; set { _headerImage.Size = value; LayoutParts(); } }
        public bool HeaderImageVisible { get => _headerImage.Visible; set => _headerImage.Visible = value; }

        public string BackButtonText { get => _back.Text; set => _back.Text = value; }
        public string NextButtonText { get => _next.Text; set => _next.Text = value; }
        public string FinishButtonText { get => _finish.Text; set => _finish.Text = value; }
        public string CancelButtonText { get => _cancel.Text; set => _cancel.Text = value; }
        public string HelpButtonText { get => _help.Text; set => _help.Text = value; }
        public int BackButtonWidth { get => _back.Width; set { _back.Width = value; LayoutParts(); } }
        public int NextButtonWidth { get => _next.Width; set { _next.Width = value; LayoutParts(); } }
        public int FinishButtonWidth { get => _finish.Width; set { _finish.Width = value; LayoutParts(); } }
        public int CancelButtonWidth { get => _cancel.Width; set { _cancel.Width = value; LayoutParts(); } }
        public int BackButtonTabIndex { get => _back.TabIndex; set => _back.TabIndex = value; }
        public int NextButtonTabIndex { get => _next.TabIndex; set => _next.TabIndex = value; }
        public int FinishButtonTabIndex { get => _finish.TabIndex; set => _finish.TabIndex = value; }
        public int CancelButtonTabIndex { get => _cancel.TabIndex; set => _cancel.TabIndex = value; }
        public bool NextButtonTabStop { get => _next.TabStop; set => _next.TabStop = value; }
        public bool HelpButtonTabStop { get => _help.TabStop; set => _help.TabStop = value; }
        public bool HelpButtonVisible { get => _help.Visible; set => _help.Visible = value; }

        public event WizardCancelPageChangeEventHandler WizardPageChanging;
        public event WizardPageChangeEventHandler WizardPageChanged;
        public event CancelEventHandler FinishButtonClick;
        public event CancelEventHandler CancelButtonClick;
        public event CancelEventHandler HelpButtonClick;

        public WizardPage SelectedPage
        {
            get => _selected;
            set => ChangePage(value, eWizardPageChangeSource.Code);
        }

        public int SelectedPageIndex
        {
            get => _selected == null ? -1 : WizardPages.IndexOf(_selected);
            set => SelectedPage = value >= 0 && value < WizardPages.Count ? WizardPages[value] : null;
        }

        /// <summary>Goes to the next page unless the page's or the wizard's handlers cancel.</summary>
        public bool NavigateNext()
        {
            int i = SelectedPageIndex;
            if (i < 0 || i + 1 >= WizardPages.Count || !_selected.RaiseNext()) return false;
            return ChangePage(WizardPages[i + 1], eWizardPageChangeSource.NextButton);
        }

        /// <summary>Goes to the previous page unless the handlers cancel.</summary>
        public bool NavigateBack()
        {
            int i = SelectedPageIndex;
            if (i <= 0 || !_selected.RaiseBack()) return false;
            return ChangePage(WizardPages[i - 1], eWizardPageChangeSource.BackButton);
        }

        private bool ChangePage(WizardPage page, eWizardPageChangeSource source)
        {
            if (page == _selected) return true;
            WizardPage old = _selected;
            var changing = new WizardCancelPageChangeEventArgs(page, old, source);
            WizardPageChanging?.Invoke(this, changing);
            if (changing.Cancel) return false;
            page = changing.NewPage;
            page?.RaiseBeforeDisplayed(changing);
            if (changing.Cancel) return false;
            _selected = page;
            foreach (WizardPage p in WizardPages) p.Visible = p == page;
            UpdateHeader();
            var changed = new WizardPageChangeEventArgs(page, old, source);
            page?.RaiseAfterDisplayed(changed);
            WizardPageChanged?.Invoke(this, changed);
            return true;
        }

        internal void PageAdded(WizardPage page)
        {
            page.Dock = DockStyle.Fill;
            page.Visible = _selected == null;
            _body.Controls.Add(page);
            if (_selected == null) { _selected = page; UpdateHeader(); }
        }

        internal void PageRemoved(WizardPage page)
        {
            _body.Controls.Remove(page);
            if (page == _selected) { _selected = null; if (WizardPages.Count > 0) SelectedPage = WizardPages[0]; else UpdateHeader(); }
        }

        /// <summary>Shows the selected page's title and sets the footer buttons from its states.</summary>
        internal void UpdateHeader()
        {
            _caption.Text = _selected?.PageTitle ?? "";
            _description.Text = _selected?.PageDescription ?? "";
            if (_selected?.PageHeaderImage != null) _headerImage.Image = _selected.PageHeaderImage;
            int i = SelectedPageIndex, n = WizardPages.Count;
            Apply(_back, _selected?.BackButtonEnabled, _selected?.BackButtonVisible, i > 0);
            Apply(_next, _selected?.NextButtonEnabled, _selected?.NextButtonVisible, i >= 0 && i + 1 < n);
            Apply(_finish, _selected?.FinishButtonEnabled, null, i == n - 1);
            Apply(_cancel, _selected?.CancelButtonEnabled, _selected?.CancelButtonVisible, true);
            if (FindForm() is Form f && FormAcceptButton == eWizardFormAcceptButton.Finish) f.AcceptButton = _finish;
        }

        private static void Apply(Button b, eWizardButtonState? enabled, eWizardButtonState? visible, bool auto)
        {
            b.Enabled = Resolve(enabled, auto);
            b.Visible = Resolve(visible, true);
        }

        private static bool Resolve(eWizardButtonState? s, bool auto)
            => s == eWizardButtonState.True || (s != eWizardButtonState.False && auto);

        private void LayoutParts()
        {
            int x = _footer.Width - 8;
            foreach (Button b in new[] { _cancel, _finish, _next, _back, _help })
            {
                x -= b.Width;
                b.Location = new Point(x, (_footer.Height - b.Height) / 2);
                b.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                x -= 6;
            }
            _headerImage.Location = new Point(_header.Width - _headerImage.Width - 6, Math.Max(0, (_header.Height - _headerImage.Height) / 2));
            _caption.Width = Math.Max(0, _headerImage.Left - _caption.Left - 4);
            _description.Width = Math.Max(0, _headerImage.Left - _description.Left - 4);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutParts();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            UpdateHeader();
        }
    }
}
