using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Executes zoom to a rectangle in a 3D view
    /// </summary>
    public class Cmd3DFitToRect : CmdFitToRect
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Cmd3DFitToRect"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        public Cmd3DFitToRect(IGraphicsControl view) : base(view)
        {
        }

        protected override void OnCreateOperator()
        {
            // Only the operator differs from the base fit-to-rect command; it supplies the 3D-view
            // worker.
            _OpWorker = new Op3DFitToRect(_graphicsControl);
        }

        /// <summary>
        /// Return a new Cmd3DFitToRect class for nesting operators
        /// </summary>
        /// <returns>A new Cmd3DFitToRect class</returns>
        public override object Clone()
        {
            return new Cmd3DFitToRect(_graphicsControl);
        }
    }
}
