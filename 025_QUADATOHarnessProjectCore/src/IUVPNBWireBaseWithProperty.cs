/*
 * Shared wire property contract with four read-only values registered for the property grid. It is
 * combined with the library-occurrence interfaces and IUVPPlatformIdentifiable, so implementers
 * also expose FullDt and DisplayedDt.
 */
namespace QUADATO.Harness.ProjectCore
{
    using Common;
    using Common.Uvp;
    using Core.Props;
    using Core.Props.Collections;

    [UvpClassAttribute(nameof(IUVPNBWireBaseWithProperty), "IUVPNBWireBaseWithProperty", "IUVPNBWireBaseWithProperty", "Studio", UVPEnvironment.Common)]
    public interface IUVPNBWireBaseWithProperty : IUVPNBLibOccurrence, IUVPNBOccurrence, IUVPOccurrence, IUVPLibProperties, IUVPPlatformIdentifiable
	{
        #region Properties

        /// <summary>
        /// Registered as the literal "OutsideDiameter" without the _VH suffix, so renaming the
        /// member leaves the registered name unchanged, unlike the nameof entries.
        /// </summary>
        [UvpPropertyAttribute("OutsideDiameter", "pgnOutsideDiameter", "pgdOutsideDiameter", "PropGrid", UNIT_CLASS.LENGTH)]
        ValueHolder OutsideDiameter_VH { get; }

        /// <summary>
        /// The unit class is passed positionally in this file, so ElClass, a string, simply omits
        /// it.
        /// </summary>
        [UvpPropertyAttribute(nameof(ElClass), "pgnClass", "pgdClass", "PropGrid")]
        string ElClass { get; }

        [UvpPropertyAttribute(nameof(MaxVoltage), "pgnMaxVoltage", "pgdMaxVoltage", "PropGrid", UNIT_CLASS.VOLTAGE)]
        ValueHolder MaxVoltage { get; }

        [UvpPropertyAttribute("Length", "pgnLength", "pgdLength", "PropGrid", UNIT_CLASS.LENGTH)]
        ValueHolder Length_VH { get; }

        #endregion Properties
    }
}
