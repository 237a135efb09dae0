/*
 * Adapts a forked cable from the 3D designer into the cable drawing. A static constructor fills
 * two type lists once. The read-only getters hand these lists to the base adapter as the allowed
 * occurrence and sub-occurrence types. CreateRelationsships runs the base relations first, then
 * links the 2D occurrence to the 2D counterpart of each bundle the 3D cable lies in.
 * GetControlPoints finds the 3D forked cable through the 2D occurrence's IDW and returns its
 * control points, or an empty list.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using Designer = QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    public class CableAdapter : CableElementAdapter
    {
        /// <summary>
        /// Shared by every instance and filled only in the static constructor.
        /// </summary>
        protected static List<System.Type> _allowedOccurrences;

        protected static List<System.Type> _allowedSuboccurrences;

        static CableAdapter()
        {
            _allowedOccurrences = new List<System.Type>();
            _allowedSuboccurrences = new List<System.Type>();

            _allowedOccurrences.Add(typeof(Occurrences.Designer.OccCableForked));

            _allowedSuboccurrences.Add(typeof(Occurrences.Designer.OccCablesInsulatorGraph));
            _allowedSuboccurrences.Add(typeof(Occurrences.Designer.OccCablesShieldGraph));
            _allowedSuboccurrences.Add(typeof(Occurrences.Designer.OccCablesTwistGraph));
            _allowedSuboccurrences.Add(typeof(Occurrences.Designer.OccWire));
            _allowedSuboccurrences.Add(typeof(Occurrences.Designer.OccShieldWire));
        }

        public override void CreateRelationsships(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D, OccurrenceTracker occTracker)
        {
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D, occTracker);

            // The 3D occurrence is found by the IDW that the 2D occurrence carries; if it is not
            // an OccCable, no bundle relations are added.
            var occ = designer3D.GetOccurrenceByID(((occ2D as ICableDrawingDerrivedOcc)).IDW) as Occurrences.Designer.OccCable;
            if (occ != null)
            {
                var Bundles = occ.GetParentIBundles<Occurrences.Designer.OccBundle>().ToList<Occurrences.Designer.OccBundle>();
                Bundles.ForEach(
                     ParentBundle => {
                         // The 2D side is looked up by the 3D bundle's ID; only OccCBundle and
                         // OccCTwistAH results get a BelongsTo relation, and anything else is
                         // skipped.
                         var ParentOcc = (designer2D.GetOccurrenceByIDW(ParentBundle.ID));
                         BaseOccurrence BundleOcc = null;

                         if (ParentOcc is OccCBundle) {
                             BundleOcc = ParentOcc as OccCBundle;
                         }

                         if (ParentOcc is OccCTwistAH) {
                             BundleOcc = ParentOcc as OccCTwistAH;
                         }

                         if (BundleOcc != null) {
                             designer2D.AddOccOccRelation(BundleOcc, occ2D, RelationType.BelongsTo, 0, GetRelationActions(RelationType.BelongsTo), true);
                         }
                     }
                );
            }
        }

        protected override IList<System.Type> GetAllowedSuboccurrences()
        {
            // AsReadOnly wraps the static list, so callers cannot add types to the shared list or
            // remove them.
            return _allowedSuboccurrences.AsReadOnly();
        }

        protected override IList<System.Type> GetAllowedOccurrences()
        {

            return _allowedOccurrences.AsReadOnly();
        }

        protected override List<string> GetControlPoints(BaseOccurrence occ2D, FlexCableDrawing designer2D, FlexDesigner designer3D)
        {
            if (occ2D as ICableDrawingDerrivedOcc != null)
            {
                BaseOccurrence occ = designer3D.GetOccurrenceByID((occ2D as ICableDrawingDerrivedOcc).IDW);
                // Contains compares the exact runtime type, so a subclass of OccCableForked would
                // not match and would get an empty list.
                if (occ != null && GetAllowedOccurrences().Contains(occ.GetType()))
                {
                    Occurrences.Designer.OccCableForked e = occ as Occurrences.Designer.OccCableForked;
                    if (e != null)
                    {
                        return e.GetAllControlPointsEvenCables();
                    }
                }
            }
            // Never returns null; any failed lookup or type check gives an empty list.
            return new List<string>();
        }
    }
}
