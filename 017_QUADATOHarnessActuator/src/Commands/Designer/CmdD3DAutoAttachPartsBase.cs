/*
 * Automatically fits parts to pins and wire ends, or removes them. The parts are terminals on
 * pins, wire terminals, cavity seals and cavity plugs. AttachParts gathers pins and virtual pins,
 * either every pin in the organizer or only those in LimitedOccurrenceList. It splits them into
 * pins with wires and pins without, then runs the per-part routines in a fixed order. Each routine
 * only appends CmdD3DAttachPart commands to the shared cmdList, which AttachParts then executes
 * one by one, logging each result through WriteOutLine and ResolvedOccurrences. Undo, Redo and
 * Dispose later walk that same cmdList. Stop sets a flag that is polled between phases and after
 * each command; a stop after execution has begun undoes the commands that already ran.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Algorithms;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.BaseCommands;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  public class CmdD3DAutoAttachPartsBase : BasePointCmdOcc
  {
    /// <summary>
    /// Selects the terminal-on-pin phase in AttachParts, both for placing and for the
    /// redundant-removal pass; exposed through TerminalsOnPins.
    /// </summary>
    bool _terminalsOnPins;
    /// <summary>
    /// Set by Stop and polled by AttachParts between phases and after each executed command; it is
    /// never reset here, so a stopped instance keeps returning false.
    /// </summary>
    protected bool _stopExecuting = false;
    /// <summary>
    /// When true, Execute runs AttachParts at once and then finishes or breaks the command on its
    /// result; when false, Execute does nothing beyond the base behaviour.
    /// </summary>
    protected bool _supressUI = true;
    /// <summary>
    /// Switches AttachParts from the placing/removing routines to the Redundant* routines, which
    /// strip surplus or unneeded parts; _place is not consulted on that path.
    /// </summary>
    protected bool _removeRedundant = false;
    /// <summary>
    /// True makes each Auto* routine place parts; false makes most of them queue removal of
    /// auto-attached parts instead. Remove exposes the inverse of this flag.
    /// </summary>
    protected bool _place = false;
    protected bool _placeWireTerminals = false;
    protected bool _placeSeals = false;
    protected bool _placePlugs = false;
    /// <summary>
    /// When true, every wired pin is treated as if it were MultiWireTerminal: one terminal sized
    /// for the whole wire bundle is attached to all of the pin's wire nodes.
    /// </summary>
    protected bool _forceMultiWireTerminal = false;
    /// <summary>
    /// These three limit placement to pins flagged as requiring the part; the seal and plug flags
    /// are exposed under the PlaceSealReq/PlacePlugReq property names.
    /// </summary>
    protected bool _placeWireTerminalsOnlyWhenRequired = false;
    protected bool _placeSealOnlyWhenRequired = false;
    protected bool _placePlugOnlyWhenRequired = false;
    /// <summary>
    /// The force-replace flags make a routine queue a remove command for the existing part ahead of
    /// the add command, so in execution order the old part is taken off first.
    /// </summary>
    protected bool _forceReplaceExistingWireTerminal = false;
    protected bool _forceReplaceExistingPlugs = false;
    protected bool _forceReplaceExistingSeals = false;
    /// <summary>
    /// Commands accumulated by the phase routines in call order; AttachParts executes them in that
    /// order, then replaces this list with the ones that ran. It is null after Dispose.
    /// </summary>
    protected List<Command> cmdList = new List<Command>();
    /// <summary>
    /// When not null, only these pins are processed; entries whose exact runtime type is OccPin or
    /// OccVirtualPin are used, any other type is ignored.
    /// </summary>
    public List<IOccPin> LimitedOccurrenceList = null;
    /// <summary>
    /// When not null, the wires kept for each OccPin are filtered to those in this list; wires of
    /// virtual pins are not filtered.
    /// </summary>
    public List<IOccWire> LimitedWireList = null;

    /// <summary>
    /// Each entry is (part, parent, message) for a placed or removed part, or (null, pin or node,
    /// message) for a warning raised while choosing parts.
    /// </summary>
    public List<(BaseOccurrence, BaseOccurrence, string)> ResolvedOccurrences { get; private set; } = new List<(BaseOccurrence, BaseOccurrence, string)>();

    public CmdD3DAutoAttachPartsBase(FlexBaseOrganizer organizer) : base(organizer)
    {
    }

    public bool RemoveRedundant { get => _removeRedundant; set => _removeRedundant = value; }
    public bool Place { get => _place; set => _place = value; }
    /// <summary>
    /// Mirror of Place: setting Remove to true sets Place to false and vice versa.
    /// </summary>
    public bool Remove { get => !_place; set => _place = !value; }
    public bool ForceReplaceExistingSeals { get => _forceReplaceExistingSeals; set => _forceReplaceExistingSeals = value; }
    public bool ForceReplaceExistingPlugs { get => _forceReplaceExistingPlugs; set => _forceReplaceExistingPlugs = value; }
    public bool ForceReplaceExistingWireTerminal { get => _forceReplaceExistingWireTerminal; set => _forceReplaceExistingWireTerminal = value; }
    public bool PlacePlugs { get => _placePlugs; set => _placePlugs = value; }
    public bool PlaceSeals { get => _placeSeals; set => _placeSeals = value; }
    public bool PlaceWireTerminals { get => _placeWireTerminals; set => _placeWireTerminals = value; }
    public bool PlaceWireTerminalsOnlyWhenRequired { get => _placeWireTerminalsOnlyWhenRequired; set => _placeWireTerminalsOnlyWhenRequired = value; }
    public bool PlaceSealReqOnlyWhenRequired { get => _placeSealOnlyWhenRequired; set => _placeSealOnlyWhenRequired = value; }
    public bool PlacePlugReqOnlyWhenRequired { get => _placePlugOnlyWhenRequired; set => _placePlugOnlyWhenRequired = value; }
    public bool ForceMultiWireTerminal { get => _forceMultiWireTerminal; set => _forceMultiWireTerminal = value; }

    public bool TerminalsOnPins { get => _terminalsOnPins; set => _terminalsOnPins = value; }
    /// <summary>
    /// True when no commands are queued, or when every queued command reports IsFinished.
    /// </summary>
    public bool AllPartsSucessfullyPlaced
    {
      get
      {
        if (!cmdList.IsNullOrEmpty())
          return cmdList.All(c => c.IsFinished);
        return true;
      }
    }

    public bool SupressUI { get => _supressUI; set => _supressUI = value; }

    /// <summary>
    /// Finish is called only when AttachParts returns true; a stop, or having nothing to do, leads
    /// to Break.
    /// </summary>
    public override void Execute()
    {
      base.Execute();
      if (_supressUI)
      {
        if (AttachParts())
        {
          Finish();
        }
        else
          Break();
      }
    }
    /// <summary>
    /// Only requests cancellation: the command currently executing completes, and the flag takes
    /// effect at the next check in AttachParts.
    /// </summary>
    public void Stop()
    {
      _stopExecuting = true;
    }

    /// <summary>
    /// Provádí operaci UNDO
    /// </summary>
    public override void Undo()
    {
      // The base undo runs first, then each child command is undone in list order.
      base.Undo();
      foreach (Command cmd in cmdList)
        cmd.Undo();
    }
    /// <summary>
    /// Provádí REDO operaci
    /// </summary>
    public override void Redo()
    {
      // Mirrors Undo: base redo first, then each child command in list order.
      base.Redo();
      foreach (Command cmd in cmdList)
        cmd.Redo();
    }

    public override object Clone()
    {
      return null;
    }

    /// <summary>
    /// Disposes every child command and drops the list and both filters; cmdList is null
    /// afterwards, so AttachParts, Undo and Redo must not be called after this.
    /// </summary>
    public override void Dispose()
    {
      if (cmdList != null)
      {
        foreach (Command cmd in cmdList)
        {
          cmd.Dispose();
        }
        cmdList.Clear();
        cmdList = null;
      }
      base.Dispose();
      LimitedOccurrenceList = null;
      LimitedWireList = null;
    }

    /// <summary>
    /// Returns true only when at least one command was queued and the whole batch executed without
    /// a stop; returns false on a stop or when nothing needed doing.
    /// </summary>
    public bool AttachParts()
    {
      Dictionary<string, OccPin> pins = new Dictionary<string, OccPin>();
      Dictionary<string, OccVirtualPin> vPins = new Dictionary<string, OccVirtualPin>();
      Dictionary<IOccPin, List<IOccWire>> pinWires = new Dictionary<IOccPin, List<IOccWire>>();
      List<IOccPin> allPins = new List<IOccPin>();
      List<IOccPin> notConnectedPins = new List<IOccPin>();
      if (LimitedOccurrenceList == null)
      {
        // Without a limit list every virtual pin and pin in the organizer is taken, except pins
        // whose parent is an OccConnector of type WireTerminal.
        vPins = _organizer.GetOrganizerOccurrencesDict<OccVirtualPin, OccVirtualPin>();
        pins = _organizer.GetOrganizerOccurrencesDict<OccPin, OccPin>().
          Where(p => !(p.Value.PinParentPart is OccConnector && ((OccConnector)p.Value.PinParentPart).ConnectableObjectType == ConnectableObjectType.WireTerminal))
          .ToDictionary(p => p.Key, p => p.Value);
      }
      else
      {
        foreach (IOccPin pp in LimitedOccurrenceList)
        {
          BaseOccurrence bo = pp as BaseOccurrence;
          // Exact type comparison, so subclasses of OccPin or OccVirtualPin are skipped; a
          // duplicate ID in the limit list makes Add throw.
          if (bo.GetType() == typeof(OccVirtualPin))
            vPins.Add(bo.ID, bo as OccVirtualPin);
          else if (bo.GetType() == typeof(OccPin))
            pins.Add(bo.ID, bo as OccPin);
        }
      }

      if (LimitedWireList == null)
      {
        // Every pin goes into allPins; pins with at least one wire also go into pinWires with
        // their wires, the others into notConnectedPins.
        foreach (OccPin p in pins.Values)
        {
          allPins.Add(p);
          List<IOccWire> temp = GetWire(p);
          if (temp != null && temp.Count > 0)
            pinWires.Add(p, temp);
          else
            notConnectedPins.Add(p);
        }
      }
      else
      {
        // With a wire filter, a pin that has wires stays in pinWires even when none of them pass
        // the filter, leaving an empty wire list; such a pin is not counted as not connected.
        foreach (OccPin p in pins.Values)
        {
          allPins.Add(p);
          List<IOccWire> temp = GetWire(p);
          if (temp != null && temp.Count > 0)
          {
            List<IOccWire> lottteppinWire = new List<IOccWire>();
            foreach (IOccWire w in GetWire(p))
            {
              if (LimitedWireList.Contains(w))
                lottteppinWire.Add(w);
            }
            pinWires.Add(p, lottteppinWire);
          }
          else
            notConnectedPins.Add(p);
        }
      }

      if (_stopExecuting)
        return false;

      // Virtual pins are appended after the OccPins and always use all their wires, with or
      // without LimitedWireList.
      foreach (OccVirtualPin vp in vPins.Values)
      {
        allPins.Add(vp);
        List<IOccWire> temp = GetWire(vp);
        if (temp != null && temp.Count > 0)
          pinWires.Add(vp, temp);
        else
          notConnectedPins.Add(vp);
      }

      if (_stopExecuting)
        return false;

      //ordering matters!!! 
      if (!_removeRedundant)
      {
        // Each phase only appends to cmdList and the model is untouched until the execution loop
        // below, so every phase sees the model as it was on entry, and this call order is also the
        // execution order of the removes and adds.
        if (_terminalsOnPins)
          AutoAttachWireTerminalsOnPins(allPins);
        if (_stopExecuting)
          return false;
        if (_placeWireTerminals)
          AutoAttachWireTerminals(pinWires);
        if (_stopExecuting)
          return false;
        if (_placeSeals)
          AutoAttachSeals(pinWires, notConnectedPins);
        if (_stopExecuting)
          return false;
        // Plug placement gets allPins, wired or not, and itself queues adds only for pins whose
        // Connected flag is false.
        if (_placePlugs)
          AutoAttachPlugs(allPins);
        if (_stopExecuting)
          return false;
      }
      else
      {
       
        // The redundant pass runs plugs, seals, wire terminals, then terminals on pins, with no
        // stop checks between the steps.
        if (_placePlugs)
          RedundantPlugs(pinWires, notConnectedPins);
        if (_placeSeals)
          RedundantSeals(pinWires, notConnectedPins);
        if (_placeWireTerminals)
          RedundantTerminals(pinWires, notConnectedPins);
        if (_terminalsOnPins)
          RedundantTerminalsOnPins(pinWires, notConnectedPins);
      }

      // Having nothing to execute is reported as false, so Execute breaks the command.
      if (cmdList.Count == 0)
      {
        return false;
      }

      List<Command> finalList = new List<Command>();
      // Tree view updates are suspended for the whole batch and resumed after the loop, including
      // when a stop breaks out early.
      DisableTreeViewUpdate();
      foreach (Command cmd in cmdList)
      {
        // Each command is kept in finalList as soon as it executes, so a later stop can undo
        // exactly the ones that ran.
        cmd.Execute();
        finalList.Add(cmd);
        CmdD3DAttachPart cmdd3d = cmd as CmdD3DAttachPart;
        BaseOccurrence parent = null;
        if (cmdd3d.ParentOccurrences.Count > 0)
          parent = cmdd3d.ParentOccurrences[0];
        if (cmdd3d != null)
        {
          // Adds and removes are logged with the part name and the parent's connection text; for
          // pin 3 of connector X1 inside H1 the parent text is "H1 - X1[3]".
          if (cmdd3d.CmdType == OCC_ATTACHED_CMD.add && cmdd3d.AttachedPart != null)
          {
            string text = string.Format(Singleton<LRS>.Instance["Designer", "ObjectAddedOn {0} {1}", "ObjectAddedOn {0} {1}"], cmdd3d.AttachedPart.Name, GetConnectionText(parent));
            WriteOutLine(GetNameText(cmdd3d.AttachedPart), text, InformationType.Info);
            ResolvedOccurrences.Add((cmdd3d.AttachedPart, parent, text));
          }
          if (cmdd3d.CmdType == OCC_ATTACHED_CMD.remove && cmdd3d.RemovedPart != null)
          {
            string text = string.Format(Singleton<LRS>.Instance["Designer", "ObjectRemovedOn {0} {1}", "ObjectRemovedOn {0} {1}"], cmdd3d.RemovedPart.Name, GetConnectionText(parent));
            WriteOutLine(GetNameText(cmdd3d.RemovedPart), text, InformationType.Info);
            ResolvedOccurrences.Add((cmdd3d.RemovedPart, parent, text));

          }
        }
        if (_stopExecuting)
          break;
      }
      EnableTreeViewUpdate();

      // From here cmdList holds only executed commands, so Undo, Redo and
      // AllPartsSucessfullyPlaced consider only those.
      cmdList = finalList;

      // A stop during execution rolls back every executed command, disposes it and empties the
      // list before returning false.
      if (_stopExecuting)
      {
        foreach (Command cmd in cmdList)
        {
          cmd.Undo();
          cmd.Dispose();
        }
        cmdList.Clear();
        return false;
      }
      ProcessTasks();
      return true;
    }
    /// <summary>
    /// Hook run after a complete, unstopped batch; it does nothing here.
    /// </summary>
    protected virtual void ProcessTasks() { }
    /// <summary>
    /// Each dictionary entry becomes one add command attaching that library part to the listed
    /// occurrences; the keys are freshly created lists, so entries never collide.
    /// </summary>
    void CreatePlacingCommands(Dictionary<List<BaseOccurrence>, GUIDVer> attachPartsOnPins)
    {
      foreach (KeyValuePair<List<BaseOccurrence>, GUIDVer> pair in attachPartsOnPins)
      {
        CmdD3DAttachPart cmdAttachPart = new CmdD3DAttachPart(_organizer, pair.Key, pair.Value, OCC_ATTACHED_CMD.add, false, true, true, false);
        cmdList.Add(cmdAttachPart);
      }
    }

    /// <summary>
    /// Looks the entity up in the library pool and compares its status with PartStatus.Obsolete; an
    /// entity that cannot be found counts as not obsolete.
    /// </summary>
    private bool IsObsolete(GUIDVer gv)
    {
      LibEntity ent = _organizer.LibraryPool.GetInfoLibEntity(gv);
      if (ent != null && ent.Status.ValueHolder.NumVal == (double)QUADATO.Harness.Core.LibEntities.Enums.PartStatus.Obsolete)
        return true;
      return false;
    }
    /// <summary>
    /// Pins with wires lose every cavity plug. Pins without wires keep the first plug and lose the
    /// rest, so three plugs give remove commands for indexes 1 and 2.
    /// </summary>
    void RedundantPlugs(Dictionary<IOccPin, List<IOccWire>> pinWires, List<IOccPin> notConnectedPins)
    {
      foreach (KeyValuePair<IOccPin, List<IOccWire>> pin_wires in pinWires)
      {
        List<OccCavityPlug> plugs = _organizer.GetSlavedOccs<OccCavityPlug, OccCavityPlug>(pin_wires.Key as BaseOccurrence).ToList();
        foreach (OccCavityPlug plug in plugs)
        {
          CmdD3DAttachPart cmdAttachPart = new CmdD3DAttachPart(_organizer, (BaseOccurrence)pin_wires.Key, plug, OCC_ATTACHED_CMD.remove, false, true);
          cmdList.Add(cmdAttachPart);
        }
      }
      foreach (IOccPin pin in notConnectedPins)
      {
        List<OccCavityPlug> plugs = _organizer.GetSlavedOccs<OccCavityPlug, OccCavityPlug>(pin as BaseOccurrence).ToList();
        if (plugs.Count > 1)
        {
          for (int i = 1; i < plugs.Count; i++)
          {
            CmdD3DAttachPart cmdAttachPart = new CmdD3DAttachPart(_organizer, (BaseOccurrence)pin, plugs[i], OCC_ATTACHED_CMD.remove, false, true);
            cmdList.Add(cmdAttachPart);
          }
        }
      }
    }
    /// <summary>
    /// The reverse of the plug rule: wired pins keep their first seal and lose the others, while
    /// unwired pins lose every seal.
    /// </summary>
    void RedundantSeals(Dictionary<IOccPin, List<IOccWire>> pinWires, List<IOccPin> notConnectedPins)
    {
      foreach (KeyValuePair<IOccPin, List<IOccWire>> pin_wires in pinWires)
      {
        List<OccCavitySeal> plugs = _organizer.GetSlavedOccs<OccCavitySeal, OccCavitySeal>(pin_wires.Key as BaseOccurrence).ToList();
        if (plugs.Count > 1)
        {
          for (int i = 1; i < plugs.Count; i++)
          {
            CmdD3DAttachPart cmdAttachPart = new CmdD3DAttachPart(_organizer, (BaseOccurrence)pin_wires.Key, plugs[i], OCC_ATTACHED_CMD.remove, false, true);
            cmdList.Add(cmdAttachPart);
          }
        }
      }
      foreach (IOccPin pin in notConnectedPins)
      {
        foreach (OccCavitySeal seal in _organizer.GetSlavedOccs<OccCavitySeal, OccCavitySeal>(pin as BaseOccurrence))
        {
          CmdD3DAttachPart cmdAttachPart = new CmdD3DAttachPart(_organizer, (BaseOccurrence)pin, seal, OCC_ATTACHED_CMD.remove, false, true);
          cmdList.Add(cmdAttachPart);
        }
      }
    }
    /// <summary>
    /// Ignores the given pins and walks every OccNode that is part of the configuration, keeping
    /// the first wire terminal slaved to each node and queuing removal of the rest.
    /// </summary>
    void RedundantTerminals(Dictionary<IOccPin, List<IOccWire>> pinWires, List<IOccPin> notConnectedPins)
    {
      foreach (OccNode node in _organizer.GetOrganizerOccurrencesIs<OccNode, OccNode>())
        if (((FlexDesigner)_organizer).IsPartOfConfiguration(node))
        {
          List<OccWireTerminal> t = _organizer.GetSlavedOccs<OccWireTerminal, OccWireTerminal>(node).ToList();
          if (t.Count > 1)
          {
            for (int i = 1; i < t.Count; i++)
            {
              CmdD3DAttachPart cmdAttachPart = new CmdD3DAttachPart(_organizer, node, t[i], OCC_ATTACHED_CMD.remove, false, true);
              cmdList.Add(cmdAttachPart);
            }
          }
        }
    }
    /// <summary>
    /// Wired pins lose every terminal on the pin; unwired pins keep the first and lose the others.
    /// </summary>
    void RedundantTerminalsOnPins(Dictionary<IOccPin, List<IOccWire>> pinWires, List<IOccPin> notConnectedPins)
    {
      foreach (KeyValuePair<IOccPin, List<IOccWire>> pin_wires in pinWires)
      {
        foreach (IOccTerminal terminalOnPin in _organizer.GetSlavedOccsIs<IOccTerminal, IOccTerminal>(pin_wires.Key as BaseOccurrence))
        {
          cmdList.Add(new CmdD3DAttachPart(_organizer, (BaseOccurrence)pin_wires.Key, terminalOnPin as BaseOccurrence, OCC_ATTACHED_CMD.remove, false, true));
        }
      }
      foreach (IOccPin pin in notConnectedPins)
      {
        List<IOccTerminal> plug = _organizer.GetSlavedOccsIs<IOccTerminal, IOccTerminal>(pin as BaseOccurrence).ToList();
        if (plug.Count > 1)
        {
          for (int i = 1; i < plug.Count; i++)
          {
            cmdList.Add(new CmdD3DAttachPart(_organizer, (BaseOccurrence)pin, plug[i] as BaseOccurrence, OCC_ATTACHED_CMD.remove, false, true));
          }
        }
      }

    }

    /// <summary>
    /// The plug GUID comes from the pin's own info when the pin is customized and a plug is set;
    /// otherwise it comes from the parent connector's or special component's library entity. A plug
    /// is added only to pins that are not Connected and that either have no plug or had theirs
    /// queued for forced removal.
    /// </summary>
    void AutoAttachPlugs(List<IOccPin> notConnectedPins)
    {
      if (!_place)
      {
        RemoveAutoAttachedPlugs(notConnectedPins);
        return;
      }
      Dictionary<List<BaseOccurrence>, GUIDVer> attachPartsOnPins = new Dictionary<List<BaseOccurrence>, GUIDVer>();
      foreach (IOccPin actPin in notConnectedPins)
      {
        GUIDVer plGUIDVer = GUIDVer.Empty;

        if (actPin.PlugRequired || !_place || !_placePlugOnlyWhenRequired)
        {
          if (actPin.Customized)
            if (actPin.PinInfo.Plug != null)
              plGUIDVer = actPin.PinInfo.Plug;
            else
              plGUIDVer = GetPinParentsLibEntity(actPin)?.Plug ?? GUIDVer.Empty;
          else
            plGUIDVer = GetPinParentsLibEntity(actPin)?.Plug ?? GUIDVer.Empty;

          // A missing plug GUID produces a warning only for pins that are not Connected.
          if (plGUIDVer.isEmpty() && _place)
          {
            if (!actPin.Connected)
            {
              string text = string.Format(Singleton<LRS>.Instance["Designer", "CavPlug_not_found_in_Library {0}", "CavPlug_not_found_in_Library {0}"], GetConnectionText(actPin as BaseOccurrence));
              WriteOutLine(GetConnectionText(actPin as BaseOccurrence), text, InformationType.Warning);
              ResolvedOccurrences.Add((null, actPin as BaseOccurrence, text));
            }
          }
          else
          {

            bool found = false;
            OccCavityPlug cp = actPin.GetCavityPlug();
            // With forced replacement the existing plug's remove command is queued before the add,
            // so in execution the old plug goes first.
            if (_forceReplaceExistingPlugs && cp != null && _forceReplaceExistingPlugs)
            {
              cmdList.Add(new CmdD3DAttachPart(_organizer, (BaseOccurrence)actPin, cp, OCC_ATTACHED_CMD.remove, false, true));
              found = true;
            }
            if (cp == null || found)
            {
              if (!actPin.Connected)
              {
                // An obsolete library plug is reported as a warning instead of being attached.
                if (IsObsolete(plGUIDVer))
                {
                  string text = string.Format(Singleton<LRS>.Instance["Designer", "CavPlug_is_obsolete {0} {1}", "CavPlug_is_obsolete {0} {1}"], _organizer.LibraryPool.GetInfoLibEntity(plGUIDVer).PartNameWithVariant, GetConnectionText(actPin as BaseOccurrence));
                  WriteOutLine(GetConnectionText(actPin as BaseOccurrence), text, InformationType.Warning);
                  ResolvedOccurrences.Add((null, actPin as BaseOccurrence, text));
                }
                else
                  attachPartsOnPins.Add(new List<BaseOccurrence> { (BaseOccurrence)actPin }, plGUIDVer);
              }
            }
          }
        }
      }
      CreatePlacingCommands(attachPartsOnPins);
    }
    /// <summary>
    /// Only pins with wires get seals. Candidate GUIDs come from the customized pin info when it
    /// lists seals, otherwise from the parent library entity. The first candidate is chosen whose
    /// diameter range holds the bundle outside diameter and whose cavity size matches the pin's.
    /// </summary>
    void AutoAttachSeals(Dictionary<IOccPin, List<IOccWire>> pinWires, List<IOccPin> notConnectedPins)
    {
      if (!_place)
      {
        RemoveAutoAttachedSealFromConnectedPins(pinWires);
        RemoveAutoAttachedSealsOnNotConnectedPins(notConnectedPins);
        return;
      }
      bool found = false;
      bool seal_has_info = false;
      Dictionary<List<BaseOccurrence>, GUIDVer> attachPartsOnWires = new Dictionary<List<BaseOccurrence>, GUIDVer>();
      foreach (KeyValuePair<IOccPin, List<IOccWire>> pin_wires in pinWires)
      {
        List<IOccWire> ww = pin_wires.Value;
        IOccPin pin = pin_wires.Key;
        if (pin.SealRequired || !_place || !_placeSealOnlyWhenRequired)
        {
          GUIDVerList guids;
          if (pin.Customized)
            if (pin.PinInfo.Seals != null && pin.PinInfo.Seals.Count > 0)
              guids = pin.PinInfo.Seals;
            else
              guids = GetPinParentsLibEntity(pin)?.Seals;
          else
            guids = GetPinParentsLibEntity(pin)?.Seals;
          // found is reset for each pin and ends the GUID loop once a matching seal is handled.
          found = false;
          List<IOccWire> wires = new List<IOccWire>();
          wires.AddRange(ww);

          if (guids != null)
            foreach (GUIDVerClass g in guids)
            {
              GUIDVer gver = g;
              CavitySeal seal = _organizer.LibraryPool.GetInfoLibEntity(gver) as CavitySeal;
              if (seal == null)
              {
                seal_has_info = false;
              }
              else
              {
                seal_has_info = true;
                // The bundle diameter is computed from all wires on the pin through the configured
                // bundle algorithm.
                double wireOutsized = ComputeWireOutsideDiameter(ww, _organizer as FlexDesigner);
                // The seal's range is NumVal_Lower to NumVal, compared with relative tolerance; a
                // seal rated 1.2 to 1.8 accepts a bundle of 1.5 and rejects 2.0.
                if (seal.Diameters.ValueHolder.NumVal.IsGreaterOrEqualWithRelativeComparation(wireOutsized) &&
                  seal.Diameters.ValueHolder.NumVal_Lower.IsLesserOrEqualWithRelativeComparation(wireOutsized))
                {
                  // A pin cavity size of 0 skips the cavity check; otherwise the seal's cavity
                  // size must equal it.
                  if ((0.0.EqualsRelative(pin.GetCavitySize().ValueHolder.NumVal) ||
                    seal.Cavity_size.ValueHolder.NumVal.EqualsRelative((pin.GetCavitySize().ValueHolder.NumVal))))
                  {
                    OccCavitySeal os = pin.GetCavitySeal();
                    // With forced replacement and a non-obsolete candidate, the current seal is
                    // queued for removal ahead of the new one.
                    if (_forceReplaceExistingSeals && os != null && !IsObsolete(gver))
                    {
                      cmdList.Add(new CmdD3DAttachPart(_organizer, (BaseOccurrence)pin, os, OCC_ATTACHED_CMD.remove, false, true));
                    }
                    if (os == null || _forceReplaceExistingSeals)
                    {
                      // An obsolete candidate is reported and the loop moves on to the next GUID.
                      if (IsObsolete(gver))
                      {
                        string text = string.Format(Singleton<LRS>.Instance["CavSeal_is_obsolete {0} {1}", "CavSeal_is_obsolete {0} {1}"], _organizer.LibraryPool.GetInfoLibEntity(gver).PartNameWithVariant, GetConnectionText(pin as BaseOccurrence));
                        WriteOutLine(GetConnectionText(pin as BaseOccurrence), text, InformationType.Warning);
                        ResolvedOccurrences.Add((null, pin as BaseOccurrence, text));
                        continue;
                      }
                      else
                        attachPartsOnWires.Add(new List<BaseOccurrence> { (BaseOccurrence)pin }, gver);
                    }
                    // A match counts as found even when the pin already has a seal and nothing new
                    // is queued.
                    found = true;
                    break;
                  }
                }
                if (found)
                  break;
              }
            }
          // A warning is written only for pins flagged SealRequired.
          if (!seal_has_info || !found)
          {
            if (_place && pin.SealRequired)
            {

              string text = string.Format(Singleton<LRS>.Instance["Designer", "CavSeal_not_found_for_in_Library {0}", "CavSeal_not_found_for_in_Library {0}"], GetConnectionText(pin as BaseOccurrence));
              WriteOutLine(GetConnectionText(pin as BaseOccurrence), text, InformationType.Warning);
              ResolvedOccurrences.Add((null, pin as BaseOccurrence, text));
            }

          }
        }

      }
      CreatePlacingCommands(attachPartsOnWires);
    }

    /// <summary>
    /// In multi-wire mode one terminal that fits the whole bundle is attached to every node where
    /// the pin's wires end. In per-wire mode each wire is checked on its own diameters. A GUID can
    /// serve several wires, and wires still unmatched fall through to the next GUID.
    /// </summary>
    void AutoAttachWireTerminals(Dictionary<IOccPin, List<IOccWire>> pinWires)
    {
      if (!_place)
      {
        RemoveAutoAttachedTerminals(pinWires);
        return;
      }

      bool found = false;
      Dictionary<List<BaseOccurrence>, GUIDVer> attachPartsOnWires = new Dictionary<List<BaseOccurrence>, GUIDVer>();
      foreach (KeyValuePair<IOccPin, List<IOccWire>> pin_wires in pinWires)
      {

        List<IOccWire> ww = pin_wires.Value;
        IOccPin pin = pin_wires.Key;
        GUIDVerList guids = null;
        if (pin.WireTerminalRequired || !_place || !_placeWireTerminalsOnlyWhenRequired)
        {
          if (pin.Customized)
            if (pin.PinInfo.WireTerminals != null && pin.PinInfo.WireTerminals.Count > 0)
              guids = pin.PinInfo.WireTerminals;
            else
              guids = GetPinParentsLibEntity(pin)?.WireTerminals;
          else
            guids = GetPinParentsLibEntity(pin)?.WireTerminals;
          found = false;
          List<IOccWire> wires = new List<IOccWire>();
          wires.AddRange(ww);
          if (guids != null)
          {
            foreach (GUIDVerClass g in guids)
            {
              GUIDVer gver = g;
              WireTerminal wireTerminal = _organizer.LibraryPool.GetInfoLibEntity(gver) as WireTerminal;
              if (wireTerminal != null)
              {
                if (_forceMultiWireTerminal || pin.MultiWireTerminal)
                {
                  // The bundle check uses the bundle outside diameter and the summed core values
                  // of all the pin's wires.
                  if (CheckWiresToTerminal(wireTerminal, ww, _organizer as FlexDesigner))
                  {
                    List<BaseOccurrence> nodes = new List<BaseOccurrence>();
                    foreach (BaseOccurrence node in GetNodes(ww, pin))
                    {
                      OccNode on = node as OccNode;
                      // With forced replacement and a non-obsolete GUID, each node's current
                      // terminal is queued for removal and the node is still targeted for the new
                      // one.
                      if (_forceReplaceExistingWireTerminal && on.GetWireTerminal() != null && !IsObsolete(gver))
                      {
                        if (on.GetWireTerminal().AutoAttached || _forceReplaceExistingWireTerminal)
                        {
                          cmdList.Add(new CmdD3DAttachPart(_organizer, node, on.GetWireTerminal(), OCC_ATTACHED_CMD.remove, false, true));
                        }
                      }
                      if (on.GetWireTerminal() == null || _forceReplaceExistingWireTerminal)
                        nodes.Add(node);
                    }
                    // found is set whenever the bundle fits, even when every node already had a
                    // terminal and nothing was queued.
                    if (nodes.Count > 0)
                    {
                      if (IsObsolete(gver))
                      {
                        string text = string.Format(Singleton<LRS>.Instance["Designer", "WireTerminal_is_obsolete {0}", "WireTerminal_is_obsolete {0}"], GetConnectionText(pin as BaseOccurrence));
                        WriteOutLine(GetConnectionText(pin as BaseOccurrence), text, InformationType.Warning);
                        ResolvedOccurrences.Add((null, pin as BaseOccurrence, text));
                        continue;
                      }
                      else
                        attachPartsOnWires.Add(nodes, gver);
                    }
                    found = true;
                    break;
                  }
                }
                else
                {
                  // Iterates over a copy made by GetRange, because matched wires are removed from
                  // wires inside the loop.
                  foreach (IOccWire w in wires.GetRange(0, wires.Count))
                  {
                    double ww_outDiam = w.OutsideDiameterProperty.ValueHolder.NumVal;
                    double ww_coreDiam = w.CoreDiameterProperty.ValueHolder.NumVal;
                    // Here the core value is the wire's own CoreDiameterProperty rather than a
                    // bundle sum.
                    if (CheckWiresToTerminal(wireTerminal, ww_outDiam, ww_coreDiam))
                    {
                      List<BaseOccurrence> nodes = new List<BaseOccurrence>();
                      OccNode node = w.GetNode(pin);
                      OccWireTerminal oldNode = node.GetWireTerminal();
                      bool replaced = false;
                      if (_forceReplaceExistingWireTerminal && oldNode != null && !IsObsolete(gver))
                      {
                        if (oldNode.AutoAttached || _forceReplaceExistingWireTerminal)
                        {
                          cmdList.Add(new CmdD3DAttachPart(_organizer, node, oldNode, OCC_ATTACHED_CMD.remove, false, true));
                          wires.Remove(w);
                          replaced = true;
                        }
                      }

                      // && binds tighter than ||, so the node is targeted when it exists without a
                      // terminal, or always when replacement is forced.
                      if (node != null && oldNode == null || _forceReplaceExistingWireTerminal)
                      {
                        nodes.Add(node);
                      }
                      if (nodes.Count > 0)
                      {
                        if (IsObsolete(gver))
                        {
                          string text = string.Format(Singleton<LRS>.Instance["Designer", "WireTerminal_is_obsolete {0}", "WireTerminal_is_obsolete {0}"], GetConnectionText(pin as BaseOccurrence));
                          WriteOutLine(GetConnectionText(pin as BaseOccurrence), text, InformationType.Warning);
                          ResolvedOccurrences.Add((null, pin as BaseOccurrence, text));
                          continue;
                        }
                        else
                        {
                          attachPartsOnWires.Add(nodes, gver);
                          // A wire replaced above was already removed from wires, so it is removed
                          // only once.
                          if (!replaced)
                            wires.Remove(w);
                        }
                      }
                      // found becomes true only after every wire on the pin has been matched;
                      // until then the next GUID is tried on the wires that remain.
                      if (wires.Count == 0)
                      {
                        found = true;
                      }
                    }
                  }

                }
                if (found)
                {
                  break;
                }
              }
            }
            // Each wire left unmatched whose node has no terminal gets a warning naming cable and
            // wire, e.g. "C1 - W5 [N2]", or just the wire name when there is no top cable.
            if (!found && _place)
            {
              foreach (IOccWire w in wires)
              {
                if (pin.WireTerminalRequired || _placeWireTerminalsOnlyWhenRequired)
                {
                  OccNode node = w.GetNode(pin);
                  if (node.GetWireTerminal() == null)
                  {
                    string ot_text = node.Name;
                    IOccCable c = w.GetTopCable();
                    string cbl_name = c != null ? c.Name + " - " + w.Name : w.Name;
                    string text = string.Format(Singleton<LRS>.Instance["Designer", "Term_required_not_found_for {0} [{1}]", "Term_required_not_found_for {0} [{1}]"], cbl_name, ot_text);
                    WriteOutLine(cbl_name + " [" + ot_text + "]", text, InformationType.Warning);
                    ResolvedOccurrences.Add((null, node, text));
                  }
                }
              }
            }
          }
        }
      }
      CreatePlacingCommands(attachPartsOnWires);
    }

    /// <summary>
    /// Called with allPins. Only the first wire-terminal GUID from the customized pin info or the
    /// library entity is used. Removal of auto-attached terminals runs only when neither placing
    /// nor forced replacement is set.
    /// </summary>
    void AutoAttachWireTerminalsOnPins(List<IOccPin> notConnectedPins)
    {
      if (!_place && !_forceReplaceExistingWireTerminal)
      {
        RemoveAutoAttachedTerminalsOnPins(notConnectedPins);
        return;
      }
      Dictionary<List<BaseOccurrence>, GUIDVer> attachPartsOnPins = new Dictionary<List<BaseOccurrence>, GUIDVer>();
      foreach (IOccPin pin in notConnectedPins)
      {
        // Starts as the default GUIDVer and stays empty when neither source yields a GUID, which
        // triggers the warning branch.
        GUIDVer plGUIDVer = default(GUIDVer);
        if (pin.TerminalOnPinRequired || !_place || !_placeWireTerminalsOnlyWhenRequired)
        {
          IOccTerminal terminalOnPin = pin.GetTerminalOnPin();
          if (terminalOnPin == null || _forceReplaceExistingWireTerminal || !_place)
          {
            if (pin.Customized && pin.PinInfo.WireTerminals != null && pin.PinInfo.WireTerminals.Count > 0)
              plGUIDVer = pin.PinInfo.WireTerminals.First();
            else
              plGUIDVer = GetPinParentsLibEntity(pin)?.WireTerminals.FirstOrDefault() ?? plGUIDVer;
            if (plGUIDVer.isEmpty())
            {
              if (!pin.Connected && _place)
              {
                string text = string.Format(Singleton<LRS>.Instance["Designer", "TerminalOnPin_not_found_in_Library {0}", "TerminalOnPin_not_found_in_Library {0}"], GetConnectionText(pin as BaseOccurrence));
                WriteOutLine(GetConnectionText(pin as BaseOccurrence), text, InformationType.Warning);
                ResolvedOccurrences.Add((null, pin as BaseOccurrence, text));
              }

            }
            else
            {

              bool found = false;
              // A forced replacement queues removal of the current terminal on the pin before the
              // add.
              if (_forceReplaceExistingWireTerminal && terminalOnPin != null)
              {
                if (!_place || _forceReplaceExistingWireTerminal)
                {
                  cmdList.Add(new CmdD3DAttachPart(_organizer, (BaseOccurrence)pin, terminalOnPin as BaseOccurrence, OCC_ATTACHED_CMD.remove, false, true));
                  found = true;
                }
              }
              if (terminalOnPin == null || found)
              {
                // Only pins that are not Connected receive a terminal; an obsolete GUID is
                // reported instead.
                if (!pin.Connected)
                {
                  if (IsObsolete(plGUIDVer))
                  {
                    string text = string.Format(Singleton<LRS>.Instance["Designer", "TerminalOnPin_is_obsolete {0}", "TerminalOnPin_is_obsolete {0}"], GetConnectionText(pin as BaseOccurrence));
                    WriteOutLine(GetConnectionText(pin as BaseOccurrence), text, InformationType.Warning);
                    ResolvedOccurrences.Add((null, pin as BaseOccurrence, text));
                  }
                  else
                    attachPartsOnPins.Add(new List<BaseOccurrence> { (BaseOccurrence)pin }, plGUIDVer);
                }
              }
            }
          }
        }
      }
      CreatePlacingCommands(attachPartsOnPins);
    }

    /// <summary>
    /// Only plugs flagged AutoAttached are removed; manually placed plugs stay.
    /// </summary>
    void RemoveAutoAttachedPlugs(List<IOccPin> notConnectedPins)
    {
      foreach (IOccPin ip in notConnectedPins)
      {
        OccCavityPlug p = ip.GetCavityPlug();
        if (p != null && p.AutoAttached)
        {
          CmdD3DAttachPart cmdAttachPart = new CmdD3DAttachPart(_organizer, (BaseOccurrence)ip, p, OCC_ATTACHED_CMD.remove, false, true);
          cmdList.Add(cmdAttachPart);
        }
      }
    }
    /// <summary>
    /// For pins with wires only auto-attached seals are removed, even when replacement is forced.
    /// </summary>
    void RemoveAutoAttachedSealFromConnectedPins(Dictionary<IOccPin, List<IOccWire>> pinWires)
    {
      foreach (KeyValuePair<IOccPin, List<IOccWire>> pair in pinWires)
      {
        OccCavitySeal os = pair.Key.GetCavitySeal();
        if (os != null && os.AutoAttached)
        {
          CmdD3DAttachPart cmdAttachPart = new CmdD3DAttachPart(_organizer, (BaseOccurrence)pair.Key, os, OCC_ATTACHED_CMD.remove, false, true);
          cmdList.Add(cmdAttachPart);
        }
      }
    }
    /// <summary>
    /// For pins without wires, forced seal replacement also removes seals that were placed
    /// manually.
    /// </summary>
    void RemoveAutoAttachedSealsOnNotConnectedPins(List<IOccPin> notConnectedPins)
    {
      foreach (IOccPin ip in notConnectedPins)
      {
        OccCavitySeal os = ip.GetCavitySeal();
        if (os != null)
          if (_forceReplaceExistingSeals || os.AutoAttached)
          {
            CmdD3DAttachPart cmdAttachPart = new CmdD3DAttachPart(_organizer, ip as BaseOccurrence, os, OCC_ATTACHED_CMD.remove, false, true);
            cmdList.Add(cmdAttachPart);
          }
      }
    }
    /// <summary>
    /// A terminal reached through several pins or wires is queued once, tracked by its ID in the
    /// set.
    /// </summary>
    void RemoveAutoAttachedTerminals(Dictionary<IOccPin, List<IOccWire>> pinWires)
    {
      HashSet<string> count = new HashSet<string>();
      foreach (KeyValuePair<IOccPin, List<IOccWire>> pair in pinWires)
      {
        foreach (IOccWire w in pair.Value)
        {
          OccWireTerminal ot = w.GetWireTerminal(pair.Key);
          if (ot != null && ot.AutoAttached)
          {
            OccNode n = w.GetNode(pair.Key);
            if (n != null && !count.Contains(ot.ID))
            {
              CmdD3DAttachPart cmdAttachPart = new CmdD3DAttachPart(_organizer, n, ot, OCC_ATTACHED_CMD.remove, false, true);
              cmdList.Add(cmdAttachPart);
              count.Add(ot.ID);
            }
          }
        }
      }
    }
    /// <summary>
    /// Only terminals on pins that are OccWireTerminal and flagged AutoAttached are removed.
    /// </summary>
    void RemoveAutoAttachedTerminalsOnPins(List<IOccPin> notConnectedPins)
    {
      foreach (IOccPin ip in notConnectedPins)
      {
        OccWireTerminal ot = ip.GetTerminalOnPin() as OccWireTerminal;
        if (ot != null && ot.AutoAttached)
        {
          CmdD3DAttachPart cmdAttachPart = new CmdD3DAttachPart(_organizer, ip as BaseOccurrence, ot, OCC_ATTACHED_CMD.remove, false, true);
          cmdList.Add(cmdAttachPart);
        }
      }
    }
    /// <summary>
    /// A connector X1 inside H1 gives "H1 - X1"; a connector without a BaseOccurrence parent gives
    /// "X1"; otherwise the special component's name, or an empty string.
    /// </summary>
    private string GetPinParentNames(IOccPin pp)
    {
      string temp = string.Empty;
      if (pp.Connector is OccConnector oc)
      {
        temp = pp.Connector.Name;
        if (oc.Parent is BaseOccurrence parent)
          temp = parent.Name + " - " + temp;
      }
      else if (pp.SpecialComponent != null)
      {
        temp = pp.SpecialComponent.Name;
      }
      return temp;
    }
    /// <summary>
    /// Collects the node where each wire meets the pin; wires without such a node are skipped.
    /// </summary>
    private List<BaseOccurrence> GetNodes(List<IOccWire> wws, IOccPin pin)
    {
      List<BaseOccurrence> nodes = new List<BaseOccurrence>();
      foreach (IOccWire ow in wws)
      {
        OccNode o = ow.GetNode(pin);
        if (o != null)
          nodes.Add(o);
      }
      return nodes;
    }
    /// <summary>
    /// Pin wires are the master occurrences of type OccWire; virtual pins accept any IOccWire
    /// master.
    /// </summary>
    private List<IOccWire> GetWire(OccPin pin)
    {
      return _organizer.GetMasterOccs<OccWire, IOccWire>(pin).ToList();
    }
    private List<IOccWire> GetWire(OccVirtualPin pin)
    {
      return _organizer.GetMasterOccsIs<IOccWire, IOccWire>(pin).ToList();
    }
    #region Output to Result
    protected virtual void WriteOutLine(string objName, string text, InformationType infoType)
    {
    }


    private string GetNameText(BaseOccurrence occ)
    {

      return occ.Name;
    }
    /// <summary>
    /// Pins give "H1 - X1[3]", nodes give their wire name with the node name as in "W5[N2]", and
    /// anything else gives its plain name.
    /// </summary>
    private string GetConnectionText(BaseOccurrence occ)
    {
      if (occ is IOccPin bp)
        return GetPinParentNames(bp) + "[" + bp.Name + "]";
      else if (occ is OccNode occNode)
      {
        return occNode.GetWire().Name + "[" + occNode.Name + "]";
      }
      else
        return occ.Name;
    }
    #endregion
    /// <summary>
    /// Tries the connector's library entity first, then the special component's; returns null when
    /// neither is a PinBaseEnt.
    /// </summary>
    private PinBaseEnt GetPinParentsLibEntity(IOccPin pin)
    {
      PinBaseEnt pinBaseEnt = (pin.Connector?.GetLibEntity() as PinBaseEnt);
      if (pinBaseEnt == null)
        return pin.SpecialComponent?.GetLibEntity() as PinBaseEnt;
      else
        return pinBaseEnt;
    }

    /// <summary>
    /// Each radius is half the wire's outside diameter, cast to float; the bundle radius from the
    /// configured algorithm is doubled back into a diameter.
    /// </summary>
    public static double ComputeWireOutsideDiameter(IEnumerable<IOccWire> wws, FlexDesigner wsp)
    {
      var wireRadii = wws.Select(w => (float)w.OutsideDiameterProperty.ValueHolder.NumVal / 2).ToArray();
      return BundleDiameter.GetBundleRadius(wsp.Settings.BundleDiameterAlg, wireRadii) * 2;

    }

    /// <summary>
    /// Builds a bundle core diameter from the wires and turns it back into a core size with Wire's
    /// conversion.
    /// </summary>
    public static double ComputeWireCoreSize(List<IOccWire> wws, FlexDesigner wsp)
    {
      return Wire.ConvertDiameterToCoreSize(ComputeWireCoreDiameter(wws, wsp));
    }

    /// <summary>
    /// Adds up each wire's CoreDiameterProperty value; 0.5 and 0.75 give 1.25. CheckWiresToTerminal
    /// compares this sum with the terminal's CoreSize range.
    /// </summary>
    public static double ComputeWireAreaSize(List<IOccWire> wws)
    {
      double result = 0;
      foreach (IOccWire w in wws)
      {
        result += w.CoreDiameterProperty.ValueHolder.NumVal;
      }
      return result;
    }

    public static bool CheckWiresToTerminal(WireTerminal wireTerminal, List<IOccWire> ww, FlexDesigner designer)
    {
      double outDiam = ComputeWireOutsideDiameter(ww, designer);
      double coreDiam = ComputeWireAreaSize(ww);
      return CheckWiresToTerminal(wireTerminal, outDiam, coreDiam);
    }

    /// <summary>
    /// With insulation crimp both the outside diameter and the core value must lie in their ranges;
    /// without it only the core value is checked. A CoreSize of 0.5 to 1.0 accepts 0.75 and rejects
    /// 1.25.
    /// </summary>
    public static bool CheckWiresToTerminal(WireTerminal wireTerminal, double outDiam, double coreDiam)
    {
      bool result = true;
      if ((bool)wireTerminal.InsulationCrimp)
        result = outDiam.IsLesserOrEqualWithRelativeComparation(wireTerminal.OutsideDiameter.ValueHolder.NumVal) && outDiam.IsGreaterOrEqualWithRelativeComparation(wireTerminal.OutsideDiameter.ValueHolder.NumVal_Lower) &&
        coreDiam.IsLesserOrEqualWithRelativeComparation(wireTerminal.CoreSize.ValueHolder.NumVal) && coreDiam.IsGreaterOrEqualWithRelativeComparation(wireTerminal.CoreSize.ValueHolder.NumVal_Lower);
      else
        result = coreDiam.IsLesserOrEqualWithRelativeComparation(wireTerminal.CoreSize.ValueHolder.NumVal) && coreDiam.IsGreaterOrEqualWithRelativeComparation(wireTerminal.CoreSize.ValueHolder.NumVal_Lower);
      return result;
    }

    /// <summary>
    /// Each wire's core size is converted to a diameter and halved into a radius, then the radii
    /// are combined by the configured bundle algorithm and doubled.
    /// </summary>
    public static double ComputeWireCoreDiameter(List<IOccWire> wws, FlexDesigner wsp)
    {
      float[] wr = new float[wws.Count];
      for (int i = 0; i < wws.Count; i++)
      {
        wr[i] = (float)Wire.ConvertCoreSizeToDiameter(wws[i].CoreDiameterProperty.ValueHolder.NumVal) / 2;
      }
      return BundleDiameter.GetBundleRadius(wsp.Settings.BundleDiameterAlg, wr) * 2;
    }
  }
}
