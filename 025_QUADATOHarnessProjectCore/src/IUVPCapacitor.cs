/*
 * Capacitor UVP contract combining splice, connector, library, platform and function property
 * interfaces, adding read-only MaxVoltage and Capacity values.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;
namespace QUADATO.Harness.ProjectCore {

	[UvpClass("IUVPNBCapacitor", "OCC_TYPE.cCAPACITOR", "OCC_TYPE.cCAPACITOR", "Studio", (UVPEnvironment)48)]
	public interface IUVPCapacitor: 
        IUVPNBSplice, 
        IUVPNBConnectorBase, 
        IUVPNBLibOccurrence, 
        IUVPNBOccurrence,
        IUVPOccurrence, 
        IUVPLibProperties,
        IUVPPlatformIdentifiable,
        IUVPPlatformFunctionProperties
    {
		/// <summary>
		/// Unit classes VOLTAGE and CAPACITY are passed positionally here, whereas other contracts
		/// set UnitClass by name.
		/// </summary>
		[UvpProperty("MaxVoltage", "pgnMaxVoltage", "pgdMaxVoltage", "PropGrid", UNIT_CLASS.VOLTAGE)]
		ValueHolder MaxVoltage {
			get;
		}

		[UvpProperty("Capacity", "pgnCapacity", "pgdCapacity", "PropGrid", UNIT_CLASS.CAPACITY)]
		ValueHolder Capacity {
			get;
		}

	}
}
