/*
 * Wraps a native IO-list entry handle as a StorableObject with a typed property list. The handle
 * constructor casts a PlcIoEntryHandle to BaseHandle, while the public constructor calls the
 * parameterless base constructor. setHandle and getStaticTypeId go through PlcIoEntryHandle. There
 * is no createStorableObject override, so object creation uses the StorableObject version.
 * Properties and createPropertyList share the inherited properties field.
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
    /// Represents a entry in the IO-list
    /// </summary>	
    public class PlcIO : StorableObject
    {
        #region Constructors

        /// <override></override>
        private protected unsafe PlcIO(PlcIoEntryHandle* handle) : base((BaseHandle*)handle)
        { }

        /// <override></override>
        public PlcIO() : base() { }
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
        /// Properties of the IO-object.
        /// </summary>
        public PlcIOPropertyList Properties
        {
            get
            {
                // The cache stays null until createPropertyList runs for the first time.
                UniversalPropertyList pList = properties;
                if (pList == null)
                {
                    // First read: the list is built, stored and returned.
                    return (PlcIOPropertyList)createPropertyList();
                }
                // Throws InvalidCastException if the cached list is not a PlcIOPropertyList.
                return (PlcIOPropertyList)pList;
            }
        }
        #endregion Properties

        /// <override></override>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            // PlcIoEntryHandle.FromBase narrows the pointer before useHandle binds it.
            this.useHandle(PlcIoEntryHandle.FromBase(handle));
        }

        /// <summary />
        new internal static ushort getStaticTypeId()
        { return PlcIoEntryHandle.GetStaticTypeId(); }

        /// <override></override>
        private protected override UniversalPropertyList createPropertyList()
        {
            PlcIOPropertyList result = new PlcIOPropertyList(this);
            // Assigning the cache here makes later reads return the same list.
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
            /// Type id for PlcIO, distinct from the other InternalTypeId values in these files.
            /// </summary>
            InternalTypeId = 116
        }
    }
}
