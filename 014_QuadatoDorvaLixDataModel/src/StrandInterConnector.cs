/*
 * Wraps a native strand inter-connector symbol reference handle as a SymbolReference with a typed
 * property list. It mirrors StrandConnector but binds DMStrandInterConnectorSymbolReferenceHandle
 * and uses StrandInterConnectorPropertyList. The handle constructor casts that handle to
 * SymbolReferenceHandle, and setHandle, createStorableObject and getStaticTypeId all use it.
 * Properties caches its list in the inherited properties field through createPropertyList. Dispose
 * runs local cleanup and then the base cleanup on both paths.
 */
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.AF;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Represents a strand-inter-connector(symbol)
    /// </summary>	
    public class StrandInterConnector : SymbolReference
    {
        #region Constructors

        /// <override></override>
        private protected unsafe StrandInterConnector(DMStrandInterConnectorSymbolReferenceHandle* handle) : base((SymbolReferenceHandle*)handle)
        { }

        /// <override></override>
        public StrandInterConnector() : base() { }
        #endregion

        /// <summary>
        /// Empty: no fields of its own, so explicit disposal only does real work in
        /// base.Dispose(true).
        /// </summary>
        private void Destruct()
        { }

        private void DestructOnFinalize()
        { }

        #region Properties

        /// <summary>
        /// properties of the symbol
        /// </summary>
        public StrandInterConnectorPropertyList Properties
        {
            get
            {
                // Reads the shared cache; null means no list has been built for this object yet.
                UniversalPropertyList pList = properties;
                if (pList == null)
                {
                    // createPropertyList stores the new list, so this branch is not taken again
                    // while the cache holds.
                    return (StrandInterConnectorPropertyList)createPropertyList();
                }
                // Throws InvalidCastException if the cached list is not a
                // StrandInterConnectorPropertyList.
                return (StrandInterConnectorPropertyList)pList;
            }
        }
        #endregion Properties

        /// <override></override>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            // Converts the generic pointer to the inter-connector handle type before useHandle
            // binds it.
            this.useHandle(DMStrandInterConnectorSymbolReferenceHandle.FromBase(handle));
        }

        /// <summary />
        new internal static ushort getStaticTypeId()
        { return DMStrandInterConnectorSymbolReferenceHandle.GetStaticTypeId(); }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            // The native inter-connector type creates the object for nId and writes its handle
            // into result.
            DMStrandInterConnectorSymbolReferenceHandle.CreateObject(result, nId);
        }

        /// <override></override>
        private protected override UniversalPropertyList createPropertyList()
        {
            StrandInterConnectorPropertyList result = new StrandInterConnectorPropertyList(this);
            // Storing the list here makes later Properties reads return this same instance.
            properties = result;
            return result;
        }

        /// <summary />
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destruct();
                }
                finally
                {
                    // In finally, so SymbolReference is disposed even if Destruct throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Finalizer path: local teardown first, then base.Dispose(false).
                    DestructOnFinalize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>Internal type identifier
        /// </summary>
        protected internal enum DMClassId
        {
            /// <summary>
            /// Type id for StrandInterConnector, distinct from StrandConnector's 130 and the other
            /// ids here.
            /// </summary>
            InternalTypeId = 131
        }
    }
}
