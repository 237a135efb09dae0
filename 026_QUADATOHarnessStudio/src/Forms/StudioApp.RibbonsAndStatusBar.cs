/*
 * Finishes building the main form's toolbars and status bar, then applies the form-level settings
 * and closes the initialization. Each remaining DotNetBar bar gets its items in display order, its
 * dock placement and style, and is registered with langRes1 for language handling. The form's
 * icon, caption, key handling and Load handler are set next. Last come the EndInit calls on every
 * ISupportInitialize bar and the ResumeLayout calls, so the matching BeginInit and SuspendLayout
 * calls must already have run. All item objects added here must be constructed before this method
 * runs, because AddRange stores the references as they are.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Studio.Forms
{
	public partial class StudioApp : BaseApp
	{
		/// <summary>
		/// Fills the last toolbars, then ends every bar's initialization and resumes layout.
		/// </summary>
		private void InitializeRibbonsAndStatusBar()
		{
			// The resource manager reads the form's resources keyed by the StudioApp type; in this
			// method it is only used to load the window icon further down.
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(StudioApp));
			// Items appear on the bar in array order, so reordering this list reorders the
			// buttons; each item's own text, tag and image index are set in other initialization
			// methods.
			this.ribbNailMain.Items.AddRange(new BaseItem[]
			{
				this.btnUpdateNailboard,
				this.btnInsertControlPoint,
				this.btnInsertNail,
				this.btnInsertOuterDimension,
				this.btnInsertInnerDimension,
				this.btnPlaceSymbol,
				this.btnPlacePartSymbol,
				this.btnPlaceSymbolConnector,
				this.btnPlaceConnectorTable,
				this.btnPlacePartAccessoryTable,
				this.btnPlaceSpliceSymbol,
				this.btnPlaceSpiderDiagram,
				this.btnSpliceTable,
				this.btnPlaceTieSymbol,
				this.btnPlaceLabelSymbol,
				this.btnPlaceBundleContent,
				this.btnPlaceWireRunList,
				this.btnInsertSurfaceProtectionTable,
				this.btnInsertSurfaceProtectionLegendTable,
				this.btnPlaceBOMTable,
				this.btnPlaceAccessoryListTable,
				this.btnInsertNotesTable,
				this.btnInsertHarnessesTable,
				this.btnInsertCuTable,
				this.btnPlaceBOMAnnotation,
				this.btnPlaceBorder,
				this.btnPlaceDH,
				this.btnPlaceRaster,
				this.btnAddToHarness,
				this.btnRemoveFromHarness,
				this.btnAddToCableUnit,
				this.btnRemoveFromCableUnit
			});
			this.ribbNailMain.Location = new Point(0, 135);
			// Marks the bar for the language resource system with the Translate option; ribbPdm
			// and the form itself use SelfOnly instead, so the two options must not be swapped
			// casually.
			this.langRes1.SetLRSable(this.ribbNailMain, LRSOption.Translate);
			this.ribbNailMain.Name = "ribbNailMain";
			this.ribbNailMain.Size = new Size(741, 25);
			this.ribbNailMain.Style = eDotNetBarStyle.Office2007;
			this.ribbNailMain.TabIndex = 15;
			this.ribbNailMain.TabStop = false;
			this.ribbNailMain.Tag = "$ribNail2DMain";
			this.ribbNailMain.Text = "Nail 2d main";
			this.ribbWspManipulations.AccessibleDescription = "DotNetBar Bar (ribbWspManipulations)";
			this.ribbWspManipulations.AccessibleName = "DotNetBar Bar";
			this.ribbWspManipulations.AccessibleRole = AccessibleRole.ToolBar;
			// With CanUndock false the user cannot drag this bar off the top dock, so DockLine and
			// DockOffset stay in force.
			this.ribbWspManipulations.CanUndock = false;
			// DockLine picks the row within the top dock and DockOffset the horizontal position on
			// that row; Location is the matching design-time position (926, 213).
			this.ribbWspManipulations.DockLine = 8;
			this.ribbWspManipulations.DockOffset = 846;
			this.ribbWspManipulations.DockSide = eDockSide.Top;
			this.ribbWspManipulations.FadeEffect = true;
			this.ribbWspManipulations.Font = new Font("Segoe UI", 9f);
			this.ribbWspManipulations.GrabHandleStyle = eGrabHandleStyle.Office2003;
			// These items come in two groups: wire-to-bundle editing, then the routing commands,
			// with biRouteAuto and biUnRoute starting their own groups through BeginGroup.
			this.ribbWspManipulations.Items.AddRange(new BaseItem[]
			{
				this.btnAddWire2Bundle,
				this.btnRemoveWireFromBundle,
				this.biRouteAuto,
				this.biRouteAutoCables,
				this.biRouteSel,
				this.biRouteSM,
				this.biRouteMan,
				this.biUnRoute
			});
			this.ribbWspManipulations.Location = new Point(926, 213);
			this.langRes1.SetLRSable(this.ribbWspManipulations, LRSOption.Translate);
			this.ribbWspManipulations.Name = "ribbWspManipulations";
			this.ribbWspManipulations.Size = new Size(207, 25);
			this.ribbWspManipulations.Style = eDotNetBarStyle.Office2007;
			this.ribbWspManipulations.TabIndex = 16;
			this.ribbWspManipulations.TabStop = false;
			this.ribbWspManipulations.Tag = "$";
			this.ribbWspManipulations.Text = "wspMaipu";
			this.ribbEdit3D.AccessibleDescription = "DotNetBar Bar (ribbEdit3D)";
			this.ribbEdit3D.AccessibleName = "DotNetBar Bar";
			this.ribbEdit3D.AccessibleRole = AccessibleRole.ToolBar;
			this.ribbEdit3D.CanUndock = false;
			this.ribbEdit3D.DockLine = 4;
			this.ribbEdit3D.DockSide = eDockSide.Top;
			this.ribbEdit3D.FadeEffect = true;
			this.ribbEdit3D.Font = new Font("Segoe UI", 9f);
			this.ribbEdit3D.GrabHandleStyle = eGrabHandleStyle.Office2003;
			// The 3D editing bar mixes manipulation, measurement, bundle and constraint commands;
			// BeginGroup on some items draws the separators between those groups.
			this.ribbEdit3D.Items.AddRange(new BaseItem[]
			{
				this.btnCmdManipulateFaceOnFace,
				this.btnCS2CS,
				this.btnPoint2Point,
				this.btnEdgeParalellity,
				this.btnMeasure3D,
				this.biRepeatTie,
				this.btnMoveBndlPt,
				this.btnReconnectWire,
				this.biSplitBundle,
				this.biMergeBundle,
				this.biAddBundle2Sfp,
				this.biRemoveBndFromSFP,
				this.biPattern,
				this.btnAddConstraint
			});
			this.ribbEdit3D.Location = new Point(0, 109);
			this.langRes1.SetLRSable(this.ribbEdit3D, LRSOption.Translate);
			this.ribbEdit3D.Name = "ribbEdit3D";
			this.ribbEdit3D.Size = new Size(360, 25);
			this.ribbEdit3D.Style = eDotNetBarStyle.Office2007;
			this.ribbEdit3D.TabIndex = 17;
			this.ribbEdit3D.TabStop = false;
			this.ribbEdit3D.Tag = "$ribbEdit3D";
			this.ribbEdit3D.Text = "ribbEdit3D";
			this.ribbReport.AccessibleDescription = "DotNetBar Bar (ribbReport)";
			this.ribbReport.AccessibleName = "DotNetBar Bar";
			this.ribbReport.AccessibleRole = AccessibleRole.ToolBar;
			this.ribbReport.CanUndock = false;
			this.ribbReport.DockLine = 7;
			this.ribbReport.DockSide = eDockSide.Top;
			this.ribbReport.FadeEffect = true;
			this.ribbReport.Font = new Font("Segoe UI", 9f);
			this.ribbReport.GrabHandleStyle = eGrabHandleStyle.Office2003;
			this.ribbReport.Items.AddRange(new BaseItem[]
			{
				this.btnRefreshReport,
				this.btnConfigReport,
				this.btnSelectAllReport,
				this.btnCopy2Clipboard
			});
			this.ribbReport.Location = new Point(0, 187);
			this.langRes1.SetLRSable(this.ribbReport, LRSOption.Translate);
			this.ribbReport.Name = "ribbReport";
			this.ribbReport.Size = new Size(108, 25);
			this.ribbReport.Style = eDotNetBarStyle.Office2007;
			this.ribbReport.TabIndex = 18;
			this.ribbReport.TabStop = false;
			this.ribbReport.Tag = "$ribbReport";
			this.ribbReport.Text = "Report";
			// The status bar is configured differently from the toolbars: StatusBar accessibility
			// role, docked at the bottom, a resize grip instead of a grab handle, and no padding.
			this.barStatus.AccessibleDescription = "DotNetBar Bar (barStatus)";
			this.barStatus.AccessibleName = "DotNetBar Bar";
			this.barStatus.AccessibleRole = AccessibleRole.StatusBar;
			this.barStatus.Dock = DockStyle.Bottom;
			this.barStatus.DockOffset = 21;
			this.barStatus.DockSide = eDockSide.Bottom;
			this.barStatus.FadeEffect = true;
			this.barStatus.Font = new Font("Segoe UI", 9f);
			this.barStatus.GrabHandleStyle = eGrabHandleStyle.ResizeHandle;
			// labelItem1 stretches to take the free width and carries the "!nolrs" tag, while
			// FitScene, buttonItem2 and the render buttons are set to far alignment, so the view
			// controls sit at the right edge.
			this.barStatus.Items.AddRange(new BaseItem[]
			{
				this.labelItem1,
				this.labelItem2,
				this.HiddenSelectMode,
				this.IsolationMode,
				this.FitScene,
				this.buttonItem2,
				this.btnFitTiArea2D,
				this.btnViewZoom2Area,
				this.btnDrawFree,
				this.btnDrawKeypoints,
				this.btnDrawHiddenGrid,
				this.btnDrawFreeGrid,
				this.btnDrawVisibleGrid,
				this.btnRenderQuality,
				this.btnRenderMode
			});
			this.barStatus.Location = new Point(0, 1);
			this.langRes1.SetLRSable(this.barStatus, LRSOption.Translate);
			this.barStatus.Margin = new Padding(0);
			this.barStatus.Name = "barStatus";
			this.barStatus.PaddingBottom = 0;
			this.barStatus.PaddingTop = 0;
			// Width 1380 equals the form's client width set below, and Stretch makes the bar span
			// the whole bottom edge even if the form is resized.
			this.barStatus.Size = new Size(1380, 23);
			this.barStatus.Stretch = true;
			this.barStatus.Style = eDotNetBarStyle.Office2007;
			this.barStatus.TabIndex = 19;
			this.barStatus.TabStop = false;
			this.barStatus.Text = "bar1";
			this.ribbWspRP.AccessibleDescription = "DotNetBar Bar (ribbWspRP)";
			this.ribbWspRP.AccessibleName = "DotNetBar Bar";
			this.ribbWspRP.AccessibleRole = AccessibleRole.ToolBar;
			this.ribbWspRP.CanUndock = false;
			this.ribbWspRP.DockLine = 9;
			this.ribbWspRP.DockSide = eDockSide.Top;
			this.ribbWspRP.FadeEffect = true;
			this.ribbWspRP.Font = new Font("Segoe UI", 9f);
			this.ribbWspRP.GrabHandleStyle = eGrabHandleStyle.Office2003;
			this.ribbWspRP.Items.AddRange(new BaseItem[]
			{
				this.btnPlaceRPWire,
				this.btnPlaceRPCable,
				this.btnPlaceRPFCable,
				this.btnPlaceRPConnector,
				this.btnPlaceRPSplice,
				this.btnPlaceRPFuse,
				this.btnPlaceRPLight,
				this.btnPlaceRPCapacitor,
				this.btnPlaceRPResistor
			});
			this.ribbWspRP.Location = new Point(0, 239);
			this.langRes1.SetLRSable(this.ribbWspRP, LRSOption.Translate);
			this.ribbWspRP.Name = "ribbWspRP";
			this.ribbWspRP.Size = new Size(225, 25);
			this.ribbWspRP.Style = eDotNetBarStyle.Office2007;
			this.ribbWspRP.TabIndex = 19;
			this.ribbWspRP.TabStop = false;
			this.ribbWspRP.Tag = "$wspRP";
			this.ribbWspRP.Text = "wspRP";
			this.ribbDsgCE.AccessibleDescription = "DotNetBar Bar (ribbDsgCE)";
			this.ribbDsgCE.AccessibleName = "DotNetBar Bar";
			this.ribbDsgCE.AccessibleRole = AccessibleRole.ToolBar;
			this.ribbDsgCE.CanUndock = false;
			// Same row as ribbWspRP; DockOffset 169 places this bar after it on that line.
			// ribbWspRP sits at x 0 with width 225, so this one starts at x 227, just past its
			// right edge.
			this.ribbDsgCE.DockLine = 9;
			this.ribbDsgCE.DockOffset = 169;
			this.ribbDsgCE.DockSide = eDockSide.Top;
			this.ribbDsgCE.FadeEffect = true;
			this.ribbDsgCE.Font = new Font("Segoe UI", 9f);
			this.ribbDsgCE.GrabHandleStyle = eGrabHandleStyle.Office2003;
			this.ribbDsgCE.Items.AddRange(new BaseItem[]
			{
				this.btnCreateCE,
				this.btnAddToCE,
				this.btnRemoveFromCE,
				this.btnImportCE,
				this.btnExportCE
			});
			this.ribbDsgCE.Location = new Point(227, 239);
			this.langRes1.SetLRSable(this.ribbDsgCE, LRSOption.Translate);
			this.ribbDsgCE.Name = "ribbDsgCE";
			this.ribbDsgCE.Size = new Size(132, 25);
			this.ribbDsgCE.Style = eDotNetBarStyle.Office2007;
			this.ribbDsgCE.TabIndex = 20;
			this.ribbDsgCE.TabStop = false;
			this.ribbDsgCE.Tag = "$desCE";
			this.ribbDsgCE.Text = "desCE";
			this.ribbPdm.AccessibleDescription = "DotNetBar Bar (ribbPdm)";
			this.ribbPdm.AccessibleName = "DotNetBar Bar";
			this.ribbPdm.AccessibleRole = AccessibleRole.ToolBar;
			// DockLine 1 is the lowest dock line among the toolbars set up here.
			this.ribbPdm.DockLine = 1;
			this.ribbPdm.DockSide = eDockSide.Top;
			this.ribbPdm.FadeEffect = true;
			this.ribbPdm.Font = new Font("Segoe UI", 9f);
			this.ribbPdm.GrabHandleStyle = eGrabHandleStyle.Office2003;
			// The same 16-pixel image list serves the large and medium image slots, so the PDM
			// buttons show the same bitmaps at every image size.
			this.ribbPdm.ImagesLarge = this.imlToolbar16;
			this.ribbPdm.ImagesMedium = this.imlToolbar16;
			this.ribbPdm.Items.AddRange(new BaseItem[]
			{
				this.btnStartPDM,
				this.btnStartPDMWithProject,
				this.btnCheckInProject,
				this.btnSaveProject,
				this.btnInsertProjectInTP,
				this.btnUndoCheckOutProject,
				this.btnExportDocuments,
				this.btnExportStructuredBOM,
				this.btnUpdateProjectHeader,
				this.btnAboutPDM
			});
			this.ribbPdm.Location = new Point(0, 28);
			// SelfOnly is used here rather than the Translate option the other bars receive.
			this.langRes1.SetLRSable(this.ribbPdm, LRSOption.SelfOnly);
			this.ribbPdm.Name = "ribbPdm";
			this.ribbPdm.Size = new Size(249, 25);
			this.ribbPdm.Style = eDotNetBarStyle.Office2007;
			this.ribbPdm.TabIndex = 21;
			this.ribbPdm.TabStop = false;
			this.ribbPdm.Text = "bar1";
			// AutoScaleDimensions records the font size the layout was designed with; WinForms
			// compares it with the runtime font to scale the form.
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.ClientSize = new Size(1380, 574);
			// The icon comes from the "$this.Icon" entry of the form's resources through the
			// manager created at the top.
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			// KeyPreview makes the form get key events before the focused control, so form-level
			// shortcuts work whichever bar or view has focus.
			base.KeyPreview = true;
			this.langRes1.SetLRSable(this, LRSOption.SelfOnly);
			base.Name = "StudioApp";
			// The caption comes from FORM_CAPTION and not from a literal, so it is not tied to the
			// design-time value.
			this.Text = FORM_CAPTION;
			// The Load handler is subscribed here, so this method must run only once per form
			// instance or StudioApp_Load would fire more than once.
			base.Load += new EventHandler(this.StudioApp_Load);
			((ISupportInitialize)this.alpFront).EndInit();
			((ISupportInitialize)this.barMenu).EndInit();
			((ISupportInitialize)this.ribbDoc).EndInit();
			((ISupportInitialize)this.ribbCTRL).EndInit();
			((ISupportInitialize)this.ribbCmd).EndInit();
			((ISupportInitialize)this.ribbCmdRecorder).EndInit();
			// The two dock sites resume layout without an immediate pass; the final layout happens
			// after all bars have finished initialization.
			this.dockSite7.ResumeLayout(false);
			this.dockSite8.ResumeLayout(false);
			((ISupportInitialize)this.langRes1).EndInit();
			((ISupportInitialize)this.ribb3DTransform).EndInit();
			((ISupportInitialize)this.ribbWspPlace).EndInit();
			((ISupportInitialize)this.ribbMain).EndInit();
			((ISupportInitialize)this.ribbNail2DEntities).EndInit();
			((ISupportInitialize)this.ribbNailMain).EndInit();
			((ISupportInitialize)this.ribbWspManipulations).EndInit();
			((ISupportInitialize)this.ribbEdit3D).EndInit();
			((ISupportInitialize)this.ribbReport).EndInit();
			((ISupportInitialize)this.barStatus).EndInit();
			((ISupportInitialize)this.ribbWspRP).EndInit();
			((ISupportInitialize)this.ribbDsgCE).EndInit();
			((ISupportInitialize)this.ribbPdm).EndInit();
			// Layout of the form resumes only after every bar's EndInit, so the first real layout
			// pass sees complete bars with all items and dock settings in place.
			base.ResumeLayout(false);
		}
	}
}
