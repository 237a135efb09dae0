/*
 * Represents a variant of a Symbol as a Group backed by a variant handle. The public constructor
 * checks the symbol, calls createInternal, and disposes the base group if either step throws. The
 * handle hooks go through SymbolVariantHandle, and Properties hides the Group version with a
 * cached SymbolVariantPropertyList. Location refuses both reads and writes.
 */
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.DataModel.MasterData;
using System;

namespace Quadato.DorvaLix.DataModel.MasterData
{
    public partial class SymbolVariant : Group
    {
        protected internal enum DMClassId
        {
            InternalTypeId = 45
        }

        private protected unsafe SymbolVariant(SymbolVariantHandle* handle)
            : base((DmgGroupHandle*)handle)
        {
        }

        public unsafe SymbolVariant(Symbol symbol, int variantNr)
            : base((DmgGroupHandle*)null)
        {
            bool succeeded = false;
            try
            {
                // The null check sits inside the try block, so the ArgumentNullException also
                // triggers base.Dispose(true) before it reaches the caller.
                if (symbol == null)
                {
                    throw new global::System.ArgumentNullException("symbol", string.Format(Resource1.GetString(112u), "symbol"));
                }
                createInternal(symbol, variantNr);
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

        public unsafe SymbolVariant()
            : base((DmgGroupHandle*)null)
        {
        }

        unsafe internal override void setHandle(BaseHandle* handle)
        {
            useHandle(SymbolVariantHandle.getDMObject(handle, 144u));
        }

        internal static ushort getStaticTypeId()
        {
            return SymbolVariantHandle.getTypeId();
        }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            SymbolVariantHandle.instantiateDefaultUnmanaged(result, nId);
        }

        private protected override UniversalPropertyList createPropertyList()
        {
            properties = new SymbolVariantPropertyList(this);
            return properties;
        }

        /// <summary>
        /// Declared new, so a reference typed as Group still reaches the Group property, while a
        /// SymbolVariant reference gets this cached list.
        /// </summary>
        public new SymbolVariantPropertyList Properties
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
                return (SymbolVariantPropertyList)result;
            }
        }

        /// <summary>
        /// Both accessors throw ForbiddenOperationException with a resource message formatted with
        /// the accessor name and the class name. A variant's location cannot be read or changed
        /// through this property.
        /// </summary>
        public override PointD Location
        {
            get
            {
                string message = string.Format(Resource1.GetString(257u), "get", "SymbolVariant");
                throw new ForbiddenOperationException(message);
            }
            set
            {
                string message = string.Format(Resource1.GetString(257u), "set", "SymbolVariant");
                throw new ForbiddenOperationException(message);
            }
        }
    }
}
