namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;
    using LibraryParts;

    /// <summary>
    /// A drawing border available as a 2D-object
    /// </summary>
    /// <remarks>
    /// Used to draw a border the occurrence. A drawing border is an object that represents additional 2D-symbol and parameter graphics of drawn line, fill and text or polygon data. It allows to draw a text output of creation date for a project documentation what is needed in various documents. This property is often used for graphical beautifying and better organization on the drawing page.
    /// </remarks>
    /// <seealso cref="IOccurrence"/>
    public interface IOccDrawingBorder : I2DTransformable, I2DTranslatable, IOccurrence, I2DRotateable
    {
        /// <summary>
        /// Defines the unique identifier for the drawing border This must be unique in the scope of the containing top level function. It must not exceed 50 characters in length.
        /// </summary>
        /// <remarks>
        /// The Name property allows cross-referencing the object for in scope assemblies.
        /// </remarks>
        TextProperty Name { get; set; }
        /// <summary>
        /// Is it a selectable drawing border 
        /// </summary>
        /// <remarks>
        /// A non selectable drawing border may not be changed by the user. Only changeable using the API 
        /// </remarks>
        BooleanProperty Selectable { get; set; }
        /// <summary>
        /// Gets the drawing border library part
        /// </summary>
        /// <remarks>
        /// The associated library part defines the symbol properties of the object.
        /// </remarks>
        BaseLibraryPart LibraryPart { get; }
    }
}
