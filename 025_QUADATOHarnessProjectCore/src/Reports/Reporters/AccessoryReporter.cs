/*
 * Turns a flat accessory report into a list grouped under the occurrences each accessory belongs
 * to. CreateRepEntry registers bundles, terminal strips, cable units and harnesses in _libPartList
 * without producing rows, so they can serve as masters. Once the base report is built,
 * HandleFinishedReport indexes every _libPartList occurrence by ID and repeatedly feeds the
 * remaining entries to AccessoryReportHierarchy. For each entry, the hierarchy asks
 * AccessoryMastersFinder for its chain of masters, nests the entry under the matching item, and
 * stamps PartOf and PartOfID on it. The tree is then flattened depth-first into the returned list,
 * with the top-level rows marked as headers.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports.Formaters;
using QUADATO.Harness.ProjectCore.Tools;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace QUADATO.Harness.ProjectCore.Reports.Reporters
{
    [Serializable]
    [SerializedClass("accessoryreporter")]
    [ExposeReport(true)]
    public class AccessoryReporter : FlatReporterBase
    {
        #region Constructor

        public AccessoryReporter()
            : base()
        {
            // Switches off the BOM filter and registers the occurrence types and flags that bring
            // bundles, twists, terminal strips, cable units and harnesses into the filter's scope
            // for this reporter.
            _repFilter.InBomFilter = false;
            _repFilter.FilteredTypes.AddRange(
                new List<Type>()
                    {
                        typeof(OccBundle), typeof(OccTwist), typeof(OccTerminalStrip), typeof(OccCableUnit), typeof(OccHarness)
                    }
                );
            _repFilter.IncludeCableUnitsOccs = true;
            _repFilter.IncludeHarnessOccs = true;
        }

        #endregion // Constructor

        #region Fields

        /// <summary>
        /// Same key as the SerializedClass attribute, and returned by ReporterTypeName.
        /// </summary>
        public static readonly string TypeName = "accessoryreporter";

        private static readonly HashSet<Type> ChildrenTypes = new HashSet<Type>()
        {
            typeof(OccCustomAttachedPartEC),
            typeof(OccCustomAttachedPart),
            typeof(OccWireTerminal),
            typeof(OccWireTerminalEC)
        };

        #endregion // Fields

        #region Nested types

        /// <summary>
        /// Resolves an accessory to its masters, nearest first and outermost last, and caches the
        /// result per accessory ID for the life of the finder.
        /// </summary>
        private class AccessoryMastersFinder
        {
            /// <summary>
            /// One shared read-only empty result, cached for every accessory that has no direct
            /// master.
            /// </summary>
            private static readonly IReadOnlyList<BaseOccurrence> _emptyOccurrenceList = new List<BaseOccurrence>().ToReadOnlyList();
            private Dictionary<string, IReadOnlyList<BaseOccurrence>> _cache;

            public AccessoryMastersFinder()
            {
                _cache = new Dictionary<string, IReadOnlyList<BaseOccurrence>>();
            }

            /// <summary>
            /// The returned list is ordered from the direct master outward, so masters[0] is the
            /// immediate owner and Last() is the top of the chain. Because results are cached by
            /// ID, a second call for the same accessory returns the first answer even if
            /// occurrencesInReportSet differs.
            /// </summary>
            public IReadOnlyList<BaseOccurrence> GetMasters(BaseOccurrence accessoryOcc, HashSet<BaseOccurrence> occurrencesInReportSet)
            {
                if(_cache.TryGetValue(accessoryOcc.ID, out var masters))
                {
                    return masters;
                }
                var mastersList = new List<BaseOccurrence>();
                // A null here means the accessory has no master at all, and it is reported at top
                // level.
                var master = accessoryOcc.GetAccessoryMaster();
                if(master == null)
                {
                    _cache[accessoryOcc.ID] = _emptyOccurrenceList;
                    return _emptyOccurrenceList;
                }
                //Quick fix for wires that have been ends assigned to shieldwires
                if (accessoryOcc is OccWireTerminal && master.Parents.Any(item=>item is OccCablesShieldGraphCond))
                {
                    // Only rewrites the master when both a shield graph and a control point sit
                    // among its parents. The control point decides which outer point of the shield
                    // wire becomes the master; if the shield wire is null, the original master is
                    // kept.
                    var shieldGraph = master.Parents.OfType<OccCablesShieldGraphCond>().FirstOrDefault();
                    var shieldPoint = master.Parents.OfType<OccControlPoint>().FirstOrDefault();
                    if (shieldGraph != null && shieldPoint != null)
                    {
                        if (shieldGraph.OuterPoint1 == shieldPoint)
                        {
                            master = shieldGraph.ShieldWire?.OuterPoint1 ?? master;
                        }
                        else if (shieldGraph.OuterPoint2 == shieldPoint)
                        {
                            master = shieldGraph.ShieldWire?.OuterPoint2 ?? master;
                        }
                    }
                }

                // Follows GetAccessoryMaster links upward until one returns null, so for a chain
                // terminal → wire → cable, mastersList becomes [wire, cable].
                while(master != null)
                {
                    mastersList.Add(master);
                    master = master.GetAccessoryMaster();
                }
                
                // The direct chain is accepted as is when it ends at a harness, a cable unit, or
                // any occurrence already in the report.
                if(mastersList.Any() && 
                   (mastersList.Last() is OccHarness || mastersList.Last() is OccCableUnit || occurrencesInReportSet.Contains(mastersList.Last())))
                {
                    _cache[accessoryOcc.ID] = mastersList;
                    return mastersList;
                }
               
                //Special case if master is in the same "level" as another wirebasedoccurrenece,
                //usually this scenario we will take cablebase or the other branch as master and not the terminal
                if (mastersList.SingleOrDefaultSafe() is BaseAssemblyOcc occ && !occurrencesInReportSet.Contains(occ)) 
                {
                    // Covers the case described above: a one-element chain whose only member is an
                    // assembly outside the report is returned without searching parents.
                    _cache[accessoryOcc.ID] = mastersList;
                    return mastersList;
                }

                // Otherwise the search climbs the parent graph level by level from the top of the
                // chain, looking for an occurrence the report can group under.
                var currentLevel = new List<BaseOccurrence>(10);
                var occurrencesAlreadyEncountered = new HashSet<BaseOccurrence>();
                currentLevel.AddRange(mastersList.Any() ? mastersList.Last().Parents : accessoryOcc.Parents);

                while (currentLevel.Any())
                {
                    BaseOccurrence finalMaster = null;
                    // When the chain currently ends at a node or pin, a pin in this level is
                    // preferred over connectors. Connection pins are excluded from this
                    // preference.
                    if (mastersList.Last() is OccNode || mastersList.Last() is IOccPin)
                    {
                        var pin = currentLevel.OfType<IOccPin>().FirstOrDefault() as BaseOccurrence;
                        if (pin != null && !(pin is OccConnectionPin))
                        {
                            finalMaster = pin;
                        }
                    }
                    if (finalMaster == null)
                    {
                        // Next choice is the first connector in the level; failing that, the first
                        // report member that is neither a cable unit nor a harness.
                        if(currentLevel.FirstOrDefault(item => item is OccConnector) is OccConnector connector)
                        {
                            finalMaster = connector;
                        }
                        else
                        {
                            finalMaster = currentLevel.FirstOrDefault(item => occurrencesInReportSet.Contains(item) && !(item is OccCableUnit) && !(item is OccHarness));
                        }
                    }
                    

                    // A found master is appended and the climb continues from its parents only.
                    // With no candidate, the search widens to all parents of the whole level.
                    if (finalMaster != null)
                    {
                        mastersList.Add(finalMaster);

                        // Stops early for a wire-like direct master that reaches a forked or flat
                        // cable, so the search goes no higher than that cable.
                        if (IsFinalMaster(accessoryOcc, mastersList, finalMaster))
                        {
                            break;
                        }
                        currentLevel = finalMaster.Parents.ToList(10);
                    }
                    else
                    {
                        currentLevel = currentLevel.SelectMany(item => item.Parents).ToList(10);
                    }
                    // Dropping already-visited occurrences keeps the climb from looping on shared
                    // or cyclic parents, and guarantees the level eventually empties.
                    currentLevel.RemoveWhere(item => occurrencesAlreadyEncountered.Contains(item));
                    occurrencesAlreadyEncountered.AddRange(currentLevel);
                }
                
                // Only occurrences that have their own rows in the report are kept in the chain,
                // which can leave it empty.
                mastersList.RemoveWhere(item => !occurrencesInReportSet.Contains(item));
                _cache[accessoryOcc.ID] = mastersList;
                return mastersList;
            }

            /// <summary>
            /// Looks at masters[0], the direct master, not the most recently added one.
            /// </summary>
            private bool IsFinalMaster(BaseOccurrence accessory, List<BaseOccurrence> masters, BaseOccurrence newMasterCandidate)
            {
                var previousMaster = masters.FirstOrDefault();
                
                if(previousMaster != null)
                {
                    if(previousMaster is OccCablesSubpartGraph || previousMaster is IOccWire)
                    {
                        if(newMasterCandidate is OccCableForked || newMasterCandidate is OccFlatCable)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// A tree node holding one report entry and the entries nested under it.
        /// </summary>
        private class AccessoryReportHierarchyItem
        {
            private List<AccessoryReportHierarchyItem> _accessories;

            /// <summary>
            /// Builds a synthetic header row that carries only a display name in OccName and has no
            /// origin ID, so AddItem never matches it by ID. It is used for the Others category.
            /// </summary>
            protected internal AccessoryReportHierarchyItem(string masterName, FlexReport report) 
            {
                Item = new BaseReportEntry(report, null, string.Empty, string.Empty, OCC_TYPE.UNKNOWN, string.Empty, 0);
                Item.OrigID = null;
                Item.LibID = null;
                Item.LibVersion = 0;
                Item.OrigOcc = string.Empty;
                Item.OrigOccType = OCC_TYPE.bOTHERS_ROW_TABLE;
                Item.Properties.Add("OccName",new Core.Props.Property(UNIT_CLASS.NONE, new Core.Props.ValueHolder(masterName)));

                _accessories = new List<AccessoryReportHierarchyItem>();
            }
            public AccessoryReportHierarchyItem(BaseReportEntry item)
            {
                Item = item;
                _accessories = new List<AccessoryReportHierarchyItem>();
            }
            public void AddAccessory(BaseReportEntry entry)
            {
                _accessories.Add(new AccessoryReportHierarchyItem(entry));
            }
            public BaseReportEntry Item { get; }
            public IReadOnlyList<AccessoryReportHierarchyItem> Accessories { get { return _accessories; } }

            /// <summary>
            /// Assumes Item.Properties has an OccName entry; the header constructor always sets
            /// one.
            /// </summary>
            public override string ToString()
            {
                return Item.Properties["OccName"].ToString();
            }
        }

        /// <summary>
        /// Collects report entries into a tree keyed by origin ID, then flattens it for output.
        /// </summary>
        private class AccessoryReportHierarchy
        {
            private readonly IDictionary<string, BaseOccurrence> _occurrencesInReport;
            private List<AccessoryReportHierarchyItem> _topLevelItems;
            private AccessoryReportHierarchyItem _othersCategory;
            private AccessoryMastersFinder _mastersFinder;

            public AccessoryReportHierarchy(IDictionary<string, BaseOccurrence> occurrencesInReport, FlexReport report)
            {
                _occurrencesInReport = occurrencesInReport;
                _topLevelItems = new List<AccessoryReportHierarchyItem>();
                _mastersFinder = new AccessoryMastersFinder();
                // The Others header takes its text from the LRS lookup, with "Others" as the given
                // fallback.
                _othersCategory = new AccessoryReportHierarchyItem(Singleton<LRS>.Instance["Nailboard", "OthersTableRow", "Others"], report);
            }

            /// <summary>
            /// Runs lazily, so the Others category is added and headers are flagged only when the
            /// result is enumerated. With the flag set, any top-level item without accessories is
            /// dropped, including an entry that found no master.
            /// </summary>
            public IEnumerable<BaseReportEntry> FlattenHierarchy(bool excludeMastersWithoutAccessories)
            {
                _topLevelItems.Add(_othersCategory);
                var itemsWithAccessories = excludeMastersWithoutAccessories ? _topLevelItems.Where(item => item.Accessories.Count > 0) : _topLevelItems;

                foreach (var item in itemsWithAccessories)
                {
                    item.Item.IsHeader = true;
                }

                foreach (var entry in EntriesGrouped(itemsWithAccessories))
                {
                    yield return entry;
                }
            }

            /// <summary>
            /// Depth-first and pre-order: each item is yielded before its accessories, recursively,
            /// so children directly follow their master.
            /// </summary>
            private IEnumerable<BaseReportEntry> EntriesGrouped(IEnumerable<AccessoryReportHierarchyItem> reportItem)
            {
                foreach (var item in reportItem)
                {
                    yield return item.Item;
                    foreach (var accessory in EntriesGrouped(item.Accessories))
                    {
                        yield return accessory;
                    }
                }
            }

            /// <summary>
            /// Returns true when the entry was placed. A false result means its master row is not
            /// in the tree yet, or the entry cannot be placed, and the caller may retry it.
            /// </summary>
            public bool AddItem(BaseReportEntry accReportEntry, HashSet<BaseOccurrence> occurrencesInReportSet)
            {
                // Looks up the entry's occurrence by OrigID in the dictionary built from
                // _libPartList.
                var accOcc = _occurrencesInReport[accReportEntry.OrigID];

                if (accOcc == null)
                {
                    return false;
                }
                // An empty chain makes the entry a top-level item that others can later attach to.
                var masters = _mastersFinder.GetMasters(accOcc, occurrencesInReportSet);
                if (masters.Count == 0)
                {
                    _topLevelItems.Add(new AccessoryReportHierarchyItem(accReportEntry));
                    return true;
                }

                // Placement starts at the top-level item for the outermost master. If there is
                // none and the direct master has no report row, the entry goes under Others.
                var parent = _topLevelItems.FirstOrDefault(item => item.Item.OrigID == masters.Last().ID);
                if(parent == null && masters.Any() && !occurrencesInReportSet.Contains(masters[0]))
                {
                    parent = _othersCategory;
                }
                if (parent != null)
                {
                    // Walks down the tree from the second-outermost master to masters[0], matching
                    // each level by ID. A missing level falls back to a top-level item for the
                    // direct master.
                    for (int i = masters.Count - 2; i >= 0; i--)
                    {
                        parent = parent.Accessories.FirstOrDefault(accessory => accessory.Item.OrigID == masters[i].ID);
                        if (parent == null)
                        {
                            parent = _topLevelItems.FirstOrDefault(item => item.Item.OrigID == masters[0].ID);
                            if (parent == null)
                            {
                                return false;
                            }
                        }
                    }
                    // Joins master names outermost first. For masters [W1, C1, H1] and a separator
                    // "/", the loop builds "H1/C1/W1/" and the Remove call trims it to "H1/C1/W1".
                    var masterNames = new StringBuilder();
                    var separator = StudioSettings.Instance.AccessoryReportPartOfSeparator;

                    for (int i = masters.Count - 1; i >= 0; i--)
                    {
                        masterNames.Append(masters[i].Name).Append(separator);
                    }
                    masterNames.Remove(masterNames.Length - separator.Length, separator.Length);

                    accReportEntry.Properties["PartOf"] = new Core.Props.Property(UNIT_CLASS.NONE, new Core.Props.ValueHolder(masterNames.ToString()));
                    // PartOfID records the direct master, unlike PartOf, which lists the whole
                    // chain.
                    accReportEntry.Properties["PartOfID"] = new Core.Props.Property(UNIT_CLASS.NONE, new Core.Props.ValueHolder(masters.First().ID));

                    parent.AddAccessory(accReportEntry);
                    return true;
                }
                return false;
            }
        }

        #endregion //Nested types

        #region Properties

        public override string ReporterTypeName
        {
            get
            {
                return TypeName;
            }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Gets the default formater for this reporter type. This method should return a reporter in case 
        /// someone wants to create a report of a preexisting reporter type without creating a grid specification
        /// </summary>
        /// <returns></returns>
        public override ReportFormater GetDefaultFormater()
        {
            if (ParentReport == null)
            {
                // Without a parent report the formatter gets an empty entry list.
                return new ReportFormaterAccessories(new List<BaseReportEntry>(), ReportFormater.SortingType.ParentGrouping, true, IsAggregated);
            }
            return new ReportFormaterAccessories(ParentReport.GetAllReportEntries(), ReportFormater.SortingType.ParentGrouping, true, IsAggregated);
        }

        /// <summary>
        /// Uses a fresh finder, so nothing is cached between calls. Returns the outermost master,
        /// or null when none is found.
        /// </summary>
        public BaseOccurrence GetMasters(BaseOccurrence accessory, HashSet<BaseOccurrence> occsInReport)
        {
            var masterFinder = new AccessoryMastersFinder();
            var masters = masterFinder.GetMasters(accessory, occsInReport);

            if (!masters.Any())
            {
                return null;
            }

            return masters.Last();
        }

        /// <summary>
        /// Discards the base ordering and returns only entries that found a place in the accessory
        /// hierarchy. Entries left in resultList are not returned.
        /// </summary>
        protected override List<BaseReportEntry> HandleFinishedReport(List<BaseReportEntry> repEntries)
        {
            var resultList = base.HandleFinishedReport(repEntries);

            // Maps every occurrence registered in _libPartList by ID. ToDictionary throws if two
            // share an ID.
            var occurrencesInReport = _libPartList.Values.SelectMany(occs => occs).ToDictionary(occ => occ.ID, occ => occ);
            var occurrencesInReportSet = occurrencesInReport.Values.ToHashSet(new OccurrenceIDComparer());

            var itemGraph = new AccessoryReportHierarchy(occurrencesInReport, _report);

            // Repeats whole passes while any entry was placed. An accessory whose master is itself
            // an accessory can only attach once that master's entry is in the tree, which may
            // happen later in the same pass or in a later one.
            bool changed = true;
            while (changed)
            {
                changed = false;
                var indexToRemove = new List<int>();
                for (int i = 0; i < resultList.Count; i++)
                {
                    if (itemGraph.AddItem(resultList[i], occurrencesInReportSet))
                    {
                        changed = true;
                        indexToRemove.Add(i);
                    }
                }
                // Removes from the highest index down, so each removal leaves the smaller pending
                // indices valid.
                indexToRemove.Sort();
                for (int i = indexToRemove.Count - 1; i >= 0; i--)
                {
                    resultList.RemoveAt(indexToRemove[i]);
                }
            }
            return itemGraph.FlattenHierarchy(true).ToList();
        }

        /// <summary>
        /// Bundles, terminal strips, cable units and harnesses produce no rows of their own. They
        /// are only recorded so they count as report occurrences when masters are resolved.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(BaseOccurrence occ)
        {
            if (occ is OccBundle || occ is OccTerminalStrip)
            {
                var items = new List<BaseOccurrence>();
                items.Add(occ);
                _libPartList.Add(occ.ID, items);
                return new List<BaseReportEntry>();
            }
            else if (occ is OccCableUnit || occ is OccHarness)
            {
                // Uses the indexer rather than Add, so registering the same cable unit or harness
                // again replaces its list.
                _libPartList[occ.ID] = new List<BaseOccurrence> { occ };
                return new List<BaseReportEntry>();
            }
            return base.CreateRepEntry(occ);
        }

        #endregion // Methods
    }
}
