using System.ComponentModel;
using System.Windows.Forms;
using System;
using QUADATO.Harness.Common.Actions;
using System.Collections.Generic;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.ProjectCore;
using System.Drawing;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.Primitives.StdControls;
using System.Text;
using QUADATO.Harness.Core.Lampy;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Controls;
using System.Linq;
using C1.Win.C1FlexGrid.Util;
using QUADATO.Harness.Primitives.Previews;

namespace QUADATO.Harness.Project.Controls
{
	/// <summary>
	/// The structure control of the project 
	/// </summary>
	public partial class CtrlStructure : CtrlApplicationInvoker
	{
		#region private variables
		private QUADATO.Harness.ProjectCore.FlexProject _flexPrj;
		private NvgGeneralInfoPrj _nvgGenInfo;
		private NvgPropertiesPrj _nvgProps;
		private const string PROGRESS_FILTER_REVISION = "pr_rev";
		private const string PROGRESS_UPDATE = "pr_update";
		private bool _killClick = false;
		#endregion

		#region internal variables
		/// <summary>
		/// The control can notify their parents or siblings before
		/// it tries to lock the project for saving if needed.
		/// </summary>
		internal event BeforeProjectLockedEventHandler BeforeProjectLocked;
		internal event ProjectNameChangedHandler ProjectNameChanged;
		#endregion

		#region designer variables
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tlpStructure;
		private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grbStructure;
		private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grbPreview;
		private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grbCustomProps;
		private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGridTreeSupport flxStructure;
		private QUADATO.Harness.AppCore.Controls.CustomPCtrl cpropProject;
		private QUADATO.Harness.Primitives.Previews.PreviewManager imvPreview;
		private System.Windows.Forms.ImageList imlStructure;
		private DevComponents.DotNetBar.ContextMenuBar cmbActions;
		private DevComponents.DotNetBar.ButtonItem ctmActions;
		private DevComponents.DotNetBar.ButtonItem ctmAdd;
		private DevComponents.DotNetBar.ButtonItem ctmRename;
		private DevComponents.DotNetBar.ButtonItem ctmDelete;
		private DevComponents.DotNetBar.ButtonItem ctmOpen;
		private Panel pnlPreview;
		private DevComponents.DotNetBar.ButtonItem ctmRestore;
		private DevComponents.DotNetBar.Bar barStructure;
		private DevComponents.DotNetBar.ButtonItem btnOpen;
		private DevComponents.DotNetBar.ButtonItem btnAdd;
		private DevComponents.DotNetBar.ButtonItem btnRename;
		private DevComponents.DotNetBar.ButtonItem btnRestore;
		private DevComponents.DotNetBar.ButtonItem btnDelete;
		private ImageList imlCommands;
		private DevComponents.DotNetBar.ButtonItem ctmExport;
		private DevComponents.DotNetBar.ButtonItem ctmImport;
		private DevComponents.DotNetBar.ButtonItem btnImport;
		private DevComponents.DotNetBar.ButtonItem btnExport;
		private DevComponents.DotNetBar.ButtonItem btnRevision;
		private DevComponents.DotNetBar.ButtonItem btnPromote;
		private DevComponents.DotNetBar.ButtonItem ctmRevision;
		private DevComponents.DotNetBar.ButtonItem ctmPromote;
		private DevComponents.DotNetBar.ButtonItem btnCompare;
		private DevComponents.DotNetBar.ButtonItem ctmCompareTo;
		private QUADATO.Harness.Common.Actions.Action acTest;
		private QUADATO.Harness.Common.Actions.Action acRev;
		private QUADATO.Harness.Common.Actions.Action acUpdate;
		private DevComponents.DotNetBar.ButtonItem cmtUpdate;
		private DevComponents.DotNetBar.ButtonItem btnUpdate;
		#endregion
		#region internal consts
		internal const string NAV_GENERAL_INFO = "General_Info";
		internal const string NAV_PROPERTIES = "Props";
		#endregion
		protected CtrlStructure() : this(null, null)
		{
		}

		private int SUB_DOC_ROOT_COUNT = 6;
		private string _generalinfoLabel = Singleton<LRS>.Instance["Studio", "nvgGeneralInfo", "nvgGeneralInfo"];
		private string _propertiesLabel = Singleton<LRS>.Instance["Studio", "nvgProperties", "nvgProperties"];

