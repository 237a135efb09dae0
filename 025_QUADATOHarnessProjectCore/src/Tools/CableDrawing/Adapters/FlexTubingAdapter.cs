/*
 * Copies flex tubing values from the 3D model to the 2D drawing after the base bundle protection
 * copy: its maximum fill ratio, and the current fill ratio of one of the bundles it covers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    using CableDrawing = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

    internal class FlexTubingAdapter : BundleProtectionAdapter
    {
        public override void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D, OccCableUnit cableUnit3D, FlexDesigner designer3D, string elConfigId)
        {
            base.CopyProperties(occ3D, occ2D, cableUnit3D, designer3D, elConfigId);
            CableDrawing.OccCFlexTubing occ = occ2D as CableDrawing.OccCFlexTubing;
            OccFlexTubing occ2 = occ3D as OccFlexTubing;
            if (occ != null && occ2 != null)
            {
                //Находим пучки, которым принадлежим, и берём плотность пучка с наименьшей максимальной плотностью
                List<OccBundle> Bundles = occ2.GetParentBundles().Where(bundle => bundle is OccBundle).Cast<OccBundle>().ToList();

                // With no parent OccBundle, the current fill ratio is left unchanged.
                if (Bundles.Count > 0)
                {
                    // Sorts ascending by FillRatioMax_VH.NumVal, so index 0 holds the smallest
                    // maximum; for maxima 0.8 and 0.6, the bundle with 0.6 comes first. List.Sort
                    // is unstable, so among equal maxima any one may win.
                    Bundles.Sort((bundle1, bundle2) => (bundle1.FillRatioMax_VH.NumVal > bundle2.FillRatioMax_VH.NumVal) ? 1 : (bundle2.FillRatioMax_VH.NumVal > bundle1.FillRatioMax_VH.NumVal) ? -1 : 0);
                    occ.CurrentlyFillRatio_VH = Bundles[0].FillRatio.Clone();
                }

                //назначаем значения
                occ.FillRatioMax_VH = occ2.FillRatioMax_VH.Clone();
            }
        }
    }
}
