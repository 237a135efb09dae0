using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a part.
    /// </summary>
    public interface IConnectableObjectBase : IGraphicalOccurrence, IWireHarnessAddable, IComplexEntityAddable, IReplaceable<BaseLibConnectableObject>, IReplaceable<LibWireTerminal>, IPatternable, ITransformable, ITranslatable, IRotateable, IElectricalOptionsMember, IExportable3D, IPinHost
    {
        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets GroupedPin.
        /// </summary>
        IPinBase GroupedPin { get; }

        /// <summary>
        /// Gets Wire Terminal Required.
        /// </summary>
        BooleanProperty WireTerminalRequired { get; set; }

        /// <summary>
        /// Gets Cavity Plug Required.
        /// </summary>
        BooleanProperty CavityPlugRequired { get; set; }

        /// <summary>
        /// Gets Wire Terminal On Pin Required.
        /// </summary>
        BooleanProperty WireTerminalOnPinRequired { get; set; }

        /// <summary>
        /// Gets Cavity Seal Required.
        /// </summary>
        BooleanProperty CavitySealRequired { get; set; }

        /// <summary>
        /// Gets Multiple Seal Required.
        /// </summary>
        BooleanProperty MultipleSealRequired { get; set; }

        /// <summary>
        /// Gets or sets anchored.
        /// </summary>
        BooleanProperty Anchored { get; set; }

        /// <summary>
        /// Gets or sets RefDes.
        /// </summary>
        TextProperty RefDes { get; set; }

        /// <summary>
        /// Gets or sets WireHarnessSeparator.
        /// </summary>
        BooleanProperty WireHarnessSeparator { get; set; }

        /// <summary>
        /// Gets or sets InBom.
        /// </summary>
        BooleanProperty InBom { get; set; }

        /// <summary>
        /// Gets or sets selectable.
        /// </summary>
        BooleanProperty Selectable { get; set; }

        /// <summary>
        /// Gets StrippingLength.
        /// </summary>
        LengthProperty StrippingLength { get; }

        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets part's FixedExtraLength.
        /// </summary>
        LengthProperty FixedExtraLength { get; }

        /// <summary>
        /// Gets Gender.
        /// </summary>
        TextProperty Gender { get; }
    }
}
