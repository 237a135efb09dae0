// Members of the article reference: adding a reference to an object (a
// function, a project) and storing a reference's values into a native object.
namespace Quadato.DorvaLix.DataModel
{
    public partial class ArticleReference
    {
        /// <summary>Adds a reference to the article (part) of the number and variant, the count times, to the owner.</summary>
        internal static unsafe ArticleReference AddArticleReference(StorableObject owner, string strArticleNr, string strVariantNr, uint nCount, bool bClean)
        {
            ArticleReference reference = new ArticleReference();
            reference.createInternal(Module1.GetProjectId(owner.getHandle()));
            Module1.SetParent(reference.getHandle(), owner.getHandle());
            reference.Properties[AnyPropertyId.ARTICLEREF_PARTNO] = strArticleNr;
            reference.Properties[AnyPropertyId.ARTICLEREF_VARIANT] = strVariantNr;
            reference.Properties[AnyPropertyId.ARTICLEREF_COUNT] = (int)nCount;
            Module1.SetAttribute(reference.getHandle(), "Clean", bClean);
            return reference;
        }

        /// <summary>Whether the reference belongs to an article placement (not to the function itself).</summary>
        public unsafe bool BelongsToArticlePlacement => Module1.GetAttribute(this.getHandle(), "BelongsToArticlePlacement", false);

        /// <summary>Writes the values the reference holds apart into the native object.</summary>
        internal unsafe void SetPropertiesTo(BaseHandle* handle)
        {
            EPropertyList* list = this.Properties.getPropList();
            if (list != null)
            {
                Module1.CopyPropertyList(list, Module1.GetObjectPropertyList(handle), true);
            }
        }
    }
}
