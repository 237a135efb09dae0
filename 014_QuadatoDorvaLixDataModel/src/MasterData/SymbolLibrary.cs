/*
 * Represents a symbol library as a StorableObject that is either created empty or initialized from
 * a Project and a library name. The named constructor stores the project, calls Initialize and
 * disposes the base object if initialization fails. setHandle, getStaticTypeId and
 * createStorableObject go through SymbolLibraryHandle, and Properties caches a
 * SymbolLibraryPropertyList.
 */
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.DataModel.MasterData;
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.MasterData
{
    public partial class SymbolLibrary : StorableObject
    {
        protected internal enum DMClassId
        {
            InternalTypeId = 46
        }

        /// <summary>
        /// Holds the project passed to the named constructor, or null for an empty library.
        /// </summary>
        private Project m_pProject;

        private protected unsafe SymbolLibrary(SymbolLibraryHandle* handle)
            : base((BaseHandle*)handle)
        {
        }

        public unsafe SymbolLibrary(Project proj, string libraryName)
            : base((BaseHandle*)null)
        {
            // Assigned before the try block, so it is already set even when Initialize throws and
            // the object is disposed.
            m_pProject = proj;
            bool succeeded = false;
            try
            {
                Initialize(proj, libraryName);
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                {
                    base.Dispose(true);
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                base.Dispose(true);
                return;
            }
            base.Dispose(false);
        }

        public unsafe SymbolLibrary()
            : base((BaseHandle*)null)
        {
            m_pProject = null;
        }

        /// <summary>
        /// Adopts the handle after SymbolLibraryHandle.getDMObject has converted it.
        /// </summary>
        unsafe internal override void setHandle(BaseHandle* handle)
        {
            useHandle(SymbolLibraryHandle.getDMObject(handle, 144u));
        }

        internal static ushort getStaticTypeId()
        {
            return SymbolLibraryHandle.getTypeId();
        }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            SymbolLibraryHandle.instantiateDefaultUnmanaged(result, nId);
        }

        private protected override UniversalPropertyList createPropertyList()
        {
            properties = new SymbolLibraryPropertyList(this);
            return properties;
        }

        /// <summary>
        /// Forwards to Initialize with the same arguments. It is hidden from editor member lists
        /// and marked obsolete so that callers switch to Initialize.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This method has been deprecated. Please use overloaded method (with correct name) instead.")]
        public void Initizlize(Project proj, string libraryName)
        {
            Initialize(proj, libraryName);
        }

        /// <summary>
        /// Builds the SymbolLibraryPropertyList on the first read and returns the cached instance
        /// after that.
        /// </summary>
        public SymbolLibraryPropertyList Properties
        {
            get
            {
                UniversalPropertyList universalPropertyList = properties;
                UniversalPropertyList result;
                if (universalPropertyList != null)
                {
                    result = universalPropertyList;
                }
                else
                {
                    result = createPropertyList();
                }
                return (SymbolLibraryPropertyList)result;
            }
        }
    }
}
