/*
 * Row for a main article that mirrors its parent row. Skip, delete, OccId, State and Flags are
 * read from Parent, and update calls are forwarded to it, so Parent must be set before any of
 * these is used. Its setters only raise notices, and ObjectViewModelBase calls ParentStateChanged
 * and ParentOccIdChanged so the mirrored columns redraw.
 */
namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    using Enums;
    using PlatformCore.DataModels;
    using ProjectCore;
    using ProjectCore.Occurrences;
    using ProjectCore.Occurrences.Designer.Platform;

    public class MainArticleViewModel : ArticleViewModelBase
    {
        public MainArticleViewModel()
        {
        }

        public MainArticleViewModel(MainArticleLine dataModel) : base(dataModel)
        {
        }

        public override bool IsSkipped
        {
            get
            {
                return this.Parent.IsSkipped;
            }

            // The value is discarded; this only refreshes the row after the parent's setter has
            // pushed the value down to its children.
            set
            {
                this.OnPropertiesChanged("IsSkipped", "Style", "Action", DirtyPropertyName);
            }
        }

        public override bool MarkedForDeletion
        {
            get
            {
                return this.Parent.MarkedForDeletion;
            }

            set
            {
                this.OnPropertiesChanged("MarkedForDeletion", "Style", "Action", DirtyPropertyName);
            }
        }

        public override string OccId => this.Parent.OccId;

        public override ModelState State => this.Parent.State;

        /// <summary>
        /// Always reports true and ignores writes, so the row's style follows the parent's state
        /// alone.
        /// </summary>
        public override bool AllChildrenPlaced
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        public override ViewModelFlags Flags => this.Parent.Flags;

        public override void UpdateState(FlexDesigner org)
        {
            this.Parent.UpdateState(org);
        }

        public override void UpdateFlags(FlexDesigner org, BaseOccurrence occ, PlatformDataSearcher searcher)
        {
            this.Parent.UpdateFlags(org, occ, searcher);
        }

        public override bool IsParentValid()
        {
            return this.Parent.IsParentValid();
        }

        /// <summary>
        /// Needed because this row's own State setter never runs when the parent changes.
        /// </summary>
        public void ParentStateChanged()
        {
            this.OnPropertiesChanged("State", "Action", "Style", "Icon");
        }

        public void ParentOccIdChanged()
        {
            this.OnPropertiesChanged("Style", "OccId", "OccExists", "Icon");
        }
    }
}
