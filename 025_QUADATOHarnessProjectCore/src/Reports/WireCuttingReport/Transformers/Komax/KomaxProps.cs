/*
 * Property-mapping keys read by KomaxTransformer. The marking text and offset keys and the font
 * key are read per entry, while the bundling side key is read once per lead-set package with no
 * entry.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Komax
{
	public class KomaxProps : CommonProps
	{
		public const string ImprintStart = "Marking_textBegin";
		public const string ImprintEndless = "Marking_textEndless";
		public const string ImprintEnd = "Marking_textEnd";
		public const string ImprintStartOffset = "Marking_textBeginOffset";
		public const string ImprintEndlessOffset = "Marking_textEndlessOffset";
		public const string ImprintEndOffset = "Marking_textEndOffset";
		public const string BundlingSide = "Article_bundlingSide";
		public const string Font = "LeadSet_font";
	}
}
