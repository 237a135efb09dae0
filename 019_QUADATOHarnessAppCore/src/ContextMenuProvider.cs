/*
 * Builds one shared set of DotNetBar context menus and attaches them to controls on request. There
 * is one top-level ButtonItem per view: part list, 3D tree, category tree, 3D graphics control,
 * accessory list and global search. The static constructor creates the only instance, and its
 * constructor runs InitializeComponent to build the items, the image list and the ContextMenuBar
 * that holds the six menus. Callers pick a menu with a DOC_CONTEXTMENU_ITEM value through
 * GetContextMenu, and SetContextMenu registers it on a control through that bar. Several menus
 * repeat one command with the same Tag string, e.g. "#Del" on the Delete item of the 3D tree, the
 * graphics control and global search.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.AppCore
{
    /// <summary>
    /// A UserControl whose main content is contextMenuBar1; its other members look up and attach
    /// the menus built in InitializeComponent.
    /// </summary>
    public class ContextMenuProvider : UserControl
    {
        /// <summary>
        /// Holds the single instance; it is assigned once, by the static constructor, and never
        /// replaced.
        /// </summary>
        private static ContextMenuProvider _instance;
        private ButtonItem cmnpartList;
        private ButtonItem cmnPNewVer;
        private ButtonItem cmnPCopy;
        private ButtonItem cmnPEdit;
        private ButtonItem cmnPDelete;
        private ButtonItem cmnTree3D;
        private ButtonItem cmn3DDel;
        private ButtonItem cmnGSDel;
        private ButtonItem cmnCategory;
        private ButtonItem cmnCDeleteCat;
        private ImageList imageList1;
        private ButtonItem cmnCtrl3D;
        private ButtonItem cmn3DHide;
        private ButtonItem cmn3DShow;
        private ButtonItem cmnGSShow;
        private ButtonItem cmnGSHide;
        private ButtonItem buttonItem1;
        private ButtonItem buttonItem2;
        private ButtonItem mnVHide;
        private ButtonItem mnVShow;
        private ButtonItem mnVSelectAll;
        private ButtonItem cmnCExportCat;
        private ButtonItem cmnPExport;
        private ButtonItem cmnPReload;
        private ButtonItem cmn3ThideAllbut;
        private ButtonItem cmnGSHideAllbut;
        private ButtonItem mnVShowAll;
        private ButtonItem cmnPNewVer1;
        private ButtonItem buttonItem14;
        private ButtonItem cmn3DGoToWire;
        private ButtonItem cmn3DGoToPin;
        private ButtonItem mnReplace;
        private ButtonItem mnGSReplace;
        private ButtonItem mnCopyPath;
        private ButtonItem mnPastePath;
        private ButtonItem mnMerge;
        private ButtonItem mnGRemoveSplice;
        private ButtonItem mnGGroup;
        private ButtonItem mnGDelGroup;
        private ButtonItem biBringFF;
        private ButtonItem biBringF;
        private ButtonItem biSendB;
        private ButtonItem biSendBB;
        private ButtonItem biExplodeSymbol;
        private ButtonItem mnGUnroute;
        private ButtonItem mnGSGUnroute;
        private ContextMenuBar contextMenuBar1;
        private ButtonItem cmnPNew;
        private ButtonItem mnSplit;
        private ButtonItem cmnNewCat;
        private ButtonItem cmnRenameCat;
        private ButtonItem biAdd2Bmk;
        private ButtonItem mntv3dCollapse;
        private ButtonItem mntv3dExpand;
        private ButtonItem btnCollapseAll;
        private ButtonItem btnExpandAll;
        private ButtonItem cmn3ActivateWire;
        private ButtonItem cmn3DeactivateWire;
        private ButtonItem buttonItem6;
        private ButtonItem biRecategorize;
        private ButtonItem mnAddRPPin;
        private ButtonItem mnAddRPLWire;
        private ButtonItem cmnAddRPPin;
        private ButtonItem cmnAddRPWire;
        private ButtonItem btnReplace;
        private ButtonItem mnUnroute;
        private ButtonItem mnAddBookmark;
        private ButtonItem mnGSAddBookmark;
        private ButtonItem mnGroup;
        private ButtonItem mnGroupDelete;

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns imageList1, so disposing it also releases the menu icons.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ButtonItem mnAddToCE;
        private ButtonItem mnAddToTS;
        private ButtonItem cmnAddToTS;
        private ButtonItem mnRemoveFromTS;
        private ButtonItem cmnRemoveFromTS;
        private ButtonItem cmnZoomTo;
        /// <summary>
        /// Shares its Name, Tag, Text and image index with cmnZoomTo. The two differ only in the
        /// menu that holds them: global search here, the 3D tree there.
        /// </summary>
        private ButtonItem cmnGSZoomTo;
        private ButtonItem mnOccRemoveFromCE;
        private ButtonItem cmnExportCE;
        private ButtonItem cmnPNewPart;
        private ButtonItem mnPrint;
        private ButtonItem mnGSPrint;
        private ButtonItem mnPrintCtrl;
        private ButtonItem cmnGoToSourceTv;
        private ButtonItem cmnGSGoToSourceTv;
        private ButtonItem cmdGoToSource3D;
        private ButtonItem btnConstraint;
        private ButtonItem btnExplodeSymbol;
        private ButtonItem biReloadCats;
        private ButtonItem cmnModifyCU;

        private ButtonItem cmnAddToCU;

        private ButtonItem cmnRemoveFromCU;
        private ButtonItem mnAddToCU;
        private ButtonItem mnRemoveFromCU;
        private ButtonItem cmnPNewPartVariant;
        private ButtonItem cmnAccessoryList;
        private ButtonItem cmnAEdit;
        private ButtonItem cmnACopy;
        private ButtonItem cmnANewAccessoryList;
        private ButtonItem cmnADelete;
        private ButtonItem cmnAExport;
        private ButtonItem cmnAReload;
        private ButtonItem cmnANewVerMaj;
        private ButtonItem cmnANewVerMin;
        private ButtonItem cmnGlobalSearch;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContextMenuProvider));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cmnpartList = new DevComponents.DotNetBar.ButtonItem();
            this.cmnPEdit = new DevComponents.DotNetBar.ButtonItem();
            this.cmnPCopy = new DevComponents.DotNetBar.ButtonItem();
            this.cmnPNewPart = new DevComponents.DotNetBar.ButtonItem();
            this.cmnPNewVer = new DevComponents.DotNetBar.ButtonItem();
            this.cmnPNewVer1 = new DevComponents.DotNetBar.ButtonItem();
            this.cmnPNewPartVariant = new DevComponents.DotNetBar.ButtonItem();
            this.cmnPDelete = new DevComponents.DotNetBar.ButtonItem();
            this.biRecategorize = new DevComponents.DotNetBar.ButtonItem();
            this.cmnPExport = new DevComponents.DotNetBar.ButtonItem();
            this.cmnPReload = new DevComponents.DotNetBar.ButtonItem();
            this.cmnTree3D = new DevComponents.DotNetBar.ButtonItem();
            this.mnPrint = new DevComponents.DotNetBar.ButtonItem();
            this.mnGSPrint = new DevComponents.DotNetBar.ButtonItem();
            this.cmnZoomTo = new DevComponents.DotNetBar.ButtonItem();
            this.cmnGSZoomTo = new DevComponents.DotNetBar.ButtonItem();
            this.cmn3DDel = new DevComponents.DotNetBar.ButtonItem();
            this.cmnGSDel = new DevComponents.DotNetBar.ButtonItem();
            this.cmn3DShow = new DevComponents.DotNetBar.ButtonItem();
            this.cmnGSShow = new DevComponents.DotNetBar.ButtonItem();
            this.cmn3DHide = new DevComponents.DotNetBar.ButtonItem();
            this.cmnGSHide = new DevComponents.DotNetBar.ButtonItem();
            this.cmn3ThideAllbut = new DevComponents.DotNetBar.ButtonItem();
            this.cmnGSHideAllbut = new DevComponents.DotNetBar.ButtonItem();
            this.cmnGoToSourceTv = new DevComponents.DotNetBar.ButtonItem();
            this.cmnGSGoToSourceTv = new DevComponents.DotNetBar.ButtonItem();
            this.cmn3DGoToWire = new DevComponents.DotNetBar.ButtonItem();
            this.cmn3DGoToPin = new DevComponents.DotNetBar.ButtonItem();
            this.mnAddBookmark = new DevComponents.DotNetBar.ButtonItem();
            this.mnGSAddBookmark = new DevComponents.DotNetBar.ButtonItem();
            this.btnReplace = new DevComponents.DotNetBar.ButtonItem();
            this.mnUnroute = new DevComponents.DotNetBar.ButtonItem();
            this.cmn3ActivateWire = new DevComponents.DotNetBar.ButtonItem();
            this.cmn3DeactivateWire = new DevComponents.DotNetBar.ButtonItem();
            this.cmnAddRPPin = new DevComponents.DotNetBar.ButtonItem();
            this.cmnAddRPWire = new DevComponents.DotNetBar.ButtonItem();
            this.cmnModifyCU = new DevComponents.DotNetBar.ButtonItem();
            this.cmnAddToCU = new DevComponents.DotNetBar.ButtonItem();
            this.cmnRemoveFromCU = new DevComponents.DotNetBar.ButtonItem();
            this.cmnAddToTS = new DevComponents.DotNetBar.ButtonItem();
            this.cmnRemoveFromTS = new DevComponents.DotNetBar.ButtonItem();
            this.cmnExportCE = new DevComponents.DotNetBar.ButtonItem();
            this.mnGroup = new DevComponents.DotNetBar.ButtonItem();
            this.mnGroupDelete = new DevComponents.DotNetBar.ButtonItem();
            this.mntv3dCollapse = new DevComponents.DotNetBar.ButtonItem();
            this.mntv3dExpand = new DevComponents.DotNetBar.ButtonItem();
            this.btnExplodeSymbol = new DevComponents.DotNetBar.ButtonItem();
            this.cmnCategory = new DevComponents.DotNetBar.ButtonItem();
            this.cmnPNew = new DevComponents.DotNetBar.ButtonItem();
            this.cmnNewCat = new DevComponents.DotNetBar.ButtonItem();
            this.cmnRenameCat = new DevComponents.DotNetBar.ButtonItem();
            this.biReloadCats = new DevComponents.DotNetBar.ButtonItem();
            this.cmnCDeleteCat = new DevComponents.DotNetBar.ButtonItem();
            this.cmnCExportCat = new DevComponents.DotNetBar.ButtonItem();
            this.btnExpandAll = new DevComponents.DotNetBar.ButtonItem();
            this.btnCollapseAll = new DevComponents.DotNetBar.ButtonItem();
            this.cmnCtrl3D = new DevComponents.DotNetBar.ButtonItem();
            this.mnPrintCtrl = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.mnVHide = new DevComponents.DotNetBar.ButtonItem();
            this.mnVShow = new DevComponents.DotNetBar.ButtonItem();
            this.mnVShowAll = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem14 = new DevComponents.DotNetBar.ButtonItem();
            this.cmdGoToSource3D = new DevComponents.DotNetBar.ButtonItem();
            this.mnVSelectAll = new DevComponents.DotNetBar.ButtonItem();
            this.biAdd2Bmk = new DevComponents.DotNetBar.ButtonItem();
            this.mnReplace = new DevComponents.DotNetBar.ButtonItem();
            this.mnGSReplace = new DevComponents.DotNetBar.ButtonItem();
            this.btnConstraint = new DevComponents.DotNetBar.ButtonItem();
            this.mnCopyPath = new DevComponents.DotNetBar.ButtonItem();
            this.mnPastePath = new DevComponents.DotNetBar.ButtonItem();
            this.mnMerge = new DevComponents.DotNetBar.ButtonItem();
            this.mnSplit = new DevComponents.DotNetBar.ButtonItem();
            this.mnGRemoveSplice = new DevComponents.DotNetBar.ButtonItem();
            this.mnGUnroute = new DevComponents.DotNetBar.ButtonItem();
            this.mnGSGUnroute = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem6 = new DevComponents.DotNetBar.ButtonItem();
            this.mnAddRPPin = new DevComponents.DotNetBar.ButtonItem();
            this.mnAddRPLWire = new DevComponents.DotNetBar.ButtonItem();
            this.mnAddToCU = new DevComponents.DotNetBar.ButtonItem();
            this.mnRemoveFromCU = new DevComponents.DotNetBar.ButtonItem();
            this.mnAddToCE = new DevComponents.DotNetBar.ButtonItem();
            this.mnOccRemoveFromCE = new DevComponents.DotNetBar.ButtonItem();
            this.mnGGroup = new DevComponents.DotNetBar.ButtonItem();
            this.mnGDelGroup = new DevComponents.DotNetBar.ButtonItem();
            this.mnAddToTS = new DevComponents.DotNetBar.ButtonItem();
            this.mnRemoveFromTS = new DevComponents.DotNetBar.ButtonItem();
            this.biBringFF = new DevComponents.DotNetBar.ButtonItem();
            this.biBringF = new DevComponents.DotNetBar.ButtonItem();
            this.biSendB = new DevComponents.DotNetBar.ButtonItem();
            this.biSendBB = new DevComponents.DotNetBar.ButtonItem();
            this.biExplodeSymbol = new DevComponents.DotNetBar.ButtonItem();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.cmnAccessoryList = new DevComponents.DotNetBar.ButtonItem();
            this.cmnAEdit = new DevComponents.DotNetBar.ButtonItem();
            this.cmnACopy = new DevComponents.DotNetBar.ButtonItem();
            this.cmnANewAccessoryList = new DevComponents.DotNetBar.ButtonItem();
            this.cmnADelete = new DevComponents.DotNetBar.ButtonItem();
            this.cmnAExport = new DevComponents.DotNetBar.ButtonItem();
            this.cmnAReload = new DevComponents.DotNetBar.ButtonItem();
            this.cmnANewVerMaj = new DevComponents.DotNetBar.ButtonItem();
            this.cmnANewVerMin = new DevComponents.DotNetBar.ButtonItem();
            this.cmnGlobalSearch = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "16_CopyDoc.ico");
            this.imageList1.Images.SetKeyName(1, "16_Delete.ico");
            this.imageList1.Images.SetKeyName(2, "16_DeleteDoc.ico");
            this.imageList1.Images.SetKeyName(3, "16_New.ico");
            this.imageList1.Images.SetKeyName(4, "16_Open.ico");
            this.imageList1.Images.SetKeyName(5, "16_Save.ico");
            this.imageList1.Images.SetKeyName(6, "16_ZoomToObject.ico");
            this.imageList1.Images.SetKeyName(7, "16_Replace.ico");
            this.imageList1.Images.SetKeyName(8, "16_RemoveSpliceFromBundle.ico");
            this.imageList1.Images.SetKeyName(9, "16_SplitGroup.ico");
            this.imageList1.Images.SetKeyName(10, "16_CreateGroup.ico");
            this.imageList1.Images.SetKeyName(11, "16_SendForward.ico");
            this.imageList1.Images.SetKeyName(12, "16_Send2Back.ico");
            this.imageList1.Images.SetKeyName(13, "16_Send2Front.ico");
            this.imageList1.Images.SetKeyName(14, "16_SendBackward.ico");
            this.imageList1.Images.SetKeyName(15, "16_DerouteSelected.ico");
            this.imageList1.Images.SetKeyName(16, "16_AddCustomTask.ico");
            this.imageList1.Images.SetKeyName(17, "16_MergeBundles.ico");
            this.imageList1.Images.SetKeyName(18, "16_SplitBundle.ico");
            this.imageList1.Images.SetKeyName(19, "16_Export_Complex_Entity.ico");
            this.imageList1.Images.SetKeyName(20, "16_Import_Complex_Entity.ico");
            this.imageList1.Images.SetKeyName(21, "16_Add_Occurrence_to_Complex_Entity.ico");
            this.imageList1.Images.SetKeyName(22, "16_Remove_Occurrence_from_Complex_Entity.ico");
            this.imageList1.Images.SetKeyName(23, "16_Print.ico");
            this.imageList1.Images.SetKeyName(24, "16_goto_to_source_object.ico");
            this.imageList1.Images.SetKeyName(25, "16_Constrain_Simple_Pos_Master__alternative.ico");
            this.imageList1.Images.SetKeyName(26, "16_ExplodeSymbol.ico");
            this.imageList1.Images.SetKeyName(27, "16_Add_CableUnit.ico");
            this.imageList1.Images.SetKeyName(28, "16_CableUnit.ico");
            this.imageList1.Images.SetKeyName(29, "16_Remove_CableUnit.ico");
            this.imageList1.Images.SetKeyName(30, "16_AccessoryList.ico");
            // 
            // cmnpartList
            // 
            this.cmnpartList.AutoExpandOnClick = true;
            this.cmnpartList.Name = "cmnpartList";
            this.cmnpartList.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmnPEdit,
            this.cmnPCopy,
            this.cmnPNewPart,
            this.cmnPNewVer,
            this.cmnPNewVer1,
            this.cmnPNewPartVariant,
            this.cmnPDelete,
            this.biRecategorize,
            this.cmnPExport,
            this.cmnPReload});
            this.cmnpartList.Tag = "bezLrs";
            this.cmnpartList.Text = "partList";
            // 
            // cmnPEdit
            // 
            this.cmnPEdit.ImageIndex = 4;
            this.cmnPEdit.Name = "cmnPEdit";
            this.cmnPEdit.Tag = "#pEdit";
            this.cmnPEdit.Text = "Edit";
            // 
            // cmnPCopy
            // 
            this.cmnPCopy.ImageIndex = 0;
            this.cmnPCopy.Name = "cmnPCopy";
            this.cmnPCopy.Tag = "#pCopy";
            this.cmnPCopy.Text = "Copy";
            // 
            // cmnPNewPart
            // 
            this.cmnPNewPart.BeginGroup = true;
            this.cmnPNewPart.ImageIndex = 3;
            this.cmnPNewPart.Name = "cmnPNewPart";
            this.cmnPNewPart.Tag = "pNewPartCat";
            this.cmnPNewPart.Text = "New Part";
            // 
            // cmnPNewVer
            // 
            this.cmnPNewVer.Name = "cmnPNewVer";
            this.cmnPNewVer.Tag = "#pNewVer";
            this.cmnPNewVer.Text = "New version *.1";
            // 
            // cmnPNewVer1
            // 
            this.cmnPNewVer1.Name = "cmnPNewVer1";
            this.cmnPNewVer1.Tag = "#pNewVer1";
            this.cmnPNewVer1.Text = "New version 1.*";
            // 
            // cmnPNewPartVariant
            // 
            this.cmnPNewPartVariant.Name = "cmnPNewPartVariant";
            this.cmnPNewPartVariant.Tag = "#pNewPartVariant";
            this.cmnPNewPartVariant.Text = "New variant";
            // 
            // cmnPDelete
            // 
            this.cmnPDelete.BeginGroup = true;
            this.cmnPDelete.ImageIndex = 2;
            this.cmnPDelete.Name = "cmnPDelete";
            this.cmnPDelete.Tag = "#pDel";
            this.cmnPDelete.Text = "Delete";
            // 
            // biRecategorize
            // 
            this.biRecategorize.Name = "biRecategorize";
            this.biRecategorize.Tag = "@biRecategorize";
            this.biRecategorize.Text = "Change cat";
            // 
            // cmnPExport
            // 
            this.cmnPExport.BeginGroup = true;
            this.cmnPExport.Name = "cmnPExport";
            this.cmnPExport.Tag = "#pExport";
            this.cmnPExport.Text = "Export";
            // 
            // cmnPReload
            // 
            this.cmnPReload.BeginGroup = true;
            this.cmnPReload.Name = "cmnPReload";
            this.cmnPReload.Tag = "§pReload";
            this.cmnPReload.Text = "Reload parts";
            // 
            // cmnTree3D
            // 
            this.cmnTree3D.AutoExpandOnClick = true;
            this.cmnTree3D.Name = "cmnTree3D";
            this.cmnTree3D.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mnPrint,
            this.cmnZoomTo,
            this.cmn3DDel,
            this.cmn3DShow,
            this.cmn3DHide,
            this.cmn3ThideAllbut,
            this.cmnGoToSourceTv,
            this.cmn3DGoToWire,
            this.cmn3DGoToPin,
            this.mnAddBookmark,
            this.btnReplace,
            this.mnUnroute,
            this.cmn3ActivateWire,
            this.cmn3DeactivateWire,
            this.cmnAddRPPin,
            this.cmnAddRPWire,
            this.cmnModifyCU,
            this.cmnAddToCU,
            this.cmnRemoveFromCU,
            this.cmnAddToTS,
            this.cmnRemoveFromTS,
            this.cmnExportCE,
            this.mnGroup,
            this.mnGroupDelete,
            this.mntv3dExpand,
            this.mntv3dCollapse,
            this.btnExplodeSymbol});
            this.cmnTree3D.Tag = "bezLrs";
            this.cmnTree3D.Text = "treeView3D";
            // 
            // mnPrint
            // 
            this.mnPrint.Icon = ((System.Drawing.Icon)(resources.GetObject("mnPrint.Icon")));
            this.mnPrint.Name = "mnPrint";
            this.mnPrint.Tag = "@PrintN";
            this.mnPrint.Text = "Print";
            // 
            // mnGSPrint
            // 
            this.mnGSPrint.Icon = ((System.Drawing.Icon)(resources.GetObject("mnPrint.Icon")));
            this.mnGSPrint.Name = "mnGSPrint";
            this.mnGSPrint.Tag = "@PrintN";
            this.mnGSPrint.Text = "Print";
            // 
            // cmnZoomTo
            // 
            this.cmnZoomTo.ImageIndex = 6;
            this.cmnZoomTo.Name = "cmnZoomTo";
            this.cmnZoomTo.Tag = "#Zoomto";
            this.cmnZoomTo.Text = "Zoom to";
            // 
            // cmnGSZoomTo
            // 
            this.cmnGSZoomTo.ImageIndex = 6;
            this.cmnGSZoomTo.Name = "cmnZoomTo";
            this.cmnGSZoomTo.Tag = "#Zoomto";
            this.cmnGSZoomTo.Text = "Zoom to";
            // 
            // cmn3DDel
            // 
            this.cmn3DDel.ImageIndex = 1;
            this.cmn3DDel.Name = "cmn3DDel";
            this.cmn3DDel.Tag = "#Del";
            this.cmn3DDel.Text = "Delete";
            // 
            // cmnGSDel
            // 
            this.cmnGSDel.ImageIndex = 1;
            this.cmnGSDel.Name = "cmn3DDel";
            this.cmnGSDel.Tag = "#Del";
            this.cmnGSDel.Text = "Delete";
            // 
            // cmn3DShow
            // 
            this.cmn3DShow.BeginGroup = true;
            this.cmn3DShow.Name = "cmn3DShow";
            this.cmn3DShow.Tag = "@Show";
            this.cmn3DShow.Text = "Show";
            // 
            // cmnGSShow
            // 
            this.cmnGSShow.BeginGroup = true;
            this.cmnGSShow.Name = "cmn3DShow";
            this.cmnGSShow.Tag = "@Show";
            this.cmnGSShow.Text = "Show";
            // 
            // cmn3DHide
            // 
            this.cmn3DHide.Name = "cmn3DHide";
            this.cmn3DHide.Tag = "@Hide";
            this.cmn3DHide.Text = "Hide";
            // 
            // cmnGSHide
            // 
            this.cmnGSHide.Name = "cmn3DHide";
            this.cmnGSHide.Tag = "@Hide";
            this.cmnGSHide.Text = "Hide";
            // 
            // cmn3ThideAllbut
            // 
            this.cmn3ThideAllbut.Name = "cmn3ThideAllbut";
            this.cmn3ThideAllbut.Tag = "@HideAllNotMe";
            this.cmn3ThideAllbut.Text = "Hide ABM";
            // 
            // cmnGSHideAllbut
            // 
            this.cmnGSHideAllbut.Name = "cmn3ThideAllbut";
            this.cmnGSHideAllbut.Tag = "@HideAllNotMe";
            this.cmnGSHideAllbut.Text = "Hide ABM";
            // 
            // cmnGoToSourceTv
            // 
            this.cmnGoToSourceTv.ImageIndex = 24;
            this.cmnGoToSourceTv.Name = "cmnGoToSourceTv";
            this.cmnGoToSourceTv.Tag = "@GotoSource";
            this.cmnGoToSourceTv.Text = "#GoToSource";
            // 
            // cmnGSGoToSourceTv
            // 
            this.cmnGSGoToSourceTv.ImageIndex = 24;
            this.cmnGSGoToSourceTv.Name = "cmnGoToSourceTv";
            this.cmnGSGoToSourceTv.Tag = "@GotoSource";
            this.cmnGSGoToSourceTv.Text = "#GoToSource";
            // 
            // cmn3DGoToWire
            // 
            this.cmn3DGoToWire.BeginGroup = true;
            this.cmn3DGoToWire.Name = "cmn3DGoToWire";
            this.cmn3DGoToWire.Tag = "@cmn3DGoToWire";
            this.cmn3DGoToWire.Text = "GoToWire";
            // 
            // cmn3DGoToPin
            // 
            this.cmn3DGoToPin.Name = "cmn3DGoToPin";
            this.cmn3DGoToPin.Tag = "@cmn3DGoToPin";
            this.cmn3DGoToPin.Text = "GoToPin";
            // 
            // mnAddBookmark
            // 
            this.mnAddBookmark.BeginGroup = true;
            this.mnAddBookmark.ImageIndex = 16;
            this.mnAddBookmark.Name = "mnAddBookmark";
            this.mnAddBookmark.Tag = "@mnAdd2Bmk";
            this.mnAddBookmark.Text = "Add to bookmarks";
            this.mnAddBookmark.Tooltip = "Add selected item to bookmarks";
            // 
            // mnGSAddBookmark
            // 
            this.mnGSAddBookmark.BeginGroup = true;
            this.mnGSAddBookmark.ImageIndex = 16;
            this.mnGSAddBookmark.Name = "mnAddBookmark";
            this.mnGSAddBookmark.Tag = "@mnAdd2Bmk";
            this.mnGSAddBookmark.Text = "Add to bookmarks";
            this.mnGSAddBookmark.Tooltip = "Add selected item to bookmarks";
            // 
            // btnReplace
            // 
            this.btnReplace.BeginGroup = true;
            this.btnReplace.ImageIndex = 7;
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Tag = "@mnReplace";
            this.btnReplace.Text = "Replace";
            // 
            // mnUnroute
            // 
            this.mnUnroute.ImageIndex = 15;
            this.mnUnroute.Name = "mnUnroute";
            this.mnUnroute.Tag = "@UnRoute";
            this.mnUnroute.Text = "Unroute";
            // 
            // cmn3ActivateWire
            // 
            this.cmn3ActivateWire.BeginGroup = true;
            this.cmn3ActivateWire.Name = "cmn3ActivateWire";
            this.cmn3ActivateWire.Tag = "@cmn3ActivateWire";
            this.cmn3ActivateWire.Text = "Activate wire";
            this.cmn3ActivateWire.Visible = false;
            // 
            // cmn3DeactivateWire
            // 
            this.cmn3DeactivateWire.Name = "cmn3DeactivateWire";
            this.cmn3DeactivateWire.Tag = "@cmn3DeactivateWire";
            this.cmn3DeactivateWire.Text = "Deactivate wire";
            // 
            // cmnAddRPPin
            // 
            this.cmnAddRPPin.Name = "cmnAddRPPin";
            this.cmnAddRPPin.Tag = "@cmn3AddRPPin";
            this.cmnAddRPPin.Text = "Add RP pin";
            // 
            // cmnAddRPWire
            // 
            this.cmnAddRPWire.Name = "cmnAddRPWire";
            this.cmnAddRPWire.Tag = "@cmn3AddRPWire";
            this.cmnAddRPWire.Text = "Add RP Wire";
            // 
            // cmnModifyCU
            // 
            this.cmnModifyCU.ImageIndex = 28;
            this.cmnModifyCU.Name = "cmnModifyCU";
            this.cmnModifyCU.Tag = "@ModifyCU";
            this.cmnModifyCU.Text = "ModifyCU";
            // 
            // cmnAddToCU
            // 
            this.cmnAddToCU.ImageIndex = 27;
            this.cmnAddToCU.Name = "cmnAddToCU";
            this.cmnAddToCU.Tag = "@AddToCU";
            this.cmnAddToCU.Text = "AddToCU";
            // 
            // cmnRemoveFromCU
            // 
            this.cmnRemoveFromCU.ImageIndex = 29;
            this.cmnRemoveFromCU.Name = "cmnRemoveFromCU";
            this.cmnRemoveFromCU.Tag = "@RemoveFromCU";
            this.cmnRemoveFromCU.Text = "RemoveFromCU";
            // 
            // cmnAddToTS
            // 
            this.cmnAddToTS.BeginGroup = true;
            this.cmnAddToTS.Name = "cmnAddToTS";
            this.cmnAddToTS.Tag = "@AddTerminalToTS";
            this.cmnAddToTS.Text = "Add to TS";
            // 
            // cmnRemoveFromTS
            // 
            this.cmnRemoveFromTS.Name = "cmnRemoveFromTS";
            this.cmnRemoveFromTS.Tag = "@RemoveTerminalFromTS";
            this.cmnRemoveFromTS.Text = "Remove to TS";
            // 
            // cmnExportCE
            // 
            this.cmnExportCE.BeginGroup = true;
            this.cmnExportCE.ImageIndex = 19;
            this.cmnExportCE.Name = "cmnExportCE";
            this.cmnExportCE.Tag = "@ExportCE";
            this.cmnExportCE.Text = "Export CE";
            this.cmnExportCE.Visible = false;
            // 
            // mnGroup
            // 
            this.mnGroup.BeginGroup = true;
            this.mnGroup.ImageIndex = 10;
            this.mnGroup.Name = "mnGroup";
            this.mnGroup.Tag = "@Group";
            this.mnGroup.Text = "Group";
            // 
            // mnGroupDelete
            // 
            this.mnGroupDelete.ImageIndex = 9;
            this.mnGroupDelete.Name = "mnGroupDelete";
            this.mnGroupDelete.Tag = "@GroupDelete";
            this.mnGroupDelete.Text = "Delete group";
            // 
            // mntv3dExpand
            // 
            this.mntv3dExpand.BeginGroup = true;
            this.mntv3dExpand.Name = "mntv3dExpand";
            this.mntv3dExpand.Tag = "@Expand";
            this.mntv3dExpand.Text = "Expand all";
            // 
            // mntv3dCollapse
            // 
            this.mntv3dCollapse.Name = "mntv3dCollapse";
            this.mntv3dCollapse.Tag = "@Collapse";
            this.mntv3dCollapse.Text = "Collapse all";
            // 
            // btnExplodeSymbol
            // 
            this.btnExplodeSymbol.ImageIndex = 26;
            this.btnExplodeSymbol.Name = "btnExplodeSymbol";
            this.btnExplodeSymbol.Tag = "@ExplodeSymbol";
            this.btnExplodeSymbol.Text = "Explode symbol";
            // 
            // cmnCategory
            // 
            this.cmnCategory.AutoExpandOnClick = true;
            this.cmnCategory.Name = "cmnCategory";
            this.cmnCategory.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmnPNew,
            this.cmnNewCat,
            this.cmnRenameCat,
            this.biReloadCats,
            this.cmnCDeleteCat,
            this.cmnCExportCat,
            this.btnExpandAll,
            this.btnCollapseAll});
            this.cmnCategory.Tag = "bezLrs";
            this.cmnCategory.Text = "TWCategory";
            // 
            // cmnPNew
            // 
            this.cmnPNew.BeginGroup = true;
            this.cmnPNew.ImageIndex = 3;
            this.cmnPNew.Name = "cmnPNew";
            this.cmnPNew.Tag = "pNewPartCat";
            this.cmnPNew.Text = "New Part";
            // 
            // cmnNewCat
            // 
            this.cmnNewCat.Name = "cmnNewCat";
            this.cmnNewCat.Tag = "#newcat";
            this.cmnNewCat.Text = "New Category";
            // 
            // cmnRenameCat
            // 
            this.cmnRenameCat.Name = "cmnRenameCat";
            this.cmnRenameCat.Tag = "rencat";
            this.cmnRenameCat.Text = "Rename";
            // 
            // biReloadCats
            // 
            this.biReloadCats.Name = "biReloadCats";
            this.biReloadCats.Tag = "@reloadCats";
            this.biReloadCats.Text = "Reload";
            // 
            // cmnCDeleteCat
            // 
            this.cmnCDeleteCat.BeginGroup = true;
            this.cmnCDeleteCat.ImageIndex = 1;
            this.cmnCDeleteCat.Name = "cmnCDeleteCat";
            this.cmnCDeleteCat.Tag = "#DeleteCat";
            this.cmnCDeleteCat.Text = "Delete";
            // 
            // cmnCExportCat
            // 
            this.cmnCExportCat.Name = "cmnCExportCat";
            this.cmnCExportCat.Tag = "#ExportCat";
            this.cmnCExportCat.Text = "Export cats";
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.BeginGroup = true;
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.Tag = "@ExpandAll";
            this.btnExpandAll.Text = "Expand all";
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.btnCollapseAll.Tag = "@CollapseAll";
            this.btnCollapseAll.Text = "Collapse all";
            // 
            // cmnCtrl3D
            // 
            this.cmnCtrl3D.AutoExpandOnClick = true;
            this.cmnCtrl3D.Name = "cmnCtrl3D";
            this.cmnCtrl3D.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mnPrintCtrl,
            this.buttonItem2,
            this.buttonItem1,
            this.mnVHide,
            this.mnVShow,
            this.mnVShowAll,
            this.buttonItem14,
            this.cmdGoToSource3D,
            this.mnVSelectAll,
            this.biAdd2Bmk,
            this.mnReplace,
            this.btnConstraint,
            this.mnCopyPath,
            this.mnPastePath,
            this.mnMerge,
            this.mnSplit,
            this.mnGRemoveSplice,
            this.mnGUnroute,
            this.buttonItem6,
            this.mnAddRPPin,
            this.mnAddRPLWire,
            this.mnAddToCU,
            this.mnRemoveFromCU,
            this.mnAddToCE,
            this.mnOccRemoveFromCE,
            this.mnGGroup,
            this.mnGDelGroup,
            this.mnAddToTS,
            this.mnRemoveFromTS,
            this.biBringFF,
            this.biBringF,
            this.biSendB,
            this.biSendBB,
            this.biExplodeSymbol});
            this.cmnCtrl3D.Tag = "bezLrs";
            this.cmnCtrl3D.Text = "graphicsCtrl3D";
            // 
            // mnPrintCtrl
            // 
            this.mnPrintCtrl.Icon = ((System.Drawing.Icon)(resources.GetObject("mnPrintCtrl.Icon")));
            this.mnPrintCtrl.Name = "mnPrintCtrl";
            this.mnPrintCtrl.Tag = "@PrintN";
            this.mnPrintCtrl.Text = "Print";
            // 
            // buttonItem2
            // 
            this.buttonItem2.ImageIndex = 6;
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.Tag = "#Zoomto";
            this.buttonItem2.Text = "Zoom to";
            // 
            // buttonItem1
            // 
            this.buttonItem1.ImageIndex = 1;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Tag = "#Del";
            this.buttonItem1.Text = "Delete";
            // 
            // mnVHide
            // 
            this.mnVHide.BeginGroup = true;
            this.mnVHide.Name = "mnVHide";
            this.mnVHide.Tag = "#Hide";
            this.mnVHide.Text = "Hide";
            // 
            // mnVShow
            // 
            this.mnVShow.Name = "mnVShow";
            this.mnVShow.Tag = "#Show";
            this.mnVShow.Text = "Show";
            // 
            // mnVShowAll
            // 
            this.mnVShowAll.Name = "mnVShowAll";
            this.mnVShowAll.Tag = "@ShowAll";
            this.mnVShowAll.Text = "Show all";
            // 
            // buttonItem14
            // 
            this.buttonItem14.Name = "buttonItem14";
            this.buttonItem14.Tag = "@HideAllNotMe";
            this.buttonItem14.Text = "Hide ABM";
            // 
            // cmdGoToSource3D
            // 
            this.cmdGoToSource3D.ImageIndex = 24;
            this.cmdGoToSource3D.Name = "cmdGoToSource3D";
            this.cmdGoToSource3D.Tag = "@GotoSource";
            this.cmdGoToSource3D.Text = "#GoToSource";
            // 
            // mnVSelectAll
            // 
            this.mnVSelectAll.BeginGroup = true;
            this.mnVSelectAll.Name = "mnVSelectAll";
            this.mnVSelectAll.Tag = "#SelectAll";
            this.mnVSelectAll.Text = "Select all";
            // 
            // biAdd2Bmk
            // 
            this.biAdd2Bmk.BeginGroup = true;
            this.biAdd2Bmk.ImageIndex = 16;
            this.biAdd2Bmk.Name = "biAdd2Bmk";
            this.biAdd2Bmk.Tag = "@mnAdd2Bmk";
            this.biAdd2Bmk.Text = "Add to bookmarks";
            this.biAdd2Bmk.Tooltip = "Add selected item to bookmarks";
            // 
            // mnReplace
            // 
            this.mnReplace.ImageIndex = 7;
            this.mnReplace.Name = "mnReplace";
            this.mnReplace.Tag = "@mnReplace";
            this.mnReplace.Text = "Replace";
            // 
            // mnGSReplace
            // 
            this.mnGSReplace.BeginGroup = true;
            this.mnGSReplace.ImageIndex = 7;
            this.mnGSReplace.Name = "mnReplace";
            this.mnGSReplace.Tag = "@mnReplace";
            this.mnGSReplace.Text = "Replace";
            // 
            // btnConstraint
            // 
            this.btnConstraint.BeginGroup = true;
            this.btnConstraint.ImageIndex = 25;
            this.btnConstraint.Name = "btnConstraint";
            this.btnConstraint.Tag = "@acConstraint";
            this.btnConstraint.Text = "#AddContraint";
            // 
            // mnCopyPath
            // 
            this.mnCopyPath.Name = "mnCopyPath";
            this.mnCopyPath.Tag = "@CopyPath";
            this.mnCopyPath.Text = "Copy path";
            // 
            // mnPastePath
            // 
            this.mnPastePath.Name = "mnPastePath";
            this.mnPastePath.Tag = "@PastePath";
            this.mnPastePath.Text = "Paste path";
            // 
            // mnMerge
            // 
            this.mnMerge.ImageIndex = 17;
            this.mnMerge.Name = "mnMerge";
            this.mnMerge.Tag = "@MergeBundles";
            this.mnMerge.Text = "Merge bundles";
            // 
            // mnSplit
            // 
            this.mnSplit.ImageIndex = 18;
            this.mnSplit.Name = "mnSplit";
            this.mnSplit.Tag = "@SplitBundle";
            this.mnSplit.Text = "SplitBundle";
            // 
            // mnGRemoveSplice
            // 
            this.mnGRemoveSplice.ImageIndex = 8;
            this.mnGRemoveSplice.Name = "mnGRemoveSplice";
            this.mnGRemoveSplice.Tag = "@RemoveSplice";
            this.mnGRemoveSplice.Text = "De-bundle";
            // 
            // mnGUnroute
            // 
            this.mnGUnroute.ImageIndex = 15;
            this.mnGUnroute.Name = "mnGUnroute";
            this.mnGUnroute.Tag = "@UnRoute";
            this.mnGUnroute.Text = "Unroute";
            // 
            // mnGSGUnroute
            // 
            this.mnGSGUnroute.ImageIndex = 15;
            this.mnGSGUnroute.Name = "mnGUnroute";
            this.mnGSGUnroute.Tag = "@UnRoute";
            this.mnGSGUnroute.Text = "Unroute";
            // 
            // buttonItem6
            // 
            this.buttonItem6.Name = "buttonItem6";
            this.buttonItem6.Tag = "@cmn3DeactivateWire";
            this.buttonItem6.Text = "Deactivate wire";
            // 
            // mnAddRPPin
            // 
            this.mnAddRPPin.Name = "mnAddRPPin";
            this.mnAddRPPin.Tag = "@cmn3AddRPPin";
            this.mnAddRPPin.Text = "add RP pin";
            // 
            // mnAddRPLWire
            // 
            this.mnAddRPLWire.Name = "mnAddRPLWire";
            this.mnAddRPLWire.Tag = "@cmn3AddRPWire";
            this.mnAddRPLWire.Text = "Add RP Wire";
            // 
            // mnAddToCU
            // 
            this.mnAddToCU.ImageIndex = 27;
            this.mnAddToCU.Name = "mnAddToCU";
            this.mnAddToCU.Tag = "@AddToCU";
            this.mnAddToCU.Text = "AddToCU";
            // 
            // mnRemoveFromCU
            // 
            this.mnRemoveFromCU.ImageIndex = 29;
            this.mnRemoveFromCU.Name = "mnRemoveFromCU";
            this.mnRemoveFromCU.Tag = "@RemoveFromCU";
            this.mnRemoveFromCU.Text = "RemoveFromCU";
            // 
            // mnAddToCE
            // 
            this.mnAddToCE.ImageIndex = 21;
            this.mnAddToCE.Name = "mnAddToCE";
            this.mnAddToCE.Tag = "@AddOccToCE";
            this.mnAddToCE.Text = "Add to CE";
            // 
            // mnOccRemoveFromCE
            // 
            this.mnOccRemoveFromCE.ImageIndex = 22;
            this.mnOccRemoveFromCE.Name = "mnOccRemoveFromCE";
            this.mnOccRemoveFromCE.Tag = "@RemoveOccFromCE";
            this.mnOccRemoveFromCE.Text = "Remove from CE";
            // 
            // mnGGroup
            // 
            this.mnGGroup.BeginGroup = true;
            this.mnGGroup.ImageIndex = 10;
            this.mnGGroup.Name = "mnGGroup";
            this.mnGGroup.Tag = "@Group";
            this.mnGGroup.Text = "Group";
            // 
            // mnGDelGroup
            // 
            this.mnGDelGroup.ImageIndex = 9;
            this.mnGDelGroup.Name = "mnGDelGroup";
            this.mnGDelGroup.Tag = "@GroupDelete";
            this.mnGDelGroup.Text = "Delete group";
            // 
            // mnAddToTS
            // 
            this.mnAddToTS.BeginGroup = true;
            this.mnAddToTS.Name = "mnAddToTS";
            this.mnAddToTS.Tag = "@AddTerminalToTS";
            this.mnAddToTS.Text = "Add to TS";
            // 
            // mnRemoveFromTS
            // 
            this.mnRemoveFromTS.Name = "mnRemoveFromTS";
            this.mnRemoveFromTS.Tag = "@RemoveTerminalFromTS";
            this.mnRemoveFromTS.Text = "Remove from TS";
            // 
            // biBringFF
            // 
            this.biBringFF.BeginGroup = true;
            this.biBringFF.ImageIndex = 13;
            this.biBringFF.Name = "biBringFF";
            this.biBringFF.Tag = "@BringFront";
            this.biBringFF.Text = "<<";
            // 
            // biBringF
            // 
            this.biBringF.ImageIndex = 11;
            this.biBringF.Name = "biBringF";
            this.biBringF.Tag = "@BringForward";
            this.biBringF.Text = "<";
            // 
            // biSendB
            // 
            this.biSendB.ImageIndex = 14;
            this.biSendB.Name = "biSendB";
            this.biSendB.Tag = "@SendBackward";
            this.biSendB.Text = ">";
            // 
            // biSendBB
            // 
            this.biSendBB.ImageIndex = 12;
            this.biSendBB.Name = "biSendBB";
            this.biSendBB.Tag = "@SendBack";
            this.biSendBB.Text = ">>";
            // 
            // biExplodeSymbol
            // 
            this.biExplodeSymbol.BeginGroup = true;
            this.biExplodeSymbol.ImageIndex = 26;
            this.biExplodeSymbol.Name = "biExplodeSymbol";
            this.biExplodeSymbol.Tag = "@ExplodeSymbol";
            this.biExplodeSymbol.Text = "Explode symbol";
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuBar1.Images = this.imageList1;
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmnpartList,
            this.cmnTree3D,
            this.cmnCategory,
            this.cmnCtrl3D,
            this.cmnAccessoryList,
            this.cmnGlobalSearch});
            this.contextMenuBar1.Location = new System.Drawing.Point(17, 3);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(543, 25);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.contextMenuBar1.TabIndex = 3;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Text = "contextMenuBar2";
            // 
            // cmnAccessoryList
            // 
            this.cmnAccessoryList.AutoExpandOnClick = true;
            this.cmnAccessoryList.Name = "cmnAccessoryList";
            this.cmnAccessoryList.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmnAEdit,
            this.cmnACopy,
            this.cmnANewAccessoryList,
            this.cmnANewVerMaj,
            this.cmnANewVerMin,
            this.cmnADelete,
            this.cmnAExport,
            this.cmnAReload});
            this.cmnAccessoryList.Tag = "bezLrs";
            this.cmnAccessoryList.Text = "accessoryList";
            // 
            // cmnAEdit
            // 
            this.cmnAEdit.ImageIndex = 4;
            this.cmnAEdit.Name = "cmnAEdit";
            this.cmnAEdit.Tag = "#aEdit";
            this.cmnAEdit.Text = "Edit accessory list";
            // 
            // cmnACopy
            // 
            this.cmnACopy.ImageIndex = 0;
            this.cmnACopy.Name = "cmnACopy";
            this.cmnACopy.Tag = "#aCopy";
            this.cmnACopy.Text = "Copy accessory list";
            // 
            // cmnANewAccessoryList
            // 
            this.cmnANewAccessoryList.BeginGroup = true;
            this.cmnANewAccessoryList.ImageIndex = 30;
            this.cmnANewAccessoryList.Name = "cmnANewAccessoryList";
            this.cmnANewAccessoryList.Tag = "aNewAccessory";
            this.cmnANewAccessoryList.Text = "New accessory list";
            // 
            // cmnADelete
            // 
            this.cmnADelete.BeginGroup = true;
            this.cmnADelete.ImageIndex = 2;
            this.cmnADelete.Name = "cmnADelete";
            this.cmnADelete.Tag = "#aDel";
            this.cmnADelete.Text = "Delete accessory list";
            // 
            // cmnAExport
            // 
            this.cmnAExport.Name = "cmnAExport";
            this.cmnAExport.Tag = "#aExport";
            this.cmnAExport.Text = "Export accessories";
            // 
            // cmnAReload
            // 
            this.cmnAReload.BeginGroup = true;
            this.cmnAReload.Name = "cmnAReload";
            this.cmnAReload.Tag = "§aReload";
            this.cmnAReload.Text = "Reload accessory lists";
            // 
            // cmnANewVerMaj
            // 
            this.cmnANewVerMaj.Name = "cmnANewVerMaj";
            this.cmnANewVerMaj.Text = "New version *.1";
            this.cmnANewVerMaj.Tag = "#aNewVerMaj";
            // 
            // cmnANewVerMin
            // 
            this.cmnANewVerMin.Name = "cmnANewVerMin";
            this.cmnANewVerMin.Text = "New version 1.*";
            this.cmnANewVerMin.Tag = "#aNewVerMin";
            // 
            // cmnGlobalSearch
            // 
            this.cmnGlobalSearch.AutoExpandOnClick = true;
            this.cmnGlobalSearch.Name = "cmnGlobalSearch";
            this.cmnGlobalSearch.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mnGSPrint,
            this.cmnGSZoomTo,
            this.cmnGSDel,
            this.cmnGSShow,
            this.cmnGSHide,
            this.cmnGSHideAllbut,
            this.cmnGSGoToSourceTv,
            this.mnGSAddBookmark,
            this.mnGSReplace,
            this.mnGSGUnroute});
            this.cmnGlobalSearch.Tag = "bezLrs";
            this.cmnGlobalSearch.Text = "globalSearch";
            // 
            // ContextMenuProvider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contextMenuBar1);
            this.Name = "ContextMenuProvider";
            this.Size = new System.Drawing.Size(922, 381);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Private, so code outside the class cannot create a second set of menus. Every caller
        /// must go through Instance.
        /// </summary>
        private ContextMenuProvider()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The runtime runs this once, before the type is first used, so _instance is set before
        /// Instance can be read.
        /// </summary>
        static ContextMenuProvider()
        {
            _instance = new ContextMenuProvider();
        }


        /// <summary>
        /// Returns the same object on every call, so every caller works with one ContextMenuBar and
        /// one ButtonItem per menu kind.
        /// </summary>
        public static ContextMenuProvider Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Gives hosts access to the bar itself, e.g. to read its item collections or its image
        /// list.
        /// </summary>
        public ContextMenuBar ContextBar
        {
            get { return contextMenuBar1; }
        }
        /// <summary>
        /// Maps a view kind to its top-level menu item. For example, GlobalSearch returns
        /// cmnGlobalSearch, which holds the ten global-search commands.
        /// </summary>
        public ButtonItem GetContextMenu(DOC_CONTEXTMENU_ITEM ci)
        {
            switch (ci)
            {
                case DOC_CONTEXTMENU_ITEM.TreeView3D:
                    return cmnTree3D;
                case DOC_CONTEXTMENU_ITEM.PartList:
                    return cmnpartList;
                case DOC_CONTEXTMENU_ITEM.AccessoryList:
                    return cmnAccessoryList;
                case DOC_CONTEXTMENU_ITEM.Control3D:
                    return cmnCtrl3D;
                case DOC_CONTEXTMENU_ITEM.TreeViewCategory:
                    return cmnCategory;
                case DOC_CONTEXTMENU_ITEM.GlobalSearch:
                    return cmnGlobalSearch;
            }
            // Any enum value without a case above ends here, so callers must be ready for a null
            // result.
            return null;
        }
        public void SetContextMenu(Control sender, DOC_CONTEXTMENU_ITEM ci)
        {
            // Passes the lookup result to SetContextMenuEx unchanged, so a value with no menu
            // passes null. Calls for different controls with the same value give them the same
            // ButtonItem instance.
            contextMenuBar1.SetContextMenuEx(sender, GetContextMenu(ci));
        }

    }
}
