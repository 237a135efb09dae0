/*
 * Loom contract with two read-only LENGTH values: an outside diameter and a thickness.
 */
namespace QUADATO.Harness.ProjectCore
{
	using System;
	using Common;
	using Common.Persistence;
	using Common.Uvp;
	using Core.Props;
	using Core.Props.Collections;

	[UvpClassAttribute("IUVPNOccLoom", "OccNLoom", "OccNLoom", "Studio", UVPEnvironment.All)]
	public interface IUVPNOccLoom : IUVPNBLibOccurrence{
		/// <summary>
		/// Uses the pgnMaxDiameter key pair, not the pgnOutsideDiameter pair used by the bundle and
		/// flex tubing contracts.
		/// </summary>
		[UvpPropertyAttribute("OutsideDiameter_VH", "pgnMaxDiameter", "pgdMaxDiameter", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder OutsideDiameter_VH { get; }

		[UvpPropertyAttribute("Thickness_UI", "pgnThickness", "pgdThickness", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder Thickness_UI { get; }

	}
}
