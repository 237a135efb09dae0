/*
 * Implements an abstract search panel that scans the occurrences of a FlexBaseOrganizer for text
 * in a chosen field and lists the matches in a bound results grid. The user picks the field in
 * cmbSearchedBy (kept in _itemtyp), types text and starts Search, which raises BeforeSearchStart,
 * fills _items through AddToResultsGrid and TestProperty, relabels the data column and sorts
 * again. Selecting grid rows rebuilds the organizer's select set from the registered occurrences,
 * and a double-click fits the view to that set. Subclasses decide which occurrences take part and
 * supply icons and the type-filter form. Runtime wiring is done in OnCreateControl, and the
 * Occ_Changed handler it registers is removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.Properties;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Utils;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binding;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.AppCore.StudioCommon
{
    public abstract class GlobalSearch : UserControl
    {
        /// <summary>
        /// Name of a grey, struck-out grid style created in OnCreateControl, together with a copy
        /// named with the "_Alt" suffix for alternating rows; being internal, other code in the
        /// assembly can look the style up by this name.
        /// </summary>
        internal const string StrikedCellFont = "x-missing";
        /// <summary>
        /// Organizer that supplies the occurrences to search, the select set, the registration
        /// check and the view to refresh; it is only set by the organizer constructor and stays
        /// null in the designer.
        /// </summary>
        protected FlexBaseOrganizer _org;
        /// <summary>
        /// Field chosen in the combo box; read by TestProperty to pick the comparison and by
        /// SetDataColumnCaption to label column 2.
        /// </summary>
        private ITEM_TYPE _itemtyp;
        protected List<OCC_TYPE> OccType;
        /// <summary>
        /// Keeps the grid bound to _items and reports row selection changes.
        /// </summary>
        protected FlexBinding<SearchTypeItemModel> _binder;
        /// <summary>
        /// Column the user last sorted by, so Search can apply the same sort after rebinding.
        /// </summary>
        private Column _column;
        /// <summary>
        /// True until the first left click after the text box gains focus, which selects the whole
        /// text.
        /// </summary>
        private bool _firstClick;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlValue;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtValue;
        protected System.Windows.Forms.Panel pnlType;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnAddToSS;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnStartSearch;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnTypeFilter;
        private System.Windows.Forms.ImageList imlButtons;
        protected System.Windows.Forms.ImageList imgList;
        protected QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
        private System.Windows.Forms.TableLayoutPanel layoutPanel;
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid flexResults;
        private System.Windows.Forms.ToolTip toolTip1;
        private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpResults;
        private QUADATO.Harness.Primitives.StdControls.ComboBoxStd cmbSearchedBy;

        /// <summary>
        /// Combo box entry whose ToString supplies the localized caption for one searchable field.
        /// </summary>
        public struct SearchedByItem
        {
            public ITEM_TYPE SearchedBy;

            public SearchedByItem(ITEM_TYPE searchedBy)
            {
                SearchedBy = searchedBy;
            }

            /// <summary>
            /// Returns an empty string for any ITEM_TYPE not listed here.
            /// </summary>
            public override string ToString()
            {
                switch (SearchedBy)
                {
                    case ITEM_TYPE.NAME:
                        return Common.Singleton<LRS>.Instance["Controls", "globalName", "NAME"];
                    case ITEM_TYPE.CUSTOM:
                        return Common.Singleton<LRS>.Instance["Controls", "globalCustom", "CUSTOM"];
                    case ITEM_TYPE.TEXT:
                        return Common.Singleton<LRS>.Instance["Controls", "globalText", "TEXT"];
                    case ITEM_TYPE.PARTNUMBER:
                        return Common.Singleton<LRS>.Instance["Controls", "PartNumber", "PARTNUMBER"];
                    case ITEM_TYPE.ERPNUMBER:
                        return Common.Singleton<LRS>.Instance["Controls", "ERPNr", "ERPNUMBER"];
                    case ITEM_TYPE.COMPANY:
                        return Common.Singleton<LRS>.Instance["Controls", "Company", "COMPANY"];
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Field initializers run before this body, so _items already exists when it is bound. The
        /// images at index 0 and 1 of imlButtons go to the add and search buttons.
        /// </summary>
        public GlobalSearch()
        {
            InitializeComponent();

            btnAddToSS.Image = imlButtons.Images[0];
            btnStartSearch.Image = imlButtons.Images[1];

            layoutPanel.BackColor = ControlUtils.GetFormBGColor();
            imgList.ImageStream = BaseStudioControl.GetImageList16Stream();
            
            flexResults.Load2007Style();
            _binder = new FlexBinding<SearchTypeItemModel>().BindGrid(flexResults).BindData(_items);
            _firstClick = true;
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist, then keeps the organizer
        /// only outside the designer.
        /// </summary>
        public GlobalSearch(FlexBaseOrganizer org)
            : this()
        {
            if (Utils.IsInDesigner())
                return;

            _org = org;
        }

        /// <summary>
        /// All runtime wiring happens here rather than in the constructors, so the designer can
        /// create the control without an organizer, language resources or events.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (Utils.IsInDesigner())
                return;

            _binder.OnRowSelectionChanged += OnRowSelectionChanged;

            // OccType and SelectedTypes now refer to the same list, so a change made through one
            // is seen through the other.
            OccType = SelectedTypes = LoadData();
            Common.Singleton<LRS>.Instance.Load(langRes1);
            ContextMenuProvider.Instance.SetContextMenu(flexResults, DOC_CONTEXTMENU_ITEM.GlobalSearch);
            
            // The struck-out style starts as a copy of the Normal style. Its alternate-row version
            // copies it and then takes only the back color of the grid's Alternate style.
            CellStyle cstyle = flexResults.Styles.Add(StrikedCellFont, flexResults.Styles.Normal);
            Font font = new Font(cstyle.Font, FontStyle.Strikeout);
            cstyle.Font = font;            
            cstyle.ForeColor = SystemColors.GrayText;
            CellStyle cstyleA = flexResults.Styles.Add(StrikedCellFont + "_Alt", cstyle);
            cstyleA.BackColor = flexResults.Styles.Alternate.BackColor;

            Common.Singleton<EventProvider>.Instance.Register(NamedEvents.Occ_Changed, EventHandle_OccChanged);
        }

        /// <summary>
        /// Keeps the registration flag of an existing result row current when an occurrence
        /// changes; occurrences rejected by UseByType or absent from the results are ignored.
        /// </summary>
        private void EventHandle_OccChanged(object sender, EPEventArg e)
        {
            var occ = (BaseOccurrence)e.Data[0];

            if (UseByType(occ))
            {
                var item = GetResultItemByOcc(occ);
                if (item != null)
                    item.IsRegistered = _org.IsOccRegistered(occ);
            }
        }

        /// <summary>
        /// Replaces the organizer's selection with the selected rows. Change notifications are
        /// turned off while the set is rebuilt, so listeners get a single OnSelectionChanged at the
        /// end. Null rows and occurrences the organizer has not registered are left out.
        /// </summary>
        private void OnRowSelectionChanged(List<SearchTypeItemModel> obj)
        {
            // Processes pending window messages before the selection is rebuilt.
            Application.DoEvents();

            OccSelectSet occSel = _org.SelectSet;

            occSel.RaiseSelChanged = false;
            occSel.Clear(false);

            foreach (var model in obj)
            {
                if (model == null)
                    continue;
                if (_org.IsOccRegistered(model.Occ))
                    occSel.Add(model.Occ);
            }

            occSel.RaiseSelChanged = true;
            occSel.OnSelectionChanged();

            _org.CurrentView.Refresh();
        }

        private void FlexResults_OnMouseEnterCell(object sender, RowColEventArgs e)
        {
            if (e.Row == 0)
                return;
            // Only the first column shows the object-type tooltip.
            if (e.Col == 0)
            {
                // Grid row 0 is the header. The row's UserData is used instead of an _items index,
                // so the lookup still works after the grid has been sorted.
                toolTip1.Show(((SearchTypeItemModel)flexResults.Rows[e.Row].UserData).ObjectTypeTooltip, flexResults);
            }
        }

        private void FlexResults_OnMouseLeaveCell(object sender, RowColEventArgs e)
        {
            toolTip1.Hide(flexResults);
        }

        /// <summary>
        /// HitTest gives row 0 for the header and a negative row off the rows, so only data rows
        /// react. The view is fitted to the select set, which row selection has already filled.
        /// </summary>
        private void FlexResults_OnDoubleClick(object sender, MouseEventArgs eventArgs)
        {
            var hti = flexResults.HitTest(eventArgs.X, eventArgs.Y);
            if (hti.Row > 0)
            {
                var occ = ((SearchTypeItemModel)flexResults.Rows[hti.Row].UserData).Occ;
                var designer = _org as FlexDesigner;
                // When the organizer is not a FlexDesigner, the null result becomes true and only
                // registration is checked.
                if (_org.IsOccRegistered(occ) && (designer?.IsPartOfConfiguration(occ) ?? true))
                {
                    _org.FitToSelectSet();
                }
            }
        }

        private void FlexResults_OnBeforeSort(object sender, SortColEventArgs e)
        {
            _column = flexResults.Cols[e.Col];
        }

        /// <summary>
        /// Return starts a search; marking the key handled stops further processing of it, and
        /// focus then moves to the organizer's view.
        /// </summary>
        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                Search();
                _org.CurrentView.Focus();
            }
        }

        private void txtValue_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // On the first click after focus is lost, the whole text is selected so typing
                // replaces it; later clicks place the caret normally.
                if (_firstClick)
                {
                    txtValue.SelectionStart = 0;
                    txtValue.SelectionLength = txtValue.Text.Length;
                    _firstClick = false;
                }
            }
        }

        private void txtValue_LostFocus(object sender, EventArgs e)
        {
            _firstClick = true;
        }

        /// <summary>
        /// A cleared selection keeps the previous field. Every combo item must be a SearchedByItem,
        /// or the cast throws.
        /// </summary>
        private void cmbSearchedBy_Changed(object sender, EventArgs e)
        {
            if (cmbSearchedBy.SelectedItem != null)
                _itemtyp = ((SearchedByItem)cmbSearchedBy.SelectedItem).SearchedBy;
        }

        private void btnTypeMngr_Click(object sender, EventArgs e)
        {
            CreateForm();
        }

        private void btnAddToSS_Click(object sender, EventArgs e)
        {
            // Toggles between accumulating results (checked) and replacing them on each search
            // (unchecked).
            btnAddToSS.Checked = !btnAddToSS.Checked;
        }

        private void btnStartSearch_Click(object sender, EventArgs e)
        {
            Search();
            _org.CurrentView.Focus();
        }

        /// <summary>
        /// Keeps every OCC_TYPE whose enum name starts with one of the prefixes from GetOccPrefix.
        /// If a name matches two prefixes, the type is
        /// added twice.
        /// </summary>
        protected virtual List<OCC_TYPE> LoadData()
        {
            List<OCC_TYPE> occ = new List<OCC_TYPE>();
            string[] dp = GetOccPrefix();
            string[] types = Enum.GetNames(typeof(OCC_TYPE));
            OCC_TYPE[] values = (OCC_TYPE[])Enum.GetValues(typeof(OCC_TYPE));
            // GetNames and GetValues return their entries in the same order, so index iIterator
            // pairs each name with its value. Example: prefixes {"AB"} and names "ABC" and "XY"
            // keep only ABC, as StartsWith is case-sensitive.
            for (int iIterator = 0; iIterator < values.Length; iIterator++)
            {
                OCC_TYPE vdf = values[iIterator];
                switch (vdf)
                {
                    // The five types this switch skipped (adaptive point, incoming component, reference point,
                    // single wire and its end point) have no member in OCC_TYPE: nothing is skipped.
                    default:
                        {
                            foreach (string args in dp)
                            {
                                if (types[iIterator].StartsWith(args))
                                {
                                    occ.Add(vdf);
                                }
                            }
                            break;
                        }
                }
            }
            return occ;
        }

        /// <summary>
        /// BeforeSearchStart is raised before the old results are cleared, so handlers still see
        /// them.
        /// </summary>
        public void Search()
        {
            if (BeforeSearchStart != null)
                BeforeSearchStart(this, EventArgs.Empty);

            if (!btnAddToSS.Checked)
                _items.Clear();

            AddToResultsGrid();
            SetDataColumnCaption();

            // Applies the column the user sorted last; before any user sort, results are ordered
            // by the Image property.
            if (_column != null)
                flexResults.Sort(_column.Sort, _column.Index);
            else
                _binder.Sort("Image", true);

            _org.CurrentView.Refresh();
        }

        /// <summary>
        /// Each occurrence of the organizer must pass the subclass filter and the text test; its
        /// row gets the icon from imgList at the subclass's index and the data TestProperty found.
        /// </summary>
        private void AddToResultsGrid()
        {
            string searchedData = string.Empty;
            foreach (var occ in _org.GetOrganizerOccurrences())
            {
                if (UseByType(occ) && TestProperty(occ, out searchedData)) //TestProperty : search some text in the occurence property
                    _items.Add(new SearchTypeItemModel(imgList.Images[GetIconIndex(occ.Type)], occ, searchedData));
            }
            _binder.BindData(_items);
        }

        /// <summary>
        /// Decides which occurrences are searched and whose Occ_Changed events update the results.
        /// </summary>
        protected abstract bool UseByType(BaseOccurrence bo);
        /// <summary>
        /// Called by the type-filter button.
        /// </summary>
        protected abstract void CreateForm();
        /// <summary>
        /// Name prefixes that LoadData matches against the OCC_TYPE names.
        /// </summary>
        protected abstract string[] GetOccPrefix();
        /// <summary>
        /// Index into imgList, which holds the 16-pixel image list from BaseStudioControl.
        /// </summary>
        protected abstract int GetIconIndex(OCC_TYPE type);
        protected abstract string GetLRSNamespace();

        /// <summary>
        /// Column 2 holds the data TestProperty returns, so its caption follows that data: NAME
        /// shows the part-number caption because a name search fills the column with the part
        /// number.
        /// </summary>
        private void SetDataColumnCaption()
        {
            var column = flexResults.Cols[2];
            switch (_itemtyp)
            {
                case ITEM_TYPE.NAME:
                case ITEM_TYPE.PARTNUMBER:
                    column.Caption = Common.Singleton<LRS>.Instance["Controls", "PartNumber", "PARTNUMBER"];
                    break;
                case ITEM_TYPE.TEXT:
                    column.Caption = Common.Singleton<LRS>.Instance["Controls", "globalText", "TEXT"];
                    break;
                case ITEM_TYPE.CUSTOM:
                    column.Caption = Common.Singleton<LRS>.Instance["Controls", "globalCustom", "CUSTOM"];
                    break;
                case ITEM_TYPE.ERPNUMBER:
                    column.Caption = Common.Singleton<LRS>.Instance["Controls", "ERPNr", "ERPNUMBER"];
                    break;
                case ITEM_TYPE.COMPANY:
                    column.Caption = Common.Singleton<LRS>.Instance["Controls", "Company", "COMPANY"];
                    break;
                default:
                    column.Caption = Common.Singleton<LRS>.Instance["Controls", "PartNumber", "PARTNUMBER"];
                    break;
            }
        }

        /// <summary>
        /// Matching ignores case by upper-casing both sides, and an empty search text matches
        /// anything. For list-based fields the first matching entry becomes searchedData. Example:
        /// PARTNUMBER with text "ab" and part names "X1" and "AB-2" returns true with "AB-2".
        /// </summary>
        private bool TestProperty(BaseOccurrence bo, out string searchedData)
        {
            string searchedWrd = txtValue.Text.ToUpper();
            switch (_itemtyp)
            {
                case ITEM_TYPE.NAME:
                    // The column shows the part number, while the match is made on the occurrence
                    // name.
                    searchedData = bo.GetLibEntity()?.PartNumber ?? string.Empty;
                    return bo.Name.ToUpper().Contains(searchedWrd);
                case ITEM_TYPE.TEXT:
                    if (bo is ITextOccurrence)
                    {
                        searchedData = (bo as ITextOccurrence).GetText();
                        return (bo as ITextOccurrence).GetText().ToUpper().Contains(searchedWrd);
                    }
                    searchedData = string.Empty;
                    return false;
                case ITEM_TYPE.CUSTOM:
                    foreach (var property in bo.Properties)
                    {
                        if (property.ValueHolder.StrVal.ToUpper().Contains(searchedWrd))
                        {
                            searchedData = property.ValueHolder.StrVal;
                            return true;
                        }
                    }
                    searchedData = string.Empty;
                    return false;
                case ITEM_TYPE.PARTNUMBER:
                    LibEntity ent = bo.GetLibEntity();
                    if (ent != null)
                    {
                        foreach (var partNumber in ent.PartNames)
                        {
                            if (partNumber.Name.ToUpper().Contains(searchedWrd))
                            {
                                searchedData = partNumber.Name;
                                return true;
                            }
                        }
                    }
                    // No part name matched, so the test falls back to the entity's own PartNumber;
                    // without an entity it is false with empty data.
                    searchedData = bo.GetLibEntity()?.PartNumber ?? string.Empty;
                    return bo.GetLibEntity()?.PartNumber.ToUpper().Contains(searchedWrd) ?? false;
                case ITEM_TYPE.ERPNUMBER:
                    LibEntity ent_erp = bo.GetLibEntity();
                    if (ent_erp != null)
                    {
                        if (ent_erp.ErpNumber.ValuesStringProperty.ToUpper().Contains(searchedWrd))
                        {
                            searchedData = ent_erp.ErpNumber.ValuesStringProperty;
                            return true; 
                        }
                    }
                    searchedData = string.Empty;
                    return false;
                case ITEM_TYPE.COMPANY:
                    LibEntity ent_cmp = bo.GetLibEntity();
                    if (ent_cmp != null)
                    {
                        foreach (var partNumber in ent_cmp.PartNames)
                        {
                            if (partNumber.Company.ToUpper().Contains(searchedWrd))
                            {
                                searchedData = partNumber.Company;
                                return true; 
                            }
                        }
                    }
                    searchedData = string.Empty;
                    return false;
                // Any other field matches every occurrence, with no data.
                default:
                    searchedData = string.Empty;
                    return true;
            }
        }

        /// <summary>
        /// Returns the first result whose occurrence is the given one, or null when it is not
        /// listed.
        /// </summary>
        private SearchTypeItemModel GetResultItemByOcc(BaseOccurrence occ)
        {
            foreach (var item in _items)
            {
                if (item.Occ == occ)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Replaced in OnCreateControl by the list LoadData returns.
        /// </summary>
        protected List<OCC_TYPE> SelectedTypes = new List<OCC_TYPE>();
        /// <summary>
        /// Rows shown in flexResults; cleared by Search unless results accumulate.
        /// </summary>
        private List<SearchTypeItemModel> _items = new List<SearchTypeItemModel>();

        /// <summary>
        /// Lets subclasses fill the combo box with SearchedByItem entries. The setter only swaps
        /// the field; the control already placed in the layout stays there.
        /// </summary>
        protected ComboBoxStd CmbSearchedBy
        {
            get { return cmbSearchedBy; }
            set { cmbSearchedBy = value; }
        }

        public event EventHandler BeforeSearchStart;

        /// <summary>
        /// The Occ_Changed handler registered in OnCreateControl is removed here, together with the
        /// components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                Common.Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Occ_Changed, EventHandle_OccChanged);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-column layout of 30 px, fill and 30 px by rows of 27 px, 27 px and fill:
        /// the filter button, combo box and search button on top, the text box over two columns
        /// with the add button below, and the results group at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalSearch));
            this.pnlValue = new System.Windows.Forms.Panel();
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.btnTypeFilter = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.cmbSearchedBy = new QUADATO.Harness.Primitives.StdControls.ComboBoxStd();
            this.btnStartSearch = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.txtValue = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.btnAddToSS = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.grpResults = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.flexResults = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imlButtons = new System.Windows.Forms.ImageList(this.components);
            this.pnlType = new System.Windows.Forms.Panel();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.layoutPanel.SuspendLayout();
            this.grpResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlValue
            // 
            this.pnlValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlValue.Location = new System.Drawing.Point(0, 28);
            this.langRes1.SetLRSable(this.pnlValue, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.pnlValue.Name = "pnlValue";
            this.pnlValue.Size = new System.Drawing.Size(252, 72);
            this.pnlValue.TabIndex = 10;
            // 
            // layoutPanel
            // 
            this.layoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.layoutPanel.ColumnCount = 3;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.layoutPanel.Controls.Add(this.btnTypeFilter, 0, 0);
            this.layoutPanel.Controls.Add(this.cmbSearchedBy, 1, 0);
            this.layoutPanel.Controls.Add(this.btnStartSearch, 2, 0);
            this.layoutPanel.Controls.Add(this.txtValue, 0, 1);
            this.layoutPanel.Controls.Add(this.btnAddToSS, 2, 1);
            this.layoutPanel.Controls.Add(this.grpResults, 0, 2);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.layoutPanel, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.RowCount = 3;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.Size = new System.Drawing.Size(252, 544);
            this.layoutPanel.TabIndex = 0;
            // 
            // btnTypeFilter
            // 
            this.btnTypeFilter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTypeFilter.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnTypeFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnTypeFilter.Image")));
            this.btnTypeFilter.IsControlInvalid = false;
            this.btnTypeFilter.Location = new System.Drawing.Point(3, 5);
            this.langRes1.SetLRSable(this.btnTypeFilter, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.btnTypeFilter.Margin = new System.Windows.Forms.Padding(3, 5, 3, 1);
            this.btnTypeFilter.Name = "btnTypeFilter";
            this.btnTypeFilter.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnTypeFilter.Size = new System.Drawing.Size(24, 21);
            this.btnTypeFilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnTypeFilter.SymbolSize = 12F;
            this.btnTypeFilter.TabIndex = 3;
            this.btnTypeFilter.Tooltip = "#Reload selected file";
            this.btnTypeFilter.Click += new System.EventHandler(this.btnTypeMngr_Click);
            // 
            // cmbSearchedBy
            // 
            this.cmbSearchedBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbSearchedBy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSearchedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearchedBy.FormattingEnabled = true;
            this.cmbSearchedBy.IntegralHeight = false;
            this.cmbSearchedBy.IsControlInvalid = false;
            this.cmbSearchedBy.ItemHeight = 17;
            this.cmbSearchedBy.Location = new System.Drawing.Point(33, 5);
            this.langRes1.SetLRSable(this.cmbSearchedBy, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.cmbSearchedBy.Margin = new System.Windows.Forms.Padding(3, 5, 3, 1);
            this.cmbSearchedBy.Name = "cmbSearchedBy";
            this.cmbSearchedBy.Size = new System.Drawing.Size(186, 23);
            this.cmbSearchedBy.TabIndex = 21;
            this.cmbSearchedBy.SelectedValueChanged += new System.EventHandler(this.cmbSearchedBy_Changed);
            // 
            // btnStartSearch
            // 
            this.btnStartSearch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStartSearch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnStartSearch.IsControlInvalid = false;
            this.btnStartSearch.Location = new System.Drawing.Point(225, 5);
            this.langRes1.SetLRSable(this.btnStartSearch, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.btnStartSearch.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.btnStartSearch.Name = "btnStartSearch";
            this.btnStartSearch.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnStartSearch.Size = new System.Drawing.Size(24, 21);
            this.btnStartSearch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnStartSearch.SymbolSize = 12F;
            this.btnStartSearch.TabIndex = 3;
            this.btnStartSearch.Tooltip = "#Reload selected file";
            this.btnStartSearch.Click += new System.EventHandler(this.btnStartSearch_Click);
            // 
            // txtValue
            // 
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue.Border.Class = "TextBoxBorder";
            this.txtValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.txtValue, 2);
            this.txtValue.IsControlInvalid = false;
            this.txtValue.Location = new System.Drawing.Point(3, 32);
            this.langRes1.SetLRSable(this.txtValue, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.txtValue.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(216, 20);
            this.txtValue.TabIndex = 20;
            this.txtValue.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtValue_MouseClick);
            this.txtValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValue_KeyDown);
            this.txtValue.LostFocus += new System.EventHandler(this.txtValue_LostFocus);
            // 
            // btnAddToSS
            // 
            this.btnAddToSS.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddToSS.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAddToSS.IsControlInvalid = false;
            this.btnAddToSS.Location = new System.Drawing.Point(225, 32);
            this.langRes1.SetLRSable(this.btnAddToSS, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.btnAddToSS.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.btnAddToSS.Name = "btnAddToSS";
            this.btnAddToSS.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnAddToSS.Size = new System.Drawing.Size(24, 21);
            this.btnAddToSS.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAddToSS.SymbolSize = 12F;
            this.btnAddToSS.TabIndex = 3;
            this.btnAddToSS.Tooltip = "#Reload selected file";
            this.btnAddToSS.Click += new System.EventHandler(this.btnAddToSS_Click);
            // 
            // grpResults
            // 
            this.grpResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpResults.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpResults.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.layoutPanel.SetColumnSpan(this.grpResults, 4);
            this.grpResults.Controls.Add(this.flexResults);
            this.grpResults.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpResults.DrawTitleBox = false;
            this.grpResults.IsControlInvalid = false;
            this.grpResults.Location = new System.Drawing.Point(3, 57);
            this.langRes1.SetLRSable(this.grpResults, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.grpResults.Name = "grpResults";
            this.grpResults.Padding = new System.Windows.Forms.Padding(5);
            this.grpResults.Size = new System.Drawing.Size(246, 484);
            this.grpResults.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpResults.Style.BackColorGradientAngle = 90;
            this.grpResults.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpResults.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpResults.Style.BorderBottomWidth = 1;
            this.grpResults.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpResults.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpResults.Style.BorderLeftWidth = 1;
            this.grpResults.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpResults.Style.BorderRightWidth = 1;
            this.grpResults.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpResults.Style.BorderTopWidth = 1;
            this.grpResults.Style.CornerDiameter = 4;
            this.grpResults.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpResults.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpResults.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpResults.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpResults.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpResults.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpResults.TabIndex = 13;
            this.grpResults.Text = "Search results";
            // 
            // flexResults
            // 
            this.flexResults.AllowDeselect = true;
            this.flexResults.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flexResults.BackColor = System.Drawing.Color.WhiteSmoke;
            this.flexResults.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.flexResults.ColumnInfo = resources.GetString("flexResults.ColumnInfo");
            this.flexResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flexResults.DoNotUseAlternate = false;
            this.flexResults.ExtendLastCol = true;
            this.flexResults.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flexResults.IsControlInvalid = false;
            this.flexResults.Location = new System.Drawing.Point(5, 5);
            this.langRes1.SetLRSable(this.flexResults, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.flexResults.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.flexResults.Name = "flexResults";
            this.flexResults.Rows.DefaultSize = 1;
            this.flexResults.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.flexResults.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.flexResults.Size = new System.Drawing.Size(230, 453);
            this.flexResults.StyleInfo = resources.GetString("flexResults.StyleInfo");
            this.flexResults.TabIndex = 0;
            // 
            // toolTip1
            // 
            this.langRes1.SetLRSable(this.toolTip1, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            // 
            // imlButtons
            // 
            this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
            this.langRes1.SetLRSable(this.imlButtons, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.imlButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imlButtons.Images.SetKeyName(0, "16_Add.ico");
            this.imlButtons.Images.SetKeyName(1, "16_ResolveTask.ico");
            // 
            // pnlType
            // 
            this.pnlType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlType.Location = new System.Drawing.Point(0, 100);
            this.langRes1.SetLRSable(this.pnlType, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.pnlType.Name = "pnlType";
            this.pnlType.Padding = new System.Windows.Forms.Padding(10, 3, 10, 0);
            this.pnlType.Size = new System.Drawing.Size(252, 444);
            this.pnlType.TabIndex = 21;
            // 
            // langRes1
            // 
            this.langRes1.CallInEndInit = false;
            this.langRes1.ControlClass = "GlobalSearch";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // imgList
            // 
            this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgList.ImageSize = new System.Drawing.Size(16, 16);
            this.langRes1.SetLRSable(this.imgList, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // GlobalSearch
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.layoutPanel);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "GlobalSearch";
            this.Size = new System.Drawing.Size(252, 544);
            this.layoutPanel.ResumeLayout(false);
            this.grpResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
