namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;
    using DataStructures;
    /// <summary>
    /// A 2Darc inside the 2DPage
    /// </summary>
    /// <remarks>
    /// The type of line is defined by the applied line-style. A filled arc does not exist. The filling option allows to construct 2D-symbols with filled polygons.
    /// </remarks>
    /// <seealso cref="IOccurrence"/>
    public interface IOccArc : I2DGeometricObjectWithLine
    {
        /// <summary>
        /// Arc radius
        /// </summary>
        /// <remarks>
        /// The radius of the parental arc that includes the geometric arc object permission by Angle.
        /// </remarks>
        LengthProperty Radius { get; set; }
        /// <summary>
        /// Arc angle 
        /// </summary>
        /// <remarks>
        /// The arc angle is the used angle of the parental circle starting in translation direction and with anticlockwise orientation that describes the geometric arc object.
        /// </remarks>
        AngleProperty Angle { get; set; }
        /// <summary>
        /// Arc start point relative position
        /// </summary>
        /// <remarks>
        /// The start point is the relative position of the start point of the geometric object to be constructed after Rotation.
        /// </remarks>
        Transform2DProperty<LengthProperty> StartingPointPosition { get; set; }
        /// <summary>
        /// Arc center point relative position
        /// </summary>
        /// <remarks>
        /// The center point is the relative position of the center point of the geometric object to be constructed after Rotation.
        /// </remarks>
        Transform2DProperty<LengthProperty> CenterPointPosition { get; set; }
        /// <summary>
        /// Arc end point relative position
        /// </summary>
        /// <remarks>
        /// The end point is the relative position of the end point of the geometric object to be constructed after Rotation.
        /// </remarks>
        Transform2DProperty<LengthProperty> EndPointPosition { get; set; }
    }
}
