/*
 * Shows a project's document hierarchy as a tree inside a flex grid: a header row, the project, a
 * "Variants" organizer row, and under each variant the organizer rows for workspaces, workdesks,
 * nailboards, reports and attached documents with their revisions. LoadProject stores the project
 * and rebuilds every row. The List flags and ExcludeDocName are read only while rows are being
 * built, so set them before that call. Each row keeps its document object in UserData, and a
 * selection change reads that object back and passes it to OnDocumentSelected.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore;
using C1.Win.C1FlexGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.C1FlexGrid.Util;

namespace QUADATO.Harness.AppCore.Controls
{
    public class CtrlProjectTree : UserControl
    {
        /// <summary>
        /// Receives the document object stored on the selected row, which can be an organizer row's
        /// object or null when no document row is selected.
        /// </summary>
        public delegate void DocumentSelectedDelegate(ICommonDocProps flexDoc);
        /// <summary>
        /// Raised on every grid selection change and once for each match found by SelectDocument;
        /// handlers must accept null.
        /// </summary>
        public event DocumentSelectedDelegate OnDocumentSelected;

        /// <summary>
        /// Set by LoadProject and read by every loading helper for variants, documents and
        /// revisions, so those helpers must not run before it is set.
        /// </summary>
        FlexProject _flexPrj;

        // Fields to store flex grid cell styles.
        CellStyle _selectedRowStyle;
        /// <summary>
        /// Created as an unchanged copy of the Normal style and assigned to rows loaded with
        /// enabled false.
        /// </summary>
        CellStyle _disabledRowStyle;

        private IContainer components;
        private FlexFlexGridTreeSupport flxStructure;
        private ImageList imlStructure;

        /// <summary>
        /// Besides turning on the nailboard section, this decides whether nailboards that appear
        /// inside revisions get a row at all.
        /// </summary>
        public bool ListNailboards { get; set; }

        /// <summary>
        /// When false, only workspaces that have a revision are listed, and those rows get the
        /// disabled style.
        /// </summary>
        public bool ListWorkspaces { get; set; }

        public bool ListWorkdesks { get; set; }

        public bool ListReports { get; set; }

        public bool ListAttachedDocs { get; set; }

        /// <summary>
        /// A nailboard or revision document whose name equals this value is still listed but drawn
        /// with the silver selected-row style; a null value matches nothing.
        /// </summary>
        public string ExcludeDocName { get; set; }

        public CtrlProjectTree()
        {
            InitializeComponent();

            // Styles are created once here because the loading methods assign them to rows and
            // expect them to exist.
            if (!DesignMode)
                CreateGridStyles();
        }

        #region Event handling of flex grid

        /// <summary>
        /// Resolves the document behind the current row and forwards it to any subscribers.
        /// </summary>
        void flxStructure_SelChange(object sender, EventArgs e)
        {
            ICommonDocProps flexDoc = GetDataEntityBySelRow();

            if (OnDocumentSelected != null)
                OnDocumentSelected(flexDoc);
        }

        #endregion

        void CreateGridStyles()
        {
            // Passing Normal as the base copies its settings, so only the silver foreground sets
            // this style apart.
            _selectedRowStyle = flxStructure.Styles.Add("selRowStyle", flxStructure.Styles.Normal);
            _selectedRowStyle.ForeColor = Color.Silver;

            _disabledRowStyle = flxStructure.Styles.Add("disabledRowStyle",
                                                        flxStructure.Styles.Normal);
        }

        /// <summary>
        /// Load project.
        /// </summary>
        /// <param name="flexPrj">Flex project</param>
        public void LoadProject(FlexProject flexPrj)
        {
            // A null project leaves both the grid and the stored project unchanged.
            if (flexPrj == null) return;

            _flexPrj = flexPrj;

            // Clear grid.
            flxStructure.Clear();

            flxStructure.Styles.Normal.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.None;
            flxStructure.Styles.Normal.BackColor = Color.WhiteSmoke;
            flxStructure.Styles.Alternate.BackColor = SystemColors.Window;

            // With one fixed row and Count set to 1, only the header row remains, and every
            // document row is appended after it.
            flxStructure.Cols.Fixed = 0;
            flxStructure.Rows.Fixed = 1;
            flxStructure.Rows.Count = 1;

            // Four columns hold the name, the creator, the creation date and the last-modified
            // date; the tree is drawn in column 0.
            flxStructure.Cols.Count = 4;
            flxStructure.Rows.DefaultSize = 18;

            flxStructure.KeyActionEnter = KeyActionEnum.None;

            flxStructure.Cols[0].DataType = typeof(string);
            flxStructure.Cols[1].DataType = typeof(string);
            flxStructure.Cols[2].DataType = typeof(string);
            flxStructure.Cols[3].DataType = typeof(string);

            // Set header.
            flxStructure.Rows[0][0] = Singleton<LRS>.Instance["Document", "Document"];
            flxStructure.Rows[0][1] = Singleton<LRS>.Instance["CreatedBy", "CreatedBy"];
            flxStructure.Rows[0][2] = Singleton<LRS>.Instance["CreatedDate", "CreatedDate"];
            flxStructure.Rows[0][3] = Singleton<LRS>.Instance["LastModified", "LastModified"];

            flxStructure.AllowSorting = AllowSortingEnum.None;

            // Load flex project.
            LoadFlexDocumentInGrid(_flexPrj, 0, (int)IconIndex.Project);

            // The project row sits at level 0, the Variants organizer at level 1, and each variant
            // at level 2, directly followed by its own subtree.
            LoadSubRootDocumentInGrid(new FlexSubRootDoc(Singleton<LRS>.Instance["Variants", "Variants"],
                                      FlexDocType._Variants), 1);

            foreach (FlexVariant flexVariant in _flexPrj.GetVariants())
            {
                LoadFlexDocumentInGrid(flexVariant, 2, (int)IconIndex.Variant);
                LoadVariantInGrid(flexVariant);
            }

            // Moving RowSel to 0 and then to 1 makes the last assignment a change even if row 1
            // was already selected; row 1 is the project row just below the header.
            flxStructure.AutoSizeCols();
            flxStructure.RowSel = 0;
            flxStructure.RowSel = 1;
        }

        /// <summary>
        /// Scans every row below the header for an exact column-0 text match, then scrolls to it,
        /// selects all four columns and calls the handler directly. With several matches, each one
        /// is selected in turn, the last one stays selected, and the event fires once per match.
        /// </summary>
        public void SelectDocument(String name)
        {
            for (int ii = 1; ii < flxStructure.Rows.Count; ii++)
            {
                if (flxStructure.Rows[ii][0].ToString().Equals(name))
                {
                    flxStructure.Rows[ii].Node.EnsureVisible();
                    flxStructure.Select(ii, 0, ii, 3, true);
                    flxStructure_SelChange(null, null);
                }
            }
        }

        #region Execute grid request methods

        /// <summary>
        /// Despite its name, imgIndex holds the selected row index. Row 0 is the header, so that
        /// row or an out-of-range index returns null, as does UserData that is not an
        /// ICommonDocProps.
        /// </summary>
        ICommonDocProps GetDataEntityBySelRow()
        {
            ICommonDocProps flexDoc = null;

            Int32 imgIndex = flxStructure.RowSel;

            if (imgIndex > 0 && imgIndex < flxStructure.Rows.Count)
            {
                if (flxStructure.Rows[imgIndex].UserData != null)
                    flexDoc = flxStructure.Rows[imgIndex].UserData as ICommonDocProps;
            }

            return flexDoc;
        }

        /// <summary>
        /// Regular documents get one of two levels depending on IsRevision, organizer types map to
        /// their own levels, and any other type falls through to 14.
        /// </summary>
        Int32 GetLevelByDocument(IFlexStudioDocument doc)
        {
            switch (doc.Type)
            {
                case FlexDocType.Workspace:
                case FlexDocType.Workdesk:
                case FlexDocType.Nailboard:
                case FlexDocType.Report:
                case FlexDocType.AttachedDoc:
                    if (doc.IsRevision)
                        return (int)RowLevel.ProjectRevisions;
                    else
                        return (int)RowLevel.Project;
                case FlexDocType.Project:
                    return (int)RowLevel.FlexProject;
                case FlexDocType.Variant:
                    return (int)RowLevel.FlexVariants;
                case FlexDocType.Revision:
                    return (int)RowLevel.SubRevision;
                case FlexDocType._Workspaces:
                case FlexDocType._Workdesks:
                case FlexDocType._Nailboards:
                case FlexDocType._Reports:
                case FlexDocType._AttachedDocs:
                    return (int)RowLevel.SubStructure;
                case FlexDocType._Variants:
                    return (int)RowLevel.FlexVariants;
            }

            return 14;
        }

        /// <summary>
        /// Revision and any unlisted type return fixed indexes instead of IconIndex members.
        /// </summary>
        Int32 GetIconByDocumentType(FlexDocType docType)
        {
            switch (docType)
            {
                case FlexDocType.Workspace:
                    return (int)IconIndex.Workspace;

                case FlexDocType.Workdesk:
                    return (int)IconIndex.Workdesk;

                case FlexDocType.Nailboard:
                    return (int)IconIndex.Nailboard;

                case FlexDocType.Report:
                    return (int)IconIndex.Report;

                case FlexDocType.AttachedDoc:
                    return (int)IconIndex.AttachedDoc;

                case FlexDocType.Project:
                    return (int)IconIndex.Project;

                case FlexDocType.Variant:
                    return (int)IconIndex.Variant;

                case FlexDocType.Revision:
                    return 15;
            }

            return 14;
        }

        /// <summary>
        /// Maps a document type to the type of its organizer row, and returns __Unknown for any
        /// type without one.
        /// </summary>
        FlexDocType GetOrganizerTypeByDocument(IFlexStudioDocument doc)
        {
            switch (doc.Type)
            {
                case FlexDocType.Workspace:
                    return FlexDocType._Workspaces;

                case FlexDocType.Workdesk:
                    return FlexDocType._Workdesks;

                case FlexDocType.Nailboard:
                    return FlexDocType._Nailboards;

                case FlexDocType.Report:
                    return FlexDocType._Reports;

                case FlexDocType.AttachedDoc:
                    return FlexDocType._AttachedDocs;
            }

            return FlexDocType.__Unknown;
        }

        /// <summary>
        /// Compares UserData by reference and returns the first matching row's index, or -1 when
        /// the document has no row.
        /// </summary>
        Int32 GetRowIndexByDataEntity(ICommonDocProps flexDoc)
        {
            foreach (Row row in flxStructure.Rows)
            {
                if (row.UserData == flexDoc)
                {
                    return row.Index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Inserting at Rows.Count appends, so the whole variant subtree lands at the end of the
        /// grid.
        /// </summary>
        void LoadVariantInGrid(FlexVariant variant)
        {
            LoadVariantInGrid(variant, flxStructure.Rows.Count);
        }

        /// <summary>
        /// index is the next insertion position and moves forward after each inserted row. Example:
        /// after header, project, Variants and one variant, Rows.Count is 4, so the Workspaces
        /// organizer goes to 4 and the first workspace to 5.
        /// </summary>
        void LoadVariantInGrid(FlexVariant variant, Int32 index)
        {
            // The workspace and workdesk sections depend on availability reported by Lamparna, not
            // on the List flags.
            if (Lamparna.Instance.IsWorkspaceAvailable())
            {
                LoadSubRootDocumentInGrid(new FlexSubRootDoc(Singleton<LRS>.Instance["Workspaces", "Workspaces"],
                                          FlexDocType._Workspaces), index++, (int)RowLevel.SubStructure);

                foreach (FlexWorkspace flexWorkspace in _flexPrj.GetWorkspaces(variant))
                {
                    // Remembers the document's row so it can be expanded after its revision rows
                    // are inserted below it.
                    Int32 flexIndex = index;

                    // A workspace with a revision is listed even when ListWorkspaces is false, but
                    // then it is passed enabled false and shown in the disabled style.
                    if (flexWorkspace.HasRevision || ListWorkspaces)
                    {
                        LoadFlexDocumentInGrid(flexWorkspace, index++, (int)RowLevel.Project,
                                               (int)IconIndex.Workspace, ListWorkspaces);

                        // Revision
                        foreach (FlexRevision flexRevision in _flexPrj.GetRevisions(flexWorkspace))
                        {
                            // A revision adds a variable number of rows, so index is reset to
                            // Rows.Count afterwards. This holds because every insert in this
                            // method lands at the end of the grid.
                            LoadRevisionInGrid(flexRevision, index++);

                            // Update index
                            index = flxStructure.Rows.Count;
                        }
                        // Expansion runs after the children exist, so the revision rows under this
                        // document are visible.
                        flxStructure.Rows[flexIndex].Node.Expanded = true;
                    }
                }
            }

            if (Lamparna.Instance.IsWorkdeskAvailable())
            {
                LoadSubRootDocumentInGrid(new FlexSubRootDoc(Singleton<LRS>.Instance["Workdesks", "Workdesks"],
                                          FlexDocType._Workdesks), index++, (int)RowLevel.SubStructure);

                foreach (FlexWorkdesk flexWorkdesk in _flexPrj.GetWorkdesks(variant))
                {
                    Int32 flexIndex = index;

                    if (flexWorkdesk.HasRevision || ListWorkdesks)
                    {
                        LoadFlexDocumentInGrid(flexWorkdesk, index++, (int)RowLevel.Project,
                                               (int)IconIndex.Workdesk, ListWorkdesks);

                        // Revision
                        foreach (FlexRevision rev in _flexPrj.GetRevisions(flexWorkdesk))
                        {
                            LoadRevisionInGrid(rev, index++);

                            // Update index
                            index = flxStructure.Rows.Count;
                        }
                        flxStructure.Rows[flexIndex].Node.Expanded = true;
                    }
                }
            }

            // Inside this section every nailboard is listed whether or not it has a revision, and
            // ListNailboards is true here, so its rows are never disabled.
            if (ListNailboards)
            {
                LoadSubRootDocumentInGrid(new FlexSubRootDoc(Singleton<LRS>.Instance["Nailboards", "Nailboards"],
                                          FlexDocType._Nailboards), index++, (int)RowLevel.SubStructure);

                foreach (FlexNailboard flexNailboard in _flexPrj.GetNailboards(variant))
                {
                    Int32 flexIndex = index;

                    LoadFlexDocumentInGrid(flexNailboard, index++, (int)RowLevel.Project,
                                            (int)IconIndex.Nailboard, ListNailboards);

                    // Revision
                    foreach (FlexRevision rev in _flexPrj.GetRevisions(flexNailboard))
                    {
                        LoadRevisionInGrid(rev, index++);

                        // Update index
                        index = flxStructure.Rows.Count;
                    }

                    flxStructure.Rows[flexIndex].Node.Expanded = true;

                    if (flexNailboard.Name.Equals(ExcludeDocName))
                    {
                        flxStructure.Rows[flexIndex].Style = _selectedRowStyle;
                    }
                }
            }

            if (ListReports)
            {
                LoadSubRootDocumentInGrid(new FlexSubRootDoc(Singleton<LRS>.Instance["Reports", "Reports"],
                                          FlexDocType._Reports), index++, (int)RowLevel.SubStructure);

                foreach (FlexReport flexReport in _flexPrj.GetReports(variant))
                {
                    Int32 flexIndex = index;

                    LoadFlexDocumentInGrid(flexReport, index++, (int)RowLevel.Project,
                                           (int)IconIndex.Report, ListReports);

                    // Revision
                    foreach (FlexRevision rev in _flexPrj.GetRevisions(flexReport))
                    {
                        LoadRevisionInGrid(rev, index++);

                        // Update index
                        index = flxStructure.Rows.Count;
                    }
                    
                    flxStructure.Rows[flexIndex].Node.Expanded = true;
                }
            }

            // Attached documents get no revision rows and no node expansion.
            if (ListAttachedDocs)
            {
                LoadSubRootDocumentInGrid(new FlexSubRootDoc(Singleton<LRS>.Instance["AttachedDocs", "AttachedDocs"],
                                          FlexDocType._AttachedDocs), index++, (int)RowLevel.SubStructure);

                foreach (FlexAttachedDoc flexAttDoc in _flexPrj.GetAttachedDocs(variant))
                {
                    LoadFlexDocumentInGrid(flexAttDoc, index++, (int)RowLevel.Project,
                                           (int)IconIndex.AttachedDoc, ListAttachedDocs);
                }
            }
        }

        void LoadSubRootDocumentInGrid(ICommonDocProps flexSubRootDoc, Int32 level)
        {
            LoadSubRootDocumentInGrid(flexSubRootDoc, flxStructure.Rows.Count, level);
        }

        /// <summary>
        /// Organizer rows fill only the name column and carry no icon. Their object is still stored
        /// in UserData, so selecting one raises the event with it.
        /// </summary>
        void LoadSubRootDocumentInGrid(ICommonDocProps flexSubRootDoc, Int32 index, Int32 level)
        {
            Node node = flxStructure.Rows.InsertNode(index, level);
            node.Row[0] = flexSubRootDoc.Name;
            node.Row.UserData = flexSubRootDoc;
        }

        /// <summary>
        /// Inserts a tree node at the given row index and level, fills the four columns from the
        /// document's common properties, and returns the node.
        /// </summary>
        Node LoadFlexDocumentInGrid(ICommonDocProps flexDoc, Int32 index, Int32 level,
                                    Int32 iconIndex, Boolean enabled)
        {
            Node node = flxStructure.Rows.InsertNode(index, level);
            node.Row[0] = flexDoc.Name;

            // Documents without a file reader, or whose reader did not fail, get full details. A
            // failed reader gets the next image in the list, a bracketed "Failed" text and empty
            // date columns.
            if (!(flexDoc is IProjectFilesAgent) ||
                ((IProjectFilesAgent)flexDoc).ReaderStatus != DataReaderStatus.Failed)
            {
                node.Image = imlStructure.Images[iconIndex];
                node.Row[1] = flexDoc.CommonProps.CreatedBy;
                node.Row[2] = flexDoc.CommonProps.CreatedDate.ToString();
                node.Row[3] = flexDoc.CommonProps.LastModified.ToString();
            }
            else
            {
                // Corrupted document
                node.Image = imlStructure.Images[iconIndex+1];
                node.Row[1] = "[" + Singleton<LRS>.Instance["Failed", "Failed"] + "]";
                node.Row[3] = node.Row[2] = "";
            }
            // The tag keeps the requested icon index, even when the failure image was shown.
            node.Image.Tag = iconIndex;
            node.Row.UserData = flexDoc;

            if (!enabled) node.Row.Style = _disabledRowStyle;

            return node;
        }

        /// <summary>
        /// Appends at the end of the grid with the row enabled.
        /// </summary>
        void LoadFlexDocumentInGrid(ICommonDocProps flexDoc, Int32 level, Int32 iconIndex)
        {
            LoadFlexDocumentInGrid(flexDoc, flxStructure.Rows.Count,
                                   level, iconIndex, true);
        }

        /// <summary>
        /// Inserts the revision row with image 14 at the given index, then inserts the revision's
        /// documents directly below it.
        /// </summary>
        void LoadRevisionInGrid(FlexRevision revision, Int32 index)
        {
            List<IFlexStudioDocument> revDocs = _flexPrj.GetRevisionDocuments(revision);

            // Level for rev. followers is one depth larger !
            Int32 revIndex = index;

            LoadFlexDocumentInGrid(revision, index, (int)RowLevel.SubRevision, 14,
                                   true);
            flxStructure.Rows[index].Node.Expanded = true;
            index++;

            foreach (IFlexStudioDocument doc in revDocs)
            {
                // Documents of any type the chain below does not match keep icon 0, enabled true
                // and the normal style.
                Int32 imgIndex = 0;
                Int32 level = (int)RowLevel.ProjectRevisions;

                Boolean ckBox = true;
                Boolean enabled = true;

                if (doc is FlexWorkspace)
                {
                    imgIndex = (int)IconIndex.Workspace;
                    ckBox = ListWorkspaces;
                    enabled = ListWorkspaces ||
                              (doc as FlexWorkspace).HasRevision;
                }
                if (doc is FlexWorkdesk)
                {
                    imgIndex = (int)IconIndex.Workdesk;
                    ckBox = ListWorkdesks;
                    enabled = ListWorkdesks ||
                              (doc as FlexWorkdesk).HasRevision;
                }
                else if (doc is FlexNailboard)
                {
                    ckBox = ListNailboards;
                    imgIndex = (int)IconIndex.Nailboard;
                    enabled = ListNailboards;
                }
                else if (doc is FlexReport)
                {
                    imgIndex = (int)IconIndex.Report;
                    ckBox = ListReports;
                    enabled = ListReports;
                }

                // A document that is not enabled gets no row at all, so index advances only when a
                // row is inserted.
                if (enabled)
                {
                    LoadFlexDocumentInGrid(doc, index, level,
                                           imgIndex, ckBox);

                    if (doc.Name.Equals(ExcludeDocName))
                    {
                        flxStructure.Rows[index].Style = _selectedRowStyle;
                    }

                    index++;
                }
            }
            // Expanding after all document rows are inserted makes the revision's children
            // visible.
            flxStructure.Rows[revIndex].Node.Expanded = true;
        }

        #endregion

        /// <summary>
        /// Disposes the designer container, which owns the image list, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid fills the control, draws its tree in column 0, selects whole
        /// rows and sends SelChange to the handler above. The image list holds keys 0 to 14, and
        /// LoadProject later replaces the row count and fixed rows set here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrlProjectTree));
            flxStructure = new FlexFlexGridTreeSupport();
            imlStructure = new ImageList(components);
            ((ISupportInitialize)flxStructure).BeginInit();
            SuspendLayout();
            // 
            // flxStructure
            // 
            flxStructure.AllowDeselect = true;
            flxStructure.AllowDragging = AllowDraggingEnum.None;
            flxStructure.AllowEditing = false;
            flxStructure.BackColor = Color.WhiteSmoke;
            flxStructure.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            flxStructure.ColumnInfo = "4,0,0,0,0,85,Columns:";
            flxStructure.Dock = DockStyle.Fill;
            flxStructure.DoubleClickTreeBehaviour = true;
            flxStructure.ExtendLastCol = true;
            flxStructure.FocusRect = FocusRectEnum.None;
            flxStructure.Location = new Point(0, 0);
            flxStructure.Name = "flxStructure";
            flxStructure.Rows.Count = 10;
            flxStructure.Rows.DefaultSize = 17;
            flxStructure.Rows.Fixed = 0;
            flxStructure.SelectionMode = SelectionModeEnum.Row;
            flxStructure.Size = new Size(724, 452);
            flxStructure.StyleInfo = resources.GetString("flxStructure.StyleInfo");
            flxStructure.TabIndex = 1;
            flxStructure.Tree.Column = 0;
            flxStructure.SelChange += new EventHandler(flxStructure_SelChange);
            // 
            // imlStructure
            // 
            imlStructure.ImageStream = (ImageListStreamer)resources.GetObject("imlStructure.ImageStream");
            imlStructure.TransparentColor = Color.Transparent;
            imlStructure.Images.SetKeyName(0, "16_ProjectDocument.ico");
            imlStructure.Images.SetKeyName(1, "16_KaputDocument2.ico");
            imlStructure.Images.SetKeyName(2, "16_VariantDocument.ico");
            imlStructure.Images.SetKeyName(3, "16_KaputDocument1.ico");
            imlStructure.Images.SetKeyName(4, "16_WorkspaceDocument.ico");
            imlStructure.Images.SetKeyName(5, "16_KaputDocument1.ico");
            imlStructure.Images.SetKeyName(6, "16_NailboardDocument.ico");
            imlStructure.Images.SetKeyName(7, "16_KaputDocument1.ico");
            imlStructure.Images.SetKeyName(8, "16_ReportDocument.ico");
            imlStructure.Images.SetKeyName(9, "16_KaputDocument1.ico");
            imlStructure.Images.SetKeyName(10, "16_AttachedDocument.ico");
            imlStructure.Images.SetKeyName(11, "16_KaputDocument1.ico");
            imlStructure.Images.SetKeyName(12, "16_3DNailboard.ico");
            imlStructure.Images.SetKeyName(13, "16_KaputDocument1.ico");
            imlStructure.Images.SetKeyName(14, "16_Create Revision.ico");
            // 
            // CtrlProjectTree
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(flxStructure);
            Name = "CtrlProjectTree";
            Size = new Size(724, 452);
            ((ISupportInitialize)flxStructure).EndInit();
            ResumeLayout(false);
        }
    }
}
