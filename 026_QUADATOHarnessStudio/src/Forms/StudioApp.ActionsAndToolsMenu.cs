/*
 * Names imlToolbar16 images from index 186 on, loads the side-bar and command-recorder image lists
 * from StudioApp's resources, and lays out the menu bar, four toolbars, the dock sites and the
 * main page. It then sets up the global actions with their Execute handlers and builds the Tools
 * menu. Each menu item is linked through alpFront to an action or to null, given an image index,
 * registered with langRes1 and tagged. Every field it touches must already be constructed, since
 * the method only sets properties and never creates them.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Studio.Forms
{
	public partial class StudioApp : BaseApp
	{
		/// <summary>
		/// Continues imlToolbar16 key names at index 186, so the list must already hold at least
		/// 255 images.
		/// </summary>
		private void InitializeActionsAndToolsMenu()
		{
		    // This is used only for the two ImageStream resources read below; GetObject looks them
		    // up as imlSideBar24.ImageStream and imlCmdRecorder.ImageStream, so renaming either
		    // field means renaming its resource entry as well.
		    var resources = new System.ComponentModel.ComponentResourceManager(typeof(StudioApp));
		    // SetKeyName labels the image already at that position, so each key has to match the
		    // image order in the list; a later lookup by key finds the image only under this exact
		    // text.
		    this.imlToolbar16.Images.SetKeyName(186, "16_WorkspaceDocument.ico");
		    this.imlToolbar16.Images.SetKeyName(187, "16_ConnectorSeal.ico");
		    this.imlToolbar16.Images.SetKeyName(188, "16_ComplexEntity.ico");
		    this.imlToolbar16.Images.SetKeyName(189, "16_Add_Occurrence_to_Complex_Entity.ico");
		    this.imlToolbar16.Images.SetKeyName(190, "16_Remove_Occurrence_from_Complex_Entity.ico");
		    this.imlToolbar16.Images.SetKeyName(191, "16_Export_Complex_Entity.ico");
		    this.imlToolbar16.Images.SetKeyName(192, "16_Import_Complex_Entity.ico");
		    this.imlToolbar16.Images.SetKeyName(193, "16_P8_Import.ico");
		    this.imlToolbar16.Images.SetKeyName(194, "16-P8_Export.ico");
		    this.imlToolbar16.Images.SetKeyName(195, "16_PrintFrame.ico");
		    // From here many keys end in .png instead of .ico; the extension is only part of the
		    // key text and has no effect on how the image is held.
		    this.imlToolbar16.Images.SetKeyName(196, "StartPDM.png");
		    this.imlToolbar16.Images.SetKeyName(197, "StartPDMWithProject.png");
		    this.imlToolbar16.Images.SetKeyName(198, "ProjectPDM2P8.png");
		    this.imlToolbar16.Images.SetKeyName(199, "CheckInProjectPDM2P8.png");
		    this.imlToolbar16.Images.SetKeyName(200, "CheckInProjectPDM2P8TP.png");
		    this.imlToolbar16.Images.SetKeyName(201, "SaveProject.png");
		    this.imlToolbar16.Images.SetKeyName(202, "SaveProjectTP.png");
		    this.imlToolbar16.Images.SetKeyName(203, "ExportBOM.png");
		    this.imlToolbar16.Images.SetKeyName(204, "ExportStructuredBOM.png");
		    this.imlToolbar16.Images.SetKeyName(205, "ExportDocuments.png");
		    this.imlToolbar16.Images.SetKeyName(206, "ExportDocumentsSelection.png");
		    this.imlToolbar16.Images.SetKeyName(207, "InsertProjectInP82PDMTP.png");
		    this.imlToolbar16.Images.SetKeyName(208, "StartPDMWithParameter.png");
		    this.imlToolbar16.Images.SetKeyName(209, "About.png");
		    this.imlToolbar16.Images.SetKeyName(210, "16_CoordinateSystem.ico");
		    this.imlToolbar16.Images.SetKeyName(211, "16_Line.ico");
		    this.imlToolbar16.Images.SetKeyName(212, "16_Point.ico");
		    this.imlToolbar16.Images.SetKeyName(213, "16_Plane.ico");
		    this.imlToolbar16.Images.SetKeyName(214, "16_views_hidden_select_mode.ico");
		    this.imlToolbar16.Images.SetKeyName(215, "16_views_isolation_mode.ico");
		    this.imlToolbar16.Images.SetKeyName(216, "16_export_wire_cutting_machines2.ico");
		    this.imlToolbar16.Images.SetKeyName(217, "16_Constrain_Simple_Pos_Master__alternative.ico");
		    this.imlToolbar16.Images.SetKeyName(218, "16_pattern_table.ico");
		    this.imlToolbar16.Images.SetKeyName(219, "16_surface_protec_table.ico");
		    // ImageList key lookups ignore case but not punctuation, so this key must be asked for
		    // with its hyphen, not an underscore.
		    this.imlToolbar16.Images.SetKeyName(220, "16-Compare_Doc2.ico");
		    this.imlToolbar16.Images.SetKeyName(221, "16_goto_to_source_object.ico");
		    this.imlToolbar16.Images.SetKeyName(222, "16_RemoveSpliceFromBundle.ico");
		    this.imlToolbar16.Images.SetKeyName(223, "16_NailboardStyle.ico");
		    this.imlToolbar16.Images.SetKeyName(224, "16_ApplyStyle.ico");
		    this.imlToolbar16.Images.SetKeyName(225, "16_AutoRouteWire.ico");
		    this.imlToolbar16.Images.SetKeyName(226, "16_AutoRouteCable.ico");
		    this.imlToolbar16.Images.SetKeyName(227, "16_CableDrawing.ico");
		    this.imlToolbar16.Images.SetKeyName(228, "16_CableUnit.ico");
		    this.imlToolbar16.Images.SetKeyName(229, "16_LayersManager.ico");
		    this.imlToolbar16.Images.SetKeyName(230, "16_SortOccs2Layers.ico");
		    this.imlToolbar16.Images.SetKeyName(231, "16_Add2CableDrawing.ico");
		    this.imlToolbar16.Images.SetKeyName(232, "16_CableDrawingSetEditor.ico");
		    this.imlToolbar16.Images.SetKeyName(233, "16_CableUnitsTable.ico");
		    this.imlToolbar16.Images.SetKeyName(234, "16_DrawingNotesTable.ico");
		    this.imlToolbar16.Images.SetKeyName(235, "16_HarnessesTable.ico");
		    this.imlToolbar16.Images.SetKeyName(236, "16_RemoveFromCableDrawing.ico");
		    this.imlToolbar16.Images.SetKeyName(237, "16_InvalidIcon.ico");
		    this.imlToolbar16.Images.SetKeyName(238, "16_Add_CableUnit.ico");
		    this.imlToolbar16.Images.SetKeyName(239, "16_Remove_CableUnit.ico");
		    this.imlToolbar16.Images.SetKeyName(240, "16_Loop.ico");
		    this.imlToolbar16.Images.SetKeyName(241, "16_Capacitor.ico");
		    this.imlToolbar16.Images.SetKeyName(242, "16_Fuse.ico");
		    this.imlToolbar16.Images.SetKeyName(243, "16_Light.ico");
		    this.imlToolbar16.Images.SetKeyName(244, "16_Resistor.ico");
		    this.imlToolbar16.Images.SetKeyName(245, "16_TerminalStrip.ico");
		    this.imlToolbar16.Images.SetKeyName(246, "16_RapidCapacitor.ico");
		    this.imlToolbar16.Images.SetKeyName(247, "16_RapidFuse.ico");
		    this.imlToolbar16.Images.SetKeyName(248, "16_RapidLight.ico");
		    this.imlToolbar16.Images.SetKeyName(249, "16_RapidRezistor.ico");
		    this.imlToolbar16.Images.SetKeyName(250, "16_AddGraphicalAccessory.ico");
		    this.imlToolbar16.Images.SetKeyName(251, "ProjectHeaderPDM2P8_2.png");
		    this.imlToolbar16.Images.SetKeyName(252, "16_PlaceListAcc.ico");
		    this.imlToolbar16.Images.SetKeyName(253, "16_PlacePartAcc.ico");
		    this.imlToolbar16.Images.SetKeyName(254, "16_TwistedPair.ico");
		    
			// Setting ImageStream replaces the list's images with those from the resource, so the
			// key names have to be set after this line; any names given earlier would go with the
			// old images.
			this.imlSideBar24.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlSideBar24.ImageStream")));
			this.langRes1.SetLRSable(this.imlSideBar24, LRSOption.SelfAndChildren);
			// SetKeyName needs each index from 0 to 12 to exist, so this resource stream has to
			// hold at least 13 images.
			this.imlSideBar24.Images.SetKeyName(0, "24_GeneralInfo.ico");
			this.imlSideBar24.Images.SetKeyName(1, "24_GlobalSearching.ico");
			this.imlSideBar24.Images.SetKeyName(2, "24_Nailboard2D.ico");
			this.imlSideBar24.Images.SetKeyName(3, "24_NailboardLayers.ico");
			this.imlSideBar24.Images.SetKeyName(4, "24_ProjectStructure.ico");
			this.imlSideBar24.Images.SetKeyName(5, "24_Options.ico");
			this.imlSideBar24.Images.SetKeyName(6, "24_Designer.ico");
			this.imlSideBar24.Images.SetKeyName(7, "24_PlacingHistory.ico");
			this.imlSideBar24.Images.SetKeyName(8, "24_Bookmarks.ico");
			this.imlSideBar24.Images.SetKeyName(9, "24_Report.ico");
			this.imlSideBar24.Images.SetKeyName(10, "24_Configuration.ico");
			this.imlSideBar24.Images.SetKeyName(11, "24_NailboardSource.ico");
			this.imlSideBar24.Images.SetKeyName(12, "24_Properties.ico");
			// The order is the same as above, stream first and then names; indices 0 to 3 need at
			// least 4 images in this stream.
			this.imlCmdRecorder.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlCmdRecorder.ImageStream")));
			// The side-bar list is registered with SelfAndChildren and this one with Translate;
			// each call sets the option for its own component only.
			this.langRes1.SetLRSable(this.imlCmdRecorder, LRSOption.Translate);
			this.imlCmdRecorder.Images.SetKeyName(0, "Cmd_Rec.png");
			this.imlCmdRecorder.Images.SetKeyName(1, "Cmd_Play.png");
			this.imlCmdRecorder.Images.SetKeyName(2, "Cmd_Next.png");
			this.imlCmdRecorder.Images.SetKeyName(3, "Cmd_Stop.png");
			// 
			// barMenu
			// 
			this.barMenu.AccessibleDescription = "bar1 (barMenu)";
			// AddRange appends in array order, so the bar shows mnTools first and ends with
			// lblView and cmbSearch; moving an entry in this array moves it on the bar.
			this.barMenu.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mnTools,
            this.mnPlugins,
            this.mnView,
            this.mnFile,
            this.mnPDM,
            this.mnEdit,
            this.mnHelp,
            this.mnInsert,
            this.mnDrawings,
            this.mnRP,
            this.mnCE,
            this.lblView,
            this.cmbSearch});
			this.langRes1.SetLRSable(this.barMenu, LRSOption.SelfAndChildren);
			this.barMenu.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			// 1380 is the width shared by every full-width element here: dockSite3, dockSite4,
			// dockSite7, dockSite8 and mainUI_page1.
			this.barMenu.Size = new System.Drawing.Size(1380, 27);
			// 
			// ribbDoc
			// 
			this.ribbDoc.CanUndock = false;
			// ribbDoc, ribbCTRL, ribbCmd and ribbCmdRecorder all sit on DockLine 2, where
			// DockOffset orders them left to right: ribbCTRL 547, ribbCmdRecorder 592, ribbDoc
			// 699, ribbCmd 744. Location.X repeats each offset and Y is 54 for all four, so moving
			// a bar means changing both numbers together.
			this.ribbDoc.DockLine = 2;
			this.ribbDoc.DockOffset = 699;
			this.ribbDoc.Location = new System.Drawing.Point(699, 54);
			this.langRes1.SetLRSable(this.ribbDoc, LRSOption.Translate);
			// 
			// ribbCTRL
			// 
			this.ribbCTRL.CanUndock = false;
			this.ribbCTRL.DockLine = 2;
			this.ribbCTRL.DockOffset = 547;
			this.ribbCTRL.Location = new System.Drawing.Point(547, 54);
			this.langRes1.SetLRSable(this.ribbCTRL, LRSOption.Translate);
			// 
			// ribbCmd
			// 
			this.ribbCmd.CanUndock = false;
			this.ribbCmd.DockLine = 2;
			// 744 - 699 = 45, the same step as from ribbCTRL at 547 to ribbCmdRecorder at 592.
			this.ribbCmd.DockOffset = 744;
			this.ribbCmd.Location = new System.Drawing.Point(744, 54);
			this.langRes1.SetLRSable(this.ribbCmd, LRSOption.Translate);
			// 
			// ribbCmdRecorder
			// 
			this.ribbCmdRecorder.CanUndock = false;
			this.ribbCmdRecorder.DockLine = 2;
			this.ribbCmdRecorder.DockOffset = 592;
			this.ribbCmdRecorder.Location = new System.Drawing.Point(592, 54);
			this.langRes1.SetLRSable(this.ribbCmdRecorder, LRSOption.Translate);
			//
			//cmnTCloseAll
			//
			this.langRes1.SetLRSable(cmnTCloseAll, LRSOption.SelfAndChildren);
			// 
			// dockSite4
			// 
			this.dockSite4.Location = new System.Drawing.Point(0, 550);
			// Height 0 leaves this bottom site empty; it starts at y 550 like dockSite8, which
			// holds barStatus and is 24 tall.
			this.langRes1.SetLRSable(this.dockSite4, LRSOption.SelfAndChildren);
			this.dockSite4.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.dockSite4.Size = new System.Drawing.Size(1380, 0);
			// 
			// dockSite1
			// 
			this.dockSite1.Location = new System.Drawing.Point(0, 264);
			// The side sites (dockSite1, 2, 5 and 6) have width 0 and height 286 from y 264, which
			// is the band between the top site and the bottom ones: 264 + 286 = 550, where
			// dockSite4 and dockSite8 start.
			this.langRes1.SetLRSable(this.dockSite1, LRSOption.SelfAndChildren);
			this.dockSite1.Size = new System.Drawing.Size(0, 286);
			// 
			// dockSite2
			// 
			this.dockSite2.Location = new System.Drawing.Point(1380, 264);
			// The right-hand sites sit at x 1380, the right edge of the 1380-wide layout, while
			// dockSite1 and dockSite5 sit at x 0.
			this.langRes1.SetLRSable(this.dockSite2, LRSOption.SelfAndChildren);
			this.dockSite2.Size = new System.Drawing.Size(0, 286);
			// 
			// dockSite3
			// 
			this.dockSite3.Location = new System.Drawing.Point(0, 264);
			this.langRes1.SetLRSable(this.dockSite3, LRSOption.SelfAndChildren);
			// dockSite3 is a zero-height site at y 264, directly under the 264-tall dockSite7.
			this.dockSite3.Size = new System.Drawing.Size(1380, 0);
			// 
			// dockSite5
			// 
			this.dockSite5.Location = new System.Drawing.Point(0, 264);
			this.langRes1.SetLRSable(this.dockSite5, LRSOption.SelfAndChildren);
			this.dockSite5.Size = new System.Drawing.Size(0, 286);
			// 
			// dockSite6
			// 
			this.dockSite6.Location = new System.Drawing.Point(1380, 264);
			this.langRes1.SetLRSable(this.dockSite6, LRSOption.SelfAndChildren);
			this.dockSite6.Size = new System.Drawing.Size(0, 286);
			// 
			// dockSite7
			// 
			this.dockSite7.Controls.Add(this.ribbPdm);
			// Add appends each ribbon to dockSite7; the SetChildIndex calls below then reorder
			// them, so their final order follows those calls, not this list.
			this.dockSite7.Controls.Add(this.ribbMain);
			this.dockSite7.Controls.Add(this.ribb3DTransform);
			this.dockSite7.Controls.Add(this.ribbEdit3D);
			this.dockSite7.Controls.Add(this.ribbNailMain);
			this.dockSite7.Controls.Add(this.ribbNail2DEntities);
			this.dockSite7.Controls.Add(this.ribbReport);
			this.dockSite7.Controls.Add(this.ribbWspPlace);
			this.dockSite7.Controls.Add(this.ribbWspManipulations);
			this.dockSite7.Controls.Add(this.ribbWspRP);
			this.dockSite7.Controls.Add(this.ribbDsgCE);
			this.langRes1.SetLRSable(this.dockSite7, LRSOption.SelfAndChildren);
			this.dockSite7.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			// This site is 264 tall at the top, which is why the middle band (the side sites and
			// mainUI_page1) starts at y 264.
			this.dockSite7.Size = new System.Drawing.Size(1380, 264);
			// Each call moves its control to index 0 and shifts the rest up, so the last call
			// wins. Afterwards barMenu is at 0, then ribbPdm, ribbMain, ribbCTRL, ribbCmdRecorder,
			// ribbDoc, ribbCmd, ribb3DTransform, ribbEdit3D, ribbNailMain, ribbNail2DEntities,
			// ribbReport, ribbWspPlace, ribbWspManipulations and ribbWspRP, with ribbDsgCE at 15.
			this.dockSite7.Controls.SetChildIndex(this.ribbDsgCE, 0);
			this.dockSite7.Controls.SetChildIndex(this.ribbWspRP, 0);
			this.dockSite7.Controls.SetChildIndex(this.ribbWspManipulations, 0);
			this.dockSite7.Controls.SetChildIndex(this.ribbWspPlace, 0);
			this.dockSite7.Controls.SetChildIndex(this.ribbReport, 0);
			this.dockSite7.Controls.SetChildIndex(this.ribbNail2DEntities, 0);
			this.dockSite7.Controls.SetChildIndex(this.ribbNailMain, 0);
			this.dockSite7.Controls.SetChildIndex(this.ribbEdit3D, 0);
			this.dockSite7.Controls.SetChildIndex(this.ribb3DTransform, 0);
			// ribbCmd, ribbDoc, ribbCmdRecorder, ribbCTRL and barMenu are not added to dockSite7
			// in this method, yet SetChildIndex throws an ArgumentException for a control that is
			// not in the collection, so they must already be its children when this runs.
			this.dockSite7.Controls.SetChildIndex(this.ribbCmd, 0);
			this.dockSite7.Controls.SetChildIndex(this.ribbDoc, 0);
			this.dockSite7.Controls.SetChildIndex(this.ribbCmdRecorder, 0);
			this.dockSite7.Controls.SetChildIndex(this.ribbCTRL, 0);
			this.dockSite7.Controls.SetChildIndex(this.ribbMain, 0);
			this.dockSite7.Controls.SetChildIndex(this.ribbPdm, 0);
			this.dockSite7.Controls.SetChildIndex(this.barMenu, 0);

			// 
			// dockSite8
			// 
			this.dockSite8.Controls.Add(this.barStatus);
			// dockSite8 holds barStatus and is the only bottom site with any height, 24, so the
			// status bar spans y 550 to 574.
			this.dockSite8.Location = new System.Drawing.Point(0, 550);
			this.langRes1.SetLRSable(this.dockSite8, LRSOption.Translate);
			this.dockSite8.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.dockSite8.Size = new System.Drawing.Size(1380, 24);
			// 
			// acHelpArrow
			// 
			this.acHelpArrow.CParent = this.components;
			// acHelpArrow and acHelp get this.components as CParent, as does every action
			// configured below.
			this.langRes1.SetLRSable(this.acHelpArrow, LRSOption.SelfAndChildren);
			//  
			// acHelp
			//  
			this.acHelp.CParent = this.components;
			this.langRes1.SetLRSable(this.acHelp, LRSOption.SelfAndChildren);
			// 
			// mainUI_page1
			// 
			this.mainUI_page1.Location = new System.Drawing.Point(0, 264);
			this.langRes1.SetLRSable(this.mainUI_page1, LRSOption.Translate);
			// mainUI_page1 fills the middle band exactly: 1380 wide, running from y 264 for 286
			// pixels and ending at y 550, where the bottom sites start.
			this.mainUI_page1.Size = new System.Drawing.Size(1380, 286);
			// 
			// cmnTab
			// 
			this.cmnTab.Checked = true;
			langRes1.SetLRSable(cmnTab, LRSOption.SelfAndChildren);
			
			// tpbiCloseAll starts disabled, as do biSaveAll and biCloseAll below; nothing in this
			// method enables any of them again.
			this.tpbiCloseAll.Enabled = false;
			this.tpbiCloseAll.Tooltip = "Close All";
			this.langRes1.ControlClass = "StudioApp";
			this.langRes1.Namespace = "Studio";

			// 
			// acSettings
			// 
			this.acSettings.CParent = this.components;
			// acSettings and acAboutStudio carry a MappedAction, Settings_Glob and About_Glob; the
			// other actions here that set GlobalShortCut have none.
			this.acSettings.GlobalShortCut = true;
			this.langRes1.SetLRSable(this.acSettings, LRSOption.SelfAndChildren);
			this.acSettings.MappedAction = "Settings_Glob";
			this.acSettings.Name = "acSettings";
			this.acSettings.Text = "Settings";
			this.acSettings.ToolTipText = "Settings";
			this.acSettings.Execute += new System.EventHandler(this.acSettings_Execute);
			// 
			// acProjStructure
			// 
			this.acProjStructure.CParent = this.components;
			this.acProjStructure.GlobalShortCut = true;
			// acProjStructure and acCloseProject share the help topic common_commands.htm; they
			// are the only actions given a HelpTopic in this method.
			this.acProjStructure.HelpTopic = "common_commands.htm";
			this.langRes1.SetLRSable(this.acProjStructure, LRSOption.SelfAndChildren);
			this.acProjStructure.Name = "acProjStructure";
			this.acProjStructure.Text = "Project Structure";
			this.acProjStructure.ToolTipText = "Show project structure";
			this.acProjStructure.Execute += new System.EventHandler(this.acProjStructure_Execute);
			// 
			// acCloseProject
			// 
			this.acCloseProject.CParent = this.components;
			this.acCloseProject.GlobalShortCut = true;
			this.acCloseProject.HelpTopic = "common_commands.htm";
			this.langRes1.SetLRSable(this.acCloseProject, LRSOption.SelfAndChildren);
			this.acCloseProject.Name = "acCloseProject";
			this.acCloseProject.Text = "Close project";
			this.acCloseProject.ToolTipText = "Close whole project";
			this.acCloseProject.Execute += new System.EventHandler(this.acCloseProject_Execute);
			// 
			// acAboutStudio
			// 
			this.acAboutStudio.CParent = this.components;
			this.acAboutStudio.GlobalShortCut = true;
			this.langRes1.SetLRSable(this.acAboutStudio, LRSOption.SelfAndChildren);
			this.acAboutStudio.MappedAction = "About_Glob";
			this.acAboutStudio.Name = "acAboutStudio";
			this.acAboutStudio.Text = "AboutStudio";
			this.acAboutStudio.ToolTipText = "About studio tooltip";
			this.acAboutStudio.Execute += new System.EventHandler(this.acAboutStudio_Execute);
			// 
			// acWebPages
			// 
			this.acWebPages.CParent = this.components;
			this.acWebPages.GlobalShortCut = true;
			this.langRes1.SetLRSable(this.acWebPages, LRSOption.SelfAndChildren);
			this.acWebPages.Name = "acWebPages";
			this.acWebPages.Text = "Web Pages";
			this.acWebPages.ToolTipText = "Web Pages";
			this.acWebPages.Execute += new System.EventHandler(this.acWebPages_Execute);
			// 
			// acInfoPortal
			// 
			this.acInfoPortal.CParent = this.components;
			this.acInfoPortal.GlobalShortCut = true;
			this.langRes1.SetLRSable(this.acInfoPortal, LRSOption.SelfAndChildren);
			this.acInfoPortal.Name = "acInfoPortal";
			this.acInfoPortal.Text = "QUADATO Info Portal";
			this.acInfoPortal.ToolTipText = "QUADATO Info Portal web page";
			this.acInfoPortal.Execute += new System.EventHandler(this.acInfoPortal_Execute);
			// 
			// acFullScreen
			// 
			this.acFullScreen.CParent = this.components;
			this.acFullScreen.GlobalShortCut = true;
			this.langRes1.SetLRSable(this.acFullScreen, LRSOption.SelfAndChildren);
			this.acFullScreen.Name = "acFullScreen";
			// F11 is the only ShortCut key assigned in this method, and this action also has
			// GlobalShortCut set.
			this.acFullScreen.ShortCut = System.Windows.Forms.Keys.F11;
			this.acFullScreen.Text = "Full Screen";
			this.acFullScreen.ToolTipText = "Full Screen";
			this.acFullScreen.Execute += new System.EventHandler(this.acFullScreen_Execute);

			// acStartPDM 
			this.acStartPDM.CParent = this.components;
			// The actions from acStartPDM to acAboutPDM share one pattern: LRSable false, a
			// Translate registration with langRes1, a Name and an Execute handler, but no Text or
			// ToolTipText set here.
			this.acStartPDM.LRSable = false;
			this.langRes1.SetLRSable(this.acStartPDM, LRSOption.Translate);
			this.acStartPDM.Name = "acStartPDM";
			this.acStartPDM.Execute += new System.EventHandler(this.acStartPDM_Execute);
			// 
			// acStartPDMWithProject
			// 
			this.acStartPDMWithProject.CParent = this.components;
			this.acStartPDMWithProject.LRSable = false;
			this.langRes1.SetLRSable(this.acStartPDMWithProject, LRSOption.Translate);
			this.acStartPDMWithProject.Name = "acStartPDMWithProject";
			this.acStartPDMWithProject.Execute += new System.EventHandler(this.acStartPDMWithProject_Execute);
			// 
			// acOpenProjectFromPDM
			// 
			this.acOpenProjectFromPDM.CParent = this.components;
			this.acOpenProjectFromPDM.LRSable = false;
			this.langRes1.SetLRSable(this.acOpenProjectFromPDM, LRSOption.Translate);
			this.acOpenProjectFromPDM.Name = "acOpenProjectFromPDM";
			this.acOpenProjectFromPDM.Execute += new System.EventHandler(this.acOpenProjectFromPDM_Execute);
			// 
			// acCheckInProject
			// 
			this.acCheckInProject.CParent = this.components;
			this.acCheckInProject.LRSable = false;
			this.langRes1.SetLRSable(this.acCheckInProject, LRSOption.Translate);
			this.acCheckInProject.Name = "acCheckInProject";
			this.acCheckInProject.Execute += new System.EventHandler(this.acCheckInProject_Execute);
			// 
			// acSaveProject
			// 
			this.acSaveProject.CParent = this.components;
			this.acSaveProject.LRSable = false;
			this.langRes1.SetLRSable(this.acSaveProject, LRSOption.Translate);
			this.acSaveProject.Name = "acSaveProject";
			this.acSaveProject.Execute += new System.EventHandler(this.acSaveProject_Execute);
			//
			// acExportDocuments
			//
			this.acExportDocuments.CParent = this.components;
			this.acExportDocuments.LRSable = false;
			this.langRes1.SetLRSable(this.acExportDocuments, LRSOption.Translate);
			this.acExportDocuments.Name = "acExportDocuments";
			this.acExportDocuments.Execute += new System.EventHandler(this.acExportDocuments_Execute);
			// 
			// acUpdateProjectHeader
			// 
			this.acUpdateProjectHeader.CParent = this.components;
			this.acUpdateProjectHeader.LRSable = false;
			this.langRes1.SetLRSable(this.acUpdateProjectHeader, LRSOption.Translate);
			this.acUpdateProjectHeader.Name = "acUpdateProjectHeader";
			this.acUpdateProjectHeader.Execute += new System.EventHandler(this.acUpdateProjectHeader_Execute);
			// 
			// acExportStructuredBOM
			// 
			this.acExportStructuredBOM.CParent = this.components;
			this.acExportStructuredBOM.LRSable = false;
			this.langRes1.SetLRSable(this.acExportStructuredBOM, LRSOption.Translate);
			this.acExportStructuredBOM.Name = "acExportStructuredBOM";
			// The handler is acExportStructuredBom_Execute, with Bom in mixed case, so a search
			// for the action's exact name does not find it.
			this.acExportStructuredBOM.Execute += new System.EventHandler(this.acExportStructuredBom_Execute);
			// 
			// acInsertProjectInTP
			// 
			this.acInsertProjectInTP.CParent = this.components;
			this.acInsertProjectInTP.LRSable = false;
			this.langRes1.SetLRSable(this.acInsertProjectInTP, LRSOption.Translate);
			this.acInsertProjectInTP.Name = "acInsertProjectInTP";
			this.acInsertProjectInTP.Execute += new System.EventHandler(this.acInsertProjectInTP_Execute);
			// 
			// acUndoCheckOut
			// 
			this.acUndoCheckOut.CParent = this.components;
			this.acUndoCheckOut.LRSable = false;
			this.langRes1.SetLRSable(this.acUndoCheckOut, LRSOption.Translate);
			this.acUndoCheckOut.Name = "acUndoCheckOut";
			// The handler is acUndoCheckOutProject_Execute, whose name adds Project to the
			// action's name.
			this.acUndoCheckOut.Execute += new System.EventHandler(this.acUndoCheckOutProject_Execute);
			// 
			// acAboutPDM
			// 
			this.acAboutPDM.CParent = this.components;
			this.acAboutPDM.LRSable = false;
			this.langRes1.SetLRSable(this.acAboutPDM, LRSOption.Translate);
			this.acAboutPDM.Name = "acAboutPDM";
			this.acAboutPDM.Execute += new System.EventHandler(this.acAboutPDM_Execute);
			
			//
			// acEditNailboardDisplayConfiguration
			//
			this.acEditNailboardDisplayConfiguration.CParent = this.components;
			// acEditNailboardDisplayConfiguration, acEditCableDrawingDisplayConfiguration and
			// acDownloadManager set no GlobalShortCut, unlike the actions from acSettings to
			// acFullScreen.
			this.langRes1.SetLRSable(this.acEditNailboardDisplayConfiguration, LRSOption.SelfAndChildren);
			this.acEditNailboardDisplayConfiguration.Name = "acEditNailboardDisplayConfiguration";
			this.acEditNailboardDisplayConfiguration.Text = "Edit Nailboard Display Configuration";
			this.acEditNailboardDisplayConfiguration.ToolTipText = "Edit Nailboard Display Configuration";
			// The handler is acEditNailboardStyles_Execute, named differently from the action;
			// mnNaiboardDisplayConfig is linked to this action further down.
			this.acEditNailboardDisplayConfiguration.Execute += new System.EventHandler(this.acEditNailboardStyles_Execute);
			//
			// acEditCableDrawingDisplayConfiguration
			//
			this.acEditCableDrawingDisplayConfiguration.CParent = this.components;
			this.langRes1.SetLRSable(this.acEditCableDrawingDisplayConfiguration, LRSOption.SelfAndChildren);
			this.acEditCableDrawingDisplayConfiguration.Name = "acEditCableDrawingDisplayConfiguration";
			this.acEditCableDrawingDisplayConfiguration.Text = "Edit Cable Drawing Display Configuration";
			this.acEditCableDrawingDisplayConfiguration.ToolTipText = "Edit Cable Drawing Display Configuration";
			this.acEditCableDrawingDisplayConfiguration.Execute += new System.EventHandler(this.acEditCableDrawingDisplayConfiguration_Execute);
			
			// 
			// acDownloadManager
			// 
			this.acDownloadManager.CParent = this.components;
			this.langRes1.SetLRSable(this.acDownloadManager, LRSOption.SelfAndChildren);
			this.acDownloadManager.Name = "acDownloadManager";
			this.acDownloadManager.Text = "Download Manager";
			this.acDownloadManager.ToolTipText = "Download Manager tooltip";
			this.acDownloadManager.Execute += new System.EventHandler(this.acDownloadManager_Execute);
			// 
			// btnCmd3DTranslate
			//
			this.alpFront.SetAction(btnCmd3DTranslate, null);
			// From here to btnCmdPlaceTwist each btnCmd button follows one pattern: SetAction with
			// null, an ImageIndex, a SelfAndChildren registration, a Name, a Tag of @ plus the
			// name, and a Text equal to the name.
			this.btnCmd3DTranslate.ImageIndex = 2;
			this.langRes1.SetLRSable(this.btnCmd3DTranslate, LRSOption.SelfAndChildren);
			this.btnCmd3DTranslate.Name = "btnCmd3DTranslate";
			this.btnCmd3DTranslate.Tag = "@btnCmd3DTranslate";
			this.btnCmd3DTranslate.Text = "btnCmd3DTranslate";
			// 
			// btnCmdPlaceConnector
			//
			this.alpFront.SetAction(this.btnCmdPlaceConnector, null);
			// BeginGroup starts a new group of items: here before btnCmdPlaceConnector, and again
			// at btnCmdPlaceSurfProtection and btnCmdPlaceBundle.
			this.btnCmdPlaceConnector.BeginGroup = true;
			// Indices below 186 get no key name in this method, so these buttons refer to their
			// images by position alone, and numbers such as 2, 4 and 5 must stay in step with the
			// list's order.
			this.btnCmdPlaceConnector.ImageIndex = 4;
			this.langRes1.SetLRSable(this.btnCmdPlaceConnector, LRSOption.SelfAndChildren);
			this.btnCmdPlaceConnector.Name = "btnCmdPlaceConnector";
			this.btnCmdPlaceConnector.Tag = "@btnCmdPlaceConnector";
			this.btnCmdPlaceConnector.Text = "btnCmdPlaceConnector";
			// 
			// btnCmdPlaceWire
			//
			this.alpFront.SetAction(this.btnCmdPlaceWire, null);
			this.btnCmdPlaceWire.ImageIndex = 5;
			this.langRes1.SetLRSable(this.btnCmdPlaceWire, LRSOption.SelfAndChildren);
			this.btnCmdPlaceWire.Name = "btnCmdPlaceWire";
			this.btnCmdPlaceWire.Tag = "@btnCmdPlaceWire";
			this.btnCmdPlaceWire.Text = "btnCmdPlaceWire";
			// 
			// btnCmdPlacePart 
			// 
			this.alpFront.SetAction(this.btnCmdPlacePart, null);
			this.btnCmdPlacePart.ImageIndex = 6;
			this.langRes1.SetLRSable(this.btnCmdPlacePart, LRSOption.SelfAndChildren);
			this.btnCmdPlacePart.Name = "btnCmdPlacePart";
			this.btnCmdPlacePart.Tag = "@btnCmdPlacePart";
			this.btnCmdPlacePart.Text = "btnCmdPlacePart";
			// 
			// btnCmdPlaceLeadingPart
			//
			this.alpFront.SetAction(this.btnCmdPlaceLeadingPart, null);
			this.btnCmdPlaceLeadingPart.ImageIndex = 7;
			this.langRes1.SetLRSable(this.btnCmdPlaceLeadingPart, LRSOption.SelfAndChildren);
			this.btnCmdPlaceLeadingPart.Name = "btnCmdPlaceLeadingPart";
			this.btnCmdPlaceLeadingPart.Tag = "@btnCmdPlaceLeadingPart";
			this.btnCmdPlaceLeadingPart.Text = "btnCmdPlaceLeadingPart";
			// 
			// btnCmd3DBasic 
			// 
			this.alpFront.SetAction(this.btnCmd3DBasic, null);
			this.btnCmd3DBasic.ImageIndex = 3;
			this.langRes1.SetLRSable(this.btnCmd3DBasic, LRSOption.SelfAndChildren);
			this.btnCmd3DBasic.Name = "btnCmd3DBasic";
			this.btnCmd3DBasic.Tag = "@btnCmd3DBasic";
			this.btnCmd3DBasic.Text = "btnCmd3DBasic";
			// 
			// btnCmdPlaceCable 
			// 
			this.alpFront.SetAction(this.btnCmdPlaceCable, null);
			this.btnCmdPlaceCable.ImageIndex = 8;
			this.langRes1.SetLRSable(this.btnCmdPlaceCable, LRSOption.SelfAndChildren);
			this.btnCmdPlaceCable.Name = "btnCmdPlaceCable";
			this.btnCmdPlaceCable.Tag = "@btnCmdPlaceCable";
			this.btnCmdPlaceCable.Text = "btnCmdPlaceCable";
			// 
			// btnCmdPlaceSurfProtection
			// 
			this.alpFront.SetAction(this.btnCmdPlaceSurfProtection, null);
			this.btnCmdPlaceSurfProtection.BeginGroup = true;
			this.btnCmdPlaceSurfProtection.ImageIndex = 9;
			this.langRes1.SetLRSable(this.btnCmdPlaceSurfProtection, LRSOption.SelfAndChildren);
			this.btnCmdPlaceSurfProtection.Name = "btnCmdPlaceSurfProtection";
			this.btnCmdPlaceSurfProtection.Tag = "@btnCmdPlaceSurfProtection";
			this.btnCmdPlaceSurfProtection.Text = "btnCmdPlaceSurfProtection";
			// 
			// btnCmdPlaceLoom
			//
			this.alpFront.SetAction(this.btnCmdPlaceLoom, null);
			this.btnCmdPlaceLoom.ImageIndex = 11;
			this.langRes1.SetLRSable(this.btnCmdPlaceLoom, LRSOption.SelfAndChildren);
			this.btnCmdPlaceLoom.Name = "btnCmdPlaceLoom";
			this.btnCmdPlaceLoom.Tag = "@btnCmdPlaceLoom";
			this.btnCmdPlaceLoom.Text = "btnCmdPlaceLoom";
			//
			// btnCmdPlaceAttachedPart
			//
			this.alpFront.SetAction(this.btnCmdPlaceAttachedPart, null);
			this.btnCmdPlaceAttachedPart.ImageIndex = 10;
			this.langRes1.SetLRSable(this.btnCmdPlaceAttachedPart, LRSOption.SelfAndChildren);
			this.btnCmdPlaceAttachedPart.Name = "btnCmdPlaceAttachedPart";
			this.btnCmdPlaceAttachedPart.Tag = "@btnCmdPlaceAttachedPart";
			this.btnCmdPlaceAttachedPart.Text = "btnCmdPlaceAttachedPart";
			//
			// btnCmd3DRotate
			//
			this.alpFront.SetAction(this.btnCmd3DRotate, null);
			this.btnCmd3DRotate.ImageIndex = 22;
			this.langRes1.SetLRSable(this.btnCmd3DRotate, LRSOption.SelfAndChildren);
			this.btnCmd3DRotate.Name = "btnCmd3DRotate";
			this.btnCmd3DRotate.Tag = "@btnCmd3DRotate";
			this.btnCmd3DRotate.Text = "btnCmd3DRotate";
			// 
			// btnCmd3DScale
			//
			this.alpFront.SetAction(this.btnCmd3DScale, null);
			this.btnCmd3DScale.ImageIndex = 21;
			this.langRes1.SetLRSable(this.btnCmd3DScale, LRSOption.SelfAndChildren);
			this.btnCmd3DScale.Name = "btnCmd3DScale";
			this.btnCmd3DScale.Tag = "@btnCmd3DScale";
			this.btnCmd3DScale.Text = "btnCmd3DScale";
			// 
			// biSave 
			//
			this.alpFront.SetAction(this.biSave, null);
			this.biSave.ImageIndex = 23;
			this.langRes1.SetLRSable(this.biSave, LRSOption.SelfAndChildren);
			this.biSave.Name = "biSave";
			// biSave's Tag is @pSave, not @ plus its name as for the buttons above.
			this.biSave.Tag = "@pSave";
			this.biSave.Text = "Save";
			this.biSave.Tooltip = "Save";
			// 
			// biSaveAll
			// 
			this.alpFront.SetAction(this.biSaveAll, acSaveAll);
			// biSaveAll and biCloseAll are linked to acSaveAll and acCloseAll instead of null;
			// they get no Tag and no SetLRSable call here, and both start disabled.
			this.biSaveAll.Enabled = false;
			this.biSaveAll.ImageIndex = 24;
			this.biSaveAll.Name = "biSaveAll";
			this.biSaveAll.Text = "Save all";
			this.biSaveAll.Tooltip = "Save all";
			// 
			// biCloseAll
			// 
			this.alpFront.SetAction(this.biCloseAll, acCloseAll);
			this.biCloseAll.Enabled = false;
			this.biCloseAll.ImageIndex = 29;
			this.biCloseAll.Name = "biCloseAll";
			this.biCloseAll.Text = "Close All";
			this.biCloseAll.Tooltip = "Close All";
		   // 
			// btnCmdPlaceBundle
			//
			this.alpFront.SetAction(this.btnCmdPlaceBundle, null);
			this.btnCmdPlaceBundle.BeginGroup = true;
			this.btnCmdPlaceBundle.ImageIndex = 69;
			this.langRes1.SetLRSable(this.btnCmdPlaceBundle, LRSOption.SelfAndChildren);
			this.btnCmdPlaceBundle.Name = "btnCmdPlaceBundle";
			this.btnCmdPlaceBundle.Tag = "@btnCmdPlaceBundle";
			this.btnCmdPlaceBundle.Text = "btnCmdPlaceBundle";
			
			// 
			// btnCmdPlaceTwist
			//
			this.alpFront.SetAction(this.btnCmdPlaceTwist, null);
			// 254 is the last index named at the top of this method, keyed 16_TwistedPair.ico; if
			// this button draws from imlToolbar16, that is the image it shows.
			this.btnCmdPlaceTwist.ImageIndex = 254;
			this.langRes1.SetLRSable(this.btnCmdPlaceTwist, LRSOption.SelfAndChildren);
			this.btnCmdPlaceTwist.Name = "btnCmdPlaceTwist";
			this.btnCmdPlaceTwist.Tag = "@btnCmdPlaceTwist";
			this.btnCmdPlaceTwist.Text = "btnCmdPlaceTwist";
			// 
			// mnTools
			// 
			this.alpFront.SetAction(this.mnTools, null);
			this.langRes1.SetLRSable(this.mnTools, LRSOption.SelfAndChildren);
			this.mnTools.Name = "mnTools";
			// AddRange keeps array order, so these 29 items appear top to bottom as listed. The
			// items given BeginGroup below each start a group: biEditLayers, btnMeasure2D,
			// biPropagateHarnessID, mnAddWire2Bundle, mnaddBundle2SFP, mnEPAttern,
			// mnEReconnectWire, mnRouteAuto, mnMeasure, mnRepeatTie and mnNaiboardDisplayConfig.
			this.mnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biEditLayers,
            this.biSortOccs,
            this.biEditDH,
            this.btnMeasure2D,
            this.biPropagateHarnessID,
			this.mnAutoAttachParts,
			this.mnUpdatePartsFromLibrary,
			this.mnAddWire2Bundle,
			this.mnRemoveWireFromBundle,
			this.mnaddBundle2SFP,
			this.mnRemoveBundleFromSFP,
			this.mnEPAttern,   
			this.mnEReconnectWire,
            this.mnCp2LP,
			this.mnERemoveSplice,
			this.mnRouteAuto,
            this.mnRouteAutoCables,
			this.mnRouteSelected,
			this.mnRouteSM,
            this.bitoolsrouteman,
            this.bitoolsUnroute,
			this.mnUpdateReport,
			this.mnConfigReport,
			this.mnGotoSource,
			this.mnMeasure,
			this.mnRepeatTie,
			this.mnNaiboardDisplayConfig,
			this.mnCableDrawingDisplayConfiguration,
			this.biSettings});
			this.mnTools.Text = "Tools";
			// 
			// mnPlugins
			//
			this.alpFront.SetAction(this.mnPlugins, null);
			this.langRes1.SetLRSable(this.mnPlugins, LRSOption.SelfAndChildren);
			// mnPlugins gets no sub items and no image in this method.
			this.mnPlugins.Name = "mnPlugins";
			this.mnPlugins.Text = "Plugins";
			// 
			// biEditLayers
			//
			this.alpFront.SetAction(this.biEditLayers, null);
			this.biEditLayers.BeginGroup = true;
			// 229 is keyed 16_LayersManager.ico at the top of this method, which is the image this
			// item gets if the menu draws from imlToolbar16.
			this.biEditLayers.ImageIndex = 229;
			this.langRes1.SetLRSable(this.biEditLayers, LRSOption.Translate);
			this.biEditLayers.Name = "biEditLayers";
			this.biEditLayers.Tag = "@EditLayers";
			this.biEditLayers.Text = "Layer Manager";
			// 
			// biSortOccs
			//
			this.alpFront.SetAction(this.biSortOccs, null);
			// Likewise, 230 is keyed 16_SortOccs2Layers.ico.
			this.biSortOccs.ImageIndex = 230;
			this.langRes1.SetLRSable(this.biSortOccs, LRSOption.Translate);
			this.biSortOccs.Name = "biSortOccs";
			this.biSortOccs.Tag = "@SortOccs";
			this.biSortOccs.Text = "Sort Occurrences to Layers";
			// 
			// biEditDH
			//
			this.alpFront.SetAction(this.biEditDH, null);
			// biEditDH gets no ImageIndex here.
			this.langRes1.SetLRSable(this.biEditDH, LRSOption.Translate);
			this.biEditDH.Name = "biEditDH";
			this.biEditDH.Tag = "@EditDH";
			this.biEditDH.Text = "Edit DH";
			// 
			// btnMeasure2D
			//
			this.alpFront.SetAction(this.btnMeasure2D, null);
			this.btnMeasure2D.BeginGroup = true;
			// btnMeasure2D and mnMeasure share image 47 and the Text Measure but carry different
			// Tags, @Measure2D and @Measure3D, so the Tag, not the text, tells them apart.
			this.btnMeasure2D.ImageIndex = 47;
			this.langRes1.SetLRSable(this.btnMeasure2D, LRSOption.Translate);
			this.btnMeasure2D.Name = "btnMeasure2D";
			this.btnMeasure2D.Tag = "@Measure2D";
			this.btnMeasure2D.Text = "Measure";

            // 
            // biPropagateHarnessID
            //
            this.alpFront.SetAction(this.biPropagateHarnessID, null);
            // Because this item also begins a group, btnMeasure2D forms a group of one.
            this.biPropagateHarnessID.BeginGroup = true;
            this.langRes1.SetLRSable(this.biPropagateHarnessID, LRSOption.Translate);
            this.biPropagateHarnessID.Name = "biPropagateHarnessID";
            this.biPropagateHarnessID.Tag = "@biPropagateHarnessID";
            this.biPropagateHarnessID.Text = "biPropagateHarnessID";

			// 
			// mnAutoAttachParts
			//
			this.alpFront.SetAction(this.mnAutoAttachParts, null);
			this.mnAutoAttachParts.ImageIndex = 81;
			this.langRes1.SetLRSable(this.mnAutoAttachParts, LRSOption.Translate);
			this.mnAutoAttachParts.Name = "mnAutoAttachParts";
			// The Tag is @btnAutoAttachParts while the Name is mnAutoAttachParts; the two differ
			// in prefix.
			this.mnAutoAttachParts.Tag = "@btnAutoAttachParts";
			this.mnAutoAttachParts.Text = "AutoAttachParts";
			// 
			// mnUpdatePartsFromLibrary
			//
			this.alpFront.SetAction(this.mnUpdatePartsFromLibrary, null);
			// This item is registered with SelfAndChildren, while the neighbouring Tools items use
			// Translate; it also gets no ImageIndex.
			this.langRes1.SetLRSable(this.mnUpdatePartsFromLibrary, LRSOption.SelfAndChildren);
			this.mnUpdatePartsFromLibrary.Name = "mnUpdatePartsFromLibrary";
			this.mnUpdatePartsFromLibrary.Tag = "@UpdatePartsFromLibrary";
			this.mnUpdatePartsFromLibrary.Text = "Update Parts From Library";
			// 
			//mnAddWire2Bundle
			//
			this.alpFront.SetAction(this.mnAddWire2Bundle, null);
			this.mnAddWire2Bundle.BeginGroup = true;
			// 64 here and 68 for mnRemoveWireFromBundle are below 186, so neither is named in this
			// method.
			this.mnAddWire2Bundle.ImageIndex = 64;
			this.langRes1.SetLRSable(this.mnAddWire2Bundle, LRSOption.Translate);
			this.mnAddWire2Bundle.Name = "mnAddWire2Bundle";
			this.mnAddWire2Bundle.Tag = "@AddWire2Bundle";
			this.mnAddWire2Bundle.Text = "AddWire2Bundle";
			// 
			// mnRemoveWireFromBundle
			//
			this.alpFront.SetAction(this.mnRemoveWireFromBundle, null);
			this.mnRemoveWireFromBundle.ImageIndex = 68;
			this.langRes1.SetLRSable(this.mnRemoveWireFromBundle, LRSOption.Translate);
			this.mnRemoveWireFromBundle.Name = "mnRemoveWireFromBundle";
			this.mnRemoveWireFromBundle.Tag = "@btnRemoveWireFromBundle";
			this.mnRemoveWireFromBundle.Text = "RemoveWireFromBundle";
			// 
			// mnaddBundle2SFP
			//
			this.alpFront.SetAction(this.mnaddBundle2SFP, null);
			// mnaddBundle2SFP and mnRemoveBundleFromSFP form one group, following the group of
			// mnAddWire2Bundle and mnRemoveWireFromBundle.
			this.mnaddBundle2SFP.BeginGroup = true;
			this.mnaddBundle2SFP.ImageIndex = 110;
			this.langRes1.SetLRSable(this.mnaddBundle2SFP, LRSOption.Translate);
			this.mnaddBundle2SFP.Name = "mnaddBundle2SFP";
			this.mnaddBundle2SFP.Tag = "@addBundle2SFP";
            this.mnaddBundle2SFP.Text = "AddBundle2Sfp"; 
			// 
			// mnRemoveBundleFromSFP
			//
			this.alpFront.SetAction(this.mnRemoveBundleFromSFP, null);
			this.mnRemoveBundleFromSFP.ImageIndex = 111;
			this.langRes1.SetLRSable(this.mnRemoveBundleFromSFP, LRSOption.Translate);
			this.mnRemoveBundleFromSFP.Name = "mnRemoveBundleFromSFP";
			this.mnRemoveBundleFromSFP.Tag = "@RemoveBundleFromSFP";
			this.mnRemoveBundleFromSFP.Text = "RemoveBndFromSFP";
			// 
			// mnEPAttern
			//
			this.alpFront.SetAction(this.mnEPAttern, null);
			this.mnEPAttern.BeginGroup = true;
			this.mnEPAttern.ImageIndex = 173;
			this.langRes1.SetLRSable(this.mnEPAttern, LRSOption.SelfAndChildren);
			this.mnEPAttern.Name = "mnEPAttern";
			this.mnEPAttern.Tag = "@acPattern";
			this.mnEPAttern.Text = "Pattern";
			// 
			// mnEReconnectWire
			//
			this.alpFront.SetAction(this.mnEReconnectWire, null);
			// This begins a group holding mnEReconnectWire, mnCp2LP and mnERemoveSplice, the last
			// group before the routing group at mnRouteAuto.
			this.mnEReconnectWire.BeginGroup = true;
			this.mnEReconnectWire.ImageIndex = 117;
			this.langRes1.SetLRSable(this.mnEReconnectWire, LRSOption.Translate);
			this.mnEReconnectWire.Name = "mnEReconnectWire";
			this.mnEReconnectWire.Tag = "@ReconnectWire";
			this.mnEReconnectWire.Text = "ReconnectWire";
			// 
			// mnCp2LP
			//
			this.alpFront.SetAction(this.mnCp2LP, null);
			this.mnCp2LP.ImageIndex = 115;
			this.langRes1.SetLRSable(this.mnCp2LP, LRSOption.Translate);
			this.mnCp2LP.Name = "mnCp2LP";
			this.mnCp2LP.Tag = "@BndlPt2Pt";
			this.mnCp2LP.Text = "BndlPt2Pt";
			// 
			// mnERemoveSplice
			//
			this.alpFront.SetAction(this.mnERemoveSplice, null);
			// 222 is keyed 16_RemoveSpliceFromBundle.ico above; the Text is De-bundle while the
			// Tag is @RemoveSplice.
			this.mnERemoveSplice.ImageIndex = 222;
			this.langRes1.SetLRSable(this.mnERemoveSplice, LRSOption.Translate);
			this.mnERemoveSplice.Name = "mnERemoveSplice";
			this.mnERemoveSplice.Tag = "@RemoveSplice";
			this.mnERemoveSplice.Text = "De-bundle";
			// 
			// mnRouteAuto
			//
			this.alpFront.SetAction(this.mnRouteAuto, null);
			this.mnRouteAuto.BeginGroup = true;
			// 225 here and 226 for mnRouteAutoCables are keyed 16_AutoRouteWire.ico and
			// 16_AutoRouteCable.ico above.
			this.mnRouteAuto.ImageIndex = 225;
			this.langRes1.SetLRSable(this.mnRouteAuto, LRSOption.Translate);
			this.mnRouteAuto.Name = "mnRouteAuto";
			this.mnRouteAuto.Tag = "@Route";
			this.mnRouteAuto.Text = "AutoRoute";
			// 
			// mnRouteAutoCables
			//
			this.alpFront.SetAction(this.mnRouteAutoCables, null);
			this.mnRouteAutoCables.ImageIndex = 226;
			this.langRes1.SetLRSable(this.mnRouteAutoCables, LRSOption.Translate);
			this.mnRouteAutoCables.Name = "mnRouteAutoCables";
			this.mnRouteAutoCables.Tag = "@RouteCables";
			this.mnRouteAutoCables.Text = "AutoRouteCables";
			// 
			// mnRouteSelected
			// 
			this.alpFront.SetAction(this.mnRouteSelected, null);
			// 80 here and 99, 84 and 82 for the next three routing items are below 186, so none of
			// them is named in this method.
			this.mnRouteSelected.ImageIndex = 80;
			this.langRes1.SetLRSable(this.mnRouteSelected, LRSOption.Translate);    
			this.mnRouteSelected.Name = "mnRouteSelected";
			this.mnRouteSelected.Tag = "@RouteSel";
			this.mnRouteSelected.Text = "RouteSelected";
			// 
			// mnRouteSM
			//
			this.alpFront.SetAction(this.mnRouteSM, null);
			this.mnRouteSM.ImageIndex = 99;
			this.langRes1.SetLRSable(this.mnRouteSM, LRSOption.Translate);
			this.mnRouteSM.Name = "mnRouteSM";
			this.mnRouteSM.Tag = "@RouteSM";
			this.mnRouteSM.Text = "RouteSM";
			// 
			// bitoolsrouteman 
			//
			this.alpFront.SetAction(this.bitoolsrouteman, null);
			this.bitoolsrouteman.ImageIndex = 84;
			this.langRes1.SetLRSable(this.bitoolsrouteman, LRSOption.Translate);
			this.bitoolsrouteman.Name = "bitoolsrouteman";
			this.bitoolsrouteman.Tag = "@RouteMan";
			this.bitoolsrouteman.Text = "RouteMan";
			// 
			// bitoolsUnroute
			//
			this.alpFront.SetAction(this.bitoolsUnroute, null);
			this.bitoolsUnroute.ImageIndex = 82;
			this.langRes1.SetLRSable(this.bitoolsUnroute, LRSOption.Translate);
			this.bitoolsUnroute.Name = "bitoolsUnroute";
			this.bitoolsUnroute.Tag = "@UnRoute";
			this.bitoolsUnroute.Text = "UnRoute";
			// 
			// mnUpdateReport 
			// 
			this.alpFront.SetAction(this.mnUpdateReport, null);
			this.mnUpdateReport.ImageIndex = 85;
			this.langRes1.SetLRSable(this.mnUpdateReport, LRSOption.Translate);
			this.mnUpdateReport.Name = "mnUpdateReport";
			this.mnUpdateReport.Tag = "@UpdateReport";
			this.mnUpdateReport.Text = "UpdateReport";
			// 
			// mnConfigReport
			// 
			this.alpFront.SetAction(this.mnConfigReport, null);
			this.mnConfigReport.ImageIndex = 143;
			this.langRes1.SetLRSable(this.mnConfigReport, LRSOption.Translate);
			this.mnConfigReport.Name = "mnConfigReport";
			this.mnConfigReport.Tag = "@ConfigReport";
			this.mnConfigReport.Text = "Config Report";
			// 
			// mnGotoSource
			// 
			this.alpFront.SetAction(this.mnGotoSource, null);
			// 221 is keyed 16_goto_to_source_object.ico above.
			this.mnGotoSource.ImageIndex = 221;
			this.langRes1.SetLRSable(this.mnGotoSource, LRSOption.Translate);
			this.mnGotoSource.Name = "mnGotoSource";
			this.mnGotoSource.Tag = "@GotoSource";
			this.mnGotoSource.Text = "GotoSource";
			// 
			// mnMeasure
			// 
			this.alpFront.SetAction(this.mnMeasure, null);
			this.mnMeasure.BeginGroup = true;
			this.mnMeasure.ImageIndex = 47;
			this.langRes1.SetLRSable(this.mnMeasure, LRSOption.Translate);
			this.mnMeasure.Name = "mnMeasure";
			this.mnMeasure.Tag = "@Measure3D";
			this.mnMeasure.Text = "Measure";
			// The Tooltip Measure distance is set here, but btnMeasure2D gets none.
			this.mnMeasure.Tooltip = "Measure distance";   
			// 
			// mnRepeatTie 
			// 
			this.alpFront.SetAction(this.mnRepeatTie, null);
			// mnRepeatTie begins a group of its own, since mnNaiboardDisplayConfig begins the next
			// one.
			this.mnRepeatTie.BeginGroup = true;
			this.mnRepeatTie.ImageIndex = 140;
			this.langRes1.SetLRSable(this.mnRepeatTie, LRSOption.Translate);
			this.mnRepeatTie.Name = "mnRepeatTie";
			this.mnRepeatTie.Tag = "@RepeatTie";
			this.mnRepeatTie.Text = "RepeatTie";
			// 
			// mnNaiboardDisplayConfig 
			//
			this.alpFront.SetAction(this.mnNaiboardDisplayConfig, acEditNailboardDisplayConfiguration);
			// This item is linked through alpFront to acEditNailboardDisplayConfiguration, set up
			// above with its Execute handler, rather than to null. It gets no SetLRSable call, an
			// empty Tag, and image 223, keyed 16_NailboardStyle.ico above.
			this.mnNaiboardDisplayConfig.BeginGroup = true;
			this.mnNaiboardDisplayConfig.ImageIndex = 223;
			this.mnNaiboardDisplayConfig.Name = "mnNaiboardDisplayConfig";
			this.mnNaiboardDisplayConfig.Tag = "";
			this.mnNaiboardDisplayConfig.Text = "Edit Nailboard Display Configuration";
			this.mnNaiboardDisplayConfig.Tooltip = "Edit Nailboard Display Configuration";
			//
			// mnCableDrawingDisplayConfiguration 
			//
			this.alpFront.SetAction(this.mnCableDrawingDisplayConfiguration, acEditCableDrawingDisplayConfiguration);
			// This item is linked to acEditCableDrawingDisplayConfiguration; no Tag is set, and
			// 232 is keyed 16_CableDrawingSetEditor.ico above.
			this.mnCableDrawingDisplayConfiguration.ImageIndex = 232;
			this.mnCableDrawingDisplayConfiguration.Name = "mnCableDrawingDisplayConfiguration";
			this.mnCableDrawingDisplayConfiguration.Text = "Edit Cable Drawing Display Configuration";
			this.mnCableDrawingDisplayConfiguration.Tooltip = "Edit Cable Drawing Display Configuration";
			//
			// biSettings 
			// 
			this.alpFront.SetAction(this.biSettings, acSettings);
			// biSettings, the last Tools item, is linked to acSettings and gets no ImageIndex or
			// Tag here.
			this.biSettings.Name = "biSettings";
			this.biSettings.Text = "Settings";
			this.biSettings.Tooltip = "Settings";
			// 
			// mnSplitBundle 
			//
			this.alpFront.SetAction(this.mnSplitBundle, null);
			// mnSplitBundle and biSplitBundle share the Tag @SplitBundle and image 152 but differ
			// in registration, Translate here and SelfAndChildren for biSplitBundle; only this one
			// has a Tooltip.
			this.mnSplitBundle.ImageIndex = 152;
			this.langRes1.SetLRSable(this.mnSplitBundle, LRSOption.Translate);
			this.mnSplitBundle.Name = "mnSplitBundle";
			this.mnSplitBundle.Tag = "@SplitBundle";
			this.mnSplitBundle.Text = "SplitBundle";
			this.mnSplitBundle.Tooltip = "Split selected bundle";
			
			// 
			// biSplitBundle 
			//
			this.alpFront.SetAction(this.biSplitBundle, null);
			this.biSplitBundle.ImageIndex = 152;
			this.langRes1.SetLRSable(this.biSplitBundle, LRSOption.SelfAndChildren);
			this.biSplitBundle.Name = "biSplitBundle";
			this.biSplitBundle.Tag = "@SplitBundle";
			this.biSplitBundle.Text = "SplitBundle";
			
			
			// 
			// biProjStructure 
			// 
			this.alpFront.SetAction(this.biProjStructure, acProjStructure);
			// Only the action link and ImageIndex 27 are set for biProjStructure here; its Name
			// and Text are not touched.
			this.biProjStructure.ImageIndex = 27;
			
		}
	}
}
