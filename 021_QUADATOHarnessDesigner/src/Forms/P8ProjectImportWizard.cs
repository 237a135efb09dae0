/*
 * Runs a two-page wizard that gathers the settings for a platform project import: a project
 * selection page and then a data filter page. OnCreateControl builds both pages, numbers them and
 * loads the stored filter options into the filter page. Leaving the selection page copies its
 * choices into _importSettings and loads the project's harnesses and layout spaces; if nothing
 * loads, the wizard goes back. Entering the filter page ticks entries from earlier choices, and
 * forward moves are blocked while the current page is invalid. Finish and Cancel write the filter
 * options back into _importSettings, which the caller reads through ImportSettings.
 */
using Platform = QUADATO.Harness.PlatformCore.PlatformApi;

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using QUADATO.Harness.AppCore.Import;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel;
using QUADATO.Harness.Designer.Forms.P8ProjectImportCtrls;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.Primitives.Wizards;
using QUADATO.Harness.Primitives.Wizards.Events;

namespace QUADATO.Harness.Designer.Forms
{
    public class P8ProjectImportWizard : WizardStd
    {
        /// <summary>
        /// Page configs in navigation order; a page's index here is the Order given to it, which
        /// OnPageChanged uses to find the page's config.
        /// </summary>
        private List<WizardStdPageConfig> _pages;
        /// <summary>
        /// Shared by the page handlers, Finish, Cancel and the ImportSettings property; Init
        /// replaces a null argument with a fresh instance.
        /// </summary>
        private ProjectImportSettings _importSettings;
        /// <summary>
        /// Harnesses and layout spaces loaded when leaving the selection page; null means nothing
        /// has loaded, and OnFinish will not finish then.
        /// </summary>
        private ProjectImportFilter _importFilterData;
        /// <summary>
        /// Set once the filter page has been shown, so SaveImportFilterSettings copies nothing from
        /// a page the user never reached.
        /// </summary>
        private bool _changedToProjectFilter;
        private System.ComponentModel.IContainer components;

        public P8ProjectImportWizard()
        {
            InitializeComponent();

            _changedToProjectFilter = false;
        }

        /// <summary>
        /// Passes two localized LRS strings, an image resource and a help page name to the base
        /// wizard, then applies the settings through Init.
        /// </summary>
        public P8ProjectImportWizard(ProjectImportSettings importSettings)
            : base(Singleton<LRS>.Instance["Controls", "PlatformImportWizard", "QUADATO Platform import"], Singleton<LRS>.Instance["Controls", "PlatformImportWizard", "Platform import"], Properties.Resources._48_P8_Import1, "WSP_QuadatoElectric_Overview.htm")
        {
            Init(importSettings);
        }

        private void Init(ProjectImportSettings importSetings)
        {
            _pages = new List<WizardStdPageConfig>();

            this.ClientSize = new System.Drawing.Size(516, 354);
            this.MinimumSize = new System.Drawing.Size(532, 473);

            // The fallback lets the page handlers use _importSettings without null checks.
            _importSettings = importSetings ?? new ProjectImportSettings();
        }

        #region override functions

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // pages are only built outside of design mode
            if (!DesignMode)
            {
                // initialize project selection page with associated settings returned by User control (when initialize ProjectImportSettings)
                P8ImportProjectSelection firstUserControl = new P8ImportProjectSelection(_importSettings);
                // Added first, so it gets index 0 and is the opening page.
                _pages.Add(new WizardStdPageConfig(firstUserControl, Singleton<LRS>.Instance["Controls", "P8ProjectSelection.PageTitle", "Project configuration"], Singleton<LRS>.Instance["Controls", "PlatformProjectSelection.PageDescription", "Selection of QUADATO Platform project for import"]));

                // set up project filter page
                P8ImportProjectFilter secondUserControl = new P8ImportProjectFilter(_importSettings.ImportFilter);
                secondUserControl.Dock = DockStyle.Fill;
                _pages.Add(new WizardStdPageConfig(secondUserControl, Singleton<LRS>.Instance["Controls", "P8ImportProjectFilter.PageTitle", "Data filter"], Singleton<LRS>.Instance["Controls", "PlatformImportProjectFilter.PageDescription", "Filtering of QUADATO Platform project"]));

                // Each orderable page learns its index so OnPageChanged can map the control back
                // to its config; pages are registered with the base in list order, which sets the
                // navigation order.
                for (int index = 0; index < _pages.Count; index++)
                {
                    if (_pages[index].Control is IOrderableControl)
                    {
                        ((IOrderableControl)_pages[index].Control).Order = index;
                    }
                    base.AddPageFromControl(_pages[index].Control, _pages[index].PageTitle, _pages[index].PageDescription);
                }

                _pages.FirstOrDefault()?.Control.Focus();
            }

