/*
 * Cavity seal UVP contract for the LRS environment, exposing CavitySize and DiameterInterval, both
 * tagged as LENGTH.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;
namespace QUADATO.Harness.ProjectCore {

	[UvpClass("IUVPDOccCavitySeal", "OccCavitySeal", "OccCavitySeal", "Studio", UVPEnvironment.LRS)]
	public interface IUVPDOccCavitySeal: IUVPOccurrence, IUVPLibProperties {

		[UvpProperty("CavitySize", "pgnCavitySize", "pgdCavitySize", Environment = UVPEnvironment.LRS, LrsNamespace = "PropGrid",
			 UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder CavitySize {
			get;
		}

		/// <summary>
		/// Registered as DiameterInterval but captioned with the pgnDiameter and pgdDiameter keys.
		/// </summary>
		[UvpProperty("DiameterInterval", "pgnDiameter", "pgdDiameter", Environment = UVPEnvironment.LRS, LrsNamespace = "PropGrid",
			 UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder DiameterInterval {
			get;
		}

	}
}
