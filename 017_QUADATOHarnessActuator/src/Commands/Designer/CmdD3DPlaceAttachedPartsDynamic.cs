/*
 * Places an attached part as a slave command. It first requests the occurrences to attach to under
 * the "OccurrenceMaster" key. PlaceOccurrence then links the established occurrences to each
 * selected one through a RelationsContructor, bracketed by BeginUpdate and EndUpdate. When the
 * selection is empty, the linked occurrences are instead made independent and added on their own.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  public class CmdD3DPlaceAttachedPartsDynamic : CmdD3DPlaceBaseRecordable
  {
    public CmdD3DPlaceAttachedPartsDynamic(FlexBaseOrganizer organizer, BookmarkList bookmarks, CategoryType[] categories) : base(organizer, bookmarks, categories)
    { 
      // CmdD3DPlaceAttachedPartsR queues this command in a command batch together with its
      // recorded inputs, rather than starting it directly.
      IsSlaveCommand = true;
    }

    protected override BaseRecordableCommand CreateClone() => new CmdD3DPlaceAttachedPartsDynamic(_org, _bookmarks, _categoryTypes);

    protected override IEnumerable<DataRequest> PlaceBaseRequestData()
    {
      // The callback stores the selection in _selOccs before EstablishOccurrence runs, so
      // PlaceOccurrence can read it later. The key matches the input name built in
      // CmdD3DPlaceAttachedPartsR.PlaceParts.
      yield return new OccurrenceRequest(this, "OccurrenceMaster", ss => {
        _selOccs = ss;
        EstablishOccurrence(); 
      }, _org, OccurrenceRequest.CreateArgs(_org, false, false, CanSelect, null, null), null);
    }

    protected override bool CanSelect(BaseOccurrence bo) => CmdD3DPlaceAttachedPartsR.CanSelectForAttached(bo);

    protected override void PlaceOccurrence()
    {
      // One SortedOccurrences is reused for every selected occurrence; only Occurrence changes,
      // and Linked stays the full list of established occurrences.
      var sbo = new SortedOccurrences
      {
        Linked = _occs.Enumerate().ToList()
      };
      var rCtor = new RelationsContructor(_org, true);
      rCtor.BeginUpdate();
      foreach (var occ in _selOccs)
      {
        sbo.Occurrence = occ;
        rCtor.SetupLinkedParts(sbo);
        // If the established occurrence is a wire terminal, each selected node has
        // CustomizeStripLength cleared.
        if (_occs.Occurrence is OccWireTerminal)
        {
          if (occ is OccNode node)
          {
            node.CustomizeStripLength = false;
          }
        }
      }

      // With an empty selection the loop linked nothing, so each linked occurrence is marked
      // independent and added, and then they are linked among themselves.
      if (_selOccs.IsNullOrEmpty())
      {
        sbo.Linked
          .Select(sl => sl.Occurrence)
          .ForEach(lOcc =>
          {
            lOcc.Independent = true;
            rCtor.TryAddOccurrence(lOcc, true);
          });
        rCtor.SetupLinkedParts(sbo.Linked);
      }
      rCtor.EndUpdate();
      OnOccPlaced();
    }
  }
}