            // Runs after the pages exist; without a filter page it returns at once.
            LoadImportFilterSettings();
        }

        protected override void OnPageChanged(PageChangingEventArgs e)
        {
            // With a single page there is no transition to handle, so only the base handler runs.
            if (_pages.Count > 1)
            {
                bool firstRun = true;
                if (_importSettings != null)
                {
                    // A first run means no import path yet or no connected platform bridge; then
                    // every harness on the filter page is pre-ticked.
                    firstRun = _importSettings.ImportPath.IsNullOrEmpty() || !Platform.PlatformBridgeApi.Instance.IsConnected;
                }

                // Cleared while the handler runs and set back to true at the end; OnFinish refuses
                // to finish while it is false.
                _enablePageChangingEvent = false;
                if (e.NewControl is IOrderableControl)
                {
                    // The Order set in OnCreateControl indexes _pages, so the new page's own Next
                    // button text is shown.
                    WizardStdPageConfig newPage = _pages[((IOrderableControl)e.NewControl).Order];
                    NextButtonText = newPage.NextButtonText;
                }

                if (e.OldControl.IsOfType<P8ImportProjectSelection>())
                {
                    P8ImportProjectSelection oldControl = (P8ImportProjectSelection)e.OldControl;

                    // Copies the selection page's choices into the settings first, because the
                    // data load below reads ImportPath and ExchangeFileType from them.
                    oldControl.FillProjectSettings(_importSettings);

                    // Stores the chosen product path in the form UI settings under this key.
                    FormUISettings.Instance.SetValue("P8ImportProjectSelection.SelectedLicenseType", oldControl.GetSelectedProductPath());
                    if (_importSettings != null)
                    {
                        _importFilterData = PlatformProjectLoader.LoadDataForFiltering(_importSettings.ImportPath, oldControl.GetSelectedProductPath(), _importSettings.ExchangeFileType);
                    }

                    // With no filterable data the filter page cannot be filled, so the wizard goes
                    // back to the selection page.
                    if (_importFilterData == null)
                    {
                        _enablePageChangingEvent = true;

                        wizard1.NavigateBack();
                    }
                }

                if (e.NewControl.IsOfType<P8ImportProjectFilter>())
                {
                    _changedToProjectFilter = true;

                    P8ImportProjectFilter projectFilterControl = (P8ImportProjectFilter)e.NewControl;

                    if (_importFilterData != null && _importFilterData.Harnesses != null)
                    {
                        // get previously selected harnesses from settings
                        List<string> selectedMarkedHarnesses;
                        // Ticks already on the filter page take precedence over the stored filter,
                        // so returning to the page keeps the user's latest choices.
                        if (projectFilterControl.GetSelectedHarnesses().IsNotNullOrEmpty())
                        {
                            selectedMarkedHarnesses = projectFilterControl.GetSelectedHarnesses();
                        }
                        else
                        {
                            selectedMarkedHarnesses = _importSettings.ImportFilter.Harnesses;
                        }

                        // Example: data harnesses A, B, C with selection [B] ticks only B; on a
                        // first run A, B and C are all ticked.
                        List<ImportFilterViewModelHarness> harnesses = _importFilterData.Harnesses
                            .Select(harness => new ImportFilterViewModelHarness { Harness = harness, IsIncluded = firstRun || (selectedMarkedHarnesses.Contains(harness)) })
                            .ToList();

                        // A layout space is ticked only if it is in SelectedLayoutSpaces; a null
                        // list ticks none.
                        List<ImportFilterViewModelLayoutSpace> layoutSpaces =
                            _importFilterData.LayoutSpaces.Select(ls =>
                                new ImportFilterViewModelLayoutSpace
                                {
                                    LayoutSpace = ls,
                                    IsIncluded = _importSettings.SelectedLayoutSpaces?.Contains(ls) ?? false
                                })
                            .ToList();
                        projectFilterControl.ReloadViewModels(harnesses, layoutSpaces);

                        _enablePageChangingEvent = true;
                    }
                }

                _enablePageChangingEvent = true;
            }

            base.OnPageChanged(e);
        }

