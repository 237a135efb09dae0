/*
 * Regenerates a table's content and, when headers are in use, writes back the header row held in
 * its configuration. ExtractHeader and ApplyHeader read the first index as the column and treat
 * row 0 as the header, the layout that TableTools.GetTableContent produces.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.Tools
{
    public static class TableRebinderHelper
    {
        public static string[,] RebindTableContentReuseHeader(OccNTable table)
        {
            if (table.TableConfigurationUI.TSettings.UseHeader)
            {
                var header = ExtractHeader(table.TableConfigurationUI.TContent);
                var tableReport = table.GetTableContent();
                ApplyHeader(tableReport, header);
                return tableReport;
            }
            else
            {
                return table.GetTableContent();
            }
        }

        private static string[] ExtractHeader(string[,] content)
        {
            // One entry per column, taken from row 0.
            var ret = new string[content.GetLength(0)];
            for (int i = 0, limit = content.GetLength(0); i < limit; i++)
            {
                ret[i] = content[i, 0];
            }
            return ret;
        }

        private static bool ApplyHeader(string[,] content, string[] header)
        {
            // The header is written only when the column counts match; otherwise the fresh content
            // keeps its generated header and the method returns false.
            if (content.GetLength(0) == header.Length)
            {
                for (int i = 0, limit = header.Length; i < limit; i++)
                {
                    content[i, 0] = header[i];
                }
                return true;
            }
            return false;
        }
    }
}
