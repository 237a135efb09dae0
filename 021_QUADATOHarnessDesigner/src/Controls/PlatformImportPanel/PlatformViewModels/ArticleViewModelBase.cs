/*
 * Base for view models whose data model is an ArticleLine. It shows the part name together with
 * its variant, reports the article's name as the original part number and exposes the line's row
 * index. Rapid connection is fixed off.
 */
using QUADATO.Harness.Common.Binding;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.PlatformCore.DataModels;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public abstract class ArticleViewModelBase : ConnectionGridViewModelBase
    {
        #region Constructors

        protected ArticleViewModelBase()
        {
        }

        protected ArticleViewModelBase(ArticleLine dataModel) : base(dataModel)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Always false, and assignments are ignored, so the base value cannot be changed through
        /// this type.
        /// </summary>
        public override bool IsRapid
        {
            get { return false; }

            set
            {
                // skip it
            }
        }

        public override string PartName
        {
            get
            {
                var variant = DataModel?.GetPartVariant();

                // Combines the base part name with the variant, passing
                // includeEmptyBracesForEmptyPartName as true. A null DataModel gives a null
                // variant.
                return GenericPart.FormatPartNumberWithVariant(base.PartName, variant, includeEmptyBracesForEmptyPartName: true);
            }
        }

        public override string OriginalPartNumber
        {
            get
            {
                var articleLine = DataModel as ArticleLine;

                return articleLine == null ? string.Empty : articleLine.GetName();
            }
        }

        /// <summary>
        /// Returns -1 when the data model is null or not an ArticleLine.
        /// </summary>
        public int RowIndex => (DataModel as ArticleLine)?.GetRowIndex() ?? -1;

        #endregion
    }
}
