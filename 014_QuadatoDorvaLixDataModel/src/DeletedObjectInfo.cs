/*
 * Wraps a native record of a deleted object as a symbol reference, with its own lazily built,
 * cached property list. A native object comes from an existing handle converted in setHandle or
 * from a new one made in createStorableObject. The handle constructor passes its typed handle on
 * as a symbol reference handle, while the public constructor relies on the base parameterless
 * constructor.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Graphics;

namespace Quadato.DorvaLix.DataModel
{
    public class DeletedObjectInfo : SymbolReference
    {
        public DeletedObjectInfoPropertyList Properties
        {
            get
            {
                // A null field means no list exists yet, so createPropertyList builds one and
                // caches it.
                var properties = this.properties;
                UniversalPropertyList universalPropertyList;
                if (properties == null)
                {
                    universalPropertyList = this.createPropertyList();
                }
                else
                {
                    universalPropertyList = properties;
                }
                return (DeletedObjectInfoPropertyList)universalPropertyList;
            }
        }
        internal unsafe override void setHandle(BaseHandle* handle)
        {
            // The base handle is converted to a deleted object info handle, with 144u passed
            // along, before useHandle takes it.
            this.useHandle(NativeMethods.ToDeletedObjectInfoHandle(handle, 144u));
        }
        internal static ushort getStaticTypeId()
        {
            return NativeMethods.GetDeletedObjectInfoTypeId();
        }
        private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
        {
            // Fills result with a new native deleted object info handle for the given nId.
            NativeMethods.CreateDeletedObjectInfoHandle(result, nId);
        }
        private protected override UniversalPropertyList createPropertyList()
        {
            DeletedObjectInfoPropertyList deletedObjectInfoPropertyList = new DeletedObjectInfoPropertyList(this);
            // Caching here makes later Properties reads return this same instance.
            this.properties = deletedObjectInfoPropertyList;
            return deletedObjectInfoPropertyList;
        }
        /// <summary>
        /// The typed handle is passed to SymbolReference as a symbol reference handle.
        /// </summary>
        private protected unsafe DeletedObjectInfo(DMDeletedObjectInfoHandle* handle) : base((SymbolReferenceHandle*)handle)
        {
        }
        public DeletedObjectInfo()
        {
        }
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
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
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        protected internal enum DMClassId
        {
            InternalTypeId = 201
        }
    }
}
