/*
 * Wraps an obsolete, editor-hidden native PLC communication entity handle as a storable object. It
 * can only be built from an existing handle, because it has no public constructor and no
 * createStorableObject override. Its properties come from a lazily created list that is cached in
 * the shared properties field.
 */
namespace Quadato.DorvaLix.DataModel
{
    using System;

    [Obsolete("This class is deprecated and no longer used. Use BusTerminal instead."), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class CommunicationEntity : StorableObject
    {
        [Obsolete("This method has been deprecated. Communication entities are no longer supported.")]
        public CommunicationEntityPropertyList Properties
        {
            get
            {
                // A null field means no list exists yet, so createPropertyList builds one and
                // caches it before the cast.
                UniversalPropertyList properties = base.properties;
                return (CommunicationEntityPropertyList) ((properties == null) ? this.createPropertyList() : properties);
            }
        }

        internal unsafe override void setHandle(BaseHandle* handle)
        {
            // The base handle is converted to a communication entity handle, with 144u passed
            // along, before useHandle takes it.
            base.useHandle(NativeMethods.ToCommunicationEntityHandle(handle, 144u));
        }

        internal static ushort getStaticTypeId()
        {
            return NativeMethods.GetCommunicationEntityTypeId();
        }

        private protected override UniversalPropertyList createPropertyList()
        {
            CommunicationEntityPropertyList list = new CommunicationEntityPropertyList(this);
            // Caching here makes later Properties reads return this same instance.
            base.properties = list;
            return list;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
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

        /// <summary>
        /// The only constructor; the typed entity handle is passed to the base as a plain base
        /// handle.
        /// </summary>
        private protected unsafe CommunicationEntity(DMPlcCommunicationEntityHandle* handle) : base((BaseHandle*) handle)
        {
        }

        protected internal enum DMClassId
        {
            InternalTypeId = 0x8d
        }
    }
}
