// The program's wizard form: a FlexForm around the DotNetBar wizard whose pages are made from user controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.Primitives.Wizards.Events;

namespace QUADATO.Harness.Primitives.Wizards
{
    /// <summary>A wizard page's user control, its title and description and the text of the Next button on it.</summary>
    public class WizardStdPageConfig
    {
        public WizardStdPageConfig(Control control, string pageTitle, string pageDescription)
        {
            Control = control;
            PageTitle = pageTitle;
            PageDescription = pageDescription;
        }

        public Control Control { get; }
        public string PageTitle { get; set; }
        public string PageDescription { get; set; }

        /// <summary>The Next button's text while this page shows; null keeps the default text.</summary>
        public string NextButtonText { get; set; }
    }

    /// <summary>A page that can be asked to stop its running job when the wizard is cancelled.</summary>
    public interface ICancelablePage
    {
        bool IsCanceled { get; set; }
    }

    /// <summary>
    /// A wizard dialog: each page holds one user control (<see cref="AddPageFromControl"/>); <see cref="OnPageChanging"/>
    /// may stop a page change, <see cref="OnPageChanged"/> follows it, Finish closes with OK and Cancel with Cancel.
    /// </summary>
    public class WizardStd : FlexForm
    {
        /// <summary>The wizard control (derived forms style its header and footer and navigate it).</summary>
        protected readonly Wizard wizard1 = new Wizard { Dock = DockStyle.Fill };

        /// <summary>Cleared by a derived wizard while it changes pages itself (its page-change handlers then do nothing).</summary>
        protected bool _enablePageChangingEvent = true;
        private readonly HelpProvider _help = new HelpProvider();
        private string _defaultNextText;

        public WizardStd()
        {
            ClientSize = new Size(560, 420);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(wizard1);
            ControlUtils.SetWizardTo2007(wizard1);
            _defaultNextText = wizard1.NextButtonText;
            wizard1.WizardPageChanging += Wizard_PageChanging;
            wizard1.WizardPageChanged += Wizard_PageChanged;
            wizard1.FinishButtonClick += (s, e) => { OnFinish(s, e); if (!e.Cancel) { if (DialogResult == DialogResult.None) DialogResult = DialogResult.OK; Close(); } };
            wizard1.CancelButtonClick += (s, e) => { OnCancel(s, e); if (!e.Cancel) { DialogResult = DialogResult.Cancel; Close(); } };
            wizard1.HelpButtonClick += (s, e) => Help.ShowHelp(this, _help.HelpNamespace, HelpNavigator.Topic, _help.GetHelpKeyword(this));
        }

        /// <param name="title">The window title.</param>
        /// <param name="caption">The header caption of every page that has no title of its own.</param>
        /// <param name="image">The header image.</param>
        /// <param name="helpKeyword">The help topic of the Help button.</param>
        public WizardStd(string title, string caption, Image image, string helpKeyword) : this()
        {
            Text = title;
            HeaderCaption = caption;
            wizard1.HeaderImage = image;
            InitHelp(helpKeyword);
        }

        /// <summary>The caption shown for pages added without a title.</summary>
        public string HeaderCaption { get; set; }

        public Wizard Wizard => wizard1;

        /// <summary>The user control of the page shown now.</summary>
        public Control ActiveUserControl => wizard1.SelectedPage?.Controls.Cast<Control>().FirstOrDefault();

        public string NextButtonText
        {
            get => wizard1.NextButtonText;
            set => wizard1.NextButtonText = value ?? _defaultNextText;
        }

        public bool HelpButtonVisible
        {
            get => wizard1.HelpButtonVisible;
            set => wizard1.HelpButtonVisible = value;
        }

        public bool BackButtonVisible { get => Get(p => p.BackButtonVisible); set => Set((p, v) => p.BackButtonVisible = v, value); }
        public bool FinishButtonVisible { get => _finishVisible; set { _finishVisible = value; Set((p, v) => p.FinishButtonEnabled = v, value); } }
        public bool CancelButtonVisible { get => Get(p => p.CancelButtonVisible); set => Set((p, v) => p.CancelButtonVisible = v, value); }

        private bool _finishVisible = true;
        private bool _enableBack = true;

        /// <summary>Whether the Back button may be used, on every page (also pages added later).</summary>
        public bool EnableBack
        {
            get => _enableBack;
            set { _enableBack = value; Set((p, v) => p.BackButtonEnabled = v, value); }
        }

