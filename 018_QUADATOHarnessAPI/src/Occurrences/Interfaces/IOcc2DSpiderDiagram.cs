namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;
    using Common.Enums;
    using DataStructures;
    using Settings.Common;

    /// <summary>
    /// A spider diagram 2Dsymbol.
    /// </summary>
    /// <remarks>
    /// The spider diagram is a two-dimensional graphical page object that shows a summary of node connections. The geometry of the spider diagram is a flared line with line-segments linking up to a maximum of 9 ports both on left and right side to the leg line. The right side will act a as representation of the other cable (other leg) the connector belongs to.
    /// </remarks>
    /// <seealso cref="IOccurrence"/>
    public interface IOcc2DSpiderDiagram : I2DDecorableOccurrence, I2DStyleableOccurrence, I2DTranslatable
    {
        /// <inheritdoc cref="IUserDefinedProperties.Name" path="/summary" />
        /// <inheritdoc cref="IUserDefinedProperties.Name" path="/remarks"/>
        /// <returns><inheritdoc cref="IUserDefinedProperties.Name" path="/returns"/></returns>
        TextProperty Name { get; set; }
        /// <inheritdoc cref="IOccurrence.Layer" path="/summary"/>
        /// <inheritdoc cref="IOccurrence.Layer" path="/remarks"/>
        LayerInfo Layer { get; set; }
        /// <summary>
        /// Spider diagram's line linetype
        /// </summary>
        /// <remarks>
        /// Type of the line pattern. For dashed line pattern the pattern elements are scaling dependent. E.g. Outside line pattern's length may be changed with scale.
        /// </remarks>
        ApiLinePattern LinePattern { get; set; }
        /// <summary>
        /// Spider diagram's line thickness
        /// </summary>
        /// <remarks>
        /// The relative thickness of the line.
        /// </remarks>
        LengthProperty LineThickness { get; set; }
        /// <summary>
        /// Spider diagram's line color
        /// </summary>
        ColorProperty Color { get; set; }
        /// <summary>
        /// Spider diagram's font settings
        /// </summary>
        ApiFont Font { get; }
        /// <summary>
        /// Text placed on the leg line of the spider diagram
        /// </summary>
        /// <remarks>
        /// This text will appear on the line representing the current leg in the spider diagram.
        /// </remarks>
        TextProperty LegText1 { get; set; }
        /// <summary>
        /// Text placed on the leg line of the connected spider diagram
        /// </summary>
        /// <remarks>
        /// This text will appear on the right side line in the spider diagram. This represents the connected leg and will have some identifying text.
        /// </remarks>
        TextProperty LegText2 { get; set; }
        /// <summary>
        /// Leg length
        /// </summary>
        /// <remarks>
        /// The leg length is the total length of the spider diagram's leg line including the flared part to the lines connected to the ports.
        /// </remarks>
        LengthProperty LegLength { get; set; }
        /// <summary>
        /// Scale of the spider diagram
        /// </summary>
        /// <remarks>
        /// An additional scale that is independent of the drawing's scale and allows to visually optimize the spider diagram. Scale=1 means no additional scaling
        /// </remarks>
        DecimalProperty Scale { get; set; }
        /// <summary>
        /// Is it a selectable spider diagram
        /// </summary>
        /// <remarks>
        /// A non selectable spider diagram may not be changed by the user. Only changeable using the API 
        /// </remarks>
        BooleanProperty Selectable { get; set; }
        /// <inheritdoc cref="IOccurrence.OriginalOccId" path="/summary"/>
        /// <inheritdoc cref="IOccurrence.OriginalOccId" path="/remarks"/>
        string OriginalOccId { get; }
        /// <inheritdoc cref="IOccurrence.ZOrder" path="/summary"/>
        /// <inheritdoc cref="IOccurrence.ZOrder" path="/remarks"/>
        int ZOrder { get; }

    }
}
