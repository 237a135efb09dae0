// What the library providers of this assembly share. The provider keeps the
// library's catalogue (parts, categories, materials, patterns) in memory, answers reads and queries from
// it, and hands every change to its store (a .hxlib container, a SQL Server database, or nothing)
// through the abstract members. Part data chunks (3D, 2D, previews) go through IStorage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.Common.Plugins;
using QUADATO.Harness.Common.Persistence.Serialization;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.Library.Exceptions;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization.Managers;

namespace QUADATO.Harness.StdProviders
{
    /// <summary>
    /// Callers Connect first, which clears the catalogue and lets OpenStore fill it. Each write
    /// then checks for read-only, changes the dictionaries, calls the matching Store member and
    /// records the time with Touch. Part data chunks are reached through fid handles from
    /// StorageOpenRead and StorageOpenWrite.
    /// </summary>
    public abstract class LibraryProviderBase : ILibraryProvider, IStorage, IPluginDescriptor
    {
        /// <summary>
        /// Keyed by GUIDVer, so each version of a part is its own entry; reads by guid collect all
        /// versions through p.ID.
        /// </summary>
        protected readonly Dictionary<GUIDVer, GenericPart> Parts = new Dictionary<GUIDVer, GenericPart>();
        /// <summary>
        /// Keyed by category path. Registering a category with a path already present replaces it.
        /// </summary>
        protected readonly Dictionary<string, Category> Categories = new Dictionary<string, Category>();
        protected readonly Dictionary<Guid, Material> Materials = new Dictionary<Guid, Material>();
        protected readonly Dictionary<Guid, Pattern> Patterns = new Dictionary<Guid, Pattern>();

        // Open part files: fid -> part, and the chunks written while open (kept until StorageClose).
        private readonly Dictionary<int, GUIDVer> _openFids = new Dictionary<int, GUIDVer>();
        /// <summary>
        /// Fids start at 1 and only grow, so 0 and negative values never name an open part.
        /// </summary>
        private int _nextFid = 1;
        /// <summary>
        /// Piecewise saves are buffered under the key "fid%name", for example "3%name" for fid 3,
        /// until flushed.
        /// </summary>
        private readonly Dictionary<string, MemoryStream> _pendingChunks = new Dictionary<string, MemoryStream>();

        private QueryManager _queries;
        private bool _readOnly;
        /// <summary>
        /// The time of the last connect or write as an OLE Automation date, set by Touch.
        /// </summary>
        private double _lastAction;

        public abstract string PluginName { get; }

        public abstract string PluginDescription { get; }

        public int PluginVersion => 1;

        public Connection ActiveConnection { get; private set; }

        public virtual bool IsLibraryReadOnly => _readOnly;

        public virtual SupportedFeatures SupportedFeatures => SupportedFeatures.Versioning | SupportedFeatures.UserCategories | SupportedFeatures.Queries;

        public virtual IStorageRead StorageRead => this;

        /// <summary>
        /// Created on first use. Each query it makes is a new CatalogueQuery over this provider's
        /// catalogue.
        /// </summary>
        public IQueryManager Queries => _queries ?? (_queries = new QueryManager(() => new CatalogueQuery(this)));

        #region Store (implemented per provider)

        /// <summary>
        /// Opens the store the connection names and fills the catalogue from it.
        /// </summary>
        protected abstract void OpenStore(Connection connection, bool readOnly);

        protected abstract bool StoreIsOpen { get; }

        protected abstract void CloseStore();

        protected abstract void StorePart(GenericPart part);

        protected abstract void StorePartRemoved(GUIDVer guidVer);

        protected abstract void StoreCategories();

        protected abstract void StoreAppearance(AppearanceBase appearance, bool removed);

        /// <summary>Stored appearances are chunks named after their kind and id.</summary>
        protected const string MaterialPrefix = "MATERIAL#";
        protected const string PatternPrefix = "PATTERN#";

        /// <summary>
        /// The id is formatted with "N", so the name is the prefix followed by 32 hex digits
        /// without hyphens.
        /// </summary>
        protected static string AppearanceChunkName(AppearanceBase appearance) => (appearance is Material ? MaterialPrefix : PatternPrefix) + appearance.Id.ToString("N");

