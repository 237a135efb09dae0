/*
 * Lets interactive operators work on a 2D drawing: it keeps the drawing, exposes it as a cable
 * drawing or a nailboard, and turns mouse events into world points using that drawing and the
 * operator's view.
 */
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;


namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    /// <summary>
    /// Base interactive operator displayed on a 2D drawing.
    /// </summary>
    public class BaseDrawing2DOper : Lib2D.Base2DOper
    {
        protected Flex2DDrawing _drawing;

        public FlexCableDrawing CableDrawing
        {
            get
            {
                // Like Nailboard, this is a cast with "as", so it yields null when the drawing is
                // of the other type.
                return _drawing as FlexCableDrawing;
            }
        }

        public FlexNailboard Nailboard
        {
            get
            {
                return _drawing as FlexNailboard;
            }
        }
        public delegate void OpSelectOccEventHandler(object sender, OpSelectOccEventArgs<IDrawingOccurrence> e);

        /// <summary>
        /// The base view is read from drawing.CurrentView at construction, so a null drawing throws
        /// here.
        /// </summary>
        public BaseDrawing2DOper(Flex2DDrawing drawing) : 
                base(drawing.CurrentView, true, null)
        {
            _drawing = drawing;
        }

        override protected Point3 ComputePoint(FMouseEventArgs E)
        {
            return BaseOrbitableOperator.ComputeMousePosition(E, _drawing, View);
        }
        
    }
}
