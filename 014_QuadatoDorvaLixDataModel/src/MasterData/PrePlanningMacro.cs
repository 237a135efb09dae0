/*
 * Holds at most one MacroObject, built from a macro handle, and keeps it registered with
 * MemoryManagement for as long as it is held. setMacro replaces the current macro, and Dispose
 * hands cleanup to disposeMacro.
 */
using Quadato.DorvaLix.DataModel.Internal;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.MasterData
{
    public partial class PrePlanningMacro : IDisposable
    {
        private MacroObject m_pMacro;

        public PrePlanningMacro()
        {
            m_pMacro = null;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            disposeMacro();
        }

        /// <summary>
        /// Unregisters and clears the old macro first, even when the new handle turns out to be
        /// invalid. A valid handle is wrapped in a new MacroObject, which is registered before the
        /// method returns.
        /// </summary>
        unsafe private protected void setMacro(MacroHandle* pMacro)
        {
            MacroObject macro = m_pMacro;
            if (macro != null)
            {
                MemoryManagement.Instance.removeObject(macro);
                m_pMacro = null;
            }
            // An invalid handle leaves the field empty.
            if (!MacroHandle.isValid(pMacro))
            {
                return;
            }
            MacroObject newMacro = new MacroObject(pMacro);
            m_pMacro = newMacro;
            MemoryManagement.Instance.addObject(newMacro);
        }

        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
