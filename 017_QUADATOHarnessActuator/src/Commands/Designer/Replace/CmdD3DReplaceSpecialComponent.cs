/*
 * Replaces selected special components with new occurrences built from the library entry
 * PartGuidVer. The first Redo creates one new component per original, then replaces them one by
 * one. Each Replace rewires bundles and wires, moves attached parts and copies relations and
 * properties. On that first pass it also queues deletion of the originals into _deletes, which is
 * then executed. Undo restores the originals through _deletes and replaces in the opposite
 * direction, queuing deletion of the new components into _newDeletes the first time. Later Undo
 * and Redo calls only undo or redo these recorded handlers, and pin maps kept per index are
 * flipped before each pass.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace;

public class CmdD3DReplaceSpecialComponent : CmdD3DRePlaceBase_Deprecated<OccSpecialComponentBase>
{
    /// <summary>
    /// Holds the new components, index-aligned with _occurrences. While it is empty, Redo treats
    /// the call as its first run.
    /// </summary>
    private List<OccSpecialComponentBase> _newSpecialComponents = null!;
    /// <summary>
    /// Deletions of the original components and of qualifying pin terminals, filled by the first
    /// Redo. Undo undoes them and later Redos redo them.
    /// </summary>
    private CmdOccMultiCmdHandler? _deletes;
    /// <summary>
    /// Deletions of the new components, filled by the first Undo. Undo redoes them and Redo undoes
    /// them.
    /// </summary>
    private CmdOccMultiCmdHandler? _newDeletes;
    private SpecialComponentBase _libSpecialComponent = null!;
    /// <summary>
    /// Set by Redo and cleared by Undo. Dispose releases _deletes when true and _newDeletes
    /// otherwise.
    /// </summary>
    private bool _disposeOrig;
    /// <summary>
    /// Connected-pin maps per replaced index, recorded on the initial replace and reused on every
    /// undo and redo.
    /// </summary>
    private List<ReconnectWiresHelper>? _reconnectHelperList;

    public CmdD3DReplaceSpecialComponent(FlexBaseOrganizer org, BookmarkList bmk)
        : base(org, bmk)
    {
        InitCmd();
    }

    public CmdD3DReplaceSpecialComponent(FlexBaseOrganizer org, BookmarkList bmk, OccSpecialComponentBase partToReplace)
        : this(org, bmk)
    {
        if (!partToReplace.IsNull())
        {
            _occurrences.Add(partToReplace);
        }
    }

    private void InitCmd()
    {
        // Accepts every category type that belongs to the special-component group.
        _category = CategoryTypeExtension.GetTypes(ct => ct.IsInSpecialComponentGroup()).ToArray();
        _newSpecialComponents = [];
        _zeroStepMessage = "csdGuidReplaceSpecComp";
    }

    public override void Dispose()
    {
        if (!_disposed)
        {
            _reconnectHelperList = null;
            if (_disposeOrig)
            {
                _deletes?.Dispose();
            }
            else
            {
                _newDeletes?.Dispose();
            }
        }

        base.Dispose();
    }

    protected override void BeforeSSTest()
    {
        base.BeforeSSTest();
        // Loads the replacement library entity so TestOcc can check pins against it. An entity
        // that is not a SpecialComponentBase leaves the field null.
        _libSpecialComponent = _organizer.LibraryPool.GetEntity(PartGuidVer, true, false) as SpecialComponentBase;
    }

    protected override OccSpecialComponentBase? GetItemFromSeleSet(BaseOccurrence what)
    {
        var occScp = what as OccSpecialComponentBase;
        // A selected pin stands for the special component that owns it.
        if (what is IOccPin occPin)
        {
            occScp = occPin.SpecialComponent;
        }

        return occScp;
    }

    protected virtual void BeforeInitialReplace(OccSpecialComponentBase c1, OccSpecialComponentBase c2, int index)
    {
        _reconnectHelperList ??= [];

        // The map is captured before Replace disconnects anything, and Replace later reads it by
        // the same index.
        _reconnectHelperList.Add(new ReconnectWiresHelper { PinMap = ReconnectWiresHelper.CreatePinMapOfConnectedPins(c1, c2) });
    }

    protected virtual void AfterInitialReplace(OccSpecialComponentBase c1, OccSpecialComponentBase c2, int index)
    {
    }

    protected virtual void BeforeRedoReplace(OccSpecialComponentBase c1, OccSpecialComponentBase c2, int index)
    {
        // The stored map was built from original to new. Flipping it before each pass keeps it
        // aligned with the direction: an undo maps new to original, and the redo after it maps
        // back.
        _reconnectHelperList![index].SwitchPinMap();
    }

    protected virtual void AfterRedoReplace(OccSpecialComponentBase c1, OccSpecialComponentBase c2, int index)
    {
    }

    protected virtual void BeforeUndoReplace(OccSpecialComponentBase c1, OccSpecialComponentBase c2, int index)
    {
        _reconnectHelperList![index].SwitchPinMap();
    }

    protected virtual void AfterUndoReplace(OccSpecialComponentBase c1, OccSpecialComponentBase c2, int index)
    {
    }

    public override void Undo()
    {
        base.Undo();

        // Cleared before the empty check, so Dispose releases _newDeletes even when nothing was
        // replaced.
        _disposeOrig = false;
        if (_occurrences.Count == 0)
        {
            return;
        }

        // Brings back the originals deleted during Redo before wires are reconnected to them.
        _deletes!.Undo();

        CmdOccMultiCmdHandler? cmd = null;

        // Only the first Undo builds deletion commands, because cmd stays null otherwise. Later
        // Undos then just redo the recorded handler.
        var mustInit = _newDeletes is null;
        if (mustInit)
        {
            _newDeletes = new CmdOccMultiCmdHandler(_organizer, false, false, false);
            cmd = _newDeletes;
        }

        for (var i = 0; i < _occurrences.Count; i++)
        {
            BeforeUndoReplace(_occurrences[i], _newSpecialComponents[i], i);

            // Replaces in reverse, from the new component back to the original at the same index.
            Replace(_newSpecialComponents[i], _occurrences[i], cmd, i);

            AfterUndoReplace(_occurrences[i], _newSpecialComponents[i], i);
        }

        if (mustInit)
        {
            _newDeletes!.Execute();
        }
        else
        {
            _newDeletes!.Redo();
        }

        RenderControl();
    }

    public override void Redo()
    {
        base.Redo();

        if (_occurrences.Count == 0)
        {
            return;
        }

        _disposeOrig = true;

        CmdOccMultiCmdHandler? cmd = null;

        // An empty new-component list means no creation has happened yet, so this pass creates,
        // records and executes. Later passes replay the recorded commands.
        var firstRun = _newSpecialComponents.Count == 0;

        if (firstRun)
        {
            _deletes = new CmdOccMultiCmdHandler(_organizer, false, false, false);
            cmd = _deletes;
            CreateOccs();
            // When the library yields no special component, the command is aborted and no
            // replacement takes place.
            if (_newSpecialComponents.Count == 0)
            {
                Break();
                return;
            }
        }
        else
        {
            // Restores the new components that the last Undo deleted.
            _newDeletes!.Undo();
        }

        for (var i = 0; i < _occurrences.Count; i++)
        {
            if (firstRun)
            {
                BeforeInitialReplace(_occurrences[i], _newSpecialComponents[i], i);
            }
            else
            {
                BeforeRedoReplace(_occurrences[i], _newSpecialComponents[i], i);
            }

            Replace(_occurrences[i], _newSpecialComponents[i], cmd, i);

            if (firstRun)
            {
                AfterInitialReplace(_occurrences[i], _newSpecialComponents[i], i);
            }
            else
            {
                AfterRedoReplace(_occurrences[i], _newSpecialComponents[i], i);
            }
        }

        if (firstRun)
        {
            _deletes!.Execute();
        }
        else
        {
            _deletes!.Redo();
        }

        RenderControl();
    }

    [SuppressMessage("Major Bug", "S4158:Empty collections should not be accessed or iterated", Justification = "<Pending>")]
    protected override bool TestOcc(BaseOccurrence what)
    {
        var lrs = Singleton<LRS>.Instance;
        var sc = what as OccSpecialComponentBase;
        if (what is IOccPin occPin)
        {
            sc = occPin.SpecialComponent;
        }

        if (sc is null)
        {
            return false;
        }

        // Each connected, designated pin on the old component must find a library pin with an ID
        // that matches by designation and pin type. The first pin without a match sets a failure
        // message naming it and rejects the occurrence.
        foreach (IOccPin pin in sc.Pins)
        {
            if (pin is IOccPinDesignation && pin.Connected)
            {
                var type = pin.GetPinType();
                IOccPinDesignation pinDes = (IOccPinDesignation)pin;
                var found = false;
                foreach (var pi in _libSpecialComponent!.Pins)
                {
                    if (pi.GetPinIDs(true)
                            .Any(pinId => pinDes.HasMatchingPin(pinId, type)))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    _fail_message = string.Format(lrs["Commands", "_replace_no_name_splice", "_replace_no_name_splice"], pin.Name);
                    return false;
                }
            }
        }

        // Finally, the old component's own library entity must also be a special component.
        return sc.GetLibEntity() is SpecialComponentBase;
    }

    public override object? Clone()
    {
        return null;
    }

    public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
    {
        // Overwrites the library entity used by TestOcc with the candidate, then runs the same pin
        // check on the old occurrence.
        _libSpecialComponent = _organizer.LibraryPool.GetEntity(newPart, true, false) as SpecialComponentBase;
        return TestOcc(oldOccurrence);
    }

    private void CreateOccs()
    {
        // Creates one occurrence per original. With the link dialog shown, the link type is None,
        // otherwise Mandatory.
        for (var i = 0; i < _occurrences.Count; i++)
        {
            var sortedOccs = _organizer.OccurrenceFactory.CreateOccurrenceFromLibrary(PartGuidVer.GUID, PartGuidVer.Version, _organizer, _showLinkDialog,
                _showLinkDialog ? LinkType.None : LinkType.Mandatory);
            if (sortedOccs.Occurrence is OccSpecialComponentBase s)
            {
                _newSpecialComponents.Add(s);
                RelationsContructor.SetupSpecialComponent(_organizer, sortedOccs as SortedOccsSplice, true);
                // The new component takes the original's position and name. _createdEntity ends up
                // holding the last one created.
                s.CreateSpliceRenderable(_occurrences[i]!.Translation);
                s.Name = _occurrences[i]!.Name;
                _createdEntity = s;
            }
        }
    }

    [SuppressMessage("Minor Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    private void Replace(OccSpecialComponentBase specCompFrom, OccSpecialComponentBase specCompTo, CmdOccMultiCmdHandler? cmd, int index)
    {
        // Iterates a snapshot, because the loop body removes relations of specCompFrom.
        foreach (var path in Designer.GetMasterOccsIs<OccControlPath, OccControlPath>(specCompFrom).ToList())
        {
            if (path is OccBundle)
            {
                Designer.RemoveOccRelations(path, specCompFrom);

                // A bundle simply drops the old component and gains an Access relation to the new
                // one as a control point.
                Designer.AddOccOccRelation(path, specCompTo, RelationType.Access, 0, RelationActionDefaults.ControlPoint);
            }
            else if (path is OccSingleWireBase wire)
            {
                // The node where this wire meets the old component. otherPin is what else is
                // connected at that node.
                var node = OccNode.GetNode(path, specCompFrom);

                var otherPin = node.GetConnectedPin(false);
                // True when the node also joins a pin other than the old component. That pin is
                // then detached and remapped, otherwise the new component itself becomes the end.
                var pathOrNode = otherPin is not null && otherPin != specCompFrom;

                Designer.RemoveOccRelations(path, specCompFrom);
                if (pathOrNode)
                {
                    Designer.RemoveOccRelations(path, otherPin as BaseOccurrence);
                    Designer.RemoveOccRelations(otherPin as BaseOccurrence, node);
                }
                else
                {
                    Designer.RemoveOccRelations(specCompFrom, node);
                }

                if (pathOrNode)
                {
                    Dictionary<IOccWire, List<Tuple<IOccPin, IOccPin>>>? pinMap;
                    if (_reconnectHelperList.NotNull() && _reconnectHelperList!.Count > index && index >= 0)
                    {
                        pinMap = _reconnectHelperList[index].PinMap;
                    }
                    else
                    {
                        pinMap = ReconnectWiresHelper.CreatePinMapOfConnectedPins(specCompFrom, specCompTo);
                    }

                    // Finds this wire's entry in the pin map and takes the partner of the old pin.
                    // The result is null when the wire or pin has no entry.
                    otherPin = pinMap.Where(p => p.Key == path).Select(kvp => kvp.Value.FirstOrDefault(lv => lv.Item1 == otherPin)?.Item2).FirstOrDefault();
                }
                else
                {
                    otherPin = specCompTo;
                }

                OccWireBase.AddWirePinRelation(Designer, wire, specCompTo);

                // Attaches the wire to the new component, then ties the mapped pin, or the
                // component, to the same node.
                OccWireBase.AddWirePinRelation(Designer, wire, otherPin!, node);
            }

            // Renames the control-point ID in the path only when the new ID is not already
            // present, so no duplicate is created.
            if (path.HasControlPoint(specCompFrom.ID) && !path.HasControlPoint(specCompTo.ID))
            {
                path.SwapIndexerIDs(specCompFrom.ID, specCompTo.ID);
            }
        }

        specCompTo.UpdateRadius(true);

        MoveAttachedParts(_organizer as FlexDesigner, specCompFrom, specCompTo, !_showLinkDialog);

        // Pairs the old component's pins with the new one's, so attached parts and properties can
        // move pin by pin.
        var pinToPinMap = ReconnectWiresHelper.CreatePinMapOfAllPins(specCompFrom.Pins, specCompTo.Pins);

        foreach (var pinPair in pinToPinMap)
        {
            SwitchAttachedParts(_organizer as FlexDesigner, CmdD3DSwitchOccurrencesMasterRelations.FilterAttachedParts(_organizer!, pinPair.Item1 as BaseOccurrence, pinPair.Item2 as BaseOccurrence, !_showLinkDialog),
                pinPair.Item1 as BaseOccurrence, pinPair.Item2 as BaseOccurrence);
        }

        CopyHarnessAndCableUnitRelationsAndProperties(specCompFrom, specCompTo);

        MergeUserDefinedProperties(specCompFrom!.Properties, specCompTo.Properties, specCompFrom, specCompTo);

        // Relations to active dimension paths are re-created on the new component with the same
        // type, order and actions, then removed from the old.
        foreach (var masterRelation in _organizer!.GetSlaveRelationsOcc(specCompFrom).ToList())
        {
            if (masterRelation.GetObject() is OccActiveDimensionControlPath d)
            {
                _organizer.AddOccOccRelation(specCompTo, d, masterRelation.Type, masterRelation.Order,
                    masterRelation.RelationSupportedActions);
                _organizer.RemoveOccRelations(specCompFrom, d);
            }
        }

        foreach (var pinPair in pinToPinMap)
        {
            var origPin = pinPair?.Item1;
            var newPin = pinPair?.Item2;

            if (origPin is not null && newPin is not null)
            {
                MergeUserDefinedProperties(origPin.Properties, newPin.Properties, null, null);
            }
        }

        // cmd is non-null only on the first pass in each direction, so deletions are queued once.
        if (cmd is not null)
        {
            foreach (var pinPair in pinToPinMap)
            {
                var origPin = pinPair.Item1;
                var newPin = pinPair.Item2;
                if (origPin is not null && newPin is not null)
                {
                    var terminal = newPin.GetTerminalOnPin();
                    // A terminal on the new pin is queued for deletion only when both pins require
                    // terminals and the new pin's nodes carry wire terminals.
                    if (origPin.TerminalOnPinRequired && newPin.TerminalOnPinRequired && terminal is not null)
                    {
                        var wireTerminals = newPin.GetNodes().SelectMany(n => n.GetWireTerminals()).EmptyIfNull().ToList();
                        if (wireTerminals.Count <= 0)
                        {
                            continue;
                        }

                        cmd.AddCommand(new CmdDeleteOcc(_organizer, (BaseOccurrence)terminal));
                    }
                }
            }

            // The outgoing component itself is deleted when the handler executes, after all
            // rewiring above.
            cmd.AddCommand(new CmdDeleteOcc(_organizer, specCompFrom));
        }
    }
}
