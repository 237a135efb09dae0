/*
 * Writes a list of articles onto one PXF item as indexed properties. Each article's own Index
 * picks the property index, and every value goes through a single helper that passes true to
 * AddAttribute. Nothing is written until WriteArticles is called.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;
using PropIds = QUADATO.Harness.PlatformCore.ProjectProperties.P8PropertyIds;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
    internal class ArticleWriter
    {
        private readonly PxfItemBase _pxfItem;
        /// <summary>
        /// The articles are copied into an array in the constructor, so later changes to the source
        /// sequence do not affect what WriteArticles writes.
        /// </summary>
        private readonly Article[] _articles;

        public ArticleWriter(PxfItemBase pxfItem, IEnumerable<Article> articles)
        {
            _pxfItem = pxfItem;
            _articles = articles.EmptyIfNull().ToArray();
        }

        public void WriteArticles()
        {
            // The index comes from each article rather than its position in the array. For
            // example, an article with Index 3 writes PartNumber, PartVariant and the rest under
            // index 3, so indexes must already be set, for example by ArticleList.Insert.
            _articles.ForEach(a => FillArticle(a.Index, a));
        }

        private void FillArticle(int index, Article article)
        {
            AddAttributeForced(new P8ProjectIndexedProperty(PropIds.PartNumber, index), article.PartNumber);
            AddAttributeForced(new P8ProjectIndexedProperty(PropIds.PartVariant, index), article.PartVariant);
            AddAttributeForced(new P8ProjectIndexedProperty(PropIds.NumberOfUnitsOrQuantity, index), article.Quantity.ToString());
            // Both enum values are written as their integer value in text form, not as their
            // names.
            AddAttributeForced(new P8ProjectIndexedProperty(PropIds.RecordType, index), ((int)article.PartType).ToString());
            AddAttributeForced(new P8ProjectIndexedProperty(PropIds.PartAllocation, index), ((int)article.PartNumberType).ToString());
            AddAttributeForced(new P8ProjectIndexedProperty(PropIds.HpDGuid, index), article.HarnessGuid);
            // When SubsetLength is null, no SubsetOrLength property is written for this index at
            // all.
            if (article.SubsetLength != null)
            {
                AddAttributeForced(new P8ProjectIndexedProperty(PropIds.SubsetOrLength, index), Core.Props.ConvertProp.GetStringFromLength(article.SubsetLength));
            }
        }

        /// <summary>
        /// Every article attribute goes through this helper, so all of them get true as
        /// AddAttribute's third argument.
        /// </summary>
        private void AddAttributeForced(P8ProjectIndexedProperty prop, string val)
        {
            _pxfItem.AddAttribute(prop, val, true);
        }
    }
}
