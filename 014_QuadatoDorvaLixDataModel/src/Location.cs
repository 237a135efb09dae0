/*
 * Wraps a native location object as a StorableObject with a typed property list. The public
 * four-argument constructor delegates the real work to Create; if Create throws, the partly built
 * base object is disposed before the exception leaves the constructor. Properties caches a
 * LocationPropertyList built on first read. setHandle, getStaticTypeId and createStorableObject
 * forward to native routines, and Dispose chains this class's cleanup to the base Dispose with the
 * same flag.
 */
using Quadato.DorvaLix.Base;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>Class status.</summary>
    public partial class Location : StorableObject, IWriteProtection
    {
        /// <summary>Main status object.</summary>
        protected internal enum DMClassId
        {
            InternalTypeId = 6,
        }

        /// <summary>
        /// The native pointer is passed up reinterpreted as the base class's handle type.
        /// </summary>
        private protected unsafe Location(LocationHandle* handle)
          : base((BaseHandle*)handle)
        {
        }

        /// <summary>Constructor.</summary>
        /// @parm [in] oProject Project
        /// @parm [in] eHierarchy Hierarchy place.
        /// @parm [in] strProps A comma-separated list of properties for the sorting status.
        /// @parm [in] eSort Sequencing states.
        public unsafe Location(
          Project oProject,
          Project.Hierarchy eHierarchy,
          string strProps,
          Project.LocationSortOrder eSort)
          : base((BaseHandle*)null)
        {
            // The flag is set only after Create returns, so the finally sees false only when
            // Create threw. The exception is not caught; it still propagates after
            // base.Dispose(true) has run.
            bool succeeded = false;
            try
            {
                this.Create(oProject, eHierarchy, strProps, eSort);
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Default constructor for internal use only. Instantiation of Location from developers code
        /// is being actively discouraged!
        /// </summary>
        public unsafe Location()
          : base((BaseHandle*)null)
        {
        }

        /// <summary>Gets access to properties of the underlying object.</summary>
        public LocationPropertyList Properties
        {
            get
            {
                UniversalPropertyList universalPropertyList = this.properties;
                // A null cache sends the read to createPropertyList, which builds and stores the
                // list.
                if (universalPropertyList != null);
                else
                    universalPropertyList = this.createPropertyList();
                UniversalPropertyList objB = universalPropertyList;
                // The cast relies on the cached list being the LocationPropertyList that
                // createPropertyList in this class stores.
                return (LocationPropertyList) objB;
            }
        }

        internal override unsafe void setHandle(BaseHandle* handle)
        {
            this.useHandle(Module1.ozd(handle, 144u));
        }

        internal static ushort getStaticTypeId()
        {
            return Module1.uod();
        }

        private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
        {
            Quadato.DorvaLix.DataModel.Module1.ufx(result, nId);
        }

        private protected override UniversalPropertyList createPropertyList()
        {
            LocationPropertyList locationPropertyList = new LocationPropertyList(this);
            // Storing before returning is what makes later Properties reads reuse this instance.
            this.properties = locationPropertyList;
            return locationPropertyList;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally makes base.Dispose(true) run even if this class's cleanup throws.
                try
                {
                    this.DisposeManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // The same ordering applies on the finalizer path, with false passed to the base.
                try
                {
                    this.DisposeUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        private void DisposeManaged()
        {
        }

        private void DisposeUnmanaged()
        {
        }
    }
}
