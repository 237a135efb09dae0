/*
 * Wraps a native function-base handle as a managed SymbolReference, adding a typed property list
 * and the type hooks the base class calls. Properties builds a FunctionBasePropertyList through
 * createPropertyList on first read, and createPropertyList stores it in the inherited properties
 * field so later reads reuse it. setHandle, getStaticTypeId and createStorableObject forward to
 * native routines. Dispose runs this class's cleanup step and then the base Dispose with the same
 * flag.
 */
using Quadato.DorvaLix.Base;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>Base complex for storage functions in standalone places.</summary>
    public class FunctionBase : SymbolReference, IFunctionBase
    {
        /// <summary>Heir Class FunctionBase</summary>
        protected internal enum DMClassId
        {
            InternalTypeId = 15,
        }

        /// <summary>Gets access to properties of the underlying object.</summary>
        public FunctionBasePropertyList Properties
        {
            get
            {
                UniversalPropertyList universalPropertyList = this.properties;
                // A null cache sends the read to createPropertyList, which both builds and stores
                // the list, so only the first read allocates.
                if (universalPropertyList != null);
                else
                    universalPropertyList = this.createPropertyList();
                UniversalPropertyList objB = universalPropertyList;
                // The cast relies on the cached list being the FunctionBasePropertyList that
                // createPropertyList in this class stores.
                return (FunctionBasePropertyList) objB;
            }
        }

        /// <summary>
        /// The native pointer is passed up reinterpreted as the base class's handle type.
        /// </summary>
        private protected unsafe FunctionBase(FunctionBaseHandle* handle)
          : base((SymbolReferenceHandle*) handle)
        {
        }

        /// <summary>
        /// Default constructor for internal use only. Instantiation of FunctionBase from developers code is being
        /// actively discouraged!
        /// </summary>
        public FunctionBase()
        {
        }

        internal override unsafe void setHandle(BaseHandle* handle)
        {
            this.useHandle(Module1.rhy(handle, 144u));
        }

        internal static ushort getStaticTypeId()
        {
            return Module1.unm();
        }

        private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
        {
            Quadato.DorvaLix.DataModel.Module1.xvj(result, nId);
        }

        private protected override UniversalPropertyList createPropertyList()
        {
            FunctionBasePropertyList functionBasePropertyList = new FunctionBasePropertyList(this);
            // Storing the list before returning it is what lets Properties find it on the next
            // read.
            this.properties = functionBasePropertyList;
            return functionBasePropertyList;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally makes base.Dispose(true) run even when this class's own cleanup
                // throws.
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
