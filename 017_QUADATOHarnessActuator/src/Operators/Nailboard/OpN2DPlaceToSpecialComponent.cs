/*
 * Variant of the placement operator whose anchor is a special component: OccNSpecialComponentBase
 * on a nailboard and OccCSpecialComponentBase on a cable drawing. Filtering, preselection capture
 * and validation are all restricted to those types, and the stage flow comes from the base class.
 */
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    public class OpN2DPlaceToSpecialComponent : OpN2DPlaceToControlPoint
    {
        public OpN2DPlaceToSpecialComponent(Flex2DDrawing drawing, IRenderable parentNode) : base(drawing, parentNode) { }

        /// <summary>
        /// Stage 0 limits highlight and selection to special components of the active drawing type;
        /// stage 1 clears the filters so any position can be clicked.
        /// </summary>
        protected override void SetSelectSetFilters()
        {
            if (_Nailboard != null)
            {
                switch (_Stage)
                {
                    case 0:
                        _Nailboard.HighlightSet.FilterType = SelectionFilterType.Type;
                        _Nailboard.HighlightSet.FilterTypeList.Add(typeof(OccNSpecialComponentBase));
                        _Nailboard.SelectSet.FilterType = SelectionFilterType.Type;
                        _Nailboard.SelectSet.FilterTypeList.Add(typeof(OccNSpecialComponentBase));
                        break;
                    case 1:
                        _Nailboard.HighlightSet.ClearFilters();
                        _Nailboard.SelectSet.ClearFilters();
                        break;
                }
            }
            else if (CableDrawing != null)
            {
                switch (_Stage)
                {
                    case 0:
                        CableDrawing.HighlightSet.FilterType = SelectionFilterType.Type;
                        CableDrawing.HighlightSet.FilterTypeList.Add(typeof(OccCSpecialComponentBase));
                        CableDrawing.SelectSet.FilterType = SelectionFilterType.Type;
                        CableDrawing.SelectSet.FilterTypeList.Add(typeof(OccCSpecialComponentBase));
                        break;
                    case 1:
                        CableDrawing.HighlightSet.ClearFilters();
                        CableDrawing.SelectSet.ClearFilters();
                        break;
                }
            }
        }

        /// <summary>
        /// A preselected occurrence is accepted only when it matches the special-component type of
        /// the active drawing; with neither drawing set it is rejected.
        /// </summary>
        protected override bool ValidatePreselectedPoint(BaseOccurrence occPt)
        {
            if (_Nailboard != null)
                return occPt is OccNSpecialComponentBase;
            else if (CableDrawing != null)
                return occPt is OccCSpecialComponentBase;
            return false;
        }

        /// <summary>
        /// As in the point version, only a single selected item is considered. A mismatched type,
        /// or a drawing of neither kind, yields null.
        /// </summary>
        protected override BaseOccurrence GetPointBySelectSet()
        {
            if (Drawing.SelectSet.Count == 1)
                foreach (var occ in Drawing.SelectSet)
                {
                    if (Drawing is FlexNailboard)
                        return occ as OccNSpecialComponentBase;
                    else if (Drawing is FlexCableDrawing)
                        return occ as OccCSpecialComponentBase;
                }
            return null;
        }

        public override string GetName()
        {
            return "OpN2DPlaceToSpecialComponent";
        }
    }
}
