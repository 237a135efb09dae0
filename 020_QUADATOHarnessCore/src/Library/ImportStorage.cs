using System.IO;
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence.Serialization;
using System.Linq;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Library
{
    /// <summary>
    /// Proxy implemntation of a storage that reads data only from a backup file
    /// </summary>
    public class ImportStorage : IStorage
    {
        private readonly IFlexReader _reader;
        private readonly DictionaryBidirectional<GUIDVer, int> _fidDict;
        private readonly Dictionary<GUIDVer, GUIDVer> _guidVerAliases;

        /// <summary>
        /// Creates a new "opened for read" fid for given flexstream
        /// </summary>
        /// <param name="reader">opened flex stream</param>
        /// <example>
        /// In mod with LibraryImportMod you can call::
        /// ImportStorage st = new ImportStorage(new FlexReader(new FlexMemoryStream(context.ImportPackage.HeaderProcessors[0].GetData())));
        /// </example>
        public ImportStorage(IFlexReader reader)
        {
            _reader = reader;
            _fidDict = new DictionaryBidirectional<GUIDVer, int>();
            _guidVerAliases = new Dictionary<GUIDVer, GUIDVer>();

            // The PART_LIST chunk holds compound strings of GUID plus version, in package order.
            var parts = (List<string>)FileManager.DeserializeObject(_reader.ReadChunk("PART_LIST"));
            
            // File ids start at 1 in list order. Because ids start at 1, StorageOpenRead can
            // return -1 for parts that are not found.
            int index = 1;
            foreach (var part in parts)
            {
                var guidver = GetGuidVerFromCompound(part);
                // The bidirectional dictionary maps a GUIDVer to an id and an id back to a
                // GUIDVer, so the chunk prefix can be rebuilt from an id.
                _fidDict.Add(guidver, index++);
            }
        }

        /// <summary>
        /// Crates the compound name of a given guidver (for internal use)
        /// </summary>
        /// <param name="guidVer">the guidver</param>
        /// <returns>A string that contains the guid and version</returns>
        public static string GetGuidVerCompound(GUIDVer guidVer) =>
            $"{guidVer.GUID}{guidVer.Version}";

        /// <summary>
        /// Resolves the compund name (GUID + version number) into a GUIDVer struct
        /// </summary>
        /// <param name="guidVerCompound">the compound name string</param>
        /// <returns>resulting GUIDVer</returns>
        public static GUIDVer GetGuidVerFromCompound(string guidVerCompound) =>
            new GUIDVer(guidVerCompound.Substring(0, 32), int.Parse(guidVerCompound.Substring(32)));

        /// <summary>
        /// Returns null for an id that did not come from PART_LIST.
        /// </summary>
        private string GetGuidVerCompoundForFid(int fid)
        {
            if (!_fidDict.TryGetBySecond(fid, out GUIDVer guidVer))
            {
                return null;
            }
            return GetGuidVerCompound(guidVer);
        }

        /// <inheritdoc/>
        public bool StorageContains(GUIDVer guidVer) =>
            _fidDict.ContainsFirst(GetGuidVer(guidVer));

        /// <inheritdoc/>
        public int StorageOpenRead(GUIDVer guidVer)
        {
            // An alias is first resolved to its original GUIDVer, so an alias opens the original's
            // data.
            if (!_fidDict.TryGetByFirst(GetGuidVer(guidVer), out int fid))
            {
                return -1;
            }

            return fid;
        }

        /// <inheritdoc/>
        public int StorageOpenWrite(GUIDVer guidVer) =>
            -1;

        /// <inheritdoc/>
        public void StorageClose(int fid, bool fileChanged)
        {
        }

        /// <inheritdoc/>
        public void StorageFlush(int fid)
        {
        }

        /// <inheritdoc/>
        public byte[] StorageGetDataBuffer(int fid, string name, bool onlyQuickAccess)
        {
            string fidstring = GetGuidVerCompoundForFid(fid);

            if (fidstring != null)
            {
                // Chunk names inside the package have the form "<compound>%<name>".
                return _reader.ReadChunk(fidstring + "%" + name, onlyQuickAccess);
            }

            return null;
        }

        /// <inheritdoc/>
        public byte[] StorageGetDataBuffer(int fid, string name) =>
            StorageGetDataBuffer(fid, name, false);

        /// <inheritdoc/>
        public void StorageGetDataBuffer(int fid, string name, Stream streamtofill)
        {
            var data = StorageGetDataBuffer(fid, name);
            // An unknown id gives null data, and then data.Length throws.
            streamtofill.Write(data, 0, data.Length);
        }

        /// <inheritdoc/>
        public Dictionary<string, byte[]> StorageGetDataBuffers(int fid, List<string> names, bool quickAccess)
        {
            // Every requested name gets a key, with a null value when the id is unknown.
            Dictionary<string, byte[]> buffers = new Dictionary<string, byte[]>(names.Count);

            foreach (var name in names)
            {
                var buffer = StorageGetDataBuffer(fid, name, quickAccess);
                buffers[name] = buffer;
            }

            return buffers;
        }

        /// <inheritdoc/>
        public void StorageSaveImmediately(int fid, string name, byte[] data, bool fastAccess)
        {
        }

        /// <inheritdoc/>
        public void StorageSave(int fid, string name, byte[] data, int validDataCount)
        {
        }

        /// <inheritdoc/>
        public void StorageBeginSave(int fid, string name, int chunkLen)
        {
        }

        /// <inheritdoc/>
        public void StorageEndSave(int fid, string name)
        {
        }

        /// <inheritdoc/>
        public bool StorageCopyData(GUIDVer source, GUIDVer target) =>
            false;

        /// <inheritdoc/>
        public List<string> StorageGetAllChunks(int fid, bool fastAccess)
        {
            string guidVerCompound = GetGuidVerCompoundForFid(fid);
            if (guidVerCompound == null)
            {
                return null;
            }
            // Adding the separator here stops one compound from matching another that merely
            // starts with the same text. The prefix is stripped so callers get only the bare chunk
            // names.
            guidVerCompound += "%";
            var chunks = _reader.GetFlexHeaderEntries(fastAccess)
                .Select(kv => kv.Key)
                .Where(chunkName => chunkName.StartsWith(guidVerCompound))
                .Select(chunkName => chunkName.Remove(0, guidVerCompound.Length))
                .ToList();

            return chunks;
        }

        /// <inheritdoc/>
        public bool StorageValidateData(int fid, out string errmsg)
        {
            errmsg = null;
            // Validation always reports failure for this read-only storage.
            return false;
        }

        /// <inheritdoc/>
        public void StorageFillAllChunks(int fid, out FlexMemoryStream buffer, out Dictionary<string, PositionInfo> index) =>
            throw new System.NotSupportedException();

        /// <summary>
        /// Ads an alternative GUIDVer that whill be served from the underlying flexstream ("original") GUIDVer
        /// </summary>
        /// <param name="originalGuidVer">the original GUIDVer</param>
        /// <param name="aliasGuidVer">the alias GUIDVer</param>
        public void AddGuidVerAlias(GUIDVer originalGuidVer, GUIDVer aliasGuidVer)
        {
            // A later call with the same alias replaces the earlier mapping. Aliases are resolved
            // only one level deep.
            _guidVerAliases[aliasGuidVer] = originalGuidVer;
        }

        private GUIDVer GetGuidVer(GUIDVer guidVer)
        {
            if(!_guidVerAliases.TryGetValue(guidVer, out var innerGuidVer))
            {
                return guidVer;
            }

            return innerGuidVer;
        }
    }
}
