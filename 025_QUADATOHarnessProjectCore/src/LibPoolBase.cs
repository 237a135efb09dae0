/*
 * Keeps a project-level pool of library entities, materials and patterns. Each requested item is
 * looked up first in an in-memory dictionary keyed by the GUIDVer string, then in the project's
 * part cache provider, and last by importing it from a library provider. Importing copies the
 * part's storage chunks into the cache storage and registers the part and its used materials or
 * patterns there. Parts whose storage lacks the new serialization chunks are recorded as old
 * imported files. Subclasses supply the item storage that GetIdentifier's ids refer to, and
 * ClearFileCache uses it to drop unused items. Nothing in this class assigns
 * _projectLibCacheProvider, yet most members dereference it, so it must be set before they run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Properties;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.StdProviders;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Graphics.Renderables.Lib3D;

namespace QUADATO.Harness.ProjectCore
{
    public abstract class LibPoolBase: Core.Interfaces.ILibPool, IDisposable
    {
        /// <summary>
        /// Runtime cache of loaded entities, keyed by GUIDVer.ToString(). GetEntity fills it and
        /// RemoveGuidVer removes entries. Dispose sets it to null; ContainsEntity checks for that,
        /// but most other members do not.
        /// </summary>
        protected Dictionary<string, LibEntity> _cachedEntities;
        /// <summary>
        /// GUIDVers of parts whose storage lacked the "NEW_SER_POOL" chunk (or, on cache load,
        /// "NEW_SER_FLAG"). It is filled during import and load and queried through
        /// IsOldImportedFile and OldImportedFilesExists.
        /// </summary>
        private readonly HashSet<GUIDVer> _importedOldFiles = new HashSet<GUIDVer>();
        protected ProjectLibPartsCacheProviderBase _projectLibCacheProvider;
        /// <summary>
        /// Maps a diffuse color to the GUIDVer of a color-only material. LoadMaterials rebuilds it
        /// from the cache, and GetColorMaterial adds to it on a miss.
        /// </summary>
        protected Dictionary<FlexColor, GUIDVer> _colorMaterialsDict;
        /// <summary>
        /// Memo for GetAppearance. It holds the instances fetched from the cache, while callers
        /// receive CloneAs results; Dispose disposes the stored instances.
        /// </summary>
        protected Dictionary<GUIDVer, AppearanceBase> _fileMaterialsAndPatternsDict;
        private bool _loadPreview;
        private ILibraryProviderRead _library;
        /// <summary>
        /// Handles that ReleaseAllFiles_R closes against the cache storage before clearing the
        /// dictionary.
        /// </summary>
        private Dictionary<string, int> _openedFiles;
        // ------------------------------------------------------------------------------
        protected LibPoolBase() {
            // The dictionaries are created up front so lookups work before LoadMaterials runs;
            // _projectLibCacheProvider and _library stay null here.
            _cachedEntities = new Dictionary<string, LibEntity>();
            _fileMaterialsAndPatternsDict = new Dictionary<GUIDVer, AppearanceBase>();
            _openedFiles = new Dictionary<string, int>();

            _colorMaterialsDict = new Dictionary<FlexColor, GUIDVer>();
        }

        // ------------------------------------------------------------------------------
        ~LibPoolBase()
        {
            // The finalizer passes false, so Dispose(bool) returns at once and no managed state is
            // touched from the finalizer.
            this.Dispose(false);
        }

        // ------------------------------------------------------------------------------
        public void Dispose()
        {
            this.Dispose(true);
            // Managed state was already released, so the finalizer run is suppressed.
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Storage contract for subclasses. Item ids are produced by GetIdentifier (GUIDVer string
        /// plus ".hxlp"), except ExpFile, which ClearFileCache writes with the export text.
        /// </summary>
        public abstract bool ItemExists(string itemID);
        protected abstract List<string> GetAllItems();
        protected abstract void RemoveItem(string itemID);

        public abstract string[] ReadAllLines(string itemID);
        public abstract void AppendAllText(string itemID, string text);
        public abstract void WriteAllText(string itemID, string text);

        // ------------------------------------------------------------------------------
        protected virtual void Dispose(bool disposing)
        {
            // Only explicit disposal releases state. Because the fields become null, later calls
            // such as GetEntity or ClearFileCache dereference null.
            if (!disposing) return;

            this._cachedEntities = null;
            this._colorMaterialsDict = null;
            this._openedFiles = null;
            
            // The null-conditional covers a second Dispose call after the dictionary has already
            // been nulled.
            _fileMaterialsAndPatternsDict?.Values.ForEach(a => a.Dispose());
            _fileMaterialsAndPatternsDict = null;
        }

        // ------------------------------------------------------------------------------
        private bool Import(GUIDVer gv, ILibraryProviderRead libraryProvider)
        {
            // Tries the id as a part, then as a material, then as a pattern, stopping at the first
            // success. No revision match is required here, so a part returned under a different
            // version is still accepted.
            object importItem = this.ImportLib(gv, libraryProvider);
            if (importItem == null)
            {
                importItem = this.ImportMat(gv, libraryProvider);
                if (importItem == null) importItem = this.ImportPat(gv, libraryProvider);
            }

            return importItem != null;
        }

        // ------------------------------------------------------------------------------
        private LibEntity ImportLib(GUIDVer gv)
        {
            // Uses the pool's Library with revisionMatch true, so a part returned under a GuidVer
            // other than the requested one is rejected and GetEntity treats it as not loadable.
            return this.ImportLib(gv, this.Library, true);
        }


        // ------------------------------------------------------------------------------
        private LibEntity ImportLib(GUIDVer gv, ILibraryProviderRead libraryProvider, bool revisionMatch = false)
        {
            if (libraryProvider == null) return null;

            // getPart catches any exception from the provider. It then clears the actual library
            // in settings, raises a settings change and returns null, so a failing library leads
            // to a null result rather than a throw.
            var gp = getPart();
            if (gp == null) return null;
            if (revisionMatch && !gp.GuidVer.Equals(gv)) return null;
            var guidVer = gp.GuidVer;
            // The part's own GuidVer replaces the requested one, so storage is read, written and
            // tracked under the id the part carries. Example: a request for version 2 that the
            // provider answers with version 3 is stored under version 3.
            gv = guidVer;

            var libEntity = LibEntityFactory.CreateInstance(gp);

            //reload all its graphics and save it into _projectLibCacheProvider storage
            if (libraryProvider.SupportedFeatures.HasFlag(SupportedFeatures.LibProvider))
                LibPartLoader.ForceLibEntityLoadSave(libEntity, libraryProvider as ILibraryProvider);

            //store into cache of parts
            _projectLibCacheProvider.RegisterPart(gp);

            var reclibId = libraryProvider.StorageRead?.StorageOpenRead(gv) ?? -1;
            // With no source storage record, the entity is returned as created: the part is
            // registered, but no chunks or materials are copied.
            if (reclibId == -1) return libEntity;
            // Target handle in the project cache storage; it is -1 when the cache offers no
            // read-write storage.
            var tablId = _projectLibCacheProvider.GetStorageReadWrite()?.StorageOpenWrite(gv) ?? -1;

            // A source lacking the "NEW_SER_POOL" chunk marks this GUIDVer as an old imported
            // file.
            if (libraryProvider.StorageRead?.StorageGetDataBuffer(reclibId, "NEW_SER_POOL") == null)
                _importedOldFiles.Add(gv);

            // Chunks are copied in two passes, with fastaccess false and then true. Each pass asks
            // the storage for the chunk list of that flag value and writes with the same flag.
            this.WriteAll(false, reclibId, tablId, libraryProvider);
            this.WriteAll(true, reclibId, tablId, libraryProvider);

            // The entity is loaded back from the cache copy rather than the source, so it reflects
            // what was just written.
            libEntity.Load(tablId, this._projectLibCacheProvider.StorageRead);
            if (this._loadPreview) libEntity.LoadPreview(tablId, this._projectLibCacheProvider);

            // Each used appearance takes its version from the library's copy and is registered in
            // the cache. Usages the library cannot resolve keep their version and are skipped.
            foreach (AppearanceUsage appearanceUsage in libEntity.GetAllUsedMaterials())
            {
                if (appearanceUsage.IsMaterial)
                {
                    Material material = libraryProvider.GetMaterial(appearanceUsage.Id);
                    if (material == null) continue;
                    appearanceUsage.Version = material.Version;
                    this._projectLibCacheProvider.RegisterMaterial(material);
                }
                else
                {
                    Pattern pattern = libraryProvider.GetPattern(appearanceUsage.Id);
                    if (pattern == null) continue;
                    appearanceUsage.Version = pattern.Version;
                    this._projectLibCacheProvider.RegisterPattern(pattern);
                }
            }
            // The usages, now carrying library versions, are written to the cache record before
            // the handles are closed.
            libEntity.SaveUsedMaterials(libEntity.GetAllUsedMaterials(), tablId, this._projectLibCacheProvider);

            libraryProvider.StorageRead?.StorageClose(reclibId, false);
            this._projectLibCacheProvider.StorageRead?.StorageClose(tablId, true);
            return libEntity;

            GenericPart getPart()
            {
                try
                {
                    return libraryProvider.GetPart(gv);
                }
                catch (Exception)
                {
                    Settings.ClearActualLibrary();
                    Settings.Common.OnSettingsChanged(true);
                    return null;
                }
            }   
        }

        // ------------------------------------------------------------------------------
        private Material ImportMat(GUIDVer gv, ILibraryProviderRead libraryProvider = null)
        {
            // Falls back to the pool's Library and returns null when there is none. Only the GUID
            // part of gv is used, so whatever version the library returns is registered.
            libraryProvider = libraryProvider ?? this.Library;
            var material = libraryProvider?.GetMaterial(new Guid(gv.GUID));
            if (material == null) return null;
            this._projectLibCacheProvider.RegisterMaterial(material);
            return material;
        }

        // ------------------------------------------------------------------------------
        private Pattern ImportPat(GUIDVer gv, ILibraryProviderRead libraryProvider = null)
        {
            // Same lookup as ImportMat, but for patterns.
            libraryProvider = libraryProvider ?? this.Library;
            var pattern = libraryProvider?.GetPattern(new Guid(gv.GUID));
            if (pattern == null) return null;
            this._projectLibCacheProvider.RegisterPattern(pattern);
            return pattern;
        }


        // ------------------------------------------------------------------------------
        private void WriteAll(bool fastaccess, int l_fid, int s_fid, ILibraryProviderRead provider)
        {
            // Lists the source chunks for this access flag, leaving out "__PART__"; EmptyIfNull
            // turns missing storage into an empty list.
            var allChunksInRecLib = (provider.StorageRead?.StorageGetAllChunks(l_fid, fastaccess)).EmptyIfNull()
                .Except("__PART__")
                .ToList();
            // Chunks absent from Chunks.ChunkList are fetched in one batch, and the rest are read
            // one by one. Example: source chunks A, B, C with only B in ChunkList, so A and C come
            // from the batch and B is read individually.
            var chunksMissingInTgtLib = allChunksInRecLib
                .Except(Chunks.ChunkList)
                .ToList();
            var buffers = provider.StorageRead?.StorageGetDataBuffers(l_fid, chunksMissingInTgtLib, fastaccess);

            // One stream is reused for every chunk and truncated at each step, so a chunk never
            // carries bytes from the previous one.
            var memStream = new MemoryStream();//always clear to avoid several mb memory delay
            foreach (string chunk in allChunksInRecLib)
            {
                memStream.SetLength(0);//clear
                // A chunk found in the batch is copied from it; any other chunk is read straight
                // into the stream.
                if (!(buffers == null || buffers.Count == 0) && buffers.TryGetValue(chunk, out byte[] bb))
                {
                    memStream.Write(bb, 0, bb.Length);
                }
                else
                {
                    provider.StorageRead?.StorageGetDataBuffer(l_fid, chunk, memStream);
                }

                // Every listed chunk is saved under the same name in the target record, even when
                // the stream stayed empty.
                _projectLibCacheProvider.GetStorageReadWrite()?.StorageSaveImmediately(s_fid, chunk, memStream.ToArray(), fastaccess);
            }
        }

        // ------------------------------------------------------------------------------
        protected void LoadMaterials()
        {
            // The dictionary is replaced, not cleared. Only color-only materials with a diffuse
            // value are indexed, and a later material with the same color overwrites an earlier
            // one.
            this._colorMaterialsDict = new Dictionary<FlexColor, GUIDVer>();
            var colorMaterials = this._projectLibCacheProvider.GetAllColorMaterials(out Dictionary<string, List<GUIDVer>> typeToGUIDVer).ToList();
            Log.WriteSuperVerbose($"ProjectLibCacheProvider contains {colorMaterials.Count} color materials.");
            foreach (var colorMaterial in colorMaterials)
            {
                if (colorMaterial.IsColorOnly && colorMaterial.Diffuse.HasValue)
                    _colorMaterialsDict[new FlexColor(colorMaterial.Diffuse.Value)] =
                        new GUIDVer(colorMaterial.Id, colorMaterial.Version);
                // Each material is disposed once read; the index keeps only its GUIDVer.
                colorMaterial.Dispose();
            }
        }

        // ------------------------------------------------------------------------------
        public bool LoadPreview
        {
            get { return this._loadPreview; }
            set { this._loadPreview = value; }
        }

        // ------------------------------------------------------------------------------
        public ILibraryProviderRead Library
        {
            // An explicitly set library wins. Otherwise the system provider is used when one
            // exists, else null, so assigning null reverts to the system provider.
            get { return this._library ?? (LibrarySystem.LibraryProviderExists ? LibrarySystem.Provider : null); }
            set { this._library = value; }
        }

        // ------------------------------------------------------------------------------
        public int ColorMaterialCount
        {
            // Reads zero once Dispose has nulled the dictionary.
            get { return this._colorMaterialsDict?.Count ?? 0; }
        }

        // ------------------------------------------------------------------------------
        public string ExpFile { get; protected set; }

        // ------------------------------------------------------------------------------
        protected virtual string GetIdentifier(GUIDVer gv)
        {
            // The item id is the GUIDVer string followed by ".hxlp". ClearFileCache strips the
            // extension to recover that string, so overrides must keep the two forms consistent.
            return gv + ".hxlp";
        }

        // ------------------------------------------------------------------------------
        public bool IODirty { get; protected set; }

        // ------------------------------------------------------------------------------
        public ILibraryProvider LibraryProvider
        {
            // The cache provider exposed as ILibraryProvider; it is null until a subclass assigns
            // it.
            get { return this._projectLibCacheProvider; }
        }

        public void ClearDirtyFlag()
        {
            this.IODirty = false;
        }



        // ------------------------------------------------------------------------------
        public bool ContainsEntity(GUIDVer gv)
        {
            // After Dispose only the cache storage is consulted, and a missing provider answers
            // false.
            if (this._cachedEntities == null)
                return this._projectLibCacheProvider?.StorageRead?.StorageContains(gv) ?? false;

            return this._cachedEntities.ContainsKey(gv.ToString())
                   || (this._projectLibCacheProvider?.StorageRead?.StorageContains(gv) ?? false);
        }


        // ------------------------------------------------------------------------------
        public LibEntity GetEntity(string id, int ver, bool import = true, bool latestRevision = false)
        {
            return this.GetEntity(new GUIDVer(id, ver), import, latestRevision);
        }

        // ------------------------------------------------------------------------------
        public LibEntity GetEntity(GUIDVer entityGuidVer, bool libraryImport = true, bool latestRevision = false)
        {
            // An invalid id returns null without touching any cache.
            if (!entityGuidVer.isValid()) return null;

            var key = entityGuidVer.ToString();

            // Collects parts with the same GUID from the Library (only when import is allowed) and
            // from the cache. It keeps those Utils.VersionsEqual accepts and picks the highest
            // version. With no match, the request is used unchanged.
            if (latestRevision)
            {
                GenericPartList genericPartList = new GenericPartList();
                if (libraryImport)
                    this.Library?.GetParts(entityGuidVer.GUID, genericPartList);
                _projectLibCacheProvider?.GetParts(entityGuidVer.GUID, genericPartList);

                var part = genericPartList.WhereNotNull().Where(p => p.ID == entityGuidVer.GUID && Core.Utils.Utils.VersionsEqual(p.Version, entityGuidVer.Version))
                    .OrderByDescending(p => p.Version)
                    .FirstOrDefault();
                if (part != null)
                {
                    // GUIDVer is a value type (it is used as GUIDVer?), so only this local copy
                    // changes; the key is rebuilt so lookups use the chosen revision.
                    entityGuidVer.GUID = part.ID;
                    entityGuidVer.Version = part.Version;
                    key = entityGuidVer.ToString();
                }
            }

            // A runtime cache hit returns the same instance to every caller.
            if (this._cachedEntities.TryGetValue(key, out LibEntity libEntity))
            {
                return libEntity;
            }

            Log.WriteSuperVerbose("The part " + key + " has NOT been found runtime cache cache.");
            Log.WriteSuperVerbose("Checking local project cache (stored in LibParts folder).");

            // Second tier: a part present in the project cache storage is loaded from there
            // without contacting the library.
            var genericPart = this._projectLibCacheProvider?.GetPart(entityGuidVer);
            if (genericPart != null)
            {
                var libpartid = this._projectLibCacheProvider.StorageRead?.StorageOpenRead(genericPart.GuidVer) ?? -1;
                libEntity = LibEntityFactory.CreateInstance(genericPart);
                Log.WriteSuperVerbose($"The part {key} has been found in LibParts folder cache. LibEntity GuidVer: {libEntity.GuidVer}");
                // Connector, leading part and part entities missing either "NEW_SER_POOL" or
                // "NEW_SER_FLAG" are recorded under the requested GUIDVer as old imported files.
                if (libEntity is ConnectorBase || libEntity  is LeadingPart || libEntity is Part) 
                    if (_projectLibCacheProvider.StorageRead?.StorageGetDataBuffer(libpartid, "NEW_SER_POOL") == null
                        || _projectLibCacheProvider.StorageRead?.StorageGetDataBuffer(libpartid, "NEW_SER_FLAG") == null)
                        _importedOldFiles.Add(entityGuidVer);
                libEntity.Load(libpartid, this._projectLibCacheProvider.StorageRead);
                if (this._loadPreview)
                    libEntity.LoadPreview(libpartid, this._projectLibCacheProvider);
                this._projectLibCacheProvider.StorageRead?.StorageClose(libpartid, false);
            }
            else
            {
                // Third tier: import from the Library with an exact revision match. With
                // libraryImport false, the lookup ends here with null.
                if (libraryImport)
                {
                    libEntity = ImportLib(entityGuidVer);
                    if (libEntity == null)
                    {
                        Log.WriteSuperVerbose("The part " + key + " cannot be loaded from library.");
                        return null;
                    }
                    Log.WriteSuperVerbose($"The part {key} was loaded from library. LibEntity GuidVer: {libEntity.GuidVer}");
                }
                else
                {
                    Log.WriteSuperVerbose("The part " + key + " has not been found in Local project cache nor in library");
                    return null;
                }
            }

            // Validity is asserted for every entity loaded from the cache or the library before it
            // is cached.
            RedPillMod.Assert(libEntity.ValidationState == PartValidationState.Valid, "dev.owner",
                "Requested part is invalid ! [{0}]".FormatMe(entityGuidVer.ToStringEx("NULL")));


            // Stored under the possibly resolved key, so a later request for that exact revision
            // hits the runtime cache.
            this._cachedEntities[key] = libEntity;
            return libEntity;
        }


        // ------------------------------------------------------------------------------
        public void ReSaveCachedLibEntity<T>()
        {
            // Writes each cached entity of type T back to cache storage, each in its own open,
            // save and close cycle; nothing happens without a cache provider.
            if (this._projectLibCacheProvider == null) return;
            foreach (var cached in this._cachedEntities.Values)
            {
                if (!(cached is T)) continue;
                var libpartid = this._projectLibCacheProvider.GetStorageReadWrite()?.StorageOpenWrite(cached.GuidVer) ?? -1;
                cached.Save(libpartid, this._projectLibCacheProvider.GetStorageReadWrite());
                this._projectLibCacheProvider.GetStorageReadWrite()?.StorageClose(libpartid, false);
            }
        }

        /// <summary>
        /// Membership uses GUIDVer equality; RemoveOldImportedFile returns false when the id is not
        /// present.
        /// </summary>
        public bool IsOldImportedFile(GUIDVer gv) => _importedOldFiles.Contains(gv);
        public bool RemoveOldImportedFile(GUIDVer gv) => _importedOldFiles.Remove(gv);
        public bool OldImportedFilesExists() => _importedOldFiles.Count > 0;

        // ------------------------------------------------------------------------------
        public void ImportLibEntities(IEnumerable<GUIDVer> gvs, ILibraryProviderRead sourceLib)
        {
            // Duplicates are removed first, and Import's result is discarded, so ids the source
            // cannot resolve are skipped.
            foreach (GUIDVer guidVer in gvs.Distinct())
            {
                this.Import(guidVer, sourceLib);
            }
        }

        // ------------------------------------------------------------------------------
        public ImportDatabase LoadImportDatabase()
        {
            // Each call loads the database anew; GetImportedPartInfo and ClearFileCache both rely
            // on this.
            return ImportDatabase.LoadWith(this);
        }


        // ------------------------------------------------------------------------------
        public FileImportInfo GetImportedPartInfo(GUIDVer impgv)
        {
            // Linear scan: the first record whose GUIDVer equals impgv is returned, else null.
            foreach (KeyValuePair<FileImportInfo, GUIDVer> keyValuePair in LoadImportDatabase().FileImports)
            {
                if (impgv == keyValuePair.Value)
                    return keyValuePair.Key;
            }
            return null;
        }

        // ------------------------------------------------------------------------------
        public string GetImportedPartFilePath(GUIDVer impgv)
        {
            return GetImportedPartInfo(impgv)?.Path;
        }

        // ------------------------------------------------------------------------------
        public ID_flag_TreeNode GetRenderableTree(GUIDVer gv)
        {
            // Without the "NEW_SER_FLAG" chunk, "MainStruct" is read as an object serialized
            // through FileManager; otherwise it is read with the standard scene node serializer.
            // Exceptions are swallowed and a missing tree becomes an empty node, so the result is
            // never null.
            ID_flag_TreeNode idFlagTreeNode = null;
            try
            {
                var libpartid = this._projectLibCacheProvider.StorageRead?.StorageOpenRead(gv) ?? -1;
                if (this._projectLibCacheProvider.StorageRead?.StorageGetDataBuffer(libpartid, "NEW_SER_FLAG") == null)
                {
                    byte[] buf = this._projectLibCacheProvider.StorageRead?.StorageGetDataBuffer(libpartid, "MainStruct");
                    if (buf != null)
                        idFlagTreeNode = (ID_flag_TreeNode) FileManager.DeserializeObject(buf);
                }
                else
                {
                    idFlagTreeNode = SceneNodeSerializerFactory.GetSTDSerializer(this._projectLibCacheProvider.StorageRead, libpartid, "MainStruct").GetID_flag_TreeNode();
                }
                this._projectLibCacheProvider?.StorageRead?.StorageClose(libpartid, false);
            }
            catch (Exception) { }
            if (idFlagTreeNode == null)
                idFlagTreeNode = new ID_flag_TreeNode();
            return idFlagTreeNode;
        }


        // ------------------------------------------------------------------------------
        public void ReleaseAllFiles_R()
        {
            // Closes every handle in _openedFiles against the cache storage, then empties it.
            foreach (int value in _openedFiles.Values)
            {
                this._projectLibCacheProvider.StorageRead?.StorageClose(value, false);
            }
            _openedFiles.Clear();
        }

        public LibEntity GetInfoLibEntity(GUIDVer gv)
        {
            GenericPart gp = null;

            // Uses LibrarySystem.Provider directly, so an explicitly set Library is not consulted.
            // The entity is created but neither loaded nor cached.
            var library = LibrarySystem.Provider;
            if (library != null)
                gp = library.GetPart(gv);

            if (gp == null) return null;
            return LibEntityFactory.CreateInstance(gp);
        }

        // ------------------------------------------------------------------------------
        public void RemoveGuidVer(GUIDVer gv)
        {
            // Removes the stored item and the runtime cache entry; the appearance memo and the
            // color index are left unchanged.
            this.RemoveItem(this.GetIdentifier(gv));
            var key = gv.ToString();

            if (this._cachedEntities.ContainsKey(key))
                this._cachedEntities.Remove(key);
        }

        // ------------------------------------------------------------------------------
        public void RemoveGuidVer(IEnumerable<GUIDVer> gvs)
        {
            // Removes each id in turn; duplicates only repeat a removal.
            foreach (GUIDVer guidVer in gvs)
            {
                this.RemoveGuidVer(guidVer);
            }
        }

        // ------------------------------------------------------------------------------
        public void ClearFileCache(GUIDVerList used)
        {
            // Used ids are keyed by their string form, which must match item names without
            // extension. Example: items "A.hxlp" and "B.hxlp" with only A used means B is removed.
            var usedDict = new Dictionary<string, GUIDVerClass>();
            foreach (GUIDVerClass guidVerClass in used)
            {
                usedDict[guidVerClass + ""] = guidVerClass;
            }

            // The import database is read before removals, so its records are later filtered by
            // whether their item still exists.
            var fileImports = this.LoadImportDatabase().FileImports;

            foreach (string item in this.GetAllItems())
            {
                string key = FlexIOBase.GetFileNameWithoutExt(item);
                if (!usedDict.ContainsKey(key))
                    this.RemoveGuidVer(GUIDVer.Parse(key));
            }


            // export database
            StringBuilder sb = new StringBuilder();
            // Only records whose pool item survives are exported, and ExpFile is overwritten with
            // the result.
            foreach (var fileImport in fileImports)
            {
                if (ItemExists(GetIdentifier(fileImport.Value)))
                    sb.AppendLine(fileImport.Key.ToFormattedString(fileImport.Value));
            }
            this.WriteAllText(this.ExpFile, sb.ToString());

            // reload materials
            this.LoadMaterials();
        }

        // ------------------------------------------------------------------------------
        public void CorrectCNInfo(FlexBaseOrganizer organizer, IConnectionPointsLibEntity cnnBase)
        {
            // Works through FlexProject.CurrentProject.LibraryPool, not this instance. For each 2D
            // view it renders the graphics into a temporary root and appends its connect points to
            // cnnBase.ConnectingPoints, which is not cleared first.
            int partid = FlexProject.CurrentProject.LibraryPool.LibraryProvider.StorageRead?.StorageOpenRead(cnnBase.GuidVer) ?? -1;
            cnnBase.LoadPreview(partid, FlexProject.CurrentProject.LibraryPool.LibraryProvider);
            foreach (var view in cnnBase.Views)
            {
                if (view.Is3D) continue;

                IRenderable bs = new R2DRootStatic();
                Dictionary<string, string> sizeItems;
                // Without an organizer or current view, the graphics load receives a null scene
                // manager.
                if (organizer == null || organizer.CurrentView == null)
                {
                    LibPartLoader.LoadEntityGraphics2D(null,
                        partid, FlexProject.CurrentProject.LibraryPool.LibraryProvider.StorageRead, bs, false, out sizeItems,
                        cnnBase.GuidVer.ToString(), view.ID);
                }
                else
                {
                    LibPartLoader.LoadEntityGraphics2D(organizer.CurrentView.SceneManager,
                        partid, FlexProject.CurrentProject.LibraryPool.LibraryProvider.StorageRead, bs, false, out sizeItems,
                        cnnBase.GuidVer.ToString(), view.ID);
                }

                // Each R2DConnectPoint becomes a ConnectingPointInfo with its ID, translation,
                // connection rotation and the view's ID.
                bs.ForEach(B =>
                {
                    if (!(B is R2DConnectPoint)) return;
                    R2DConnectPoint r2DconnectPoint = B as R2DConnectPoint;
                    ConnectingPointInfo connectingPointInfo = new ConnectingPointInfo();
                    connectingPointInfo.GUID = B.ID;
                    connectingPointInfo.Position = r2DconnectPoint.Translation;
                    connectingPointInfo.Rotation = r2DconnectPoint.ConnRotation;
                    connectingPointInfo.View = view.ID;
                    cnnBase.ConnectingPoints.Add(connectingPointInfo);
                });
                // The temporary root is disposed once per view.
                bs.Dispose();
            }
            FlexProject.CurrentProject.LibraryPool.LibraryProvider.StorageRead?.StorageClose(partid, false);
        }

        // ------------------------------------------------------------------------------
        public bool PoolFileExists(GUIDVer gv)
        {
            // Checks item storage only; the runtime cache and cache provider are not consulted.
            return this.ItemExists(this.GetIdentifier(gv));
        }

        // ------------------------------------------------------------------------------
        public Pattern GetPattern(GUIDVer? originalPatternId)
        {
            return this.GetAppearance(originalPatternId) as Pattern;
        }

        // ------------------------------------------------------------------------------
        public Material GetMaterial(GUIDVer? originalMaterialId)
        {
            return this.GetAppearance(originalMaterialId) as Material;
        }

        // ------------------------------------------------------------------------------
        private AppearanceBase GetAppearance(GUIDVer? appearanceId)
        {
            // A null id becomes GUIDVer.Empty and passes through the same validity check as any
            // other id.
            var dictKey = appearanceId ?? GUIDVer.Empty;
            if (!dictKey.isValid()) return null;

            // On a memo miss the cache is searched for a material first and then for a pattern.
            if (!this._fileMaterialsAndPatternsDict.TryGetValue(dictKey, out AppearanceBase appearance))
            {
                appearance = this._projectLibCacheProvider.GetMaterial(dictKey) 
                             ?? (AppearanceBase)_projectLibCacheProvider.GetPattern(dictKey);
            }

            if (appearance == null) return null;
            // Memoizes the found instance, while callers receive the CloneAs result, so the
            // memoized instance stays as loaded.
            this._fileMaterialsAndPatternsDict[dictKey] = appearance;
             
            return appearance.CloneAs<AppearanceBase>();
        }

        // ------------------------------------------------------------------------------
        public GUIDVer? AcquirePattern(Guid patternId)
        {
            // Without a library, only the cache is searched and nothing is registered. With one,
            // the library's pattern is always registered, unlike AcquireMaterial, which checks
            // PoolFileExists first.
            if (this.Library == null)
            {
                var pattern = this._projectLibCacheProvider.GetPattern(patternId);
                if (pattern != null)
                    return new GUIDVer(pattern.Id, pattern.Version);

                return null;
            }

            Pattern p = this.Library.GetPattern(patternId);
            if (p == null) return null;
            this._projectLibCacheProvider.RegisterPattern(p);
            return new GUIDVer(p.Id, p.Version);
        }

        // ------------------------------------------------------------------------------
        public GUIDVer? AcquireMaterial(Guid materialId)
        {
            if (this.Library == null)
            {
                var material = this._projectLibCacheProvider.GetMaterial(materialId);
                if (material != null)
                    return new GUIDVer(material.Id, material.Version);

                return null;
            }

            // The returned GUIDVer carries the library's version; registration is skipped when a
            // pool item already exists for it.
            Material m = this.Library.GetMaterial(materialId);
            if (m == null) return null;

            var gv = new GUIDVer(m.Id, m.Version);
            if (this.PoolFileExists(gv)) return gv;

            this._projectLibCacheProvider.RegisterMaterial(m);
            return gv;
        }

        // ------------------------------------------------------------------------------
        public void RegisterMaterial(Material m)
        {
            // Registration in the cache is skipped when a pool item exists for this id and
            // version.
            var gv = new GUIDVer(m.Id, m.Version);
            if (this.PoolFileExists(gv)) return;
            this._projectLibCacheProvider.RegisterMaterial(m);
        }

        // ------------------------------------------------------------------------------
        public void RegisterPattern(Pattern p)
        {
            var gv = new GUIDVer(p.Id, p.Version);
            if (this.PoolFileExists(gv)) return;
            this._projectLibCacheProvider.RegisterPattern(p);
        }

        // ------------------------------------------------------------------------------
        public GUIDVer GetColorMaterial(FlexColor color)
        {
            // An empty or null index is first loaded from the cache. On a miss,
            // Material.GetMaterialByColor supplies a material, which is registered unless
            // predefined. The mapping is then added, so later calls for that color hit the index.
            if (_colorMaterialsDict.IsNullOrEmpty()) LoadMaterials();
            if (!this._colorMaterialsDict.TryGetValue(color, out GUIDVer materialId))
            {
                Material mm = Material.GetMaterialByColor(color);
                if (!mm.Predefined)
                    RegisterMaterial(mm);

                materialId = new GUIDVer(mm.Id, mm.Version);
                this._colorMaterialsDict.Add(color, materialId);
            }

            return materialId;
        }
    }   
}
