/*
 * Two boolean queries about one named chunk under a given fid.
 */
namespace QUADATO.Harness.Core.Interfaces
{
    public interface ICachedStorage
    {
        bool IsChunkCached(int fid, string name);
        bool IsChunkInPermanentStorage(int fid, string name);
    }
}
