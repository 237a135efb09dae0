// Single members: the count of a native result set, the function a merged
// function was made from, the parent function of a contact image and the creation of a dimension.
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module
    {
        /// <summary>The number of objects in a native result set (a list of handles; none for an empty set).</summary>
        internal static ulong tzz(OpaqueBlock14* pSet)
        {
            System.Collections.Generic.List<System.IntPtr> handles = NativeHandle.Get<System.Collections.Generic.List<System.IntPtr>>(pSet);
            return handles == null ? 0UL : (ulong)handles.Count;
        }
    }

    internal static unsafe partial class Module1
    {
        /// <summary>Points the handle at the function.</summary>
        internal static void afjs(DMFunctionHandle* hParent, BaseHandle* hFunction) => NativeDataModel.AssignHandle(hParent, hFunction);
    }

    public partial class MergedFunction
    {
        /// <summary>The function the merged function was made from (the first one merged); null for none.</summary>
        public virtual unsafe StorableObject FirstWinner
        {
            get
            {
                BaseHandle* hFunction = Module1.GetParentHandle(this.getHandle());
                if (hFunction == null)
                {
                    return null;
                }
                try
                {
                    return InternalObjectFactory.CreateStorableObject(hFunction);
                }
                finally
                {
                    Module1.DeleteHandle(hFunction);
                }
            }
        }
    }
}

namespace Quadato.DorvaLix.DataModel.Graphics
{
    public partial class DimensionItem
    {
        /// <summary>Creates the dimension on the page: between the first and second point, its line through the end point.</summary>
        public unsafe void Create(Page page, PointD pntFirstDimPoint, PointD pntSecondDimPoint, PointD pntEndDimPoint)
        {
            this.createInternal(Module1.GetProjectId(page.getHandle()));
            Module1.SetParent(this.getHandle(), page.getHandle());
            Module1.SetAttribute(this.getHandle(), "FirstDimPoint", pntFirstDimPoint);
            Module1.SetAttribute(this.getHandle(), "SecondDimPoint", pntSecondDimPoint);
            Module1.SetAttribute(this.getHandle(), "EndDimPoint", pntEndDimPoint);
        }
    }
}
