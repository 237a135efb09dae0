namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;
    using Settings.Common;


    /// <summary>
    /// Occurrence of an annotation
    /// </summary>
    public interface IOccAnnotation : IGraphicalOccurrence, ITranslatable, IComplexEntityAddable
    {
        /// <summary>
        /// Sets or Gets the background color property of the annotation.
        /// </summary>
        ColorProperty BackgroundColor { get; set; }

        /// <summary>
        /// Sets or Gets the line color property of the annotation.
        /// </summary>
        ColorProperty LineColor { get; set; }

        /// <summary>
        /// Sets or gets the is selectable property of the annotation.
        /// </summary>
        BooleanProperty Selectable { get; set; }

        /// <summary>
        /// Sets or gets the text of the annotation.
        /// </summary>
        TextProperty Text { get; set; }
        
        /// <summary>
        /// Sets or Gets the text color property of the annotation.
        /// </summary>
        ColorProperty TextColor { get; set; }
        
        /// <inheritdoc cref="IOccAnnotation"/>
        ApiFont Font { get; }
    }
}
