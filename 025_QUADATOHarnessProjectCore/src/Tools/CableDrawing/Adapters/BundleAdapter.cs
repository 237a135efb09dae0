/*
 * Maps a 3D bundle onto its 2D counterpart on top of the control-path mapping. After the base
 * relations, the 2D bundle gets a PathToOccurrence relation to the 2D counterpart of each routed
 * control path that lists this bundle among its parents. Property copying is delegated to the 2D
 * bundle after the base copy.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    class BundleAdapter : ControlPathAdapter
    {
        public override void CreateRelationsships(BaseOccurrence occ2D,OccCCableUnit cableUnit,FlexDesigner designer3D,FlexCableDrawing designer2D,OccurrenceTracker occTracker)
        {
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D,occTracker);

            // The 3D bundle can only be reached through the IDW of a derived cable-drawing
            // occurrence; any other occ2D gets only the base relations.
            if (occ2D is Occurrences.CableDrawing.Base.ICableDrawingDerrivedOcc)
            {
                OccBundle bundle3D = designer3D.GetOccurrenceByID((occ2D as Occurrences.CableDrawing.Base.ICableDrawingDerrivedOcc).IDW) as OccBundle;
                if (bundle3D != null)
                {
                    // Routed paths are narrowed to control paths whose Parents contain this
                    // bundle, so paths routed through it on behalf of another parent are left out.
                    var castedChildren = new List<BaseOccurrence>(bundle3D.GetRoutedPaths())
                                            .Where(Child => Child is OccControlPath && (Child as OccControlPath).Parents.Contains(bundle3D));


                    foreach (var Child in castedChildren)
                    {
                        var Occ2D = designer2D.GetOccurrenceByIDW(Child.ID);
                        // Paths without a 2D counterpart are skipped.
                        if (Occ2D != null && Occ2D is BaseOccurrence)
                        {
                            designer2D.AddOccOccRelation(occ2D, Occ2D as BaseOccurrence, RelationType.PathToOccurrence, 0, GetRelationActions(RelationType.PathToOccurrence));
                        }
                    }
                }
            }
        }

        public override void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D,OccCableUnit cableUnit3D, FlexDesigner designer3D,String elConfigId)
        {
            base.CopyProperties(occ3D, occ2D,cableUnit3D, designer3D,elConfigId );

            var cBundle = occ2D as OccCBundle;
            if (cBundle != null)
            {
                // Runs only for 2D bundles, and whatever the type of occ3D, after the base copy
                // has finished.
                cBundle.CopyProperties(occ3D);
            }
        }
    }
}
