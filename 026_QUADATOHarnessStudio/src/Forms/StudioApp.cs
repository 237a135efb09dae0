/*
 * Declares the instance state of StudioApp, a class derived from BaseApp, together with one
 * Windows shell import. A few private fields hold two document pages, three readonly values (two
 * strings and a bool), a mutable path string, a full-screen flag with a window state, and a bool
 * that starts false. Nearly all of the remaining fields reference DevComponents DotNetBar bars,
 * buttons, labels and combo boxes, plus QUADATO Action objects. None of these has an initializer,
 * so each stays null until something assigns it. The static SHAddToRecentDocs binding sits next to
 * the integer constant SHARD_PATH, whose value matches the ANSI string marshalling the binding
 * uses.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.Common;
using QUADATO.Harness.Project;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Graphics;


namespace QUADATO.Harness.Studio.Forms
{
    public partial class StudioApp : BaseApp
    {
        /// <summary>
        /// Private const string: the compiler substitutes the literal at each use inside this
        /// class, so a changed caption takes effect only after a rebuild, and no other class can
        /// read it through this name.
        /// </summary>
        private const string FORM_CAPTION = "QUADATO Harness proD Studio";

        /// <summary>
        /// Both document fields start as null, so code that reads either one must handle the case
        /// where it has not been assigned yet.
        /// </summary>
        private DocWelcome _welcomeDoc = null; // Welcome document page
        private DocProject _projectDoc = null;

        /// <summary>
        /// Readonly with no initializer: it stays null unless a StudioApp constructor assigns it,
        /// and once construction ends it can no longer change.
        /// </summary>
        private readonly string _defaultProjectPath;
        /// <summary>
        /// Unlike the readonly path beside it, this field can be reassigned by any method of the
        /// class at any time. Like that path, it starts as null.
        /// </summary>
        private string _defaultEntityPath;
        /// <summary>
        /// The explicit null equals the default, but because the field is readonly, a constructor
        /// may still overwrite it. Field initializers run before the constructor body, so an
        /// assignment there wins, and after construction the value is fixed.
        /// </summary>
        private readonly string _defaultCommandRecord = null;
        /// <summary>
        /// Starts false and, being readonly, can change only during construction. Every later read
        /// sees that one value.
        /// </summary>
        private readonly bool _exitAfterCmdReplay = false;
        /// <summary>
        /// Plain mutable flag that is false at start. It and _fullScreenState are independent
        /// fields, so code that changes one has to keep the other consistent itself; nothing in
        /// their declarations links them.
        /// </summary>
        private bool _fullScreen = false;
        /// <summary>
        /// Starts at FormWindowState.Normal, one of the three System.Windows.Forms window states
        /// alongside Minimized and Maximized. It is mutable, so any method of the class may
        /// overwrite it.
        /// </summary>
        private FormWindowState _fullScreenState = FormWindowState.Normal;

        /// <summary>
        /// Mutable flag that starts false. Nothing in its declaration resets it, so once code sets
        /// it to true it stays true until code assigns false again.
        /// </summary>
        private bool _pdmStartProcessActionsLoaded = false;


        /// <summary>
        /// Explicitly null and separate from the components field in the designer region further
        /// down. The two IContainer fields are different containers, so a component added to one is
        /// not disposed by disposing the other.
        /// </summary>
        private System.ComponentModel.IContainer xcomponents = null;

        #region Member Variables

        /// <summary>
        /// Every field in this region is declared without an initializer, so each is null until
        /// assigned, and using one before that throws NullReferenceException. Bar fields hold whole
        /// bar containers, while ButtonItem fields hold individual items.
        /// </summary>
        private DevComponents.DotNetBar.Bar ribb3DTransform;
        private DevComponents.DotNetBar.ButtonItem btnCmd3DTranslate;
        private DevComponents.DotNetBar.Bar ribbWspPlace;
        private DevComponents.DotNetBar.ButtonItem btnCmdPlaceConnector;
        private DevComponents.DotNetBar.ButtonItem btnCmdPlaceWire;
        private DevComponents.DotNetBar.ButtonItem btnCmdPlacePart;
        private DevComponents.DotNetBar.ButtonItem btnCmdPlaceLeadingPart;
        private DevComponents.DotNetBar.ButtonItem btnCmd3DBasic;
        private DevComponents.DotNetBar.ButtonItem btnCmdPlaceCable;
        private DevComponents.DotNetBar.ButtonItem btnCmdPlaceSurfProtection;
        private DevComponents.DotNetBar.ButtonItem btnCmdPlaceLoom;
        private DevComponents.DotNetBar.ButtonItem btnCmd3DRotate;
        private DevComponents.DotNetBar.ButtonItem btnCmd3DScale;
        private DevComponents.DotNetBar.ButtonItem btnCmdPlaceAttachedPart;
        private DevComponents.DotNetBar.Bar ribbMain;
        private DevComponents.DotNetBar.ButtonItem biProjStructure;
        private DevComponents.DotNetBar.ButtonItem biSave;
        private DevComponents.DotNetBar.ButtonItem biSaveAll;
        private DevComponents.DotNetBar.ButtonItem biCloseAll;
        private DevComponents.DotNetBar.ButtonItem btnCmdPlaceBundle;
        private DevComponents.DotNetBar.ButtonItem btnCmdPlaceTwist;
        private DevComponents.DotNetBar.ButtonItem mnTools;
        private DevComponents.DotNetBar.ButtonItem mnPlugins;
        private DevComponents.DotNetBar.ButtonItem biSettings;
        /// <summary>
        /// This type is written out in full because System.Action and
        /// QUADATO.Harness.Common.Actions.Action are both in scope through the usings. A bare
        /// "Action" would not compile as ambiguous, so keep the full name on every Action field.
        /// </summary>
        private QUADATO.Harness.Common.Actions.Action acSettings;
        /// <summary>
        /// Action fields are QUADATO.Harness.Common.Actions.Action objects, not DotNetBar items.
        /// Declaring an Action next to a ButtonItem of similar name creates no connection between
        /// the two; any link comes only from code that assigns both.
        /// </summary>
        private QUADATO.Harness.Common.Actions.Action acProjStructure;
        private DevComponents.DotNetBar.ButtonItem biCloseProject;
        private QUADATO.Harness.Common.Actions.Action acCloseProject;
        private DevComponents.DotNetBar.Bar ribbNail2DEntities;
        private DevComponents.DotNetBar.ButtonItem buttonItem5;
        private DevComponents.DotNetBar.ButtonItem btnPoint;
        private DevComponents.DotNetBar.ButtonItem btnLine;
        private DevComponents.DotNetBar.ButtonItem btnPolyline;
        private DevComponents.DotNetBar.ButtonItem btnSpline;
        private DevComponents.DotNetBar.ButtonItem btnRectangle;
        private DevComponents.DotNetBar.ButtonItem btnGrid;
        private DevComponents.DotNetBar.ButtonItem btnPolygon;
        private DevComponents.DotNetBar.ButtonItem btnCircle3;
        private DevComponents.DotNetBar.ButtonItem btnCircleR;
        private DevComponents.DotNetBar.ButtonItem btnEllipse3;
        private DevComponents.DotNetBar.ButtonItem btnEllipseR;
        private DevComponents.DotNetBar.ButtonItem btnArc3;
        private DevComponents.DotNetBar.ButtonItem btnArcR;
        private DevComponents.DotNetBar.ButtonItem btnTable;
        private DevComponents.DotNetBar.ButtonItem btnText;
        private DevComponents.DotNetBar.ButtonItem btnAnnotation;
        private DevComponents.DotNetBar.ButtonItem btnBringFront;
        private DevComponents.DotNetBar.ButtonItem btnBringForward;
        private DevComponents.DotNetBar.ButtonItem btnSendBackward;
        private DevComponents.DotNetBar.ButtonItem btnSendBack;
        private DevComponents.DotNetBar.ButtonItem btnCmd2DBasic;
        private DevComponents.DotNetBar.ButtonItem btnCmd2DTranslate;
        private DevComponents.DotNetBar.ButtonItem btnCmd2DRotate;
        private DevComponents.DotNetBar.ButtonItem btnCmd2DScale;
        private DevComponents.DotNetBar.ButtonItem biEditLayers;
        private DevComponents.DotNetBar.ButtonItem biEditDH;
        private DevComponents.DotNetBar.ButtonItem btnCmdD3DPlaceControlPoint;
        private DevComponents.DotNetBar.ButtonItem mnView;

        private DevComponents.DotNetBar.ButtonItem mnFile;
        private DevComponents.DotNetBar.ButtonItem mnEdit;
        private DevComponents.DotNetBar.ButtonItem mnFExit;
        private DevComponents.DotNetBar.ButtonItem mnHelp;
        private DevComponents.DotNetBar.ButtonItem mnHHelp;
        private DevComponents.DotNetBar.ButtonItem mnHWeb;
        private DevComponents.DotNetBar.ButtonItem mnHInfoPortal;
        private DevComponents.DotNetBar.ButtonItem mnHAbout;
        private DevComponents.DotNetBar.Bar ribbNailMain;
        private DevComponents.DotNetBar.ButtonItem btnPlaceDH;
        private DevComponents.DotNetBar.Bar ribbWspManipulations;
        private DevComponents.DotNetBar.ButtonItem btnPrint;
        private DevComponents.DotNetBar.ButtonItem btnUndo;
        private DevComponents.DotNetBar.ButtonItem btnRedo;
        private DevComponents.DotNetBar.ButtonItem btnDelete;
        private DevComponents.DotNetBar.ButtonItem btnAddWire2Bundle;
        private DevComponents.DotNetBar.ButtonItem btnRemoveWireFromBundle;
        private DevComponents.DotNetBar.ButtonItem btnPlaceBorder;
        private DevComponents.DotNetBar.ButtonItem mnViewISO;
        private DevComponents.DotNetBar.ButtonItem mnViewRight;
        private DevComponents.DotNetBar.ButtonItem mnViewLeft;
        private DevComponents.DotNetBar.ButtonItem mnViewRear;
        private DevComponents.DotNetBar.ButtonItem mnViewFront;
        private DevComponents.DotNetBar.ButtonItem mnViewTop;
        private DevComponents.DotNetBar.ButtonItem mnViewBottom;
        private DevComponents.DotNetBar.ButtonItem mnInsert;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceWire;
        private DevComponents.DotNetBar.ButtonItem btnPlaceSplice;
        private DevComponents.DotNetBar.ButtonItem btnPlaceFuse;
        private DevComponents.DotNetBar.ButtonItem btnPlaceLight;
        private DevComponents.DotNetBar.ButtonItem btnPlaceCapacitor;
        private DevComponents.DotNetBar.ButtonItem btnPlaceResistor;
        private DevComponents.DotNetBar.ButtonItem btnPlaceTie;
        private DevComponents.DotNetBar.ButtonItem btnPlaceWireTerminal;
        private DevComponents.DotNetBar.ButtonItem btnPlaceCaviytPlug;
        private DevComponents.DotNetBar.ButtonItem btnPlaceLabel;
        private DevComponents.DotNetBar.ButtonItem btnPlaceCavitySeal;
        private DevComponents.DotNetBar.ButtonItem btnPlaceWrapTape;
        private DevComponents.DotNetBar.ButtonItem btnPlaceFlexTubing;
        private DevComponents.DotNetBar.ButtonItem btnPlaceHarness;
        private DevComponents.DotNetBar.ButtonItem btnPlaceTerminalStrip;

        private DevComponents.DotNetBar.ButtonItem mn3DPlaceCable;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceHarness;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceTerminalStrip;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceBundle;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceTwist;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceControlPoint;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceConnector;
        private DevComponents.DotNetBar.ButtonItem mn3DPlacePart;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceSpecialComponent;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceSplice;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceCapacitor;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceFuse;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceLight;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceResistor;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceLeadingPart;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceSurfaceProtection;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceLoom;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceWapTape;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceFlexTubing;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceCavityPlug;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceCavitySeal;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceWireTerminalMenu;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceAttachedPart;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceLabel;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceTie;
        private DevComponents.DotNetBar.ButtonItem mnAutoAttachParts;
        private DevComponents.DotNetBar.ButtonItem btnUpdateNailboard;
        private DevComponents.DotNetBar.ButtonItem mn3DExportGraphics;
        private DevComponents.DotNetBar.ButtonItem mnSave;
        private DevComponents.DotNetBar.ButtonItem btnPlaceSymbol;
        private DevComponents.DotNetBar.ButtonItem btnPlaceConnectorTable;
        private DevComponents.DotNetBar.ButtonItem btnPlacePartAccessoryTable;
        private DevComponents.DotNetBar.ButtonItem btnPlaceWireRunList;
        private DevComponents.DotNetBar.ButtonItem btnSpliceTable;
        private DevComponents.DotNetBar.ButtonItem btnPlaceSpiderDiagram;
        private DevComponents.DotNetBar.ButtonItem btnPlaceBOMTable;
        private DevComponents.DotNetBar.ButtonItem btnPlaceAccessoryListTable;
        private DevComponents.DotNetBar.ButtonItem btnInsertControlPoint;
        private DevComponents.DotNetBar.ButtonItem btnInsertNail;
        private DevComponents.DotNetBar.ButtonItem btnInsertOuterDimension;
        private DevComponents.DotNetBar.ButtonItem btnInsertInnerDimension;
        private DevComponents.DotNetBar.ButtonItem btnCmdPlaceCableAH;
        private DevComponents.DotNetBar.ButtonItem btnPlaceRaster;
        private DevComponents.DotNetBar.ButtonItem biRouteAuto;
        private DevComponents.DotNetBar.ButtonItem biRouteAutoCables;
        private DevComponents.DotNetBar.ButtonItem biRouteSM;
        private DevComponents.DotNetBar.ButtonItem biRouteMan;
        private DevComponents.DotNetBar.ButtonItem biUnRoute;
        private DevComponents.DotNetBar.ButtonItem mnRouteAuto;
        private DevComponents.DotNetBar.ButtonItem mnRouteAutoCables;
        private DevComponents.DotNetBar.ButtonItem mnRouteSelected;
        private DevComponents.DotNetBar.ButtonItem bitoolsrouteman;
        private DevComponents.DotNetBar.ButtonItem bitoolsUnroute;
        private DevComponents.DotNetBar.ButtonItem biRouteSel;
        private DevComponents.DotNetBar.ButtonItem biHighlt;
        private DevComponents.DotNetBar.ButtonItem biShowFP;
        private DevComponents.DotNetBar.ButtonItem btnCmdMoveHSegments;
        private DevComponents.DotNetBar.ButtonItem biPropagateHarnessID;
        private DevComponents.DotNetBar.ButtonItem mnEReplace;
        private DevComponents.DotNetBar.ButtonItem mnSaveAs;
        private DevComponents.DotNetBar.Bar ribbEdit3D;
        private DevComponents.DotNetBar.ButtonItem btnCmdManipulateFaceOnFace;
        private DevComponents.DotNetBar.ButtonItem btnMoveBndlPt;
        private DevComponents.DotNetBar.ButtonItem mnPlaceFaceOnFace;
        private DevComponents.DotNetBar.ButtonItem mnDrawings;
        private DevComponents.DotNetBar.ButtonItem btnDrawPoint;
        private DevComponents.DotNetBar.ButtonItem btnDrawLine;
        private DevComponents.DotNetBar.ButtonItem btnDrawPolyline;
        private DevComponents.DotNetBar.ButtonItem btnDrawSpline;
        private DevComponents.DotNetBar.ButtonItem btnDrawRectangle;
        private DevComponents.DotNetBar.ButtonItem btnDrawGrid;
        private DevComponents.DotNetBar.ButtonItem btnDrawPolygon;
        private DevComponents.DotNetBar.ButtonItem btnDrawCircle3;
        private DevComponents.DotNetBar.ButtonItem btnDrawCircleR;
        private DevComponents.DotNetBar.ButtonItem btnDrawEllipse3;
        private DevComponents.DotNetBar.ButtonItem btnDrawEllipseR;
        private DevComponents.DotNetBar.ButtonItem btnDrawArc3;
        private DevComponents.DotNetBar.ButtonItem btnDrawArcR;
        private DevComponents.DotNetBar.ButtonItem btnInsertTable;
        private DevComponents.DotNetBar.ButtonItem btnInsertText;
        private DevComponents.DotNetBar.ButtonItem btnInsertAnnotation;
        private DevComponents.DotNetBar.ButtonItem btnMeasure2D;
        private DevComponents.DotNetBar.ButtonItem mnUpdateNailboard;
        private DevComponents.DotNetBar.ButtonItem mnPrint;
        private DevComponents.DotNetBar.ButtonItem btnReconnectWire;
        private DevComponents.DotNetBar.ButtonItem mnEDelete;
        private DevComponents.DotNetBar.ButtonItem mnECopyPath;
        private DevComponents.DotNetBar.ButtonItem mnEPastePath;
        private DevComponents.DotNetBar.ButtonItem mnEMergeBundles;
        private DevComponents.DotNetBar.ButtonItem mnAddToHarness;
        private DevComponents.DotNetBar.ButtonItem btnRemoveFromHarness;
        private DevComponents.DotNetBar.ButtonItem btnPlaceSymbolConnector;
        private DevComponents.DotNetBar.ButtonItem mnUpdateReport;
        private DevComponents.DotNetBar.ButtonItem mnExportReport;
        private DevComponents.DotNetBar.ButtonItem mnExportWPD;
        private DevComponents.DotNetBar.ButtonItem btnCS2CS;
        private DevComponents.DotNetBar.Bar ribbReport;
        private DevComponents.DotNetBar.ButtonItem btnRefreshReport;
        private DevComponents.DotNetBar.ButtonItem mnConfigReport;
        private DevComponents.DotNetBar.ButtonItem btnConfigReport;
        private DevComponents.DotNetBar.ButtonItem btnPoint2Point;
        private DevComponents.DotNetBar.ButtonItem btnEdgeParalellity;
        private DevComponents.DotNetBar.ButtonItem btnMeasure;
        private DevComponents.DotNetBar.ButtonItem btnMeasure3D;
        private DevComponents.DotNetBar.ButtonItem mnRemoveFromHarness;
        private DevComponents.DotNetBar.ButtonItem mnCloseProject;
        private DevComponents.DotNetBar.ButtonItem mnSaveAll;
        private DevComponents.DotNetBar.ButtonItem mnCloseAll;
        /// <summary>
        /// Protected rather than private: classes derived from StudioApp can read and replace these
        /// two items, so renaming them or narrowing their access can affect derived classes as well
        /// as this one.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnEUndo;
        protected DevComponents.DotNetBar.ButtonItem mnERedo;
        private DevComponents.DotNetBar.ButtonItem mnENull;
        private DevComponents.DotNetBar.ButtonItem mnEdgeParalellity;
        private DevComponents.DotNetBar.ButtonItem mnCS2CS;
        private DevComponents.DotNetBar.ButtonItem mnMeasure;
        private DevComponents.DotNetBar.ButtonItem mnRouteSM;
        private DevComponents.DotNetBar.ButtonItem mnProjStructure;
        private DevComponents.DotNetBar.ButtonItem mnAddWire2Bundle;
        private DevComponents.DotNetBar.ButtonItem mnFitScene3D;
        private DevComponents.DotNetBar.ButtonItem mnZoom2Area3D;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceCableAH;
        private DevComponents.DotNetBar.ButtonItem mnRemoveWireFromBundle;
        private DevComponents.DotNetBar.ButtonItem mnHighlight;
        private DevComponents.DotNetBar.ButtonItem mnShowFullPath;
        private DevComponents.DotNetBar.ButtonItem mnaddBundle2SFP;
        private DevComponents.DotNetBar.ButtonItem mnRemoveBundleFromSFP;
        private DevComponents.DotNetBar.ButtonItem biAddBundle2Sfp;
        private DevComponents.DotNetBar.ButtonItem biRemoveBndFromSFP;
        private DevComponents.DotNetBar.ButtonItem mnRenderQuality;
        private DevComponents.DotNetBar.ButtonItem mnBest;
        private DevComponents.DotNetBar.ButtonItem mnHigh;
        private DevComponents.DotNetBar.ButtonItem mnStandard;
        private DevComponents.DotNetBar.ButtonItem mnLow;
        private DevComponents.DotNetBar.ButtonItem mnWorst;
        private DevComponents.DotNetBar.ButtonItem mnRenderMode;
        private DevComponents.DotNetBar.ButtonItem mnSolid;
        private DevComponents.DotNetBar.ButtonItem mnSolidWire;
        private DevComponents.DotNetBar.ButtonItem mnWireFrame;
        private DevComponents.DotNetBar.ButtonItem mnWindows;
        private DevComponents.DotNetBar.ButtonItem mnVProperites;
        private DevComponents.DotNetBar.ButtonItem mnVTaskList;
        private DevComponents.DotNetBar.ButtonItem mnTranslate3D;
        private DevComponents.DotNetBar.ButtonItem mnRotate3D;
        private DevComponents.DotNetBar.ButtonItem mnScale3D;
        private DevComponents.DotNetBar.ButtonItem biBendRadius;
        private DevComponents.DotNetBar.ButtonItem btnDimension;
        private DevComponents.DotNetBar.ButtonItem btnInsertDimension;
        /// <summary>
        /// Three more Action fields written with the full type name. Like every Action field in the
        /// class, each starts null.
        /// </summary>
        private QUADATO.Harness.Common.Actions.Action acAboutStudio;
        private QUADATO.Harness.Common.Actions.Action acWebPages;
        private QUADATO.Harness.Common.Actions.Action acInfoPortal;
        private DevComponents.DotNetBar.ButtonItem mnRepeatTie;
        private DevComponents.DotNetBar.ButtonItem biRepeatTie;
        private DevComponents.DotNetBar.ButtonItem mnPlacePoint2Point;
        private DevComponents.DotNetBar.ButtonItem mnImportWires;
        private DevComponents.DotNetBar.ButtonItem mnImportConnectors;
        private DevComponents.DotNetBar.ButtonItem mnEReconnectWire;
        private DevComponents.DotNetBar.ButtonItem mnCp2LP;
        private DevComponents.DotNetBar.ButtonItem mnERemoveSplice;
        private DevComponents.DotNetBar.ButtonItem mnTImportCNames;
        private DevComponents.DotNetBar.ButtonItem mn2DInsertControlPoint;
        private DevComponents.DotNetBar.ButtonItem mn2DPlaceSymbol;
        private DevComponents.DotNetBar.ButtonItem mn2DPlaceRaster;
        private DevComponents.DotNetBar.ButtonItem mn2DInsertNail;
        private DevComponents.DotNetBar.ButtonItem mn2DInsertOuterDimension;
        private DevComponents.DotNetBar.ButtonItem mn2DInsertInnerDimension;
        private DevComponents.DotNetBar.ButtonItem mn2DPlaceBorder;
        private DevComponents.DotNetBar.ButtonItem mn2DPlaceDH;
        private DevComponents.DotNetBar.ButtonItem mn2DPlaceConnectorSymbol;
        private DevComponents.DotNetBar.ButtonItem mn2DPlaceConnectorTable;
        private DevComponents.DotNetBar.ButtonItem mn2DPlaceSpiderDiagram;
        private DevComponents.DotNetBar.ButtonItem mn2DPlaceSpliceTable;
        private DevComponents.DotNetBar.ButtonItem mn2DPlaceWireRunList;
        private DevComponents.DotNetBar.ButtonItem mn2DPlaceBOMTable;
        private DevComponents.DotNetBar.ButtonItem mn2DPlaceListOfAccessoriesTable;
        private DevComponents.DotNetBar.ButtonItem mn2DPlacePartAccessoryTable;
        private DevComponents.DotNetBar.ButtonItem mn2DBasic;
        private DevComponents.DotNetBar.ButtonItem mn2DMoveHSegments;
        private DevComponents.DotNetBar.ButtonItem mn2DTranslate;
        private DevComponents.DotNetBar.ButtonItem mn2DRotate;
        private DevComponents.DotNetBar.ButtonItem mn2DScale;
        private DevComponents.DotNetBar.ButtonItem mn2DBendRadiusHighlight;
        private DevComponents.DotNetBar.ButtonItem mn2DSendFront;
        private DevComponents.DotNetBar.ButtonItem mn2DSendForward;
        private DevComponents.DotNetBar.ButtonItem mn2DSendBackward;
        private DevComponents.DotNetBar.ButtonItem mn2DSendBack;
        private DevComponents.DotNetBar.ButtonItem mn2DFitBcgrnd;
        private DevComponents.DotNetBar.ButtonItem mn2DFitToArea;
        private DevComponents.DotNetBar.ButtonItem mn2DDrawFree;
        private DevComponents.DotNetBar.ButtonItem mn2DDrawKeypoints;
        private DevComponents.DotNetBar.ButtonItem mn2DDrawHiddenGrid;
        private DevComponents.DotNetBar.ButtonItem mn2DDrawFreeGrid;
        private DevComponents.DotNetBar.ButtonItem mn2DDrawVisibleGrid;
        private DevComponents.DotNetBar.ButtonItem mn2DExportGraphics;
        private DevComponents.DotNetBar.ButtonItem mnCreateReport;
        private DevComponents.DotNetBar.ButtonItem btnPlace3DAnnotation;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceAnnotation;
        private DevComponents.DotNetBar.ButtonItem btnPlacePartSymbol;
        private DevComponents.DotNetBar.ButtonItem biPlacePartSymbol;
        private DevComponents.DotNetBar.ButtonItem mnShowsCS3D;
        private DevComponents.DotNetBar.ButtonItem mnShowsCPs3D;
        /// <summary>
        /// Separate from the _fullScreen flag and _fullScreenState near the top. Declaring these
        /// fields near each other does not make this Action read or write those values.
        /// </summary>
        private QUADATO.Harness.Common.Actions.Action acFullScreen;
        private DevComponents.DotNetBar.ButtonItem mnVFullScreen;
        private DevComponents.DotNetBar.ButtonItem mn2DImportSymbol;
        private DevComponents.DotNetBar.ButtonItem mnPlaceImportedGraphics;
        private DevComponents.DotNetBar.ButtonItem mnSaveAsPrjTempl;
        private DevComponents.DotNetBar.ButtonItem mnCleanUpCache;
        private DevComponents.DotNetBar.ButtonItem mnHContexHelp;
        private DevComponents.DotNetBar.ButtonItem biNewProj;
        private DevComponents.DotNetBar.ButtonItem biOpenProj;
        private DevComponents.DotNetBar.ButtonItem mnNewProj;
        private DevComponents.DotNetBar.ButtonItem mnOpenProj;
        private DevComponents.DotNetBar.ButtonItem biSplitBundle;
        private DevComponents.DotNetBar.ButtonItem mnSplitBundle;
        private DevComponents.DotNetBar.ButtonItem biPlaceFlatCable;
        private DevComponents.DotNetBar.ButtonItem mn3DPlaceFlatCable;
        private DevComponents.DotNetBar.ButtonItem biSortOccs;
        /// <summary>
        /// A Bar followed by two LabelItem fields. LabelItem is a DotNetBar item type distinct from
        /// ButtonItem, and the declarations alone do not place either label in barStatus or in any
        /// other bar.
        /// </summary>
        private DevComponents.DotNetBar.Bar barStatus;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        
        private DevComponents.DotNetBar.ButtonItem FitScene;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;

        private DevComponents.DotNetBar.ButtonItem btnRenderQuality;
        private DevComponents.DotNetBar.ButtonItem btnBest;
        private DevComponents.DotNetBar.ButtonItem btnHigh;
        private DevComponents.DotNetBar.ButtonItem btnStandard;
        private DevComponents.DotNetBar.ButtonItem btnLow;
        private DevComponents.DotNetBar.ButtonItem btnWorst;
        private DevComponents.DotNetBar.ButtonItem btnRenderMode;
        private DevComponents.DotNetBar.ButtonItem btnSolid;
        private DevComponents.DotNetBar.ButtonItem btnSolidWire;
        private DevComponents.DotNetBar.ButtonItem btnWire;
        private DevComponents.DotNetBar.ButtonItem btnFitTiArea2D;
        private DevComponents.DotNetBar.ButtonItem btnViewZoom2Area;
        private DevComponents.DotNetBar.ButtonItem btnDrawFree;
        private DevComponents.DotNetBar.ButtonItem btnDrawKeypoints;
        private DevComponents.DotNetBar.ButtonItem btnDrawHiddenGrid;
        private DevComponents.DotNetBar.ButtonItem btnDrawFreeGrid;
        private DevComponents.DotNetBar.ButtonItem btnDrawVisibleGrid;
        /// <summary>
        /// The only combo box field written with its fully qualified type. cmbSearch further down
        /// has the same ComboBoxItem type spelled through the using directive, and the two are
        /// independent items with their own text and selection.
        /// </summary>
        private DevComponents.DotNetBar.ComboBoxItem cbConfigurations;


        #endregion Member Variables

        #region Windows Form Designer generated code
        /// <summary>
        /// Deklaring of Menu and Toolbar Items
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The region directive around these fields only groups lines for the editor. The fields
        /// inside are ordinary private or protected members, just like those in Member Variables.
        /// The components container declared just above is a second IContainer alongside
        /// xcomponents.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem btnBraidedSleeve;
        private DevComponents.DotNetBar.ButtonItem btnPlaceShringTube;
        private DevComponents.DotNetBar.ButtonItem mnPBraided;
        private DevComponents.DotNetBar.ButtonItem mnPShrink;
        /// <summary>
        /// From here on, the DotNetBar types are written without their namespace. ButtonItem
        /// resolves through the DevComponents.DotNetBar directive to the same type as the fully
        /// qualified declarations above, so the two spellings are interchangeable.
        /// </summary>
        private ButtonItem mnClearHistory;
        private ButtonItem mnShrinkCPath;
        private ButtonItem mnImportBundles;
        private ButtonItem mnSaveAsRepTempl;
        private ButtonItem btnCmdShrinkHSegments;
        private ButtonItem btnPlaceSpliceSymbol;
        private ButtonItem btnPlaceTieSymbol;
        private ButtonItem btnPlaceLabelSymbol;
        private ButtonItem mn2DPlaceSpliceSymbol;
        private ButtonItem mn2DPlaceTieSymbol;
        private ButtonItem mn2DPlaceLabelSymbol;
        private ButtonItem btnCmdPlaceAssembly;
        private ButtonItem mn3DPlaceAssembly;
        private ButtonItem btnFlipVertical;
        private ButtonItem btnFlipHorizontal;
        private ButtonItem mn2DFlipVertical;
        private ButtonItem mn2DFlipHorizontal;
        private ButtonItem btnConfigurationRefresh;
        private ButtonItem mnEAdd2Bmk;
        private ButtonItem btnPlaceBOMAnnotation;
        private ButtonItem mn2DPlaceBOMAnnotation;
        private ButtonItem mnVCmd;
        private ButtonItem biMergeBundle;
        private ButtonItem btnPlaceBundleContent;
        private ButtonItem mn2DPlaceBundleContent;
        private ButtonItem btnCmdPlaceNGPart;
        private ButtonItem btnCmdPlaceGraphicalAccessory;
        private ButtonItem mn3DPlaceNGPart;
        private ButtonItem mn3DPlaceGraphicalAccessory;
        private ButtonItem mnVZoomto;
        private ButtonItem biPattern;
        private ButtonItem mnEPAttern;
        private ButtonItem mnCreateNailboard;
        private ButtonItem mnCreateCableDrawing;
        private ButtonItem btnCmdSelectSubhrns;
        private ButtonItem mn2DImportImage;
        private ButtonItem mn3DImportImage;
        private ButtonItem btn3DImportImage;
        private ButtonItem btnSymbol;
        private ButtonItem btnImage;
        private ButtonItem btnImport3DGraphics;
        /// <summary>
        /// Unqualified Bar also resolves to DevComponents.DotNetBar.Bar, the type of ribbMain and
        /// the other ribb fields above.
        /// </summary>
        private Bar ribbWspRP;
        private ButtonItem btnPlaceRPWire;
        private ButtonItem btnPlaceRPCable;
        private ButtonItem btnPlaceRPFCable;
        private ButtonItem btnPlaceRPConnector;
        private ButtonItem btnPlaceRPSplice;
        private ButtonItem btnPlaceRPLight;
        private ButtonItem btnPlaceRPResistor;
        private ButtonItem btnPlaceRPCapacitor;
        private ButtonItem btnPlaceRPFuse;
        private ButtonItem mnRP;
        private LabelItem lblView;
        private ComboBoxItem cmbSearch;
        private ButtonItem mnPlaceRPWire;
        private ButtonItem mnPlaceRPCable;
        private ButtonItem mnPlaceRPFCable;
        private ButtonItem mnPlaceRPConnector;
        private ButtonItem mnPlaceRPSpecialComponent;
        private ButtonItem mnPlaceRPSplice;
        private ButtonItem mnPlaceRPLight;
        private ButtonItem mnPlaceRPResistor;
        private ButtonItem mnPlaceRPCapacitor;
        private ButtonItem mnPlaceRPFuse;
        private ButtonItem mn3DImportSymbol;
        private ButtonItem btn3DImportSymbol;
        private ButtonItem btnSelectAllReport;
        private ButtonItem btnCopy2Clipboard;
        private ButtonItem mnSaveAsWorkspace;
        private ButtonItem mnPlaceMultiPinSeal;
        private ButtonItem btnPlaceMultiPinSeal;
        private ButtonItem mnuManageNailboard;
        private ButtonItem mnCE;
        private ButtonItem mniCreateCE;
        private ButtonItem mniAddOcc2CE;
        private ButtonItem mniRemoveOccFromCE;
        private ButtonItem mniImportCE;
        private ButtonItem mniExportCE; 
        /// <summary>
        /// No field in this class has an initializer except the few at the top, so the declaration
        /// order of these UI fields has no runtime effect. Moving them changes only readability,
        /// not construction order or layout.
        /// </summary>
        private Bar ribbDsgCE;
        private ButtonItem btnCreateCE;
        private ButtonItem btnAddToCE;
        private ButtonItem btnRemoveFromCE;
        private ButtonItem btnExportCE;
        private ButtonItem btnImportCE; 
        private ButtonItem btnAddToHarness;
        /// <summary>
        /// Same protected access as mnEUndo and mnERedo. Together these six are the only ButtonItem
        /// fields a derived class can reach directly.
        /// </summary>
        protected ButtonItem mnECopy;
        protected ButtonItem mnEPaste;
        protected ButtonItem biCopy;
        protected ButtonItem biPaste;
        private ButtonItem mnFP8Import;
        private ButtonItem mnFP8Export;
        private ButtonItem mn2DInsertPrintFrame;
        private ButtonItem mn2DInsertSurfaceProtectionTable;
        private ButtonItem IsolationMode;
        private ButtonItem mn2DInsertSurfaceProtectionLegendTable;
        private ButtonItem HiddenSelectMode;
        private Bar ribbPdm;
        private ButtonItem btnStartPDM;
        private ButtonItem btnStartPDMWithProject;
        private ButtonItem btnOpenProjectFromPDM;
        private ButtonItem btnCheckInProject;
        private ButtonItem btnSaveProject;
        private ButtonItem btnExportDocuments;
        private ButtonItem btnExportStructuredBOM;
        private ButtonItem btnUpdateProjectHeader;
        private ButtonItem btnInsertProjectInTP;
        private ButtonItem btnUndoCheckOutProject;
        private ButtonItem btnAboutPDM; 
        private ButtonItem mnPDM;
        private ButtonItem mnStartPDM; 
        private ButtonItem mnStartPDMWithProject;
        private ButtonItem mnOpenProjectFromPDM;
        private ButtonItem mnCheckInProject;
        private ButtonItem mnSaveProject;
        private ButtonItem mnExportDocuments;
        private ButtonItem mnExportStructuredBOM;
        private ButtonItem mnUpdateProjectHeader;
        private ButtonItem mnInsertProject;
        private ButtonItem mnUndoCheckOutProject;
        private ButtonItem mnAboutPDM;
        /// <summary>
        /// Eleven Action fields in a row, each written with the full type name and each null until
        /// assigned. They are separate objects from the similarly named mn and btn ButtonItem
        /// fields above, which hold no reference to them by declaration.
        /// </summary>
        private QUADATO.Harness.Common.Actions.Action acStartPDM;
        private QUADATO.Harness.Common.Actions.Action acStartPDMWithProject;
        private QUADATO.Harness.Common.Actions.Action acOpenProjectFromPDM;
        private QUADATO.Harness.Common.Actions.Action acCheckInProject;
        private QUADATO.Harness.Common.Actions.Action acSaveProject;
        private QUADATO.Harness.Common.Actions.Action acExportDocuments;
        private QUADATO.Harness.Common.Actions.Action acExportStructuredBOM;
        private QUADATO.Harness.Common.Actions.Action acUpdateProjectHeader;
        private QUADATO.Harness.Common.Actions.Action acInsertProjectInTP;
        private QUADATO.Harness.Common.Actions.Action acUndoCheckOut;
        private QUADATO.Harness.Common.Actions.Action acAboutPDM;
        private ButtonItem biAuxLine;
        private ButtonItem biAuxPlane;
        private ButtonItem biAuxCS;
        private ButtonItem biAuxPoint;
        private ButtonItem mnAddCurrentView;
        private ButtonItem mnCompareTo;
        private ButtonItem btnAddConstraint;
        private ButtonItem mnEConstraint;
        private ButtonItem mnIsolationMode;
        private ButtonItem mnHiddenSelectMode;
        private ButtonItem btnInsertSurfaceProtectionTable;
        private ButtonItem btnInsertSurfaceProtectionLegendTable;
        private ButtonItem mnViewViews;
        private ButtonItem mnViewCompareResult;
        private ButtonItem mnViewP8Tasks;
        private ButtonItem mnGotoSource;
        private ButtonItem mnUpdatePartsFromLibrary;
        /// <summary>
        /// This field, acEditCableDrawingDisplayConfiguration and acDownloadManager are Action
        /// fields placed among ButtonItem declarations. With no initializers, their placement gives
        /// them no relation to their neighbours.
        /// </summary>
        private QUADATO.Harness.Common.Actions.Action acEditNailboardDisplayConfiguration;
        private ButtonItem mnApplyStyle;
        private ButtonItem mnBackupProject;
        private ButtonItem mnRestoreProject;
        private ButtonItem mnNaiboardDisplayConfig;
        private ButtonItem mn3DInsertAuxObjects;
        private ButtonItem mn3DAuxPoint;
        private ButtonItem mn3DAuxLine;
        private ButtonItem mn3DAuxPlane;
        private ButtonItem mn3DAuxCS;
        private ButtonItem btnCreateCU;
        private ButtonItem mn3DCreateCableUnit;
        private ButtonItem mnCableDrawingDisplayConfiguration;
        private QUADATO.Harness.Common.Actions.Action acEditCableDrawingDisplayConfiguration;
        private ButtonItem btnInsertTableUnitsTable;
        private ButtonItem mn2DInsertNotesTable;
        private ButtonItem btnInsertNotesTable;
        private ButtonItem btnInsertHarnessesTable;
        private ButtonItem mn2DInsertCuTable;
        private ButtonItem btnInsertCuTable;
        private ButtonItem mn2DInsertHarnessesTable;
        private ButtonItem mnSaveAsDesignerTempl;
        private ButtonItem mnSaveAsDrawingTempl;
        private ButtonItem btnAddToCableUnit;
        private ButtonItem btnRemoveFromCableUnit;
        private ButtonItem mnAddToCableUnit;
        private ButtonItem mnRemoveFromCableUnit;
        private ButtonItem mnMoveCableUnitComponent;
        private ButtonItem mnAddToTS;
        private ButtonItem mnRemoveFromTS;
        private ButtonItem mnMoveHarnessComponent;
        private ButtonItem btnMoveCableUnitComponent;
        private ButtonItem mnEAddToCU;
        private ButtonItem mnERemoveFromCU;
        private ButtonItem mnEModifyCU;
        private ButtonItem mnHDownloadManager;
        private QUADATO.Harness.Common.Actions.Action acDownloadManager;
        private ButtonItem btnPlaceLoop;
        private ButtonItem mn3DPlaceLoop;
        private ButtonItem mn3DPlaceDummyPin;
        private ButtonItem mnPlaceWireTerminalNG;
        private ButtonItem mnPlaceWireTerminalG;
        private ButtonItem mnReportExternally;
        #endregion

        // SHARD_PATHA: the file handed to SHAddToRecentDocs is an ANSI path.
        private const int SHARD_PATH = 2;

        /// <summary>
        /// With no CharSet in the attribute, C# DllImport marshals the string as a null-terminated
        /// ANSI string in the system code page, which is the encoding that SHARD_PATH's value tells
        /// the shell to expect. Switching to CharSet.Unicode would send UTF-16 while the flag still
        /// announced ANSI, so the flag and the CharSet have to change together. The method is
        /// static and extern, so it has no body here, and each call goes directly to the Shell32
        /// export named by EntryPoint.
        /// </summary>
        [DllImport("Shell32.dll", EntryPoint = "SHAddToRecentDocs")]
        private static extern void SHAddToRecentDocs(int flags, string file);
    }
}