		/// <summary>
		/// Handles the creation of a CtrlStructure instance.
		/// </summary>
		/// <param name="uiprov">BaseUIProvider instance.</param>
		/// <param name="flexProject">FlexProject instance.</param>
		public CtrlStructure(BaseUIProvider uiprov, FlexProject flexProject) : base(uiprov)
		{
			#region protected constructor
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Without a project no data events are hooked, yet BeforeDestroy unhooks them on the
			// project without a null check.
			if (flexProject != null)
			{
				this._flexPrj = flexProject;
				_flexPrj.DataModified += new DocChangedEventHandler(_organizer_DataModified);
				_flexPrj.DataSaved += new DocSavedEventHandler(_organizer_DataSaved);
			}

			this._lrsNamespace = "Project";
			this._hpdModule = QUADATO.Harness.API.Plugins.Core.HpDModule.ProjectPage;
			cpropProject.DisableContextMenu();
			Singleton<LRS>.Instance.Load(this.langRes1);

            // The number of root sub-documents depends on which document kinds are available: 6
            // when both workspaces and workdesks exist, otherwise 5.
            if (Lamparna.Instance.IsWorkspaceAvailable() && Lamparna.Instance.IsWorkdeskAvailable())
            {
                //Workdesk + Workspace
                SUB_DOC_ROOT_COUNT = 6;
            }
            else
            {
                //Workdesk
                SUB_DOC_ROOT_COUNT = 5;
            }
        }
		#endregion
		protected override List<QUADATO.Harness.Core.Common.ActionControlBase> CreateExposedActionList()
		{

			List<QUADATO.Harness.Core.Common.ActionControlBase> toCreate = new List<QUADATO.Harness.Core.Common.ActionControlBase>();

			// Test
			if (RedPillMod.IsActive)
			{
				toCreate.Add(new Primitives.ActionControls.ActionControlButton(this.acRev, "redpill", "RevCreator"));
				toCreate.Add(new QUADATO.Harness.Primitives.ActionControls.ActionControlButton(this.acCmdRecord, "CmdRecorder", "CmdRec"));
				toCreate.Add(new QUADATO.Harness.Primitives.ActionControls.ActionControlButton(this.acCmdPlay, "CmdRecorder", "CmdPlay"));
				toCreate.Add(new QUADATO.Harness.Primitives.ActionControls.ActionControlButton(this.acCmdPlayOne, "CmdRecorder", "CmdPlayOne"));
				toCreate.Add(new QUADATO.Harness.Primitives.ActionControls.ActionControlButton(this.acCmdStop, "CmdRecorder", "CmdStop"));
			}

			toCreate.AddRange(base.CreateExposedActionList());

			return toCreate;
		}

