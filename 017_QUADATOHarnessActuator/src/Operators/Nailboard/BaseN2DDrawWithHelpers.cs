/*
 * Base class for 2D drawing operators that keeps the Flex2DDrawing it was built with and passes
 * that drawing's current view to the base class. It exposes the drawing either as a cable drawing
 * or as a nailboard.
 */
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    public class BaseN2DDrawWithHelpers : Base2DDrawWithHelpers
    {
        private Flex2DDrawing _drawing;

        public BaseN2DDrawWithHelpers(Flex2DDrawing drawing, IRenderable parentNode)
            : base(drawing.CurrentView, parentNode)
        {
            _drawing = drawing;
        }

        /// <summary>
        /// Null unless the drawing is a FlexCableDrawing. _Nailboard below is likewise null unless
        /// the drawing is a FlexNailboard.
        /// </summary>
        public FlexCableDrawing CableDrawing => _drawing as FlexCableDrawing;

        public Flex2DDrawing Drawing => _drawing;

        protected FlexNailboard _Nailboard => _drawing as FlexNailboard;
    }
}
