/*
 * The read contract for storage keyed by GUIDVer. StorageContains tests for presence,
 * StorageOpenRead yields the int fid used by every other call, and StorageClose releases it, with
 * fileChanged defaulting to false. Chunks are read by name as a byte array, into a caller's
 * stream, or as a name-keyed dictionary for a list of names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Common.Persistence.Serialization;

using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Serialization.Managers;

namespace QUADATO.Harness.Core.Interfaces
{
    public interface IStorageRead
    {
        bool StorageContains(GUIDVer guidVer);

        int StorageOpenRead(GUIDVer guidVer);

        void StorageClose(int fid, bool fileChanged = false);

        byte[] StorageGetDataBuffer(int fid,
                                    string name,
                                    bool onlyQuickAccess);

        byte[] StorageGetDataBuffer(int fid, string name);

        void StorageGetDataBuffer(int fid, string name, Stream streamtofill);

        Dictionary<string, byte[]> StorageGetDataBuffers(
               int fid,
               List<string> names, bool onlyQuickAccess);


        List<String> StorageGetAllChunks(int fid, bool fastAccess);
        /// <summary>
        /// Returns a boolean and also hands back the error text through the out errmsg.
        /// </summary>
        bool StorageValidateData(int fid,
               out string errmsg);

        /// <summary>
        /// Returns two things through out parameters: one memory stream holding every chunk, and a
        /// name-to-PositionInfo index into it.
        /// </summary>
        void StorageFillAllChunks(int fid,
                                  out FlexMemoryStream buffer,
                                  out Dictionary<string, PositionInfo> index);
    }
}
