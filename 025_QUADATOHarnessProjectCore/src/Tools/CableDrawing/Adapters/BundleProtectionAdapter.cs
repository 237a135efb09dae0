/*
 * Copies a 3D surface protection's library ID and color onto its 2D cable drawing counterpart, and
 * links that 2D protection to the 2D bundles it covers. Both overrides call the base adapter first
 * and then do their own work. CopyProperties only acts when the 3D occurrence is an
 * OccSurfaceProtectionBase and the 2D one is an OccCBundleProtection. CreateRelationsships finds
 * the 3D protection through the 2D occurrence's IDW. It then turns each TubeInside bundle master
 * of that protection into a 2D relation.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
  internal class BundleProtectionAdapter : BaseAdapter
  {
    public override void
      CopyProperties(
      BaseOccurrence occ3D,
      BaseOccurrence occ2D,
      OccCableUnit cableUnit3D,
      FlexDesigner designer3D,
      string elConfigId)
    {
      // The base copy runs before the type checks, so shared properties are copied even when the
      // pair is not a protection pair.
      base.CopyProperties(occ3D, occ2D, cableUnit3D, designer3D, elConfigId);
      var bundleProtection3D = occ3D as OccSurfaceProtectionBase;
      var bundleProtection2D = occ2D as OccCBundleProtection;
      if (bundleProtection2D == null || bundleProtection3D == null) return;

      bundleProtection2D.LibID = bundleProtection3D.LibID;
      bundleProtection2D.Color = bundleProtection3D.Color.ValueHolder.FlexColor;
      // The single 3D color becomes a multi-color whose second color is FlexColor.Invalid.
      bundleProtection2D.MultiColor = new FlexMultiColor(bundleProtection3D.Color.ValueHolder.FlexColor, FlexColor.Invalid);
    }
    public override void
      CreateRelationsships(
      BaseOccurrence occ2D,
      OccCCableUnit cableUnit,
      FlexDesigner designer3D,
      FlexCableDrawing designer2D,
      OccurrenceTracker occTracker)
    {
      base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D, occTracker);
      if (occ2D is ICableDrawingDerrivedOcc)
      {
        // The 2D occurrence's IDW serves as the ID key for the 3D lookup; a missing or
        // non-protection result skips all relations.
        var bundleProtection3D = designer3D.GetOccurrenceByID((occ2D as ICableDrawingDerrivedOcc).IDW) as OccSurfaceProtectionBase;
        if (bundleProtection3D != null)
        {
          // Only masters linked by TubeInside that are bundles count as carriers.
          var carrierBundles3D = designer3D.GetMasterOccs(bundleProtection3D, RelationType.TubeInside)
                              .Where(master => master is OccBundle).Cast<OccBundle>();
          foreach (var carrierBundle3D in carrierBundles3D)
          {
            // A 2D bundle is matched when its IDW equals the 3D bundle's ID; carriers without a 2D
            // counterpart are skipped.
            var twistedPair2D = designer2D.GetOccurrenceByIDW(carrierBundle3D.ID) as OccCBundle; //Twisted pair                                        
            if (twistedPair2D != null)
            {
              // The 2D bundle is passed first and the protection second, as the 3D bundle is
              // master of the protection.
              designer2D.AddOccOccRelation(twistedPair2D, occ2D, RelationType.TubeInside, 0, GetRelationActions(RelationType.TubeInside), false);
            }
          }
        }
      }      
    }
  }
}