        /// <summary>Takes a stored appearance chunk into <see cref="Materials"/> or <see cref="Patterns"/>; other chunks are passed over.</summary>
        protected void LoadAppearanceChunk(string key, Func<string, byte[]> read)
        {
            // The prefix decides which type is read. Data that do not deserialize to that type
            // come back null and are skipped, and a later chunk with the same id overwrites an
            // earlier one.
            if (key.StartsWith(MaterialPrefix) && Deserialize<Material>(read(key)) is Material material)
                Materials[material.Id] = material;
            else if (key.StartsWith(PatternPrefix) && Deserialize<Pattern>(read(key)) is Pattern pattern)
                Patterns[pattern.Id] = pattern;
        }

        protected abstract byte[] ReadChunk(GUIDVer guidVer, string name);

        protected abstract void WriteChunk(GUIDVer guidVer, string name, byte[] data);

        protected abstract IEnumerable<string> GetChunkNames(GUIDVer guidVer);

        protected abstract void RemoveChunks(GUIDVer guidVer);

        #endregion

        #region Connection

        public void Connect(Connection connection, bool readOnly)
        {
            if (connection == null)
                throw new LibraryProviderConnectionException("No connection.");
            // The catalogue is cleared before OpenStore, so a reconnect does not mix two
            // libraries. ActiveConnection changes only after OpenStore returns.
            Parts.Clear();
            Categories.Clear();
            Materials.Clear();
            Patterns.Clear();
            _readOnly = readOnly;
            OpenStore(connection, readOnly);
            ActiveConnection = connection;
            Touch();
        }

        /// <summary>
        /// Both are required: a connection must have been made, and the store must still be open.
        /// </summary>
        public bool IsConnected() => ActiveConnection != null && StoreIsOpen;

        public double GetLastestAction()
        {
            if (!IsConnected())
                throw new LibraryProviderConnectionException("The library is not connected.");
            return _lastAction;
        }

        protected void Touch() => _lastAction = DateTime.Now.ToOADate();

        /// <summary>
        /// Every write calls this first, so on a read-only connection nothing changes before
        /// LibraryProviderReadOnlyException is thrown.
        /// </summary>
        protected void CheckWritable()
        {
            if (_readOnly)
                throw new LibraryProviderReadOnlyException();
        }

        public abstract ILibrarySystemSettings GetSystemSettings();

        public virtual void Dispose()
        {
            // Closes the store only if it is open, so a second Dispose just clears the connection.
            if (StoreIsOpen)
                CloseStore();
            ActiveConnection = null;
        }

        #endregion

        #region Reads

        public bool GetCategories(CategoryList categoryList, params CategoryType[] categoryTypes)
        {
            // A null or empty type list returns every category.
            foreach (var category in Categories.Values.Where(c => categoryTypes == null || categoryTypes.Length == 0 || categoryTypes.Contains(c.Type)))
                categoryList.Add(category);
            return true;
        }

        public bool GetCategories(CategoryList categoryList, PartNameGuidVerCat partInfo)
        {
            // Selects by the part info's category type only, not by the part's own category.
            foreach (var category in Categories.Values.Where(c => c.Type == partInfo.CategoryType))
                categoryList.Add(category);
            return true;
        }

        public List<PropDef> GetAllProperties() =>
            Parts.Values.SelectMany(p => p.Properties.Values).Select(p => p.PropDef).Where(d => d != null).Distinct().ToList();

        /// <summary>
        /// Blank families are left out; the rest are de-duplicated and sorted with the default
        /// string comparer.
        /// </summary>
        public List<string> GetAllFamilies() =>
            Parts.Values.Select(p => p.Family).Where(f => !string.IsNullOrEmpty(f)).Distinct().OrderBy(f => f).ToList();

        public List<string> GetAllCompanies() =>
            Parts.Values.SelectMany(p => p.PartNames).Select(pn => pn.Company).Where(c => !string.IsNullOrEmpty(c)).Distinct().OrderBy(c => c).ToList();

        public List<PartNameGuidVerCat> GetAllPartNames() =>
            Parts.Values.Select(p => new PartNameGuidVerCat(p.Name, p.Variant, p.GuidVer, p.PartType)).ToList();

        public GenericPart GetPart(GUIDVer guidVer) => Parts.TryGetValue(guidVer, out var part) ? part : null;

