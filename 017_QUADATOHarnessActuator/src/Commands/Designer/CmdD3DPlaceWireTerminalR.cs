/*
 * Places wire terminals. It restricts the category to WireTerminal and accepts real pins, plus
 * nodes, wires and cables that have a node able to take a terminal. RelatedSelector expands a
 * picked cable or wire into its nodes. For a node whose pin allows multiple wire terminals, the
 * terminal is assigned to all of that pin's nodes. Finish raises Part_Selected before finishing
 * the base command.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Actuator.DataRequests;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  /// <summary>
  /// This command can be separated into two steps:
  /// 1) Get and place a part you want to make into a wire terminal
  /// 2) Select a wire to which these parts are related 
  /// </summary>
  [CommandRecord("PlaceTerm")]
  public class CmdD3DPlaceWireTerminalR
  : CmdD3DPlaceAttachedPartsR
  {
    public CmdD3DPlaceWireTerminalR()
    { 

    }

    public CmdD3DPlaceWireTerminalR(FlexBaseOrganizer organizer, BookmarkList bookmarks, bool ignorePlacingValidation = false) : base(organizer, bookmarks, new CategoryType[] { CategoryType.WireTerminal }, ignorePlacingValidation)
    {
    }
    public override void Finish()
    {
      // The event is raised with a null argument, before the base class finishes.
      Singleton<EventProvider>.Instance.Invoke(NamedEvents.Part_Selected, null);
      base.Finish();
    }

    public override bool CanSelect(BaseOccurrence b)
    {
      // The flag bypasses every check, including the base class's type exclusions.
      if (_ignorePlacingValidation)
        return true;
      if ((b is OccPin && !(b is OccDummyPin)) || (b is OccVirtualPin && !(b is OccDummyPinVirtual)))
        return true;

      // A cable qualifies if any node of any of its sub-entities passes CanAddTerminal.
      return (b is OccNode || b is OccCable || b is OccWire || b is OccVirtualWire) &&
        GetListFromOcc(b).OfType<OccNode>().Any(OccWireTerminal.CanAddTerminal);
    }

    public override bool CanSelectSimplified(BaseOccurrence bo)
    {
      if (_ignorePlacingValidation)
        return true;
      if ((bo is OccPin && !(bo is OccDummyPin)) || (bo is OccVirtualPin && !(bo is OccDummyPinVirtual)))
        return true;

      // Only a node itself is tested here, so cables and wires are rejected.
      return bo is OccNode node && OccWireTerminal.CanAddTerminal(node);
    }
    /// <summary>
    /// Each read of this property builds a new selector.
    /// </summary>
    protected override OccurrenceRequest.ArgsDiag.RelatedSelector RelatedSelector => new OccurrenceRequest.ArgsDiag.RelatedSelector
    {
      { typeof(OccCable),       GetRelatedOccs },
      { typeof(OccWire),        GetRelatedOccs },
      { typeof(OccVirtualWire), GetRelatedOccs }
    };

    protected override IEnumerable<BaseOccurrence> GetAdditionalPartsToAssignAttachedPartTo(BaseOccurrence occ)
    {
      var result = new List<BaseOccurrence>() { occ };

      // An occurrence that is not a node is assigned only to itself.
      if ((occ as OccNode) is not { } node)
        return result;

      // If the node has no connected pin and its wire is a shield graph conductor, the pin is
      // taken from the shield wire's corresponding node.
      var pin = node.GetConnectedPin() ?? (node.GetWire() as OccCablesShieldGraphCond)?.ShieldWire?.GetCorrespondingNode(node)?.GetConnectedPin();
      
      if (pin is not { } p)
        return result;
      
      if (!p.MultiWireTerminal)
        return result;


      // Prepend keeps the picked node first, and Distinct removes its repeat. For example, pin
      // nodes [A, B] with pick A give [A, B].
      return p.GetNodes().Prepend(occ).Distinct().ToList();
    }

    /// <summary>
    /// Like the custom variant, the clone drops the ignore flag and falls back to false.
    /// </summary>
    protected override BaseRecordableCommand CreateClone() 
      => new CmdD3DPlaceWireTerminalR(_org, _bookmarks);

    protected override string CsdOccSel => "csdOccPlaceTerminal";
  }
}