		/// <summary>
		/// Activates the active control instance just once if it is not already active.
		/// This function should be overridden by derived classes that have access to respective content.
		/// The base implementation should be called first to ensure that the control is activated.
		/// Don't call directly from a Control that is not active! See a Docking instance.
		/// </summary>
		public override void ActivateControlOnce()
		{
			base.ActivateControlOnce();
			LoadProjectInGrid();
			// Subscriptions are made on first activation rather than in the constructor, after the
			// grid has been loaded, so the handlers always find a populated tree.
			QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.RegisterBefore(QUADATO.Harness.Core.Events.NamedEvents.Nailboard_Add_Request, new QUADATO.Harness.Core.Events.EPCancelableEventHandler(this.OnNailboardAddRequest));
			QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.RegisterBefore(QUADATO.Harness.Core.Events.NamedEvents.Report_Add_Request, new QUADATO.Harness.Core.Events.EPCancelableEventHandler(this.OnReportAddRequest));
			QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.RegisterBefore(QUADATO.Harness.Core.Events.NamedEvents.CadbleDrawing_Add_Request, new QUADATO.Harness.Core.Events.EPCancelableEventHandler(this.OnCableDrawingAddRequest));
			QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Register(QUADATO.Harness.Core.Events.NamedEvents.Workspace_SaveAs, new QUADATO.Harness.Core.Events.EPEventHandler(this.OnWorkspaceSaveAs));
			QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Register(QUADATO.Harness.Core.Events.NamedEvents.Workdesk_SaveAs, new QUADATO.Harness.Core.Events.EPEventHandler(this.OnWorkdeskSaveAs));
			QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Register(QUADATO.Harness.Core.Events.NamedEvents.Workdesk_SaveAsWorkspace, new QUADATO.Harness.Core.Events.EPEventHandler(this.OnWorkdeskSaveAsWorkspace));
			QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Register(QUADATO.Harness.Core.Events.NamedEvents.Nailboard_SaveAs, new QUADATO.Harness.Core.Events.EPEventHandler(this.OnNailboardSaveAs));
			QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Register(QUADATO.Harness.Core.Events.NamedEvents.CableDrawing_SaveAs, new QUADATO.Harness.Core.Events.EPEventHandler(this.OnCableDrawingSaveAs));
			QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Register(QUADATO.Harness.Core.Events.NamedEvents.Project_Structure_Update, new QUADATO.Harness.Core.Events.EPEventHandler(this.OnStructureUpdate));
			QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Register(QUADATO.Harness.Core.Events.NamedEvents.Open_Studio_Document, new QUADATO.Harness.Core.Events.EPEventHandler(this.OnOpenDocument));
			QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Register(QUADATO.Harness.Core.Events.NamedEvents.DocumentOpenedByApi, new QUADATO.Harness.Core.Events.EPEventHandler(this.OnOpenDocument));
			// Loading the grid may raise change notifications. Modified is cleared last so that a
			// freshly activated control starts unmodified.
			_isLoaded = true;
			this.Modified = false;
		}

		public override System.Collections.Generic.IEnumerable<SideBarItem> GetSideBarItems()
		{
			List<SideBarItem> li = new List<SideBarItem>();
			// Each call creates new navigation panels and hooks them again. BeforeDestroy unhooks
			// only the most recently created pair.
			this._nvgGenInfo = new NvgGeneralInfoPrj(this._flexPrj);
			this._nvgGenInfo.BeforeProjectLocked += this.nvgGenInfo_BeforeProjectLocked;
			li.Add(new SideBarItem(NAV_GENERAL_INFO, "Structure", _generalinfoLabel, this._nvgGenInfo, 0, false, false, "PROJ_General_Info.htm"));
			this._nvgProps = new NvgPropertiesPrj(this._flexPrj);
			this._nvgProps.BeforeProjectLocked += this.nvgProps_BeforeProjectLocked;
			this._nvgProps.ContentChanged += this.nvgProps_ContentChanged;
			li.Add(new SideBarItem(NAV_PROPERTIES, "Structure", _propertiesLabel, this._nvgProps, 12, false, false, "Common_Properties.htm"));
			return li;
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			this.flxStructure.Load2007Style();
		}

		public override bool ValidateContent(System.Text.StringBuilder errorMsg, System.Text.StringBuilder warn)
		{
			// Values are copied from the navigation panels into the project only when something
			// changed. Validation itself always succeeds.
			if (base.Modified)
			{
				this._flexPrj.CommonProps.CreatedBy = this._nvgGenInfo.DocCreatedBy;
				this._flexPrj.CommonProps.LastModifiedBy = this._nvgGenInfo.DocLastModifiedBy;
				this._flexPrj.CommonProps.Description = this._nvgGenInfo.Description;
				// The custom properties are cloned, so later edits in the properties panel do not
				// alter the project until the next validation.
				this._flexPrj.CommonProps.CustomProps = this._nvgProps.PropertyList.Clone();
				this._flexPrj.CommonProps.ExtPreview = this._nvgProps.ExtPreview;
				this._flexPrj.CommonProps.Preview = this._nvgProps.Preview;
			}
			return true;
		}

