// Members of the object filters.
namespace Quadato.DorvaLix.DataModel
{
    public abstract partial class AbstractDMObjectFilter
    {
        /// <summary>A copy of the other filter (its property list copied).</summary>
        public unsafe AbstractDMObjectFilter(AbstractDMObjectFilter rOther)
        {
            if (rOther != null)
            {
                this.setFilteredPropertyList(rOther.m_pPropList);
            }
        }
    }

    public partial class FunctionsFilter
    {
        private unsafe void OnFinalize()
        {
            if (this.m_pIdentPropList != null)
            {
                NativeModule.DeletePropertyList(this.m_pIdentPropList);
                this.m_pIdentPropList = null;
            }
        }
    }
}
