/*
 * Maps a ceased platform line back to its harness occurrence by its stored harness GUID only; any
 * other line, or one without a GUID, gives null.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.PlatformCore.DataModels;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform.Finders
{
   internal class RemovedObjectFinder : OccurrenceFinder
   {
      public RemovedObjectFinder(FlexDesigner org, PlatformDataSearcher searcher) : base(org, searcher) { }

      public override BaseOccurrence FindOccurrence(BaseLine dataModel)
      {
         var deletedLine = dataModel as CeasedLine;

         if (deletedLine == null || deletedLine.HarnessGuid.IsNullOrEmpty())
            return null;

         return GetOccurrenceByHarnessGuid<BaseOccurrence>(deletedLine.HarnessGuid);
      }
   }
}
