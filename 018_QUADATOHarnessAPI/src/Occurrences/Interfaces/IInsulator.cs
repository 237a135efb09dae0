using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for an insulator element.
    /// </summary>
    public interface IInsulator : ICableSublayer, IElectricalOptionsMember, IWireHarnessAddable, ICableUnitAddable
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets insulator imprint.
        /// </summary>
        TextProperty Imprint { get; set; }

        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets insulator material code.
        /// </summary>
        TextProperty MaterialCode { get; }

        /// <summary>
        /// Gets insulator thickness.
        /// </summary>
        LengthProperty Thickness { get; }

        /// <summary>
        /// Gets Color as a <see cref="ColorProperty"/>.
        /// </summary>
        ColorProperty Color { get; }
      
    }
}
