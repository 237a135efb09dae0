/*
 * Runs an interactive command that builds a 3D leading path from control points picked through
 * face, keypoint or free-point helpers, with text boxes for path diameter, minimal bend radius and
 * face offset. Execute creates an Op3DConstructLeadingPath and subscribes to its events. Each step
 * event appends the new point to the operator's path and pushes the current box values into the
 * operator. The final ObjectCreated event links the path to its two end points and calls Finish,
 * which keeps the built path so Undo and Redo can detach and reattach it. Break instead deletes
 * whatever the operator had attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.Actuator.Operators.Lib3D.Construction;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives.ActionControls;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Values typed before the operator exists live in _radius and _faceOffset; once _op is set,
    /// the Radius box and FaceOffset are pushed to it instead.
    /// </summary>
    public class Cmd3DConstructLeadingPath : BaseActionCmd3D
    {
        private float _radius;
        private FlexColor _color;
        private List<IRenderable> _createdEntities;
        protected R3DLeadingPath _createdPath;
        /// <summary>
        /// Starting minimal bend radius, used both for the new operator and for the initial text of
        /// the bend box, so the two agree at start.
        /// </summary>
        protected float _defBendCheckFact = 1.0f;
 
        protected QUADATO.Harness.Common.Actions.Action actBend;
        protected QUADATO.Harness.Common.Actions.Action actBendVal;
        protected QUADATO.Harness.Common.Actions.Action actDiam;
        protected QUADATO.Harness.Common.Actions.Action actDiamVal;
        protected QUADATO.Harness.Common.Actions.Action actFaceOffset;
        protected QUADATO.Harness.Common.Actions.Action actFaceOffsetVal;
        protected QUADATO.Harness.Common.Actions.Action actBoxX, actBoxY, actBoxZ;
        protected QUADATO.Harness.Common.Actions.Action actLabelX, actLabelZ, actLabelY;
        protected QUADATO.Harness.Common.Actions.Action actOK, actFinish;
        protected Op3DConstructLeadingPath _op;
        private float _faceOffset;

        public Cmd3DConstructLeadingPath(IGraphicsControl graphicsControl,
                                         IRenderable parent,
                                         Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes helperType,
                                         float radius,
                                         FlexColor color) : base(graphicsControl, parent, CmdRunEnv.Render3D, helperType)
        {
            Radius = radius;
            _color = color;
        }
        /// <summary>
        /// The setter also rewrites the diameter box with twice the radius, so the box always shows
        /// a diameter. GetRadVal writes to _op.Radius rather than here, so this value stays at what
        /// the command was created with.
        /// </summary>
        protected float Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
                ActHelper.UpdateText(actDiamVal, _radius * 2, UNIT_CLASS.LENGTH);
            }
        }
        /// <summary>
        /// The setter casts with as, so any operator of another type leaves _op null.
        /// </summary>
        public override Operators.Lib3D.Base3DConstructWithHelpers Operator
        {
            get
            {
                return _op;
            }

            set
            {
                _op = value as Op3DConstructLeadingPath;
            }
        }
        protected R3DLeadingPath LeadingPath
        {
            get
            {
                return _op == null ? null : _op.LeadingPath;
            }
        }
        /// <summary>
        /// Reads and writes go to the operator when one exists. The setter always updates
        /// _faceOffset as well, so a later Clone copies the latest value.
        /// </summary>
        protected float FaceOffset
        {
            get
            {
                if (!Core.Utils.Utils.ObjectIs<Op3DConstructLeadingPath>(_op))
                {
                    return _faceOffset;
                }
                return _op.FaceOffset;
            }

            set
            {
                _faceOffset = value;
                if (Core.Utils.Utils.ObjectIs<Op3DConstructLeadingPath>(_op))
                {
                    _op.FaceOffset = value;
                }
            }
        }
        /// <summary>
        /// Fixed undo label; assignments are ignored.
        /// </summary>
        public override string UndoName
        {
            get
            {
                return "Cmd3DInsertControlPath";
            }

            set
            {
                
            }
        }
        /// <summary>
        /// The initializer goes through the FaceOffset setter, which stores the copied offset in
        /// the new command's _faceOffset.
        /// </summary>
        public override object Clone()
        {
            return new Cmd3DConstructLeadingPath(_graphicsControl, _parentNode, HelperType, _radius, _color)
            { FaceOffset = _faceOffset };
        }
        /// <summary>
        /// The path's current parent is stored before removal so Redo re-adds it to that same node.
        /// BeforeDelete runs while the path is still attached.
        /// </summary>
        public override void Undo()
        {
            _createdPath.BeforeDelete();
            _parentNode = _createdPath.Parent;
            _parentNode.Remove(_createdPath);
            base.Undo();
            _graphicsControl.Render();
        }
        /// <summary>
        /// Mirrors Undo in reverse order: the path is attached first, then told its deletion was
        /// undone.
        /// </summary>
        public override void Redo()
        {
            base.Redo();
            _parentNode.Add(_createdPath);
            _createdPath.AfterDeleteUndo();
            _graphicsControl.Render();
        }
        /// <summary>
        /// Only objects the operator created that are still attached are taken out of the scene and
        /// disposed; null or already detached entries are skipped.
        /// </summary>
        public override void Break()
        {
            UnregisterSelectHighlight();
            if (_op != null)
            {
                foreach (var createdObj in _op.CreatedObjects)
                {
                    if (createdObj != null && createdObj.Attached)
                    {
                        createdObj.BeforeDelete();
                        _parentNode.Remove(createdObj);
                        createdObj.Dispose();
                    }
                }
            }
            _graphicsControl.Render();
            base.Break();
        }
        /// <summary>
        /// Keeps a copy of the operator's created objects, final offset and path, so Undo, Redo and
        /// Dispose still work after the operator is gone.
        /// </summary>
        public override void Finish()
        {
            UnregisterSelectHighlight();
            _createdEntities = new List<IRenderable>(_op.CreatedObjects);
            _faceOffset = _op.FaceOffset;
            _createdPath = _op.LeadingPath;
            base.Finish();
        }
        /// <summary>
        /// The path is disposed only while the command is in its undone state, when it is no longer
        /// in the scene.
        /// </summary>
        public override void Dispose()
        {
            if (_unDone && _createdPath != null)
            {
                _createdPath.Dispose();
            }
            base.Dispose();
        }
        /// <summary>
        /// The base Execute runs first, then the operator starts with the current Radius, colour
        /// and the default bend factor. Its step, object-created, before-finish and break events
        /// drive the rest of the command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            _op = new Op3DConstructLeadingPath(_graphicsControl, _parentNode, HelperType, Radius, _color)
            {
                MinimalBendRadius = _defBendCheckFact
            };
            _op.Step_ObjectCreated += new OpCreateObjectEventHandler(_opConstruct_Step_ObjectCreated);
            _op.ObjectCreated += new OpCreateObjectEventHandler(_opConstruct_ObjectCreated);
            _op.BeforeFinish += new OpCreateObjectEventHandler(_opConstruct_BeforeFinish);
            _op.OperatorBreak += new OpBreak(_opConstruct_OperatorBreak);
            RegisterSelectHighlight();
        }
        /// <summary>
        /// Helper actions map to the Lib3D select-helper shortcuts. Each value box is paired with a
        /// label action. The coordinate boxes have no handler of their own; actOK_Execute reads
        /// them.
        /// </summary>
        protected override void SetUpActions()
        {
            actFace = new QUADATO.Harness.Common.Actions.Action()
            {
                Name = "Face",
                Text = "Face",
                ShowShortcut = true,
                Image = Properties.Resources._16_Face.ToBitmap()
            };

            actNothing = new QUADATO.Harness.Common.Actions.Action()
            {
                Name = "Free",
                Text = "Free",
                ShowShortcut = true,
                Image = Properties.Resources._16_Free1.ToBitmap()
            };

            actKeyPoint = new QUADATO.Harness.Common.Actions.Action()
            {
                Name = "KeyPoint",
                Text = "KeyPoint",
                ShowShortcut = true,
                Image = Properties.Resources._16_Keypoint.ToBitmap()
            };

            actFace.Execute += new EventHandler(actFace_Execute);
            actNothing.Execute += new EventHandler(actNothing_Execute);
            actFace.MappedAction = MappableAction.SelectHelperFace_Lib3D.ToString();
            actNothing.MappedAction = MappableAction.SelectHelperFreepoint_Lib3D.ToString();
            actKeyPoint.MappedAction = MappableAction.SelectHelperKeypoint_Lib3D.ToString();
            actKeyPoint.Execute += new EventHandler(actKeyPoint_Execute);

            _actionListProvider.AddAction(actKeyPoint);
            _actionListProvider.AddAction(actFace);
            _actionListProvider.AddAction(actNothing);

            actFaceOffset = new QUADATO.Harness.Common.Actions.Action();
            actFaceOffset.Name = "FaceOffset";
            actFaceOffset.Text = "Face Offset:";
            _actionListProvider.AddAction(actFaceOffset);

            actFaceOffsetVal = new QUADATO.Harness.Common.Actions.Action();
            actFaceOffsetVal.Name = "FaceOffsetValue";
            actFaceOffsetVal.LRSable = false;
            actFaceOffsetVal.Execute += new EventHandler(actFaceOffsetVal_Execute);
            _actionListProvider.AddAction(actFaceOffsetVal);

            actBend = new QUADATO.Harness.Common.Actions.Action();
            actBend.Name = "BendRadius";
            actBend.Text = "Minimal bend radius:";
            _actionListProvider.AddAction(actBend);

            actBendVal = new QUADATO.Harness.Common.Actions.Action();
            actBendVal.Name = "BendRadiusValue";
            actBendVal.Text = _defBendCheckFact.ToString();
            actBendVal.LRSable = false;
            actBendVal.Execute += new EventHandler(actBendVal_Execute);
            _actionListProvider.AddAction(actBendVal);

            actDiam = new QUADATO.Harness.Common.Actions.Action();
            actDiam.Name = "Diameter";
            actDiam.Text = "Path diameter:";
            _actionListProvider.AddAction(actDiam);

            // The box holds a diameter, twice Radius, and its handler halves the entry back into a
            // radius.
            actDiamVal = new QUADATO.Harness.Common.Actions.Action();
            actDiamVal.Name = "DiameterValue";
            actDiamVal.Text = ConvertProp.ValueToString(Radius * 2, UNIT_CLASS.LENGTH);
            actDiamVal.LRSable = false;
            actDiamVal.Execute += new EventHandler(actRadVal_Execute);
            _actionListProvider.AddAction(actDiamVal);

            actFinish = new QUADATO.Harness.Common.Actions.Action();
            actFinish.Name = "Finish";
            actFinish.Text = "Finish";
            actFinish.Execute += new EventHandler(actFinish_Execute);
            _actionListProvider.AddAction(actFinish);

            actLabelX = new QUADATO.Harness.Common.Actions.Action();
            actLabelX.Name = "Xcoord";
            actLabelX.Text = " X:";
            _actionListProvider.AddAction(actLabelX);

            actLabelY = new QUADATO.Harness.Common.Actions.Action();
            actLabelY.Name = "Ycoord";
            actLabelY.Text = " Y:";
            _actionListProvider.AddAction(actLabelY);

            actLabelZ = new QUADATO.Harness.Common.Actions.Action();
            actLabelZ.Name = "Zcoord";
            actLabelZ.Text = " Z:";
            _actionListProvider.AddAction(actLabelZ);

            actBoxX = new QUADATO.Harness.Common.Actions.Action();
            actBoxX.Name = "XcoordVal";
            actBoxX.LRSable = false;
            _actionListProvider.AddAction(actBoxX);

            actBoxY = new QUADATO.Harness.Common.Actions.Action();
            actBoxY.Name = "YcoordVal";
            actBoxY.LRSable = false;
            _actionListProvider.AddAction(actBoxY);

            actBoxZ = new QUADATO.Harness.Common.Actions.Action();
            actBoxZ.Name = "ZcoordVal";
            actBoxZ.LRSable = false;
            _actionListProvider.AddAction(actBoxZ);

            actOK = new QUADATO.Harness.Common.Actions.Action();
            actOK.Name = "EnterVals";
            actOK.Text = "OK";
            actOK.Execute += new EventHandler(actOK_Execute);
            _actionListProvider.AddAction(actOK);
            base.SetUpActions();
        }
        /// <summary>
        /// Built again on each ReloadActions. The face-offset label and box appear only in Face
        /// mode, and their text is refreshed from FaceOffset each time. Value boxes react on every
        /// text change; coordinate boxes react on Enter.
        /// </summary>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> actControlLst = new List<ActionControlBase>();

            actControlLst.AddRange(CreateRadio_Helpers(true, false, true, true, HelperType));

            if (HelperType == Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes.Face)
            {
                actFaceOffsetVal.Text = ConvertProp.ValueToString(FaceOffset, UNIT_CLASS.LENGTH);
                actControlLst.Add(new ActionControlLabel(actFaceOffset, "aLen", "FaceOffset"));
                actControlLst.Add(ActHelper.CreateTBox(actFaceOffsetVal, "aLen", "FaceOffsetVal", TextBoxEvents.TextChanged));
            }

            actControlLst.Add(new ActionControlLabel(actBend, "aLen", "BendRad"));
            actControlLst.Add(ActHelper.CreateTBox(actBendVal, "aLen", "BendRadVal", TextBoxEvents.TextChanged));

            actControlLst.Add(new ActionControlLabel(actDiam, "aLen", "Rad"));
            actControlLst.Add(ActHelper.CreateTBox(actDiamVal, "aLen", "RadVal", TextBoxEvents.TextChanged));

            actControlLst.Add(new ActionControlLabel(actLabelX, "aCoord", "X"));
            actControlLst.Add(ActHelper.CreateTBox(actBoxX, "aCoord", "Xval", TextBoxEvents.Enter));
            actControlLst.Add(new ActionControlLabel(actLabelY, "aCoord", "Y"));
            actControlLst.Add(ActHelper.CreateTBox(actBoxY, "aCoord", "Yval", TextBoxEvents.Enter));
            actControlLst.Add(new ActionControlLabel(actLabelZ, "aCoord", "Z"));
            actControlLst.Add(ActHelper.CreateTBox(actBoxZ, "aCoord", "Zval", TextBoxEvents.Enter));

            actControlLst.Add(new ActionControl_OK_Button(actOK, "aCoord", "OK"));
            return actControlLst;
        }
        protected override IEnumerable<ActionControlBase> GetAditionalExposedActions()
        {
            // Adds a Finish button to the command group so the user can end the path early.
            return base.GetAditionalExposedActions().Append(new ActionControl_OK_Button(actFinish, ACTION_GROUP_COMMAND, "Fin"));
        }
        /// <summary>
        /// Stage 0 means no control point has been placed yet; Stage tracks the path's
        /// control-point count.
        /// </summary>
        protected override string GetLrsKeyForDesc(int stage)
        {
            if (stage == 0)
                return "csdLeadingPath1";
            return "csdLeadingPath2";
        }
        /// <summary>
        /// All three readers run before the test, so each applies its box even when another one
        /// changed. Example: offset and radius both parse, so both reach the operator and one
        /// render follows.
        /// </summary>
        private void _opConstruct_Step_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            bool offsetValidChanged = GetOffsetVal();
            // Inserting at index Count appends the new point at the end of the path.
            LeadingPath.InsertControlPoint(LeadingPath.Count, e.CreatedObject.ID);
            bool radValidChanged = GetRadVal();
            bool bendValidChanged = GetBendRadVal();
            if (radValidChanged || bendValidChanged || offsetValidChanged)
            {
                _graphicsControl.Render();
            }
            Stage = _op.LeadingPath.Count;
        }
        /// <summary>
        /// The object named in the event is removed from the path's control points and detached
        /// from its parent before the operator finishes.
        /// </summary>
        private void _opConstruct_BeforeFinish(object sender, OpCreateEventArgs<IRenderable> opArgs)
        {
            LeadingPath.RemoveControlPoint(opArgs.CreatedObject.ID);
            opArgs.CreatedObject.Parent.Remove(opArgs.CreatedObject);
        }
        /// <summary>
        /// Registers the finished path on both end points, keyed by path ID, each entry pointing at
        /// the opposite end. For a path P from S to E: S.OrientedPaths[P.ID] names E.ID and
        /// E.OrientedPaths[P.ID] names S.ID. Finish then runs.
        /// </summary>
        private void _opConstruct_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> opArgs)
        {
            R3DLeadingPath leadingPath = opArgs.CreatedObject as R3DLeadingPath;
            var cpInfo = new R3DLeadingPath.ControlPathInfo(leadingPath, leadingPath.EndPoint.ID);
            leadingPath.StartPoint.OrientedPaths.Add(leadingPath.ID, cpInfo);
            cpInfo = new R3DLeadingPath.ControlPathInfo(leadingPath, leadingPath.StartPoint.ID);
            leadingPath.EndPoint.OrientedPaths.Add(leadingPath.ID, cpInfo);
            leadingPath.Constructing = false;
            LeadingPath.UpdateEndPointCPInfo();
            Finish();
        }
        private void _opConstruct_OperatorBreak(object sender, EventArgs e)
        {
            Break();
        }
        /// <summary>
        /// True when the path's start point and the candidate share a parent path whose flag is
        /// true. Always false before the first control point, and for a null candidate or path.
        /// </summary>
        private bool HasCommonLeadingPaths(ILibControlPoint rnd)
        {
            if(rnd != null && LeadingPath != null && _op.LeadingPath.Count > 0)
                return LeadingPath.StartPoint.ParentPaths.Where(kvp => kvp.Value).Select(kvp => kvp.Key)
                                              .Intersect(rnd.ParentPaths.Where(kvp => kvp.Value).Select(kvp => kvp.Key)).Any();
            return false;
        }
        /// <summary>
        /// Interpolated polycylinders never highlight, and control points do not in Face or
        /// KeyPoint mode. In those helper modes anything else highlights. In free mode only end
        /// points that share no flagged path with the start point do; an end point sharing one with
        /// the start returns false.
        /// </summary>
        protected bool CanHighlightRnd(IRenderable rnd)
        {
            bool IsHelper = HelperType == Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes.Face || HelperType == Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes.KeyPoint;
            if (rnd is R3DPolycylinderInterpolated || (rnd is R3DControlPoint && IsHelper))
                return false;
            return (Core.Utils.Utils.ObjectIs<R3DEndPointLib>(rnd) && !HasCommonLeadingPaths((ILibControlPoint)rnd)) || IsHelper;
        }
        /// <summary>
        /// Selection is stricter than highlighting: only end points free of a shared flagged path
        /// with the start point, in every helper mode.
        /// </summary>
        protected bool CanSelectRnd(IRenderable rnd)
        {
            return Core.Utils.Utils.ObjectIs<R3DEndPointLib>(rnd) && !HasCommonLeadingPaths((ILibControlPoint)rnd);
        }
        /// <summary>
        /// Installs the two filters above on the control's highlight and select sets; called again
        /// after each helper switch.
        /// </summary>
        protected void RegisterSelectHighlight()
        {
            _graphicsControl.HighLightSet.FilterType = SelectionFilterType.Custom;
            _graphicsControl.SelectSet.FilterType = SelectionFilterType.Custom;
            _graphicsControl.HighLightSet.CustomSelSetFilterMethod = CanHighlightRnd;
            _graphicsControl.SelectSet.CustomSelSetFilterMethod = CanSelectRnd;
        }
        /// <summary>
        /// Clears both custom filter methods; runs on Break, Finish and CancelOps so the filters do
        /// not outlive the command.
        /// </summary>
        protected void UnregisterSelectHighlight()
        {
            _graphicsControl.HighLightSet.FilterType = SelectionFilterType.Custom;
            _graphicsControl.SelectSet.FilterType = SelectionFilterType.Custom;
            _graphicsControl.HighLightSet.CustomSelSetFilterMethod = null;
            _graphicsControl.SelectSet.CustomSelSetFilterMethod = null;
        }
        /// <summary>
        /// Face mode adds the offset controls, so the action list is always rebuilt.
        /// </summary>
        protected override void actFace_Execute(object sender, EventArgs e)
        {
            base.actFace_Execute(sender, e);
            RegisterSelectHighlight();
            ReloadActions();
        }
        /// <summary>
        /// The mode is read before the base call changes HelperType. Leaving Face mode removes the
        /// offset controls, so only that case needs a rebuild.
        /// </summary>
        protected override void actKeyPoint_Execute(object sender, EventArgs e)
        {
            bool IsFace = HelperType == Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes.Face;
            base.actKeyPoint_Execute(sender, e);
            RegisterSelectHighlight();
            if (IsFace)
                ReloadActions();
        }
        /// <summary>
        /// Same as the keypoint handler: the list is rebuilt only when leaving Face mode.
        /// </summary>
        protected override void actNothing_Execute(object sender, EventArgs e)
        {
            bool IsFace = HelperType == Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes.Face;
            base.actNothing_Execute(sender, e);
            RegisterSelectHighlight();
            if (IsFace)
                ReloadActions();
        }
        /// <summary>
        /// Renders only when a valid bend radius reached the operator.
        /// </summary>
        private void actBendVal_Execute(object sender, EventArgs e)
        {
            if (GetBendRadVal())
            {
                _graphicsControl.Render();
            }
        }
        private void actRadVal_Execute(object sender, EventArgs e)
        {
            if (GetRadVal())
            {
                _graphicsControl.Render();
            }
        }
        private void actFaceOffsetVal_Execute(object sender, EventArgs e)
        {
            if (GetOffsetVal())
            {
                _graphicsControl.Render();
            }
        }
        /// <summary>
        /// The three coordinate boxes become the operator's next control point. Focus then returns
        /// to the X box for the next entry.
        /// </summary>
        private void actOK_Execute(object sender, EventArgs e)
        {
            _op.NewControlPoint = ActHelper.ParseUpdatePoint(actBoxX, actBoxY, actBoxZ, true);
            ActHelper.FocusTbox(actBoxX);
        }
        /// <summary>
        /// Asks the operator to finish; the rest happens in the BeforeFinish and ObjectCreated
        /// handlers.
        /// </summary>
        private void actFinish_Execute(object sender, EventArgs e)
        {
            _op.Finish();
        }
        /// <summary>
        /// Reads a diameter. A negative entry is made positive, and anything below 1e-5 falls back
        /// to twice Radius. The box is rewritten in normalized form using the format info from
        /// parsing. Example: "-4" becomes 4, so _op.Radius is 2. Returns true only when the
        /// operator received a value.
        /// </summary>
        private bool GetRadVal()
        {
            float newRad = 0;
            int test = 0;
            if (!ConvertProp.ParseLength(actDiamVal.Text, out newRad, out test))
                return false;
            newRad = MathUtils.Abs(newRad);
            if (newRad < 1e-05f)
            {
                newRad = Radius * 2;
            }

            ActHelper.UpdateText(actDiamVal, newRad, UNIT_CLASS.LENGTH, test);

            if (_op == null)
                return false;

            _op.Radius = newRad * 0.5f;
            return true;
        }
        /// <summary>
        /// Ignored outside Face mode. Unlike the other readers, a negative offset is kept as typed.
        /// </summary>
        private bool GetOffsetVal()
        {
            if (HelperType != Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes.Face)
                return false;
            float newOffset = 0;
            int test = 0;
            if (!ConvertProp.ParseLength(actFaceOffsetVal.Text, out newOffset, out test))
                return false;

            ActHelper.UpdateText(actFaceOffsetVal, newOffset, UNIT_CLASS.LENGTH, test);

            if (_op == null)
                return false;

            _op.FaceOffset = newOffset;
            return true;
        }
        /// <summary>
        /// Parsed as a plain number with no length unit. Values under 1e-5 after taking the
        /// absolute value are rejected, and the box is left as typed. Valid values are shown
        /// rounded, while the operator gets the unrounded number.
        /// </summary>
        private bool GetBendRadVal()
        {
            float newRad = 0;
            if (!ConvertProp.ParseSingle(actBendVal.Text, ref newRad))
                return false;
            newRad = MathUtils.Abs(newRad);
            if (newRad < 1e-05f)
                return false;
            ActHelper.UpdateText(actBendVal, Core.Utils.Utils.RoundedValue(newRad));

            if (_op == null)
                return false;

            _op.MinimalBendRadius = newRad;
            return true;
        }
        /// <summary>
        /// Removes the custom selection filters after the base cancel runs.
        /// </summary>
        protected override void CancelOps()
        {
            base.CancelOps();
            UnregisterSelectHighlight();
        }
    }
}
