/*
 * Wraps a native net definition point handle as a PotentialDefinition, adding a typed property
 * list and read access to its connection points. An instance comes either from the private
 * protected constructor, which casts a DMNetDefinitionPointHandle to the base handle type, or from
 * the public constructor, which passes a null handle to the base. setHandle, createStorableObject
 * and getStaticTypeId all go through DMNetDefinitionPointHandle. Properties and createPropertyList
 * share the inherited properties field, so the list is built on first read and then reused.
 * Dispose runs this class's cleanup first and then the base cleanup, on both the explicit and the
 * finalizer path.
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
    /// Represents a definition for a named net or a named connection point
    /// or a preplaced topology for a single-pole connection
    /// </summary>	
    public partial class NetDefinitionPoint : PotentialDefinition
    {
        #region Constructors

        /// <override></override>
        private protected unsafe NetDefinitionPoint(DMNetDefinitionPointHandle* handle) : base((PotentialDefinitionHandle*)handle)
        { }

        /// <override></override>
        public unsafe NetDefinitionPoint() : base(null) { }
        #endregion

        /// <summary>
        /// Empty because this class holds no fields of its own, so explicit disposal only does real
        /// work in base.Dispose(true).
        /// </summary>
        private void Destruct()
        { }

        /// <summary>
        /// Also empty, so the finalizer path leaves all cleanup to base.Dispose(false).
        /// </summary>
        private void DestructOnFinalize()
        { }

        #region Properties

        /// <summary>
        /// properties of the symbol
        /// </summary>
        public NetDefinitionPointPropertyList Properties
        {
            get
            {
                // Reads the cache that createPropertyList fills; null means no list has been built
                // yet for this object.
                UniversalPropertyList pList = properties;
                if (pList == null)
                {
                    // createPropertyList stores the new list in properties before returning it, so
                    // the next read takes the cached branch and gets the same instance.
                    return (NetDefinitionPointPropertyList)createPropertyList();
                }
                // The cast assumes the cached list is a NetDefinitionPointPropertyList; any other
                // list type left in properties makes it throw InvalidCastException.
                return (NetDefinitionPointPropertyList)pList;
            }
        }

        /// <summary>
        /// NetConnectionPoints of the symbol
        /// </summary>
        public PinBase[] NetConnectionPoints
        {
            get
            {
                // Calls ConnectionPoints on every read, and this class caches nothing, so a caller
                // that needs the array several times can keep the result.
                return ConnectionPoints();
            }
        }
        #endregion Properties

        /// <override></override>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            // Narrows the generic BaseHandle pointer to this class's handle type before useHandle
            // binds it.
            this.useHandle(DMNetDefinitionPointHandle.FromBase(handle));
        }

        /// <override></override>
        new internal static ushort getStaticTypeId()
        { return DMNetDefinitionPointHandle.GetStaticTypeId(); }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            // Hands creation to the native handle type, which writes the new object's handle into
            // result for the given id.
            DMNetDefinitionPointHandle.CreateObject(result, nId);
        }

        /// <override></override>
        private protected override UniversalPropertyList createPropertyList()
        {
            NetDefinitionPointPropertyList result = new NetDefinitionPointPropertyList(this);
            // Storing the list here is what lets the Properties getter reuse it instead of
            // building a new one on each read.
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
                    // Runs before the base cleanup, so this class's own teardown happens while the
                    // base object is still intact.
                    Destruct();
                }
                finally
                {
                    // Placed in finally so the base cleanup still runs when Destruct throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Finalizer path: only the finalize-safe teardown runs here, before
                    // base.Dispose(false).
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
            /// Fixed type id for this class; it differs from every other InternalTypeId in these
            /// files.
            /// </summary>
            InternalTypeId = 194
        }

        /// <summary>
        /// Specifies whether net-based routing symbols are used.
        /// </summary>
        public enum NetbasedRoutingSymbols
        {
            /// <summary>
            /// Each member has an explicit value from 0 to 2, so a member keeps its number even if
            /// the members are reordered.
            /// </summary>
            NO = 0,
            YES = 1,
            READ_FROM_SETTINGS = 2,
        }
    }
}