		public override void BeforeDestroy()
		{
			// The handlers are removed from the navigation panels and the project before the base
			// teardown runs, so the panels no longer call back into this control once it is
			// destroyed.
			this._nvgGenInfo.BeforeProjectLocked -= new BeforeProjectLockedEventHandler(nvgGenInfo_BeforeProjectLocked);
			this._nvgProps.BeforeProjectLocked -= new BeforeProjectLockedEventHandler(nvgProps_BeforeProjectLocked);
			this._nvgProps.ContentChanged -= new EventHandler(nvgProps_ContentChanged);
			_flexPrj.DataModified -= new DocChangedEventHandler(_organizer_DataModified);
			_flexPrj.DataSaved -= new DocSavedEventHandler(_organizer_DataSaved);
			base.BeforeDestroy();
		}

		/// <summary>
		/// Sets Modified to false.
		/// </summary>
		/// <param name="sender">Event calling object.</param>
		private void _organizer_DataSaved(object sender)
		{
			this.Modified = false;
		}

		/// <summary>
		/// Handles the DataModified event.
		/// </summary>
		/// <param name="sender">Event calling object.</param>
		/// <param name="changedEntity">DocChangedEventArg instance.</param>
		protected virtual void _organizer_DataModified(object sender, DocChangedEventArg changedEntity)
		{
			// The modified flag is raised only when the project could be locked. A change the lock
			// refuses leaves the control unmodified.
			if (OnBeforeProjectLocked() == LockResult.Success)
			{
				base.Modified = true;
			}
		}

		/// <summary>
		/// Handles the BeforeProjectLockedEvents of NvgGeneralInfoPrj instance.
		/// </summary>
		private void nvgGenInfo_BeforeProjectLocked(object sender, EventArgs<LockResult> e)
		{
			e.Object = OnBeforeProjectLocked();
			// The lock result is passed back through the event argument so the navigation panel
			// can decide whether to accept the edit.
			if (e.Object == LockResult.Success) { base.Modified = true; }
		}

		/// <summary>
		/// Handles the BeforeProjectLocked event of NvgPropertiesPrj instance.
		/// </summary>
		private void nvgProps_BeforeProjectLocked(object sender, EventArgs<LockResult> e)
		{
			e.Object = OnBeforeProjectLocked();
			if (e.Object == LockResult.Success) { base.Modified = true; }
		}

		private void nvgProps_ContentChanged(object sender, EventArgs e)
		{
			if (OnBeforeProjectLocked() == LockResult.Success)
			{
				base.Modified = true;
			}
		}
		private void flxStructure_DoubleClick(object sender, EventArgs e)
		{
			if (this.flxStructure.DoubleClickOnData())
			{
				this.OpenSelectedHpDDocument();
			}
		}

