/*
 * Shrink tubing contract with a before-shrink value and a shrink diameter as LENGTH values, plus a
 * length correction as PERCENT, all read-only and registered for all environments.
 * IUVPShrinkOverlap extends it, so these three members also appear on overlap occurrences.
 */
namespace QUADATO.Harness.ProjectCore
{
	using System;
	using Core.Serialization;
	using Common;
	using Common.Persistence;
	using Common.Uvp;
	using Core.Props;
	using Core.Props.Collections;

	[UvpClassAttribute("IUVPNOccShrinkTubing", "OccNShrinkTubing", "OccNShrinkTubing", "Studio", UVPEnvironment.All)]
	public interface IUVPNOccShrinkTubing : IUVPNBLibOccurrence{
		/// <summary>
		/// Member names carry no _VH suffix here, and each registered name equals its member name.
		/// </summary>
		[UvpPropertyAttribute("BeforeShrink", "pgnBeforeShrink", "pgdBeforeShrink", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder BeforeShrink { get; }

		[UvpPropertyAttribute("ShrinkDiameter", "pgnShrinkDiameter", "pgdShrinkDiameter", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder ShrinkDiameter { get; }

		[UvpPropertyAttribute("LengthCorrection", "pgnLengthCorrection", "pgdLengthCorrection", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.PERCENT)]
		ValueHolder LengthCorrection { get; }
	}
}
