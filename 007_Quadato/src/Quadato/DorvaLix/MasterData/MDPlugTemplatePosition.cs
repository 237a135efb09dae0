/*
 * A function template position type that holds no native data itself. Its Destroy and Free have
 * empty bodies, so disposal only forwards the flag to the base class.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public class MDPlugTemplatePosition : MDFunctionTemplatePosition
    {
        private void Destroy()
        {
        }

        private void Free()
        {
        }

        /// <summary>
        /// Both helpers are empty, so the net effect is base.Dispose with the incoming flag, run in
        /// a finally.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.Destroy();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                this.Free();
            }
            finally
            {
                base.Dispose(false);
            }
        }

        
        /// <summary>
        /// Passes the parent and the pointer straight to MDFunctionTemplatePosition. It is only
        /// reachable inside this assembly.
        /// </summary>
        internal unsafe MDPlugTemplatePosition(MDPartsDatabaseItem parent, DMPartFunctionTemplatePosition* pFunctionTemplate) : base(parent, pFunctionTemplate)
        {
        }
    }
}
