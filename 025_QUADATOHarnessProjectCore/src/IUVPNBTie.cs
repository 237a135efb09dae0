/*
 * Declares the tie occurrence contract as three read-only properties, each tagged with
 * UvpPropertyAttribute. The attribute gives each property a name key and a description key for the
 * property grid, and the two ValueHolder members also get the LENGTH unit class.
 */
namespace QUADATO.Harness.ProjectCore
{
    using Common;
    using Common.Persistence;
    using Common.Uvp;
    using Core.Props;
    using Core.Props.Collections;
    using Core.Relations;
    using Core.Serialization;
    using MathLib.Styling;

    [UvpClassAttribute(nameof(IUVPNBTie), "OCC_TYPE.nTIE", "OCC_TYPE.nTIE", "Studio", UVPEnvironment.All)]
    public interface IUVPNBTie : IUVPNBLibOccurrence, IUVPNBOccurrence, IUVPOccurrence, IUVPLibProperties
    {
        [UvpPropertyAttribute(nameof(TieWidth), "pgnWidth", "pgdWidth", "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
        ValueHolder TieWidth { get; }

        /// <summary>
        /// Carries no unit class, unlike the two ValueHolder members around it.
        /// </summary>
        [UvpPropertyAttribute(nameof(TieColor), "pgnColor", "pgdColor", "PropGrid")]
        FlexColor TieColor { get; }

        [UvpPropertyAttribute(nameof(TieSize_VH), "pgnSize", "pgdSize", "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
        ValueHolder TieSize_VH { get; }
    }
}
