/*
 * Wraps a native potential definition handle as a SymbolReference, with a typed property list and
 * two write-only name setters. NetDefinitionPoint and PipingDefinition derive from it and pass
 * their own handle types, cast to PotentialDefinitionHandle, into its handle constructor. Its
 * setHandle, createStorableObject and getStaticTypeId go through PotentialDefinitionHandle, and
 * its createPropertyList is virtual, so derived classes replace both the handle type and the list
 * type. Dispose runs local cleanup, then base cleanup.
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
    /// Represents a definition for potential
    /// </summary>	
    public partial class PotentialDefinition : SymbolReference
    {
        #region Constructors

        /// <override></override>
        private protected unsafe PotentialDefinition(PotentialDefinitionHandle* handle) : base((SymbolReferenceHandle*)handle)
        { }

        /// <override></override>
        public PotentialDefinition() : base() { }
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
        public PotentialDefinitionPropertyList Properties
        {
            get
            {
                // Reads the cache; a derived class fills it through its own createPropertyList
                // override.
                UniversalPropertyList pList = properties;
                if (pList == null)
                {
                    // The virtual call picks the most derived createPropertyList, which stores its
                    // list in properties.
                    return (PotentialDefinitionPropertyList)createPropertyList();
                }
                // For a derived object the cached list must also be a
                // PotentialDefinitionPropertyList, or this cast throws InvalidCastException.
                return (PotentialDefinitionPropertyList)pList;
            }
        }

        /// <summary>
        /// Sets the PotentialName property of definitionpoint
        /// </summary>
        public string PotentialName
        {
            set
            {
                // Write-only: forwards to internalSetPotentialName, and there is no getter.
                internalSetPotentialName(value);
            }
        }

        /// <summary>
        /// Sets the SignalName property of definitionpoint
        /// </summary>
        public string SignalName
        {
            set
            {
                // Write-only: forwards to internalSetSignalName, with no checks in this class.
                internalSetSignalName(value);
            }
        }

        #endregion Properties

        /// <override></override>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            // Derived classes override this to bind their own handle types instead.
            this.useHandle(PotentialDefinitionHandle.FromBase(handle));
        }

        /// <summary />
        new internal static ushort getStaticTypeId()
        { return PotentialDefinitionHandle.GetStaticTypeId(); }

        /// <override></override>
        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            // The native potential definition type creates the object for nId and writes its
            // handle into result.
            PotentialDefinitionHandle.CreateObject(result, nId);
        }

        /// <override></override>
        private protected override UniversalPropertyList createPropertyList()
        {
            PotentialDefinitionPropertyList result = new PotentialDefinitionPropertyList(this);
            // Storing the list here keeps later Properties reads on the cached path.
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
            /// Type id for PotentialDefinition, distinct from those of its two derived classes.
            /// </summary>
            InternalTypeId = 93
        }
    }
}
