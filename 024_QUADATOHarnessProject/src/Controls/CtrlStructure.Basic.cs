/*
 * Keeps the project structure grid in step with the project: it refreshes up-to-date icons for
 * loaded documents, renames the project, and adds new or existing documents below the selected
 * tree node. AddEntity is the entry point. It blocks re-entry with _killClick, asks
 * OnBeforeProjectLocked for a lock, and then branches on the selected row's entity type to the
 * Add* methods. Those methods create the document through _flexPrj, work out the insertion row
 * from the grid's node tree, insert it with LoadFlexDocumentInGrid and then call ChangeRowByName.
 * Nailboard and cable drawing creation run inside a ProgressForm through callbacks that log any
 * exception and return null, so the caller reports the failure as a normal error.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;

using QUADATO.Harness.Actuator;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Designer.Forms;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;


namespace QUADATO.Harness.Project.Controls
{
    public partial class CtrlStructure : QUADATO.Harness.AppCore.Controls.CtrlApplicationInvoker
    {
        /// <summary>
        /// Aktualizuje status aktualnosti vsech podporovanych datovych typu ve strukture
        /// Metoda hleda predevsim starsi instance dat
        /// </summary>
        public void UpdateUpToDateStatus()
        {
            // Covers every project document that has a data source; documents whose reader status
            // is still Empty are skipped and keep their current icon.
            foreach (IFlexStudioDocumentWithDataSource doc in FlexProject.CurrentProject
                .GetAllDocuments<IFlexStudioDocumentWithDataSource>())
            {
                if (doc.ReaderStatus != DataReaderStatus.Empty)
                {
                    // A negative index means no grid row carries this document; the failure is
                    // reported and the loop moves on to the next document without touching the
                    // grid.
                    int searchIndex = GetRowIndexByDataEntity(doc);
                    if (searchIndex < 0)
                    {
                        RedPillMod.FailByPET("Cannot update status icon for '{0}' ({1})".FormatMe(doc.Name, doc.GetTypeName()));
                        continue;
                    }

                    Row flexRow = flxStructure.Rows[searchIndex];
                    // The up-to-date state is read once, so the node image and its Tag are both
                    // based on the same answer; the Tag keeps the icon index that was used to pick
                    // the image.
                    var wasUpToDate = doc.IsUpToDate();
                    flexRow.Node.Image = imlStructure.Images[GetIconByDocumentType(doc.Type, wasUpToDate)];
                    flexRow.Node.Image.Tag = GetIconByDocumentType(doc.Type, wasUpToDate);
                }
            }
        }

        internal void SetProjectName(string name)
        {
            // The name is written in three places that must match: column 0 of the root row, the
            // general-info navigator and the project object itself.
            flxStructure.Rows[StructureStructure.Root][0] = name;   // vizual
            _nvgGenInfo.DocName = name;                                // nvg
            _flexPrj.Name = name; 
        }

        internal void SetGeneratedPreview()
        {
            // Copies the preview from the project's common properties into the properties
            // navigator.
            _nvgProps.Preview = _flexPrj.CommonProps.Preview;
        }

        /// <summary>
        /// Callback for ProgressForm.Run: objs[0] must be the Flex2DDrawingInputs and objs[1] the
        /// FlexVariant, in the order AddNailboard passes them. Any exception is logged and turned
        /// into null, which the caller shows as ErrNailboardCreation.
        /// </summary>
        private object CreateNailboardProgress(object[] objs)
        {
            try
            {
                return _flexPrj.CreateNailboard((Flex2DDrawingInputs)objs[0], (FlexVariant) objs[1]);
            }
            catch (Exception exc)
            {
                Log.WriteException(exc, true);
                return null;
            }
        }

        /// <summary>
        /// Callback for ProgressForm.Run with the same argument layout as CreateNailboardProgress
        /// (drawing inputs, then variant); a failure is logged and returns null instead of
        /// throwing.
        /// </summary>
        private object CreateCableDrawingProgress(object[] objs)
        {
            try
            {
                return _flexPrj.CreateCableDrawing((Flex2DDrawingInputs)objs[0], (FlexVariant)objs[1]);
            }
            catch (Exception exc)
            {
                Log.WriteException(exc, true);
                return null;
            }
        }

        private void AddEntity()
        {
            // _killClick blocks a second click while an add is still running; it is set here and
            // cleared at the end of the method.
            if (_killClick) return;
            _killClick = true;

            Log.WriteVerbose("AddEntity+");
            // Null when the selected row carries no entity; in that case the method goes straight
            // to the tail, which still clears the guard and refreshes the buttons.
            ICommonDocProps cdp = GetDataEntityBySelRow();
            if (cdp != null)
            {
                // FailedFileLocked ends quietly with no message, Success goes on to add the
                // entity, and any other lock result shows CannotAddDocument.
                switch (OnBeforeProjectLocked())
                {
                    case LockResult.FailedFileLocked:
                        break;

                    case LockResult.Success:
                        //-- Add a document by DEBUG copy
                        if (RedPillMod.HotkeyDown && cdp.Type != FlexDocType.AttachedDoc)
                        {
                            // While the RedPillMod hotkey is held, an existing file is chosen from
                            // disk instead of creating a new document; the Type of the selected
                            // entity decides the file filter and which document class reads it.
                            AddExistingEntity(cdp);
                            break;
                        }

                        #region switch (cdp.Type)
                        // Only the group types with an underscore prefix start a creation.
                        // Template, Protocol and Style are listed but do nothing, and any other
                        // type also falls through without action.
                        switch (cdp.Type)
                        {
                            case FlexDocType.Template: break;
                            case FlexDocType.Protocol: break;
                            case FlexDocType.Style: break;
                            // Project file operations
                            case FlexDocType._Variants:
                                AddVariant(); break;
                            case FlexDocType._Workspaces:
                                AddWorkspace(); break;
                            case FlexDocType._Workdesks:
                                AddWorkdesk(); break;
                            case FlexDocType._Nailboards:
                                AddNailboard(); break;
                            case FlexDocType._Reports:
                                AddReport(); break;
                            case FlexDocType._AttachedDocs:
                                AddAttachedDoc(); break;
                            case FlexDocType._CableDrawings:
                                AddCableDrawing(); break;
                        } 
                        #endregion
                        
                        break;

                    default:
                        FlexMessageBox.Error("Studio", "CannotAddDocument");
                        break;
                }
            }

            // Reached on every path past the guard, so the guard is always released and the button
            // states match the new selection and content.
            Log.WriteVerbose("AddEntity-");
            _killClick = false;
            UpdateButtons();
        }

        private void AddExistingEntity(ICommonDocProps commonProps)
        {
            // The {0} placeholder is filled below with the extension for the entity's type, for
            // example "hxw" for a workspace.
            string filter = "HEx file (*.{0}) | *.{0}";

            // Filter ...
            switch (commonProps.Type)
            {
                case FlexDocType.Variant:
                    filter = filter.FormatMe("hxv");
                    break;
                case FlexDocType.Workspace:
                    filter = filter.FormatMe("hxw");
                    break;
                case FlexDocType.Workdesk:
                    filter = filter.FormatMe("hxd");
                    break;
                case FlexDocType.Nailboard:
                    filter = filter.FormatMe("hxn");
                    break;
                case FlexDocType.Report:
                    filter = filter.FormatMe("hxr");
                    break;
                case FlexDocType.AttachedDoc:
                    filter = filter.FormatMe("*.*");
                    break;
                case FlexDocType.CableDrawing:
                    filter = filter.FormatMe("hxc");
                    break;
            }

            // The dialog opens in the project folder, allows only one file and requires that the
            // file and its path already exist.
            OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = filter;
                ofd.InitialDirectory = _flexPrj.Location;
                ofd.CheckFileExists = true;
                ofd.CheckPathExists = true;
                ofd.Multiselect = false;
                ofd.Title = "DEBUG: Add existing file";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Only files whose parent directory matches the project location are taken; any
                // other choice is ignored without a message.
                if (FlexIOBase.GetParentPath(ofd.FileName).Match(_flexPrj.Location))
                {
                    string name = FlexIOBase.GetFileNameWithoutExt(ofd.FileName);
                    ICommonDocProps newCommonProps = null;
                    FlexVariant refVariant = null;
                    Row parentRow = null;
                    Node parentNode = null;
                    // Variants keep these defaults, so they have no reference variant and are
                    // inserted at row 1.
                    int newIndex = 1;
                    int newIcon = 0;

                    if (commonProps.Type != FlexDocType.Variant) // no need to search reference variant
                    {
                        // For other types the selected row is treated as a group row whose parent
                        // row holds the owning FlexVariant. The new row goes after the group's
                        // last child, or right after the group row when it has no children; for
                        // example, a group at row 5 whose last child is at row 8 gives index 9.
                        parentRow = flxStructure.Rows[flxStructure.RowSel];
                        refVariant = parentRow.Node.GetNode(NodeTypeEnum.Parent).Row.UserData as FlexVariant;
                        parentRow.Node.Expanded = true;

                        //find last child in that type
                        parentNode = parentRow.Node.GetNode(NodeTypeEnum.LastChild);
                        newIndex = (parentNode != null) 
                                         ? parentNode.Row.Index + 1 : parentRow.Index + 1;
                    }
            
                    // A freshly read file is always shown with the up-to-date icon.
                    newIcon = GetIconByDocumentType(commonProps.Type, upToDate: true);

                    switch (commonProps.Type)
                    {
                        case FlexDocType.Variant:
                            FlexVariant variant = new FlexVariant(name, _flexPrj);
                            // Each branch reads only the common part of the file. It adds the
                            // document only when that read succeeds and the project does not
                            // already contain it. The Report branch has no Contains check, and the
                            // attached document is built straight from the full file path without
                            // a read.
                            if (variant.Read(DataReaderRequest.Common) && !_flexPrj.GetVariants().Contains(variant))
                            {
                                _flexPrj.AddVariant(variant);
                                newCommonProps = variant;
                            }

                            break;
                        case FlexDocType.Workspace:
                            FlexWorkspace workspace = new FlexWorkspace(name, _flexPrj);
                            if (workspace.Read(DataReaderRequest.Common) && !_flexPrj.GetWorkspaces().Contains(workspace))
                            {
                                _flexPrj.AddWorkspace(workspace, refVariant);
                                newCommonProps = workspace;
                            }
                            break;
                        case FlexDocType.Workdesk:
                            FlexWorkdesk workdesk = new FlexWorkdesk(name, _flexPrj);
                            if (workdesk.Read(DataReaderRequest.Common) && !_flexPrj.GetWorkdesks().Contains(workdesk))
                            {
                                _flexPrj.AddWorkdesk(workdesk, refVariant);
                                newCommonProps = workdesk;
                            }

                            break;
                        case FlexDocType.Nailboard:
                            FlexNailboard nailboard = new FlexNailboard(name, _flexPrj);
                            if (nailboard.Read(DataReaderRequest.Common) && !_flexPrj.GetNailboards().Contains(nailboard))
                            {
                                _flexPrj.AddNailboard(nailboard, refVariant);
                                newCommonProps = nailboard;
                            }

                            break;
                        case FlexDocType.CableDrawing:
                            FlexCableDrawing cableDrawing = new FlexCableDrawing(name, _flexPrj);
                            if (cableDrawing.Read(DataReaderRequest.Common) && !_flexPrj.GetCableDrawings().Contains(cableDrawing))
                            {
                                _flexPrj.AddCableDrawing(cableDrawing, refVariant);
                                newCommonProps = cableDrawing;
                            }

                            break;
                        case FlexDocType.Report:
                            FlexReport report = new FlexReport(name, _flexPrj);
                            if (report.Read(DataReaderRequest.Common))
                            {
                                _flexPrj.AddReport(report, refVariant);
                                newCommonProps = report;
                            }

                            break;
                        case FlexDocType.AttachedDoc:
                            FlexAttachedDoc attDoc = _flexPrj.CreateAttachedDoc(ofd.FileName, refVariant);
                            _flexPrj.AddAttachedDoc(attDoc);
                            newCommonProps = attDoc;
                            break;
                    }

                    // Stays null when the read failed or the document was already present; in that
                    // case nothing is inserted and no message is shown.
                    if (newCommonProps != null)
                    {
                        // The new row is placed at newIndex on level Root + 3 and also recorded in
                        // AddedEntities, so the project container knows about it.
                        LoadFlexDocumentInGrid(newCommonProps, newIndex, StructureStructure.Root + 3, newIcon);

                        _flexPrj.AddedEntities.Add(newCommonProps);      // upd project container
                    }
                }
            }
        }

        private void AddVariant()
        {
            Row FlexRow = flxStructure.Rows[flxStructure.RowSel];
            // Builds a name that does not yet exist in the project folder, from the localized
            // "Variant" base and the hxv extension.
            string name = FlexIOBase.GetUniqueName(_flexPrj.Location, LRS.Instance["Variant", "Variant"], "hxv");
            FlexVariant variant = _flexPrj.CreateVariant(name);
            if (variant != null)
            {
                Log.WriteVerbose("AddVariant, Type: {0}, Name: {1}, ID: {2}", variant, variant.Name, variant.ID);
                // A new variant gets one default designer: a workspace if that feature is
                // available, otherwise a workdesk, otherwise none. If that designer cannot be
                // created, only an error is shown and the variant is still added.
                if (Lamparna.Instance.IsWorkspaceAvailable())
                {
                    name = FlexIOBase.GetUniqueName(_flexPrj.Location, LRS.Instance["Workspace", "Workspace"], "hxw");
                    if (_flexPrj.CreateWorkspace(name, variant, null) == null)
                        FlexMessageBox.Error("Studio", "ErrWorkspaceCreation", name);
                }
                else if (Lamparna.Instance.IsWorkdeskAvailable())
                {
                    name = FlexIOBase.GetUniqueName(_flexPrj.Location, LRS.Instance["Workdesk", "Workdesk"], "hxd");
                    if (_flexPrj.CreateWorkdesk(name, variant, null) == null)
                        FlexMessageBox.Error("Studio", "ErrWorkdeskCreation", name);
                }

                FlexRow.Node.Expanded = true;
                Node last = FlexRow.Node.GetNode(NodeTypeEnum.LastSibling);
                // The variant is inserted at the index of the selected row's last sibling, or at
                // the selected row's index when there is none. The post-increment then gives
                // LoadVariantInGrid the next row; for example, a last sibling at row 12 loads the
                // variant at 12 and its subtree from 13.
                int newIndex = (last != null) ? last.Row.Index : FlexRow.Index;
                LoadFlexDocumentInGrid(variant, newIndex++, StructureStructure.Root + 1, GetIconByDocumentType(FlexDocType.Variant, true));
                LoadVariantInGrid(variant, newIndex);
            }
            else
            {
                // CreateVariant returning null is reported with the name that was generated for
                // it.
                FlexMessageBox.Error("Studio", "ErrVariantCreation", name);
            }
        }

        private void AddWorkspace()
        {
            // Creates a workspace under the variant that owns the selected group row.
            AddDesigner(FlexDocType.Workspace);
        }

        private void AddWorkdesk()
        {
            // Creates a workdesk under the variant that owns the selected group row.
            AddDesigner(FlexDocType.Workdesk);
        }

        private void AddWorkspace(FlexWorkdesk workdesk)
        {
            // Uses only the first variant that the workdesk belongs to, together with that
            // variant's _Workspaces group row; if the workdesk has no variants, nothing happens.
            List<FlexVariant> variants = _flexPrj.GetVariants(workdesk);
            if (variants != null && variants.Count > 0)
            {
                Row subRoot = FindSubRootRow(variants[0], FlexDocType._Workspaces);

                AddDesigner(subRoot, variants[0], workdesk, FlexDocType.Workspace);
            }
        }

        private void AddDesigner(FlexDocType type)
        {
            // The selected row must be a group row whose parent row carries a FlexVariant;
            // otherwise the method does nothing.
            Row FlexRow = flxStructure.Rows[flxStructure.RowSel];
            FlexVariant variant = FlexRow.Node.GetNode(NodeTypeEnum.Parent).Row.UserData as FlexVariant;
            if (variant != null)
            {
                AddDesigner(FlexRow, variant, null, type);
            }
        }

        private void AddDesigner(Row row, FlexVariant variant, FlexWorkdesk workdesk, FlexDocType type)
        {
            // The factory can return null, in which case the method returns before any dialog is
            // shown or anything needs disposing.
            WizNewDesigner wiz = WizDesignerFactory.GetDesignerWizard(_flexPrj.Location, type, workdesk);
            if (wiz == null)
                return;
            if (wiz.ShowDialog(this) == DialogResult.OK)
            {
                FlexDesigner designer = null;

                switch (type)
                {
                    case FlexDocType.Workspace:
                        // Without a workdesk the workspace is built from the wizard's template
                        // path; with one, it is created from that workdesk instead.
                        if (workdesk == null)
                        {
                            designer = _flexPrj.CreateWorkspace(wiz.DesignerName, variant, wiz.TemplatePath);
                        }
                        else
                        {
                            designer = _flexPrj.CreateWorkspace(workdesk, wiz.DesignerName, variant);
                        }
                        break;
                    case FlexDocType.Workdesk:
                        designer = _flexPrj.CreateWorkdesk(wiz.DesignerName, variant, wiz.TemplatePath);
                        break;
                }

                // A null designer is reported as a duplicate name, with the message key built from
                // the type, for example ErrWorkspaceDoubleName.
                if (designer != null)
                {
                    Log.WriteVerbose("AddDSG, Type: {0}, Name: {1}, ID: {2}", designer, designer.Name, designer.ID);

                    row.Node.Expanded = true;
                    Node last = row.Node.GetNode(NodeTypeEnum.LastChild);
                    // Revision rows of the last child are shown below it, so they are skipped. For
                    // example, a last child at row 10 with one revision holding two documents
                    // gives 10 + 1 + 3 = 14.
                    int newIndex = last != null ? last.Row.Index + 1 + CountOfAddRevisonRows(last) : row.Index + 1;

                    LoadFlexDocumentInGrid(designer, newIndex, StructureStructure.Root + 3, GetIconByDocumentType(type, true));

                    // The row index is looked up again after loading, because the row's final
                    // position is taken from the grid rather than from newIndex; ChangeRowByName
                    // then adjusts that row under the variant's group.
                    int i = GetRowIndexByDataEntity(designer);
                    switch (type)
                    {
                        case FlexDocType.Workspace:
                            ChangeRowByName(FlexDocType._Workspaces, variant, i, designer.Name, StructureStructure.Root + 3);
                            break;
                        case FlexDocType.Workdesk:
                            ChangeRowByName(FlexDocType._Workdesks, variant, i, designer.Name, StructureStructure.Root + 3);
                            break;
                    }

                    // If the wizard asked to open the new designer at once, it is opened in the
                    // studio right after it is inserted.
                    if (wiz.OpenPromptly)
                    {
                        OpenHpDStudioDoc<FlexDesigner>(designer);
                    }
                }
                else
                {
                    FlexMessageBox.Error("Studio", "Err" + type + "DoubleName", wiz.DesignerName);
                }
            }
            // Reached whether or not the dialog was accepted, so the wizard is always disposed
            // once it exists; any exception during disposal is ignored.
            try
            {
                wiz.Dispose();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Counts the grid rows taken up by a document's revisions: one per revision plus one per
        /// document in each revision. For example, two revisions with 1 and 3 documents give 2 + 1
        /// + 3 = 6; a document without revisions gives 0.
        /// </summary>
        int CountOfAddRevisonRows(Node node)
        {
            int count = 0;
            IFlexStudioDocument fsd = node.Row.UserData as IFlexStudioDocument;
            if (fsd.HasRevision)
            {
                foreach (FlexRevision revision in _flexPrj.GetRevisions(fsd))
                {
                    count++;
                    foreach (IFlexStudioDocument doc in _flexPrj.GetRevisionDocuments(revision))
                    {
                        count++;
                    }
                }
            }

            return count;
        }

        void AddRevision(IFlexStudioDocument parentDoc, FlexRevision revision)
        {
            // The parent document's row is expanded, and the revision is inserted right below it,
            // which puts it above any revisions already shown.
            Row row = flxStructure.Rows[GetRowIndexByDataEntity(parentDoc)];
            if (row != null)
            {
                row.Node.Expanded = true;
            }
            int newIndex = GetRowIndexByDataEntity(parentDoc) + 1;
            Log.WriteVerbose("AddDSG, Type: {0}, Name: {1}, ID: {2}", revision, revision.Name, revision.ID);

            LoadRevisionInGrid(revision, newIndex);

            // Recording the revision in AddedEntities lets the project container pick it up along
            // with the other newly added entities.
            _flexPrj.AddedEntities.Add(revision); // upd project container

        }


        /// <summary>
        /// Creates a nailboard under the variant that owns the selected group row; if the parent
        /// row holds no variant, nothing happens.
        /// </summary>
        void AddNailboard()
        {
            Row row = flxStructure.Rows[flxStructure.RowSel];
            FlexVariant variant = row.Node.GetNode(NodeTypeEnum.Parent).Row.UserData as FlexVariant;
            if (variant != null)
            {
                AddNailboard(row, variant, null);
            }
        }

        void AddNailboard(FlexDesigner designer)
        {
            // Uses the designer's first variant and that variant's _Nailboards group row; the
            // designer is passed on to the wizard.
            List<FlexVariant> variants = _flexPrj.GetVariants(designer);
            if (variants != null && variants.Count > 0)
            {
                Row subRoot = FindSubRootRow(variants[0], FlexDocType._Nailboards);

                AddNailboard(subRoot, variants[0], designer);
            }
        }

        void AddNailboard(Row row, FlexVariant variant, FlexDesigner designer)
        {
            // This unique name is only a suggestion for the wizard; the name the user finally
            // enters is read back from NailboardInputs.
            string name = FlexIOBase.GetUniqueName(_flexPrj.Location, LRS.Instance["Nailboard", "Nailboard"], "hxn");

            // The variant is fully read before it is wrapped in the drawing inputs, so the wizard
            // and CreateNailboard work with complete variant data.
            if (variant.ReaderStatus != DataReaderStatus.Full)
            {
                variant.Read(DataReaderRequest.Full);
            }

            WizNewNailboard wiz = new WizNewNailboard(new Flex2DDrawingInputs(name, _flexPrj, variant), designer);
            if (wiz.ShowDialog(this) == DialogResult.OK)
            {
                name = wiz.NailboardInputs.Name;

                // If a file with the chosen name and the hxn extension already exists in the
                // project folder, nothing is derived and a duplicate-name error is shown.
                if (!FlexIOBase.FileExists(FlexIOBase.BuildPath(_flexPrj.Location, wiz.NailboardInputs.Name + ".hxn")))
                {
                    // Run calls CreateNailboardProgress with the inputs and the variant as objs[0]
                    // and objs[1], and its result is cast to FlexNailboard; null means the
                    // derivation failed. Any exception raised while disposing the form is logged.
                    ProgressForm pf = new ProgressForm();
                    FlexNailboard nailboard = (FlexNailboard) pf.Run(LRS.Instance["Nailboard", "NailDerivation", "NailDerivation"],
                                                 CreateNailboardProgress, ParentForm, wiz.NailboardInputs, variant);
                    try
                    {
                        pf.Dispose();
                    }
                    catch (Exception exc)
                    { Log.WriteException(exc); }

                    if (nailboard != null)
                    {
                        Log.WriteVerbose("AddNB, Type: {0}, Name: {1}, ID: {2}", nailboard, nailboard.Name, nailboard.ID);
                        row.Node.Expanded = true;
                        Node last = row.Node.GetNode(NodeTypeEnum.LastChild);
                        // Uses the same rule as AddDesigner: insert after the last child and all
                        // of its revision rows, or right after the group row when it has no
                        // children.
                        int newIndex = last != null ? last.Row.Index + 1 + CountOfAddRevisonRows(last) : row.Index + 1;

                        LoadFlexDocumentInGrid(nailboard, newIndex, StructureStructure.Root + 3, GetIconByDocumentType(FlexDocType.Nailboard, true));

                        //what a hack
                        int newRowIndex = GetRowIndexByDataEntity(nailboard);
                        ChangeRowByName(FlexDocType._Nailboards, variant, newRowIndex, nailboard.Name, StructureStructure.Root + 3);
                        
                        // If the wizard asked for it, the new nailboard is opened in the studio at
                        // once.
                        if (wiz.OpenPromptly)
                        {
                            OpenHpDStudioDoc<FlexNailboard>(nailboard);
                        }
                    }
                    else
                    {
                        FlexMessageBox.Error("Studio", "ErrNailboardCreation", name);
                    }
                }
                else
                {
                    FlexMessageBox.Error("Studio", "ErrNailboardDoubleName", name);
                }
            }
            // The wizard is disposed on every path after it was created, and any exception during
            // disposal is ignored.
            try
            {
                wiz.Dispose();
            }
            catch (Exception)
            {}
        }



        /// <summary>
        /// Creates a cable drawing under the variant that owns the selected group row; if the
        /// parent row holds no variant, nothing happens.
        /// </summary>
        void AddCableDrawing()
        {
            Row row = flxStructure.Rows[flxStructure.RowSel];
            FlexVariant variant = row.Node.GetNode(NodeTypeEnum.Parent).Row.UserData as FlexVariant;
            if (variant != null)
            {
                AddCableDrawing(row, variant, null);
            }
        }

        void AddCableDrawing(FlexDesigner designer)
        {
            // Uses the designer's first variant and that variant's _CableDrawings group row; if
            // the designer has no variants, nothing happens.
            List<FlexVariant> variants = _flexPrj.GetVariants(designer);
            if (variants != null && variants.Count > 0)
            {
                Row subRoot = FindSubRootRow(variants[0], FlexDocType._CableDrawings);

                AddCableDrawing(subRoot, variants[0], designer);
            }
        }
    }
}
