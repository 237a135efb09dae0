namespace QUADATO.Harness.Studio.Forms
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using DevComponents.DotNetBar;
    using QUADATO.Harness.AppCore;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Actions;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Primitives;
    using QUADATO.Harness.ProjectCore;

    partial class StudioApp
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeRouteDrawAndViewButtons()
        {
            // 
            // btnInsertInnerDimension
            // 
            this.btnInsertInnerDimension.Tag = "@InsertInnerDimension";
            this.btnInsertInnerDimension.Text = "Inner Dim";
            this.btnInsertInnerDimension.Tooltip = "Insert inner dimension";
            #region control Res
            // 
            // btnCmdPlaceCableAH
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnCmdPlaceCableAH)), null);
            this.btnCmdPlaceCableAH.ImageIndex = 112;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnCmdPlaceCableAH)), LRSOption.Translate);
            this.btnCmdPlaceCableAH.Name = "btnCmdPlaceCableAH";
            this.btnCmdPlaceCableAH.Tag = "@btnCmdPlaceCableAH";
            this.btnCmdPlaceCableAH.Text = "CableAH";
            // 
            // btnPlaceRaster
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnPlaceRaster)), null);
            this.btnPlaceRaster.ImageIndex = 88;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnPlaceRaster)), LRSOption.Translate);
            this.btnPlaceRaster.Name = "btnPlaceRaster";
            this.btnPlaceRaster.Tag = "@PlaceRaster";
            this.btnPlaceRaster.Text = "Raster";
            // 
            // biRouteAuto
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biRouteAuto)), null);
            this.biRouteAuto.BeginGroup = true;
            this.biRouteAuto.ImageIndex = 225;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biRouteAuto)), LRSOption.Translate);
            this.biRouteAuto.Name = "biRouteAuto";
            this.biRouteAuto.Tag = "@Route";
            this.biRouteAuto.Text = "AutoRoute";
            // 
            // biRouteAutoCables
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biRouteAutoCables)), null);
            this.biRouteAutoCables.ImageIndex = 226;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biRouteAutoCables)), LRSOption.Translate);
            this.biRouteAutoCables.Name = "biRouteAutoCables";
            this.biRouteAutoCables.Tag = "@RouteCables";
            this.biRouteAutoCables.Text = "AutoRouteCables";
            // 
            // biRouteSM
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biRouteSM)), null);
            this.biRouteSM.ImageIndex = 99;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biRouteSM)), LRSOption.Translate);
            this.biRouteSM.Name = "biRouteSM";
            this.biRouteSM.Tag = "@RouteSM";
            this.biRouteSM.Text = "RouteSM";
            // 
            // biRouteMan
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biRouteMan)), null);
            this.biRouteMan.ImageIndex = 84;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biRouteMan)), LRSOption.Translate);
            this.biRouteMan.Name = "biRouteMan";
            this.biRouteMan.Tag = "@RouteMan";
            this.biRouteMan.Text = "RouteMan";
            // 
            // biUnRoute
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biUnRoute)), null);
            this.biUnRoute.BeginGroup = true;
            this.biUnRoute.ImageIndex = 82;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biUnRoute)), LRSOption.Translate);
            this.biUnRoute.Name = "biUnRoute";
            this.biUnRoute.Tag = "@UnRoute";
            this.biUnRoute.Text = "UnRoute";
            // 
            // biRouteSel
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biRouteSel)), null);
            this.biRouteSel.ImageIndex = 80;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biRouteSel)), LRSOption.Translate);
            this.biRouteSel.Name = "biRouteSel";
            this.biRouteSel.Tag = "@RouteSel";
            this.biRouteSel.Text = "RouteSel";
            // 
            // biHighlt
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biHighlt)), null);
            this.biHighlt.BeginGroup = true;
            this.biHighlt.ImageIndex = 100;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biHighlt)), LRSOption.Translate);
            this.biHighlt.Name = "biHighlt";
            this.biHighlt.Tag = "@Highlight";
            this.biHighlt.Text = "Highlight";
            // 
            // biShowFP
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biShowFP)), null);
            this.biShowFP.ImageIndex = 113;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biShowFP)), LRSOption.Translate);
            this.biShowFP.Name = "biShowFP";
            this.biShowFP.Tag = "@showFullPath";
            this.biShowFP.Text = "ShowFullP";
            // 
            // btnCmdMoveHSegments
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnCmdMoveHSegments)), null);
            this.btnCmdMoveHSegments.ImageIndex = 109;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnCmdMoveHSegments)), LRSOption.Translate);
            this.btnCmdMoveHSegments.Name = "btnCmdMoveHSegments";
            this.btnCmdMoveHSegments.Tag = "@MoveHSegments";
            this.btnCmdMoveHSegments.Text = "Move";
            // 
            // btnCmdManipulateFaceOnFace
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnCmdManipulateFaceOnFace)), null);
            this.btnCmdManipulateFaceOnFace.ImageIndex = 67;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnCmdManipulateFaceOnFace)), LRSOption.Translate);
            this.btnCmdManipulateFaceOnFace.Name = "btnCmdManipulateFaceOnFace";
            this.btnCmdManipulateFaceOnFace.Tag = "@btnCmdManipulateFaceOnFace";
            this.btnCmdManipulateFaceOnFace.Text = "btnCmdManipulateFaceOnFace";
            // 
            // btnMoveBndlPt
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnMoveBndlPt)), null);
            this.btnMoveBndlPt.BeginGroup = true;
            this.btnMoveBndlPt.ImageIndex = 115;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnMoveBndlPt)), LRSOption.Translate);
            this.btnMoveBndlPt.Name = "btnMoveBndlPt";
            this.btnMoveBndlPt.Tag = "@BndlPt2Pt";
            this.btnMoveBndlPt.Text = "BndlPt2Pt";
            // 
            // mnDrawings
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.mnDrawings)), null);
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.mnDrawings)), LRSOption.Translate);
            this.mnDrawings.Name = "mnDrawings";
            this.mnDrawings.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDrawPoint,
            this.btnDrawLine,
            this.btnDrawPolyline,
            this.btnDrawSpline,
            this.btnDrawRectangle,
            this.btnDrawGrid,
            this.btnDrawPolygon,
            this.btnDrawCircle3,
            this.btnDrawCircleR,
            this.btnDrawEllipse3,
            this.btnDrawEllipseR,
            this.btnDrawArc3,
            this.btnDrawArcR,
            this.btnInsertTable,
            this.btnInsertText,
            this.btnInsertAnnotation,
            this.btnInsertDimension});
            this.mnDrawings.Tag = "$Drawings";
            this.mnDrawings.Text = "Drawings";
            // 
            // btnDrawPoint
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawPoint)), null);
            this.btnDrawPoint.ImageIndex = 30;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawPoint)), LRSOption.Translate);
            this.btnDrawPoint.Name = "btnDrawPoint";
            this.btnDrawPoint.Tag = "@AddPoint";
            this.btnDrawPoint.Text = "Point";
            // 
            // btnDrawLine
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawLine)), null);
            this.btnDrawLine.BeginGroup = true;
            this.btnDrawLine.ImageIndex = 31;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawLine)), LRSOption.Translate);
            this.btnDrawLine.Name = "btnDrawLine";
            this.btnDrawLine.Tag = "@AddLine";
            this.btnDrawLine.Text = "Line";
            // 
            // btnDrawPolyline
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawPolyline)), null);
            this.btnDrawPolyline.ImageIndex = 32;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawPolyline)), LRSOption.Translate);
            this.btnDrawPolyline.Name = "btnDrawPolyline";
            this.btnDrawPolyline.Tag = "@AddPolyline";
            this.btnDrawPolyline.Text = "Polyline";
            // 
            // btnDrawSpline
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawSpline)), null);
            this.btnDrawSpline.ImageIndex = 33;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawSpline)), LRSOption.Translate);
            this.btnDrawSpline.Name = "btnDrawSpline";
            this.btnDrawSpline.Tag = "@AddSpline";
            this.btnDrawSpline.Text = "Spline";
            // 
            // btnDrawRectangle
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawRectangle)), null);
            this.btnDrawRectangle.ImageIndex = 34;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawRectangle)), LRSOption.Translate);
            this.btnDrawRectangle.Name = "btnDrawRectangle";
            this.btnDrawRectangle.Tag = "@AddRectangle";
            this.btnDrawRectangle.Text = "Rectangle";
            // 
            // btnDrawGrid
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawGrid)), null);
            this.btnDrawGrid.ImageIndex = 35;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawGrid)), LRSOption.Translate);
            this.btnDrawGrid.Name = "btnDrawGrid";
            this.btnDrawGrid.Tag = "@AddGrid";
            this.btnDrawGrid.Text = "Grid";
            // 
            // btnDrawPolygon
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawPolygon)), null);
            this.btnDrawPolygon.ImageIndex = 36;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawPolygon)), LRSOption.Translate);
            this.btnDrawPolygon.Name = "btnDrawPolygon";
            this.btnDrawPolygon.Tag = "@AddPolygon";
            this.btnDrawPolygon.Text = "Polygon";
            // 
            // btnDrawCircle3
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawCircle3)), null);
            this.btnDrawCircle3.BeginGroup = true;
            this.btnDrawCircle3.ImageIndex = 37;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawCircle3)), LRSOption.Translate);
            this.btnDrawCircle3.Name = "btnDrawCircle3";
            this.btnDrawCircle3.Tag = "@AddCircle3";
            this.btnDrawCircle3.Text = "Circle3";
            // 
            // btnDrawCircleR
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawCircleR)), null);
            this.btnDrawCircleR.ImageIndex = 38;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawCircleR)), LRSOption.Translate);
            this.btnDrawCircleR.Name = "btnDrawCircleR";
            this.btnDrawCircleR.Tag = "@AddCircleR";
            this.btnDrawCircleR.Text = "CircleR";
            // 
            // btnDrawEllipse3
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawEllipse3)), null);
            this.btnDrawEllipse3.ImageIndex = 39;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawEllipse3)), LRSOption.Translate);
            this.btnDrawEllipse3.Name = "btnDrawEllipse3";
            this.btnDrawEllipse3.Tag = "@AddEllipse3";
            this.btnDrawEllipse3.Text = "Ellipse3";
            // 
            // btnDrawEllipseR
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawEllipseR)), null);
            this.btnDrawEllipseR.ImageIndex = 40;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawEllipseR)), LRSOption.Translate);
            this.btnDrawEllipseR.Name = "btnDrawEllipseR";
            this.btnDrawEllipseR.Tag = "@AddEllipseR";
            this.btnDrawEllipseR.Text = "EllipseR";
            // 
            // btnDrawArc3
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawArc3)), null);
            this.btnDrawArc3.ImageIndex = 41;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawArc3)), LRSOption.Translate);
            this.btnDrawArc3.Name = "btnDrawArc3";
            this.btnDrawArc3.Tag = "@AddArc3";
            this.btnDrawArc3.Text = "Arc3";
            // 
            // btnDrawArcR
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawArcR)), null);
            this.btnDrawArcR.ImageIndex = 42;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawArcR)), LRSOption.Translate);
            this.btnDrawArcR.Name = "btnDrawArcR";
            this.btnDrawArcR.Tag = "@AddArcR";
            this.btnDrawArcR.Text = "ArcR";
            // 
            // btnInsertTable
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnInsertTable)), null);
            this.btnInsertTable.BeginGroup = true;
            this.btnInsertTable.ImageIndex = 43;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnInsertTable)), LRSOption.Translate);
            this.btnInsertTable.Name = "btnInsertTable";
            this.btnInsertTable.Tag = "@AddTable";
            this.btnInsertTable.Text = "Table";
            // 
            // btnInsertText
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnInsertText)), null);
            this.btnInsertText.ImageIndex = 44;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnInsertText)), LRSOption.Translate);
            this.btnInsertText.Name = "btnInsertText";
            this.btnInsertText.Tag = "@AddText";
            this.btnInsertText.Text = "Text";
            // 
            // btnInsertAnnotation
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnInsertAnnotation)), null);
            this.btnInsertAnnotation.ImageIndex = 45;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnInsertAnnotation)), LRSOption.Translate);
            this.btnInsertAnnotation.Name = "btnInsertAnnotation";
            this.btnInsertAnnotation.Tag = "@AddAnnotation";
            this.btnInsertAnnotation.Text = "Annotation";
            // 
            // btnInsertDimension
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnInsertDimension)), null);
            this.btnInsertDimension.ImageIndex = 138;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnInsertDimension)), LRSOption.Translate);
            this.btnInsertDimension.Name = "btnInsertDimension";
            this.btnInsertDimension.Tag = "@AddDimension";
            this.btnInsertDimension.Text = "Dimension";
            // 
            // btnReconnectWire
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnReconnectWire)), null);
            this.btnReconnectWire.BeginGroup = true;
            this.btnReconnectWire.ImageIndex = 117;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnReconnectWire)), LRSOption.Translate);
            this.btnReconnectWire.Name = "btnReconnectWire";
            this.btnReconnectWire.Tag = "@ReconnectWire";
            this.btnReconnectWire.Text = "ReconnectWire";
            // 
            // btnRemoveFromHarness
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnRemoveFromHarness)), null);
            this.btnRemoveFromHarness.ImageIndex = 124;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnRemoveFromHarness)), LRSOption.Translate);
            this.btnRemoveFromHarness.Name = "btnRemoveFromHarness";
            this.btnRemoveFromHarness.Tag = "@RemoveFromHarness";
            this.btnRemoveFromHarness.Text = "RmvHrns";
            this.btnRemoveFromHarness.Tooltip = "Remove object from harness";
            // 
            // btnPlaceSymbolConnector
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnPlaceSymbolConnector)), null);
            this.btnPlaceSymbolConnector.ImageIndex = 125;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnPlaceSymbolConnector)), LRSOption.Translate);
            this.btnPlaceSymbolConnector.Name = "btnPlaceSymbolConnector";
            this.btnPlaceSymbolConnector.Tag = "@PlaceConnectorSymbol";
            this.btnPlaceSymbolConnector.Text = "Conn Symbol";
            this.btnPlaceSymbolConnector.Tooltip = "Place connector symbol";
            // 
            // btnCS2CS
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnCS2CS)), null);
            this.btnCS2CS.ImageIndex = 126;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnCS2CS)), LRSOption.Translate);
            this.btnCS2CS.Name = "btnCS2CS";
            this.btnCS2CS.Tag = "@CS2CS";
            this.btnCS2CS.Text = "CS2CS";
            // 
            // btnRefreshReport
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnRefreshReport)), null);
            this.btnRefreshReport.ImageIndex = 85;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnRefreshReport)), LRSOption.Translate);
            this.btnRefreshReport.Name = "btnRefreshReport";
            this.btnRefreshReport.Tag = "@UpdateReport";
            this.btnRefreshReport.Text = "Update";
            // 
            // btnConfigReport
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnConfigReport)), null);
            this.btnConfigReport.ImageIndex = 143;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnConfigReport)), LRSOption.Translate);
            this.btnConfigReport.Name = "btnConfigReport";
            this.btnConfigReport.Tag = "@ConfigReport";
            this.btnConfigReport.Text = "Config";
            // 
            // btnPoint2Point
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnPoint2Point)), null);
            this.btnPoint2Point.ImageIndex = 135;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnPoint2Point)), LRSOption.Translate);
            this.btnPoint2Point.Name = "btnPoint2Point";
            this.btnPoint2Point.Tag = "@Point2Point";
            this.btnPoint2Point.Text = "Point2Point";
            // 
            // btnEdgeParalellity
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnEdgeParalellity)), null);
            this.btnEdgeParalellity.ImageIndex = 136;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnEdgeParalellity)), LRSOption.Translate);
            this.btnEdgeParalellity.Name = "btnEdgeParalellity";
            this.btnEdgeParalellity.Tag = "@EdgeParalellity";
            this.btnEdgeParalellity.Text = "EdgeParalellity";
            // 
            // btnMeasure
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnMeasure)), null);
            this.btnMeasure.BeginGroup = true;
            this.btnMeasure.ImageIndex = 47;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnMeasure)), LRSOption.Translate);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Tag = "@Measure2D";
            this.btnMeasure.Text = "Measure";
            // 
            // btnMeasure3D
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnMeasure3D)), null);
            this.btnMeasure3D.BeginGroup = true;
            this.btnMeasure3D.ImageIndex = 47;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnMeasure3D)), LRSOption.Translate);
            this.btnMeasure3D.Name = "btnMeasure3D";
            this.btnMeasure3D.Tag = "@Measure3D";
            this.btnMeasure3D.Text = "Measure";
            this.btnMeasure3D.Tooltip = "Measure distance";
            // 
            // biAddBundle2Sfp
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biAddBundle2Sfp)), null);
            this.biAddBundle2Sfp.BeginGroup = true;
            this.biAddBundle2Sfp.ImageIndex = 110;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biAddBundle2Sfp)), LRSOption.Translate);
            this.biAddBundle2Sfp.Name = "biAddBundle2Sfp";
            this.biAddBundle2Sfp.Tag = "@addBundle2SFP";
            this.biAddBundle2Sfp.Text = "AddBundle2Sfp";
            // 
            // biRemoveBndFromSFP
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biRemoveBndFromSFP)), null);
            this.biRemoveBndFromSFP.ImageIndex = 111;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biRemoveBndFromSFP)), LRSOption.Translate);
            this.biRemoveBndFromSFP.Name = "biRemoveBndFromSFP";
            this.biRemoveBndFromSFP.Tag = "@RemoveBundleFromSFP";
            this.biRemoveBndFromSFP.Text = "RemoveBndFromSFP";
            // 
            // biBendRadius
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biBendRadius)), null);
            this.biBendRadius.ImageIndex = 137;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biBendRadius)), LRSOption.Translate);
            this.biBendRadius.Name = "biBendRadius";
            this.biBendRadius.Tag = "@bendRadiusCheck";
            this.biBendRadius.Text = "BendRadius";
            this.biBendRadius.Tooltip = "Bend radius check";
            // 
            // btnDimension
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDimension)), null);
            this.btnDimension.ImageIndex = 138;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDimension)), LRSOption.Translate);
            this.btnDimension.Name = "btnDimension";
            this.btnDimension.Tag = "@AddDimension";
            this.btnDimension.Text = "Dimension";
            // 
            // biRepeatTie
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biRepeatTie)), null);
            this.biRepeatTie.ImageIndex = 140;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biRepeatTie)), LRSOption.Translate);
            this.biRepeatTie.Name = "biRepeatTie";
            this.biRepeatTie.Tag = "@RepeatTie";
            this.biRepeatTie.Text = "RepeatTie";
            this.biRepeatTie.Tooltip = "RepeatTie";
            // 
            // btnPlace3DAnnotation
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnPlace3DAnnotation)), null);
            this.btnPlace3DAnnotation.BeginGroup = true;
            this.btnPlace3DAnnotation.ImageIndex = 142;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnPlace3DAnnotation)), LRSOption.Translate);
            this.btnPlace3DAnnotation.Name = "btnPlace3DAnnotation";
            this.btnPlace3DAnnotation.Tag = "@Place3DAnnotation";
            this.btnPlace3DAnnotation.Text = "Place3DAnnotation";
            // 
            // btnPlacePartSymbol
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnPlacePartSymbol)), null);
            this.btnPlacePartSymbol.ImageIndex = 6;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnPlacePartSymbol)), LRSOption.Translate);
            this.btnPlacePartSymbol.Name = "btnPlacePartSymbol";
            this.btnPlacePartSymbol.Tag = "@PlacePartSymbol";
            this.btnPlacePartSymbol.Text = "PartSymbol";
            this.btnPlacePartSymbol.Tooltip = "Place symbol of part from library";
            // 
            // biNewProj
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biNewProj)), null);
            this.biNewProj.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.biNewProj.ImageIndex = 150;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biNewProj)), LRSOption.Translate);
            this.biNewProj.Name = "biNewProj";
            this.biNewProj.Tag = "@NewProj";
            this.biNewProj.Text = "New";
            this.biNewProj.Tooltip = "New project";
            // 
            // biOpenProj
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biOpenProj)), null);
            this.biOpenProj.ImageIndex = 151;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biOpenProj)), LRSOption.Translate);
            this.biOpenProj.Name = "biOpenProj";
            this.biOpenProj.Tag = "@OpenProj";
            this.biOpenProj.Text = "Open";
            this.biOpenProj.Tooltip = "Open project";
            // 
            // biPlaceFlatCable
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biPlaceFlatCable)), null);
            this.biPlaceFlatCable.ImageIndex = 153;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biPlaceFlatCable)), LRSOption.Translate);
            this.biPlaceFlatCable.Name = "biPlaceFlatCable";
            this.biPlaceFlatCable.Tag = "@CmdPlaceFlatCable";
            this.biPlaceFlatCable.Text = "FlatCable";
            // 
            // FitScene
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.FitScene)), null);
            this.FitScene.BeginGroup = true;
            this.FitScene.ImageIndex = 19;
            this.FitScene.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.FitScene)), LRSOption.Translate);
            this.FitScene.Name = "FitScene";
            this.FitScene.Tag = "@FitScene";
            this.FitScene.Text = "FitScene";
            // 
            // buttonItem2
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.buttonItem2)), null);
            this.buttonItem2.ImageIndex = 52;
            this.buttonItem2.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.buttonItem2)), LRSOption.Translate);
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.Tag = "@FitBackgrnd";
            this.buttonItem2.Text = "FitBcgrnd";
            // 
            // btnRenderQuality
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnRenderQuality)), null);
            this.btnRenderQuality.BeginGroup = true;
            this.btnRenderQuality.ImageIndex = 129;
            this.btnRenderQuality.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnRenderQuality)), LRSOption.Translate);
            this.btnRenderQuality.Name = "btnRenderQuality";
            this.btnRenderQuality.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnBest,
            this.btnHigh,
            this.btnStandard,
            this.btnLow,
            this.btnWorst});
            this.btnRenderQuality.Tag = "@btnRenderQuality";
            this.btnRenderQuality.Text = "Quality";
            // 
            // btnBest
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnBest)), null);
            this.btnBest.ImageIndex = 127;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnBest)), LRSOption.Translate);
            this.btnBest.Name = "btnBest";
            this.btnBest.Tag = "@btnBest";
            this.btnBest.Text = "Best";
            // 
            // btnHigh
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnHigh)), null);
            this.btnHigh.ImageIndex = 128;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnHigh)), LRSOption.Translate);
            this.btnHigh.Name = "btnHigh";
            this.btnHigh.Tag = "@btnHigh";
            this.btnHigh.Text = "High";
            // 
            // btnStandard
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnStandard)), null);
            this.btnStandard.ImageIndex = 129;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnStandard)), LRSOption.Translate);
            this.btnStandard.Name = "btnStandard";
            this.btnStandard.Tag = "@btnStandard";
            this.btnStandard.Text = "Standard";
            // 
            // btnLow
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnLow)), null);
            this.btnLow.ImageIndex = 130;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnLow)), LRSOption.Translate);
            this.btnLow.Name = "btnLow";
            this.btnLow.Tag = "@btnLow";
            this.btnLow.Text = "Low";
            // 
            // btnWorst
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnWorst)), null);
            this.btnWorst.ImageIndex = 131;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnWorst)), LRSOption.Translate);
            this.btnWorst.Name = "btnWorst";
            this.btnWorst.Tag = "@btnWorst";
            this.btnWorst.Text = "Worst";
            // 
            // btnRenderMode
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnRenderMode)), null);
            this.btnRenderMode.ImageIndex = 132;
            this.btnRenderMode.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnRenderMode)), LRSOption.Translate);
            this.btnRenderMode.Name = "btnRenderMode";
            this.btnRenderMode.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSolid,
            this.btnSolidWire,
            this.btnWire});
            this.btnRenderMode.Tag = "@btnRenderMode";
            this.btnRenderMode.Text = "Render Mode";
            // 
            // btnSolid
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnSolid)), null);
            this.btnSolid.ImageIndex = 132;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnSolid)), LRSOption.Translate);
            this.btnSolid.Name = "btnSolid";
            this.btnSolid.Tag = "@btnSolid";
            this.btnSolid.Text = "Solid";
            // 
            // btnSolidWire
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnSolidWire)), null);
            this.btnSolidWire.ImageIndex = 133;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnSolidWire)), LRSOption.Translate);
            this.btnSolidWire.Name = "btnSolidWire";
            this.btnSolidWire.Tag = "@btnSolidWire";
            this.btnSolidWire.Text = "Solid + Wire";
            // 
            // btnWire
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnWire)), null);
            this.btnWire.ImageIndex = 134;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnWire)), LRSOption.Translate);
            this.btnWire.Name = "btnWire";
            this.btnWire.Tag = "@btnWire";
            this.btnWire.Text = "Wire";
            // 
            // btnViewZoom2Area
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnViewZoom2Area)), null);
            this.btnViewZoom2Area.ImageIndex = 20;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnViewZoom2Area)), LRSOption.Translate);
            this.btnViewZoom2Area.Name = "btnViewZoom2Area";
            this.btnViewZoom2Area.Tag = "@btnViewZoom2Area";
            this.btnViewZoom2Area.Text = "btnViewZoom2Area";
            // 
            // btnFitTiArea2D
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnFitTiArea2D)), null);
            this.btnFitTiArea2D.ImageIndex = 20;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnFitTiArea2D)), LRSOption.Translate);
            this.btnFitTiArea2D.Name = "btnFitTiArea2D";
            this.btnFitTiArea2D.Tag = "@FitToArea";
            this.btnFitTiArea2D.Text = "FitToArea";
            // 
            // btnDrawFree
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawFree)), null);
            this.btnDrawFree.BeginGroup = true;
            this.btnDrawFree.ImageIndex = 53;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawFree)), LRSOption.Translate);
            this.btnDrawFree.Name = "btnDrawFree";
            this.btnDrawFree.Tag = "@DrawFree";
            this.btnDrawFree.Text = "Free";
            // 
            // btnDrawKeypoints
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawKeypoints)), null);
            this.btnDrawKeypoints.ImageIndex = 54;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawKeypoints)), LRSOption.Translate);
            this.btnDrawKeypoints.Name = "btnDrawKeypoints";
            this.btnDrawKeypoints.Tag = "@DrawKeypoints";
            this.btnDrawKeypoints.Text = "Keypoints";
            // 
            // btnDrawHiddenGrid
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawHiddenGrid)), null);
            this.btnDrawHiddenGrid.ImageIndex = 55;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawHiddenGrid)), LRSOption.Translate);
            this.btnDrawHiddenGrid.Name = "btnDrawHiddenGrid";
            this.btnDrawHiddenGrid.Tag = "@DrawHiddenGrid";
            this.btnDrawHiddenGrid.Text = "HiddenGrid";
            // 
            // btnDrawFreeGrid
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawFreeGrid)), null);
            this.btnDrawFreeGrid.ImageIndex = 56;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawFreeGrid)), LRSOption.Translate);
            this.btnDrawFreeGrid.Name = "btnDrawFreeGrid";
            this.btnDrawFreeGrid.Tag = "@DrawFreeGrid";
            this.btnDrawFreeGrid.Text = "FreeGrid";
            // 
            // btnDrawVisibleGrid
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnDrawVisibleGrid)), null);
            this.btnDrawVisibleGrid.ImageIndex = 57;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnDrawVisibleGrid)), LRSOption.Translate);
            this.btnDrawVisibleGrid.Name = "btnDrawVisibleGrid";
            this.btnDrawVisibleGrid.Tag = "@DrawVisibleGrid";
            this.btnDrawVisibleGrid.Text = "VisibleGrid";
            // 
            // cbConfigurations
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.cbConfigurations)), null);
            this.cbConfigurations.BeginGroup = true;
            this.cbConfigurations.Caption = "Configurations";
            this.cbConfigurations.ComboWidth = 100;
            this.cbConfigurations.DropDownHeight = 106;
            this.cbConfigurations.ItemHeight = 17;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.cbConfigurations)), LRSOption.Translate);
            this.cbConfigurations.Name = "cbConfigurations";
            this.cbConfigurations.Tag = "@cbConfigurations";
            // 
            // labelItem1
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.labelItem1)), null);
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.labelItem1)), LRSOption.Translate);
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Stretch = true;
            this.labelItem1.Tag = "!nolrs";
            // 
            // labelItem2
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.labelItem2)), null);
            this.labelItem2.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.labelItem2)), LRSOption.Translate);
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Tag = "!nolrs";
            this.labelItem2.Width = 100;
            // 
            // btnBraidedSleeve
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnBraidedSleeve)), null);
            this.btnBraidedSleeve.ImageIndex = 155;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnBraidedSleeve)), LRSOption.Translate);
            this.btnBraidedSleeve.Name = "btnBraidedSleeve";
            this.btnBraidedSleeve.Tag = "@BraidedSleeve";
            this.btnBraidedSleeve.Text = "BraidedSleeve";
            // 
            // btnPlaceShringTube
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnPlaceShringTube)), null);
            this.btnPlaceShringTube.ImageIndex = 156;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnPlaceShringTube)), LRSOption.Translate);
            this.btnPlaceShringTube.Name = "btnPlaceShringTube";
            this.btnPlaceShringTube.Tag = "@ShrinkTubing";
            this.btnPlaceShringTube.Text = "ShrinkTubing";
            // 
            // btnCmdShrinkHSegments
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnCmdShrinkHSegments)), null);
            this.btnCmdShrinkHSegments.ImageIndex = 163;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnCmdShrinkHSegments)), LRSOption.Translate);
            this.btnCmdShrinkHSegments.Name = "btnCmdShrinkHSegments";
            this.btnCmdShrinkHSegments.Tag = "@ShrinkCPath";
            this.btnCmdShrinkHSegments.Text = "Shrink";
            this.btnCmdShrinkHSegments.Tooltip = "Shrink bundle or cable";
            // 
            // btnPlaceSpliceSymbol
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnPlaceSpliceSymbol)), null);
            this.btnPlaceSpliceSymbol.ImageIndex = 157;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnPlaceSpliceSymbol)), LRSOption.Translate);
            this.btnPlaceSpliceSymbol.Name = "btnPlaceSpliceSymbol";
            this.btnPlaceSpliceSymbol.Tag = "@PlaceSpliceSymbol";
            this.btnPlaceSpliceSymbol.Text = "Splice Symbol";
            this.btnPlaceSpliceSymbol.Tooltip = "Place splice symbol";
            // 
            // btnPlaceTieSymbol
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnPlaceTieSymbol)), null);
            this.btnPlaceTieSymbol.ImageIndex = 158;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnPlaceTieSymbol)), LRSOption.Translate);
            this.btnPlaceTieSymbol.Name = "btnPlaceTieSymbol";
            this.btnPlaceTieSymbol.Tag = "@PlaceTieSymbol";
            this.btnPlaceTieSymbol.Text = "Tie Symbol";
            this.btnPlaceTieSymbol.Tooltip = "Place tie symbol";
            // 
            // btnPlaceLabelSymbol
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnPlaceLabelSymbol)), null);
            this.btnPlaceLabelSymbol.ImageIndex = 159;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnPlaceLabelSymbol)), LRSOption.Translate);
            this.btnPlaceLabelSymbol.Name = "btnPlaceLabelSymbol";
            this.btnPlaceLabelSymbol.Tag = "@PlaceLabelSymbol";
            this.btnPlaceLabelSymbol.Text = "Label Symbol";
            this.btnPlaceLabelSymbol.Tooltip = "Place label symbol";
            // 
            // btnCmdPlaceAssembly
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnCmdPlaceAssembly)), null);
            this.btnCmdPlaceAssembly.ImageIndex = 161;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnCmdPlaceAssembly)), LRSOption.Translate);
            this.btnCmdPlaceAssembly.Name = "btnCmdPlaceAssembly";
            this.btnCmdPlaceAssembly.Tag = "@btnCmdPlaceAssembly";
            this.btnCmdPlaceAssembly.Text = "btnCmdPlaceAssembly";
            // 
            // btnFlipVertical
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnFlipVertical)), null);
            this.btnFlipVertical.BeginGroup = true;
            this.btnFlipVertical.ImageIndex = 165;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnFlipVertical)), LRSOption.Translate);
            this.btnFlipVertical.Name = "btnFlipVertical";
            this.btnFlipVertical.Tag = "@FlipVertical";
            this.btnFlipVertical.Text = "FlipV";
            // 
            // btnFlipHorizontal
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnFlipHorizontal)), null);
            this.btnFlipHorizontal.ImageIndex = 166;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnFlipHorizontal)), LRSOption.Translate);
            this.btnFlipHorizontal.Name = "btnFlipHorizontal";
            this.btnFlipHorizontal.Tag = "@FlipHorizontal";
            this.btnFlipHorizontal.Text = "FlipH";
            // 
            // btnConfigurationRefresh
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnConfigurationRefresh)), null);
            this.btnConfigurationRefresh.ImageIndex = 85;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnConfigurationRefresh)), LRSOption.Translate);
            this.btnConfigurationRefresh.Name = "btnConfigurationRefresh";
            this.btnConfigurationRefresh.Tag = "@ConfigurationRefresh";
            this.btnConfigurationRefresh.Text = "Configuration Refresh";
            this.btnConfigurationRefresh.Tooltip = "ConfigurationRefresh";
            // 
            // btnPlaceBOMAnnotation
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnPlaceBOMAnnotation)), null);
            this.btnPlaceBOMAnnotation.ImageIndex = 174;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnPlaceBOMAnnotation)), LRSOption.Translate);
            this.btnPlaceBOMAnnotation.Name = "btnPlaceBOMAnnotation";
            this.btnPlaceBOMAnnotation.Tag = "@PlaceBOMAnnotation";
            this.btnPlaceBOMAnnotation.Text = "BOMAnn";
            this.btnPlaceBOMAnnotation.Tooltip = "Place BOM Annotation";
            // 
            // biMergeBundle
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biMergeBundle)), null);
            this.biMergeBundle.ImageIndex = 167;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biMergeBundle)), LRSOption.Translate);
            this.biMergeBundle.Name = "biMergeBundle";
            this.biMergeBundle.Tag = "@MergeBundles";
            this.biMergeBundle.Text = "Merge bundles";
            // 
            // btnPlaceBundleContent
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnPlaceBundleContent)), null);
            this.btnPlaceBundleContent.ImageIndex = 171;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnPlaceBundleContent)), LRSOption.Translate);
            this.btnPlaceBundleContent.Name = "btnPlaceBundleContent";
            this.btnPlaceBundleContent.Tag = "@PlaceBundleContent";
            this.btnPlaceBundleContent.Text = "BundleDiameter Cnt";
            this.btnPlaceBundleContent.Tooltip = "Place BundleDiameter Content";
            // 
            // btnCmdPlaceNGPart
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnCmdPlaceNGPart)), null);
            this.btnCmdPlaceNGPart.ImageIndex = 169;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnCmdPlaceNGPart)), LRSOption.Translate);
            this.btnCmdPlaceNGPart.Name = "btnCmdPlaceNGPart";
            this.btnCmdPlaceNGPart.Tag = "@btnCmdPlaceNGPart";
            this.btnCmdPlaceNGPart.Text = "btnCmdPlaceAssembly";
            // 
            // btnCmdPlaceGraphicalAccessory
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnCmdPlaceGraphicalAccessory)), null);
            this.btnCmdPlaceGraphicalAccessory.ImageIndex = 250;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnCmdPlaceGraphicalAccessory)), LRSOption.Translate);
            this.btnCmdPlaceGraphicalAccessory.Name = "btnCmdPlaceGraphicalAccessory";
            this.btnCmdPlaceGraphicalAccessory.Tag = "@PlaceGraphicalAccessory";
            this.btnCmdPlaceGraphicalAccessory.Text = "btnCmdPlaceGraphicalAccessory";
            // 
            // biPattern
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.biPattern)), null);
            this.biPattern.BeginGroup = true;
            this.biPattern.ImageIndex = 173;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.biPattern)), LRSOption.Translate);
            this.biPattern.Name = "biPattern";
            this.biPattern.Tag = "@acPattern";
            this.biPattern.Text = "Pattern";
            // 
            // btnCmdSelectSubhrns
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btnCmdSelectSubhrns)), null);
            this.btnCmdSelectSubhrns.ImageIndex = 176;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btnCmdSelectSubhrns)), LRSOption.Translate);
            this.btnCmdSelectSubhrns.Name = "btnCmdSelectSubhrns";
            this.btnCmdSelectSubhrns.Tag = "@SelectSubHrns";
            this.btnCmdSelectSubhrns.Text = "SelSubHrns";
            this.btnCmdSelectSubhrns.Tooltip = "Select sub-harness";
            // 
            // btn3DImportImage
            // 
            this.alpFront.SetAction(((System.ComponentModel.IComponent)(this.btn3DImportImage)), null);
            this.btn3DImportImage.ImageIndex = 178;
            this.langRes1.SetLRSable(((System.ComponentModel.IComponent)(this.btn3DImportImage)), LRSOption.Translate);
            #endregion
        }
        #endregion
    }
}
