/*
 * Wraps a native group reference handle as a Group that refers to a report block. The handle
 * constructor casts a DMGroupReferenceHandle to the DmgGroupHandle type its base expects.
 * setHandle, createStorableObject and getStaticTypeId go through DMGroupReferenceHandle.
 * Properties and createPropertyList share the inherited properties field, so each reference builds
 * its typed list once. Dispose runs local cleanup, then the Group cleanup, on both the explicit
 * and the finalizer path.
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
    /// Represents the reference to a report block
    /// </summary>	
    public class ReportBlockReference : Group
    {
        #region Constructors

        /// <override></override>
        private protected unsafe ReportBlockReference(DMGroupReferenceHandle* handle) : base((DmgGroupHandle*)handle)
        { }

        /// <override></override>
        public unsafe ReportBlockReference() : base(null) { }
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
        /// Properties of report block reference
        /// </summary>
        public ReportBlockReferencePropertyList Properties
        {
            get
            {
                // Null means this reference has not built its list yet.
                UniversalPropertyList pList = properties;
                if (pList == null)
                {
                    // createPropertyList stores what it returns, so this branch runs once while
                    // the cache holds.
                    return (ReportBlockReferencePropertyList)createPropertyList();
                }
                // Throws InvalidCastException if the cached list is not a
                // ReportBlockReferencePropertyList.
                return (ReportBlockReferencePropertyList)pList;
            }
        }
        #endregion Properties

        /// <override></override>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            // DMGroupReferenceHandle.FromBase narrows the pointer before useHandle binds it.
            this.useHandle(DMGroupReferenceHandle.FromBase(handle));
        }

        /// <summary />
        new internal static ushort getStaticTypeId()
        { return DMGroupReferenceHandle.GetStaticTypeId(); }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            // The native group reference type creates the object for nId and writes its handle
            // into result.
            DMGroupReferenceHandle.CreateObject(result, nId);
        }

        /// <override></override>
        private protected override UniversalPropertyList createPropertyList()
        {
            ReportBlockReferencePropertyList result = new ReportBlockReferencePropertyList(this);
            // Assigning the cache here makes every later Properties read return this instance.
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
                    // In finally, so Group is disposed even when Destruct throws.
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
            /// Type id for ReportBlockReference, distinct from ReportBlock and the other ids in
            /// these files.
            /// </summary>
            InternalTypeId = 3
        }
    }
}
