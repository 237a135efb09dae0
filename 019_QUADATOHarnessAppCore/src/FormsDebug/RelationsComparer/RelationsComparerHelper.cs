using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.AppCore.FormsDebug.RelationsComparer
{
    /// <summary>
    /// Couple of static methods to compute relations data
    /// </summary>
    public static class RelationsComparerHelper
    {
        #region Relations extraction

        /// <summary>
        /// Makes one entry per parent/child pair of IDs in the organizer.
        /// </summary>
        public static List<RelationSerialized> CreateRelations(FlexBaseOrganizer organizer)
        {
            var rels = new List<RelationSerialized>();
            var couples = new List<Tuple<string, string>>();
            foreach (var occ in organizer.GetOrganizerOccurrences())
            {
                foreach (var slave in occ.Children)
                {
                    // Skips a pair already seen so a child listed twice under the same parent is
                    // saved once; the lookup is linear, so the whole pass grows with the square of
                    // the pair count.
                    if (!couples.Any((item => item.Item1 == occ.ID && item.Item2 == slave.ID)))
                    {
                        couples.Add(new Tuple<string, string>(occ.ID, slave.ID));
                        var cr = new RelationSerialized(occ, slave);
                        rels.Add(cr);
                    }
                }
            }
            return rels;
        }

        /// <summary>
        /// Save the whole organizer in a txt file just like this one so that two organizers of different ID can be compared
        /// </summary>
        /// <param name="organizer"></param>
        /// <param name="fileName"></param>
        public static void SaveOrganizer(FlexBaseOrganizer organizer, string fileName)
        {
            // One relation per line, so ReadRelations can parse each line on its own.
            var cables = CreateRelations(organizer).Select(rel => rel.SerializationString).ToList();
            File.WriteAllLines(fileName, cables);
        }

        /// <summary>
        /// Read the relations saved in a txt file; lines that cannot be parsed are skipped, null is returned if the file cannot be read
        /// </summary>
        /// <param name="fileName"></param>
        public static List<RelationSerialized> ReadRelations(string fileName)
        {
            try
            {
                List<RelationSerialized> cables = new List<RelationSerialized>();
                foreach (var line in File.ReadAllLines(fileName))
                {
                    try
                    {
                        var cableS = new RelationSerialized(line);
                        cables.Add(cableS);
                    }
                    catch (ArgumentException)
                    {
                    }
                }

                return cables;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region FileCOmparaison
        
        /// <summary>
        /// Returns relations of <paramref name="list1" /> that are also present in <paramref name="list2" /> .
        /// </summary>
        /// <param name="list1">The reference list.</param>
        /// <param name="list2">The list to compare with the reference one.</param>
        /// <returns></returns>
        public static List<RelationSerialized> Intersection(List<RelationSerialized> list1, List<RelationSerialized> list2)
        {
            // Matches by names only, so lists from organizers with different IDs can be compared;
            // duplicates in list1 are all kept.
            return list1.Where(item1 => list2.Any(item2 => item1.IsSameAs(item2, OccurrenceComparison.Name))).ToList();
        }

        /// <summary>
        /// Returns the relations in <paramref name="reference" /> that are not in <paramref name="other" />
        /// </summary>
        /// <param name="reference">The reference list.</param>
        /// <param name="other">The list to compare with the reference one.</param>
        /// <returns></returns>
        public static List<RelationSerialized> NotInOther(List<RelationSerialized> reference, List<RelationSerialized> other)
        {
            // Also by name only; every pairwise check is run, so the cost is the product of the
            // two list sizes.
            return reference.Where(item1 => !other.Any(item2 => item1.IsSameAs(item2, OccurrenceComparison.Name))).ToList();
        }
        #endregion
    }
}
