// Members of the property, piping and connection definitions.
namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>Copies the native property definition.</summary>
        internal static void CopyPropertyDefinition(EPropertyDef* to, EPropertyDef* from)
        {
            if (from != null)
            {
                *to = *from;
            }
        }
    }

    public partial class PropertyDefinition
    {
        private unsafe void ReleaseDefinition()
        {
            if (this.m_pDefinition != null)
            {
                Module1.delete(this.m_pDefinition);
                this.m_pDefinition = null;
            }
        }
    }

    public partial class PipingDefinition
    {
        private unsafe void internalSetPipingName(string strValue) => Module1.SetAttribute(this.getHandle(), "PipingName", strValue ?? string.Empty);

        private unsafe void internalSetPipeClass(string strValue) => Module1.SetAttribute(this.getHandle(), "PipeClass", strValue ?? string.Empty);

        private unsafe void internalSetSubstance(string strValue) => Module1.SetAttribute(this.getHandle(), "Substance", strValue ?? string.Empty);

        private unsafe void internalSetSubstanceState(string strValue) => Module1.SetAttribute(this.getHandle(), "SubstanceState", strValue ?? string.Empty);
    }

    public partial class ConnectionDefinitionPoint
    {
        /// <summary>Adds a reference to the article of the given reference (bClean: without the reference's values).</summary>
        public unsafe ArticleReference AddArticleReference(ArticleReference oArticle, bool bClean)
        {
            ArticleReference reference = ArticleReference.AddArticleReference(this, oArticle.PartNr, oArticle.Variant, (uint)oArticle.Count, bClean);
            if (!bClean)
            {
                oArticle.Properties.CopyTo(reference.Properties, false);
            }
            return reference;
        }
    }

    public partial class ArticleReference
    {
        /// <summary>The part number of the referenced article.</summary>
        public string PartNr => (string)((UniversalPropertyList)this.Properties)[AnyPropertyId.ARTICLEREF_PARTNO];

        /// <summary>The variant of the referenced article.</summary>
        public string Variant => (string)((UniversalPropertyList)this.Properties)[AnyPropertyId.ARTICLEREF_VARIANT];

        /// <summary>How many times the article is referenced.</summary>
        public int Count => (int)((UniversalPropertyList)this.Properties)[AnyPropertyId.ARTICLEREF_COUNT];
    }

    public partial class Connection
    {
        /// <summary>Whether the connection belongs to a fixed device.</summary>
        public virtual unsafe bool IsFixedDevice => Module1.GetAttribute(this.getHandle(), "IsFixedDevice", false);
    }
}
