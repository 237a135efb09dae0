/*
 * Wraps a native process definition handle as a PotentialDefinition for piping, adding a typed
 * property list and four write-only string properties. The handle constructor casts a
 * ProcessDefinitionHandle to the PotentialDefinitionHandle type its base expects. Each of the
 * PipingName, PipeClass, Substance and SubstanceState setters forwards straight to an internalSet
 * method of the partial class, and none of them has a getter. setHandle, createStorableObject and
 * getStaticTypeId go through ProcessDefinitionHandle, and Properties caches its list in the
 * inherited properties field. Dispose runs local cleanup, then base cleanup.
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
    /// Represents a definition for a single-pole connection or pipeline 
    /// in a process diagram
    /// </summary>	
    public partial class PipingDefinition : PotentialDefinition
    {
        #region Constructors

        /// <override></override>
        private protected unsafe PipingDefinition(ProcessDefinitionHandle* handle) : base((PotentialDefinitionHandle*)handle)
        { }

        /// <override></override>
        public unsafe PipingDefinition() : base(null) { }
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
        public PipingDefinitionPropertyList Properties
        {
            get
            {
                // Reads the cache shared with createPropertyList; null until the first build.
                UniversalPropertyList pList = properties;
                if (pList == null)
                {
                    // First read builds the list, stores it and returns it.
                    return (PipingDefinitionPropertyList)createPropertyList();
                }
                // Throws InvalidCastException if the cached list is not a
                // PipingDefinitionPropertyList.
                return (PipingDefinitionPropertyList)pList;
            }
        }

        /// <summary>
        /// Sets the PipingName property of processdefinitionpoint
        /// </summary>
        public string PipingName
        {
            set
            {
                // Write-only: the value goes straight to internalSetPipingName, and there is no
                // getter to read it back through this property.
                internalSetPipingName(value);
            }
        }

        /// <summary>
        /// Sets the PipeClass property of processdefinitionpoint
        /// </summary>
        public string PipeClass
        {
            set
            {
                // Forwards unchanged to internalSetPipeClass, with no checks in this class.
                internalSetPipeClass(value);
            }
        }

        /// <summary>
        /// Sets the Substance property of processdefinitionpoint
        /// </summary>
        public string Substance
        {
            set
            {
                // Forwards unchanged to internalSetSubstance, with no checks in this class.
                internalSetSubstance(value);
            }
        }

        /// <summary>
        /// Sets the SubstanceState property of processdefinitionpoint
        /// </summary>
        public string SubstanceState
        {
            set
            {
                // Forwards unchanged to internalSetSubstanceState, with no checks in this class.
                internalSetSubstanceState(value);
            }
        }
        #endregion Properties

        /// <override></override>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            // Binds the handle as a ProcessDefinitionHandle; this is the same handle type the
            // handle constructor takes.
            this.useHandle(ProcessDefinitionHandle.FromBase(handle));
        }

        /// <summary />
        new internal static ushort getStaticTypeId()
        { return ProcessDefinitionHandle.GetStaticTypeId(); }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            // The native process definition type creates the object for nId and writes its handle
            // into result.
            ProcessDefinitionHandle.CreateObject(result, nId);
        }

        /// <override></override>
        private protected override UniversalPropertyList createPropertyList()
        {
            PipingDefinitionPropertyList result = new PipingDefinitionPropertyList(this);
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
                    // In finally, so PotentialDefinition is disposed even when Destruct throws.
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
            /// Type id for PipingDefinition, distinct from the other InternalTypeId values in these
            /// files.
            /// </summary>
            InternalTypeId = 234
        }
    }
}
