/*
 * Imports parts, assemblies, materials and patterns from a packed library file into a library
 * provider. The constructor opens the file and readies the upgrade manager, and Import then runs
 * everything in a fixed order. It checks the file version, reads the PART_LIST chunk and sorts its
 * entries into appearances, assemblies and parts. It upgrades parts in memory, fills in link data,
 * imports appearances, then parts with linked parts first, then assemblies, and finally rewrites
 * links in stored parts. Renames, skips and replacements are collected in _changes so that
 * assemblies and parts already in the library can be pointed at the final identities. Results go
 * into two caller-owned lists: one for imported items and one for failures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.StdProviders.MasterData;
using LinkCategory = QUADATO.Harness.Core.LibEntities.Enums.LinkCategory;
using Library = QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.AppCore
{

    /// <summary>
    /// One instance works on one file. The reader opened in the constructor stays open until
    /// Dispose or the finalizer releases it, and Import uses that reader throughout.
    /// </summary>
    public class LibraryPartImporter : IDisposable
    {
        private readonly ILibraryProvider _provider;
        private readonly IFlexReader      _flexReader;
        /// <summary>
        /// Wraps the file reader as an IStorage, so a part's heavy data chunks can be copied out of
        /// the file like any other storage.
        /// </summary>
        private readonly ImportStorage    _importStorage;
        private readonly IDataUpgradeManager _upgradeManager;
        /// <summary>
        /// Holds heavy data for upgraded and created parts in memory. Its storage is the source for
        /// those parts when they are saved, and it is cleared after each assembly.
        /// </summary>
        private readonly IMemoryLibraryProvider _memoryProvider;
        private readonly ImportProgress _progress;

        private bool _disposed;
        /// <summary>
        /// Filled at the start of Import and cleared in its finally block. SavePart tests each
        /// part's category path and type against it.
        /// </summary>
        private CategoryList _categoryList;
        /// <summary>
        /// Records the old identity and the resulting identity of parts that were skipped, renamed,
        /// merged or overwritten. ImportAssemblies uses it to fix assembly links, and
        /// ReestablishLinks uses it to update parts already stored.
        /// </summary>
        private PartLinkChanges _changes;
        /// <summary>
        /// Holds every part name in the library at the start, flagged false, plus each part saved
        /// during this import, flagged true. KeepBoth draws unique names from it, and
        /// ReestablishLinks uses the flag to recognise parts from this session.
        /// </summary>
        private List<(PartNameGuidVerCat partCat, bool importedNew)> _dbParts;
        /// <summary>
        /// One form is reused for every conflict, so a "use for all" answer carries over to later
        /// parts.
        /// </summary>
        private ImportResolveConflictForm _conflictForm;
        private List<Tuple<String, String>> _importedList;
        private List<ImportFailEntry> _failedList;

        /// <summary>
        /// The path must name an existing file; otherwise an ArgumentException without a message is
        /// thrown. PrepareForUpgrade is called here, before any part can be upgraded during Import.
        /// </summary>
        public LibraryPartImporter(string path, ILibraryProvider provider)
        {
            if (!FlexIOBase.FileExists(path))
            {
                throw new ArgumentException();
            }

            _provider = provider;
            _flexReader = FileManager.OpenRead(path, true);
            _importStorage = new ImportStorage(_flexReader);
            _upgradeManager = SimpleIoCContainer.GetInstance<IDataUpgradeManager>();
            _memoryProvider = SimpleIoCContainer.GetInstance<IMemoryLibraryProvider>();
            _upgradeManager.PrepareForUpgrade();
            _progress = new ImportProgress(this);
        }

        /// <summary>
        /// Releases the reader and marks the instance disposed, so the finalizer does not release
        /// it a second time.
        /// </summary>
        public void Dispose()
        {
            FileManager.FinalizeReader(_flexReader);
            _disposed = true;
        }

        ~LibraryPartImporter()
        {
            if (!_disposed)
            {
                Dispose();
            }
        }

        /// <summary>
        /// The version checks run before anything else. On failure an error box is shown and the
        /// method returns before any part or appearance is touched, leaving both result lists
        /// unchanged.
        /// </summary>
        public void Import(List<Tuple<String, String>> importedList, List<ImportFailEntry> failedList)
        {
            _importedList = importedList;
            _failedList = failedList;

            var version = _flexReader.ReadChunk("version");
            if (version == null)
            {
                FlexMessageBox.Error("Library", "import_min_version_fail");
                return;
            }
            // The version chunk holds the version as UTF-8 digits; text that is not a number makes
            // Convert.ToInt32 throw. For example, "4500" passes the lower bound and is then
            // compared with the compatibility version.
            var libraryVersion = Convert.ToInt32(Encoding.UTF8.GetString(version));
            if (libraryVersion < 4001)
            {
                FlexMessageBox.Error("Library", "import_min_version_fail");
                return;
            }

            // The upper bound is decoded the same way from
            // ApplicationInfo.CompatibilityRndrVersion. A file written by a newer version than
            // that is refused with a different message from the one for too-old files.
            if (libraryVersion > Convert.ToInt32(Encoding.UTF8.GetString(ApplicationInfo.CompatibilityRndrVersion)))
            {
                FlexMessageBox.Error("Library", "import_version_fail");
                return;
            }

            // A new form and a new change set are created on each call, so earlier answers and
            // changes do not leak into this import.
            _conflictForm = new ImportResolveConflictForm();
            _changes = new PartLinkChanges();
            // The finally block pairs EndLargeUpdate with BeginLargeUpdate, even when an exception
            // is thrown or the part version check below returns early.
            try
            {
                _progress.StartStep(ImportProgress.Step1_Deserializing);
                _provider.BeginLargeUpdate();
                Log.StartTaskGroup("Import");
                if (_provider is MasterDataProvider masterDataProvider)
                {
                    masterDataProvider.CleanUpDatabase();
                }

                // Existing names are flagged false, meaning they were not imported in this
                // session.
                _dbParts = _provider.GetAllPartNames().Select(part => (part, false)).ToList();
                _categoryList = new CategoryList();
                _provider.GetCategories(_categoryList);

                var listBytes = _flexReader.ReadChunk("PART_LIST");
                // PART_LIST deserializes to a list of compound key strings. Each string is turned
                // into a GUIDVer; a negative version marks an appearance.
                var guidVers = ((List<string>)FileManager.DeserializeObject(listBytes))
                    .Select(ImportStorage.GetGuidVerFromCompound).ToList();

                // Only the first part entry is deserialized and checked here; the remaining parts
                // are not tested against the version limits.
                var partFiles = guidVers.Where(p => p.Version >= 0).ToList();
                if (partFiles.Count > 0)
                {
                    var part = DeserializePart(partFiles[0]);
                    if (part != null && !PartCompatibleVersionCheck(part))
                    {
                        FlexMessageBox.Error("Library", "import_version_fail");
                        return;
                    }
                }

                // Step 2 is started twice. The first run counts one tick per file entry for
                // sorting. The second resets the value and doubles the total for IterateParts,
                // which ticks once per part including created ones. For example, 10 entries give a
                // total of 20, and IncrementStep clamps any overshoot.
                _progress.StartStep(ImportProgress.Step2_GettingPartDetails, guidVers.Count);
                var objectsToImport = CreateImportItemsAndPartsToUpgrade(guidVers);
                _progress.StartStep(ImportProgress.Step2_GettingPartDetails, 2 * guidVers.Count);
                var allImportItems = IterateParts(objectsToImport);

                // Fills in missing link names before the tree is built. Assemblies are included so
                // that their links to parts in the file are completed too.
                UpgradeLinks(allImportItems.Where(item => item.Type == ImportItemType.Assembly || item.Type == ImportItemType.Part).Select(item => item.Part).ToList());

                var appearanceImportItems = allImportItems.Where(it => it.Type == ImportItemType.Appearance).ToList();
                // Appearances are imported before any part, so parts saved afterwards can find
                // their materials and patterns already registered.
                _progress.StartStep(ImportProgress.Step3_ImportingAppearances, appearanceImportItems.Count);
                foreach (var importItem in appearanceImportItems)
                {
                    ImportAppearance(importItem.GuidVer);
                }

                var partImportItems = allImportItems.Where(it => it.Type == ImportItemType.Part).ToList();
                _progress.StartStep(ImportProgress.Step4_ImportingParts, partImportItems.Count);
                // Each node's children are the parts it links to. Each round processes the current
                // leaves and then removes them, so a linked part is saved, renamed or skipped
                // before the parts that link to it. For example, with A→B→C the order is C, then
                // B, then A.
                var tree = BuildPartsTree(partImportItems);
                while (!tree.IsEmpty())
                {
                    var leaves = tree.GetLeaves();
                    leaves.ForEach(ProcessImportTreeNode);
                    leaves.ForEach(tree.RemoveNode);
                }

                var assemblyImportItems = allImportItems.Where(item => item.Type == ImportItemType.Assembly).ToList();
                _progress.StartStep(ImportProgress.Step5_ImportingAssemblies, assemblyImportItems.Count);
                // Assemblies come after all parts, so every rename or skip recorded in _changes
                // can be applied to their links. The full upgrade list, including created parts,
                // is passed along for their own upgrade.
                ImportAssemblies(assemblyImportItems, objectsToImport.PartsToUpgrade);

                _progress.StartStep(ImportProgress.Step6_UpdatingLinkedParts);
                ReestablishLinks();
                Log.EndTaskGroup();
            }
            finally
            {
                _categoryList?.Clear();
                _provider.EndLargeUpdate();
            }
        }

        /// <summary>
        /// Sorts the file entries. Appearances become items at once, as do LambdaSub and Assembly
        /// parts. Entries that fail to deserialize are logged and dropped, and all other parts are
        /// returned for upgrading; they become part items later in IterateParts. Both lists get a
        /// capacity of 1.2 times the entry count, for example 12 for 10 entries.
        /// </summary>
        private ObjectsToImport CreateImportItemsAndPartsToUpgrade(List<GUIDVer> guidVers)
        {
            var allCount = (int)(1.2 * guidVers.Count);
            var upgrade = new List<GenericPart>(allCount);
            var importItems = new List<ImportItem>(allCount);

            foreach (var guidVer in guidVers)
            {
                // A negative version marks a material or pattern entry, which carries no part data
                // to deserialize here.
                if (guidVer.Version < 0)
                {
                    _progress.IncrementStep(ImportProgress.Step2_GettingPartDetails);
                    var appearance = ImportItem.CreateAppearance(guidVer);
                    importItems.Add(appearance);
                    continue;
                }

                var part = DeserializePart(guidVer);
                if (part == null)
                {
                    _progress.IncrementStep(ImportProgress.Step2_GettingPartDetails);
                    Log.Error($"ERROR: Import of {guidVer}");
                    continue;
                }

                if (part.PartType == CategoryType.LambdaSub || part.PartType == CategoryType.Assembly)
                {
                    _progress.IncrementStep(ImportProgress.Step2_GettingPartDetails);
                    var assemblyItem = ImportItem.CreateAssembly(part);
                    importItems.Add(assemblyItem);
                    continue;
                }

                // Ordinary parts get no progress tick here; IterateParts ticks once for each of
                // them.
                upgrade.Add(part);
            }

            return new ObjectsToImport(upgrade, importItems);
        }

        /// <summary>
        /// Returns false if either version is newer than allowed, which makes Import abort with
        /// import_version_fail.
        /// </summary>
        private bool PartCompatibleVersionCheck(GenericPart part)
        {
            // Parts up to the versions the program writes (020 GenericPartUpgradeExtension: 9004, 9007).
            return part.PropsVersion <= 9004 &&
                     part.DataVersion <= 9007;
        }

        private List<ImportItem> IterateParts(ObjectsToImport objectsToImport)
        {
            var worker = new IteratePartsWorker(this);
            return worker.IterateParts(objectsToImport);
        }

        /// <summary>
        /// Runs the upgrade pass for one import, using the importer's private storages, progress
        /// and upgrade method.
        /// </summary>
        private class IteratePartsWorker
        {
            public IteratePartsWorker(LibraryPartImporter importer)
            {
                Importer = importer;
            }

            private LibraryPartImporter Importer { get; }

            /// <summary>
            /// PartsToUpgrade grows while the loop runs, because each upgrade can create new parts.
            /// Those are appended and handled in later rounds, and the loop reads the live Count.
            /// Indices below fileCount are parts from the file; higher indices are created parts.
            /// Returns every import item, including the appearance and assembly items made earlier.
            /// </summary>
            public List<ImportItem> IterateParts(ObjectsToImport objectsToImport)
            {
                // Maps each created part's GuidVer to the GuidVer of the part that created it. The
                // entry is written in the same round that appends the created part, so the lookup
                // for a created part always finds it.
                var previousGuidVers = new Dictionary<GUIDVer, GUIDVer>();
                var changedNamesOldToNew = new Dictionary<string, string>();
                var createdParts = new HashSet<GenericPart>();

                // Every file part's heavy data is copied into memory first, under the same
                // GuidVer, so upgrades and created parts can read it from the memory storage.
                foreach (var originalPart in objectsToImport.PartsToUpgrade)
                {
                    var originalGuidVer = originalPart.GuidVer;
                    Importer.CopyHeavyData(originalGuidVer, Importer._importStorage, originalGuidVer, Importer._memoryProvider.GetStorageReadWrite());
                }
                var fileCount = objectsToImport.PartsToUpgrade.Count;
                for (var currentIndex = 0; currentIndex < objectsToImport.PartsToUpgrade.Count; currentIndex++)
                {
                    var originalPart = objectsToImport.PartsToUpgrade[currentIndex];
                    var originalName = originalPart.Name;
                    Importer._progress.IncrementStep(ImportProgress.Step2_GettingPartDetails);
                    Importer._progress.SetStepText(Importer.GetPartName(originalPart));

                    // A file part keeps its own GuidVer. A created part takes its creator's
                    // GuidVer, because its heavy data was written under that key in memory.
                    var oldGuidVer = IsHandledPartFromFile(fileCount, currentIndex) ? originalPart.GuidVer : previousGuidVers[originalPart.GuidVer];
                    var partUpgradeData = new LibImportUpgradePartData(originalPart, oldGuidVer, objectsToImport.PartsToUpgrade);
                    // Created parts exist only in memory, so UpgradePart is told to use the memory
                    // storage for them.
                    var isCreated = createdParts.Contains(originalPart);
                    var upgradeResult = Importer.UpgradePart(partUpgradeData, out var usedStorage, isCreated);
                    createdParts.AddRange(upgradeResult.CreatedParts);
                    // The upgrade may rename the part in place. The old and new names are recorded
                    // so that links naming the old one can be rewritten once all parts are done.
                    if (upgradeResult.OriginalPart.Name != originalName)
                    {
                        changedNamesOldToNew[originalName] = originalPart.Name;
                    }

                    objectsToImport.AddPartsToUpgrade(upgradeResult.CreatedParts);
                    // For a file part, the key becomes the part's GuidVer after the upgrade, which
                    // includes any build version bump made by UpgradePart.
                    if (IsHandledPartFromFile(fileCount, currentIndex))
                    {
                        oldGuidVer = upgradeResult.OriginalPart.GuidVer;
                    }

                    var importItem = ImportItem.CreatePart(upgradeResult.OriginalPart, usedStorage, oldGuidVer);
                    objectsToImport.AddImportItem(importItem);

                    foreach (var createdPart in upgradeResult.CreatedParts)
                    {
                        previousGuidVers[createdPart.GuidVer] = upgradeResult.OriginalPart.GuidVer;
                    }
                }
                ChangeNamesOfLinks(objectsToImport, changedNamesOldToNew);
                // Returns a snapshot copy of the items, sized to the current count.
                return objectsToImport.ImportItems.ToList(objectsToImport.ImportItems.Count);
            }

            /// <summary>
            /// Rewrites link names in every import item's part according to the rename map. With a
            /// MasterDataProvider only Mandatory links are rewritten; other providers rewrite all
            /// links. For example, with a map entry "A"→"B", a link naming "A" becomes "B", and a
            /// link whose name is not in the map is left as it is.
            /// </summary>
            private void ChangeNamesOfLinks(ObjectsToImport objectsToImport,
                Dictionary<string, string> changedNamesOldToNew)
            {
                Func<GUIDVerLinkEntryList, IEnumerable<GUIDVerLinkEntry>> convertLinks;
                if (Importer._provider is MasterDataProvider)
                {
                    convertLinks = links => links.Where(link => link.Type == LinkType.Mandatory);
                }
                else
                {
                    convertLinks = links => links;
                }

                foreach (var part in objectsToImport.ImportItems.Select(ii => ii.Part).WhereNotNull())
                {
                    foreach (var link in convertLinks(part.Links))
                    {
                        // Null links and links without a name are skipped.
                        if (link?.PartName is string name && changedNamesOldToNew.ContainsKey(name))
                        {
                            link.PartName = changedNamesOldToNew[link.PartName];
                        }
                    }
                }
            }

            /// <summary>
            /// True for indices that belong to parts read from the file, as opposed to parts
            /// created during the upgrade.
            /// </summary>
            private bool IsHandledPartFromFile(int originalCount, int currentIteration)
            {
                return currentIteration < originalCount;
            }
        }

        /// <summary>
        /// Holds the growing list of parts to upgrade and the list of import items. Both inputs are
        /// copied, and the read-only properties expose the live lists, so items appended during
        /// iteration are seen by readers.
        /// </summary>
        private class ObjectsToImport
        {
            private List<GenericPart> _partsToUpgrade;
            private List<ImportItem> _importItems;

            public ObjectsToImport(IEnumerable<GenericPart> partsToUpgrade, IEnumerable<ImportItem> importItems)
            {
                _partsToUpgrade = partsToUpgrade is IList<GenericPart> partList ? partsToUpgrade.ToList(partList.Count) : partsToUpgrade.ToList();
                _importItems = importItems is IList<ImportItem> itemList ? importItems.ToList(itemList.Count) : importItems.ToList();
            }

            /// <summary>
            /// Null items are ignored.
            /// </summary>
            public void AddImportItem(ImportItem item)
            {
                if (item != null)
                {
                    _importItems.Add(item);
                }
            }

            /// <summary>
            /// A null sequence is ignored.
            /// </summary>
            public void AddPartsToUpgrade(IEnumerable<GenericPart> parts)
            {
                if (parts != null)
                {
                    _partsToUpgrade.AddRange(parts);
                }
            }

            public IReadOnlyList<GenericPart> PartsToUpgrade => _partsToUpgrade;
            public IReadOnlyList<ImportItem> ImportItems => _importItems;
        }

        /// <summary>
        /// For each part that has links, completes the links that have no part name, using the part
        /// in this file whose GuidVer matches when revisions are ignored. Links that still have no
        /// name afterwards are removed.
        /// </summary>
        private void UpgradeLinks(List<GenericPart> items)
        {
            items?.Where(item => item.Links.IsNotNullOrEmpty()).ForEach(item => UpgradeLinks(item, items));
        }

        private void UpgradeLinks(GenericPart part, IEnumerable<GenericPart> items)
        {
            part.Links.Where(link => link.PartName == null).ForEach(link =>
            {
                var partInFile = items.FirstOrDefault(item => link.GuidVer.EqualsWithoutRevision(item.GuidVer));
                if (partInFile != null)
                {
                    // The name comes from the first PartNames entry, or is empty when PartNames or
                    // its name is null. A null variant becomes "1".
                    link.PartName = partInFile.PartNames?.FirstOrDefault().Name ?? string.Empty;
                    link.Variant = partInFile.Variant ?? "1";
                    link.Version = partInFile.Version;
                    link.Category = partInFile.Category.Type == CategoryType.WindchillObject
                        ? LinkCategory.WindchillPart
                        : LinkCategory.Part;
                }
            });
            // Removes links that have no matching part in the file, along with any other link
            // still left without a name.
            part.Links.RemoveAll(link => link.PartName == null);
        }

        /// <summary>
        /// A version of -1 marks a material, and any other negative version marks a pattern. An
        /// appearance whose GUID is already in the library is recorded as a failure and left
        /// untouched. Otherwise it is read from its chunk, registered by its type and added to the
        /// imported list.
        /// </summary>
        private void ImportAppearance(GUIDVer guidVer)
        {
            _progress.IncrementStep();
            AppearanceBase appearance;
            var guid = Guid.Parse(guidVer.GUID);
            if (guidVer.Version == -1)
            {
                appearance = _provider.GetMaterial(guid);
            }
            else
            {
                appearance = _provider.GetPattern(guid);
            }

            if (appearance != null)
            {
                _failedList.Add(new ImportFailEntry(appearance.Name,
                    Singleton<LRS>.Instance["Core", appearance is Material ? "Material" : "Pattern", "xxx"],
                    Singleton<LRS>.Instance["Library", "already_inlib", "already_inlib"].FormatMe(appearance.Name)));
                return;
            }
            // The chunk key is the compound form of the same GuidVer that was listed in PART_LIST.
            appearance = (AppearanceBase)FileManager.DeserializeObject(_flexReader.ReadChunk(ImportStorage.GetGuidVerCompound(guidVer)));

            _progress.SetStepText(appearance.Name);
            if (appearance is Material material)
            {
                _provider.RegisterMaterial(material);
            }
            else if (appearance is Pattern pattern)
            {
                _provider.RegisterPattern(pattern);
            }

            _importedList.Add(Tuple.Create(Singleton<LRS>.Instance["Core", appearance is Material ? "Material" : "Pattern", "xxx"], appearance.Name));
        }

        /// <summary>
        /// Builds nodes for all items first, so that every link target has a node. The second pass
        /// adds an edge from each part to each linked part that is also being imported, matched
        /// while ignoring revisions. Links to parts outside this set add no edge.
        /// </summary>
        private SimpleTree<ImportItem> BuildPartsTree(List<ImportItem> items)
        {
            var tree = new SimpleTree<ImportItem>();
            foreach (var item in items)
            {
                var importTreeNode = new SimpleTreeNode<ImportItem>(item);
                tree.AddNode(importTreeNode);
            }
            foreach (var item in items)
            {
                var importTreeNode = tree.GetNode(item);
                foreach (var link in item.Part.Links)
                {
                    var it = items.FirstOrDefault(i => i.GuidVer.EqualsWithoutRevision(link.GuidVer));
                    if (it != null)
                    {
                        // A link to a part in this set that has no category or name takes them
                        // from that part, and its variant and version as well, with a missing
                        // variant becoming "1".
                        if (link.Category == LinkCategory.Unknown ||
                            string.IsNullOrEmpty(link.PartName))
                        {
                            link.Category = it.Part.Category.Type == CategoryType.WindchillObject
                                ? LinkCategory.WindchillPart
                                : LinkCategory.Part;
                            link.PartName = it.Part.Name;
                            link.Variant = it.Part.Variant ?? "1";
                            link.Version = it.Part.Version;
                        }

                        var itemNode = tree.GetNode(it);
                        // A false result is treated as a cycle: it is logged and the edge is left
                        // out, so that pair does not constrain the leaf-first order.
                        if (!importTreeNode.AddChild(itemNode))
                        {
                            Log.Write(string.Format("Cyclic link detected: {0}/{1} ({2}) -> {3}/{4} ({5}), relinking for this pair of parts will be skipped.", item.Part.Name, item.Part.Variant, item.GuidVer, link.PartName, link.Variant, link.GuidVer));
                        }
                    }
                }
            }

            return tree;
        }

        /// <summary>
        /// The chunk is expected to hold a GenericPart. A null result passes through, which callers
        /// treat as a failed entry.
        /// </summary>
        private GenericPart DeserializePart(GUIDVer guidVer)
        {
            return (GenericPart)FileManager.DeserializeObject(_flexReader.ReadChunk(ImportStorage.GetGuidVerCompound(guidVer)));
        }

        private class UpgradePartResult
        {
            private readonly GenericPart _originalPart;
            private readonly IEnumerable<GenericPart> _createdParts;

            public UpgradePartResult(GenericPart originalPart, IEnumerable<GenericPart> createdParts)
            {
                _originalPart = originalPart;
                _createdParts = createdParts;
            }

            public GenericPart OriginalPart => _originalPart;
            public IEnumerable<GenericPart> CreatedParts => _createdParts;
        }

        /// <summary>
        /// Parts at PropsVersion 9003 or above and DataVersion 9006 or above are returned
        /// unchanged, with no created parts and the storage left as chosen. Otherwise the build
        /// version is incremented and the upgrades are run. The returned OriginalPart is the same
        /// instance that was passed in.
        /// </summary>
        private UpgradePartResult UpgradePart(ILibImportUpgradePartItem partUpgradeData, out IStorage storage, bool forceMemoryProvider = false)
        {
            storage = _importStorage;
            var memoryProviderStorage = _memoryProvider.GetStorageReadWrite();
            if (forceMemoryProvider)
            {
                storage = memoryProviderStorage;
            }

            var part = partUpgradeData.Part;
            var upgradedParts = new List<GenericPart>(16);
            var finalUpgradedParts = new List<GenericPart>(16);
            var createdParts = new List<GenericPart>(16);
            if (part.PropsVersion < 9003 || part.DataVersion < 9006)
            {
                // A part created during upgrade reads its data from the part it was made from. A
                // file part uses its own GuidVer, taken before the build version is incremented.
                var originGuidVer = partUpgradeData.CreatedFrom != QUADATO.Harness.Core.Common.GUIDVer.Empty ? partUpgradeData.CreatedFrom : part.GuidVer;
                part.Version = Utils.IncrementBuildVersion(part.Version);

                if (part.PropsVersion < 9003)
                {
                    var propertyUpgradedParts = _upgradeManager.Upgrade(partUpgradeData, GenericPartUpgradeType.Properties, 9003);
                    // The properties upgrade can return more parts than it was given; everything
                    // after the first counts as created.
                    SplitUpgradedParts(propertyUpgradedParts, upgradedParts, createdParts);
                }
                else
                {
                    upgradedParts.Add(part);
                }

                if (part.DataVersion < 9006)
                {
                    // Heavy data is copied from the file under the origin key into memory under
                    // the part's new key, so the data upgrade can work on it there.
                    CopyHeavyData(originGuidVer, _importStorage, part.GuidVer, memoryProviderStorage);
                    foreach (var upgradedPart in upgradedParts)
                    {
                        IUpgradePartItem dataUpgradeData = new LibImportUpgradePartData(upgradedPart, originGuidVer, partUpgradeData.UpgradedParts);
                        var dataUpgradedParts = _upgradeManager.Upgrade(dataUpgradeData, GenericPartUpgradeType.Data, 9006, _memoryProvider);
                        SplitUpgradedParts(dataUpgradedParts, finalUpgradedParts, createdParts);
                    }

                    // After a data upgrade the part's heavy data lives in memory, so that storage
                    // is handed back to the caller.
                    storage = memoryProviderStorage;
                    if (!createdParts.Any())
                    {
                        // With no created parts, the data is also placed in memory under the
                        // origin key, so lookups by the old key keep working.
                        CopyHeavyData(originGuidVer, _importStorage, originGuidVer, memoryProviderStorage);
                    }
                }
                else
                {
                    // With only a properties upgrade, the heavy data stays in the file. The alias
                    // makes it reachable under the bumped GuidVer.
                    _importStorage.AddGuidVerAlias(originGuidVer, part.GuidVer);
                }
            }

            return new UpgradePartResult(partUpgradeData.Part, createdParts);
        }

        /// <summary>
        /// Adds every part to upgradedParts and all but the first to createdParts. For example, [P,
        /// C1, C2] gives upgraded [P, C1, C2] and created [C1, C2].
        /// </summary>
        private void SplitUpgradedParts(IEnumerable<GenericPart> upgradedPartSource, List<GenericPart> upgradedParts, List<GenericPart> createdParts)
        {
            var upgradedPartIndex = 0;
            foreach (var part in upgradedPartSource)
            {
                upgradedParts.Add(part);
                if (upgradedPartIndex > 0)
                {
                    createdParts.Add(part);
                }
                upgradedPartIndex++;
            }
        }

        /// <summary>
        /// Copies every chunk of one entry from a source storage into a target storage, possibly
        /// under a different GuidVer. A null target makes this a no-op. Each chunk is saved at
        /// once, and both handles are closed with false.
        /// </summary>
        private void CopyHeavyData(GUIDVer guidVerSource, IStorage storageSource, GUIDVer guidVerTarget,
            IStorage storageTarget)
        {
            if (storageTarget == null)
            {
                return;
            }

            var openReadHandleSource = storageSource.StorageOpenRead(guidVerSource);
            var openWriteHandleTarget = storageTarget.StorageOpenWrite(guidVerTarget);
            foreach (var partFilename in storageSource.StorageGetAllChunks(openReadHandleSource, false))
            {
                var bytes = storageSource.StorageGetDataBuffer(openReadHandleSource, partFilename);
                storageTarget.StorageSaveImmediately(openWriteHandleTarget, partFilename, bytes);
            }

            storageSource.StorageClose(openReadHandleSource, false);
            storageTarget.StorageClose(openWriteHandleTarget, false);
        }

        /// <summary>
        /// Carries the chosen resolution, the library parts that conflict, and which of the
        /// GuidVer, name and ERP number are free to use.
        /// </summary>
        private class ConflictParams
        {
            public ConflictResolution Resolution;
            public List<GenericPart> ConflictingParts;
            public bool CanUseGuidVer;
            public bool CanUsePartName;
            public bool CanUseErp;

            public ConflictParams(ConflictResolution resolution, List<GenericPart> conflictingParts = null,
                bool canUseGuidVer = true, bool canUsePartName = true, bool canUseErp = true)
            {
                Resolution = resolution;
                ConflictingParts = conflictingParts;
                CanUseGuidVer = canUseGuidVer;
                CanUsePartName = canUsePartName;
                CanUseErp = canUseErp;
            }
        }

        /// <summary>
        /// Returns null for a null part or storage, and the caller then drops that node without a
        /// failure entry. The variant is set to "1" on the part itself when missing. All three
        /// checks run and add their conflicts to one list without duplicates; when none of them
        /// finds a conflict, no dialog is shown.
        /// </summary>
        private ConflictParams GetConflictParams(GenericPart part, IStorage storage)
        {
            if (part == null || storage == null)
            {
                return null;
            }

            part.Variant = part.Variant ?? "1";
            var erp = part.GetErp();

            var conflictingParts = new GenericPartList();
            var canUseGuidVer = CanUseGuidVerForImport(part, conflictingParts);
            var canUsePartName = CanUsePartNameForImport(part, conflictingParts);
            var canUseErp = CanUseErpForImport(part, conflictingParts);

            if (canUseGuidVer && canUseErp && canUsePartName)
            {
                return new ConflictParams(ConflictResolution.NoConflict);
            }

            // Merge is offered only when the provider supports GuidVer and exactly one library
            // part conflicts. Overwrite is offered only when none of the conflicting parts is a
            // variant.
            var enableMerge = _provider.SupportedFeatures.HasFlag(SupportedFeatures.GuidVer) &&
                              conflictingParts.Count == 1;
            var enableOverwrite = conflictingParts.All(p => !p.IsVariant);

            _conflictForm.EnableMerge = enableMerge;
            _conflictForm.EnableOverwrite = enableOverwrite;
            _conflictForm.EnableKeepBoth = true;
            _conflictForm.EnableSkip = true;
            _conflictForm.PartName = GenericPart.FormatPartNumberWithVariant(part.Name, part.Variant, true);
            _conflictForm.Erp = erp;
            _conflictForm.PartExists = !canUseGuidVer;
            _conflictForm.PartNameExists = !canUsePartName;
            _conflictForm.ErpExists = !canUseErp;
            
            // Once "use for all" is set, the dialog is not shown again and its last result and
            // resolution are reused.
            if (!_conflictForm.UseForAll)
            {
                _conflictForm.ShowDialog();
            }

            if (_conflictForm.DialogResult == DialogResult.OK)
            {
                var resolution = _conflictForm.ConflictResolution;
                // The answer is accepted only if its option is enabled for this part; any other
                // answer, or a result other than OK, becomes Skip. For example, a Merge chosen for
                // all becomes Skip for a part with two conflicts.
                if (resolution == ConflictResolution.Skip ||
                    resolution == ConflictResolution.Merge && _conflictForm.EnableMerge ||
                    resolution == ConflictResolution.Overwrite && _conflictForm.EnableOverwrite ||
                    resolution == ConflictResolution.KeepBoth && _conflictForm.EnableKeepBoth)
                {
                    return new ConflictParams(resolution: _conflictForm.ConflictResolution,
                        conflictingParts: conflictingParts, canUseGuidVer: canUseGuidVer,
                        canUsePartName: canUsePartName, canUseErp: canUseErp);
                }
            }

            return new ConflictParams(resolution: ConflictResolution.Skip,
                conflictingParts: conflictingParts, canUseGuidVer: canUseGuidVer,
                canUsePartName: canUsePartName, canUseErp: canUseErp);
        }

        /// <summary>
        /// A library part with exactly this GuidVer is a conflict and is added to the list.
        /// </summary>
        private bool CanUseGuidVerForImport(GenericPart importedPart, List<GenericPart> conflictPartList)
        {
            var partFromDb = _provider.GetPart(importedPart.GuidVer);
            if (partFromDb != null)
            {
                conflictPartList.Add(partFromDb);
                return false;
            }

            return true;
        }

        private bool CanUsePartNameForImport(GenericPart importedPart, List<GenericPart> conflictPartList)
        {
            return CanUsePartNameForImport(importedPart, conflictPartList, _provider);
        }

        /// <summary>
        /// The provider's own check comes first. When it refuses, library parts with the same name
        /// on the same side of the WindchillObject split count as conflicts if any rule below
        /// holds. Conflicts are added to the list, and the result is true when none are found.
        /// </summary>
        public static bool CanUsePartNameForImport(GenericPart importedPart, List<GenericPart> conflictPartList, ILibraryProviderRead provider)
        {
            if (provider.CanUsePartName(importedPart.Name, importedPart.Variant, importedPart.GuidVer,
                    importedPart.Category.Type) == CanUsePartNameResult.CanUse)
            {
                return true;
            }

            bool separationRule(GenericPart importPart, GenericPart dbPart)
            {
                return importPart.Category.Type == CategoryType.WindchillObject && SameDataVersion(importPart, dbPart);
            }

            bool categoryRule(GenericPart importPart, GenericPart dbPart)
            {
                return importPart.Category.Type != dbPart.Category.Type;
            }

            bool guidVerRule(GenericPart importPart, GenericPart dbPart)
            {
                return importPart.Variant == dbPart.Variant && SameDataVersion(importPart, dbPart);
            }

            bool erpRule(GenericPart importPart, GenericPart dbPart)
            {
                return importPart.GetErp() != dbPart.GetErp() && SameDataVersion(importPart, dbPart);
            }

            // Always true for providers without PartNameIgnoreVersion. With that flag, only
            // versions with the same major and minor number match, so for example a different
            // minor number leaves only the category rule able to cause a conflict.
            bool SameDataVersion(GenericPart importPart, GenericPart dbPart)
            {
                return !provider.SupportedFeatures.HasFlag(SupportedFeatures.PartNameIgnoreVersion)
                    || PartVersion.SameMajorMinor(importPart.Version, dbPart.Version);
            }

            var partsWithSameNumberWithVariantCategorySameDataVersion =
                provider.GetPartsByName(importedPart.Name)
                    .Where(partFromDb =>
                        importedPart.Category.Type == CategoryType.WindchillObject ?
                            partFromDb.Category.Type == CategoryType.WindchillObject
                            : partFromDb.Category.Type != CategoryType.WindchillObject)
                    .Where(partFromDb => separationRule(importedPart, partFromDb) || categoryRule(importedPart, partFromDb) || guidVerRule(importedPart, partFromDb) || erpRule(importedPart, partFromDb))
                    .ToList();
            
            AddToList(conflictPartList, partsWithSameNumberWithVariantCategorySameDataVersion);
            return !partsWithSameNumberWithVariantCategorySameDataVersion.Any();
        }

        private bool CanUseErpForImport(GenericPart importedPart, List<GenericPart> conflictPartList)
        {
            return CanUseErpForImport(importedPart, conflictPartList, _provider);
        }

        /// <summary>
        /// An empty ERP number never conflicts. Otherwise the provider's check comes first. When it
        /// refuses, library parts with the same ERP number conflict, except those with the same
        /// category type and name as the imported part and those whose own ERP number is empty.
        /// </summary>
        public static bool CanUseErpForImport(GenericPart importedPart, List<GenericPart> conflictPartList, ILibraryProviderRead provider)
        {
            var erp = importedPart.GetErp();
            if (erp.IsNullOrEmpty())
            {
                return true;
            }

            if (provider.CanUseErp(erp, importedPart))
            {
                return true;
            }

            var partsWithSameErpNotOtherCategory = provider.GetPartsByProperty(FLEX_PROPERTY.ERP_NUMBER, new ValueHolder(erp))
                .WhereNot(partFromDb => importedPart.Category.Type == partFromDb.Category.Type && importedPart.Name == partFromDb.Name)
                .Where(partFromDb => !string.IsNullOrEmpty(partFromDb.GetErp()))
                .ToList();

            AddToList(conflictPartList, partsWithSameErpNotOtherCategory);
            return !partsWithSameErpNotOtherCategory.Any();
        }

        /// <summary>
        /// Adds only parts whose GuidVer is not already in the list, so the three checks can share
        /// one list without duplicates.
        /// </summary>
        private static void AddToList(List<GenericPart> list, List<GenericPart> partsToAdd)
        {
            foreach (var part in partsToAdd)
            {
                if (list.All(listPart => listPart.GuidVer != part.GuidVer))
                {
                    list.Add(part);
                }
            }
        }

        /// <summary>
        /// The variant is shown by default, so progress text and failure entries always include it.
        /// ReestablishLinks passes false so that only real variants show it.
        /// </summary>
        private string GetPartName(GenericPart part, bool forceIsVariant = true)
        {
            return GenericPart.FormatPartNumberWithVariant(part.Name, part.Variant, forceIsVariant || part.IsVariant);
        }

        /// <summary>
        /// A part whose category path and type do not pass the category test is recorded as failed
        /// and not saved. On success the part is registered and its heavy data copied into the
        /// provider's storage under the registered GuidVer. It is then added to _dbParts as
        /// imported, so later unique names take it into account.
        /// </summary>
        private void SavePart(ImportItem item)
        {
            if (!Category.TestCatType(_categoryList, item.Part.Category.Path, item.Part.PartType))
            {
                _failedList.Add(new ImportFailEntry(GetPartName(item.Part), GetPartCategoryPath(item.Part.Category),
                    Singleton<LRS>.Instance["Library", "wrong_cattype", "wrong_cattype"].FormatMe(item.Part.Category.Path)));
                return;
            }
            try
            {
                var part = LibEntityFactory.CreateInstance(item.Part).ExportGenericPart();
                _provider.RegisterPartWithVariantCheck(part);

                GUIDVer savePartGuidVer;
                // The key for heavy data is chosen in this order: a StorageGuidVer set when an
                // assembly is split by composition; the part's own GuidVer when it matches the
                // item's key ignoring revision; otherwise the item's key. The last case covers
                // created parts and KeepBoth parts that were given a new GUID, whose data still
                // sits under the old key.
                if (item.StorageGuidVer != QUADATO.Harness.Core.Common.GUIDVer.Empty)
                {
                    savePartGuidVer = item.StorageGuidVer;
                }
                else if (item.GuidVer.EqualsWithoutRevision(item.Part.GuidVer))
                {
                    savePartGuidVer = item.Part.GuidVer;
                }
                else
                {
                    savePartGuidVer = item.GuidVer;
                }

                CopyHeavyData(savePartGuidVer, item.Storage, part.GuidVer, _provider.GetStorageReadWrite());

                _importedList.Add(Tuple.Create(GetPartCategoryPath(part.Category), part.Name));
                var newPart = new PartNameGuidVerCat(part.Name, part.Variant, part.GuidVer, part.PartType);
                _dbParts.Add((newPart, true));
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
                _failedList.Add(new ImportFailEntry(GetPartName(item.Part), GetPartCategoryPath(item.Part.Category),
                    Singleton<LRS>.Instance["Library", "import_skipped", "import_skipped"]));
            }
        }

        /// <summary>
        /// All WindchillObject parts report the path of one dynamic category instead of their own
        /// path.
        /// </summary>
        private string GetPartCategoryPath(Category category)
        {
            if (category.Type == CategoryType.WindchillObject)
            {
                return new CategoryDynamic(CategoryType.WindchillObject).Path;
            }

            return category.Path;
        }

        /// <summary>
        /// Handles one part or assembly node: NoConflict saves it directly, and the other
        /// resolutions adjust links, names and _changes before saving, merging or skipping. Parents
        /// are the nodes that link to this one. Their links are edited here before those parents
        /// are processed later.
        /// </summary>
        private void ProcessImportTreeNode(SimpleTreeNode<ImportItem> node)
        {
            _progress.IncrementStep(1, GetPartName(node.Data.Part));
            var conflictParams = GetConflictParams(node.Data.Part, node.Data.Storage);

            if (conflictParams == null)
            {
                return;
            }

            if (conflictParams.Resolution == ConflictResolution.NoConflict)
            {
                SavePart(node.Data);
            }
            else
            {
                switch (conflictParams.Resolution)
                {
                    case ConflictResolution.Skip:
                        // Looks for a library part that is this same part: GUID equal ignoring
                        // revision, same name, same variant with null read as "1", and same
                        // category type.
                        var existingPart = conflictParams.ConflictingParts.FirstOrDefault(part =>
                            part.GuidVer.EqualsWithoutRevision(node.Data.GuidVer) &&
                            part.Name == node.Data.Part.Name &&
                            (part.Variant ?? "1") == (node.Data.Part.Variant ?? "1") &&
                            part.Category.Type == node.Data.Part.Category.Type);
                        // With no such part, parents drop their links to the skipped part, and an
                        // empty change makes ImportAssemblies remove links to it as well.
                        // Otherwise the change points links at the existing part.
                        if (existingPart == null)
                        {
                            node.Parents.Select(parent => parent.Data.Part).ForEach(part =>
                            {
                                part.Links.RemoveAll(link => link.GuidVer.EqualsWithoutRevision(node.Data.GuidVer));
                            });
                            _changes.AddEmpty(node.Data.Name, node.Data.Part.Variant, node.Data.GuidVer);
                        }
                        else
                        {
                            _changes.Add(node.Data.Name, node.Data.Part.Variant, node.Data.GuidVer, existingPart.Name, existingPart.Variant, existingPart.GuidVer, ConflictResolution.Skip);
                        }

                        _failedList.Add(new ImportFailEntry(GetPartName(node.Data.Part),
                            GetPartCategoryPath(node.Data.Part.Category),
                            Singleton<LRS>.Instance["Library", "import_skipped", "import_skipped"]));
                        break;
                    case ConflictResolution.Merge:
                    case ConflictResolution.Overwrite:
                        // Each conflicting library part is mapped to the imported part, and its
                        // name is dropped from _dbParts so it no longer blocks new names.
                        conflictParams.ConflictingParts.ForEach(part =>
                        {
                            _changes.Add(part.Name, part.Variant, part.GuidVer, node.Data.Part.Name, node.Data.Part.Variant, node.Data.Part.GuidVer, conflictParams.Resolution);
                            _dbParts.RemoveAll(dbPart => dbPart.partCat.PartName == part.Name && dbPart.partCat.Variant == part.Variant);
                        });
                        if (conflictParams.Resolution == ConflictResolution.Merge)
                        {
                            // Merge is only offered with exactly one conflict, so the first entry
                            // is the part being merged into, and parents' links are pointed at its
                            // name and variant.
                            var partFromDb = conflictParams.ConflictingParts.FirstOrDefault();
                            if (partFromDb != null)
                            {
                                foreach (var link in node.Parents.SelectMany(parent =>
                                    parent.Data.Part.Links.Where(link =>
                                        link.GuidVer.EqualsWithoutRevision(node.Data.GuidVer))).ToList())
                                {
                                    link.PartName = partFromDb.Name;
                                    link.Variant = partFromDb.Variant;
                                }
                            }

                            try
                            {
                                _provider.MergePart(partFromDb, node.Data.Part, node.Data.Storage);
                                _importedList.Add(Tuple.Create(GetPartCategoryPath(node.Data.Part.Category),
                                    node.Data.Part.Name));
                            }
                            catch (Exception ex)
                            {
                                Log.Error(ex.ToString());
                                _failedList.Add(new ImportFailEntry(GetPartName(node.Data.Part),
                                    GetPartCategoryPath(node.Data.Part.Category),
                                    Singleton<LRS>.Instance["Library", "import_skipped", "import_skipped"]));
                            }
                        }
                        else
                        {
                            // References to the conflicting parts are moved to the imported part
                            // before those parts are removed and the imported part is saved.
                            _provider.RelinkParts(node.Data.Part, conflictParams.ConflictingParts);
                            conflictParams.ConflictingParts.ForEach(part =>
                            {
                                _provider.RemovePart(part, false);
                            });
                            SavePart(node.Data);
                            return;
                        }

                        break;
                    case ConflictResolution.KeepBoth:
                        // A taken GuidVer is replaced by a new GUID and the default version.
                        if (!conflictParams.CanUseGuidVer)
                        {
                            node.Data.Part.ID = GuidUtils.GenerateGUID();
                            node.Data.Part.Version = Utils.GetDefaultVersion();
                        }

                        // A new unique name is drawn from _dbParts on the same side of the
                        // WindchillObject split. The ERP number is checked again for the new
                        // identity, and the &= keeps an earlier conflict.
                        if (!conflictParams.CanUseGuidVer || !conflictParams.CanUsePartName)
                        {
                            if (node.Data.Part.PartType == CategoryType.WindchillObject)
                            {
                                var dbPartNames = _dbParts.Where(p => p.partCat.CategoryType == CategoryType.WindchillObject)
                                    .Select(p => p.partCat.PartName).ToList();
                                node.Data.Part.Name =
                                    _provider.GetUniquePartNameForImport(node.Data.Part, dbPartNames);
                            }
                            else
                            {
                                var dbPartNames = _dbParts.Where(p => p.partCat.CategoryType != CategoryType.WindchillObject)
                                    .Select(p => p.partCat.PartName).ToList();
                                node.Data.Part.Name =
                                    _provider.GetUniquePartNameForImport(node.Data.Part, dbPartNames);
                            }

                            conflictParams.CanUseErp &= CanUseErpForImport(node.Data.Part, new List<GenericPart>());
                        }

                        // An ERP number that still conflicts is cleared to an empty value rather
                        // than stopping the import.
                        if (!conflictParams.CanUseErp)
                        {
                            node.Data.Part.Properties[FLEX_PROPERTY.ERP_NUMBER] =
                                new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.ERP_NUMBER),
                                    new ValueHolder(string.Empty));
                        }

                        // A change is recorded only when the name or GuidVer changed; a part that
                        // only lost its ERP number keeps its identity.
                        if (!conflictParams.CanUseGuidVer || !conflictParams.CanUsePartName)
                        {
                            _changes.Add(node.Data.Name, node.Data.Part.Variant,
                                node.Data.GuidVer, node.Data.Part.Name,
                                node.Data.Part.Variant, node.Data.Part.GuidVer, conflictParams.Resolution);
                        }

                        // Parents' links are pointed at the part's final name, variant, GUID and
                        // version before it is saved.
                        foreach (var link in node.Parents.SelectMany(parent =>
                            parent.Data.Part.Links.Where(link => link.GuidVer.EqualsWithoutRevision(node.Data.GuidVer))).ToList())
                        {
                            link.PartName = node.Data.Part.Name;
                            link.Variant = node.Data.Part.Variant;
                            link.GUID = node.Data.Part.GuidVer.GUID;
                            link.Version = node.Data.Part.GuidVer.Version;
                        }
                        SavePart(node.Data);

                        break;
                }
            }
        }

        /// <summary>
        /// Assemblies are upgraded here, with the full list of parts including created ones. Their
        /// links are then fixed from _changes, and each one goes through the same conflict handling
        /// as parts. The storage returned by the upgrade becomes the item's storage.
        /// </summary>
        private void ImportAssemblies(List<ImportItem> assemblyItems, IReadOnlyList<GenericPart> allParts)
        {
            foreach (var item in assemblyItems)
            {
                _progress.IncrementStep(1, GetPartName(item.Part));
                var part = item.Part;
                var partUpgradeData = new LibImportUpgradePartData(part, part.GuidVer, allParts);
                UpgradePart(partUpgradeData, out var storage);
                item.Storage = storage;

                // Iterates a copy so links can be removed during the loop. A change with no target
                // means the linked part was skipped and is not in the library, so the link is
                // removed.
                foreach (var link in part.Links.ToArray())
                {
                    if (_changes.Contains(link.GuidVer))
                    {
                        var linkChange = _changes[link.GuidVer].Item1;
                        if (linkChange == null)
                        {
                            part.Links.Remove(link);
                        }
                        else
                        {
                            link.UpdateFromLinkChange(linkChange);
                        }
                    }
                }

                CompositionList compositionList = null;
                // Only providers without composition support split an assembly, by reading its
                // "compositions" chunk. With more than one composition, each becomes a separate
                // library part.
                if (!_provider.SupportedFeatures.HasFlag(SupportedFeatures.Compositions))
                {
                    var registerWriteHandle = storage.StorageOpenRead(part.GuidVer);
                    var bytes = storage.StorageGetDataBuffer(registerWriteHandle, "compositions");
                    compositionList = (CompositionList)FileManager.DeserializeObject(bytes);
                    _memoryProvider.StorageRead?.StorageClose(registerWriteHandle, false);
                    if (compositionList?.Count > 1)
                    {
                        // The same item and part object are reused for every composition. Each one
                        // is fully processed and saved before the next overwrites its ID, version
                        // and name.
                        var tempStorage = _memoryProvider.GetStorageReadWrite();
                        var originalStorage = item.Storage;
                        item.Storage = tempStorage;
                        foreach (var composition in compositionList)
                        {
                            // change GUIDs in asm parts, pin mapping and conn point
                            var oldGuid2NewGuidMapping = new Dictionary<string, string>();
                            foreach (var asmInfoPart in composition.Parts)
                            {
                                var oldGuid = asmInfoPart.R_GUID;
                                asmInfoPart.R_GUID = GuidUtils.GenerateGUID();
                                oldGuid2NewGuidMapping[oldGuid] = asmInfoPart.R_GUID;
                            }

                            foreach (var asmInfoCP in composition.ConnPoints)
                            {
                                asmInfoCP.GUID = GuidUtils.GenerateGUID();

                                foreach (var asmMappingInfo in asmInfoCP.PinMapping)
                                {
                                    // Pin mappings are pointed at the regenerated GUIDs of the
                                    // assembly parts, using the old-to-new map built just above.
                                    asmMappingInfo.CnnGUID = oldGuid2NewGuidMapping.GetValueRef(asmMappingInfo.CnnGUID);
                                }
                            }
                            // new GuidVer
                            var newGuidVer = new GUIDVer(GuidUtils.GenerateGUID(), Utils.GetDefaultVersion());
                            item.StorageGuidVer = newGuidVer;
                            // The assembly's full heavy data is copied under a new key in memory.
                            // StorageGuidVer tells SavePart to read from that key.
                            CopyHeavyData(item.GuidVer, originalStorage, newGuidVer, tempStorage);
                            item.Part.ID = newGuidVer.GUID;
                            item.Part.Version = newGuidVer.Version;
                            // Built from item.Name, which keeps the original name, so suffixes do
                            // not pile up. For example, assembly "A" with compositions "X" and "Y"
                            // becomes "A (X)" and "A (Y)".
                            item.Part.Name = item.Name + " (" + composition.Name + ")";
                            registerWriteHandle = tempStorage?.StorageOpenWrite(newGuidVer) ?? -1;
                            // The copy's compositions chunk is replaced with a list holding only
                            // this composition.
                            var compositionsFile = new CompositionList();
                            compositionsFile.Add(composition);
                            bytes = FileManager.SerializeObject(compositionsFile);
                            tempStorage?.StorageSaveImmediately(registerWriteHandle, "compositions", bytes);
                            tempStorage?.StorageClose(registerWriteHandle, false);
                            
                            var treeNode = new SimpleTreeNode<ImportItem>(item);
                            ProcessImportTreeNode(treeNode);
                        }
                    }
                }

                // no composition file or data storage didn't report to have compositions, so no split
                if (compositionList == null || compositionList.Count == 1)
                {
                    var treeNode = new SimpleTreeNode<ImportItem>(item);
                    ProcessImportTreeNode(treeNode);
                }

                // Safety measure to reset any memory provider data which may have changed during import,
                // however the memory provider shouldn't contain any data here
                _memoryProvider.Clear();
            }
        }

        /// <summary>
        /// Does nothing when no changes were recorded. Otherwise it loads every part in categories
        /// whose entities implement IWithLinkedEntities and lets each entity apply _changes.
        /// Entities are saved only when something changed, and the handle is closed with that same
        /// flag.
        /// </summary>
        private void ReestablishLinks()
        {
            if (_changes.Count == 0)
            {
                return;
            }

            // Finds the category types that have linked entities by creating one entity per
            // CategoryType value and testing its type.
            var categoryTypesWithLinkedEntities = ((CategoryType[])Enum.GetValues(typeof(CategoryType)))
                .Where(cat => LibEntityFactory.CreateInstance(cat) is IWithLinkedEntities).ToArray();
            var categoryList = new CategoryList();
            _provider.GetCategories(categoryList, categoryTypesWithLinkedEntities);
            var partsInDb = new GenericPartList();
            foreach (var category in categoryList.Iterator)
            {
                partsInDb.AddRange(_provider.GetParts(category));
            }

            _progress.StartStep(ImportProgress.Step6_UpdatingLinkedParts, partsInDb.Count);
            var storage = _provider.GetStorageReadWrite();
            foreach (var part in partsInDb)
            {
                _progress.IncrementStep(1, GetPartName(part, false));
                var libEntity = LibEntityFactory.CreateInstance(part);

                if (!(libEntity is IWithLinkedEntities libEntityWithLink))
                {
                    return;
                }

                var openHandle = storage.StorageOpenWrite(libEntity.GuidVer);
                // A handle that could not be opened is logged, and that part is left unchanged.
                if (openHandle <= 0)
                {
                    Log.Error($"Failed to open entity {libEntity?.PartNumber} ({libEntity?.GuidVer})");
                    continue;
                }

                libEntity.Load(openHandle, storage, null);
                // Marks parts saved during this import: flagged true in _dbParts, with the same
                // GUID and the same major and minor version.
                var isPartFromCurrentSession = _dbParts.Any(item =>
                    item.importedNew && item.partCat.Guid == part.ID &&
                    PartVersion.SameMajorMinor(item.partCat.Version, part.Version));
                var linkUpdated = libEntityWithLink.UpdateLinkedEntities(_changes, isPartFromCurrentSession);
                if (linkUpdated)
                {
                    libEntity.Save(openHandle, storage);
                }
                
                storage.StorageClose(openHandle, linkUpdated);
            }
        }

        /// <summary>
        /// Reports import progress as one overall fraction split evenly over six steps, together
        /// with a localized step message and optional item text.
        /// </summary>
        private class ImportProgress
        {
            public const int Step1_Deserializing = 0;
            public const int Step2_GettingPartDetails = 1;
            public const int Step3_ImportingAppearances = 2;
            public const int Step4_ImportingParts = 3;
            public const int Step5_ImportingAssemblies = 4;
            public const int Step6_UpdatingLinkedParts = 5;

            private const int StepMax = 5;

            private readonly object _sender;
            private int _currentStep;
            private string _currentStepMessage;
            private int _currentTotal;
            private int _currentValue;
            private string _currentText;

            public ImportProgress(object sender)
            {
                _sender = sender;
            }

            /// <summary>
            /// Starting a step resets its value and item text. A total of 0 keeps the fraction at
            /// the start of the step.
            /// </summary>
            public void StartStep(int step, int total = 0)
            {
                _currentStep = step;
                _currentStepMessage = GetStepMessage();
                _currentTotal = total;
                _currentValue = 0;
                _currentText = null;
                InvokeProgress();
            }

            /// <summary>
            /// The value never goes past the step's total, so extra ticks hold the bar at the end
            /// of the step.
            /// </summary>
            public void IncrementStep(int value = 1, string text = null)
            {
                _currentValue = Math.Min(_currentTotal, _currentValue + value);
                _currentText = text;
                InvokeProgress();
            }

            /// <summary>
            /// Changes only the item text shown next to the step message, not the value.
            /// </summary>
            public void SetStepText(string text)
            {
                _currentText = text;
                InvokeProgress();
            }

            /// <summary>
            /// Each step has a localization key with an English fallback; an unknown step gives a
            /// null message.
            /// </summary>
            private string GetStepMessage()
            {
                switch (_currentStep)
                {
                    case Step1_Deserializing:
                        return Singleton<LRS>.Instance[nameof(Library), "ImportDeserializingFile", "Deserializing file content"];
                    case Step2_GettingPartDetails:
                        return Singleton<LRS>.Instance[nameof(Library), "ImportGettingPartsDetails", "Getting parts details"];
                    case Step3_ImportingAppearances:
                        return Singleton<LRS>.Instance[nameof(Library), "ImportImportingAppearances", "Importing materials and patterns"];
                    case Step4_ImportingParts:
                        return Singleton<LRS>.Instance[nameof(Library), "ImportImportingParts", "Importing parts"];
                    case Step5_ImportingAssemblies:
                        return Singleton<LRS>.Instance[nameof(Library), "ImportImportingAssemblies", "Importing assemblies"];
                    case Step6_UpdatingLinkedParts:
                        return Singleton<LRS>.Instance[nameof(Library), "ImportUpdatingLinks", "Updating links in database"];
                    default:
                        return null;
                }
            }

            private void InvokeProgress()
            {
                // Each step takes one sixth of the bar. For example, step index 3 with 5 of 10
                // done gives 3/6 + 5 × (1/6)/10, about 0.583.
                var importAllPercentage = 1.0 / (StepMax + 1);
                var step = _currentTotal == 0 ? 0 : importAllPercentage / _currentTotal;
                var currentPercentage = importAllPercentage * _currentStep + step * _currentValue;
                var text = _currentStepMessage;
                if (_currentText != null)
                {
                    text += " - " + _currentText;
                }
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, _sender, currentPercentage, text);
                // Lets the UI process pending messages, so the progress display updates during the
                // long synchronous import.
                Application.DoEvents();
            }
        }

        private enum ImportItemType
        {
            Appearance,
            Assembly,
            Part
        }

        /// <summary>
        /// Describes one entry to import, created only through the factory methods. Name keeps the
        /// name from creation time, so _changes records the old name even after Part.Name is
        /// changed.
        /// </summary>
        private class ImportItem
        {
            private ImportItem() { }

            /// <summary>
            /// Key for the item's identity and heavy data. For a created part this is its creator's
            /// GuidVer.
            /// </summary>
            public GUIDVer GuidVer;
            /// <summary>
            /// When set, SavePart copies heavy data from this key instead of from GuidVer.
            /// </summary>
            public GUIDVer StorageGuidVer = GUIDVer.Empty;
            public string Name;
            public bool Created;

            public GenericPart Part;
            public IStorage Storage;
            public ImportItemType Type;

            /// <summary>
            /// Appearance items have no Part or Storage; only part and assembly items are put into
            /// the tree.
            /// </summary>
            public static ImportItem CreateAppearance(GUIDVer guidVer)
            {
                return new ImportItem
                {
                    GuidVer = guidVer,
                    Type = ImportItemType.Appearance
                };
            }

            /// <summary>
            /// Assembly items get their Storage in ImportAssemblies, once their upgrade has run.
            /// </summary>
            public static ImportItem CreateAssembly(GenericPart part)
            {
                return new ImportItem
                {
                    GuidVer = part.GuidVer,
                    Name = part.Name,
                    Part = part,
                    Type = ImportItemType.Assembly
                };
            }

            /// <summary>
            /// The storage is the one UpgradePart chose for the part: the file storage or the
            /// memory storage.
            /// </summary>
            public static ImportItem CreatePart(GenericPart part, IStorage storage, GUIDVer oldGuidVer)
            {
                return new ImportItem
                {
                    GuidVer = oldGuidVer,
                    Name = part.Name,
                    Part = part,
                    Storage = storage,
                    Type = ImportItemType.Part
                };
            }
        }
    }
}
