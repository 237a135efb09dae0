/*
 * Exposes a UvcManager and a way to mark the document dirty.
 */
namespace QUADATO.Harness.Core.Uvp
{
    public interface IUvcManaged
    {
        UvcManager UvcManager { get; }
        void SetDocumentDirty();
    }
}
