/*
 * Exposes one workspace document through the public API by re-resolving its underlying
 * FlexWorkspace from the stored _ID on each member call. Each member brackets its work with
 * HpdAccessBegin, which checks API state, existence and licensing and loads data to the requested
 * level, and HpdAccessEnd, which drops full data and refreshes _ID. Setters call
 * AfterChangeProperty before ending access. Remove, rename and save-as raise
 * Project_Structure_Update. Most members route errors through
 * ExceptionResolver.ResolveAllExceptions; getters pass it the not-initialized and invalid-object
 * exception types.
 */
using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.Settings;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Exceptions;
using CoreWorkspaceSettings = QUADATO.Harness.Core.Settings.WorkspaceSettings;

namespace QUADATO.Harness.API.Projects.Documents
{
	/// <summary>
	/// Represents Workspace in Studio.
	/// </summary>
	public class Workspace : Designer
	{
		public TextProperty RevisionText
		{
			get
			{
				try
				{
					// Common is enough for metadata; the workspace is reread only if its current
					// reader status is below this request.
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var result = (TextProperty)hpdObject.RevisionText;
					// Common-level data is not disposed here, since HpdAccessEnd releases only
					// Full data, so later Common reads can reuse it.
					HpdAccessEnd(hpdObject);

					return result;
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(
						ex,
						exceptionTypes: new Type[] { typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException) });
				}
			}
			set
			{
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					hpdObject.RevisionText = (string)value.Value;
					// Runs while the object is still accessed, before HpdAccessEnd may release its
					// data or refresh _ID.
					AfterChangeProperty(hpdObject);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Path to the file in Project Manager Server.
		/// </summary>
		public override TextProperty Path
		{
			get
			{
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var result = (TextProperty)hpdObject.Path;
					HpdAccessEnd(hpdObject);
					return result;
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(
						ex,
						exceptionTypes: new Type[] { typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException) });
				}
			}
		}

