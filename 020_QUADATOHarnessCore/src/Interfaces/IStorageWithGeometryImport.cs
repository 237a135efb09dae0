/*
 * Geometry import status is tracked per fid, where it can be read or removed. A current fid is
 * obtained from a GUIDVer, and two boolean checks are made by fid.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.EPIS;

namespace QUADATO.Harness.Core.Interfaces
{
    public interface IStorageWithGeometryImport
    {
        GeometryImportStatus GetImportStatus(int currentFid);

        void RemoveImportStatus(int currentFid);

        bool StorageIs3DGeometryImported(int fid);

        bool IsFidOpenForWrite(int fid);

        int GetCurrentFid(GUIDVer guidVer);
    }
}
