/*
 * Collects the distinct scheme names, in first-seen order, from the mounting rail columns of every
 * row.
 */
using System.Collections.Generic;
using IxreVio.BusinnesLogic.TypicalConverters;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class ProPanelFilteringSchemesFinder
    {
        public List<string> FindSchemes(List<int> mountingRailColumns,  List<TypicalRowData> typicalDatas)
        {
            List<string> schemeList = new List<string>();
            foreach (TypicalRowData typicalData in typicalDatas)
            {
                foreach (int columnNumber in mountingRailColumns)
                {
                    string columnValue = typicalData.ItemAt(columnNumber);

                    // Empty cells are skipped. Cells without "|" split into an empty scheme name
                    // and are skipped as well, so cells "S1|X", "Y", "S1|Z" and "S2|W" yield
                    // ["S1", "S2"].
                    if (!string.IsNullOrEmpty(columnValue))
                    {
                        FctDefinitionsAndSchemeCellProperty fctDefinitionsAndScheme =  FctDefinitionsAndSchemeCellProperty.SplitFctDefinitionAndScheme(columnValue);
                        if (!string.IsNullOrEmpty(fctDefinitionsAndScheme.SchemeName))
                        {
                            string scheme = fctDefinitionsAndScheme.SchemeName;
                            // Contains keeps each name once, and a linear check is fine for the
                            // few schemes a sheet holds.
                            if (!schemeList.Contains(scheme))
                            {
                                schemeList.Add(scheme);
                            }
                        }
                    }
                }
            }

            return schemeList;
        }
    }
}
