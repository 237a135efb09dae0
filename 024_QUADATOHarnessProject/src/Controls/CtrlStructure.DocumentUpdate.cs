/*
 * Refreshes documents that have a data source, starting from the row selected in the project
 * structure grid. A document stored on the selected row is updated directly. A report, nailboard
 * or cable-drawing row updates every document of that type in its parent variant. A variant row
 * updates all of that variant's documents, and a workspace or project row updates every document
 * in the project. Group updates run inside a ProgressForm that calls
 * UpdateIFlexStudioDocumentWithDataSourceProgress, which updates each document, refreshes its grid
 * row and the buttons, and reports progress. The class also rewrites revision creators and, on
 * Dispose, deregisters its event handlers and releases the project.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using C1.Win.C1FlexGrid;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.Grids.FlexGrid;

namespace QUADATO.Harness.Project.Controls
{
	public partial class CtrlStructure : QUADATO.Harness.AppCore.Controls.CtrlApplicationInvoker
	{
		private void UpdateFlexDocument()
		{
			// While _killClick is set, no update runs at all.
			if (_killClick)
			{
				return;
			}

			//Need for case when you change selection to N and then update, in this case is actual DocumentType N, but is still open another one as an example A
			var dataEntity = GetDataEntityBySelRow();
			if (dataEntity == null)
			{
				return;
			}

			// The selected row's UserData carries the document object, if the row has one.
			var row = flxStructure.Rows[flxStructure.RowSel];
			IFlexStudioDocument flexDoc = null;

			if (row != null)
			{
				flexDoc = row.UserData as IFlexStudioDocument;
			}

			// This check comes before the type checks, so a data-sourced document on the row is
			// updated alone and without a progress form, whatever dataEntity.Type is.
			if (flexDoc is IFlexStudioDocumentWithDataSource)
			{
				UpdateIFlexStudioDocumentWithDataSource((IFlexStudioDocumentWithDataSource)flexDoc);
			}
			else if (dataEntity.Type == FlexDocType.Report)
			{
				FlexVariant flexVariant = null;
				var flexRow = flxStructure.Rows[flxStructure.RowSel];
				// The report row's parent node row holds the FlexVariant, so every report of that
				// variant is updated, not only the selected one.
				flexVariant = flexRow.Node.GetNode(NodeTypeEnum.Parent).Row.UserData as FlexVariant;

				if (flexVariant != null)
				{
					var progressForm = new ProgressForm(PROGRESS_UPDATE);
					// Run receives the sequence as objs[0]. The Select gives it the element type
					// that the callback casts objs[0] to.
					progressForm.Run(Singleton<LRS>.Instance["Controls", "Update", "Update"],
									 UpdateIFlexStudioDocumentWithDataSourceProgress, this.ParentForm,
									 new object[] { FlexProject.CurrentProject.GetVariantDocuments<FlexReport>(flexVariant).Select(d => d as IFlexStudioDocumentWithDataSource) } );
					// The form is disposed once Run has returned.
					DisposeProgressForm(progressForm);
				}

			}
			else if (dataEntity.Type == FlexDocType.Nailboard)
			{
				FlexVariant flexVariant = null;
				var flexRow = flxStructure.Rows[flxStructure.RowSel];
				flexVariant = flexRow.Node.GetNode(NodeTypeEnum.Parent).Row.UserData as FlexVariant;
				if (flexVariant != null)
				{
					var progressForm = new ProgressForm(PROGRESS_UPDATE);
					progressForm.Run(Singleton<LRS>.Instance["Controls", "Update", "Update"],
						UpdateIFlexStudioDocumentWithDataSourceProgress, this.ParentForm, new object[] { FlexProject.CurrentProject.GetVariantDocuments<FlexNailboard>(flexVariant).Select(d => d as IFlexStudioDocumentWithDataSource) } );
					DisposeProgressForm(progressForm);
				}
			}
			else if (dataEntity.Type == FlexDocType.CableDrawing)
			{
				FlexVariant flexVariant = null;
				var flexRow = flxStructure.Rows[flxStructure.RowSel];
				flexVariant = flexRow.Node.GetNode(NodeTypeEnum.Parent).Row.UserData as FlexVariant;
				if (flexVariant != null)
				{
					var progressForm = new ProgressForm(PROGRESS_UPDATE);
					progressForm.Run(Singleton<LRS>.Instance["Controls", "Update", "Update"],
						UpdateIFlexStudioDocumentWithDataSourceProgress, this.ParentForm, new object[] { FlexProject.CurrentProject.GetVariantDocuments<FlexCableDrawing>(flexVariant).Select(d => d as IFlexStudioDocumentWithDataSource) } );
					DisposeProgressForm(progressForm);
				}
			}
			else if (dataEntity.Type == FlexDocType.Variant)
			{
                // The variant branch only acts when the row's own UserData is a FlexVariant.
                if (flexDoc is FlexVariant)
                {
					var progressForm = new ProgressForm(PROGRESS_UPDATE);
					progressForm.Run(Singleton<LRS>.Instance["Controls", "Update", "Update"],
						UpdateIFlexStudioDocumentWithDataSourceProgress, this.ParentForm, new object[] { FlexProject.CurrentProject.GetVariantDocuments<IFlexStudioDocumentWithDataSource>(flexDoc as FlexVariant).Select(d => d as IFlexStudioDocumentWithDataSource) } );
					DisposeProgressForm(progressForm);
				}
			}
			else if (dataEntity.Type == FlexDocType.Workspace || dataEntity.Type == FlexDocType.Project)
			{
				var progressForm = new ProgressForm(PROGRESS_UPDATE);
				progressForm.Run(Singleton<LRS>.Instance["Controls", "Update", "Update"],
					UpdateIFlexStudioDocumentWithDataSourceProgress, this.ParentForm, new object[] { FlexProject.CurrentProject.GetAllDocuments<IFlexStudioDocumentWithDataSource>().Select(d => d as IFlexStudioDocumentWithDataSource) } );
				DisposeProgressForm(progressForm);
			}
		}

		/// <summary>
		/// Errors raised while disposing are logged and swallowed, so they never reach the update
		/// caller.
		/// </summary>
		private static void DisposeProgressForm(ProgressForm progressForm)
		{
			try
			{
				progressForm.Dispose();
			}
			catch (Exception ex)
			{
				Log.Write(ex.ToString(), Log.VerbosityLevel.Error);
			}
		}

		private object UpdateIFlexStudioDocumentWithDataSourceProgress(object[] objs)
		{
			// If objs[0] is not a sequence of that type, nothing is updated and null is returned.
			IEnumerable<IFlexStudioDocumentWithDataSource> flexStudioDocumentWithDataSource = objs[0] as IEnumerable<IFlexStudioDocumentWithDataSource>;
			if (flexStudioDocumentWithDataSource == null)
			{
				return null;
			}

			// The fraction i/n is computed before i grows, so four documents report 0, 0.25, 0.5
			// and 0.75. With zero documents the loop never runs, so no division happens.
			double i = 0, n = flexStudioDocumentWithDataSource.Count();
			foreach (var doc in flexStudioDocumentWithDataSource)
			{
				UpdateIFlexStudioDocumentWithDataSource(doc);

				Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, new object[] { (double)i/n, Singleton<LRS>.Instance["PleaseWait", "PleaseWait"], PROGRESS_UPDATE });
				i++;
			}

			return null;
		}

		private void UpdateIFlexStudioDocumentWithDataSource(IFlexStudioDocumentWithDataSource docWithSource)
		{
			if (docWithSource == null)
			{
				return;
			}

			// Revisions and documents opened read-only are not updated, but their structure row is
			// still refreshed below.
			if (!docWithSource.IsRevision && !docWithSource.IsOpenAsReadOnly)
			{
				if (docWithSource.IsOpened)
				{
					// Opened documents get the Before, Update, After sequence in this order.
					// Closed documents use UpdateClosedDocument instead.
					docWithSource.BeforeUpdate();

					docWithSource.Update();

					docWithSource.AfterUpdate();
				}
				else
				{
					docWithSource.UpdateClosedDocument();
				}
			}

			// The row and the buttons are refreshed after every call, whether or not an update
			// happened.
			UpdateStructureRow(docWithSource);

            UpdateButtons();
        }

		private void acRev_Execute(object sender, System.EventArgs e)
		{
			ChangeRevisionsCreator("QUADATO Software & Service");
		}

		/// <summary>
		/// Sets CreatedBy on each revision of _flexPrj, writes each one back, then reloads the
		/// control so the grid shows the new values.
		/// </summary>
		private void ChangeRevisionsCreator(string creator)
		{
			_flexPrj.GetRevisions()
				.ForEach(rev => {
					rev.CommonProps.CreatedBy = creator;
					rev.Write();
				});

			ReloadControl();
		}

		private void acTest_Execute(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Handlers are removed from the singleton EventProvider so that it stops calling into
			// this control once it is disposed.
			Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Workspace_SaveAs, OnWorkspaceSaveAs);
			Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Workdesk_SaveAs, OnWorkdeskSaveAs);
			Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Nailboard_SaveAs, OnNailboardSaveAs);
			Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Nailboard_SaveAs, OnNailboardSaveAs);
			Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Workdesk_SaveAsWorkspace, OnWorkdeskSaveAsWorkspace);

			// These handlers use DeRegisterBefore, which matches the before-phase event for add
			// requests.
			Singleton<EventProvider>.Instance.DeRegisterBefore(NamedEvents.CadbleDrawing_Add_Request, OnCableDrawingAddRequest);
			Singleton<EventProvider>.Instance.DeRegisterBefore(NamedEvents.Report_Add_Request, OnReportAddRequest);
			Singleton<EventProvider>.Instance.DeRegisterBefore(NamedEvents.Nailboard_Add_Request, OnNailboardAddRequest);
			Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Project_Structure_Update, OnStructureUpdate);
			Singleton<EventProvider>.Instance.DeRegister(NamedEvents.DocumentOpenedByApi, OnOpenDocument);

			// The project is released before it is disposed, whether or not disposing is true.
			if (_flexPrj != null)
			{
				_flexPrj.Release();
				_flexPrj.Dispose();
			}

			// The designer components are only disposed on an explicit Dispose call.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
	}
}
