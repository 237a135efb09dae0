/*
 * Holds the distinct wires for wire.dds and emits one NewWire section per new key, with the key,
 * quoted name, diameter and colour code. The core size goes under a different INI key depending on
 * its unit.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Core.Serialization.Writers;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Komax
{
    public class KomaxFileWire : KomaxFileEnityBase<Wire>
    {
        const string SECTION = "NewWire";
        const string KEY = "WireKey";
        const string CROSS_SECTION_MM = "ElectricalSizeMM2";
        const string CROSS_SECTION_AWG = "ElectricalSizeAWG";
        const string DIAMETER = "Diameter";
        const string COLOR = "Color";

        public KomaxFileWire(string directory) : base(directory)
        {
        }

        protected override string Filename
        {
            get
            {
                return "wire.dds";
            }
        }

        public override IniWriter.Section Add(Wire item)
        {
            base.Add(item);
            var section = new IniWriter.Section(SECTION);
            AddSection(section);

            section.Values.Add(KEY, item.Key);
            section.Values.Add(NAME, AddQuotes(item.Name));
            section.Values.Add(DIAMETER, item.Diameter.StrVal);
            section.Values.Add(COLOR, item.ColorCode);

            // Only an AWG core size is written under ElectricalSizeAWG, and every other unit is
            // written under ElectricalSizeMM2 as its StrVal. For example, an AWG 20 wire yields
            // ElectricalSizeAWG, while a 0.5 mm² wire yields ElectricalSizeMM2.
            if (item.CoreSize.UNIT == (int)UNIT.AWG)
            {
                section.Values.Add(CROSS_SECTION_AWG, item.CoreSize.StrVal);
            }
            else
            {
                section.Values.Add(CROSS_SECTION_MM, item.CoreSize.StrVal);
            }

            return section;
        }
    }
}
