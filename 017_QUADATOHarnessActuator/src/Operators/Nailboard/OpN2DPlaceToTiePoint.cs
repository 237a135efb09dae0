/*
 * Restricts control-point placement to tie points: OccNTiePoint and OccNFlatTiePoint on a
 * nailboard, and OccCTie on a cable drawing. SetSelectSetFilters narrows highlighting and
 * selection to those types while a point is awaited (stage 0) and clears the filters in stage 1.
 * ValidatePreselectedPoint checks a point that was already chosen, and GetPointBySelectSet takes
 * one from the drawing's select set. The nailboard is checked first, so the cable drawing is used
 * only when no nailboard is set.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    /// <summary>
    /// Place an object to an object of given component that implements IControlPoint.
    /// </summary>
    public class OpN2DPlaceToTiePoint : OpN2DPlaceToControlPoint
    {
        public OpN2DPlaceToTiePoint(Flex2DDrawing drawing, IRenderable parentNode) : base(drawing, parentNode)
        {
        }

        #region - Events -

        protected override void SetSelectSetFilters()
        {
            // The nailboard takes precedence, and the early return keeps the cable drawing filters
            // from also being applied.
            if (_Nailboard != null)
            {
                switch (_Stage)
                {
                    case 0:
                        _Nailboard.HighlightSet.FilterType = SelectionFilterType.Type;
                        _Nailboard.HighlightSet.FilterTypeList.Add(typeof(OccNTiePoint));
                        _Nailboard.HighlightSet.FilterTypeList.Add(typeof(OccNFlatTiePoint));

                        _Nailboard.SelectSet.FilterType = SelectionFilterType.Type;
                        _Nailboard.SelectSet.FilterTypeList.Add(typeof(OccNTiePoint));
                        _Nailboard.SelectSet.FilterTypeList.Add(typeof(OccNFlatTiePoint));
                        break;

                    // Stage 1 removes all filters, so any occurrence can be highlighted and
                    // selected again.
                    case 1:
                        _Nailboard.HighlightSet.ClearFilters();
                        _Nailboard.SelectSet.ClearFilters();
                        break;
                }
                return;
            }
            if (CableDrawing != null)
            {
                switch (_Stage)
                {
                    case 0:
                        CableDrawing.HighlightSet.FilterType = SelectionFilterType.Type;
                        CableDrawing.HighlightSet.FilterTypeList.Add(typeof(OccCTie));

                        CableDrawing.SelectSet.FilterType = SelectionFilterType.Type;
                        CableDrawing.SelectSet.FilterTypeList.Add(typeof(OccCTie));
                        break;

                    case 1:
                        CableDrawing.HighlightSet.ClearFilters();
                        CableDrawing.SelectSet.ClearFilters();
                        break;
                }
            }
        }

        protected override bool ValidatePreselectedPoint(BaseOccurrence occPt)
        {
            if (_Nailboard != null)
            {
                // The exact type comparison rejects any type derived from these tie point classes.
                return occPt.GetType() == typeof(OccNTiePoint) || occPt.GetType() == typeof(OccNFlatTiePoint);
            }
            else if (CableDrawing != null)
            {
                return occPt.GetType() == typeof(OccCTie);
            }
            return false;
        }
        protected override BaseOccurrence GetPointBySelectSet()
        {
            // Only a single selection counts; with no items or several items the result is null.
            // The loop returns on its first item, cast for the drawing kind. A failed cast, or a
            // drawing that is neither a FlexNailboard nor a FlexCableDrawing, also gives null.
            if (Drawing.SelectSet.Count == 1)
            {
                foreach (BaseOccurrence item in Drawing.SelectSet)
                {
                    if (Drawing is FlexNailboard) return item as OccNBasePoint;
                    if (Drawing is FlexCableDrawing) return item as OccCTie;
                }
            }
            return null;
        }
        #endregion //Events

        #region - Basic -

        public override string GetName()
        {
            return "OpN2DPlaceToTiePoint";
        }

        #endregion //Basic
    }
}
