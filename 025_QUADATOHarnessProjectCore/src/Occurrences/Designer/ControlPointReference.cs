/*
 * Points either at a control point occurrence, whose center is captured when the reference is
 * built, or at a bare position. Implicit conversions let either be passed where a reference is
 * expected.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    public class ControlPointReference
    {
        public ControlPointReference(OccControlPoint controlPoint)
        {
            _instance = controlPoint;
            if(controlPoint!=null)
                _coords = controlPoint.Center;
        }
        public ControlPointReference(Point3 position)
        {
            _coords = position;
        }

        public OccControlPoint ControlPoint => _instance;
        public Point3 Position => _coords;

        /// <summary>
        /// A reference to a control point counts as valid without checking its captured position. A
        /// bare position is valid only if the point itself is.
        /// </summary>
        public bool IsValid()
        {
            if (_instance == null)
                return _coords.IsValid();
            else
                return true;
        }

        public static implicit operator ControlPointReference(Point3 coords)
        {
            return new ControlPointReference(coords);
        }
        public static implicit operator ControlPointReference(OccControlPoint cPoint)
        {
            return new ControlPointReference(cPoint);
        }

        private readonly OccControlPoint _instance;
        private readonly Point3 _coords;
    }
}
