/*
 * Rotates selected nailboard harness segments about a center anchor. The shared base runs the
 * operator from GetOperator and raises move, moving and moved events, and each handler reads its
 * args as RotateSegmentMoveArgs. Move builds internal snapshots for every part and path. Moving
 * applies the rotation at once through a throwaway multi-command. Moved gathers the final command
 * items, wraps them in the storage command from GetStorageCmd and runs that through the invoker.
 * For relation invocation, the anchor's Z coordinate carries the rotation angle.
 */
namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    using QUADATO.Harness.Actuator.Commands.CommonOcc;
    using QUADATO.Harness.Actuator.Operators.Nailboard;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Events;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Commands.Interfaces;
    using QUADATO.Harness.Core.Relations;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using System.Collections.Generic;
    using static QUADATO.Harness.Actuator.Operators.Nailboard.BaseN2DMoveHSegmentsOp;
    using QUADATO.Harness.ProjectCore;


    public class CmdN2DRotateHSegments : BaseN2DMoveHSegmentsCmd
    {
        public CmdN2DRotateHSegments(FlexNailboard nailboard) : base(nailboard)
        {
        }

        protected override BaseN2DMoveHSegmentsOp GetOperator()
        {
            return new OpN2DRotateHSegments(_nailboard);
        }

        public override object Clone()
        {
            return new CmdN2DRotateHSegments(_nailboard);
        }

        protected override void UpdateDescription()
        {
            string action;
            // csdMoveHS2 is used once a center exists and csdMoveHS1 before that; each key is also
            // its own fallback text.
            if (_centerExist)
            {
                action = Singleton<LRS>.Instance["Commands", "csdMoveHS2", "csdMoveHS2"];
            }
            else
            {
                action = Singleton<LRS>.Instance["Commands", "csdMoveHS1", "csdMoveHS1"];
            }

            SetDescription(action);
        }

        protected override BaseN2DSegmentStorageCmd GetStorageCmd(SegmentMoveArgs args)
        {
            var moveArgs = (OpN2DRotateHSegments.RotateSegmentMoveArgs)args;

            // The storage command receives the center, the angle and both occurrence sets, and it
            // does not select the last panel when it finishes.
            return new CmdN2DRotateSegStorage(_nailboard, moveArgs.CenterAnchor, moveArgs.DeltaAngle, moveArgs.OccPaths, moveArgs.OccParts) { SelectLastPanelOnFinish = false };
        }

        protected override void BaseN2DMoveHSegmentsCmd_HSegmentsMove(object sender, EventArgs<SegmentMoveArgs> e)
        {
            Log.WriteVerbose("CmdHSegMove: " + ToString());
            // Snapshots are built for every part and path around the center anchor before any
            // moving events apply rotation.
            _gripExist = true;
            var centerAnchor = ((OpN2DRotateHSegments.RotateSegmentMoveArgs)e.Object).CenterAnchor;
            foreach (var item in e.Object.OccParts.Values)
            {
                _nailboard.ForceInternalSnapshotBuilding(item, item.ID, RelationAction.RAmgRotateSegment, centerAnchor);
            }

            foreach (var item in e.Object.OccPaths.Values)
            {
                _nailboard.ForceInternalSnapshotBuilding(item, item.ID, RelationAction.RAmgRotateSegment, centerAnchor);
            }
        }

        protected override void BaseN2DMoveHSegmentsCmd_HSegmentsMoving(object sender, EventArgs<SegmentMoveArgs> e)
        {
            var moveArgs = (OpN2DRotateHSegments.RotateSegmentMoveArgs)e.Object;

            var anchorPoint = moveArgs.CenterAnchor;

            // The anchor's Z carries the angle, so center (10, 20, 0) with DeltaAngle 15 is passed
            // as (10, 20, 15).
            anchorPoint.Z = moveArgs.DeltaAngle;

            // This command is executed and disposed at once instead of going through _invoker,
            // unlike the storage command in the moved handler.
            var cmd = new CmdOccMultiCmdHandler(_nailboard, false, false, false);

            foreach (var item in moveArgs.OccParts.Values)
            {
                // Parts are handled before paths, the same order as in the other two handlers.
                cmd.CreateCommandsFromRelActionItem(_nailboard.InvokeRelatedObjectsOcc(
                   item,
                   item.ID,
                   RelationAction.RAmgRotateSegment,
                   anchorPoint,
                   false));
            }

            foreach (var item in moveArgs.OccPaths.Values)
            {
                cmd.CreateCommandsFromRelActionItem(_nailboard.InvokeRelatedObjectsOcc(
                    item,
                    item.ID,
                    RelationAction.RAmgRotateSegment,
                    anchorPoint,
                    false));
            }

            cmd.Execute();
            cmd.Dispose();
        }

        protected override void BaseN2DMoveHSegmentsCmd_HSegmentsMoved(object sender, EventArgs<SegmentMoveArgs> e)
        {
            Log.WriteVerbose("CmdHSegMoved: " + ToString());

            // Builds the same angle-in-Z anchor as the moving handler but passes true as the last
            // argument, where the moving handler passes false.
            IEnumerable<DynamicCommandItem> getMultiCmdItem(BaseOccurrence occ)
            {
                var anchorPoint = ((OpN2DRotateHSegments.RotateSegmentMoveArgs)e.Object).CenterAnchor;
                anchorPoint.Z = ((OpN2DRotateHSegments.RotateSegmentMoveArgs)e.Object).DeltaAngle;

                return _nailboard.InvokeRelatedObjectsOcc(
                    occ,
                    occ.ID,
                    RelationAction.RAmgRotateSegment,
                    anchorPoint,
                    true);
            }

            // Items from all parts and then all paths are collected into one list, so a single
            // multi-command holds the whole rotation.
            var cmdItems = new List<DynamicCommandItem>();
            foreach (var item in e.Object.OccParts.Values)
            {
                cmdItems.AddRange(getMultiCmdItem(item));
            }

            foreach (var item in e.Object.OccPaths.Values)
            {
                cmdItems.AddRange(getMultiCmdItem(item));
            }

            var cmd = new CmdOccMultiCmdHandler(_nailboard, false, false, false) { SelectLastPanelOnFinish = false };
            cmd.CreateCommandsFromRelActionItem(cmdItems);

            // The multi-command is not executed here; it is given to the storage command, which
            // the invoker then executes.
            var storageCmd = GetStorageCmd(e.Object);
            storageCmd.SetMultiCmd(cmd);

            _invoker.ExecuteCommand(storageCmd);
        }
    }
}
