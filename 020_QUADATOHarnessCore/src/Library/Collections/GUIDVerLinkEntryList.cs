/*
 * Holds serializable link entries and can present them with identical unit-less entries merged.
 * The grouping works on a copy, so the list itself never changes. Clone returns a list of newly
 * constructed entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Core.Library.Collections
{
  [Serializable, SerializedClass("gvlinkentrylst")]
  public class GUIDVerLinkEntryList : List<GUIDVerLinkEntry>
  {
    public GUIDVerLinkEntryList()
    {
    }

    public GUIDVerLinkEntryList(IEnumerable<GUIDVerLinkEntry> items)
        : base(items.EmptyIfNull())
    {
    }

    /// <summary>
    /// Works from the end of a temporary copy toward the front, so results come out in reverse
    /// order. Entries with a unit other than -1 pass through unchanged. A unit-less entry with no
    /// EqualsSpecial match besides itself also passes through. Otherwise, all of its matches
    /// collapse into one summed entry.
    /// </summary>
    public IEnumerable<GUIDVerLinkEntry> IteratorGrouped
    {
      get
      {
        var tmpItems = new List<GUIDVerLinkEntry>(this);

        while (tmpItems.Any())
        {
          var entry = tmpItems.Last();
          if (entry.Unit != -1)
          {
            tmpItems.RemoveAt(tmpItems.Count - 1); // remove from tmp list
            yield return entry;
            continue;
          }

          var sameEntries = tmpItems.Where(it => it.EqualsSpecial(entry, true, false, false, false)).ToList();

          if (sameEntries.Count == 1)
          {
            tmpItems.RemoveAt(tmpItems.Count - 1); // remove from tmp list
            yield return entry;
            continue;
          }

          // The merged entry keeps unit -1 and sums Count_Unit over the matches. For example,
          // three matches with counts 2, 3 and 5 produce a single entry with 10.
          var newEntry = new GUIDVerLinkEntry(entry.GuidVer, entry.PartName, entry.Variant, entry.Category, entry.Type, 0, -1, entry.Placement)
          {

            Count_Unit = sameEntries.Sum(ent => ent.Count_Unit)
          };

          // Removing every match, not just the last item, stops those entries from being merged or
          // yielded again in later passes.
          tmpItems.RemoveAll(it => sameEntries.Contains(it)); // remove from tmp list
          yield return newEntry;
        }
      }

    }

    public GUIDVerLinkEntryList Clone()
    {
      // Each entry is rebuilt through its constructor, so changes to entries in the clone do not
      // reach entries in this list.
      var retVal = new GUIDVerLinkEntryList();
      foreach (var entry in this)
      {
        retVal.Add(new GUIDVerLinkEntry(entry.GUID, entry.PartName, entry.Variant, entry.Version, entry.Category, entry.Type, entry.Count_Unit, entry.Unit, entry.Placement));
      }
      return retVal;
    }
  }
}
