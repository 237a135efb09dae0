/*
 * A two-way mapping between fid and fake fid integers, with a FidNotFound value and a GUIDVer
 * lookup by fid.
 */
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Core.Interfaces
{
    public interface IStorageWithFidMap
    {
        int FidToFakeFid(int fid);

        int FakeFidToFid(int fakeFid);

        int FidNotFound
        {
            get;
        }

        GUIDVer GetGuidVerFromFid(int fid);
    }
}
