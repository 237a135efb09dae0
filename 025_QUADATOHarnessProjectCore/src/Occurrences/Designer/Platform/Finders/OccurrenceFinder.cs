/*
 * Base for finders that map a platform data line to a harness occurrence. It holds the designer
 * organizer and the shared searcher, which subclasses also use to resolve related lines.
 * GetOccurrenceByPlatformObject tries harness GUID, full object id, P8 full DT and then P8 name,
 * and returns the first hit.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.PlatformCore.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform.Finders
{
   internal abstract class OccurrenceFinder
   {
      protected readonly FlexDesigner _org;
      protected readonly PlatformDataSearcher _searcher;

      public abstract BaseOccurrence FindOccurrence(PlatformCore.DataModels.BaseLine dataModel);

      protected OccurrenceFinder(FlexDesigner org, PlatformDataSearcher searcher)
      {
         _org = org;
         _searcher = searcher;
      }

      protected T GetOccurrenceByHarnessGuid<T>(string harnessId) where T : BaseOccurrence
      {
         // A null or empty id returns null without a lookup; an occurrence of another type also
         // gives null through the as cast.
         if (string.IsNullOrEmpty(harnessId))
            return null;

         return _org.GetOccurrenceByID(harnessId) as T;
      }

      protected T GetOccurrenceByPlatformObject<T>(IPlatformIdentifiable platformObject, IEnumerable<T> occs) where T : BaseOccurrence
      {
         // The sequence is materialized once, so the three filters below do not enumerate it
         // again.
         IList<T> connectors = occs as IList<T> ?? occs.ToList();

         // The GUID lookup asks the whole organizer, not just occs, so it can return an occurrence
         // outside the supplied list.
         var occ = GetOccurrenceByHarnessGuid<T>(platformObject.HarnessProDGuid);

         if (occ != null)
            return occ;

         occ = connectors.FilterOccurrenceByFullObjectId(platformObject.FullObjectId);

         if (occ != null)
            return occ;

         occ = connectors.FilterOccurrenceByP8FullDt(platformObject.FullDt)?.FirstOrDefault();

         if (occ != null)
            return occ;

         return connectors.FilterOccurrenceByP8Name(platformObject)?.FirstOrDefault();
      }
   }
}
