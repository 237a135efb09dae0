/*
 * Pairs an object-definition handle with a property id. Dispose calls disposeConfiguration
 * whatever the disposing flag is.
 */
using Quadato.DorvaLix.DataModel.Internal;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Planning
{
    public partial class PropertyConfiguration : IDisposable
    {
        private unsafe DMPlaObjectDefinitionHandle* m_pDMPlaObjectDefinitionHandle;

        private ushort m_nPropertyId;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            disposeConfiguration();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
