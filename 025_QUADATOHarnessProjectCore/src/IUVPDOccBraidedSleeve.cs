/*
 * Braided sleeve UVP contract, limited to the LRS environment at both class and property level,
 * exposing four read-only ValueHolder values alongside library properties.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;
namespace QUADATO.Harness.ProjectCore {

	[UvpClass("IUVPDOccBraidedSleeve", "OccBraidedSleeve", "OccBraidedSleeve", "Studio", UVPEnvironment.LRS)]
	public interface IUVPDOccBraidedSleeve: IUVPOccurrence, 
		IUVPLibProperties{

		/// <summary>
		/// DiameterInterval and LengthCorrection are tagged as LENGTH values.
		/// </summary>
		[UvpProperty("DiameterInterval", "pgnDiameterInterval", "pgdDiameterInterval", Environment = UVPEnvironment.LRS,
			 LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder DiameterInterval {
			get;
		}

		/// <summary>
		/// Density and Crossing are both tagged as PERCENT values.
		/// </summary>
		[UvpProperty("Density", "pgnDensity", "pgdDensity", Environment = UVPEnvironment.LRS, LrsNamespace = "PropGrid",
			 UnitClass = UNIT_CLASS.PERCENT)]
		ValueHolder Density {
			get;
		}

		[UvpProperty("Crossing", "pgnCrossing", "pgdCrossing", Environment = UVPEnvironment.LRS, LrsNamespace = "PropGrid",
			 UnitClass = UNIT_CLASS.PERCENT)]
		ValueHolder Crossing {
			get;
		}

		[UvpProperty("LengthCorrection", "pgnLengthCorrection", "pgdLengthCorrection", Environment = UVPEnvironment.LRS,
			 LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder LengthCorrection {
			get;
		}
	}
}
