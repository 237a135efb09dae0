/*
 * Runs a horizontal segment shrink in a single step from two control points and a gap length,
 * without interactive input. Execute runs the base setup and initialises the base class's operator
 * with the anchor and grip. It then moves once along the anchor-to-grip direction, finishing on
 * success and breaking otherwise. The casts of _OpWorker require the base class to have created an
 * OpN2DShrinkHSegments.
 */
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    /// <summary> Scale horizontal wire nodes dynamically </summary>
    public class CmdN2DShrinkHSegmentsDynamic : CmdN2DShrinkHSegments
    {
        private OccNControlPoint _anchor; // static arrow
        private OccNControlPoint _grip; // movable arrow
        private float _gapLength;  // gap between anchor & grip 
        public CmdN2DShrinkHSegmentsDynamic(FlexNailboard nailboard, OccNControlPoint anchor, OccNControlPoint grip, float gapLength) : base(nailboard)
        {
            _anchor = anchor;
            _grip = grip;
            _gapLength = gapLength;
        }

        public override void Execute()
        {
            base.Execute();
            InitializeOperatorDynamically();
            if (PerformShrinking())
            {
                Finish();
            }
            else { Break(); }
        }
        public OccNShrinkChannel CreatedOccurrence { get { return _createdShrinkOcc; } }
        /* Function for automatically increment or decrement white space between anchor and grip */
        private bool PerformShrinking()
        {
            // A missing anchor or grip, or a gap of zero or less, skips the move and returns
            // false, so Execute breaks the command.
            if (_anchor != null &&  _grip != null && _gapLength > 0.0)
            {
                // theta gives the drag direction as the angle of the anchor-to-grip line from the
                // x axis, as computed by Math2D.GetAngleFromXAxis.
                float theta = QUADATO.Harness.MathLib.Utils.Math2D.GetAngleFromXAxis(_anchor.Center, _grip.Center); // the angle this command followed dragging direction
                return ((OpN2DShrinkHSegments)_OpWorker).MoveOnceDynamic(theta, _gapLength);
            }
            else { return false; }
        }
        private void InitializeOperatorDynamically()
        {
            ((OpN2DShrinkHSegments)_OpWorker).InitializeDynamically(_anchor, _grip);
        }
    }
}