        /// <summary>Enables or disables Next and Finish on the page shown now.</summary>
        public bool EnableNextFinish
        {
            get => wizard1.SelectedPage == null || wizard1.SelectedPage.NextButtonEnabled != eWizardButtonState.False;
            set
            {
                WizardPage p = wizard1.SelectedPage;
                if (p == null) return;
                p.NextButtonEnabled = value ? eWizardButtonState.True : eWizardButtonState.False;
                p.FinishButtonEnabled = value && _finishVisible ? eWizardButtonState.True : eWizardButtonState.False;
                wizard1.Refresh();
            }
        }

        private bool Get(Func<WizardPage, eWizardButtonState> f)
            => wizard1.WizardPages.Count == 0 || f(wizard1.WizardPages[0]) != eWizardButtonState.False;

        private void Set(Action<WizardPage, eWizardButtonState> f, bool value)
        {
            foreach (WizardPage p in wizard1.WizardPages) f(p, value ? eWizardButtonState.True : eWizardButtonState.False);
            wizard1.Refresh();
        }

        /// <summary>Sets the help topic of the form and of its Help button.</summary>
        public void InitHelp(string helpKeyword)
        {
            if (string.IsNullOrEmpty(helpKeyword)) return;
            _help.SetHelpKeyword(this, helpKeyword);
            _help.SetHelpNavigator(this, HelpNavigator.Topic);
            _help.SetShowHelp(this, true);
        }

        /// <summary>Adds a page that shows <paramref name="control"/> (filling the page).</summary>
        public WizardPage AddPageFromControl(Control control, string title, string description)
        {
            var page = new WizardPage
            {
                PageTitle = string.IsNullOrEmpty(title) ? HeaderCaption : title,
                PageDescription = description,
                BackColor = BackColor
            };
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            page.NextButtonClick += OnNext;
            if (!_finishVisible) page.FinishButtonEnabled = eWizardButtonState.False;
            if (!_enableBack) page.BackButtonEnabled = eWizardButtonState.False;
            wizard1.WizardPages.Add(page);
            return page;
        }

        public bool NavigateNext() => wizard1.NavigateNext();

        public bool NavigateBack() => wizard1.NavigateBack();

        protected virtual void OnPageChanging(CancelPageChangingEventArgs e)
        {
        }

        protected virtual void OnPageChanged(PageChangingEventArgs e)
        {
        }

        protected virtual void OnNext(object sender, CancelEventArgs e)
        {
        }

        protected virtual void OnFinish(object sender, CancelEventArgs e)
        {
        }

        protected virtual void OnCancel(object sender, CancelEventArgs e)
        {
        }

        private static Control ControlOf(WizardPage p) => p?.Controls.Cast<Control>().FirstOrDefault();

        private static EventSource SourceOf(eWizardPageChangeSource s)
            => s == eWizardPageChangeSource.NextButton ? EventSource.NextButton
               : s == eWizardPageChangeSource.BackButton ? EventSource.BackButton : EventSource.Code;

        private void Wizard_PageChanging(object sender, WizardCancelPageChangeEventArgs e)
        {
            var args = new CancelPageChangingEventArgs(ControlOf(e.OldPage), ControlOf(e.NewPage), SourceOf(e.PageChangeSource));
            OnPageChanging(args);
            if (args.Cancel) e.Cancel = true;
        }

        private void Wizard_PageChanged(object sender, WizardPageChangeEventArgs e)
        {
            NextButtonText = null;
            OnPageChanged(new PageChangingEventArgs(ControlOf(e.OldPage), ControlOf(e.NewPage), SourceOf(e.PageChangeSource)));
        }
    }
}

namespace QUADATO.Harness.Primitives.Wizards.Events
{
    /// <summary>What started a page change.</summary>
    public enum EventSource { Code, BackButton, NextButton, UserControl_Next }

    public class PageChangingEventArgs : EventArgs
    {
        public PageChangingEventArgs(Control oldControl, Control newControl, EventSource pageSource)
        {
            OldControl = oldControl;
            NewControl = newControl;
            PageSource = pageSource;
        }

        public Control OldControl { get; }
        public Control NewControl { get; }
        public EventSource PageSource { get; }
    }

    public class CancelPageChangingEventArgs : PageChangingEventArgs
    {
        public CancelPageChangingEventArgs(Control oldControl, Control newControl, EventSource pageSource)
            : base(oldControl, newControl, pageSource)
        {
        }

        public bool Cancel { get; set; }
    }
}
