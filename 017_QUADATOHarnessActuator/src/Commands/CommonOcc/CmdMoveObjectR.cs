/*
 * Recordable command that moves every ITranslatable object in the organizer's selection by
 * dragging. Each drag step translates them by the offset from the previous drag point, and the
 * final point ends the command.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Actuator.Commands.BaseCommands;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    [CommandRecord("MoveObject")]
    public class CmdMoveObjectR : BaseRecordableOccCommand
    {
        /// <summary>
        /// Last drag point. Invalid means no step has been taken yet, so the first call only
        /// records the position.
        /// </summary>
        private Point3 _prevpos = Point3.Invalid;

        public CmdMoveObjectR() { /* ctor for recorder */ }




        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new DragRequest(this,"Position", HandleDragFinished, HandleDragging);
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdMoveObjectR();
        }

        private IEnumerable<ITranslatable> Subjects
        {
            get
            {
                return _org.SelectSet.OfType<ITranslatable>();
            }
        }

        private void HandleDragging(Point3 input)
        {
            if (_prevpos.IsValid())
            {
                // Example: previous point (1,0,0) and input (3,1,0) give delta (2,1,0).
                Vector3 delta = input - _prevpos;
                Subjects.ForEach(t => t.TranslateBy(delta));
            }
            _prevpos = input;
        }

        private void HandleDragFinished(Point3 input)
        {
            HandleDragging(input);
            // Reset before Finish so a reused command starts its next drag without a stale offset.
            _prevpos = Point3.Invalid;
            Finish();
        }
    }
}
