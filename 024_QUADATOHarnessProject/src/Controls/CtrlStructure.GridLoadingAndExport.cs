/*
 * Fills the flxStructure tree grid with a project's outline and exports a selected designer to a
 * file. LoadProjectInGrid clears and sets up the grid, then appends the project and its variants.
 * Through LoadVariantInGrid and LoadRevisionInGrid it adds group rows, documents, revisions and
 * revision documents at outline levels 0 to 6. Every row comes from one of two insert helpers that
 * place a node at a given index and store the entity as the row's UserData; document rows also get
 * metadata columns and an image-list icon. LoadFlexDocInGrid adds one document to an already built
 * tree, and ExportDesigner reads the selected row's UserData to lock, export and release a
 * designer.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Project.Controls
{
    public partial class CtrlStructure : QUADATO.Harness.AppCore.Controls.CtrlApplicationInvoker
    {
        #region Methods

        #region LoadData

        /// <summary>
        /// Inserts one variant's group rows and documents starting at row index. Each group row
        /// goes at level 3 and its documents at level 4, with their revisions below, and each
        /// document node is collapsed. The Workspaces, Workdesks and Cable drawings groups appear
        /// only when Lamparna reports them available; Nailboards, Reports and Attached docs are
        /// always added, even when empty. index is a parameter, so the caller's own position does
        /// not advance.
        /// </summary>
        private void LoadVariantInGrid(FlexVariant variant, int index)
        {
            if (Lamparna.Instance.IsWorkspaceAvailable())
            {
                LoadSubRootDocumentInGrid(new FlexSubRootDoc(LRS.Instance["Workspaces", "Workspaces"], FlexDocType._Workspaces), index++, 3);

                foreach (var w in _flexPrj.GetWorkspaces(variant))
                {
                    if (w == null)
                        continue;

                    // Remember the document's row so that it can be collapsed after its revisions
                    // have been inserted beneath it.
                    var subIndex = index;
                    LoadFlexDocumentInGrid(w, index++, 4, GetIconByDocumentType(FlexDocType.Workspace, true));

                    foreach (var r in _flexPrj.GetRevisions(w))
                    {
                        if (r == null)
                            continue;

                        LoadRevisionInGrid(r, index++);
                        // LoadRevisionInGrid inserts the revision plus its documents, but this
                        // loop counts only one row, so index is reset to the grid's row count.
                        // That points just past the inserted rows when rows are being appended at
                        // the end. Example: with 20 rows, a revision with 3 documents inserted at
                        // 20 leaves 24 rows, and the next row goes to 24 instead of 21.
                        index = flxStructure.Rows.Count;
                    }

                    flxStructure.Rows[subIndex].Node.Expanded = false;
                }
            }

            if (Lamparna.Instance.IsWorkdeskAvailable())
            {
                LoadSubRootDocumentInGrid(new FlexSubRootDoc(LRS.Instance["Workdesks", "Workdesks"], FlexDocType._Workdesks), index++, 3);

                foreach (var w in _flexPrj.GetWorkdesks(variant))
                {
                    if (w == null)
                        continue;

                    var subIndex = index;
                    LoadFlexDocumentInGrid(w, index++, 4, GetIconByDocumentType(FlexDocType.Workdesk, true));

                    foreach (var r in _flexPrj.GetRevisions(w))
                    {
                        if (r == null)
                            continue;

                        LoadRevisionInGrid(r, index++);
                        index = flxStructure.Rows.Count;
                    }

	                flxStructure.Rows[subIndex].Node.Expanded = false;
                }
            }

            LoadSubRootDocumentInGrid(new FlexSubRootDoc(LRS.Instance["Nailboards", "Nailboards"], FlexDocType._Nailboards), index++, 3);

            foreach (var nb in _flexPrj.GetNailboards(variant))
            {
                if (nb == null)
                    continue;

                var subIndex = index;
                LoadFlexDocumentInGrid(nb, index++, 4, GetIconByDocumentType(FlexDocType.Nailboard, true));

                foreach (var r in _flexPrj.GetRevisions(nb))
                {
                    if (r == null)
                        continue;

                    LoadRevisionInGrid(r, index++);
                    index = flxStructure.Rows.Count;
                }

	            flxStructure.Rows[subIndex].Node.Expanded = false;
            }

            if (Lamparna.Instance.IsCableDrawingAvailable())
            {
                LoadSubRootDocumentInGrid(new FlexSubRootDoc(LRS.Instance["CableDrawings", "CableDrawings"], FlexDocType._CableDrawings), index++, 3);

                foreach (var nb in _flexPrj.GetCableDrawings(variant))
                {
                    if (nb == null)
                        continue;

                    var subIndex = index;
                    LoadFlexDocumentInGrid(nb, index++, 4, GetIconByDocumentType(FlexDocType.CableDrawing, true));

                    foreach (var r in _flexPrj.GetRevisions(nb))
                    {
                        if (r == null)
                            continue;

                        LoadRevisionInGrid(r, index++);
                        index = flxStructure.Rows.Count;
                    }

	                flxStructure.Rows[subIndex].Node.Expanded = false;
                }
            }

            LoadSubRootDocumentInGrid(new FlexSubRootDoc(LRS.Instance["Reports", "Reports"], FlexDocType._Reports), index++, 3);

            foreach (var rep in _flexPrj.GetReports(variant))
            {
                if (rep == null)
                    continue;

                var subIndex = index;
                LoadFlexDocumentInGrid(rep, index++, 4, GetIconByDocumentType(FlexDocType.Report, true));

                foreach (var r in _flexPrj.GetRevisions(rep))
                {
                    if (r == null)
                        continue;

                    LoadRevisionInGrid(r, index++);
                    index = flxStructure.Rows.Count;
                }

	            flxStructure.Rows[subIndex].Node.Expanded = false;
            }

            LoadSubRootDocumentInGrid(new FlexSubRootDoc(LRS.Instance["AttachedDocs", "AttachedDocs"], FlexDocType._AttachedDocs), index++, 3);

            // Attached documents are added without revisions, and their rows are not collapsed.
            foreach (var ad in _flexPrj.GetAttachedDocs(variant))
            {
                if (ad == null)
                    continue;

                LoadFlexDocumentInGrid(ad, index++, 4, GetIconByDocumentType(FlexDocType.AttachedDoc, true));
            }
		}

        /// <summary>
        /// Inserts the revision at level 5 and then each of its documents at level 6 directly after
        /// it, with each icon chosen from the document's own type; the revision node is collapsed
        /// afterwards. The document list is fetched before any row is inserted.
        /// </summary>
        private void LoadRevisionInGrid(FlexRevision revision, int index)
        {
            var revDocs = _flexPrj.GetRevisionDocuments(revision);
            var revIndex = index;

            LoadFlexDocumentInGrid(revision, index++, 5, GetIconByDocumentType(FlexDocType.Revision, true));

            foreach (var doc in revDocs)
            {
                var iconIndex = 0;
                var level = 6;

                iconIndex = GetIconByDocumentType(doc.Type, true);

                LoadFlexDocumentInGrid(doc, index++, level, iconIndex);
            }

            flxStructure.Rows[revIndex].Node.Expanded = false;
        }

        /// <summary>
        /// Appends at the end of the grid by using the current row count as the insertion index.
        /// </summary>
        private void LoadFlexDocumentInGrid(ICommonDocProps flexDoc, int level, int iconIndex)
        {
            LoadFlexDocumentInGrid(flexDoc, flxStructure.Rows.Count, level, iconIndex);
        }

        /// <summary>
        /// Inserts one document into a tree that is already loaded. The scan starts at the
        /// variant's row and stops at the first row whose stored entity has this document's group
        /// type; the document is then placed after that group's last child. If no such group row is
        /// found, parIdx stays 0. Level and icon come from the document's own type.
        /// </summary>
        private void LoadFlexDocInGrid(IFlexStudioDocument flexDoc, FlexVariant parentVar)
        {
            var varIdx = GetRowIndexByDataEntity(parentVar);
            var parIdx = 0;

            for (var i = varIdx; i < flxStructure.Rows.Count; i++)
            {
                var rc = flxStructure.Rows[i].UserData as ICommonDocProps;

                // Rows whose UserData is not an ICommonDocProps, and group rows of other types,
                // are passed over.
                if (rc == null || rc.Type != GetOrganizerTypeByDocument(flexDoc))
                    continue;

                // The first later row at the group row's level or above ends the group. Inserting at
                // that row puts the document after the current group's existing children.
                parIdx = flxStructure.Rows.Count;
                for (var j = i + 1; j < flxStructure.Rows.Count; j++)
                {
                    if (flxStructure.Rows[j].Node.Level > flxStructure.Rows[i].Node.Level)
                        continue;

                    parIdx = j;
                    break;
                }

                break;
            }

            LoadFlexDocumentInGrid(flexDoc, parIdx, GetLevelByDocument(flexDoc), GetIconByDocumentType(flexDoc.Type, true));
        }

        /// <summary>
        /// Maps a document type to the type of the group row that holds it. Any other type yields
        /// __Unknown, which none of the group rows created in this file carry, so LoadFlexDocInGrid
        /// then finds no group.
        /// </summary>
        private FlexDocType GetOrganizerTypeByDocument(IFlexStudioDocument doc)
        {
            switch (doc.Type)
            {
                case FlexDocType.Workspace:
                    return FlexDocType._Workspaces;

                case FlexDocType.Workdesk:
                    return FlexDocType._Workdesks;

                case FlexDocType.Nailboard:
                    return FlexDocType._Nailboards;

                case FlexDocType.CableDrawing:
                    return FlexDocType._CableDrawings;

                case FlexDocType.Report:
                    return FlexDocType._Reports;

                case FlexDocType.AttachedDoc:
                    return FlexDocType._AttachedDocs;

                default:
                    return FlexDocType.__Unknown;
            }
        }

        /// <summary>
        /// Returns a position in the imlStructure image list. upToDate changes the result only for
        /// nailboards, reports and cable drawings, and every call in this file passes true.
        /// Unlisted types fall back to the default image.
        /// </summary>
        private int GetIconByDocumentType(FlexDocType docType, bool upToDate)
        {
            switch (docType)
            {
                case FlexDocType.Workspace: return 4;
                case FlexDocType.Workdesk: return 12;
                case FlexDocType.Nailboard: return upToDate ? 6 : 15;
                case FlexDocType.Report: return upToDate ? 8 : 16;

                case FlexDocType.AttachedDoc: return 10;
                case FlexDocType.Variant: return 0;
                case FlexDocType.Project: return 2;

                case FlexDocType.Revision: return 14;

                case FlexDocType.CableDrawing: return upToDate ? 17 : 19;

                default: return 13;
            }
        }

        /// <summary>
        /// Image-list position that LoadFlexDocumentInGrid uses in place of the normal icon when a
        /// document failed to read.
        /// </summary>
        private int GetIconForDamagedDocuments()
        {
            return 3;
        }

        /// <summary>
        /// Outline level for a document inserted by LoadFlexDocInGrid. Documents go to level 4,
        /// like those from LoadVariantInGrid, or to level 6, the level of a revision's documents,
        /// when IsRevision is set. Group rows map to level 3.
        /// </summary>
        private int GetLevelByDocument(IFlexStudioDocument doc)
        {
            switch (doc.Type)
            {
                case FlexDocType.Workspace:
                case FlexDocType.Nailboard:
                case FlexDocType.Report:
                case FlexDocType.AttachedDoc:
                case FlexDocType.Workdesk:
                case FlexDocType.CableDrawing:
                    {
                        if (doc.IsRevision)
                            return 6;

                        return 4;
                    }
                case FlexDocType.Variant: return 0;
                case FlexDocType.Project: return 2;
                case FlexDocType.Revision: return 5;

                case FlexDocType._Workspaces:
                case FlexDocType._Nailboards:
                case FlexDocType._Reports:
                case FlexDocType._Workdesks:
                case FlexDocType._CableDrawings:
                    return 3;

                case FlexDocType._AttachedDocs: return 3;
                case FlexDocType._Variants: return 2;
                default: return 14;
            }
        }

        /// <summary>
        /// Inserts a node at index with the given outline level, shifting later rows down by one.
        /// It fills the five columns with name, last modifier, modification time, creator and
        /// creation time. The document is kept as the row's UserData, which LoadFlexDocInGrid and
        /// ExportDesigner read back.
        /// </summary>
        private void LoadFlexDocumentInGrid(ICommonDocProps flexDoc, int index, int level, int iconIndex)
        {
            var node = flxStructure.Rows.InsertNode(index, level);
            node.Row[0] = flexDoc.Name;

            //set images and buttons
            if (flexDoc is IProjectFilesAgent && ((IProjectFilesAgent)flexDoc).ReaderStatus == DataReaderStatus.Failed)
            {
                node.Image = imlStructure.Images[GetIconForDamagedDocuments()];
                node.Row[1] = "[" + LRS.Instance["Failed", "Failed"] + "]";
                node.Row[2] = node.Row[3] = node.Row[4] = string.Empty;
            }
            else
            {
                node.Image = imlStructure.Images[iconIndex];
                node.Row[1] = flexDoc.CommonProps.LastModifiedBy;
                node.Row[2] = flexDoc.CommonProps.LastModified.ToString();
                node.Row[3] = flexDoc.CommonProps.CreatedBy;
                node.Row[4] = flexDoc.CommonProps.CreatedDate.ToString();
            }

            // The tag stores the requested icon index even when the damaged image is shown
            // instead.
            node.Image.Tag = iconIndex;

            node.Row.UserData = flexDoc;
        }

        private void LoadSubRootDocumentInGrid(ICommonDocProps flexSubRootDoc, int level)
        {
            LoadSubRootDocumentInGrid(flexSubRootDoc, flxStructure.Rows.Count, level);
        }

        /// <summary>
        /// Group rows carry only a name and their FlexSubRootDoc as UserData; they get no image,
        /// and the other columns stay empty.
        /// </summary>
        private void LoadSubRootDocumentInGrid(ICommonDocProps flexSubRootDoc, int index, int level)
        {
            var node = flxStructure.Rows.InsertNode(index, level);
            node.Row[0] = flexSubRootDoc.Name;
            node.Row.UserData = flexSubRootDoc;
        }

        /// <summary>
        /// Rebuilds the whole tree from _flexPrj after clearing and reconfiguring the grid. It
        /// appends, in this order, the project row at level 0, a Variants group at level 1 with
        /// each variant at level 2 and its subtree, and finally a project-level attached documents
        /// group with its documents at level 2. Because every row is appended, each subtree follows
        /// its parent.
        /// </summary>
        private void LoadProjectInGrid()
        {
            cpropProject.AllowEdit = false;

            flxStructure.Clear();

            flxStructure.Styles.Normal.Border.Style = BorderStyleEnum.None;
            // One fixed header row and no fixed columns; setting Rows.Count to 1 leaves only the
            // header before the rows are appended.
            flxStructure.Cols.Fixed = 0;
            flxStructure.Rows.Fixed = 1;
            flxStructure.Rows.Count = 1;
            flxStructure.Cols.Count = 5;
            flxStructure.KeyActionEnter = KeyActionEnum.None;

            flxStructure.Cols[0].DataType = typeof(String);
            flxStructure.Cols[1].DataType = typeof(String);
            flxStructure.Cols[2].DataType = typeof(String);
            flxStructure.Cols[3].DataType = typeof(String);
            flxStructure.Cols[4].DataType = typeof(String);

            flxStructure.Rows[0][0] = LRS.Instance["Document", "Document"];
            flxStructure.Rows[0][1] = LRS.Instance["LastModifiedBy", "LastModifiedBy"];
            flxStructure.Rows[0][2] = LRS.Instance["LastModified", "LastModified"];
            flxStructure.Rows[0][3] = LRS.Instance["CreatedBy", "CreatedBy"];
            flxStructure.Rows[0][4] = LRS.Instance["CreatedDate", "CreatedDate"];

            // Sorting is turned off because the outline depends on rows staying in insertion
            // order.
            flxStructure.AllowSorting = AllowSortingEnum.None;

            LoadFlexDocumentInGrid(_flexPrj, 0, 0);
            LoadSubRootDocumentInGrid(new FlexSubRootDoc(LRS.Instance["Variants", "Variants"], FlexDocType._Variants), 1);

            var variants = _flexPrj.GetVariants();
            // The project is expected to have at least one variant. The check runs before the
            // loop, so a project without variants still gets its Variants group row.
            RedPillMod.Assert(variants.Any(), "dev.user", "No variant found in project");

            foreach (var r in variants)
            {
                LoadFlexDocumentInGrid(r, 2, 2);
                LoadVariantInGrid(r);
            }

            LoadSubRootDocumentInGrid(new FlexSubRootDoc(LRS.Instance["AttachedDocs", "AttachedDocs"], FlexDocType._AttachedDocs), 1);

            foreach (var a in _flexPrj.GetAttachedDocs(true))
            {
                LoadFlexDocumentInGrid(a, 2, 10);
            }

            flxStructure.AutoSizeCols();
            // Setting RowSel to 0 and then to 1 leaves the row after the header, which is the
            // project row, selected.
            flxStructure.RowSel = 0;
            flxStructure.RowSel = 1;

            UpdateUpToDateStatus();
        }

        #endregion LoadData

        /// <summary>
        /// Exports the designer held by the selected row to a .hxsd file chosen in a save dialog.
        /// Nothing happens when the row holds no designer or the designer is already open. A
        /// missing source file ends in a specific message. Any other exception, including a row
        /// whose UserData is not a FlexDesigner (the cast throws), ends in a general export error.
        /// </summary>
        private void ExportDesigner()
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                C1.Win.C1FlexGrid.Row r = flxStructure.Rows[flxStructure.RowSel];
                FlexDesigner designer = (FlexDesigner)r.UserData;

                // Local check shared by the steps below; throwing FileNotFoundException sends
                // control to the first catch block.
                void FileExistCheck()
                {
                    if (!FlexIOBase.FileExists(designer.Path))
                    {
                        throw new FileNotFoundException();
                    }
                }

                if (designer != null)
                {
                    FileExistCheck();
                    if (!designer.IsOpened)
                    {
                        Log.WriteVerbose("DelDSG, Type: {0}, Name: {1}, ID: {2}", designer.ToString(), designer.Name, designer.ID);

                        // A designer whose read failed is not locked, but the Release calls on the
                        // later paths still run for it.
                        if (designer.ReaderStatus != DataReaderStatus.Failed)
                            designer.Lock();

                        dlg.AddExtension = true;
                        dlg.FileName = designer.Name;
                        dlg.InitialDirectory = StudioSettings.Instance.Path_DesignerExport;
                        dlg.Filter = LRS.Instance["HpDExt_StudioDocument", "HpDExt_StudioDocument (*.hxsd)"] + "|*.hxsd";

                        // On cancel, the designer's open flags are reset, its data is disposed and
                        // the lock is released before returning. The cursor has not been changed
                        // yet at this point.
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            designer.IsOpenAsReadOnly = false;
                            designer.IsOpened = false;

                            designer.DisposeData();

                            designer.Release();
                            return;
                        }

                        // If the source file disappeared while the dialog was open, the lock is
                        // released first, so it is not left held when the next check throws
                        // FileNotFoundException.
                        if (!FlexIOBase.FileExists(designer.Path))
                            designer.Release();
                        FileExistCheck();
                        var newPath = dlg.FileName;
                        // The chosen folder becomes the initial directory for the next export.
                        StudioSettings.Instance.Path_DesignerExport = FlexIOBase.GetParentPath(newPath);

                        // DoEvents lets the busy cursor appear before the export runs on the UI
                        // thread.
                        Cursor = Cursors.AppStarting;
                        Application.DoEvents();

                        // The lock is released before ExportDesigner writes the file to the new
                        // path.
                        designer.Release();
                        designer.ExportDesigner(newPath);
                        Cursor = Cursors.Default;
                        FlexMessageBox.Info("export_succ");
                    }
                }
                Cursor = Cursors.Default;
            }
            catch (FileNotFoundException)
            {
                FlexMessageBox.Error("Studio", "CannotBeExportedFileNotExist");
            }
            catch (Exception)
            {
                FlexMessageBox.Error("ExportError");
            }
        }
    }
    #endregion Methods
}
