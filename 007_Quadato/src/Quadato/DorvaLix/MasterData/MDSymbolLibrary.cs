/*
 * Represents a symbol library as a handle-backed object. Open without a mode defaults to exclusive
 * access. setHandle converts incoming handles with Module1.ToSymbolLibraryHandle, and Properties
 * creates the typed property list on first read, wires its change notifications and caches it.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDSymbolLibrary : PropertiesAndHandleObject
    {
        protected internal enum DMClassId
        {
            InternalTypeId = 46
        }

        /// <summary>
        /// The explicit values are 1 and 3, and no member is 0, so default(Mode) is an unnamed
        /// value.
        /// </summary>
        public enum Mode
        {
            ReadOnly = 1,
            Exclusive = 3
        }

        /// <summary>
        /// Equivalent to calling Open(path, Mode.Exclusive). Callers that need read-only access
        /// must use the two-argument overload.
        /// </summary>
        public static MDSymbolLibrary Open(string strSymbolLibraryPath)
        {
            return MDSymbolLibrary.Open(strSymbolLibraryPath, MDSymbolLibrary.Mode.Exclusive);
        }

        /// <summary>
        /// Both try blocks are empty, so only base.Dispose(disposing) does any work.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
            }
            finally
            {
                base.Dispose(false);
            }
        }

        
        /// <summary>
        /// useHandle receives the result of Module1.ToSymbolLibraryHandle, not the handle that was
        /// passed in.
        /// </summary>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            this.useHandle((BaseHandle*)Module1.ToSymbolLibraryHandle(handle));
        }

        
        /// <summary>
        /// The first read creates the list and subscribes BeforeChanging and AfterChanging once.
        /// Later reads return the cached instance.
        /// </summary>
        public MDSymbolLibraryPropertyList Properties
        {
            get
            {
                if (this.m_propertyList == null)
                {
                    this.createPropertyList();
                    this.m_propertyList.BeforeSetProperty = new PropertySetNotification(this.BeforeChanging);
                    this.m_propertyList.AfterSetProperty = new PropertySetNotification(this.AfterChanging);
                }
                return (MDSymbolLibraryPropertyList)this.m_propertyList;
            }
        }

        
        private protected unsafe MDSymbolLibrary(SymbolLibraryHandle* handle) : base((BaseHandle*)handle)
        {
        }

        
        /// <summary>
        /// Stores the new list in m_propertyList and returns it. Properties ignores the return
        /// value and relies on the stored field, and on it being this type, for its cast.
        /// </summary>
        private protected override PropertiesAndHandleObjectPropertyList createPropertyList()
        {
            MDSymbolLibraryPropertyList mdsymbolLibraryPropertyList = new MDSymbolLibraryPropertyList(this);
            this.m_propertyList = mdsymbolLibraryPropertyList;
            return mdsymbolLibraryPropertyList;
        }
    }
}
