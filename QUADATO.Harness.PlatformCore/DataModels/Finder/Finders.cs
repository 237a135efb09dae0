// Finding the platform object and the import-panel line an occurrence stands for
// (017 ConverterBase, PinCarrierConverter, AssemblyConverter).
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.P8Objects;

namespace QUADATO.Harness.PlatformCore.DataModels.Finder
{
    public static class DataFinder<TBase> where TBase : class, IPlatformIdentifiable
    {
        /// <summary>
        /// The datum of type <typeparamref name="T"/> the occurrence stands for: by the occurrence's
        /// platform id, else by the occurrence guid the datum carries. Null when none.
        /// </summary>
        public static T TryGetDatum<T>(IEnumerable<TBase> data, IPlatformIdentifiable occurrence) where T : class, TBase
        {
            if (data == null || occurrence == null)
                return null;
            var candidates = data.OfType<T>().ToList();
            var id = occurrence.FullObjectId;
            if (id != null && id.IsValid)
            {
                var byId = candidates.FirstOrDefault(d => d.FullObjectId == id);
                if (byId != null)
                    return byId;
            }
            return string.IsNullOrEmpty(occurrence.HarnessProDGuid)
                ? null
                : candidates.FirstOrDefault(d => d.HarnessProDGuid == occurrence.HarnessProDGuid);
        }
    }

    public static class DataModelSearcher
    {
        /// <summary>
        /// The line (of type <typeparamref name="TLine"/>) that shows the datum; null when none.
        /// </summary>
        public static TLine TryGetLine<TLine>(IEnumerable<BaseLine> lines, P8ObjectBase datum) where TLine : ObjectLine
        {
            if (lines == null || datum == null)
                return null;
            var all = lines.SelectMany(l => new[] { l }.Concat(l.GetChildrenLinesRecursive())).OfType<TLine>().ToList();
            return all.FirstOrDefault(l => ReferenceEquals(l.P8DataObject, datum))
                   ?? (datum.FullObjectId != null && datum.FullObjectId.IsValid ? all.FirstOrDefault(l => l.FullObjectId == datum.FullObjectId) : null);
        }
    }
}
