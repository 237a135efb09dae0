/*
 * Wraps a native article reference handle as a storable object whose properties are read through a
 * lazily built, cached list. Properties builds the list on the first read through
 * createPropertyList, which stores it in the shared properties field so later reads return the
 * same instance. StoreToObject pushes the property values to the native handle and then clears the
 * list of separately written properties, so property changes are only written once that call is
 * made.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Graphics;

namespace Quadato.DorvaLix.DataModel
{
    public partial class ArticleReference : StorableObject
    {
        public ArticleReferencePropertyList Properties
        {
            get
            {
                // The field is read once into a local; a null value means no list has been built
                // yet.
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
                // The cast expects an ArticleReferencePropertyList in the field, which is what
                // createPropertyList below puts there.
                return (ArticleReferencePropertyList)universalPropertyList;
            }
        }

        /// <summary>
        /// Kept for older callers and returns exactly what BelongsToArticlePlacement returns.
        /// </summary>
        [Obsolete("This property has been deprecated. Please use BelongsToArticlePlacement property instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ContainsToArticlePlacement
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.BelongsToArticlePlacement;
            }
        }

        public unsafe void StoreToObject()
        {
            this.SetPropertiesTo(this.getHandle());
            // This clearing runs only after SetPropertiesTo returns; if that call throws, the list
            // of separately written properties is left as it was.
            this.Properties.clearSeparateWritePropsList();
        }
        internal unsafe override void setHandle(BaseHandle* handle)
        {
            // The incoming base handle is converted to an article reference handle, with 144u
            // passed along, before useHandle takes it.
            this.useHandle(NativeMethods.ToArticleReferenceHandle(handle, 144u));
        }
        internal static ushort getStaticTypeId()
        {
            return NativeMethods.GetArticleReferenceTypeId();
        }
        private protected override UniversalPropertyList createPropertyList()
        {
            ArticleReferencePropertyList articleReferencePropertyList = new ArticleReferencePropertyList(this);
            // Caching the new list here lets later Properties reads reuse it while the field stays
            // set.
            this.properties = articleReferencePropertyList;
            return articleReferencePropertyList;
        }
        private protected unsafe ArticleReference(DMArticleReferenceHandle* handle) : base((BaseHandle*)handle)
        {
        }
        [Obsolete("This constructor has been deprecated. Please use ArticleReference constructor with strPartNr, strVariant and nCount parameters.")]
        public ArticleReference()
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
        /// <summary>
        /// Gives this type its own internal type id of 68; other wrappers declare their own
        /// DMClassId with different values.
        /// </summary>
        protected internal enum DMClassId
        {
            InternalTypeId = 68
        }
    }
}
