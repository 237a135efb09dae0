/*
 * A generic finder that resolves any platform-identifiable line against every occurrence of type T
 * from the searcher, using the base class's GUID, object id, DT and name chain.
 */
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform.Finders
{
   internal class SimpleOccurrenceFinder<T> : OccurrenceFinder where T : BaseOccurrence
   {
      public SimpleOccurrenceFinder(FlexDesigner org, PlatformDataSearcher searcher) : base(org, searcher) { }

      public override BaseOccurrence FindOccurrence(BaseLine dataModel)
      {
         var obj = dataModel as IPlatformIdentifiable;

         if (obj == null)
            return null;

         return GetOccurrenceByPlatformObject(obj, _searcher.GetOccurrences<T>());
      }
   }
}
