/*
 * Capacitor UVP contract for the LRS environment, built on the special component base, with
 * MaxVoltage_VH and Capacity_VH as VOLTAGE- and CAPACITY-tagged values.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;
namespace QUADATO.Harness.ProjectCore {

	[UvpClass("IUVPDOccCapacitor", "OccCapacitor", "OccCapacitor", "Studio", UVPEnvironment.LRS)]
	public interface IUVPDOccCapacitor : 
        IUVPDOccSpecialComponentBase,
        IUVPOccurrence, 
        IUVPLibProperties,
        IUVPPlatformIdentifiable,
        IUVPPlatformFunctionProperties
    {
		/// <summary>
		/// Shares captions with IUVPCapacitor.MaxVoltage but uses a different registered name and a
		/// named UnitClass.
		/// </summary>
		[UvpProperty("MaxVoltage_VH", "pgnMaxVoltage", "pgdMaxVoltage", Environment = UVPEnvironment.LRS, LrsNamespace = "PropGrid",
			 UnitClass = UNIT_CLASS.VOLTAGE)]
		ValueHolder MaxVoltage_VH {
			get;
		}

		[UvpProperty("Capacity_VH", "pgnCapacity", "pgdCapacity", Environment = UVPEnvironment.LRS, LrsNamespace = "PropGrid",
			 UnitClass = UNIT_CLASS.CAPACITY)]
		ValueHolder Capacity_VH {
			get;
		}
	}
}
