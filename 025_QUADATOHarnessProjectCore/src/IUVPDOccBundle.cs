/*
 * Bundle UVP contract for the LRS environment exposing length, raw length and outside diameter as
 * LENGTH-tagged values; unlike most UVP contracts it extends only IUVPOccurrence.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;
namespace QUADATO.Harness.ProjectCore {

	[UvpClass("IUVPDOccBundle", "OccBundle", "OccBundle", "Studio", UVPEnvironment.LRS)]
	public interface IUVPDOccBundle: IUVPOccurrence {

		/// <summary>
		/// Length_VH and RawLength_VH are declared as distinct values; nothing here relates one to
		/// the other.
		/// </summary>
		[UvpProperty("Length_VH", "pgnLength", "pgdLength", Environment = UVPEnvironment.LRS, LrsNamespace = "PropGrid",
			 UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder Length_VH {
			get;
		}

		[UvpProperty("RawLength_VH", "pgnRawLength", "pgdRawLength", Environment = UVPEnvironment.LRS, LrsNamespace = "PropGrid",
			 UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder RawLength_VH {
			get;
		}

		[UvpProperty("OutsideDiameter", "pgnOutsideDiameter", "pgdOutsideDiameter", Environment = UVPEnvironment.LRS,
			 LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder OutsideDiameter {
			get;
		}

	}
}
