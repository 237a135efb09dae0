/*
 * Represents a segment definition as a write-protectable StorableObject over an object-definition
 * handle. The handle constructor passes the pointer to the base class, and setHandle converts
 * generic handles through SegmentDefinitionHandle. createStorableObject asks the same handle class
 * for a default unmanaged object with the given type id. Properties builds a
 * SegmentDefinitionPropertyList once and reuses it.
 */
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.DataModel.Planning;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Planning
{
    public class SegmentDefinition : StorableObject, IWriteProtection
    {
        protected internal enum DMClassId
        {
            InternalTypeId = 219
        }

        private protected unsafe SegmentDefinition(DMPlaObjectDefinitionHandle* handle)
            : base((BaseHandle*)handle)
        {
        }

        public unsafe SegmentDefinition()
            : base((BaseHandle*)null)
        {
        }

        /// <summary>
        /// Forwards the disposing flag to StorableObject unchanged.
        /// </summary>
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

        unsafe internal override void setHandle(BaseHandle* handle)
        {
            useHandle(SegmentDefinitionHandle.getDMObject(handle, 144u));
        }

        internal static ushort getStaticTypeId()
        {
            return SegmentDefinitionHandle.getTypeId();
        }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            SegmentDefinitionHandle.instantiateDefaultUnmanaged(result, nId);
        }

        /// <summary>
        /// Stores the new list in properties as well as returning it, which is what lets Properties
        /// skip creation on later reads.
        /// </summary>
        private protected override UniversalPropertyList createPropertyList()
        {
            properties = new SegmentDefinitionPropertyList(this);
            return properties;
        }

        /// <summary>
        /// Creates the list on the first read and caches it in the inherited properties field.
        /// </summary>
        public SegmentDefinitionPropertyList Properties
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
                return (SegmentDefinitionPropertyList)result;
            }
        }
    }
}