		#region common properties
		public override TextProperty CreatedBy
		{
			get
			{
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var result = (TextProperty)hpdObject.CommonProps.CreatedBy;
					HpdAccessEnd(hpdObject);

					return result;
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(
						ex,
						exceptionTypes: new Type[] { typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException) });
				}
			}
			set
			{
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					hpdObject.CommonProps.CreatedBy = (string)value.Value;
					AfterChangeProperty(hpdObject);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		public override DateTimeProperty CreatedDate
		{
			get
			{
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var result = (DateTimeProperty)hpdObject.CommonProps.CreatedDate;
					HpdAccessEnd(hpdObject);

					return result;
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(
						ex,
						exceptionTypes: new Type[] { typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException) });
				}
			}
		}

		public override TextProperty Description
		{
			get
			{
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var result = (TextProperty)hpdObject.CommonProps.Description;
					HpdAccessEnd(hpdObject);
					return result;
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(
						ex,
						exceptionTypes: new Type[] { typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException) });
				}
			}
			set
			{
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					hpdObject.CommonProps.Description = (string)value.Value;
					AfterChangeProperty(hpdObject);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		public override DateTimeProperty LastModified
		{
			get
			{
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var result = (DateTimeProperty)hpdObject.LastModified;
					HpdAccessEnd(hpdObject);
					return result;
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(
						ex,
						exceptionTypes: new Type[] { typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException) });
				}
			}
		}

		public override TextProperty LastModifiedBy
		{
			get
			{
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var result = (TextProperty)hpdObject.LastModifiedBy;
					HpdAccessEnd(hpdObject);

					return result;
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(
						ex,
						exceptionTypes: new Type[] { typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException) });
				}
			}
		}
		#endregion

		public override bool IsValid
		{
			get
			{
				try
				{
					// Only ObjectInvalidException maps to false; an uninitialized API or a
					// licensing failure still throws from here.
					HpdAccessBegin(ApiDataReaderRequest.Common);

					return true;
				}
				catch (ObjectInvalidException)
				{
					return false;
				}
			}
		}

		public override void Remove()
		{
			try
			{
				var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
				// Deletion goes through the owning project rather than the workspace itself, so
				// the project's document list changes with it.
				hpdObject.Project.DeleteDocument(hpdObject);

				// Raised only after a successful delete, with no sender, so subscribers learn of
				// the structure change.
				Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, null);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(
					ex,
					exceptionTypes: new Type[] {
						typeof(FlexProjectFileOpenException),
						typeof(FlexProjectFileLockedException) });
			}
		}

		/// <summary>
		/// Gets the IFlexStudioDocument HPD instance and begins work on it.
		/// </summary>
		protected override IFlexStudioDocument HpdDocAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// Lets the Designer base class work through the document interface while reusing the
			// workspace-specific access checks.
			return HpdAccessBegin(dataRequest);
		}

		/// <summary>
		/// Ends work with HPD instance.
		/// </summary>
		protected override void HpdDocAccessEnd(IFlexStudioDocument hpdObject)
		{
			// A document that is not a FlexWorkspace becomes null here, and HpdAccessEnd then does
			// nothing.
			HpdAccessEnd(hpdObject as FlexWorkspace);
		}

		/// <summary>
		/// Save Workspace as another file.
		/// </summary>
		/// <param name="name">File name.</param>
		/// <returns>New workspace object.</returns>
		public Workspace SaveAs(string name)
		{
			// Full data is requested here because the whole document is written to the new file.
			var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
			FlexWorkspace newWorkspace;
			try
			{
				// Save-as requires an opened document, the reverse of Export, which requires a
				// closed one.
				if (!hpdObject.IsOpened)
				{
					throw new FileClosedException($"Document is closed.");
				}

				// The command history is cleared before the before/after save-as hooks run around
				// the actual copy.
				hpdObject.CommandInvoker.ClearHistoryList();
				hpdObject.OnBeforeSaveAs();
				newWorkspace = hpdObject.SaveAs(name);
				// This event carries this API object as sender and the original workspace as
				// argument, and fires before OnAfterSaveAs.
				Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, this, new object[] { hpdObject });
				hpdObject.OnAfterSaveAs();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, exceptionTypes: new Type[] { typeof(FileClosedException) });
			}
			// This check sits outside the try, so OperationFailedException reaches the caller
			// without passing through ExceptionResolver.
			if (newWorkspace == null)
			{
				throw new OperationFailedException();
			}

			Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, null);
			// The returned object wraps the new file's ID; this instance keeps pointing at the
			// original workspace.
			return new Workspace(newWorkspace.ID);
		}

		#region File metadata properties
		/// <summary>
		/// File name.
		/// </summary>
		public override string Name
		{
			get
			{
				// It's allowed to access name of opened file.
				var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
				// This getter has no try/catch, so access failures propagate unresolved.
				var result = hpdObject.Name;
				HpdAccessEnd(hpdObject);

				return result;
			}
			set
			{
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Renaming is delegated to the project, which may reject locked, opened or
					// conflicting files, matching the exception types passed below.
					hpdObject.Project.RenameDocument(hpdObject, value);
					Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, null);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(
						ex,
						exceptionTypes: new Type[] {
							typeof(FlexProjectErrorRenamingFile),
							typeof(FlexProjectFileLockedException),
							typeof(FlexProjectFileOpenException)
						});
				}
			}
		}
		#endregion

		#region import/export methods
		/// <summary>
		/// Export apperance (colors, linestyles etc.).
		/// </summary>
		/// <param name="path">Target file name.</param>
		public void Export(string path)
		{
			try
			{
				var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
				// Export works only on a closed document; an opened one raises
				// FileOpenedException.
				if (hpdObject.IsOpened)
				{
					throw new FileOpenedException($"Cannot export from opened document.");
				}

				hpdObject.ExportDesigner(path);
				HpdAccessEnd(hpdObject);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, exceptionTypes: new Type[] { typeof(FileOpenedException) });
			}
		}
		#endregion

		#region Access to HPD / Set ID of the project
		internal FlexWorkspace HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// Checks run in a fixed order: API initialized, object found by _ID, then workspace
			// licensing, so each failure has its own exception type.
			if(HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			// The object is looked up fresh on every call, so a workspace deleted elsewhere
			// surfaces as ObjectInvalidException.
			var hpdObject = FlexBaseOrganizer.FindInstance(_ID) as FlexWorkspace;
			if (hpdObject == null)
			{
				throw new ObjectInvalidException($"Object with this ID ({_ID}) does not exist.");
			}

			if (hpdObject != null && !Lamparna.Instance.IsWorkspaceAvailable())
			{
				throw new LicensingErrorException("Workspace is not available with current license.");
			}

			// Statuses are compared by their numeric values; a workspace already loaded at or
			// above the request is returned unchanged.
			if ((int)hpdObject.ReaderStatus < (int)dataRequest)
			{
				// Partially loaded data is disposed before rereading, so Read always starts from
				// an empty object.
				if (hpdObject.ReaderStatus > DataReaderStatus.Empty)
				{
					hpdObject.DisposeData();
				}

				hpdObject.Read((QUADATO.Harness.ProjectCore.DataReaderRequest)dataRequest);
			}
			return hpdObject;
		}

		internal void HpdAccessEnd(FlexWorkspace hpdObject)
		{
			if (hpdObject != null)
			{
				// Only Full data is released, keeping Common-level data loaded between calls.
				if(hpdObject.ReaderStatus == DataReaderStatus.Full)
				{
					hpdObject.DisposeData();
				}
				// Keeps _ID in step with the object's current ID so the next HpdAccessBegin finds
				// it.
				_ID = hpdObject.ID;
			}
		}
		#endregion


		#region Constructors
		// hide ctor
		internal Workspace(string id) : base(id, new WsOccsFactory())
		{
			
		}
		#endregion

		internal override ApiCmdRunEnv CommandEnvironment => ApiCmdRunEnv.Workspace;

		internal override string TemplateFileExtension => "hxwst";

		public WorkspaceSettings Settings
		{
			get
			{
				// Uses PrepareDesigner instead of HpdAccessBegin and wraps the core settings
				// together with the workspace object.
				var hpdObject = this.PrepareDesigner() as FlexWorkspace;

				var workspaceSettings = new WorkspaceSettings((hpdObject.Settings as CoreWorkspaceSettings), hpdObject);

				return workspaceSettings;
			}
		}

		internal override BaseSettings GetSettings()
		{
			return this.Settings;
		}

		public override void Open(bool tryReadOnly, bool useBackup)
		{
			// With useBackup set, the workspace is restored from its backup before the base class
			// opens it.
			if (useBackup) {
				RestoreFlexWorkspace();
			}

			base.Open(tryReadOnly, useBackup);
		}

		private void RestoreFlexWorkspace()
		{
			FlexWorkspace hpdWorkspace = null;
			try
			{
				// If this throws, hpdWorkspace stays null and the finally block's HpdAccessEnd
				// skips it.
				hpdWorkspace = HpdAccessBegin(ApiDataReaderRequest.Common);
				RestoreFlexDocument(hpdWorkspace);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
			finally
			{
				// Access ends even when the restore fails, so Full data loaded during the attempt
				// is not left behind.
				HpdAccessEnd(hpdWorkspace);
			}
		}

		protected override IFlexStudioDocument GetFlexDocument(string name)
		{
			// Builds a new, unsaved workspace object with only its name set.
			FlexWorkspace flexDocument = new FlexWorkspace();
			flexDocument.Name = name;
			return flexDocument;
		}
	}
}
