namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of an auxiliary point
    /// </summary>
    public interface IOccAuxiliaryPoint : IAuxiliaryObjectBase, ITransformable, ITranslatable, IRotateable
    {
        /// <summary>
        /// Sets or Gets the color property of the auxiliary coordinate system
        /// </summary>
        /// <remarks>
        /// The color is defined per aux point
        /// </remarks>
        ColorProperty Color { get; set; }
    }
}
