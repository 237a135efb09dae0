/*
 * Designer variant of the fit-to-rectangle view command. It creates an Op3DFitToRect operator on
 * the graphics control. Orbit-on-Shift is turned on only in the Designer environment, and joystick
 * tracking only when orbit-on-Shift is off. The designer is kept so that Clone can build a fresh
 * command.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Graphics;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DFitToRect : CmdFitToRect
    {
        /// <summary>
        /// Holds an instance of a flex designer for cloning purposes
        /// </summary>
        private FlexDesigner _designer;

        /// <summary>
        /// The base command is bound to the view that is current at construction time.
        /// </summary>
        public CmdD3DFitToRect(FlexDesigner designer) : base(designer.CurrentView)
        {
            _designer = designer;
        }

        protected override void OnCreateOperator()
        {
            // TrackJoystick is always the inverse of OrbitOnShift, so exactly one of the two is
            // active.
            _OpWorker = new Op3DFitToRect(_graphicsControl);
            ((Op3DFitToRect)_OpWorker).OrbitOnShift = IsInEnvironment(CmdRunEnv.Designer);
            ((Op3DFitToRect)_OpWorker).TrackJoystick = !((Op3DFitToRect)_OpWorker).OrbitOnShift;
        }
        /// <summary>
        /// Clone this command.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Cloning rebuilds from the stored designer, so the clone binds to whatever view is
            // current at that moment.
            return new CmdD3DFitToRect(_designer);
        }
    }
}
