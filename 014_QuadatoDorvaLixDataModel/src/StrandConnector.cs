/*
 * Wraps a native strand connector symbol reference handle as a SymbolReference with a typed
 * property list. The handle constructor casts a DMStrandConnectorSymbolReferenceHandle to
 * SymbolReferenceHandle, and the public constructor calls the parameterless base constructor.
 * setHandle, createStorableObject and getStaticTypeId go through the same handle type. Properties
 * and createPropertyList share the inherited properties field, so the list is built once per
 * object. Dispose runs local cleanup and then the base cleanup.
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
    /// Represents a strand-connector(symbol)
    /// </summary>	
    public class StrandConnector : SymbolReference
    {
        #region Constructors

        /// <override></override>
        private protected unsafe StrandConnector(DMStrandConnectorSymbolReferenceHandle* handle) : base((SymbolReferenceHandle*)handle)
        { }

        /// <override></override>
        public StrandConnector() : base() { }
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
        public StrandConnectorPropertyList Properties
        {
            get
            {
                // The cache stays null until the first read builds the list.
                UniversalPropertyList pList = properties;
                if (pList == null)
                {
                    // First read: the list is built, stored in properties and returned.
                    return (StrandConnectorPropertyList)createPropertyList();
                }
                // Throws InvalidCastException if the cached list is not a
                // StrandConnectorPropertyList.
                return (StrandConnectorPropertyList)pList;
            }
        }
        #endregion Properties

        /// <override></override>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            // Narrows the BaseHandle pointer to the strand connector handle type before binding
            // it.
            this.useHandle(DMStrandConnectorSymbolReferenceHandle.FromBase(handle));
        }

        /// <summary />
        new internal static ushort getStaticTypeId()
        { return DMStrandConnectorSymbolReferenceHandle.GetStaticTypeId(); }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            // The native strand connector type creates the object for nId and writes its handle
            // into result.
            DMStrandConnectorSymbolReferenceHandle.CreateObject(result, nId);
        }

        /// <override></override>
        private protected override UniversalPropertyList createPropertyList()
        {
            StrandConnectorPropertyList result = new StrandConnectorPropertyList(this);
            // Caching here keeps every later Properties read on the fast path.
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
                    // In finally, so SymbolReference is disposed even when Destruct throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Finalizer path, used when Dispose(true) was never called.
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
            /// Type id for StrandConnector; it sits next to StrandInterConnector's id but differs
            /// from it.
            /// </summary>
            InternalTypeId = 130
        }
    }
}
