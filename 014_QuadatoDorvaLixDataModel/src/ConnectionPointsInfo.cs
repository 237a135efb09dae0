/*
 * Wraps a native article terminal handle as a storable object that holds connection point
 * information, read through a lazily created, cached property list. The public constructor passes
 * a null handle to the base. The class has no createStorableObject override; setHandle converts
 * any handle it is given into its own handle type.
 */
namespace Quadato.DorvaLix.DataModel
{
    using Graphics;

    public class ConnectionPointsInfo : StorableObject
    {
        public ConnectionPointsInfoPropertyList Properties
        {
            get
            {
                UniversalPropertyList properties = base.properties;
                // A null field means no list exists yet, so createPropertyList builds one and
                // caches it before the cast.
                return (ConnectionPointsInfoPropertyList) ((properties == null) ? this.createPropertyList() : properties);
            }
        }

        internal unsafe override void setHandle(BaseHandle* handle)
        {
            // The base handle is converted to a connection points info handle, with 144u passed
            // along, before useHandle takes it.
            base.useHandle(NativeMethods.ToConnectionPointsInfoHandle(handle, 144u));
        }

        internal static ushort getStaticTypeId()
        {
            return NativeMethods.GetConnectionPointsInfoTypeId();
        }

        private protected override UniversalPropertyList createPropertyList()
        {
            ConnectionPointsInfoPropertyList list = new ConnectionPointsInfoPropertyList(this);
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
        /// The typed terminal handle is passed to the base as a plain base handle.
        /// </summary>
        private protected unsafe ConnectionPointsInfo(DMArticleTerminalHandle* handle) : base((BaseHandle*) handle)
        {
        }

        /// <summary>
        /// Starts without a native handle, since null is passed to the base.
        /// </summary>
        public unsafe ConnectionPointsInfo() : base(null)
        {
        }

        protected internal enum DMClassId
        {
            InternalTypeId = 0x9d
        }
    }
}