        /// <summary>
        /// The base handler runs first; then only forward moves (Next button or a page's own Next)
        /// are checked, so going back never needs a valid page.
        /// </summary>
        protected override void OnPageChanging(CancelPageChangingEventArgs e)
        {
            base.OnPageChanging(e);

            IValidateUserControl current = e.OldControl as IValidateUserControl;
            if (current != null)
            {
                if (e.PageSource == EventSource.UserControl_Next || e.PageSource == EventSource.NextButton)
                {
                    if (!current.IsValid())
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Filter options are saved even on cancel so they are offered again next time; the
        /// confirmation question and the base cancel run only when the active page is
        /// ICancelablePage, and answering Yes marks that page canceled.
        /// </summary>
        protected override void OnCancel(object sender, CancelEventArgs cancelEventArgs)
        {
            SaveImportFilterSettings();

            ICancelablePage page = this.ActiveUserControl as ICancelablePage;
            if (page != null)
            {
                page.IsCanceled = FlexMessageBox.ShowText(
                    FlexMessageBox.Type.QUESTION,
                    FlexMessageBox.Buttons.YES_NO,
                    Singleton<LRS>.Instance["Exchange", "reallyAbort", "Are you sure want to abort current operation?"],
                    false) == DialogResult.Yes;

                base.OnCancel(sender, cancelEventArgs);
            }
        }

        /// <summary>
        /// Saves the filter options, then aborts while a page change is mid-way or no filter data
        /// has loaded.
        /// </summary>
        protected override void OnFinish(object sender, CancelEventArgs cancelEventArgs)
        {
            SaveImportFilterSettings();

            if (!_enablePageChangingEvent || _importFilterData == null)
            {
                cancelEventArgs.Cancel = true;
            }

            if (cancelEventArgs.Cancel)
            {
                return;
            }

            foreach (WizardStdPageConfig p in _pages)
            {
                if (p.Control.IsOfType<P8ImportProjectSelection>())
                {
                    P8ImportProjectSelection csvImportControl = (P8ImportProjectSelection)p.Control;
                    if (_importSettings == null)
                    {
                        csvImportControl.GetProjectImportSettings();
                    }
                }

                if (p.Control.IsOfType<P8ImportProjectFilter>())
                {
                    P8ImportProjectFilter projectFilterControl = (P8ImportProjectFilter)p.Control;

                    if (_importSettings != null)
                    {
                        SelectLayoutSpacesCtrl layoutSpaceControl = projectFilterControl.LayoutSpacesControl;
                        // Replaces any earlier filter with one built from the filter page's
                        // harness and layout space ticks and its panel import options;
                        // FillAdvancedFilteringOptions then adds the page's remaining options.
                        _importSettings.ImportFilter = new ProjectImportFilter();
                        _importSettings.ImportFilter.Harnesses = projectFilterControl.GetSelectedHarnesses();
                        _importSettings.ImportFilter.LayoutSpaces = projectFilterControl.GetSelectedLayoutSpaces();
                        _importSettings.ImportFilter.ProPanelImportSettings.Initialize(
                            layoutSpaceControl.ImportTeminals,
                            layoutSpaceControl.AutoPlaceTerminals,
                            layoutSpaceControl.ImportEnclosure,
                            layoutSpaceControl.ImportBusbar,
                            layoutSpaceControl.ImportMountingRails,
                            layoutSpaceControl.ImportMountingPanels,
                            layoutSpaceControl.ImportWireDucts,
                            layoutSpaceControl.ImportWires);
                        projectFilterControl.FillAdvancedFilteringOptions(_importSettings.ImportFilter);
                    }
                }
            }

            // Setting DialogResult on a modal form closes it; OK tells the caller to read
            // ImportSettings.
            this.DialogResult = DialogResult.OK;
        }
        #endregion // override functions

        /// <summary>
        /// The first filter page in _pages, or null when no filter page has been added.
        /// </summary>
        private P8ImportProjectFilter ImportProjectFilterControl => _pages.Select(page => page.Control).OfType<P8ImportProjectFilter>().FirstOrDefault();

        /// <summary>
        /// Writes the filter page's options into flat settings properties, the reverse of
        /// LoadImportFilterSettings; it also stores the ticked layout spaces, which OnPageChanged
        /// uses to pre-tick them.
        /// </summary>
        private void SaveImportFilterSettings()
        {
            if (!_changedToProjectFilter)
            {
                return;
            }

            var projectFilterControl = ImportProjectFilterControl;
            if (projectFilterControl == null)
            {
                return;
            }

            _importSettings.P8IncludeDirectConnections = projectFilterControl.IncludeDirectConnections;
            _importSettings.P8IncludeUnassignedToWireHarness = projectFilterControl.IncludeObjectsUnassignedToWireHarness;

            SelectLayoutSpacesCtrl layoutSpacesControl = projectFilterControl.LayoutSpacesControl;
            if (layoutSpacesControl != null)
            {
                _importSettings.ProPanelImportTerminals = layoutSpacesControl.ImportTeminals;
                _importSettings.ProPanelAutoPlaceTerminals = layoutSpacesControl.AutoPlaceTerminals;
                _importSettings.ProPanelImportEnclosure = layoutSpacesControl.ImportEnclosure;
                _importSettings.ProPanelImportBusBar = layoutSpacesControl.ImportBusbar;
                _importSettings.ProPanelImportMountingPlane = layoutSpacesControl.ImportMountingPanels;
                _importSettings.ProPanelImportMountingRail = layoutSpacesControl.ImportMountingRails;
                _importSettings.ProPanelImportWireDuct = layoutSpacesControl.ImportWireDucts;
                _importSettings.ProPanelImportWires = layoutSpacesControl.ImportWires;
                // A new list, so the settings do not hold the list returned by the control.
                var selectedSpaces = new List<string>(ImportProjectFilterControl.GetSelectedLayoutSpaces());
                _importSettings.SelectedLayoutSpaces = selectedSpaces;
            }
        }

        /// <summary>
        /// Pushes the stored options into the filter page; harness and layout space ticks are
        /// applied separately in OnPageChanged.
        /// </summary>
        private void LoadImportFilterSettings()
        {
            var projectFilterControl = ImportProjectFilterControl;
            if (projectFilterControl == null)
            {
                return;
            }

            projectFilterControl.IncludeDirectConnections = _importSettings.P8IncludeDirectConnections;
            projectFilterControl.IncludeObjectsUnassignedToWireHarness = _importSettings.P8IncludeUnassignedToWireHarness;

            SelectLayoutSpacesCtrl layoutSpacesControl = projectFilterControl.LayoutSpacesControl;
            if (layoutSpacesControl != null)
            {
                layoutSpacesControl.ImportTeminals = _importSettings.ProPanelImportTerminals;
                layoutSpacesControl.AutoPlaceTerminals = _importSettings.ProPanelAutoPlaceTerminals;
                layoutSpacesControl.ImportEnclosure = _importSettings.ProPanelImportEnclosure;
                layoutSpacesControl.ImportBusbar = _importSettings.ProPanelImportBusBar;
                layoutSpacesControl.ImportMountingPanels = _importSettings.ProPanelImportMountingPlane;
                layoutSpacesControl.ImportMountingRails = _importSettings.ProPanelImportMountingRail;
                layoutSpacesControl.ImportWireDucts = _importSettings.ProPanelImportWireDuct;
                layoutSpacesControl.ImportWires = _importSettings.ProPanelImportWires;
            }
        }

        /// <summary>
        /// The settings gathered by the wizard, read by the caller after the dialog returns OK.
        /// </summary>
        public ProjectImportSettings ImportSettings => _importSettings;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.FooterStyle.BackColor = System.Drawing.Color.Transparent;
            this.wizard1.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizard1.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.wizard1.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
            this.wizard1.FooterStyle.BorderTopWidth = 1;
            this.wizard1.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizard1.HeaderStyle.BackColor = System.Drawing.SystemColors.Window;
            this.wizard1.HeaderStyle.BackColorGradientAngle = 90;
            this.wizard1.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.wizard1.HeaderStyle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(157)))), ((int)(((byte)(182)))));
            this.wizard1.HeaderStyle.BorderBottomWidth = 1;
            this.wizard1.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizard1.HeaderStyle.BorderLeftWidth = 1;
            this.wizard1.HeaderStyle.BorderRightWidth = 1;
            this.wizard1.HeaderStyle.BorderTopWidth = 1;
            this.wizard1.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizard1.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizard1.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            // 
            // P8ProjectImportWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 354);
            this.MinimumSize = new System.Drawing.Size(532, 473);
            this.Name = "P8ProjectImportWizard";
            this.Text = "P8ProjectImportWizard";
            this.ResumeLayout(false);

        }
        #endregion        
    }
}
