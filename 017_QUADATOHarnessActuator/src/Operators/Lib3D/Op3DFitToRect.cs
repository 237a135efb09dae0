using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.Actuator.Operators.Lib3D {
    /// <summary>
    /// FitToRectangle Operator using mouse rubberbending
    /// </summary>
    public class Op3DFitToRect : Base3DOper {
        /// <summary>
        /// FitToRectangle Operator 
        /// </summary>
        private OpFitToRect3D _fitToRect;

        /// <summary>
        /// Constructor
        /// </summary>
        public Op3DFitToRect(IGraphicsControl graphicsControl) : base(graphicsControl, true) {
            _fitToRect = new OpFitToRect3D(graphicsControl);
        }

        /// <summary>
        /// ressource Freigabe
        /// </summary>
        public override void Dispose() {
            base.Dispose();
            // The inner fit-to-rect operator is owned by this operator and is disposed with it.
            _fitToRect.Dispose();
        }
    }
}
