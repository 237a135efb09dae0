/*
 * A function template position type that keeps no native data of its own. Its Destroy and Free
 * have empty bodies, so disposal reduces to passing the same flag on to
 * MDFunctionTemplatePosition.Dispose.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public class MDElectricalRelayTemplatePosition : MDFunctionTemplatePosition
    {
        private void Destroy()
        {
        }

        private void Free()
        {
        }

        /// <summary>
        /// Keeps the same try/finally shape as the data-holding types. Because both helpers are
        /// empty, the only effect is base.Dispose with the incoming flag.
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
        /// Passes the parent item and the native template pointer straight to the base constructor.
        /// Being internal, it can only be called from inside this assembly.
        /// </summary>
        internal unsafe MDElectricalRelayTemplatePosition(MDPartsDatabaseItem parent, DMPartFunctionTemplatePosition* pFunctionTemplate) : base(parent, pFunctionTemplate)
        {
        }
    }
}
