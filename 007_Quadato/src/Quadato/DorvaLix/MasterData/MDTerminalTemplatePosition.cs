/*
 * A function template position type with no native data of its own. Its empty Destroy and Free
 * leave disposal to the base class with the same flag.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public class MDTerminalTemplatePosition : MDFunctionTemplatePosition
    {
        private void Destroy()
        {
        }

        private void Free()
        {
        }

        /// <summary>
        /// With both helpers empty, the only effect is base.Dispose(disposing), run from the
        /// finally clauses.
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
        /// Passes the parent item and native template pointer unchanged to the base constructor. It
        /// is internal to the assembly.
        /// </summary>
        internal unsafe MDTerminalTemplatePosition(MDPartsDatabaseItem parent, DMPartFunctionTemplatePosition* pFunctionTemplate) : base(parent, pFunctionTemplate)
        {
        }
    }
}
