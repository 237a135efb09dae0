/*
 * Overlap variant of shrink tubing that inherits the shrink tubing values and adds outer, inner
 * and total overlap lengths plus a ComponentOverlapped flag. OverlapLengthTotal is a separate
 * read-only member; nothing in this contract computes it from the inner and outer values.
 */
namespace QUADATO.Harness.ProjectCore
{
	using Core.Serialization;
   using Common;
   using Common.Persistence;
   using Common.Uvp;
   using Core.Props;
   using Core.Props.Collections;

   [UvpClassAttribute("IUVPShrinkOverlap", "OCC_TYPE.nSHRINK_TUBE_OVERLAP", "OCC_TYPE.nSHRINK_TUBE_OVERLAP", "Studio", UVPEnvironment.All)]
   public interface IUVPShrinkOverlap :IUVPNOccShrinkTubing {
        [UvpPropertyAttribute("OverlapLengthOuter", "pgnOverlapLengthOuter", "pgdOverlapLengthOuter", "PropGrid", UNIT_CLASS.LENGTH)]
        ValueHolder OverlapLengthOuter { get; }

        [UvpPropertyAttribute("OverlapLengthInner", "pgnOverlapLengthInner", "pgdOverlapLengthInner", "PropGrid", UNIT_CLASS.LENGTH)]
        ValueHolder OverlapLengthInner { get; }

        [UvpPropertyAttribute("OverlapLengthTotal", "pgnOverlapLengthTotal", "pgdOverlapLengthTotal", "PropGrid", UNIT_CLASS.LENGTH)]
        ValueHolder OverlapLengthTotal { get; }

        /// <summary>
        /// A bool, so it carries no unit class.
        /// </summary>
        [UvpPropertyAttribute("ComponentOverlapped", "pgnComponentOverlapped", "pgdComponentOverlapped", "PropGrid")]
        bool ComponentOverlapped { get; }
   }
}
