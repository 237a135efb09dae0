using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Designer.Properties;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Attributes;

  


namespace QUADATO.Harness.Designer.Controls
{  
  public partial class ctrl3Dwnd : BaseStudioControl
  {    
    #region Designer generated code
    private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrl3Dwnd));
			this.alpBaseLC.Parent = this;
			this.acCmd3DBasic = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCmdPlacePart = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCmdPlaceLeadingPart = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCmdPlaceConnector = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCmd3DTranslate = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCmd3DRotate = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCmd3DScale = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCmdPlaceWire = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCreateBundle = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCreateTwist = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAddWireToBundle = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acRemoveWireFromBundle = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDBGTreview = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acViewRight = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acViewLeft = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acViewTop = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acViewBottom = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acViewFront = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acViewRear = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acViewZoom2Area = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acViewISO = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDBGHoopsSave = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDBGHoopsCamera = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDBGhoopstree = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDBGMetaGeoms = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDBGBoundingBox = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDBGBundleDiam = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDBGEndingInfo = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDBGFps = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDBGRelGraph = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDBGhoosStats = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDBGIsolateCmd = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDBGRendHAsh = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDBGTest = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acImport3DGraphics = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acImportConns = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acImportWires = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acImportBndls = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCmdPlaceCtrlPnt = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acShowTaskList = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acManipulateFaceOnFace = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAddPlug = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAddTermin = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAddSeal = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAddAttached = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAddHarness = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAddTerminalStrip = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCUCreate = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCUAddOcc = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCURemoveOcc = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCUModify = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acRoute = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acRouteCables = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAutoAttachParts = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acRouteSemiAuto = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acRouteManual = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acUnroute = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acExportGraphics = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceCable = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceCableAH = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceTie = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acRouteAutoSel = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acShowFullPAth = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceSplice = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceFuse = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceLight = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceCapacitor = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceResistor = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acBndlPt2Pt = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceSurfProt = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceWrap = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceFlexTubing = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceLoom = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAddBundles2SFP = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acRemoveBundleFromSFP = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acGotoWire = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acConfigurations = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acReplace = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPropagateHarnessID = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acGotoPin = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acReconnect = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCopyPath = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPastePath = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acMergeBundles = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceLabel = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acRemoveSpecialComponent = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acMeasure = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCS2CS = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acSplitBundle = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acRenderQuality = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acWorst = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acLow = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acStandard = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acHigh = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acBest = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acRenderMode = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acSolid = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acSolidWire = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acWire = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acEdgeParalellity = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPoint2Point = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acImportConnNAmes = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acExportWPD = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acRepeatTie = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCreateReport = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlace3DAnnotation = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acShowHideCS = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acShowHideCPs = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCmdPlaceFlatCable = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceDummyPin = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceBraidedSleeve = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceShrinkTubing = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAdd2Bmk = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceAssembly = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acConfigurationRefresh = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceNGPart = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceGraphicalAccessory = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDeactivateWire = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acActivateWire = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAddRPPin = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAddRPWire = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPattern = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acConstraint = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCreateNailboard = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCreateCableDrawing = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCECreate = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCEAddOcc = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCERemoveOcc = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCEModify = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCEImport = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCEExport = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acImportImage = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceRPWire = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceRPCable = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceRPFCable = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceRPConnector = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceRPSplice = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceRPLight = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceRPResistor = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceRPCapacitor = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceRPFuse = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceRPSpecialComponent = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceMultiPinSeal = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acQuadatoImport = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acP8Export = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAuxCS = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAuxLine = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAuxPoint = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAuxPlane = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acShowP8 = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acUpdatePartsFromLibrary = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acInsertAuxObjects = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acPlaceLoop = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAddWireTerminalGraph = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acWireTerminalMenu = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.dCITask = new DevComponents.DotNetBar.DockContainerItem();
			this.pDCTasks = new DevComponents.DotNetBar.PanelDockContainer();
			this.dCiP8ContainerItem = new DevComponents.DotNetBar.DockContainerItem();
			this.pDcP8Container = new DevComponents.DotNetBar.PanelDockContainer();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.acTSAddTerminal = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acTSRemoveTerminal = new QUADATO.Harness.Common.Actions.Action(this.components);
			((System.ComponentModel.ISupportInitialize)(this.barProperties)).BeginInit();
			this.barProperties.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
			this.SuspendLayout();
			// 
			// alpBaseLC
			// 
			this.alpBaseLC.SetAction(this.dCIProps, null);
			this.langRes1.SetLRSable(this.dCIProps, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.alpBaseLC.SetAction(this.dCICmd, null);
			this.langRes1.SetLRSable(this.dCICmd, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.alpBaseLC.SetAction(this.dciViews, null);
			this.langRes1.SetLRSable(this.dciViews, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.langRes1.SetLRSable(this.grphControl_x, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.langRes1.SetLRSable(this.propEditGrp1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.propEditGrp1.Size = new System.Drawing.Size(167, 248);
			this.langRes1.SetLRSable(this.viewsControl, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.viewsControl.Size = new System.Drawing.Size(184, 186);
			this.langRes1.SetLRSable(this.dotNetBarManager1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			// 
			// acHide
			// 
			this.acHide.CParent = this.components;
			this.langRes1.SetLRSable(this.acHide, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			// 
			// acShow
			// 
			this.acShow.CParent = this.components;
			this.langRes1.SetLRSable(this.acShow, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			// 
			// acHideAllNotMe
			// 
			this.acHideAllNotMe.CParent = this.components;
			this.langRes1.SetLRSable(this.acHideAllNotMe, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			// 
			// acShowAllHidden
			// 
			this.acShowAllHidden.CParent = this.components;
			this.langRes1.SetLRSable(this.acShowAllHidden, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			// 
			// acZoomEntity
			// 
			this.acZoomEntity.CParent = this.components;
			this.langRes1.SetLRSable(this.acZoomEntity, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			// 
			// acFitScene
			// 
			this.acFitScene.CParent = this.components;
			this.acFitScene.HelpTopic = "wsp_scene_control_commands.htm";
			this.langRes1.SetLRSable(this.acFitScene, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acFitScene.Text = "Fit";
			this.barProperties.Controls.Add(this.pDCTasks);
			this.barProperties.Controls.Add(this.pDcP8Container);
			this.barProperties.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dCITask,
            this.dCiP8ContainerItem});
			this.langRes1.SetLRSable(this.barProperties, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.barProperties.SelectedDockTab = 0;
			this.barProperties.Size = new System.Drawing.Size(190, 237);
			this.barProperties.Text = "Properties";
			// 
			// acPrint
			// 
			this.acPrint.CParent = this.components;
			this.langRes1.SetLRSable(this.acPrint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			// 
			// acHiddenSelectMode
			// 
			this.acHiddenSelectMode.CParent = this.components;
			this.langRes1.SetLRSable(this.acHiddenSelectMode, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.langRes1.SetLRSable(this._toolTipInfo, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.alpBaseLC.Actions.Add(this.acCmd3DBasic);
			this.alpBaseLC.Actions.Add(this.acCmdPlacePart);
			this.alpBaseLC.Actions.Add(this.acCmdPlaceLeadingPart);
			this.alpBaseLC.Actions.Add(this.acCmdPlaceConnector);
			this.alpBaseLC.Actions.Add(this.acCmd3DTranslate);
			this.alpBaseLC.Actions.Add(this.acCmd3DRotate);
			this.alpBaseLC.Actions.Add(this.acCmd3DScale);
			this.alpBaseLC.Actions.Add(this.acCmdPlaceWire);
			this.alpBaseLC.Actions.Add(this.acCreateBundle);
			this.alpBaseLC.Actions.Add(this.acCreateTwist);
			this.alpBaseLC.Actions.Add(this.acAddWireToBundle);
			this.alpBaseLC.Actions.Add(this.acRemoveWireFromBundle);
			this.alpBaseLC.Actions.Add(this.acDBGTreview);
			this.alpBaseLC.Actions.Add(this.acViewRight);
			this.alpBaseLC.Actions.Add(this.acViewLeft);
			this.alpBaseLC.Actions.Add(this.acViewTop);
			this.alpBaseLC.Actions.Add(this.acViewBottom);
			this.alpBaseLC.Actions.Add(this.acViewFront);
			this.alpBaseLC.Actions.Add(this.acViewRear);
			this.alpBaseLC.Actions.Add(this.acViewZoom2Area);
			this.alpBaseLC.Actions.Add(this.acViewISO);
			this.alpBaseLC.Actions.Add(this.acDBGHoopsSave);
			this.alpBaseLC.Actions.Add(this.acDBGHoopsCamera);
			this.alpBaseLC.Actions.Add(this.acDBGhoopstree);
			this.alpBaseLC.Actions.Add(this.acDBGMetaGeoms);
			this.alpBaseLC.Actions.Add(this.acDBGBoundingBox);
			this.alpBaseLC.Actions.Add(this.acDBGBundleDiam);
			this.alpBaseLC.Actions.Add(this.acDBGEndingInfo);
			this.alpBaseLC.Actions.Add(this.acDBGFps);
			this.alpBaseLC.Actions.Add(this.acDBGRelGraph);
			this.alpBaseLC.Actions.Add(this.acDBGhoosStats);
			this.alpBaseLC.Actions.Add(this.acDBGIsolateCmd);
			this.alpBaseLC.Actions.Add(this.acDBGRendHAsh);
			this.alpBaseLC.Actions.Add(this.acDBGTest);
			this.alpBaseLC.Actions.Add(this.acImport3DGraphics);
			this.alpBaseLC.Actions.Add(this.acImportConns);
			this.alpBaseLC.Actions.Add(this.acImportWires);
			this.alpBaseLC.Actions.Add(this.acImportBndls);
			this.alpBaseLC.Actions.Add(this.acCmdPlaceCtrlPnt);
			this.alpBaseLC.Actions.Add(this.acShowTaskList);
			this.alpBaseLC.Actions.Add(this.acManipulateFaceOnFace);
			this.alpBaseLC.Actions.Add(this.acAddPlug);
			this.alpBaseLC.Actions.Add(this.acAddTermin);
			this.alpBaseLC.Actions.Add(this.acAddSeal);
			this.alpBaseLC.Actions.Add(this.acAddAttached);
			this.alpBaseLC.Actions.Add(this.acAddHarness);
			this.alpBaseLC.Actions.Add(this.acAddTerminalStrip);
			this.alpBaseLC.Actions.Add(this.acCUCreate);
			this.alpBaseLC.Actions.Add(this.acCUAddOcc);
			this.alpBaseLC.Actions.Add(this.acCURemoveOcc);
			this.alpBaseLC.Actions.Add(this.acCUModify);
			this.alpBaseLC.Actions.Add(this.acRoute);
			this.alpBaseLC.Actions.Add(this.acRouteCables);
			this.alpBaseLC.Actions.Add(this.acAutoAttachParts);
			this.alpBaseLC.Actions.Add(this.acRouteSemiAuto);
			this.alpBaseLC.Actions.Add(this.acRouteManual);
			this.alpBaseLC.Actions.Add(this.acUnroute);
			this.alpBaseLC.Actions.Add(this.acExportGraphics);
			this.alpBaseLC.Actions.Add(this.acPlaceCable);
			this.alpBaseLC.Actions.Add(this.acPlaceCableAH);
			this.alpBaseLC.Actions.Add(this.acPlaceTie);
			this.alpBaseLC.Actions.Add(this.acRouteAutoSel);
			this.alpBaseLC.Actions.Add(this.acShowFullPAth);
			this.alpBaseLC.Actions.Add(this.acPlaceSplice);
			this.alpBaseLC.Actions.Add(this.acPlaceFuse);
			this.alpBaseLC.Actions.Add(this.acPlaceLight);
			this.alpBaseLC.Actions.Add(this.acPlaceCapacitor);
			this.alpBaseLC.Actions.Add(this.acPlaceResistor);
			this.alpBaseLC.Actions.Add(this.acBndlPt2Pt);
			this.alpBaseLC.Actions.Add(this.acPlaceSurfProt);
			this.alpBaseLC.Actions.Add(this.acPlaceWrap);
			this.alpBaseLC.Actions.Add(this.acPlaceFlexTubing);
			this.alpBaseLC.Actions.Add(this.acPlaceLoom);
			this.alpBaseLC.Actions.Add(this.acAddBundles2SFP);
			this.alpBaseLC.Actions.Add(this.acRemoveBundleFromSFP);
			this.alpBaseLC.Actions.Add(this.acGotoWire);
			this.alpBaseLC.Actions.Add(this.acConfigurations);
			this.alpBaseLC.Actions.Add(this.acReplace);
			this.alpBaseLC.Actions.Add(this.acPropagateHarnessID);
			this.alpBaseLC.Actions.Add(this.acGotoPin);
			this.alpBaseLC.Actions.Add(this.acReconnect);
			this.alpBaseLC.Actions.Add(this.acCopyPath);
			this.alpBaseLC.Actions.Add(this.acPastePath);
			this.alpBaseLC.Actions.Add(this.acMergeBundles);
			this.alpBaseLC.Actions.Add(this.acPlaceLabel);
			this.alpBaseLC.Actions.Add(this.acRemoveSpecialComponent);
			this.alpBaseLC.Actions.Add(this.acMeasure);
			this.alpBaseLC.Actions.Add(this.acCS2CS);
			this.alpBaseLC.Actions.Add(this.acSplitBundle);
			this.alpBaseLC.Actions.Add(this.acRenderQuality);
			this.alpBaseLC.Actions.Add(this.acWorst);
			this.alpBaseLC.Actions.Add(this.acLow);
			this.alpBaseLC.Actions.Add(this.acStandard);
			this.alpBaseLC.Actions.Add(this.acHigh);
			this.alpBaseLC.Actions.Add(this.acBest);
			this.alpBaseLC.Actions.Add(this.acRenderMode);
			this.alpBaseLC.Actions.Add(this.acSolid);
			this.alpBaseLC.Actions.Add(this.acSolidWire);
			this.alpBaseLC.Actions.Add(this.acWire);
			this.alpBaseLC.Actions.Add(this.acEdgeParalellity);
			this.alpBaseLC.Actions.Add(this.acPoint2Point);
			this.alpBaseLC.Actions.Add(this.acImportConnNAmes);
			this.alpBaseLC.Actions.Add(this.acExportWPD);
			this.alpBaseLC.Actions.Add(this.acRepeatTie);
			this.alpBaseLC.Actions.Add(this.acCreateReport);
			this.alpBaseLC.Actions.Add(this.acPlace3DAnnotation);
			this.alpBaseLC.Actions.Add(this.acShowHideCS);
			this.alpBaseLC.Actions.Add(this.acShowHideCPs);
			this.alpBaseLC.Actions.Add(this.acCmdPlaceFlatCable);
			this.alpBaseLC.Actions.Add(this.acPlaceDummyPin);
			this.alpBaseLC.Actions.Add(this.acPlaceBraidedSleeve);
			this.alpBaseLC.Actions.Add(this.acPlaceShrinkTubing);
			this.alpBaseLC.Actions.Add(this.acAdd2Bmk);
			this.alpBaseLC.Actions.Add(this.acPlaceAssembly);
			this.alpBaseLC.Actions.Add(this.acConfigurationRefresh);
			this.alpBaseLC.Actions.Add(this.acPlaceNGPart);
			this.alpBaseLC.Actions.Add(this.acPlaceGraphicalAccessory);
			this.alpBaseLC.Actions.Add(this.acDeactivateWire);
			this.alpBaseLC.Actions.Add(this.acActivateWire);
			this.alpBaseLC.Actions.Add(this.acAddRPPin);
			this.alpBaseLC.Actions.Add(this.acAddRPWire);
			this.alpBaseLC.Actions.Add(this.acPattern);
			this.alpBaseLC.Actions.Add(this.acConstraint);
			this.alpBaseLC.Actions.Add(this.acCreateNailboard);
			this.alpBaseLC.Actions.Add(this.acCreateCableDrawing);
			this.alpBaseLC.Actions.Add(this.acCECreate);
			this.alpBaseLC.Actions.Add(this.acCEAddOcc);
			this.alpBaseLC.Actions.Add(this.acCERemoveOcc);
			this.alpBaseLC.Actions.Add(this.acCEModify);
			this.alpBaseLC.Actions.Add(this.acCEImport);
			this.alpBaseLC.Actions.Add(this.acCEExport);
			this.alpBaseLC.Actions.Add(this.acImportImage);
			this.alpBaseLC.Actions.Add(this.acPlaceRPWire);
			this.alpBaseLC.Actions.Add(this.acPlaceRPCable);
			this.alpBaseLC.Actions.Add(this.acPlaceRPFCable);
			this.alpBaseLC.Actions.Add(this.acPlaceRPConnector);
			this.alpBaseLC.Actions.Add(this.acPlaceRPSplice);
			this.alpBaseLC.Actions.Add(this.acPlaceRPLight);
			this.alpBaseLC.Actions.Add(this.acPlaceRPResistor);
			this.alpBaseLC.Actions.Add(this.acPlaceRPCapacitor);
			this.alpBaseLC.Actions.Add(this.acPlaceRPFuse);
			this.alpBaseLC.Actions.Add(this.acPlaceRPSpecialComponent);
			this.alpBaseLC.Actions.Add(this.acPlaceMultiPinSeal);
			this.alpBaseLC.Actions.Add(this.acQuadatoImport);
			this.alpBaseLC.Actions.Add(this.acP8Export);
			this.alpBaseLC.Actions.Add(this.acAuxCS);
			this.alpBaseLC.Actions.Add(this.acAuxLine);
			this.alpBaseLC.Actions.Add(this.acAuxPoint);
			this.alpBaseLC.Actions.Add(this.acAuxPlane);
			this.alpBaseLC.Actions.Add(this.acShowP8);
			this.alpBaseLC.Actions.Add(this.acUpdatePartsFromLibrary);
			this.alpBaseLC.Actions.Add(this.acInsertAuxObjects);
			this.alpBaseLC.Actions.Add(this.acPlaceLoop);
			this.alpBaseLC.Actions.Add(this.acAddWireTerminalGraph);
			this.alpBaseLC.Actions.Add(this.acWireTerminalMenu);
			this.alpBaseLC.Actions.Add(this.acTSAddTerminal);
			this.alpBaseLC.Actions.Add(this.acTSRemoveTerminal);
			this.langRes1.ControlClass = "ctrl3Dwnd";
			this.langRes1.Namespace = "Designer";
			// 
			// acCmdRecord
			// 
			this.acCmdRecord.CParent = this.components;
			this.langRes1.SetLRSable(this.acCmdRecord, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			// 
			// acCmdPlay
			// 
			this.acCmdPlay.CParent = this.components;
			this.langRes1.SetLRSable(this.acCmdPlay, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			// 
			// acCmdPlayOne
			// 
			this.acCmdPlayOne.CParent = this.components;
			this.langRes1.SetLRSable(this.acCmdPlayOne, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			// 
			// acCmdStop
			// 
			this.acCmdStop.CParent = this.components;
			this.langRes1.SetLRSable(this.acCmdStop, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			// 
			// acCmd3DBasic
			// 
			this.acCmd3DBasic.CParent = this.components;
			this.acCmd3DBasic.HelpTopic = "WDSK_Selecting.htm";
			this.langRes1.SetLRSable(this.acCmd3DBasic, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCmd3DBasic.Name = "acCmd3DBasic";
			this.acCmd3DBasic.Text = "Default command";
			this.acCmd3DBasic.ToolTipText = "Default command";
			this.acCmd3DBasic.Execute += new System.EventHandler(this.action1_Execute);
			// 
			// acCmdPlacePart
			// 
			this.acCmdPlacePart.CParent = this.components;
			this.acCmdPlacePart.HelpTopic = "WSP_OBJ_Part.htm";
			this.langRes1.SetLRSable(this.acCmdPlacePart, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCmdPlacePart.MappedAction = "Place_Part_Wsp";
			this.acCmdPlacePart.Name = "acCmdPlacePart";
			this.acCmdPlacePart.Text = "Place part";
			this.acCmdPlacePart.ToolTipText = "Place part";
			this.acCmdPlacePart.Execute += new System.EventHandler(this.acCmdPlacePart_Execute);
			// 
			// acCmdPlaceLeadingPart
			// 
			this.acCmdPlaceLeadingPart.CParent = this.components;
			this.acCmdPlaceLeadingPart.HelpTopic = "WSP_OBJ_Leading_Part.htm";
			this.langRes1.SetLRSable(this.acCmdPlaceLeadingPart, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCmdPlaceLeadingPart.MappedAction = "Place_LeadingP_Wsp";
			this.acCmdPlaceLeadingPart.Name = "acCmdPlaceLeadingPart";
			this.acCmdPlaceLeadingPart.Text = "Place leadingpart";
			this.acCmdPlaceLeadingPart.ToolTipText = "Place leadingpart";
			this.acCmdPlaceLeadingPart.Execute += new System.EventHandler(this.actCmdPlaceLeadingPart_Execute);
			// 
			// acCmdPlaceConnector
			// 
			this.acCmdPlaceConnector.CParent = this.components;
			this.acCmdPlaceConnector.HelpTopic = "WSP_OBJ_Connector.htm";
			this.langRes1.SetLRSable(this.acCmdPlaceConnector, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCmdPlaceConnector.MappedAction = "Place_Connector_Wsp";
			this.acCmdPlaceConnector.Name = "acCmdPlaceConnector";
			this.acCmdPlaceConnector.Text = "Place connector";
			this.acCmdPlaceConnector.ToolTipText = "Place connector";
			this.acCmdPlaceConnector.Execute += new System.EventHandler(this.actCmdPlaceConnector_Execute);
			// 
			// acCmd3DTranslate
			// 
			this.acCmd3DTranslate.CParent = this.components;
			this.acCmd3DTranslate.HelpTopic = "wsp_object_control_commands.htm";
			this.langRes1.SetLRSable(this.acCmd3DTranslate, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCmd3DTranslate.MappedAction = "Move_Wsp";
			this.acCmd3DTranslate.Name = "acCmd3DTranslate";
			this.acCmd3DTranslate.Text = "Translate";
			this.acCmd3DTranslate.ToolTipText = "Translate";
			this.acCmd3DTranslate.Execute += new System.EventHandler(this.act3DTranslate_Execute);
			// 
			// acCmd3DRotate
			// 
			this.acCmd3DRotate.CParent = this.components;
			this.acCmd3DRotate.HelpTopic = "wsp_object_control_commands.htm";
			this.langRes1.SetLRSable(this.acCmd3DRotate, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCmd3DRotate.MappedAction = "Rotate_Wsp";
			this.acCmd3DRotate.Name = "acCmd3DRotate";
			this.acCmd3DRotate.Text = "Rotate";
			this.acCmd3DRotate.ToolTipText = "Rotate";
			this.acCmd3DRotate.Execute += new System.EventHandler(this.actCmd3DRotate_Execute);
			// 
			// acCmd3DScale
			// 
			this.acCmd3DScale.CParent = this.components;
			this.acCmd3DScale.HelpTopic = "WDSK_Scale.htm";
			this.langRes1.SetLRSable(this.acCmd3DScale, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCmd3DScale.MappedAction = "Scale_Wsp";
			this.acCmd3DScale.Name = "acCmd3DScale";
			this.acCmd3DScale.Text = "Scale";
			this.acCmd3DScale.ToolTipText = "Scale";
			this.acCmd3DScale.Execute += new System.EventHandler(this.actCmd3DScale_Execute);
			// 
			// acCmdPlaceWire
			// 
			this.acCmdPlaceWire.CParent = this.components;
			this.acCmdPlaceWire.HelpTopic = "WSP_OBJ_Wire.htm";
			this.langRes1.SetLRSable(this.acCmdPlaceWire, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCmdPlaceWire.MappedAction = "Place_Wire_Wsp";
			this.acCmdPlaceWire.Name = "acCmdPlaceWire";
			this.acCmdPlaceWire.Text = "Place wire";
			this.acCmdPlaceWire.ToolTipText = "Place wire";
			this.acCmdPlaceWire.Execute += new System.EventHandler(this.acCmdPlaceWire_Execute);
			// 
			// acCreateBundle
			// 
			this.acCreateBundle.CParent = this.components;
			this.acCreateBundle.HelpTopic = "WSP_OBJ_Bundle.htm";
			this.langRes1.SetLRSable(this.acCreateBundle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCreateBundle.MappedAction = "Place_Bundle_Wsp";
			this.acCreateBundle.Name = "acCreateBundle";
			this.acCreateBundle.Text = "CreateBundle";
			this.acCreateBundle.ToolTipText = "CreateBundle";
			this.acCreateBundle.Execute += new System.EventHandler(this.actCreateBundle_Execute);
			// 
			// acCreateTwist
			// 
			this.acCreateTwist.CParent = this.components;
			this.acCreateTwist.HelpTopic = "WSP_OBJ_Twist.htm";
			this.langRes1.SetLRSable(this.acCreateTwist, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCreateTwist.MappedAction = "Place_Twist_Wsp";
			this.acCreateTwist.Name = "acCreateTwist";
			this.acCreateTwist.Text = "CreateTwist";
			this.acCreateTwist.ToolTipText = "CreateTwist";
			this.acCreateTwist.Execute += new System.EventHandler(this.actCreateTwist_Execute);
			// 
			// acAddWireToBundle
			// 
			this.acAddWireToBundle.CParent = this.components;
			this.acAddWireToBundle.HelpTopic = "WSP_Route_Add_Wire_To_Bundle.htm";
			this.langRes1.SetLRSable(this.acAddWireToBundle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAddWireToBundle.MappedAction = "AddW2B_Wsp";
			this.acAddWireToBundle.Name = "acAddWireToBundle";
			this.acAddWireToBundle.Text = "AddWireToBundle";
			this.acAddWireToBundle.ToolTipText = "AddWireToBundle";
			this.acAddWireToBundle.Execute += new System.EventHandler(this.actAddWireToBundle_Execute);
			// 
			// acRemoveWireFromBundle
			// 
			this.acRemoveWireFromBundle.CParent = this.components;
			this.acRemoveWireFromBundle.HelpTopic = "WSP_Route_Remove_Wire_From_Bundle.htm";
			this.langRes1.SetLRSable(this.acRemoveWireFromBundle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acRemoveWireFromBundle.MappedAction = "RemoveWFromB_Wsp";
			this.acRemoveWireFromBundle.Name = "acRemoveWireFromBundle";
			this.acRemoveWireFromBundle.Text = "RemoveWireFromBundle";
			this.acRemoveWireFromBundle.ToolTipText = "RemoveWireFromBundle";
			this.acRemoveWireFromBundle.Execute += new System.EventHandler(this.actRemoveWireFromBundle_Execute);
			// 
			// acDBGTreview
			// 
			this.acDBGTreview.CParent = this.components;
			this.langRes1.SetLRSable(this.acDBGTreview, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.acDBGTreview.Name = "acDBGTreview";
			this.acDBGTreview.Text = "OccTree";
			this.acDBGTreview.ToolTipText = "OccTree";
			this.acDBGTreview.Execute += new System.EventHandler(this.actTreview_Execute);
			// 
			// acViewRight
			// 
			this.acViewRight.CParent = this.components;
			this.acViewRight.HelpTopic = "wsp_scene_control_commands.htm";
			this.langRes1.SetLRSable(this.acViewRight, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acViewRight.MappedAction = "ViewRight_Glob";
			this.acViewRight.Name = "acViewRight";
			this.acViewRight.Text = "View Right";
			this.acViewRight.ToolTipText = "View Right";
			this.acViewRight.Execute += new System.EventHandler(this.actViewRight_Execute);
			// 
			// acViewLeft
			// 
			this.acViewLeft.CParent = this.components;
			this.acViewLeft.HelpTopic = "wsp_scene_control_commands.htm";
			this.langRes1.SetLRSable(this.acViewLeft, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acViewLeft.MappedAction = "ViewLeft_Glob";
			this.acViewLeft.Name = "acViewLeft";
			this.acViewLeft.Text = "View Left";
			this.acViewLeft.ToolTipText = "View Left";
			this.acViewLeft.Execute += new System.EventHandler(this.actViewLeft_Execute);
			// 
			// acViewTop
			// 
			this.acViewTop.CParent = this.components;
			this.acViewTop.HelpTopic = "wsp_scene_control_commands.htm";
			this.langRes1.SetLRSable(this.acViewTop, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acViewTop.MappedAction = "ViewTop_Glob";
			this.acViewTop.Name = "acViewTop";
			this.acViewTop.Text = "View Top";
			this.acViewTop.ToolTipText = "View Top";
			this.acViewTop.Execute += new System.EventHandler(this.actViewTop_Execute);
			// 
			// acViewBottom
			// 
			this.acViewBottom.CParent = this.components;
			this.acViewBottom.HelpTopic = "wsp_scene_control_commands.htm";
			this.langRes1.SetLRSable(this.acViewBottom, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acViewBottom.MappedAction = "ViewBottom_Glob";
			this.acViewBottom.Name = "acViewBottom";
			this.acViewBottom.Text = "View Bottom";
			this.acViewBottom.ToolTipText = "View Bottom";
			this.acViewBottom.Execute += new System.EventHandler(this.actViewBottom_Execute);
			// 
			// acViewFront
			// 
			this.acViewFront.CParent = this.components;
			this.acViewFront.HelpTopic = "wsp_scene_control_commands.htm";
			this.langRes1.SetLRSable(this.acViewFront, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acViewFront.MappedAction = "ViewFront_Glob";
			this.acViewFront.Name = "acViewFront";
			this.acViewFront.Text = "View Front";
			this.acViewFront.ToolTipText = "View Front";
			this.acViewFront.Execute += new System.EventHandler(this.actViewFront_Execute);
			// 
			// acViewRear
			// 
			this.acViewRear.CParent = this.components;
			this.acViewRear.HelpTopic = "wsp_scene_control_commands.htm";
			this.langRes1.SetLRSable(this.acViewRear, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acViewRear.MappedAction = "ViewBack_Glob";
			this.acViewRear.Name = "acViewRear";
			this.acViewRear.Text = "View Rear";
			this.acViewRear.ToolTipText = "View Rear";
			this.acViewRear.Execute += new System.EventHandler(this.actViewRear_Execute);
			// 
			// acViewZoom2Area
			// 
			this.acViewZoom2Area.CParent = this.components;
			this.acViewZoom2Area.HelpTopic = "wsp_scene_control_commands.htm";
			this.langRes1.SetLRSable(this.acViewZoom2Area, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acViewZoom2Area.MappedAction = "ViewFitRect_Glob";
			this.acViewZoom2Area.Name = "acViewZoom2Area";
			this.acViewZoom2Area.Text = "Zoom area";
			this.acViewZoom2Area.ToolTipText = "Zoom area";
			this.acViewZoom2Area.Execute += new System.EventHandler(this.acViewZoom2Area_Execute);
			// 
			// acViewISO
			// 
			this.acViewISO.CParent = this.components;
			this.acViewISO.HelpTopic = "wsp_scene_control_commands.htm";
			this.langRes1.SetLRSable(this.acViewISO, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acViewISO.MappedAction = "ViewISO_Glob";
			this.acViewISO.Name = "acViewISO";
			this.acViewISO.Text = "ViewISO";
			this.acViewISO.ToolTipText = "ViewISO";
			this.acViewISO.Execute += new System.EventHandler(this.actViewISO_Execute);
			// 
			// acDBGHoopsSave
			// 
			this.acDBGHoopsSave.CParent = this.components;
			this.langRes1.SetLRSable(this.acDBGHoopsSave, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.acDBGHoopsSave.Name = "acDBGHoopsSave";
			this.acDBGHoopsSave.ShortCut = System.Windows.Forms.Keys.F9 | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt;
			this.acDBGHoopsSave.ShortCutAccess = QUADATO.Harness.Common.Actions.ActionAccess.Desktop;
			this.acDBGHoopsSave.Text = "SAVE";
			this.acDBGHoopsSave.ToolTipText = "Save as Png, HSF or HMF";
			this.acDBGHoopsSave.Execute += new System.EventHandler(this.acDBGHoopsSave_Execute);
			// 
			// acDBGHoopsCamera
			// 
			this.acDBGHoopsCamera.CParent = this.components;
			this.langRes1.SetLRSable(this.acDBGHoopsCamera, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.acDBGHoopsCamera.Name = "acDBGHoopsCamera";
			this.acDBGHoopsCamera.Text = "CAMERA";
			this.acDBGHoopsCamera.ToolTipText = "Show Camera properties";
			this.acDBGHoopsCamera.Execute += new System.EventHandler(this.acDBGHoopsCamera_Execute);
			// 
			// acDBGhoopstree
			// 
			this.acDBGhoopstree.CParent = this.components;
			this.langRes1.SetLRSable(this.acDBGhoopstree, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.acDBGhoopstree.Name = "acDBGhoopstree";
			this.acDBGhoopstree.Text = "HoopsTree";
			this.acDBGhoopstree.ToolTipText = "Hoops tree window";
			this.acDBGhoopstree.Execute += new System.EventHandler(this.acDEBUGHoopstree_Execute);
			// 
			// acDBGMetaGeoms
			// 
			this.acDBGMetaGeoms.CParent = this.components;
			this.langRes1.SetLRSable(this.acDBGMetaGeoms, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.acDBGMetaGeoms.Name = "acDBGMetaGeoms";
			this.acDBGMetaGeoms.Text = "MetaGeoms";
			this.acDBGMetaGeoms.ToolTipText = "Show MetaGeometries of selected occurrence";
			this.acDBGMetaGeoms.Execute += new System.EventHandler(this.acDBGMetaGeoms_Execute);
			// 
			// acDBGBoundingBox
			// 
			this.acDBGBoundingBox.CParent = this.components;
			this.langRes1.SetLRSable(this.acDBGBoundingBox, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.acDBGBoundingBox.Name = "acDBGBoundingBox";
			this.acDBGBoundingBox.Text = "BoundingBox";
			this.acDBGBoundingBox.ToolTipText = "Show Bounding box of selected occurrence";
			this.acDBGBoundingBox.Execute += new System.EventHandler(this.acDBGBoundingBox_Execute);
			// 
			// acDBGBundleDiam
			// 
			this.acDBGBundleDiam.CParent = this.components;
			this.langRes1.SetLRSable(this.acDBGBundleDiam, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.acDBGBundleDiam.Name = "acDBGBundleDiam";
			this.acDBGBundleDiam.Text = "BundleDiam";
			this.acDBGBundleDiam.ToolTipText = "Show layout in bundle";
			this.acDBGBundleDiam.Execute += new System.EventHandler(this.acDBGBundleDiam_Execute);
			// 
			// acDBGEndingInfo
			// 
			this.acDBGEndingInfo.CParent = this.components;
			this.langRes1.SetLRSable(this.acDBGEndingInfo, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.acDBGEndingInfo.Name = "acDBGEndingInfo";
			this.acDBGEndingInfo.Text = "EndingInfos";
			this.acDBGEndingInfo.ToolTipText = "Display ending infos";
			this.acDBGEndingInfo.Execute += new System.EventHandler(this.acDBGEndingInfo_Execute);
			// 
			// acDBGFps
			// 
			this.acDBGFps.CParent = this.components;
			this.acDBGFps.GlobalShortCut = true;
			this.langRes1.SetLRSable(this.acDBGFps, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.acDBGFps.Name = "acDBGFps";
			this.acDBGFps.ShortCut = System.Windows.Forms.Keys.F12 | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt;
			this.acDBGFps.ShortCutAccess = QUADATO.Harness.Common.Actions.ActionAccess.Desktop;
			this.acDBGFps.Text = "Fps";
			this.acDBGFps.ToolTipText = "Fps";
			this.acDBGFps.Execute += new System.EventHandler(this.acDBGFps_Execute);
			// 
			// acDBGRelGraph
			// 
			this.acDBGRelGraph.CParent = this.components;
			this.acDBGRelGraph.GlobalShortCut = true;
			this.langRes1.SetLRSable(this.acDBGRelGraph, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.acDBGRelGraph.Name = "acDBGRelGraph";
			this.acDBGRelGraph.ShortCut = System.Windows.Forms.Keys.F10 | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt;
			this.acDBGRelGraph.ShortCutAccess = QUADATO.Harness.Common.Actions.ActionAccess.Desktop;
			this.acDBGRelGraph.Text = "RelGraph";
			this.acDBGRelGraph.ToolTipText = "RelGraph";
			this.acDBGRelGraph.Execute += new System.EventHandler(this.acDBGRelGraph_Execute);
			// 
			// acDBGhoosStats
			// 
			this.acDBGhoosStats.CParent = this.components;
			this.acDBGhoosStats.GlobalShortCut = true;
			this.langRes1.SetLRSable(this.acDBGhoosStats, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.acDBGhoosStats.Name = "acDBGhoosStats";
			this.acDBGhoosStats.ShortCut = System.Windows.Forms.Keys.F11 | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt;
			this.acDBGhoosStats.ShortCutAccess = QUADATO.Harness.Common.Actions.ActionAccess.Desktop;
			this.acDBGhoosStats.Text = "HoopsStat";
			this.acDBGhoosStats.ToolTipText = "Hoops Statistics";
			this.acDBGhoosStats.Execute += new System.EventHandler(this.acDBGhoosStats_Execute);
			// 
			// acDBGIsolateCmd
			// 
			this.acDBGIsolateCmd.CParent = this.components;
			this.acDBGIsolateCmd.GlobalShortCut = true;
			this.langRes1.SetLRSable(this.acDBGIsolateCmd, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.acDBGIsolateCmd.Name = "acDBGIsolateCmd";
			this.acDBGIsolateCmd.Text = "IsolateOcc";
			this.acDBGIsolateCmd.ToolTipText = "Deletes all nonselected occurrences";
			this.acDBGIsolateCmd.Execute += new System.EventHandler(this.acDBGIsolateCmd_Execute);
			// 
			// acDBGRendHAsh
			// 
			this.acDBGRendHAsh.CParent = this.components;
			this.langRes1.SetLRSable(this.acDBGRendHAsh, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.acDBGRendHAsh.Name = "acDBGRendHAsh";
			this.acDBGRendHAsh.Text = "RendHash";
			this.acDBGRendHAsh.ToolTipText = "RendHash";
			this.acDBGRendHAsh.Execute += new System.EventHandler(this.acDBGRendHAsh_Execute);
			// 
			// acDBGTest
			// 
			this.acDBGTest.CParent = this.components;
			this.langRes1.SetLRSable(this.acDBGTest, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
			this.acDBGTest.Name = "acDBGTest";
			this.acDBGTest.Text = "Test";
			this.acDBGTest.ToolTipText = "Test action";
			this.acDBGTest.Execute += new System.EventHandler(this.actTest_Execute);
			// 
			// acImport3DGraphics
			// 
			this.acImport3DGraphics.CParent = this.components;
			this.acImport3DGraphics.HelpTopic = "WSP_OBJ_3D_Model_Import.htm";
			this.langRes1.SetLRSable(this.acImport3DGraphics, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acImport3DGraphics.MappedAction = "Import3D_Wsp";
			this.acImport3DGraphics.Name = "acImport3DGraphics";
			this.acImport3DGraphics.Text = "acImport3DGraphics";
			this.acImport3DGraphics.ToolTipText = "acImport3DGraphics";
			this.acImport3DGraphics.Execute += new System.EventHandler(this.acImport3DGraphics_Execute);
			// 
			// acImportConns
			// 
			this.acImportConns.CParent = this.components;
			this.acImportConns.HelpTopic = "WSP_OBJ_Importing_Connectors.htm";
			this.langRes1.SetLRSable(this.acImportConns, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acImportConns.MappedAction = "Import_Conns_Wsp";
			this.acImportConns.Name = "acImportConns";
			this.acImportConns.Text = "Import connectors";
			this.acImportConns.ToolTipText = "Run a wizrd for connector import";
			this.acImportConns.Execute += new System.EventHandler(this.acImportConns_Execute);
			// 
			// acImportWires
			// 
			this.acImportWires.CParent = this.components;
			this.acImportWires.HelpTopic = "WSP_OBJ_Importing_Wires.htm";
			this.langRes1.SetLRSable(this.acImportWires, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acImportWires.MappedAction = "ImportWires_Wsp";
			this.acImportWires.Name = "acImportWires";
			this.acImportWires.Text = "Import Wires";
			this.acImportWires.ToolTipText = "Run a wizrd for wire import";
			this.acImportWires.Execute += new System.EventHandler(this.acImportWires_Execute);
			// 
			// acImportBndls
			// 
			this.acImportBndls.CParent = this.components;
			this.acImportBndls.HelpTopic = "WSP_OBJ_Importing_Bundles.htm";
			this.langRes1.SetLRSable(this.acImportBndls, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acImportBndls.MappedAction = "Import_Bndls_Wsp";
			this.acImportBndls.Name = "acImportBndls";
			this.acImportBndls.Text = "Import Bundles";
			this.acImportBndls.ToolTipText = "Import Bundles";
			this.acImportBndls.Execute += new System.EventHandler(this.acImportBndls_Execute);
			// 
			// acCmdPlaceCtrlPnt
			// 
			this.acCmdPlaceCtrlPnt.CParent = this.components;
			this.acCmdPlaceCtrlPnt.HelpTopic = "WSP_OBJ_Control_Point.htm";
			this.langRes1.SetLRSable(this.acCmdPlaceCtrlPnt, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCmdPlaceCtrlPnt.MappedAction = "Place_CPt_Wsp";
			this.acCmdPlaceCtrlPnt.Name = "acCmdPlaceCtrlPnt";
			this.acCmdPlaceCtrlPnt.Text = "CmdPlaceCtrlPnt";
			this.acCmdPlaceCtrlPnt.ToolTipText = "CmdPlaceCtrlPnt";
			this.acCmdPlaceCtrlPnt.Execute += new System.EventHandler(this.acCmdPlaceCtrlPnt_Execute);
			// 
			// acShowTaskList
			// 
			this.acShowTaskList.CParent = this.components;
			this.langRes1.SetLRSable(this.acShowTaskList, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acShowTaskList.Name = "acShowTaskList";
			this.acShowTaskList.Text = "ShowTaskList";
			this.acShowTaskList.ToolTipText = "ShowTaskList";
			this.acShowTaskList.Execute += new System.EventHandler(this.acShowTaskList_Execute);
			// 
			// acManipulateFaceOnFace
			// 
			this.acManipulateFaceOnFace.CParent = this.components;
			this.acManipulateFaceOnFace.HelpTopic = "WSP_Place_Face_On_Face.htm";
			this.langRes1.SetLRSable(this.acManipulateFaceOnFace, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acManipulateFaceOnFace.MappedAction = "Face2Face_Wsp";
			this.acManipulateFaceOnFace.Name = "acManipulateFaceOnFace";
			this.acManipulateFaceOnFace.Text = "ManipulateFaceOnFace";
			this.acManipulateFaceOnFace.ToolTipText = "ManipulateFaceOnFace";
			this.acManipulateFaceOnFace.Execute += new System.EventHandler(this.acManipulateFaceOnFace_Execute);
			// 
			// acAddPlug
			// 
			this.acAddPlug.CParent = this.components;
			this.acAddPlug.HelpTopic = "WSP_OBJ_Plug.htm";
			this.langRes1.SetLRSable(this.acAddPlug, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAddPlug.MappedAction = "Place_Plug_Wsp";
			this.acAddPlug.Name = "acAddPlug";
			this.acAddPlug.Text = "Add plug";
			this.acAddPlug.ToolTipText = "Add plug";
			this.acAddPlug.Execute += new System.EventHandler(this.acAddPlug_Execute);
			// 
			// acAddTermin
			// 
			this.acAddTermin.CParent = this.components;
			this.acAddTermin.HelpTopic = "WSP_OBJ_Terminator.htm";
			this.langRes1.SetLRSable(this.acAddTermin, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAddTermin.MappedAction = "Place_Term_Wsp";
			this.acAddTermin.Name = "acAddTermin";
			this.acAddTermin.Text = "Add wire terminal";
			this.acAddTermin.ToolTipText = "Add wire terminal";
			this.acAddTermin.Execute += new System.EventHandler(this.acAddTermin_Execute);
			// 
			// acAddSeal
			// 
			this.acAddSeal.CParent = this.components;
			this.acAddSeal.HelpTopic = "WSP_OBJ_Seal.htm";
			this.langRes1.SetLRSable(this.acAddSeal, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAddSeal.MappedAction = "Place_Seal_Wsp";
			this.acAddSeal.Name = "acAddSeal";
			this.acAddSeal.Text = "Add seal";
			this.acAddSeal.ToolTipText = "Add seal";
			this.acAddSeal.Execute += new System.EventHandler(this.acAddSeal_Execute);
			// 
			// acAddAttached
			// 
			this.acAddAttached.CParent = this.components;
			this.acAddAttached.HelpTopic = "WSP_OBJ_Attached_Part.htm";
			this.langRes1.SetLRSable(this.acAddAttached, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAddAttached.MappedAction = "Place_CSA_Wsp";
			this.acAddAttached.Name = "acAddAttached";
			this.acAddAttached.Text = "Add Attached part";
			this.acAddAttached.ToolTipText = "Add Attached part";
			this.acAddAttached.Execute += new System.EventHandler(this.acAddAttached_Execute);
			// 
			// acAddHarness
			// 
			this.acAddHarness.CParent = this.components;
			this.acAddHarness.HelpTopic = "WSP_OBJ_Harness.htm";
			this.langRes1.SetLRSable(this.acAddHarness, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAddHarness.MappedAction = "Place_Place_Harness_Wsp";
			this.acAddHarness.Name = "acAddHarness";
			this.acAddHarness.Text = "AddHarness";
			this.acAddHarness.ToolTipText = "AddHarness";
			this.acAddHarness.Execute += new System.EventHandler(this.acAddHarness_Execute);
			// 
			// acAddTerminalStrip
			// 
			this.acAddTerminalStrip.CParent = this.components;
			this.acAddTerminalStrip.HelpTopic = "WSP_Terminal_Strip.htm";
			this.langRes1.SetLRSable(this.acAddTerminalStrip, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAddTerminalStrip.MappedAction = "Place_TerminalStrip_Wsp";
			this.acAddTerminalStrip.Name = "acAddTerminalStrip";
			this.acAddTerminalStrip.Text = "AddTerminalStrip";
			this.acAddTerminalStrip.ToolTipText = "AddTerminalStrip";
			this.acAddTerminalStrip.Execute += new System.EventHandler(this.acAddTerminalStrip_Execute);
			// 
			// acCUCreate
			// 
			this.acCUCreate.CParent = this.components;
			this.acCUCreate.HelpTopic = "WSP_OBJ_CU_Creating.htm";
			this.langRes1.SetLRSable(this.acCUCreate, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCUCreate.MappedAction = "CreateCableUnit_Wsp";
			this.acCUCreate.Name = "acCUCreate";
			this.acCUCreate.Text = "CreateCableUnit";
			this.acCUCreate.ToolTipText = "CreateCableUnitTooltip";
			this.acCUCreate.Execute += new System.EventHandler(this.acCUCreate_Execute);
			// 
			// acCUAddOcc
			// 
			this.acCUAddOcc.CParent = this.components;
			this.langRes1.SetLRSable(this.acCUAddOcc, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCUAddOcc.MappedAction = "AddToCableUnit_Wsp";
			this.acCUAddOcc.Name = "acCUAddOcc";
			this.acCUAddOcc.Text = "AddToCableUnit";
			this.acCUAddOcc.ToolTipText = "AddToCableUnitTooltip";
			this.acCUAddOcc.Execute += new System.EventHandler(this.acCUAddOcc_Execute);
			// 
			// acCURemoveOcc
			// 
			this.acCURemoveOcc.CParent = this.components;
			this.langRes1.SetLRSable(this.acCURemoveOcc, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCURemoveOcc.MappedAction = "RemoveFromCableUnit_Wsp";
			this.acCURemoveOcc.Name = "acCURemoveOcc";
			this.acCURemoveOcc.Text = "RemoveFromCableUnit";
			this.acCURemoveOcc.ToolTipText = "RemoveFromCableUnitTooltip";
			this.acCURemoveOcc.Execute += new System.EventHandler(this.acCURemoveOcc_Execute);
			// 
			// acCUModify
			// 
			this.acCUModify.CParent = this.components;
			this.langRes1.SetLRSable(this.acCUModify, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCUModify.MappedAction = "ModifyCableUnit_Wsp";
			this.acCUModify.Name = "acCUModify";
			this.acCUModify.Text = "ModifyCableUnit";
			this.acCUModify.ToolTipText = "ModifyCableUnitTooltip";
			this.acCUModify.Execute += new System.EventHandler(this.acCUModify_Execute);
			// 
			// acRoute
			// 
			this.acRoute.CParent = this.components;
			this.acRoute.HelpTopic = "WSP_Route_AutoRoute.htm";
			this.langRes1.SetLRSable(this.acRoute, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acRoute.MappedAction = "RouteAuto_Wsp";
			this.acRoute.Name = "acRoute";
			this.acRoute.Text = "AutoRoute";
			this.acRoute.ToolTipText = "Automatic Route";
			this.acRoute.Execute += new System.EventHandler(this.acRoute_Execute);
			// 
			// acRouteCables
			// 
			this.acRouteCables.CParent = this.components;
			this.acRouteCables.HelpTopic = "WSP_Route_AutoRouteCable.htm";
			this.langRes1.SetLRSable(this.acRouteCables, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acRouteCables.MappedAction = "RouteAutoCables_Wsp";
			this.acRouteCables.Name = "acRouteCables";
			this.acRouteCables.Text = "AutoRouteCables";
			this.acRouteCables.ToolTipText = "Automatic Cable Routing";
			this.acRouteCables.Execute += new System.EventHandler(this.acRouteCable_Execute);
			// 
			// acAutoAttachParts
			// 
			this.acAutoAttachParts.CParent = this.components;
			this.langRes1.SetLRSable(this.acAutoAttachParts, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAutoAttachParts.MappedAction = "AutoAttachParts_Wsp";
			this.acAutoAttachParts.Name = "acAutoAttachParts";
			this.acAutoAttachParts.Text = "AutoAttachParts";
			this.acAutoAttachParts.ToolTipText = "AutoAttachParts";
			this.acAutoAttachParts.Execute += new System.EventHandler(this.acAutoAttachParts_Execute);
			// 
			// acRouteSemiAuto
			// 
			this.acRouteSemiAuto.CParent = this.components;
			this.acRouteSemiAuto.HelpTopic = "WSP_Route_Route_Semi-Automatic.htm";
			this.langRes1.SetLRSable(this.acRouteSemiAuto, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acRouteSemiAuto.MappedAction = "SemiRoute_Wsp";
			this.acRouteSemiAuto.Name = "acRouteSemiAuto";
			this.acRouteSemiAuto.Text = "Route SM";
			this.acRouteSemiAuto.ToolTipText = "Semi-automatic route";
			this.acRouteSemiAuto.Execute += new System.EventHandler(this.acRouteSemiAuto_Execute);
			// 
			// acRouteManual
			// 
			this.acRouteManual.CParent = this.components;
			this.acRouteManual.HelpTopic = "WSP_Route_Manual_Route.htm";
			this.langRes1.SetLRSable(this.acRouteManual, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acRouteManual.MappedAction = "RouteManual_Wsp";
			this.acRouteManual.Name = "acRouteManual";
			this.acRouteManual.Text = "Route Man";
			this.acRouteManual.ToolTipText = "Manual route";
			this.acRouteManual.Execute += new System.EventHandler(this.acRouteManual_Execute);
			// 
			// acUnroute
			// 
			this.acUnroute.CParent = this.components;
			this.acUnroute.HelpTopic = "WSP_Route_Unroute.htm";
			this.langRes1.SetLRSable(this.acUnroute, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acUnroute.MappedAction = "acUnroute_Wsp";
			this.acUnroute.Name = "acUnroute";
			this.acUnroute.Text = "UnRoute";
			this.acUnroute.ToolTipText = "Unroute selected wires";
			this.acUnroute.Execute += new System.EventHandler(this.acUnroute_Execute);
			// 
			// acExportGraphics
			// 
			this.acExportGraphics.CParent = this.components;
			this.acExportGraphics.HelpTopic = "WSP_OBJ_3D_Model_Export.htm";
			this.langRes1.SetLRSable(this.acExportGraphics, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acExportGraphics.MappedAction = "Export_Wsp";
			this.acExportGraphics.Name = "acExportGraphics";
			this.acExportGraphics.Text = "!ExportGraphics";
			this.acExportGraphics.ToolTipText = "!export graphics";
			this.acExportGraphics.Execute += new System.EventHandler(this.acExportGraphics_Execute);
			// 
			// acPlaceCable
			// 
			this.acPlaceCable.CParent = this.components;
			this.acPlaceCable.HelpTopic = "WSP_OBJ_Cable.htm";
			this.langRes1.SetLRSable(this.acPlaceCable, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceCable.MappedAction = "Place_Place_Cable_Wsp";
			this.acPlaceCable.Name = "acPlaceCable";
			this.acPlaceCable.Text = "PlaceCable";
			this.acPlaceCable.ToolTipText = "PlaceCableTooltip";
			this.acPlaceCable.Execute += new System.EventHandler(this.acPlaceCable_Execute);
			// 
			// acPlaceCableAH
			// 
			this.acPlaceCableAH.CParent = this.components;
			this.acPlaceCableAH.HelpTopic = "WSP_OBJ_Empty_Cable.htm";
			this.langRes1.SetLRSable(this.acPlaceCableAH, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceCableAH.MappedAction = "Place_CableAH_Wsp";
			this.acPlaceCableAH.Name = "acPlaceCableAH";
			this.acPlaceCableAH.Text = "Place cable AH";
			this.acPlaceCableAH.ToolTipText = "Place cable AH";
			this.acPlaceCableAH.Execute += new System.EventHandler(this.acPlaceCableAH_Execute);
			// 
			// acPlaceTie
			// 
			this.acPlaceTie.CParent = this.components;
			this.acPlaceTie.HelpTopic = "WSP_OBJ_Tie.htm";
			this.langRes1.SetLRSable(this.acPlaceTie, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceTie.MappedAction = "Place_Tie_Wsp";
			this.acPlaceTie.Name = "acPlaceTie";
			this.acPlaceTie.Text = "Place Tie";
			this.acPlaceTie.ToolTipText = "Place Tie";
			this.acPlaceTie.Execute += new System.EventHandler(this.acPlaceTie_Execute);
			// 
			// acRouteAutoSel
			// 
			this.acRouteAutoSel.CParent = this.components;
			this.acRouteAutoSel.HelpTopic = "WSP_Route_AutoRoute_Selected.htm";
			this.langRes1.SetLRSable(this.acRouteAutoSel, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acRouteAutoSel.MappedAction = "AutoRouteSelected_Wsp";
			this.acRouteAutoSel.Name = "acRouteAutoSel";
			this.acRouteAutoSel.Text = "AutoRoute selected";
			this.acRouteAutoSel.ToolTipText = "AutoRoute selected wires";
			this.acRouteAutoSel.Execute += new System.EventHandler(this.acRouteAutoSel_Execute);
			// 
			// acShowFullPAth
			// 
			this.acShowFullPAth.CParent = this.components;
			this.acShowFullPAth.HelpTopic = "WSP_ShowWholePath.htm";
			this.langRes1.SetLRSable(this.acShowFullPAth, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acShowFullPAth.MappedAction = "ShowWholePath_Wsp";
			this.acShowFullPAth.Name = "acShowFullPAth";
			this.acShowFullPAth.Text = "Fullpath";
			this.acShowFullPAth.ToolTipText = "Show whole path of wire/bundle";
			this.acShowFullPAth.Execute += new System.EventHandler(this.acShowFullPAth_Execute);
			// 
			// acPlaceSplice
			// 
			this.acPlaceSplice.CParent = this.components;
			this.acPlaceSplice.HelpTopic = "WSP_OBJ_Special_Components.htm";
			this.langRes1.SetLRSable(this.acPlaceSplice, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceSplice.MappedAction = "Place_Splice_Wsp";
			this.acPlaceSplice.Name = "acPlaceSplice";
			this.acPlaceSplice.Text = "Splice";
			this.acPlaceSplice.ToolTipText = "Place Splice";
			this.acPlaceSplice.Execute += new System.EventHandler(this.acPlaceSplice_Execute);
			// 
			// acPlaceFuse
			// 
			this.acPlaceFuse.CParent = this.components;
			this.langRes1.SetLRSable(this.acPlaceFuse, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceFuse.MappedAction = "Place_Fuse_Wsp";
			this.acPlaceFuse.Name = "acPlaceFuse";
			this.acPlaceFuse.Text = "Fuse";
			this.acPlaceFuse.ToolTipText = "Place Fuse";
			this.acPlaceFuse.Execute += new System.EventHandler(this.acPlaceFuse_Execute);
			// 
			// acPlaceLight
			// 
			this.acPlaceLight.CParent = this.components;
			this.langRes1.SetLRSable(this.acPlaceLight, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceLight.MappedAction = "Place_Light_Wsp";
			this.acPlaceLight.Name = "acPlaceLight";
			this.acPlaceLight.Text = "Light";
			this.acPlaceLight.ToolTipText = "Place Light";
			this.acPlaceLight.Execute += new System.EventHandler(this.acPlaceLight_Execute);
			// 
			// acPlaceCapacitor
			// 
			this.acPlaceCapacitor.CParent = this.components;
			this.langRes1.SetLRSable(this.acPlaceCapacitor, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceCapacitor.MappedAction = "Place_Capacitor_Wsp";
			this.acPlaceCapacitor.Name = "acPlaceCapacitor";
			this.acPlaceCapacitor.Text = "Capacitor";
			this.acPlaceCapacitor.ToolTipText = "Place Capacitor";
			this.acPlaceCapacitor.Execute += new System.EventHandler(this.acPlaceCapacitor_Execute);
			// 
			// acPlaceResistor
			// 
			this.acPlaceResistor.CParent = this.components;
			this.langRes1.SetLRSable(this.acPlaceResistor, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceResistor.MappedAction = "Place_Resistor_Wsp";
			this.acPlaceResistor.Name = "acPlaceResistor";
			this.acPlaceResistor.Text = "Resistor";
			this.acPlaceResistor.ToolTipText = "Place Resistor";
			this.acPlaceResistor.Execute += new System.EventHandler(this.acPlaceResistor_Execute);
			// 
			// acBndlPt2Pt
			// 
			this.acBndlPt2Pt.CParent = this.components;
			this.acBndlPt2Pt.HelpTopic = "WSP_Control_Point_On_Clip.htm";
			this.langRes1.SetLRSable(this.acBndlPt2Pt, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acBndlPt2Pt.MappedAction = "Move_BndlPoint_Wsp";
			this.acBndlPt2Pt.Name = "acBndlPt2Pt";
			this.acBndlPt2Pt.Text = "BundleDiameter Point to Any Point";
			this.acBndlPt2Pt.ToolTipText = "BundleDiameter Point to Any Point";
			this.acBndlPt2Pt.Execute += new System.EventHandler(this.acBndlPt2Pt_Execute);
			// 
			// acPlaceSurfProt
			// 
			this.acPlaceSurfProt.CParent = this.components;
			this.acPlaceSurfProt.HelpTopic = "WSP_OBJ_Surface_Protection.htm";
			this.langRes1.SetLRSable(this.acPlaceSurfProt, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceSurfProt.MappedAction = "Place_SF_Wsp";
			this.acPlaceSurfProt.Name = "acPlaceSurfProt";
			this.acPlaceSurfProt.Text = "Surface protection";
			this.acPlaceSurfProt.ToolTipText = "Place surface protection";
			this.acPlaceSurfProt.Execute += new System.EventHandler(this.acPlaceSurfProt_Execute);
			// 
			// acPlaceWrap
			// 
			this.acPlaceWrap.CParent = this.components;
			this.acPlaceWrap.HelpTopic = "WSP_OBJ_Wrap.htm";
			this.langRes1.SetLRSable(this.acPlaceWrap, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceWrap.MappedAction = "Place_Wrap_Wsp";
			this.acPlaceWrap.Name = "acPlaceWrap";
			this.acPlaceWrap.Text = "Wrap";
			this.acPlaceWrap.ToolTipText = "Place wrap/tape";
			this.acPlaceWrap.Execute += new System.EventHandler(this.acPlaceWrap_Execute);
			// 
			// acPlaceFlexTubing
			// 
			this.acPlaceFlexTubing.CParent = this.components;
			this.acPlaceFlexTubing.HelpTopic = "WSP_OBJ_Flexible_Tubing.htm";
			this.langRes1.SetLRSable(this.acPlaceFlexTubing, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceFlexTubing.MappedAction = "Place_FlexTub_Wsp";
			this.acPlaceFlexTubing.Name = "acPlaceFlexTubing";
			this.acPlaceFlexTubing.Text = "FlexTubing";
			this.acPlaceFlexTubing.ToolTipText = "Place flex tubing";
			this.acPlaceFlexTubing.Execute += new System.EventHandler(this.acPlaceFlexTubing_Execute);
			// 
			// acPlaceLoom
			// 
			this.acPlaceLoom.CParent = this.components;
			this.acPlaceLoom.HelpTopic = "WSP_OBJ_Loom.htm";
			this.langRes1.SetLRSable(this.acPlaceLoom, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceLoom.MappedAction = "Place_Loom_Wsp";
			this.acPlaceLoom.Name = "acPlaceLoom";
			this.acPlaceLoom.Text = "Loom";
			this.acPlaceLoom.ToolTipText = "Place Loom";
			this.acPlaceLoom.Execute += new System.EventHandler(this.acPlaceLoom_Execute);
			// 
			// acAddBundles2SFP
			// 
			this.acAddBundles2SFP.CParent = this.components;
			this.acAddBundles2SFP.HelpTopic = "WSP_Stretch_Shrink_Surface_Protection.htm";
			this.langRes1.SetLRSable(this.acAddBundles2SFP, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAddBundles2SFP.MappedAction = "StrechSFP_Wsp";
			this.acAddBundles2SFP.Name = "acAddBundles2SFP";
			this.acAddBundles2SFP.Text = "Bndl2Sfp";
			this.acAddBundles2SFP.ToolTipText = "Add selected bundle into surface protection";
			this.acAddBundles2SFP.Execute += new System.EventHandler(this.acAddBundles2SFP_Execute);
			// 
			// acRemoveBundleFromSFP
			// 
			this.acRemoveBundleFromSFP.CParent = this.components;
			this.acRemoveBundleFromSFP.HelpTopic = "WSP_Stretch_Shrink_Surface_Protection.htm";
			this.langRes1.SetLRSable(this.acRemoveBundleFromSFP, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acRemoveBundleFromSFP.MappedAction = "RemoveSFP_Wsp";
			this.acRemoveBundleFromSFP.Name = "acRemoveBundleFromSFP";
			this.acRemoveBundleFromSFP.Text = "RemoveBfSFP";
			this.acRemoveBundleFromSFP.ToolTipText = "Remove bundles from surface protection";
			this.acRemoveBundleFromSFP.Execute += new System.EventHandler(this.acRemoveBundleFromSFP_Execute);
			// 
			// acGotoWire
			// 
			this.acGotoWire.CParent = this.components;
			this.langRes1.SetLRSable(this.acGotoWire, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acGotoWire.Name = "acGotoWire";
			this.acGotoWire.Text = "GotoWire";
			this.acGotoWire.ToolTipText = "GotoWire tooltip";
			this.acGotoWire.Execute += new System.EventHandler(this.acGotoWire_Execute);
			// 
			// acConfigurations
			// 
			this.acConfigurations.CParent = this.components;
			this.acConfigurations.HelpTopic = "WSP_Electrical_Options_Switch.htm";
			this.langRes1.SetLRSable(this.acConfigurations, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acConfigurations.Name = "acConfigurations";
			this.acConfigurations.Text = "Configurations";
			this.acConfigurations.ToolTipText = "Configurations";
			this.acConfigurations.Execute += new System.EventHandler(this.acConfigurations_Execute);
			// 
			// acReplace
			// 
			this.acReplace.CParent = this.components;
			this.langRes1.SetLRSable(this.acReplace, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acReplace.MappedAction = "Replace_Wsp";
			this.acReplace.Name = "acReplace";
			this.acReplace.Text = "Replace";
			this.acReplace.ToolTipText = "Replace selected entities";
			this.acReplace.Execute += new System.EventHandler(this.acReplace_Execute);
			// 
			// acPropagateHarnessID
			// 
			this.acPropagateHarnessID.CParent = this.components;
			this.acPropagateHarnessID.Enabled = false;
			this.langRes1.SetLRSable(this.acPropagateHarnessID, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPropagateHarnessID.MappedAction = "PropagateHarness_Wsp";
			this.acPropagateHarnessID.Name = "acPropagateHarnessID";
			this.acPropagateHarnessID.Text = "PropagateHarnessID";
			this.acPropagateHarnessID.ToolTipText = "PropagateHarnessIDToolTip";
			this.acPropagateHarnessID.Execute += new System.EventHandler(this.acPropagateHarnessID_Execute);
			// 
			// acGotoPin
			// 
			this.acGotoPin.CParent = this.components;
			this.langRes1.SetLRSable(this.acGotoPin, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acGotoPin.Name = "acGotoPin";
			this.acGotoPin.Text = "GotoPin";
			this.acGotoPin.ToolTipText = "GotoPin tooltip";
			this.acGotoPin.Execute += new System.EventHandler(this.acGotoPin_Execute);
			// 
			// acReconnect
			// 
			this.acReconnect.CParent = this.components;
			this.acReconnect.HelpTopic = "WSP_Reconnect.htm";
			this.langRes1.SetLRSable(this.acReconnect, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acReconnect.MappedAction = "Reconnect_Wsp";
			this.acReconnect.Name = "acReconnect";
			this.acReconnect.Text = "Reconnect";
			this.acReconnect.ToolTipText = "Reconnect selected from selected pin";
			this.acReconnect.Execute += new System.EventHandler(this.acReconnect_Execute);
			// 
			// acCopyPath
			// 
			this.acCopyPath.CParent = this.components;
			this.acCopyPath.HelpTopic = "WSP_Copy_Paste_Path.htm";
			this.langRes1.SetLRSable(this.acCopyPath, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCopyPath.MappedAction = "CopyPath_Wsp";
			this.acCopyPath.Name = "acCopyPath";
			this.acCopyPath.Text = "Copy path";
			this.acCopyPath.ToolTipText = "Copy path from this wire";
			this.acCopyPath.Execute += new System.EventHandler(this.acCopyPath_Execute);
			// 
			// acPastePath
			// 
			this.acPastePath.CParent = this.components;
			this.acPastePath.HelpTopic = "WSP_Copy_Paste_Path.htm";
			this.langRes1.SetLRSable(this.acPastePath, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPastePath.MappedAction = "PAstePath_Wsp";
			this.acPastePath.Name = "acPastePath";
			this.acPastePath.Text = "Paste path";
			this.acPastePath.ToolTipText = "Paste previously copied path to this wire(s)";
			this.acPastePath.Execute += new System.EventHandler(this.acPastePath_Execute);
			// 
			// acMergeBundles
			// 
			this.acMergeBundles.CParent = this.components;
			this.acMergeBundles.HelpTopic = "WSP_Merge_Bundles.htm";
			this.langRes1.SetLRSable(this.acMergeBundles, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acMergeBundles.MappedAction = "Merge_bundles_Wsp";
			this.acMergeBundles.Name = "acMergeBundles";
			this.acMergeBundles.Text = "Merge";
			this.acMergeBundles.ToolTipText = "Merge selected bundles";
			this.acMergeBundles.Execute += new System.EventHandler(this.acMergeBundles_Execute);
			// 
			// acPlaceLabel
			// 
			this.acPlaceLabel.CParent = this.components;
			this.acPlaceLabel.HelpTopic = "WSP_OBJ_Label.htm";
			this.langRes1.SetLRSable(this.acPlaceLabel, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceLabel.MappedAction = "acPlaceLabel_Wsp";
			this.acPlaceLabel.Name = "acPlaceLabel";
			this.acPlaceLabel.Text = "PlaceLabel";
			this.acPlaceLabel.ToolTipText = "Place_label_tooltip";
			this.acPlaceLabel.Execute += new System.EventHandler(this.acPlaceLabel_Execute);
			// 
			// acRemoveSpecialComponent
			// 
			this.acRemoveSpecialComponent.CParent = this.components;
			this.acRemoveSpecialComponent.HelpTopic = "WSP_Remove_From_Bundle.htm";
			this.langRes1.SetLRSable(this.acRemoveSpecialComponent, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acRemoveSpecialComponent.MappedAction = "Remove_SPlice_Wsp";
			this.acRemoveSpecialComponent.Name = "acRemoveSpecialComponent";
			this.acRemoveSpecialComponent.Text = "SplOutBundle";
			this.acRemoveSpecialComponent.ToolTipText = "Remove splice from a bundle";
			this.acRemoveSpecialComponent.Execute += new System.EventHandler(this.acRemoveSpecialComponent_Execute);
			// 
			// acMeasure
			// 
			this.acMeasure.CParent = this.components;
			this.acMeasure.HelpTopic = "WSP_Measure_Distance.htm";
			this.langRes1.SetLRSable(this.acMeasure, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acMeasure.MappedAction = "Measure_Wsp";
			this.acMeasure.Name = "acMeasure";
			this.acMeasure.Text = "Measure";
			this.acMeasure.ToolTipText = "Measure distance";
			this.acMeasure.Execute += new System.EventHandler(this.acMeasure_Execute);
			// 
			// acCS2CS
			// 
			this.acCS2CS.CParent = this.components;
			this.acCS2CS.HelpTopic = "WSP_Align_Coordinate_Systems.htm";
			this.langRes1.SetLRSable(this.acCS2CS, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCS2CS.MappedAction = "Cs2CS_Wsp";
			this.acCS2CS.Name = "acCS2CS";
			this.acCS2CS.Text = "CS2CS";
			this.acCS2CS.ToolTipText = "CS2CS";
			this.acCS2CS.Execute += new System.EventHandler(this.acCS2CS_Execute);
			// 
			// acSplitBundle
			// 
			this.acSplitBundle.CParent = this.components;
			this.acSplitBundle.HelpTopic = "WSP_Split_Bundle.htm";
			this.langRes1.SetLRSable(this.acSplitBundle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acSplitBundle.MappedAction = "Split_Bundle_Wsp";
			this.acSplitBundle.Name = "acSplitBundle";
			this.acSplitBundle.Text = "Split BundleDiameter";
			this.acSplitBundle.ToolTipText = "Split selected bundle";
			this.acSplitBundle.Execute += new System.EventHandler(this.acSplitBundle_Execute);
			// 
			// acRenderQuality
			// 
			this.acRenderQuality.CParent = this.components;
			this.acRenderQuality.HelpTopic = "wsp_render_settings.htm";
			this.langRes1.SetLRSable(this.acRenderQuality, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acRenderQuality.Name = "acRenderQuality";
			this.acRenderQuality.Text = "RenderQuality";
			this.acRenderQuality.ToolTipText = "RenderQuality";
			this.acRenderQuality.Execute += new System.EventHandler(this.acRenderQuality_Execute);
			// 
			// acWorst
			// 
			this.acWorst.CParent = this.components;
			this.acWorst.HelpTopic = "wsp_render_settings.htm";
			this.langRes1.SetLRSable(this.acWorst, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acWorst.Name = "acWorst";
			this.acWorst.Text = "Worst";
			this.acWorst.ToolTipText = "Worst";
			this.acWorst.Execute += new System.EventHandler(this.acWorst_Execute);
			// 
			// acLow
			// 
			this.acLow.CParent = this.components;
			this.acLow.HelpTopic = "wsp_render_settings.htm";
			this.langRes1.SetLRSable(this.acLow, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acLow.Name = "acLow";
			this.acLow.Text = "Low";
			this.acLow.ToolTipText = "Low";
			this.acLow.Execute += new System.EventHandler(this.acLow_Execute);
			// 
			// acStandard
			// 
			this.acStandard.CParent = this.components;
			this.acStandard.HelpTopic = "wsp_render_settings.htm";
			this.langRes1.SetLRSable(this.acStandard, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acStandard.Name = "acStandard";
			this.acStandard.Text = "Low";
			this.acStandard.ToolTipText = "Low";
			this.acStandard.Execute += new System.EventHandler(this.acStandard_Execute);
			// 
			// acHigh
			// 
			this.acHigh.CParent = this.components;
			this.acHigh.HelpTopic = "wsp_render_settings.htm";
			this.langRes1.SetLRSable(this.acHigh, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acHigh.Name = "acHigh";
			this.acHigh.Text = "High";
			this.acHigh.ToolTipText = "High";
			this.acHigh.Execute += new System.EventHandler(this.acHigh_Execute);
			// 
			// acBest
			// 
			this.acBest.CParent = this.components;
			this.acBest.HelpTopic = "wsp_render_settings.htm";
			this.langRes1.SetLRSable(this.acBest, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acBest.Name = "acBest";
			this.acBest.Text = "Best";
			this.acBest.ToolTipText = "Best";
			this.acBest.Execute += new System.EventHandler(this.acBest_Execute);
			// 
			// acRenderMode
			// 
			this.acRenderMode.CParent = this.components;
			this.acRenderMode.HelpTopic = "wsp_render_settings.htm";
			this.langRes1.SetLRSable(this.acRenderMode, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acRenderMode.Name = "acRenderMode";
			this.acRenderMode.Text = "RenderMode";
			this.acRenderMode.ToolTipText = "RenderMode";
			this.acRenderMode.Execute += new System.EventHandler(this.acRenderMode_Execute);
			// 
			// acSolid
			// 
			this.acSolid.CParent = this.components;
			this.acSolid.HelpTopic = "wsp_render_settings.htm";
			this.langRes1.SetLRSable(this.acSolid, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acSolid.Name = "acSolid";
			this.acSolid.Text = "Solid";
			this.acSolid.ToolTipText = "Solid";
			this.acSolid.Execute += new System.EventHandler(this.acSolid_Execute);
			// 
			// acSolidWire
			// 
			this.acSolidWire.CParent = this.components;
			this.acSolidWire.HelpTopic = "wsp_render_settings.htm";
			this.langRes1.SetLRSable(this.acSolidWire, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acSolidWire.Name = "acSolidWire";
			this.acSolidWire.Text = "SolidWire";
			this.acSolidWire.ToolTipText = "SolidWire";
			this.acSolidWire.Execute += new System.EventHandler(this.acSolidWire_Execute);
			// 
			// acWire
			// 
			this.acWire.CParent = this.components;
			this.acWire.HelpTopic = "wsp_render_settings.htm";
			this.langRes1.SetLRSable(this.acWire, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acWire.Name = "acWire";
			this.acWire.Text = "Wire";
			this.acWire.ToolTipText = "Wire";
			this.acWire.Execute += new System.EventHandler(this.acWire_Execute);
			// 
			// acEdgeParalellity
			// 
			this.acEdgeParalellity.CParent = this.components;
			this.acEdgeParalellity.HelpTopic = "WSP_Edge_Parallelism.htm";
			this.langRes1.SetLRSable(this.acEdgeParalellity, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acEdgeParalellity.MappedAction = "Edge2Edge_Wsp";
			this.acEdgeParalellity.Name = "acEdgeParalellity";
			this.acEdgeParalellity.Text = "EdgeParalellity";
			this.acEdgeParalellity.ToolTipText = "Create edge paralellity";
			this.acEdgeParalellity.Execute += new System.EventHandler(this.acEdgeParalellity_Execute);
			// 
			// acPoint2Point
			// 
			this.acPoint2Point.CParent = this.components;
			this.acPoint2Point.HelpTopic = "WSP_Place_Point_To_Point.htm";
			this.langRes1.SetLRSable(this.acPoint2Point, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPoint2Point.MappedAction = "Point2Point_Wsp";
			this.acPoint2Point.Name = "acPoint2Point";
			this.acPoint2Point.Text = "Point2Point";
			this.acPoint2Point.ToolTipText = "Place point on point";
			this.acPoint2Point.Execute += new System.EventHandler(this.acPoint2Point_Execute);
			// 
			// acImportConnNAmes
			// 
			this.acImportConnNAmes.CParent = this.components;
			this.acImportConnNAmes.HelpTopic = "WSP_OBJ_Importing_Connector_Names.htm";
			this.langRes1.SetLRSable(this.acImportConnNAmes, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acImportConnNAmes.MappedAction = "Import_CNames_Wsp";
			this.acImportConnNAmes.Name = "acImportConnNAmes";
			this.acImportConnNAmes.Text = "Import connector names";
			this.acImportConnNAmes.ToolTipText = "Import connector names";
			this.acImportConnNAmes.Execute += new System.EventHandler(this.acImportConnNAmes_Execute);
			// 
			// acExportWPD
			// 
			this.acExportWPD.CParent = this.components;
			this.langRes1.SetLRSable(this.acExportWPD, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acExportWPD.MappedAction = "Import_CNames_Wsp";
			this.acExportWPD.Name = "acExportWPD";
			this.acExportWPD.Text = "Export wire processing data";
			this.acExportWPD.ToolTipText = "Export wire processing data";
			this.acExportWPD.Execute += new System.EventHandler(this.acExportWPD_Execute);
			// 
			// acRepeatTie
			// 
			this.acRepeatTie.CParent = this.components;
			this.acRepeatTie.HelpTopic = "WSP_Repeat_Tie.htm";
			this.langRes1.SetLRSable(this.acRepeatTie, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acRepeatTie.MappedAction = "Repeat_Tie_Wsp";
			this.acRepeatTie.Name = "acRepeatTie";
			this.acRepeatTie.Text = "RepeatTie";
			this.acRepeatTie.ToolTipText = "RepeatTie";
			this.acRepeatTie.Execute += new System.EventHandler(this.acRepeatTie_Execute);
			// 
			// acCreateReport
			// 
			this.acCreateReport.CParent = this.components;
			this.langRes1.SetLRSable(this.acCreateReport, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCreateReport.Name = "acCreateReport";
			this.acCreateReport.Text = "CreateReport";
			this.acCreateReport.ToolTipText = "CreateReportTooltip";
			this.acCreateReport.Execute += new System.EventHandler(this.acCreateReport_Execute);
			// 
			// acPlace3DAnnotation
			// 
			this.acPlace3DAnnotation.CParent = this.components;
			this.acPlace3DAnnotation.HelpTopic = "WSP_OBJ_Annotation.htm";
			this.langRes1.SetLRSable(this.acPlace3DAnnotation, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlace3DAnnotation.MappedAction = "Place_Annot_Wsp";
			this.acPlace3DAnnotation.Name = "acPlace3DAnnotation";
			this.acPlace3DAnnotation.Text = "Place Annotation";
			this.acPlace3DAnnotation.ToolTipText = "Place Annotation on selected object";
			this.acPlace3DAnnotation.Execute += new System.EventHandler(this.acPlace3DAnnotation_Execute);
			// 
			// acShowHideCS
			// 
			this.acShowHideCS.CParent = this.components;
			this.langRes1.SetLRSable(this.acShowHideCS, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acShowHideCS.MappedAction = "ShowCoordiateSystemHandles_Wsp";
			this.acShowHideCS.Name = "acShowHideCS";
			this.acShowHideCS.Text = "Show/Hide Coordinate Systems";
			this.acShowHideCS.ToolTipText = "Show/Hide Coordinate Systems";
			this.acShowHideCS.Execute += new System.EventHandler(this.acShowHideCS_Execute);
			// 
			// acShowHideCPs
			// 
			this.acShowHideCPs.CParent = this.components;
			this.langRes1.SetLRSable(this.acShowHideCPs, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acShowHideCPs.MappedAction = "acShowHideCPs_Wsp";
			this.acShowHideCPs.Name = "acShowHideCPs";
			this.acShowHideCPs.Text = "Show/Hide Control Points";
			this.acShowHideCPs.ToolTipText = "Show/Hide Control Points";
			this.acShowHideCPs.Execute += new System.EventHandler(this.acShowHideCPs_Execute);
			// 
			// acCmdPlaceFlatCable
			// 
			this.acCmdPlaceFlatCable.CParent = this.components;
			this.acCmdPlaceFlatCable.HelpTopic = "WSP_OBJ_Flat_Cable.htm";
			this.langRes1.SetLRSable(this.acCmdPlaceFlatCable, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCmdPlaceFlatCable.MappedAction = "Place_FlatCable_Wsp";
			this.acCmdPlaceFlatCable.Name = "acCmdPlaceFlatCable";
			this.acCmdPlaceFlatCable.Text = "PlaceFlatCable";
			this.acCmdPlaceFlatCable.ToolTipText = "PlaceFlatCable";
			this.acCmdPlaceFlatCable.Execute += new System.EventHandler(this.acCmdPlaceFlatCable_Execute);
			// 
			// acPlaceDummyPin
			// 
			this.acPlaceDummyPin.CParent = this.components;
			this.langRes1.SetLRSable(this.acPlaceDummyPin, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceDummyPin.MappedAction = "Place_DummyPin_Wsp";
			this.acPlaceDummyPin.Name = "acPlaceDummyPin";
			this.acPlaceDummyPin.Text = "Place Dummy Pin";
			this.acPlaceDummyPin.ToolTipText = "Place Dummy Pin";
			this.acPlaceDummyPin.Execute += new System.EventHandler(this.acPlaceDummyPin_Execute);
			// 
			// acPlaceBraidedSleeve
			// 
			this.acPlaceBraidedSleeve.CParent = this.components;
			this.acPlaceBraidedSleeve.HelpTopic = "WSP_OBJ_Braided_Sleeve.htm";
			this.langRes1.SetLRSable(this.acPlaceBraidedSleeve, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceBraidedSleeve.MappedAction = "acPlaceBraidedSleeve_Wsp";
			this.acPlaceBraidedSleeve.Name = "acPlaceBraidedSleeve";
			this.acPlaceBraidedSleeve.Text = "PlaceBraidedSleeve";
			this.acPlaceBraidedSleeve.ToolTipText = "PlaceBraidedSleeve";
			this.acPlaceBraidedSleeve.Execute += new System.EventHandler(this.acPlaceBraidedSleeve_Execute);
			// 
			// acPlaceShrinkTubing
			// 
			this.acPlaceShrinkTubing.CParent = this.components;
			this.acPlaceShrinkTubing.HelpTopic = "WSP_OBJ_Shrink_Tubing.htm";
			this.langRes1.SetLRSable(this.acPlaceShrinkTubing, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceShrinkTubing.MappedAction = "acPlaceShrinkTubing_Wsp";
			this.acPlaceShrinkTubing.Name = "acPlaceShrinkTubing";
			this.acPlaceShrinkTubing.Text = "PlaceShrinkTubing";
			this.acPlaceShrinkTubing.ToolTipText = "PlaceShrinkTubing";
			this.acPlaceShrinkTubing.Execute += new System.EventHandler(this.acPLaceShrinkTubing_Execute);
			// 
			// acAdd2Bmk
			// 
			this.acAdd2Bmk.CParent = this.components;
			this.langRes1.SetLRSable(this.acAdd2Bmk, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAdd2Bmk.MappedAction = "Add_2_BMK_Wsp";
			this.acAdd2Bmk.Name = "acAdd2Bmk";
			this.acAdd2Bmk.Text = "Add to bookmarks";
			this.acAdd2Bmk.ToolTipText = "Add selected item to bookmarks";
			this.acAdd2Bmk.Execute += new System.EventHandler(this.acAdd2Bmk_Execute);
			// 
			// acPlaceAssembly
			// 
			this.acPlaceAssembly.CParent = this.components;
			this.acPlaceAssembly.HelpTopic = "WSP_OBJ_Assembly.htm";
			this.langRes1.SetLRSable(this.acPlaceAssembly, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceAssembly.MappedAction = "Place_ASM_Wsp";
			this.acPlaceAssembly.Name = "acPlaceAssembly";
			this.acPlaceAssembly.Text = "PlaceAssembly";
			this.acPlaceAssembly.ToolTipText = "PlaceAssembly";
			this.acPlaceAssembly.Execute += new System.EventHandler(this.acPlaceAssembly_Execute);
			// 
			// acConfigurationRefresh
			// 
			this.acConfigurationRefresh.CParent = this.components;
			this.acConfigurationRefresh.HelpTopic = "WSP_Electrical_Options_Switch.htm";
			this.langRes1.SetLRSable(this.acConfigurationRefresh, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acConfigurationRefresh.Name = "acConfigurationRefresh";
			this.acConfigurationRefresh.Text = "ConfigurationRefresh";
			this.acConfigurationRefresh.ToolTipText = "ConfigurationRefresh";
			this.acConfigurationRefresh.Execute += new System.EventHandler(this.acConfigurationRefresh_Execute);
			// 
			// acPlaceNGPart
			// 
			this.acPlaceNGPart.CParent = this.components;
			this.acPlaceNGPart.HelpTopic = "WSP_OBJ_Non_Graphics.htm";
			this.langRes1.SetLRSable(this.acPlaceNGPart, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceNGPart.MappedAction = "Place_NGPart_Wsp";
			this.acPlaceNGPart.Name = "acPlaceNGPart";
			this.acPlaceNGPart.Text = "PlaceNGPart";
			this.acPlaceNGPart.ToolTipText = "PlaceNGPart";
			this.acPlaceNGPart.Execute += new System.EventHandler(this.acPlaceNGPart_Execute);
			// 
			// acPlaceGraphicalAccessory
			// 
			this.acPlaceGraphicalAccessory.CParent = this.components;
			this.acPlaceGraphicalAccessory.HelpTopic = "WSP_OBJ_GraphicalAccessory.htm";
			this.langRes1.SetLRSable(this.acPlaceGraphicalAccessory, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceGraphicalAccessory.MappedAction = "Place_GraphicalAccessory_Wsp";
			this.acPlaceGraphicalAccessory.Name = "acPlaceGraphicalAccessory";
			this.acPlaceGraphicalAccessory.Text = "PlaceGraphicalAccessory";
			this.acPlaceGraphicalAccessory.ToolTipText = "PlaceGraphicalAccessory";
			this.acPlaceGraphicalAccessory.Execute += new System.EventHandler(this.acPlaceGraphicalAccessory_Execute);
			// 
			// acDeactivateWire
			// 
			this.acDeactivateWire.CParent = this.components;
			this.langRes1.SetLRSable(this.acDeactivateWire, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acDeactivateWire.Name = "acDeactivateWire";
			this.acDeactivateWire.Text = "Deactivate Wire";
			this.acDeactivateWire.ToolTipText = "Deactivate Wire";
			this.acDeactivateWire.Execute += new System.EventHandler(this.acDeactivateWire_Execute);
			// 
			// acActivateWire
			// 
			this.acActivateWire.CParent = this.components;
			this.langRes1.SetLRSable(this.acActivateWire, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acActivateWire.Name = "acActivateWire";
			this.acActivateWire.Text = "Activate Wire";
			this.acActivateWire.ToolTipText = "Activate Wire";
			this.acActivateWire.Execute += new System.EventHandler(this.acActivateWire_Execute);
			// 
			// acAddRPPin
			// 
			this.acAddRPPin.CParent = this.components;
			this.langRes1.SetLRSable(this.acAddRPPin, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAddRPPin.Name = "acAddRPPin";
			this.acAddRPPin.Text = "##";
			this.acAddRPPin.ToolTipText = "##";
			this.acAddRPPin.Execute += new System.EventHandler(this.acAddRPPin_Execute);
			// 
			// acAddRPWire
			// 
			this.acAddRPWire.CParent = this.components;
			this.langRes1.SetLRSable(this.acAddRPWire, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAddRPWire.Name = "acAddRPWire";
			this.acAddRPWire.Text = "##";
			this.acAddRPWire.ToolTipText = "##";
			this.acAddRPWire.Execute += new System.EventHandler(this.acAddRPWire_Execute);
			// 
			// acPattern
			// 
			this.acPattern.CParent = this.components;
			this.acPattern.HelpTopic = "WSP_PatternCreating.htm";
			this.langRes1.SetLRSable(this.acPattern, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPattern.MappedAction = "acPattern_Wsp";
			this.acPattern.Name = "acPattern";
			this.acPattern.Text = "Pattern";
			this.acPattern.ToolTipText = "Create a pattern of parts";
			this.acPattern.Execute += new System.EventHandler(this.acPattern_Execute);
			// 
			// acConstraint
			// 
			this.acConstraint.CParent = this.components;
			this.acConstraint.HelpTopic = "WSP_Constraints_Create.htm";
			this.langRes1.SetLRSable(this.acConstraint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acConstraint.Name = "acConstraint";
			this.acConstraint.Text = "#Add Constraint";
			this.acConstraint.ToolTipText = "#Creates constraint between selected occurrences";
			this.acConstraint.Execute += new System.EventHandler(this.acContraint_Execute);
			// 
			// acCreateNailboard
			// 
			this.acCreateNailboard.CParent = this.components;
			this.langRes1.SetLRSable(this.acCreateNailboard, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCreateNailboard.Name = "acCreateNailboard";
			this.acCreateNailboard.Text = "CreateNailboard";
			this.acCreateNailboard.ToolTipText = "CreateNailboardTooltip";
			this.acCreateNailboard.Execute += new System.EventHandler(this.acCreateNailboard_Execute);
			// 
			// acCreateCableDrawing
			// 
			this.acCreateCableDrawing.CParent = this.components;
			this.langRes1.SetLRSable(this.acCreateCableDrawing, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCreateCableDrawing.Name = "acCreateCableDrawing";
			this.acCreateCableDrawing.Text = "CreateCableDrawing";
			this.acCreateCableDrawing.ToolTipText = "CreateCableDrawingTooltip";
			this.acCreateCableDrawing.Execute += new System.EventHandler(this.acCreateCableDrawing_Execute);
			// 
			// acCECreate
			// 
			this.acCECreate.CParent = this.components;
			this.acCECreate.HelpTopic = "WSP_Complex_Entity_Overview.htm";
			this.langRes1.SetLRSable(this.acCECreate, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCECreate.MappedAction = "CECreate_Wsp";
			this.acCECreate.Name = "acCECreate";
			this.acCECreate.Text = "CreateComplexEntity";
			this.acCECreate.ToolTipText = "CreateComplexEntityTooltip";
			this.acCECreate.Execute += new System.EventHandler(this.acCreateCE_Execute);
			// 
			// acCEAddOcc
			// 
			this.acCEAddOcc.CParent = this.components;
			this.acCEAddOcc.HelpTopic = "WSP_Complex_Entity_Adding_Objects.htm";
			this.langRes1.SetLRSable(this.acCEAddOcc, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCEAddOcc.MappedAction = "CEAddOcc_Wsp";
			this.acCEAddOcc.Name = "acCEAddOcc";
			this.acCEAddOcc.Text = "AddOccurrenceToComplexEntity";
			this.acCEAddOcc.ToolTipText = "AddOccurrenceToComplexEntityTooltip";
			this.acCEAddOcc.Execute += new System.EventHandler(this.acCEAddOcc_Execute);
			// 
			// acCERemoveOcc
			// 
			this.acCERemoveOcc.CParent = this.components;
			this.acCERemoveOcc.HelpTopic = "WSP_Complex_Entity_Removing_Objects.htm";
			this.langRes1.SetLRSable(this.acCERemoveOcc, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCERemoveOcc.MappedAction = "CERemOcc_Wsp";
			this.acCERemoveOcc.Name = "acCERemoveOcc";
			this.acCERemoveOcc.Text = "RemoveOccurrenceFromComplexEntity";
			this.acCERemoveOcc.ToolTipText = "RemoveOccurrenceFromComplexEntityTooltip";
			this.acCERemoveOcc.Execute += new System.EventHandler(this.acCERemoveOcc_Execute);
			// 
			// acCEModify
			// 
			this.acCEModify.CParent = this.components;
			this.langRes1.SetLRSable(this.acCEModify, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCEModify.Name = "acCEModify";
			this.acCEModify.Text = "ModifyComplexEntity";
			this.acCEModify.ToolTipText = "ModifyComplexEntityTooltip";
			this.acCEModify.Execute += new System.EventHandler(this.acCEModify_Execute);
			// 
			// acCEImport
			// 
			this.acCEImport.CParent = this.components;
			this.acCEImport.HelpTopic = "WSP_Complex_Entity_Import.htm";
			this.langRes1.SetLRSable(this.acCEImport, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCEImport.MappedAction = "CEImport_Wsp";
			this.acCEImport.Name = "acCEImport";
			this.acCEImport.Text = "ImportComplexEntity";
			this.acCEImport.ToolTipText = "ImportComplexEntityTooltip";
			this.acCEImport.Execute += new System.EventHandler(this.acCEImport_Execute);
			// 
			// acCEExport
			// 
			this.acCEExport.CParent = this.components;
			this.acCEExport.HelpTopic = "WSP_Complex_Entity_Export.htm";
			this.langRes1.SetLRSable(this.acCEExport, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acCEExport.MappedAction = "CEExport_Wsp";
			this.acCEExport.Name = "acCEExport";
			this.acCEExport.Text = "ExportComplexEntity";
			this.acCEExport.ToolTipText = "ExportComplexEntityTooltip";
			this.acCEExport.Execute += new System.EventHandler(this.acCEExport_Execute);
			// 
			// acImportImage
			// 
			this.acImportImage.CParent = this.components;
			this.acImportImage.HelpTopic = "WSP_OBJ_Import_Image.htm";
			this.langRes1.SetLRSable(this.acImportImage, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acImportImage.MappedAction = "ImportImage_Wsp";
			this.acImportImage.Name = "acImportImage";
			this.acImportImage.Text = "#ImportImage";
			this.acImportImage.ToolTipText = "#ImportImage";
			this.acImportImage.Execute += new System.EventHandler(this.acImportImage_Execute);
			// 
			// acPlaceRPWire
			// 
			this.acPlaceRPWire.CParent = this.components;
			this.acPlaceRPWire.HelpTopic = "RP_Parts.htm";
			this.langRes1.SetLRSable(this.acPlaceRPWire, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceRPWire.MappedAction = "PlaceRPWire_Wsp";
			this.acPlaceRPWire.Name = "acPlaceRPWire";
			this.acPlaceRPWire.Text = "PlaceRPWire";
			this.acPlaceRPWire.ToolTipText = "PlaceRPWireTooltip";
			this.acPlaceRPWire.Execute += new System.EventHandler(this.acPlaceRPWire_Execute);
			// 
			// acPlaceRPCable
			// 
			this.acPlaceRPCable.CParent = this.components;
			this.acPlaceRPCable.HelpTopic = "RP_Parts.htm";
			this.langRes1.SetLRSable(this.acPlaceRPCable, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceRPCable.MappedAction = "PlaceRPCable_Wsp";
			this.acPlaceRPCable.Name = "acPlaceRPCable";
			this.acPlaceRPCable.Text = "PlaceRPCable";
			this.acPlaceRPCable.ToolTipText = "PlaceRPCableTooltip";
			this.acPlaceRPCable.Execute += new System.EventHandler(this.acPlaceRPCable_Execute);
			// 
			// acPlaceRPFCable
			// 
			this.acPlaceRPFCable.CParent = this.components;
			this.acPlaceRPFCable.HelpTopic = "RP_Parts.htm";
			this.langRes1.SetLRSable(this.acPlaceRPFCable, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceRPFCable.MappedAction = "PlaceRPFCable_Wsp";
			this.acPlaceRPFCable.Name = "acPlaceRPFCable";
			this.acPlaceRPFCable.Text = "PlaceRPFCable";
			this.acPlaceRPFCable.ToolTipText = "PlaceRPFCableTooltip";
			this.acPlaceRPFCable.Execute += new System.EventHandler(this.acPlaceRPFCable_Execute);
			// 
			// acPlaceRPConnector
			// 
			this.acPlaceRPConnector.CParent = this.components;
			this.acPlaceRPConnector.HelpTopic = "RP_Parts.htm";
			this.langRes1.SetLRSable(this.acPlaceRPConnector, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceRPConnector.MappedAction = "PlaceRPConn_Wsp";
			this.acPlaceRPConnector.Name = "acPlaceRPConnector";
			this.acPlaceRPConnector.Text = "PlaceRPConnector";
			this.acPlaceRPConnector.ToolTipText = "PlaceRPConnectorTooltip";
			this.acPlaceRPConnector.Execute += new System.EventHandler(this.acPlaceRPConnector_Execute);
			// 
			// acPlaceRPSplice
			// 
			this.acPlaceRPSplice.CParent = this.components;
			this.acPlaceRPSplice.HelpTopic = "RP_Parts.htm";
			this.langRes1.SetLRSable(this.acPlaceRPSplice, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceRPSplice.MappedAction = "PlaceRPSplice_Wsp";
			this.acPlaceRPSplice.Name = "acPlaceRPSplice";
			this.acPlaceRPSplice.Text = "PlaceRPSplice";
			this.acPlaceRPSplice.ToolTipText = "PlaceRPSpliceTooltip";
			this.acPlaceRPSplice.Execute += new System.EventHandler(this.acPlaceRPSplice_Execute);
			// 
			// acPlaceRPLight
			// 
			this.acPlaceRPLight.CParent = this.components;
			this.acPlaceRPLight.HelpTopic = "RP_Parts.htm";
			this.langRes1.SetLRSable(this.acPlaceRPLight, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceRPLight.MappedAction = "PlaceRPLight_Wsp";
			this.acPlaceRPLight.Name = "acPlaceRPLight";
			this.acPlaceRPLight.Text = "PlaceRPLight";
			this.acPlaceRPLight.ToolTipText = "PlaceRPLightTooltip";
			this.acPlaceRPLight.Execute += new System.EventHandler(this.acPlaceRPLight_Execute);
			// 
			// acPlaceRPResistor
			// 
			this.acPlaceRPResistor.CParent = this.components;
			this.acPlaceRPResistor.HelpTopic = "RP_Parts.htm";
			this.langRes1.SetLRSable(this.acPlaceRPResistor, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceRPResistor.MappedAction = "PlaceRPResistor_Wsp";
			this.acPlaceRPResistor.Name = "acPlaceRPResistor";
			this.acPlaceRPResistor.Text = "PlaceRPResistor";
			this.acPlaceRPResistor.ToolTipText = "PlaceRPResistorTooltip";
			this.acPlaceRPResistor.Execute += new System.EventHandler(this.acPlaceRPResistor_Execute);
			// 
			// acPlaceRPCapacitor
			// 
			this.acPlaceRPCapacitor.CParent = this.components;
			this.acPlaceRPCapacitor.HelpTopic = "RP_Parts.htm";
			this.langRes1.SetLRSable(this.acPlaceRPCapacitor, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceRPCapacitor.MappedAction = "PlaceRPCapacitor_Wsp";
			this.acPlaceRPCapacitor.Name = "acPlaceRPCapacitor";
			this.acPlaceRPCapacitor.Text = "PlaceRPCapacitor";
			this.acPlaceRPCapacitor.ToolTipText = "PlaceRPCapacitorTooltip";
			this.acPlaceRPCapacitor.Execute += new System.EventHandler(this.acPlaceRPCapacitor_Execute);
			// 
			// acPlaceRPFuse
			// 
			this.acPlaceRPFuse.CParent = this.components;
			this.acPlaceRPFuse.HelpTopic = "RP_Parts.htm";
			this.langRes1.SetLRSable(this.acPlaceRPFuse, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceRPFuse.MappedAction = "PlaceRPFuse_Wsp";
			this.acPlaceRPFuse.Name = "acPlaceRPFuse";
			this.acPlaceRPFuse.Text = "PlaceRPFuse";
			this.acPlaceRPFuse.ToolTipText = "PlaceRPFuseTooltip";
			this.acPlaceRPFuse.Execute += new System.EventHandler(this.acPlaceRPFuse_Execute);
			// 
			// acPlaceRPSpecialComponent
			// 
			this.acPlaceRPSpecialComponent.CParent = this.components;
			this.acPlaceRPSpecialComponent.HelpTopic = "RP_Parts.htm";
			this.langRes1.SetLRSable(this.acPlaceRPSpecialComponent, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceRPSpecialComponent.Name = "acPlaceRPSpecialComponent";
			this.acPlaceRPSpecialComponent.Text = "PlaceRPSpecialComponent";
			this.acPlaceRPSpecialComponent.ToolTipText = "PlaceRPSpecialComponentTooltip";
			// 
			// acPlaceMultiPinSeal
			// 
			this.acPlaceMultiPinSeal.CParent = this.components;
			this.acPlaceMultiPinSeal.HelpTopic = "WSP_OBJ_MPSeal.htm";
			this.langRes1.SetLRSable(this.acPlaceMultiPinSeal, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceMultiPinSeal.MappedAction = "PlaceMPSeal_Wsp";
			this.acPlaceMultiPinSeal.Name = "acPlaceMultiPinSeal";
			this.acPlaceMultiPinSeal.Text = "PlaceMultiPinSeal";
			this.acPlaceMultiPinSeal.ToolTipText = "acPlaceMultiPinSeal_tooltip";
			this.acPlaceMultiPinSeal.Execute += new System.EventHandler(this.acPlaceMultiPinSeal_Execute);
			// 
			// acQuadatoImport
			// 
			this.acQuadatoImport.CParent = this.components;
			this.langRes1.SetLRSable(this.acQuadatoImport, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acQuadatoImport.MappedAction = "QuadatoImport_Wsp";
			this.acQuadatoImport.Name = "acPlatformImport";
			this.acQuadatoImport.Text = "QUADATO Import";
			this.acQuadatoImport.ToolTipText = "QUADATO Import command";
			this.acQuadatoImport.Execute += new System.EventHandler(this.acQuadatoImport_Execute);
			// 
			// acP8Export
			// 
			this.acP8Export.CParent = this.components;
			this.langRes1.SetLRSable(this.acP8Export, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acP8Export.MappedAction = "P8Export_Wsp";
			this.acP8Export.Name = "acPlatformExport";
			this.acP8Export.Text = "P8 Export";
			this.acP8Export.ToolTipText = "P8 Export";
			this.acP8Export.Execute += new System.EventHandler(this.acP8Export_Execute);
			// 
			// acAuxCS
			// 
			this.acAuxCS.CParent = this.components;
			this.acAuxCS.HelpTopic = "WSP_OBJ_AuxObjects.htm";
			this.langRes1.SetLRSable(this.acAuxCS, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAuxCS.Name = "acAuxCS";
			this.acAuxCS.Text = "AuxCS";
			this.acAuxCS.ToolTipText = "AuxCS";
			this.acAuxCS.Execute += new System.EventHandler(this.acAuxCS_Execute);
			// 
			// acAuxLine
			// 
			this.acAuxLine.CParent = this.components;
			this.acAuxLine.HelpTopic = "nlb_free_line.htm";
			this.langRes1.SetLRSable(this.acAuxLine, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAuxLine.Name = "acAuxLine";
			this.acAuxLine.Text = "acAuxLine";
			this.acAuxLine.ToolTipText = "acAuxLine";
			this.acAuxLine.Execute += new System.EventHandler(this.acAuxLine_Execute);
			// 
			// acAuxPoint
			// 
			this.acAuxPoint.CParent = this.components;
			this.acAuxPoint.HelpTopic = "nlb_free_point.htm";
			this.langRes1.SetLRSable(this.acAuxPoint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAuxPoint.Name = "acAuxPoint";
			this.acAuxPoint.Text = "AuxPoint";
			this.acAuxPoint.ToolTipText = "AuxPoint";
			this.acAuxPoint.Execute += new System.EventHandler(this.acAuxPoint_Execute);
			// 
			// acAuxPlane
			// 
			this.acAuxPlane.CParent = this.components;
			this.acAuxPlane.HelpTopic = "WSP_OBJ_AuxObjects.htm";
			this.langRes1.SetLRSable(this.acAuxPlane, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAuxPlane.Name = "acAuxPlane";
			this.acAuxPlane.Text = "AuxPlane";
			this.acAuxPlane.ToolTipText = "AuxPlane";
			this.acAuxPlane.Execute += new System.EventHandler(this.acAuxPlane_Execute);
			// 
			// acShowP8
			// 
			this.acShowP8.CParent = this.components;
			this.langRes1.SetLRSable(this.acShowP8, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acShowP8.Name = "acShowPlatform";
			this.acShowP8.Text = "#P8 Data exchange";
			this.acShowP8.ToolTipText = "#P8 Data exchange tooltip";
			this.acShowP8.Execute += new System.EventHandler(this.acShowP8_Execute);
			// 
			// acUpdatePartsFromLibrary
			// 
			this.acUpdatePartsFromLibrary.CParent = this.components;
			this.langRes1.SetLRSable(this.acUpdatePartsFromLibrary, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acUpdatePartsFromLibrary.MappedAction = "acUpdatePartsFromLibrary";
			this.acUpdatePartsFromLibrary.Name = "acUpdatePartsFromLibrary";
			this.acUpdatePartsFromLibrary.Text = "#Update parts from library";
			this.acUpdatePartsFromLibrary.ToolTipText = "#Update parts from library";
			this.acUpdatePartsFromLibrary.Execute += new System.EventHandler(this.acUpdatePartsFromLibrary_Execute);
			// 
			// acInsertAuxObjects
			// 
			this.acInsertAuxObjects.CParent = this.components;
			this.langRes1.SetLRSable(this.acInsertAuxObjects, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acInsertAuxObjects.Name = "acInsertAuxObjects";
			this.acInsertAuxObjects.Text = "InsertAuxObjects";
			// 
			// acPlaceLoop
			// 
			this.acPlaceLoop.CParent = this.components;
			this.acPlaceLoop.HelpTopic = "WSP_OBJ_Loop.htm";
			this.langRes1.SetLRSable(this.acPlaceLoop, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acPlaceLoop.MappedAction = "Place_Loop_Wsp";
			this.acPlaceLoop.Name = "acPlaceLoop";
			this.acPlaceLoop.Text = "Loop";
			this.acPlaceLoop.ToolTipText = "Place Loom";
			this.acPlaceLoop.Execute += new System.EventHandler(this.acPlaceLoop_Execute);
			// 
			// acAddWireTerminalGraph
			// 
			this.acAddWireTerminalGraph.CParent = this.components;
			this.langRes1.SetLRSable(this.acAddWireTerminalGraph, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acAddWireTerminalGraph.MappedAction = "Place_WireTerminalGr_Wsp";
			this.acAddWireTerminalGraph.Name = "acAddWireTerminalGraph";
			this.acAddWireTerminalGraph.Text = "AddWireTerminalGraph";
			this.acAddWireTerminalGraph.ToolTipText = "AddWireTerminalGraphTooltip";
			this.acAddWireTerminalGraph.Execute += new System.EventHandler(this.acAddWireTerminalGraph_Execute);
			// 
			// acWireTerminalMenu
			// 
			this.acWireTerminalMenu.CParent = this.components;
			this.langRes1.SetLRSable(this.acWireTerminalMenu, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acWireTerminalMenu.Name = "acWireTerminalMenu";
			this.acWireTerminalMenu.Text = "WireTerminalMenu";
			this.acWireTerminalMenu.ToolTipText = "WireTerminalMe";
			// 
			// dCITask
			// 
			this.alpBaseLC.SetAction(this.dCITask, null);
			this.dCITask.Control = this.pDCTasks;
			this.langRes1.SetLRSable(this.dCITask, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.dCITask.Name = "dCITask";
			this.dCITask.Text = "Task";
			this.dCITask.VisibleChanged += new System.EventHandler(this.dCITask_VisibleChanged);
			// 
			// pDCTasks
			// 
			this.pDCTasks.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pDCTasks.DisabledBackColor = System.Drawing.Color.Empty;
			this.pDCTasks.Location = new System.Drawing.Point(3, 23);
			this.langRes1.SetLRSable(this.pDCTasks, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.pDCTasks.Name = "pDCTasks";
			this.pDCTasks.Size = new System.Drawing.Size(184, 186);
			this.pDCTasks.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pDCTasks.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pDCTasks.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pDCTasks.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pDCTasks.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.pDCTasks.Style.GradientAngle = 90;
			this.pDCTasks.TabIndex = 0;
			// 
			// dCiP8ContainerItem
			// 
			this.alpBaseLC.SetAction(this.dCiP8ContainerItem, null);
			this.dCiP8ContainerItem.Control = this.pDcP8Container;
			this.langRes1.SetLRSable(this.dCiP8ContainerItem, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.dCiP8ContainerItem.Name = "dCiP8ContainerItem";
			this.dCiP8ContainerItem.Text = "P8 Data Exchange";
			this.dCiP8ContainerItem.VisibleChanged += new System.EventHandler(this.dCiP8ContainerItem_VisibleChanged);
			// 
			// pDcP8Container
			// 
			this.pDcP8Container.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pDcP8Container.DisabledBackColor = System.Drawing.Color.Empty;
			this.pDcP8Container.Location = new System.Drawing.Point(3, 23);
			this.langRes1.SetLRSable(this.pDcP8Container, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.pDcP8Container.Name = "pDcP8Container";
			this.pDcP8Container.Size = new System.Drawing.Size(184, 186);
			this.pDcP8Container.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pDcP8Container.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pDcP8Container.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pDcP8Container.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pDcP8Container.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.pDcP8Container.Style.GradientAngle = 90;
			this.pDcP8Container.TabIndex = 1;
			// 
			// toolTip1
			// 
			this.toolTip1.AutomaticDelay = 0;
			this.langRes1.SetLRSable(this.toolTip1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.toolTip1.UseAnimation = false;
			this.toolTip1.UseFading = false;
			// 
			// acTSAddTerminal
			// 
			this.acTSAddTerminal.CParent = this.components;
			this.langRes1.SetLRSable(this.acTSAddTerminal, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acTSAddTerminal.MappedAction = "TSAddTerminal_Wsp";
			this.acTSAddTerminal.Name = "acTSAddTerminal";
			this.acTSAddTerminal.Text = "AddTerminalToTerminalStrip";
			this.acTSAddTerminal.ToolTipText = "AddTerminalToTerminalStripTooltip";
			this.acTSAddTerminal.Execute += new System.EventHandler(this.acTSAddTerminal_Execute);
			// 
			// acTSRemoveTerminal
			// 
			this.acTSRemoveTerminal.CParent = this.components;
			this.langRes1.SetLRSable(this.acTSRemoveTerminal, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.acTSRemoveTerminal.MappedAction = "TSRemoveTerminal_Wsp";
			this.acTSRemoveTerminal.Name = "acTSRemoveTerminal";
			this.acTSRemoveTerminal.Text = "RemoveTerminalFromTerminalStrip";
			this.acTSRemoveTerminal.ToolTipText = "RemoveTerminalFromTerminalStripTooltip";
			this.acTSRemoveTerminal.Execute += new System.EventHandler(this.acTSRemoveTerminal_Execute);
			// 
			// ctrl3Dwnd
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.Name = "ctrl3Dwnd";
			this.Size = new System.Drawing.Size(402, 237);
			((System.ComponentModel.ISupportInitialize)(this.barProperties)).EndInit();
			this.barProperties.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
			this.ResumeLayout(false);

		}
    #endregion
  }  
}
