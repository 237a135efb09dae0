using QUADATO.Harness.API;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Wire terminal data; only the crimp applicator is settable.
    /// </summary>
    public interface IWireTerminalBase : ILibraryOccurrence, I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties, IQuadatoExportable, IWireHarnessAddable, ICableUnitAddable, IElectricalOptionsMember
    {
        /// <summary>
        /// Cross section (CrossSection)
        /// Total cross-section area (copper + isolation).
        /// </summary>
        AreaProperty CrossSection { get; }

        /// <summary>
        /// Insulation crimp (InsulationCrimp)
        /// Set the flag indicating that the terminal is crimped over the insulation of the wire as well.
        /// </summary>
        BooleanProperty InsulationCrimp { get; }

        /// <summary>
        /// Outside diameter (OutsideDiameter)
        /// Diameter of the isolation.
        /// </summary>
        LengthProperty OutsideDiameter { get; }

        /// <summary>
        /// Fixed extra length (FixedExtraLength)
        /// Fixed extra length. Can be used to represent stripping length for example
        /// </summary>
        LengthProperty FixedExtraLength { get; }

        /// <summary>
        /// Stripping length (StrippingLength)
        /// Ideal stripping length for this component.
        /// </summary>
        LengthProperty StrippingLength { get; }

        /// <summary>
        /// Base material (BaseMaterial)
        /// Material of the part, e.g. CU, AL, CU-RHC...
        /// </summary>
        TextProperty BaseMaterial { get; }

        /// <summary>
        /// Coating (Coating)
        /// The actual coating of the crimped wire, e.g. AG (Silver), SN (Tin).
        /// </summary>
        TextProperty Coating { get; }

        /// <summary>
        /// Crimp applicator (CrimpApplicator)
        /// </summary>
        QUADATO.Harness.API.LibraryParts.LibCrimpApplicator CrimpApplicator { get; set; }

        /// <summary>
        /// Pull-off force (PullOffForce)
        /// Pull-off force that can be applied without releasing terminal from connector housing.
        /// </summary>
        ForceProperty PullOffForce { get; }

        /// <summary>
        /// Manufactured approach, with protection (WithProtection)
        /// Information if the crimp applicator is with protection
        /// </summary>
        BooleanProperty WithProtection { get; }
    }
}