        public bool PartExists(GUIDVer guidVer) => Parts.ContainsKey(guidVer);

        /// <summary>
        /// The part number is compared with each part's Name. Each type is listed once even if
        /// several versions match.
        /// </summary>
        public List<CategoryType> GetPartCategories(string partNumber, string partVariant) =>
            Parts.Values.Where(p => p.Name == partNumber && p.Variant == partVariant).Select(p => p.PartType).Distinct().ToList();

        public bool GetParts(string guid, GenericPartList partList)
        {
            // Adds every version of the guid, oldest first.
            partList.AddRange(Parts.Values.Where(p => p.ID == guid).OrderBy(p => p.Version));
            return true;
        }

        public bool GetParts(Category category, GenericPartDict partDict)
        {
            // A null category adds every part.
            foreach (var part in Parts.Values.Where(p => category == null || p.Category == category))
                partDict.Add(part);
            return true;
        }

        /// <summary>
        /// Null when no version of the guid is held.
        /// </summary>
        public GenericPart GetHighestVersionPart(string guid) =>
            Parts.Values.Where(p => p.ID == guid).OrderByDescending(p => p.Version).FirstOrDefault();

        public Category GetCategory(string path) => path != null && Categories.TryGetValue(path, out var category) ? category : null;

        public bool CategoryExist(Category category) => category != null && Categories.ContainsKey(category.Path);

        public int GetPartCount(CategoryType categoryType) => Parts.Values.Count(p => p.PartType == categoryType);

        public List<string> GetAllTags() => Parts.Values.SelectMany(p => p.Tags ?? Enumerable.Empty<string>()).Distinct().OrderBy(t => t).ToList();

        /// <summary>
        /// An empty ERP is always allowed. Otherwise it is refused when a part with another guid
        /// already carries it; versions of the same guid may share it.
        /// </summary>
        public bool CanUseErp(string erp, GenericPart genericPart) =>
            string.IsNullOrEmpty(erp) || !Parts.Values.Any(p => p.ID != genericPart?.ID && p.GetErp() == erp);

        /// <summary>
        /// Another part (other guid) of the same type that has the name refuses it: with the same
        /// variant as CannotUseVariantAlreadyExists, else as CannotUsePartNameAlreadyExists.
        /// </summary>
        public CanUsePartNameResult CanUsePartName(string partName, string partVariant, GUIDVer guidVer, CategoryType type)
        {
            var others = Parts.Values.Where(p => p.ID != guidVer.GUID && p.PartType == type && p.Name == partName).ToList();
            if (others.Count == 0)
                return CanUsePartNameResult.CanUse;
            return others.Any(p => p.Variant == partVariant) ? CanUsePartNameResult.CannotUseVariantAlreadyExists : CanUsePartNameResult.CannotUsePartNameAlreadyExists;
        }

        /// <summary>
        /// Both refusal kinds collapse into Invalid for the interface.
        /// </summary>
        PartNameCheckResult ILibraryProvider.CanUsePartName(string partName, string variant, GUIDVer guidVer, CategoryType categoryType) =>
            CanUsePartName(partName, variant, guidVer, categoryType) == CanUsePartNameResult.CanUse ? PartNameCheckResult.Valid : PartNameCheckResult.Invalid;

        /// <summary>
        /// Refused when any part with this name and variant, of any guid, has the same major and
        /// minor version as the one given.
        /// </summary>
        public bool CanUseNewVariantName(string partName, string partVariant, PartVersion version) =>
            !Parts.Values.Any(p => p.Name == partName && p.Variant == partVariant
                                   && PartVersion.FromInt(p.Version).Major == version.Major && PartVersion.FromInt(p.Version).Minor == version.Minor);

        public IEnumerable<Material> GetAllMaterials() => Materials.Values;

        public IEnumerable<Pattern> GetAllPatterns() => Patterns.Values;

        public Material GetMaterial(Guid guid) => Materials.TryGetValue(guid, out var m) ? m : null;

        public Pattern GetPattern(Guid guid) => Patterns.TryGetValue(guid, out var p) ? p : null;

        #endregion

        #region Writes

