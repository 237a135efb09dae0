using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    /// <summary>
    /// This is a base class for all operators that work on some of the
    /// designer elements.
    /// </summary>
    public class BaseOccOperator : Base3DOper
    {
        /// <summary>
        /// Owner of the select and highlight sets cached below; also serves as the Workspace or
        /// Workdesk through a type test.
        /// </summary>
        protected FlexDesigner _designer;

        public BaseOccOperator(FlexDesigner designer)
            : this(designer, false)
        {
        }

        /// <summary>
        /// Starts true, so only the forced save in the constructor pushes before the first Attach;
        /// a later Attach pushes again only after a Detach has popped.
        /// </summary>
        private bool _HLSSsaved = true;

        public BaseOccOperator(FlexDesigner designer, bool trackAlw)
            : base(designer.CurrentView, trackAlw)
        {
            _designer = designer;
            _selectSet = designer.SelectSet;
            _highlightSet = designer.HighlightSet;

            // Forced push pairs with the pop in the first Detach; a later Detach pops only after
            // an Attach has pushed again.
            SaveHighlightSelectsetState(true);

            // In the eCad environment Shift orbits the view and joystick tracking is off;
            // elsewhere the reverse.
            OrbitOnShift = FlexBaseOrganizer.GetEnvironmentFromOrg(designer) == CmdRunEnv.eCad;
            TrackJoystick = !OrbitOnShift;
        }

        public override void Attach()
        {
            base.Attach();

            SaveHighlightSelectsetState();
        }

        public override void Detach()
        {
            // Restore before base.Detach so the sets are back to their saved filters when the view
            // lets go of the operator.
            LoadHighlightSelectsetState();

            base.Detach();
        }

        // remember HLS SS during select op
        private void SaveHighlightSelectsetState(bool force=false)
        {
            if (_HLSSsaved && !force)
            {
                return;
            }

            // Pushes the designer's sets and the view's own sets; LoadHighlightSelectsetState pops
            // all four, so both lists must stay in step.
            HighlightSet.PushSettings();
            SelectSet.PushSettings();
            View.HighLightSet.PushSettings();
            View.SelectSet.PushSettings();

            _HLSSsaved = true;
        }

        private void LoadHighlightSelectsetState()
        {
            if (!_HLSSsaved)
            {
                return;
            }

            HighlightSet.PopSettings();
            SelectSet.PopSettings();
            View.HighLightSet.PopSettings();
            View.SelectSet.PopSettings();

            _HLSSsaved = false;
        }

        public OccHighlightSet HighlightSet => _highlightSet;

        private readonly OccHighlightSet _highlightSet = null;

        public OccSelectSet SelectSet => _selectSet;

        private readonly OccSelectSet _selectSet = null;

        protected FlexDesigner Designer => _designer;

        protected FlexWorkspace Workspace => _designer as FlexWorkspace;

        protected FlexWorkdesk Workdesk => _designer as FlexWorkdesk;

        protected override Point3 ComputePoint(FMouseEventArgs E)
        {
            return ComputeMousePosition(E, Designer, View);
        }
    }
}
