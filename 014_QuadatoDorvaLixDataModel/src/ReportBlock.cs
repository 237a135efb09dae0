/*
 * Wraps a native evaluation block handle as a StorableObject that defines a report block.
 * setHandle, createStorableObject and getStaticTypeId go through DMEvaluationBlockHandle. There is
 * no createPropertyList override, so Properties caches whatever list the StorableObject version
 * builds and exposes it as a StorableObjectPropertyList. Dispose runs local cleanup, then base
 * cleanup.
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
    /// Represents the definition of a report block
    /// </summary>	
    public class ReportBlock : StorableObject
    {
        #region Constructors

        /// <override></override>
        private protected unsafe ReportBlock(DMEvaluationBlockHandle* handle) : base((BaseHandle*)handle)
        { }

        /// <override></override>
        public unsafe ReportBlock() : base(null) { }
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
        /// Properties of report block
        /// </summary>
        public StorableObjectPropertyList Properties
        {
            get
            {
                // Reads the inherited cache; null until the first build.
                UniversalPropertyList pList = properties;
                if (pList == null)
                {
                    // Uses the inherited createPropertyList, since this class does not override
                    // it.
                    return (StorableObjectPropertyList)createPropertyList();
                }
                // Throws InvalidCastException if the cached list is not a
                // StorableObjectPropertyList.
                return (StorableObjectPropertyList)pList;
            }
        }
        #endregion Properties

        /// <override></override>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            // Binds the pointer as a DMEvaluationBlockHandle; this is the same type the handle
            // constructor takes.
            this.useHandle(DMEvaluationBlockHandle.FromBase(handle));
        }

        /// <summary />
        new internal static ushort getStaticTypeId()
        { return DMEvaluationBlockHandle.GetStaticTypeId(); }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            // The native evaluation block type creates the object for nId and writes its handle
            // into result.
            DMEvaluationBlockHandle.CreateObject(result, nId);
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
                    // In finally, so StorableObject is disposed even if Destruct throws.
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
            /// Type id for ReportBlock, distinct from ReportBlockReference and the other ids here.
            /// </summary>
            InternalTypeId = 75
        }
    }
}
