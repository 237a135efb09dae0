using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Common special component contract shared by the rapid special component.
    /// </summary>
    public interface ISpecialComponentBase : IVirtualPinsWrapper, IPinBase, IControlPoint, I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties, IReplaceable<QUADATO.Harness.API.LibraryParts.BaseLibSpecialComponent>, IWireHarnessAddable, ICableUnitAddable, ITranslatable, IElectricalOptionsMember, IPinHost, IComplexEntityAddable, IExportable3D, IGraphicalOccurrence
    {
        /// <summary>
        /// Size (Size)
        /// </summary>
        LengthProperty Size { get; }

        /// <summary>
        /// Color (Color)
        /// </summary>
        ColorProperty Color { get; }

        /// <summary>
        /// Fixed extra length (FixedExtraLength)
        /// Fixed extra length. Can be used to represent stripping length for example
        /// </summary>
        LengthProperty FixedExtraLength { get; }

        /// <summary>
        /// Preferred coating (PreferredCoating)
        /// The wire terminal requires a specific coating to ensure its complete functionality
        /// </summary>
        TextProperty PreferredCoating { get; }

        /// <summary>
        /// Stripping length (StrippingLength)
        /// Ideal stripping length for this component.
        /// </summary>
        LengthProperty StrippingLength { get; }

        /// <summary>
        /// Cavity size (CavitySize)
        /// </summary>
        LengthProperty CavitySize { get; }

        /// <summary>
        /// Cavity plug required (CavityPlugRequired)
        /// Indicator if this special component requires a cavity plug
        /// </summary>
        BooleanProperty CavityPlugRequired { get; set; }

        /// <summary>
        /// Wire terminal required (WireTerminalRequired)
        /// Indicate that this special component requires a wire terminal
        /// </summary>
        BooleanProperty WireTerminalRequired { get; set; }

        /// <summary>
        /// Wire terminal on pin required (WireTerminalOnPinRequired)
        /// Indicate that this special component requires a wire terminal on at least one pin
        /// </summary>
        BooleanProperty WireTerminalOnPinRequired { get; set; }

        /// <summary>
        /// Cavity seal (RequiresCavitySeal)
        /// </summary>
        BooleanProperty CavitySealRequired { get; set; }

        /// <summary>
        /// Multiple seals (RequiresMultipleSeals)
        /// </summary>
        BooleanProperty MultipleSealRequired { get; set; }

        /// <summary>
        /// Is anchored? (Anchored)
        /// Is the special component anchored?
        /// </summary>
        BooleanProperty Anchored { get; set; }

        /// <summary>
        /// RefDes (RefDes)
        /// The reference designation
        /// </summary>
        TextProperty RefDes { get; set; }

        /// <summary>
        /// Selectable (Selectable)
        /// Flags the occurrence as selectable in the 3D graphical window.
        /// </summary>
        ApiProperties.BooleanProperty Selectable { get; set; }

        /// <summary>
        /// In BOM list (InBom)
        /// Flags the occurrence to be included in the BOM list.
        /// </summary>
        ApiProperties.BooleanProperty InBom { get; set; }
    }
}
