using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore;
using System.ComponentModel;

namespace QUADATO.Harness.Studio.Forms{
	public partial class StudioApp : BaseApp {

		private void InitializeEditHelpAndInsertMenus() {
            ((BaseItem)mnImportWires).Tag = (object)"@btnImportWires";
            ((BaseItem)mnImportWires).Text = "mnImportWires";
            alpFront.SetAction((IComponent)this.mnImportBundles, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnImportBundles.ImageIndex = 160;
            this.langRes1.SetLRSable((IComponent)this.mnImportBundles, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnImportBundles).Name = "mnImportBundles";
            ((DevComponents.DotNetBar.BaseItem)this.mnImportBundles).Tag = (object)"@btnImportBundles";
            ((DevComponents.DotNetBar.BaseItem)this.mnImportBundles).Text = "Import Bundles";
            alpFront.SetAction((IComponent)this.mnTImportCNames, (QUADATO.Harness.Common.Actions.Action)null);
            this.langRes1.SetLRSable((IComponent)this.mnTImportCNames, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnTImportCNames).Name = "mnTImportCNames";
            ((DevComponents.DotNetBar.BaseItem)this.mnTImportCNames).Tag = (object)"@btnImportCNames";
            ((DevComponents.DotNetBar.BaseItem)this.mnTImportCNames).Text = "Import c. names";
            alpFront.SetAction((IComponent)this.mnFP8Import, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnFP8Import).BeginGroup = true;
            this.mnFP8Import.ImageIndex = 193;
            this.langRes1.SetLRSable((IComponent)this.mnFP8Import, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnFP8Import).Name = "mnFP8Import";
            ((DevComponents.DotNetBar.BaseItem)this.mnFP8Import).Tag = (object)"@P8Import";
            ((DevComponents.DotNetBar.BaseItem)this.mnFP8Import).Text = "P8 Import";
            alpFront.SetAction((IComponent)this.mnFP8Export, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnFP8Export.ImageIndex = 194;
            this.langRes1.SetLRSable((IComponent)this.mnFP8Export, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnFP8Export).Name = "mnFP8Export";
            ((DevComponents.DotNetBar.BaseItem)this.mnFP8Export).Tag = (object)"@P8Export";
            ((DevComponents.DotNetBar.BaseItem)this.mnFP8Export).Text = "P8 Export";
            alpFront.SetAction((IComponent)this.mnPrint, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnPrint).BeginGroup = true;
            this.mnPrint.ImageIndex = 116;
            this.langRes1.SetLRSable((IComponent)this.mnPrint, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnPrint).Name = "mnPrint";
            ((DevComponents.DotNetBar.BaseItem)this.mnPrint).Tag = (object)"@Print";
            ((DevComponents.DotNetBar.BaseItem)this.mnPrint).Text = "Print";
            alpFront.SetAction((IComponent)this.mnBackupProject, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnBackupProject).BeginGroup = true;
            this.langRes1.SetLRSable((IComponent)this.mnBackupProject, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnBackupProject).Name = "mnBackupProject";
            ((DevComponents.DotNetBar.BaseItem)this.mnBackupProject).Tag = (object)"@BackupProject";
            ((DevComponents.DotNetBar.BaseItem)this.mnBackupProject).Text = "BackupProject";
            alpFront.SetAction((IComponent)this.mnRestoreProject, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnRestoreProject).BeginGroup = true;
            this.langRes1.SetLRSable((IComponent)this.mnRestoreProject, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnRestoreProject).Name = "mnRestoreProject";
            ((DevComponents.DotNetBar.BaseItem)this.mnRestoreProject).Tag = (object)"@RestoreProject";
            ((DevComponents.DotNetBar.BaseItem)this.mnRestoreProject).Text = "RestoreProject";
            alpFront.SetAction((IComponent)this.mnCleanUpCache, (QUADATO.Harness.Common.Actions.Action)null);
            this.langRes1.SetLRSable((IComponent)this.mnCleanUpCache, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnCleanUpCache).Name = "mnCleanUpCache";
            ((DevComponents.DotNetBar.BaseItem)this.mnCleanUpCache).Tag = (object)"@CleanUpCache";
            ((DevComponents.DotNetBar.BaseItem)this.mnCleanUpCache).Text = "mnCleanUpCache";
            alpFront.SetAction((IComponent)this.mnFExit, this.acExit);
            ((DevComponents.DotNetBar.BaseItem)this.mnFExit).BeginGroup = true;
            ((DevComponents.DotNetBar.BaseItem)this.mnFExit).Name = "mnFExit";
            ((DevComponents.DotNetBar.BaseItem)this.mnFExit).Text = "Exit";
            ((DevComponents.DotNetBar.BaseItem)this.mnFExit).Tooltip = "Exit the application";
            alpFront.SetAction((IComponent)this.mnEdit, (QUADATO.Harness.Common.Actions.Action)null);
            this.langRes1.SetLRSable((IComponent)this.mnEdit, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnEdit).Name = "mnEdit";
            ((DevComponents.DotNetBar.BaseItem)this.mnEdit).SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[45]
            {
        (DevComponents.DotNetBar.BaseItem) this.mnECopy,
        (DevComponents.DotNetBar.BaseItem) this.mnEPaste,
        (DevComponents.DotNetBar.BaseItem) this.mnEDelete,
        (DevComponents.DotNetBar.BaseItem) this.mnEUndo,
        (DevComponents.DotNetBar.BaseItem) this.mnERedo,
        (DevComponents.DotNetBar.BaseItem) this.mnENull,
        (DevComponents.DotNetBar.BaseItem) this.mnTranslate3D,
        (DevComponents.DotNetBar.BaseItem) this.mnRotate3D,
        (DevComponents.DotNetBar.BaseItem) this.mnScale3D,
        (DevComponents.DotNetBar.BaseItem) this.mnPlaceFaceOnFace,
        (DevComponents.DotNetBar.BaseItem) this.mnEdgeParalellity,
        (DevComponents.DotNetBar.BaseItem) this.mnPlacePoint2Point,
        (DevComponents.DotNetBar.BaseItem) this.mnCS2CS,
        (DevComponents.DotNetBar.BaseItem) this.mnEConstraint,
        (DevComponents.DotNetBar.BaseItem) this.mnEAddToCU,
        (DevComponents.DotNetBar.BaseItem) this.mnERemoveFromCU,
        (DevComponents.DotNetBar.BaseItem) this.mnEModifyCU,
        (DevComponents.DotNetBar.BaseItem) this.mnAddToTS,
        (DevComponents.DotNetBar.BaseItem) this.mnRemoveFromTS,
        (DevComponents.DotNetBar.BaseItem) this.mnECopyPath,
        (DevComponents.DotNetBar.BaseItem) this.mnEPastePath,
        (DevComponents.DotNetBar.BaseItem) this.mnEMergeBundles,
        (DevComponents.DotNetBar.BaseItem) this.mnSplitBundle,
        (DevComponents.DotNetBar.BaseItem) this.mnEReplace,
        (DevComponents.DotNetBar.BaseItem) this.mn2DBasic,
        (DevComponents.DotNetBar.BaseItem) this.mn2DMoveHSegments,
        (DevComponents.DotNetBar.BaseItem) this.mnMoveCableUnitComponent,
        (DevComponents.DotNetBar.BaseItem) this.mnMoveHarnessComponent,
        (DevComponents.DotNetBar.BaseItem) this.mnShrinkCPath,
        (DevComponents.DotNetBar.BaseItem) this.mn2DTranslate,
        (DevComponents.DotNetBar.BaseItem) this.mn2DRotate,
        (DevComponents.DotNetBar.BaseItem) this.mn2DScale,
        (DevComponents.DotNetBar.BaseItem) this.mn2DFlipVertical,
        (DevComponents.DotNetBar.BaseItem) this.mn2DFlipHorizontal,
        (DevComponents.DotNetBar.BaseItem) this.mn2DSendFront,
        (DevComponents.DotNetBar.BaseItem) this.mn2DSendForward,
        (DevComponents.DotNetBar.BaseItem) this.mn2DSendBackward,
        (DevComponents.DotNetBar.BaseItem) this.mn2DSendBack,
        (DevComponents.DotNetBar.BaseItem) this.mnAddToHarness,
        (DevComponents.DotNetBar.BaseItem) this.mnRemoveFromHarness,
        (DevComponents.DotNetBar.BaseItem) this.mnAddToCableUnit,
        (DevComponents.DotNetBar.BaseItem) this.mnRemoveFromCableUnit,
        (DevComponents.DotNetBar.BaseItem) this.mnUpdateNailboard,
        (DevComponents.DotNetBar.BaseItem) this.mnEAdd2Bmk,
        (DevComponents.DotNetBar.BaseItem) this.mnApplyStyle
            });
            ((DevComponents.DotNetBar.BaseItem)this.mnEdit).Tag = (object)"$Edit";
            ((DevComponents.DotNetBar.BaseItem)this.mnEdit).Text = "Edit";
            alpFront.SetAction((IComponent)this.mnECopy, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnECopy).BeginGroup = true;
            this.mnECopy.ImageIndex = 60;
            this.langRes1.SetLRSable((IComponent)this.mnECopy, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnECopy).Name = "mnECopy";
            ((DevComponents.DotNetBar.BaseItem)this.mnECopy).Tag = (object)"@Copy";
            ((DevComponents.DotNetBar.BaseItem)this.mnECopy).Text = "Copy";
            alpFront.SetAction((IComponent)this.mnEPaste, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnEPaste.ImageIndex = 61;
            this.langRes1.SetLRSable((IComponent)this.mnEPaste, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnEPaste).Name = "mnEPaste";
            ((DevComponents.DotNetBar.BaseItem)this.mnEPaste).Tag = (object)"@Paste";
            ((DevComponents.DotNetBar.BaseItem)this.mnEPaste).Text = "Paste";
            alpFront.SetAction((IComponent)this.mnEDelete, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnEDelete.ImageIndex = 63;
            this.langRes1.SetLRSable((IComponent)this.mnEDelete, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnEDelete).Name = "mnEDelete";
            ((DevComponents.DotNetBar.BaseItem)this.mnEDelete).Tag = (object)"@Del";
            ((DevComponents.DotNetBar.BaseItem)this.mnEDelete).Text = "Delete";
            alpFront.SetAction((IComponent)this.mnEUndo, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnEUndo).BeginGroup = true;
            this.mnEUndo.ImageIndex = 0;
            this.langRes1.SetLRSable((IComponent)this.mnEUndo, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnEUndo).Name = "mnEUndo";
            ((DevComponents.DotNetBar.BaseItem)this.mnEUndo).Tag = (object)"@Undo";
            ((DevComponents.DotNetBar.BaseItem)this.mnEUndo).Text = "Undo";
            alpFront.SetAction((IComponent)this.mnERedo, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnERedo.ImageIndex = 1;
            this.langRes1.SetLRSable((IComponent)this.mnERedo, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnERedo).Name = "mnERedo";
            ((DevComponents.DotNetBar.BaseItem)this.mnERedo).Tag = (object)"@Redo";
            ((DevComponents.DotNetBar.BaseItem)this.mnERedo).Text = "Redo";
            alpFront.SetAction((IComponent)this.mnENull, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnENull).BeginGroup = true;
            this.mnENull.ImageIndex = 3;
            this.langRes1.SetLRSable((IComponent)this.mnENull, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnENull).Name = "mnENull";
            ((DevComponents.DotNetBar.BaseItem)this.mnENull).Tag = (object)"@btnCmd3DBasic";
            ((DevComponents.DotNetBar.BaseItem)this.mnENull).Text = "null";
            alpFront.SetAction((IComponent)this.mnTranslate3D, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnTranslate3D.ImageIndex = 2;
            this.langRes1.SetLRSable((IComponent)this.mnTranslate3D, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnTranslate3D).Name = "mnTranslate3D";
            ((DevComponents.DotNetBar.BaseItem)this.mnTranslate3D).Tag = (object)"@btnCmd3DTranslate";
            ((DevComponents.DotNetBar.BaseItem)this.mnTranslate3D).Text = "btnCmd3DTranslate";
            alpFront.SetAction((IComponent)this.mnRotate3D, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnRotate3D.ImageIndex = 22;
            this.langRes1.SetLRSable((IComponent)this.mnRotate3D, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnRotate3D).Name = "mnRotate3D";
            ((DevComponents.DotNetBar.BaseItem)this.mnRotate3D).Tag = (object)"@btnCmd3DRotate";
            ((DevComponents.DotNetBar.BaseItem)this.mnRotate3D).Text = "btnCmd3DRotate";
            alpFront.SetAction((IComponent)this.mnScale3D, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnScale3D.ImageIndex = 21;
            this.langRes1.SetLRSable((IComponent)this.mnScale3D, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnScale3D).Name = "mnScale3D";
            ((DevComponents.DotNetBar.BaseItem)this.mnScale3D).Tag = (object)"@btnCmd3DScale";
            ((DevComponents.DotNetBar.BaseItem)this.mnScale3D).Text = "btnCmd3DScale";
            alpFront.SetAction((IComponent)this.mnPlaceFaceOnFace, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnPlaceFaceOnFace).BeginGroup = true;
            this.mnPlaceFaceOnFace.ImageIndex = 67;
            this.langRes1.SetLRSable((IComponent)this.mnPlaceFaceOnFace, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnPlaceFaceOnFace).Name = "mnPlaceFaceOnFace";
            ((DevComponents.DotNetBar.BaseItem)this.mnPlaceFaceOnFace).Tag = (object)"@btnCmdManipulateFaceOnFace";
            ((DevComponents.DotNetBar.BaseItem)this.mnPlaceFaceOnFace).Text = "buttonItem1";
            alpFront.SetAction((IComponent)this.mnEdgeParalellity, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnEdgeParalellity.ImageIndex = 136;
            this.langRes1.SetLRSable((IComponent)this.mnEdgeParalellity, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnEdgeParalellity).Name = "mnEdgeParalellity";
            ((DevComponents.DotNetBar.BaseItem)this.mnEdgeParalellity).Tag = (object)"@EdgeParalellity";
            ((DevComponents.DotNetBar.BaseItem)this.mnEdgeParalellity).Text = "EdgeParalellity";
            alpFront.SetAction((IComponent)this.mnPlacePoint2Point, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnPlacePoint2Point.ImageIndex = 135;
            this.langRes1.SetLRSable((IComponent)this.mnPlacePoint2Point, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnPlacePoint2Point).Name = "mnPlacePoint2Point";
            ((DevComponents.DotNetBar.BaseItem)this.mnPlacePoint2Point).Tag = (object)"@Point2Point";
            ((DevComponents.DotNetBar.BaseItem)this.mnPlacePoint2Point).Text = "Point2Point";
            alpFront.SetAction((IComponent)this.mnCS2CS, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnCS2CS.ImageIndex = 126;
            this.langRes1.SetLRSable((IComponent)this.mnCS2CS, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnCS2CS).Name = "mnCS2CS";
            ((DevComponents.DotNetBar.BaseItem)this.mnCS2CS).Tag = (object)"@CS2CS";
            ((DevComponents.DotNetBar.BaseItem)this.mnCS2CS).Text = "CS2CS";
            alpFront.SetAction((IComponent)this.mnEConstraint, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnEConstraint).BeginGroup = true;
            this.mnEConstraint.ImageIndex = 217;
            this.langRes1.SetLRSable((IComponent)this.mnEConstraint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnEConstraint).Name = "mnEConstraint";
            ((DevComponents.DotNetBar.BaseItem)this.mnEConstraint).Tag = (object)"@acConstraint";
            ((DevComponents.DotNetBar.BaseItem)this.mnEConstraint).Text = "#Add Constraint";
            alpFront.SetAction((IComponent)this.mnEAddToCU, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnEAddToCU).BeginGroup = true;
            this.mnEAddToCU.ImageIndex = 238;
            this.langRes1.SetLRSable((IComponent)this.mnEAddToCU, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnEAddToCU).Name = "mnEAddToCU";
            ((DevComponents.DotNetBar.BaseItem)this.mnEAddToCU).Tag = (object)"@AddToCU";
            ((DevComponents.DotNetBar.BaseItem)this.mnEAddToCU).Text = "AddToCU";
            alpFront.SetAction((IComponent)this.mnERemoveFromCU, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnERemoveFromCU.ImageIndex = 239;
            this.langRes1.SetLRSable((IComponent)this.mnERemoveFromCU, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnERemoveFromCU).Name = "mnERemoveFromCU";
            ((DevComponents.DotNetBar.BaseItem)this.mnERemoveFromCU).Tag = (object)"@RemoveFromCU";
            ((DevComponents.DotNetBar.BaseItem)this.mnERemoveFromCU).Text = "RemoveFromCU";
            alpFront.SetAction((IComponent)this.mnEModifyCU, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnEModifyCU.ImageIndex = 228;
            this.langRes1.SetLRSable((IComponent)this.mnEModifyCU, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnEModifyCU).Name = "mnEModifyCU";
            ((DevComponents.DotNetBar.BaseItem)this.mnEModifyCU).Tag = (object)"@ModifyCU";
            ((DevComponents.DotNetBar.BaseItem)this.mnEModifyCU).Text = "ModifyCU";
            alpFront.SetAction((IComponent)this.mnAddToTS, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnAddToTS).BeginGroup = true;
            this.langRes1.SetLRSable((IComponent)this.mnAddToTS, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnAddToTS).Name = "mnAddToTS";
            ((DevComponents.DotNetBar.BaseItem)this.mnAddToTS).Tag = (object)"@AddTerminalToTS";
            ((DevComponents.DotNetBar.BaseItem)this.mnAddToTS).Text = "Add to TS";
            alpFront.SetAction((IComponent)this.mnRemoveFromTS, (QUADATO.Harness.Common.Actions.Action)null);
            this.langRes1.SetLRSable((IComponent)this.mnRemoveFromTS, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnRemoveFromTS).Name = "mnRemoveFromTS";
            ((DevComponents.DotNetBar.BaseItem)this.mnRemoveFromTS).Tag = (object)"@RemoveTerminalFromTS";
            ((DevComponents.DotNetBar.BaseItem)this.mnRemoveFromTS).Text = "Remove from TS";
            alpFront.SetAction((IComponent)this.mnECopyPath, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnECopyPath).BeginGroup = true;
            this.langRes1.SetLRSable((IComponent)this.mnECopyPath, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnECopyPath).Name = "mnECopyPath";
            ((DevComponents.DotNetBar.BaseItem)this.mnECopyPath).Tag = (object)"@CopyPath";
            ((DevComponents.DotNetBar.BaseItem)this.mnECopyPath).Text = "Copy path";
            alpFront.SetAction((IComponent)this.mnEPastePath, (QUADATO.Harness.Common.Actions.Action)null);
            this.langRes1.SetLRSable((IComponent)this.mnEPastePath, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnEPastePath).Name = "mnEPastePath";
            ((DevComponents.DotNetBar.BaseItem)this.mnEPastePath).Tag = (object)"@PastePath";
            ((DevComponents.DotNetBar.BaseItem)this.mnEPastePath).Text = "Paste path";
            alpFront.SetAction((IComponent)this.mnEMergeBundles, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnEMergeBundles.ImageIndex = 167;
            this.langRes1.SetLRSable((IComponent)this.mnEMergeBundles, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnEMergeBundles).Name = "mnEMergeBundles";
            ((DevComponents.DotNetBar.BaseItem)this.mnEMergeBundles).Tag = (object)"@MergeBundles";
            ((DevComponents.DotNetBar.BaseItem)this.mnEMergeBundles).Text = "Merge bundles";
            alpFront.SetAction((IComponent)this.mnEReplace, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnEReplace).BeginGroup = true;
            this.mnEReplace.ImageIndex = 114;
            this.langRes1.SetLRSable((IComponent)this.mnEReplace, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnEReplace).Name = "mnEReplace";
            ((DevComponents.DotNetBar.BaseItem)this.mnEReplace).Tag = (object)"@mnReplace";
            ((DevComponents.DotNetBar.BaseItem)this.mnEReplace).Text = "Replace";
            alpFront.SetAction((IComponent)this.mn2DBasic, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn2DBasic.ImageIndex = 3;
            this.langRes1.SetLRSable((IComponent)this.mn2DBasic, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn2DBasic).Name = "mn2DBasic";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DBasic).Tag = (object)"@2DBasic";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DBasic).Text = "Basic";
            alpFront.SetAction((IComponent)this.mn2DMoveHSegments, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn2DMoveHSegments.ImageIndex = 109;
            this.langRes1.SetLRSable((IComponent)this.mn2DMoveHSegments, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn2DMoveHSegments).Name = "mn2DMoveHSegments";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DMoveHSegments).Tag = (object)"@MoveHSegments";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DMoveHSegments).Text = "Move";
            alpFront.SetAction((IComponent)this.mnMoveCableUnitComponent, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnMoveCableUnitComponent.ImageIndex = 176;
            this.langRes1.SetLRSable((IComponent)this.mnMoveCableUnitComponent, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnMoveCableUnitComponent).Name = "mnMoveCableUnitComponent";
            ((DevComponents.DotNetBar.BaseItem)this.mnMoveCableUnitComponent).Tag = (object)"@MoveCableUnitComponent";
            ((DevComponents.DotNetBar.BaseItem)this.mnMoveCableUnitComponent).Text = "MoveCableUnitComponent";
            ((DevComponents.DotNetBar.BaseItem)this.mnMoveCableUnitComponent).Tooltip = "MoveCableUnitComponent";
            alpFront.SetAction((IComponent)this.mnMoveHarnessComponent, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnMoveHarnessComponent.ImageIndex = 176;
            this.langRes1.SetLRSable((IComponent)this.mnMoveHarnessComponent, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnMoveHarnessComponent).Name = "mnMoveHarnessComponent";
            ((DevComponents.DotNetBar.BaseItem)this.mnMoveHarnessComponent).Tag = (object)"@SelectSubHrns";
            ((DevComponents.DotNetBar.BaseItem)this.mnMoveHarnessComponent).Text = "SelectSubHrns";
            ((DevComponents.DotNetBar.BaseItem)this.mnMoveHarnessComponent).Tooltip = "SelectSubHrns";
            alpFront.SetAction((IComponent)this.mnShrinkCPath, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnShrinkCPath.ImageIndex = 163;
            this.langRes1.SetLRSable((IComponent)this.mnShrinkCPath, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnShrinkCPath).Name = "mnShrinkCPath";
            ((DevComponents.DotNetBar.BaseItem)this.mnShrinkCPath).Tag = (object)"@ShrinkCPath";
            ((DevComponents.DotNetBar.BaseItem)this.mnShrinkCPath).Text = "SrinkBundle";
            ((DevComponents.DotNetBar.BaseItem)this.mnShrinkCPath).Tooltip = "Shrink bundle or cable";
            alpFront.SetAction((IComponent)this.mn2DTranslate, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn2DTranslate.ImageIndex = 106;
            this.langRes1.SetLRSable((IComponent)this.mn2DTranslate, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn2DTranslate).Name = "mn2DTranslate";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DTranslate).Tag = (object)"@2DTranslate";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DTranslate).Text = "2DTranslate";
            alpFront.SetAction((IComponent)this.mn2DRotate, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn2DRotate.ImageIndex = 107;
            this.langRes1.SetLRSable((IComponent)this.mn2DRotate, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn2DRotate).Name = "mn2DRotate";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DRotate).Tag = (object)"@2DRotate";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DRotate).Text = "2DRotate";
            alpFront.SetAction((IComponent)this.mn2DScale, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn2DScale.ImageIndex = 108;
            this.langRes1.SetLRSable((IComponent)this.mn2DScale, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn2DScale).Name = "mn2DScale";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DScale).Tag = (object)"@2DScale";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DScale).Text = "2DScale";
            alpFront.SetAction((IComponent)this.mn2DFlipVertical, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn2DFlipVertical.ImageIndex = 165;
            this.langRes1.SetLRSable((IComponent)this.mn2DFlipVertical, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mn2DFlipVertical).Name = "mn2DFlipVertical";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DFlipVertical).Tag = (object)"@FlipVertical";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DFlipVertical).Text = "Flip Vertical";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DFlipVertical).Tooltip = "Flip Vertical";
            alpFront.SetAction((IComponent)this.mn2DFlipHorizontal, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn2DFlipHorizontal.ImageIndex = 166;
            this.langRes1.SetLRSable((IComponent)this.mn2DFlipHorizontal, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mn2DFlipHorizontal).Name = "mn2DFlipHorizontal";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DFlipHorizontal).Tag = (object)"@FlipHorizontal";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DFlipHorizontal).Text = "Flip Horizontal";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DFlipHorizontal).Tooltip = "Flip Horizontal";
            alpFront.SetAction((IComponent)this.mn2DSendFront, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mn2DSendFront).BeginGroup = true;
            this.mn2DSendFront.ImageIndex = 48;
            this.langRes1.SetLRSable((IComponent)this.mn2DSendFront, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn2DSendFront).Name = "mn2DSendFront";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DSendFront).Tag = (object)"@BringFront";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DSendFront).Text = "Front";
            alpFront.SetAction((IComponent)this.mn2DSendForward, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn2DSendForward.ImageIndex = 49;
            this.langRes1.SetLRSable((IComponent)this.mn2DSendForward, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn2DSendForward).Name = "mn2DSendForward";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DSendForward).Tag = (object)"@BringForward";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DSendForward).Text = "Forward";
            alpFront.SetAction((IComponent)this.mn2DSendBackward, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn2DSendBackward.ImageIndex = 50;
            this.langRes1.SetLRSable((IComponent)this.mn2DSendBackward, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn2DSendBackward).Name = "mn2DSendBackward";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DSendBackward).Tag = (object)"@SendBackward";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DSendBackward).Text = "Backward";
            alpFront.SetAction((IComponent)this.mn2DSendBack, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn2DSendBack.ImageIndex = 51;
            this.langRes1.SetLRSable((IComponent)this.mn2DSendBack, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn2DSendBack).Name = "mn2DSendBack";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DSendBack).Tag = (object)"@SendBack";
            ((DevComponents.DotNetBar.BaseItem)this.mn2DSendBack).Text = "Back";
            alpFront.SetAction((IComponent)this.mnAddToHarness, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnAddToHarness).BeginGroup = true;
            this.mnAddToHarness.ImageIndex = 119;
            this.langRes1.SetLRSable((IComponent)this.mnAddToHarness, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnAddToHarness).Name = "mnAddToHarness";
            ((DevComponents.DotNetBar.BaseItem)this.mnAddToHarness).Tag = (object)"@AddToHarness";
            ((DevComponents.DotNetBar.BaseItem)this.mnAddToHarness).Text = "ToHarness";
            ((DevComponents.DotNetBar.BaseItem)this.mnAddToHarness).Tooltip = "Add object to harness";
            alpFront.SetAction((IComponent)this.mnRemoveFromHarness, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnRemoveFromHarness.ImageIndex = 124;
            this.langRes1.SetLRSable((IComponent)this.mnRemoveFromHarness, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnRemoveFromHarness).Name = "mnRemoveFromHarness";
            ((DevComponents.DotNetBar.BaseItem)this.mnRemoveFromHarness).Tag = (object)"@RemoveFromHarness";
            ((DevComponents.DotNetBar.BaseItem)this.mnRemoveFromHarness).Text = "RmvHrns";
            ((DevComponents.DotNetBar.BaseItem)this.mnRemoveFromHarness).Tooltip = "Remove object from harness";
            alpFront.SetAction((IComponent)this.mnAddToCableUnit, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnAddToCableUnit).BeginGroup = true;
            this.mnAddToCableUnit.ImageIndex = 231;
            this.langRes1.SetLRSable((IComponent)this.mnAddToCableUnit, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnAddToCableUnit).Name = "mnAddToCableUnit";
            ((DevComponents.DotNetBar.BaseItem)this.mnAddToCableUnit).Tag = (object)"@AddToCableUnit";
            ((DevComponents.DotNetBar.BaseItem)this.mnAddToCableUnit).Text = "AddToCableUnit";
            ((DevComponents.DotNetBar.BaseItem)this.mnAddToCableUnit).Tooltip = "AddToCableUnit";
            alpFront.SetAction((IComponent)this.mnRemoveFromCableUnit, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnRemoveFromCableUnit.ImageIndex = 236;
            this.langRes1.SetLRSable((IComponent)this.mnRemoveFromCableUnit, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnRemoveFromCableUnit).Name = "mnRemoveFromCableUnit";
            ((DevComponents.DotNetBar.BaseItem)this.mnRemoveFromCableUnit).Tag = (object)"@RemoveFromCableUnit";
            ((DevComponents.DotNetBar.BaseItem)this.mnRemoveFromCableUnit).Text = "RemoveFromCableUnit";
            ((DevComponents.DotNetBar.BaseItem)this.mnRemoveFromCableUnit).Tooltip = "RemoveFromCableUnit";
            alpFront.SetAction((IComponent)this.mnUpdateNailboard, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mnUpdateNailboard).BeginGroup = true;
            this.mnUpdateNailboard.ImageIndex = 85;
            this.langRes1.SetLRSable((IComponent)this.mnUpdateNailboard, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mnUpdateNailboard).Name = "mnUpdateNailboard";
            ((DevComponents.DotNetBar.BaseItem)this.mnUpdateNailboard).Tag = (object)"@UpdateNail";
            ((DevComponents.DotNetBar.BaseItem)this.mnUpdateNailboard).Text = "Update Nail";
            ((DevComponents.DotNetBar.BaseItem)this.mnUpdateNailboard).Tooltip = "Update Nailboard";
            alpFront.SetAction((IComponent)this.mnEAdd2Bmk, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnEAdd2Bmk.ImageIndex = 164;
            this.langRes1.SetLRSable((IComponent)this.mnEAdd2Bmk, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnEAdd2Bmk).Name = "mnEAdd2Bmk";
            ((DevComponents.DotNetBar.BaseItem)this.mnEAdd2Bmk).Tag = (object)"@mnAdd2Bmk";
            ((DevComponents.DotNetBar.BaseItem)this.mnEAdd2Bmk).Text = "Add 2 bmk";
            alpFront.SetAction((IComponent)this.mnApplyStyle, (QUADATO.Harness.Common.Actions.Action)null);
            this.mnApplyStyle.ImageIndex = 224;
            this.langRes1.SetLRSable((IComponent)this.mnApplyStyle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnApplyStyle).Name = "mnApplyStyle";
            ((DevComponents.DotNetBar.BaseItem)this.mnApplyStyle).Tag = (object)"@ApplyStyle";
            ((DevComponents.DotNetBar.BaseItem)this.mnApplyStyle).Text = "New Item";
            alpFront.SetAction((IComponent)this.mnHelp, (QUADATO.Harness.Common.Actions.Action)null);
            this.langRes1.SetLRSable((IComponent)this.mnHelp, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnHelp).Name = "mnHelp";
            ((DevComponents.DotNetBar.BaseItem)this.mnHelp).SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[6]
            {
        (DevComponents.DotNetBar.BaseItem) this.mnHHelp,
        (DevComponents.DotNetBar.BaseItem) this.mnHContexHelp,
        (DevComponents.DotNetBar.BaseItem) this.mnHInfoPortal,
        (DevComponents.DotNetBar.BaseItem) this.mnHDownloadManager,
        (DevComponents.DotNetBar.BaseItem) this.mnHWeb,
        (DevComponents.DotNetBar.BaseItem) this.mnHAbout
            });
            ((DevComponents.DotNetBar.BaseItem)this.mnHelp).Text = "Help";
            alpFront.SetAction((IComponent)this.mnHHelp, this.acHelp);
            ((DevComponents.DotNetBar.BaseItem)this.mnHHelp).Name = "mnHHelp";
            ((DevComponents.DotNetBar.BaseItem)this.mnHHelp).Text = "Help";
            ((DevComponents.DotNetBar.BaseItem)this.mnHHelp).Tooltip = "Help  [F1]";
            alpFront.SetAction((IComponent)this.mnHContexHelp, this.acHelpArrow);
            ((DevComponents.DotNetBar.BaseItem)this.mnHContexHelp).Name = "mnHContexHelp";
            ((DevComponents.DotNetBar.BaseItem)this.mnHContexHelp).Text = "Help";
            ((DevComponents.DotNetBar.BaseItem)this.mnHContexHelp).Tooltip = "Show help arrow  [CTRL+F1]";
            alpFront.SetAction((IComponent)this.mnHInfoPortal, this.acInfoPortal);
            ((DevComponents.DotNetBar.BaseItem)this.mnHInfoPortal).Name = "mnHInfoPortal";
            ((DevComponents.DotNetBar.BaseItem)this.mnHInfoPortal).Text = "QUADATO Info Portal";
            ((DevComponents.DotNetBar.BaseItem)this.mnHInfoPortal).Tooltip = "QUADATO Info Portal web page";
            alpFront.SetAction((IComponent)this.mnHDownloadManager, this.acDownloadManager);
            ((DevComponents.DotNetBar.BaseItem)this.mnHDownloadManager).Name = "mnHDownloadManager";
            ((DevComponents.DotNetBar.BaseItem)this.mnHDownloadManager).Text = "Download Manager";
            ((DevComponents.DotNetBar.BaseItem)this.mnHDownloadManager).Tooltip = "Download Manager tooltip";
            alpFront.SetAction((IComponent)this.mnHWeb, this.acWebPages);
            ((DevComponents.DotNetBar.BaseItem)this.mnHWeb).Name = "mnHWeb";
            ((DevComponents.DotNetBar.BaseItem)this.mnHWeb).Text = "Web Pages";
            ((DevComponents.DotNetBar.BaseItem)this.mnHWeb).Tooltip = "Web Pages";
            alpFront.SetAction((IComponent)this.mnHInfoPortal, this.acInfoPortal);
            ((DevComponents.DotNetBar.BaseItem)this.mnHInfoPortal).Name = "mnHInfoPortal";
            ((DevComponents.DotNetBar.BaseItem)this.mnHInfoPortal).Text = "QUADATO Info Portal";
            ((DevComponents.DotNetBar.BaseItem)this.mnHInfoPortal).Tooltip = "QUADATO Info Portal web page";
            alpFront.SetAction((IComponent)this.mnHAbout, this.acAboutStudio);
            ((DevComponents.DotNetBar.BaseItem)this.mnHAbout).BeginGroup = true;
            ((DevComponents.DotNetBar.BaseItem)this.mnHAbout).Name = "mnHAbout";
            ((DevComponents.DotNetBar.BaseItem)this.mnHAbout).Text = "AboutStudio";
            ((DevComponents.DotNetBar.BaseItem)this.mnHAbout).Tooltip = "About studio tooltip";
            alpFront.SetAction((IComponent)this.btnPlaceDH, (QUADATO.Harness.Common.Actions.Action)null);
            this.btnPlaceDH.ImageIndex = 89;
            this.langRes1.SetLRSable((IComponent)this.btnPlaceDH, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.btnPlaceDH).Name = "btnPlaceDH";
            ((DevComponents.DotNetBar.BaseItem)this.btnPlaceDH).Tag = (object)"@PlaceDH";
            ((DevComponents.DotNetBar.BaseItem)this.btnPlaceDH).Text = "DH";
            ((DevComponents.DotNetBar.BaseItem)this.btnPlaceDH).Tooltip = "Place Drawing Header";
            alpFront.SetAction((IComponent)this.btnPrint, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.btnPrint).BeginGroup = true;
            this.btnPrint.ImageIndex = 116;
            this.langRes1.SetLRSable((IComponent)this.btnPrint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.btnPrint).Name = "btnPrint";
            ((DevComponents.DotNetBar.BaseItem)this.btnPrint).Tag = (object)"@Print";
            ((DevComponents.DotNetBar.BaseItem)this.btnPrint).Text = "Print";
            alpFront.SetAction((IComponent)this.btnUndo, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.btnUndo).BeginGroup = true;
            this.btnUndo.ImageIndex = 0;
            this.langRes1.SetLRSable((IComponent)this.btnUndo, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.btnUndo).Name = "btnUndo";
            ((DevComponents.DotNetBar.BaseItem)this.btnUndo).Tag = (object)"@Undo";
            ((DevComponents.DotNetBar.BaseItem)this.btnUndo).Text = "Undo";
            alpFront.SetAction((IComponent)this.btnRedo, (QUADATO.Harness.Common.Actions.Action)null);
            this.btnRedo.ImageIndex = 1;
            this.langRes1.SetLRSable((IComponent)this.btnRedo, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.btnRedo).Name = "btnRedo";
            ((DevComponents.DotNetBar.BaseItem)this.btnRedo).Tag = (object)"@Redo";
            ((DevComponents.DotNetBar.BaseItem)this.btnRedo).Text = "Redo";
            alpFront.SetAction((IComponent)this.btnDelete, (QUADATO.Harness.Common.Actions.Action)null);
            this.btnDelete.ImageIndex = 63;
            this.langRes1.SetLRSable((IComponent)this.btnDelete, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.btnDelete).Name = "btnDelete";
            ((DevComponents.DotNetBar.BaseItem)this.btnDelete).Tag = (object)"@Del";
            ((DevComponents.DotNetBar.BaseItem)this.btnDelete).Text = "Del";
            alpFront.SetAction((IComponent)this.btnAddWire2Bundle, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.btnAddWire2Bundle).BeginGroup = true;
            this.btnAddWire2Bundle.ImageIndex = 64;
            this.langRes1.SetLRSable((IComponent)this.btnAddWire2Bundle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.btnAddWire2Bundle).Name = "btnAddWire2Bundle";
            ((DevComponents.DotNetBar.BaseItem)this.btnAddWire2Bundle).Tag = (object)"@AddWire2Bundle";
            ((DevComponents.DotNetBar.BaseItem)this.btnAddWire2Bundle).Text = "AddWire2Bundle";
            alpFront.SetAction((IComponent)this.btnRemoveWireFromBundle, (QUADATO.Harness.Common.Actions.Action)null);
            this.btnRemoveWireFromBundle.ImageIndex = 68;
            this.langRes1.SetLRSable((IComponent)this.btnRemoveWireFromBundle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.btnRemoveWireFromBundle).Name = "btnRemoveWireFromBundle";
            ((DevComponents.DotNetBar.BaseItem)this.btnRemoveWireFromBundle).Tag = (object)"@btnRemoveWireFromBundle";
            ((DevComponents.DotNetBar.BaseItem)this.btnRemoveWireFromBundle).Text = "RemoveWireFromBundle";
            alpFront.SetAction((IComponent)this.btnPlaceBorder, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.btnPlaceBorder).BeginGroup = true;
            this.btnPlaceBorder.ImageIndex = 87;
            this.langRes1.SetLRSable((IComponent)this.btnPlaceBorder, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.btnPlaceBorder).Name = "btnPlaceBorder";
            ((DevComponents.DotNetBar.BaseItem)this.btnPlaceBorder).Tag = (object)"@PlaceBorder";
            ((DevComponents.DotNetBar.BaseItem)this.btnPlaceBorder).Text = "Border";
            alpFront.SetAction((IComponent)this.mnInsert, (QUADATO.Harness.Common.Actions.Action)null);
            this.langRes1.SetLRSable((IComponent)this.mnInsert, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mnInsert).Name = "mnInsert";
            ((DevComponents.DotNetBar.BaseItem)this.mnInsert).SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[66]
            {
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceHarness,
        (DevComponents.DotNetBar.BaseItem) this.mn3DCreateCableUnit,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceTerminalStrip,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceNGPart,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceGraphicalAccessory,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceBundle,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceTwist,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceCable,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceCableAH,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceWire,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceFlatCable,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceControlPoint,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceConnector,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlacePart,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceSpecialComponent,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceLeadingPart,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceAssembly,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceSurfaceProtection,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceLoom,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceWapTape,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceFlexTubing,
        (DevComponents.DotNetBar.BaseItem) this.mnPBraided,
        (DevComponents.DotNetBar.BaseItem) this.mnPShrink,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceLabel,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceTie,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceLoop,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceCavityPlug,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceCavitySeal,
        (DevComponents.DotNetBar.BaseItem) this.mnPlaceMultiPinSeal,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceWireTerminalMenu,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceAttachedPart,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceAnnotation,
        (DevComponents.DotNetBar.BaseItem) this.mn3DInsertAuxObjects,
        (DevComponents.DotNetBar.BaseItem) this.mnPlaceImportedGraphics,
        (DevComponents.DotNetBar.BaseItem) this.mn3DImportSymbol,
        (DevComponents.DotNetBar.BaseItem) this.mn3DImportImage,
        (DevComponents.DotNetBar.BaseItem) this.mn2DInsertControlPoint,
        (DevComponents.DotNetBar.BaseItem) this.mn2DInsertNail,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceSymbol,
        (DevComponents.DotNetBar.BaseItem) this.biPlacePartSymbol,
        (DevComponents.DotNetBar.BaseItem) this.mn2DInsertOuterDimension,
        (DevComponents.DotNetBar.BaseItem) this.mn2DInsertInnerDimension,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceConnectorSymbol,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceConnectorTable,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlacePartAccessoryTable,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceSpliceSymbol,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceSpiderDiagram,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceSpliceTable,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceTieSymbol,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceLabelSymbol,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceBundleContent,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceWireRunList,
        (DevComponents.DotNetBar.BaseItem) this.mn2DInsertSurfaceProtectionTable,
        (DevComponents.DotNetBar.BaseItem) this.mn2DInsertSurfaceProtectionLegendTable,
        (DevComponents.DotNetBar.BaseItem) this.mn2DInsertNotesTable,
        (DevComponents.DotNetBar.BaseItem) this.mn2DInsertCuTable,
        (DevComponents.DotNetBar.BaseItem) this.mn2DInsertHarnessesTable,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceBOMTable,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceListOfAccessoriesTable,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceBOMAnnotation,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceBorder,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceDH,
        (DevComponents.DotNetBar.BaseItem) this.mn2DPlaceRaster,
        (DevComponents.DotNetBar.BaseItem) this.mn2DInsertPrintFrame,
        (DevComponents.DotNetBar.BaseItem) this.mn2DImportSymbol,
        (DevComponents.DotNetBar.BaseItem) this.mn2DImportImage
            });
            ((DevComponents.DotNetBar.BaseItem)this.mnInsert).Tag = (object)"$Insert";
            ((DevComponents.DotNetBar.BaseItem)this.mnInsert).Text = "mnInsert";
            alpFront.SetAction((IComponent)this.mn3DPlaceHarness, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceHarness.ImageIndex = 78;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceHarness, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceHarness).Name = "mn3DPlaceHarness";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceHarness).Tag = (object)"@btnPlaceHarness";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceHarness).Text = "mnPlaceHarness";
            alpFront.SetAction((IComponent)this.mn3DCreateCableUnit, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DCreateCableUnit.ImageIndex = 228;
            this.langRes1.SetLRSable((IComponent)this.mn3DCreateCableUnit, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DCreateCableUnit).Name = "mn3DCreateCableUnit";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DCreateCableUnit).Tag = (object)"@CreateCU";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DCreateCableUnit).Text = "Create CU";
            alpFront.SetAction((IComponent)this.mn3DPlaceTerminalStrip, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceTerminalStrip.ImageIndex = 245;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceTerminalStrip, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceTerminalStrip).Name = "mn3DPlaceTerminalStrip";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceTerminalStrip).Tag = (object)"@btnPlaceTerminalStrip";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceTerminalStrip).Text = "mnPlaceTerminalStrip";
            alpFront.SetAction((IComponent)this.mn3DPlaceNGPart, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceNGPart.ImageIndex = 169;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceNGPart, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceNGPart).Name = "mn3DPlaceNGPart";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceNGPart).Tag = (object)"@btnCmdPlaceNGPart";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceNGPart).Text = "mnCmdPlaceNGPart";
            alpFront.SetAction((IComponent)this.mn3DPlaceGraphicalAccessory, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceGraphicalAccessory.ImageIndex = 250;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceGraphicalAccessory, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceGraphicalAccessory).Name = "mn3DPlaceGraphicalAccessory";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceGraphicalAccessory).Tag = (object)"@PlaceGraphicalAccessory";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceGraphicalAccessory).Text = "mn3DPlaceGraphicalAccessory";
            alpFront.SetAction((IComponent)this.mn3DPlaceBundle, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceBundle).BeginGroup = true;
            this.mn3DPlaceBundle.ImageIndex = 69;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceBundle, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceBundle).Name = "mn3DPlaceBundle";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceBundle).Tag = (object)"@btnCmdPlaceBundle";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceBundle).Text = "mnPlaceBundle";
            alpFront.SetAction((IComponent)this.mn3DPlaceTwist, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceTwist.ImageIndex = 254;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceTwist, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceTwist).Name = "mn3DPlaceTwist";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceTwist).Tag = (object)"@btnCmdPlaceTwist";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceTwist).Text = "mnPlaceTwist";
            alpFront.SetAction((IComponent)this.mn3DPlaceCable, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceCable.ImageIndex = 8;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceCable, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceCable).Name = "mn3DPlaceCable";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceCable).Tag = (object)"@btnCmdPlaceCable";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceCable).Text = "mnPlaceCable";
            alpFront.SetAction((IComponent)this.mn3DPlaceCableAH, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceCableAH.ImageIndex = 112;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceCableAH, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceCableAH).Name = "mn3DPlaceCableAH";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceCableAH).Tag = (object)"@btnCmdPlaceCableAH";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceCableAH).Text = "CableAH";
            alpFront.SetAction((IComponent)this.mn3DPlaceWire, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceWire.ImageIndex = 5;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceWire, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceWire).Name = "mn3DPlaceWire";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceWire).Tag = (object)"@btnCmdPlaceWire";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceWire).Text = "mnWire";
            alpFront.SetAction((IComponent)this.mn3DPlaceFlatCable, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceFlatCable.ImageIndex = 153;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceFlatCable, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceFlatCable).Name = "mn3DPlaceFlatCable";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceFlatCable).Tag = (object)"@CmdPlaceFlatCable";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceFlatCable).Text = "FlatCable";
            alpFront.SetAction((IComponent)this.mn3DPlaceControlPoint, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceControlPoint.ImageIndex = 59;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceControlPoint, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceControlPoint).Name = "mn3DPlaceControlPoint";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceControlPoint).Tag = (object)"@btnCmdD3DPlaceControlPoint";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceControlPoint).Text = "mnPlaceControlPoint";
            alpFront.SetAction((IComponent)this.mn3DPlaceConnector, (QUADATO.Harness.Common.Actions.Action)null);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceConnector).BeginGroup = true;
            this.mn3DPlaceConnector.ImageIndex = 4;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceConnector, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceConnector).Name = "mn3DPlaceConnector";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceConnector).Tag = (object)"@btnCmdPlaceConnector";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceConnector).Text = "mnPlaceConnector";
            alpFront.SetAction((IComponent)this.mn3DPlacePart, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlacePart.ImageIndex = 6;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlacePart, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlacePart).Name = "mn3DPlacePart";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlacePart).Tag = (object)"@btnCmdPlacePart";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlacePart).Text = "mnPlacePart";
            alpFront.SetAction((IComponent)this.mn3DPlaceSpecialComponent, (QUADATO.Harness.Common.Actions.Action)null);
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceSpecialComponent, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceSpecialComponent).Name = "mn3DPlaceSpecialComponent";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceSpecialComponent).SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[5]
            {
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceSplice,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceFuse,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceLight,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceCapacitor,
        (DevComponents.DotNetBar.BaseItem) this.mn3DPlaceResistor
            });
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceSpecialComponent).Tag = (object)"$mn3DPlaceSpecialComponent";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceSpecialComponent).Text = "Place special component";
            alpFront.SetAction((IComponent)this.mn3DPlaceSplice, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceSplice.ImageIndex = 70;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceSplice, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceSplice).Name = "mn3DPlaceSplice";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceSplice).Tag = (object)"@PlaceSplice";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceSplice).Text = "mnPlaceSplice";
            alpFront.SetAction((IComponent)this.mn3DPlaceFuse, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceFuse.ImageIndex = 242;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceFuse, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceFuse).Name = "mn3DPlaceFuse";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceFuse).Tag = (object)"@PlaceFuse";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceFuse).Text = "mnPlaceFuse";
            alpFront.SetAction((IComponent)this.mn3DPlaceLight, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceLight.ImageIndex = 243;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceLight, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceLight).Name = "mn3DPlaceLight";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceLight).Tag = (object)"@PlaceLight";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceLight).Text = "mnPlaceLight";
            alpFront.SetAction((IComponent)this.mn3DPlaceCapacitor, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceCapacitor.ImageIndex = 241;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceCapacitor, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceCapacitor).Name = "mn3DPlaceCapacitor";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceCapacitor).Tag = (object)"@PlaceCapacitor";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceCapacitor).Text = "mnPlaceCapacitor";
            alpFront.SetAction((IComponent)this.mn3DPlaceResistor, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceResistor.ImageIndex = 244;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceResistor, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceResistor).Name = "mn3DPlaceResistor";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceResistor).Tag = (object)"@PlaceResistor";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceResistor).Text = "mnPlaceResistor";
            alpFront.SetAction((IComponent)this.mn3DPlaceLeadingPart, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceLeadingPart.ImageIndex = 7;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceLeadingPart, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceLeadingPart).Name = "mn3DPlaceLeadingPart";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceLeadingPart).Tag = (object)"@btnCmdPlaceLeadingPart";
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceLeadingPart).Text = "mnPlaceLeadingPart";
            alpFront.SetAction((IComponent)this.mn3DPlaceAssembly, (QUADATO.Harness.Common.Actions.Action)null);
            this.mn3DPlaceAssembly.ImageIndex = 161;
            this.langRes1.SetLRSable((IComponent)this.mn3DPlaceAssembly, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            ((DevComponents.DotNetBar.BaseItem)this.mn3DPlaceAssembly).Name = "mn3DPlaceAssembly";
        }
    }
}
