using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib.Attributes;
using System.Linq;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
	/// <summary>
	/// Only PartNumbers has an explicit value (1); the rest follow implicitly, PinCount 2 up to
	/// CpmFunctionDefinitionsWrongGender 13, CableCoreSizeVsOutsideDiameter is 6 and the Cpm rules
	/// are 7 to 13. Inserting a member in the middle renumbers everything after it. No member is 0,
	/// so default(PartValidationRule) names no rule.
	/// </summary>
	public enum PartValidationRule
	{
		/// <summary>
		/// Parts are validated dagainst the part numbering strategy
		/// </summary>
		// PartValidationRule since DB 4.022
		PartNumbers = 1,

		/// <summary>
		/// Parts are validated if pin count is in limits
		/// </summary>
		PinCount,

		/// <summary>
		/// Parts are validated if every pin is named uniqually. Only validated parts can be used. 
		/// </summary>
		PinNameUniqueness,

		/// <summary>
		/// Parts are validated that wire count of every cable is # 0
		/// </summary>
		WireCount,

		/// <summary>
		/// Parts are validated that core size param on cable is set
		/// </summary>
		CableCoreSize,

		/// <summary>
		/// Parts are validated that core size and outside diameter (on cable and wires) are in limits - changed from original definition to be less strict #29159/#27707
		/// </summary>
		CableCoreSizeVsOutsideDiameter,

		// CPM RULES - these rules are part of "High" advanced plan feature, should not be used in DB with SPM

		/// <summary>
		/// Parts are validated that cpm uom is compat with P8 unit
		/// </summary>
		CpmUnitCompatibilityWithP8,

		/// <summary>
		/// Parts are validated that cpm uom is same for all cable wires
		/// </summary>
		CpmSameUnitsForAllCableWires,

		/// <summary>
		/// Parts are validated that func def doesnt have unnasigned pin (assigned to -1 pin)
		/// </summary>
		CpmFunctionDefinitionsUnnasignedPin,

		/// <summary>
		/// Parts are validated that func def has assigned right number of pins to every func def pin according to their level/signal pair group
		/// </summary>
		CpmFunctionDefinitionsWrongPinCountAssigned,

		/// <summary>
		/// Parts are validated that func def has pins with signals on biggest level only and on smaller levels the signal pair groups are used
		/// </summary>
		CpmFunctionDefinitionsMultipleLevels,

		/// <summary>
		/// Parts are validated that every pin growp has unique designation
		/// </summary>
		CpmFunctionDefinitionsMultipleDesignations,

		/// <summary>
		/// Parts are validated that func def pins doesnt have mixed gender
		/// </summary>
		CpmFunctionDefinitionsWrongGender,
	}

}