        public void RegisterCategory(Category category)
        {
            CheckWritable();
            Categories[category.Path] = category;
            // The whole category set is handed to the store, not just the one changed.
            StoreCategories();
            Touch();
        }

        public void RegisterPart(GenericPart part)
        {
            CheckWritable();
            // A category the catalogue does not yet know is registered together with the part.
            if (part.Category != null && !Categories.ContainsKey(part.Category.Path))
            {
                Categories[part.Category.Path] = part.Category;
                StoreCategories();
            }
            part.Registered = true;
            // An entry with the same GuidVer is replaced.
            Parts[part.GuidVer] = part;
            StorePart(part);
            Touch();
        }

        public void UpdatePart(GenericPart newPart, GenericPart oldPart = null)
        {
            CheckWritable();
            // When the GuidVer differs, the old entry, its record and its chunks are removed
            // first; links to it are kept. With the same GuidVer, RegisterPart simply overwrites.
            if (oldPart != null && oldPart.GuidVer != newPart.GuidVer)
                RemovePart(oldPart, false);
            RegisterPart(newPart);
        }

        public void MergePart(GenericPart existingPart, GenericPart newPart, IStorage storage)
        {
            CheckWritable();
            UpdatePart(newPart, existingPart);
            // With no other storage, only the catalogue entry and record change.
            if (storage == null || storage == this)
                return;
            int fid = storage.StorageOpenRead(newPart.GuidVer);
            // A negative fid means the other storage does not hold the part, so no chunks are
            // copied.
            if (fid < 0)
                return;
            // Only the normal chunk list is copied, and a null list counts as empty.
            foreach (var name in storage.StorageGetAllChunks(fid, false) ?? new List<string>())
                WriteChunk(newPart.GuidVer, name, storage.StorageGetDataBuffer(fid, name));
            storage.StorageClose(fid, false);
        }

        /// <summary>
        /// Points the links of the given parts that name newPart's guid at newPart's version.
        /// </summary>
        public void RelinkParts(GenericPart newPart, List<GenericPart> parts)
        {
            CheckWritable();
            foreach (var part in parts)
            {
                bool changed = false;
                // Only links to newPart's guid at another version are moved. Parts whose links are
                // unchanged are not stored again.
                foreach (var link in part.Links.Where(l => l.GUID == newPart.ID && l.Version != newPart.Version))
                {
                    link.Version = newPart.Version;
                    changed = true;
                }
                if (changed)
                    StorePart(part);
            }
            Touch();
        }

        public void UpdatePartVersion(GUIDVer guidVer, int newVersion)
        {
            CheckWritable();
            // An unknown part is left alone.
            if (!Parts.TryGetValue(guidVer, out var part))
                return;
            // The chunks are read before RemoveChunks deletes them, so they can be written again
            // under the GuidVer that the new version gives.
            var chunks = GetChunkNames(guidVer).ToDictionary(n => n, n => ReadChunk(guidVer, n));
            Parts.Remove(guidVer);
            StorePartRemoved(guidVer);
            RemoveChunks(guidVer);
            part.Version = newVersion;
            Parts[part.GuidVer] = part;
            StorePart(part);
            foreach (var chunk in chunks)
                WriteChunk(part.GuidVer, chunk.Key, chunk.Value);
            Touch();
        }

        public void UpdateCategoryName(string oldPath, string newPath)
        {
            CheckWritable();
            // Matches the category and those below it. For example, renaming "A" to "B" also turns
            // "A" + separator + "x" into "B" + separator + "x", while "AB" is not touched because
            // the separator must follow.
            foreach (var category in Categories.Values.Where(c => c.Path == oldPath || c.Path.StartsWith(oldPath + Category.Separator)).ToList())
            {
                Categories.Remove(category.Path);
                // The old prefix is cut by length and the new path put in front. Parts in the
                // category are moved to the new object and stored again.
                var renamed = new Category(newPath + category.Path.Substring(oldPath.Length), category.Type);
                Categories[renamed.Path] = renamed;
                foreach (var part in Parts.Values.Where(p => p.Category == category).ToList())
                {
                    part.Category = renamed;
                    StorePart(part);
                }
            }
            StoreCategories();
            Touch();
        }

