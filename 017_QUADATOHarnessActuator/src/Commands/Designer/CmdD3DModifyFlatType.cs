/*
 * Undoable command that changes the fold count of a flat point. Execute snapshots the current fold
 * count, fold direction and in/out orientations, then applies a copy of the settings with the new
 * count. It then reads back the direction and orientations the point now reports. Undo and Redo
 * restore one snapshot or the other through SetFoldAndOrientations.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DModifyFlatType : BasePointCmdOcc
    {
        OccFlatPoint _point;

        int _prevFoldCnt;
        Vector3Pair _prevIn;
        Vector3Pair _prevOut;
        bool _prevFoldUp;

        /// <summary>
        /// Apart from the count, the new values are filled only inside Execute, so Redo relies on
        /// Execute having run.
        /// </summary>
        int _newFoldCnt;
        Vector3Pair _newIn;
        Vector3Pair _newOut;
        bool _newFoldUp;

        public CmdD3DModifyFlatType(FlexBaseOrganizer org, OccFlatPoint point, int toFoldCount) : base(org)
        {
            _point = point;
            _newFoldCnt = toFoldCount;
        }

        public override void Execute()
        {
            base.Execute();
            // A count of zero is accepted; only a negative count or missing point stops the
            // command.
            if (_point == null || _newFoldCnt < 0)
            { Break(); return; } // check for non-null values and sensible new fold count

            _prevFoldCnt = _point.FoldPointType.FoldCount;
            _prevFoldUp = _point.FoldUp;
            _prevIn = _point.OrientationIn;
            _prevOut = _point.OrientationOut;

            // The copy is assigned back through the FoldPointType setter instead of changing
            // FoldCount in place, so the point receives a new settings object.
            QUADATO.Harness.Core.Common.FlatPointSettings newSettings = (QUADATO.Harness.Core.Common.FlatPointSettings)_point.FoldPointType.Clone();
            newSettings.FoldCount = _newFoldCnt;
            _point.FoldPointType = newSettings;

            // Read after the assignment because these values are taken from the point once the new
            // settings are applied.
            _newFoldUp = _point.FoldUp;
            _newIn = _point.OrientationIn;
            _newOut = _point.OrientationOut;

            Finish();
        }

        public override void Undo()
        {
            base.Undo();
            if (_point != null)
                _point.SetFoldAndOrientations(_prevFoldCnt, _prevIn, _prevOut, _prevFoldUp);
        }

        public override void Redo()
        {
            base.Redo();
            if (_point != null)
                _point.SetFoldAndOrientations(_newFoldCnt, _newIn, _newOut, _newFoldUp);
        }

        public override object Clone()
        { 
            return null;
        }

        public override void Dispose()
        {
            _point = null;
            base.Dispose();
        }
    }
}