		/// <summary>
		/// Handles the KeyDown event of flxStructure.
		/// </summary>
		private void flxStructure_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Return:
					{
						this.OpenSelectedHpDDocument();
						break;
					}
				case Keys.Delete:
					{
						this.DeleteEntity();
						break;
					}
				case Keys.Insert:
					{
						this.AddEntity();
						break;
					}
			}
		}

		/// <summary>
		/// Handles the BeforeDoubleClickCollapse event of flxStructure.
		/// </summary>
		private void flxStructure_BeforeDoubleClickCollapse(object sender, EventArgs e)
		{
			ICommonDocProps fprj = this.GetDataEntityBySelRow();
			// Double-click expand and collapse is turned off for projects, revisions, variants,
			// workdesks and reports, whose double-click opens the document instead. It is also
			// left on when no entity is selected.
			this.flxStructure.DoubleClickTreeBehaviour = fprj == null
				|| fprj.Type != FlexDocType.Project && fprj.Type != FlexDocType.Revision && fprj.Type != FlexDocType.Variant
				&& fprj.Type != FlexDocType.Workdesk && fprj.Type != FlexDocType.Report;
		}

		/// <summary>
		/// Handles the AfterDoubleClickCollapse event of flxStructure.
		/// </summary>
		private void flxStructure_AfterDoubleClickCollapse(object sender, EventArgs e)
		{
			// The tree double-click behaviour is restored after each double-click, so the
			// exception above applies to that one click only.
			this.flxStructure.DoubleClickTreeBehaviour = true;
		}

		#region Designer Events
		private void ctmExport_Click(object sender, EventArgs e)
		{
			this.ExportDesigner();
		}
		private void ctmImport_Click(object sender, EventArgs e)
		{
			this.ImportDesigner();
		}

		#endregion
		#region Toolbar Exec events
		/// <summary>
		/// Import Item click handler.
		/// </summary>
		private void btnImport_Click(object sender, EventArgs e)
		{
			this.ImportDesigner();
		}

		/// <summary>
		/// Export Item click handler.
		/// </summary>
		private void btnExport_Click(object sender, EventArgs e)
		{
			this.ExportDesigner();
		}

		/// <summary>
		/// Open Item click handler.
		/// </summary>
		private void btnOpen_Click(object sender, EventArgs e)
		{
			this.OpenSelectedHpDDocument();
		}

		/// <summary>
		/// Add Item click handler.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			this.AddEntity();
		}

		/// <summary>
		/// Rename Item click handler.
		/// </summary>
		private void btnRename_Click(object sender, EventArgs e)
		{
			this.RenameEntity();
		}

		/// <summary>
		/// Restore Item click handler.
		/// </summary>
		private void btnRestore_Click(object sender, EventArgs e)
		{
			this.RestoreEntity();
		}

		/// <summary>
		/// Delete Item click handler.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			this.DeleteEntity();
		}
		#endregion
		#region Context Menu Exec events
		/// <summary>
		/// Add Item click handler.
		/// </summary>
		private void ctmAdd_Click(object sender, EventArgs e)
		{
			this.AddEntity();
		}

		/// <summary>
		/// Rename Item click handler.
		/// </summary>
		private void ctmRename_Click(object sender, EventArgs e)
		{
			this.RenameEntity();
		}

		/// <summary>
		/// Delete Item click handler.
		/// </summary>
		private void ctmDelete_Click(object sender, EventArgs e)
		{
			this.DeleteEntity();
		}

		/// <summary>
		/// Open Item click handler.
		/// </summary>
		private void ctmOpen_Click(object sender, EventArgs e)
		{
			this.OpenSelectedHpDDocument();
		}
		/// <summary>
		/// Restore Item click handler.
		/// </summary>
		private void ctmRestore_Click(object sender, EventArgs e)
		{
			this.RestoreEntity();
		}

		/// <summary>
		/// Open a new Revision
		/// </summary>
		/// <param name="sender">Event calling object</param>
		/// <param name="e">Reserved. Not used.</param>
		private void ctmRevision_Click(object sender, EventArgs e)
		{
			this.CreateNewRevision();
		}
		/// <summary>
		/// Open a new Revision
		/// </summary>
		/// <param name="sender">Event calling object</param>
		/// <param name="e">Reserved. Not used.</param>
		private void btnRevision_Click(object sender, EventArgs e)
		{
			this.CreateNewRevision();
		}

		private void ctmPromote_Click(object sender, EventArgs e)
		{
			this.PromoteEntity();
		}

		private void ctmCompare_Click(object sender, EventArgs e)
		{
			this.Compare();
		}

		#endregion
		#region ToolBar Click Events
		private void btnPromote_Click(object sender, EventArgs e)
		{
			this.PromoteEntity();
		}

		private void btnCompare_Click(object sender, EventArgs e)
		{
			this.Compare();
		}
		#endregion
		#region Designer Grid Events

		/// <summary>
		/// Handles the Enter event of the flxStructure control.
		/// </summary>
		private void flxStructure_Enter(object sender, EventArgs e)
		{
			this.UpdateButtons();
		}

		/// <summary>
		/// Handles the SelChange event of the flxStructure control.
		/// </summary>
		private void flxStructure_SelChange(object sender, EventArgs e)
		{
			this.ShowCommonDocProps();
			this.UpdateButtons();
		}

		/// <summary>
		/// Handles the need of a new Nailboard from the structure.
		/// </summary>
		/// <param name="sender">Event calling object.</param>
		/// <param name="e">EPEventArg instance.</param>
		private void OnNailboardAddRequest(object sender, EPEventArg e)
		{
			// The requesting designer travels as the first element of the event data. If that
			// element is not a FlexDesigner, the add receives null.
			FlexDesigner designer = e.Data[0] as FlexDesigner;
			if (OnBeforeProjectLocked() == LockResult.Success)
			{
				AddNailboard(designer);
			}
			else
			{
				// The add is refused with a message rather than by cancelling the event, because
				// the project could not be locked for the change.
				FlexMessageBox.Error("Studio", "CannotCreateNailboard");
			}
		}

		/// <summary>
		/// Handles the need of a new Report from the structure.
		/// </summary>
		/// <param name="sender">Event calling object.</param>
		/// <param name="e">EPEventArg instance.</param>
		private void OnReportAddRequest(object sender, EPEventArg e)
		{
			FlexDesigner designer = e.Data[0] as FlexDesigner;
			if (OnBeforeProjectLocked() == LockResult.Success)
			{
				this.AddReport(designer);
			}
			else
			{
				FlexMessageBox.Error("Studio", "CannotCreateReport");
			}
		}

		/// <summary>
		/// Handles the need of a new Cable Drawing from the structure.
		/// </summary>
		/// <param name="sender">Event calling object.</param>
		/// <param name="e">EPEventArg instance.</param>
		private void OnCableDrawingAddRequest(object sender, EPEventArg e)
		{
			FlexDesigner designer = e.Data[0] as FlexDesigner;
			if (OnBeforeProjectLocked() == LockResult.Success)
			{
				this.AddCableDrawing(designer);
			}
			else
			{
				FlexMessageBox.Error("Studio", "CannotCreateCableDrawing");
			}
		}

		/// <summary>
		/// Saves a Workspace instance with Save As... .
		/// </summary>
		/// <param name="sender">Event calling object.</param>
		/// <param name="e">EPEventArg instance.</param>
		private void OnWorkspaceSaveAs(object sender, EPEventArg e)
		{
			// At least two entries are required: the document to save and, at index 1, its target
			// given as text. Shorter or null data is ignored without setting a result.
			if ((((object[])e.Data) != null) && (((object[])e.Data).GetLength(0) > 1))
			{
				FlexWorkspace pProject = ((object[])e.Data)[0] as FlexWorkspace;
				// The checks short-circuit in order, so the save runs only for a non-null
				// workspace that passes the non-commercial check and the licensing check. Any
				// refusal, or a save that returns false, fails the event.
				if (pProject == null || pProject.CanSaveInNonCommercial() == false || pProject.VerifyLicensingOptions() == false || !this.SaveAsWorkspace(pProject, ((object[])e.Data)[1].ToString()))
				{
					e.Result = FlexEventResult.FAILED;
				}
			}
		}

		/// <summary>
		/// Saves a Workdesk instance with Save As... .
		/// </summary>
		/// <param name="sender">Event calling object.</param>
		/// <param name="e">EPEventArg instance.</param>
		private void OnWorkdeskSaveAs(object sender, EPEventArg e)
		{
			if ((((object[])e.Data) != null) && (((object[])e.Data).GetLength(0) > 1))
			{
				FlexWorkdesk pProject = ((object[])e.Data)[0] as FlexWorkdesk;
				if (pProject == null || pProject.CanSaveInNonCommercial() == false || pProject.VerifyLicensingOptions() == false || !this.SaveAsWorkdesk(pProject, ((object[])e.Data)[1].ToString()))
				{
					e.Result = FlexEventResult.FAILED;
				}
			}
		}

		/// <summary>
		/// Saves a Workdesk instance with Save to Workspace
		/// </summary>
		/// <param name="sender">Event calling object.</param>
		/// <param name="e">EPEventArg instance.</param>
		private void OnWorkdeskSaveAsWorkspace(object sender, EPEventArg e)
		{
			// This handler reads index 0 without checking that the data is non-null or long
			// enough, unlike the other save-as handlers.
			FlexWorkdesk pProject = ((object[])e.Data)[0] as FlexWorkdesk;
			if (pProject == null || pProject.CanSaveInNonCommercial() == false || pProject.VerifyLicensingOptions() == false)
			{
				e.Result = FlexEventResult.FAILED;
				return;
			}
			// A failed lock here leaves the event result untouched, whereas a failed licensing
			// check above sets Fail.
			if (OnBeforeProjectLocked() == LockResult.Success)
			{
				AddWorkspace(pProject);
			}
		}

		/// <summary>
		/// Saves a Nailboard instance with Save As... .
		/// </summary>
		/// <param name="sender">Event calling object.</param>
		/// <param name="e">EPEventArg instance.</param>
		private void OnNailboardSaveAs(object sender, EPEventArg e)
		{
			if ((((object[])e.Data) != null) && (((object[])e.Data).GetLength(0) > 1))
			{
				FlexNailboard pProject = ((object[])e.Data)[0] as FlexNailboard;
				// Unlike workspaces and workdesks, nailboards are checked only against
				// non-commercial saving, with no licensing verification.
				if (pProject == null || pProject.CanSaveInNonCommercial() == false || !this.SaveAsNailboard(pProject, ((object[])e.Data)[1].ToString()))
				{
					e.Result = FlexEventResult.FAILED;
				}
			}
		}

		/// <summary>
		/// Saves a Cable Drawing instance with Save As... .
		/// </summary>
		/// <param name="sender">Event calling object.</param>
		/// <param name="e">EPEventArg instance.</param>
		private void OnCableDrawingSaveAs(object sender, EPEventArg e)
		{
			if ((((object[])e.Data) != null) && (((object[])e.Data).GetLength(0) > 1))
			{
				FlexCableDrawing pProject = ((object[])e.Data)[0] as FlexCableDrawing;
				if (pProject == null || pProject.CanSaveInNonCommercial() == false || !this.SaveAsCableDrawing(pProject, ((object[])e.Data)[1].ToString()))
				{
					e.Result = FlexEventResult.FAILED;
				}
			}
		}
		/// <summary>
		/// Opens the document passed with the event.
		/// </summary>
		/// <param name="sender">Event calling object.</param>
		/// <param name="e">EPEventArg instance.</param>
		private void OnOpenDocument(object sender, EPEventArg e)
		{
			// Exactly one document is expected. Any other count leaves the event untouched.
			if ((e.Data != null) && (e.Data.GetLength(0) == 1))
			{
				IFlexStudioDocument pProject = e.Data[0] as IFlexStudioDocument;
				// A null document marks the event as failed, yet the open call below still runs
				// with the null value.
				if (pProject == null)
				{
					e.Result = FlexEventResult.FAILED;
				}
				OpenSelectedHpDDocument(pProject);
			}
		}

		/// <summary>
		/// Raises the ProjectNameChanged event.
		/// </summary>
		/// <param name="newName">The new name of the project.</param>
		private void OnProjectNameChanged(string newName)
		{
			ProjectNameChanged?.Invoke(this, new EventArgs<string>(newName));
		}

		/// <summary>
		/// Procedure to update the tree after rebuild context.
		/// </summary>
		/// <param name="sender">Event Caller.</param>
		/// <param name="e">The original data containers.</param>
		private void OnStructureUpdate(object sender, EPEventArg e)
		{
			// The event data may carry zero, one or two documents. A missing entry becomes null,
			// and the mix of nulls picks the update path below.
			IFlexStudioDocument Doc1 = (e != null && e.Data?.Length > 0) ? e.Data[0] as IFlexStudioDocument : null; //Modified/Old
			IFlexStudioDocument Doc2 = (e != null && e.Data?.Length > 1) ? e.Data[1] as IFlexStudioDocument : null; //new Document
			if (Doc1 != null)
			{
				FlexRevision revP;
				// When the second document is a revision of the first, the revision is added to
				// the tree and no other update runs.
				if ((revP = Doc2 as FlexRevision) != null)
				{
					AddRevision(Doc1, revP);
					return;
				}
			}
			// With two documents the second one is loaded into the grid under its variant. With
			// only the first, its row is refreshed in place. With none, the whole project tree is
			// rebuilt.
			if (Doc1 != null && Doc2 != null)
			{
				FlexVariant vari = this._flexPrj.GetVariant(Doc2);
				this.LoadFlexDocInGrid(Doc2, vari);
			}
			else if (Doc1 != null)
			{
				UpdateStructureRow(Doc1);
				UpdateButtons();
			}
			else
			{
				LoadProjectInGrid();
			}
		}

		/// <summary>
		/// Handles the BeforeProjectLocked event.
		/// </summary>
		private LockResult OnBeforeProjectLocked()
		{
			// The result starts as None, so with no subscriber to BeforeProjectLocked every caller
			// sees a result other than Success and treats the project as not lockable.
			EventArgs<LockResult> eca = new EventArgs<LockResult>(LockResult.None);
			if (this.BeforeProjectLocked != null)
			{
				BeforeProjectLocked(this, eca);
				if (eca.Object == LockResult.Success)
				{
					// A successful lock already marks the control modified here. The callers set
					// Modified again on Success, which has no further effect.
					this.Modified = true;
				}
			}
			return eca.Object;
		}

		void acUpdate_Execute(object sender, EventArgs e)
		{
			this.UpdateFlexDocument();
		}

		#endregion

		/// <summary>
		/// Reloads the control
		/// </summary>
		public void ReloadControl()
		{
			// The panels reload first, then the grid, and Modified is cleared last, so change
			// notifications raised by the reload leave the control unmodified.
			this._nvgGenInfo.ReloadControlsByProject();
			this._nvgProps.ReloadControlsByProject();
			LoadProjectInGrid();
			this.Modified = false;
		}

		/// <summary>
		/// Update the enrty in the grid
		/// </summary>
		/// <param name="flexEntity">The entity whose row is updated.</param>
		public void UpdateStructureRow(ICommonDocProps flexEntity)
		{
			int iRow = GetRowIndexByDataEntity(flexEntity);

			// A negative index means the entity has no row in the grid, and then nothing is
			// updated, not even the up-to-date status.
			if (iRow >= 0)
			{
				// The image index is read from the node image's Tag before any branch swaps the
				// image, so it can be written back at the end. A failed-document icon therefore
				// never overwrites the remembered normal index.
				int iImgId = (int)(flxStructure.Rows[iRow].Node.Image.Tag);

				this.flxStructure.Rows[iRow][0] = flexEntity.Name;

				// Only entities that act as project file agents can report a failed read. Every
				// other entity always takes the normal branch and shows its common properties.
				if (!(flexEntity is IProjectFilesAgent) || ((IProjectFilesAgent)flexEntity).ReaderStatus != DataReaderStatus.Failed)
				{
					this.flxStructure.Rows[iRow].Node.Image = this.imlStructure.Images[iImgId];
					this.flxStructure.Rows[iRow][1] = flexEntity.CommonProps.LastModifiedBy;
					this.flxStructure.Rows[iRow][2] = flexEntity.CommonProps.LastModified.ToString();
					this.flxStructure.Rows[iRow][3] = flexEntity.CommonProps.CreatedBy;
					this.flxStructure.Rows[iRow][4] = flexEntity.CommonProps.CreatedDate.ToString();

					// The preview and custom properties are refreshed only when the updated row is
					// the selected one. Other rows change their text without disturbing what the
					// panel shows.
					if (this.flxStructure.Row == iRow)
					{
						this.imvPreview.LoadImage(flexEntity.CommonProps.Preview);
						// PropList is set to null first so the custom property control drops its
						// previous list before the new one is assigned, even when the same
						// collection instance is passed again.
						this.cpropProject.PropList = null;
						this.cpropProject.PropList = flexEntity.CommonProps.CustomProps;
					}
					// Somebody could have changed the project and the properties nav needs to reload
					if (flexEntity is FlexProject && this._nvgProps != null)
					{
						this._nvgProps.ReloadControlsByProject();
					}
				}
				else
				{
					this.flxStructure.Rows[iRow].Node.Image = this.imlStructure.Images[this.GetIconForDamagedDocuments()];
					this.flxStructure.Rows[iRow][1] = "[" + Singleton<LRS>.Instance["Failed", "Failed"] + "]";
					// Columns 2 to 4 are cleared in one chained assignment, so a failed document
					// shows only its name and the failed marker.
					this.flxStructure.Rows[iRow][4] = this.flxStructure.Rows[iRow][3] = this.flxStructure.Rows[iRow][2] = string.Empty;

					if (this.flxStructure.Row == iRow)
					{
						this.imvPreview.LoadImage(null);
						this.cpropProject.PropList = null;
					}
				}
				// This writes the original index back onto whatever image the node now shows. A
				// later refresh can then restore the normal icon once the document reads without
				// failure, even if the damaged-document icon was shown meanwhile.
				flxStructure.Rows[iRow].Node.Image.Tag = iImgId;

				UpdateUpToDateStatus();
			}
		}
	}
}
