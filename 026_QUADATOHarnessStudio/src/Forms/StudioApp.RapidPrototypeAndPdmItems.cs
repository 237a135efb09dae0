/*
 * Configures the toolbar buttons, menus and docked bars of this partial StudioApp form:
 * rapid-prototype placement, complex entities, cable units, PDM commands, and the main,
 * navigation, 2D-drawing and placement toolbars. Almost every item goes through the same sequence:
 * alpFront.SetAction on the item, an ImageIndex, registration with langRes1.SetLRSable, then Name,
 * Tag and Text. Command items carry Tags starting with "@", while submenus and bars carry Tags
 * starting with "$". A toolbar button and its menu counterpart repeat the same Tag and ImageIndex.
 * Items reach menus and bars through AddRange on object references, so each array order is the
 * order shown, and an item may be added before its own properties are set further down.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Studio.Properties;

namespace QUADATO.Harness.Studio.Forms
{
	public partial class StudioApp : BaseApp
	{
		/// <summary>
		/// Toolbar buttons and their matching menu items repeat the same Tag and ImageIndex, so
		/// change both together; the PDM buttons and menu items instead share one action object
		/// each.
		/// </summary>
		private void InitializeRapidPrototypeAndPdmItems()
		{
			// btn3DImportImage only gets its Name, Tag and Text here. It receives no SetAction,
			// ImageIndex or SetLRSable call in this method, unlike the buttons that follow, yet it
			// is still placed on ribbWspPlace below.
			btn3DImportImage.Name = "btn3DImportImage";
			btn3DImportImage.Tag = "@ImportImage";
			btn3DImportImage.Text = "ImportImage";
			// The rapid-prototype buttons from here on pass null to alpFront.SetAction, so none of
			// them is tied to an action object in this method. Each gets an "@" Tag that its
			// matching mnPlaceRP menu item repeats further down.
			alpFront.SetAction(btnSymbol, null);
			btnSymbol.ImageIndex = 177;
			langRes1.SetLRSable(btnSymbol, LRSOption.Translate);
			btnSymbol.Name = "btnSymbol";
			btnSymbol.Tag = "@AddSymbol";
			btnSymbol.Text = "Symbol";
			alpFront.SetAction(btnImage, null);
			btnImage.ImageIndex = 178;
			langRes1.SetLRSable(btnImage, LRSOption.Translate);
			btnImage.Name = "btnImage";
			btnImage.Tag = "@AddImage";
			btnImage.Text = "Image";
			alpFront.SetAction(btnImport3DGraphics, null);
			// BeginGroup starts a new visual group in front of this item in the bar that holds it;
			// btnImport3DGraphics is on ribbWspPlace.
			btnImport3DGraphics.BeginGroup = true;
			btnImport3DGraphics.ImageIndex = 58;
			langRes1.SetLRSable(btnImport3DGraphics, LRSOption.Translate);
			btnImport3DGraphics.Name = "btnImport3DGraphics";
			btnImport3DGraphics.Tag = "@btnImport3DGraphics";
			btnImport3DGraphics.Text = "Import3DGraphics";
			// The RP buttons from btnPlaceRPWire to btnPlaceRPFuse form one group, with BeginGroup
			// only on the first. Their ImageIndex values must stay equal to those of the menu
			// items with the same Tag: Wire 183, Cable 179, FCable 181, Connector 180, Splice 182,
			// Light 248, Resistor 249, Capacitor 246, Fuse 247.
			alpFront.SetAction(btnPlaceRPWire, null);
			btnPlaceRPWire.BeginGroup = true;
			btnPlaceRPWire.ImageIndex = 183;
			langRes1.SetLRSable(btnPlaceRPWire, LRSOption.Translate);
			btnPlaceRPWire.Name = "btnPlaceRPWire";
			btnPlaceRPWire.Tag = "@PlaceRPWire";
			btnPlaceRPWire.Text = "PlaceRPWire";
			alpFront.SetAction(btnPlaceRPCable, null);
			btnPlaceRPCable.ImageIndex = 179;
			langRes1.SetLRSable(btnPlaceRPCable, LRSOption.Translate);
			btnPlaceRPCable.Name = "btnPlaceRPCable";
			btnPlaceRPCable.Tag = "@PlaceRPCable";
			btnPlaceRPCable.Text = "PlaceRPCable";
			alpFront.SetAction(btnPlaceRPFCable, null);
			btnPlaceRPFCable.ImageIndex = 181;
			langRes1.SetLRSable(btnPlaceRPFCable, LRSOption.Translate);
			btnPlaceRPFCable.Name = "btnPlaceRPFCable";
			btnPlaceRPFCable.Tag = "@PlaceRPFCable";
			btnPlaceRPFCable.Text = "PlaceRPFCable";
			alpFront.SetAction(btnPlaceRPConnector, null);
			btnPlaceRPConnector.ImageIndex = 180;
			langRes1.SetLRSable(btnPlaceRPConnector, LRSOption.Translate);
			btnPlaceRPConnector.Name = "btnPlaceRPConnector";
			btnPlaceRPConnector.Tag = "@PlaceRPConnector";
			btnPlaceRPConnector.Text = "PlaceRPConnector";
			alpFront.SetAction(btnPlaceRPSplice, null);
			btnPlaceRPSplice.ImageIndex = 182;
			langRes1.SetLRSable(btnPlaceRPSplice, LRSOption.Translate);
			btnPlaceRPSplice.Name = "btnPlaceRPSplice";
			btnPlaceRPSplice.Tag = "@PlaceRPSplice";
			btnPlaceRPSplice.Text = "PlaceRPSplice";
			alpFront.SetAction(btnPlaceRPLight, null);
			btnPlaceRPLight.ImageIndex = 248;
			langRes1.SetLRSable(btnPlaceRPLight, LRSOption.Translate);
			btnPlaceRPLight.Name = "btnPlaceRPLight";
			btnPlaceRPLight.Tag = "@PlaceRPLight";
			btnPlaceRPLight.Text = "PlaceRPLight";
			alpFront.SetAction(btnPlaceRPResistor, null);
			btnPlaceRPResistor.ImageIndex = 249;
			langRes1.SetLRSable(btnPlaceRPResistor, LRSOption.Translate);
			btnPlaceRPResistor.Name = "btnPlaceRPResistor";
			btnPlaceRPResistor.Tag = "@PlaceRPResistor";
			btnPlaceRPResistor.Text = "PlaceRPResistor";
			alpFront.SetAction(btnPlaceRPCapacitor, null);
			btnPlaceRPCapacitor.ImageIndex = 246;
			langRes1.SetLRSable(btnPlaceRPCapacitor, LRSOption.Translate);
			btnPlaceRPCapacitor.Name = "btnPlaceRPCapacitor";
			btnPlaceRPCapacitor.Tag = "@PlaceRPCapacitor";
			btnPlaceRPCapacitor.Text = "PlaceRPCapacitor";
			alpFront.SetAction(btnPlaceRPFuse, null);
			btnPlaceRPFuse.ImageIndex = 247;
			langRes1.SetLRSable(btnPlaceRPFuse, LRSOption.Translate);
			btnPlaceRPFuse.Name = "btnPlaceRPFuse";
			btnPlaceRPFuse.Tag = "@PlaceRPFuse";
			btnPlaceRPFuse.Text = "PlaceRPFuse";
			// mnRP nests the RP commands differently from the flat button list. mnPlaceRPWire,
			// mnPlaceRPCable, mnPlaceRPFCable and mnPlaceRPConnector sit directly under it, while
			// the other five sit one level deeper under mnPlaceRPSpecialComponent.
			alpFront.SetAction(mnRP, null);
			langRes1.SetLRSable(mnRP, LRSOption.Translate);
			mnRP.Name = "mnRP";
			// These submenu items are added by reference before their own Name, Tag and ImageIndex
			// are set below. Because the collection holds the same objects, those later
			// assignments still show in the menu.
			mnRP.SubItems.AddRange(new BaseItem[]
			{
				mnPlaceRPWire,
				mnPlaceRPCable,
				mnPlaceRPFCable,
				mnPlaceRPConnector,
				mnPlaceRPSpecialComponent
			});
			// mnRP uses a "$" Tag, like mnCE and the bars at the end of this method, rather than
			// the "@" Tags of command items.
			mnRP.Tag = "$RP";
			mnRP.Text = "mnRP";
			// Each menu item from here to mnPlaceRPResistor repeats the Tag, Text and ImageIndex
			// of the button with the same suffix. Change both together, or the menu and the
			// toolbar will drift apart.
			alpFront.SetAction(mnPlaceRPWire, null);
			mnPlaceRPWire.ImageIndex = 183;
			langRes1.SetLRSable(mnPlaceRPWire, LRSOption.Translate);
			mnPlaceRPWire.Name = "mnPlaceRPWire";
			mnPlaceRPWire.Tag = "@PlaceRPWire";
			mnPlaceRPWire.Text = "PlaceRPWire";
			alpFront.SetAction(mnPlaceRPCable, null);
			mnPlaceRPCable.ImageIndex = 179;
			langRes1.SetLRSable(mnPlaceRPCable, LRSOption.Translate);
			mnPlaceRPCable.Name = "mnPlaceRPCable";
			mnPlaceRPCable.Tag = "@PlaceRPCable";
			mnPlaceRPCable.Text = "PlaceRPCable";
			alpFront.SetAction(mnPlaceRPFCable, null);
			mnPlaceRPFCable.ImageIndex = 181;
			langRes1.SetLRSable(mnPlaceRPFCable, LRSOption.Translate);
			mnPlaceRPFCable.Name = "mnPlaceRPFCable";
			mnPlaceRPFCable.Tag = "@PlaceRPFCable";
			mnPlaceRPFCable.Text = "PlaceRPFCable";
			alpFront.SetAction(mnPlaceRPConnector, null);
			mnPlaceRPConnector.ImageIndex = 180;
			langRes1.SetLRSable(mnPlaceRPConnector, LRSOption.Translate);
			mnPlaceRPConnector.Name = "mnPlaceRPConnector";
			mnPlaceRPConnector.Tag = "@PlaceRPConnector";
			mnPlaceRPConnector.Text = "PlaceRPConnector";
			// mnPlaceRPSpecialComponent has no ImageIndex and only groups its five subitems. Its
			// "@" Tag has no matching button among the items configured here.
			alpFront.SetAction(mnPlaceRPSpecialComponent, null);
			langRes1.SetLRSable(mnPlaceRPSpecialComponent, LRSOption.Translate);
			mnPlaceRPSpecialComponent.Name = "mnPlaceRPSpecialComponent";
			// The menu order here (Splice, Fuse, Light, Capacitor, Resistor) differs from the
			// order in which the RP buttons are configured above (Splice, Light, Resistor,
			// Capacitor, Fuse).
			mnPlaceRPSpecialComponent.SubItems.AddRange(new BaseItem[]
			{
				mnPlaceRPSplice,
				mnPlaceRPFuse,
				mnPlaceRPLight,
				mnPlaceRPCapacitor,
				mnPlaceRPResistor
			});
			mnPlaceRPSpecialComponent.Tag = "@PlaceRPSpecialComponent";
			mnPlaceRPSpecialComponent.Text = "PlaceRPSpecialComponent";
			alpFront.SetAction(mnPlaceRPSplice, null);
			mnPlaceRPSplice.ImageIndex = 182;
			langRes1.SetLRSable(mnPlaceRPSplice, LRSOption.Translate);
			mnPlaceRPSplice.Name = "mnPlaceRPSplice";
			mnPlaceRPSplice.Tag = "@PlaceRPSplice";
			mnPlaceRPSplice.Text = "PlaceRPSplice";
			alpFront.SetAction(mnPlaceRPFuse, null);
			mnPlaceRPFuse.ImageIndex = 247;
			langRes1.SetLRSable(mnPlaceRPFuse, LRSOption.Translate);
			mnPlaceRPFuse.Name = "mnPlaceRPFuse";
			mnPlaceRPFuse.Tag = "@PlaceRPFuse";
			mnPlaceRPFuse.Text = "PlaceRPFuse";
			alpFront.SetAction(mnPlaceRPLight, null);
			mnPlaceRPLight.ImageIndex = 248;
			langRes1.SetLRSable(mnPlaceRPLight, LRSOption.Translate);
			mnPlaceRPLight.Name = "mnPlaceRPLight";
			mnPlaceRPLight.Tag = "@PlaceRPLight";
			mnPlaceRPLight.Text = "PlaceRPLight";
			alpFront.SetAction(mnPlaceRPCapacitor, null);
			mnPlaceRPCapacitor.ImageIndex = 246;
			langRes1.SetLRSable(mnPlaceRPCapacitor, LRSOption.Translate);
			mnPlaceRPCapacitor.Name = "mnPlaceRPCapacitor";
			mnPlaceRPCapacitor.Tag = "@PlaceRPCapacitor";
			mnPlaceRPCapacitor.Text = "PlaceRPCapacitor";
			alpFront.SetAction(mnPlaceRPResistor, null);
			mnPlaceRPResistor.ImageIndex = 249;
			langRes1.SetLRSable(mnPlaceRPResistor, LRSOption.Translate);
			mnPlaceRPResistor.Name = "mnPlaceRPResistor";
			mnPlaceRPResistor.Tag = "@PlaceRPResistor";
			mnPlaceRPResistor.Text = "PlaceRPResistor";
			// lblView and cmbSearch both use eItemAlignment.Far, so the label and its combo box
			// sit together at the far end of their container. Changing the alignment of only one
			// would separate the label from its box.
			alpFront.SetAction(lblView, null);
			lblView.ItemAlignment = eItemAlignment.Far;
			langRes1.SetLRSable(lblView, LRSOption.Translate);
			lblView.Name = "lblView";
			lblView.Tag = "@lblSearch";
			lblView.Text = "Search";
			alpFront.SetAction(cmbSearch, null);
			// The combo has a fixed 120-pixel width, a 106-pixel drop-down and 17-pixel items, so
			// the drop-down fits about six rows (106 / 17 ≈ 6.2). It gets a Tag but no Text in
			// this method.
			cmbSearch.ComboWidth = 120;
			cmbSearch.DropDownHeight = 106;
			cmbSearch.ItemAlignment = eItemAlignment.Far;
			cmbSearch.ItemHeight = 17;
			langRes1.SetLRSable(cmbSearch, LRSOption.Translate);
			cmbSearch.Name = "cmbSearch";
			cmbSearch.Tag = "@search";
			// btnSelectAllReport opens a new group, and btnCopy2Clipboard is configured right
			// after it with the same step sequence.
			alpFront.SetAction(btnSelectAllReport, null);
			btnSelectAllReport.BeginGroup = true;
			btnSelectAllReport.ImageIndex = 185;
			langRes1.SetLRSable(btnSelectAllReport, LRSOption.Translate);
			btnSelectAllReport.Name = "btnSelectAllReport";
			btnSelectAllReport.Tag = "@SelectAllReport";
			btnSelectAllReport.Text = "selectall";
			alpFront.SetAction(btnCopy2Clipboard, null);
			btnCopy2Clipboard.ImageIndex = 184;
			langRes1.SetLRSable(btnCopy2Clipboard, LRSOption.Translate);
			btnCopy2Clipboard.Name = "btnCopy2Clipboard";
			btnCopy2Clipboard.Tag = "@Copy2Clipboard";
			btnCopy2Clipboard.Text = "copy2clip";
			// Like btnImport3DGraphics, btnPlaceMultiPinSeal keeps the "btn" prefix inside its
			// Tag, while most other Tags drop it. Tags therefore cannot be rebuilt from Names and
			// must be copied exactly.
			alpFront.SetAction(btnPlaceMultiPinSeal, null);
			btnPlaceMultiPinSeal.ImageIndex = 187;
			langRes1.SetLRSable(btnPlaceMultiPinSeal, LRSOption.Translate);
			btnPlaceMultiPinSeal.Name = "btnPlaceMultiPinSeal";
			btnPlaceMultiPinSeal.Tag = "@btnPlaceMultiPinSeal";
			btnPlaceMultiPinSeal.Text = "btnPlaceMultiPinSeal";
			// The complex-entity commands exist twice: the mni items under mnCE and the btn items
			// after them. Each pair shares Tag and ImageIndex: CreateCE 188, AddOccToCE 189,
			// RemoveOccFromCE 190, ExportCE 191, ImportCE 192.
			alpFront.SetAction(mnCE, null);
			langRes1.SetLRSable(mnCE, LRSOption.Translate);
			mnCE.Name = "mnCE";
			// In this menu, import comes before export and mniImportCE carries BeginGroup. Among
			// the buttons, BeginGroup is set on btnExportCE instead.
			mnCE.SubItems.AddRange(new BaseItem[]
			{
				mniCreateCE,
				mniAddOcc2CE,
				mniRemoveOccFromCE,
				mniImportCE,
				mniExportCE
			});
			mnCE.Tag = "$CE";
			mnCE.Text = "mnCE";
			alpFront.SetAction(mniCreateCE, null);
			mniCreateCE.ImageIndex = 188;
			langRes1.SetLRSable(mniCreateCE, LRSOption.Translate);
			mniCreateCE.Name = "mniCreateCE";
			mniCreateCE.Tag = "@CreateCE";
			mniCreateCE.Text = "CreateCE";
			alpFront.SetAction(mniAddOcc2CE, null);
			mniAddOcc2CE.ImageIndex = 189;
			langRes1.SetLRSable(mniAddOcc2CE, LRSOption.Translate);
			mniAddOcc2CE.Name = "mniAddOcc2CE";
			mniAddOcc2CE.Tag = "@AddOccToCE";
			mniAddOcc2CE.Text = "AddOccToCE";
			alpFront.SetAction(mniRemoveOccFromCE, null);
			mniRemoveOccFromCE.ImageIndex = 190;
			langRes1.SetLRSable(mniRemoveOccFromCE, LRSOption.Translate);
			mniRemoveOccFromCE.Name = "mniRemoveOccFromCE";
			mniRemoveOccFromCE.Tag = "@RemoveOccFromCE";
			mniRemoveOccFromCE.Text = "RemoveOccFromCE";
			alpFront.SetAction(mniImportCE, null);
			mniImportCE.BeginGroup = true;
			mniImportCE.ImageIndex = 192;
			langRes1.SetLRSable(mniImportCE, LRSOption.Translate);
			mniImportCE.Name = "mniImportCE";
			mniImportCE.Tag = "@ImportCE";
			mniImportCE.Text = "ImportCE";
			alpFront.SetAction(mniExportCE, null);
			mniExportCE.ImageIndex = 191;
			langRes1.SetLRSable(mniExportCE, LRSOption.Translate);
			mniExportCE.Name = "mniExportCE";
			mniExportCE.Tag = "@ExportCE";
			mniExportCE.Text = "ExportCE";
			alpFront.SetAction(btnCreateCE, null);
			btnCreateCE.ImageIndex = 188;
			langRes1.SetLRSable(btnCreateCE, LRSOption.Translate);
			btnCreateCE.Name = "btnCreateCE";
			btnCreateCE.Tag = "@CreateCE";
			// btnCreateCE shows "Create Complex Entity" while its menu twin shows "CreateCE". The
			// two share Tag and ImageIndex but not Text.
			btnCreateCE.Text = "Create Complex Entity";
			alpFront.SetAction(btnAddToCE, null);
			btnAddToCE.ImageIndex = 189;
			langRes1.SetLRSable(btnAddToCE, LRSOption.Translate);
			btnAddToCE.Name = "btnAddToCE";
			btnAddToCE.Tag = "@AddOccToCE";
			btnAddToCE.Text = "AddToCE";
			alpFront.SetAction(btnRemoveFromCE, null);
			btnRemoveFromCE.ImageIndex = 190;
			langRes1.SetLRSable(btnRemoveFromCE, LRSOption.Translate);
			btnRemoveFromCE.Name = "btnRemoveFromCE";
			btnRemoveFromCE.Tag = "@RemoveOccFromCE";
			btnRemoveFromCE.Text = "RemoveFromCE";
			alpFront.SetAction(btnExportCE, null);
			btnExportCE.BeginGroup = true;
			btnExportCE.ImageIndex = 191;
			langRes1.SetLRSable(btnExportCE, LRSOption.Translate);
			btnExportCE.Name = "btnExportCE";
			btnExportCE.Tag = "@ExportCE";
			btnExportCE.Text = "ExportCE";
			alpFront.SetAction(btnImportCE, null);
			btnImportCE.ImageIndex = 192;
			langRes1.SetLRSable(btnImportCE, LRSOption.Translate);
			btnImportCE.Name = "btnImportCE";
			btnImportCE.Tag = "@ImportCE";
			btnImportCE.Text = "ImportCE";
			// btnAddToHarness is the only item in this stretch with a hard-coded English Tooltip.
			// It is still registered for translation like the others.
			alpFront.SetAction(btnAddToHarness, null);
			btnAddToHarness.ImageIndex = 119;
			langRes1.SetLRSable(btnAddToHarness, LRSOption.Translate);
			btnAddToHarness.Name = "btnAddToHarness";
			btnAddToHarness.Tag = "@AddToHarness";
			btnAddToHarness.Text = "ToHarness";
			btnAddToHarness.Tooltip = "Add object to harness";
			// biCopy and biPaste are added to ribbMain below, where biCopy's BeginGroup opens a
			// group right after btnRedo.
			alpFront.SetAction(biCopy, null);
			biCopy.BeginGroup = true;
			biCopy.ImageIndex = 60;
			langRes1.SetLRSable(biCopy, LRSOption.Translate);
			biCopy.Name = "biCopy";
			biCopy.Tag = "@Copy";
			biCopy.Text = "Copy";
			alpFront.SetAction(biPaste, null);
			biPaste.ImageIndex = 61;
			langRes1.SetLRSable(biPaste, LRSOption.Translate);
			biPaste.Name = "biPaste";
			biPaste.Tag = "@Paste";
			biPaste.Text = "Paste";
			// IsolationMode and HiddenSelectMode have field names without a prefix, but they
			// follow the same SetAction(null), ImageIndex, SetLRSable, Name, Tag, Text sequence.
			alpFront.SetAction(IsolationMode, null);
			IsolationMode.ImageIndex = 215;
			langRes1.SetLRSable(IsolationMode, LRSOption.Translate);
			IsolationMode.Name = "IsolationMode";
			IsolationMode.Tag = "@IsolationMode";
			IsolationMode.Text = "IsolationMode";
			alpFront.SetAction(HiddenSelectMode, null);
			HiddenSelectMode.ImageIndex = 214;
			langRes1.SetLRSable(HiddenSelectMode, LRSOption.Translate);
			HiddenSelectMode.Name = "HiddenSelectMode";
			HiddenSelectMode.Tag = "@HiddenSelectMode";
			HiddenSelectMode.Text = "HiddenSelectMode";
			// From here the PDM buttons are bound to action objects instead of null, and this
			// method gives them no SetLRSable call, Tag or Text. The menu items below pass the
			// same action objects, so each action is shared by one button and one menu item.
			alpFront.SetAction(btnStartPDM, acStartPDM);
			btnStartPDM.ImageIndex = 196;
			btnStartPDM.Name = "btnStartPDM";
			alpFront.SetAction(btnStartPDMWithProject, acStartPDMWithProject);
			btnStartPDMWithProject.ImageIndex = 197;
			btnStartPDMWithProject.Name = "btnStartPDMWithProject";
			alpFront.SetAction(btnOpenProjectFromPDM, acOpenProjectFromPDM);
			btnOpenProjectFromPDM.ImageIndex = 198;
			btnOpenProjectFromPDM.Name = "btnOpenProjectFromPDM";
			alpFront.SetAction(btnCheckInProject, acCheckInProject);
			btnCheckInProject.ImageIndex = 199;
			btnCheckInProject.Name = "btnCheckInProject";
			alpFront.SetAction(btnSaveProject, acSaveProject);
			btnSaveProject.ImageIndex = 201;
			btnSaveProject.Name = "btnSaveProject";
			alpFront.SetAction(btnExportDocuments, acExportDocuments);
			btnExportDocuments.ImageIndex = 205;
			btnExportDocuments.Name = "btnExportDocuments";
			alpFront.SetAction(btnUpdateProjectHeader, acUpdateProjectHeader);
			btnUpdateProjectHeader.ImageIndex = 251;
			btnUpdateProjectHeader.Name = "btnUpdateProjectHeader";
			alpFront.SetAction(btnExportStructuredBOM, acExportStructuredBOM);
			btnExportStructuredBOM.ImageIndex = 203;
			btnExportStructuredBOM.Name = "btnExportStructuredBOM";
			alpFront.SetAction(btnInsertProjectInTP, acInsertProjectInTP);
			btnInsertProjectInTP.ImageIndex = 207;
			btnInsertProjectInTP.Name = "btnInsertProjectInTP";
			// mnPDM is registered with LRSOption.Default, unlike the Translate option used for
			// every other item here. It has a Text but no Tag.
			alpFront.SetAction(mnPDM, null);
			langRes1.SetLRSable(mnPDM, LRSOption.Default);
			mnPDM.Name = "mnPDM";
			// The PDM menu lists eleven entries in this order. mnUndoCheckOutProject and
			// mnAboutPDM share acUndoCheckOut and acAboutPDM with btnUndoCheckOutProject and
			// btnAboutPDM, which are configured further down.
			mnPDM.SubItems.AddRange(new BaseItem[]
			{
				mnStartPDM,
				mnStartPDMWithProject,
				mnOpenProjectFromPDM,
				mnCheckInProject,
				mnSaveProject,
				mnInsertProject,
				mnUndoCheckOutProject,
				mnExportDocuments,
				mnUpdateProjectHeader,
				mnExportStructuredBOM,
				mnAboutPDM
			});
			mnPDM.Text = "PDM";
			// Most PDM menu items repeat the action object and ImageIndex of their button twin:
			// StartPDM 196, StartPDMWithProject 197, OpenProjectFromPDM 198, CheckInProject 199,
			// SaveProject 201, ExportDocuments 205, UpdateProjectHeader 251, ExportStructuredBOM
			// 203.
			alpFront.SetAction(mnStartPDM, acStartPDM);
			mnStartPDM.ImageIndex = 196;
			mnStartPDM.Name = "mnStartPDM";
			alpFront.SetAction(mnStartPDMWithProject, acStartPDMWithProject);
			mnStartPDMWithProject.ImageIndex = 197;
			mnStartPDMWithProject.Name = "mnStartPDMWithProject";
			alpFront.SetAction(mnOpenProjectFromPDM, acOpenProjectFromPDM);
			mnOpenProjectFromPDM.ImageIndex = 198;
			mnOpenProjectFromPDM.Name = "mnOpenProjectFromPDM";
			alpFront.SetAction(mnCheckInProject, acCheckInProject);
			mnCheckInProject.ImageIndex = 199;
			mnCheckInProject.Name = "mnCheckInProject";
			alpFront.SetAction(mnSaveProject, acSaveProject);
			mnSaveProject.ImageIndex = 201;
			mnSaveProject.Name = "mnSaveProject";
			alpFront.SetAction(mnInsertProject, acInsertProjectInTP);
			mnInsertProject.ImageIndex = 197;
			mnInsertProject.Name = "mnInsertProject";
			alpFront.SetAction(mnUndoCheckOutProject, acUndoCheckOut);
			mnUndoCheckOutProject.ImageIndex = 0;
			mnUndoCheckOutProject.Name = "mnUndoCheckOutProject";
			alpFront.SetAction(mnExportDocuments, acExportDocuments);
			mnExportDocuments.ImageIndex = 205;
			mnExportDocuments.Name = "mnExportDocuments";
			alpFront.SetAction(mnUpdateProjectHeader, acUpdateProjectHeader);
			mnUpdateProjectHeader.ImageIndex = 251;
			mnUpdateProjectHeader.Name = "mnUpdateProjectHeader";
			alpFront.SetAction(mnExportStructuredBOM, acExportStructuredBOM);
			mnExportStructuredBOM.ImageIndex = 203;
			mnExportStructuredBOM.Name = "mnExportStructuredBOM";
			alpFront.SetAction(mnAboutPDM, acAboutPDM);
			mnAboutPDM.ImageIndex = 209;
			mnAboutPDM.Name = "mnAboutPDM";
			// The auxiliary items get a Tag but no Text here. On ribbWspPlace they appear in the
			// order biAuxPoint, biAuxLine, biAuxPlane, biAuxCS, and biAuxPoint carries the
			// BeginGroup that starts their group.
			alpFront.SetAction(biAuxLine, null);
			biAuxLine.ImageIndex = 211;
			langRes1.SetLRSable(biAuxLine, LRSOption.Translate);
			biAuxLine.Name = "biAuxLine";
			biAuxLine.Tag = "@auxLine";
			alpFront.SetAction(biAuxPlane, null);
			biAuxPlane.ImageIndex = 213;
			langRes1.SetLRSable(biAuxPlane, LRSOption.Translate);
			biAuxPlane.Name = "biAuxPlane";
			biAuxPlane.Tag = "@auxPlane";
			alpFront.SetAction(biAuxCS, null);
			biAuxCS.ImageIndex = 210;
			langRes1.SetLRSable(biAuxCS, LRSOption.Translate);
			biAuxCS.Name = "biAuxCS";
			biAuxCS.Tag = "@auxCS";
			alpFront.SetAction(biAuxPoint, null);
			biAuxPoint.BeginGroup = true;
			biAuxPoint.ImageIndex = 212;
			langRes1.SetLRSable(biAuxPoint, LRSOption.Translate);
			biAuxPoint.Name = "biAuxPoint";
			biAuxPoint.Tag = "@auxPoint";
			// btnAddConstraint's Tag "@acConstraint" and Text "#Add Constraint" differ in form
			// from the other items; keep them exactly as written when editing.
			alpFront.SetAction(btnAddConstraint, null);
			btnAddConstraint.ImageIndex = 217;
			langRes1.SetLRSable(btnAddConstraint, LRSOption.Translate);
			btnAddConstraint.Name = "btnAddConstraint";
			btnAddConstraint.Tag = "@acConstraint";
			btnAddConstraint.Text = "#Add Constraint";
			// The table-insert buttons use generic Text values. btnInsertSurfaceProtectionTable
			// and btnInsertCuTable both read "buttonItem1", and the legend and harnesses tables
			// both read "buttonItem6", so only Name and Tag are unique to each.
			alpFront.SetAction(btnInsertSurfaceProtectionTable, null);
			btnInsertSurfaceProtectionTable.ImageIndex = 219;
			langRes1.SetLRSable(btnInsertSurfaceProtectionTable, LRSOption.Translate);
			btnInsertSurfaceProtectionTable.Name = "btnInsertSurfaceProtectionTable";
			btnInsertSurfaceProtectionTable.Tag = "@InsertSurfaceProtectionTable";
			btnInsertSurfaceProtectionTable.Text = "buttonItem1";
			alpFront.SetAction(btnInsertSurfaceProtectionLegendTable, null);
			btnInsertSurfaceProtectionLegendTable.ImageIndex = 218;
			langRes1.SetLRSable(btnInsertSurfaceProtectionLegendTable, LRSOption.Translate);
			btnInsertSurfaceProtectionLegendTable.Name = "btnInsertSurfaceProtectionLegendTable";
			btnInsertSurfaceProtectionLegendTable.Tag = "@InsertSurfaceProtectionLegendTable";
			btnInsertSurfaceProtectionLegendTable.Text = "buttonItem6";
			// These two buttons complete the pairs for acUndoCheckOut and acAboutPDM. They match
			// the ImageIndex of mnUndoCheckOutProject (0) and mnAboutPDM (209).
			alpFront.SetAction(btnUndoCheckOutProject, acUndoCheckOut);
			btnUndoCheckOutProject.ImageIndex = 0;
			btnUndoCheckOutProject.Name = "btnUndoCheckOutProject";
			alpFront.SetAction(btnAboutPDM, acAboutPDM);
			btnAboutPDM.ImageIndex = 209;
			btnAboutPDM.Name = "btnAboutPDM";
			// btnCreateCU is placed on ribbWspPlace second, right after btnPlaceHarness.
			alpFront.SetAction(btnCreateCU, null);
			btnCreateCU.ImageIndex = 228;
			langRes1.SetLRSable(btnCreateCU, LRSOption.Translate);
			btnCreateCU.Name = "btnCreateCU";
			btnCreateCU.Tag = "@CreateCU";
			btnCreateCU.Text = "CreateCU";
			alpFront.SetAction(btnInsertNotesTable, null);
			btnInsertNotesTable.ImageIndex = 234;
			langRes1.SetLRSable(btnInsertNotesTable, LRSOption.Translate);
			btnInsertNotesTable.Name = "btnInsertNotesTable";
			btnInsertNotesTable.Tag = "@insertNotesTable";
			btnInsertNotesTable.Text = "btnInsertNotesTable";
			alpFront.SetAction(btnInsertHarnessesTable, null);
			btnInsertHarnessesTable.ImageIndex = 235;
			langRes1.SetLRSable(btnInsertHarnessesTable, LRSOption.Translate);
			btnInsertHarnessesTable.Name = "btnInsertHarnessesTable";
			btnInsertHarnessesTable.Tag = "@insertHarnessesTable";
			btnInsertHarnessesTable.Text = "buttonItem6";
			// This is the only event handler attached in this method. A second call would add
			// btnInsertHarnessesTable_Click again and the click would be handled twice, so the
			// method must run only once per form instance.
			btnInsertHarnessesTable.Click += new EventHandler(btnInsertHarnessesTable_Click);
			alpFront.SetAction(btnInsertCuTable, null);
			btnInsertCuTable.ImageIndex = 233;
			langRes1.SetLRSable(btnInsertCuTable, LRSOption.Translate);
			btnInsertCuTable.Name = "btnInsertCuTable";
			btnInsertCuTable.Tag = "@insertCuTable";
			btnInsertCuTable.Text = "buttonItem1";
			// The cable-unit buttons set Tooltip to the same string as their Text.
			// btnMoveCableUnitComponent is added to ribb3DTransform below, between
			// btnCmdShrinkHSegments and btnCmdSelectSubhrns.
			alpFront.SetAction(btnAddToCableUnit, null);
			btnAddToCableUnit.ImageIndex = 231;
			langRes1.SetLRSable(btnAddToCableUnit, LRSOption.Translate);
			btnAddToCableUnit.Name = "btnAddToCableUnit";
			btnAddToCableUnit.Tag = "@AddToCableUnit";
			btnAddToCableUnit.Text = "AddToCableUnit";
			btnAddToCableUnit.Tooltip = "AddToCableUnit";
			alpFront.SetAction(btnRemoveFromCableUnit, null);
			btnRemoveFromCableUnit.ImageIndex = 236;
			langRes1.SetLRSable(btnRemoveFromCableUnit, LRSOption.Translate);
			btnRemoveFromCableUnit.Name = "btnRemoveFromCableUnit";
			btnRemoveFromCableUnit.Tag = "@RemoveFromCableUnit";
			btnRemoveFromCableUnit.Text = "RemoveFromCableUnit";
			btnRemoveFromCableUnit.Tooltip = "RemoveFromCableUnit";
			alpFront.SetAction(btnMoveCableUnitComponent, null);
			btnMoveCableUnitComponent.ImageIndex = 176;
			langRes1.SetLRSable(btnMoveCableUnitComponent, LRSOption.Translate);
			btnMoveCableUnitComponent.Name = "btnMoveCableUnitComponent";
			btnMoveCableUnitComponent.Tag = "@MoveCableUnitComponent";
			btnMoveCableUnitComponent.Text = "MoveCableUnitComponent";
			btnMoveCableUnitComponent.Tooltip = "MoveCableUnitComponent";
			// btnPlaceLoop starts a group and sits on ribbWspPlace after btnPlaceTie.
			alpFront.SetAction(btnPlaceLoop, null);
			btnPlaceLoop.BeginGroup = true;
			btnPlaceLoop.ImageIndex = 240;
			langRes1.SetLRSable(btnPlaceLoop, LRSOption.Translate);
			btnPlaceLoop.Name = "btnPlaceLoop";
			btnPlaceLoop.Tag = "@placeLoop";
			btnPlaceLoop.Text = "PlaceLoop";
			// Every bar below gets the same setup: accessibility text naming the bar, no
			// undocking, top docking, fade effect, a 9-point Segoe UI font, an Office2003 grab
			// handle and Office2007 style. The DockLine values (ribbMain 2, ribb3DTransform 3,
			// ribbNailMain 5, ribbNail2DEntities 6, ribbWspPlace 8) rise with the Location Y
			// values set here (54, 80, 161, 213), so keep both in step when moving a bar.
			ribb3DTransform.AccessibleDescription = "DotNetBar Bar (ribb3DTransform)";
			ribb3DTransform.AccessibleName = "DotNetBar Bar";
			ribb3DTransform.AccessibleRole = AccessibleRole.ToolBar;
			ribb3DTransform.CanUndock = false;
			ribb3DTransform.DockLine = 3;
			ribb3DTransform.DockSide = eDockSide.Top;
			ribb3DTransform.FadeEffect = true;
			// Each bar creates its own Font object rather than sharing one instance.
			ribb3DTransform.Font = new Font("Segoe UI", 9f);
			ribb3DTransform.GrabHandleStyle = eGrabHandleStyle.Office2003;
			// The array order is the on-screen order. 3D and 2D commands come in pairs (translate,
			// rotate, scale), followed by flips, z-order commands, display toggles, and the
			// configuration combo with its refresh button.
			ribb3DTransform.Items.AddRange(new BaseItem[]
			{
				btnCmd3DBasic,
				btnCmd2DBasic,
				btnCmdMoveHSegments,
				btnCmdShrinkHSegments,
				btnMoveCableUnitComponent,
				btnCmdSelectSubhrns,
				btnCmd3DTranslate,
				btnCmd2DTranslate,
				btnCmd3DRotate,
				btnCmd2DRotate,
				btnCmd3DScale,
				btnCmd2DScale,
				btnFlipVertical,
				btnFlipHorizontal,
				btnBringFront,
				btnBringForward,
				btnSendBackward,
				btnSendBack,
				biHighlt,
				biShowFP,
				biBendRadius,
				cbConfigurations,
				btnConfigurationRefresh
			});
			ribb3DTransform.Location = new Point(0, 80);
			langRes1.SetLRSable(ribb3DTransform, LRSOption.Translate);
			ribb3DTransform.Name = "ribb3DTransform";
			ribb3DTransform.Size = new Size(653, 28);
			ribb3DTransform.Style = eDotNetBarStyle.Office2007;
			ribb3DTransform.TabIndex = 10;
			ribb3DTransform.TabStop = false;
			// The bar's Tag "$D3DNavi" does not follow its Name, so Tag and Name cannot be derived
			// from each other.
			ribb3DTransform.Tag = "$D3DNavi";
			ribb3DTransform.Text = "Navigation";
			ribbWspPlace.AccessibleDescription = "DotNetBar Bar (ribbWspPlace)";
			ribbWspPlace.AccessibleName = "DotNetBar Bar";
			ribbWspPlace.AccessibleRole = AccessibleRole.ToolBar;
			ribbWspPlace.CanUndock = false;
			ribbWspPlace.DockLine = 8;
			ribbWspPlace.DockSide = eDockSide.Top;
			ribbWspPlace.FadeEffect = true;
			ribbWspPlace.Font = new Font("Segoe UI", 9f);
			ribbWspPlace.GrabHandleStyle = eGrabHandleStyle.Office2003;
			// This bar holds 43 items, the most of any bar here. The btnPlaceRP buttons configured
			// above are not among them; btnPlaceSplice, btnPlaceFuse and the like are separate
			// fields.
			ribbWspPlace.Items.AddRange(new BaseItem[]
			{
				btnPlaceHarness,
				btnCreateCU,
				btnPlaceTerminalStrip,
				btnCmdPlaceNGPart,
				btnCmdPlaceGraphicalAccessory,
				btnCmdPlaceBundle,
				btnCmdPlaceTwist,
				btnCmdPlaceCable,
				btnCmdPlaceCableAH,
				btnCmdPlaceWire,
				biPlaceFlatCable,
				btnCmdD3DPlaceControlPoint,
				btnImport3DGraphics,
				btn3DImportSymbol,
				btn3DImportImage,
				btnCmdPlaceConnector,
				btnCmdPlacePart,
				btnPlaceSplice,
				btnPlaceFuse,
				btnPlaceLight,
				btnPlaceCapacitor,
				btnPlaceResistor,
				btnCmdPlaceLeadingPart,
				btnCmdPlaceAssembly,
				btnCmdPlaceSurfProtection,
				btnCmdPlaceLoom,
				btnPlaceWrapTape,
				btnPlaceFlexTubing,
				btnBraidedSleeve,
				btnPlaceShringTube,
				btnPlaceCaviytPlug,
				btnPlaceCavitySeal,
				btnPlaceMultiPinSeal,
				btnPlaceWireTerminal,
				btnCmdPlaceAttachedPart,
				btnPlaceLabel,
				btnPlaceTie,
				btnPlaceLoop,
				btnPlace3DAnnotation,
				biAuxPoint,
				biAuxLine,
				biAuxPlane,
				biAuxCS
			});
			ribbWspPlace.Location = new Point(0, 213);
			langRes1.SetLRSable(ribbWspPlace, LRSOption.Translate);
			ribbWspPlace.Name = "ribbWspPlace";
			ribbWspPlace.Size = new Size(1041, 25);
			ribbWspPlace.Style = eDotNetBarStyle.Office2007;
			ribbWspPlace.TabIndex = 11;
			ribbWspPlace.TabStop = false;
			// As with ribb3DTransform, the Tag "$ribbLib" is unrelated to the Name ribbWspPlace.
			ribbWspPlace.Tag = "$ribbLib";
			ribbWspPlace.Text = "Library entities";
			ribbMain.AccessibleDescription = "DotNetBar Bar (ribbMain)";
			ribbMain.AccessibleName = "DotNetBar Bar";
			ribbMain.AccessibleRole = AccessibleRole.ToolBar;
			ribbMain.CanUndock = false;
			ribbMain.DockLine = 2;
			ribbMain.DockSide = eDockSide.Top;
			ribbMain.FadeEffect = true;
			ribbMain.Font = new Font("Segoe UI", 9f);
			ribbMain.GrabHandleStyle = eGrabHandleStyle.Office2003;
			// ribbMain holds project, save, print, undo/redo and clipboard commands; biCopy and
			// biPaste join it after btnRedo.
			ribbMain.Items.AddRange(new BaseItem[]
			{
				biNewProj,
				biOpenProj,
				biProjStructure,
				biSave,
				biSaveAll,
				biCloseAll,
				biCloseProject,
				btnPrint,
				btnUndo,
				btnRedo,
				biCopy,
				biPaste,
				btnDelete
			});
			ribbMain.Location = new Point(0, 54);
			langRes1.SetLRSable(ribbMain, LRSOption.Translate);
			ribbMain.Name = "ribbMain";
			ribbMain.Size = new Size(330, 25);
			ribbMain.Style = eDotNetBarStyle.Office2007;
			ribbMain.TabIndex = 13;
			ribbMain.TabStop = false;
			ribbMain.Tag = "$Main";
			ribbMain.Text = "Main";
			ribbNail2DEntities.AccessibleDescription = "DotNetBar Bar (ribbNail2DEntities)";
			ribbNail2DEntities.AccessibleName = "DotNetBar Bar";
			ribbNail2DEntities.AccessibleRole = AccessibleRole.ToolBar;
			// ribbNail2DEntities is the only bar in this method with CanCustomize set to false.
			ribbNail2DEntities.CanCustomize = false;
			ribbNail2DEntities.CanUndock = false;
			ribbNail2DEntities.DockLine = 6;
			ribbNail2DEntities.DockSide = eDockSide.Top;
			ribbNail2DEntities.FadeEffect = true;
			ribbNail2DEntities.Font = new Font("Segoe UI", 9f);
			ribbNail2DEntities.GrabHandleStyle = eGrabHandleStyle.Office2003;
			// Twenty drawing items in on-screen order. btnSymbol and btnImage, configured at the
			// top of this method, sit just before btnMeasure at the end.
			ribbNail2DEntities.Items.AddRange(new BaseItem[]
			{
				btnPoint,
				btnLine,
				btnPolyline,
				btnSpline,
				btnRectangle,
				btnGrid,
				btnPolygon,
				btnCircle3,
				btnCircleR,
				btnEllipse3,
				btnEllipseR,
				btnArc3,
				btnArcR,
				btnTable,
				btnText,
				btnAnnotation,
				btnDimension,
				btnSymbol,
				btnImage,
				btnMeasure
			});
			ribbNail2DEntities.Location = new Point(0, 161);
			langRes1.SetLRSable(ribbNail2DEntities, LRSOption.Translate);
			ribbNail2DEntities.Name = "ribbNail2DEntities";
			ribbNail2DEntities.Size = new Size(501, 25);
			ribbNail2DEntities.Style = eDotNetBarStyle.Office2007;
			ribbNail2DEntities.TabIndex = 14;
			ribbNail2DEntities.TabStop = false;
			ribbNail2DEntities.Tag = "$ribNail2DEntities";
			ribbNail2DEntities.Text = "Nail2D";
			// ribbNailMain receives the same accessibility, docking, font and grab-handle settings
			// as the other bars. Its DockLine 5 places it between ribb3DTransform (3) and
			// ribbNail2DEntities (6).
			ribbNailMain.AccessibleDescription = "DotNetBar Bar (ribbNailMain)";
			ribbNailMain.AccessibleName = "DotNetBar Bar";
			ribbNailMain.AccessibleRole = AccessibleRole.ToolBar;
			ribbNailMain.CanUndock = false;
			ribbNailMain.DockLine = 5;
			ribbNailMain.DockSide = eDockSide.Top;
			ribbNailMain.FadeEffect = true;
			ribbNailMain.Font = new Font("Segoe UI", 9f);
			ribbNailMain.GrabHandleStyle = eGrabHandleStyle.Office2003;
		}
	}
}
