// Members of Article: its creation and its modules (accessories).
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel
{
    public partial class Article
    {
        /// <summary>Creates the article of the part number and variant in the project.</summary>
        public unsafe void Create(Project proj, string strPartnr, string strVariant)
        {
            // The native object is made in the project's database first, so that the parent and
            // attribute calls below have a handle to act on.
            this.createInternal(Module1.GetProjectId(proj.getHandle()));
            Module1.SetParent(this.getHandle(), proj.getHandle());
            // A null part number or variant is stored as an empty string.
            Module1.SetAttribute(this.getHandle(), "PartNr", strPartnr ?? string.Empty);
            Module1.SetAttribute(this.getHandle(), "Variant", strVariant ?? string.Empty);
        }

        /// <summary>Adds a module (an accessory) to the article, below the parent module (none: below the article).</summary>
        public unsafe Article.Module AddModule(Article.Module parent)
        {
            // The modules are kept as a list in the article's "Modules" attribute; the first call
            // stores a new list there, so later calls add to that same list.
            List<Article.Module> modules = Module1.GetAttribute<List<Article.Module>>(this.getHandle(), "Modules", null);
            if (modules == null)
            {
                modules = new List<Article.Module>();
                Module1.SetAttribute(this.getHandle(), "Modules", modules);
            }
            // The module gets its own copy of the article handle, and its position is the list's
            // count before adding: the first module gets 0, the third gets 2.
            Article.Module module = new Article.Module((ArticleHandle*)Module1.CopyHandle(this.getHandle()), new ArrayPositionHandle((ulong)modules.Count));
            modules.Add(module);
            return module;
        }

        public partial class Module
        {
            internal unsafe Module(ArticleHandle* pArticleHandle, ArrayPositionHandle pPosition)
            {
                this.m_pArticleHandle = pArticleHandle;
                this.m_pPosition = pPosition;
            }

            /// <summary>
            /// Setting the field to null makes a second call do nothing, so the copied handle is
            /// deleted only once.
            /// </summary>
            private unsafe void ReleaseArticleHandle()
            {
                if (this.m_pArticleHandle != null)
                {
                    Module1.DeleteHandle((BaseHandle*)this.m_pArticleHandle);
                    this.m_pArticleHandle = null;
                }
            }
        }
    }
}
