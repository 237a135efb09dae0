using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.Common;
using LrsSystem = QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Studio.Forms
{
  public partial class StudioApp : BaseApp
  {
    private void InitializeViewAndFileMenus()
    {
      biProjStructure.Name = "biProjStructure";
      biProjStructure.Text = "Project Structure";
      biProjStructure.Tooltip = "Show project structure";
      alpFront.SetAction(biCloseProject, acCloseProject);
      biCloseProject.ImageIndex = 28;
      biCloseProject.Name = "biCloseProject";
      biCloseProject.Text = "Close project";
      biCloseProject.Tooltip = "Close whole project";
      alpFront.SetAction(buttonItem5, acCloseProject);
      buttonItem5.ImageIndex = 28;
      buttonItem5.Name = "buttonItem5";
      buttonItem5.Text = "Close project";
      buttonItem5.Tooltip = "Close whole project";
      alpFront.SetAction(btnPoint, null);
      btnPoint.ImageIndex = 30;
      langRes1.SetLRSable(btnPoint, LrsSystem.LRSOption.SelfAndChildren);
      btnPoint.Name = "btnPoint";
      btnPoint.Tag = "@AddPoint";
      btnPoint.Text = "Point";
      alpFront.SetAction(btnLine, null);
      btnLine.BeginGroup = true;
      btnLine.ImageIndex = 31;
      langRes1.SetLRSable(btnLine, LrsSystem.LRSOption.SelfAndChildren);
      btnLine.Name = "btnLine";
      btnLine.Tag = "@AddLine";
      btnLine.Text = "Line";
      alpFront.SetAction(btnPolyline, null);
      btnPolyline.ImageIndex = 32;
      langRes1.SetLRSable(btnPolyline, LrsSystem.LRSOption.SelfAndChildren);
      btnPolyline.Name = "btnPolyline";
      btnPolyline.Tag = "@AddPolyline";
      btnPolyline.Text = "Polyline";
      alpFront.SetAction(btnSpline, null);
      btnSpline.ImageIndex = 33;
      langRes1.SetLRSable(btnSpline, LrsSystem.LRSOption.SelfAndChildren);
      btnSpline.Name = "btnSpline";
      btnSpline.Tag = "@AddSpline";
      btnSpline.Text = "Spline";
      alpFront.SetAction(btnRectangle, null);
      btnRectangle.ImageIndex = 34;
      langRes1.SetLRSable(btnRectangle, LrsSystem.LRSOption.SelfAndChildren);
      btnRectangle.Name = "btnRectangle";
      btnRectangle.Tag = "@AddRectangle";
      btnRectangle.Text = "Rectangle";
      alpFront.SetAction(btnGrid, null);
      btnGrid.ImageIndex = 35;
      langRes1.SetLRSable(btnGrid, LrsSystem.LRSOption.SelfAndChildren);
      btnGrid.Name = "btnGrid";
      btnGrid.Tag = "@AddGrid";
      btnGrid.Text = "Grid";
      alpFront.SetAction(btnPolygon, null);
      btnPolygon.ImageIndex = 36;
      langRes1.SetLRSable(btnPolygon, LrsSystem.LRSOption.SelfAndChildren);
      btnPolygon.Name = "btnPolygon";
      btnPolygon.Tag = "@AddPolygon";
      btnPolygon.Text = "Polygon";
      alpFront.SetAction(btnCircle3, null);
      btnCircle3.BeginGroup = true;
      btnCircle3.ImageIndex = 37;
      langRes1.SetLRSable(btnCircle3, LrsSystem.LRSOption.SelfAndChildren);
      btnCircle3.Name = "btnCircle3";
      btnCircle3.Tag = "@AddCircle3";
      btnCircle3.Text = "Circle3";
      alpFront.SetAction(btnCircleR, null);
      btnCircleR.ImageIndex = 38;
      langRes1.SetLRSable(btnCircleR, LrsSystem.LRSOption.SelfAndChildren);
      btnCircleR.Name = "btnCircleR";
      btnCircleR.Tag = "@AddCircleR";
      btnCircleR.Text = "CircleR";
      alpFront.SetAction(btnEllipse3, null);
      btnEllipse3.ImageIndex = 39;
      langRes1.SetLRSable(btnEllipse3, LrsSystem.LRSOption.SelfAndChildren);
      btnEllipse3.Name = "btnEllipse3";
      btnEllipse3.Tag = "@AddEllipse3";
      btnEllipse3.Text = "Ellipse3";
      alpFront.SetAction(btnEllipseR, null);
      btnEllipseR.ImageIndex = 40;
      langRes1.SetLRSable(btnEllipseR, LrsSystem.LRSOption.SelfAndChildren);
      btnEllipseR.Name = "btnEllipseR";
      btnEllipseR.Tag = "@AddEllipseR";
      btnEllipseR.Text = "EllipseR";
      alpFront.SetAction(btnArc3, null);
      btnArc3.ImageIndex = 41;
      langRes1.SetLRSable(btnArc3, LrsSystem.LRSOption.SelfAndChildren);
      btnArc3.Name = "btnArc3";
      btnArc3.Tag = "@AddArc3";
      btnArc3.Text = "Arc3";
      alpFront.SetAction(btnArcR, null);
      btnArcR.ImageIndex = 42;
      langRes1.SetLRSable(btnArcR, LrsSystem.LRSOption.SelfAndChildren);
      btnArcR.Name = "btnArcR";
      btnArcR.Tag = "@AddArcR";
      btnArcR.Text = "ArcR";
      alpFront.SetAction(btnTable, null);
      btnTable.BeginGroup = true;
      btnTable.ImageIndex = 43;
      langRes1.SetLRSable(btnTable, LrsSystem.LRSOption.SelfAndChildren);
      btnTable.Name = "btnTable";
      btnTable.Tag = "@AddTable";
      btnTable.Text = "Table";
      alpFront.SetAction(btnText, null);
      btnText.ImageIndex = 44;
      langRes1.SetLRSable(btnText, LrsSystem.LRSOption.SelfAndChildren);
      btnText.Name = "btnText";
      btnText.Tag = "@AddText";
      btnText.Text = "Text";
      alpFront.SetAction(btnAnnotation, null);
      btnAnnotation.ImageIndex = 45;
      langRes1.SetLRSable(btnAnnotation, LrsSystem.LRSOption.SelfAndChildren);
      btnAnnotation.Name = "btnAnnotation";
      btnAnnotation.Tag = "@AddAnnotation";
      btnAnnotation.Text = "Annotation";
      alpFront.SetAction(btnBringFront, null);
      btnBringFront.BeginGroup = true;
      btnBringFront.ImageIndex = 48;
      langRes1.SetLRSable(btnBringFront, LrsSystem.LRSOption.SelfAndChildren);
      btnBringFront.Name = "btnBringFront";
      btnBringFront.Tag = "@BringFront";
      btnBringFront.Text = "Front";
      alpFront.SetAction(btnBringForward, null);
      btnBringForward.ImageIndex = 49;
      langRes1.SetLRSable(btnBringForward, LrsSystem.LRSOption.SelfAndChildren);
      btnBringForward.Name = "btnBringForward";
      btnBringForward.Tag = "@BringForward";
      btnBringForward.Text = "Forward";
      alpFront.SetAction(btnSendBackward, null);
      btnSendBackward.ImageIndex = 50;
      langRes1.SetLRSable(btnSendBackward, LrsSystem.LRSOption.SelfAndChildren);
      btnSendBackward.Name = "btnSendBackward";
      btnSendBackward.Tag = "@SendBackward";
      btnSendBackward.Text = "Backward";
      alpFront.SetAction(btnSendBack, null);
      btnSendBack.ImageIndex = 51;
      langRes1.SetLRSable(btnSendBack, LrsSystem.LRSOption.SelfAndChildren);
      btnSendBack.Name = "btnSendBack";
      btnSendBack.Tag = "@SendBack";
      btnSendBack.Text = "Back";
      alpFront.SetAction(btnCmd2DTranslate, null);
      btnCmd2DTranslate.ImageIndex = 106;
      langRes1.SetLRSable(btnCmd2DTranslate, LrsSystem.LRSOption.SelfAndChildren);
      btnCmd2DTranslate.Name = "btnCmd2DTranslate";
      btnCmd2DTranslate.Tag = "@2DTranslate";
      btnCmd2DTranslate.Text = "2DTranslate";
      alpFront.SetAction(btnCmd2DBasic, null);
      btnCmd2DBasic.ImageIndex = 3;
      langRes1.SetLRSable(btnCmd2DBasic, LrsSystem.LRSOption.SelfAndChildren);
      btnCmd2DBasic.Name = "btnCmd2DBasic";
      btnCmd2DBasic.Tag = "@2DBasic";
      btnCmd2DBasic.Text = "Basic";
      alpFront.SetAction(btnCmd2DRotate, null);
      btnCmd2DRotate.ImageIndex = 107;
      langRes1.SetLRSable(btnCmd2DRotate, LrsSystem.LRSOption.SelfAndChildren);
      btnCmd2DRotate.Name = "btnCmd2DRotate";
      btnCmd2DRotate.Tag = "@2DRotate";
      btnCmd2DRotate.Text = "2DRotate";
      alpFront.SetAction(btnCmd2DScale, null);
      btnCmd2DScale.ImageIndex = 108;
      langRes1.SetLRSable(btnCmd2DScale, LrsSystem.LRSOption.SelfAndChildren);
      btnCmd2DScale.Name = "btnCmd2DScale";
      btnCmd2DScale.Tag = "@2DScale";
      btnCmd2DScale.Text = "2DScale";
      alpFront.SetAction(btnCmdD3DPlaceControlPoint, null);
      btnCmdD3DPlaceControlPoint.ImageIndex = 59;
      langRes1.SetLRSable(btnCmdD3DPlaceControlPoint, LrsSystem.LRSOption.SelfAndChildren);
      btnCmdD3DPlaceControlPoint.Name = "btnCmdD3DPlaceControlPoint";
      btnCmdD3DPlaceControlPoint.Tag = "@btnCmdD3DPlaceControlPoint";
      btnCmdD3DPlaceControlPoint.Text = "CtrlPnt";
      alpFront.SetAction(mnView, null);
      langRes1.SetLRSable(mnView, LrsSystem.LRSOption.SelfAndChildren);
      mnView.Name = nameof (mnView);
      mnView.SubItems.AddRange(new BaseItem[30]
      {
        mnProjStructure,
        mnHighlight,
        mnShowFullPath,
        mnShowsCS3D,
        mnShowsCPs3D,
        mn2DBendRadiusHighlight,
        mnHiddenSelectMode,
        mnIsolationMode,
        mnFitScene3D,
        mnZoom2Area3D,
        mnVZoomto,
        mn2DFitToArea,
        mn2DFitBcgrnd,
        mnAddCurrentView,
        mnViewISO,
        mnViewRight,
        mnViewLeft,
        mnViewRear,
        mnViewFront,
        mnViewTop,
        mnViewBottom,
        mnRenderQuality,
        mnRenderMode,
        mn2DDrawFree,
        mn2DDrawKeypoints,
        mn2DDrawHiddenGrid,
        mn2DDrawFreeGrid,
        mn2DDrawVisibleGrid,
        mnWindows,
        mnVFullScreen
      });
      mnView.Tag = "$View";
      mnView.Text = "View";
      alpFront.SetAction(mnProjStructure, acProjStructure);
      mnProjStructure.ImageIndex = 27;
      mnProjStructure.Name = "mnProjStructure";
      mnProjStructure.Text = "Project Structure";
      mnProjStructure.Tooltip = "Show project structure";
      alpFront.SetAction(mnHighlight, null);
      mnHighlight.BeginGroup = true;
      mnHighlight.ImageIndex = 100;
      langRes1.SetLRSable(mnHighlight, LrsSystem.LRSOption.SelfOnly);
      mnHighlight.Name = "mnHighlight";
      mnHighlight.Tag = "@Highlight";
      mnHighlight.Text = "Highlight";
      alpFront.SetAction(mnShowFullPath, null);
      mnShowFullPath.ImageIndex = 113;
      langRes1.SetLRSable(mnShowFullPath, LrsSystem.LRSOption.SelfOnly);
      mnShowFullPath.Name = "mnShowFullPath";
      mnShowFullPath.Tag = "@showFullPath";
      mnShowFullPath.Text = "ShowFullP";
      alpFront.SetAction(mnShowsCS3D, null);
      mnShowsCS3D.ImageIndex = 144;
      langRes1.SetLRSable(mnShowsCS3D, LrsSystem.LRSOption.SelfOnly);
      mnShowsCS3D.Name = "mnShowsCS3D";
      mnShowsCS3D.Tag = "@ShowsCS3D";
      mnShowsCS3D.Text = "mnShowsCS3D";
      alpFront.SetAction(mnShowsCPs3D, null);
      mnShowsCPs3D.ImageIndex = 145;
      langRes1.SetLRSable(mnShowsCPs3D, LrsSystem.LRSOption.SelfOnly);
      mnShowsCPs3D.Name = "mnShowsCPs3D";
      mnShowsCPs3D.Tag = "@ShowsCPs3D";
      mnShowsCPs3D.Text = "mnShowsCPs3D";
      alpFront.SetAction(mn2DBendRadiusHighlight, null);
      mn2DBendRadiusHighlight.ImageIndex = 137;
      langRes1.SetLRSable(mn2DBendRadiusHighlight, LrsSystem.LRSOption.SelfOnly);
      mn2DBendRadiusHighlight.Name = "mn2DBendRadiusHighlight";
      mn2DBendRadiusHighlight.Tag = "@bendRadiusCheck";
      mn2DBendRadiusHighlight.Text = "BendRadius";
      mn2DBendRadiusHighlight.Tooltip = "Bend radius check";
      alpFront.SetAction(mnHiddenSelectMode, null);
      mnHiddenSelectMode.BeginGroup = true;
      mnHiddenSelectMode.ImageIndex = 214;
      langRes1.SetLRSable(mnHiddenSelectMode, LrsSystem.LRSOption.SelfAndChildren);
      mnHiddenSelectMode.Name = "mnHiddenSelectMode";
      mnHiddenSelectMode.Tag = "@HiddenSelectMode";
      mnHiddenSelectMode.Text = "HiddenSelectMode";
      alpFront.SetAction(mnIsolationMode, null);
      mnIsolationMode.ImageIndex = 215;
      langRes1.SetLRSable(mnIsolationMode, LrsSystem.LRSOption.SelfAndChildren);
      mnIsolationMode.Name = "mnIsolationMode";
      mnIsolationMode.Tag = "@IsolationMode";
      mnIsolationMode.Text = "IsolationMode";
      alpFront.SetAction(mnFitScene3D, null);
      mnFitScene3D.ImageIndex = 19;
      langRes1.SetLRSable(mnFitScene3D, LrsSystem.LRSOption.SelfOnly);
      mnFitScene3D.Name = "mnFitScene3D";
      mnFitScene3D.Tag = "@FitScene";
      mnFitScene3D.Text = "FitScene";
      alpFront.SetAction(mnZoom2Area3D, null);
      mnZoom2Area3D.ImageIndex = 20;
      langRes1.SetLRSable(mnZoom2Area3D, LrsSystem.LRSOption.SelfOnly);
      mnZoom2Area3D.Name = "mnZoom2Area3D";
      mnZoom2Area3D.Tag = "@btnViewZoom2Area";
      mnZoom2Area3D.Text = "btnViewZoom2Area";
      alpFront.SetAction(mnVZoomto, null);
      mnVZoomto.ImageIndex = 172;
      langRes1.SetLRSable(mnVZoomto, LrsSystem.LRSOption.SelfAndChildren);
      mnVZoomto.Name = "mnVZoomto";
      mnVZoomto.Tag = "@Zoomto";
      mnVZoomto.Text = "Zoom to";
      alpFront.SetAction(mn2DFitToArea, null);
      mn2DFitToArea.ImageIndex = 20;
      langRes1.SetLRSable(mn2DFitToArea, LrsSystem.LRSOption.SelfOnly);
      mn2DFitToArea.Name = "mn2DFitToArea";
      mn2DFitToArea.Tag = "@FitToArea";
      mn2DFitToArea.Text = "FitToArea";
      alpFront.SetAction(mn2DFitBcgrnd, null);
      mn2DFitBcgrnd.ImageIndex = 52;
      langRes1.SetLRSable(mn2DFitBcgrnd, LrsSystem.LRSOption.SelfOnly);
      mn2DFitBcgrnd.Name = "mn2DFitBcgrnd";
      mn2DFitBcgrnd.Tag = "@FitBackgrnd";
      mn2DFitBcgrnd.Text = "FitBcgrnd";
      alpFront.SetAction(mnAddCurrentView, null);
      mnAddCurrentView.BeginGroup = true;
      mnAddCurrentView.ImageIndex = 168;
      langRes1.SetLRSable(mnAddCurrentView, LrsSystem.LRSOption.SelfAndChildren);
      mnAddCurrentView.Name = "mnAddCurrentView";
      mnAddCurrentView.Tag = "@biSaveView";
      mnAddCurrentView.Text = "Add current view";
      alpFront.SetAction(mnViewISO, null);
      mnViewISO.ImageIndex = 14;
      langRes1.SetLRSable(mnViewISO, LrsSystem.LRSOption.SelfOnly);
      mnViewISO.Name = "mnViewISO";
      mnViewISO.Tag = "@btnViewIso";
      mnViewISO.Text = "!viewISO";
      alpFront.SetAction(mnViewRight, null);
      mnViewRight.ImageIndex = 17;
      langRes1.SetLRSable(mnViewRight, LrsSystem.LRSOption.SelfOnly);
      mnViewRight.Name = "mnViewRight";
      mnViewRight.Tag = "@btnViewRight";
      mnViewRight.Text = "buttonItem1";
      alpFront.SetAction(mnViewLeft, null);
      mnViewLeft.ImageIndex = 15;
      langRes1.SetLRSable(mnViewLeft, LrsSystem.LRSOption.SelfOnly);
      mnViewLeft.Name = "mnViewLeft";
      mnViewLeft.Tag = "@btnViewLeft";
      mnViewLeft.Text = "buttonItem2";
      alpFront.SetAction(mnViewRear, null);
      mnViewRear.ImageIndex = 16;
      langRes1.SetLRSable(mnViewRear, LrsSystem.LRSOption.SelfOnly);
      mnViewRear.Name = "mnViewRear";
      mnViewRear.Tag = "@btnViewRear";
      mnViewRear.Text = "btnBraidedSleeve";
      alpFront.SetAction(mnViewFront, null);
      mnViewFront.ImageIndex = 13;
      langRes1.SetLRSable(mnViewFront, LrsSystem.LRSOption.SelfOnly);
      mnViewFront.Name = "mnViewFront";
      mnViewFront.Tag = "@btnViewFront";
      mnViewFront.Text = "btnPlaceShringTube";
      alpFront.SetAction(mnViewTop, null);
      mnViewTop.ImageIndex = 18;
      langRes1.SetLRSable(mnViewTop, LrsSystem.LRSOption.SelfOnly);
      mnViewTop.Name = "mnViewTop";
      mnViewTop.Tag = "@btnViewTop";
      mnViewTop.Text = "buttonItem6";
      alpFront.SetAction(mnViewBottom, null);
      mnViewBottom.ImageIndex = 12;
      langRes1.SetLRSable(mnViewBottom, LrsSystem.LRSOption.SelfOnly);
      mnViewBottom.Name = "mnViewBottom";
      mnViewBottom.Tag = "@btnViewBottom";
      mnViewBottom.Text = "btnImport3DGraphics";
      alpFront.SetAction(mnRenderQuality, null);
      mnRenderQuality.BeginGroup = true;
      mnRenderQuality.ImageIndex = 129;
      langRes1.SetLRSable(mnRenderQuality, LrsSystem.LRSOption.SelfOnly);
      mnRenderQuality.Name = "mnRenderQuality";
      mnRenderQuality.SubItems.AddRange(new BaseItem[5]
      {
        mnBest,
        mnHigh,
        mnStandard,
        mnLow,
        mnWorst
      });
      mnRenderQuality.Tag = "@btnRenderQuality";
      mnRenderQuality.Text = "Quality";
      alpFront.SetAction(mnBest, null);
      mnBest.ImageIndex = 127;
      langRes1.SetLRSable(mnBest, LrsSystem.LRSOption.SelfAndChildren);
      mnBest.Name = "mnBest";
      mnBest.Tag = "@btnBest";
      mnBest.Text = "Best";
      alpFront.SetAction(mnHigh, null);
      mnHigh.ImageIndex = 128;
      langRes1.SetLRSable(mnHigh, LrsSystem.LRSOption.SelfAndChildren);
      mnHigh.Name = "mnHigh";
      mnHigh.Tag = "@btnHigh";
      mnHigh.Text = "High";
      alpFront.SetAction(mnStandard, null);
      mnStandard.ImageIndex = 129;
      langRes1.SetLRSable(mnStandard, LrsSystem.LRSOption.SelfAndChildren);
      mnStandard.Name = "mnStandard";
      mnStandard.Tag = "@btnStandard";
      mnStandard.Text = "Standard";
      alpFront.SetAction(mnLow, null);
      mnLow.ImageIndex = 130;
      langRes1.SetLRSable(mnLow, LrsSystem.LRSOption.SelfAndChildren);
      mnLow.Name = "mnLow";
      mnLow.Tag = "@btnLow";
      mnLow.Text = "Low";
      alpFront.SetAction(mnWorst, null);
      mnWorst.ImageIndex = 131;
      langRes1.SetLRSable(mnWorst, LrsSystem.LRSOption.SelfAndChildren);
      mnWorst.Name = "mnWorst";
      mnWorst.Tag = "@btnWorst";
      mnWorst.Text = "Worst";
      alpFront.SetAction(mnRenderMode, null);
      mnRenderMode.ImageIndex = 132;
      langRes1.SetLRSable(mnRenderMode, LrsSystem.LRSOption.SelfOnly);
      mnRenderMode.Name = "mnRenderMode";
      mnRenderMode.SubItems.AddRange(new BaseItem[3]
      {
        mnSolid,
        mnSolidWire,
        mnWireFrame
      });
      mnRenderMode.Tag = "@btnRenderMode";
      mnRenderMode.Text = "Render Mode";
      alpFront.SetAction(mnSolid, null);
      mnSolid.ImageIndex = 132;
      langRes1.SetLRSable(mnSolid, LrsSystem.LRSOption.SelfAndChildren);
      mnSolid.Name = "mnSolid";
      mnSolid.Tag = "@btnSolid";
      mnSolid.Text = "Solid";
      alpFront.SetAction(mnSolidWire, null);
      mnSolidWire.ImageIndex = 133;
      langRes1.SetLRSable(mnSolidWire, LrsSystem.LRSOption.SelfAndChildren);
      mnSolidWire.Name = "mnSolidWire";
      mnSolidWire.Tag = "@btnSolidWire";
      mnSolidWire.Text = "Solid + Wire";
      alpFront.SetAction(mnWireFrame, null);
      mnWireFrame.ImageIndex = 134;
      langRes1.SetLRSable(mnWireFrame, LrsSystem.LRSOption.SelfAndChildren);
      mnWireFrame.Name = "mnWireFrame";
      mnWireFrame.Tag = "@btnWire";
      mnWireFrame.Text = "Wire";
      alpFront.SetAction(mn2DDrawFree, null);
      mn2DDrawFree.BeginGroup = true;
      mn2DDrawFree.ImageIndex = 53;
      langRes1.SetLRSable(mn2DDrawFree, LrsSystem.LRSOption.SelfOnly);
      mn2DDrawFree.Name = "mn2DDrawFree";
      mn2DDrawFree.Tag = "@DrawFree";
      mn2DDrawFree.Text = "Free";
      alpFront.SetAction(mn2DDrawKeypoints, null);
      mn2DDrawKeypoints.ImageIndex = 54;
      langRes1.SetLRSable(mn2DDrawKeypoints, LrsSystem.LRSOption.SelfOnly);
      mn2DDrawKeypoints.Name = "mn2DDrawKeypoints";
      mn2DDrawKeypoints.Tag = "@DrawKeypoints";
      mn2DDrawKeypoints.Text = "Keypoints";
      alpFront.SetAction(mn2DDrawHiddenGrid, null);
      mn2DDrawHiddenGrid.ImageIndex = 55;
      langRes1.SetLRSable(mn2DDrawHiddenGrid, LrsSystem.LRSOption.SelfOnly);
      mn2DDrawHiddenGrid.Name = "mn2DDrawHiddenGrid";
      mn2DDrawHiddenGrid.Tag = "@DrawHiddenGrid";
      mn2DDrawHiddenGrid.Text = "HiddenGrid";
      alpFront.SetAction(mn2DDrawFreeGrid, null);
      mn2DDrawFreeGrid.ImageIndex = 56;
      langRes1.SetLRSable(mn2DDrawFreeGrid, LrsSystem.LRSOption.SelfOnly);
      mn2DDrawFreeGrid.Name = "mn2DDrawFreeGrid";
      mn2DDrawFreeGrid.Tag = "@DrawFreeGrid";
      mn2DDrawFreeGrid.Text = "FreeGrid";
      alpFront.SetAction(mn2DDrawVisibleGrid, null);
      mn2DDrawVisibleGrid.ImageIndex = 57;
      langRes1.SetLRSable(mn2DDrawVisibleGrid, LrsSystem.LRSOption.SelfOnly);
      mn2DDrawVisibleGrid.Name = "mn2DDrawVisibleGrid";
      mn2DDrawVisibleGrid.Tag = "@DrawVisibleGrid";
      mn2DDrawVisibleGrid.Text = "VisibleGrid";
      alpFront.SetAction(mnWindows, null);
      mnWindows.BeginGroup = true;
      langRes1.SetLRSable(mnWindows, LrsSystem.LRSOption.SelfAndChildren);
      mnWindows.Name = "mnWindows";
      mnWindows.SubItems.AddRange(new BaseItem[6]
      {
        mnVProperites,
        mnVTaskList,
        mnVCmd,
        mnViewViews,
        mnViewCompareResult,
        mnViewP8Tasks
      });
      mnWindows.Tag = "$win";
      mnWindows.Text = "windows";
      alpFront.SetAction(mnVProperites, null);
      langRes1.SetLRSable(mnVProperites, LrsSystem.LRSOption.SelfOnly);
      mnVProperites.Name = "mnVProperites";
      mnVProperites.Tag = "@view_show_properties";
      mnVProperites.Text = "buttonItem1";
      alpFront.SetAction(mnVTaskList, null);
      langRes1.SetLRSable(mnVTaskList, LrsSystem.LRSOption.SelfOnly);
      mnVTaskList.Name = "mnVTaskList";
      mnVTaskList.Tag = "@view_show_tasklist";
      mnVTaskList.Text = "buttonItem2";
      alpFront.SetAction(mnVCmd, null);
      langRes1.SetLRSable(mnVCmd, LrsSystem.LRSOption.SelfAndChildren);
      mnVCmd.Name = "mnVCmd";
      mnVCmd.Tag = "@view_show_cmd";
      mnVCmd.Text = "Show Command";
      alpFront.SetAction(mnViewViews, null);
      langRes1.SetLRSable(mnViewViews, LrsSystem.LRSOption.SelfAndChildren);
      mnViewViews.Name = "mnViewViews";
      mnViewViews.Tag = "@ViewViews";
      mnViewViews.Text = "#View views";
      alpFront.SetAction(mnViewCompareResult, null);
      langRes1.SetLRSable(mnViewCompareResult, LrsSystem.LRSOption.SelfAndChildren);
      mnViewCompareResult.Name = "mnViewCompareResult";
      mnViewCompareResult.Tag = "@ViewCompareResult";
      mnViewCompareResult.Text = "#View Compare Result";
      alpFront.SetAction(mnViewP8Tasks, null);
      langRes1.SetLRSable(mnViewP8Tasks, LrsSystem.LRSOption.SelfAndChildren);
      mnViewP8Tasks.Name = "mnViewP8Tasks";
      mnViewP8Tasks.Tag = "@ViewP8Tasks";
      mnViewP8Tasks.Text = "#P8 Import";
      mnViewP8Tasks.Tooltip = "#P8 Import tooltip";
      alpFront.SetAction(mnVFullScreen, acFullScreen);
      mnVFullScreen.Name = "mnVFullScreen";
      mnVFullScreen.Text = "Full Screen";
      mnVFullScreen.Tooltip = "Full Screen  [F11]";
      alpFront.SetAction(mnFile, null);
      langRes1.SetLRSable(mnFile, LrsSystem.LRSOption.SelfAndChildren);
      mnFile.Name = nameof (mnFile);
      mnFile.SubItems.AddRange(new BaseItem[34]
      {
        mnNewProj,
        mnOpenProj,
        mnClearHistory,
        mnSave,
        mnSaveAll,
        mnSaveAs,
        mnSaveAsPrjTempl,
        mnSaveAsDesignerTempl,
        mnSaveAsDrawingTempl,
        mnSaveAsRepTempl,
        mnCloseAll,
        mnCloseProject,
        mnCompareTo,
        mnCreateNailboard,
        mnCreateCableDrawing,
        mnuManageNailboard,
        mnCreateReport,
        mnSaveAsWorkspace,
        mn3DExportGraphics,
        mn2DExportGraphics,
        mnExportReport,
        mnReportExternally,
        mnExportWPD,
        mnImportConnectors,
        mnImportWires,
        mnImportBundles,
        mnTImportCNames,
        mnFP8Import,
        mnFP8Export,
        mnPrint,
        mnBackupProject,
        mnRestoreProject,
        mnCleanUpCache,
        mnFExit
      });
      mnFile.Text = "File";
      alpFront.SetAction(mnNewProj, null);
      mnNewProj.ImageIndex = 150;
      langRes1.SetLRSable(mnNewProj, LrsSystem.LRSOption.SelfOnly);
      mnNewProj.Name = "mnNewProj";
      mnNewProj.Tag = "@NewProj";
      mnNewProj.Text = "New";
      mnNewProj.Tooltip = "New project";
      alpFront.SetAction(mnOpenProj, null);
      mnOpenProj.ImageIndex = 151;
      langRes1.SetLRSable(mnOpenProj, LrsSystem.LRSOption.SelfOnly);
      mnOpenProj.Name = "mnOpenProj";
      mnOpenProj.Tag = "@OpenProj";
      mnOpenProj.Text = "Open";
      mnOpenProj.Tooltip = "Open project";
      alpFront.SetAction(mnClearHistory, null);
      langRes1.SetLRSable(mnClearHistory, LrsSystem.LRSOption.SelfOnly);
      mnClearHistory.Name = "mnClearHistory";
      mnClearHistory.Tag = "@ClearHist";
      mnClearHistory.Text = "Clear history";
      mnClearHistory.Tooltip = "Clear history";
      alpFront.SetAction(mnSave, null);
      mnSave.ImageIndex = 23;
      langRes1.SetLRSable(mnSave, LrsSystem.LRSOption.SelfOnly);
      mnSave.Name = "mnSave";
      mnSave.Tag = "@pSave";
      mnSave.Text = "mnSave";
      alpFront.SetAction(mnSaveAll, acSaveAll);
      mnSaveAll.Enabled = false;
      mnSaveAll.ImageIndex = 24;
      mnSaveAll.Name = "mnSaveAll";
      mnSaveAll.Text = "Save all";
      mnSaveAll.Tooltip = "Save all";
      alpFront.SetAction(mnSaveAs, null);
      langRes1.SetLRSable(mnSaveAs, LrsSystem.LRSOption.SelfOnly);
      mnSaveAs.Name = "mnSaveAs";
      mnSaveAs.Tag = "@mnSaveAs";
      mnSaveAs.Text = "SaveAs";
      alpFront.SetAction(mnSaveAsPrjTempl, null);
      langRes1.SetLRSable(mnSaveAsPrjTempl, LrsSystem.LRSOption.SelfOnly);
      mnSaveAsPrjTempl.Name = "mnSaveAsPrjTempl";
      mnSaveAsPrjTempl.Tag = "@SaveAsPrjTempl";
      mnSaveAsPrjTempl.Text = "SaveAsPrjTempl";
      alpFront.SetAction(mnSaveAsDesignerTempl, null);
      langRes1.SetLRSable(mnSaveAsDesignerTempl, LrsSystem.LRSOption.SelfOnly);
      mnSaveAsDesignerTempl.Name = "mnSaveAsDesignerTempl";
      mnSaveAsDesignerTempl.Tag = "@SaveAsDesignerTempl";
      mnSaveAsDesignerTempl.Text = "Save As Template";
      alpFront.SetAction(mnSaveAsDrawingTempl, null);
      langRes1.SetLRSable(mnSaveAsDrawingTempl, LrsSystem.LRSOption.SelfOnly);
      mnSaveAsDrawingTempl.Name = "mnSaveAsDrawingTempl";
      mnSaveAsDrawingTempl.Tag = "@SaveAsDrawingTempl";
      mnSaveAsDrawingTempl.Text = "Save As Template";
      alpFront.SetAction(mnSaveAsRepTempl, null);
      langRes1.SetLRSable(mnSaveAsRepTempl, LrsSystem.LRSOption.SelfOnly);
      mnSaveAsRepTempl.Name = "mnSaveAsRepTempl";
      mnSaveAsRepTempl.Tag = "@SaveAsRepTempl";
      mnSaveAsRepTempl.Text = "Save As Template";
      alpFront.SetAction(mnCloseAll, acCloseAll);
      mnCloseAll.BeginGroup = true;
      mnCloseAll.Enabled = false;
      mnCloseAll.ImageIndex = 29;
      mnCloseAll.Name = "mnCloseAll";
      mnCloseAll.Text = "Close All";
      mnCloseAll.Tooltip = "Close All";
      alpFront.SetAction(mnCloseProject, acCloseProject);
      mnCloseProject.ImageIndex = 28;
      mnCloseProject.Name = "mnCloseProject";
      mnCloseProject.Text = "Close project";
      mnCloseProject.Tooltip = "Close whole project";
      alpFront.SetAction(mnCompareTo, null);
      mnCompareTo.ImageIndex = 220;
      langRes1.SetLRSable(mnCompareTo, LrsSystem.LRSOption.SelfAndChildren);
      mnCompareTo.Name = "mnCompareTo";
      mnCompareTo.Tag = "@CompareTo";
      mnCompareTo.Text = "Compare to";
      alpFront.SetAction(mnCreateNailboard, null);
      mnCreateNailboard.BeginGroup = true;
      mnCreateNailboard.ImageIndex = 175;
      langRes1.SetLRSable(mnCreateNailboard, LrsSystem.LRSOption.SelfOnly);
      mnCreateNailboard.Name = "mnCreateNailboard";
      mnCreateNailboard.Tag = "@CreateNailboard";
      mnCreateNailboard.Text = "mnCreateNailboard";
      alpFront.SetAction(mnCreateCableDrawing, null);
      mnCreateCableDrawing.ImageIndex = 227;
      langRes1.SetLRSable(mnCreateCableDrawing, LrsSystem.LRSOption.SelfOnly);
      mnCreateCableDrawing.Name = "mnCreateCableDrawing";
      mnCreateCableDrawing.Tag = "@CreateCableDrawing";
      mnCreateCableDrawing.Text = "mnCreateCableDrawing";
      alpFront.SetAction(mnuManageNailboard, null);
      langRes1.SetLRSable(mnuManageNailboard, LrsSystem.LRSOption.SelfAndChildren);
      mnuManageNailboard.Name = "mnuManageNailboard";
      mnuManageNailboard.Tag = "@ManageNailboard";
      mnuManageNailboard.Text = "buttonItem8";
      alpFront.SetAction(mnCreateReport, null);
      mnCreateReport.ImageIndex = 146;
      langRes1.SetLRSable(mnCreateReport, LrsSystem.LRSOption.SelfOnly);
      mnCreateReport.Name = "mnCreateReport";
      mnCreateReport.Tag = "@CreateReport";
      mnCreateReport.Text = "mnCreateReport";
      alpFront.SetAction(mnSaveAsWorkspace, null);
      mnSaveAsWorkspace.ImageIndex = 186;
      langRes1.SetLRSable(mnSaveAsWorkspace, LrsSystem.LRSOption.SelfOnly);
      mnSaveAsWorkspace.Name = "mnSaveAsWorkspace";
      mnSaveAsWorkspace.Tag = "@SaveAsWorkspace";
      mnSaveAsWorkspace.Text = "SaveAsWorkspace";
      alpFront.SetAction(mn3DExportGraphics, null);
      mn3DExportGraphics.BeginGroup = true;
      mn3DExportGraphics.ImageIndex = 79;
      langRes1.SetLRSable(mn3DExportGraphics, LrsSystem.LRSOption.SelfOnly);
      mn3DExportGraphics.Name = "mn3DExportGraphics";
      mn3DExportGraphics.Tag = "@ExportGraphics";
      mn3DExportGraphics.Text = "mnExportGraphics";
      alpFront.SetAction(mn2DExportGraphics, null);
      mn2DExportGraphics.BeginGroup = true;
      mn2DExportGraphics.ImageIndex = 141;
      langRes1.SetLRSable(mn2DExportGraphics, LrsSystem.LRSOption.SelfOnly);
      mn2DExportGraphics.Name = "mn2DExportGraphics";
      mn2DExportGraphics.Tag = "@Export2D";
      mn2DExportGraphics.Text = "Export2D";
      alpFront.SetAction(mnExportReport, null);
      mnExportReport.BeginGroup = true;
      langRes1.SetLRSable(mnExportReport, LrsSystem.LRSOption.SelfOnly);
      mnExportReport.Name = "mnExportReport";
      mnExportReport.Tag = "@ExportReport";
      mnExportReport.Text = "ExportReport";
      alpFront.SetAction(mnReportExternally, null);
      langRes1.SetLRSable(mnReportExternally, LrsSystem.LRSOption.SelfOnly);
      mnReportExternally.Name = "mnReportExternally";
      mnReportExternally.Tag = "@ReportExternally";
      mnReportExternally.Text = "ReportExternally";
      alpFront.SetAction(mnExportWPD, null);
      mnExportWPD.ImageIndex = 216;
      langRes1.SetLRSable(mnExportWPD, LrsSystem.LRSOption.SelfOnly);
      mnExportWPD.Name = "mnExportWPD";
      mnExportWPD.Tag = "@ExportWPD";
      mnExportWPD.Text = "ExportWPD";
      alpFront.SetAction(mnImportConnectors, null);
      mnImportConnectors.BeginGroup = true;
      mnImportConnectors.ImageIndex = 65;
      langRes1.SetLRSable(mnImportConnectors, LrsSystem.LRSOption.SelfOnly);
      mnImportConnectors.Name = "mnImportConnectors";
      mnImportConnectors.Tag = "@btnImportConnectors";
      mnImportConnectors.Text = "mnImportConnectors";
      alpFront.SetAction(mnImportWires, null);
      mnImportWires.ImageIndex = 66;
      langRes1.SetLRSable(mnImportWires, LrsSystem.LRSOption.SelfOnly);
      mnImportWires.Name = "mnImportWires";
    }
  }
}
