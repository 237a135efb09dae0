using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Operators.Workdesk
{
    /// <summary>
    /// Operator that handles the entering and updates the dimension helper accordingly.
    /// </summary>
    public interface IDimensionOperator
    {
        /// <summary >Get or Sets the DisplayStyle of the dimension.</summary>
        R3DDimensionalHelper.DisplayStyle DisplayStyle { get; set; }
        /// <summary >Setup the R3DDimensionalHelper with the dimension start, end, direction, and displaystyle.</summary>
        void SetDimHelper(Point3 start, Point3 end, Vector3 direction, R3DDimensionalHelper.DisplayStyle style);

        /// <summary>Get or sets the DimensionEnd.</summary>
        Point3 DimensionEnd { get; set; }
        /// <summary>Get or sets the DimensionVisible.</summary>
        bool DimensionVisible { get; set; }

        /// <summary>
        /// Given a start point, a distance and an angle (in degrees) calculates a new point in the distance given by the length (first param)
        /// and direction given by angle in regards to the start point.
        /// </summary>
        /// <param name="fromPoint">Start point (in workdesk space).</param>
        /// <param name="dist">Length of the distance.</param>
        /// <param name="angle">Angle in degrees between the start point and the desired vector.</param>
        /// <returns>New calculated point (in workdesk space).</returns>
        Point3 ComputePointPolar(Point3 fromPoint, float dist, float angle);

        /// <summary>
        /// Given a start point and the desired vector in cartesian coordinates (inputX and inputY) calculates a point in the same direction.
        /// </summary>
        /// <param name="fromPoint">Start point (in workdesk space).</param>
        /// <param name="inputX">Desired x vector.</param>
        /// <param name="inputY">Desired y vector.</param>
        /// <returns>New calculated point (in workdesk space).</returns>
        Point3 ComputePointCart(Point3 fromPoint, float inputX, float inputY);

        /// <summary>
        /// Calculates a new point given a geometry direction <c>pt</c>. 
        /// Uses <c>fromPoint</c> as the origin point for the calculalion.
        /// </summary>
        /// <param name="fromPoint">Start point (enter point).</param>
        /// <param name="pt">Point indicating the desired direction (e.g. mouse location).</param>
        /// <returns>Returns the calculated point.</returns>
        Point3 ComputePoint(Point3 fromPoint, Point3 pt);
    }
}
