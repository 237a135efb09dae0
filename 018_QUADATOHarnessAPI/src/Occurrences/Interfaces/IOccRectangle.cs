namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// A rectangle given by four corner points, which can be moved, transformed and rotated.
    /// </summary>
    public interface IOccRectangle : I2DGeometricObjectWithClosedLine, I2DTransformable, I2DRotateable
    {
        /// <summary>
        /// The four corners can be set one by one, so a caller must keep them forming a rectangle.
        /// </summary>
        ApiProperties.Transform2DProperty<ApiProperties.LengthProperty> Point1Position { get; set; }
        ApiProperties.Transform2DProperty<ApiProperties.LengthProperty> Point2Position { get; set; }
        ApiProperties.Transform2DProperty<ApiProperties.LengthProperty> Point3Position { get; set; }
        ApiProperties.Transform2DProperty<ApiProperties.LengthProperty> Point4Position { get; set; }

    }
}
