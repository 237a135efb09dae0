/*
 * A function template position type that holds no native state itself. Its Destroy and Free do
 * nothing, so disposal only forwards the flag to MDFunctionTemplatePosition.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public class MDWireTemplatePosition : MDFunctionTemplatePosition
    {
        private void Destroy()
        {
        }

        private void Free()
        {
        }

        /// <summary>
        /// The try/finally structure makes base.Dispose run with the incoming flag. The helpers
        /// called before it have no effect.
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
        /// Forwards the parent and pointer straight to the base constructor. It can be called only
        /// within this assembly.
        /// </summary>
        internal unsafe MDWireTemplatePosition(MDPartsDatabaseItem parent, DMPartFunctionTemplatePosition* pFunctionTemplate) : base(parent, pFunctionTemplate)
        {
        }
    }
}
