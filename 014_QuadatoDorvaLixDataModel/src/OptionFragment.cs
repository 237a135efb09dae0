/*
 * Wraps a native option fragment handle as an OptionBase with a typed property list. The handle
 * constructor casts a DMOptionFragmentHandle to the base handle type. The public constructor,
 * unlike those of Option and OptionGroup, carries no obsolete mark, even though it calls the
 * obsolete OptionBase constructor. setHandle, createStorableObject and getStaticTypeId go through
 * DMOptionFragmentHandle, and Properties caches its list in the inherited properties field.
 * Dispose runs local cleanup, then base cleanup.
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
    /// Represents an QUADATO data model option fragment
    /// </summary>	
    public class OptionFragment : OptionBase
    {
        #region Constructors

        /// <override></override>
        private protected unsafe OptionFragment(DMOptionFragmentHandle* handle) : base((DMOptionBaseHandle*)handle)
        { }

        /// <override></override>
        public OptionFragment() : base() { }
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
        /// Properties of the option fragment object.
        /// </summary>
        public OptionFragmentPropertyList Properties
        {
            get
            {
                // Null here means the list has not yet been built for this fragment.
                UniversalPropertyList pList = properties;
                if (pList == null)
                {
                    // The list comes back from createPropertyList already stored in properties, so
                    // this branch runs at most once while the cache holds.
                    return (OptionFragmentPropertyList)createPropertyList();
                }
                // Throws InvalidCastException if the cached list is not an
                // OptionFragmentPropertyList.
                return (OptionFragmentPropertyList)pList;
            }
        }
        #endregion Properties

        /// <override></override>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            // Converts the generic pointer with DMOptionFragmentHandle.FromBase before useHandle
            // binds it.
            this.useHandle(DMOptionFragmentHandle.FromBase(handle));
        }

        /// <summary />
        new internal static ushort getStaticTypeId()
        { return DMOptionFragmentHandle.GetStaticTypeId(); }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            // The native handle type creates the fragment object for nId and writes its handle
            // into result.
            DMOptionFragmentHandle.CreateObject(result, nId);
        }

        /// <override></override>
        private protected override UniversalPropertyList createPropertyList()
        {
            OptionFragmentPropertyList result = new OptionFragmentPropertyList(this);
            // Assigning the cache before returning keeps later Properties reads on the cached
            // path.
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
            /// Type id for OptionFragment; it differs from the other option ids 137, 138 and 139.
            /// </summary>
            InternalTypeId = 140
        }
    }
}
