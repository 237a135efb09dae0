using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Settings.Common;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API Interface for fan points in drawings <br/>
    /// </summary>
    public interface IFanPoint : IOccNbConnectorPoint, I2DStyleableOccurrence
    {
        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Fan specific properties.
        /// </summary>
        FanPointProperties Fan { get; }

        /// <summary>
        /// Gets the font with which the text is rendered.
        /// </summary>
        ApiFont Font { get; }
    }
}
