/*
 * Flattens structured BOM data into CSV rows, one per part across all groups, and writes them to
 * the file in one step at the end. Each row starts with an empty cell, the external main name and
 * the group name. Values for the mandatory properties follow, then the user-required ones, and
 * optionally one cell of joined original part names. Rows are buffered in the CsvWriter, whose
 * separator and encoding are fixed in the constructor.
 */
namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Epis;
    using Harness.Common.Extensions;
    using Harness.Common.Interfaces;
    using Harness.Core.Serialization.Writers;
    using Harness.ProjectCore.Reports.StructuredBOM.Epis;
    
    public class StructuredBOMCsvExporter : StructuredBomBaseExporter
    {
        private readonly CsvWriter _csv;
        /// <summary>
        /// Count of the fixed leading cells: the empty cell, the main name and the group name.
        /// </summary>
        private const int COLUMN = 3;

        public StructuredBOMCsvExporter(StructuredBomData data, StructuredBomSettings setting, Encoding encoding) : base(data, setting)
        {
            _csv = new CsvWriter(setting.Separator, encoding, false);
        }

        public override void SaveExport(string path)
        {
            // Used only as the row list's capacity; e.g. 3 fixed + 5 mandatory + 2 user + 1 for
            // single DTs gives 11.
            var numColumns = GetNumberOfColumn();

            var properties = _settings.Properties;
            foreach (var sbomGroup in _data.Sources)
            {
                var groupName = sbomGroup.ExternalGroupName;

                foreach (var part in sbomGroup.Parts)
                {
                    List<string> line = new List<string>(numColumns);

                    line.Add(string.Empty);
                    line.Add(_data.ExternalMainName);
                    line.Add(groupName);
                    properties.MandatoryProperties.Concat(properties.UserRequiredProperties).ForEach(property =>
                    {
                        // A null property or a null value still adds an empty cell, so later
                        // columns stay aligned.
                        if (property != null) line.Add(EpisReportHelper.GetEpisPropertyValue(part, property, _settings.AutomaticCableLengthMapping) ?? string.Empty);
                        else line.Add(string.Empty);
                    });
                    if (_settings.WriteSingleDTs && part.IsCountable)
                    {
                        // Names are joined with ", " only when there are at least two, e.g. A1 and
                        // A2 give "A1, A2"; otherwise the row gets no such cell.
                        if (part.OrigPartNames?.Count > 1)
                        {
                            var partNames = new StringBuilder(part.OrigPartNames.Count * 10);
                            foreach (var origPartName in part.OrigPartNames)
                            {
                                if (partNames.Length != 0) partNames.Append(", ");
                                partNames.Append(origPartName);
                            }
                            line.Add(partNames.ToString());
                        }
                    }

                    _csv.AddLine(line);
                }
            }
            _csv.WriteToFile(path, true);
        }

        private int GetNumberOfColumn()
        {
            var numColumns = COLUMN;
            numColumns += _settings.Properties.MandatoryProperties.Count();
            numColumns += _settings.Properties.UserRequiredProperties.Count();
            if (_settings.WriteSingleDTs) numColumns++;
            
            return numColumns;
        }
    }
}
