// The part-data storage of the master-data library (017
// Cmd3DUpdateConnectionPointPatternFromP8, 019 DataUpgrade reach it through GetStorageReadWrite): it
// stands in front of the provider's own storage and hands every call on to it.
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Common.Persistence.Serialization;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.StdProviders.Storage
{
    /// <summary>
    /// Forwards every IStorage call to the wrapped storage unchanged, and only StorageClose adds a
    /// rule. File ids, buffers and out values are therefore exactly those of the inner storage.
    /// </summary>
    public class MasterDataProxyStorage : IStorage
    {
        /// <summary>
        /// Set once in the constructor, and every member goes to it.
        /// </summary>
        private readonly IStorage _inner;

        public MasterDataProxyStorage(IStorage inner)
        {
            _inner = inner;
        }

        public bool StorageContains(GUIDVer guidVer) => _inner.StorageContains(guidVer);

        /// <summary>
        /// The fid is returned as the inner storage gave it, and the members that take a fid pass
        /// it back unchanged.
        /// </summary>
        public int StorageOpenRead(GUIDVer guidVer) => _inner.StorageOpenRead(guidVer);

        public int StorageOpenWrite(GUIDVer guidVer) => _inner.StorageOpenWrite(guidVer);

        /// <summary>
        /// A failed open (fid below 1) has nothing to close.
        /// </summary>
        public void StorageClose(int fid, bool fileChanged)
        {
            // For example, a fid of 0 or -1 is dropped here without reaching the inner storage,
            // while a fid of 1 or above is closed there.
            if (fid > 0)
                _inner.StorageClose(fid, fileChanged);
        }

        public void StorageFlush(int fid) => _inner.StorageFlush(fid);

        public byte[] StorageGetDataBuffer(int fid, string name, bool onlyQuickAccess) => _inner.StorageGetDataBuffer(fid, name, onlyQuickAccess);

        public byte[] StorageGetDataBuffer(int fid, string name) => _inner.StorageGetDataBuffer(fid, name);

        /// <summary>
        /// Fills the caller's stream rather than returning a buffer.
        /// </summary>
        public void StorageGetDataBuffer(int fid, string name, Stream streamtofill) => _inner.StorageGetDataBuffer(fid, name, streamtofill);

        public Dictionary<string, byte[]> StorageGetDataBuffers(int fid, List<string> names, bool onlyQuickAccess) => _inner.StorageGetDataBuffers(fid, names, onlyQuickAccess);

        public List<string> StorageGetAllChunks(int fid, bool fastAccess) => _inner.StorageGetAllChunks(fid, fastAccess);

        public bool StorageValidateData(int fid, out string errmsg) => _inner.StorageValidateData(fid, out errmsg);

        /// <summary>
        /// Both out values are the ones the inner storage sets.
        /// </summary>
        public void StorageFillAllChunks(int fid, out FlexMemoryStream buffer, out Dictionary<string, PositionInfo> index) => _inner.StorageFillAllChunks(fid, out buffer, out index);

        public void StorageSaveImmediately(int fid, string name, byte[] data, bool fastAccess = false) => _inner.StorageSaveImmediately(fid, name, data, fastAccess);

        public void StorageSave(int fid, string name, byte[] data, int validDataCount) => _inner.StorageSave(fid, name, data, validDataCount);

        /// <summary>
        /// The begin and the end of a chunk save are forwarded separately, so their order is left
        /// to the caller.
        /// </summary>
        public void StorageBeginSave(int fid, string name, int chunkLen) => _inner.StorageBeginSave(fid, name, chunkLen);

        public void StorageEndSave(int fid, string name) => _inner.StorageEndSave(fid, name);

        /// <summary>
        /// Works on GUIDVer ids and needs no open fid.
        /// </summary>
        public bool StorageCopyData(GUIDVer source, GUIDVer target) => _inner.StorageCopyData(source, target);
    }
}
