namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using System.Collections.Generic;
    using ApiProperties;
    using LibraryParts;

    /// <summary>
    /// 3D model Auxiliary Line Occurrence.
    /// </summary>
    public interface IOccAuxiliaryLine : IAuxiliaryObjectBase, IComplexEntityAddable
    {
        /// <summary>
        /// Gets or sets the auxiliary line Color property.
        /// The color is defined per aux line.
        /// </summary>
        ColorProperty Color { get; set; }

        /// <summary>
        /// Get or sets the start point transformable property.
        /// </summary>
        TransformProperty<LengthProperty> StartPoint { get; set; }

        /// <summary>
        /// Get or sets the end point transformable property.
        /// </summary>
        TransformProperty<LengthProperty> EndPoint { get; set; }

        /// <summary>
        /// GetSuggestedAuxiliaryControlPoints
        /// </summary>
        /// <returns>Suggested control points</returns>
        IEnumerable<IOccAuxiliaryControlPoint> GetAuxiliaryControlPoints();

        /// <summary>
        /// Sets or Gets the anchored property of the auxiliary line
        /// </summary>
        BooleanProperty Anchored { get; set; }
    }
}
