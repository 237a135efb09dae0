// The holders of native service objects that MemoryManagement keeps (the C++ side's unmanaged-class handles): each
// owns a native object and releases it once.
namespace Quadato.DorvaLix.DataModel.Internal
{
    /// <summary>Holds a native macro.</summary>
    internal class MacroObject : UnmanagedClassHandleBase
    {
        private unsafe MacroHandle* m_pMacro;

        internal unsafe MacroObject(MacroHandle* pMacro)
        {
            this.m_pMacro = (MacroHandle*)Module1.CopyHandle((BaseHandle*)pMacro);
        }

        internal unsafe MacroHandle* Macro
        {
            get { return this.m_pMacro; }
        }

        public override unsafe void Release()
        {
            if (this.m_pMacro != null)
            {
                Module1.DeleteHandle((BaseHandle*)this.m_pMacro);
                this.m_pMacro = null;
            }
        }
    }

    /// <summary>Holds the native service of a window macro.</summary>
    internal class WindowMacroService : UnmanagedClassHandleBase
    {
    }

    /// <summary>Holds the native service of a page macro.</summary>
    internal class PageMacroService : UnmanagedClassHandleBase
    {
    }

    /// <summary>Holds the native interface of a plug strip's or terminal strip's complete property list.</summary>
    internal class fx : UnmanagedClassHandleBase
    {
    }

    /// <summary>Holds the native interface of a cable's complete property list.</summary>
    internal class fy : UnmanagedClassHandleBase
    {
    }
}
