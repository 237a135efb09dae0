/*
 * Renames and "save as" for project entries in the structure grid flxStructure, working against
 * the shared project object _flexPrj. A rename takes the entity from the selected row's UserData
 * and asks for a name with NewEntityName. It refuses opened entities, then builds and locks a
 * second object under the old name before asking _flexPrj to rename. On success the locked
 * old-name object goes to DeletedEntities, the renamed one to AddedEntities, and column 0 of the
 * row gets the new name. A save-as needs a successful project lock and an opened document, then
 * inserts the saved copy beneath the source row and updates that row by name.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Project.Controls
{
    public partial class CtrlStructure : QUADATO.Harness.AppCore.Controls.CtrlApplicationInvoker
    {
        #region Private methods

        /// <summary>
        /// Renames the variant in the selected row. Every user-facing failure is reported through
        /// FlexMessageBox and leaves the grid and the entity lists unchanged.
        /// </summary>
        private void RenameVariant()
        {
            Row row = flxStructure.Rows[flxStructure.RowSel];
            // The cast throws if UserData holds some other type; the null check below only covers
            // a row with no data attached.
            FlexVariant variant = (FlexVariant)row.UserData;
            if (variant != null)
            {
                NewEntityName renameEntity = new NewEntityName(variant.Path, "VariantAlreadyExists", "VariantCannotBeRenamed");
                if (renameEntity.ShowDialog(this) == DialogResult.OK)
                {
                    string newName = renameEntity.GetName();
                    // An opened variant is not renamed at all; the user is told to close it and
                    // repeat, at the warning further down.
                    if (!variant.IsOpened)
                    {
                        // A separate object for the same variant under its current name stands for
                        // the pre-rename state; it is the one locked and, on success, recorded as
                        // deleted.
                        FlexVariant deletedVariant = new FlexVariant(variant.Name, variant.Project);
                        string lockMsgId;
                        // Lock returns null on success; any other value is a message id that
                        // GetLockMsgArgs turns into the error text below.
                        if ((lockMsgId = deletedVariant.Lock()) == null)
                        {
                            // On success the lock taken on deletedVariant is not released here;
                            // the object stays referenced from DeletedEntities.
                            if (_flexPrj.RenameVariant(variant, newName))
                            {
                                Log.WriteVerbose("RenameVariant, Type: {0}, OldName: {1}, NewName: {2}, ID: {3}", (variant).ToString(), variant.Name, newName, variant.ID);
                                _flexPrj.DeletedEntities.Add(deletedVariant);
                                _flexPrj.AddedEntities.Add(variant);
                                // Column 0 holds the displayed name, so the grid shows the new
                                // name without reloading the variant.
                                row[0] = newName;
                            }
                            else
                            {
                                FlexMessageBox.Error("Studio", new MsgArgs("VariantCannotBeRenamed", deletedVariant.Name, newName), new MsgArgs("ErrReadWrite"));
                                // The rename failed after the lock was taken, so the lock is
                                // released before the helper object is disposed.
                                deletedVariant.Release();
                                deletedVariant.Dispose();
                            }
                        }
                        else
                        {
                            FlexMessageBox.Error("Studio", GetLockMsgArgs(lockMsgId, deletedVariant), new MsgArgs("CloseRepeatRename"));
                            // Locking failed, so there is nothing to release; only the helper
                            // object is disposed.
                            deletedVariant.Dispose();
                        }
                    }
                    else
                    {
                        FlexMessageBox.Warning("Studio", new MsgArgs("VariantIsOpened", variant.Name), new MsgArgs("CloseRepeatRename"));
                    }
                }
            }
        }

        /// <summary>
        /// Renames a workspace through the shared designer path; "hxw" picks FlexWorkspace there.
        /// </summary>
        private void RenameWorkspace()
        {
            RenameDesigner("hxw", "WorkspaceAlreadyExists", "WorkspaceCannotBeRenamed",  "WorkspaceIsOpened");
        }

        /// <summary>
        /// Renames a workdesk through the shared designer path; "hxd" picks FlexWorkdesk there.
        /// </summary>
        private void RenameWorkdesk()
        {
            RenameDesigner("hxd", "WorkdeskAlreadyExists", "WorkdeskCannotBeRenamed",  "WorkdeskIsOpened");
        }

        /// <summary>
        /// Shared rename for workspaces and workdesks. ext chooses the concrete type twice, once
        /// for the old-name lock object and once for the cast handed to _flexPrj. The three keys
        /// choose the dialog's duplicate and failure messages and the opened warning.
        /// </summary>
        private void RenameDesigner(string ext, string alreadyExistWarn, string renameErr, string isOpenWarn)
        {
            Row row = flxStructure.Rows[flxStructure.RowSel];
            FlexDesigner designer = (FlexDesigner)row.UserData;
            if (designer != null)
            {
                NewEntityName renameEntity = new NewEntityName(designer.Path, alreadyExistWarn, renameErr);
                if (renameEntity.ShowDialog(this) == DialogResult.OK)
                {
                    string newName = renameEntity.GetName();
                    if (!designer.IsOpened)
                    {
                        FlexDesigner deletedDesigner = null;
                        // The old-name object must be of the same concrete type as the entry, so
                        // that Lock and the later DeletedEntities entry refer to the right kind of
                        // file.
                        switch(ext)
                        {
                            case "hxw":
                                deletedDesigner = new FlexWorkspace(designer.Name, _flexPrj);
                                break;
                            case "hxd":
                                deletedDesigner = new FlexWorkdesk(designer.Name, _flexPrj);
                                break;
                        }
                        string lockMsgId;
                        if ((lockMsgId = deletedDesigner?.Lock()) == null)
                        {
                            bool renameResult = false;
                            // designer is cast to the subtype named by ext, so an ext that does
                            // not match the row's actual object throws InvalidCastException.
                            switch(ext)
                            {
                                case "hxw":
                                    renameResult = _flexPrj.RenameWorkspace((FlexWorkspace) designer, newName);
                                    break;
                                case "hxd":
                                    renameResult = _flexPrj.RenameWorkdesk((FlexWorkdesk) designer, newName);
                                    break;
                            }
                            // Success follows the same bookkeeping as a variant rename: old-name
                            // object to DeletedEntities, renamed entity to AddedEntities, new name
                            // into column 0.
                            if (renameResult)
                            {
                                Log.WriteVerbose("RenameWSP, Type: {0}, OldName: {1}, NewName: {2}, ID: {3}", (designer).ToString(), designer.Name, newName, designer.ID);
                                _flexPrj.DeletedEntities.Add(deletedDesigner);
                                _flexPrj.AddedEntities.Add(designer);
                                row[0] = newName;
                            }
                            else
                            {
                                // renameErr serves twice: as the dialog's failure key and as this
                                // message, with the old and new names as arguments.
                                FlexMessageBox.Error("Studio", new MsgArgs(renameErr, deletedDesigner.Name, newName), new MsgArgs("ErrReadWrite"));
                                deletedDesigner.Release();
                                deletedDesigner.Dispose();
                            }
                        }
                        else
                        {
                            // The lock message is built from the old-name object, so it refers to
                            // the entry as it is currently named on disk.
                            FlexMessageBox.Error("Studio", GetLockMsgArgs(lockMsgId, deletedDesigner), new MsgArgs("CloseRepeatRename"));
                            deletedDesigner.Dispose();
                        }
                    }
                    else
                    {
                        FlexMessageBox.Warning("Studio", new MsgArgs(isOpenWarn, designer.Name), new MsgArgs("CloseRepeatRename"));
                    }
                }
            }
        }

        /// <summary>
        /// Renames a nailboard via RenameDrawing; "hxn" selects FlexNailboard.
        /// </summary>
        private void RenameNailboard()
        {
            RenameDrawing("hxn", "NailboardAlreadyExists", "NailboardCannotBeRenamed", "NailboardIsOpened");
        }

        /// <summary>
        /// Renames a cable drawing via RenameDrawing; "hxc" selects FlexCableDrawing.
        /// </summary>
        private void RenameCableDrawing()
        {
            RenameDrawing("hxc", "CableDrawingAlreadyExists", "CableDrawingCannotBeRenamed", "CableDrawingIsOpened");
        }

        /// <summary>
        /// Same flow as RenameDesigner for 2D drawings. The old-name lock object is a FlexNailboard
        /// for "hxn" and a FlexCableDrawing for "hxc", and the matching _flexPrj rename method is
        /// called with the row's drawing cast to that type.
        /// </summary>
        private void RenameDrawing(string ext, string alreadyExistWarn, string renameErr, string isOpenWarn)
        {
            Row row = flxStructure.Rows[flxStructure.RowSel];
            Flex2DDrawing drawing = (Flex2DDrawing)row.UserData;
            if (drawing != null)
            {
                NewEntityName renameEntity = new NewEntityName(drawing.Path, alreadyExistWarn, renameErr);
                if (renameEntity.ShowDialog(this) == DialogResult.OK)
                {
                    string newName = renameEntity.GetName();
                    // Opened drawings are refused, with isOpenWarn naming the drawing.
                    if (!drawing.IsOpened)
                    {
                        Flex2DDrawing deletedDrawing = null;
                        switch(ext)
                        {
                            case "hxn":
                                deletedDrawing = new FlexNailboard(drawing.Name, _flexPrj);
                                break;
                            case "hxc":
                                deletedDrawing = new FlexCableDrawing(drawing.Name, _flexPrj);
                                break;
                        }
                        string lockMsgId;
                        // The old-name copy is locked before the rename; null means the lock was
                        // obtained.
                        if ((lockMsgId = deletedDrawing.Lock()) == null)
                        {
                            bool renameResult = false;
                            switch(ext)
                            {
                                case "hxn":
                                    renameResult = _flexPrj.RenameNailboard((FlexNailboard) drawing, newName);
                                    break;
                                case "hxc":
                                    renameResult = _flexPrj.RenameCableDrawing((FlexCableDrawing) drawing, newName);
                                    break;
                            }
                            if (renameResult)
                            {
                                Log.WriteVerbose("RenameWSP, Type: {0}, OldName: {1}, NewName: {2}, ID: {3}", (drawing).ToString(), drawing.Name, newName, drawing.ID);
                                // The locked old-name drawing is kept in DeletedEntities rather
                                // than released.
                                _flexPrj.DeletedEntities.Add(deletedDrawing);
                                _flexPrj.AddedEntities.Add(drawing);
                                row[0] = newName;
                            }
                            else
                            {
                                FlexMessageBox.Error("Studio", new MsgArgs(renameErr, deletedDrawing.Name, newName), new MsgArgs("ErrReadWrite"));
                                // Release undoes the lock from above before Dispose.
                                deletedDrawing.Release();
                                deletedDrawing.Dispose();
                            }
                        }
                        else
                        {
                            FlexMessageBox.Error("Studio", GetLockMsgArgs(lockMsgId, deletedDrawing), new MsgArgs("CloseRepeatRename"));
                            deletedDrawing.Dispose();
                        }
                    }
                    else
                    {
                        FlexMessageBox.Warning("Studio", new MsgArgs(isOpenWarn, drawing.Name), new MsgArgs("CloseRepeatRename"));
                    }
                }
            }
        }

        /// <summary>
        /// Renames the report in the selected row, with the same lock-then-rename flow and entity
        /// bookkeeping as RenameVariant.
        /// </summary>
        private void RenameReport()
        {
            Row row = flxStructure.Rows[flxStructure.RowSel];
            FlexReport report = (FlexReport)row.UserData;
            if (report != null)
            {
                NewEntityName renameEntity = new NewEntityName(report.Path, "ReportAlreadyExists", "ReportCannotBeRenamed");
                if (renameEntity.ShowDialog(this) == DialogResult.OK)
                {
                    string newName = renameEntity.GetName();
                    if (!report.IsOpened)
                    {
                        // The old-name report is built from the report's own Project rather than
                        // _flexPrj, as in RenameVariant.
                        FlexReport deletedReport = new FlexReport(report.Name, report.Project);
                        string lockMsgId;
                        if ((lockMsgId = deletedReport.Lock()) == null)
                        {
                            if (_flexPrj.RenameReport(report, newName))
                            {
                                Log.WriteVerbose("RenameRep, Type: {0}, OldName: {1}, NewName: {2}, ID: {3}", (report).ToString(), report.Name, newName, report.ID);
                                _flexPrj.DeletedEntities.Add(deletedReport);
                                _flexPrj.AddedEntities.Add(report);
                                row[0] = newName;
                            }
                            else
                            {
                                FlexMessageBox.Error("Studio", new MsgArgs("ReportCannotBeRenamed", deletedReport.Name, newName), new MsgArgs("ErrReadWrite"));
                                deletedReport.Release();
                                deletedReport.Dispose();
                            }
                        }
                        else
                        {
                            FlexMessageBox.Error("Studio", GetLockMsgArgs(lockMsgId, deletedReport), new MsgArgs("CloseRepeatRename"));
                            deletedReport.Dispose();
                        }
                    }
                    else
                    {
                        FlexMessageBox.Warning("Studio", new MsgArgs("ReportIsOpened", report.Name), new MsgArgs("CloseRepeatRename"));
                    }
                }
            }
        }

        /// <summary>
        /// Renames an attached document. Unlike the other renames it has no opened check, so it
        /// goes straight from the dialog to locking.
        /// </summary>
        private void RenameAttachedDoc()
        {
            Row row = flxStructure.Rows[flxStructure.RowSel];
            FlexAttachedDoc attached = (FlexAttachedDoc)row.UserData;
            if (attached != null)
            {
                NewEntityName renameEntity = new NewEntityName(attached.Path, "AttachedDocAlreadyExists", "AttachedDocCannotBeRenamed");
                if (renameEntity.ShowDialog(this) == DialogResult.OK)
                {
                    // The user enters only the base name; a dot and the extension
                    // FlexIOBase.GetExtension derives from the current name are appended, so the
                    // rename keeps the document's extension.
                    string newName = renameEntity.GetName() + "." + FlexIOBase.GetExtension(attached.Name);
                    FlexAttachedDoc deletedAttachedDoc = new FlexAttachedDoc(attached.Name, attached.Project);
                    string lockMsgId;
                    // The lock is taken on a separate object under the current name, and that
                    // object is what ends up in DeletedEntities.
                    if ((lockMsgId = deletedAttachedDoc.Lock()) == null)
                    {
                        if (_flexPrj.RenameAttachedDoc(attached, newName))
                        {
                            Log.WriteVerbose("RenameRep, Type: {0}, OldName: {1}, NewName: {2}, ID: {3}", (attached).ToString(), attached.Path, newName, attached.ID);
                            _flexPrj.DeletedEntities.Add(deletedAttachedDoc);
                            _flexPrj.AddedEntities.Add(attached);
                            // Column 0 shows the full new name, including the appended extension.
                            row[0] = newName;
                        }
                        else
                        {
                            FlexMessageBox.Error("Studio", new MsgArgs("AttachedDocCannotBeRenamed", deletedAttachedDoc.Name, newName), new MsgArgs("ErrReadWrite"));
                            deletedAttachedDoc.Release();
                            deletedAttachedDoc.Dispose();
                        }
                    }
                    else
                    {
                        FlexMessageBox.Error("Studio", GetLockMsgArgs(lockMsgId, deletedAttachedDoc), new MsgArgs("CloseRepeatRename"));
                        deletedAttachedDoc.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Saves an opened workspace under newName; returns true only when the copy was created and
        /// shown in the grid.
        /// </summary>
        private bool SaveAsWorkspace(FlexWorkspace workspace, string newName)
        {
            return SaveAsDesigner("hxw", workspace, newName,"WorkspaceCannotBeSavedAs");
        }

        /// <summary>
        /// Workdesk variant of SaveAsWorkspace, with its own error key.
        /// </summary>
        private bool SaveAsWorkdesk(FlexWorkdesk workdesk, string newName)
        {
            return SaveAsDesigner("hxd", workdesk, newName, "WorkdeskCannotBeSavedAs");
        }

        /// <summary>
        /// The steps run in order: project lock via OnBeforeProjectLocked, opened check,
        /// SaveAsDesigner on the entity, then grid update. A failure at any step shows
        /// saveAsErrLRSKey with newName and returns false.
        /// </summary>
        private bool SaveAsDesigner(string ext, FlexDesigner designer, string newName, string saveAsErrLRSKey)
        {
            // Any result other than LockResult.Success stops here, before the entity is touched.
            if (OnBeforeProjectLocked() == LockResult.Success)
            {
                if (designer.IsOpened)
                {
                    // Row index of the source designer; its node is expanded and the copy is
                    // inserted directly beneath it.
                    int row = GetRowIndexByDataEntity(designer);
                    Row xrow = flxStructure.Rows[row];
                    // The variant is read before saving, so ChangeRowByName gets the source
                    // document's variant.
                    FlexVariant variant = designer.GetVariant();
                    try
                    {
                        // A null result and a thrown exception, including any from the grid calls
                        // below, both end in the same error message and a false return.
                        FlexDesigner savedDesigner = designer.SaveAsDesigner(newName);
                        if (savedDesigner != null)
                        {
                            int icon = -1;
                            // The icon is chosen from the saved copy's own Type, so one method
                            // serves workspaces and workdesks.
                            icon = GetIconByDocumentType(savedDesigner.Type, true);
                            // The same nextRow value is passed to LoadFlexDocumentInGrid and
                            // ChangeRowByName.
                            int nextRow = 4;
                            // The source row's node is expanded before the copy is inserted at row
                            // + 1.
                            xrow.Node.Expanded = true;
                            LoadFlexDocumentInGrid(savedDesigner, row + 1, nextRow, icon);
                            // The organizer type comes from GetOrganizerTypeByDocument on the
                            // saved copy rather than a fixed constant.
                            ChangeRowByName(GetOrganizerTypeByDocument(savedDesigner), variant, row, newName, nextRow);
                            return true;
                        }
                        else
                        {
                            FlexMessageBox.Error("Studio", saveAsErrLRSKey, newName);
                        }
                    }
                    catch (Exception)
                    {
                        FlexMessageBox.Error("Studio", saveAsErrLRSKey, newName);
                    }
                }
                else
                {
                    FlexMessageBox.Error("Studio", saveAsErrLRSKey, newName);
                }
            }
            else
            {
                FlexMessageBox.Error("Studio", saveAsErrLRSKey, newName);
            }
            return false;
        }

        /// <summary>
        /// Nailboard save-as with the same gates as SaveAsDesigner. Its error messages name the
        /// source nailboard, not newName.
        /// </summary>
        private bool SaveAsNailboard(FlexNailboard nailboard, string newName)
        {
            if (OnBeforeProjectLocked() == LockResult.Success)
            {
                if (nailboard.IsOpened)
                {
                    int row = GetRowIndexByDataEntity(nailboard);
                    Row xrow = flxStructure.Rows[row];
                    FlexVariant variant = nailboard.GetVariant();
                    try
                    {
                        // SaveAs returns the new nailboard or null; null is reported like an
                        // exception.
                        FlexNailboard savedDesigner = nailboard.SaveAs(newName);
                        if (savedDesigner != null)
                        {
                            int nextRow = 4;
                            xrow.Node.Expanded = true;
                            // Icon and organizer type are fixed to the nailboard document types,
                            // since only nailboards reach this method.
                            LoadFlexDocumentInGrid(savedDesigner, row + 1, nextRow, GetIconByDocumentType(FlexDocType.Nailboard, true));
                            ChangeRowByName(FlexDocType._Nailboards, variant, row, newName, nextRow);
                            return true;
                        }
                        else
                        {
                            FlexMessageBox.Error("Studio", "NailboardCannotBeSavedAs", nailboard.Name);
                        }
                    }
                    catch (Exception)
                    {
                        FlexMessageBox.Error("Studio", "NailboardCannotBeSavedAs", nailboard.Name);
                    }
                }
                else
                {
                    FlexMessageBox.Error("Studio", "NailboardCannotBeSavedAs", nailboard.Name);
                }
            }
            else
            {
                FlexMessageBox.Error("Studio", "NailboardCannotBeSavedAs", nailboard.Name);
            }
            return false;
        }

        /// <summary>
        /// Cable drawing save-as. Like SaveAsNailboard it reports errors with the source name, but
        /// it also checks the grid row before using it.
        /// </summary>
        private bool SaveAsCableDrawing(FlexCableDrawing cableDrawing, string newName)
        {
            if (OnBeforeProjectLocked() == LockResult.Success)
            {
                if (cableDrawing.IsOpened)
                {
                    int row = GetRowIndexByDataEntity(cableDrawing);
                    // GetRowIndexByDataEntity yields a negative index when the drawing has no row.
                    // The method stops here, before indexing Rows, with the usual error and false.
                    if (row < 0)
                    {
                        FlexMessageBox.Error("Studio", "CableDrawingCannotBeSavedAs", cableDrawing.Name);
                        return false;
                    }
                    Row xRow = flxStructure.Rows[row];
                    FlexVariant variant = cableDrawing.GetVariant();
                    try
                    {
                        // The copy is created only after the row lookup succeeded, so a missing
                        // row never leaves a saved but unshown copy.
                        FlexCableDrawing savedDrawing = cableDrawing.SaveAs(newName);
                        if (savedDrawing != null)
                        {
                            int nextRow = 4;
                            xRow.Node.Expanded = true;
                            // Inserts the saved copy directly after the source row using the cable
                            // drawing icon.
                            LoadFlexDocumentInGrid(savedDrawing, row + 1, nextRow, GetIconByDocumentType(FlexDocType.CableDrawing, true));
                            ChangeRowByName(FlexDocType._CableDrawings, variant, row, newName, nextRow);
                            return true;
                        }
                        else
                        {
                            FlexMessageBox.Error("Studio", "CableDrawingCannotBeSavedAs", cableDrawing.Name);
                        }
                    }
                    catch (Exception)
                    {
                        FlexMessageBox.Error("Studio", "CableDrawingCannotBeSavedAs", cableDrawing.Name);
                    }
                }
                else
                {
                    FlexMessageBox.Error("Studio", "CableDrawingCannotBeSavedAs", cableDrawing.Name);
                }
            }
            else
            {
                FlexMessageBox.Error("Studio", "CableDrawingCannotBeSavedAs", cableDrawing.Name);
            }
            return false;
        }

        /// <summary>
        /// Appends the variant at the end of the grid: the current Rows.Count is passed as the
        /// insertion row to the two-argument overload.
        /// </summary>
        private void LoadVariantInGrid(FlexVariant variant)
        {
            LoadVariantInGrid(variant, flxStructure.Rows.Count);
        }

        #endregion Private methods
    }
}