        public void RemovePart(GenericPart part, bool removeLinks)
        {
            CheckWritable();
            // Removes the catalogue entry, the store record and the part's chunks.
            Parts.Remove(part.GuidVer);
            StorePartRemoved(part.GuidVer);
            RemoveChunks(part.GuidVer);
            if (removeLinks)
            {
                // Removes only links to this exact guid and version, and stores each part that
                // changed.
                foreach (var other in Parts.Values.Where(p => p.Links.Any(l => l.GUID == part.ID && l.Version == part.Version)).ToList())
                {
                    other.Links.RemoveAll(l => l.GUID == part.ID && l.Version == part.Version);
                    StorePart(other);
                }
            }
            Touch();
        }

        /// <summary>
        /// Removes the category and the categories below it; parts in them are removed too.
        /// </summary>
        public void RemoveCategory(Category category)
        {
            CheckWritable();
            // The matches are copied to a list first because RemovePart and Remove change the
            // dictionaries inside the loop. Links to the removed parts are removed as well.
            foreach (var c in Categories.Values.Where(c => c.Path == category.Path || c.Path.StartsWith(category.Path + Category.Separator)).ToList())
            {
                foreach (var part in Parts.Values.Where(p => p.Category == c).ToList())
                    RemovePart(part, true);
                Categories.Remove(c.Path);
            }
            StoreCategories();
            Touch();
        }

        /// <summary>
        /// Takes the category's (new) type when it holds no parts of another type.
        /// </summary>
        public bool ChangeCategoryType(Category category)
        {
            CheckWritable();
            if (!Categories.ContainsKey(category.Path))
                return false;
            // Parts are matched to the category by path.
            if (Parts.Values.Any(p => p.Category != null && p.Category.Path == category.Path && p.PartType != category.Type))
                return false;
            Categories[category.Path] = category;
            StoreCategories();
            Touch();
            return true;
        }

        /// <summary>
        /// The base allows locking whenever the connection is writable.
        /// </summary>
        public virtual bool LockLibrary() => !_readOnly;

        public void DeleteTag(string tag)
        {
            CheckWritable();
            foreach (var part in Parts.Values.Where(p => p.Tags != null && p.Tags.Contains(tag)).ToList())
            {
                part.Tags.Remove(tag);
                StorePart(part);
            }
            Touch();
        }

        /// <summary>
        /// Entities loaded from this provider are never reported as needing a save.
        /// </summary>
        public bool IsSaveNeedAfterLoad(LibEntity entity) => false;

        public bool RegisterMaterial(Material material) => PutAppearance(Materials, material, false);

        public bool RegisterPattern(Pattern pattern) => PutAppearance(Patterns, pattern, false);

        public bool UpdateMaterial(Material material) => PutAppearance(Materials, material, true);

        public bool UpdatePattern(Pattern pattern) => PutAppearance(Patterns, pattern, true);

        public bool DeleteMaterial(Material material) => DropAppearance(Materials, material);

        public bool DeletePattern(Pattern pattern) => DropAppearance(Patterns, pattern);

        /// <summary>
        /// Shared by register (mustExist false: fails when the id is already held) and update
        /// (true: fails when it is missing). For example, registering a material whose id exists
        /// returns false and stores nothing.
        /// </summary>
        private bool PutAppearance<T>(Dictionary<Guid, T> dict, T item, bool mustExist) where T : AppearanceBase
        {
            CheckWritable();
            if (dict.ContainsKey(item.Id) != mustExist)
                return false;
            dict[item.Id] = item;
            StoreAppearance(item, false);
            Touch();
            return true;
        }

        private bool DropAppearance<T>(Dictionary<Guid, T> dict, T item) where T : AppearanceBase
        {
            CheckWritable();
            // Deleting an appearance that is not held returns false and leaves the store alone.
            if (!dict.Remove(item.Id))
                return false;
            StoreAppearance(item, true);
            Touch();
            return true;
        }

        #endregion

        #region IStorage (part data chunks)

        /// <summary>
        /// Answered from the catalogue, not the store.
        /// </summary>
        public bool StorageContains(GUIDVer guidVer) => Parts.ContainsKey(guidVer);

        public int StorageOpenRead(GUIDVer guidVer)
        {
            // Returns -1 when the part is not held.
            if (!HoldsPart(guidVer))
                return -1;
            return Open(guidVer);
        }

