/*
 * Holds the distinct seals for seal.dds and writes one NewSeal section, containing the key and the
 * quoted name, for each seal the first time its key is added.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Core.Serialization.Writers;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Komax
{
	public class KomaxFileSeal : KomaxFileEnityBase<Seal>
	{
		const string SECTION = "NewSeal";
		const string KEY = "SealKey";

		public KomaxFileSeal(string directory) : base(directory)
		{
		}

		protected override string Filename
		{
			get
			{
				return "seal.dds";
			}
		}

		public override IniWriter.Section Add(Seal item)
		{
			// The dictionary entry comes first, so a duplicate key throws before any section is
			// emitted.
			base.Add(item);
			var sectionItem = new IniWriter.Section(SECTION);
			AddSection(sectionItem);

			sectionItem.Values.Add(KEY, item.Key);
			sectionItem.Values.Add(NAME, AddQuotes(item.Name));

			return sectionItem;
		}
	}
}
