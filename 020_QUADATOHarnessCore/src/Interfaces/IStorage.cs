/*
 * The write side of storage, built on the read contract. StorageOpenWrite turns a GUIDVer into an
 * int fid that the later calls take. Named chunks are written either immediately, from a byte
 * array with a separate validDataCount, or between StorageBeginSave and StorageEndSave for the
 * same fid and name.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Serialization.Managers;

namespace QUADATO.Harness.Core.Interfaces
{
    public interface IStorage : IStorageRead
    {
        int StorageOpenWrite(GUIDVer guidVer);

        void StorageFlush(int fid);
        /// <summary>
        /// fastAccess defaults to false when callers omit it.
        /// </summary>
        void StorageSaveImmediately(int fid, string name, byte[] data, bool fastAccess = false);

        void StorageSave(int fid,
              string name,
              byte[] data,
              int validDataCount);

        /// <summary>
        /// chunkLen is given up front, before StorageEndSave closes the same named chunk.
        /// </summary>
        void StorageBeginSave(int fid,
                              string name,
                              int chunkLen);

        void StorageEndSave(int fid,
                              string name);

        bool StorageCopyData(GUIDVer source, GUIDVer target);
    }
}
