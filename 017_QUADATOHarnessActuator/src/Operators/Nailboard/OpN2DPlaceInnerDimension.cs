/*
 * Drives a two-click placement of an inner dimension on a nailboard, advancing _Stage from 0 to 2
 * as base points are accepted. Each accepted point goes to the inherited OnControlPointSelected.
 * The stage decides both what NextStep does with the current selection and which filters
 * SetSelectSetFilters installs. When the first point has exactly one neighbouring point, that
 * neighbour is submitted at once, so a single click can finish the dimension. Stage 2 is terminal:
 * it is reached after RaiseObjectCreated or RaiseOperatorBreak, and no handler here acts on it.
 */
namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using System;
    using System.Collections.Generic;

    public class OpN2DPlaceInnerDimension : OpN2DPlaceToPoint
    {
        /// <summary>
        /// Predicate installed as the custom filter on both the highlight set and the select set
        /// during stage 1, so only occurrences it accepts can become the second point.
        /// </summary>
        private Predicate<BaseOccurrence> _filterMth;

        public int Stage
        {
            get
            {
                return this._Stage;
            }
        }

        public OpN2DPlaceInnerDimension(FlexNailboard nailboard, IRenderable parentNode, Predicate<BaseOccurrence> filterMethod) : base(nailboard, parentNode)
        {
            this._filterMth = filterMethod;
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            // In stage 1 the click is turned into a selection at the window location before the
            // base handling runs, so the select set holds the picked point. The method always
            // reports NOT_HANDLED.
            if (this._Stage == 1)
            {
                this._Nailboard.CurrentView.SelectByMouse(E.WindowLoc, false, true);
            }
            base.OnLMouseDown(sender, E);
            return EventResult.NOT_HANDLED;
        }

        protected override void NextStep(Point3 lp)
        {
            OccNBasePoint selectedItem;
            Log.WriteVerbose("OpNextStep: {0}, Stage: {1}", new object[] { this.ToString(), this._Stage.ToString() });
            switch (this._Stage)
            {
                case 0:
                    // When nothing is selected, or the selected item is not an OccNBasePoint, the
                    // stage stays unchanged and the view is only re-rendered.
                    if ((this._Nailboard.SelectSet.Count > 0) && (this._Nailboard.SelectSet.SelectedItem is OccNBasePoint))
                    {
                        selectedItem = (OccNBasePoint)this._Nailboard.SelectSet.SelectedItem;
                        if (base.OnControlPointSelected(selectedItem))
                        {
                            this._Stage++;
                            // Example: a point with neighbour IDs ["A"] resolves A and submits it
                            // as the second point. With zero or two IDs, or if A does not resolve
                            // to an OccNBasePoint, the user must pick the second point in stage 1.
                            List<string> neighbourhoodPointsIDs = selectedItem.GetNeighbourhoodPointsIDs();
                            if (neighbourhoodPointsIDs.Count == 1)
                            {
                                OccNBasePoint point2 = SelfControler<BaseOccurrence>.FindInstance(neighbourhoodPointsIDs[0]) as OccNBasePoint;
                                if (point2 != null)
                                {
                                    if (base.OnControlPointSelected(point2))
                                    {
                                        this._Stage = 2;
                                        base.RaiseObjectCreated(base._CreatedObject);
                                        return;
                                    }
                                    this._Stage = 2;
                                    base.RaiseOperatorBreak();
                                }
                            }
                            // Reached with _Stage at 1 when no neighbour was submitted, which
                            // narrows both sets to _filterMth for the second pick. With _Stage at
                            // 2 after a break, this call matches no case and leaves the sets
                            // unchanged.
                            this.SetSelectSetFilters();
                        }
                        else
                        {
                            this._Stage = 2;
                            base.RaiseOperatorBreak();
                        }
                    }
                    if (this._View != null)
                    {
                        this._View.Render();
                    }
                    return;

                case 1:
                    if ((this._Nailboard.SelectSet.Count > 0) && (this._Nailboard.SelectSet.SelectedItem is OccNBasePoint))
                    {
                        selectedItem = (OccNBasePoint)this._Nailboard.SelectSet.SelectedItem;
                        if (base.OnControlPointSelected(selectedItem))
                        {
                            this._Stage = 2;
                            base.RaiseObjectCreated(base._CreatedObject);
                            return;
                        }
                        this._Stage = 2;
                        base.RaiseOperatorBreak();
                    }
                    if (this._View != null)
                    {
                        this._View.Render();
                    }
                    return;
            }
        }

        protected override void InnerStep(Point3 lp)
        {
            // This only refreshes the view while a dimension exists. Nothing follows the cursor in
            // this operator.
            if (base._CreatedObject != null)
            {
                this._View.Render();
            }
        }

        protected override void SetSelectSetFilters()
        {
            // Stage 0 clears the selection and defers to the base filters, while stage 1 swaps in
            // the custom predicate. Clearing the select set first keeps the previous pick from
            // being read as the next point.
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
            }
        }

        public override string GetName()
        {
            return "OpN2DPlaceInnerDimension";
        }
    }
}
