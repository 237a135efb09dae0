/*
 * Narrows the inherited point-placement operator to control points. While the source is being
 * picked, the nailboard's highlight and select sets accept only OccNControlPoint, and a
 * preselected occurrence counts only if it is one. For the destination pick those type filters are
 * lifted again.
 */
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Operators.Nailboard {
  public class OpN2DPlaceToControlPoint : OpN2DPlaceToPoint {
    // The stages of OpN2DPlaceToPoint: 0 picks the control point, 1 the destination.
    private const int _STG_PIC_SOURCE = 0, _STG_PIC_DEST = 1;
    public OpN2DPlaceToControlPoint(Flex2DDrawing drawing, IRenderable parentNode) : base(drawing, parentNode) { }

    protected override void SetSelectSetFilters() {
      // Any _Stage value other than the two constants matches no case and leaves the filters as
      // they are.
      switch(_Stage) {
        case _STG_PIC_SOURCE: {
            _Nailboard.HighlightSet.FilterType = SelectionFilterType.Type;
            _Nailboard.HighlightSet.FilterTypeList.Add(typeof(OccNControlPoint));
            _Nailboard.SelectSet.FilterType = SelectionFilterType.Type;
            _Nailboard.SelectSet.FilterTypeList.Add(typeof(OccNControlPoint));
          }
          break;

        case _STG_PIC_DEST: {
            // Clearing both sets drops the control-point-only restriction, so the destination is
            // not limited to control points.
            _Nailboard.HighlightSet.ClearFilters();
            _Nailboard.SelectSet.ClearFilters();
          }
          break;
      };
    }

    protected override bool ValidatePreselectedPoint(BaseOccurrence occPt) {
      // A null occurrence also fails here, because the is test returns false for null.
      return occPt is OccNControlPoint;
    }

    public override string GetName() {
      return "OpN2DPlaceToControlPoint";
    }
  }
}
