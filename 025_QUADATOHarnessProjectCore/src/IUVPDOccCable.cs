/*
 * Cable UVP contract built on the wire-base interfaces, adding a read-only ProducedLength tagged
 * as LENGTH and limited to the LRS environment.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;
namespace QUADATO.Harness.ProjectCore {

	[UvpClass("IUVPDOccCable", "OccCable", "OccCable", "Studio", UVPEnvironment.LRS)]
	public interface IUVPDOccCable : 
        IUVPDOccWireBaseWithProperty,
        IUVPDOccWireBase,
        IUVPOccurrence,
        IUVPLibProperties,
        IUVPPlatformIdentifiable,
        IUVPPlatformFunctionProperties
    {
		/// <summary>
		/// ProducedLength is the only member declared here; the rest comes from inherited
		/// interfaces.
		/// </summary>
		[UvpProperty("ProducedLength", "pgnProducedLength", "pgdProducedLength", Environment = UVPEnvironment.LRS,
			 LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder ProducedLength {
			get;
		}
    }
}