        /// <summary>Whether a part can be opened for reading: it is in the catalogue.</summary>
        protected virtual bool HoldsPart(GUIDVer guidVer) => Parts.ContainsKey(guidVer);

        /// <summary>
        /// No catalogue check, so a part can be opened for writing before it is registered.
        /// </summary>
        public int StorageOpenWrite(GUIDVer guidVer)
        {
            CheckWritable();
            return Open(guidVer);
        }

        private int Open(GUIDVer guidVer)
        {
            // Every open gets a new fid, even for a part that is already open.
            int fid = _nextFid++;
            _openFids[fid] = guidVer;
            return fid;
        }

        private GUIDVer FidPart(int fid)
        {
            // An unknown or already closed fid throws.
            if (!_openFids.TryGetValue(fid, out var guidVer))
                throw new ArgumentException("Unknown storage id " + fid);
            return guidVer;
        }

        public void StorageClose(int fid, bool fileChanged)
        {
            // 0 and -1 stand for "no part open" (025 closes its part handle on every path, also when none was opened).
            if (fid <= 0)
                return;
            // Pending chunks are written before the fid is forgotten.
            StorageFlush(fid);
            _openFids.Remove(fid);
        }

        /// <summary>
        /// Writes the chunks saved piecewise (StorageBeginSave ... StorageEndSave) and not yet written.
        /// </summary>
        public void StorageFlush(int fid)
        {
            var guidVer = FidPart(fid);
            // The separator keeps fids apart: the prefix "1%" does not match keys such as
            // "13%name".
            string prefix = fid + "%";
            foreach (var key in _pendingChunks.Keys.Where(k => k.StartsWith(prefix)).ToList())
            {
                WriteChunk(guidVer, key.Substring(prefix.Length), _pendingChunks[key].ToArray());
                _pendingChunks.Remove(key);
            }
        }

        /// <summary>
        /// Reads straight from the store, so data still buffered by StorageSave is not seen until
        /// it is flushed.
        /// </summary>
        public byte[] StorageGetDataBuffer(int fid, string name, bool onlyQuickAccess) => ReadChunk(FidPart(fid), name);

        public byte[] StorageGetDataBuffer(int fid, string name) => StorageGetDataBuffer(fid, name, false);

        public void StorageGetDataBuffer(int fid, string name, Stream streamtofill)
        {
            var data = StorageGetDataBuffer(fid, name);
            // A missing chunk writes nothing to the stream.
            if (data != null)
                streamtofill.Write(data, 0, data.Length);
        }

        /// <summary>A chunk stored empty or null reads as an empty array (callers write each value they get); one the part lacks, as null.</summary>
        public Dictionary<string, byte[]> StorageGetDataBuffers(int fid, List<string> names, bool onlyQuickAccess) =>
            names.ToDictionary(n => n, n => StorageGetDataBuffer(fid, n, onlyQuickAccess) ?? (GetChunkNames(FidPart(fid)).Contains(n) ? new byte[0] : null));

        /// <summary>
        /// The stores keep every chunk alike, listed as normal chunks: the fast-access list is empty, so callers that
        /// copy both lists (019's exporter, 025's pools) copy each chunk once, as a normal chunk.
        /// </summary>
        public List<string> StorageGetAllChunks(int fid, bool fastAccess)
        {
            var guidVer = FidPart(fid);
            // The fid is checked first, so an unknown fid throws even when the fast-access list is
            // asked for.
            return fastAccess ? new List<string>() : GetChunkNames(guidVer).ToList();
        }

        /// <summary>
        /// The data are valid when the part is in the catalogue.
        /// </summary>
        public bool StorageValidateData(int fid, out string errmsg)
        {
            errmsg = null;
            // Fails both for an unknown fid and for a part opened for writing but not yet in the
            // catalogue.
            if (_openFids.TryGetValue(fid, out var guidVer) && Parts.ContainsKey(guidVer))
                return true;
            errmsg = "The part is not in the library.";
            return false;
        }

        public void StorageFillAllChunks(int fid, out FlexMemoryStream buffer, out Dictionary<string, PositionInfo> index)
        {
            throw new NotSupportedException();
        }

