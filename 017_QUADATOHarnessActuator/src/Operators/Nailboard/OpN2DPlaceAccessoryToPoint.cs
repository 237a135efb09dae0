/*
 * Variant of point placement for accessories. On nailboards it keeps the base filters and accepts
 * OccNBasePoint. On cable drawings, stage 0 limits highlight and select to points accepted by
 * GetCDPointForAccessory, and stage 1 clears the filters. The check of a preselected point and the
 * lookup of the point in the select set use the same rules as these filters.
 */
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Linq;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    public class OpN2DPlaceAccessoryToPoint : OpN2DPlaceToPoint
    {
        public OpN2DPlaceAccessoryToPoint(Flex2DDrawing drawing, IRenderable parentNode) : base(drawing, parentNode) { }

        public override string GetName()
        {
            return "OpN2DPlaceAccessoryToPoint";
        }

        /// <summary>
        /// Nastavuje filtry pro Select/Highlight sety
        /// </summary>
        protected override void SetSelectSetFilters()
        {
            // The two checks rest on as casts. At most one of them is non-null for a given
            // drawing.
            if (_Nailboard != null)
                base.SetSelectSetFilters();
            if (CableDrawing != null)
            {
                switch (_Stage)
                {
                    case 0:
                        // Attach has already saved the settings that Detach restores, so the filter
                        // is set without saving them again (UseCustomMethod would).
                        this.CableDrawing.HighlightSet.CustomSelSetFilterMethod = GetCDPointForAccessory;
                        this.CableDrawing.SelectSet.CustomSelSetFilterMethod = GetCDPointForAccessory;
                        break;
                    case 1:
                        // In stage 1 the filters are removed, so any occurrence can be highlighted
                        // and selected. Other stages leave the filters as they are.
                        this.CableDrawing.HighlightSet.ClearFilters();
                        this.CableDrawing.SelectSet.ClearFilters();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Test zda point ze selectu odpovida vyberu v drawingu.
        /// </summary>
        protected override bool ValidatePreselectedPoint(BaseOccurrence occPt)
        {
            // Any drawing that is not a nailboard is judged by the cable drawing rule.
            if (Drawing is FlexNailboard)
            {
                return occPt is OccNBasePoint;
            }
            else
            {
                return GetCDPointForAccessory(occPt);
            }
        }

        /// <summary>
        /// Získání bodu pouze pokud je v selectsetu a pouze jeden
        /// </summary>
        protected override BaseOccurrence GetPointBySelectSet()
        {
            // Zero or several selected items give null. With exactly one item, a nailboard returns
            // it only if it is an OccNBasePoint. A cable drawing returns it only if it passes
            // GetCDPointForAccessory, and any other drawing type gives null.
            if (Drawing.SelectSet.Count == 1)
            {
                foreach (BaseOccurrence item in Drawing.SelectSet)
                {
                    if (Drawing is FlexNailboard)
                    {
                        return item as OccNBasePoint;
                    }
                    else if (Drawing is QUADATO.Harness.ProjectCore.Organization.FlexCableDrawing)
                    {
                        if (GetCDPointForAccessory(item))
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }

        public static bool GetCDPointForAccessory(BaseOccurrence occ)
        {
            // To pass, the item must be an OccCPoint or an OccCControlPathEndSymbol, must not be
            // an OccCPin, and, if it is an OccCControlPoint, must have at least one OccCBundle or
            // OccCTwistAH parent. For example, a control point whose parents include a bundle
            // passes, one with neither kind of parent fails, and a pin always fails.
            if ((occ is OccCPoint || occ is OccCControlPathEndSymbol) &&
                !(occ is OccCPin) &&
                 (!(occ is OccCControlPoint) || (occ.Parents.Any(type => type is OccCBundle || type is OccCTwistAH)))) /*control je závislý parent twist ah*/
            {
                return true;
            }
            return false;
        }
    }
}
