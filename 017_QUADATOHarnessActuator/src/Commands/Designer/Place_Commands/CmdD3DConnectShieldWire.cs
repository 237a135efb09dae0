/*
 * Places a shield wire as a cylindrical path that starts at a shield node's connected control
 * point and ends on a pin or point. The wire is either reused or added to a conductive shield. A
 * non-conductive shield is first converted by a CmdD3DShieldToConductiveDynamic command. Execute
 * seeds the path, and each click or preset end goes through HandlePointSelected, which ends in
 * Finish once a terminating pin is hit. Finish records sub-commands and control point IDs, and
 * Undo, Redo and Break replay or reverse them around the base path logic. Highlight filters keep
 * the wire from ending on pins its shield already terminates at.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Replace;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer.Place_Commands
{
  /// <summary>
  /// The start point comes from the parent node, and the end can be preset through the constructor
  /// or picked interactively.
  /// </summary>
  public class CmdD3DConnectShieldWire : CmdD3DPlaceCylindricalPath
  {
    /// <summary>
    /// The shield node the wire branches from; its cable subpart decides in CreatePathOcc whether a
    /// wire is reused, added, or added after conversion.
    /// </summary>
    private readonly OccNode _parentShieldNode;
    private readonly IOccPin _endPin;
    private readonly OccControlPoint _endPoint;
    /// <summary>
    /// Control points and sub-entities of the node's top cable, filled in the constructor; null
    /// when the top cable is not an OccCable. CanHighlightOcc uses it in Face mode so the wire
    /// cannot snap onto its own cable.
    /// </summary>
    private readonly List<BaseOccurrence> _fCableOccurrences;
    /// <summary>
    /// A HashSet, so a command returned twice by the non-conductive conversion query is executed
    /// and undone only once.
    /// </summary>
    private HashSet<IUndoable> _cmdsMultiLayerPoints = new HashSet<IUndoable>();
    /// <summary>
    /// Only the ID is kept; ParentShield looks the occurrence up by this ID on every access.
    /// </summary>
    private readonly string _parentShieldId;
    /// <summary>
    /// True when the conductive shield already had a shield wire; the command then re-adds and
    /// removes the polycylinder itself and leaves the wire out of OccsToDetach.
    /// </summary>
    private bool _handleShieldManually;
    /// <summary>
    /// Relations of the shield wire two levels deep, captured in CreatePathOcc before drawing; Undo
    /// restores them. Stays null when the shield had to be converted first.
    /// </summary>
    private Dictionary<BaseOccurrence, QUADATO.Harness.Core.Relations.RelSnapshot> _startRelSnapshot;
    /// <summary>
    /// Control point IDs captured in Finish; Redo uses them to re-link the points to the cylinder
    /// after a manual re-add.
    /// </summary>
    private List<string> _controlPointsForUndo = new List<string>();

    /// <summary>
    /// Set only when a non-conductive shield was converted; Break and Undo reverse the conversion
    /// through it.
    /// </summary>
    private QUADATO.Harness.Actuator.Commands.Designer.Replace.CmdD3DShieldToConductiveDynamic _cmdToConductiveInit;
    private QUADATO.Harness.Actuator.Commands.Designer.Routing.CmdD3DSwitchTerminalBetweenPinAndNode _cmdSwitchTerminal;

    public CmdD3DConnectShieldWire(
      FlexDesigner wsp,
      OccNode parentShieldNode,
      IOccPin endPin = null,
      OccControlPoint endPoint = null)
      : base(wsp, CmdRunEnv.Designer)
    {
      this._endPin = endPin;
      this._endPoint = endPoint;
      this._parentShieldNode = parentShieldNode;
      this._parentShieldId = parentShieldNode.GetCableSubpart().ID;
      OccCable occCable = parentShieldNode.GetCableSubpart().GetTopCable() as OccCable;
      // Collects the top cable's control points, resolved from IDs, plus its sub-entities; IDs
      // that resolve to nothing come through as null entries.
      this._fCableOccurrences = occCable != null ? occCable.GetAllControlPoints().Select<string, BaseOccurrence>(new Func<string, BaseOccurrence>(SelfControler<BaseOccurrence>.FindInstance)).Concat<BaseOccurrence>(occCable.GetAllSubEntities().OfType<BaseOccurrence>()).ToList<BaseOccurrence>() : null;
    }

    public IOccCablesSubpart SubPart { get; set; }

    public OccShieldWire ShieldWire => this.SubPart as OccShieldWire;

    private OccCablesShieldGraph ParentShield => 
      SelfControler<BaseOccurrence>.FindInstance(this._parentShieldId) as OccCablesShieldGraph;

    private OccNode NodeToConnect 
      => this.ShieldWire?.GetCorrespondingNode(this._parentShieldNode);

    private List<string> CurrentControlPoints
    {
      get
      {
        // Empty until the path cylinder exists; otherwise the IDs of the points on that cylinder
        // in path order.
        return this._rCPath == null ? new List<string>() : this.CreatedPath.Indexer.GetPointsOfCyl(this._rCPath.ID, false);
      }
    }

    protected override void SetUpActions()
    {
      this.SetUpActions_InputPoint();
      base.SetUpActions();
    }

    public override void Execute()
    {
      // Aborts before any path is created when the shield cannot become conductive.
      if (!ParentShield.CanTransformToConductive())
      {
        Break();
        return;
      }
      base.Execute();
      // The path must start at the node's connected control point. A missing point or a pin is
      // refused, because the wire is meant to branch off the shield, not off a pin.
      var connectedCPoint = this._parentShieldNode.GetConnectedCPoint();
      if (connectedCPoint != null && !(connectedCPoint is IOccPin))
      {
        this.CreatedPath.AddControlPointAndRelations(connectedCPoint, this._rCPath);
        this.CreatedPath.SetStartVector(this._rCPath.ID);
        // In WYSIWYG mode a second, floating point is added at the start's center. It follows the
        // cursor and is later replaced by the chosen point, which is why point counts elsewhere
        // are offset by one in this mode.
        if (this.UseWYSIWYG)
          this.AddControlPoint(this.CreateControlPoint(connectedCPoint.Center), false);
      }
      else
      {
        RedPillMod.Fail("dev.author", "Missing starting control point or parent is already connected.", false);
        this.Break();
        return;
      }

      this.Designer.SelectSet.Clear();
      this.SyncDimHelper();
      // A preset end is selected at once. When it equals _endPin or _endPoint, HandlePointSelected
      // treats it as the last point and calls Finish from inside Execute.
      this._unDone = false;
      if (this._endPoint != null || this._endPin != null)
        this.HandlePointSelected(this._endPoint ?? this._endPin as BaseOccurrence, null);
    }

    public override void Finish()
    {
      if (this._rCPath != null && this._rCPath.Count > 1)
        this.CreatedPath.SetStartEndVectors(this._rCPath.ID);
      else
        RedPillMod.Fail("dev.author", "Less than 2 points when placing shield, finish should not be called in that case. Try Break.", false);

      // When no end pin connected the node during selection, the node is attached to the last
      // control point so the wire is still anchored.
      if(NodeToConnect.GetConnectedPin() == null) 
        OccNode.ConnectToPoint(this.Designer, NodeToConnect, GetLastControlPoint());

      this.CreatedPath.UpdateCPRadius(true);

      // Runs the shield's non-conductive point conversions after the path is complete. The
      // commands are kept for Undo, Redo and Dispose.
      this._cmdsMultiLayerPoints.AddRange(CmdD3DPlaceCableForked.GetConvertPointCommandsForNonConductive(this.ShieldWire.ParentShield));
      this._cmdsMultiLayerPoints.ForEach(cmd => cmd.Execute());

      ShieldWire.ReAttachGraphics(ParentRenderable);

      // Snapshot of point IDs taken before base.Finish; Redo needs it when the polycylinder has to
      // be restored by hand.
      _controlPointsForUndo = CurrentControlPoints;

      ShieldWire.ParentShield.ResetOuterPointsRecursive();

      base.Finish();

      RenderControl();
    }

    protected override Base3DOper CreateOperator()
    {
      // With a preset end pin, Execute finishes the command immediately, so no interactive
      // operator is created.
      if (_endPin != null)
        return null;

      return base.CreateOperator();
    }

    public override void Break()
    {
      ShieldWire?.ReAttachGraphics(ParentRenderable);

      // Relations are removed point by point before the polycylinder itself goes away, then the
      // cylinder is disposed. Null checks cover a Break from Execute before any path exists.
      var icps = CurrentControlPoints.Select(cp => SelfControler<BaseOccurrence>.FindInstance(cp) as OccControlPoint).WhereNotNull();
      foreach (var cp in icps)
        CreatedPath?.RemoveControlPointAndRelations(cp, this._rCPath);
      CreatedPath?.RemovePolycylinder(this._rCPath);
      this._rCPath?.Dispose();

      // When a conversion was run, the freshly added wire is removed from the designer before the
      // conversion is undone, returning the shield to its non-conductive form.
      if (_cmdToConductiveInit != null)
      {
        ShieldWire.DetachGraphics();
        Designer.RemoveOccurrence(ShieldWire);
        _cmdToConductiveInit?.Undo();
        ParentShield.ResetOuterPointsRecursive();
      }

      RenderControl();

      // Re-enables picking on a wire that stays in the model, such as a reused wire whose
      // placement was abandoned.
      if (ShieldWire != null)
        ShieldWire.Highlightable = ShieldWire.Selectable = true;

      base.Break();
    }

    protected override void DetachAndRemoveOccurrences() 
      => DetachAndRemove(OccsToDetach);

    //All Occs except ShieldWire when it is handled manually
    protected override IEnumerable<BaseOccurrence> OccsToDetach => _handleShieldManually ? _sortedOccs.Except(ShieldWire) : _sortedOccs;

    public override void Undo()
    {
      // Reverse order of Finish: point conversions and the terminal switch are undone first. Then
      // node pins and wire relations are cleared and the starting relation snapshot is restored,
      // before base.Undo and the conductive conversion undo.
      _cmdsMultiLayerPoints.ForEach(cmd => cmd.Undo());

      _cmdSwitchTerminal?.Undo();

      if (_startRelSnapshot != null && ShieldWire != null)
      {
        NodeToConnect.DisconnectFromAllPins();
        _organizer.RemoveOccRelationsAll(ShieldWire);
        Designer.RestoreRelationSnapshotOcc(_startRelSnapshot);
      }

      // A reused wire is not detached by the base command, so its cylinder has to be taken out of
      // the path here.
      if(_handleShieldManually)
        CreatedPath.RemovePolycylinder(this._rCPath);

      base.Undo();
      _cmdToConductiveInit?.Undo();
      ParentShield.ResetOuterPointsRecursive();
      _organizer.ReloadOccInTreeview(_parentShieldNode, HandleTreeviewUpdate);
    }

    public override void Redo()
    {
      // The conversion is redone first so the conductive shield and its wire exist before anything
      // else is reapplied.
      _cmdToConductiveInit?.Redo();

      _cmdsMultiLayerPoints.ForEach(cmd => cmd.Redo());

      ParentShield.ResetOuterPointsRecursive();

      //if path has been removed by undo command, we shouldnt recreate it from OccsToAttach but use points from cylinder itself
      if (_handleShieldManually)
      {
        CreatedPath.AddPolycylinder(this._rCPath);
        base.Redo();
        // Control points are re-linked by the IDs recorded in Finish; an ID that no longer
        // resolves passes null to AddRelationToCylinder.
        foreach (var cp in _controlPointsForUndo)
          CreatedPath.AddRelationToCylinder(SelfControler<BaseOccurrence>.FindInstance(cp) as OccControlPoint, _rCPath);
        
        _cmdSwitchTerminal?.Redo();
      }
      else
      {
        base.Redo();
        _cmdSwitchTerminal?.Redo();
      }

    }

    public override void Dispose()
    {
      // Disposes every stored sub-command; the set is nulled, so a later Finish, Undo or Redo on
      // this instance would throw.
      _cmdsMultiLayerPoints.ForEach(cmd => cmd.Dispose());
      _cmdsMultiLayerPoints = null;
      _cmdToConductiveInit?.Dispose();
      _cmdSwitchTerminal?.Dispose();
      base.Dispose();
    }

    protected override bool ShowPathRadiusAction => false;

    protected override bool ShowFinishAction => false;

    protected override bool ShowCoordsAction
    {
      get
      {
        return base.ShowCoordsAction && this.CreatedPath != null && this.CurrentControlPoints.Count > 1;
      }
    }

    /// <summary>
    /// Left empty because the radius belongs to the shield wire and is shared by every shield wire.
    /// </summary>
    protected override void SetDefaultPathDiameterAction()
    {
      //nothing - we dont want to set radius (would change for all shield wires)
    }

    public override Base3DConstructWithHelpers.HelperTypes HelperType
    {
      get => this._helperType;
      set
      {
        // The highlight settings form a push/pop pair. The checks against the current type push
        // only when entering Face and pop only when leaving to Nothing, so repeated assignments
        // keep the stack balanced.
        switch (value)
        {
          case Base3DConstructWithHelpers.HelperTypes.Face:
            if (this.HelperType == Base3DConstructWithHelpers.HelperTypes.Face)
              break;
            // Face mode clears the instance filter and switches to ExtraSelectable so surfaces can
            // be picked; the previous settings are restored by the pop.
            this.Designer.CurrentView.HighLightSet.PushSettings();
            this.Designer.CurrentView.HighLightSet.FilterInstanceList.Clear();
            this.Designer.CurrentView.HighLightSet.SelectionType = SelectionType.ExtraSelectable;
            break;
          case Base3DConstructWithHelpers.HelperTypes.Nothing:
            if (this.HelperType == Base3DConstructWithHelpers.HelperTypes.Nothing)
              break;
            this.Designer.CurrentView.HighLightSet.PopSettings();
            break;
        }
        base.HelperType = value;
      }
    }

    protected override OccControlPoint GetPoint(int index)
    {
      OccControlPoint occControlPoint = null;
      if (this.CreatedPath != null && this.CreatedPath.Indexer != null && this._rCPath != null && this.CreatedPath.HasCylinder(this._rCPath.ID))
      {
        // A negative index counts from the end: with 4 points, -1 becomes 3 and -2 becomes 2.
        // Out-of-range results give null.
        if (index < 0)
          index += this.CurrentControlPoints.Count;
        List<string> controlPointIds = this.CreatedPath.GetControlPointIDs(this._rCPath.ID);
        if (controlPointIds.Count > index && index >= 0)
          occControlPoint = SelfControler<BaseOccurrence>.FindInstance(controlPointIds[index]) as OccControlPoint;
      }
      return occControlPoint;
    }

    protected override bool CanUndoLastPoint()
    {
      // Needs at least three points, so the start point and one more placed point always stay.
      return this.CurrentControlPoints.Count > 2;
    }

    protected override void UndoLastPoint()
    {
      // The last placed point is captured before base.UndoLastPoint runs so it can still be
      // destroyed afterwards; with no such point nothing happens.
      OccControlPoint lastPlacedPoint = GetLastPlacedPoint();
      if (lastPlacedPoint == null)
        return;

      base.UndoLastPoint();

      // No form of DestroyPoint takes the "set as context" flag this call gave for points placed
      // freely (OccNonOrientedControlPoint); the point is destroyed as every other one.
      this.DestroyPoint(lastPlacedPoint);
      this.RenderControl();
    }

    protected override void OnControlPointDestroy(
      OccControlPoint cp,
      OccControlPoint pointToReplace = null)
    {
      // The point is removed from the path only if the path still holds it, so destroying an
      // already removed point does not touch the path.
      if (cp != null && this.CreatedPath.HasControlPoint(cp.ID))
        this.CreatedPath.RemoveControlPoint(cp.ID);
      base.OnControlPointDestroy(cp);
    }

    protected override CmdD3DBaseWithOp CloneCommand()
    {
      // Returning null means no follow-up copy of this command is started.
      return null;
    }

    protected override Point3[] Get3PointsForDimHelper()
    {
      // With three or more points, the angle helper uses the centers of the last three points that
      // still resolve.
      if (this.CurrentControlPoints.Count > 2)
        return this.CurrentControlPoints.Select<string, OccControlPoint>(id => SelfControler<BaseOccurrence>.FindInstance(id) as OccControlPoint).WhereNotNull<OccControlPoint>().GetLast<OccControlPoint>(3).Select<OccControlPoint, Point3>(cp => cp.Center).ToArray<Point3>();
      if (this.CurrentControlPoints.Count > 1)
      {
        OccControlPath topPathFirst;
        // With only two points, the first one lies on an existing path, so the third reference
        // point is taken from that path's cylinder. If the start is the cylinder's first point its
        // neighbour [1] is used, otherwise the one before its last. For points A,B,C with C as
        // start, that gives B, C, then the new point.
        if ((topPathFirst = this.GetPoint(0).GetTopPath_First() as OccControlPath) == null)
          return null;
        List<OccControlPoint> controlPoints = topPathFirst.GetControlPoints(topPathFirst.GetCylinderbyControlPoint(this.GetPoint(0)).ID);
        return new OccControlPoint[3]
        {
          controlPoints[0].ID == this.GetPoint(0).ID ? controlPoints[1] : controlPoints[controlPoints.Count - 2],
          this.GetPoint(0),
          this.GetPoint(1)
        }.Select<OccControlPoint, Point3>(cp => cp.Center).ToArray<Point3>();
      }
      return null;
    }

    protected override void HandleLMouse(BaseOccurrence occ, SnappedPositionData snapped)
    {
      // A highlighted point under the cursor wins; otherwise a new non-oriented point is created
      // at the snapped position.
      OccControlPoint occControlPoint = CmdD3DPlaceCableBase.GetHighlightedPoint(this.Designer, this.HelperType, new Predicate<BaseOccurrence>(this.CanHighlightOcc)) ?? this.CreateControlPoint(snapped.Position);
      this.HandlePointSelected(occControlPoint, snapped);
    }

    /// <summary>
    /// Right clicks are ignored in this command.
    /// </summary>
    protected override void HandleRMouse(BaseOccurrence occ, Point3 clickPoint)
    {
    }

    protected override SortedOccsControlPath CreatePathOcc()
    {
      this.ClearDescription();
      SortedOccsCableSubpart occsCableSubpart = null;
      IOccCablesSubpart cableSubpart = this._parentShieldNode.GetCableSubpart();
      OccCablesShieldGraphCond shieldGraphCond;
      // Three cases: a conductive shield that already has a wire (reused, handled manually), one
      // without a wire (a wire is added), or a non-conductive shield (converted first, then a wire
      // is added).
      if ((shieldGraphCond = cableSubpart as OccCablesShieldGraphCond) != null)
      {
        OccShieldWire shieldWire1;
        if ((shieldWire1 = shieldGraphCond.ShieldWire) != null)
        {
          this._handleShieldManually = true;
          shieldWire1.ReAttachGraphics(ConstructionParent);
        }
        else
        {
          this._handleShieldManually = false;
          occsCableSubpart = shieldGraphCond.AddShieldWire();
          shieldWire1 = occsCableSubpart.Occurrence as OccShieldWire;
        }
        this.SubPart = shieldWire1;
        this._startRelSnapshot = this._organizer.CreateRelationSnaphotOccNLevel(shieldWire1, 2);
      }
      else
      {
        OccCablesShieldGraph occCablesShieldGraph;
        if ((occCablesShieldGraph = cableSubpart as OccCablesShieldGraph) != null)
        {
          if(!occCablesShieldGraph.CanTransformToConductive())
            RedPillMod.Fail("dev.author", "Non-conductive shield shouldn't be transformed to conductive, is it okay?", false);

          _cmdToConductiveInit = new CmdD3DShieldToConductiveDynamic(Designer, occCablesShieldGraph);
          _cmdToConductiveInit.Execute();
          // The wire is added to the occurrence produced by the conversion, not to the original
          // non-conductive graph.
          occsCableSubpart = (_cmdToConductiveInit.CreatedOccurrence as OccCablesShieldGraphCond).AddShieldWire();

          SubPart = occsCableSubpart.Occurrence as IOccCablesSubpart;
          _handleShieldManually = false;
        }
        else
        {
          RedPillMod.Fail("dev.author", "Node does not belong to a proper shield?", false);
        }
      }
      // For a reused wire no SortedOccsCableSubpart is returned by AddShieldWire, so one is built
      // around the existing occurrence.
      this._sortedOccs = occsCableSubpart ?? new SortedOccsCableSubpart() { Occurrence = this.SubPart as BaseOccurrence };
      if (this.ShieldWire != null)
      {
        // Offset and radius both take the wire's own radius so the drawn path matches it.
        this._offset = this._radius = this.ShieldWire.Radius;
        this.SetAlgorithm(this.ShieldWire);
      }
      return this._sortedOccs as SortedOccsControlPath;
    }

    protected override string GetLrsKeyForDesc(int stage)
    {
      return "csdWire2";
    }

    private void HandlePointSelected(
      BaseOccurrence occ,
      SnappedPositionData snapped = null)
    {
      OccControlPoint ocp = null;
      // Accepts a control point directly or a virtual pin through its MetaPin; anything else is
      // ignored.
      if (Utils.ObjectIs<OccControlPoint>(occ))
        ocp = (OccControlPoint) occ;
      else if (Utils.ObjectIs<OccVirtualPin>(occ))
        ocp = ((OccVirtualPin) occ).MetaPin as OccControlPoint;
      if (ocp == null)
        return;
      // The point ends the wire when it is a preset end, or a pin not yet on the path after at
      // least one real point. In WYSIWYG the floating point counts too, so the threshold is 1, not
      // 0.
      bool isLastPoint = occ == this._endPin || occ == this._endPoint || ocp is IOccPin && this.CurrentControlPoints.Count > (this.UseWYSIWYG ? 1 : 0) && !this.CreatedPath.HasControlPoint(ocp.ID);
      // In WYSIWYG mode the last point replaces the floating cursor point instead of being
      // appended after it.
      this.AddControlPoint(ocp, isLastPoint && this.UseWYSIWYG);
      if (snapped != null)
        CpConstraintHelper.CreatePointConstraint(this.GetPoint(this.UseWYSIWYG ? -2 : -1), snapped);
      ocp.UpdateStyle(true);
      if (isLastPoint)
      {
        OccVirtualPin virtualPin = occ as OccVirtualPin;
        if (virtualPin != null)
        {
          OccNode.ConnectToPoint(this.Designer, NodeToConnect, virtualPin);
          OccWireBase.AddWirePinRelation(this._organizer, this.ShieldWire, virtualPin, null);
        }
        // When both a preset point and a different preset pin were given, the node ends up
        // connected to the pin, not to the point that closed the path.
        if (this._endPoint != null && this._endPin != null && this._endPoint != this._endPin)
        {
          this.NodeToConnect.DisconnectFromAllPins();
          OccNode.ConnectToPoint(this.Designer, this.NodeToConnect, this._endPin as BaseOccurrence);

          OccWireBase.AddWirePinRelation(this._organizer, this.ShieldWire, this._endPin, null);
        }

        // The terminal switch uses the preset pin if there is one, else the clicked occurrence if
        // it is a pin; with neither, no switch command is created.
        _cmdSwitchTerminal = CreateTerminalSwitchCommand(_endPin ?? (occ as IOccPin));
        _cmdSwitchTerminal?.Execute();

        this.Finish();
      }
      else
      {
        // Reports the new point count so listeners can refresh the command state.
        this.RaiseStateChanged(this._rCPath.Count);
        this.RenderControl();
      }
    }

    private CmdD3DSwitchTerminalBetweenPinAndNode CreateTerminalSwitchCommand(IOccPin newPin)
    {
      if (newPin == null) return null;
      return new CmdD3DSwitchTerminalBetweenPinAndNode(Designer, null, NodeToConnect, newPin);
    }

    protected void AddControlPoint(OccControlPoint ocp, bool replaceLast)
    {
      ControlPathWYSIWYG.UpdateLastPointSelectability(this);
      // The first point added to an empty cylinder is flagged as the start.
      ControlPathWYSIWYG.AddControlPoint(this, replaceLast, this._rCPath.Count == 0, ocp, null);
      this.SyncDimHelper();
    }

    public bool CanHighlightForApi(BaseOccurrence occ)
    {
      IOccPin pin = occ as IOccPin;
      // A conductive shield is checked through its wire; any other subpart is checked directly.
      IOccCablesSubpart cablesSubpart = (this._parentShieldNode.GetCableSubpart() as OccCablesShieldGraphCond)?.ShieldWire ?? this._parentShieldNode.GetCableSubpart();
      if (cablesSubpart == null)
        return false;
      return (Utils.IsTypeof<OccPin>(occ) || Utils.IsTypeof<OccVirtualPin>(occ) || Utils.ObjectIs<OccSpecialComponentBase>(occ) || 
        Utils.IsTypeof<OccDummyPin>(occ) || Utils.IsTypeof<OccDummyPinVirtual>(occ) || Utils.IsTypeof<OccSuperPin>(occ) || 
        Utils.IsTypeof<OccConnectionPin>(occ) || Utils.IsTypeof<OccConnectionPin>(occ)) && !this.EndsWithPoint(cablesSubpart, pin) &&
        !this.IsMappedToSameConnectionPin(cablesSubpart, pin);
    }

    protected override bool CanHighlightOcc(BaseOccurrence occ)
    {
      if(occ == null) return false;

      IOccPin occPin = occ as IOccPin;
      // In Face mode, control points qualify only if they are pins not already used as ends. The
      // cable's own occurrences and points already on the path never qualify.
      if (this.HelperType == Base3DConstructWithHelpers.HelperTypes.Face)
        return (this._fCableOccurrences == null || !this._fCableOccurrences.Contains(occ)) && !this.CreatedPath.HasControlPoint(occ.ID) && (!Utils.ObjectIs<OccControlPoint>(occ) || occPin != null && !EndsWithPoint(SubPart, occPin) && CmdD3DCableConstructor.IsHighlightableOcc(this.Designer, SubPart, occ));

      if (!CmdD3DCableConstructor.IsHighlightableOcc(this.Designer, SubPart, occ))
        return false;

      // A non-pin occurrence is checked through its first slaved OccPin; if it has none it is
      // highlightable.
      if (occPin == null)
        occPin = _organizer.GetSlavedOccsFirstIs<OccPin>(occ) as OccPin;
      return occPin == null || !this.EndsWithPoint(this.SubPart, occPin) && !this.IsMappedToSameConnectionPin(this.SubPart, occPin);
    }

    protected override OccControlPoint GetDereferedOccurrence(BaseOccurrence occ)
    {
      return this.TryGetOnePin(occ);
    }

    //UtilImplementations dont work for shield wires
    private bool IsMappedToSameConnectionPin(IOccCablesSubpart subpart, IOccPin pin)
    {
      if (pin == null || subpart == null)
        return false;
      IOccPin termination1;
      IOccPin termination2;
      bool mapped = false;
      // Walks the subpart and all nested subparts breadth first. The list grows while it is read,
      // so every level is visited.
      List<IOccCablesSubpart> list = subpart.GetSubparts(false).ToList<IOccCablesSubpart>();
      list.Insert(0, subpart);
      // Every subpart is checked and results are OR-ed. A match is found when the pin is a virtual
      // pin of a super pin at either end (or the reverse), or when the pin and an end share a
      // connection pin.
      for (int index = 0; index < list.Count; ++index)
      {
        termination1 = CmdD3DPlaceCableForked.GetTerminationRecursive<IOccPin>(list[index], OccCablesSubpartGraph.SIDE.Left);
        termination2 = CmdD3DPlaceCableForked.GetTerminationRecursive<IOccPin>(list[index], OccCablesSubpartGraph.SIDE.Right);
        if (Utils.IsTypeof<OccSuperPin>(termination1))
          mapped |= this.IsPinMappedToSuperPin(pin, termination1 as OccSuperPin);
        if (Utils.IsTypeof<OccSuperPin>(termination2))
          mapped |= this.IsPinMappedToSuperPin(pin, termination2 as OccSuperPin);
        if (Utils.IsTypeof<OccSuperPin>(pin))
        {
          mapped |= this.IsPinMappedToSuperPin(termination1, pin as OccSuperPin);
          mapped |= this.IsPinMappedToSuperPin(termination2, pin as OccSuperPin);
        }
        if (Utils.IsTypeof<OccConnectionPin>(termination1))
          mapped |= termination1 == pin.ConnectionPin;
        if (Utils.IsTypeof<OccConnectionPin>(termination2))
          mapped |= termination2 == pin.ConnectionPin;
        if (Utils.IsTypeof<OccConnectionPin>(pin))
        {
          if (termination1 != null)
            mapped |= termination1.ConnectionPin == pin;
          if (termination2 != null)
            mapped |= termination2.ConnectionPin == pin;
        }
        list.AddRange(list[index].GetSubparts(false));
      }
      return mapped;
    }

    private bool IsPinMappedToSuperPin(IOccPin pin, OccSuperPin superpin)
    {
      foreach (OccVirtualPin occVirtualPin in superpin.GetVirtualPins())
      {
        // A pin counts as mapped when it is one of the super pin's virtual pins, or shares its
        // connection pin with one of them.
        if (occVirtualPin == (BaseOccurrence) pin || occVirtualPin.ConnectionPin == pin && pin != null)
          return true;
      }
      return false;
    }

    private bool EndsWithPoint(IOccCablesSubpart subpart, IOccPin pin)
    {
      if (pin == null || subpart == null)
        return false;
      // The recursive ends are taken from this.SubPart, while the loop below collects the direct
      // ends of the nested subparts of the given subpart.
      IOccPin termination1 = CmdD3DPlaceCableForked.GetTerminationRecursive<IOccPin>(this.SubPart, OccCablesSubpartGraph.SIDE.Left);
      IOccPin termination2 = CmdD3DPlaceCableForked.GetTerminationRecursive<IOccPin>(this.SubPart, OccCablesSubpartGraph.SIDE.Right);
      List<IOccPin> source = new List<IOccPin>();
      List<IOccCablesSubpart> list = subpart.GetSubparts(false).ToList<IOccCablesSubpart>();
      for (int index = 0; index < list.Count; ++index)
      {
        IOccPin termination3 = CmdD3DPlaceCableForked.GetTermination<IOccPin>(list[index], OccCablesSubpartGraph.SIDE.Left);
        if (termination3 != null && !source.Contains(termination3))
          source.Add(termination3);
        IOccPin termination4 = CmdD3DPlaceCableForked.GetTermination<IOccPin>(list[index], OccCablesSubpartGraph.SIDE.Right);
        if (termination4 != null && !source.Contains(termination4))
          source.Add(termination4);
        list.AddRange(list[index].GetSubparts(false));
      }
      // Each collected end is widened to itself, its MetaPin and its ConnectionPin; nulls and
      // duplicates are dropped.
      List<IOccPin> existingEnds = EnumerableExtension.Prepend<IOccPin>(source, termination1, termination2).SelectMany<IOccPin, IOccPin>(iop => iop == null ? (IEnumerable<IOccPin>) new IOccPin[0] : ((IEnumerable<IOccPin>) new IOccPin[3]{ iop, iop.MetaPin, iop.ConnectionPin })).WhereNotNull<IOccPin>().Distinct<IOccPin>().ToList<IOccPin>();
      IOccPin metaPin = pin.MetaPin;
      IOccPin connectionPin = pin.ConnectionPin;
      // The pin ends the subpart if the pin itself, its meta pin, or its connection pin is among
      // those ends.
      if (!existingEnds.Contains(pin))
      {
        if (metaPin == null || !existingEnds.Contains(metaPin))
          return connectionPin != null && existingEnds.Contains(connectionPin);
      }
      return true;
    }

    /// <summary>
    /// Free clicks and the WYSIWYG start point both use non-oriented control points.
    /// </summary>
    public override OccControlPoint CreateControlPoint(Point3 pos)
      => CreateControlPoint<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>(pos);
  }
}
