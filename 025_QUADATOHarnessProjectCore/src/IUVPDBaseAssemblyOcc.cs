/*
 * Exposes a read-only ExpandPartNr flag for base assembly occurrences, with the LRS environment
 * and PropGrid namespace set on the property attribute.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;
namespace QUADATO.Harness.ProjectCore {

	[UvpClass("IUVPDBaseAssemblyOcc", "BaseAssemblyOcc", "BaseAssemblyOcc", "Studio")]
	public interface IUVPDBaseAssemblyOcc: IUVPOccurrence, 
        IUVPLibProperties,
        IUVPPlatformIdentifiable,
        IUVPPlatformFunctionProperties
    {
		[UvpProperty("ExpandPartNr", "pgnExpandPartNr", "pgdExpandPartNr", Environment = UVPEnvironment.LRS, LrsNamespace = "PropGrid")]
		bool ExpandPartNr {
			get;
		}
	}
}
