using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a part.
    /// </summary>
    public interface ICdControlPointShowDrawing : ICdTranslatableControlPoint, IReadOnlyElectricalOptionsMember
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets selectable.
        /// </summary>
        BooleanProperty Selectable { get; set;}

        /// <summary>
        /// Gets or sets ShowDrawing.
        /// </summary>
        BooleanProperty ShowDrawing { get; set;}

        /// <summary>
        /// Gets or sets ShowSymbol.
        /// </summary>
        BooleanProperty ShowSymbol { get; set; }
        
        /// <summary>
        /// Gets decorations.
        /// </summary>
        IEnumerable<DecorationItem> Decorations { get; }
    }
}
