// Native functions and resources of the data model, forwarding to the
// native-core stand-in. The message texts stay with the resources (not written out here).
namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>Releases a native article handle.</summary>
        internal static void rrx(ArticleHandle* A_0) => NativeDataModel.DestroyHandle(A_0);

        /// <summary>The first sort ids of new interruption points.</summary>
        internal static readonly int[] InitialSortId = new int[] { 1 };
    }

    internal static unsafe partial class NativeModule
    {
        /// <summary>Fills the vector of type ids a list is meant for: the universal list is meant for none in particular.</summary>
        internal static void FillTypeIds(global::NativeLayouts.OpaqueBlock100* vecTypeId)
        {
            *vecTypeId = default(global::NativeLayouts.OpaqueBlock100);
        }
    }

    /// <summary>The messages of the data model, by number.</summary>
    internal static class Resource1
    {
        internal static string GetString(uint nId) => Module1.off(nId);
    }
}
