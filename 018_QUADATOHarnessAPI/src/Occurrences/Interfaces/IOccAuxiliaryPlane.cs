namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of an auxiliary plane
    /// </summary>
    public interface IOccAuxiliaryPlane : IAuxiliaryObjectBase, ITransformable, ITranslatable, IRotateable
    {
        /// <summary>
        /// Sets or Gets the color property of the auxiliary coordinate system
        /// </summary>
        /// <remarks>
        /// The color is defined per aux plane
        /// </remarks>
        ColorProperty Color { get; set; }

        /// <summary>
        /// Sets or gets the width of the auxiliary plane on X-axis
        /// </summary>
        LengthProperty Width { get; set; }

        /// <summary>
        /// Sets or gets the height of the auxiliary plane on Y-axis
        /// </summary>
        LengthProperty Height { get; set; }

        /// <summary>
        /// Sets or Gets the anchored property of the auxiliary coordinate system
        /// </summary>
        BooleanProperty Anchored { get; set; }


    }
}
