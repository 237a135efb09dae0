// Members of the filter expressions (a condition joined with another by AND/OR),
// and the native functions they release their result sets with.
namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module
    {
        /// <summary>Raises the native exception (the base condition cannot filter).</summary>
        internal static void _CxxThrowException(void* pObject, void* pThrowInfo)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>Empties a native result set.</summary>
        internal static void uaa(void* pSet)
        {
            *(long*)pSet = 0;
        }

        internal static void delete(void* p, ulong nSize) => NativeDataModel.Free(p);
    }
}

namespace Quadato.DorvaLix.DataModel.Filters
{
    internal partial class PartsConnection
    {
        /// <summary>The two conditions joined by the operator.</summary>
        internal PartsConnection(Part f, Part s, PartsConnection.Operator o)
        {
            this.first = f;
            this.second = s;
            this.op = o;
        }
    }
}
