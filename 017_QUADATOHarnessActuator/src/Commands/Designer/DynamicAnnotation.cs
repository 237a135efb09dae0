/*
 * Holds a control path occurrence together with its window annotation renderable, plus a text, a
 * target and a label position kept in both Cartesian and polar form. Each position setter
 * recomputes the other form, so the two stay in step. Changes stay in this object until
 * UpdateRenderable copies the position, target and text to the renderable, casting the 2D points
 * to 3D.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class DynamicAnnotation : OccurrenceRenderableTuple<OccControlPath, R3DWindowAnnotation>
    {
        Point2 _position;

        public Point2 Position
        {
            get => _position;
            set
            {
                _position = value;
                _positionPolar = _position.ToPoint2Polar();
            }
        }

        Point2Polar _positionPolar;

        public Point2Polar PositionPolar
        {
            get => _positionPolar;
            set
            {
                _positionPolar = value;
                _position = _positionPolar.ToPoint2();
            }
        }

        public Point2 TargetPosition { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Bounding box of the annotation in the renderable's local space.
        /// </summary>
        public Box Box => Renderable.BoundingBoxLocalAnnotation;

        public DynamicAnnotation(OccControlPath occurrence, R3DWindowAnnotation renderable) : base(occurrence, renderable) 
        {
            
        }

        public void UpdateRenderable()
        {
            Renderable.TextPosition = (Point3)Position;
            Renderable.Target = (Point3)TargetPosition;
            Renderable.Text = Text;
        }
    }
}
