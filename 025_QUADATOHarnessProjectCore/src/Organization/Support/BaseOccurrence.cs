/*
 * Extends the sorted occurrence tree with extra child collections (coordinate systems, dimensions
 * and control points) and folds each one into the flattened enumeration, removal and disposal
 * inherited from SortedOccurrences. Each override puts its own items before the base result, drops
 * nulls and removes duplicates with Distinct. Removal clears the subclass's own list first and
 * then delegates to the base. Dispose runs the base first and then drops the list reference. The
 * file also adds list helpers that remove or project occurrences, and a cloneable, serializable
 * string-to-float dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Organization.Support
{
    public abstract class SortedOccurrencesCS : SortedOccurrences
    {
        /// <summary>
        /// If it is a cable splice or similar occ, it will have subordinated CS occs
        /// </summary>
        public List<Occurrences.Designer.OccCoordinateSystemBase> CoordinateSystems { get; set; }

        /// <summary>
        /// DOD style, no setter!
        /// </summary>

        public override IEnumerable<Occurrences.BaseOccurrence> AllOccurrencesButMainSubordered
        {
            get
            {
                // Coordinate systems come first in the sequence, and Distinct ensures that an
                // occurrence also yielded by the base enumeration appears only once.
                return Enumerable.Concat(CoordinateSystems.EmptyIfNull(),
                    base.AllOccurrencesButMainSubordered)
                    .WhereNotNull()
                    .Distinct();
            }
        }

        public override void RemoveOccurrenceRec(Occurrences.BaseOccurrence occ2remove)
        {
            // The as-cast turns any occurrence that is not a coordinate system into null before it
            // reaches RemoveSafe, and the base removal runs in every case.
            CoordinateSystems.RemoveSafe(occ2remove as Occurrences.Designer.OccCoordinateSystemBase);
            base.RemoveOccurrenceRec(occ2remove);
        }

        public override void Dispose(bool disposeOccs)
        {
            base.Dispose(disposeOccs);
            // The reference is dropped only after the base disposal has finished.
            CoordinateSystems = null;
        }
    }

    public abstract class SortedOccurrencesDim : SortedOccurrences
    {
        /// <summary>
        /// If it is dimensional occ, it will have dimensions attached, which may contain non-manipulative occs
        /// </summary>
        public List<SortedOccurrences> Dimensions { get; set; }
        public override IEnumerable<Occurrences.BaseOccurrence> AllOccurrencesButMainSubordered
        {
            get
            {
                // SelectMany flattens each dimension's AllOccurrences, so a dimension contributes
                // its whole subtree and not just its main occurrence.
                return Enumerable.Concat(Dimensions.EmptyIfNull().SelectMany(ad => ad.AllOccurrences),
                   base.AllOccurrencesButMainSubordered)
                   .WhereNotNull()
                   .Distinct();
            }
        }

        public override void RemoveOccurrenceRec(Occurrences.BaseOccurrence occ2remove)
        {
            // The static overload on SortedOccurrences handles removal across the dimension list
            // before the base removal runs.
            SortedOccurrences.RemoveOccurrenceRec(Dimensions, occ2remove);
            base.RemoveOccurrenceRec(occ2remove);
        }

        public override void Dispose(bool disposeOccs)
        {
            base.Dispose(disposeOccs);
            Dimensions = null;
        }
    }

    public class SortedOccsControlPath : SortedOccurrencesDim
    {
        public Occurrences.Designer.OccControlPath ControlPath
        {
            get
            {
                // This is null when the main occurrence is not an OccControlPath.
                return Occurrence as Occurrences.Designer.OccControlPath;
            }
        }

        /// <summary>
        /// z.B. fuer projected control points des ControlPath
        /// </summary>
        public List<SortedOccurrences> ControlPoints { get; set; }

        /// <summary>
        /// Replaces pointOld with pointNew in this path's ControlPoints and then repeats the
        /// replacement in every subordinate control path, so the whole subtree refers to the new
        /// point.
        /// </summary>
        public void ReplaceControlPointRec(SortedOccsControlPoint pointOld, SortedOccsControlPoint pointNew)
        {
            // An existing entry is found by occurrence ID, and nothing changes here when
            // ControlPoints is null or holds no match.
            if ((ControlPoints != null) && (ControlPoints.Any(o => o.Occurrence.ID == pointOld.Occurrence.ID)))
            {
                // The new point is appended at the end rather than at the old point's index, so
                // the list order changes.
                ControlPoints.Add(pointNew);
                // Removal matches entries by occurrence reference, not by the ID used in the check
                // above.
                ControlPoints.RemoveOcc(pointOld.Occurrence);
            }
            // Only subordinates of type SortedOccsControlPath are visited, and the recursion is
            // skipped when Subordered is null.
            Subordered?.OfType<SortedOccsControlPath>().ForEach(sub =>
            {
                sub.ReplaceControlPointRec(pointOld, pointNew);
            });
        }

        public override IEnumerable<Occurrences.BaseOccurrence> AllOccurrencesButMainSubordered
        {
            get
            {
                return Enumerable.Concat(ControlPoints.EmptyIfNull().SelectMany(cp => cp.AllOccurrences),
                  base.AllOccurrencesButMainSubordered)
                  .WhereNotNull()
                  .Distinct();
            }
        }

        public override IEnumerable<Occurrences.BaseOccurrence> AllAttachedParts
        {
            get
            {
                // Base parts come first, followed by each control point's attached parts, and no
                // Distinct is applied here, so duplicates are kept.
                return Enumerable.Concat(base.AllAttachedParts, ControlPoints.EmptyIfNull().SelectMany(cp => cp.AllAttachedParts));
            }
        }

        public override void RemoveOccurrenceRec(Occurrences.BaseOccurrence occ2remove)
        {
            SortedOccurrences.RemoveOccurrenceRec(ControlPoints, occ2remove);
            base.RemoveOccurrenceRec(occ2remove);
        }

        public override void Dispose(bool disposeOccs)
        {
            base.Dispose(disposeOccs);
            ControlPoints = null;
        }
    }

    public static class SortedOccurrencesExtension
    {
        public static void RemoveOcc<T>(this List<T> list, Occurrences.BaseOccurrence occ) where T : SortedOccurrences
        {
            if (list == null)
                return;
            // The cast to object forces reference equality and bypasses any overloaded ==
            // operator, and RemoveAll removes every matching entry, not just the first.
            list.RemoveAll(so => (object)so.Occurrence == occ);
        }

        public static IEnumerable<Occurrences.BaseOccurrence> GetOccs<T>(this IEnumerable<T> sortedList) where T : SortedOccurrences
        {
            return GetOccs<T, Occurrences.BaseOccurrence>(sortedList);
        }

        public static IEnumerable<TOut> GetOccs<T, TOut>(this IEnumerable<T> sortedList) where T : SortedOccurrences where TOut : Occurrences.BaseOccurrence
        {
            // Entries whose occurrence is not a TOut become null through the as-cast and are then
            // filtered out.
            return sortedList.EmptyIfNull().Select(so => so.Occurrence as TOut).WhereNotNull();
        }

        public static IEnumerable<SortedOccurrences> WhereOccIs<T>(this System.Collections.IEnumerable sortedList) where T : Occurrences.BaseOccurrence
        {
            // A null input is replaced with an empty array, items that are not SortedOccurrences
            // are skipped, and only those whose occurrence is a T are kept.
            return (sortedList ?? new object[0]).OfType<SortedOccurrences>().Where(so => so.Occurrence is T);
        }
    }


    [Serializable]
    public class StringAngleDictionary : Dictionary<string, float>, ICloneable
    {
        public StringAngleDictionary()
        {
        }

        /// <summary>
        /// This serialization constructor lets the base dictionary restore its entries when a
        /// serialized instance is read back.
        /// </summary>
        protected StringAngleDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Copies the entries one by one into a new instance, and because keys are strings and
        /// values are floats the copy shares no mutable entries with the source.
        /// </summary>
        public object Clone()
        {
            StringAngleDictionary sad = new StringAngleDictionary();
            foreach (KeyValuePair<string, float> kvp in this)
            {
                sad.Add(kvp.Key, kvp.Value);
            }

            return sad;
        }
    }

}
