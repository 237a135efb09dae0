/*
 * Base type whose overridable Release hook does nothing by default.
 */
using Quadato.DorvaLix.DataModel.EObjects;
using Quadato.DorvaLix.AF;

namespace Quadato.DorvaLix.DataModel.Internal
{
    internal class UnmanagedClassHandleBase
    {
        public virtual void Release()
        {
        }
    }

}//namespace
