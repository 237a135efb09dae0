/*
 * A function template position type with no native data of its own. Its empty Destroy and Free
 * leave disposal to MDFunctionTemplatePosition with the same flag.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public class MDPlcTemplatePosition : MDFunctionTemplatePosition
    {
        private void Destroy()
        {
        }

        private void Free()
        {
        }

        /// <summary>
        /// Since Destroy and Free are empty, the only work done is base.Dispose(disposing), reached
        /// through the finally clauses.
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
        /// Forwards the parent item and the native template pointer unchanged to the base
        /// constructor. It is internal to the assembly.
        /// </summary>
        internal unsafe MDPlcTemplatePosition(MDPartsDatabaseItem parent, DMPartFunctionTemplatePosition* pFunctionTemplate) : base(parent, pFunctionTemplate)
        {
        }
    }
}
