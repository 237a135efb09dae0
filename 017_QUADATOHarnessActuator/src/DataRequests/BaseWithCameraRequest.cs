/*
 * Base for data requests that work with the camera. The constructor turns on camera handling and
 * orbiting. For OCC commands it also sets orbit-on-shift and XY clipping together, based on
 * whether the organizer runs in one of the listed environments.
 */
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.DataRequests
{
    public abstract class BaseWithCameraRequest<T> : DataRequest<T>
    {
        #region Properties

        protected bool ClipToXY { get; set; }

        public bool HandleCamera { get; set; }

        public bool OrbitOnShift { get; protected set; }

        public bool IsOrbitEnabled { get; set; }

        #endregion // Properties

        protected BaseWithCameraRequest(IRecordableCommand requestor, string name, InputHandler callback, InputHandler immediateCallback = null)
            : base(requestor, name, callback, immediateCallback)
        {
            // Both flags start true for every request, and their public setters let callers change
            // them afterwards.
            HandleCamera = true;
            IsOrbitEnabled = true;

            if (requestor is IRecordableOccCommand occCmd)
            {
                // set both properties here for orbit camera manipulators
                var inRuntime = (occCmd.Organizer?.IsRuntimeEnvironment(CmdRunEnv.HEADLESS, CmdRunEnv.DATAMANAGEMENT, CmdRunEnv.Library)) ?? false;
                // A null organizer yields false through the null-coalescing default, which leaves
                // both flags off. Non-OCC requestors keep the bool default of false as well.
                OrbitOnShift = ClipToXY = inRuntime;
            }
        }
    }
}
