/*
 * Places an outer dimension on a nailboard in three clicks: two base points, then the text
 * position. NextStep advances _Stage from 0 through 2 on each accepted point. It reaches the
 * terminal stage 3 on completion, or when OnControlPointSelected rejects a point. Between clicks
 * InnerStep drags the dimension text with the cursor, and SetSelectSetFilters sets the highlight
 * and select filters to match the current stage.
 */
namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using System;

    public class OpN2DPlaceOuterDimension : OpN2DPlaceToPoint
    {
        /// <summary>
        /// Custom filter applied to both sets only while the second base point is being picked.
        /// </summary>
        private Predicate<BaseOccurrence> _filterMth;

        public int Stage
        {
            get
            {
                return this._Stage;
            }
        }

        public OpN2DPlaceOuterDimension(FlexNailboard nailboard, IRenderable parentNode, Predicate<BaseOccurrence> filterMethod) : base(nailboard, parentNode)
        {
            this._filterMth = filterMethod;
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            // Selection by mouse is forced only while the second point is being picked. The result
            // is always NOT_HANDLED.
            if (this._Stage == 1)
            {
                this._Nailboard.CurrentView.SelectByMouse(E.WindowLoc, false, true);
            }
            base.OnLMouseDown(sender, E);
            return EventResult.NOT_HANDLED;
        }

        protected override void NextStep(Point3 lp)
        {
            Log.WriteVerbose("OpNextStep: {0}, Stage: {1}", new object[] { this.ToString(), this._Stage.ToString() });
            switch (this._Stage)
            {
                case 0:
                case 1:
                    if ((this._Nailboard.SelectSet.Count > 0) && (this._Nailboard.SelectSet.SelectedItem is OccNBasePoint))
                    {
                        if (base.OnControlPointSelected((OccNBasePoint)this._Nailboard.SelectSet.SelectedItem))
                        {
                            // Moving to the next stage before SetSelectSetFilters makes the
                            // filters fit the point still to be picked. After the first point,
                            // stage 1 installs _filterMth; after the second, stage 2 clears the
                            // filters.
                            this._Stage++;
                            this.SetSelectSetFilters();
                        }
                        else
                        {
                            this._Stage = 3;
                            base.RaiseOperatorBreak();
                        }
                    }
                    if (this._View != null)
                    {
                        this._View.Render();
                    }
                    return;

                case 2:
                    ((R2DDimension)base._CreatedObject).TextPosition = lp;
                    this._View.Render();
                    this._Stage = 3;
                    base.RaiseObjectCreated(base._CreatedObject);
                    return;
            }
        }

        protected override void InnerStep(Point3 lp)
        {
            // The null check is needed because no dimension exists until the base points have been
            // accepted.
            if (base._CreatedObject != null)
            {
                ((R2DDimension)base._CreatedObject).TextPosition = lp;
                this._View.Render();
            }
        }

        protected override void SetSelectSetFilters()
        {
            switch (this._Stage)
            {
                case 0:
                    this._Nailboard.SelectSet.Clear();
                    base.SetSelectSetFilters();
                    return;

                case 1:
                    this._Nailboard.SelectSet.Clear();
                    this._Nailboard.HighlightSet.ClearFilters();
                    this._Nailboard.HighlightSet.FilterType = SelectionFilterType.Custom;
                    this._Nailboard.HighlightSet.CustomSelSetFilterMethod = this._filterMth;
                    this._Nailboard.SelectSet.ClearFilters();
                    this._Nailboard.SelectSet.FilterType = SelectionFilterType.Custom;
                    this._Nailboard.SelectSet.CustomSelSetFilterMethod = this._filterMth;
                    return;

                case 2:
                    // Both sets are emptied and left unfiltered, since the last click only
                    // positions the text and uses lp rather than a selection.
                    this._Nailboard.SelectSet.Clear();
                    this._Nailboard.HighlightSet.ClearFilters();
                    this._Nailboard.SelectSet.ClearFilters();
                    return;
            }
        }

        public override string GetName()
        {
            return "OpN2DPlaceOuterDimension";
        }
    }
}
