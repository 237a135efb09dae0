/*
 * Wraps a pointer to a native EContext for managed callers and records whether the wrapper owns
 * it. The two pointer constructors adopt an existing object, which is owned only when bDelete is
 * passed as true. The parameterless constructor allocates and constructs a native context itself
 * and marks it owned. Both Dispose paths end in Release, and GetEContext hands the raw pointer
 * back to native-facing code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Quadato.DorvaLix.Base.Internal;
using System.Security.Permissions;

namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// Managed wrapper of a native context object.
	/// </summary>
	public partial class Context : IContext, IDisposable
	{
        public unsafe Context(EContext* pEContext, [MarshalAs(UnmanagedType.U1)] bool bDelete)
        {
            this.m_pEContext = pEContext;
            this.m_bDelete = bDelete;
        }

        public unsafe Context(EContext* pEContext)
        {
            this.m_pEContext = pEContext;
            this.m_bDelete = false;
        }

        /// <summary>
        /// Allocates 152 bytes natively and constructs the context in them; if the allocation
        /// returns null, the wrapper ends up holding null but is still marked owned.
        /// </summary>
        public unsafe Context()
        {
            m_pEContext = null;
            m_bDelete = true;
            NativeContext* pNewContext = (NativeContext*)Module1.AllocateMemory(152);
            bool bConstructed = false;
            NativeContext* pContext;
            try
            {
                if (pNewContext != null)
                {
                    pContext = Module1.ConstructContext(pNewContext);
                }
                else
                {
                    pContext = null;
                }
                bConstructed = true;
            }
            finally
            {
                // release the memory if the native construction failed
                if (!bConstructed)
                {
                    Module1.delete(pNewContext, 152);
                }
            }
            // This is reached only when construction did not throw, so a failed construction
            // leaves the field null.
            m_pEContext = (EContext*)pContext;
        }
        
        private void Destroy()
		{
			Release();
		}
		
		public unsafe EContext* GetEContext()
		{
			return m_pEContext;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			if (disposing)
			{
				Release();
			}
			else
			{
				Release();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			 GC.SuppressFinalize(this);
		}

		#region Private/protected attributes

		protected unsafe EContext* m_pEContext;
	    protected bool m_bDelete; //(optional) destructor should delete m_pEContext
	    #endregion
	}
}
