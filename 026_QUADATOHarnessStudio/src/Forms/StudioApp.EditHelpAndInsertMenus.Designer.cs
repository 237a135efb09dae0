using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore;
using System.ComponentModel;

namespace QUADATO.Harness.Studio.Forms{
	public partial class StudioApp : BaseApp {

		private void InitializeEditHelpAndInsertMenus() {
            mnImportWires.Tag = "@btnImportWires";
            mnImportWires.Text = "mnImportWires";
            alpFront.SetAction(this.mnImportBundles, null);
            this.mnImportBundles.ImageIndex = 160;
            this.langRes1.SetLRSable(this.mnImportBundles, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnImportBundles.Name = "mnImportBundles";
            this.mnImportBundles.Tag = "@btnImportBundles";
            this.mnImportBundles.Text = "Import Bundles";
            alpFront.SetAction(this.mnTImportCNames, null);
            this.langRes1.SetLRSable(this.mnTImportCNames, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnTImportCNames.Name = "mnTImportCNames";
            this.mnTImportCNames.Tag = "@btnImportCNames";
            this.mnTImportCNames.Text = "Import c. names";
            alpFront.SetAction(this.mnFP8Import, null);
            this.mnFP8Import.BeginGroup = true;
            this.mnFP8Import.ImageIndex = 193;
            this.langRes1.SetLRSable(this.mnFP8Import, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnFP8Import.Name = "mnFP8Import";
            this.mnFP8Import.Tag = "@P8Import";
            this.mnFP8Import.Text = "P8 Import";
            alpFront.SetAction(this.mnFP8Export, null);
            this.mnFP8Export.ImageIndex = 194;
            this.langRes1.SetLRSable(this.mnFP8Export, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnFP8Export.Name = "mnFP8Export";
            this.mnFP8Export.Tag = "@P8Export";
            this.mnFP8Export.Text = "P8 Export";
            alpFront.SetAction(this.mnPrint, null);
            this.mnPrint.BeginGroup = true;
            this.mnPrint.ImageIndex = 116;
            this.langRes1.SetLRSable(this.mnPrint, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnPrint.Name = "mnPrint";
            this.mnPrint.Tag = "@Print";
            this.mnPrint.Text = "Print";
            alpFront.SetAction(this.mnBackupProject, null);
            this.mnBackupProject.BeginGroup = true;
            this.langRes1.SetLRSable(this.mnBackupProject, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnBackupProject.Name = "mnBackupProject";
            this.mnBackupProject.Tag = "@BackupProject";
            this.mnBackupProject.Text = "BackupProject";
            alpFront.SetAction(this.mnRestoreProject, null);
            this.mnRestoreProject.BeginGroup = true;
            this.langRes1.SetLRSable(this.mnRestoreProject, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnRestoreProject.Name = "mnRestoreProject";
            this.mnRestoreProject.Tag = "@RestoreProject";
            this.mnRestoreProject.Text = "RestoreProject";
            alpFront.SetAction(this.mnCleanUpCache, null);
            this.langRes1.SetLRSable(this.mnCleanUpCache, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnCleanUpCache.Name = "mnCleanUpCache";
            this.mnCleanUpCache.Tag = "@CleanUpCache";
            this.mnCleanUpCache.Text = "mnCleanUpCache";
            alpFront.SetAction(this.mnFExit, this.acExit);
            this.mnFExit.BeginGroup = true;
            this.mnFExit.Name = "mnFExit";
            this.mnFExit.Text = "Exit";
            this.mnFExit.Tooltip = "Exit the application";
            alpFront.SetAction(this.mnEdit, null);
            this.langRes1.SetLRSable(this.mnEdit, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnEdit.Name = "mnEdit";
            this.mnEdit.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[45]
            {
        this.mnECopy,
        this.mnEPaste,
        this.mnEDelete,
        this.mnEUndo,
        this.mnERedo,
        this.mnENull,
        this.mnTranslate3D,
        this.mnRotate3D,
        this.mnScale3D,
        this.mnPlaceFaceOnFace,
        this.mnEdgeParalellity,
        this.mnPlacePoint2Point,
        this.mnCS2CS,
        this.mnEConstraint,
        this.mnEAddToCU,
        this.mnERemoveFromCU,
        this.mnEModifyCU,
        this.mnAddToTS,
        this.mnRemoveFromTS,
        this.mnECopyPath,
        this.mnEPastePath,
        this.mnEMergeBundles,
        this.mnSplitBundle,
        this.mnEReplace,
        this.mn2DBasic,
        this.mn2DMoveHSegments,
        this.mnMoveCableUnitComponent,
        this.mnMoveHarnessComponent,
        this.mnShrinkCPath,
        this.mn2DTranslate,
        this.mn2DRotate,
        this.mn2DScale,
        this.mn2DFlipVertical,
        this.mn2DFlipHorizontal,
        this.mn2DSendFront,
        this.mn2DSendForward,
        this.mn2DSendBackward,
        this.mn2DSendBack,
        this.mnAddToHarness,
        this.mnRemoveFromHarness,
        this.mnAddToCableUnit,
        this.mnRemoveFromCableUnit,
        this.mnUpdateNailboard,
        this.mnEAdd2Bmk,
        this.mnApplyStyle
            });
            this.mnEdit.Tag = "$Edit";
            this.mnEdit.Text = "Edit";
            alpFront.SetAction(this.mnECopy, null);
            this.mnECopy.BeginGroup = true;
            this.mnECopy.ImageIndex = 60;
            this.langRes1.SetLRSable(this.mnECopy, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnECopy.Name = "mnECopy";
            this.mnECopy.Tag = "@Copy";
            this.mnECopy.Text = "Copy";
            alpFront.SetAction(this.mnEPaste, null);
            this.mnEPaste.ImageIndex = 61;
            this.langRes1.SetLRSable(this.mnEPaste, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnEPaste.Name = "mnEPaste";
            this.mnEPaste.Tag = "@Paste";
            this.mnEPaste.Text = "Paste";
            alpFront.SetAction(this.mnEDelete, null);
            this.mnEDelete.ImageIndex = 63;
            this.langRes1.SetLRSable(this.mnEDelete, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnEDelete.Name = "mnEDelete";
            this.mnEDelete.Tag = "@Del";
            this.mnEDelete.Text = "Delete";
            alpFront.SetAction(this.mnEUndo, null);
            this.mnEUndo.BeginGroup = true;
            this.mnEUndo.ImageIndex = 0;
            this.langRes1.SetLRSable(this.mnEUndo, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnEUndo.Name = "mnEUndo";
            this.mnEUndo.Tag = "@Undo";
            this.mnEUndo.Text = "Undo";
            alpFront.SetAction(this.mnERedo, null);
            this.mnERedo.ImageIndex = 1;
            this.langRes1.SetLRSable(this.mnERedo, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnERedo.Name = "mnERedo";
            this.mnERedo.Tag = "@Redo";
            this.mnERedo.Text = "Redo";
            alpFront.SetAction(this.mnENull, null);
            this.mnENull.BeginGroup = true;
            this.mnENull.ImageIndex = 3;
            this.langRes1.SetLRSable(this.mnENull, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnENull.Name = "mnENull";
            this.mnENull.Tag = "@btnCmd3DBasic";
            this.mnENull.Text = "null";
            alpFront.SetAction(this.mnTranslate3D, null);
            this.mnTranslate3D.ImageIndex = 2;
            this.langRes1.SetLRSable(this.mnTranslate3D, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnTranslate3D.Name = "mnTranslate3D";
            this.mnTranslate3D.Tag = "@btnCmd3DTranslate";
            this.mnTranslate3D.Text = "btnCmd3DTranslate";
            alpFront.SetAction(this.mnRotate3D, null);
            this.mnRotate3D.ImageIndex = 22;
            this.langRes1.SetLRSable(this.mnRotate3D, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnRotate3D.Name = "mnRotate3D";
            this.mnRotate3D.Tag = "@btnCmd3DRotate";
            this.mnRotate3D.Text = "btnCmd3DRotate";
            alpFront.SetAction(this.mnScale3D, null);
            this.mnScale3D.ImageIndex = 21;
            this.langRes1.SetLRSable(this.mnScale3D, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnScale3D.Name = "mnScale3D";
            this.mnScale3D.Tag = "@btnCmd3DScale";
            this.mnScale3D.Text = "btnCmd3DScale";
            alpFront.SetAction(this.mnPlaceFaceOnFace, null);
            this.mnPlaceFaceOnFace.BeginGroup = true;
            this.mnPlaceFaceOnFace.ImageIndex = 67;
            this.langRes1.SetLRSable(this.mnPlaceFaceOnFace, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnPlaceFaceOnFace.Name = "mnPlaceFaceOnFace";
            this.mnPlaceFaceOnFace.Tag = "@btnCmdManipulateFaceOnFace";
            this.mnPlaceFaceOnFace.Text = "buttonItem1";
            alpFront.SetAction(this.mnEdgeParalellity, null);
            this.mnEdgeParalellity.ImageIndex = 136;
            this.langRes1.SetLRSable(this.mnEdgeParalellity, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnEdgeParalellity.Name = "mnEdgeParalellity";
            this.mnEdgeParalellity.Tag = "@EdgeParalellity";
            this.mnEdgeParalellity.Text = "EdgeParalellity";
            alpFront.SetAction(this.mnPlacePoint2Point, null);
            this.mnPlacePoint2Point.ImageIndex = 135;
            this.langRes1.SetLRSable(this.mnPlacePoint2Point, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnPlacePoint2Point.Name = "mnPlacePoint2Point";
            this.mnPlacePoint2Point.Tag = "@Point2Point";
            this.mnPlacePoint2Point.Text = "Point2Point";
            alpFront.SetAction(this.mnCS2CS, null);
            this.mnCS2CS.ImageIndex = 126;
            this.langRes1.SetLRSable(this.mnCS2CS, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnCS2CS.Name = "mnCS2CS";
            this.mnCS2CS.Tag = "@CS2CS";
            this.mnCS2CS.Text = "CS2CS";
            alpFront.SetAction(this.mnEConstraint, null);
            this.mnEConstraint.BeginGroup = true;
            this.mnEConstraint.ImageIndex = 217;
            this.langRes1.SetLRSable(this.mnEConstraint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnEConstraint.Name = "mnEConstraint";
            this.mnEConstraint.Tag = "@acConstraint";
            this.mnEConstraint.Text = "#Add Constraint";
            alpFront.SetAction(this.mnEAddToCU, null);
            this.mnEAddToCU.BeginGroup = true;
            this.mnEAddToCU.ImageIndex = 238;
            this.langRes1.SetLRSable(this.mnEAddToCU, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnEAddToCU.Name = "mnEAddToCU";
            this.mnEAddToCU.Tag = "@AddToCU";
            this.mnEAddToCU.Text = "AddToCU";
            alpFront.SetAction(this.mnERemoveFromCU, null);
            this.mnERemoveFromCU.ImageIndex = 239;
            this.langRes1.SetLRSable(this.mnERemoveFromCU, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnERemoveFromCU.Name = "mnERemoveFromCU";
            this.mnERemoveFromCU.Tag = "@RemoveFromCU";
            this.mnERemoveFromCU.Text = "RemoveFromCU";
            alpFront.SetAction(this.mnEModifyCU, null);
            this.mnEModifyCU.ImageIndex = 228;
            this.langRes1.SetLRSable(this.mnEModifyCU, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnEModifyCU.Name = "mnEModifyCU";
            this.mnEModifyCU.Tag = "@ModifyCU";
            this.mnEModifyCU.Text = "ModifyCU";
            alpFront.SetAction(this.mnAddToTS, null);
            this.mnAddToTS.BeginGroup = true;
            this.langRes1.SetLRSable(this.mnAddToTS, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnAddToTS.Name = "mnAddToTS";
            this.mnAddToTS.Tag = "@AddTerminalToTS";
            this.mnAddToTS.Text = "Add to TS";
            alpFront.SetAction(this.mnRemoveFromTS, null);
            this.langRes1.SetLRSable(this.mnRemoveFromTS, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnRemoveFromTS.Name = "mnRemoveFromTS";
            this.mnRemoveFromTS.Tag = "@RemoveTerminalFromTS";
            this.mnRemoveFromTS.Text = "Remove from TS";
            alpFront.SetAction(this.mnECopyPath, null);
            this.mnECopyPath.BeginGroup = true;
            this.langRes1.SetLRSable(this.mnECopyPath, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnECopyPath.Name = "mnECopyPath";
            this.mnECopyPath.Tag = "@CopyPath";
            this.mnECopyPath.Text = "Copy path";
            alpFront.SetAction(this.mnEPastePath, null);
            this.langRes1.SetLRSable(this.mnEPastePath, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnEPastePath.Name = "mnEPastePath";
            this.mnEPastePath.Tag = "@PastePath";
            this.mnEPastePath.Text = "Paste path";
            alpFront.SetAction(this.mnEMergeBundles, null);
            this.mnEMergeBundles.ImageIndex = 167;
            this.langRes1.SetLRSable(this.mnEMergeBundles, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnEMergeBundles.Name = "mnEMergeBundles";
            this.mnEMergeBundles.Tag = "@MergeBundles";
            this.mnEMergeBundles.Text = "Merge bundles";
            alpFront.SetAction(this.mnEReplace, null);
            this.mnEReplace.BeginGroup = true;
            this.mnEReplace.ImageIndex = 114;
            this.langRes1.SetLRSable(this.mnEReplace, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnEReplace.Name = "mnEReplace";
            this.mnEReplace.Tag = "@mnReplace";
            this.mnEReplace.Text = "Replace";
            alpFront.SetAction(this.mn2DBasic, null);
            this.mn2DBasic.ImageIndex = 3;
            this.langRes1.SetLRSable(this.mn2DBasic, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn2DBasic.Name = "mn2DBasic";
            this.mn2DBasic.Tag = "@2DBasic";
            this.mn2DBasic.Text = "Basic";
            alpFront.SetAction(this.mn2DMoveHSegments, null);
            this.mn2DMoveHSegments.ImageIndex = 109;
            this.langRes1.SetLRSable(this.mn2DMoveHSegments, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn2DMoveHSegments.Name = "mn2DMoveHSegments";
            this.mn2DMoveHSegments.Tag = "@MoveHSegments";
            this.mn2DMoveHSegments.Text = "Move";
            alpFront.SetAction(this.mnMoveCableUnitComponent, null);
            this.mnMoveCableUnitComponent.ImageIndex = 176;
            this.langRes1.SetLRSable(this.mnMoveCableUnitComponent, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnMoveCableUnitComponent.Name = "mnMoveCableUnitComponent";
            this.mnMoveCableUnitComponent.Tag = "@MoveCableUnitComponent";
            this.mnMoveCableUnitComponent.Text = "MoveCableUnitComponent";
            this.mnMoveCableUnitComponent.Tooltip = "MoveCableUnitComponent";
            alpFront.SetAction(this.mnMoveHarnessComponent, null);
            this.mnMoveHarnessComponent.ImageIndex = 176;
            this.langRes1.SetLRSable(this.mnMoveHarnessComponent, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnMoveHarnessComponent.Name = "mnMoveHarnessComponent";
            this.mnMoveHarnessComponent.Tag = "@SelectSubHrns";
            this.mnMoveHarnessComponent.Text = "SelectSubHrns";
            this.mnMoveHarnessComponent.Tooltip = "SelectSubHrns";
            alpFront.SetAction(this.mnShrinkCPath, null);
            this.mnShrinkCPath.ImageIndex = 163;
            this.langRes1.SetLRSable(this.mnShrinkCPath, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnShrinkCPath.Name = "mnShrinkCPath";
            this.mnShrinkCPath.Tag = "@ShrinkCPath";
            this.mnShrinkCPath.Text = "SrinkBundle";
            this.mnShrinkCPath.Tooltip = "Shrink bundle or cable";
            alpFront.SetAction(this.mn2DTranslate, null);
            this.mn2DTranslate.ImageIndex = 106;
            this.langRes1.SetLRSable(this.mn2DTranslate, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn2DTranslate.Name = "mn2DTranslate";
            this.mn2DTranslate.Tag = "@2DTranslate";
            this.mn2DTranslate.Text = "2DTranslate";
            alpFront.SetAction(this.mn2DRotate, null);
            this.mn2DRotate.ImageIndex = 107;
            this.langRes1.SetLRSable(this.mn2DRotate, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn2DRotate.Name = "mn2DRotate";
            this.mn2DRotate.Tag = "@2DRotate";
            this.mn2DRotate.Text = "2DRotate";
            alpFront.SetAction(this.mn2DScale, null);
            this.mn2DScale.ImageIndex = 108;
            this.langRes1.SetLRSable(this.mn2DScale, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn2DScale.Name = "mn2DScale";
            this.mn2DScale.Tag = "@2DScale";
            this.mn2DScale.Text = "2DScale";
            alpFront.SetAction(this.mn2DFlipVertical, null);
            this.mn2DFlipVertical.ImageIndex = 165;
            this.langRes1.SetLRSable(this.mn2DFlipVertical, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mn2DFlipVertical.Name = "mn2DFlipVertical";
            this.mn2DFlipVertical.Tag = "@FlipVertical";
            this.mn2DFlipVertical.Text = "Flip Vertical";
            this.mn2DFlipVertical.Tooltip = "Flip Vertical";
            alpFront.SetAction(this.mn2DFlipHorizontal, null);
            this.mn2DFlipHorizontal.ImageIndex = 166;
            this.langRes1.SetLRSable(this.mn2DFlipHorizontal, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mn2DFlipHorizontal.Name = "mn2DFlipHorizontal";
            this.mn2DFlipHorizontal.Tag = "@FlipHorizontal";
            this.mn2DFlipHorizontal.Text = "Flip Horizontal";
            this.mn2DFlipHorizontal.Tooltip = "Flip Horizontal";
            alpFront.SetAction(this.mn2DSendFront, null);
            this.mn2DSendFront.BeginGroup = true;
            this.mn2DSendFront.ImageIndex = 48;
            this.langRes1.SetLRSable(this.mn2DSendFront, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn2DSendFront.Name = "mn2DSendFront";
            this.mn2DSendFront.Tag = "@BringFront";
            this.mn2DSendFront.Text = "Front";
            alpFront.SetAction(this.mn2DSendForward, null);
            this.mn2DSendForward.ImageIndex = 49;
            this.langRes1.SetLRSable(this.mn2DSendForward, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn2DSendForward.Name = "mn2DSendForward";
            this.mn2DSendForward.Tag = "@BringForward";
            this.mn2DSendForward.Text = "Forward";
            alpFront.SetAction(this.mn2DSendBackward, null);
            this.mn2DSendBackward.ImageIndex = 50;
            this.langRes1.SetLRSable(this.mn2DSendBackward, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn2DSendBackward.Name = "mn2DSendBackward";
            this.mn2DSendBackward.Tag = "@SendBackward";
            this.mn2DSendBackward.Text = "Backward";
            alpFront.SetAction(this.mn2DSendBack, null);
            this.mn2DSendBack.ImageIndex = 51;
            this.langRes1.SetLRSable(this.mn2DSendBack, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn2DSendBack.Name = "mn2DSendBack";
            this.mn2DSendBack.Tag = "@SendBack";
            this.mn2DSendBack.Text = "Back";
            alpFront.SetAction(this.mnAddToHarness, null);
            this.mnAddToHarness.BeginGroup = true;
            this.mnAddToHarness.ImageIndex = 119;
            this.langRes1.SetLRSable(this.mnAddToHarness, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnAddToHarness.Name = "mnAddToHarness";
            this.mnAddToHarness.Tag = "@AddToHarness";
            this.mnAddToHarness.Text = "ToHarness";
            this.mnAddToHarness.Tooltip = "Add object to harness";
            alpFront.SetAction(this.mnRemoveFromHarness, null);
            this.mnRemoveFromHarness.ImageIndex = 124;
            this.langRes1.SetLRSable(this.mnRemoveFromHarness, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnRemoveFromHarness.Name = "mnRemoveFromHarness";
            this.mnRemoveFromHarness.Tag = "@RemoveFromHarness";
            this.mnRemoveFromHarness.Text = "RmvHrns";
            this.mnRemoveFromHarness.Tooltip = "Remove object from harness";
            alpFront.SetAction(this.mnAddToCableUnit, null);
            this.mnAddToCableUnit.BeginGroup = true;
            this.mnAddToCableUnit.ImageIndex = 231;
            this.langRes1.SetLRSable(this.mnAddToCableUnit, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnAddToCableUnit.Name = "mnAddToCableUnit";
            this.mnAddToCableUnit.Tag = "@AddToCableUnit";
            this.mnAddToCableUnit.Text = "AddToCableUnit";
            this.mnAddToCableUnit.Tooltip = "AddToCableUnit";
            alpFront.SetAction(this.mnRemoveFromCableUnit, null);
            this.mnRemoveFromCableUnit.ImageIndex = 236;
            this.langRes1.SetLRSable(this.mnRemoveFromCableUnit, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnRemoveFromCableUnit.Name = "mnRemoveFromCableUnit";
            this.mnRemoveFromCableUnit.Tag = "@RemoveFromCableUnit";
            this.mnRemoveFromCableUnit.Text = "RemoveFromCableUnit";
            this.mnRemoveFromCableUnit.Tooltip = "RemoveFromCableUnit";
            alpFront.SetAction(this.mnUpdateNailboard, null);
            this.mnUpdateNailboard.BeginGroup = true;
            this.mnUpdateNailboard.ImageIndex = 85;
            this.langRes1.SetLRSable(this.mnUpdateNailboard, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mnUpdateNailboard.Name = "mnUpdateNailboard";
            this.mnUpdateNailboard.Tag = "@UpdateNail";
            this.mnUpdateNailboard.Text = "Update Nail";
            this.mnUpdateNailboard.Tooltip = "Update Nailboard";
            alpFront.SetAction(this.mnEAdd2Bmk, null);
            this.mnEAdd2Bmk.ImageIndex = 164;
            this.langRes1.SetLRSable(this.mnEAdd2Bmk, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnEAdd2Bmk.Name = "mnEAdd2Bmk";
            this.mnEAdd2Bmk.Tag = "@mnAdd2Bmk";
            this.mnEAdd2Bmk.Text = "Add 2 bmk";
            alpFront.SetAction(this.mnApplyStyle, null);
            this.mnApplyStyle.ImageIndex = 224;
            this.langRes1.SetLRSable(this.mnApplyStyle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnApplyStyle.Name = "mnApplyStyle";
            this.mnApplyStyle.Tag = "@ApplyStyle";
            this.mnApplyStyle.Text = "New Item";
            alpFront.SetAction(this.mnHelp, null);
            this.langRes1.SetLRSable(this.mnHelp, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnHelp.Name = "mnHelp";
            this.mnHelp.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[6]
            {
        this.mnHHelp,
        this.mnHContexHelp,
        this.mnHInfoPortal,
        this.mnHDownloadManager,
        this.mnHWeb,
        this.mnHAbout
            });
            this.mnHelp.Text = "Help";
            alpFront.SetAction(this.mnHHelp, this.acHelp);
            this.mnHHelp.Name = "mnHHelp";
            this.mnHHelp.Text = "Help";
            this.mnHHelp.Tooltip = "Help  [F1]";
            alpFront.SetAction(this.mnHContexHelp, this.acHelpArrow);
            this.mnHContexHelp.Name = "mnHContexHelp";
            this.mnHContexHelp.Text = "Help";
            this.mnHContexHelp.Tooltip = "Show help arrow  [CTRL+F1]";
            alpFront.SetAction(this.mnHInfoPortal, this.acInfoPortal);
            this.mnHInfoPortal.Name = "mnHInfoPortal";
            this.mnHInfoPortal.Text = "QUADATO Info Portal";
            this.mnHInfoPortal.Tooltip = "QUADATO Info Portal web page";
            alpFront.SetAction(this.mnHDownloadManager, this.acDownloadManager);
            this.mnHDownloadManager.Name = "mnHDownloadManager";
            this.mnHDownloadManager.Text = "Download Manager";
            this.mnHDownloadManager.Tooltip = "Download Manager tooltip";
            alpFront.SetAction(this.mnHWeb, this.acWebPages);
            this.mnHWeb.Name = "mnHWeb";
            this.mnHWeb.Text = "Web Pages";
            this.mnHWeb.Tooltip = "Web Pages";
            alpFront.SetAction(this.mnHInfoPortal, this.acInfoPortal);
            this.mnHInfoPortal.Name = "mnHInfoPortal";
            this.mnHInfoPortal.Text = "QUADATO Info Portal";
            this.mnHInfoPortal.Tooltip = "QUADATO Info Portal web page";
            alpFront.SetAction(this.mnHAbout, this.acAboutStudio);
            this.mnHAbout.BeginGroup = true;
            this.mnHAbout.Name = "mnHAbout";
            this.mnHAbout.Text = "AboutStudio";
            this.mnHAbout.Tooltip = "About studio tooltip";
            alpFront.SetAction(this.btnPlaceDH, null);
            this.btnPlaceDH.ImageIndex = 89;
            this.langRes1.SetLRSable(this.btnPlaceDH, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnPlaceDH.Name = "btnPlaceDH";
            this.btnPlaceDH.Tag = "@PlaceDH";
            this.btnPlaceDH.Text = "DH";
            this.btnPlaceDH.Tooltip = "Place Drawing Header";
            alpFront.SetAction(this.btnPrint, null);
            this.btnPrint.BeginGroup = true;
            this.btnPrint.ImageIndex = 116;
            this.langRes1.SetLRSable(this.btnPrint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Tag = "@Print";
            this.btnPrint.Text = "Print";
            alpFront.SetAction(this.btnUndo, null);
            this.btnUndo.BeginGroup = true;
            this.btnUndo.ImageIndex = 0;
            this.langRes1.SetLRSable(this.btnUndo, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Tag = "@Undo";
            this.btnUndo.Text = "Undo";
            alpFront.SetAction(this.btnRedo, null);
            this.btnRedo.ImageIndex = 1;
            this.langRes1.SetLRSable(this.btnRedo, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Tag = "@Redo";
            this.btnRedo.Text = "Redo";
            alpFront.SetAction(this.btnDelete, null);
            this.btnDelete.ImageIndex = 63;
            this.langRes1.SetLRSable(this.btnDelete, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Tag = "@Del";
            this.btnDelete.Text = "Del";
            alpFront.SetAction(this.btnAddWire2Bundle, null);
            this.btnAddWire2Bundle.BeginGroup = true;
            this.btnAddWire2Bundle.ImageIndex = 64;
            this.langRes1.SetLRSable(this.btnAddWire2Bundle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnAddWire2Bundle.Name = "btnAddWire2Bundle";
            this.btnAddWire2Bundle.Tag = "@AddWire2Bundle";
            this.btnAddWire2Bundle.Text = "AddWire2Bundle";
            alpFront.SetAction(this.btnRemoveWireFromBundle, null);
            this.btnRemoveWireFromBundle.ImageIndex = 68;
            this.langRes1.SetLRSable(this.btnRemoveWireFromBundle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnRemoveWireFromBundle.Name = "btnRemoveWireFromBundle";
            this.btnRemoveWireFromBundle.Tag = "@btnRemoveWireFromBundle";
            this.btnRemoveWireFromBundle.Text = "RemoveWireFromBundle";
            alpFront.SetAction(this.btnPlaceBorder, null);
            this.btnPlaceBorder.BeginGroup = true;
            this.btnPlaceBorder.ImageIndex = 87;
            this.langRes1.SetLRSable(this.btnPlaceBorder, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnPlaceBorder.Name = "btnPlaceBorder";
            this.btnPlaceBorder.Tag = "@PlaceBorder";
            this.btnPlaceBorder.Text = "Border";
            alpFront.SetAction(this.mnInsert, null);
            this.langRes1.SetLRSable(this.mnInsert, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mnInsert.Name = "mnInsert";
            this.mnInsert.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[66]
            {
        this.mn3DPlaceHarness,
        this.mn3DCreateCableUnit,
        this.mn3DPlaceTerminalStrip,
        this.mn3DPlaceNGPart,
        this.mn3DPlaceGraphicalAccessory,
        this.mn3DPlaceBundle,
        this.mn3DPlaceTwist,
        this.mn3DPlaceCable,
        this.mn3DPlaceCableAH,
        this.mn3DPlaceWire,
        this.mn3DPlaceFlatCable,
        this.mn3DPlaceControlPoint,
        this.mn3DPlaceConnector,
        this.mn3DPlacePart,
        this.mn3DPlaceSpecialComponent,
        this.mn3DPlaceLeadingPart,
        this.mn3DPlaceAssembly,
        this.mn3DPlaceSurfaceProtection,
        this.mn3DPlaceLoom,
        this.mn3DPlaceWapTape,
        this.mn3DPlaceFlexTubing,
        this.mnPBraided,
        this.mnPShrink,
        this.mn3DPlaceLabel,
        this.mn3DPlaceTie,
        this.mn3DPlaceLoop,
        this.mn3DPlaceCavityPlug,
        this.mn3DPlaceCavitySeal,
        this.mnPlaceMultiPinSeal,
        this.mn3DPlaceWireTerminalMenu,
        this.mn3DPlaceAttachedPart,
        this.mn3DPlaceAnnotation,
        this.mn3DInsertAuxObjects,
        this.mnPlaceImportedGraphics,
        this.mn3DImportSymbol,
        this.mn3DImportImage,
        this.mn2DInsertControlPoint,
        this.mn2DInsertNail,
        this.mn2DPlaceSymbol,
        this.biPlacePartSymbol,
        this.mn2DInsertOuterDimension,
        this.mn2DInsertInnerDimension,
        this.mn2DPlaceConnectorSymbol,
        this.mn2DPlaceConnectorTable,
        this.mn2DPlacePartAccessoryTable,
        this.mn2DPlaceSpliceSymbol,
        this.mn2DPlaceSpiderDiagram,
        this.mn2DPlaceSpliceTable,
        this.mn2DPlaceTieSymbol,
        this.mn2DPlaceLabelSymbol,
        this.mn2DPlaceBundleContent,
        this.mn2DPlaceWireRunList,
        this.mn2DInsertSurfaceProtectionTable,
        this.mn2DInsertSurfaceProtectionLegendTable,
        this.mn2DInsertNotesTable,
        this.mn2DInsertCuTable,
        this.mn2DInsertHarnessesTable,
        this.mn2DPlaceBOMTable,
        this.mn2DPlaceListOfAccessoriesTable,
        this.mn2DPlaceBOMAnnotation,
        this.mn2DPlaceBorder,
        this.mn2DPlaceDH,
        this.mn2DPlaceRaster,
        this.mn2DInsertPrintFrame,
        this.mn2DImportSymbol,
        this.mn2DImportImage
            });
            this.mnInsert.Tag = "$Insert";
            this.mnInsert.Text = "mnInsert";
            alpFront.SetAction(this.mn3DPlaceHarness, null);
            this.mn3DPlaceHarness.ImageIndex = 78;
            this.langRes1.SetLRSable(this.mn3DPlaceHarness, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceHarness.Name = "mn3DPlaceHarness";
            this.mn3DPlaceHarness.Tag = "@btnPlaceHarness";
            this.mn3DPlaceHarness.Text = "mnPlaceHarness";
            alpFront.SetAction(this.mn3DCreateCableUnit, null);
            this.mn3DCreateCableUnit.ImageIndex = 228;
            this.langRes1.SetLRSable(this.mn3DCreateCableUnit, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DCreateCableUnit.Name = "mn3DCreateCableUnit";
            this.mn3DCreateCableUnit.Tag = "@CreateCU";
            this.mn3DCreateCableUnit.Text = "Create CU";
            alpFront.SetAction(this.mn3DPlaceTerminalStrip, null);
            this.mn3DPlaceTerminalStrip.ImageIndex = 245;
            this.langRes1.SetLRSable(this.mn3DPlaceTerminalStrip, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceTerminalStrip.Name = "mn3DPlaceTerminalStrip";
            this.mn3DPlaceTerminalStrip.Tag = "@btnPlaceTerminalStrip";
            this.mn3DPlaceTerminalStrip.Text = "mnPlaceTerminalStrip";
            alpFront.SetAction(this.mn3DPlaceNGPart, null);
            this.mn3DPlaceNGPart.ImageIndex = 169;
            this.langRes1.SetLRSable(this.mn3DPlaceNGPart, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceNGPart.Name = "mn3DPlaceNGPart";
            this.mn3DPlaceNGPart.Tag = "@btnCmdPlaceNGPart";
            this.mn3DPlaceNGPart.Text = "mnCmdPlaceNGPart";
            alpFront.SetAction(this.mn3DPlaceGraphicalAccessory, null);
            this.mn3DPlaceGraphicalAccessory.ImageIndex = 250;
            this.langRes1.SetLRSable(this.mn3DPlaceGraphicalAccessory, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceGraphicalAccessory.Name = "mn3DPlaceGraphicalAccessory";
            this.mn3DPlaceGraphicalAccessory.Tag = "@PlaceGraphicalAccessory";
            this.mn3DPlaceGraphicalAccessory.Text = "mn3DPlaceGraphicalAccessory";
            alpFront.SetAction(this.mn3DPlaceBundle, null);
            this.mn3DPlaceBundle.BeginGroup = true;
            this.mn3DPlaceBundle.ImageIndex = 69;
            this.langRes1.SetLRSable(this.mn3DPlaceBundle, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceBundle.Name = "mn3DPlaceBundle";
            this.mn3DPlaceBundle.Tag = "@btnCmdPlaceBundle";
            this.mn3DPlaceBundle.Text = "mnPlaceBundle";
            alpFront.SetAction(this.mn3DPlaceTwist, null);
            this.mn3DPlaceTwist.ImageIndex = 254;
            this.langRes1.SetLRSable(this.mn3DPlaceTwist, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceTwist.Name = "mn3DPlaceTwist";
            this.mn3DPlaceTwist.Tag = "@btnCmdPlaceTwist";
            this.mn3DPlaceTwist.Text = "mnPlaceTwist";
            alpFront.SetAction(this.mn3DPlaceCable, null);
            this.mn3DPlaceCable.ImageIndex = 8;
            this.langRes1.SetLRSable(this.mn3DPlaceCable, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceCable.Name = "mn3DPlaceCable";
            this.mn3DPlaceCable.Tag = "@btnCmdPlaceCable";
            this.mn3DPlaceCable.Text = "mnPlaceCable";
            alpFront.SetAction(this.mn3DPlaceCableAH, null);
            this.mn3DPlaceCableAH.ImageIndex = 112;
            this.langRes1.SetLRSable(this.mn3DPlaceCableAH, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceCableAH.Name = "mn3DPlaceCableAH";
            this.mn3DPlaceCableAH.Tag = "@btnCmdPlaceCableAH";
            this.mn3DPlaceCableAH.Text = "CableAH";
            alpFront.SetAction(this.mn3DPlaceWire, null);
            this.mn3DPlaceWire.ImageIndex = 5;
            this.langRes1.SetLRSable(this.mn3DPlaceWire, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceWire.Name = "mn3DPlaceWire";
            this.mn3DPlaceWire.Tag = "@btnCmdPlaceWire";
            this.mn3DPlaceWire.Text = "mnWire";
            alpFront.SetAction(this.mn3DPlaceFlatCable, null);
            this.mn3DPlaceFlatCable.ImageIndex = 153;
            this.langRes1.SetLRSable(this.mn3DPlaceFlatCable, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceFlatCable.Name = "mn3DPlaceFlatCable";
            this.mn3DPlaceFlatCable.Tag = "@CmdPlaceFlatCable";
            this.mn3DPlaceFlatCable.Text = "FlatCable";
            alpFront.SetAction(this.mn3DPlaceControlPoint, null);
            this.mn3DPlaceControlPoint.ImageIndex = 59;
            this.langRes1.SetLRSable(this.mn3DPlaceControlPoint, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceControlPoint.Name = "mn3DPlaceControlPoint";
            this.mn3DPlaceControlPoint.Tag = "@btnCmdD3DPlaceControlPoint";
            this.mn3DPlaceControlPoint.Text = "mnPlaceControlPoint";
            alpFront.SetAction(this.mn3DPlaceConnector, null);
            this.mn3DPlaceConnector.BeginGroup = true;
            this.mn3DPlaceConnector.ImageIndex = 4;
            this.langRes1.SetLRSable(this.mn3DPlaceConnector, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceConnector.Name = "mn3DPlaceConnector";
            this.mn3DPlaceConnector.Tag = "@btnCmdPlaceConnector";
            this.mn3DPlaceConnector.Text = "mnPlaceConnector";
            alpFront.SetAction(this.mn3DPlacePart, null);
            this.mn3DPlacePart.ImageIndex = 6;
            this.langRes1.SetLRSable(this.mn3DPlacePart, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlacePart.Name = "mn3DPlacePart";
            this.mn3DPlacePart.Tag = "@btnCmdPlacePart";
            this.mn3DPlacePart.Text = "mnPlacePart";
            alpFront.SetAction(this.mn3DPlaceSpecialComponent, null);
            this.langRes1.SetLRSable(this.mn3DPlaceSpecialComponent, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.mn3DPlaceSpecialComponent.Name = "mn3DPlaceSpecialComponent";
            this.mn3DPlaceSpecialComponent.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[5]
            {
        this.mn3DPlaceSplice,
        this.mn3DPlaceFuse,
        this.mn3DPlaceLight,
        this.mn3DPlaceCapacitor,
        this.mn3DPlaceResistor
            });
            this.mn3DPlaceSpecialComponent.Tag = "$mn3DPlaceSpecialComponent";
            this.mn3DPlaceSpecialComponent.Text = "Place special component";
            alpFront.SetAction(this.mn3DPlaceSplice, null);
            this.mn3DPlaceSplice.ImageIndex = 70;
            this.langRes1.SetLRSable(this.mn3DPlaceSplice, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceSplice.Name = "mn3DPlaceSplice";
            this.mn3DPlaceSplice.Tag = "@PlaceSplice";
            this.mn3DPlaceSplice.Text = "mnPlaceSplice";
            alpFront.SetAction(this.mn3DPlaceFuse, null);
            this.mn3DPlaceFuse.ImageIndex = 242;
            this.langRes1.SetLRSable(this.mn3DPlaceFuse, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceFuse.Name = "mn3DPlaceFuse";
            this.mn3DPlaceFuse.Tag = "@PlaceFuse";
            this.mn3DPlaceFuse.Text = "mnPlaceFuse";
            alpFront.SetAction(this.mn3DPlaceLight, null);
            this.mn3DPlaceLight.ImageIndex = 243;
            this.langRes1.SetLRSable(this.mn3DPlaceLight, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceLight.Name = "mn3DPlaceLight";
            this.mn3DPlaceLight.Tag = "@PlaceLight";
            this.mn3DPlaceLight.Text = "mnPlaceLight";
            alpFront.SetAction(this.mn3DPlaceCapacitor, null);
            this.mn3DPlaceCapacitor.ImageIndex = 241;
            this.langRes1.SetLRSable(this.mn3DPlaceCapacitor, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceCapacitor.Name = "mn3DPlaceCapacitor";
            this.mn3DPlaceCapacitor.Tag = "@PlaceCapacitor";
            this.mn3DPlaceCapacitor.Text = "mnPlaceCapacitor";
            alpFront.SetAction(this.mn3DPlaceResistor, null);
            this.mn3DPlaceResistor.ImageIndex = 244;
            this.langRes1.SetLRSable(this.mn3DPlaceResistor, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceResistor.Name = "mn3DPlaceResistor";
            this.mn3DPlaceResistor.Tag = "@PlaceResistor";
            this.mn3DPlaceResistor.Text = "mnPlaceResistor";
            alpFront.SetAction(this.mn3DPlaceLeadingPart, null);
            this.mn3DPlaceLeadingPart.ImageIndex = 7;
            this.langRes1.SetLRSable(this.mn3DPlaceLeadingPart, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceLeadingPart.Name = "mn3DPlaceLeadingPart";
            this.mn3DPlaceLeadingPart.Tag = "@btnCmdPlaceLeadingPart";
            this.mn3DPlaceLeadingPart.Text = "mnPlaceLeadingPart";
            alpFront.SetAction(this.mn3DPlaceAssembly, null);
            this.mn3DPlaceAssembly.ImageIndex = 161;
            this.langRes1.SetLRSable(this.mn3DPlaceAssembly, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.mn3DPlaceAssembly.Name = "mn3DPlaceAssembly";
        }
    }
}
