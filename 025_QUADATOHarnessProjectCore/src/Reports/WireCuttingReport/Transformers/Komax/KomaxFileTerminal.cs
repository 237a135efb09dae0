/*
 * Holds the distinct wire terminals for terminal.dds and emits one NewTerminal section per new
 * key. Each section holds the key, the quoted name and the stripping length as text.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Core.Serialization.Writers;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Komax
{
	public class KomaxFileTerminal : KomaxFileEnityBase<WireTerminal>
	{
		const string SECTION = "NewTerminal";
		const string KEY = "TerminalKey";
		const string STRIPPING_LENGTH = "StrippingLength";

		public KomaxFileTerminal(string directory) : base(directory)
		{
		}

		protected override string Filename
		{
			get
			{
				return "terminal.dds";
			}
		}

		public override IniWriter.Section Add(WireTerminal item)
		{
			// The dictionary is updated before the section is created, so a duplicate key throws
			// before a second section can appear.
			base.Add(item);
			var section = new IniWriter.Section(SECTION);
			AddSection(section);

			section.Values.Add(KEY, item.Key);
			section.Values.Add(NAME, AddQuotes(item.Name));
			section.Values.Add(STRIPPING_LENGTH, item.StrippingLength.StrVal);

			return section;
		}
	}
}
