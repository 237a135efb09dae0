/*
 * Resolves a platform accessory line to a harness occurrence. It first tries the line's harness
 * GUID, then finds the occurrence for the line's parent line through the shared searcher and
 * gathers candidate accessories around that parent. A harness contributes harness-wide parts, a
 * wire its attached parts and labels, and a forked cable its per-subpart parts and ties; every
 * parent also adds its own attached parts and graphical accessories. Candidates are de-duplicated
 * and filtered by MatchIndexes, and the first match wins.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using System.Collections.Generic;
using System.Linq;
using static QUADATO.Harness.ProjectCore.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform.Finders
{
   internal class AccessoryFinder : OccurrenceFinder
   {
      public AccessoryFinder(FlexDesigner org, PlatformDataSearcher searcher) : base(org, searcher) { }

      public override BaseOccurrence FindOccurrence(BaseLine dataModel)
      {
         var accLine = dataModel as AccessoryLine;

         if (accLine == null)
            return null;

         // A GUID hit is returned at once, even if that occurrence would fail MatchIndexes.
         var occ = GetOccurrenceByHarnessGuid<BaseOccurrence>(accLine.HarnessProDGuid);

         if (occ != null)
            return occ;

         var parentOcc = GetParentOcc(accLine);

         if (parentOcc == null)
            return null;

         // Candidate order decides which match wins: harness, wire, forked-cable and then the
         // parent's own accessories, in that order.
         return FindOccurrences(parentOcc, accLine).FirstOrDefault();
      }

      private BaseOccurrence GetParentOcc(AccessoryLine accLine)
      {
         var parentLine = accLine?.GetParentLine();

         if (parentLine == null)
            return null;

         return _searcher.FindOccurrence(parentLine);
      }

      private IEnumerable<BaseOccurrence> FindOccurrences(BaseOccurrence parent, AccessoryLine accLine)
      {
         IEnumerable<BaseOccurrence> occs = Enumerable.Empty<BaseOccurrence>();

         // These type checks do not exclude one another, so a parent matching several of them
         // contributes candidates from each branch.
         if (parent is OccHarness harness)
         {
            occs = occs.Concat(GetHarnessAccessoryOccs(harness));
         }

         if (parent is IOccWire occWire)
         {
            occs = occs.Concat(GetWireAccessoryOccurrences(occWire, accLine));
            // For a wire parent, labels under each master bundle of the wire are also candidates.
            occs = occs.Concat(_org.GetMasterOccs<OccBundle, OccBundle>(parent).SelectMany((bundle) => bundle.Children.OfType<OccLabel>()));
         }

         if (parent is OccCableForked fc)
         {
            // Each non-wire sub-entity of the forked cable contributes its node or own attached
            // parts and labels, and ties come from the bundles that hold the cable.
            occs = occs.Concat(fc.GetAllSubEntities().WhereNot((l) => l is IOccWire).SelectMany((cl) => GetWireAccessoryOccurrences(cl, accLine)));
            occs = occs.Concat(fc.GetParentIBundles<OccBundle>().SelectMany((bundle) => bundle.Children.OfType<OccTie>()));
         }

         occs = occs.Concat(GetAccessoryOccs(parent));

         return occs.Distinct().Where((occ) => MatchIndexes(occ, accLine));
      }

      private IEnumerable<BaseOccurrence> GetHarnessAccessoryOccs(OccHarness harness)
      {
         var occs = harness.GetAllOccurrences().ToArray();

         var harnessOcc = Enumerable.Empty<BaseOccurrence>();

         harnessOcc = harnessOcc.Concat<BaseOccurrence>(occs.OfType<OccLeadingPart>());
         harnessOcc = harnessOcc.Concat<BaseOccurrence>(occs.OfType<OccSurfaceProtectionBase>());
         harnessOcc = harnessOcc.Concat<BaseOccurrence>(occs.OfType<OccPart>());
         // This filter covers only the leading parts, surface protections and parts gathered so
         // far; the ties and the encapsulated and custom attached parts added after it are not
         // filtered.
         harnessOcc = harnessOcc.WhereNot((occ) => occ.IsGraphicalAccessory());
         // Ties that are labels with a cable-subpart parent are left out here; only the others
         // stay harness-wide candidates.
         harnessOcc = harnessOcc.Concat(occs.OfType<OccTie>().WhereNot(IsLabelOnWireOrCable));
         // Only encapsulated and custom attached parts that have no master occurrence are taken.
         harnessOcc = harnessOcc.Concat(occs.OfType<BaseEncapsulatedOcc>().Where((ec) => ec.MasterOccurrence == null));
         harnessOcc = harnessOcc.Concat(occs.OfType<OccCustomAttachedPart>().Where((ec) => ec.MasterOccurrence == null));

         return harnessOcc;
      }

      private IEnumerable<BaseOccurrence> GetWireAccessoryOccurrences(IOccCablesSubpart cpath,
         AccessoryLine accLine)
      {
         var label = (cpath as BaseOccurrence)?.GetSlaveOccs().OfType<OccLabel>();

         BaseOccurrence connectedParent = cpath as BaseOccurrence;

         // The part-number type picks where to look: start stripping or splice uses the start
         // node, end stripping or splice uses the end node, and anything else the subpart itself;
         // the subpart's slave labels are added in every case.
         switch (accLine.PartNumberType)
         {
            case PartAllocation.StartStrippingOrSplice: connectedParent = cpath?.GetStartNode(); break;
            case PartAllocation.EndStrippingOrSplice: connectedParent = cpath?.GetEndNode(); break;
            default: break;
         }

         var attachedParts = connectedParent?.GetAttachedParts();

         return (attachedParts ?? Enumerable.Empty<BaseOccurrence>()).Concat(label ?? Enumerable.Empty<BaseOccurrence>());
      }

      private IEnumerable<BaseOccurrence> GetAccessoryOccs(BaseOccurrence parent)
      {
         return Enumerable.Concat(parent.GetAttachedParts(), parent.GetGraphicalAccessories());
      }

      private bool IsLabelOnWireOrCable(BaseOccurrence bo)
      {
         if (!(bo is OccLabel label))
            return false;

         return label.Parents.OfType<IOccCablesSubpart>().Any();
      }

      private bool MatchIndexes(BaseOccurrence occ, AccessoryLine accLine)
      {
         if (accLine == null || occ == null)
            return false;

         var article = accLine.Article.GetReference();
         var artIndex = article.Index;

         // Example: occurrence row 3, quantity 1 against article index 3 and quantity index 1 is a
         // match; if any of the four values is negative, matching falls back to part names.
         if (occ.P8RowIndex >= 0 && occ.P8QuantityIndex >= 0 && artIndex >= 0 && accLine.QuantityIndex >= 0)
            return occ.P8RowIndex == artIndex && occ.P8QuantityIndex == accLine.QuantityIndex;

         var partName = accLine.GetName();

         if (partName.IsNullOrEmpty())
            return false;

         var libEntity = occ.GetLibEntity();

         if (libEntity == null)
            return false;

         // It is enough that any of the library entity's part names matches the line's name.
         return libEntity.PartNames.Any((pn) => pn.Name.Match(partName, true, true));
      }
   }
}
