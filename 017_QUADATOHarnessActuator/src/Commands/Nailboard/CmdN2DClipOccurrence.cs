/*
 * Undoable command that moves the clip relation of an IClippableObject at a given grip index onto
 * a parent occurrence and clip index. Execute takes a one-level relation snapshot of the clipped
 * occurrence, removes its clip relation at that grip index and adds one to the parent. Undo
 * removes the new relation and restores the snapshot. Redo repeats the remove and add without
 * taking a new snapshot.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DClipOccurrence : CmdPropertyStorage
    {
        #region Fields

        private Flex2DDrawing _drawing;
        private IDrawingGraphicalOccurrence _occParent;
        private IClippableObject _occClipped;
        private int _parentClpInd;
        private int _clippedGrpInd;
        /// <summary>
        /// Relations of the clipped occurrence, one level deep, captured by Execute for Undo to
        /// restore.
        /// </summary>
        private Dictionary<BaseOccurrence, RelSnapshot> _relSnapshot;

        #endregion

        #region Constructor

        public CmdN2DClipOccurrence(Flex2DDrawing drawing, IDrawingGraphicalOccurrence occParentObj, IClippableObject occClippedObj, int parentClipInd, int clippedGripInd)
            : base(drawing.CurrentView)
        {
            _drawing = drawing;
            _occParent = occParentObj;
            _occClipped = occClippedObj;
            _parentClpInd = parentClipInd;
            _clippedGrpInd = clippedGripInd;
        }

        #endregion

        #region Destructors

        public override void Dispose()
        {
            _occParent = null;
            _occClipped = null;
            _relSnapshot = null;

            base.Dispose();
        }

        #endregion

        #region Cmd Operations

        public override void Execute()
        {
            base.Execute();

            // The snapshot is taken only when the clipped object is a BaseOccurrence, and the
            // relation is changed only in that case.
            if (_occClipped != null && _occClipped is BaseOccurrence)
            {
                _relSnapshot = _drawing.CreateRelationSnaphotOcc1Level((BaseOccurrence)_occClipped);
                // The old clip relation at this grip index is removed before the new one is added
                // to the parent.
                _occClipped.RemoveClipRelation(_clippedGrpInd);
                _occClipped.AddClipRelation(_occParent, _parentClpInd, _clippedGrpInd);
            }
        }
        public override void Undo()
        {
            if (_occClipped != null)
            {
                _occClipped.RemoveClipRelation(_clippedGrpInd);
                // Removing the relation first lets the snapshot put back the relations the
                // occurrence had before Execute.
                _drawing.RestoreRelationSnapshotOcc(_relSnapshot, _drawing);
            }                

            base.Undo();
        }
        /// <summary>
        /// Base Redo runs first; the snapshot from the first Execute is kept for later Undo calls.
        /// </summary>
        public override void Redo()
        {
            base.Redo();

            if (_occClipped != null)
            {
                _occClipped.RemoveClipRelation(_clippedGrpInd);
                _occClipped.AddClipRelation(_occParent, _parentClpInd, _clippedGrpInd);
            }
        }

        #endregion

    }
}
