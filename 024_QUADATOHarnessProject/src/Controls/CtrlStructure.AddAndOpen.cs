/*
 * Adds new cable drawings, reports and attached files to the project tree grid, and opens or
 * restores the documents shown in it. Wizard-driven adds propose a unique file name and show a
 * wizard. They re-check the final name on disk, build the document on a ProgressForm, and insert
 * its row after the last child of the target group row. Command-line entry points find or create
 * documents by name, creating a missing variant first and writing the project. Opening restores
 * the document, then opens it through a lock check and load step. The shared _killClick flag keeps
 * UI-driven open and restore from re-entering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.IO;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Project.Controls
{
    public partial class CtrlStructure : QUADATO.Harness.AppCore.Controls.CtrlApplicationInvoker
    {
        /// <summary>
        /// Builds a cable drawing for a variant and adds it to the grid under the given row. The
        /// proposed name comes from GetUniqueName using the project location, a localized base name
        /// and the "hxc" extension.
        /// </summary>
        private void AddCableDrawing(Row row, FlexVariant variant, FlexDesigner designer)
        {
            string drawing = FlexIOBase.GetUniqueName(_flexPrj.Location, Singleton<LRS>.Instance["CableDrawing", "CableDrawing"], "hxc");
            // Reads the variant fully before the wizard inputs are built from it, so the wizard
            // works on complete variant data.
            if (variant.ReaderStatus != DataReaderStatus.Full)
                variant.Read(DataReaderRequest.Full);

            WizNewCableDrawing wizCableDrawing = new WizNewCableDrawing(new Flex2DDrawingInputs(drawing, _flexPrj, variant), designer);
            if (wizCableDrawing.ShowDialog(this) == DialogResult.OK)
            {
                // The user may rename the drawing in the wizard, so the file-existence check below
                // uses this final name rather than the proposed unique one.
                drawing = wizCableDrawing.DrawingInputs.Name;

                // name does not exist
                if (!FlexIOBase.FileExists(FlexIOBase.BuildPath(_flexPrj.Location, drawing + ".hxc")))
                {
                    ProgressForm progressForm = new ProgressForm();
                    // Run calls CreateCableDrawingProgress with the wizard inputs and the variant
                    // and hands back an object. A null result is treated as a failed creation
                    // below.
                    FlexCableDrawing cableDrawing = (FlexCableDrawing)progressForm.Run(Singleton<LRS>.Instance["Studio", "CableDrawingDerivation", "CableDrawingDerivation"],
                        new ProgressForm.ObjectDelegate(CreateCableDrawingProgress), this.ParentForm, wizCableDrawing.DrawingInputs, variant);

                    // Exceptions from disposing the progress form are swallowed, so they cannot
                    // stop the new row from being added.
                    try { progressForm.Dispose(); }
                    catch { }

                    if (cableDrawing != null)
                    {
                        Log.WriteVerbose("Add Cable Drawing, Type: {0}, Name: {1}, ID: {2}", cableDrawing.ToString(), cableDrawing.Name, cableDrawing.ID);

                        // expand
                        row.Node.Expanded = true;

                        // find last child node
                        Node nodeExternal = row.Node.GetNode(NodeTypeEnum.LastChild);

                        // insert after last doc
                        int index = nodeExternal != null ? nodeExternal.Row.Index + 1 + CountOfAddRevisonRows(nodeExternal) : row.Index + 1;

                        // The index points below the last child's row and below that child's extra
                        // revision rows. For example, a last child at row 10 with 2 revision rows
                        // gives 10 + 1 + 2 = 13. A group with no children gets the row right under
                        // it.
                        LoadFlexDocumentInGrid(cableDrawing, index, 4, GetIconByDocumentType(FlexDocType.CableDrawing, true));

                        // Looks the row up again by its entity instead of reusing the insert
                        // index, and passes that position with the name to ChangeRowByName.
                        int newIndex = GetRowIndexByDataEntity(cableDrawing);
                        ChangeRowByName(FlexDocType._CableDrawings, variant, newIndex, cableDrawing.Name, 4);

                        // Registers the drawing with the project only after its row exists.
                        // Opening comes last, when the wizard asked for it, so the opened document
                        // is already in both the grid and the project.
                        _flexPrj.AddCableDrawing(cableDrawing, variant);
                        if (wizCableDrawing.OpenPromptly)
                            OpenHpDStudioDoc(cableDrawing);
                    }
                    else
                        FlexMessageBox.Error("Studio", "ErrCableDrawingCreation", drawing);
                }
                else
                    FlexMessageBox.Error("Studio", "ErrCableDrawingDoubleName", drawing);
            }
            // The wizard is disposed on every path, including cancel and both error messages.
            try { wizCableDrawing.Dispose(); }
            catch { }
        }

        /// <summary>
        /// Context-menu entry: the selected row is the group row, and its parent row's UserData
        /// must be a FlexVariant. Otherwise nothing happens.
        /// </summary>
        private void AddReport()
        {
            Row row = flxStructure.Rows[flxStructure.RowSel];
            FlexVariant variant = row.Node.GetNode(NodeTypeEnum.Parent).Row.UserData as FlexVariant;
            if (variant != null)
                AddReport(row, variant, null);
        }

        /// <summary>
        /// Designer entry: proceeds only if the designer has at least one variant. It passes
        /// neither row nor variant, so both are filled in from the wizard later.
        /// </summary>
        private void AddReport(FlexDesigner designer)
        {
            List<FlexVariant> variants = _flexPrj.GetVariants(designer);
            if (variants != null && variants.Count > 0)
            {
                // The variant, and so its Reports row, is chosen later in the wizard.
                AddReport(null, null, designer);
            }
        }

        /// <summary>
        /// Creates a report through a wizard and inserts its row, following the same pattern as
        /// AddCableDrawing but with the "hxr" extension. Row and variant may be null when called
        /// for a designer.
        /// </summary>
        private void AddReport(Row row, FlexVariant variant, FlexDesigner designer)
        {
            FlexReport report = null;
            string name = FlexIOBase.GetUniqueName(_flexPrj.Location, Singleton<LRS>.Instance["Report", "Report"], "hxr");
            WizNewReport wizReport = new WizNewReport(name, _flexPrj, variant, designer);
            if (wizReport.ShowDialog(this) == DialogResult.OK)
            {
                // When called from a designer, the variant comes from the wizard, because there is no
                // row to take it from; it is read once the user has picked it.
                if (variant == null)
                    variant = wizReport.Variant;

                // The wizard's final name replaces the proposed one before the duplicate check
                // against the file on disk.
                name = wizReport.ReportName;

                // name does not exist
                if (!FlexIOBase.FileExists(FlexIOBase.BuildPath(_flexPrj.Location, name + ".hxr")))
                {
                    ProgressForm progressForm = new ProgressForm();
                    // The progress form runs CreateReportProgress with the name, the variant, the
                    // wizard's report sources, template path and reporter. A null result means
                    // creation failed.
                    report = (FlexReport)progressForm.Run(Singleton<LRS>.Instance["Report", "ReportDerivation", "ReportDerivation"],
                        new ProgressForm.ObjectDelegate(CreateReportProgress), this.ParentForm, name, variant, wizReport.GetReportSource(), 
                        wizReport.TemplatePath ,true, wizReport.Reporter.ToString());

                    try { progressForm.Dispose(); }
                    catch { }

                    if (report != null)
                    {
                        // With no row given, the target row is the Reports group row of the
                        // variant picked in the wizard, found through FindSubRootRow.
                        Log.WriteVerbose("AddRep, Type: {0}, Name: {1}, ID: {2}", report.ToString(), report.Name, report.ID);

                        // from PopUp not direct row
                        if (row == null)
                            row = FindSubRootRow(wizReport.Variant, FlexDocType._Reports);

                        // expand
                        row.Node.Expanded = true;
                        // find last child node
                        Node nodeExternal = row.Node.GetNode(NodeTypeEnum.LastChild);


                        // insert after last doc
                        int index = nodeExternal != null ? nodeExternal.Row.Index + 1 + CountOfAddRevisonRows(nodeExternal) : row.Index + 1;

                        // The insert index is computed as in AddCableDrawing: after the last child
                        // and its extra revision rows, or right below the group row when it has no
                        // children.
                        LoadFlexDocumentInGrid(report, index, 4, GetIconByDocumentType(FlexDocType.Report, true));

                        int newIndex = GetRowIndexByDataEntity(report);
                        // Repositions the new row by name under the variant's Reports group, using
                        // the index found by entity.
                        ChangeRowByName(FlexDocType._Reports, variant, newIndex, report.Name, 4);

                        // Opening is optional and happens only after the row is in place.
                        if (wizReport.OpenPromptly)
                            OpenHpDStudioDoc(report);
                    }
                    else
                        FlexMessageBox.Error("Studio", "ErrReportCreation", name);
                }
                else
                    FlexMessageBox.Error("Studio", "ErrReportDoubleName", name);
            }
        }

        /// <summary>
        /// Lets the user pick an existing file and attaches it to the project. The dialog only
        /// accepts paths and files that exist.
        /// </summary>
        private void AddAttachedDoc()
        {
            OpenFileDialog file = new OpenFileDialog();
            file.CheckFileExists = true;
            file.CheckPathExists = true;

            // The variant is taken from the selected row's parent. When that parent holds no
            // FlexVariant, the document is created without a variant in the else branch.
            Row row = flxStructure.Rows[flxStructure.RowSel];
            FlexVariant variant = row.Node.GetNode(NodeTypeEnum.Parent).Row.UserData as FlexVariant;

            if (FlexIO.Browse(file, this) == DialogResult.OK)
            {
                // This name is only used in the error message when creation fails.
                string name = FlexIOBase.GetFileName(file.FileName);

                // expand
                row.Node.Expanded = true;

                // find last child node
                Node nodeExternal = row.Node.GetNode(NodeTypeEnum.LastChild);

                // insert after last doc
                int index = nodeExternal != null ? nodeExternal.Row.Index + 1 : row.Index + 1;

                // The insert index here counts no revision rows. It is the row after the last
                // child, or the row under the selected one.
                if (variant != null)
                {
                    // Shows the wait cursor only for the duration of the project call that creates
                    // the document.
                    Cursor = Cursors.WaitCursor;
                    FlexAttachedDoc attachedDoc = _flexPrj.CreateAttachedDoc(file.FileName, variant);
                    Cursor = Cursors.Default;
                    if (attachedDoc != null)
                    {
                        Log.WriteVerbose("AddRAttachDoc, Type: {0}, Name: {1}, ID: {2}", attachedDoc.ToString(), attachedDoc.Path, attachedDoc.ID);
                        LoadFlexDocumentInGrid(attachedDoc, index, 4, GetIconByDocumentType(FlexDocType.AttachedDoc, true)); // load attached
                        // Only attached documents created with a variant are added to
                        // AddedEntities; the variant-less branch below skips this step.
                        _flexPrj.AddedEntities.Add(attachedDoc);
                    }
                    else
                        FlexMessageBox.Error("Studio", "ErrAttachedDocCreation", name);
                }
                else
                {
                    Cursor = Cursors.WaitCursor;
                    FlexAttachedDoc attachedDoc = _flexPrj.CreateAttachedDoc(file.FileName);
                    Cursor = Cursors.Default;
                    if (attachedDoc != null)
                    {
                        Log.WriteVerbose("AddRAttachDoc, Type: {0}, Name: {1}, ID: {2}", attachedDoc.ToString(), attachedDoc.Path, attachedDoc.ID);
                        // Variant-less attached documents are loaded with level 2 instead of 4.
                        LoadFlexDocumentInGrid(attachedDoc, index, 2, GetIconByDocumentType(FlexDocType.AttachedDoc, true)); // load attached
                    }
                    else
                        FlexMessageBox.Error("Studio", "ErrAttachedDocCreation", name);
                }
            }
        }
        
		/// <summary>
		/// Returns a document found by name or a newly created one, for a command-line request. A
		/// non-variant type needs a variant. If variantName names none, that variant is created
		/// first by a recursive call with type Variant. Example: Report "R1" with variant "V1"
		/// missing creates "V1", writes the project, and then returns any existing report named
		/// "R1" or creates it in "V1".
		/// </summary>
		public IFlexStudioDocument CreateEntityFromCMDLine(FlexDocType type, string name, string variantName)
		{
			FlexVariant variant = null;
			if (!variantName.IsNullOrWhiteSpace())
			{
				variant = GetFirstDocByName<FlexVariant>(variantName);
			}

			if (type != FlexDocType.Variant && variant == null)
			{
				// Without a variant name, a non-variant document cannot be placed, so the failure
				// is reported and null is returned.
				if (variantName.IsNullOrEmpty())
				{
					RedPillMod.FailByPET("Could not create file {0} because Variant name isnt specified".FormatMe(name));
					return null;
				}

				// The recursive call passes a null variant name, which skips this block because
				// the type is Variant.
				variant = CreateEntityFromCMDLine(FlexDocType.Variant, variantName, null) as FlexVariant;
				
				RedPillMod.Assert(variant != null,
							      "dev.user",
								  "Fail: Variant not created !", true, false, false);
				
				// Writes the project to its own path with the new variant before that variant's
				// data is released.
				_flexPrj.Write(_flexPrj.Path);
				variant.DisposeData();
			}

			switch (type)
			{
				case FlexDocType.Variant:
					// Variants are not looked up by name first; each call creates a new one.
					return _flexPrj.CreateVariant(name);
				case FlexDocType.Workspace:
					// Each document type below first reuses an existing document with that name.
					// The search spans the whole project, not just the given variant.
					return 
						GetFirstDocByName<FlexWorkspace>(name) ??
						_flexPrj.CreateWorkspace(name, variant, null); 
				case FlexDocType.Workdesk:
					return 
						GetFirstDocByName<FlexWorkdesk>(name) ??
						_flexPrj.CreateWorkdesk(name, variant, null);
				case FlexDocType.Nailboard:
					return
						GetFirstDocByName<FlexNailboard>(name) ??
						_flexPrj.CreateNailboard(new Flex2DDrawingInputs(name, _flexPrj, variant), variant);
				case FlexDocType.CableDrawing:
					return
						GetFirstDocByName<FlexCableDrawing>(name) ??
						_flexPrj.CreateCableDrawing(new Flex2DDrawingInputs(name, _flexPrj, variant), variant);
				case FlexDocType.Report:
					return 
						GetFirstDocByName<FlexReport>(name) ??
						_flexPrj.CreateReport(name, variant, new List<ReportSource>(0), string.Empty, true, name);
				case FlexDocType.AttachedDoc:
					return
						GetFirstDocByName<FlexAttachedDoc>(name) ??
						_flexPrj.CreateAttachedDoc(name, variant);
				default:
					// Any type without a case here is reported as a failure and yields null.
					RedPillMod.FailByPET("Could not create document (type={0})".FormatMe(type));
					return null;
			}
		}
        
		/// <summary>
		/// Returns the first project document of type T whose name matches docName by Match, or
		/// null when none matches.
		/// </summary>
		private T GetFirstDocByName<T>(string docName) where T : class, IFlexStudioDocument
		{
			return _flexPrj.GetAllDocuments<T>().FirstOrDefault(v => v.Name.Match(docName, true, true, null));
		}
        
		/// <summary>
		/// Selects the grid row of the document stored at the path, then opens whatever row is
		/// selected. A blank path returns null without touching the selection.
		/// </summary>
		internal IFlexStudioDocument OpenEntityFromCMDLine(string path)
		{
			if (!string.IsNullOrWhiteSpace(path))
			{
				SelectRowByDataEntity(_flexPrj.GetDocumentByPath(path));
				return OpenSelectedHpDDocument();
			}

			return null;
		}

		/// <summary>
		/// Opens the document on the selected row unless another open or restore is already
		/// running, as shown by _killClick. In that case it returns null. The returned entity is
		/// the selected one whether or not opening succeeded.
		/// </summary>
		private IFlexStudioDocument OpenSelectedHpDDocument()
        {
			if (!_killClick)
            {
                _killClick = true;
                Log.WriteVerbose("OpenEntity from UI+");

				var flexEntity = GetDataEntityBySelRow() as IFlexStudioDocument;
				OpenSelectedHpDDocument(flexEntity);
                UpdateButtons();

                Log.WriteVerbose("OpenEntity from UI-");
                _killClick = false;
				return flexEntity;
            }

			return null;
        }

		/// <summary>
		/// Opens with the restore prompt enabled.
		/// </summary>
		public void OpenSelectedHpDDocument(IFlexStudioDocument flexEntity)
		{ 
			OpenSelectedHpDDocument(flexEntity, true);
		}

		/// <summary>
		/// Documents that are null or have an Empty reader status are ignored. Each studio type is
		/// restored first and then opened. Attached documents are only opened.
		/// </summary>
		public void OpenSelectedHpDDocument(IFlexStudioDocument flexEntity, bool promptForRestore)
        {
            Log.WriteVerbose("OpenEntity+");

			if (flexEntity != null && flexEntity != null && flexEntity.ReaderStatus != DataReaderStatus.Empty)
            {
                bool rowChanged = false;
                switch (flexEntity.Type)
                {
                    case FlexDocType.Variant:
						rowChanged = RestoreFlexisDoc((FlexVariant) flexEntity, promptForRestore);
						OpenHpDStudioDoc((FlexVariant)flexEntity);
                        break;

                    case FlexDocType.Workspace:
						rowChanged = RestoreFlexisDoc((FlexWorkspace) flexEntity, promptForRestore);
						OpenHpDStudioDoc((FlexWorkspace)flexEntity);
                        break;

                    case FlexDocType.Workdesk:
						rowChanged = RestoreFlexisDoc((FlexWorkdesk) flexEntity, promptForRestore);
						OpenHpDStudioDoc((FlexWorkdesk)flexEntity);
                        break;

                    case FlexDocType.Nailboard:
						rowChanged = RestoreFlexisDoc((FlexNailboard) flexEntity, promptForRestore);
						OpenHpDStudioDoc((FlexNailboard)flexEntity);
                        break;

                    case FlexDocType.CableDrawing:
						rowChanged = RestoreFlexisDoc((FlexCableDrawing) flexEntity, promptForRestore);
						OpenHpDStudioDoc((FlexCableDrawing)flexEntity);
                        break;

                    case FlexDocType.Report:
						rowChanged = RestoreFlexisDoc((FlexReport) flexEntity, promptForRestore);
						OpenHpDStudioDoc((FlexReport)flexEntity);
                        break;

                    case FlexDocType.AttachedDoc:
						OpenAttachedDoc((FlexAttachedDoc) flexEntity);  // not restored
                        break;
                }

                // The grid row is refreshed when the restore reported a change or when the
                // entity's data reads as Empty afterwards.
                if (rowChanged || flexEntity.ReaderStatus == DataReaderStatus.Empty)   // if was remade reread, the status of data must be updated
                    UpdateStructureRow(flexEntity);
            }

            Log.WriteVerbose("OpenEntity-");
        }

        /// <summary>
        /// Opens a studio document only if the Entity_Open "before" handlers allow it and its file
        /// exists. Lock returns the name of a user already holding the document, or null. A locked
        /// document opens only if the user agrees to read-only mode.
        /// </summary>
        private void OpenHpDStudioDoc<T>(T flexEntity) where T : ICommonDocProps, IProjectFilesAgent
        {
            if (flexEntity != null)
            {
                if (Singleton<EventProvider>.Instance.InvokeSpecialBefore(NamedEvents.Entity_Open, this, flexEntity))
                {
                    if (FlexIOBase.FileExists(flexEntity.Path))
                    {
                        string LockUsername = flexEntity.Lock();
                        bool readOnlyReasonRevision = false;
                        // Revision documents are always opened read-only, even when no lock is
                        // held.
                        if ((flexEntity is IFlexStudioDocument) && (flexEntity as IFlexStudioDocument).IsRevision == true)
                        {
                            // this is revision document so we wanna open it always as read only
                            readOnlyReasonRevision = true;
                        }
						if (LockUsername == null || FlexMessageBox.Warning(FlexMessageBox.Buttons.YES_NO, "Studio",
                            GetLockMsgArgs(LockUsername, flexEntity), new MsgArgs("OpenAsReadOnly")) == DialogResult.Yes)
                        {
                            Cursor = Cursors.AppStarting;

                            // A revision is always read-only. Otherwise the document is read-only
                            // exactly when another user holds the lock.
                            if (readOnlyReasonRevision)
                                flexEntity.IsOpenAsReadOnly = true; // open doc as ReadOnly
                            else
                                flexEntity.IsOpenAsReadOnly = LockUsername != null; // open doc as ReadOnly

                            Log.WriteVerbose("OpenEntity, Type: {0}, Name: {1}", flexEntity.ToString(), flexEntity.Name);

                            // Only after ReadAndShowCursor succeeds is the entity marked opened
                            // and the Entity_Open event raised without the "before" stage.
                            if (ReadAndShowCursor(flexEntity)) // load data
                            {
                                flexEntity.IsOpened = true;
                                Singleton<EventProvider>.Instance.InvokeSpecialOnlyEvent(NamedEvents.Entity_Open, this, flexEntity);

                            }
                            else
                            {
                                // For this exception type the message is shown as-is and
                                // LoadException is cleared. This branch does not call Release,
                                // while the other two failure branches do.
                                if (FlexProject.LoadException is QUADATO.Harness.ProjectCore.OpenErrorExceptionL)
                                {
                                    // lets show the exception directly to the user because we dont have capacity to response all LRS missings and it is someting user cannot repair by himself
                                    FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, FlexProject.LoadException.Message);
                                    FlexProject.LoadException = null;
                                }
                                else if (RedPillMod.IsActive && FlexProject.LoadException != null)
                                {
                                    FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, FlexProject.LoadException.Message);
                                    flexEntity.Release();
                                }
                                else
                                {
                                    // The message key is built from the entity's MsgPrefix plus
                                    // "CannotBeRead", so each document type can have its own text.
                                    FlexMessageBox.Error("Studio", flexEntity.MsgPrefix + "CannotBeRead");
                                    flexEntity.Release();
                                }
                            }
                        }
                    }
                    else
                        FlexMessageBox.Error("Studio", flexEntity.MsgPrefix + "NotExist", flexEntity.Path);
                }
            }
        }

        /// <summary>
        /// Attached documents are not locked or read here. After checking that the file exists, the
        /// Entity_Open event is raised, and its handlers do the actual opening.
        /// </summary>
        private void OpenAttachedDoc(FlexAttachedDoc flexAttachedDoc)
        {
            Log.WriteVerbose("OpenEntity: " + flexAttachedDoc.Path);
            if (FlexIOBase.FileExists(flexAttachedDoc.Path))
            {
                Singleton<EventProvider>.Instance.InvokeSpecialOnlyEvent(NamedEvents.Entity_Open, this, flexAttachedDoc);
            }
            else
                FlexMessageBox.Error("Studio", "AttachedDocNotExist", flexAttachedDoc.Path);
        }

        #region Restore Document

        /// <summary>
        /// Restores the selected document without prompting, under the same _killClick guard as
        /// opening. Only entities that implement IProjectFilesAgent are considered. Types without a
        /// case, such as attached documents, change nothing, though the buttons are still updated.
        /// </summary>
        private void RestoreEntity()
        {
            if (!_killClick)
            {
                _killClick = true;
                Log.WriteVerbose("RestoreEntity+");

                ICommonDocProps dataEntity = GetDataEntityBySelRow();
                if (dataEntity != null && dataEntity is IProjectFilesAgent)
                {
                    bool rowChanged = false;
                    switch (dataEntity.Type)
                    {
                        case FlexDocType.Variant:
                            rowChanged = RestoreFlexisDoc((FlexVariant)dataEntity, false);
                            break;
                        case FlexDocType.Workspace:
                            rowChanged = RestoreFlexisDoc((FlexWorkspace)dataEntity, false);
                            break;
                        case FlexDocType.Workdesk:
                            rowChanged = RestoreFlexisDoc((FlexWorkdesk)dataEntity, false);
                            break;
                        case FlexDocType.Nailboard:
                            rowChanged = RestoreFlexisDoc((FlexNailboard)dataEntity, false);
                            break;
                        case FlexDocType.CableDrawing:
                            rowChanged = RestoreFlexisDoc((FlexCableDrawing)dataEntity, false);
                            break;
                        case FlexDocType.Report:
                            rowChanged = RestoreFlexisDoc((FlexReport)dataEntity, false);
                            break;
                    }

                    // Refreshes the row only when the restore reported a change.
                    if (rowChanged)
                        UpdateStructureRow(dataEntity);
                    UpdateButtons();
                }


                Log.WriteVerbose("RestoreEntity-");
                _killClick = false;
            }
        }
        
        #endregion
    }
}
