/*
 * Wrap tape contract of read-only ValueHolders: thickness, width and overlap length as LENGTH
 * values, and an overlap ratio in PERCENT.
 */
namespace QUADATO.Harness.ProjectCore
{
	using System;
	using Common;
	using Common.Persistence;
	using Common.Uvp;
	using Core.Props;
	using Core.Props.Collections;

	[UvpClassAttribute("IUVPNOccWrapTape", "OccNWrapTape", "OccNWrapTape", "Studio", UVPEnvironment.All)]
	public interface IUVPNOccWrapTape : IUVPNBLibOccurrence{
		/// <summary>
		/// Registered as "WrapTypeThickness_VH" but uses the generic pgnThickness keys, which the
		/// loom's Thickness_UI shares.
		/// </summary>
		[UvpPropertyAttribute("WrapTypeThickness_VH", "pgnThickness", "pgdThickness", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder WrapTypeThickness_VH { get; }

		[UvpPropertyAttribute("WrapTypeWidth_VH", "pgnWidth", "pgdWidth", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder WrapTypeWidth_VH { get; }

		[UvpPropertyAttribute("OverlapLength_VH", "pgnOverlapLength", "pgdOverlapLength", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder OverlapLength_VH { get; }

		/// <summary>
		/// Overlap is exposed both as a length and as a ratio; nothing in this contract ties one to
		/// the other.
		/// </summary>
		[UvpPropertyAttribute("OverlapRatio_VH", "pgnOverlapRatio", "pgdOverlapRatio", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.PERCENT)]
		ValueHolder OverlapRatio_VH { get; }

	}
}