        public void StorageSaveImmediately(int fid, string name, byte[] data, bool fastAccess = false)
        {
            CheckWritable();
            // Goes straight to the store, bypassing any buffer pending for the same name.
            WriteChunk(FidPart(fid), name, data);
        }

        public void StorageSave(int fid, string name, byte[] data, int validDataCount)
        {
            CheckWritable();
            // Called only so that an unknown fid throws before anything is buffered.
            FidPart(fid);
            if (!_pendingChunks.TryGetValue(fid + "%" + name, out var stream))
                _pendingChunks[fid + "%" + name] = stream = new MemoryStream();
            // Appends, so repeated calls build up the chunk. Only the first validDataCount bytes
            // of data are used.
            stream.Write(data, 0, validDataCount);
        }

        public void StorageBeginSave(int fid, string name, int chunkLen)
        {
            CheckWritable();
            FidPart(fid);
            // Replaces any buffer already pending for this name. chunkLen only sets the initial
            // capacity, and a negative value becomes 0.
            _pendingChunks[fid + "%" + name] = new MemoryStream(Math.Max(chunkLen, 0));
        }

        public void StorageEndSave(int fid, string name)
        {
            var guidVer = FidPart(fid);
            // With no pending buffer for the name, nothing is written.
            if (_pendingChunks.TryGetValue(fid + "%" + name, out var stream))
            {
                WriteChunk(guidVer, name, stream.ToArray());
                _pendingChunks.Remove(fid + "%" + name);
            }
        }

        public bool StorageCopyData(GUIDVer source, GUIDVer target)
        {
            CheckWritable();
            var names = GetChunkNames(source).ToList();
            // Returns false when the source has no chunks. The target does not have to be in the
            // catalogue.
            if (names.Count == 0)
                return false;
            foreach (var name in names)
                WriteChunk(target, name, ReadChunk(source, name));
            return true;
        }

        #endregion

        #region Serialization helpers

        protected static byte[] Serialize(object o) => FileManager.SerializeObject(o);

        /// <summary>
        /// Null data, or data of another type, give null.
        /// </summary>
        protected static T Deserialize<T>(byte[] data) where T : class => data == null ? null : FileManager.DeserializeObject(data) as T;

        /// <summary>
        /// Categories are kept as "type|path" lines.
        /// </summary>
        protected List<string> CategoriesToLines() => Categories.Values.Select(c => (int)c.Type + "|" + c.Path).ToList();

        protected void CategoriesFromLines(IEnumerable<string> lines)
        {
            foreach (var line in lines ?? Enumerable.Empty<string>())
            {
                // Splits at the first '|', so a path may itself contain '|'. Lines with no
                // separator, an empty type or a non-numeric type are skipped, and a later line for
                // the same path overwrites an earlier one.
                int sep = line.IndexOf('|');
                if (sep <= 0 || !int.TryParse(line.Substring(0, sep), out int type))
                    continue;
                var category = new Category(line.Substring(sep + 1), (CategoryType)type);
                Categories[category.Path] = category;
            }
        }

        #endregion

        /// <summary>
        /// A part query over the catalogue: a part is found when the query's expression holds for its
        /// query properties (these hold its type, so the category part of the query applies too).
        /// </summary>
        private sealed class CatalogueQuery : ILibraryQuery
        {
            private readonly LibraryProviderBase _provider;
            /// <summary>
            /// A null query matches every part.
            /// </summary>
            private PartQueryExpression _query;

            public CatalogueQuery(LibraryProviderBase provider)
            {
                _provider = provider;
            }

            public void BeginQuery(PartQueryExpression query)
            {
                _query = query;
            }

            /// <summary>
            /// Nothing is cached to reload, because results are worked out from the catalogue on
            /// every call.
            /// </summary>
            public void ReloadQuery()
            {
            }

            /// <summary>
            /// Lists only categories that hold at least one matching part.
            /// </summary>
            public IEnumerable<Category> GetCategories() =>
                _provider.Categories.Values.Where(c => _provider.Parts.Values.Any(p => p.Category == c && Matches(p)));

            public IEnumerable<GenericPart> QueryParts(Category cat) =>
                _provider.Parts.Values.Where(p => (cat == null || p.Category == cat) && Matches(p)).ToList();

            private bool Matches(GenericPart part) => _query == null || _query.Evaluate(part.QueryProperties);
        }
    }
}
