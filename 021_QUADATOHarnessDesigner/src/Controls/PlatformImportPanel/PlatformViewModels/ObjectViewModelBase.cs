/*
 * Base for connection-grid rows that own a main article child. Whenever OccId or State is set, it
 * tells that child so the child's mirrored columns redraw.
 */
using System;
using System.Linq;
using QUADATO.Harness.PlatformCore.DataModels;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public abstract class ObjectViewModelBase : ConnectionGridViewModelBase
    {
        private Lazy<MainArticleViewModel> _mainArticle;

        protected ObjectViewModelBase()
        {
        }

        protected ObjectViewModelBase(BaseLine dataModel) : base(dataModel)
        {
        }

        protected override void Init()
        {
            base.Init();
            // Lazy resolves on first read and caches the result, null included, so the article
            // must be in Children before MainArticle is first read.
            this._mainArticle = new Lazy<MainArticleViewModel>(() => this.Children.OfType<MainArticleViewModel>().FirstOrDefault());
        }

        public MainArticleViewModel MainArticle => this._mainArticle.Value;
        public override string OccId
        {
            get => base.OccId;

            set
            {
                base.OccId = value;
                // The null check covers rows that have no main article child.
                this.MainArticle?.ParentOccIdChanged();
            }
        }

        public override ModelState State
        {
            get => base.State;

            set
            {
                base.State = value;
                this.MainArticle?.ParentStateChanged();
            }
        }
    }
}
