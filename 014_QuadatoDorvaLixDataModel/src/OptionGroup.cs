/*
 * Wraps a native option group handle as an OptionBase with a typed property list. The handle
 * constructor casts a DMOptionGroupHandle to the base handle type. The public constructor is
 * obsolete, and its message points callers to Project.AddOptionGroup and
 * Project.GetOptionGroupByName. setHandle, createStorableObject and getStaticTypeId go through
 * DMOptionGroupHandle. Properties and createPropertyList share the inherited properties field, so
 * each group builds its list once. Dispose runs local cleanup and then the base cleanup on both
 * the explicit and the finalizer path.
 */
using System;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.AF;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Represents an QUADATO data model option group.
    /// </summary>	
    public class OptionGroup : OptionBase
    {
        #region Constructors

        /// <override></override>
        private protected unsafe OptionGroup(DMOptionGroupHandle* handle) : base((DMOptionBaseHandle*)handle)
        { }

        /// <override></override>
        [Obsolete("This constructor was deprecated. Please use Project.AddOptionGroup or Project.GetOptionGroupByName")]
        public OptionGroup() : base() { }
        #endregion

        /// <summary>
        /// Empty: a group keeps no fields of its own, so explicit disposal only does real work in
        /// base.Dispose(true).
        /// </summary>
        private void Destruct()
        { }

        private void DestructOnFinalize()
        { }

        #region Properties

        /// <summary>
        /// Properties of the option group object.
        /// </summary>
        public OptionGroupPropertyList Properties
        {
            get
            {
                // Reads the shared cache; it stays null until createPropertyList has run once for
                // this object.
                UniversalPropertyList pList = properties;
                if (pList == null)
                {
                    // First read: the new list is stored in properties and returned in one step.
                    return (OptionGroupPropertyList)createPropertyList();
                }
                // Throws InvalidCastException if the cached list is not an
                // OptionGroupPropertyList.
                return (OptionGroupPropertyList)pList;
            }
        }
        #endregion Properties

        /// <override></override>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            // DMOptionGroupHandle.FromBase narrows the pointer before useHandle binds it.
            this.useHandle(DMOptionGroupHandle.FromBase(handle));
        }

        /// <summary />
        new internal static ushort getStaticTypeId()
        { return DMOptionGroupHandle.GetStaticTypeId(); }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            // The native handle type creates the group object for nId and writes its handle into
            // result.
            DMOptionGroupHandle.CreateObject(result, nId);
        }

        /// <override></override>
        private protected override UniversalPropertyList createPropertyList()
        {
            OptionGroupPropertyList result = new OptionGroupPropertyList(this);
            // Storing the list here is what makes later Properties reads return this same
            // instance.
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
                    // In finally, so OptionBase is disposed even when Destruct throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Finalizer path: local teardown runs first, then base.Dispose(false).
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
            /// Type id for OptionGroup, distinct from the ids of the other option classes here.
            /// </summary>
            InternalTypeId = 138
        }
    }
}
