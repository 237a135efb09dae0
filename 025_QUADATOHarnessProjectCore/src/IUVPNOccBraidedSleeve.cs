/*
 * Braided sleeve occurrence contract made of four read-only ValueHolder properties. Each is
 * registered with named attribute arguments that set the environment to All, the LrsNamespace to
 * "PropGrid" and a unit class. It derives only from IUVPNBLibOccurrence.
 */
namespace QUADATO.Harness.ProjectCore
{
	using System;
	using Common;
	using Common.Persistence;
	using Common.Uvp;
	using Core.Props;
	using Core.Props.Collections;

	[UvpClassAttribute("IUVPNOccBraidedSleeve", "OccNBraidedSleeve", "OccNBraidedSleeve", "Studio", UVPEnvironment.All)]
	public interface IUVPNOccBraidedSleeve : IUVPNBLibOccurrence{
		[UvpPropertyAttribute("DiameterInterval_UI", "pgnDiameterInterval", "pgdDiameterInterval", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder DiameterInterval_UI { get; }

		/// <summary>
		/// Density and Crossing use the COUNT unit class, while the diameter interval uses LENGTH
		/// and LengthCorrection uses PERCENT.
		/// </summary>
		[UvpPropertyAttribute("Density_UI", "pgnDensity", "pgdDensity", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.COUNT)]
		ValueHolder Density_UI { get; }

		[UvpPropertyAttribute("Crossing_UI", "pgnCrossing", "pgdCrossing", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.COUNT)]
		ValueHolder Crossing_UI { get; }

		[UvpPropertyAttribute("LengthCorrection_UI", "pgnLengthCorrection", "pgdLengthCorrection", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.PERCENT)]
		ValueHolder LengthCorrection_UI { get; }
	}
}
