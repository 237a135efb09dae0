/*
 * Adds two property-mapping keys to the common set, one for the cable code and one for the wire
 * type, which CadCabelTransformer reads for each entry.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.CadCabel
{
	public class CadCabelProps : CommonProps
	{
		public const string CableCode = "CableCode";
		public const string WireType = "WireType";
	}
}
