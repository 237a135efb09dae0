/*
 * Wraps a native connection as a storable object that also carries article references and template
 * state. Instances come either from an existing handle or from the public constructor, which
 * starts with no handle and marks the template slot as empty and read-only. Properties are built
 * lazily and cached. Dispose releases unmanaged data before the base releases the handle, and the
 * base call sits in finally so it still runs if that release throws.
 */
namespace Quadato.DorvaLix.DataModel
{
    using Base;
    using DataModel.Graphics;
    using System;

    public partial class Connection : StorableObject, IArticleUser, IWriteProtection
    {
        private unsafe DMFunctionTemplate* m_pTmplt;
        private unsafe BaseHandle* m_hTmpltParent;
        private ushort m_nTemplateIndex;
        private bool m_bReadOnlyTemplate;
        private int m_propIDNotMatchingHint;
        private bool m_bCheckIfThisIsTemplate;

        public unsafe Connection() : base(null)
        {
            this.m_pTmplt = null;
            // ushort.MaxValue is used here; the handle constructor leaves the field at its default
            // of 0.
            this.m_nTemplateIndex = ushort.MaxValue;
            // The handle constructor leaves this flag at its default of false, unlike this
            // constructor.
            this.m_bReadOnlyTemplate = true;
            this.m_bCheckIfThisIsTemplate = false;
        }

        public virtual ArticleReference AddArticleReference(string strArticleNR)
        {
            // Defaults to variant "1" and a count of 1, so AddArticleReference("A") is the same
            // call as AddArticleReference("A", "1", 1).
            return this.AddArticleReference(strArticleNR, "1", 1);
        }

        internal unsafe override void setHandle(BaseHandle* handle)
        {
            // The base handle is converted to a connection handle, with 144u passed along, before
            // useHandle takes it.
            base.useHandle(NativeMethods.ToConnectionHandle(handle, 144u));
        }

        internal static ushort getStaticTypeId()
        {
            return NativeMethods.GetConnectionTypeId();
        }

        private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
        {
            // Fills result with a new native connection handle for the given nId.
            NativeMethods.CreateConnectionHandle(result, nId);
        }

        private protected override UniversalPropertyList createPropertyList()
        {
            ConnectionPropertyList list = new ConnectionPropertyList(this);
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
                    // Unmanaged data is released before base.Dispose, and the finally makes the
                    // base release happen even if this step throws.
                    this.ReleaseUnmanaged();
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
                    this.ReleaseUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Only the handle is passed on; the template fields keep their language defaults here.
        /// </summary>
        private protected unsafe Connection(ConnectionHandle* handle) : base((BaseHandle*) handle)
        {
        }

        public virtual unsafe bool IsCoveredTemplate
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // True only for templates whose native handle is not contained; because of the &&
                // operator, the native check is skipped for objects that are not templates.
                return this.IsTemplate && !DMPlacementTemplateImpl.isContained((DMHandleBase*) this.getHandle());
            }
        }

        public ConnectionPropertyList Properties
        {
            get
            {
                UniversalPropertyList properties = base.properties;
                // A null field means no list exists yet, so createPropertyList builds one and
                // caches it before the cast.
                return (ConnectionPropertyList) ((properties == null) ? this.createPropertyList() : properties);
            }
        }

        /// <summary>
        /// Kept for older callers; both obsolete pin properties return the matching SymbolConnPoint
        /// property.
        /// </summary>
        [Obsolete("This property has been deprecated. Please use the EndSymbolConnPoint property instead.")]
        public PinBase EndPinBase
        {
            get
            {
                return this.EndSymbolConnPoint;
            }
        }

        [Obsolete("This property has been deprecated. Please use the StartSymbolConnPoint property instead.")]
        public PinBase StartPinBase
        {
            get
            {
                return this.StartSymbolConnPoint;
            }
        }

        public class Enums
        {
            /// <summary>
            /// The members take the implicit values 0 to 4 in the order listed, so reordering them
            /// changes their numeric values.
            /// </summary>
            public enum KindOfWire
            {
                IndividualConnection,
                Cable,
                Conduit,
                PhaseBusbar,
                Line
            }
        }

        protected internal enum DMClassId
        {
            InternalTypeId = 0x12
        }
    }
}
