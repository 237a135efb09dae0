// Members of Connection, and the native template placements.
namespace Quadato.DorvaLix.DataModel
{
    /// <summary>The native template placements (a placement of a macro or a function definition).</summary>
    internal static unsafe class DMPlacementTemplateImpl
    {
        /// <summary>Whether the template placement is contained in a real one.</summary>
        internal static bool isContained(DMHandleBase* handle) => Module1.GetAttribute((BaseHandle*)handle, "ContainedTemplate", false);
    }

    public partial class Connection
    {
        /// <summary>Whether the connection is a template (of a macro or a function definition).</summary>
        public virtual unsafe bool IsTemplate => Module1.GetAttribute(this.getHandle(), "IsTemplate", false);

        public virtual ArticleReference AddArticleReference(string strArticleNR, string strVariantNR, uint nCount)
        {
            return this.AddArticleReference(strArticleNR, strVariantNR, nCount, false);
        }

        public virtual ArticleReference AddArticleReference(string strArticleNR, string strVariantNR, uint nCount, bool bClean)
        {
            return ArticleReference.AddArticleReference(this, strArticleNR, strVariantNR, nCount, bClean);
        }

        private void ReleaseUnmanaged()
        {
        }
    }
}
