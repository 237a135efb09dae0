/*
 * A function template position type with no state of its own. Its constructor and disposal both
 * pass straight through to MDFunctionTemplatePosition.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public class MDMechanicsFunctionDefinition : MDFunctionTemplatePosition
    {
        /// <summary>
        /// Both try blocks are empty, so the method's only effect is base.Dispose(disposing).
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
            }
            finally
            {
                base.Dispose(false);
            }
        }

        
        /// <summary>
        /// Forwards parent and pointer unchanged to the base constructor. It is internal to this
        /// assembly.
        /// </summary>
        internal unsafe MDMechanicsFunctionDefinition(MDPartsDatabaseItem parent, DMPartFunctionTemplatePosition* pFunctionTemplate) : base(parent, pFunctionTemplate)
        {
        }
    }
}
