/*
 * Hosts a 3D designer window as a studio document and saves the FlexDesigner assigned through
 * FlexDataSource. Creating the 3D control is left to the virtual Create3DControl, and the result
 * is registered in the shared _controls map under "Designer". InnerSaveDocument writes only an
 * open, modified, writable designer that passes both licence checks; the write runs through a
 * progress form, and success refreshes the preview, clears Modified and raises
 * ProjectEntity_Changed. Dispose closes and releases the designer and keeps its backup only if it
 * was opened read-only.
 */
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.ProjectCore;
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore.Commands;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Designer.Commands;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Designer.Controls;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Designer;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Designer.Controls
{
	public class DocDesigner : BaseStudioDoc
	{

		#region Private campis

		/// <summary>
		/// Key of the 3D control in _controls; HelpTopic compares _selectedID with it.
		/// </summary>
		internal const string CTR_DESIGNER = "Designer";

		private ctrl3Dwnd _ctrl3D;

		/// <summary>
		/// Assigned through FlexDataSource; Dispose, FlexDataSettings and SaveAs use it directly,
		/// so it must be set before they run.
		/// </summary>
		protected FlexDesigner _flexDesigner;

		private System.ComponentModel.IContainer components;
		#endregion
		#region Public props

		public DocDesigner()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Starts with the 3D designer selected, so HelpTopic takes its designer branch until the
		/// selection changes.
		/// </summary>
		public DocDesigner(BaseUIProvider uiProv, bool isnewDoc): base(uiProv, isnewDoc)
		{
			InitializeComponent();

			_selectedID = CTR_DESIGNER;
			_selectedSideID = "3D_Designer";
			_showPotemkinPanel = true;
		}


		#endregion

		#region [IDocument Implementation]

		/// <summary>
		/// The designer backup is made only after the base save succeeds, a backup was requested
		/// and auto-backup is not set to None; the base result is returned unchanged.
		/// </summary>
		public override bool SaveDocument(bool backup, System.Text.StringBuilder err, System.Text.StringBuilder warnings)
		{
			var saveVar = base.SaveDocument(backup, err, warnings);
			if (saveVar && backup && StudioSettings.Instance.AutoBackup.Type != AutoBackupType.None)
			{
				this.BackupClosedEntity(_flexDesigner);
			}
			return saveVar;
		}
		
        protected override void OnDI_CreateControls()
		{
            
            base.OnDI_CreateControls();

            _ctrl3D = Create3DControl();
            _ctrl3D.Dock = DockStyle.Fill;
            _controls.Add(CTR_DESIGNER, _ctrl3D);//to get context menu commands from all controls


        }

        /// <summary>
        /// Returns null here, so the Dock assignment in OnDI_CreateControls throws unless a derived
        /// document overrides this.
        /// </summary>
        protected virtual ctrl3Dwnd Create3DControl() 
        {
            return null;
        }

        /// <summary>
        /// Saves only when the document is modified and the designer is open and not read-only;
        /// otherwise NoAction. Both licence checks run before any write and return
        /// NoLicense on failure.
        /// </summary>
        protected override SaveResult InnerSaveDocument()
		{
			if (this.Modified && _flexDesigner != null && _flexDesigner.IsOpened && !_flexDesigner.IsOpenAsReadOnly)
			{
				if (!(_flexDesigner).CanSaveInNonCommercial())
				{
					return SaveResult.NoLicense;
				}

				Cursor = Cursors.WaitCursor;

				Cursor = Cursors.Default;

			    if (!_flexDesigner.VerifyLicensingOptions())
			    {
			        return SaveResult.NoLicense;
			    }

				// Run executes WriteHandler, and its return value is turned into a bool; the form
				// is disposed whether or not the write worked.
				var progressForm = new ProgressForm();
				bool saveVar = Convert.ToBoolean(
										   progressForm.Run(Singleton<LRS>.Instance["Studio", "Saving", "Saving"] + " " + _flexDesigner.Name,
															 WriteHandler));

				progressForm.Dispose();
				Cursor = Cursors.Default;

				if (saveVar)
				{
					// Clearing Modified makes the next call return NoAction until the document is
					// edited again.
					_ctrl3D.SetGeneratedPreview();

					this.Modified = false;
                    Singleton<Core.Events.EventProvider>.Instance.Invoke(NamedEvents.ProjectEntity_Changed, this, new object[] { _flexDesigner });
                    return SaveResult.Success;
				}
				else
				{
					// Modified stays set, so a later save tries the write again.
					FlexMessageBox.Error("Studio", "WorkspaceCannotBeWritten", _flexDesigner.Name);
					return SaveResult.Failure;
				}
			}
			return SaveResult.NoAction;
		}

	    /// <summary>
	    /// Ignores data and returns the result of Write, which InnerSaveDocument converts with
	    /// Convert.ToBoolean.
	    /// </summary>
	    private object WriteHandler(object[] data)
		{
			return _flexDesigner.Write();
		}

        /// <summary>
        /// Checks focus in order: task view, then electric panel, then, with the designer selected,
        /// the graphics control or an empty side selection, which uses the second sidebar entry;
        /// anything else falls back to the base topic.
        /// </summary>
        public override string HelpTopic
        {
            get
            {
                if (_ctrl3D._taskView.HasFocusWithChildren()) { return "WSP_Task_List.htm"; }
                if (_ctrl3D._p8Panel.HasFocusWithChildren()) { return "WSP_QuadatoElectric_Overview.htm"; }
                if (_selectedID == CTR_DESIGNER)
				{
                    if (String.IsNullOrEmpty(_selectedSideID) || _ctrl3D.GraphicsControl.HasFocusWithChildren())
                    { return  _sidebarList[1].HelpTopic; }
                }
				return base.HelpTopic;
            }
        }
        
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
		{
            Log.StartTaskGroup("DocWSP Dispose [" + this.Name + "]");

			if (disposing)
			{
                var isReadOnlySaved = _flexDesigner.IsOpenAsReadOnly; //read-only checks are disabled while disposing; the saved value decides whether the backup is deleted
                _flexDesigner.IsOpenAsReadOnly = false;

				// The designer is closed, its data freed and released before base.Dispose runs.
				_flexDesigner.IsOpened = false;
				_flexDesigner.DisposeData();

				_flexDesigner.Release();
                if (!isReadOnlySaved)
                {
                    _flexDesigner.DeleteBackup();
                }
			}

            // Cleared on both the disposing and the finalizer path.
            _ctrl3D = null;

			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
			Log.EndDebugTaskGroup();
		}

		#endregion

		#region Project Object Members (Document attributes)

		public override ICommonDocProps FlexDataSource
		{
			get { return _flexDesigner; }
			set
			{
				// Any value that is not a FlexDesigner becomes null here, and the next line then
				// throws.
				_flexDesigner = value as FlexDesigner;
				acSave.Enabled = !_flexDesigner.IsOpenAsReadOnly;
				_docName = _flexDesigner.Name;
			}
		}

		public override System.ICloneable FlexDataSettings
		{
			get { return _flexDesigner.Settings; }
			// A value that is not DesignerSettings throws InvalidCastException.
			set { _flexDesigner.Settings = (DesignerSettings)value; }
		}

		/// <summary>
		/// Blocks closing while the name dialog is open. On OK it clears every undo history, raises
		/// globalEvent with the entity and the new name, and renames only if a handler returns OK.
		/// </summary>
		protected void SaveAs(string newkeyName, string ext, NamedEvents globalEvent, string alreadyExist)
		{
			CanClose = false;

			string fName = QUADATO.Harness.IO.FlexIOBase.GetUniqueName(_flexDesigner.Project.Location, Singleton<LRS>.Instance[newkeyName, newkeyName],
																	 ext);

			NewEntityName NEN = new NewEntityName(QUADATO.Harness.IO.FlexIOBase.BuildPath(_flexDesigner.Project.Location, fName + "." + ext), alreadyExist);

			// If no handler sets OK, the rename and the Modified reset are skipped.
			FlexEventResult result = default(FlexEventResult);

			if (NEN.ShowDialog(this) == DialogResult.OK)
			{

				foreach (BaseControl ctrl in _controls.Values) ctrl.CommandInvoker.ClearHistoryList();
				_commandInvoker.ClearHistoryList();
				
				_flexDesigner.OnBeforeSaveAs();
				Singleton<EventProvider>.Instance.Invoke(globalEvent, this, ref result, _flexDesigner, NEN.GetName());

				if (result == FlexEventResult.OK)
				{
					Singleton<EventProvider>.Instance.Invoke(NamedEvents.ProjectEntity_Changed, this, _flexDesigner);
					_docName = NEN.GetName();
            		OnDocumentNameChange();
					this.Modified = false;
					_flexDesigner.OnAfterSaveAs();
				}
			}
			CanClose = true;
		}

		protected void SaveAsTemplate()
		{
			var c = new CmdD3DSaveAsTemplate(_flexDesigner);
			_commandInvoker.ExecuteCommand(c);
		}
		#endregion

		/// <summary>
		/// Parents _alp_Main before BeginInit and excludes the document and acSave from
		/// language-resource translation.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			
			// IMPORTANT
			this._alp_Main.Parent = this;

			((System.ComponentModel.ISupportInitialize)(this._alp_Main)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
			this.SuspendLayout();


			// acSave
			// 
			this.acSave.CParent = this.components;
			langRes1.SetLRSable(acSave, LRSOption.Ignore);
			langRes1.ControlClass = "DocWorkspace";
			// 
			// DocDesigner
			// 
			langRes1.SetLRSable(this, LRSOption.Ignore);

			this.Name = "DocDesigner";
			((System.ComponentModel.ISupportInitialize)(this._alp_Main)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
			this.ResumeLayout(false);
		}

    }
}
