using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a harness occurrence, which has a control path accessible via the API.
    /// </summary>
    public interface ICable : IControlPathWithBendingRadiusFactor, IWireHarnessAddable, IWireHost, IElectricalOptionsMember, IComplexEntityAddable, ICableUnitAddable,  IExportable3D, IReplaceable<LibCable>, IAutoRoutable
    {
        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets list of all sub parts.
        /// </summary>
        IEnumerable<IOccurrence> CableSubParts { get; }

        /// <summary>
        /// Gets or sets inBom.
        /// </summary>
        BooleanProperty InBom { get; set; }

        /// <summary>
        /// Gets or sets the electrical class of the cable.
        /// </summary>
        TextProperty ElClass { get; set; }

        /// <summary>
        /// Gets or sets the separation code of the cable.
        /// </summary>
        TextProperty SeparationCode { get; set; }

        /// <summary>
        /// Gets the total manufactured length as per the cut list.
        /// </summary>
        LengthProperty ManufacturedLength { get; }

    }
}
