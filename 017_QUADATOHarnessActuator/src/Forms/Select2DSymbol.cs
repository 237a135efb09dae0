/*
 * A selection dialog for picking a library occurrence and, optionally, one of its 2D views.
 * ShowSelectDialog must run first: it loads each occurrence's library entity, records a default
 * occurrence and view, and counts candidates to decide whether the dialog is needed at all. When
 * the dialog is shown, the Load handler fills the part list, and part selection fills the symbol
 * list with 2D views and drives the preview. The selected properties return list selections when
 * the dialog was shown, and the recorded defaults otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.ProjectCore;

using View = QUADATO.Harness.Core.LibEntities.View;
using QUADATO.Harness.Primitives.Previews;

namespace QUADATO.Harness.Actuator.Forms
{
    public class Select2DSymbol : FlexForm
    {
        #region Private Members
        /// <summary>
        /// Candidate occurrences in caller order; each becomes one row of the part list, duplicates
        /// included.
        /// </summary>
        private List<ILib2DViewOccurrence> _occLib2DViews;
        /// <summary>
        /// Library entity per occurrence ID, built by ShowSelectDialog; the first occurrence with a
        /// given ID supplies the entity.
        /// </summary>
        private Dictionary<string, LibEntity> _symbols;

        /// <summary>
        /// True when a symbol must be picked, so confirmation moves from the part list to the
        /// symbol list.
        /// </summary>
        private bool _fullBrowser;
        /// <summary>
        /// Set only when ShowSelectDialog actually displays the form; it switches the selected
        /// properties from defaults to list selections.
        /// </summary>
        private bool _wasShown;
        /// <summary>
        /// First occurrence with a loadable entity; it is set only while null, so a later
        /// ShowSelectDialog call on the same instance keeps the earlier value.
        /// </summary>
        private ILib2DViewOccurrence _defLib2DView;
        private string _defSmb;
        private readonly OCC_TYPE _selType;

        #endregion Private Members

        #region Public Properties
        public ILib2DViewOccurrence SelectedOcc
        {
            get
            {
                // When shown, this reads the first selected part; ConfirmDialog grants OK only
                // while a part is selected.
                return _wasShown ? (ILib2DViewOccurrence)lvwPart.SelectedItems[0].Tag : _defLib2DView;
            }
        }

        public string SelectedSymbol
        {
            get
            {
                if (_wasShown)
                    return lvwSymbol.SelectedItems.Count > 0 ? ((View)lvwSymbol.SelectedItems[0].Tag).ID : null;
                return _defSmb;
            }
        }

        #endregion Public Properties

        #region Constructor
        public Select2DSymbol(List<ILib2DViewOccurrence> occLib2DView, OCC_TYPE selType)
        {
            // Controls must exist before UIFormSet restores the stored layout under the same key
            // OnClosed saves.
            InitializeComponent();

            BackColor = ControlUtils.GetFormBGColor();
            _selType = selType;
            _occLib2DViews = occLib2DView;
            UIFormSet.LoadForm("Select2DSymbol", this);
        }
        #endregion Constructor

        #region Event Handlers
        #region Form
        private void Select2DSymbol_Load(object sender, EventArgs e)
        {
            // The part list is filled after ShowSelectDialog has built _symbols. Selecting item 0
            // raises SelectedIndexChanged, which reads that dictionary.
            SetControls();

            lvwPart.Items.Clear();
            if (_occLib2DViews != null)
                foreach (var occLib2DView in _occLib2DViews)
                    lvwPart.Items.Add(occLib2DView.Name).Tag = occLib2DView;

            if (lvwPart.Items.Count > 0)
                lvwPart.Items[0].Selected = true;

            SetTexts();
        }

        protected override void OnClosed(EventArgs e)
        {
            UIFormSet.SaveForm("Select2DSymbol", this);

            base.OnClosed(e);
        }
        #endregion Form

        #region lvwPart
        private void lvwPart_SelectedIndexChanged(object sender, EventArgs e)
        {
            // OK starts disabled on every part change and is re-enabled only once a usable choice
            // is known. If the part's ID is missing from _symbols, OK stays off.
            btnOK.Enabled = false;
            if (lvwPart.SelectedItems.Count > 0)
            {
                var occLib2DView = (ILib2DViewOccurrence)lvwPart.SelectedItems[0].Tag;

                lvwSymbol.Items.Clear();
                ivwPreview.Image = null;
                if (_symbols.ContainsKey(occLib2DView.ID))
                {
                    var lib = _symbols[occLib2DView.ID];

                    // Only 2D views are listed, so the list may be shorter than lib.Views;
                    // selecting item 0 also loads its preview.
                    foreach (var view in lib.Views)
                        if (view.Is2D)
                            lvwSymbol.Items.Add(view.Name).Tag = view;

                    if (lvwSymbol.Items.Count > 0)
                    {
                        lvwSymbol.Items[0].Selected = true;
                        btnOK.Enabled = true;
                    }
                    else
                    {
                        // In part-only mode a part without 2D views is still a valid answer.
                        if (!_fullBrowser)
                            btnOK.Enabled = true;
                        ivwPreview.Image = null;
                    }
                }
            }
        }

        private void lvwPart_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter confirms from the part list only in part-only mode; in full mode the symbol
            // list handles it.
            if (!_fullBrowser)
                if (e.KeyCode == Keys.Return)
                    ConfirmDialog();
        }

        private void lvwPart_DoubleClick(object sender, EventArgs e)
        {
            if (!_fullBrowser)
                ConfirmDialog();
        }
        #endregion lvwPart

        #region lvwSymbol
        private void lvwSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvwSymbol.SelectedItems.Count > 0)
            {
                var item = lvwSymbol.SelectedItems[0];
                if (item.Tag != null)
                    ivwPreview.Image = (Image)((View)item.Tag).Preview.Clone();
                else ivwPreview.Image = null;
            }
        }

        private void lvwSymbol_DoubleClick(object sender, EventArgs e)
        {
            if (_fullBrowser)
                ConfirmDialog();
        }

        private void lvwSymbol_KeyDown(object sender, KeyEventArgs e)
        {
            if (_fullBrowser)
                if (e.KeyCode == Keys.Return)
                    ConfirmDialog();
        }

        #endregion lvwSymbol

        #region Buttons
        private void btnOK_Click(object sender, EventArgs e)
        {
            ConfirmDialog();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion Buttons

        #endregion Event Handlers

        #region Public Methods
        public DialogResult ShowSelectDialog(bool has3DPreview, bool fullBrowser)
        {
            // This must run before ShowDialog, since it builds _symbols and the defaults the Load
            // handler and properties rely on.
            _fullBrowser = fullBrowser;
            int symbCount = 0;
            int partsCount = 0;
            // With a 3D preview, the entity's first view is skipped as a thumbnail; it is left out
            // of the count and of the default symbol choice.
            int nSkipThumb = has3DPreview ? 1 : 0;

            _symbols = new Dictionary<string, LibEntity>();
            if (_occLib2DViews != null)
            {
                foreach (var occLib2DView in _occLib2DViews)
                {
                    var lib = occLib2DView.GetLibEntity();
                    if (lib != null)
                    {
                        if (!lib.PreviewLoaded)
                        {
                            // If no storage reader is available, the handle is -1 and LoadPreview
                            // receives that; the close call is then skipped by the
                            // null-conditional.
                            var handle = FlexProject.CurrentProject.LibraryPool.LibraryProvider.StorageRead?.StorageOpenRead(lib.GuidVer) ?? -1;
                            lib.LoadPreview(handle, FlexProject.CurrentProject.LibraryPool.LibraryProvider);
                            FlexProject.CurrentProject.LibraryPool.LibraryProvider.StorageRead?.StorageClose(handle, false);
                        }

                        if (!_symbols.ContainsKey(occLib2DView.ID))
                            _symbols.Add(occLib2DView.ID, lib);
                        if (_defLib2DView == null)
                        {
                            _defLib2DView = occLib2DView;
                            // The default symbol is the first non-skipped view by raw index,
                            // whether or not it is 2D.
                            if (lib.Views.Count - nSkipThumb > 0)
                                _defSmb = lib.Views[nSkipThumb].ID;
                        }
                        // partsCount adds the non-skipped view counts of all entities. symbCount
                        // counts every occurrence with an entity, duplicated IDs included.
                        partsCount += lib.Views.Count - nSkipThumb;
                        symbCount++;
                    }
                }
            }

            _wasShown = false;
            // In full mode, one or zero occurrences means the view count decides. For example, one
            // entity with 3 views and has3DPreview gives 2, so the dialog is shown. With several
            // occurrences, the occurrence count decides. In part-only mode, only the occurrence
            // count matters.
            switch (fullBrowser ? symbCount <= 1 ? partsCount : symbCount : symbCount)
            {
                case 0:
                    // Nothing to choose: Abort, and the selected properties return the defaults,
                    // which may be null.
                    return DialogResult.Abort;
                case 1:
                    // A single candidate is accepted without showing the form, and the defaults
                    // become the answer.
                    return DialogResult.OK;
                default:
                    _wasShown = true;
                    return ShowDialog();
            }
        }
        #endregion Public Methods

        #region Private Methods

        #region UI
        private void ConfirmDialog()
        {
            // In full mode a symbol must also be selected; otherwise the call does nothing and the
            // dialog stays open.
            if (lvwPart.SelectedItems.Count > 0)
                if (!_fullBrowser || lvwSymbol.SelectedItems.Count > 0)
                    DialogResult = DialogResult.OK;
        }

        private void SetControls()
        {
            lvwPart.View = System.Windows.Forms.View.List;
            lvwPart.FullRowSelect = true;
            lvwPart.MultiSelect = false;

            lvwSymbol.View = System.Windows.Forms.View.List;
            lvwSymbol.FullRowSelect = true;
            lvwSymbol.MultiSelect = false;
        }

        private void SetTexts()
        {
            // Each LRS lookup passes a section, a key and a fallback text; the caption set depends
            // on the browsing mode.
            grbPreview.Text =      LRS.Instance["Nailboard", "frmgrpPreview", "frmgrpPreview"];
            btnCancel.Text =       LRS.Instance["Cancel", "Cancel"];
            btnOK.Text =           LRS.Instance["OK", "OK"];

            if (_fullBrowser)
            {
                Text =                 LRS.Instance["Nailboard", "frmselCaptionSymbol", "frmselCaptionSymbol"];
                grbSelection.Text =    LRS.Instance["Nailboard", "frmselGrbSymbol", "frmselGrbSymbol"];
                lblSymbol.Text =       LRS.Instance["Nailboard", "frmselLvwSymbol", "frmselLvwSymbol"];
                // The part label follows the occurrence type; both tie kinds share one label, and
                // any other type gets the connector label.
                switch (_selType)
                {
                    case OCC_TYPE.nSPLICE:
                        lblPart.Text = LRS.Instance["Nailboard", "frmlblSpliceList", "frmlblSpliceList"];
                        break;
                    case OCC_TYPE.nLABEL: // start and end labels: one nailboard label type
                        lblPart.Text = LRS.Instance["Nailboard", "frmlblLabelList", "frmlblLabelList"];
                        break;
                    case OCC_TYPE.wTIE:
                    case OCC_TYPE.nTIE:
                        lblPart.Text = LRS.Instance["Nailboard", "frmlblTieList", "frmlblTieList"];
                        break;
                    default:
                        lblPart.Text = LRS.Instance["Nailboard", "frmlblConnList", "frmlblConnList"];
                        break;
                }
            }
            else
            {
                Text =                 LRS.Instance["Nailboard", "frmselCaptionConnector", "frmselCaptionConnector"];
                grbSelection.Text =    LRS.Instance["Nailboard", "frmselGrbConnector", "frmselGrbConnector"];
                lblSymbol.Text =       LRS.Instance["Nailboard", "frmselLvwConnector", "frmselLvwConnector"];
                lblPart.Text =         LRS.Instance["Nailboard", "frmlblPartConnector", "frmlblPartConnector"];
            }
        }
        #endregion UI

        #region Component Designer stuff
        protected override void Dispose(bool disposing)
        {
            // References to the caller's list and loaded entities are dropped here, before
            // components are disposed.
            _occLib2DViews = null;
            _symbols = null;
            if (disposing && components != null) 
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a split layout with the part and symbol lists above and the preview below; OK and
        /// Cancel are anchored bottom-right.
        /// </summary>
        private void InitializeComponent()
        {
            btnOK = new ButtonX();
            splMain = new SplitContainer();
            grbSelection = new GroupBox();
            tlpPart = new TableLayoutPanel();
            lvwPart = new ListView();
            lblPart = new LabelX();
            lvwSymbol = new ListView();
            lblSymbol = new LabelX();
            grbPreview = new GroupBox();
            ivwPreview = new ImageView();
            btnCancel = new ButtonX();
            ((System.ComponentModel.ISupportInitialize)(splMain)).BeginInit();
            splMain.Panel1.SuspendLayout();
            splMain.Panel2.SuspendLayout();
            splMain.SuspendLayout();
            grbSelection.SuspendLayout();
            tlpPart.SuspendLayout();
            grbPreview.SuspendLayout();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.AccessibleRole = AccessibleRole.PushButton;
            btnOK.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            btnOK.ColorTable = eButtonColor.OrangeWithBackground;
            btnOK.Location = new Point(95, 468);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(100, 28);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            // 
            // splMain
            // 
            splMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splMain.Location = new Point(4, 4);
            splMain.Name = "splMain";
            splMain.Orientation = Orientation.Horizontal;
            // 
            // splMain.Panel1
            // 
            splMain.Panel1.Controls.Add(grbSelection);
            // 
            // splMain.Panel2
            // 
            splMain.Panel2.Controls.Add(grbPreview);
            splMain.Size = new Size(297, 458);
            splMain.SplitterDistance = 209;
            splMain.TabIndex = 7;
            // 
            // grbSelection
            // 
            grbSelection.Controls.Add(tlpPart);
            grbSelection.Dock = DockStyle.Fill;
            grbSelection.Location = new Point(0, 0);
            grbSelection.Name = "grbSelection";
            grbSelection.Size = new Size(297, 209);
            grbSelection.TabIndex = 0;
            grbSelection.TabStop = false;
            grbSelection.Text = "Symbol";
            // 
            // tlpPart
            // 
            tlpPart.ColumnCount = 1;
            tlpPart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpPart.Controls.Add(lvwPart, 0, 1);
            tlpPart.Controls.Add(lblPart, 0, 0);
            tlpPart.Controls.Add(lvwSymbol, 0, 3);
            tlpPart.Controls.Add(lblSymbol, 0, 2);
            tlpPart.Dock = DockStyle.Fill;
            tlpPart.Location = new Point(3, 17);
            tlpPart.Name = "tlpPart";
            tlpPart.RowCount = 4;
            tlpPart.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
            tlpPart.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tlpPart.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
            tlpPart.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tlpPart.Size = new Size(291, 189);
            tlpPart.TabIndex = 0;
            // 
            // lvwPart
            // 
            lvwPart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvwPart.HideSelection = false;
            lvwPart.Location = new Point(3, 19);
            lvwPart.Name = "lvwPart";
            lvwPart.Size = new Size(285, 72);
            lvwPart.TabIndex = 1;
            lvwPart.UseCompatibleStateImageBehavior = false;
            lvwPart.SelectedIndexChanged += lvwPart_SelectedIndexChanged;
            lvwPart.DoubleClick += lvwPart_DoubleClick;
            lvwPart.KeyDown += lvwPart_KeyDown;
            // 
            // lblPart
            // 
            lblPart.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblPart.AutoSize = true;
            lblPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblPart.Location = new Point(3, 3);
            lblPart.Name = "lblPart";
            lblPart.Size = new Size(58, 16);
            lblPart.TabIndex = 0;
            lblPart.Text = "Select part:";
            // 
            // lvwSymbol
            // 
            lvwSymbol.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvwSymbol.HideSelection = false;
            lvwSymbol.Location = new Point(3, 113);
            lvwSymbol.Name = "lvwSymbol";
            lvwSymbol.Size = new Size(285, 73);
            lvwSymbol.TabIndex = 3;
            lvwSymbol.UseCompatibleStateImageBehavior = false;
            lvwSymbol.SelectedIndexChanged += lvwSymbol_SelectedIndexChanged;
            lvwSymbol.DoubleClick += lvwSymbol_DoubleClick;
            lvwSymbol.KeyDown += lvwSymbol_KeyDown;
            // 
            // lblSymbol
            // 
            lblSymbol.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblSymbol.AutoSize = true;
            lblSymbol.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSymbol.Location = new Point(3, 97);
            lblSymbol.Name = "lblSymbol";
            lblSymbol.Size = new Size(73, 16);
            lblSymbol.TabIndex = 2;
            lblSymbol.Text = "Select symbol:";
            // 
            // grbPreview
            // 
            grbPreview.Controls.Add(ivwPreview);
            grbPreview.Dock = DockStyle.Fill;
            grbPreview.Location = new Point(0, 0);
            grbPreview.Name = "grbPreview";
            grbPreview.Size = new Size(297, 245);
            grbPreview.TabIndex = 0;
            grbPreview.TabStop = false;
            grbPreview.Text = "Preview";
            // 
            // ivwPreview
            // 
            ivwPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ivwPreview.AutoScroll = true;
            ivwPreview.Image = null;
            ivwPreview.Location = new Point(8, 24);
            ivwPreview.Name = "ivwPreview";
            ivwPreview.Size = new Size(282, 212);
            ivwPreview.TabIndex = 0;
            // 
            // btnCancel
            // 
            btnCancel.AccessibleRole = AccessibleRole.PushButton;
            btnCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            btnCancel.ColorTable = eButtonColor.OrangeWithBackground;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(201, 468);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 28);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            // 
            // Select2DSymbol
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(313, 509);
            Controls.Add(splMain);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            MaximizeBox = false;
            MinimumSize = new Size(321, 543);
            Name = "Select2DSymbol";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select 2D Symbol";
            Load += Select2DSymbol_Load;
            splMain.Panel1.ResumeLayout(false);
            splMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splMain)).EndInit();
            splMain.ResumeLayout(false);
            grbSelection.ResumeLayout(false);
            tlpPart.ResumeLayout(false);
            tlpPart.PerformLayout();
            grbPreview.ResumeLayout(false);
            ResumeLayout(false);

        }

        /// <summary>
        /// Control fields created in InitializeComponent and wired to the handlers above.
        /// </summary>
        private IContainer components;
        private ButtonX btnOK;
        private SplitContainer splMain;
        private GroupBox grbSelection;
        private GroupBox grbPreview;
        private LabelX lblPart;
        private LabelX lblSymbol;
        private ListView lvwSymbol;
        private ImageView ivwPreview;
        private TableLayoutPanel tlpPart;
        private ListView lvwPart;
        private ButtonX btnCancel;
        #endregion Component Designer stuff

        #endregion Private Methods
    }
}
