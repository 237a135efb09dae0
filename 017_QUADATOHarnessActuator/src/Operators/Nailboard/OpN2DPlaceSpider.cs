/*
 * Spider placement operator that limits highlighting and selection by type to splice points:
 * OccNSplicePoint on nailboards and OccCSplicePoint on other drawings. A preselected point is
 * validated against the same types.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    public class OpN2DPlaceSpider : OpN2DPlaceToSpecialComponent
    {
        public OpN2DPlaceSpider(Flex2DDrawing drawing, IRenderable parentNode) : base(drawing, parentNode) { }

        protected override void SetSelectSetFilters()
        {
            base.SetSelectSetFilters();
            if (Drawing != null)
            {
                // Clearing the type lists after the base call drops any types it added, so only
                // the splice point type stays.
                Drawing.HighlightSet.FilterTypeList.Clear();
                Drawing.SelectSet.FilterTypeList.Clear();
                this.Drawing.HighlightSet.FilterType = SelectionFilterType.Type;
                this.Drawing.SelectSet.FilterType = SelectionFilterType.Type;
                // Any drawing that is not a nailboard gets the cable splice point type.
                if (Drawing is FlexNailboard)
                {
                    //point
                    Drawing.HighlightSet.FilterTypeList.Add(typeof(OccNSplicePoint));
                    Drawing.SelectSet.FilterTypeList.Add(typeof(OccNSplicePoint));
                }
                else
                {
                    Drawing.HighlightSet.FilterTypeList.Add(typeof(OccCSplicePoint));
                    Drawing.SelectSet.FilterTypeList.Add(typeof(OccCSplicePoint));
                }
            }
        }

        protected override bool ValidatePreselectedPoint(BaseOccurrence occPt)
        {
            // Unlike the filters above, a drawing that is neither a nailboard nor a cable drawing
            // rejects every point.
            if (_Nailboard != null)
            {
                return occPt is OccNSplicePoint;
            }
            else if (CableDrawing != null)
            {
                return occPt is OccCSplicePoint;
            }
            return false;
        }
    }
}
