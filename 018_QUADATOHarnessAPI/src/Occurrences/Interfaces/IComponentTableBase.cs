using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a component table
    /// </summary>
    public interface IComponentTableBase : IOccCommonTable, I2DTranslatable
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets if unconnected pins should be part of the table
        /// </summary>
        BooleanProperty UnconnectedPins { get; set; }

        /// <summary>
        /// Gets or sets if unconnected wires should be part of the table
        /// </summary>
        BooleanProperty UnconnectedWires { get; set; }

        /// <summary>
        /// Gets original occurrence.
        /// </summary>
        /// <exception cref="InvalidOccurrenceLinkException">The component table was not able to link to a original occurrence</exception>
        Base2DOccurrence LinkedOccurrence { get; }
    }
}
