/*
 * Flex tubing contract with read-only values registered for every environment under the "PropGrid"
 * namespace. Outside diameter, inner diameter and bend radius are LENGTH values, and the maximum
 * fill ratio is a PERCENT value.
 */
namespace QUADATO.Harness.ProjectCore
{
	using System;
	using Common;
	using Common.Persistence;
	using Common.Uvp;
	using Core.Props;
	using Core.Props.Collections;

	[UvpClassAttribute("IUVPNOccFlexTubing", "OccNFlexTubing", "OccNFlexTubing", "Studio", UVPEnvironment.All)]
	public interface IUVPNOccFlexTubing : IUVPNBLibOccurrence{
		/// <summary>
		/// The registered name is the literal "OutsideDiameter_VH", suffix included, whereas the
		/// wire contract registers "OutsideDiameter".
		/// </summary>
		[UvpPropertyAttribute("OutsideDiameter_VH", "pgnOutsideDiameter", "pgdOutsideDiameter", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder OutsideDiameter_VH { get; }

		[UvpPropertyAttribute("InnerDiameter_VH", "pgnInnerDiameter", "pgdInnerDiameter", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder InnerDiameter_VH { get; }

		[UvpPropertyAttribute("MinBendRadius_VH", "pgnMaxBendRadius", "pgdMaxBendRadius", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder MinBendRadius_VH { get; }

		/// <summary>
		/// Held as a ValueHolder in the PERCENT unit class rather than as a plain number.
		/// </summary>
		[UvpPropertyAttribute("FillRatioMax_VH", "pgnFillRatioMax", "pgdFillRatioMax", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.PERCENT)]
		ValueHolder FillRatioMax_VH { get; }
	}
}
