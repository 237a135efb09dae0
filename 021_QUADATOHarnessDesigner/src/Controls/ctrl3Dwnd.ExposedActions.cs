/*
 * Builds the set of actions this 3D window exposes by filling the shared `_actionControlsDict`
 * with one control wrapper per action field: radio, button, combo or check controls, each tagged
 * with a group string and a name string. The configuration combo list is filled right after its
 * entries are registered. A block of extra button entries is added only while
 * `RedPillMod.IsActive` is true. The base class method runs next, and the dictionary's controls
 * are then merged into `_actionControlsList`. That merged list is both stored in the field and
 * returned, so the caller and this control share the same list instance.
 */
namespace QUADATO.Harness.Designer.Controls {
    using QUADATO.Harness.AppCore.Controls;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Primitives.ActionControls;
    using System.Collections.Generic;
    using System.Linq;

    public partial class ctrl3Dwnd : BaseStudioControl {
        /// <summary>
        /// Overrides the base factory so that the exposed list is the base class list plus every
        /// control registered below. Repeated calls rebuild the dictionary from scratch but merge
        /// into whatever `_actionControlsList` holds at that point. With `RedPillMod.IsActive`
        /// false the dictionary ends with 140 entries, and with it true with 157, because the
        /// conditional block adds 17 more. Fewer may appear in the result if `Union` finds some
        /// equal to items already in the base list.
        /// </summary>
        protected override List<ActionControlBase> CreateExposedActionList() {
            // Clearing first is what lets this method run more than once: `Dictionary.Add` throws
            // `ArgumentException` for a key already present, so without the clear a second call
            // would fail on the very first `Add`.
            _actionControlsDict.Clear();
            // In every entry the dictionary key and the first constructor argument are the same
            // action field, so a control can be found from its action and carries that action
            // itself. Each key may appear only once in the whole method, or `Add` throws and the
            // rest of the list is never built.
            _actionControlsDict.Add(acCmd3DBasic, new ActionControlRadio(acCmd3DBasic, "3d", "btnCmd3DBasic"));
            // The configuration selector is the only combo entry. Like every entry, its group and
            // name are passed as plain strings, here "3d" and "cbConfigurations".
            _actionControlsDict.Add(acConfigurations, new ActionControlCombo(acConfigurations, "3d", "cbConfigurations", 150));
            _actionControlsDict.Add(acConfigurationRefresh, new ActionControlButton(acConfigurationRefresh, "3d", "ConfigurationRefresh"));
            FillElConfigCombo();
            // From here the placement commands are registered as radio controls in the "3d" group.
            // Their name strings do not always match the field names (for example "PlaceRPCable"
            // for `acPlaceRPCable` but "btnCmdPlacePart" for `acCmdPlacePart`), so look up the
            // exact string used here rather than deriving it.
            _actionControlsDict.Add(acPlaceRPCable, new ActionControlRadio(acPlaceRPCable, "3d", "PlaceRPCable"));
            _actionControlsDict.Add(acPlaceRPConnector, new ActionControlRadio(acPlaceRPConnector, "3d", "PlaceRPConnector"));
            _actionControlsDict.Add(acPlaceRPFCable, new ActionControlRadio(acPlaceRPFCable, "3d", "PlaceRPFCable"));
            _actionControlsDict.Add(acPlaceRPWire, new ActionControlRadio(acPlaceRPWire, "3d", "PlaceRPWire"));
            _actionControlsDict.Add(acPlaceRPSplice, new ActionControlRadio(acPlaceRPSplice, "3d", "PlaceRPSplice"));
            _actionControlsDict.Add(acPlaceRPLight, new ActionControlRadio(acPlaceRPLight, "3d", "PlaceRPLight"));
            _actionControlsDict.Add(acPlaceRPResistor, new ActionControlRadio(acPlaceRPResistor, "3d", "PlaceRPResistor"));
            _actionControlsDict.Add(acPlaceRPCapacitor, new ActionControlRadio(acPlaceRPCapacitor, "3d", "PlaceRPCapacitor"));
            _actionControlsDict.Add(acPlaceRPFuse, new ActionControlRadio(acPlaceRPFuse, "3d", "PlaceRPFuse"));
            _actionControlsDict.Add(acPlaceRPSpecialComponent, new ActionControlRadio(acPlaceRPSpecialComponent, "3d", "PlaceRPSpecialComponent"));
            _actionControlsDict.Add(acCmdPlacePart, new ActionControlRadio(acCmdPlacePart, "3d", "btnCmdPlacePart"));
            _actionControlsDict.Add(acCmdPlaceConnector, new ActionControlRadio(acCmdPlaceConnector, "3d", "btnCmdPlaceConnector"));
            _actionControlsDict.Add(acImport3DGraphics, new ActionControlRadio(acImport3DGraphics, "3d", "btnImport3DGraphics"));
            _actionControlsDict.Add(acCmdPlaceWire, new ActionControlRadio(acCmdPlaceWire, "3d", "btnCmdPlaceWire"));
            _actionControlsDict.Add(acPlaceSplice, new ActionControlRadio(acPlaceSplice, "3d", "PlaceSplice"));
            _actionControlsDict.Add(acPlaceFuse, new ActionControlRadio(acPlaceFuse, "3d", "PlaceFuse"));
            _actionControlsDict.Add(acPlaceLight, new ActionControlRadio(acPlaceLight, "3d", "PlaceLight"));
            _actionControlsDict.Add(acPlaceCapacitor, new ActionControlRadio(acPlaceCapacitor, "3d", "PlaceCapacitor"));
            _actionControlsDict.Add(acPlaceResistor, new ActionControlRadio(acPlaceResistor, "3d", "PlaceResistor"));
            _actionControlsDict.Add(acPlaceLabel, new ActionControlRadio(acPlaceLabel, "3d", "btnPlaceLabel"));
            _actionControlsDict.Add(acPlaceTie, new ActionControlRadio(acPlaceTie, "3d", "btnPlaceTie"));
            _actionControlsDict.Add(acPlaceCableAH, new ActionControlRadio(acPlaceCableAH, "3d", "btnCmdPlaceCableAH"));
            _actionControlsDict.Add(acAddAttached, new ActionControlRadio(acAddAttached, "3d", "btnCmdPlaceAttachedPart"));
            _actionControlsDict.Add(acWireTerminalMenu, new ActionControlRadio(acWireTerminalMenu, "3d", "PlaceWireTerminalMenu"));
            _actionControlsDict.Add(acAddTermin, new ActionControlRadio(acAddTermin, "3d", "btnPlaceWireTerminal"));
            _actionControlsDict.Add(acAddWireTerminalGraph, new ActionControlRadio(acAddWireTerminalGraph, "3d", "btnPlaceWireTerminalG"));
            _actionControlsDict.Add(acAddSeal, new ActionControlRadio(acAddSeal, "3d", "btnPlaceCavitySeal"));
            _actionControlsDict.Add(acPlaceMultiPinSeal, new ActionControlRadio(acPlaceMultiPinSeal, "3d", "btnPlaceMultiPinSeal"));
            _actionControlsDict.Add(acAddPlug, new ActionControlRadio(acAddPlug, "3d", "btnPlaceCaviytPlug"));
            // The translate, rotate and scale commands are radio controls in the "3d" group,
            // registered in the same way as the placement commands.
            _actionControlsDict.Add(acCmd3DTranslate, new ActionControlRadio(acCmd3DTranslate, "3d", "btnCmd3DTranslate"));
            _actionControlsDict.Add(acCmd3DRotate, new ActionControlRadio(acCmd3DRotate, "3d", "btnCmd3DRotate"));
            _actionControlsDict.Add(acCmd3DScale, new ActionControlRadio(acCmd3DScale, "3d", "btnCmd3DScale"));
            _actionControlsDict.Add(acPoint2Point, new ActionControlRadio(acPoint2Point, "3d", "Point2Point"));
            // Entries inside this block exist only while `RedPillMod.IsActive` is true at the
            // moment the list is built. If the flag changes afterwards, the list keeps whatever
            // was decided here until the method runs again.
            if(RedPillMod.IsActive) {
                // Every entry in this block is a button control, and it uses groups ("Hoops",
                // "Organizer", "Test", "CmdRecorder") that appear nowhere else in the method.
                _actionControlsDict.Add(acDBGHoopsCamera, new ActionControlButton(acDBGHoopsCamera, "Hoops", "CAMERA"));
                _actionControlsDict.Add(acDBGHoopsSave, new ActionControlButton(acDBGHoopsSave, "Hoops", "SAVE"));
                _actionControlsDict.Add(acDBGhoopstree, new ActionControlButton(acDBGhoopstree, "Hoops", "HOOPS"));
                _actionControlsDict.Add(acDBGhoosStats, new ActionControlButton(acDBGhoosStats, "Hoops", "STATS"));
                _actionControlsDict.Add(acDBGFps, new ActionControlButton(acDBGFps, "Hoops", "FPS"));
                _actionControlsDict.Add(acDBGRelGraph, new ActionControlButton(acDBGRelGraph, "Organizer", "RelGraph"));
                _actionControlsDict.Add(acDBGTreview, new ActionControlButton(acDBGTreview, "Organizer", "btnCmdTreeView"));
                _actionControlsDict.Add(acDBGIsolateCmd, new ActionControlButton(acDBGIsolateCmd, "Organizer", "IsolateCmd"));
                _actionControlsDict.Add(acDBGMetaGeoms, new ActionControlButton(acDBGMetaGeoms, "Organizer", "MetaGeometries"));
                _actionControlsDict.Add(acDBGBoundingBox, new ActionControlButton(acDBGBoundingBox, "Organizer", "BoundingBox"));
                _actionControlsDict.Add(acDBGBundleDiam, new ActionControlButton(acDBGBundleDiam, "Organizer", "BundleVisualization"));
                _actionControlsDict.Add(acDBGEndingInfo, new ActionControlButton(acDBGEndingInfo, "Organizer", "EndingInfos"));
                _actionControlsDict.Add(acDBGTest, new ActionControlButton(acDBGTest, "Test", "Test"));
                // The `acCmdRecord`, `acCmdPlay`, `acCmdPlayOne` and `acCmdStop` entries share the
                // "CmdRecorder" group and, like the rest of the block, are absent when the flag is
                // off.
                _actionControlsDict.Add(acCmdRecord, new ActionControlButton(acCmdRecord, "CmdRecorder", "CmdRec"));
                _actionControlsDict.Add(acCmdPlay, new ActionControlButton(acCmdPlay, "CmdRecorder", "CmdPlay"));
                _actionControlsDict.Add(acCmdPlayOne, new ActionControlButton(acCmdPlayOne, "CmdRecorder", "CmdPlayOne"));
                _actionControlsDict.Add(acCmdStop, new ActionControlButton(acCmdStop, "CmdRecorder", "CmdStop"));
            }
            // Registration continues unconditionally after the block, so these entries are present
            // whatever the flag says. Adding a new entry here rather than inside the block keeps
            // it always available.
            _actionControlsDict.Add(acCreateBundle, new ActionControlRadio(acCreateBundle, "3d", "btnCmdPlaceBundle"));
            _actionControlsDict.Add(acCreateTwist, new ActionControlRadio(acCreateTwist, "3d", "btnCmdPlaceTwist"));
            _actionControlsDict.Add(acSplitBundle, new ActionControlRadio(acSplitBundle, "3d", "SplitBundle"));
            _actionControlsDict.Add(acAddWireToBundle, new ActionControlRadio(acAddWireToBundle, "3d", "AddWire2Bundle"));
            _actionControlsDict.Add(acRemoveWireFromBundle, new ActionControlRadio(acRemoveWireFromBundle, "3d", "btnRemoveWireFromBundle"));
            _actionControlsDict.Add(acCmdPlaceLeadingPart, new ActionControlRadio(acCmdPlaceLeadingPart, "3d", "btnCmdPlaceLeadingPart"));
            _actionControlsDict.Add(acPlaceAssembly, new ActionControlRadio(acPlaceAssembly, "3d", "btnCmdPlaceAssembly"));
            _actionControlsDict.Add(acPlaceNGPart, new ActionControlRadio(acPlaceNGPart, "3d", "btnCmdPlaceNGPart"));
            _actionControlsDict.Add(acPlaceGraphicalAccessory, new ActionControlRadio(acPlaceGraphicalAccessory, "3d", "PlaceGraphicalAccessory"));
            _actionControlsDict.Add(acPlaceLoop, new ActionControlRadio(acPlaceLoop, "3d", "placeLoop"));
            _actionControlsDict.Add(acCmdPlaceCtrlPnt, new ActionControlRadio(acCmdPlaceCtrlPnt, "3d", "btnCmdD3DPlaceControlPoint"));
            _actionControlsDict.Add(acPlaceDummyPin, new ActionControlRadio(acPlaceDummyPin, "3d", "CmdPlaceDummyPin"));
            // `acAddHarness` is registered as a button even though it sits in the "3d" group among
            // radio controls. The control type is chosen per entry, not by the group string.
            _actionControlsDict.Add(acAddHarness, new ActionControlButton(acAddHarness, "3d", "btnPlaceHarness"));
            _actionControlsDict.Add(acPlaceCable, new ActionControlRadio(acPlaceCable, "3d", "btnCmdPlaceCable"));
            _actionControlsDict.Add(acCmdPlaceFlatCable, new ActionControlRadio(acCmdPlaceFlatCable, "3d", "CmdPlaceFlatCable"));
            _actionControlsDict.Add(acCUCreate, new ActionControlRadio(acCUCreate, "3d", "CreateCU"));
            _actionControlsDict.Add(acCUAddOcc, new ActionControlRadio(acCUAddOcc, "3d", "AddToCU"));
            _actionControlsDict.Add(acCURemoveOcc, new ActionControlRadio(acCURemoveOcc, "3d", "RemoveFromCU"));
            _actionControlsDict.Add(acCUModify, new ActionControlRadio(acCUModify, "3d", "ModifyCU"));
            // The seven view-direction entries are buttons in the "View" group. `acViewZoom2Area`
            // below is instead a radio control in the "3d" group.
            _actionControlsDict.Add(acViewRear, new ActionControlButton(acViewRear, "View", "btnViewRear"));
            _actionControlsDict.Add(acViewFront, new ActionControlButton(acViewFront, "View", "btnViewFront"));
            _actionControlsDict.Add(acViewISO, new ActionControlButton(acViewISO, "View", "btnViewIso"));
            _actionControlsDict.Add(acViewLeft, new ActionControlButton(acViewLeft, "View", "btnViewLeft"));
            _actionControlsDict.Add(acViewRight, new ActionControlButton(acViewRight, "View", "btnViewRight"));
            _actionControlsDict.Add(acViewTop, new ActionControlButton(acViewTop, "View", "btnViewTop"));
            _actionControlsDict.Add(acViewBottom, new ActionControlButton(acViewBottom, "View", "btnViewBottom"));
            _actionControlsDict.Add(acViewZoom2Area, new ActionControlRadio(acViewZoom2Area, "3d", "btnViewZoom2Area"));
            // `acRenderQuality` and `acRenderMode` share the "Render" group with the quality
            // levels and drawing styles that follow. All eleven entries there are plain buttons.
            _actionControlsDict.Add(acRenderQuality, new ActionControlButton(acRenderQuality, "Render", "btnRenderQuality"));
            _actionControlsDict.Add(acWorst, new ActionControlButton(acWorst, "Render", "btnWorst"));
            _actionControlsDict.Add(acLow, new ActionControlButton(acLow, "Render", "btnLow"));
            _actionControlsDict.Add(acStandard, new ActionControlButton(acStandard, "Render", "btnStandard"));
            _actionControlsDict.Add(acHigh, new ActionControlButton(acHigh, "Render", "btnHigh"));
            _actionControlsDict.Add(acBest, new ActionControlButton(acBest, "Render", "btnBest"));
            _actionControlsDict.Add(acRenderMode, new ActionControlButton(acRenderMode, "Render", "btnRenderMode"));
            _actionControlsDict.Add(acSolid, new ActionControlButton(acSolid, "Render", "btnSolid"));
            _actionControlsDict.Add(acSolidWire, new ActionControlButton(acSolidWire, "Render", "btnSolidWire"));
            _actionControlsDict.Add(acWire, new ActionControlButton(acWire, "Render", "btnWire"));
            // The import entries are buttons in the "Import" group, and the export entries use an
            // "Export" group. Note that `acP8Export`'s name "P8Export" matches the pattern of
            // `acQuadatoImport`'s name "P8Import" rather than its own field name.
            _actionControlsDict.Add(acImportConnNAmes, new ActionControlButton(acImportConnNAmes, "Import", "btnImportCNames"));
            _actionControlsDict.Add(acImportWires, new ActionControlButton(acImportWires, "Import", "btnImportWires"));
            _actionControlsDict.Add(acImportConns, new ActionControlButton(acImportConns, "Import", "btnImportConnectors"));
            _actionControlsDict.Add(acImportBndls, new ActionControlButton(acImportBndls, "Import", "btnImportBundles"));
            _actionControlsDict.Add(acQuadatoImport, new ActionControlButton(acQuadatoImport, "Import", "P8Import"));
            _actionControlsDict.Add(acExportWPD, new ActionControlButton(acExportWPD, "Export", "ExportWPD"));
            _actionControlsDict.Add(acExportGraphics, new ActionControlButton(acExportGraphics, "Export", "ExportGraphics"));
            _actionControlsDict.Add(acP8Export, new ActionControlButton(acP8Export, "Export", "P8Export"));
            // The check controls for the task list and the P8 container are given the current
            // `Visible` value of `dCITask` and `dCiP8ContainerItem`. Both objects must therefore
            // exist before this method runs, or reading `Visible` throws `NullReferenceException`.
            // The value is read once, when the list is built.
            _actionControlsDict.Add(acShowTaskList, new ActionControlCheck(acShowTaskList, "viewShowTask", "view_show_tasklist", dCITask.Visible));
            _actionControlsDict.Add(acShowP8, new ActionControlCheck(acShowP8, "viewShowP8", "ViewP8Tasks", dCiP8ContainerItem.Visible));
            _actionControlsDict.Add(acAutoAttachParts, new ActionControlButton(acAutoAttachParts, "view", "btnAutoAttachParts"));
            _actionControlsDict.Add(acCreateNailboard, new ActionControlButton(acCreateNailboard, "main", "CreateNailboard"));
            _actionControlsDict.Add(acCreateCableDrawing, new ActionControlButton(acCreateCableDrawing, "main", "CreateCableDrawing"));
            _actionControlsDict.Add(acCreateReport, new ActionControlButton(acCreateReport, "main", "CreateReport"));
            _actionControlsDict.Add(acPlace3DAnnotation, new ActionControlRadio(acPlace3DAnnotation, "3d", "Place3DAnnotation"));
            _actionControlsDict.Add(acPropagateHarnessID, new ActionControlButton(acPropagateHarnessID, "view", "biPropagateHarnessID"));
            // Unlike the two check entries above, these pass the literal `true` instead of reading
            // any state, so the value they receive does not depend on the current display.
            _actionControlsDict.Add(acShowHideCS, new ActionControlCheck(acShowHideCS, "ShowsCS3D", "ShowsCS3D", true));
            _actionControlsDict.Add(acShowHideCPs, new ActionControlCheck(acShowHideCPs, "ShowsCPs3D", "ShowsCPs3D", true));
            // The route commands are radio entries in the "3d" group; `acUnroute` follows them
            // with the same type and group.
            _actionControlsDict.Add(acRoute, new ActionControlRadio(acRoute, "3d", "Route"));
            _actionControlsDict.Add(acRouteCables, new ActionControlRadio(acRouteCables, "3d", "RouteCables"));
            _actionControlsDict.Add(acRouteAutoSel, new ActionControlRadio(acRouteAutoSel, "3d", "RouteSel"));
            _actionControlsDict.Add(acRouteSemiAuto, new ActionControlRadio(acRouteSemiAuto, "3d", "RouteSM"));
            _actionControlsDict.Add(acRouteManual, new ActionControlRadio(acRouteManual, "3d", "RouteMan"));
            _actionControlsDict.Add(acUnroute, new ActionControlRadio(acUnroute, "3d", "UnRoute"));
            // `acShowFullPAth` is a check control in the "settings" group and is also passed the
            // literal `true`.
            _actionControlsDict.Add(acShowFullPAth, new ActionControlCheck(acShowFullPAth, "settings", "showFullPath", true));
            _actionControlsDict.Add(acBndlPt2Pt, new ActionControlRadio(acBndlPt2Pt, "3d", "BndlPt2Pt"));
            // `acRemoveSpecialComponent` is registered under the name "RemoveSplice". The name
            // string is taken as written, so anything that looks controls up by name must use
            // "RemoveSplice", not the field name.
            _actionControlsDict.Add(acRemoveSpecialComponent, new ActionControlButton(acRemoveSpecialComponent, "view", "RemoveSplice"));
            // These protection entries (surface protection, loom, flex tubing, wrap, braided
            // sleeve, shrink tubing) and the two bundle-to-SFP entries after them are all radio
            // controls in the "3d" group.
            _actionControlsDict.Add(acPlaceSurfProt, new ActionControlRadio(acPlaceSurfProt, "3d", "btnCmdPlaceSurfProtection"));
            _actionControlsDict.Add(acPlaceLoom, new ActionControlRadio(acPlaceLoom, "3d", "btnCmdPlaceLoom"));
            _actionControlsDict.Add(acPlaceFlexTubing, new ActionControlRadio(acPlaceFlexTubing, "3d", "btnPlaceFlexTubing"));
            _actionControlsDict.Add(acPlaceWrap, new ActionControlRadio(acPlaceWrap, "3d", "btnPlaceWrapTape"));
            _actionControlsDict.Add(acPlaceBraidedSleeve, new ActionControlRadio(acPlaceBraidedSleeve, "3d", "BraidedSleeve"));
            _actionControlsDict.Add(acPlaceShrinkTubing, new ActionControlRadio(acPlaceShrinkTubing, "3d", "ShrinkTubing"));
            _actionControlsDict.Add(acAddBundles2SFP, new ActionControlRadio(acAddBundles2SFP, "3d", "addBundle2SFP"));
            _actionControlsDict.Add(acRemoveBundleFromSFP, new ActionControlRadio(acRemoveBundleFromSFP, "3d", "RemoveBundleFromSFP"));
            _actionControlsDict.Add(acReplace, new ActionControlRadio(acReplace, "3d", "mnReplace"));
            _actionControlsDict.Add(acReconnect, new ActionControlRadio(acReconnect, "3d", "ReconnectWire"));
            _actionControlsDict.Add(acGotoWire, new ActionControlButton(acGotoWire, "view", "cmn3DGoToWire"));
            _actionControlsDict.Add(acGotoPin, new ActionControlButton(acGotoPin, "view", "cmn3DGoToPin"));
            _actionControlsDict.Add(acCopyPath, new ActionControlButton(acCopyPath, "view", "CopyPath"));
            _actionControlsDict.Add(acPastePath, new ActionControlButton(acPastePath, "view", "PastePath"));
            _actionControlsDict.Add(acMergeBundles, new ActionControlButton(acMergeBundles, "view", "MergeBundles"));
            _actionControlsDict.Add(acMeasure, new ActionControlRadio(acMeasure, "3d", "Measure3D"));
            _actionControlsDict.Add(acRepeatTie, new ActionControlRadio(acRepeatTie, "3d", "RepeatTie"));
            // `acAdd2Bmk` is the only entry in the "bmk" group.
            _actionControlsDict.Add(acAdd2Bmk, new ActionControlButton(acAdd2Bmk, "bmk", "mnAdd2Bmk"));
            _actionControlsDict.Add(acActivateWire, new ActionControlButton(acActivateWire, "3d", "cmn3ActivateWire"));
            _actionControlsDict.Add(acDeactivateWire, new ActionControlButton(acDeactivateWire, "3d", "cmn3DeactivateWire"));
            _actionControlsDict.Add(acAddRPPin, new ActionControlButton(acAddRPPin, "3d", "cmn3AddRPPin"));
            _actionControlsDict.Add(acAddRPWire, new ActionControlButton(acAddRPWire, "3d", "cmn3AddRPWire"));
            // The `CE` entries are buttons in the "3d" group, unlike the `CU` entries earlier,
            // which are radio controls with the same group.
            _actionControlsDict.Add(acCECreate, new ActionControlButton(acCECreate, "3d", "CreateCE"));
            _actionControlsDict.Add(acCEAddOcc, new ActionControlButton(acCEAddOcc, "3d", "AddOccToCE"));
            _actionControlsDict.Add(acCERemoveOcc, new ActionControlButton(acCERemoveOcc, "3d", "RemoveOccFromCE"));
            _actionControlsDict.Add(acCEExport, new ActionControlButton(acCEExport, "3d", "ExportCE"));
            _actionControlsDict.Add(acCEImport, new ActionControlButton(acCEImport, "3d", "ImportCE"));
            _actionControlsDict.Add(acImportImage, new ActionControlButton(acImportImage, "3d", "ImportImage"));
            // `acPattern` and `acConstraint` use their own field names as name strings, so here
            // the field name and the name string coincide.
            _actionControlsDict.Add(acPattern, new ActionControlRadio(acPattern, "3d", "acPattern"));
            _actionControlsDict.Add(acConstraint, new ActionControlRadio(acConstraint, "3d", "acConstraint"));
            _actionControlsDict.Add(acHiddenSelectMode, new ActionControlRadio(acHiddenSelectMode, "3d", "HiddenSelectMode"));
            _actionControlsDict.Add(acInsertAuxObjects, new ActionControlButton(acInsertAuxObjects, "3d", "3DInsertAuxObjects"));
            // The four aux entries are radio controls, while `acInsertAuxObjects` just above is a
            // button.
            _actionControlsDict.Add(acAuxPoint, new ActionControlRadio(acAuxPoint, "3d", "auxPoint"));
            _actionControlsDict.Add(acAuxPlane, new ActionControlRadio(acAuxPlane, "3d", "auxPlane"));
            _actionControlsDict.Add(acAuxCS, new ActionControlRadio(acAuxCS, "3d", "auxCS"));
            _actionControlsDict.Add(acAuxLine, new ActionControlRadio(acAuxLine, "3d", "auxLine"));
            _actionControlsDict.Add(acUpdatePartsFromLibrary, new ActionControlButton(acUpdatePartsFromLibrary, "tools", "UpdatePartsFromLibrary"));
            // The terminal-strip add and remove entries are radio controls, and
            // `acAddTerminalStrip` after them is a button. It is the last entry, so the dictionary
            // is complete once it is added.
            _actionControlsDict.Add(acTSAddTerminal, new ActionControlRadio(acTSAddTerminal, "3d", "AddTerminalToTS"));
            _actionControlsDict.Add(acTSRemoveTerminal, new ActionControlRadio(acTSRemoveTerminal, "3d", "RemoveTerminalFromTS"));
            _actionControlsDict.Add(acAddTerminalStrip, new ActionControlButton(acAddTerminalStrip, "3d", "btnPlaceTerminalStrip"));
            // The base method runs after every entry is in the dictionary, and its return value is
            // discarded. Only the state of `_actionControlsList` after this call is used below. If
            // that field is null at this point, `Enumerable.Union` throws `ArgumentNullException`.
            base.CreateExposedActionList();
            // `Union` keeps the existing list's items first, then appends dictionary values not
            // already present, dropping duplicates by the element type's equality. For example,
            // with a list [A, B] and dictionary values [C, A], the result is [A, B, C]. The
            // appended part follows the dictionary's enumeration order, which the `Dictionary`
            // contract does not promise to be insertion order.
            _actionControlsList = _actionControlsList.Union(_actionControlsDict.Values).ToList();
            // `ToList` created a new list, and that same instance is both stored in the field and
            // returned, so changes the caller makes to it are seen through `_actionControlsList`
            // too.
            return _actionControlsList;
        }
    }
}
