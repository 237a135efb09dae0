/*
 * Wraps a native connection definition point function and reads its properties through a lazily
 * built, cached list. Both AddArticleReference overloads shown pass false as their last flag. One
 * takes an existing reference and calls the two-argument overload; the other creates a reference
 * by number, variant and count through the static ArticleReference.AddArticleReference, passing
 * this object first. New instances start from a null handle.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Graphics;

namespace Quadato.DorvaLix.DataModel
{
    public partial class ConnectionDefinitionPoint : Function
    {
        public ConnectionDefinitionPointPropertyList Properties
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
                return (ConnectionDefinitionPointPropertyList)universalPropertyList;
            }
        }
        public ArticleReference AddArticleReference(ArticleReference oArticle)
        {
            // Forwards to the overload with a flag, always passing false.
            return this.AddArticleReference(oArticle, false);
        }
        public override ArticleReference AddArticleReference(string strArticleNr, string strVariantNr, uint nCount)
        {
            // Overrides the inherited version so the work is done by
            // ArticleReference.AddArticleReference, with this object as the first argument and
            // false as the last.
            return ArticleReference.AddArticleReference(this, strArticleNr, strVariantNr, nCount, false);
        }
        internal unsafe override void setHandle(BaseHandle* handle)
        {
            // The base handle is converted to a connection definition point handle, with 144u
            // passed along, before useHandle takes it.
            this.useHandle(NativeMethods.ToConnectionDefinitionPointHandle(handle, 144u));
        }
        internal static ushort getStaticTypeId()
        {
            return NativeMethods.GetConnectionDefinitionPointTypeId();
        }
        private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
        {
            // Fills result with a new native connection definition point handle for the given nId.
            NativeMethods.CreateConnectionDefinitionPointHandle(result, nId);
        }
        private protected override UniversalPropertyList createPropertyList()
        {
            ConnectionDefinitionPointPropertyList connectionDefinitionPointPropertyList = new ConnectionDefinitionPointPropertyList(this);
            this.properties = connectionDefinitionPointPropertyList;
            return connectionDefinitionPointPropertyList;
        }
        /// <summary>
        /// The typed handle is passed to Function as a function handle.
        /// </summary>
        private protected unsafe ConnectionDefinitionPoint(ConnectionDefinitionPointHandle* handle) : base((DMFunctionHandle*)handle)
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
            InternalTypeId = 59
        }
        /// <summary>
        /// Starts without a native handle, since a null pointer is passed to the base.
        /// </summary>
        public unsafe ConnectionDefinitionPoint() : base((DMFunctionHandle*)0)
        {
        }
    }
}
