/*
 * Places and re-places parts attached to a pin, such as wire terminals, cavity plugs and cavity
 * seals, for derived tasks. Each helper first runs the automatic attach command limited to one
 * pin, with flags chosen by part type. If that command does not place every part or finishes
 * unsuccessfully, it falls back to a library place or replace command. It then blocks, pumping
 * window messages, until the invoker reports a finished command. Both helpers return false only
 * when no library provider exists, after warning the user.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
  internal abstract class TaskAttachedPartPlaceBase : OccTaskInfo
  {
    protected TaskAttachedPartPlaceBase(BaseOccurrence occ, string msg)
      : base(occ, msg)
    {
    }

    /// <summary>
    /// Places a part of occType on parent. For wire terminals a node is resolved to its connected
    /// pin, while plugs, seals and pin-level terminals use the pin itself.
    /// </summary>
    public static bool PlaceAttachedPart(
      CommandInvoker ci,
      FlexBaseOrganizer organizer,
      BaseOccurrence parent,
      OCC_TYPE occType)
    {
      if (!LibrarySystem.LibraryProviderExists)
      {
        FlexMessageBox.Warning("Commands", "lib_not_exists");
        return false;
      }
      IOccPin iOccPin = null;
      CmdD3DAutoAttachPartsBase cmd = new CmdD3DAutoAttachPartsBase(organizer);
      cmd.LimitedOccurrenceList = new List<IOccPin>();
      // The node branch is tested first, so a node parent with a terminal type never reaches the
      // pin branch. Here an existing wire terminal is force-replaced and TerminalsOnPins stays
      // off.
      if (occType == OCC_TYPE.wWIRE_TERMINAL && parent is OccNode)
      {
        OccNode occNode = parent as OccNode;
        if (occNode == null)
          return true;
        // A node with no connected pin returns true without running anything.
        if (!(occNode.GetConnectedPin(false) is IOccPin resolvingPin))
          return true;
        cmd.LimitedOccurrenceList.Add(resolvingPin);
        cmd.Place = true;
        cmd.ForceReplaceExistingSeals = false;
        cmd.ForceReplaceExistingWireTerminal = true;
        cmd.ForceReplaceExistingPlugs = false;
        cmd.PlaceWireTerminalsOnlyWhenRequired = false;
        cmd.PlacePlugReqOnlyWhenRequired = false;
        cmd.PlaceSealReqOnlyWhenRequired = false;
        cmd.PlaceSeals = false;
        cmd.TerminalsOnPins = false;
        cmd.PlaceWireTerminals = true;
        cmd.PlacePlugs = false;
      }
      else if (occType == OCC_TYPE.wWIRE_TERMINAL && parent is IOccPin)
      {
        // For a pin parent, TerminalsOnPins is set while PlaceWireTerminals stays false, and no
        // existing terminal is force-replaced.
        iOccPin = parent as IOccPin;
        if (iOccPin == null)
          return true;
        cmd.LimitedOccurrenceList.Add(iOccPin);
        cmd.Place = true;
        cmd.ForceReplaceExistingSeals = false;
        cmd.ForceReplaceExistingWireTerminal = false;
        cmd.ForceReplaceExistingPlugs = false;
        cmd.PlaceWireTerminalsOnlyWhenRequired = false;
        cmd.PlacePlugReqOnlyWhenRequired = false;
        cmd.PlaceSealReqOnlyWhenRequired = false;
        cmd.PlaceSeals = false;
        cmd.PlaceWireTerminals = false;
        cmd.TerminalsOnPins = true;
        cmd.PlacePlugs = false;
      }
      else if (occType == OCC_TYPE.wCAVITY_PLUG)
      {
        // Each part-type branch switches on only its own place flag and its own force-replace
        // flag, and leaves the other kinds off.
        iOccPin = parent as IOccPin;
        if (iOccPin == null)
          return true;
        cmd.LimitedOccurrenceList.Add(iOccPin);
        cmd.Place = true;
        cmd.ForceReplaceExistingSeals = false;
        cmd.ForceReplaceExistingWireTerminal = false;
        cmd.ForceReplaceExistingPlugs = true;
        cmd.PlaceWireTerminalsOnlyWhenRequired = false;
        cmd.PlacePlugReqOnlyWhenRequired = false;
        cmd.PlaceSealReqOnlyWhenRequired = false;
        cmd.TerminalsOnPins = false;
        cmd.PlaceSeals = false;
        cmd.PlaceWireTerminals = false;
        cmd.PlacePlugs = true;
      }
      else if (occType == OCC_TYPE.wCAVITY_SEAL)
      {
        iOccPin = parent as IOccPin;
        if (iOccPin == null)
          return true;
        cmd.LimitedOccurrenceList.Add(iOccPin);
        cmd.Place = true;
        cmd.ForceReplaceExistingSeals = true;
        cmd.ForceReplaceExistingWireTerminal = false;
        cmd.ForceReplaceExistingPlugs = false;
        cmd.PlaceWireTerminalsOnlyWhenRequired = false;
        cmd.PlacePlugReqOnlyWhenRequired = false;
        cmd.PlaceSealReqOnlyWhenRequired = false;
        cmd.TerminalsOnPins = false;
        cmd.PlaceSeals = true;
        cmd.PlaceWireTerminals = false;
        cmd.PlacePlugs = false;
      }
      // If occType matches none of the branches, the command still runs with an empty pin list and
      // its flags as constructed.
      ci.ExecuteCommand(cmd);
      if (!cmd.AllPartsSucessfullyPlaced || cmd.Status == CommandStatus.FINISHED_UNSUCCESSFUL)
      {
        // The fallback is built only from the part type, the organizer and the organizer's
        // environment, with null and default arguments for the rest.
        Command placeCommand = StudioCMDFactory.GetPlaceCommandByType(occType, organizer, null, null, new GUIDVer(), FlexBaseOrganizer.GetEnvironmentFromOrg(organizer), false, false);
        if (placeCommand != null)
        {
          bool finished = false;
          // Any CommandFinished event from the invoker sets the flag. The loop sleeps 50 ms and
          // processes window messages between checks, so the UI keeps handling input while this
          // method waits.
          ci.CommandFinished += (a, b) => finished = true;
          ci.ExecuteCommand(placeCommand);
          while (!finished)
          {
            Thread.Sleep(50);
            Application.DoEvents();
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Replaces an existing seal, wire terminal or plug by rerunning the attach command on the pin
    /// it belongs to, with force-replace on for that kind.
    /// </summary>
    public static bool RePlaceAttachedPart(
      CommandInvoker ci,
      FlexBaseOrganizer organizer,
      BaseOccurrence occurrence)
    {
      if (!LibrarySystem.LibraryProviderExists)
      {
        FlexMessageBox.Warning("Commands", "lib_not_exists");
        return false;
      }
      IOccPin iOccPin = null;
      CmdD3DAutoAttachPartsBase cmd = new CmdD3DAutoAttachPartsBase(organizer);
      cmd.LimitedOccurrenceList = new List<IOccPin>();
      if (occurrence is OccCavitySeal)
      {
        // The seal's first master pin is used; a seal with no master pin returns true with nothing
        // done.
        IEnumerable<IOccPin> masterOccsIs = ((OccCavitySeal) occurrence).ParentOrganizer.GetMasterOccsIs<IOccPin, IOccPin>(occurrence);
        if (masterOccsIs.Any<IOccPin>())
          iOccPin = masterOccsIs.First<IOccPin>();
        else
          return true;
        cmd.LimitedOccurrenceList.Add(iOccPin);
        cmd.Place = true;
        cmd.ForceReplaceExistingSeals = true;
        cmd.ForceReplaceExistingWireTerminal = false;
        cmd.ForceReplaceExistingPlugs = false;
        cmd.PlaceWireTerminalsOnlyWhenRequired = false;
        cmd.PlacePlugReqOnlyWhenRequired = false;
        cmd.PlaceSealReqOnlyWhenRequired = false;
        cmd.PlaceSeals = true;
        cmd.PlaceWireTerminals = false;
        cmd.PlacePlugs = false;
      }
      else if (occurrence is OccWireTerminal)
      {
        OccWireTerminal occTerminal = occurrence as OccWireTerminal;
        IEnumerable<OccNode> masterOccsIs = occTerminal.ParentOrganizer.GetMasterOccsIs<OccNode, OccNode>(occTerminal);
        if (masterOccsIs.Any<OccNode>())
        {
          // The pin is reached through the first master node's connected pin. Without a node or a
          // pin, the method returns true.
          iOccPin = masterOccsIs.First<OccNode>().GetConnectedPin(true);
          if (iOccPin == null)
            return true;
        }
        else
          return true;
        List<IOccWire> occWireList = new List<IOccWire>();
        // Wires are gathered from every master node, not just the first, and passed as
        // LimitedWireList. With none found, LimitedWireList is not assigned.
        foreach (OccNode occNode in occTerminal.ParentOrganizer.GetMasterOccsIs<OccNode, OccNode>(occTerminal))
        {
          IOccWire wire = occNode.GetWire();
          if (wire != null)
            occWireList.Add(wire);
        }
        if (occWireList.Count > 0)
          cmd.LimitedWireList = new List<IOccWire>(occWireList);
        cmd.LimitedOccurrenceList.Add(iOccPin);
        cmd.Place = true;
        cmd.ForceReplaceExistingSeals = false;
        cmd.ForceReplaceExistingWireTerminal = true;
        cmd.ForceReplaceExistingPlugs = false;
        cmd.PlaceWireTerminalsOnlyWhenRequired = false;
        cmd.PlacePlugReqOnlyWhenRequired = false;
        cmd.PlaceSealReqOnlyWhenRequired = false;
        cmd.PlaceSeals = false;
        cmd.PlaceWireTerminals = true;
        cmd.PlacePlugs = false;
      }
      else if (occurrence is OccCavityPlug)
      {
        // Same lookup as for seals: the plug's first master pin, or an early true when there is
        // none.
        IEnumerable<IOccPin> masterOccsIs = (occurrence as OccCavityPlug).ParentOrganizer.GetMasterOccsIs<IOccPin, IOccPin>(occurrence as OccCavityPlug);
        if (masterOccsIs.Any<IOccPin>())
          iOccPin = masterOccsIs.First<IOccPin>();
        else
          return true;
        cmd.LimitedOccurrenceList.Add(iOccPin);
        cmd.Place = true;
        cmd.ForceReplaceExistingSeals = false;
        cmd.ForceReplaceExistingWireTerminal = false;
        cmd.ForceReplaceExistingPlugs = true;
        cmd.PlaceWireTerminalsOnlyWhenRequired = false;
        cmd.PlacePlugReqOnlyWhenRequired = false;
        cmd.PlaceSealReqOnlyWhenRequired = false;
        cmd.PlaceSeals = false;
        cmd.PlaceWireTerminals = false;
        cmd.PlacePlugs = true;
      }
      // Occurrences of any other type run the command with an empty pin list.
      ci.ExecuteCommand(cmd);
      if (!cmd.AllPartsSucessfullyPlaced || cmd.Status == CommandStatus.FINISHED_UNSUCCESSFUL)
      {
        // Unlike PlaceAttachedPart, the fallback is the replace command for the occurrence itself,
        // not a place command by type.
        ILibraryPlaceCommand placeCommand = StudioCMDFactory.GetRePlaceCommand(occurrence, organizer, null, new GUIDVer());
        if (placeCommand != null)
        {
          bool finished = false;
          ci.CommandFinished += (a, b) => finished = true;
          ci.ExecuteCommand(placeCommand);
          while (!finished)
          {
            Thread.Sleep(50);
            Application.DoEvents();
          }
        }
      }
      return true;
    }
  }
}
