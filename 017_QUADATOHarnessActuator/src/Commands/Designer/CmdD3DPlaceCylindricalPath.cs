/*
 * Builds a cylindrical control path in the 3D designer from mouse clicks, typed coordinates and
 * selected occurrences, and leaves the point-by-point rules to subclasses. Execute creates the
 * path occurrence through the subclass's CreatePathOcc, gives it a polycylinder renderable and
 * subscribes to the designer's select and highlight sets. Left clicks and selection changes go to
 * HandleLMouse; right clicks and the Finish action go to HandleRMouse. The diameter and
 * face-offset boxes are parsed back into Radius and _offset. Finish wires relations and snapshots
 * them so Redo can restore them, while Undo, Redo and Dispose all act on OccsToDetach.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using Action = QUADATO.Harness.Common.Actions.Action;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Graphics.Renderables.Workdesk;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
   public abstract class CmdD3DPlaceCylindricalPath : CmdD3DPlaceCylindricalPathBase
   {
      #region Fields

      protected bool _createDimensions = true;
      /// <summary>
      /// Filled by Finish with relations two levels around the path occurrence and replayed by Redo
      /// after the occurrences are re-attached; it stays null until Finish has run.
      /// </summary>
      protected Dictionary<BaseOccurrence, RelSnapshot> _RelSnapshot;
      protected Action actDiam;
      protected Action actDiamVal;
      protected Action actFinish;
      protected float _radius;
      /// <summary>
      /// While true, the current left click only selects and adds no point. Finish and
      /// AddControlPoint with replaceLastPoint set it, and op_MouseClick_L clears it at its end.
      /// </summary>
      protected bool _cancelMClick = false;
      /// <summary>
      /// True only while op_MouseClick_L raises its own selection-change event, so that
      /// SelectSet_NodeSelected does not treat that event as a new pick.
      /// </summary>
      protected bool _skipSSevent = false;
      /// <summary>
      /// When set, Execute skips LoadOccurrence, so the path and _rCPath must already exist before
      /// Execute runs.
      /// </summary>
      protected bool __skipLoadOnExec;

      #endregion
      
      #region Constructors
      /// <summary>
      /// The workspace is cast with "as", so anything that is not a FlexDesigner reaches the base
      /// as null.
      /// </summary>
      protected CmdD3DPlaceCylindricalPath(FlexBaseOrganizer workspace, CmdRunEnv environment)
         : base(workspace as FlexDesigner, null, environment)
      {
         _occurrences = new List<BaseOccurrence>();
         _syncDimensionToHighlightedOcc = true;
      }

      #endregion

      #region Actions

      protected Action actFaceOffset;
      protected Action actFaceOffsetVal;

      #endregion

      #region Abstract
      protected abstract void HandleLMouse(BaseOccurrence occ, SnappedPositionData snapped);
      protected abstract void HandleRMouse(BaseOccurrence occ, Point3 clickPoint);
      protected abstract SortedOccsControlPath CreatePathOcc();
      protected abstract void SetDefaultPathDiameterAction();


      #endregion

      #region Properties

      protected bool CreateDimensions { get { return _createDimensions; } }
      /// <summary>
      /// Hides the base member and returns null when the operator is not an OpD3DSimpleWithHelpers.
      /// </summary>
      new protected OpD3DSimpleWithHelpers innerOp
      {
         get { return Operator as OpD3DSimpleWithHelpers; }
      }

      /// <summary>
      /// Setting the radius also writes the diameter into the action box and pushes the value to
      /// the path if one exists; for example, a radius of 2.5 shows 5 in the box.
      /// </summary>
      protected virtual float Radius
      {
         get { return _radius; }
         set
         {
            _radius = value;

            DiameterActionVal = value*2;
            if (CreatedPath != null)
            {
               CreatedPath.Radius_Construction = value;
            }

         }
      }

      /// <summary>
      /// Shares _offset with GetOffsetVal, which writes the field directly because it has already
      /// updated the box text itself.
      /// </summary>
      protected float FaceOffset
      {
         get { return _offset; }
         set
         {
            _offset = value;
            ActHelper.UpdateText(actFaceOffsetVal, _offset, UNIT_CLASS.LENGTH);
         }
      }

      /// <summary>
      /// Reads 0 when the diameter box does not exist yet or its text does not parse as a length.
      /// Writing does nothing until SetUpActions has created the box.
      /// </summary>
      protected float DiameterActionVal
      {
         get
         {
            float len = 0;
            if (actDiamVal == null || !ConvertProp.ParseLength(actDiamVal.Text, out len))
            {
               return 0;
            }
            return len;
         }

         set
         {
            if (actDiamVal == null)
            {
               return;
            }

            ActHelper.UpdateText(actDiamVal, value, UNIT_CLASS.LENGTH);
         }
      }

      protected virtual bool ShowPathRadiusAction
      {
         get { return true; }
      }

      protected virtual bool ShowCoordsAction
      {
         get { return IsInEnvironment(CmdRunEnv.Ctrld); }
      }

      /// <summary>
      /// The Finish button is offered only once the path has at least two control points.
      /// </summary>
      protected virtual bool ShowFinishAction
      {
         get { return CreatedPath != null && CreatedPath.CPCount > 1;  }
      }

      #endregion
      
      #region Execute, Undo, Redo Break,  Dispose, Finish

      /// <summary>
      /// If LoadOccurrence fails it has already called Break, so the method returns before any
      /// event is subscribed. The subscriptions are made only after the path exists, because the
      /// handlers use it.
      /// </summary>
      public override void Execute()
      {
         base.Execute();
         if (!__skipLoadOnExec && !LoadOccurrence())
         {
            return;
         }

         RegisterSelectHighlight();
         Designer.SelectSet.AfterSelectionChanged += SelectSet_NodeSelected;
         Designer.HighlightSet.SelectionChanged += HighlightSet_SelectionChanged;

         SetDefaultPathDiameterAction();
         UpdateDescription();
      }

      /// <summary>
      /// The occurrences this command created, by default the sorted path occurrences.
      /// </summary>
      protected virtual IEnumerable<BaseOccurrence> OccsToDetach
      {
         get { return _sortedOccs; }
      }

      /// <summary>
      /// The control-point radii of special components and dummy pins are updated while the path is
      /// still attached, that is, while ParentOrganizer is non-null, and before the occurrences are
      /// detached. Tree-view updates are suspended around the whole change.
      /// </summary>
      public override void Undo()
      {
         DisableTreeViewUpdate();

         if(CreatedPath != null && CreatedPath.ParentOrganizer != null)
         {
            CreatedPath.UpdateCPRadius<OccSpecialComponentBase>(true,true);
            CreatedPath.UpdateCPRadius<OccDummyPin>(true, true);
         }

         DetachAndRemove(OccsToDetach, true);
         base.Undo();

         EnableTreeViewUpdate();
         RenderControl();
      }

      /// <summary>
      /// Restores in the reverse order of Undo: re-attach, restore the snapshot relations, then
      /// update the radii with the second flag false where Undo passes true.
      /// </summary>
      public override void Redo()
      {
         DisableTreeViewUpdate();
         _graphicsControl.SelectSet.Clear();
         AddAndAttach(OccsToDetach, ParentRenderable);
         if (_RelSnapshot != null)
         {
            Designer.RestoreRelationSnapshotOcc(_RelSnapshot);
         }

         if (CreatedPath != null && CreatedPath.ParentOrganizer != null)
         {
            CreatedPath.UpdateCPRadius<OccSpecialComponentBase>(true, false);
            CreatedPath.UpdateCPRadius<OccDummyPin>(true, false);
         }
         
         base.Redo();

         EnableTreeViewUpdate();
         RenderControl();
      }

      /// <summary>
      /// Collects the path's endpoint IDs before base.Break, then looks them up again afterwards so
      /// the control points at those endpoints can refresh their radius.
      /// </summary>
      public override void Break()
      {
         if (Designer != null)
         {
            if (Designer.SelectSet != null)
            {
               Designer.SelectSet.AfterSelectionChanged -= SelectSet_NodeSelected;
            }
            if (Designer.HighlightSet != null)
            {
               Designer.HighlightSet.SelectionChanged -= HighlightSet_SelectionChanged;
            }
         }

         List<string> endpoints = new List<string>();
         if(CreatedPath != null)
            endpoints.AddRange(CreatedPath.Indexer.GetAllEndPoints());

         // Drops the IDs of occurrences this command created, leaving only endpoints that belong
         // to other occurrences.
         if (_sortedOccs != null)
            endpoints = endpoints.Except(_sortedOccs.AllOccurrences.Select(bo => bo.ID)).ToList();
         
         UnregisterSelectHighlight();

         base.Break();
         // Looks each remaining ID up; OfType discards results that are not control points,
         // including null lookups.
         endpoints.Select(Harness.ProjectCore.SelfControler<BaseOccurrence>.FindInstance)
            .OfType<OccControlPoint>()
            .ForEach(cp => cp.UpdateRadius(true));

         RenderControl();
      }

      /// <summary>
      /// The created occurrences are disposed only if the command was undone; while it stands they
      /// remain in the model.
      /// </summary>
      public override void Dispose()
      {
         if (_unDone && OccsToDetach != null)
         { OccsToDetach.ForEach(o => o.Dispose()); }

         _sortedOccs = null;

         base.Dispose();
      }

      /// <summary>
      /// The handlers are detached first so that the later steps raise no picks. The WYSIWYG branch
      /// reverses what LoadOccurrence did to the path. The relation snapshot is taken after
      /// AddOccurrencesOnFinish has set up the relations, so Redo restores the finished state.
      /// </summary>
      public override void Finish()
      {
         this.Designer.SelectSet.AfterSelectionChanged -= this.SelectSet_NodeSelected;
         this.Designer.HighlightSet.SelectionChanged -= this.HighlightSet_SelectionChanged;

         _cancelMClick = true;
         AddOccurrencesOnFinish();

         UnregisterSelectHighlight();
         if (UseWYSIWYG)
         {
            RestoreAlphaAll();
            if (CreatedPath != null)
            {
               CreatedPath.UpdateControlPoints(false);
               CreatedPath.Highlightable = CreatedPath.Selectable = true;
            }
         }
         _RelSnapshot = _organizer.CreateRelationSnaphotOccNLevel(_sortedOccs.Occurrence, 2);

         base.Finish();
      }

      #endregion

      #region OnExecute
      /// <summary>
      /// The click handlers attached here are removed again in DestroyOperator.
      /// </summary>
      protected override Base3DOper CreateOperator()
      {
         OpD3DSimpleWithHelpers op = CreateOperatorDim();
         op.MouseClick_L += op_MouseClick_L;
         op.MouseClick_R += op_MouseClick_R;

         return op;
      }

      /// <summary>
      /// The handlers are detached only when the operator is an OpD3DSimple; any other operator
      /// goes straight to the base.
      /// </summary>
      protected override void DestroyOperator()
      {
         if (_oper is OpD3DSimple)
         {
            ((OpD3DSimple) _oper).MouseClick_R -= op_MouseClick_R;
            ((OpD3DSimple) _oper).MouseClick_L -= op_MouseClick_L;
            DetachDimOperatorEvents((OpD3DSimple) _oper);

         }
         base.DestroyOperator();
      }

      /// <summary>
      /// The actions are created before base.SetUpActions, and CreateExposedActionList later relies
      /// on them being non-null.
      /// </summary>
      protected override void SetUpActions()
      {
         actFaceOffset = new Action {Name = "FaceOffset", Text = "Face Offset:"};
         _actionListProvider.AddAction(actFaceOffset);

         actFaceOffsetVal = new Action {Name = "FaceOffsetValue", LRSable = false};
         actFaceOffsetVal.Execute += actFaceOffsetVal_Execute;
         _actionListProvider.AddAction(actFaceOffsetVal);

         actDiam = new Action{Name = "Diameter", Text = "Path diameter:"};
         _actionListProvider.AddAction(actDiam);

         actDiamVal = new Action{Name = "DiameterValue", Text = "", LRSable = false};
         actDiamVal.Execute += actRadVal_Execute;
         _actionListProvider.AddAction(actDiamVal);

         actFinish = new Action{Name = "Finish", Text = "Finish"};
         actFinish.Execute += actFinish_Execute;
         _actionListProvider.AddAction(actFinish);

         SetUpActions_InputPoint();

         base.SetUpActions();
      }

      /// <summary>
      /// The face-offset fields appear only in face helper mode, and their text is refreshed from
      /// FaceOffset on every rebuild. A fresh interpolation-algorithm control is created on each
      /// rebuild.
      /// </summary>
      protected override List<ActionControlBase> CreateExposedActionList()
      {
         var actionField = base.CreateExposedActionList();

         if (HelperType == Base3DConstructWithHelpers.HelperTypes.Face)
         {
            actFaceOffsetVal.Text = ConvertProp.ValueToString(FaceOffset, UNIT_CLASS.LENGTH);
            actionField.Add(new ActionControlLabel(actFaceOffset, "aLen", "FaceOffset"));
            actionField.Add(ActHelper.CreateTBox(actFaceOffsetVal, "aLen", "FaceOffsetVal"));
         }

         if (ShowPathRadiusAction)
         {
            actionField.Add(new ActionControlLabel(actDiam, "aLen", "Rad"));
            actionField.Add(ActHelper.CreateTBox(actDiamVal, "aLen", "RadVal"));
         }


         actionField.Add(new ActionControlCustom("aLen", "AlgControl", (System.Windows.Forms.Control)CreateAndSetupInterpolationAlgorithmControl()));  
         
         if (ShowCoordsAction)
         {
            actionField.AddRange(CreateExposedActions_InputPoint());
         }

         return actionField;
      }

      /// <summary>
      /// Adds the Finish button to the extra actions only when ShowFinishAction allows it.
      /// </summary>
      protected override IEnumerable<ActionControlBase> GetAditionalExposedActions()
      {
         var actionCtrls = base.GetAditionalExposedActions();

         if (ShowFinishAction)
         {
            actionCtrls = actionCtrls.Append(new ActionControl_OK_Button(actFinish,
               ACTION_GROUP_COMMAND, "Fin"));
         }

         return actionCtrls;
      }


      /// <summary>
      /// Reloads so that the face-offset fields appear, since they depend on the helper type.
      /// </summary>
      protected override void actFace_Execute(object sender, EventArgs e)
      {
         base.actFace_Execute(sender, e);
         ReloadActions();
      }

      /// <summary>
      /// Reloads so that the face-offset fields are removed after leaving face mode.
      /// </summary>
      protected override void actNothing_Execute(object sender, EventArgs e)
      {
         base.actNothing_Execute(sender, e);
         ReloadActions();
      }
      /// <summary>
      /// Renders on every move so the preview follows the cursor.
      /// </summary>
      protected override void op_MouseMove(object sender, FMouseEventArgs e)
      {
         base.op_MouseMove(sender, e);
         RenderControl();
      }

      /// <summary>
      /// When a path exists, the control edits the path's own algorithm. Otherwise it edits a new
      /// algorithm built from the organizer's default with a zero length in the default length
      /// unit.
      /// </summary>
      IPropertyBarControl CreateAndSetupInterpolationAlgorithmControl()
      {
         string ctrlName = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlPathInterpolationAlgorithm, QUADATO.Harness.Designer";
         _algorithmControl = BaseActionCmd.CreateControlByName(ctrlName);

         PathInterpolationAlgorithm walg;
         object ieObject;
         if (CreatedPath != null)
         {
            ieObject = CreatedPath;
            walg = CreatedPath.PathInterpolationAlgUI;
         }
         else
         {
            ieObject = _organizer;
            var alg = OccControlPath.GetAlgorithmByOrganizer(_organizer);
            ValueHolder defaultUnitLength = new ValueHolder(0, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
            walg = new PathInterpolationAlgorithm(alg, defaultUnitLength);
         }

         _algorithmControl.SetValue(new object[] { walg }, new object[] { ieObject });
         _algorithmControl.ValueChanged += OnAlgorithmControlValueChanged;

         return _algorithmControl;
      }

      /// <summary>
      /// Applies the chosen algorithm to the path and also stores it in the designer settings for
      /// later paths. The change is ignored when no path or designer is present or the control
      /// returns nothing usable.
      /// </summary>
      private void OnAlgorithmControlValueChanged(object sender, EventArgs eventArgs)
      {
         FlexDesigner designer = _organizer as FlexDesigner;
         if (designer == null)
            return;
         
         if (CreatedPath == null)
            return;

         var walg = _algorithmControl?.PrepareValueForSetToObj(CreatedPath.PathInterpolationAlgUI) as PathInterpolationAlgorithm;
         if (walg == null)
            return;

         CreatedPath.SetInterpolationAlgorithm(walg, true);
         designer.Settings.PathInterpolationAlg = walg.Algorithm;
         ReloadActions();
      }

      /// <summary>
      /// Renders only when the diameter text parsed and was applied.
      /// </summary>
      private void actRadVal_Execute(object sender, EventArgs e)
      {
         if (GetRadVal())
         {
            _graphicsControl.Render();
         }
      }

      /// <summary>
      /// Renders only in face mode and only when the offset text parsed.
      /// </summary>
      private void actFaceOffsetVal_Execute(object sender, EventArgs e)
      {
         if (GetOffsetVal())
         {
            _graphicsControl.Render();
         }
      }

      



      /// <summary>
      /// CPCount is recorded before SelectByMouse, because the selection can reach
      /// SelectSet_NodeSelected and add a point there. For example, if the count goes from 3 to 4,
      /// the click is already handled and HandleLMouse is not called again. A null selection-change
      /// event is then raised with _skipSSevent set, so it adds no point.
      /// </summary>
      protected virtual void op_MouseClick_L(object sender, FMouseEventArgs e)
      {
         int cpCount = CreatedPath.CPCount;

         Designer.CurrentView.SelectByMouse(e.WindowLoc, false, false);
         if (!_cancelMClick && cpCount == CreatedPath.CPCount)
         {
            HandleLMouse(Designer.SelectSet.SelectedItem, GetMouseWorldLoc(e, DimHelperStyle));
         }
         _skipSSevent = true;
         Designer.SelectSet.OnSelectionChanged(null);
         _skipSSevent = false;
         _cancelMClick = false;
      }

      /// <summary>
      /// The Finish action also reaches HandleRMouse, with a null occurrence and Point3.Invalid.
      /// </summary>
      protected void op_MouseClick_R(object sender, FMouseEventArgs e)
      {
         HandleRMouse(Designer.SelectSet.SelectedItem, e.WorldLoc);
      }

      /// <summary>
      /// In face mode, snaps to the highlighted item at distance _offset and falls back to the base
      /// snap when that returns null.
      /// </summary>
      protected override SnappedPositionData GetMouseWorldLoc(FMouseEventArgs E, R3DDimensionalHelper.DisplayStyle helperStyle)
      {
         if (HelperType == Base3DConstructWithHelpers.HelperTypes.Face)
         {  
            return SnappedPositionData.FromHighlightedItem(_organizer, _offset) ??
                   base.GetMouseWorldLoc(E, helperStyle);
         }
         return base.GetMouseWorldLoc(E, helperStyle);
      }


      #endregion

      #region GetPoints

      /// <summary>
      /// Returns the last three points of _rCPath, or fewer when the path has fewer, in their
      /// original order with z forced to 0. With 5 points, ptr[0..2] are points 2, 3 and 4; with 0
      /// points the array is empty.
      /// </summary>
      protected override Point3[] Get3PointsForDimHelper()
      {
         if (_rCPath == null)
            return null;

         Point3[] ptr = new Point3[_rCPath.Count > 2 ? 3 : _rCPath.Count ];
         for (int idx = 1; idx <= ptr.Length; idx++)
         {
            var pf = _rCPath[_rCPath.Count-idx];
            ptr[ptr.Length-idx] = new Point3(pf.x, pf.y, 0);
         }

         return ptr;
      }

      /// <summary>
      /// Negative input is made positive. A value below 0.00001 falls back to the current diameter,
      /// so "0" with Radius 1.5 rewrites the box to 3. The rx from the parse is passed back to
      /// UpdateText.
      /// </summary>
      private bool GetRadVal()
      {
         if (!ShowPathRadiusAction)
            return false;

         float actionVal = 0;
         int rx;
         if (!ConvertProp.ParseLength(actDiamVal.Text, out actionVal, out rx))
         {
            return false;
         }

         actionVal = Math.Abs(actionVal);
         if (actionVal < 0.00001)
         {
            actionVal = Radius*2;
         }

         ActHelper.UpdateText(actDiamVal, actionVal, UNIT_CLASS.LENGTH, rx);
         Radius = 0.5f*actionVal;
         return true;
      }

      /// <summary>
      /// Works only in face mode; unlike the diameter, the offset keeps its sign.
      /// </summary>
      private bool GetOffsetVal()
      {
         if (HelperType != Base3DConstructWithHelpers.HelperTypes.Face)
            return false;

         float actionVal = 0;
         int rx;
         if (!ConvertProp.ParseLength(actFaceOffsetVal.Text, out actionVal, out rx))
         {
            return false;
         }
        
         ActHelper.UpdateText(actFaceOffsetVal, actionVal, UNIT_CLASS.LENGTH, rx);

         _offset = actionVal;
         return true;
      }

      /// <summary>
      /// In WYSIWYG mode the last entry of _rCPath is the live preview point, so the previous
      /// committed point is the second-to-last entry. A point equal to that previous point is
      /// ignored. With relative input, only x and y of the typed point are passed to
      /// ComputeNextPoint.
      /// </summary>
      protected override void HandlePointInput(Point3 point)
      {
         var lastPoint = _rCPath[_rCPath.Count - (UseWYSIWYG?2:1)];
         if (AllowRelativeInput)
         {
            point = ComputeNextPoint(lastPoint, new[] { point.x, point.y });
         }
         if (Math3D.PointEqual(point, lastPoint))
         {
            return;
         }

         OccControlPoint lastCp = GetLastControlPoint();
         if (UseWYSIWYG && lastCp != null)
         {
            // The last control point is moved to the typed point, and its former center is what
            // HandleLMouse receives.
            Point3 newSP = lastCp.Center;
            lastCp.Center = point;
            CreatedPath.UpdatePositionFromCP(lastCp, OrientedPoint.Invalid);
            HandleLMouse(null, new SnappedPositionData(newSP));
         }
         else
         {
            HandleLMouse(null, new SnappedPositionData(point));
         }

         ActHelper.FocusTbox(actBoxX);
      }

      private void actFinish_Execute(object sender, EventArgs e)
      {
         HandleRMouse(null ,Point3.Invalid);
      }
      #endregion
      #region LoadOccurrence
      /// <summary>
      /// Asserts that no path occurrence exists yet. If the subclass yields no path, the command
      /// breaks and returns false. The root and polycylinder are created only when _rCPath is still
      /// null.
      /// </summary>
      protected bool LoadOccurrence()
      {
         RedPillMod.Assert(_sortedOccs == null || _sortedOccs.Occurrence == null, "jan.novak", "CreatePathOcc called althoug occurrence already created !");

         _sortedOccs = CreatePathOcc(); // vytvorime novy occurrenci

         if (CreatedPath == null)
         {
            Break();
            return false;
         }

         if (SortedControlPath.ControlPoints == null) SortedControlPath.ControlPoints = new List<SortedOccurrences>();

         CreatedPath.InitColor(false);
         
         if (_rCPath == null)
         {
            CreatedPath.CreateRoot(ConstructionParent);
            _rCPath = CreatedPath.CreatePolycylinder();
         }

         // In WYSIWYG mode the path under construction cannot be picked and is drawn with alpha;
         // Finish reverses both.
         if (UseWYSIWYG)
         {
            CreatedPath.Highlightable = CreatedPath.Selectable = false;
            SetAlpha(CreatedPath);
         }

         return true;
      }
      #endregion 

      #region DisplayHelpers
      /// <summary>
      /// Scales with the path radius; for example, a ratio of 50 with radius 2 gives 0.01*50*2 = 1.
      /// </summary>
      protected float GetCPRadius()
      {
         return 0.01f * Designer.Settings.ControlPointSizeRatio * Radius;
      }

      /// <summary>
      /// ORs replaceLastPoint into _cancelMClick, so the click being processed does not add a
      /// further point after a replacement.
      /// </summary>
      protected void AddControlPoint(OccControlPoint cp, bool render, bool replaceLastPoint)
      {
         ControlPathWYSIWYG.UpdateLastPointSelectability(this);
         ControlPathWYSIWYG.AddControlPoint(this, replaceLastPoint, _rCPath.Count == 0, cp);
         SyncDimHelper();
         UpdateRadialGrid();
         if (render)
         {
            RenderControl();
         }

         _cancelMClick |= replaceLastPoint;
      }

      /// <summary>
      /// The point takes the path color when the takeover setting is on, is 5% smaller in WYSIWYG
      /// mode and cannot be picked. It is registered in SortedControlPath.ControlPoints, which
      /// LoadOccurrence ensures is non-null.
      /// </summary>
      protected OccControlPoint CreateControlPoint<Tocc,Trnd>(Point3 coords)
         where Tocc : OccControlPoint
         where Trnd : R3DControlPoint
      {
         FlexColor clr = Designer.Settings.ControlPointTakeoverColor ? (FlexColor)CreatedPath.Color : StudioSettings.Instance.DefaultColor;

         OccControlPoint opc = OccControlPoint.CreatePointOcc<Tocc,Trnd>(Designer, coords, GetCPRadius() * (UseWYSIWYG?.95f:1f), clr, ConstructionParent);
         opc.Selectable = opc.Highlightable = false;
         
         SortedControlPath.ControlPoints.Add(new SortedOccsControlPoint() { Occurrence = opc });
         return opc;
      }

      protected virtual void AddOccurrencesOnFinish()
      {
         if(CreatedPath == null) return;
         RelationsContructor.SetupControlPath(_organizer, SortedControlPath, false);
      }



      /// <summary>
      /// Ignored during the synthetic event and in face mode. A virtual pin is passed itself;
      /// otherwise the dereferenced occurrence or its visual control point is used, at its
      /// renderable center. The selection is then cleared with change events suppressed, and their
      /// previous state is restored.
      /// </summary>
      protected virtual void SelectSet_NodeSelected(object sender, EventArgs<BaseOccurrence> e)
      {
         if (_skipSSevent) return;
         if (HelperType == Base3DConstructWithHelpers.HelperTypes.Face)
         {
            return;
         }

         BaseOccurrence dummy = e.Object as OccVirtualPin;
         var occ = GetDereferedOccurrence(e.Object) ??
            GetVisualControlPoint(e.Object);

         if (occ == null)
         {
            return;
         }

         HandleLMouse(dummy ?? occ, new SnappedPositionData(occ.ToTypedRenderable().Center));

         bool tmp = SelChangeEvent(false);
         Designer.SelectSet.Clear();
         SelChangeEvent(tmp);

         RenderControl();
      }

      /// <summary>
      /// In face mode, faces of anything except paths and control points can be picked; otherwise
      /// CanHighlight decides, and it is false unless a subclass overrides it.
      /// </summary>
      protected override bool CanHighlightOcc(BaseOccurrence occ)
      {
         var faceType = HelperType == Base3DConstructWithHelpers.HelperTypes.Face;
         return (faceType && CanHighlightFaceOf(occ))
                || (!faceType && CanHighlight(occ));
      }

      protected override bool CanSelectOcc(BaseOccurrence occ)
      {
         return CanHighlightOcc(occ);
      }

      protected virtual bool CanHighlight(BaseOccurrence occ)
      {
         return false;
      }

      protected virtual bool CanHighlightFaceOf(BaseOccurrence occ)
      {
         return !occ.ObjectIs<OccControlPath>() && !occ.ObjectIs<OccControlPoint>();
      }


      /// <summary>
      /// The occurrence is resolved to a control point: directly, through a master connector with
      /// exactly one slaved control point, or through a leading part's first leading point. Points
      /// already in the path are refused. Only wire paths accept the rest, and only for pin-type
      /// holders or points, leading-part points once the path has points, or connectors with
      /// exactly one super pin or pin.
      /// </summary>
      public static bool CanSelectOcc(OccControlPath path, BaseOccurrence occ)
      {
         if (path == null || path == occ) return false;

         var dummy = occ as OccVirtualPin;

         var holder = dummy?.PinHolder as BaseOccurrence;

         var cp = occ as OccControlPoint;

         var conn = occ as OccConnector;
         var leadPart = occ as OccLeadingPart;
         conn = conn ?? (occ != null ? path.ParentOrganizer.GetMasterOccsFirstIs<OccConnector>(occ) as OccConnector : null);
         if (conn != null && path.ParentOrganizer.GetSlavedOccsIs<OccControlPoint, OccControlPoint>(conn).Count == 1)
            cp = path.ParentOrganizer.GetSlavedOccsFirstIs<OccControlPoint>(conn) as OccControlPoint;

         leadPart = leadPart ?? (occ != null ? path.ParentOrganizer.GetMasterOccsFirstIs<OccLeadingPart>(occ) as OccLeadingPart : null);
         if (leadPart != null && cp == null)
            cp = leadPart.LeadingPoints.FirstOrDefault();

         if (cp != null && IsPartOfPath(path, cp))
            return false;

         return path.IsTypeof<OccWire>()
            && ((holder.IsTypeof<OccSuperPin>() || holder.ObjectIs<OccSpecialComponentBase>() || holder.IsTypeof<OccConnectionPin>())
            || (cp.IsTypeof<OccSuperPin>() || cp.ObjectIs<OccSpecialComponentBase>() || cp.IsTypeof<OccConnectionPin>() || cp.IsTypeof<OccPin>() || cp.IsTypeof<OccDummyPin>())
            || (cp.IsTypeof<OccPointLeadingPart>() && path.CPCount > 0)
            || (conn != null && (path.ParentOrganizer.GetSlavedOccs<OccSuperPin, OccSuperPin>(conn).CountIs(1) || path.ParentOrganizer.GetSlavedOccs<OccPin, OccPin>(conn).CountIs(1)))
                );
      }

      /// <summary>
      /// False whenever the path, its indexer or the point is null.
      /// </summary>
      private static bool IsPartOfPath(OccControlPath path, OccControlPoint point)
      {
         return path != null && path.Indexer != null && point != null && path.Indexer.ContainsPoint(point.ID);
      }
      #endregion
   }
}
