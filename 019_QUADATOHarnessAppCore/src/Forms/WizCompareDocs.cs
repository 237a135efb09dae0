/*
 * Runs a wizard that fills a ComparerSettings object for comparing two nailboard documents of one
 * FlexProject. The constructor adds up to four pages: source document (only when no source name is
 * preset), target document, objects to compare and properties to compare. The document pages write
 * the chosen names into Settings from their selection handlers. The object and property pages are
 * filled from Settings when shown and copied back when left or when Finish is pressed. Finish
 * closes the form with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.Properties;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Primitives.Wizards;
using QUADATO.Harness.Primitives.Wizards.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Tools.DocComparer;

namespace QUADATO.Harness.AppCore.Forms
{
    /// <summary>
    ///     Shows the document comparer wizard.
    /// </summary>
    public class WizCompareDocs : WizardStd
    {
        /// <summary>
        ///     Specifies comparer settings.
        /// </summary>
        protected ComparerSettings Settings;

        /// <summary>
        ///     Specifies a project to compare documents.
        /// </summary>
        protected FlexProject Project;

        /// <summary>
        ///     Contains a select doc control.
        /// </summary>
        protected CtrlSelectDocFromPrj CtrlSelectDoc;

        /// <summary>
        ///     Contains a select doc control.
        /// </summary>
        protected CtrlSelectDocFromPrj CtrlSelectDocTo;

        /// <summary>
        ///     Contains a select objects to compare control.
        /// </summary>
        protected CtrlSelectObjectsToCompare CtrlSelObjToCmp;

        /// <summary>
        ///     Contains a select properties to compare control.
        /// </summary>
        protected CtrlSelectPropertyToCompare CtrlSelPropToCmp;

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        ///     Initializes a new instance of the <see cref="WizCompareDocs" />
        ///     class.
        /// </summary>
        public WizCompareDocs()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="WizCompareDocs" />
        ///     class.
        /// </summary>
        /// <param name="settings">
        ///     Specifies comparer settings.
        /// </param>
        /// <param name="flexProject">
        ///     Specifies a project to compare documents.
        /// </param>
        public WizCompareDocs(ComparerSettings settings,
            FlexProject flexProject)
        {
            // Layout is applied in the designer as well; the pages below are only added at run
            // time, after the DesignMode check.
            InitializeComponent();

            Settings = settings;
            Project = flexProject;

            if (DesignMode)
                return;

            Text = LRS.Instance["Controls", "WizCompareDocs", string.Empty];

            // With a preset source name, for example "A", this page is skipped and the wizard has
            // three pages: target, objects and properties. The target list then leaves out "A".
            if (settings.SourceDocumentName.IsNullOrEmpty())
            {
                CtrlSelectDoc = new CtrlSelectDocFromPrj();
                // Only nailboards are listed, matching the handler, which accepts only nailboard
                // documents.
                CtrlSelectDoc.twSelectDoc.ListNailboards = true;
                CtrlSelectDoc.twSelectDoc.OnDocumentSelected +=
                    twSelectDoc_OnDocumentSelected;
                AddPageFromControl(CtrlSelectDoc,
                    LRS.Instance["Controls", "WizCompareDocs.SelectDocument",
                        string.Empty],
                    LRS.Instance["Controls",
                        "WizCompareDocs.SelectDocumentDesc", string.Empty]);
            }

            CtrlSelectDocTo = new CtrlSelectDocFromPrj();
            CtrlSelectDocTo.twSelectDoc.ListNailboards = true;
            CtrlSelectDocTo.twSelectDoc.OnDocumentSelected +=
                twSelectDocTo_OnDocumentSelected;
            AddPageFromControl(CtrlSelectDocTo,
                LRS.Instance["Controls", "WizCompareDocs.SelectDocumentTo",
                    string.Empty],
                LRS.Instance["Controls",
                    "WizCompareDocs.SelectDocumentToDesc", string.Empty]);

            CtrlSelObjToCmp = new CtrlSelectObjectsToCompare();
            AddPageFromControl(CtrlSelObjToCmp,
                LRS.Instance["Controls",
                    "WizCompareDocs.SelectObjectsToCompare", string.Empty],
                LRS.Instance["Controls",
                    "WizCompareDocs.SelectObjectsToCompareDesc", string.Empty]);

            CtrlSelPropToCmp = new CtrlSelectPropertyToCompare();
            AddPageFromControl(CtrlSelPropToCmp,
                LRS.Instance["Controls",
                    "WizCompareDocs.SelectPropertyToCompare", string.Empty],
                LRS.Instance["Controls",
                    "WizCompareDocs.SelectPropertyToCompareDesc", string.Empty]);

            HelpButtonVisible = false;
            InitHelp("NLB_ComparingNailboards.htm");
        }

        /// <summary>
        /// Writes the chosen source name straight into Settings. UpdateStructFromPage therefore has
        /// nothing to copy for this page.
        /// </summary>
        private void twSelectDoc_OnDocumentSelected(ICommonDocProps flexDoc)
        {
            if (flexDoc == null)
            {
                //allow the user to select at least one document
                EnableNextFinish = false;
                return;
            }

            // A document of any other type leaves both Settings and the Next/Finish state as they
            // were.
            if (flexDoc.Type == FlexDocType.Nailboard)
            {
                Settings.SourceDocumentName = flexDoc.Name;
                EnableNextFinish = true;
            }
        }

        private void twSelectDocTo_OnDocumentSelected(ICommonDocProps flexDoc)
        {
            // Next/Finish is turned off first, so any rejected selection keeps the user on this
            // page.
            EnableNextFinish = false;
            // The source name was set earlier, so a target equal to it is refused. With source
            // "A", picking "A" leaves Next/Finish off, while picking "B" stores "B" as the target.
            if (flexDoc != null && flexDoc.Type == FlexDocType.Nailboard &&
                flexDoc.Name != Settings.SourceDocumentName)
            {
                Settings.TargetDocumentName = flexDoc.Name;
                EnableNextFinish = true;
            }
        }

        /// <summary>
        ///     Sets the data in the pages.
        /// </summary>
        protected override void OnPageChanged(PageChangingEventArgs e)
        {
            base.OnPageChanged(e);

            // Each page is refreshed from Settings when it is shown, so returning to a page
            // restores its earlier choice.
            if (e.NewControl == CtrlSelectDoc)
            {
                CtrlSelectDoc.twSelectDoc.LoadProject(Project);

                // After Back, the document stored earlier is selected again in the freshly loaded
                // tree.
                if (!Settings.SourceDocumentName.IsNullOrEmpty())
                {
                    CtrlSelectDoc.twSelectDoc.SelectDocument(
                        Settings.SourceDocumentName);
                }
            }

            if (e.NewControl == CtrlSelectDocTo)
            {
                // The exclusion is set before LoadProject, so the tree is built without the source
                // document.
                CtrlSelectDocTo.twSelectDoc.ExcludeDocName =
                    Settings.SourceDocumentName;
                CtrlSelectDocTo.twSelectDoc.LoadProject(Project);

                if (!Settings.TargetDocumentName.IsNullOrEmpty())
                {
                    CtrlSelectDocTo.twSelectDoc.SelectDocument(
                        Settings.TargetDocumentName);
                }
            }

            if (e.NewControl == CtrlSelObjToCmp)
            {
                CtrlSelObjToCmp.UpdateUiFromStruct(Settings.ObjectToCompare);
                // These pages need no selection, so Next/Finish is enabled as soon as they are
                // shown.
                EnableNextFinish = true;
            }

            if (e.NewControl == CtrlSelPropToCmp)
            {
                CtrlSelPropToCmp.UpdateUiFromStruct(Settings.PropertiesToCompare);
                EnableNextFinish = true;
            }
        }

        protected override void OnPageChanging(CancelPageChangingEventArgs e)
        {
            base.OnPageChanging(e);

            // The page being left is copied into Settings before the switch. This keeps edits made
            // on the object and property pages when moving with Next or Back.
            UpdateStructFromPage(e.OldControl);
        }

        /// <summary>
        ///     Copies the UI of the object or property page into Settings; other pages copy nothing.
        /// </summary>
        private void UpdateStructFromPage(Control page)
        {
            if (page == CtrlSelObjToCmp)
            {
                CtrlSelObjToCmp.UpdateStructFromUi(Settings.ObjectToCompare);
            }

            if (page == CtrlSelPropToCmp)
            {
                CtrlSelPropToCmp.UpdateStructFromUi(Settings.PropertiesToCompare);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The first page shown starts with Next/Finish off until a valid document is picked.
            EnableNextFinish = false;
        }

        /// <summary>
        ///     Raises the Next event on wizard events handling.
        /// </summary>
        protected override void OnNext(object sender, CancelEventArgs e)
        {
            base.OnNext(sender, e);
            // After the base handling, Next/Finish is turned off. The selection handlers and
            // OnPageChanged are the places that turn it back on.
            EnableNextFinish = false;
        }

        /// <summary>
        ///     Raises the Finish event on wizard events handling.
        /// </summary>
        protected override void OnFinish(object sender, CancelEventArgs e)
        {
            base.OnFinish(sender, e);

            // Finish changes no page, so the edits of the page shown are copied here; a page never
            // shown keeps Settings as they are.
            UpdateStructFromPage(ActiveUserControl);

            // OK lets the caller tell a completed wizard from a cancelled one and then read the
            // chosen names and options from Settings.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, not from a
            // finalizer.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Sets the colours, borders and header image of the wizard, and the form size. Back starts
        /// disabled, because the first page has nothing before it.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // wizard1
            // 
            wizard1.BackColor =
                Color.FromArgb(((int)(((Byte)(222)))),
                    ((int)(((Byte)(232)))),
                    ((int)(((Byte)(245))))
                );
            wizard1.Cursor = Cursors.Default;
            wizard1.FooterStyle.BackColor = Color.Transparent;
            wizard1.FooterStyle.BorderColor = SystemColors.Control;
            wizard1.FooterStyle.BorderTop = eStyleBorderType.Solid;
            wizard1.FooterStyle.BorderTopColor = SystemColors.Control;
            wizard1.FooterStyle.BorderTopWidth = 1;
            wizard1.FooterStyle.CornerType = eCornerType.Square;
            wizard1.HeaderImage = Resources._48_Compare_Doc2;
            wizard1.HeaderStyle.BackColor = SystemColors.Window;
            wizard1.HeaderStyle.BackColorGradientAngle = 90;
            wizard1.HeaderStyle.BorderBottom = eStyleBorderType.Solid;
            wizard1.HeaderStyle.BorderBottomColor = Color.FromArgb(121, 157, 182);
            wizard1.HeaderStyle.BorderBottomWidth = 1;
            wizard1.HeaderStyle.BorderColor = SystemColors.Control;
            wizard1.HeaderStyle.BorderLeftWidth = 1;
            wizard1.HeaderStyle.BorderRightWidth = 1;
            wizard1.HeaderStyle.BorderTopWidth = 1;
            wizard1.HeaderStyle.CornerType = eCornerType.Square;
            wizard1.HeaderStyle.TextAlignment = eStyleTextAlignment.Center;
            wizard1.HeaderStyle.TextColorSchemePart = eColorSchemePart.BarText;
            wizard1.Size = new Size(631, 423);
            // 
            // WizCompareDocs
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(631, 423);
            EnableBack = false;
            Name = "WizCompareDocs";
            Text = "WizCompareDocs";
            ResumeLayout(false);
        }

        #endregion
    }
}
