/*
 * Cavity plug UVP contract for the LRS environment, exposing a single CavitySize value tagged as
 * LENGTH alongside library properties.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;
namespace QUADATO.Harness.ProjectCore {

	[UvpClass("IUVPDOccCavityPlug", "OccCavityPlug", "OccCavityPlug", "Studio", UVPEnvironment.LRS)]
	public interface IUVPDOccCavityPlug: IUVPOccurrence, IUVPLibProperties{

		[UvpProperty("CavitySize", "pgnCavitySize", "pgdCavitySize", Environment = UVPEnvironment.LRS, LrsNamespace = "PropGrid",
			 UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder CavitySize {
			get;
		}

	}
}
