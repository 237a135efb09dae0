/*
 * Pairs the sub cable units that existed before an update with those that exist after it, so that
 * matched units can reuse their old layout and the remaining new units count as newly added. The
 * constructor copies both sequences and runs the matching at once; the results are then exposed
 * read-only. Matching tries three comparators from strictest to loosest: both main node IDs equal,
 * then either main node ID or name equal, then a shared control point or connectable occurrence
 * with pins excluded. Each pass sees only the units left unmatched by earlier passes, and every
 * match removes both units, so each old and each new unit is paired at most once.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph;
using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public class OldAndNewSubCableUnits
    {
        /// <summary>
        /// Snapshots taken by the constructor. Old units that end up unmatched are not kept in any
        /// separate list.
        /// </summary>
        private List<SubCableUnit> _allSubCableUnitsAfterUpdate;
        private List<SubCableUnit> _allSubCableUnitsBeforeUpdate;
        private List<SubCableUnit> _newlyAddedSubCableUnits;
        private List<MatchingOldAndNewSubCableUnit> _matchingOldAndNewSubCableUnits;

        public OldAndNewSubCableUnits(
            IEnumerable<SubCableUnit> oldSubCableUnits, 
            IEnumerable<SubCableUnit> currentSubCableUnits, 
            FlexCableDrawing cableDrawing)
        {
            _allSubCableUnitsBeforeUpdate = oldSubCableUnits.ToList();
            _allSubCableUnitsAfterUpdate = currentSubCableUnits.ToList();

            _newlyAddedSubCableUnits = new List<SubCableUnit>();
            _matchingOldAndNewSubCableUnits = new List<MatchingOldAndNewSubCableUnit>();

            FindNewAndMatchSurvivingSubcableUnits(_allSubCableUnitsBeforeUpdate, _allSubCableUnitsAfterUpdate,
                cableDrawing);
        }

        /// <summary>
        /// Both loops run backwards, so the RemoveAt calls never shift an index that is still to be
        /// visited. After a match, break moves on to the next new unit, and index i-1 is still
        /// valid. Matching is greedy: the first old unit from the end of the list that satisfies
        /// the current comparator is taken, even if a later pass would have found a better one.
        /// </summary>
        private void FindNewAndMatchSurvivingSubcableUnits(IEnumerable<SubCableUnit> oldSubCableUnits,
            IEnumerable<SubCableUnit> actualSubCableUnits, FlexCableDrawing cableDrawing)
        {
            List<SubCableUnit> oldSubCableUnitsRest = oldSubCableUnits.ToList();
            List<SubCableUnit> actualSubCableUnitsRest = actualSubCableUnits.ToList();

            // Order matters, because a unit claimed by a strict comparator is no longer available
            // to a looser one.
            Func<SubCableUnit, SubCableUnit, bool>[] subCableUnitComparator = new Func<SubCableUnit, SubCableUnit, bool>[]
            {
                IsTheSameSubcableUnit,
                IsProbablyTheSameSubcableUnit,
                IsLikelyTheSameSubCableUnit
            };

            foreach (Func<SubCableUnit, SubCableUnit, bool> subCableUnitsEqualityFunctions in subCableUnitComparator)
            {
                for (int i = actualSubCableUnitsRest.Count - 1; i >= 0; i--)
                {
                    SubCableUnit actualSubCableUnit = actualSubCableUnitsRest[i];

                    for (int j = oldSubCableUnitsRest.Count - 1; j >= 0; j--)
                    {
                        SubCableUnit oldSubCableUnit = oldSubCableUnitsRest[j];

                        if (subCableUnitsEqualityFunctions(actualSubCableUnit, oldSubCableUnit))
                        {
                            MatchingOldAndNewSubCableUnit matchingOldAndNewSubCableUnit =
                                new MatchingOldAndNewSubCableUnit()
                                {
                                    OldSubCableUnit = oldSubCableUnitsRest[j],
                                    NewSubCableUnit = actualSubCableUnit
                                };
                            // Carries the old unit's manual main edge direction over, so the new
                            // layout can respect it.
                            matchingOldAndNewSubCableUnit.NewSubCableUnit.OldMainEdgeOverriddenDirection =
                                matchingOldAndNewSubCableUnit.OldSubCableUnit.OldMainEdgeOverriddenDirection;
                            // The new unit gets a freshly built layout graph from its current
                            // occurrences, replacing any graph it had before.
                            matchingOldAndNewSubCableUnit.NewSubCableUnit.LayoutGraph =
                                CuLayoutGraph.CreateLayoutGraph(
                                    matchingOldAndNewSubCableUnit.NewSubCableUnit.Occurrences(cableDrawing),
                                    matchingOldAndNewSubCableUnit.NewSubCableUnit.CableUnitId, true);
                            _matchingOldAndNewSubCableUnits.Add(matchingOldAndNewSubCableUnit);

                            oldSubCableUnitsRest.RemoveAt(j);
                            actualSubCableUnitsRest.RemoveAt(i);

                            break;
                        }
                    }
                }
            }

            // Whatever survives all three passes is treated as newly added; the list object itself
            // is reused.
            _newlyAddedSubCableUnits = actualSubCableUnitsRest;
        }

        /// <summary>
        /// True only when both left and both right main node IDs are non-null and equal. A missing
        /// stored layout on either unit yields nulls and therefore false.
        /// </summary>
        private bool IsTheSameSubcableUnit(SubCableUnit scu1, SubCableUnit scu2)
        {
            string leftMainNodeIdScu1 = scu1?.StoredLayout?.LeftMainNodeId;
            string rightMainNodeScu1 = scu1?.StoredLayout?.RightMainNodeId;

            string leftMainNodeIdScu2 = scu2?.StoredLayout?.LeftMainNodeId;
            string rightMainNodeScu2 = scu2?.StoredLayout?.RightMainNodeId;

            if (leftMainNodeIdScu1 != null && leftMainNodeIdScu1 == leftMainNodeIdScu2 &&
                rightMainNodeScu1 != null && rightMainNodeScu1 == rightMainNodeScu2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Needs both stored layouts. One matching main node on either side, by ID first and then
        /// by name, is enough. Null IDs or names never count as a match.
        /// </summary>
        private bool IsProbablyTheSameSubcableUnit(SubCableUnit scu1, SubCableUnit scu2)
        {
            SubCableUnitLayout layoutScu1 = scu1?.StoredLayout;
            SubCableUnitLayout layoutScu2 = scu2?.StoredLayout;

            if (layoutScu1 != null && layoutScu2 != null)
            {
                string leftMainNodeIdScu1 = layoutScu1.LeftMainNodeId;
                string rightMainNodeIdScu1 = layoutScu1.RightMainNodeId;

                string leftMainNodeIdScu2 = layoutScu2.LeftMainNodeId;
                string rightMainNodeIdScu2 = layoutScu2.RightMainNodeId;

                if ((leftMainNodeIdScu1 != null && leftMainNodeIdScu1 == leftMainNodeIdScu2) ||
                    (rightMainNodeIdScu1 != null && rightMainNodeIdScu1 == rightMainNodeIdScu2))
                {
                    return true;
                }

                if((layoutScu1.LeftMainNodeName != null && layoutScu1.LeftMainNodeName == layoutScu2.LeftMainNodeName) ||
                   (layoutScu1.RightMainNodeName != null && layoutScu1.RightMainNodeName == layoutScu2.RightMainNodeName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Matches when the two units share at least one control point or connectable object
        /// occurrence ID, with pins and their subtypes removed first. For example, {C1, P1} and
        /// {C1, X2}, where P1 is a pin, share C1 and so match.
        /// </summary>
        private bool IsLikelyTheSameSubCableUnit(SubCableUnit scu1, SubCableUnit scu2)
        {
            Type[] typesToAdd =
                new[] { typeof(OccCControlPoint), typeof(OccCConnectableObject) };
            Type typeToRemove = typeof(OccCPin);

            HashSet<string> occIdsScu1 = GetSubCableUnitOccurrences(scu1, typesToAdd, Enumerable.Repeat(typeToRemove, 1));
            HashSet<string> occIdsScu2 = GetSubCableUnitOccurrences(scu2, typesToAdd, Enumerable.Repeat(typeToRemove, 1));

            // Mutates occIdsScu1, which is safe here because it is a new set built only for this
            // comparison.
            occIdsScu1.IntersectWith(occIdsScu2);
            return occIdsScu1.Any();
        }

        /// <summary>
        /// Creates a <see cref="HashSet{T}"/> containing all ids of occurrences which are members of a given <see cref="SubCableUnit"/> <paramref name="scu"/>.<br></br>
        /// Occurrences of types <paramref name="occurrencesToAdd"/> and <paramref name="occurrencesToRemove"/> are added and removed respecively.
        /// Types inheriting from added/removed types are added/removed aswell.
        /// </summary>
        /// <param name="scu">The <see cref="SubCableUnit"/> to get occurrences from.</param>
        /// <param name="occurrencesToAdd">Specify <see cref="Type"/> of occurrences which you want to include in the result set.</param>
        /// <param name="occurrencesToRemove">Specify <see cref="Type"/> of occurrences which you want to exclude from the result set.</param>
        private HashSet<string> GetSubCableUnitOccurrences(SubCableUnit scu, IEnumerable<Type> occurrencesToAdd,
            IEnumerable<Type> occurrencesToRemove)
        {
            // Union removes duplicates across the added types. The removal pass then filters the
            // combined IDs by their type in the same unit.
            IEnumerable<string> elements = Enumerable.Empty<string>();

            foreach (Type occToAdd in occurrencesToAdd)
            {
                elements = elements.Union(GetOccurrencesOfGivenType(scu, occToAdd));
            }

            foreach (Type occToRemove in occurrencesToRemove)
            {
                elements = RemoveOccurrencesOfGivenType(elements, scu, occToRemove);
            }

            return elements.ToHashSet();
        }

        /// <summary>
        /// Creates a <see cref="HashSet{T}"/> containing occurrences' ids which members of given type 
        /// or any type derived from this given type of a given <see cref="SubCableUnit"/> <paramref name="scu"/>.
        /// </summary>
        /// <param name="scu">The <see cref="SubCableUnit"/> to get occurrences from.</param>
        /// <param name="occurrenceType"><see cref="Type"/> of occurrences to extract.</param>
        private HashSet<string> GetOccurrencesOfGivenType(SubCableUnit scu, Type occurrenceType)
        {
            // IDs for which GetOccurrenceType returns null fail the pattern match and are left
            // out.
            return scu.OccurrencesIDs
                .Where(id => scu.GetOccurrenceType(id) is Type occType && occurrenceType.IsAssignableFrom(occType))
                .ToHashSet();
        }

        /// <summary>
        /// Creates a <see cref="HashSet{T}"/> containing the given occurrences' ids without those whose occurrence
        /// in a given <see cref="SubCableUnit"/> <paramref name="scu"/> is of given type or any type derived from it.
        /// </summary>
        /// <param name="occIDs">Id's of occurrences to remove occurrences from.</param>
        /// <param name="scu">The <see cref="SubCableUnit"/> to get occurrences from.</param>
        /// <param name="occurrenceType"><see cref="Type"/> of occurrences to remove.</param>
        private HashSet<string> RemoveOccurrencesOfGivenType(IEnumerable<string> occIDs,
            SubCableUnit scu, Type occurrenceType)
        {
            // IDs whose type is null fail the pattern match and are therefore kept.
            return occIDs
                .WhereNot(id => scu.GetOccurrenceType(id) is Type occType && occurrenceType.IsAssignableFrom(occType))
                .ToHashSet();
        }

        /// <summary>
        /// Read-only wrappers over the internal lists, filled once in the constructor.
        /// </summary>
        public IReadOnlyList<SubCableUnit> NewlyAddedSubCableUnits => _newlyAddedSubCableUnits.AsReadOnly();
        public IReadOnlyList<MatchingOldAndNewSubCableUnit> MatchingOldAndNewSubCableUnits => 
            _matchingOldAndNewSubCableUnits.AsReadOnly();
    }

    /// <summary>
    /// Plain pair of units judged to be the same before and after the update; both fields are set
    /// together when a match is found.
    /// </summary>
    public class MatchingOldAndNewSubCableUnit
    {
        public SubCableUnit NewSubCableUnit;
        public SubCableUnit OldSubCableUnit;
    }
}
