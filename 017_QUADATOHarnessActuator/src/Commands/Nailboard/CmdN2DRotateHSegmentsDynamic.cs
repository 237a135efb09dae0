/*
 * Rotates the segments reached from a grip control point around an anchor control point by a fixed
 * angle on a nailboard, then records the move for undo. BeforeMoving gathers the control paths and
 * bunches reached from the grip point, keyed by ID, prepares them for rotation around the anchor
 * centre and builds invalidation snapshots. DoMoving rotates the bunches, runs the relation-driven
 * updates at once through a multi-command handler, and refreshes bend radius, paths and fans.
 * AfterMoved builds a second handler from the same invalidation and passes it with a
 * CmdN2DRotateSegStorage command to the nailboard's invoker. The three steps share _paths, _parts
 * and _anchorCenter, so they must run in this order.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DRotateHSegmentsDynamic : BaseActionCmdSimple
    {
        private readonly FlexNailboard _nailboard;
        private readonly OccNControlPoint _anchorPoint;

        private readonly OccNControlPoint _gripPoint;
        /// <summary>
        /// The angle is passed unchanged to RotateByAnchor and to the storage command; no unit
        /// conversion happens here.
        /// </summary>
        private readonly float _rotateAngle;

        private Dictionary<string, OccNControlPath> _paths;
        private Dictionary<string, OccBaseNailWorkBunch> _parts;
        private Point3 _anchorCenter;

        public CmdN2DRotateHSegmentsDynamic(FlexNailboard nailboard, OccNControlPoint anchorPoint,OccNControlPoint gripPoint, float rotateAngle)
            : base(nailboard.CurrentView, false)
        {
            _nailboard = nailboard;
            _anchorPoint = anchorPoint;
            _gripPoint = gripPoint;

            _rotateAngle = rotateAngle;

            _paths = new Dictionary<string, OccNControlPath>();
            _parts = new Dictionary<string, OccBaseNailWorkBunch>();
        }

        public override void Execute()
        {
            base.Execute();

            BeforeMoving();
            DoMoving();
            AfterMoved();

            Finish();
        }

        public override object Clone()
        {
            return new CmdN2DRotateHSegmentsDynamic(_nailboard, _anchorPoint,_gripPoint, _rotateAngle);
        }

        private void BeforeMoving()
        {
            _nailboard.ResetOccPassed();
            // Fresh dictionaries on each run, so nothing collected earlier is carried over.
            _paths = new Dictionary<string, OccNControlPath>();
            _parts = new Dictionary<string, OccBaseNailWorkBunch>();

            _anchorCenter = _anchorPoint.Center;
            var anchorKey = _anchorPoint.ID;
            string gripKey = null;

            // The grip key is null and the anchor's ID is passed; the traversal fills both
            // dictionaries.
            _gripPoint.FindAllBunchSkeletOccs(_paths, _parts, gripKey, anchorKey);

            foreach (var skeletOccNBunch in _parts.Values)
            {
                skeletOccNBunch.ResetBeforeRotating(_anchorCenter);
            }

            foreach (var skeletOccPart in _parts.Values)
            {
                // Snapshots for parts and paths are built before anything moves, all with the
                // anchor centre as reference.
                _nailboard.ForceInternalSnapshotBuilding(skeletOccPart, skeletOccPart.ID, RelationAction.Invalidation, _anchorCenter);
            }

            foreach (var path in _paths.Values)
            {
                _nailboard.ForceInternalSnapshotBuilding(path, path.ID, RelationAction.Invalidation,_anchorCenter);
            }
        }

        private void DoMoving()
        {
            foreach (var skeletOccNBunch in _parts.Values)
            {
                skeletOccNBunch.RotateByAnchor(_anchorCenter, _rotateAngle);

                // The as cast yields null for bunches that are not fan points, and those are
                // skipped.
                if((skeletOccNBunch as IFanPoint) is var fan && fan != null)
                {
                    fan.FanSupp.PropageteFanSettings(fan.Center);
                }
            }

            // The reference point carries the anchor's X and Y with the angle in Z; for example,
            // an anchor at (100, 50, 0) rotated by 30 gives (100, 50, 30).
            var refPoint = _anchorCenter;
            refPoint.Z = _rotateAngle;

            var cmd = new CmdOccMultiCmdHandler(_nailboard);
            
            foreach (var skeletOccPart in _parts.Values)
            {
                cmd.CreateCommandsFromRelActionItem(_nailboard.InvokeRelatedObjectsOcc(skeletOccPart, skeletOccPart.ID, RelationAction.Invalidation, refPoint));
            }

            foreach (var path in _paths.Values)
            {
                cmd.CreateCommandsFromRelActionItem(_nailboard.InvokeRelatedObjectsOcc(path, path.ID, RelationAction.Invalidation, refPoint));
            }

            // This handler runs the related updates immediately and is disposed right after; the
            // undo record is built separately in AfterMoved.
            cmd.Execute();
            cmd.Dispose();

            _anchorPoint.AdjustBendRadiusByHistory();
            foreach (var skeletOccPath in _paths.Values)
            {
                skeletOccPath.Update2DRenderable();
            }

            // Fan settings are pushed again after the relations have run and the paths have been
            // redrawn.
            foreach (var skeletOccNBunch in _parts.Values)
            {
                if ((skeletOccNBunch as IFanPoint) is var fan && fan != null)
                {
                    fan.FanSupp.PropageteFanSettings(fan.Center);
                }
            }
        }

        private void AfterMoved()
        {
            var cmd = GetMultiCmdHandler();

            var rotateCmd = new CmdN2DRotateSegStorage(_nailboard, _anchorCenter, _rotateAngle,_paths, _parts);
            rotateCmd.SetMultiCmd(cmd);

            _nailboard.CommandInvoker.ExecuteCommand(rotateCmd);

            _nailboard.CurrentView.Render();
        }

        private CmdOccMultiCmdHandler GetMultiCmdHandler()
        {
            // Relations are invoked a second time with the same reference point, so their items
            // are collected into one list rather than being run.
            var repeatInfo = new List<DynamicCommandItem>();

            var refPoint = _anchorCenter;
            refPoint.Z = _rotateAngle;

            foreach (var skeletOccPart in _parts.Values)
            {
                // The items the relations give back are kept so the stored command can replay the
                // related updates.
                repeatInfo.AddRange(_nailboard.InvokeRelatedObjectsOcc(skeletOccPart, skeletOccPart.ID, RelationAction.Invalidation, refPoint));
            }

            foreach (var path in _paths.Values)
            {
                repeatInfo.AddRange(_nailboard.InvokeRelatedObjectsOcc(path, path.ID, RelationAction.Invalidation, refPoint));
            }

            var multiCmd = new CmdOccMultiCmdHandler(_nailboard)
            {
                SelectLastPanelOnFinish = false
            };

            multiCmd.CreateCommandsFromRelActionItem(repeatInfo);

            return multiCmd;
        }
    }
}
