/*
 * Moves, rotates or scales 3D occurrences, either interactively through a manipulator operator or
 * from code with a predefined vector, matrix or value-holder list. In the interactive path,
 * Execute narrows selection to renderables. ActivateOperator then builds the operator for the
 * current transform type and subscribes to its begin, transform and end events.
 * HandleTransformation turns each event into a property-change command plus dynamic relation
 * commands, and only the end event goes through the invoker into history. In the code path,
 * Execute snapshots the occurrence, runs HandleTransformationOnce for Begin, Transforming and End,
 * and applies the same delta matrix to the other occurrences of its constraint group. All of this
 * is gathered in one multi-command that Undo and Redo replay. The global, local and main-handle
 * radio actions change the manipulator orientation, its origin objects and whether the Z axis is
 * usable.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using System;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Actuator.Operators.Lib3D.Transform;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.Graphics.Selection;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  /// <summary>
  /// Rotating and transform of chosen occurrences main command function.
  /// </summary>
  public class CmdD3DTransform : BaseActionCmdOccSimplePlus, IUndoable
  {
    #region BaseActionComds members

    /// <summary>
    /// Abort action - breaking command
    /// </summary>
    private QUADATO.Harness.Common.Actions.Action actAbort;

    /// <summary>
    /// global coordinate system switch action
    /// </summary>
    private QUADATO.Harness.Common.Actions.Action actGCS;

    /// <summary>
    /// local coordinate system switch action
    /// </summary>
    private QUADATO.Harness.Common.Actions.Action actLCS;

    /// <summary>
    /// main handle coordinate system switch action
    /// </summary>
    private QUADATO.Harness.Common.Actions.Action actHCS;

    /// <summary>
    /// Global control
    /// </summary>
    private ActionControlRadio _acrGCS;

    /// <summary>
    /// Local control
    /// </summary>
    private ActionControlRadio _acrLCS;

    /// <summary>
    /// Main handle control
    /// </summary>
    private ActionControlRadio _acrHCS;

    /// <summary>
    /// label action for x dimension of moving after click on OK button
    /// </summary>
    QUADATO.Harness.Common.Actions.Action actMoveLbl;

    /// <summary>
    /// Txt input action for x dimension of moving after click on OK button
    /// </summary>
    QUADATO.Harness.Common.Actions.Action actMoveTxt;

    /// <summary>
    /// moving in X axis 
    /// </summary>
    QUADATO.Harness.Common.Actions.Action actMoveX;

    /// <summary>
    /// moving in Y axis 
    /// </summary>
    QUADATO.Harness.Common.Actions.Action actMoveY;

    /// <summary>
    /// moving in Z axis 
    /// </summary>
    QUADATO.Harness.Common.Actions.Action actMoveZ;

    /// <summary>
    /// label action for rotation angle
    /// </summary>
    QUADATO.Harness.Common.Actions.Action actLblRotate;

    /// <summary>
    /// txt action for textbox input with rotation angle 
    /// </summary>
    QUADATO.Harness.Common.Actions.Action actRotate;

    #region SubTypeOperations
    /// <summary>
    /// Transform rotation axis X action.
    /// </summary>
    protected QUADATO.Harness.Common.Actions.Action actBtnRotateX;

    /// <summary>
    /// Transform rotation axis Y action.
    /// </summary>
    protected QUADATO.Harness.Common.Actions.Action actBtnRotateY;

    /// <summary>
    /// Transform rotation exis Z action.
    /// </summary>
    protected QUADATO.Harness.Common.Actions.Action actBtnRotateZ;

    #endregion

    #endregion

    #region Private

    /// <summary>
    /// Chooses which operator ActivateOperator builds, which property names the change items carry
    /// and which relation actions GetActionTypes requests. Every constructor overwrites this
    /// default. The magnet loop in Execute switches it to Transform for the follow-up occurrences.
    /// </summary>
    private TransformTypeDesigner _transformType = TransformTypeDesigner.Translation;

    /// <summary>
    /// Property grid
    /// </summary>
    private IPropertyReflectionEditor _propertyGrid;

    /// <summary>
    /// Manipulator origin captured when a drag begins. It is passed as the rotation centre of every
    /// change item built during that drag.
    /// </summary>
    private Point3 _origin;

    /// <summary>
    /// False for the three code-driven constructors. In that mode Execute applies the predefined
    /// values at once and no operator, events or selection-filter settings are touched.
    /// </summary>
    private bool _interaction = true;

    /// <summary>
    /// After an end-status transform this holds the executed command group, and Undo and Redo
    /// replay it. Transforming steps execute, dispose and null it again. In code mode, Execute
    /// finally replaces it with the collective multi-command.
    /// </summary>
    private CmdOccMultiCmdHandler _cmdMulti;

    #endregion

    #region Predefined values

    /// <summary>
    /// Occurrence where is transform processed.
    /// </summary>
    private BaseGraphOccWsp _setOccurrence;

    /// <summary>
    /// The predefined fields below are filled only by the code-driven constructors. Only the one
    /// matching _transformType is read by CreateChangedItems.
    /// </summary>
    private Vector3 _setTranslation;

    private Vector3 _setRotation;

    private Vector3 _setScale;

    /// <summary>
    /// The raw vector given to the constructor. CreateChangedItemsVH passes it as the diff vector
    /// of value-holder change items.
    /// </summary>
    private Vector3 _setValue;

    /// <summary>
    /// Read from the target renderable's origin in code-mode Execute. Rotation and scale change
    /// items use it as their centre.
    /// </summary>
    private Point3 _setRotationCenter;

    private Matrix4Transform _setTransformation;

    /// <summary>
    /// Clones of the caller's value-holder list, kept so CreateChangedItemsVH can set the *_VH
    /// properties instead of plain vectors.
    /// </summary>
    private ValueHolderList _setTranslation_VH;
    private ValueHolderList _setRotation_VH;
    private ValueHolderList _setScale_VH;
    #endregion

    /// <summary>
    /// Snapshot of the target occurrence taken in code-mode Execute before any change is applied.
    /// These are the old values of the change items, so undo restores them.
    /// </summary>
    private Vector3 _origTrans;
    private Vector3 _origRot;
    private Vector3 _origScale;
    private Matrix4Transform _origTransformation;

    /// <summary>
    /// Value-holder clones of the same snapshot. They are filled only when _use_VH is set.
    /// </summary>
    private object _origTrans_VH;
    private object _origRot_VH;
    private object _origScale_VH;

    /// <summary>
    /// When set, HandleTransformationOnce submits the value-holder change item instead of the
    /// vector one. Execute clears it for the follow-up occurrences, which are moved by matrix.
    /// </summary>
    private bool _use_VH;

    /// <summary>
    /// When true, constraint groups are built from the occurrence itself rather than from its rigid
    /// group master. Rigid group members are also kept in the renderable fallback of
    /// GetSelectedRenderables.
    /// </summary>
    private bool _ignoreVirtualGroups = false;

    /// <summary>
    /// Orientations of a folded flat point recorded at drag begin. They become the old values of
    /// the OrientationIn and OrientationOut change items at drag end.
    /// </summary>
    private Vector3Pair _origOrientationIn;
    private Vector3Pair _origOrientationOut;

    /// <summary>
    /// Backing field of MainHandleCoordinate. When true, FillForcedOperatorCenterRenderables uses
    /// an occurrence's first main handle as the manipulator origin object.
    /// </summary>
    private bool _useMainHandleOrigin = false;

    private bool _useActions = true;

    /// <summary>
    /// Controls only the explicit Render calls after code-mode Execute, Undo and Redo. Code-driven
    /// constructors default it to false, so batches of sub-commands do not redraw one by one.
    /// </summary>
    private bool _render = true;

    /// <summary>
    /// Annotations shown while dragging. They are rebuilt for the current occurrences on Execute,
    /// Awake and selection change, refreshed on every transform step, and removed on Suspend, Break
    /// and Finish.
    /// </summary>
    private  DynamicAnnotationManager _dynamicAnotationManager;

    #region Public

    public bool AddToHistoryList { get; set; } = true;

#region constructors

    /// <inheritdoc />
    public CmdD3DTransform(
      FlexDesigner designer,
      TransformTypeDesigner transformType,
      IPropertyReflectionEditor propertyGrid,
      CmdRunEnv environment) : 
      base(designer, environment)
    {
      // Interactive constructor. Subscribing here lets selection changes reach the handler before
      // Execute; the handler returns at once while no operator exists.
      _repeatable = false;
      _interaction = true;
      _transformType = transformType;
      _propertyGrid = propertyGrid;
      _organizer.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
      // Builds the radio and input controls now, so the coordinate-system radios exist before
      // UpdateMainHandle and UpdateLCS toggle them.
      CreateExposedActionList();
    }

    /// <summary>
    /// Constructor for magnet purpose - transform is invoked from code without user interaction
    /// </summary>
    /// <param name="designer"></param>
    /// <param name="occurrence"></param>
    /// <param name="transformation">Predefined transformation</param>
    /// <param name="ignoreVirtualGroups">If true, this transform ignores virtual groups - main use when moving virtual connector for example</param>
    public CmdD3DTransform(
      FlexBaseOrganizer designer, 
      BaseGraphOccWsp occurrence, 
      Matrix4Transform transformation,
      bool render = false, 
      bool ignoreVirtualGroups = false, 
      bool allowDescription = true) : base(designer, false)
    {
      // Matrix constructor: the target occurrence is moved to an absolute transformation, with
      // _transformType fixed to Transform.
      _ignoreVirtualGroups = ignoreVirtualGroups;
      _repeatable = false;
      _render = render;

      _interaction = false;
      _transformType = TransformTypeDesigner.Transform;
      _setTransformation = transformation;
      // A subpart is replaced by its parent part, so the transform is applied to the part that
      // owns the subpart.
      _setOccurrence = InitialPartReplacement(occurrence);
      __allowSetDescription = allowDescription;
    }

    /// <summary>
    /// Constructor for magnet purpose - transform is invoked from code without user interaction
    /// </summary>
    /// <param name="designer"></param>
    /// <param name="occurrence"></param>
    /// <param name="vector">Predefined Translation, Rotation or Scale vector</param>
    /// <param name="transformType">Translation, Rotation or Scale</param>
    /// <param name="ignoreVirtualGroups">If true, this transform ignores virtual groups - main use when moving virtual connector for example</param>
    public CmdD3DTransform(
      FlexBaseOrganizer designer, 
      BaseGraphOccWsp occurrence,
      Vector3 vector, 
      TransformTypeDesigner transformType = TransformTypeDesigner.Translation, 
      bool render = false, 
      bool ignoreVirtualGroups = false, 
      bool allowDescription = true) : 
      base(designer, false)
    {
      // Vector constructor: the vector is an absolute target value of the chosen kind. For
      // example, Translation with (125,0,0) places the occurrence at that translation, not 125
      // further.
      _ignoreVirtualGroups = ignoreVirtualGroups;
      _repeatable = false;
      _render = render;

      _interaction = false;
      _setValue = vector;
      _transformType = transformType;
      // Only the field matching the transform type is set. The other two stay at their default and
      // are not read for this type.
      if (_transformType == TransformTypeDesigner.Translation)
      {
        _setTranslation = vector;
      }
      else if (_transformType == TransformTypeDesigner.Rotation)
      {
        _setRotation = vector;
      }
      else if (_transformType == TransformTypeDesigner.Scale)
      {
        _setScale = vector;
      }
      else
      {
        RedPillMod.Assert(false, "dev.alpha", "Usuported TransformTypeDesigner type", true, true, false);
      }
      _setOccurrence = InitialPartReplacement(occurrence);
      __allowSetDescription = allowDescription;
    }

    /// <summary>
    /// Constructor for magnet purpose - transform is invoked from code without user interaction, but with ValueHolderList
    /// </summary>
    /// <param name="designer"></param>
    /// <param name="occurrence"></param>
    /// <param name="valueHolderList">ValueHolderList with predefined Translation, Rotation or Scale values</param>
    /// <param name="transformType">Translation, Rotation or Scale</param>
    /// <param name="ignoreVirtualGroups">If true, this transform ignores virtual groups - main use when moving virtual connector for example</param>
    public CmdD3DTransform(
      FlexBaseOrganizer designer,
      BaseGraphOccWsp occurrence, 
      ValueHolderList valueHolderList, 
      TransformTypeDesigner transformType, 
      bool render, 
      bool ignoreVirtualGroups = false, 
      bool allowDescription = true) : base(designer, false)
    {
      // Value-holder constructor: like the vector constructor, but the target is also kept as
      // value holders so the *_VH properties are written.
      _ignoreVirtualGroups = ignoreVirtualGroups;
      _repeatable = false;
      _render = render;
      _use_VH = true;

      // The list is read positionally: entries 0, 1 and 2 become X, Y and Z, so it must hold at
      // least three values.
      _setValue = ConvertVH2Vector3(valueHolderList);

      _interaction = false;
      _transformType = transformType;
      if (_transformType == TransformTypeDesigner.Translation)
      {
        // The list is cloned, so later edits by the caller do not alter the stored target.
        _setTranslation_VH = valueHolderList.Clone();
        _setTranslation = ConvertVH2Vector3(valueHolderList);
      }
      else if (_transformType == TransformTypeDesigner.Rotation)
      {
        _setRotation_VH = valueHolderList.Clone();
        _setRotation = ConvertVH2Vector3(valueHolderList);
      }
      else if (_transformType == TransformTypeDesigner.Scale)
      {
        _setScale_VH = valueHolderList.Clone();
        _setScale = ConvertVH2Vector3(valueHolderList);
      }
      else
      {
        RedPillMod.Assert(false, "dev.alpha", "Usuported TransformTypeDesigner type", true, true, false);
      }

      _setOccurrence = InitialPartReplacement(occurrence);
      __allowSetDescription = allowDescription;
    }

    /// <summary>
    /// Builds a vector from the first three value holders, narrowing each NumVal to float; further
    /// entries are ignored.
    /// </summary>
    private Vector3 ConvertVH2Vector3(ValueHolderList VHs)
    {
      return new Vector3((float)VHs[0].NumVal, (float)VHs[1].NumVal, (float)VHs[2].NumVal);
    }

#endregion

    /// <summary>
    /// Transform type
    /// </summary>
    public TransformTypeDesigner Transform
    {
      get { return _transformType; }
      set { _transformType = value; }
    }

    public bool Render
    {
      get { return _render; }
      set { _render = value; }
    }

    /// <summary>
    /// Mirrors the operator's LCS flag. Reading it without an operator gives false, so global
    /// coordinates are assumed before the first activation.
    /// </summary>
    private bool LocalCoordinates
    {
      get
      {
        Op3DBaseTransform operWorker = _OpWorker as Op3DBaseTransform;

        return operWorker != null && operWorker.LCS;
      }
      set
      {
        // Without an operator the value is only reported through the assert and then dropped.
        Op3DBaseTransform operWorker = _OpWorker as Op3DBaseTransform;

        if (operWorker == null)
        {
          RedPillMod.Assert(true, "dev.beta",
            "Transform manipulator is null - cannot set Local coordinates", true, false, false);
          return;
        }

        // Switching frames changes which axes are allowed, so Z usability is re-evaluated right
        // after the flag changes.
        operWorker.LCS = value;
        UpdateZaxis();

        if (_graphicsControl != null)
        {
          _graphicsControl.Render();
        }
      }
    }

    /// <summary>
    /// Setting true refreshes the manipulator origin objects, so the origin moves to the main
    /// handle at once. Setting false leaves the origin objects for the caller to refresh.
    /// </summary>
    private bool MainHandleCoordinate
    {
      get
      {
        return _useMainHandleOrigin;
      }
      set
      {
        _useMainHandleOrigin = value;
        if (value)
        {
          UpdateManipulatorOriginObjects();
        }
        UpdateZaxis();

        if (_graphicsControl != null)
        {
          _graphicsControl.Render();
        }
      }
    }

    #endregion

    /// <summary>
    /// Mirrors actLCS.Enabled as set by UpdateLCS. actLCS_Execute ignores clicks while it is false.
    /// </summary>
    private bool LocalCoordinatesEnabled { get; set; }
    /// <summary>
    /// Last main-handle availability computed by UpdateMainHandle. It lets an empty selection keep
    /// the current radio states instead of resetting them.
    /// </summary>
    private bool MainHandleAvailable { get; set; }

    protected override void SetUpClipboardActions()
    {
      SetUpCopyAction();
      SetUpPasteAction();
    }

    /// <summary>
    /// Copy and paste go through the complex-entity clipboard commands, cast to FlexDesigner, so
    /// they run only when the organizer is a designer.
    /// </summary>
    protected override void acCopy_Execute(object sender, EventArgs e)
    {
      _invoker.ExecuteCommand(new CmdD3DComplexEntityCopy((FlexDesigner)_organizer, _organizer.SelectSet));
    }

    protected override void acPaste_Execute(object sender, EventArgs e)
    {
      _invoker.ExecuteCommand(new CmdD3DComplexEntityPaste((FlexDesigner)_organizer));
    }

    protected override bool CompareDataCompatibility()
    {
      return CmdD3DComplexEntityClipboard.CanPaste((FlexDesigner)_organizer);
    }

    #region Methods

    /// <summary>
    /// True only in rotation mode with exactly one selected item that is a simply folded flat
    /// point. Such a selection needs the fold-rotation operator and orientation change items
    /// instead of plain rotation.
    /// </summary>
    private bool IsFlatPinFoldedSelected()
    {
      return _transformType == TransformTypeDesigner.Rotation && _organizer.SelectSet.Count == 1 && 
        Core.Utils.Utils.IsTypeof<OccFlatPoint>(_organizer.SelectSet.SelectedItem) && ((OccFlatPoint)_organizer.SelectSet.SelectedItem).IsSimpleFolded;
    }

    /// <summary>
    /// Builds the manipulator operator that fits the transform type and current selection, then
    /// wires its events and loads selection and axis state. SelectionChanged detaches and disposes
    /// the old operator before calling here again.
    /// </summary>
    private void ActivateOperator()
    {
      // Unregister op events if already instantiated
      if (_OpWorker != null)
      {
        ((Op3DBaseTransform) _OpWorker).ObjectTransformed -= _opTransform_ObjectTransformed;
        ((Op3DBaseTransform) _OpWorker).ObjectTransform -= Cmd3DTransform_ObjectTransform;
        ((Op3DBaseTransform) _OpWorker).ObjectBeginTransform -= Cmd3DTransform_ObjectBeginTransform;
      }

      // Each branch also sets the action type on the highlight and select sets, so selection
      // reacts to the kind of transform in progress. A Transform value matches no case and leaves
      // the previous operator in place.
      switch (_transformType)
      {
        case TransformTypeDesigner.Translation:
          // In Workdesk, translation both snaps to the grid and clamps to the ground. The grid
          // size is read through a callback, so changes to the grid apply during a drag.
          _OpWorker = new Op3DTranslate(_graphicsControl, _propertyGrid);
          ((Op3DTranslate)_OpWorker).SnapToGrid = ((Op3DTranslate)_OpWorker).ClampToGround = RuntimeEnvironment == CmdRunEnv.Workdesk;
          if (((Op3DTranslate)_OpWorker).SnapToGrid && _organizer is FlexWorkdesk)
          {
            ((Op3DTranslate)_OpWorker).GetGridSize_callback = ((FlexWorkdesk)_organizer).GetGridSize;
          }
          _organizer.HighlightSet.Actiontype = OccurrenceActionType.Translate;
          _organizer.SelectSet.Actiontype = OccurrenceActionType.Translate;
          break;
        case TransformTypeDesigner.Rotation:
          // A single folded flat point gets the fold-specific rotation operator; any other
          // selection gets the general one.
          if (IsFlatPinFoldedSelected()) _OpWorker = new Op3DRotateSimpleFold(_graphicsControl, _organizer, _propertyGrid);
          else _OpWorker = new Op3DRotate(_graphicsControl, _propertyGrid);
          _organizer.HighlightSet.Actiontype = OccurrenceActionType.Rotate;
          _organizer.SelectSet.Actiontype = OccurrenceActionType.Rotate;
          break;
        case TransformTypeDesigner.Scale:
          _OpWorker = new Op3DScale(_graphicsControl, _propertyGrid);
          _organizer.HighlightSet.Actiontype = OccurrenceActionType.Scale;
          _organizer.SelectSet.Actiontype = OccurrenceActionType.Scale;
          break;
      }

      //spolecne
      if(_OpWorker.ObjectIs<Base3DOper>())
      {
        ((Base3DOper)_OpWorker).OrbitOnShift = IsInEnvironment(CmdRunEnv.Workdesk);
        ((Base3DOper)_OpWorker).TrackJoystick = !((Base3DOper)_OpWorker).OrbitOnShift;
      }
      ((Op3DBaseTransform)_OpWorker).ObjectTransformed += _opTransform_ObjectTransformed;
      ((Op3DBaseTransform)_OpWorker).ObjectTransform += Cmd3DTransform_ObjectTransform;
      ((Op3DBaseTransform)_OpWorker).ObjectBeginTransform += Cmd3DTransform_ObjectBeginTransform;

      // Redraw is suspended while origin objects, selection, axes and LCS are set, so the
      // manipulator is drawn once in its final state.
      _graphicsControl.AllowRedraw = false;

      List<ITransformRenderable> workspaceRendrables;
      // Renderables to transform are returned; the out list holds the objects that define where
      // the manipulator sits.
      List<ITransformRenderable> selectedRendrables = GetSelectedRenderables(out workspaceRendrables);
      ((Op3DBaseTransform) _OpWorker).ManipulatorOriginObjects = workspaceRendrables;
      ((Op3DBaseTransform)_OpWorker).SelectedObjects = selectedRendrables;
      // Main handle first: it may switch MainHandleCoordinate and the origin objects before the
      // axis and LCS checks read the operator.
      UpdateMainHandle();
      UpdateZaxis(IsZAxixEnabled(selectedRendrables));
      UpdateLCS(IsLCSEnabled(selectedRendrables));
      _graphicsControl.AllowRedraw = true;
      _graphicsControl.Render();
    }

    #region Interaction - Execute/Finish/Break/Awake/Suspend

    /// <summary>
    /// Two paths. Interactive mode arms the operator and waits for user drags. Code mode applies
    /// the stored target immediately, finishes the command and leaves the whole result in _cmdMulti
    /// for undo.
    /// </summary>
    public override void Execute()
    {
      base.Execute();

      #region Kill running commands and register events

      // Other running or suspended commands are ended first, so only this command handles the
      // selection and manipulator.
      if (_invoker != null)
      {
        _invoker.KillAllRunningAndSuspendedCommands(this);
      }

      // Selection settings are pushed here and popped in Break. Meanwhile only renderable items
      // can be selected or highlighted.
      if (_interaction)
      {
        EventProvider.Instance.Register(NamedEvents.Occ_Fold_Property_Changed, Occ_Fold_Property_Changed);
        _organizer.SelectSet.PushSettings(true);
        _organizer.HighlightSet.PushSettings(true);
        _organizer.SelectSet.FilterType = SelectionFilterType.Renderable;
        _organizer.HighlightSet.FilterType = SelectionFilterType.Renderable;
      }
      #endregion

      if (_interaction)
      {
        #region Activate Op

        ActivateOperator();
        
        #endregion

        _invoker.AfterCmdUndo += _invoker_AfterCmdUndo;
        _invoker.AfterCmdRedo += _invoker_AfterCmdRedo;

        AttachEvents(true);

        DoShowActions();

        // Annotations are built for the occurrences the operator will move, not for the raw
        // selection set.
        _dynamicAnotationManager = new DynamicAnnotationManager(_organizer);
        _dynamicAnotationManager.SetUpDynamicAnnotations(GetSelectedOccurrences());
      }
      else
      {
        #region Postup pro magnet           

        /* Specialni pripady - ma sa vymienat iba asssembly alebo konektor kvoli tomu anchornutiu, 
         * konektor by sa mal vymienat kvoli tomu, ze magnet sa navesuje na svoju groupu ciez predka (napr. assembly)
         */

        // pokud se jedna o vymenu assembly nebo konektoru
        if (_setOccurrence is OccConnector || _setOccurrence is OccLeadingPart)
        {
          // A connector or leading part is swapped for the occurrence owning its first selection
          // renderable. Grouping and anchoring then go through that owner.
          IRenderable renderable =
            GetRenderablesForSelection<IRenderable>(_setOccurrence).FirstOrDefault();
          if (_organizer.GetOccurrenceByRndr(renderable) is BaseGraphOccWsp)
          {
            _setOccurrence = _organizer.GetOccurrenceByRndr(renderable) as BaseGraphOccWsp;
          }
        }

        // find parent
        var parent = FlexBaseDesigner.GetParentGraphRepresentativeOcc(_setOccurrence) as BaseGraphOcc;

        // if anchored, don't move and get out!
        if(parent.Anchored || (parent.IsAssemblySubpart()
          && parent.GetMasterAssembly().Anchored))
        {
          // An anchored parent, or an anchored master assembly of a subpart, ends the command as
          // successful without changes. _cmdMulti stays null, so Undo and Redo do nothing.
          _cmdStatus = CommandStatus.FINISHED_SUCCESSFUL;
          OnAfterExecute(new CommandBaseEventArgs());
          if (_invoker != null)
          {
            _invoker.AwakeSuspendCommands(this);
          }

          if (_render)
          {
            _graphicsControl.Render();
          }

          return;
        }

        // Collects the command group of the target and of every follow-up occurrence into one
        // undoable unit.
        CmdOccMultiCmdHandler multiCmd = new CmdOccMultiCmdHandler(_organizer, false, false, false);

        // preulozime aktualy transform
        if (_use_VH)
        {
          _origRot_VH = _setOccurrence.Rotation_VH.Clone();
          _origTrans_VH = _setOccurrence.Translation_VH.Clone();
          _origScale_VH = _setOccurrence.Scale_VH.Clone();
        }

        // Old values must be read before HandleTransformationOnce runs. The End step changes the
        // occurrence, and later items use these as their undo values.
        _origTrans = _setOccurrence.Translation;
        _origRot = _setOccurrence.Rotation;
        _origScale = _setOccurrence.Scale;

        _setRotationCenter = (_setOccurrence.GetRenderable() as ITransformRenderable).Origin;
        _origTransformation = _setOccurrence.Transform;

        // vyrbime prikazy a pridavame do multi prikazu
        HandleTransformationOnce(TransformStatus.Begin);
        // Begin only builds the relation snapshot, Transforming applies an intermediate step
        // without keeping it, and End applies the final change and leaves it in _cmdMulti.
        HandleTransformationOnce(TransformStatus.Transforming);
        HandleTransformationOnce(TransformStatus.End);

        // Only the End step's command group is kept in the collection, because the other steps
        // null or replace _cmdMulti.
        multiCmd.AddCommand(_cmdMulti, true);

        // nejdriv zjistime, jestli je prvek prirazen k nejake grupe (asembly)
        var organizerOccurrences = GetSelectedOccurrences();

        // ze zoznamu okurencii vyradime asembly (nie podclasses, iba vynimkou assembly) - zistujeme, ci asembly je selectnute
        organizerOccurrences.Remove(parent);
        // The parent itself and every occurrence sharing that parent are dropped, unless the
        // parent is a rigid group master. Those occurrences already moved with the target.
        foreach(var occ in organizerOccurrences.ToArray())
        {
          var parentOcc = FlexBaseDesigner.GetParentGraphRepresentativeOcc(occ);
          if(parentOcc == parent && !(parentOcc is IRigidOccGroupMaster))
          {
            organizerOccurrences.Remove(occ);
          }
        }

        // Read after End ran, so this is new times inverse old. For example, if the old transform
        // is the identity and the new one translates by (10,0,0), the delta is that same
        // translation, and each follow-up occurrence is translated by 10 along X.
        Matrix4 deltaTransformMatrix =
          _setOccurrence.Transform.Matrix * _origTransformation.Matrix.Inverse();

        // The target may still appear in the list when it is not its own parent; removing it keeps
        // it from being moved twice.
        organizerOccurrences.Remove(_setOccurrence);

        // magnet posuva vicero okurencii a pridavame ich do multi prikazu
        foreach(BaseGraphOcc occurrence in organizerOccurrences)
        {
          // Follow-up occurrences are always moved by matrix, whatever type the command was built
          // with. _use_VH is cleared because no value holders exist for them.
          _transformType = TransformTypeDesigner.Transform;
          _setTransformation = occurrence.Transform.TransformBy(deltaTransformMatrix);
          _setOccurrence = occurrence as BaseGraphOccWsp;
          _origTransformation = _setOccurrence.Transform;
          _use_VH = false;

          HandleTransformationOnce(TransformStatus.Begin);
          HandleTransformationOnce(TransformStatus.Transforming);
          HandleTransformationOnce(TransformStatus.End);

          multiCmd.AddCommand(_cmdMulti, true);
        }

        // From here on Undo and Redo replay the target and all follow-up occurrences together.
        _cmdMulti = multiCmd;

        _cmdStatus = CommandStatus.FINISHED_SUCCESSFUL;
        OnAfterExecute(new CommandBaseEventArgs());
        if (_invoker != null)
        {
          _invoker.AwakeSuspendCommands(this);
        }

        if (_render)
        {
          _graphicsControl.Render();
        }
        #endregion
      }
    }

    /// <summary>
    /// Reverses Suspend: selection, fold and undo/redo handlers are subscribed again, and
    /// annotations are rebuilt for the current occurrences.
    /// </summary>
    public override void Awake()
    {
      base.Awake();
      _organizer.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
      if (_interaction)
      {
        EventProvider.Instance.Register(NamedEvents.Occ_Fold_Property_Changed, Occ_Fold_Property_Changed);
      }

      _invoker.AfterCmdUndo += _invoker_AfterCmdUndo;
      _invoker.AfterCmdRedo += _invoker_AfterCmdRedo;

      _dynamicAnotationManager.SetUpDynamicAnnotations(GetSelectedOccurrences());
    }

    /// <summary>
    /// While suspended, this command stops reacting to selection, fold changes and undo/redo, and
    /// its annotations are removed.
    /// </summary>
    public override void Suspend()
    {
      base.Suspend();
      _organizer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
      if (_interaction)
      {
        EventProvider.Instance.DeRegister(NamedEvents.Occ_Fold_Property_Changed, Occ_Fold_Property_Changed);
      }

      _invoker.AfterCmdUndo -= _invoker_AfterCmdUndo;
      _invoker.AfterCmdRedo -= _invoker_AfterCmdRedo;

      _dynamicAnotationManager.CleanUpDynamicAnnotations();
    }

    /// <summary>
    /// Interactive mode unsubscribes every handler first, then destroys the operator, then pops the
    /// selection settings pushed in Execute. Operator events would otherwise still reach a command
    /// whose operator is gone.
    /// </summary>
    public override void Break()
    {
      if (_interaction)
      {
        EventProvider.Instance.DeRegister(NamedEvents.Occ_Fold_Property_Changed, Occ_Fold_Property_Changed);

        ((Op3DBaseTransform)_OpWorker).ObjectTransformed -= _opTransform_ObjectTransformed;
        ((Op3DBaseTransform)_OpWorker).ObjectTransform -= Cmd3DTransform_ObjectTransform;
        ((Op3DBaseTransform)_OpWorker).ObjectBeginTransform -= Cmd3DTransform_ObjectBeginTransform;

        _invoker.AfterCmdUndo -= _invoker_AfterCmdUndo;
        _invoker.AfterCmdRedo -= _invoker_AfterCmdRedo;

        // Detaches and disposes the operator and sets _OpWorker to null. Handlers that still fire
        // later, such as the undo handlers, would find no operator.
        CancelOps();

        if (_organizer.SelectSet != null)
          _organizer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
      }

      if (_interaction)
      {
        if (_organizer.SelectSet != null)
        {
          _organizer.SelectSet.PopSettings();
          _organizer.HighlightSet.PopSettings();
        }
      }

      // Unsubscribing is done in both modes, because the base class may have subscribed in either.
      AttachEvents(false);
      _cmdMulti = null;
      DoHideActions();

      _dynamicAnotationManager.CleanUpDynamicAnnotations();

      base.Break();

      // awake suspended commands
      _invoker.AwakeSuspendCommands(this);
      // Suspended commands are woken before the invoker reference is dropped; after this the
      // command cannot run further invoker calls.
      _invoker = null;
    }

    /// <summary>
    /// Only the fold-event registration and annotations are released here. Other handlers stay as
    /// left by Execute, Suspend or Break.
    /// </summary>
    public override void Finish()
    {
      if (_interaction)
      {
        EventProvider.Instance.DeRegister(NamedEvents.Occ_Fold_Property_Changed, Occ_Fold_Property_Changed);
      }

      _dynamicAnotationManager.CleanUpDynamicAnnotations();

      base.Finish();
    }

    #endregion

    /// <inheritdoc />
    public override object Clone()
    {
      // The clone always uses the interactive constructor with the same type, property grid and
      // environment. Code-mode targets and snapshots are not copied.
      CmdD3DTransform clone = new CmdD3DTransform((FlexDesigner)_organizer, _transformType, _propertyGrid, RuntimeEnvironment);

      return clone;
    }

    /// <summary>
    /// Sets up and registers actions to the environment in which they are executed in.
    /// </summary>
    protected override void SetUpActions()
    {
      //buildup control actions does the SetUpActions_Translate and Rotate in need!

      if(_useActions)
      {
        //finish - abort
        actAbort = BaseActionCmd.CreateAbortAction();
        actAbort.Execute += actAbort_Execute;
        _ActionListProvider.AddAction(actAbort);

        //gcs
        actGCS = new QUADATO.Harness.Common.Actions.Action();
        actGCS.Name = "GCS";
        actGCS.Text = "Global";
        actGCS.Execute += actGCS_Execute;
        actGCS.Image = Actuator.Properties.Resources._16_GCS.ToBitmap(); 
        _ActionListProvider.AddAction(actGCS);

        //lcs
        actLCS = new QUADATO.Harness.Common.Actions.Action();
        actLCS.Name = "LCS";
        actLCS.Text = "Local (object)";
        actLCS.Execute += actLCS_Execute;
        actLCS.Image = Actuator.Properties.Resources._16_LCS.ToBitmap();
        _ActionListProvider.AddAction(actLCS);

        //hcs
        actHCS = new QUADATO.Harness.Common.Actions.Action();
        actHCS.Name = "HCS";
        actHCS.Text = "Main handle";
        actHCS.Execute += actHCS_Execute;
        actHCS.Image = Actuator.Properties.Resources._16_HCS.ToBitmap();
        _ActionListProvider.AddAction(actHCS);

        // Workdesk builds its own rotate buttons. The Z button is created only if global
        // coordinates are active at setup time, so actBtnRotateZ can be null in local mode until
        // actions are reloaded.
        if(IsInEnvironment(CmdRunEnv.Workdesk))
        {
          // translate
          SetUpActions_Translate();

          // rotate
          actLblRotate = new QUADATO.Harness.Common.Actions.Action();
          actLblRotate.Name = "TransRotate";
          actLblRotate.Text = "Rotation:";
          _ActionListProvider.AddAction(actLblRotate);

          actRotate = new QUADATO.Harness.Common.Actions.Action();
          actRotate.Name = "Rotation";
          actRotate.Text = "";
          actRotate.Execute += actRotate_ExecuteX;
          _ActionListProvider.AddAction(actRotate);

          actBtnRotateX = new QUADATO.Harness.Common.Actions.Action();
          actBtnRotateX.Name = "actBtnRotateX";
          actBtnRotateX.Text = "Rotate X";
          actBtnRotateX.Execute += (s, e) => DoRotateSelectedOccurrences(GetWorkspaceRotateMatrix(ConvertAngleVal(actRotate), 0, 0));
          _ActionListProvider.AddAction(actBtnRotateX);

          actBtnRotateY = new QUADATO.Harness.Common.Actions.Action();
          actBtnRotateY.Name = "actBtnRotateY";
          actBtnRotateY.Text = "Rotate Y";
          actBtnRotateY.Execute += (s, e) => DoRotateSelectedOccurrences(GetWorkspaceRotateMatrix(0, ConvertAngleVal(actRotate), 0));
          _ActionListProvider.AddAction(actBtnRotateY);

          // In global coordinates Workdesk exposes only the Z rotation button, so Z is the only
          // axis that needs a button object.
          if(!LocalCoordinates)
          {
            actBtnRotateZ = new QUADATO.Harness.Common.Actions.Action();
            actBtnRotateZ.Name = "actBtnRotateZ";
            actBtnRotateZ.Text = "Rotate Z";
            actBtnRotateZ.Execute += (s, e) => DoRotateSelectedOccurrences(GetWorkspaceRotateMatrix(0, 0, ConvertAngleVal(actRotate)));
            _ActionListProvider.AddAction(actBtnRotateZ);
          }
        }
        // Designer gets the full set of translate buttons and rotate buttons for X, Y and Z
        // through the shared setup methods.
        if(IsInEnvironment(CmdRunEnv.Designer))
        {
  // translate
          SetUpActions_Translate();

          // rotate
          SetUpActions_Rotate();
        }
        // naqeue refresh for painters.
        base.SetUpActions();
      }
    }

    /// <inheritdoc />
    protected override List<ActionControlBase> CreateExposedActionList()
    {
      // Controls are added in the order shown, so button order on screen follows the Add calls
      // below.
      List<ActionControlBase> _todisplay = base.CreateExposedActionList();

      // Scale and a folded flat point have no coordinate-system choice. The three radios share the
      // Coordinate_system group and are created once and reused on every reload.
      if (_transformType != TransformTypeDesigner.Scale && !IsFlatPinFoldedSelected())
      {
        _todisplay.Add(_acrHCS ?? (_acrHCS = new ActionControlRadio(actHCS, "Coordinate_system", "HCS", MainHandleCoordinate)));
        _todisplay.Add(_acrGCS ?? (_acrGCS = new ActionControlRadio(actGCS, "Coordinate_system", "GCS", !LocalCoordinates)));
        _todisplay.Add(_acrLCS ?? (_acrLCS = new ActionControlRadio(actLCS, "Coordinate_system", "LCS", LocalCoordinates)));
      }

      // Workdesk hides the Z move button in global coordinates, matching the ground clamp used
      // there. Local coordinates add it.
      if(IsInEnvironment(CmdRunEnv.Workdesk))
      {
        if(_transformType == TransformTypeDesigner.Translation)
        {
          _todisplay.Add(new ActionControlLabel(actMoveLbl, "Translation", "LblRelX"));
          _todisplay.Add(new ActionControlTextBox(actMoveTxt, "Translation", "RelX"));
          // Calling the text handler here normalizes whatever the text box holds into a formatted
          // length before it is shown.
          if (LocalCoordinates)
          {
            _todisplay.Add(new ActionControl_OK_Button(actMoveZ, "Translation", "actMoveZ"));
          }
          _todisplay.Add(new ActionControl_OK_Button(actMoveY, "Translation", "actMoveY"));
          _todisplay.Add(new ActionControl_OK_Button(actMoveX, "Translation", "actMoveX"));
          
          actMoveTxt_Execute(null, EventArgs.Empty);
        }
        else if(_transformType == TransformTypeDesigner.Rotation && !IsFlatPinFoldedSelected())
        {
          _todisplay.Add(new ActionControlLabel(actLblRotate, "cgRotation", "LblRot"));
          _todisplay.Add(new ActionControlTextBox(actRotate, "cgRotation", "RelRotate"));
          // Local rotation in Workdesk exposes all three axis buttons; global rotation exposes
          // only Z.
          if (LocalCoordinates)
          {
            _todisplay.Add(new ActionControl_OK_Button(actBtnRotateZ, "cgRotation", "actBtnRotateZ"));
            _todisplay.Add(new ActionControl_OK_Button(actBtnRotateY, "cgRotation", "actBtnRotateY"));
            _todisplay.Add(new ActionControl_OK_Button(actBtnRotateX, "cgRotation", "actBtnRotateX"));
          }
          else
          {
            _todisplay.Add(new ActionControl_OK_Button(actBtnRotateZ, "cgRotation", "actBtnRotateZ"));
          }
          actRotate_ExecuteX(null, EventArgs.Empty);
        }
      }
      else if(IsInEnvironment(CmdRunEnv.Designer))
      {
        if(_transformType == TransformTypeDesigner.Translation)
        {
          _todisplay.Add(new ActionControlLabel(actMoveLbl, "Translation", "LblRelX"));
          _todisplay.Add(new ActionControlTextBox(actMoveTxt, "Translation", "RelX"));
          _todisplay.Add(new ActionControl_OK_Button(actMoveZ, "Translation", "actMoveZ"));
          _todisplay.Add(new ActionControl_OK_Button(actMoveY, "Translation", "actMoveY"));
          _todisplay.Add(new ActionControl_OK_Button(actMoveX, "Translation", "actMoveX"));

          actMoveTxt_Execute(null, EventArgs.Empty);
        }
        else if(_transformType == TransformTypeDesigner.Rotation && !IsFlatPinFoldedSelected())
        {
          _todisplay.Add(new ActionControlLabel(actLblRotate, "cgRotation", "LblRot"));
          _todisplay.Add(new ActionControlTextBox(actRotate, "cgRotation", "RelRotate"));
          _todisplay.Add(new ActionControl_OK_Button(actBtnRotateZ, "cgRotation", "actBtnRotateZ"));
          _todisplay.Add(new ActionControl_OK_Button(actBtnRotateY, "cgRotation", "actBtnRotateY"));
          _todisplay.Add(new ActionControl_OK_Button(actBtnRotateX, "cgRotation", "actBtnRotateX"));
          
          actRotate_ExecuteX(null, EventArgs.Empty);
        }
      }

      return _todisplay;
    }

    /// <inheritdoc />
    protected override void AfterExposedMainActionsCreated()
    {
      base.AfterExposedMainActionsCreated();
      // Abort is placed among the main actions so it shows as a finish button next to the base
      // command's main actions.
      _ExposedMainActions.Add(new ActionControl_OK_Button(actAbort, "aFin", "abort"));
    }

    /// <inheritdoc />
    protected override void TestDeleteCutCopy(bool en)
    {
      // Delete is allowed only when every selected item permits deletion in both its
      // disabled-action flags and CanDelete. Copy depends on the clipboard check, and cut is
      // always disabled.
      bool canDelete = true;
      bool canCopy = true;
      var sset = _organizer.SelectSet;
      if (sset != null)
      {
        // The incoming flag is overridden by whether anything is selected, so an empty selection
        // disables delete and copy.
        en = sset.Count > 0;
        canDelete = sset.All(bo => !Core.Utils.Utils.TestFlag((int)bo.DisabledActions, (int)OccurrenceActionType.Delete) && bo.CanDelete);
      }

      // copy paste feature is not available for a complex entity work in progress
      canCopy = CmdD3DComplexEntityClipboard.CanCopy(_organizer.SelectSet);
      canDelete &= en;
      canCopy &= en;
      // While a drag is in progress, BlockDelete sets this flag, and delete stays off until the
      // drag ends.
      if (_blockDelete) canDelete = false;
      if (actDelete.Enabled != canDelete)
      {
        actDelete.Enabled = canDelete;
      }
      if (acCopy != null && acCopy.Enabled != canCopy)
      {
        acCopy.Enabled = canCopy;
      }
      en = false;
      if (acCut != null && acCut.Enabled != en)
      {
        acCut.Enabled = en;
      }
    }

    /// <summary>
    /// Maps each renderable the operator would move to its occurrence. Keying by ID drops
    /// duplicates, for example when two renderables resolve to the same occurrence.
    /// </summary>
    public List<BaseGraphOcc> GetSelectedOccurrences()
    {
      Dictionary<string, BaseGraphOcc> idToOccurenceMap =
        new Dictionary<string, BaseGraphOcc>();

      var rends = GetSelectedRenderables(out List<ITransformRenderable> forcedRendrables);
      foreach (ITransformRenderable rend in rends)
      {
        BaseGraphOcc occ = _organizer.GetOccurrenceByRndr(rend) as BaseGraphOcc;

        idToOccurenceMap[occ.ID] = occ;
      }

      return idToOccurenceMap.Values.ToList();
    }

    #endregion

    #region Transform Op Events

    /// <summary>
    /// Normalizes the rotation text box; the parsed value is discarded here and read again when a
    /// rotate button is pressed.
    /// </summary>
    private void actRotate_ExecuteX(object sender, EventArgs e)
    {
      ConvertAngleVal(actRotate);
    }

    /// <summary>
    /// In Workdesk the entered angle becomes a rotation about Z through the manipulator origin. All
    /// selected occurrences then receive it as one undoable command.
    /// </summary>
    private void actRotateOK_Execute(object sender, EventArgs e)
    {
      Matrix4 transform = Matrix4.Zero;
      if (IsInEnvironment(CmdRunEnv.Workdesk))
      {
        float workdeskRotation = ConvertAngleVal(actRotate);
        transform = GetWorkdeskRotateMatrix(workdeskRotation);
      }

      DoRotateSelectedOccurrences(transform);
    }

    /// <summary>
    /// The text box value is used as a relative offset along one axis, and local coordinates rotate
    /// it into the manipulator frame. For example, with "25" entered, Move X shifts every selected
    /// occurrence by 25 along X.
    /// </summary>
    private void actMoveX_Execute(object sender, EventArgs e)
    {
      DoTransformSelectedOccurrences(new Vector3(Val2Mt(actMoveTxt), 0, 0));
    }

    private void actMoveY_Execute(object sender, EventArgs e)
    {
      DoTransformSelectedOccurrences(new Vector3(0, Val2Mt(actMoveTxt), 0));
    }

    private void actMoveZ_Execute(object sender, EventArgs e)
    {
      DoTransformSelectedOccurrences(new Vector3(0, 0, Val2Mt(actMoveTxt)));
    }

    /// <summary>
    /// Rewrites the text as a formatted length in the unit that was parsed from it.
    /// </summary>
    private void actMoveTxt_Execute(object sender, EventArgs e)
    {
      ConvertLengthVal(actMoveTxt);
    }

    #endregion

    #region Interaction Op sender events

    /// <summary>
    /// Drag end: the final change is committed through the invoker, and delete is allowed again.
    /// </summary>
    private void _opTransform_ObjectTransformed(object sender, OpPropChangeEventArgs<Vector3> e)
    {
      HandleTransformation(sender, e, TransformStatus.End);
      BlockDelete(false);
    }

    /// <summary>
    /// Every intermediate step is applied directly, without history. Delete stays blocked so the
    /// objects being dragged cannot be removed mid-drag.
    /// </summary>
    private void Cmd3DTransform_ObjectTransform(object sender, OpPropChangeEventArgs<Vector3> e)
    {
      HandleTransformation(sender, e, TransformStatus.Transforming);
      BlockDelete(true);
      _dynamicAnotationManager.UpdateDynamicAnnotations();
    }

    private void Cmd3DTransform_ObjectBeginTransform(object sender, OpPropChangeEventArgs<Vector3> e)
    {
      // The origin is captured before Begin is handled, so every change item of this drag uses the
      // same rotation centre.
      _origin = ((Op3DBaseTransform)_OpWorker).Origin;
      HandleTransformation(sender, e, TransformStatus.Begin);
    }

    #endregion

    #region Undo, Redo Events

    /// <summary>
    /// Undo and redo move objects without the operator knowing, so the manipulator is repositioned
    /// to match.
    /// </summary>
    private void _invoker_AfterCmdUndo(object sender, CommandStatusChanges e)
    {
      ((Op3DBaseTransform)_OpWorker).UpdateManipulator();
    }

    private void _invoker_AfterCmdRedo(object sender, CommandStatusChanges e)
    {
      ((Op3DBaseTransform)_OpWorker).UpdateManipulator();
    }

    #endregion

    #region Action events
    void actAbort_Execute(object sender, EventArgs e)
    {
      Break();
    }

    /// <summary>
    /// Global mode clears both the local and main-handle flags and then refreshes origin objects.
    /// Workdesk reloads its controls because its visible buttons depend on the frame.
    /// </summary>
    void actGCS_Execute(object sender, EventArgs e)
    {
      _graphicsControl.AllowRedraw = false;
      LocalCoordinates = false;
      MainHandleCoordinate = false;
      UpdateManipulatorOriginObjects();
      _graphicsControl.AllowRedraw = true;
      _graphicsControl.Render();
      if(IsInEnvironment(CmdRunEnv.Workdesk))
      {
        ReloadActions();
      }
    }

    void actLCS_Execute(object sender, EventArgs e)
    {
      // A click on the local radio is ignored while more than one occurrence is selected, since
      // UpdateLCS then disables local coordinates.
      if (!LocalCoordinatesEnabled)
      {
        return;
      }
      _graphicsControl.AllowRedraw = false;
      MainHandleCoordinate = false;
      UpdateManipulatorOriginObjects();
      LocalCoordinates = true;
      _graphicsControl.AllowRedraw = true;
      _graphicsControl.Render();

      if (IsInEnvironment(CmdRunEnv.Workdesk))
      {
        ReloadActions();
      }
    }

    /// <summary>
    /// Main-handle mode sets its flag first, so the origin objects are rebuilt from the main handle
    /// before local coordinates are turned off.
    /// </summary>
    void actHCS_Execute(object sender, EventArgs e)
    {
      _graphicsControl.AllowRedraw = false;
      MainHandleCoordinate = true;
      LocalCoordinates = false;
      UpdateManipulatorOriginObjects();
      
      _graphicsControl.AllowRedraw = true;
      _graphicsControl.Render();

      if (IsInEnvironment(CmdRunEnv.Workdesk))
      {
        ReloadActions();
      }
    }

    /// <summary>
    /// Re-synchronizes the operator with a new selection. The operator type is swapped when needed,
    /// then origin objects, annotations, Z axis, LCS and main-handle state are refreshed under one
    /// suppressed redraw.
    /// </summary>
    void SelectSet_SelectionChanged(object sender, EventArgs e)
    {
      _organizer.HighlightSet.Clear();
      Op3DBaseTransform operWorker = _OpWorker as Op3DBaseTransform;

      if (operWorker == null)
        return;

      // True when the operator kind no longer fits: a folded flat point is now selected without
      // the fold operator, or the fold operator remains while no such point is selected.
      if(!_OpWorker.IsTypeof<Op3DRotateSimpleFold>() && IsFlatPinFoldedSelected() || _OpWorker.IsTypeof<Op3DRotateSimpleFold>() && !IsFlatPinFoldedSelected())
      {
        // Unregister op events
        operWorker.ObjectTransformed -= _opTransform_ObjectTransformed;
        operWorker.ObjectTransform -= Cmd3DTransform_ObjectTransform;
        operWorker.ObjectBeginTransform -= Cmd3DTransform_ObjectBeginTransform;

        // The old operator is detached and disposed before a new one is built, and the controls
        // are reloaded because the radio and rotate controls depend on the operator kind.
        operWorker.Detach();
        operWorker.Dispose();

        _OpWorker = null;
        ActivateOperator();
        ReloadActions();

        operWorker = _OpWorker as Op3DBaseTransform;
      }

      // Redraw stays off until all refresh steps have run, so the scene is rendered once at the
      // end.
      _graphicsControl.AllowRedraw = false;
      if (operWorker != null)
      {
        List<ITransformRenderable> forcedRendrables;
        var selectedRenderables = GetSelectedRenderables(out forcedRendrables);

        operWorker.ManipulatorOriginObjects = forcedRendrables;
        operWorker.SelectedObjects = selectedRenderables;
      }

      _dynamicAnotationManager.CleanUpDynamicAnnotations();
      _dynamicAnotationManager.SetUpDynamicAnnotations(GetSelectedOccurrences());

      UpdateZaxis();
      UpdateLCS();
      UpdateMainHandle();
      _graphicsControl.AllowRedraw = true;
      _graphicsControl.Render();
    }

    /// <summary>
    /// Handles property change event from workspace signalizes,
    /// that a fold occurence has changed its fold matrix and worker has to re-init.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected virtual void Occ_Fold_Property_Changed(object sender, EPEventArg e)
    {
      // A changed fold matrix needs the same operator rebuild and refresh as a selection change,
      // so the selection handler is reused.
      SelectSet_SelectionChanged(this, null);
    }
    #endregion

    private BaseGraphOccWsp InitialPartReplacement(BaseGraphOccWsp occurrence)
    {
      // Only subparts are replaced. Any other occurrence, including a subpart whose parent is not
      // a graph occurrence, gives back the input or null.
      return (occurrence is OccSubPart) ? ((OccSubPart)occurrence).GetParentPart() as BaseGraphOccWsp : occurrence;
    }

    /// <summary>
    /// Each selected occurrence gets its own code-mode sub-command. All of them run inside one
    /// multi-command, so one undo reverts the whole move.
    /// </summary>
    private void DoTransformSelectedOccurrences(Vector3 vT)
    {
      CmdMultiCmdHandler cmd = new CmdMultiCmdHandler(_graphicsControl);
      cmd.SelectLastPanelOnFinish = false;

      // The offset stays in world axes unless local coordinates are on. In that case it is rotated
      // into the manipulator frame first.
      Vector3 transOffset = vT;
      if (LocalCoordinates)
      {
        transOffset = ApplyLocalCoordinateRotation(transOffset);
      }

      foreach (BaseGraphOccWsp occ in GetSelectedOccurrences().OfType<BaseGraphOccWsp>())
      {
        // Sub-commands get absolute targets: current translation plus offset, rendering off and
        // virtual groups ignored. For example, an occurrence at (100,0,0) with offset (25,0,0)
        // gets target (125,0,0).
        CmdD3DTransform subCmd = new CmdD3DTransform(_organizer, occ, occ.Translation + transOffset,
          _transformType, false, true, true);
        subCmd.SelectLastPanelOnFinish = false;
        cmd.AddCommand(subCmd);
      }
      // The multi-command is run through the invoker, so it enters history as one step, and then
      // the manipulator is moved to the new position.
      _invoker.ExecuteCommand(cmd);

      ((Op3DBaseTransform)_OpWorker).UpdateManipulator();

      _graphicsControl?.Render();
    }

    /// <summary>
    /// Each selected occurrence receives its current transform composed with the given matrix as an
    /// absolute Transform target. All the sub-commands run as one undo step.
    /// </summary>
    private void DoRotateSelectedOccurrences(Matrix4 transform)
    {
      CmdMultiCmdHandler cmd = new CmdMultiCmdHandler(_graphicsControl);
      cmd.SelectLastPanelOnFinish = false;
      cmd.AllowRender = true;

      foreach (BaseGraphOccWsp occ in GetSelectedOccurrences().OfType<BaseGraphOccWsp>())
      {
        CmdD3DTransform subCmd = new CmdD3DTransform(
          _organizer, occ, occ.Transform.TransformBy(transform), false, true, true);
        subCmd.SelectLastPanelOnFinish = false;
        cmd.AddCommand(subCmd);
      }
      _invoker.ExecuteCommand(cmd);

      ((Op3DBaseTransform)_OpWorker).UpdateManipulator();

      _graphicsControl?.Render();
    }

    /// <summary>
    /// Takes the selection plus the transformable occurrences of any selected
    /// ITransformRelatedObjects, and keeps only those that GetSelectedOccurrences would also move.
    /// </summary>
    private IEnumerable<BaseOccurrence> GetTransformableOccurrencesFromSelectSet()
    {
      var subSelSet = _organizer.SelectSet;
      var subOccs = _organizer.SelectSet.OfType<ITransformRelatedObjects>().SelectMany(g => g.GetTransformableOccurrences());
      var selectAll = subSelSet.Union(subOccs);
      var visible = GetSelectedOccurrences();
      return selectAll.Intersect(visible);
    }

    /// <summary>
    /// Picks the frame for a button-driven rotation: the first selected occurrence's own axes in
    /// local mode, otherwise world axes.
    /// </summary>
    private Matrix4 GetWorkspaceRotateMatrix(float rX, float rY, float rZ)
    {
      Matrix4 transform = Matrix4.Zero;
      if (LocalCoordinates)
      {
        transform = GetWorkspaceRotateMatrixLocal(rX, rY, rZ);
      }
      else
      {
        transform = GetWorkspaceRotateMatrixGlobal(rX, rY, rZ);
      }
      return transform;
    }

    /// <summary>
    /// Wraps the world-axis rotation between the translation by minus the computed manipulator
    /// origin and its inverse. The rotation therefore pivots on that origin, not on the world
    /// origin.
    /// </summary>
    private Matrix4 GetWorkspaceRotateMatrixGlobal(float rX, float rY, float rZ)
    {
      Point3 origin = ((Op3DBaseTransform)_OpWorker).ComputeOrigin();
      Matrix4 originMatrix = Matrix4.FromTranslation(-origin.ToVector3());
      Matrix4 transformMatrix = Matrix4.FromRotation(new Vector3(rX, rY, rZ));
      return originMatrix.Inverse() * transformMatrix * originMatrix;
    }

    /// <summary>
    /// With no selected graph occurrences, the identity is returned and nothing rotates. Only the
    /// first occurrence's rotation defines the local frame, even when several are selected.
    /// </summary>
    private Matrix4 GetWorkspaceRotateMatrixLocal(float rX, float rY, float rZ)
    {
      var occs = GetSelectedOccurrences().OfType<BaseGraphOccWsp>().ToList();
      if (occs.Count == 0) return Matrix4.Identity;
      var occ = occs[0];
      Point3 origin = ((Op3DBaseTransform)_OpWorker).ComputeOrigin();
      Matrix4 originMatrix = Matrix4.FromTranslation(-origin.ToVector3());
      Matrix4 localMatrix = Matrix4.FromRotation(occ.Rotation).Inverse();
      Matrix4 transformMatrix = Matrix4.FromRotation(new Vector3(rX, rY, rZ));
      // The rotation is moved into the occurrence's frame by conjugating with its inverse
      // rotation, then into the origin frame by conjugating with the origin translation. Entering
      // 90 on X thus turns about the occurrence's own X axis through the manipulator origin.
      return originMatrix.Inverse() * localMatrix.Inverse() * transformMatrix * localMatrix * originMatrix;
    }

    /// <summary>
    /// Workdesk rotation uses only the Z axis, with the same origin conjugation as the global case.
    /// </summary>
    private Matrix4 GetWorkdeskRotateMatrix(float rX)
    {
      Point3 origin = ((Op3DBaseTransform)_OpWorker).ComputeOrigin();

      Matrix4 originMatrix = Matrix4.FromTranslation(-origin.ToVector3());
      // Only the Z component is set, so the other two angles are zero.
      Matrix4 transformMatrix = Matrix4.FromRotation(Vector3.UnitZ * rX);
      return originMatrix.Inverse() * transformMatrix * originMatrix;
    }

    #region Transform handling

    /// <summary>
    /// Runs one stage of a code-driven transform on _setOccurrence. Begin only snapshots relations,
    /// Transforming executes and discards, and End executes and keeps the result in _cmdMulti.
    /// </summary>
    private void HandleTransformationOnce(TransformStatus ts)
    {
      CmdPropertyChange cmdPropChange = new CmdPropertyChange(_graphicsControl, false, false);
      // A fresh command group is made for every call, so whatever a previous stage left in
      // _cmdMulti is replaced.
      _cmdMulti = new CmdOccMultiCmdHandler(_organizer, false, false, false);

      ITransformRenderable _rend = _setOccurrence.GetRenderable() as ITransformRenderable;

      ChangedItem item = CreateChangedItems(_setOccurrence, _rend, ts, _transformType);
      List<ChangedItem> changedItemsVH = new List<ChangedItem>() { item };

      ChangedItem itemVH = CreateChangedItemsVH(_setOccurrence, _rend, ts, _transformType);

      // Both items are built, but only one is submitted. The vector item is always the one passed
      // to relation lookups as the changed item.
      cmdPropChange.AddChangedItem(_use_VH ? itemVH : item);
      List<IRenderable> selectedRendrables = new List<IRenderable>() { _rend };

      // get dynamic relation commands
      List<DynamicCommandItem> dynItms = new List<DynamicCommandItem>();

      // End asks relations for snapshot-based commands (final); Transforming asks for non-snapshot
      // ones. The selected renderable list excludes commands aimed at the target itself.
      if (ts == TransformStatus.End)
      {
        List<DynamicCommandItem> relList = GetFilteredDynamicCmdList(_setOccurrence, changedItemsVH, true, selectedRendrables);
        dynItms.AddRange(relList);
      }
      else if (ts == TransformStatus.Transforming)
      {
        List<DynamicCommandItem> relList = GetFilteredDynamicCmdList(_setOccurrence, changedItemsVH, false, selectedRendrables);
        dynItms.AddRange(relList);
      }
      else
      {
        // in case of _transformStatusProcessStart - force build internal snapshot to capture state
        // before modify
        _organizer.ForceInternalSnapshotBuilding(_setOccurrence, _setOccurrence.ID, RelationAction.Translation, changedItemsVH);
        return;
      }

      cmdPropChange.UndoDescription = _transformType.ToString();

      _cmdMulti.AddCommand(cmdPropChange, true);

      _cmdMulti.CreateCommandsFromRelActionItem(dynItms);

      // Only End keeps the executed group for Undo and Redo; the Transforming group is disposed
      // right after it runs.
      if (ts == TransformStatus.End)
      {
        _cmdMulti.Execute();
      }
      else if (ts == TransformStatus.Transforming)
      {
        _cmdMulti.Execute();
        _cmdMulti.Dispose();
        _cmdMulti = null;
      }
    }

    /// <summary>
    /// Builds the vector or matrix change item for the current stage. The property name and the old
    /// and new values come from the transform type, and the finished flag is set only at End.
    /// </summary>
    private ChangedItem CreateChangedItems(
      BaseGraphOcc occurrence,
      ITransformRenderable renderable,
      TransformStatus ts,
      TransformTypeDesigner tt)
    {
      string ts_name;
      Vector3 diffRotation = Vector3.Invalid;
      Vector3 oldValue = Vector3.Invalid;
      Vector3 newValue = Vector3.Invalid;
      Matrix4Transform oldTransMtrx = Matrix4Transform.Invalid;
      Matrix4Transform newTransMtrx = Matrix4Transform.Invalid;

      // A Transform type carries the matrices; each other type carries one vector pair from the
      // snapshot and targets.
      switch (tt)
      {
        case TransformTypeDesigner.Translation:
          ts_name = "Translation";
          oldValue = _origTrans;
          newValue = _setTranslation;
          break;
        case TransformTypeDesigner.Rotation:
          ts_name = "Rotation";
          oldValue = _origRot;
          newValue = _setRotation;

          // podobne jako pri scale, i pri rotaci spocitat rozdil a nepredavat rovnou separatni sadu hodnot
          Matrix4 originTrans = Matrix4.FromTranslation(_origTrans);
          // get diff transformation
          Matrix4 diffTrans = originTrans * Matrix4.FromRotation(_setRotation) * Matrix4.FromRotation(_origRot).Inverse() * originTrans.Inverse();
          // raw diff rotation vector (without demanding snap and constraints)
          diffRotation = diffTrans.Rotation;
          // The rotation difference is set only for Rotation. Scale passes the invalid vector in
          // the diff slot, and Translation and Transform pass zero.
          break;
        case TransformTypeDesigner.Scale:
          ts_name = "Scale";
          oldValue = _origScale;
          newValue = _setScale;
          break;
        default: // all
          ts_name = "Transform";
          oldTransMtrx = _origTransformation;
          newTransMtrx = _setTransformation;
          break;
      }

      // The finished flag tells the property change that this is the final step of the transform.
      bool _isFinished = ts == TransformStatus.End;
      ChangedItem retVal;
      switch (tt)
      {
        case TransformTypeDesigner.Transform:
          retVal = new ChangedItemRot(renderable, ts_name, oldTransMtrx, newTransMtrx,
            Point3.Invalid, Vector3.Zero, _isFinished, true);
          break;
        case TransformTypeDesigner.Rotation:
        case TransformTypeDesigner.Scale:
          retVal = new ChangedItemRot(renderable, ts_name, oldValue, newValue,
            _setRotationCenter, diffRotation, _isFinished, true);
          break;
        case TransformTypeDesigner.Translation:
        default:
          retVal = new ChangedItemRot(renderable, ts_name, oldValue, newValue,
            Point3.Invalid, Vector3.Zero, _isFinished, true);
          break;
      }
      return retVal;
    }

    /// <summary>
    /// Builds the value-holder change item. At End the whole old transformation is paired with the
    /// renderable's current transform instead of the value holders, so the final state is written
    /// as a matrix.
    /// </summary>
    private ChangedItem CreateChangedItemsVH(
      BaseGraphOcc occurrence,
      ITransformRenderable renderable,
      TransformStatus ts,
      TransformTypeDesigner tt)
    {
      string ts_name;
      object oldValue_VH;
      object newValue_VH;

      // Renderable.Transform already contains the Transforming step's effect when End runs, which
      // makes it the final value.
      if (ts == TransformStatus.End)
      {
        ts_name = "Transform";
        oldValue_VH = _origTransformation;
        newValue_VH = renderable.Transform;
      }
      else if (tt == TransformTypeDesigner.Translation)
      {
        ts_name = "Translation_VH";
        oldValue_VH = _origTrans_VH;
        newValue_VH = _setTranslation_VH;
      }
      else if (tt == TransformTypeDesigner.Rotation)
      {
        ts_name = "Rotation_VH";
        oldValue_VH = _origRot_VH;
        newValue_VH = _setRotation_VH;
      }
      else if (tt == TransformTypeDesigner.Scale)
      {
        ts_name = "Scale_VH";
        oldValue_VH = _origScale_VH;
        newValue_VH = _setScale_VH;
      }
      else
      {
        ts_name = "Transform";
        oldValue_VH = _origTransformation;
        newValue_VH = renderable.Transform;
      }

      ChangedItem retVal;

      // The two branches differ only in the finished flag; the centre and the raw constructor
      // vector go into both.
      if (ts == TransformStatus.End)
      {
        retVal = new ChangedItemRot(renderable, ts_name, oldValue_VH, newValue_VH,
          _setRotationCenter, _setValue , true, true);
      }
      else
      {
        retVal = new ChangedItemRot(renderable, ts_name, oldValue_VH, newValue_VH,
          _setRotationCenter, _setValue, false, true);
      }
      return retVal;
    }

    /// <summary>
    /// Turns one operator event into commands. Change items are grouped per renderable, and
    /// relation commands are gathered from the related-object filter. At End everything goes
    /// through the invoker; while dragging it runs directly and is discarded.
    /// </summary>
    private void HandleTransformation(object sender, OpPropChangeEventArgs<Vector3> e, TransformStatus ts)
    {
      Dictionary<IRenderable, List<ChangedItem>> renderableChangedItems = new Dictionary<IRenderable, List<ChangedItem>>();
      CmdPropertyChange cmdPropChange = new CmdPropertyChange(_graphicsControl, false, false);
      // Recreated on every event, so each drag step or end builds its own command group.
      _cmdMulti = new CmdOccMultiCmdHandler(_organizer, true, false, false);
      _cmdMulti.SelectLastPanelOnFinish = false;
      _cmdMulti.HandleCommandPannels = false;

      foreach (PropChange<ITransformRenderable, Vector3> prp in e.ChangedObjects)
      {
        // angle of rotation during and after manipulation
        Vector3 angle = Vector3.Invalid;
        Op3DRotate opRot = _OpWorker as Op3DRotate;
        if (opRot != null)
        {
          // While dragging, the rotation operator reports the increment since the last step; at
          // the end it reports the total angle. Non-rotation operators leave the angle invalid.
          angle = ts != TransformStatus.End ? opRot.AngleIncrement : opRot.Angle;
        }

        // create changed item
        ChangedItem item;

        // special cases
        // FlatConnector - point and three plains can be rotated
        ChangedItem itemIn = null;
        ChangedItem itemOut = null;
        // A folded flat point changes through its two orientations. These are captured at Begin
        // and submitted only at End, so intermediate steps add no property change for it.
        if (IsFlatPinFoldedSelected())
        {
          var flatPoint = _organizer.GetOccurrenceByRndr(prp.ModifiedObject) as OccFlatPoint;
          if (flatPoint != null)
          {
            if (ts == TransformStatus.End)
            {
              itemIn = new ChangedItem(flatPoint, "OrientationIn", _origOrientationIn, flatPoint.OrientationIn, false);
              itemOut = new ChangedItem(flatPoint, "OrientationOut", _origOrientationOut, flatPoint.OrientationOut, false);
            }
            else if(ts == TransformStatus.Begin)
            {
              _origOrientationIn = flatPoint.OrientationIn;
              _origOrientationOut = flatPoint.OrientationOut;
            }
          }
        }

        // The only difference between the branches is the finished flag passed to the item.
        if (ts == TransformStatus.End)
        {
          item = new ChangedItemRot(_organizer.GetOccurrenceByRndr(prp.ModifiedObject), prp.PropertyName,
            prp.OldValue, prp.NewValue, _origin, angle, true, false);
        }
        else
        {
          item = new ChangedItemRot(_organizer.GetOccurrenceByRndr(prp.ModifiedObject), prp.PropertyName,
            prp.OldValue, prp.NewValue, _origin, angle, false, false);
        }

        if (IsFlatPinFoldedSelected())
        {
          if (ts == TransformStatus.End)
          {
            cmdPropChange.AddChangedItem(itemIn);
            cmdPropChange.AddChangedItem(itemOut);
          }
        }
        else
        {
          cmdPropChange.AddChangedItem(item);
        }

        // Even for a folded flat point the plain item is recorded here, because relation lookups
        // need a changed item per renderable.
        List<ChangedItem> changedItems;
        if (!renderableChangedItems.TryGetValue(prp.ModifiedObject, out changedItems))
        {
          changedItems = new List<ChangedItem>();
          renderableChangedItems.Add(prp.ModifiedObject, changedItems);
        }
        changedItems.Add(item);
      }

      List<DynamicCommandItem> dynItms = new List<DynamicCommandItem>();
      //get post commands
      Dictionary<IRenderable, List<ChangedItem>> filteredRelatedObjects =
        new Dictionary<IRenderable, List<ChangedItem>>();

      #region Post commands from related objects
      // filter related objects - make closure and reject these, which are not part of given closure
      filteredRelatedObjects = FilterRelatedObjects(renderableChangedItems);

      // execute each related object separately
      foreach (IRenderable rendrable in filteredRelatedObjects.Keys)
      {
        // Begin snapshots each relation group, since the relation code needs the state from before
        // the manipulation. Later stages request the final or intermediate commands.
        BaseOccurrence occ = _organizer.GetOccurrenceByRndr(rendrable);

        // Passing all changed renderables drops relation commands aimed at objects that are being
        // transformed directly.
        if (ts == TransformStatus.End)
        {
          List<DynamicCommandItem> relList = GetFilteredDynamicCmdList(occ, renderableChangedItems[rendrable],
            true, renderableChangedItems.Keys);
          dynItms.AddRange(relList);
        }
        else if (ts == TransformStatus.Transforming)
        {
          List<DynamicCommandItem> relList = GetFilteredDynamicCmdList(occ, renderableChangedItems[rendrable],
            false, renderableChangedItems.Keys);
          dynItms.AddRange(relList);
        }
        else
        {
          // force build internal snapshot of objects participating relation except of changed item
          // we must know original state of objects before manipulation
          _organizer.ForceInternalSnapshotBuilding(occ, occ.ID, RelationAction.Translation,
            renderableChangedItems[rendrable]);
          continue;
        }
      }
      #endregion

      // Only the end of a drag reaches the invoker and so enters history. The property grid is
      // refreshed, because values changed outside it.
      if (ts == TransformStatus.End)
      {
        cmdPropChange.UndoDescription = _transformType.ToString();
        _cmdMulti.AddCommand(cmdPropChange, true);
        _cmdMulti.CreateCommandsFromRelActionItem(dynItms);

        _invoker.ExecuteCommand(_cmdMulti);

        if (_propertyGrid != null)
        {
          _propertyGrid.UpdateValues();
        }
      }
      else if (ts == TransformStatus.Transforming)
      {
        // Intermediate steps run directly with redraw suppressed. They are disposed afterwards, so
        // only the end result is undoable.
        cmdPropChange.UndoDescription = _transformType.ToString();

        _cmdMulti.AddCommand(cmdPropChange, true);
        _cmdMulti.CreateCommandsFromRelActionItem(dynItms);

        // We don't need to render in transformation. It should be enough just in end of manipulation.
        _organizer.CurrentView.AllowRedraw = false;

        // Fixed Length dynamics
        List<OccControlPath> affectedPaths = FixedLengthsHelper.GetAffectedControlPaths(dynItms)
          .Where(p => p.HasFixedLength && p.HasSnap).ToList();
        // Only control paths with both a fixed length and snapping need the check below; other
        // paths just execute.
        if (affectedPaths.Any())
        {
          // The length of each affected path before this step is recorded per ID, for comparison
          // after the step runs.
          Dictionary<string, ValueHolder> origValueHolders = new Dictionary<string, ValueHolder>();
          foreach (OccControlPath path in affectedPaths)
          {
            origValueHolders[path.ID] = path.Length_VH;
          }

          _cmdMulti.Execute();

          Op3DBaseTransform op = (Op3DBaseTransform)_OpWorker;
          foreach (OccControlPath path in affectedPaths)
          {
            double origLen = origValueHolders[path.ID].NumVal;
            double newLen = path.Length_VH.NumVal;
            double reqLen = path.RequiredFixedLength.NumVal;
            double relTol = FixedLengthsHelper.GetRelativeTolerance(path);
            // Applies when the path was already at its required length within the relative
            // tolerance. For example, required 100 with tolerance 0.01 accepts an original of
            // 100.5, because the allowed deviation is 1.005.
            if (origLen.EqualsWithEps(reqLen, origLen * relTol))
            {
              // Special rule - When the closest point (to the relative cursor) wasn't chosen, we must have some reason to chose it.
              // Either too far away from the closest point or the Alt Down key (key for affecting the snapping rule)
              bool isClosestPointChosen = Math.Abs(newLen - reqLen) < Math.Abs(origLen - reqLen);
              // Leaving the fixed length takes either a drag of more than 20 pixels on the
              // operator or the Alt key held down.
              bool isTooEmotionalCausedByLossOfConnection = op.DeltaPx > 20 || op.AltDown;
              // Moving away from the fixed length without either reason undoes the step. For
              // example, going from 100.5 to 103 with a small drag and no Alt is reverted, and the
              // operator is told the transformation was canceled.
              if (!isClosestPointChosen && !isTooEmotionalCausedByLossOfConnection)
              {
                // Undo the transformation
                _cmdMulti.Undo();
                op.TransformationCanceled();
                // we already have the correct position restored, we don't need to fix it anymore
                break;
              }

              // A step that brings the path closer to its required length is accepted as the
              // operator's new base position.
              if (isClosestPointChosen)
              {
                // When the closest point from the perfect fixed length position is reached, always confirm it, so user can follow the axis
                // from that point on until the closest point is again changed due to the Alt Down press or some move command
                op.AcceptCurrentPosition();
              }
            }
            else
            {
              // Special rule - In case of transforming one of a vert/horiz set of connectors, their paths are not horiz/vert anymore and
              // we don't want to step from these newly established stable positions anymore
              op.AcceptCurrentPosition();
            }
          }
        }
        else
        {
          _cmdMulti.Execute();
        }

        // The intermediate group is discarded and redraw is restored; the operator's own rendering
        // shows the step.
        _cmdMulti.Dispose();
        _cmdMulti = null;
        _organizer.CurrentView.AllowRedraw = true;
      }
    }

    #region Auxiliary Code for Rigid Groups

    /// <summary>
    /// Keeps one renderable per connected group of changed objects. Each occurrence is merged with
    /// its transformation-related objects, groups sharing members are merged, and renderables are
    /// kept only when their occurrence is a group key.
    /// </summary>
    private Dictionary<IRenderable, List<ChangedItem>> FilterRelatedObjects(
      Dictionary<IRenderable, List<ChangedItem>> inList)
    {
      // result
      Dictionary<IRenderable, List<ChangedItem>> outList =
        new Dictionary<IRenderable, List<ChangedItem>>();

      // iterate trough all changed objects
      // sometimes rendrables cannot underlay rigid groups
      // and eg. flat connector, might have multiple representations through connectors,
      // parts, constraint sets (main and graph), subparts, holders etc.
      // The idea is to sort all involved occurences into "rigid groups" and preserve
      // only those involved rendrables, which are in the same relation as represented
      // by occurence in changeditem

      // they means there is to be only one rendrable for each occurence represented
      // in change item (for example main and graph constraint sets, or pin in holders
      // and connectors... )
      Dictionary<string, Dictionary<string, BaseOccurrence>> groupID_2_groupOcclist = new Dictionary<string, Dictionary<string, BaseOccurrence>>();

      // For example, with renderables for A and B where B is among A's related objects, the group
      // keyed A already holds B. No key is made for B, so only A's renderable survives.
      foreach (IRenderable rnd in inList.Keys)
      {
        BaseOccurrence occ = _organizer.GetOccurrenceByRndr(rnd);

        if (occ != null)
        {
          #region group occurences into groups
          // "has this occurence any group?"
          KeyValuePair<string, Dictionary<string, BaseOccurrence>> grpNull = FindGroups(
            groupID_2_groupOcclist, occ.ID, string.Empty);

          // An occurrence already inside an earlier group joins that group instead of opening its
          // own.
          Dictionary<string, BaseOccurrence> group = null;
          if (grpNull.Value != null)
          {
            // no - group is the closure (the ending) of our original group
            group = grpNull.Value;
          }

          // The new group is keyed by the occurrence's ID. Only such key occurrences pass the
          // final filter.
          if (group == null)
          {
            group = new Dictionary<string, BaseOccurrence>();
            groupID_2_groupOcclist.Add(occ.ID, group);
            group.Add(occ.ID, occ);
          }

          // the group now persist (either new or found) and we are sorting all related
          // objects that are not connected through rigid connection into this group
          foreach (BaseOccurrence innerOcc in occ.GetTransformationRelatedObjects())
          {
            if (!group.ContainsKey(innerOcc.ID))
            {
              group.Add(innerOcc.ID, innerOcc);
            }
          }
          #endregion
        }
      }

      // Groups that became connected only through a shared member are merged here before the
      // filter.
      groupID_2_groupOcclist = RearrangeGroups(groupID_2_groupOcclist);

      // validate present rendrables
      foreach (KeyValuePair<IRenderable, List<ChangedItem>> kvp in inList)
      {
        BaseOccurrence occ = _organizer.GetOccurrenceByRndr(kvp.Key);

        // Renderables without an occurrence, or whose occurrence was absorbed into another group,
        // are dropped together with their change items.
        if (occ != null && groupID_2_groupOcclist.ContainsKey(occ.ID))
        {
          outList.Add(kvp.Key, kvp.Value);
        }
      }

      return outList;
    }

    /// <summary>
    /// Performs full rewind on groups lists to be sure everything is connected
    /// transitively, because sometimes there are holder rigid connected to part
    /// and it might happen that holder would be sorted to a seperate group
    /// since it is not connected to part through group task of
    /// of article numbers of which the part is, but be connected again trough
    /// another object that sould have been part of the group
    /// (for example another connector)
    /// </summary>
    /// <param name="inGroups"></param>
    /// <returns>Reordered groups</returns>
    private Dictionary<string, Dictionary<string, BaseOccurrence>> RearrangeGroups(
      Dictionary<string, Dictionary<string, BaseOccurrence>> inGroups)
    {
      // Works on a shallow copy: outGroups starts with the same group dictionaries, so merging
      // into grp also changes inGroups.
      Dictionary<string, Dictionary<string, BaseOccurrence>> outGroups =
        new Dictionary<string, Dictionary<string, BaseOccurrence>>();

      Dictionary<string, Dictionary<string, BaseOccurrence>> ignoredGroups =
        new Dictionary<string, Dictionary<string, BaseOccurrence>>();

      foreach (KeyValuePair<string, Dictionary<string, BaseOccurrence>> kvp in inGroups)
      {
        outGroups.Add(kvp.Key, kvp.Value);
      }

      // iterate through all groups
      foreach (KeyValuePair<string, Dictionary<string, BaseOccurrence>> group in inGroups)
      {
        // IF group is not in ignored list - process it
        if (!ignoredGroups.ContainsKey(group.Key))
        {
          // For example, with X = {x, h} and Y = {y, h}, processing X finds h in Y, so X becomes
          // {x, h, y} and Y is removed and skipped. At most one merge happens per group in a pass.
          Dictionary<string, BaseOccurrence> grp = group.Value;

          // check all occurrences in group against other groups,
          // we need to know, whether they are connected in both groups
          // resulting in status when it would be better to connect all
          // into one group
          foreach (string occurrenceId in grp.Keys)
          {
            // find whether object occurrenceId is palaced in another group
            KeyValuePair<string, Dictionary<string, BaseOccurrence>> g
             = FindGroups(inGroups, occurrenceId, group.Key);

            // check whether we did find the group to add whole our list
            if (g.Value != null)
            {
              // IF the found group is no longer in outList, it was already merged - stop here
              if (!outGroups.ContainsKey(g.Key))
              {
                // The other group was already merged into some group earlier, so scanning of this
                // group stops without merging.
                break;
              }

              // iterate objects that are missing in group grp (the collection we are iterating)
              // found through objectr occurrenceId
              foreach (BaseOccurrence item in g.Value.Values)
              {
                // if it is missing
                if (!grp.ContainsKey(item.ID))
                {
                  // add the missing object
                  grp.Add(item.ID, item);
                }
              }
              // we have our grp updated by connected objects from g - so g is no longer
              // a valid collection and must be removed
              outGroups.Remove(g.Key);

              // no need to process the cleaned collection, so ignore it since we merged it into
              // processed collection
              // null idicates the copied group is already cleaned and ready,
              // not to be processed - keyvalue is null for this reason
              ignoredGroups.Add(g.Key, null);

              // we have added some new collection, there is possibility that collection
              // g was owner of stuff we need to check "from the beginning"
              // - breaking the loop behavior (not processing objects in grp, and leaving
              // the outer loop)
              break;
            }
          }
        }
      }

      return outGroups;
    }

    /// <summary>
    /// Returns the first group, in enumeration order, that contains the ID and is not the excluded
    /// group key. If none is found, the default pair has a null Value, which callers test.
    /// </summary>
    private KeyValuePair<string, Dictionary<string, BaseOccurrence>> FindGroups(
      Dictionary<string, Dictionary<string, BaseOccurrence>> groups, string objID, string grpIDnoScan)
    {
      foreach (KeyValuePair<string, Dictionary<string, BaseOccurrence>> group in groups)
      {
        if (group.Value.ContainsKey(objID) && group.Key != grpIDnoScan)
        {
          return group;
        }
      }
      return default(KeyValuePair<string, Dictionary<string, BaseOccurrence>>);
    }

    private List<DynamicCommandItem> FilterDynamicCmdList(
        List<DynamicCommandItem> dcL, IEnumerable<IRenderable> rendList)
    {
      return FilterDynamicCmdList(_organizer, dcL, rendList);
    }

    /// <summary>
    /// Allows to filter dynamic relations down to those which are in rendList
    /// </summary>
    /// <param name="org"></param>
    /// <param name="dcL"></param>
    /// <param name="rendList"></param>
    /// <returns></returns>
    public List<DynamicCommandItem> FilterDynamicCmdList(
      FlexBaseOrganizer org, List<DynamicCommandItem> dcL, IEnumerable<IRenderable> rendList)
    {
      // Keeps only the relation commands whose target occurrence is not behind any renderable in
      // the list. A target that is null or not an occurrence is kept.
      List<DynamicCommandItem> retVal = new List<DynamicCommandItem>();

      //copy only these, that are selected
      foreach (DynamicCommandItem item in dcL)
      {
        if (!IsInSelectSet(rendList, item.Item as BaseOccurrence))
        {
          retVal.Add(item);
        }
      }

      return retVal;
    }

    /// <summary>
    /// Asks the organizer for related-object commands once per relation action implied by the
    /// transform type, then filters them against the renderables given.
    /// </summary>
    private List<DynamicCommandItem> GetFilteredDynamicCmdList(
      BaseOccurrence occ, List<ChangedItem> changedItems, bool useSnapshot, IEnumerable<IRenderable> rendList)
    {
      List<DynamicCommandItem> retVal = new List<DynamicCommandItem>();
      // A combined type yields several actions, so one transform can request scale, rotation and
      // translation relations together.
      IList<RelationAction> actionTypes = GetActionTypes();

      foreach (var actionType in actionTypes)
      {
        retVal.AddRange(_organizer.InvokeRelatedObjectsOcc(occ, occ.ID, actionType, changedItems, true));
      }

      return FilterDynamicCmdList(retVal, rendList);
    }

    /// <summary>
    /// An occurrence counts as selected when any renderable in the list maps back to the same
    /// occurrence instance.
    /// </summary>
    private bool IsInSelectSet(IEnumerable<IRenderable> rendList, BaseOccurrence occ)
    {
      if (occ == null)
      {
        return false;
      }

      foreach (IRenderable item in rendList)
      {
        if (_organizer.GetOccurrenceByRndr(item) == occ)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Uses flag tests, so a combined transform type adds every relation action whose flag it
    /// contains, always in the order scale, rotation, translation.
    /// </summary>
    private IList<RelationAction> GetActionTypes()
    {
      List<RelationAction> retVal = new List<RelationAction>();

      if (Transform.HasFlag(TransformTypeDesigner.Scale))
        retVal.Add(RelationAction.Scale);
      if (Transform.HasFlag(TransformTypeDesigner.Rotation))
        retVal.Add(RelationAction.Rotation);
      if (Transform.HasFlag(TransformTypeDesigner.Translation))
        retVal.Add(RelationAction.Translation);

      return retVal;
    }

    #endregion Auxiliary Code for Rigid Groups

    /// <summary>
    /// The main list holds the distinct transform renderables of unanchored constraint groups. When
    /// it is empty, it falls back to the origin renderables, so scale mode, which builds no group
    /// list, still works on those.
    /// </summary>
    private List<ITransformRenderable> GetSelectedRenderables(
        out List<ITransformRenderable> forcedOperatorCenterRendrables)
    {
      List<ITransformRenderable> retList = HandleSelectedObjects(out forcedOperatorCenterRendrables).OfType<ITransformRenderable>().Distinct().ToList();

      if (retList.Count == 0 && forcedOperatorCenterRendrables.Count > 0)
      {
        if (_ignoreVirtualGroups)
        {
          retList = forcedOperatorCenterRendrables.ToList();
        }
        else
        {
          // Rigid group members are skipped unless virtual groups are ignored, so a member is not
          // moved on its own.
          foreach (ITransformRenderable rend in forcedOperatorCenterRendrables)
          {
            BaseGraphOcc o = _organizer.GetOccurrenceByRndr(rend) as BaseGraphOcc;
            if (o != null && !o.IsRigidGroupMember())
            {
              retList.Add(rend);
            }
          }
        }
      }
      
      return retList;
    }

    /// <summary>
    /// Resolves selected or target occurrences to their representatives. For non-scale transforms,
    /// occurrences in a fully unanchored constraint group contribute the group's renderables; the
    /// others are also dropped from the origin list.
    /// </summary>
    private List<IRenderable> HandleSelectedObjects(out List<ITransformRenderable> forcedOperatorCenterRendrables)
    {
      List<IRenderable> retSelectedObjects = new List<IRenderable>();
      var occIdListDict = new Dictionary<string, BaseOccurrence>();
      List<BaseOccurrence> visibleOccurrences = new List<BaseOccurrence>();

      // Interactive mode reads the select set; code mode uses only the target's representative.
      if (_interaction)
      {
        visibleOccurrences = _organizer.SelectSet.Select(FlexBaseDesigner.GetParentGraphRepresentativeOcc)
          .Where(o => o != null).ToList();        
      }
      else
      {
        visibleOccurrences.Add(FlexBaseDesigner.GetParentGraphRepresentativeOcc(_setOccurrence));
      }
      // The manipulator origin objects are worked out from the unfiltered representatives first;
      // anchoring then removes entries from them.
      var masterOccurrences = FillForcedOperatorCenterRenderables(visibleOccurrences).ToList();

      // test for anchoring - if selected occurrences, or their members are
      // anchored, they are not to be processed
      if (_transformType != TransformTypeDesigner.Scale)
      {
        // Each representative's whole constraint group is added when the group may move. Members
        // are keyed by ID, so overlapping groups add each occurrence once.
        foreach (BaseOccurrence occ in visibleOccurrences)
        {
          Dictionary<string, BaseOccurrence> cg = new Dictionary<string, BaseOccurrence>();
          if (IsConstrainedOccAnchored(occ, _ignoreVirtualGroups, cg))
          {
            foreach (KeyValuePair<string, BaseOccurrence> kvo in cg)
            {
              occIdListDict[kvo.Key] = kvo.Value;
            }
          }
          else
          {
            // Anchored groups stay out of both lists, so the manipulator does not sit on something
            // that cannot move.
            masterOccurrences.RemoveAll(o=>o.ID == occ.ID);
          }
        }
      }

      // get renderables from occurrences
      foreach (BaseOccurrence o in occIdListDict.Values.Select(FlexBaseDesigner.GetParentGraphRepresentativeOcc)
        .Distinct().OfType<BaseGraphOcc>())
      {

        // In interactive mode, occurrences whose disabled actions include the current transform
        // type are skipped; code mode ignores those flags.
        if (o != null && (!_interaction || !Core.Utils.Utils.TestFlag((int)o.DisabledActions, (int)_transformType)))
        {
          IRenderable renderable = GetRenderablesForSelection<IRenderable>(o).FirstOrDefault();

          if (renderable != null)
          {
            retSelectedObjects.Add(renderable);
          }
        }
      };

      forcedOperatorCenterRendrables = new List<ITransformRenderable>();
      // Origin renderables come from the remaining master occurrences and may contain several
      // renderables per occurrence.
      forcedOperatorCenterRendrables = masterOccurrences.SelectMany(o => GetRenderablesForSelection<ITransformRenderable>(o)).ToList();

      return retSelectedObjects.Distinct().ToList();
    }

    /// <summary>
    /// Chooses which occurrences define the manipulator origin, keyed by the input occurrence's ID
    /// or a member's ID, so repeats collapse.
    /// </summary>
    private IEnumerable<BaseOccurrence> FillForcedOperatorCenterRenderables(List<BaseOccurrence> selectedOccurrences)
    {
      var resultOccurrences = new Dictionary<string, BaseOccurrence>();

      foreach (BaseOccurrence occ in selectedOccurrences)
      {
        BaseOccurrence workOcc = occ;
        // Subparts of an assembly are replaced by their master assembly, so the whole assembly
        // defines the origin.
        if(occ.IsAssemblySubpart())
        {
          workOcc = occ.GetMasterAssembly();
        }

        // Group members are flattened one level: a member that is itself a group contributes its
        // own members instead of itself. Members with the current transform disabled are left out.
        if (workOcc is IRigidOccGroupMaster group)
        {
          foreach (BaseOccurrence member in group.GroupedOccurrences().Where(o=>o is BaseGraphOcc))
          {
            if(member is IRigidOccGroupMaster childGroup)
            {
              foreach (BaseGraphOcc childMember in childGroup.GroupedOccurrences().Where(o => o is BaseGraphOcc && !Core.Utils.Utils.TestFlag((int)o.DisabledActions, (int)_transformType)))
              {
                resultOccurrences[childMember.ID] = childMember;
              }
              continue;
            }

            if (member is BaseGraphOcc && !Core.Utils.Utils.TestFlag((int)member.DisabledActions, (int)_transformType))
            {
              resultOccurrences[member.ID] = member;
            }
          }
        }
        else
        {
          // With main-handle mode on, the first main handle stands in for the occurrence under its
          // ID, whatever its disabled actions are.
          OccHandle mainHandle = workOcc.GetMainHandles().FirstOrDefault();
          if (mainHandle != null && MainHandleCoordinate)
          {
            resultOccurrences[workOcc.ID] = mainHandle;
          }
          else if (!Core.Utils.Utils.TestFlag((int)workOcc.DisabledActions, (int)_transformType))
          {
            resultOccurrences[workOcc.ID] = workOcc;
          }
        }
      }

      return resultOccurrences.Values;
    }

    /// <summary>
    /// Resolves an occurrence to the renderables used for selection and manipulation; a non-graph
    /// occurrence yields an empty list.
    /// </summary>
    private IEnumerable<T> GetRenderablesForSelection<T>(BaseOccurrence masterOcc) where T : class
    {
      IEnumerable<T> renderables = null;
      BaseGraphOcc masterGraphOcc = masterOcc as BaseGraphOcc;

      if (masterGraphOcc == null)
      {
        return new List<T>();
      }

      OccConnector occC = masterOcc as OccConnector;
      OccLeadingPart occLP = masterOcc as OccLeadingPart;

      // A connector or leading part whose own renderable has no children is represented by the
      // renderables of all its graphical suborder objects.
      if (occC != null)
      {
        if(masterGraphOcc.GetRenderable()?.ChildCount == 0)
        {
          return occC.GetAllGraphicalSuborderedObjects().OfType<BaseGraphOcc>().Select(o =>
            o.GetRenderable() as T);
        }
      }
      if (occLP != null)
      {
        if(masterGraphOcc.GetRenderable()?.ChildCount == 0) 
        { 
          return occLP.GetAllGraphicalSuborderedObjects().OfType<BaseGraphOcc>().Select(o =>
            o.GetRenderable() as T);
        }
      }

      // A subpart resolves to its parent part's renderable; the null filter below removes it when
      // there is no parent.
      if (masterGraphOcc is OccSubPart)
      {
        renderables = new List<T>() {((((BaseGraphOcc)((OccSubPart)masterGraphOcc).GetParentPart()))?.GetRenderable() as T)};
      }
      else
      {
        renderables = new List<T>() { (masterGraphOcc.GetRenderable() as T) };
      }

      return renderables.Where(r => r != null);
    }

    /// <summary>
    /// Update Z axis
    /// </summary>
    private void UpdateZaxis()
    {
      // Nothing changes while the operator has no selected objects, so an empty selection keeps
      // the previous axis state.
      if (_OpWorker.ObjectIs<Op3DBaseTransform>() &&
        ((Op3DBaseTransform)_OpWorker).SelectedObjects.Any())
      {
        bool enableZ = IsZAxixEnabled(((Op3DBaseTransform) _OpWorker).SelectedObjects);
        UpdateZaxis(enableZ);
      }
    }

    /// <summary>
    /// Decides whether the Z axis of the manipulator may be used for the given renderables under
    /// the current type, environment and frame.
    /// </summary>
    private bool IsZAxixEnabled(IEnumerable<ITransformRenderable> rnds)
    {
      // Scale always allows Z.
      if (_transformType == TransformTypeDesigner.Scale)
      {
        return true;
      }

      var list = (rnds as List<ITransformRenderable>) ?? rnds.ToList();
      // Do not allow Z axis for artworks freezed inside of flat belt.
      if (list.OfType<R3DKeyPoint>().Any() &&
          list.Select(_organizer.GetOccurrenceByRndr).OfType<OccSupportControlPointPlane>().ToList().Any())
      {
        return false;
      }

      // In Workdesk, a selection that is not made only of annotations gets Z only in local
      // coordinates. A rotation of flat points alone is the exception and keeps Z.
      if (IsInEnvironment(CmdRunEnv.Workdesk) && !list.All(r => r.ObjectIs<R3DAnnotation>()))
      {
        if (Transform != TransformTypeDesigner.Rotation || !list.All(r => r.ObjectIs<R3DFlatPoint>()))
        {
          return LocalCoordinates;
        }
      }

      return true;
    }

    /// <summary>
    /// Besides the manipulator axes, translation clamps to the ground exactly when Z is unusable,
    /// so it replaces the clamp set in ActivateOperator.
    /// </summary>
    private void UpdateZaxis(bool enableZ)
    {
      if (_OpWorker.ObjectIs<Op3DBaseTransform>() && ((Op3DBaseTransform)_OpWorker).Manipulator != null)
      {
        ((Op3DBaseTransform)_OpWorker).Manipulator.SetAxisUsability(true,
                                                             true,
                                                             enableZ);
      }
      if (_OpWorker.ObjectIs<Op3DTranslate>())
      {
          ((Op3DTranslate)_OpWorker).ClampToGround = !enableZ;
      }
    }

    private void UpdateLCS()
    {
      if (_OpWorker.ObjectIs<Op3DBaseTransform>())
      {
        bool enableLCS = IsLCSEnabled(((Op3DBaseTransform)_OpWorker).SelectedObjects);
        UpdateLCS(enableLCS);
      }
    }

    private IEnumerable<BaseOccurrence> GetOccurrencesFromRenderables(IEnumerable<ITransformRenderable> selectedObjects)
    {
      return selectedObjects.Select(br => _organizer.GetOccurrenceByRndr(br)).Distinct();
    }

    /// <summary>
    /// Local coordinates need a single frame, so they are enabled only when the renderables map to
    /// at most one distinct occurrence.
    /// </summary>
    private bool IsLCSEnabled(IEnumerable<ITransformRenderable> selectedObjects)
    {
      return !GetOccurrencesFromRenderables(selectedObjects).CountAtLeast(2);
    }

    /// <summary>
    /// If local mode is on but no longer allowed, it is switched to global and both radios are
    /// notified, keeping the UI in step with the operator.
    /// </summary>
    private void UpdateLCS(bool enableLCS)
    {
      if(LocalCoordinates && !enableLCS)
      {
        LocalCoordinates = false;
        _acrLCS.Checked = false;
        _acrLCS.NotifyCheckedChanged();
        _acrGCS.Checked = true;
        _acrGCS.NotifyCheckedChanged();
      }
      // Stored for actLCS_Execute and applied to the action, so the radio cannot turn local mode
      // back on.
      LocalCoordinatesEnabled = enableLCS;
      actLCS.Enabled = enableLCS;
    }

    /// <summary>
    /// Syncs the main-handle radio with the selection. A single occurrence with main handles
    /// selects main-handle mode unless local mode is on; otherwise main-handle mode is turned off
    /// and global or local is checked.
    /// </summary>
    private void UpdateMainHandle()
    {
      if(_OpWorker.ObjectIs<Op3DBaseTransform>())
      {
        IEnumerable<BaseOccurrence> occurrences = GetOccurrencesFromRenderables(((Op3DBaseTransform)_OpWorker).SelectedObjects);

        // when we have accured on main handle (it is null) just exit - must not change "radios" states
        if (MainHandleAvailable && occurrences.CountIs(0))
        {
          return;
        }

        // Availability is stored before the radios change, so a later empty selection is
        // recognized and leaves them alone.
        bool mainHandleEnabled = HasMainHandle(occurrences);
        MainHandleAvailable = mainHandleEnabled;
        actHCS.Enabled = mainHandleEnabled;

        if(!mainHandleEnabled)
        {
          MainHandleCoordinate = false;
          if (_acrHCS != null)
          {
            _acrHCS.Checked = false;
            _acrHCS.NotifyCheckedChanged();
          }
          if (_acrGCS != null)
          {
            _acrGCS.Checked = !LocalCoordinates;
            _acrGCS.NotifyCheckedChanged();
          }
          if(_acrGCS != null && _acrLCS != null && !_acrGCS.Checked)
          {          
            _acrLCS.Checked = LocalCoordinates;
            _acrLCS.NotifyCheckedChanged();
          }
        }
        else 
        { 
          // With a main handle available and global mode active, main-handle mode becomes the
          // default.
          if (!LocalCoordinates)
          {
            MainHandleCoordinate = true;
            if (_acrGCS != null)
            {
              _acrGCS.Checked = false;
              _acrGCS.NotifyCheckedChanged();
            }
            if (_acrHCS != null)
            {
              _acrHCS.Checked = true;
              _acrHCS.NotifyCheckedChanged();
            }
          }
          else if (LocalCoordinates)
          {
            MainHandleCoordinate = false;
            if (_acrHCS != null)
            {
              _acrHCS.Checked = false;
              _acrHCS.NotifyCheckedChanged();
            }
            if (_acrGCS != null)
            {
              _acrGCS.Checked = false;
              _acrGCS.NotifyCheckedChanged();
            }
            if (_acrLCS != null)
            {
              _acrLCS.Checked = true;
              _acrLCS.NotifyCheckedChanged();
            }
          }
        }

        // A checked main-handle radio refreshes the origin objects so the manipulator sits on the
        // handle.
        if(_acrHCS != null && _acrHCS.Checked)
        {
          UpdateManipulatorOriginObjects();
        }
      }
    }

    /// <summary>
    /// Determines if the selected bounch of occurences contains main handle. 
    /// </summary>
    /// <param name="selectedOccurrences"></param>
    /// <returns></returns>
    private bool HasMainHandle(IEnumerable<BaseOccurrence> selectedOccurrences)
    {
      // if not single -> false
      if (selectedOccurrences.CountAtLeast(2))
      {
        return false;
      }

      // get any
      BaseOccurrence selectedOccurrence = selectedOccurrences.FirstOrDefault();
      // if no occurrence selected -> false
      if (selectedOccurrence == null)
      {
        return false;
      }

      // if does not contain any main handle -> false
      return selectedOccurrence.GetMainHandles().Any();
    }

    /// <summary>
    /// Creates up and registers actions: rotate variants, set rotate angle.
    /// </summary>
    private void SetUpActions_Rotate()
    {
      // Rotate action
      actLblRotate = new QUADATO.Harness.Common.Actions.Action();
      actLblRotate.Name = "TransRotate";
      actLblRotate.Text = "Rotation:";
      _ActionListProvider.AddAction(actLblRotate);

      actRotate = new QUADATO.Harness.Common.Actions.Action();
      actRotate.Name = "Rotation";
      actRotate.Text = "";
      actRotate.Execute += actRotate_ExecuteX;
      _ActionListProvider.AddAction(actRotate);

      actBtnRotateX = new QUADATO.Harness.Common.Actions.Action();
      actBtnRotateX.Name = "actBtnRotateX";
      actBtnRotateX.Text = "Rotate X";
      actBtnRotateX.Execute += (s, e) => DoRotateSelectedOccurrences(GetWorkspaceRotateMatrix(ConvertAngleVal(actRotate), 0, 0));
      _ActionListProvider.AddAction(actBtnRotateX);

      actBtnRotateY = new QUADATO.Harness.Common.Actions.Action();
      actBtnRotateY.Name = "actBtnRotateY";
      actBtnRotateY.Text = "Rotate Y";
      actBtnRotateY.Execute += (s, e) => DoRotateSelectedOccurrences(GetWorkspaceRotateMatrix(0, ConvertAngleVal(actRotate), 0));
      _ActionListProvider.AddAction(actBtnRotateY);

      actBtnRotateZ = new QUADATO.Harness.Common.Actions.Action();
      actBtnRotateZ.Name = "actBtnRotateZ";
      actBtnRotateZ.Text = "Rotate Z";
      actBtnRotateZ.Execute += (s, e) => DoRotateSelectedOccurrences(GetWorkspaceRotateMatrix(0, 0, ConvertAngleVal(actRotate)));
      _ActionListProvider.AddAction(actBtnRotateZ);
    }

    /// <summary>
    /// Builds the length text box and the three axis move buttons. Their handlers read the text box
    /// and move the selection by that offset.
    /// </summary>
    private void SetUpActions_Translate()
    {
      // Translate action
      actMoveLbl = new QUADATO.Harness.Common.Actions.Action();
      actMoveLbl.Name = "TranslateLbl";
      actMoveLbl.Text = "Translate:";
      _ActionListProvider.AddAction(actMoveLbl);

      actMoveTxt = new QUADATO.Harness.Common.Actions.Action();
      actMoveTxt.Name = "Translate";
      actMoveTxt.Text = "";
      // The length text is excluded from the LRS mechanism of actions.
      actMoveTxt.LRSable = false;
      actMoveTxt.Execute += actMoveTxt_Execute;
      _ActionListProvider.AddAction(actMoveTxt);

      actMoveX = new QUADATO.Harness.Common.Actions.Action();
      actMoveX.Name = "MoveX";
      actMoveX.Text = "Move X";
      actMoveX.Execute += actMoveX_Execute;
      _ActionListProvider.AddAction(actMoveX);

      actMoveY = new QUADATO.Harness.Common.Actions.Action();
      actMoveY.Name = "MoveY";
      actMoveY.Text = "Move Y";
      actMoveY.Execute += actMoveY_Execute;
      _ActionListProvider.AddAction(actMoveY);

      actMoveZ = new QUADATO.Harness.Common.Actions.Action();
      actMoveZ.Name = "MoveZ";
      actMoveZ.Text = "Move Z";
      actMoveZ.Execute += actMoveZ_Execute;
      _ActionListProvider.AddAction(actMoveZ);
    }

    /// <summary>
    /// Parses the text as a length and returns the number only. The parsed unit is ignored and the
    /// text is left unchanged; unparsable text keeps the initial zero unless the parser writes its
    /// output anyway.
    /// </summary>
    private float Val2Mt(QUADATO.Harness.Common.Actions.Action ac)
    {
      float retVal = 0;
      int unit = 0;
      ConvertProp.ParseLength(ac.Text, out retVal, out unit);

      return retVal;
    }

    /// <summary>
    /// Parses the text and writes it back in the same unit through ConvertProp, so the shown text
    /// is normalized.
    /// </summary>
    private void ConvertLengthVal(QUADATO.Harness.Common.Actions.Action ac)
    {
      float fLen = 0;
      int unit = 0;
      ConvertProp.ParseLength(ac.Text, out fLen, out unit);
      ac.Text = ConvertProp.ValueToString(fLen, UNIT_CLASS.LENGTH, unit);
    }

    /// <summary>
    /// Parses the angle, writes the normalized text back, and returns the parsed value, which the
    /// rotate buttons pass into the rotation matrices.
    /// </summary>
    private float ConvertAngleVal(QUADATO.Harness.Common.Actions.Action ac)
    {
      float fAngle = 0;
      ConvertProp.ParseAngle(ac.Text, out fAngle);
      ac.Text = ConvertProp.ValueToString(fAngle, UNIT_CLASS.ANGLE);
      return fAngle;
    }
    /// <summary>
    /// Rebuilds the manipulator origin objects from the current selection and frame mode and
    /// repositions the manipulator. The renderables to transform are recomputed but discarded.
    /// </summary>
    private void UpdateManipulatorOriginObjects()
    {
      Op3DBaseTransform op = _OpWorker as Op3DBaseTransform;
      if (op != null)
      {
        List<ITransformRenderable> renderables;

        HandleSelectedObjects(out renderables);
        op.ManipulatorOriginObjects = renderables;
        op.UpdateManipulator();
      }
    }

    /// <summary>
    /// Turns a world-axis offset into one along the manipulator axes. The rotation is composed with
    /// a pure translation and the resulting translation part is read back. For example, 10 along X
    /// becomes 10 along the manipulator's X axis.
    /// </summary>
    private Vector3 ApplyLocalCoordinateRotation(Vector3 translationVector)
    {
      Op3DBaseTransform op = _OpWorker as Op3DBaseTransform;

      if (op != null)
      {
        Matrix4 manipulRotation = Matrix4.FromRotation(op.Manipulator.Rotation);
        Matrix4 trnasformation = Matrix4.FromTranslation(translationVector);
        Matrix4 toLCS = manipulRotation * trnasformation;

        return toLCS.Translation;
      }

      return translationVector;
    }

    /// <summary>
    /// Fills cgList with the constraint group of the occurrence, or of its rigid group master when
    /// virtual groups are not ignored.
    /// </summary>
    public static bool IsConstrainedOccAnchored(BaseOccurrence occ, bool ignoreVirtualGroups, Dictionary<string, BaseOccurrence> cgList)
    {
      if (occ.IsRigidGroupMember() && !ignoreVirtualGroups)
      {
        BaseOccConstraint.BuildConstraintGroupWithCaching(occ.GetRigidGroupMaster(), cgList, ignoreVirtualGroups);
      }
      else
      {
        BaseOccConstraint.BuildConstraintGroupWithCaching(occ, cgList, ignoreVirtualGroups);
      }

      // True only when every group member's representative is an unanchored graph or assembly
      // occurrence. Callers treat true as movable, and an empty group yields true.
      return cgList.Values.Select(FlexBaseDesigner.GetParentGraphRepresentativeOcc).All(kvo => (kvo is BaseGraphOcc && !((BaseGraphOcc)kvo).Anchored)
                                                                                           || (kvo is BaseAssemblyOcc && !((BaseAssemblyOcc)kvo).Anchored));
    }

    #region IUndoable Members

    /// <summary>
    /// Name and description are fixed empty strings; setting them has no effect.
    /// </summary>
    public string UndoName
    {
      get { return ""; }
      set { }
    }

    public string UndoDescription
    {
      get { return ""; }
      set { }
    }

    /// <summary>
    /// Replays the stored command group backwards. Nothing happens while no group is stored, for
    /// example after an anchored code-mode run or during a drag.
    /// </summary>
    public void Undo()
    {
      if (_cmdMulti != null)
      {
        LogCommandEvent("Undo", this);
        _cmdMulti.Undo();

        if (_render)
        {
          _graphicsControl.Render();
        }
      }
    }

    /// <summary>
    /// Re-applies the stored group, rendering only when the render flag is set.
    /// </summary>
    public void Redo()
    {
      if (_cmdMulti != null)
      {
        LogCommandEvent("Redo", this);

        _cmdMulti.Redo();

        if (_render)
        {
          _graphicsControl.Render();
        }
      }
    }
    #endregion
    #endregion

    #region Destroy

    /// <summary>
    /// Destroys this instance
    /// </summary>
    public override void Dispose()
    {
      // The stored command group is disposed before the operator is cancelled and references are
      // dropped; the selection handler is unsubscribed last.
      this.LogDispose();

      if (_cmdMulti != null)
      _cmdMulti.Dispose();

      CancelOps();

      _setOccurrence = null;
      _cmdMulti = null;
      _propertyGrid = null;

      actAbort = null;
      actGCS = null;
      actLCS = null;

      _origTrans_VH = null;
      _origRot_VH = null;
      _origScale_VH = null;

      if (_organizer?.SelectSet != null)
        _organizer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;

      base.Dispose();
    }

    /// <summary>
    /// Detaches the operator from the view before disposing it, then clears the reference so later
    /// checks see no operator.
    /// </summary>
    protected override void CancelOps()
    {
      if (_OpWorker != null)
      {
        _OpWorker.Detach();
        _OpWorker.Dispose();
        _OpWorker = null;
      }
    }
    #endregion

  }
}
