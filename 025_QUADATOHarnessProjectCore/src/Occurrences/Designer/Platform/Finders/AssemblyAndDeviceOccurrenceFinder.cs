/*
 * Resolves a platform data line to its occurrence by searching assembly occurrences first and then
 * device occurrences. Both lists come from the shared searcher.
 */
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform.Finders
{
    internal class AssemblyAndDeviceOccurrenceFinder : OccurrenceFinder
    {
        public AssemblyAndDeviceOccurrenceFinder(FlexDesigner org, PlatformDataSearcher searcher) : base(org, searcher)
        {
        }

        public override BaseOccurrence FindOccurrence(BaseLine dataModel)
        {
            // Lines that do not carry a platform identity cannot be matched, so they yield null.
            if (!(dataModel is IPlatformIdentifiable platformData))
                return null;

            BaseOccurrence occ = GetOccurrenceByPlatformObject<OccAssembly>(platformData, _searcher.GetOccurrences<OccAssembly>());
            // An assembly match wins, and devices are only searched when no assembly matches.
            return occ ?? GetOccurrenceByPlatformObject<OccDevice>(platformData, _searcher.GetOccurrences<OccDevice>());
        }
    }
}
