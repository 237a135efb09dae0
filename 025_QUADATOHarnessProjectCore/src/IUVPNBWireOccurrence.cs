/*
 * Wire occurrence contract that extends IUVPNBWireBaseWithProperty, so it inherits outside
 * diameter, class, maximum voltage, length and the platform identifiers, then adds nine read-only
 * properties. The class is registered as "IWireNBOccurrence" rather than under its own type name.
 * Members tagged with string literals keep their registered names across renames, while those
 * tagged with nameof follow the member name.
 */
namespace QUADATO.Harness.ProjectCore
{
    using Core.Serialization;
    using Common;
    using Common.Uvp;
    using Core.Props;
    using Core.Props.Collections;
    using Core.Relations;
    using Common.Persistence;
    using MathLib.Styling;

    [UvpClassAttribute("IWireNBOccurrence", "OCC_TYPE.nWIRE", "OccNWireDescr", "Studio", UVPEnvironment.All)]
    public interface IUVPNBWireOccurrence : IUVPNBWireBaseWithProperty
    {
        #region Properties

        /// <summary>
        /// Registered as "Imprint"; the UI suffix exists only on the C# member.
        /// </summary>
        [UvpPropertyAttribute("Imprint", "pgnImprint", "pgdImprint", "PropGrid")]
        string ImprintUI { get; }

        [UvpPropertyAttribute("Insulation", "pgnInsulation", "pgdInsulation", "PropGrid")]
        bool Insulation { get; }

        [UvpPropertyAttribute("Strands", "pgnStrands", "pgdStrands", "PropGrid")]
        string Strands { get; }

        /// <summary>
        /// The only member here in the AREA unit class; MaxCurrent uses CURRENT, and the rest carry
        /// no unit.
        /// </summary>
        [UvpPropertyAttribute("CoreSize", "pgnCoreSize", "pgdCoreSize", "PropGrid", UNIT_CLASS.AREA)]
        ValueHolder CoreSize_VH { get; }

        [UvpPropertyAttribute("SeparationCode", "pgnSeparationCode", "pgdSeparationCode", "PropGrid")]
        string SeparationCode { get; }

        [UvpPropertyAttribute(nameof(LibMulticolor), "pgnLibMulticolor", "pgdLibMulticolor", "PropGrid")]
        bool LibMulticolor { get; }

        /// <summary>
        /// Insulation and stripe colors are FlexColor values, so neither carries a unit class.
        /// </summary>
        [UvpPropertyAttribute(nameof(WireInsulationColor), "pgnWireInsulationColor", "pgdWireInsulationColor", "PropGrid")]
        FlexColor WireInsulationColor { get; }

        [UvpPropertyAttribute(nameof(WireInsulationStripeColor), "pgnWireInsulationStripeColor", "pgdWireInsulationStripeColor", "PropGrid")]
        FlexColor WireInsulationStripeColor { get; }

        [UvpPropertyAttribute(nameof(MaxCurrent), "pgnMaxCurrent", "pgdMaxCurrent", "PropGrid", UNIT_CLASS.CURRENT)]
        ValueHolder MaxCurrent { get; }

        #endregion Properties
    }
}
