/*
 * Lets the user work with the project structure grid (flxStructure), where each row's UserData
 * holds the project, a variant, a group row or a document. The code imports a designer file into a
 * variant and inserts its rows, moves a renamed row into sorted place, and sets the enabled state
 * of the toolbar and context-menu commands from the selected row. It also shows the preview,
 * starts revisions and promotions, and runs the nailboard comparison wizard. Most methods start
 * from the selected row (RowSel) through GetDataEntityBySelRow. FindSubRootRow finds a variant's
 * group row by Type, so the variant row and that group row must already be in the grid.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Exceptions;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.DocComparer;
using System.Linq.Expressions;
using QUADATO.Harness.Primitives.Previews;

namespace QUADATO.Harness.Project.Controls
{
    public partial class CtrlStructure : CtrlApplicationInvoker
    {
        #region Private Methods

        /// <summary>
        /// Asks for an .hxsd file and imports it into the variant tied to the selected row. On
        /// success it adds the new document's rows at the end of the Workspaces or Workdesks group
        /// and marks the control as modified. Each import failure shows an error box and returns.
        /// </summary>
        private void ImportDesigner()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.AddExtension = true;
            dlg.InitialDirectory = StudioSettings.Instance.Path_DesignerImport;
            dlg.Filter = LRS.Instance["HpDExt_StudioDocument", "HpDExt_StudioDocument (*.hxsd)"] + "|*.hxsd";
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string fileName = dlg.FileName;
            StudioSettings.Instance.Path_DesignerImport = FlexIOBase.GetParentPath(fileName);
            Cursor = Cursors.AppStarting;
            // Lets the AppStarting cursor paint before the slower work below starts.
            Application.DoEvents();
            
            ICommonDocProps doc = GetDataEntityBySelRow();
            FlexVariant variant = null;
            Row subRoot = null;
            Node varNode = null;
            int rowIndex = 1;
            int iconIdx = 0;

            // A selected workspace supplies its own variant. Any other non-project row takes the
            // variant from its parent row's UserData, so that row must sit directly under a
            // variant. For a Project row the variant stays null.
            if (doc.Type == FlexDocType.Workspace || doc.Type == FlexDocType.JalteviaWorkspace)
            {
                variant = (doc as FlexDesigner).Variant;
            }
            else if (doc.Type != FlexDocType.Project)
            {
                variant = flxStructure.Rows[flxStructure.RowSel].Node.GetNode(NodeTypeEnum.Parent).Row.UserData as FlexVariant;
            }
            Cursor = Cursors.WaitCursor;

            FlexDesigner designer = null;
            try
            {
                designer = variant.ImportDesigner(fileName);
            }
            catch (DocumentImportFailedException fex)
            {
                // Each handler returns straight after its message box, so no rows are added and
                // Modified stays unchanged.
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, LRS.Instance["Commands", "ImportProjectDocFailed", "ImportProjectDocFailed"].FormatMe(fileName));
                return;
            }
            catch (OpenErrorExceptionL licEx)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, LRS.Instance["Commands", "ImportProjectDocFailedLicense", "ImportProjectDocFailedLicense"]);
                return;
            }
            catch (WrongVersionException wrongVersion)
            {
                // The bracketed version in this message is read from FlexProject.LoadException,
                // not from the caught exception.
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, LRS.Instance["Studio", "ImportProjectDocFailed-OldVersion", "ImportProjectDocFailed-OldVersion"] + 
                    " [" + (FlexProject.LoadException as WrongVersionException).Version + "]");
                return;
            }
            catch (Exception ex)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, LRS.Instance["Commands", "ImportProjectDocFailed", "ImportProjectDocFailed"].FormatMe(fileName));
                return;
            }
            if (designer == null)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, LRS.Instance["Commands", "ImportProjectDocFailed", "ImportProjectDocFailed"].FormatMe(fileName));
                return;
            }

            // A FlexWorkspace goes under the _Workspaces group row and every other designer goes
            // under _Workdesks.
            FlexDocType parentType = (designer is FlexWorkspace) ? FlexDocType._Workspaces : FlexDocType._Workdesks;
            iconIdx = GetIconByDocumentType(designer.Type, true);
            subRoot = FindSubRootRow(variant, parentType);
            subRoot.Node.Expanded = true;
            varNode = subRoot.Node.GetNode(NodeTypeEnum.LastChild);
            // The new rows go after the group's last child and the rows CountOfAddRevisonRows
            // reports for it. Example: last child at row 10 with 2 such rows gives index 13. With
            // no children, a group row at index 7 gives index 8.
            rowIndex = (varNode != null ? varNode.Row.Index + 1 + CountOfAddRevisonRows(varNode) : subRoot.Index + 1);

            SelectRowByDataEntity(designer);

            if (designer != null)
            {
                LoadFlexDocumentInGrid(designer, rowIndex, 4, iconIdx);
                Modified = true;
            }
            Cursor = Cursors.Default;
            return;
        }

        /// <summary>
        /// Moves the row at currentRowIndex among the nodes at currentLevel under the docType
        /// group, so their string Data stays in the order given by CompareTo after a rename.
        /// CompareTo uses the current culture. The row goes before the first sibling whose name
        /// sorts after newName, or after the last child's block if none does.
        /// </summary>
        private void ChangeRowByName(FlexDocType docType, FlexVariant variant, int currentRowIndex, string newName, int currentLevel)
        {
            Row subRoot = FindSubRootRow(variant, docType);
            Node lastNode = null;
            var idx = 0;
            foreach (Node n in subRoot.Node.Nodes)
            {
                // Nodes at other levels are skipped and never become lastNode.
                if (n.Level != currentLevel)
                {
                    continue;
                }

                // Nodes whose Data is not a string are not compared but still become lastNode, so
                // later rows can be placed after them.
                if (n.Data is string && (n.Data as string).CompareTo(newName) > 0)
                {
                    if (lastNode != null)
                    {
                        // idx is the last row of the previous sibling's block. When the moved row
                        // comes from below, idx++ puts it just after that block. Example: lastNode
                        // at 5 with 1 extra row gives idx 6, and row 9 moves to 7. When it comes
                        // from above, removing it shifts the block up one, so row 3 moves to 6,
                        // which lands just after the block.
                        idx = lastNode.Row.Index + CountOfAddRevisonRows(lastNode);
                        if (currentRowIndex > idx)
                        {
                            idx++;
                        }
                        flxStructure.Rows.Move(currentRowIndex, idx);
                    }
                    else
                    {
                        // The first sibling already sorts after newName, so the row moves to the
                        // first position under the group row.
                        idx = subRoot.Index + 1;
                        flxStructure.Rows.Move(currentRowIndex, idx);
                    }
                    return;
                }
                lastNode = n;
            }

            var node = subRoot.Node.GetNode(NodeTypeEnum.LastChild);
            // No sibling sorts after newName, so the row goes after the last child's block with
            // the same from-below adjustment. With no child node, idx equals currentRowIndex and
            // the Move leaves the row where it is.
            idx = (node != null ? node.Row.Index + CountOfAddRevisonRows(node) : currentRowIndex);
            if (currentRowIndex > idx)
            {
                idx++;
            }
            flxStructure.Rows.Move(currentRowIndex, idx);
            return;
        }

        /// <summary>
        /// Unpacks a six-entry object array into CreateReport arguments by position: string,
        /// FlexVariant, List&lt;ReportSource&gt;, string, bool, string. A caller that builds the
        /// array in another order or with other types gets an InvalidCastException here.
        /// </summary>
        private object CreateReportProgress(object[] objs)
        {
            return _flexPrj.CreateReport((string)objs[0], (FlexVariant)objs[1], (List<ReportSource>)objs[2], (string)objs[3], (bool)objs[4], (string)objs[5]);
        }

        /// <summary>
        /// Returns the child row of the variant whose UserData has the given Type, walking the
        /// siblings from the first child. If the variant has no row, the index is -1 and the Rows
        /// lookup throws. If no sibling matches, the walk reaches a null node and throws.
        /// </summary>
        private Row FindSubRootRow(FlexVariant variant, QUADATO.Harness.ProjectCore.FlexDocType type)
        {
            int varIdx = GetRowIndexByDataEntity(variant);
            Node subRoot = flxStructure.Rows[varIdx].Node.GetNode(NodeTypeEnum.FirstChild);
            while ((subRoot.Row.UserData as ICommonDocProps).Type != type)
            {
                subRoot = subRoot.GetNode(NodeTypeEnum.NextSibling);
            }
            return subRoot.Row;
        }

        /// <summary>
        /// Enables or disables every structure command for the selected row. It first works out the
        /// open, revision, promote and renew states, then picks the pattern for the row's Type
        /// through SetButtons. With no selected entity it changes nothing.
        /// </summary>
        public void UpdateButtons()
        {
            ICommonDocProps curDataEntity = GetDataEntityBySelRow();
            if (curDataEntity != null)
            {
                #region Variable declaration
                Row row = flxStructure.Rows[flxStructure.RowSel];
                IFlexStudioDocument rowData = null;
                if (row != null)
                {
                    rowData = row.UserData as IFlexStudioDocument;
                }
                bool blnRenew = false;
                bool blnOpen = false;
                bool blnRestore = false;
                bool blnRevision = false;
                bool blnPromote = false;
                // addEnable gates the revision, promote and import flags below. Revision needs a
                // closed document that is not itself a revision, and promote needs a closed
                // revision.
                bool addEnable = FlexProject.CurrentProject.CanCreateNewEntity();

                if (rowData != null)
                {
                    blnOpen = rowData.IsOpened;
                }
                if (!blnOpen && rowData != null && !rowData.IsRevision)
                {
                    blnRevision = addEnable;
                }
                if (!blnOpen && rowData != null && rowData.IsRevision)
                {
                    blnPromote = addEnable;
                }
                // Only a non-revision document with a data source can be flagged for renewal from
                // its own IsUpToDate. The group branches below can also set the flag.
                if (rowData != null && rowData is IFlexStudioDocumentWithDataSource && !rowData.IsRevision)
                {
                    blnRenew = ! (rowData as IFlexStudioDocumentWithDataSource).IsUpToDate();
                }
                #endregion

                // For the Reports, Nailboards and CableDrawings group rows, renewal is offered if
                // any document of that kind in the parent variant is out of date. The loop stops
                // at the first one found.
                if (curDataEntity.Type == FlexDocType._Reports)
                {
                    FlexVariant variant = null;
                    row = flxStructure.Rows[flxStructure.RowSel];
                    variant = row.Node.GetNode(NodeTypeEnum.Parent).Row.UserData as FlexVariant;
                    if (variant != null)
                    {
                        foreach (FlexReport report in FlexProject.CurrentProject.GetVariantDocuments<FlexReport>(variant))
                        {
                            if (!report.IsUpToDate())
                            {
                                blnRenew = true;
                                break;
                            }
                        }
                    }
                }
                else if (curDataEntity.Type == FlexDocType._Nailboards)
                {
                    FlexVariant variant = null;
                    row = flxStructure.Rows[flxStructure.RowSel];
                    variant = row.Node.GetNode(NodeTypeEnum.Parent).Row.UserData as FlexVariant;
                    if (variant != null)
                    {
                        foreach (FlexNailboard nailboard in FlexProject.CurrentProject.GetVariantDocuments<FlexNailboard>(variant))
                        {
                            if (!nailboard.IsUpToDate())
                            {
                                blnRenew = true;
                                break;
                            }
                        }
                    }
                }
                else if (curDataEntity.Type == FlexDocType._CableDrawings)
                {
                    FlexVariant variant = null;
                    row = flxStructure.Rows[flxStructure.RowSel];
                    variant = row.Node.GetNode(NodeTypeEnum.Parent).Row.UserData as FlexVariant;
                    if (variant != null)
                    {
                        foreach (FlexCableDrawing cableDrawing in FlexProject.CurrentProject.GetVariantDocuments<FlexCableDrawing>(variant))
                        {
                            if (!cableDrawing.IsUpToDate())
                            {
                                blnRenew = true;
                                break;
                            } 
                        }
                    }
                }
                else if (curDataEntity.Type == FlexDocType.Variant)
                {
                    if (rowData is FlexVariant)
                    {
                        foreach (IFlexStudioDocumentWithDataSource document in FlexProject.CurrentProject.GetVariantDocuments<IFlexStudioDocumentWithDataSource>(rowData as FlexVariant))
                        {
                            if (!document.IsUpToDate())
                            {
                                blnRenew = true;
                                break;
                            }
                        }
                    }
                }
                else if (curDataEntity.Type == FlexDocType.Project || curDataEntity.Type == FlexDocType.JalteviaElProject)
                {
                    foreach (IFlexStudioDocumentWithDataSource document in FlexProject.CurrentProject.GetAllDocuments<IFlexStudioDocumentWithDataSource>())
                    {
                        if (!document.IsUpToDate())
                        {
                            blnRenew = true;
                            break;
                        }
                    }
                }

                // Restore needs an agent whose BackupPath file exists, and the document must not
                // be open.
                bool restbl = (curDataEntity is IProjectFilesAgent && FlexIOBase.FileExists((curDataEntity as IProjectFilesAgent).BackupPath) && ! blnOpen);

                // Metadata is read once for an unread agent, so the ReaderStatus test below sees
                // the result. If it is still Empty, the else branch allows only restore and
                // delete.
                if (curDataEntity is IProjectFilesAgent && (curDataEntity as IProjectFilesAgent).ReaderStatus == DataReaderStatus.Empty)
                {
                    (curDataEntity as IProjectFilesAgent).Read(DataReaderRequest.Metadata);
                }

                if (!(curDataEntity is IProjectFilesAgent) || (curDataEntity as IProjectFilesAgent).ReaderStatus != DataReaderStatus.Empty)
                {
                    // Arguments follow SetButtons: add, compareTo, rename, restore, delete, open,
                    // import, export, revision, promote, update. The route and twist types, and
                    // any type not listed, leave the button states as they were.
                    switch (curDataEntity.Type)
                    {
                        case FlexDocType.SketchedSymbols:
                        case FlexDocType.WiringRoutes:
                        case FlexDocType.TwistPairs:
                        case FlexDocType.JalteviaRoutes:
                            return;
                        case FlexDocType.Project:
                            // The project row only allows adding a variant, when the project
                            // permits it, and updating.
                            SetButtons(FlexProject.CurrentProject.CanCreateNewEntity(typeof(FlexVariant)), false, false, false, false, false, false, false, false, false, blnRenew);
                            break;
                        case FlexDocType.JalteviaElProject:
                            SetButtons(false, false, true, false, false, false, false, false, false, false, blnRenew);
                            break;
                        case FlexDocType.Variant:
                            SetButtons(false, false, true, restbl, true, true, false, false, false, false, blnRenew);
                            break;
                        case FlexDocType._Workspaces:
                            SetButtons(FlexProject.CurrentProject.CanCreateNewEntity(typeof(FlexWorkspace)), false, false, false, false, false, addEnable, false, false, false, false);
                            break;
                        case FlexDocType._Workdesks:
                            SetButtons(FlexProject.CurrentProject.CanCreateNewEntity(typeof(FlexWorkdesk)), false, false, false, false, false, addEnable, false, false, false, false);
                            break;
                        case FlexDocType._Nailboards:
                            SetButtons(FlexProject.CurrentProject.CanCreateNewEntity(typeof(FlexNailboard)), false, false, false, false, false, false, false, false, false, blnRenew);
                            break;
                        case FlexDocType._CableDrawings:
                            SetButtons(FlexProject.CurrentProject.CanCreateNewEntity(typeof(FlexCableDrawing)), false, false, false, false, false, false, false, false, false, blnRenew);
                            break;
                        case FlexDocType._Reports:
                            SetButtons(FlexProject.CurrentProject.CanCreateNewEntity(typeof(FlexReport)), false, false, false, false, false, false, false, false, false, blnRenew);
                            break;
                        case FlexDocType._AttachedDocs:
                            SetButtons(FlexProject.CurrentProject.CanCreateNewEntity(typeof(FlexAttachedDoc)), false, false, false, false, false, false, false, false, false, false);
                            break;
                        case FlexDocType.AttachedDoc:
                            SetButtons(false, false, true, false, true, true, false, false, false, false, false);
                            break;
                        case FlexDocType.__Unknown:
                            SetButtons(false, false, false, false, true, false, false, false, false, false, false);
                            break;
                        case FlexDocType.Workspace:
                            // For workspaces, rename follows the revision flag, so it is only
                            // allowed on a closed non-revision document when entities can be
                            // created. Delete and export need the document closed.
                            SetButtons(false, false, blnRevision, restbl, !blnOpen, true, addEnable, !blnOpen, blnRevision, blnPromote, false);
                            break;
                        case FlexDocType.JalteviaWorkspace:
                            SetButtons(false, false, blnRevision, restbl, !blnOpen, true, addEnable, !blnOpen, blnRevision, blnPromote, false);
                            break;
                        case FlexDocType.Workdesk:
                            SetButtons(false, false, blnRevision, restbl, !blnOpen, true, false, false, blnRevision, blnPromote, blnRenew);
                            break;
                        case FlexDocType.Nailboard:
                            // Nailboard is the only type that enables Compare To.
                            SetButtons(false, true, blnRevision, restbl, !blnOpen, true, false, false, blnRevision, blnPromote, blnRenew);
                            break;
                        case FlexDocType.CableDrawing:
                            SetButtons(false, false, blnRevision, restbl, !blnOpen, true, false, false, blnRevision, blnPromote, blnRenew);
                            break;
                    }
                }
                else
                {
                    SetButtons(false, false, false, restbl, true, false, false, false, false, false, false);
                }
            }
        }

        /// <summary>
        /// Each flag sets both the toolbar button and the matching context-menu item. The
        /// exceptions are compareTo, which has only a menu item, and update, which sets acUpdate
        /// alone.
        /// </summary>
        private void SetButtons(bool add, bool compareTo, bool rename, bool restore, bool delete, bool open, bool import, bool export, bool revision, bool promote, bool update)
        {
            ctmAdd.Enabled = btnAdd.Enabled = add;
            ctmRename.Enabled = btnRename.Enabled = rename;
            ctmRestore.Enabled = btnRestore.Enabled = restore;
            ctmDelete.Enabled = btnDelete.Enabled = delete;
            ctmOpen.Enabled = btnOpen.Enabled = open;
            ctmCompareTo.Enabled = compareTo;
            btnImport.Enabled = ctmImport.Enabled = import;
            btnExport.Enabled = ctmExport.Enabled = export;
            btnRevision.Enabled = ctmRevision.Enabled = revision;
            btnPromote.Enabled = ctmPromote.Enabled = promote;
            acUpdate.Enabled = update;
        }

        /// <summary>
        /// Attached documents preview the file at their Path. Other entities show their stored
        /// preview image and list their custom properties. With no entity or no CommonProps, the
        /// current preview stays.
        /// </summary>
        private void ShowCommonDocProps()
        {
            ICommonDocProps curDataEntity = GetDataEntityBySelRow();
            if (curDataEntity != null && curDataEntity.CommonProps != null)
            {
                if (curDataEntity.Type != FlexDocType.AttachedDoc)
                {
                    imvPreview.LoadImage(curDataEntity.CommonProps.Preview);
                    cpropProject.PropList = curDataEntity.CommonProps.CustomProps;
                }
                else
                {
                    imvPreview.LoadFile(curDataEntity.Path);
                }
            }
        }

        private ICommonDocProps GetDataEntityBySelRow()
        {
            ICommonDocProps curDataEntity = null;
            try
            {
                int curRow = flxStructure.RowSel;
                // Row 0 and indexes outside the grid give null, as does UserData that is not
                // ICommonDocProps. An exception while reading the grid also gives null.
                if (curRow > 0 && curRow < flxStructure.Rows.Count && flxStructure.Rows[curRow].UserData != null)
                {
                    curDataEntity = flxStructure.Rows[curRow].UserData as ICommonDocProps;
                }
                return curDataEntity;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Finds the first row whose UserData is the same object reference as flexDoc. Returns -1
        /// if there is none or if the scan throws.
        /// </summary>
        private int GetRowIndexByDataEntity(ICommonDocProps flexDoc)
        {
            try
            {
                foreach (Row row in flxStructure.Rows)
                {
                    if (row.UserData == flexDoc)
                    {
                        return row.Index;
                    }
                }
            }
            catch (Exception)
            { return -1; }
            return -1;
        }

        private void SelectRowByDataEntity(ICommonDocProps flexDoc)
        {
            int idx = GetRowIndexByDataEntity(flexDoc);
            // idx > 0 skips both the not-found result (-1) and row 0. The selection is set on
            // column 1.
            if (idx > 0 && idx < flxStructure.Rows.Count)
            {
                flxStructure.Select(idx, 1);
            }
        }

        /// <summary>
        /// Builds the lock message key from the entity's MsgPrefix. An empty user or "???" gives
        /// the LockErr key with the name only. Any other user gives the IsLocked key with both the
        /// name and the user.
        /// </summary>
        private MsgArgs GetLockMsgArgs(string user, ICommonDocProps commonDocProps)
        {
            if (user == "" || user == "???")
            {
                return new MsgArgs(commonDocProps.MsgPrefix + "LockErr", commonDocProps.Name);
            }
            return new MsgArgs(commonDocProps.MsgPrefix + "IsLocked", commonDocProps.Name, user);
        }

        /// <summary>
        /// Read entity and show refresh cursor
        /// </summary>
        /// <returns>The read success</returns>
        private bool ReadAndShowCursor(IProjectFilesAgent flexEntity)
        {
            Cursor = Cursors.AppStarting;
            // Requests a full read, unlike the metadata-only read in UpdateButtons.
            bool result = flexEntity.Read(DataReaderRequest.Full);
            Cursor = Cursors.Default;
            return result;
        }

        /// <summary>
        /// Checks with the project whether the selected document can be revised. If so, it asks the
        /// user to confirm, then creates the revision inside a ProgressForm and refreshes the
        /// up-to-date state.
        /// </summary>
        private void CreateNewRevision()
        {
            ICommonDocProps curDataEntity=GetDataEntityBySelRow();
            if (curDataEntity!=null)
            {
                Row rowToEdit=flxStructure.Rows[flxStructure.RowSel];
                IFlexStudioDocument document=null;
                if (rowToEdit!=null)
                {
                    document=rowToEdit.UserData as IFlexStudioDocument;
                    rowToEdit.Node.Expanded=true;   // Expand Rev Node
                }

                string errTextKey = string.Empty;
                string errCaptionKey = string.Empty;
                if (_flexPrj.CanReviseDocument(document, out errTextKey, out errCaptionKey))
                {
                    if (FlexMessageBox.Warning(FlexMessageBox.Buttons.YES_NO, "Project", "ShouldStartRevision", document.Name) != System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }
                }
                else
                {
                    // A refusal with an empty text key returns without any message.
                    if (errTextKey != string.Empty) 
                    {
                        FlexMessageBox.Error("Project", errTextKey, errCaptionKey);
                    }
                    return;
                }

                // The document is passed as the single object argument that
                // CreateNewRevisionInternProgress reads from objs[0].
                ProgressForm progressForm = new ProgressForm(PROGRESS_FILTER_REVISION);
                progressForm.Run(LRS.Instance["Project", "CreatingRevision", "CreatingRevision"], 
                                 CreateNewRevisionInternProgress, ParentForm, document);
                progressForm.SafeDispose();
                UpdateUpToDateStatus();
            }
        }

        /// <summary>
        /// Runs inside the progress form. The revision is created only after OnBeforeProjectLocked
        /// reports Success, and AddRevision is passed as the callback that the project calls during
        /// creation. A failed lock returns null with no message from this method.
        /// </summary>
        private FlexRevision CreateNewRevisionInternProgress(object[] objs)
        {
            IFlexStudioDocument document = null;
            document = objs[0] as IFlexStudioDocument;
            FlexRevision revision = null;
            if (OnBeforeProjectLocked() == LockResult.Success)
            {
                revision = _flexPrj.CreateNewRevision(document, AddRevision, PROGRESS_FILTER_REVISION);
                if (revision == null)
                {
                    FlexMessageBox.Error("Studio", "ErrCreatingRevison");
                }
            }
            return revision;
        }

        /// <summary>
        /// Create Promoted document an add Document to grid.
        /// </summary>
        private bool PromotedDocumentAndAddToGrid(IFlexStudioDocument parentDoc)
        {
            // Whatever PromotedDocument returns is passed back, even when docNew is null and the
            // error box is shown. The new document is loaded under the variant the project reports
            // for it.
            IFlexStudioDocument docNew;
            bool result = _flexPrj.PromotedDocument(parentDoc, out docNew);
            if (result && docNew != null)
            {
                FlexVariant variant = _flexPrj.GetVariant(docNew);
                LoadFlexDocInGrid(docNew, variant);
                return result;
            }
            FlexMessageBox.Error("Studio", "ErrCreatingPromotion");
            return result;
        }

        /// <summary>
        /// The document comparison
        /// </summary>
        private void Compare()
        {
            // _killClick blocks a second start while the wizard is running. It is set before the
            // dialog and cleared after the whole comparison.
            if (_killClick)
                return;
            _killClick = true;
            ComparerSettings cs = new ComparerSettings();
            var curDataEntity = GetDataEntityBySelRow();
            // When a nailboard is selected, its name is preset as the comparison source in the
            // wizard.
            if (curDataEntity != null && curDataEntity.Type == FlexDocType.Nailboard)
                cs.SourceDocumentName = curDataEntity.Name;

            var dlg = new WizCompareDocs(cs, _flexPrj);
            if (dlg.ShowDialog(ParentForm) == DialogResult.OK)
            {
                var res = new ProjectCore.Tools.DocComparer.Comparer(cs).GetResult(_flexPrj);
                // SingleOrDefault throws if several nailboards share the source name. A null
                // result or a non-nailboard gives a null n, which skips the assignment and the
                // block below.
                var n = _flexPrj.GetNailboards().Cast<FlexBaseOrganizer>()
                        .Where(org => org.Name == cs.SourceDocumentName).SingleOrDefault() as FlexNailboard;
                if (n != null)
                    n.CompareResultData = res;
                // Only a nailboard that has already been read is restored and reopened. The
                // selected row is refreshed if RestoreFlexisDoc returns true or the nailboard is
                // left unread.
                if (n != null && n.ReaderStatus != DataReaderStatus.Empty)
                {
                    var prop = RestoreFlexisDoc(n, true);
                    OpenHpDStudioDoc(n);
                    if (prop || n.ReaderStatus == DataReaderStatus.Empty)
                    {
                        UpdateStructureRow(curDataEntity);
                    }
                }
            }
            _killClick = false;
        }

        #endregion
    }
}
