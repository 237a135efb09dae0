/*
 * Computes where an object, given by its bounding box and grip points, should be placed while the
 * user moves the mouse over the view or picks items in the tree view, and raises the result as a
 * preview or as a confirmed value. Each mouse event goes through GetMouseInput, which refreshes
 * the highlight and the meta-geometry selector, then calls GetTransformation. GetTransformation
 * snaps to mounting points, handles, coordinate systems, lines, arcs, circles or points, or falls
 * back to the bare mouse position. The chosen grip point, the accumulated Z rotation, the mounting
 * point index and the last mouse event are shared state, which keys and action-bar buttons change
 * before re-raising a preview. Actions are built on the first attach, stashed on detach and
 * restored on later attaches.
 */
#pragma warning disable SA1601//Элементы документации должны быть задокументированы

namespace QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Windows.Forms;
    using Actuator.Commands.Designer;
    using Actuator.Commands.Designer.Support;
    using Actuator.Operators.Designer;
    using Actuator.Properties;
    using Common;
    using Common.Actions;
    using Action = QUADATO.Harness.Common.Actions.Action;
    using Common.Extensions;
    using Common.Interfaces;
    using Common.LrsSystem;
    using Core;
    using Core.Collections;
    using Core.Commands.Recordable.Recorder.Serializer;
    using Core.Settings;
    using MathLib;
    using MathLib.Extensions;
    using MathLib.Geometries;
    using MathLib.Utils;
    using Operators;
    using ProjectCore;
    using Selection;
    using Occurrences = ProjectCore.Occurrences;
    using QUADATO.Harness.Core.Commands.Interfaces;
    using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib3D;
    using QUADATO.Harness.Graphics.Geometrics;
    using QUADATO.Harness.ProjectCore;

    public class OpInputPositionMetaGeometry : OpInputPosition, IUserInputOperatorActionBar
    {
        /// <summary>
        /// Supplies the current view, the highlight and select sets whose events drive tree-view
        /// placement, and the lookup from renderables to occurrences.
        /// </summary>
        private readonly FlexBaseOrganizer _org;

        /// <summary>
        /// Bounding box of the object being placed, in the object's own frame; it is rotated by the
        /// current Z rotation before it is used to align edges against lines.
        /// </summary>
        private readonly Box _object;

        /// <summary>
        /// Tracks the meta-geometries near the cursor and the working plane; Dispose sets it to
        /// null, which makes the tree-view handlers do nothing afterwards.
        /// </summary>
        private MetaGeometrySelector _mgSelector;

        /// <summary>
        /// Last mouse event seen by GetMouseInput; Enter, rotation, grip and mounting-point changes
        /// reuse it to recompute the preview, and it stays null until the mouse first moves over
        /// the view.
        /// </summary>
        private FMouseEventArgs _lastMouseArgs;

        /// <summary>
        /// Renderable the object is currently snapped to; whenever it changes to a different item,
        /// the mounting point index goes back to 0.
        /// </summary>
        private IRenderable _hlItem;

        /// <summary>
        /// Result of the last GetMouseInput, raised again when a tree-view selection has no
        /// snapping target of its own.
        /// </summary>
        private Input _lastPlacementInput;

        /// <summary>
        /// Accumulated rotation about the object's local Z axis, in radians, applied in every
        /// transformation path.
        /// </summary>
        private float _zRot;

        /// <summary>
        /// A quarter turn in radians; used as the default rotation step and to turn a radial
        /// direction into a tangent on arcs and circles.
        /// </summary>
        private const float ROT_STEP = 1.5707964f;

        private Action _actAngLbl;

        private Action _actAngVal;

        private Action _actOffsetLbl;

        private Action _actOffsetVal;

        private Action _actRotate;

        private Action _actRotateBack;

        private const string _category = "";

        /// <summary>
        /// Shift is masked out so the key matches with or without Shift; OnKeyUp reads Shift
        /// separately to choose the direction.
        /// </summary>
        private readonly Keys _keyRot;

        private Action _actCSNext;

        private Action _actCsPrev;

        /// <summary>
        /// Grip points of the object being placed; _handleIndex selects the one that is brought
        /// onto the target.
        /// </summary>
        private readonly GripPointInfo[] _handles;

        private int _handleIndex;

        /// <summary>
        /// Lower-cased filter of mounting point names; when empty, every mounting point of the
        /// target qualifies.
        /// </summary>
        private readonly string[] _mountingPointsNames;

        /// <summary>
        /// Index into the list returned by GetTargetMountingPoints; the list is rebuilt on each
        /// call, so the index is only meaningful against the current target.
        /// </summary>
        private int _mountingPointIndex;

        private readonly Keys _keyCS;

        private CmdActionCSHelper _csHelper;

        /// <summary>
        /// Holding Shift locks the selector's plane on key down, and releasing it unlocks the plane
        /// on key up.
        /// </summary>
        private const Keys PLANE_LOCK = Keys.ShiftKey;

        private CmdPlacementOptionsHelper _placementOptionsHelper;

        private readonly Keys _keyNextMountingPoint;

        private readonly Keys _keyPreviousMountingPoint;

        /// <summary>
        /// Keeps the action instances while the operator is detached, so a later attach restores
        /// the same actions instead of building new ones.
        /// </summary>
        private readonly List<Action> _detachedActions;

        /// <summary>
        /// The base operator receives the organizer's current view; the highlight and selection
        /// subscriptions made here are removed in Dispose and are also lifted for the duration of
        /// each GetMouseInput.
        /// </summary>
        public OpInputPositionMetaGeometry(
            ICommand requestor,
            FlexBaseOrganizer org,
            Box objectBB,
            bool cliptoXY,
            IEnumerable<GripPointInfo> handlesTransform,
            string[] matchingMountingPoints)
            : base(requestor, org.CurrentView, true, cliptoXY)
        {
            Contract.Requires(objectBB.IsValid());

            Contract.Requires(handlesTransform != null);

            Offset = 0.0f;
            _org = org;
            _object = objectBB;
            _mgSelector = new MetaGeometrySelector(_view, 60);
            _detachedActions = new List<Action>();

            this.ActHelper = new InputActionHelper();
            this.CreatedActions = new ObservableClearableCollection<Action>();
            this.ExposedActionControls = new ObservableClearableCollection<ActionControlBase>();
            // The rotation step starts at a quarter turn until the user types another angle.
            this.Angle = ROT_STEP;
            this.AllowRotation = true;

            _handles = handlesTransform.EmptyIfNull().ToArray();
            this.HandleOrientation = Matrix4.Identity;

            // Names are lower-cased here and compared against lower-cased mounting point names, so
            // the filter ignores case.
            _mountingPointsNames = matchingMountingPoints.EmptyIfNull().Select(mpn => mpn.ToLower()).ToArray();

            // The rotate and coordinate-system keys have Shift stripped, while the mounting-point
            // keys below keep their mapping as stored.
            _keyRot = StudioSettings.Instance.KeyMap[MappableAction.RotateWhilePlacing_Wsp] & ~Keys.Shift;
            _keyCS = StudioSettings.Instance.KeyMap[MappableAction.SwitchCSWhilePlacing_Wsp] & ~Keys.Shift;
            _keyNextMountingPoint = StudioSettings.Instance.KeyMap[MappableAction.NextMountingPointWhilePlacing_Wsp];
            _keyPreviousMountingPoint = StudioSettings.Instance.KeyMap[MappableAction.PreviousMountingPointWhilePlacing_Wsp];

            _org.HighlightSet.SelectionChanged += this.TreeViewHighlightChanged;
            _org.SelectSet.SelectionChanged += this.TreeViewSelectionChanged;
        }

        /// <summary>
        /// Step used by the rotate key and rotate buttons; typed values are parsed into the range 0
        /// to 2π by ActHelper.
        /// </summary>
        private float Angle { get; set; }

        /// <summary>
        /// Distance passed with every snapped position to
        /// RecordableCommandsUtil.GetSnappedPositionInput.
        /// </summary>
        public float Offset { get; set; }

        /// <summary>
        /// Gates the rotate key and whether the angle and rotate controls are exposed; the controls
        /// are built on attach, so a change takes effect on the next attach.
        /// </summary>
        public bool AllowRotation { get; set; }

        /// <summary>
        /// Finds the occurrence behind _hlItem, goes to its parent representative and collects that
        /// occurrence's child mounting points that pass the name filter and are not occupied. In
        /// single-slot mode only the first mounting point of each name is considered, and the name
        /// is recorded even when that point is occupied. For example, with children A, A, B and the
        /// first A occupied, the result is just B, whereas without single-slot mode the second A
        /// would be included as well.
        /// </summary>
        private List<Occurrences.Designer.OccMountingPoint> GetTargetMountingPoints()
        {
            var selectedOcc = _hlItem != null ? _org.GetOccurrenceByRndr(_hlItem) : null;

            var currentOcc = FlexBaseDesigner.GetParentRepresentativeOcc(selectedOcc);

            // With nothing highlighted or no parent occurrence, the list is empty and no mounting
            // point snapping happens.
            var childrenMountingPoints = currentOcc?.Children.OfType<Occurrences.Designer.OccMountingPoint>() ?? new List<Occurrences.Designer.OccMountingPoint>();

            var mpNames = new List<string>();
            var mountingPoints = new List<Occurrences.Designer.OccMountingPoint>();

            foreach (var mountingPoint in childrenMountingPoints)
            {
                if (!mpNames.Contains(mountingPoint.Name))
                {
                    // check on mp names filter settings in matching points
                    if (_mountingPointsNames.IsNullOrEmpty() || _mountingPointsNames.Contains(mountingPoint.Name.ToLower()))
                    {
                        // check collisions with object to insert
                        if (this.IsPositionFree(mountingPoint))
                        {
                            mountingPoints.Add(mountingPoint);
                        }

                        // check on single mp filter
                        if (this.UseMpSingleSlot)
                        {
                            // Recording the name here, outside the free-position check, means
                            // later points with the same name are skipped even when this one was
                            // occupied.
                            mpNames.Add(mountingPoint.Name);
                        }
                    }
                }
            }

            return mountingPoints;
        }

        /// <summary>
        /// These placement options are read from the global settings on every access, so a change
        /// made through the placement options controls applies to the next computed position.
        /// </summary>
        private bool UseShellsAndMetageometries
        {
            get
            {
                return StudioSettings.Instance.PlacementOptionsUseShells;
            }
        }

        private bool UseCoordinateSystems
        {
            get
            {
                return StudioSettings.Instance.PlacementOptionsUseCoordinateSystems;
            }
        }

        private bool UseHandles
        {
            get
            {
                return StudioSettings.Instance.PlacementOptionsUseHandles;
            }
        }

        private bool UseMountingPoints
        {
            get
            {
                return StudioSettings.Instance.PlacementOptionsUseMountingPoints;
            }
        }

        private bool UseMpSingleSlot
        {
            get
            {
                return StudioSettings.Instance.PlacementOptionsMpSingleSlot;
            }
        }

        [SuppressMessage("Performance", "RECS0165:Asynchronous methods should return a Task instead of void", Justification = "Designer pattern")]
        private void TreeViewHighlightChanged(object sender, EventArgs e)
        {
            this.ProcessTreeViewInput(sender, false);
        }

        [SuppressMessage("Performance", "RECS0165:Asynchronous methods should return a Task instead of void", Justification = "Designer pattern")]
        private void TreeViewSelectionChanged(object sender, EventArgs e)
        {
            // When the event arguments are not mouse arguments, me is null, both conditions fail
            // and the selection only previews.
            var me = e as MouseEventArgs;

            var hlHandle = (sender as OccSelectSet)?.SelectedItem as Occurrences.Designer.OccCoordinateSystemBase;
            var hlItem = hlHandle?.GetRenderable();
            var selectedItem = this.View.HighLightSet.SelectedItem;

            var handleSelected = me?.Button == MouseButtons.Left
                && hlItem?.ID == selectedItem?.ID
                && hlItem?.ID != null
                && selectedItem?.ID != null
                && (sender as OccSelectSet)?.Count == 1;

            // place object on mouse left down +click
            var placeObject = me != null
                && me.Button == MouseButtons.Left
                && (sender as OccSelectSet)?.Count == 1
                && this.GetTargetMountingPoints().Any();
            var isApplWithMp = this.UseMountingPoints && placeObject;

            var isApplywithHandlesOrCs = handleSelected && (this.UseHandles || this.UseCoordinateSystems);

            this.ProcessTreeViewInput(sender, true, isApplWithMp || isApplywithHandlesOrCs);
        }

        [SuppressMessage("Performance", "RECS0165:Asynchronous methods should return a Task instead of void", Justification = "Designer pattern")]
        private void ProcessTreeViewInput(object sender, bool resetHandleIndex, bool placeObject = false)
        {
            if (_mgSelector != null)
            {
                if (sender is OccSelectSet occSet)
                {
                    // Place to handle
                    if (occSet.SelectedItem is Occurrences.Designer.OccHandleBase && this.UseHandles
                        || occSet.SelectedItem is Occurrences.Designer.OccCustomCoordinateSystem && this.UseCoordinateSystems)
                    {
                        var handle = occSet.SelectedItem as Occurrences.Designer.OccCoordinateSystemBase;
                        // Selecting a different handle starts again from the first mounting point.
                        if (_hlItem == null || !_hlItem.Equals(handle.GetRenderable()))
                        {
                            _mountingPointIndex = 0;
                        }

                        this._hlItem = handle.GetRenderable();

                        // WorldToWindow gives normalized coordinates in the range -1 to 1; the
                        // next two lines turn them into pixels, flipping y because window rows
                        // grow downward. For example, (0, 0) on an 800×600 view maps to pixel
                        // (400, 300), and normalized y = 1 maps to row 0.
                        var normalized = _view.Camera.GraphicControl.WorldToWindow(handle.Position);

                        var x = (int)Math.Round((normalized.x + 1) * 0.5f * _view.Width);
                        var y = (int)Math.Round((1 - ((normalized.y + 1) * 0.5f)) * _view.Height);

                        // The synthetic mouse event carries the left button only when placing;
                        // GetTransformation uses its location only when it falls back to the mouse
                        // position.
                        var mouseArgs = new FMouseEventArgs(new MouseEventArgs(placeObject ? MouseButtons.Left : MouseButtons.None, 0, x, y, 0), _view.Camera.GraphicControl);

                        var transformation = this.GetTransformation(this._hlItem, this._zRot, mouseArgs, !resetHandleIndex);
                        if (placeObject)
                        {
                            this.RaiseValueConfirmed(transformation);
                        }
                        else
                        {
                            this.RaiseContinuousValue(transformation);
                        }

                        return;
                    }
                    else if (this.UseMountingPoints && this.View.HighLightSet.SelectedItem != null)
                    {
                        // The view's highlighted item becomes the target; the synthetic mouse
                        // event sits at pixel (0, 0) because mounting point snapping does not
                        // depend on the cursor.
                        this._hlItem = this.View.HighLightSet.SelectedItem;

                        var mouseArgs = new FMouseEventArgs(new MouseEventArgs(placeObject ? MouseButtons.Left : MouseButtons.None, 0, 0, 0, 0), _view.Camera.GraphicControl);

                        var transformation = this.GetTransformation(this._hlItem, this._zRot, mouseArgs, !resetHandleIndex);
                        if (placeObject)
                        {
                            this.RaiseValueConfirmed(transformation);
                        }
                        else
                        {
                            this.RaiseContinuousValue(transformation);
                        }

                        return;
                    }
                    else if (occSet.SelectedItem != null)
                    {
                        // just fire placment event to move object on subentity
                        this.RaiseContinuousValue(_lastPlacementInput);
                    }
                }
            }
        }

        /// <summary>
        /// Runs for every mouse event: it highlights under the cursor, lets the selector update its
        /// helpers, replaces each highlighted renderable with the nearest ancestor that does not
        /// pass its selection on, and then computes and stores the placement. With shells off and
        /// no coordinate system among the hits, the highlight is left empty.
        /// </summary>
        protected override Input GetMouseInput(FMouseEventArgs e)
        {
            // The tree-view handlers are detached while the highlight is rebuilt, so selection
            // events raised in between are not handled as tree-view input; they are attached again
            // before returning.
            _org.HighlightSet.SelectionChanged -= this.TreeViewHighlightChanged;
            _org.SelectSet.SelectionChanged -= this.TreeViewSelectionChanged;

            _lastMouseArgs = e;

            // msnap part

            var mouseButtonPressed = _lastMouseArgs.LButton;

            _view.HighLightByMouse(e.WindowLoc, true, true);

            _mgSelector.ProcessHelpers(e, this.UseShellsAndMetageometries);

            var renderables = _view.HighLightSet
                .Select(r =>
                {
                    // Walks up while a renderable passes its selection on to its parent, so a
                    // click on a sub-part targets the owning item.
                    while (r != null && r.TransferSelection)
                    {
                        r = r.Parent;
                    }

                    return r;
                })
                .WhereNotNull()
                .Where(rend => this.UseCoordinateSystems || !(rend is R3DCoordinateSystem)).Distinct().ToArray();

            _view.HighLightSet.Clear();

            if (this.UseShellsAndMetageometries || renderables.Any(r => r is R3DCoordinateSystemBase))
            {
                _view.HighLightSet.Add(renderables);
            }

            // A new snap target starts again from the first mounting point.
            if (_hlItem == null || !_hlItem.Equals(_mgSelector.SelectedRenderable))
            {
                _mountingPointIndex = 0;
            }

            this._hlItem = _mgSelector.SelectedRenderable;

            this._lastPlacementInput = this.GetTransformation(this._hlItem, this._zRot, e, !mouseButtonPressed);

            _org.HighlightSet.SelectionChanged += this.TreeViewHighlightChanged;
            _org.SelectSet.SelectionChanged += this.TreeViewSelectionChanged;

            return this._lastPlacementInput;
        }

        protected override EventResult OnKeyDown(object sender, FKeyEventArg E)
        {
            // Pressing Shift produces the key code ShiftKey together with the Shift modifier;
            // removing the modifier leaves ShiftKey, which is what PLANE_LOCK holds.
            var key = E.KeyData & ~Keys.Shift;

            if ((key & ~Keys.Shift) == PLANE_LOCK)
            {
                if (!_mgSelector.PlaneLocked)
                {
                    _mgSelector.PlaneLocked = true;
                }

                return EventResult.OK;
            }

            return base.OnKeyDown(sender, E);
        }

        /// <summary>
        /// Key releases are checked in a fixed order: Enter, rotate, grip change, next and previous
        /// mounting point, then the coordinate-system helper, and finally the plane-lock release,
        /// so the helper only sees keys that none of the earlier branches took.
        /// </summary>
        protected override EventResult OnKeyUp(object sender, FKeyEventArg E)
        {
            var key = E.KeyData & ~Keys.Shift;

            if (key == Keys.Return)
            {
                // Enter confirms the placement at the last mouse position, computed again to match
                // the current state; before the mouse has moved over the view there is none.
                if (_lastMouseArgs != null)
                    this.RaiseValueConfirmed(this.GetMouseInput(_lastMouseArgs));
                return EventResult.OK;
            }
            else if (key == _keyRot && this.AllowRotation)
            {
                // Holding Shift rotates by -Angle; otherwise the object rotates by +Angle.
                this.Rotate(E.SHIFT ^ ((_keyRot & Keys.Shift) != 0) ? -this.Angle : this.Angle);
                return EventResult.OK;
            }
            else if (key == _keyCS)
            {
                // Holding Shift steps to the previous grip; otherwise to the next.
                this.ChangeHandle(E.SHIFT ^ ((_keyCS & Keys.Shift) != 0) ? -1 : 1);
                return EventResult.OK;
            }
            else if (key == _keyNextMountingPoint)
            {
                this.ChangeMountingPointIndex(1);
                return EventResult.OK;
            }
            else if (key == _keyPreviousMountingPoint)
            {
                this.ChangeMountingPointIndex(-1);
                return EventResult.OK;
            }
            else if (_csHelper.KeyHandler(E))
            {
                return EventResult.OK;
            }
            else if (key == PLANE_LOCK)
            {
                _mgSelector.PlaneLocked = false;
                return EventResult.OK;
            }

            return base.OnKeyUp(sender, E);
        }

        /// <summary>
        /// Removes the organizer subscriptions and disposes the selector; after this the tree-view
        /// handlers find it null and do nothing.
        /// </summary>
        public override void Dispose()
        {
            _org.HighlightSet.SelectionChanged -= this.TreeViewHighlightChanged;
            _org.SelectSet.SelectionChanged -= this.TreeViewSelectionChanged;

            _detachedActions?.Clear();

            if (_mgSelector != null)
            {
                _mgSelector.Dispose();
                _mgSelector = null;
            }

            base.Dispose();
        }

        /// <summary>
        /// Only actions flagged LRSable are handed to the LRS loader on the first attach.
        /// </summary>
        protected IEnumerable<Action> GetLRSableActions()
        {
            return this.CreatedActions.Where(a => a.LRSable);
        }

//// Logic function to operate metageometris of selected rendarable and mouse position

        private SnappedPositionInput GetTransformation(IRenderable hlItem, float zRotation, FMouseEventArgs mouseArgs, bool resetHandleIndex = true)
        {
            var mousePos = _mgSelector.PlanePoint;

            // The plane of the nearest sorted meta-geometry, or the default plane when there are
            // none.
            var plane = _mgSelector.SortedMetaGeometries.EmptyIfNull().Select(mgi => mgi.Plane).FirstOrDefault();

            if (hlItem != null && _mgSelector.SortedMetaGeometries.EmptyIfNull().Any())
            {
                var positionalInput = this.ComputeTransformation(hlItem, _mgSelector.SortedMetaGeometries, mousePos, zRotation, this.Offset, out var activeMetageometries, resetHandleIndex);
                if (this.UseShellsAndMetageometries)
                {
                    _mgSelector.UpdateActiveMetaGeometries(activeMetageometries);
                }

                return positionalInput ?? new SnappedPositionInput(this.GetTransformationFromMouse(mouseArgs, zRotation));
            }
            else
            {
                // No meta-geometry applies, so the selector is told there are no active ones to
                // show.
                _mgSelector.UpdateActiveMetaGeometries(Enumerable.Empty<MetaGeometrySelector.Info>());

                if (hlItem == null)
                {
                    return new SnappedPositionInput(this.GetTransformationFromMouse(mouseArgs, zRotation));
                }

                var normal = Vector3.UnitZ;
                // A plane is only derived here when the meta-geometries gave none and shells are
                // enabled; hidden scene nodes keep the invalid plane.
                if (!plane.IsValid() && this.UseShellsAndMetageometries)
                {
                    var sceneNode = hlItem.GetNode();
                    if (sceneNode?.Flags.HasFlag(SceneNodeFlags.Hidden) != true)
                    {
                        if (hlItem.SubEntity != null)
                        {
                            normal = hlItem.SubEntity.Plane.Normal;
                            mousePos = hlItem.SubEntity.Center;

                            // The sub-entity plane is expressed in the target's local frame, while
                            // the point used is the sub-entity's center.
                            plane = hlItem.GetNetTransform().Inverse() * hlItem.SubEntity.Plane;
                        }
                        else
                        {
                            plane = _mgSelector.VisualizerPlane;

                            mousePos = _mgSelector.PlanePoint;

                            // Without a valid point on the visualizer plane the plane is made
                            // invalid, which sends the code to the mouse fallback below.
                            if (!mousePos.IsValid())
                            {
                                plane = Plane.Invalid;
                            }
                        }
                    }
                }

                if (this.GetTargetMountingPoints().Any() && this.UseMountingPoints)
                {
                     // Mounting point snapping takes its whole transformation from the chosen
                     // mounting point; the mouse point is only passed along as the plane point.
                     return this.GetSnappedPositionInput(hlItem, plane, mousePos, this.Offset, this.TransformToMountingPoint(resetHandleIndex), false);
                }
                else
                {
                    var transform = hlItem.Parent.GetNetTransform();

                    if ((hlItem is R3DHandleBase && this.UseHandles) || (hlItem is R3DCoordinateSystem && this.UseCoordinateSystems))
                    {
                        // The handle's own translation and rotation are applied on top of its
                        // parent's world transform to give the handle frame.
                        transform = transform * Matrix4.FromTranslation(hlItem.Translation) * Matrix4.FromRotation(hlItem.Transform.Rotation);

                        if (this.ActiveHandle.GripPointType == GripPointType.Handle)
                        {
                            // For a Handle-type grip, the user-chosen orientation is applied and
                            // then the inverse of the grip's own transform, so that the grip,
                            // rather than the object's origin, lands on the target.
                            transform = transform * this.HandleOrientation * this.ActiveHandle.Transformation.Inverse();
                        }

                        // Constraints are forced even without a sub-entity, so snapping to a
                        // handle or coordinate system is recorded against that occurrence.
                        return this.GetSnappedPositionInput(hlItem, plane, Point3.Zero, this.Offset, transform, forceCreateConstraints: true);
                    }
                    else if (plane.IsValid())
                    {
                        // Places the object's origin at the point and turns its Z axis onto the
                        // plane normal, then applies the Z rotation.
                        return this.GetSnappedPositionInput(hlItem, plane, mousePos, this.Offset, Matrix4.FromTranslation(mousePos) * this.GetRotationFromPlane(normal, zRotation));
                    }

                    return new SnappedPositionInput(this.GetTransformationFromMouse(mouseArgs, zRotation));
                }
            }
        }

        /// <summary>
        /// Without a mouse event the identity is returned, which happens when a grip change arrives
        /// before any mouse movement. Otherwise the active grip is placed under the cursor's world
        /// location, turned by the Z rotation.
        /// </summary>
        private Matrix4 GetTransformationFromMouse(FMouseEventArgs e, float zRotation)
        {
            if (e == null)
            {
                return Matrix4.Identity;
            }
            else
            {
                return Matrix4.FromTranslation(this.GetMouseWorldLoc(e)) *
                    Matrix4.FromRotation(new Vector3(0, 0, zRotation))
                    * this.ActiveHandle.Transformation.Inverse();
            }
        }

        /// <summary>
        /// Builds the snapped placement from the nearest meta-geometry, or returns null so that the
        /// caller falls back to the mouse. Mounting points take precedence, then coordinate systems
        /// and handles when they are enabled, then shells by meta-geometry type; vectors and
        /// disabled kinds give null. The resulting plane and origin point are converted into the
        /// target renderable's local frame before the snapped input is built.
        /// </summary>
        private SnappedPositionInput ComputeTransformation(IRenderable rnd, IEnumerable<MetaGeometrySelector.Info> mgs, Point3 mousePos, float zRotation, float offset, out IEnumerable<MetaGeometrySelector.Info> activeMetageometries, bool resetHandleIndex = true)
        {
            activeMetageometries = new MetaGeometrySelector.Info[] { };

            var metaGInfos = mgs.EmptyIfNull().WhereNotNull().ToList();

            if (metaGInfos.IsNullOrEmpty() || !_object.IsValid() || _object.IsEmpty() || !mousePos.IsValid())
            {
                return null;
            }

            // The list is sorted by the selector, so the first entry is the meta-geometry treated
            // as primary; all the others become the candidates in OtherInfos.
            var metaGInfo = metaGInfos.FirstOrDefault();

            if (metaGInfo == null)
            {
                return null;
            }

            var plane = metaGInfo.Plane;

            if (rnd is ITransformRenderable transformRnd)
            {
                // A renderable that stands in for another supplies the renderable that owns its
                // meta-geometries.
                rnd = transformRnd.GetMetageometryRenderable();
            }

            Matrix4 transform = Matrix4.Invalid;

            // The bounding box is rotated by the current Z rotation first, so the edge alignment
            // on lines uses the extents the object actually has on screen.
            var data = new ComputionalData(Matrix4.FromRotation(new Vector3(0, 0, zRotation)) * _object, mousePos, metaGInfo, metaGInfos, zRotation);

            // The primary meta-geometry is always reported as active, and the line computation can
            // add neighbours to it.
            data.OutActiveMetageometries.Add(metaGInfo);

            if (this.GetTargetMountingPoints().Any() && this.UseMountingPoints)
            {
                transform = this.TransformToMountingPoint(resetHandleIndex);
            }
            else if (rnd is R3DCoordinateSystem)
            {
                if (this.UseCoordinateSystems)
                {
                    transform = this.ComputeTransformation(metaGInfo.MetaGeometry as MetaCoordSystem, data);

                    // For a coordinate system target, the plane is rebuilt through the computed
                    // origin with its rotated Z axis as normal.
                    var point = (Point3)transform.Translation;

                    var normal = Matrix4.FromRotation(transform.Rotation) * Vector3.UnitZ;

                    plane = new Plane(point, normal);
                }
                else
                {
                    return null;
                }
            }
            else if (rnd is R3DHandle || rnd is R3DMainHandle)
            {
                if (this.UseHandles)
                {
                    transform = this.ComputeTransformation(metaGInfo.MetaGeometry as MetaCoordSystem, data);
                }
                else
                {
                    return null;
                }
            }
            else if (this.UseShellsAndMetageometries)
            {
                switch (metaGInfo.MetaGeometry.MetaType)
                {
                    case MetaGeometryType.Line:
                        {
                            transform = this.ComputeTransformation(metaGInfo.MetaGeometry as MetaLine, data);

                            // Only the shell cases copy out the active list; the mounting point,
                            // coordinate system and handle cases leave it empty.
                            activeMetageometries = data.OutActiveMetageometries;
                            break;
                        }
                    case MetaGeometryType.Arc:
                        {
                            transform = this.ComputeTransformation(metaGInfo.MetaGeometry as MetaArc, data);

                            activeMetageometries = data.OutActiveMetageometries;
                            break;
                        }
                    case MetaGeometryType.Circle:
                        {
                            transform = this.ComputeTransformation(metaGInfo.MetaGeometry as MetaCircle, data);

                            activeMetageometries = data.OutActiveMetageometries;
                            break;
                        }
                    case MetaGeometryType.Point:
                        {
                            transform = this.ComputeTransformation(metaGInfo.MetaGeometry as MetaPoint, data);

                            activeMetageometries = data.OutActiveMetageometries;
                            break;
                        }

                    case MetaGeometryType.Vector:
                        {
                            return null;
                        }
                }
            }
            else
            {
                return null;
            }

            // Both the plane and the placement origin (the transform applied to the zero point)
            // are mapped into the renderable's local frame before the snapped input is built.
            var inverseRndTransform = rnd.GetNetTransform().Inverse();

            if (!transform.IsValid())
            {
                return null;
            }

            return this.GetSnappedPositionInput(rnd, inverseRndTransform * plane, inverseRndTransform * transform * Point3.Zero, offset, transform);
        }

        /// <summary>
        /// Gets a transformation relative to a line metageometry.
        /// </summary>
        private Matrix4 ComputeTransformation(MetaLine ml, ComputionalData data)
        {
            var mgInfo = data.MetaGInfo;

            var mousePos = data.MousePos;

            var bb = data.ObjectBB;

            var zRotation = data.ZRotation;

            var a = mgInfo.ParentMatrix * ml.A;

            var b = mgInfo.ParentMatrix * ml.B;

            var projPoint = mousePos.ProjectPointToRay(new Ray(a, b));

            var rotation = Matrix4.FromRotation(new Vector3(0, 0, zRotation));

            var alignment = Matrix4.FromTranslation(projPoint) *
                Matrix4.FromRotation(Vector3.UnitZ, Vector3.UnitX, _view.Camera.AlignVector(mgInfo.Plane.Normal), new Vector3(a, b).ToNormalized());

            var inverseMgTransform = alignment.Inverse();

            // Chooses which edge of the box touches the line: with the mouse on the positive side,
            // bb.min.y is used, otherwise bb.max.y, and the final translation by -y moves that
            // edge onto the line. For example, with y extents 0 to 2 and the mouse on the negative
            // side, the shift is -2 and the box covers -2 to 0.
            float y = (inverseMgTransform * mousePos).Y > 0f ? bb.min.y : bb.max.y;

            float minDistance = 0.0f;

            var alignedA = inverseMgTransform * a;
            var alignedB = inverseMgTransform * b;

            // When the projection lies within the selector's tolerance of the midpoint, the origin
            // moves onto the midpoint; the sign comes from whether the midpoint lies ahead of or
            // behind the projection along A→B.
            var dist = new Vector3(projPoint, 0.5f * (a + b));
            var disLen = dist.Length;
            if (disLen < _mgSelector.Tolerance)
            {
                minDistance = disLen * MathUtils.Sgn(dist.DotProduct(new Vector3(a, b)));
            }

            // When A lies inside the box's extent, the box would overhang the start of the line,
            // so it is shifted until its min edge sits on A. For example, alignedA.x = -1 and
            // bb.min.x = -3 give a shift of 2. Lines that share the end A become active.
            if (alignedA.x > bb.min.x && minDistance.EqualsWithEps(0))
            {
                minDistance = alignedA.x - bb.min.x;

                data.OutActiveMetageometries.AddRange(this.GetNearestLines(data.OtherInfos, ml.A));
            }

            // The same check is made for B, where the shift is negative. It replaces an earlier
            // shift when B is closer to the projection than A. For example, alignedB.x = 2 and
            // bb.max.x = 3 give -1.
            if (alignedB.x < bb.max.x)
            {
                if (minDistance.EqualsWithEps(0) || MathUtils.Abs(alignedB.x) < MathUtils.Abs(alignedA.x))
                {
                    minDistance = alignedB.x - bb.max.x;

                    data.OutActiveMetageometries.AddRange(this.GetNearestLines(data.OtherInfos, ml.B));
                }
            }

            // With no shift yet, the nearest other line is intersected with this one, and the box
            // snaps against whichever end of this line is nearer to the intersection point.
            if (minDistance.EqualsWithEps(0))
            {
                var nearestMgInfo = data.OtherInfos.OrderBy(d => d.Distance).FirstOrDefault();

                if (nearestMgInfo?.MetaGeometry is MetaLine otherMetageometry)
                {
                    var pointOfIntersection = Math3D.IntersectTwoLines(otherMetageometry.A, otherMetageometry.B, ml.A, ml.B);

                    if (pointOfIntersection.IsValid())
                    {
                        if (pointOfIntersection.Distance(ml.A) < pointOfIntersection.Distance(ml.B))
                        {
                            minDistance = alignedA.X - bb.min.x;
                        }
                        else
                        {
                            minDistance = alignedB.x - bb.max.x;
                        }

                        data.OutActiveMetageometries.Add(nearestMgInfo);
                    }
                }
            }

            // The box is slid along the line by minDistance, pushed across it by -y, and then
            // turned by the Z rotation inside the alignment frame.
            return alignment * Matrix4.FromTranslation(new Vector3(minDistance, -y, 0)) * rotation;
        }

        /// <summary>
        /// Turns an arc into a line problem: if the mouse has no valid projection onto the arc, or
        /// is close to the center relative to the radius, the object snaps to the center. Otherwise
        /// a tangent segment is built at the projected point and passed to the line computation.
        /// </summary>
        private Matrix4 ComputeTransformation(MetaArc ma, ComputionalData data)
        {
            var mgInfo = data.MetaGInfo;

            var mousePos = data.MousePos;

            var objectBoundingBox = data.ObjectBB;

            var parentMatrix = mgInfo.ParentMatrix;
            var inverseParentMatrix = parentMatrix.Inverse();

            bool projPointIsValid = false;
            Vector3 projectionDirection = default;
            Point3 projectionPoint = default;

            MetaGeomUtil.GetDistanceFrom(ma, parentMatrix, mousePos, ref projPointIsValid, ref projectionDirection, ref projectionPoint);

            if (!projPointIsValid)
            {
                return this.ComputeTransformation(ma.Center, data);
            }

            var appliedCenter = parentMatrix * ma.Center;

            var centerToProjectionPoint = new Vector3(appliedCenter, projectionPoint);

            if (projectionDirection.Length < 0.5 * centerToProjectionPoint.Length)
            {
                return this.ComputeTransformation(ma.Center, data);
            }

            var metaGeomertyPlane = parentMatrix * new Plane(ma.Center, ma.Normal);

            // The primary info is rebuilt on the arc's plane, and OtherInfos is emptied, so the
            // line computation finds no neighbouring ends or intersections for the tangent
            // segment.
            mgInfo = MetaGeometrySelector.Info.FromMetaGeometry(ma, parentMatrix, mgInfo.ParentBBox, metaGeomertyPlane, mousePos.ProjectPointToPlane(metaGeomertyPlane));

            data.MetaGInfo = mgInfo;

            data.OtherInfos = new List<MetaGeometrySelector.Info>();

            // Rotating the radial direction by a quarter turn about the plane normal gives the
            // tangent. The segment extends one box width on each side of the point, so a width of
            // 4 gives a segment of length 8.
            var directionVector = Matrix4.FromRotation(ROT_STEP, mgInfo.Plane.Normal) * centerToProjectionPoint.ToNormalized();

            // The ends are mapped back through the inverse parent matrix because the line
            // computation applies ParentMatrix to them again.
            var first = inverseParentMatrix * (projectionPoint + (directionVector * objectBoundingBox.Width));
            var second = inverseParentMatrix * (projectionPoint - (directionVector * objectBoundingBox.Width));
            var distanceLine = new MetaLine(first, second);

            return this.ComputeTransformation(distanceLine, data);
        }

        /// <summary>
        /// Turns a circle into a line problem: the object snaps to the center when GetDistanceFrom
        /// reports a valid projection. Otherwise the mouse direction from the center is scaled to
        /// the transformed radius to give a point on the circumference, and a tangent segment there
        /// is passed to the line computation.
        /// </summary>
        private Matrix4 ComputeTransformation(MetaCircle mc, ComputionalData data)
        {
            var mgInfo = data.MetaGInfo;

            var mousePos = data.MousePos;

            var objectBoundingBox = data.ObjectBB;

            var parentMatrix = mgInfo.ParentMatrix;

            var inverseParentMatrix = parentMatrix.Inverse();

            MetaGeomUtil.GetDistanceFrom(mc, parentMatrix, mousePos, out var projPointIsValid);

            if (projPointIsValid) // projection ray axis-aligned with circle - goto metapoint
            {
                return this.ComputeTransformation(mc.Center, data);
            }

            var metaGeomertyPlane = parentMatrix * new Plane(mc.Center, mc.Normal);

            var projPoint = mousePos.ProjectPointToPlane(metaGeomertyPlane);

            var projectionDirection = new Vector3(parentMatrix * mc.Center, projPoint);
            projectionDirection.Normalize();
            // The radius is scaled by the parent matrix, so the point lies on the circle as it
            // appears in world space.
            var tractsformedRadius = Math3D.ComputeTransformedRadius(mc.Radius, parentMatrix);

            var pointInXYPlane = (projectionDirection * tractsformedRadius).ToPoint3() + parentMatrix * mc.Center;

            mgInfo = MetaGeometrySelector.Info.FromMetaGeometry(mc, parentMatrix, mgInfo.ParentBBox, metaGeomertyPlane, projPoint);

            data.MetaGInfo = mgInfo;

            data.OtherInfos = new List<MetaGeometrySelector.Info>();

            var directionVector = Matrix4.FromRotation(ROT_STEP, mgInfo.Plane.Normal) * projectionDirection;
            var first = inverseParentMatrix * (pointInXYPlane + (directionVector * objectBoundingBox.Width));
            var second = inverseParentMatrix * (pointInXYPlane - (directionVector * objectBoundingBox.Width));
            var distanceLine = new MetaLine(first, second);

            return this.ComputeTransformation(distanceLine, data);
        }

        private Matrix4 ComputeTransformation(MetaPoint mp, ComputionalData data)
        {
            return this.ComputeTransformation(mp.Point, data);
        }

        /// <summary>
        /// By default the object goes to the mouse position; when the target occurrence is an
        /// enabled coordinate system or handle, the meta-geometry's parent matrix is used instead.
        /// For Handle-type grips, the chosen orientation and the grip's inverse are then applied.
        /// </summary>
        private Matrix4 ComputeTransformation(MetaCoordSystem mp, ComputionalData data)
        {
            var transform = Matrix4.FromTranslation(data?.MousePos ?? Vector3.Zero);

            var hlItemOcc = _hlItem != null ? _org.GetOccurrenceByRndr(_hlItem) : null;
            if (data != null 
                && (hlItemOcc is Occurrences.Designer.OccCustomCoordinateSystem || hlItemOcc is Occurrences.Auxiliary.OccSupportCoordSystem) && this.UseCoordinateSystems 
                || hlItemOcc is Occurrences.Designer.OccHandleBase && this.UseHandles)
            {
                transform = data?.MetaGInfo?.ParentMatrix ?? Matrix4.Identity * Matrix4.FromTranslation(mp?.Point ?? Point3.Zero);
            }

            if (this.ActiveHandle.GripPointType == GripPointType.Handle)
            {
                transform = transform * this.HandleOrientation * this.ActiveHandle.Transformation.Inverse();
            }

            return transform;
        }

        /// <summary>
        /// Places the object at the point in world space, with its Z axis along the meta-geometry
        /// plane's normal, and turns it by the Z rotation.
        /// </summary>
        private Matrix4 ComputeTransformation(Point3 point, ComputionalData data)
        {
            return Matrix4.FromTranslation(data.MetaGInfo.ParentMatrix * point) * this.GetRotationFromPlane(data.MetaGInfo.Plane.Normal, data.ZRotation);
        }

        /// <summary>
        /// Aligns local Z with the camera-aligned normal and then applies the Z rotation about that
        /// new axis; with an invalid normal, the identity is returned, so the Z rotation is dropped
        /// as well.
        /// </summary>
        private Matrix4 GetRotationFromPlane(Vector3 normal, float zRotation)
        {
            if (normal.IsValid())
            {
                return Matrix4.FromRotation(Vector3.UnitZ, _view.Camera.AlignVector(normal)) *
                    Matrix4.FromRotation(new Vector3(0, 0, zRotation));
            }
            else
            {
                return Matrix4.Identity;
            }
        }

        /// <summary>
        /// Returns the line meta-geometries that have an end coinciding with the point; entries
        /// that are not lines give null here and are filtered out.
        /// </summary>
        private IEnumerable<MetaGeometrySelector.Info> GetNearestLines(IEnumerable<MetaGeometrySelector.Info> mgs, Point3 pt)
        {
            return mgs.Where(mgi =>
            {
                var l = mgi.MetaGeometry as MetaLine;
                return l != default && (pt.PointEqual(l.A) || pt.PointEqual(l.B));
            });
        }

        /// <summary>
        /// For CoordinateSystem grips, undoes the active grip's rotation and moves the grip onto
        /// the target's origin. The two translations add up to minus the active grip's position:
        /// with the first grip at (1,0,0) and the active one at (3,0,0), they are -1 and -2, for -3
        /// in total. With no grips, the transform is returned unchanged.
        /// </summary>
        private Matrix4 RecomputeTransformationFromCurrentHandle(Matrix4 transform)
        {
            if (!this._handles.Any())
            {
                return transform;
            }

            var position = this._handles.First().Transformation.Translation;

            var oldPosition = this.ActiveHandle.Transformation.Translation;

            var oldHandleRotationInverse = Matrix4.FromRotation(this.ActiveHandle.Transformation.Rotation).Inverse();

            var oldHandleMoveFromOriginInverse = Matrix4.FromTranslation(position).Inverse();

            var diffHandleMoveFromOldInverse = Matrix4.FromTranslation(oldPosition - position).Inverse();

            if (this.ActiveHandle.GripPointType == GripPointType.CoordinateSystem)
            {
                transform *= oldHandleRotationInverse * oldHandleMoveFromOriginInverse * diffHandleMoveFromOldInverse;
            }

            return transform;
        }

        /// <summary>
        /// Builds the world transform of the mounting point at _mountingPointIndex from its parent
        /// occurrence's matrix, its translation and its rotation. With no mounting points, the
        /// identity is returned; an index past the end yields a null point and identity parts.
        /// </summary>
        private Matrix4 TransformToMountingPoint(bool resetHandleIndex = true)
        {
            var mpts = this.GetTargetMountingPoints();
            if (!mpts.Any())
            {
                return Matrix4.Identity;
            }

            // Snapping to a mounting point starts from the first grip unless the caller asks to
            // keep the current one.
            if (resetHandleIndex)
            {
                _handleIndex = 0;
            }

            var point = mpts.ElementAtOrDefault(_mountingPointIndex);

            var parentMatrix = (point?.Parents.FirstOrDefault() as Occurrences.BaseGraphOcc)?.Transform.Matrix ?? Matrix4.Identity;

            var transform = parentMatrix * Matrix4.FromTranslation(point?.Translation ?? Point3.Zero) * Matrix4.FromRotation(point?.Rotation ?? Point3.Zero);

            if (this.ActiveHandle.GripPointType == GripPointType.Handle)
            {
                transform = transform * this.HandleOrientation * this.ActiveHandle.Transformation.Inverse();
            }

            return transform;
        }

        /// <summary>
        /// Wraps the placement in a snapped input tied to the occurrence that should hold the
        /// constraint. Without a sub-entity, and without forcing, no renderable is used.
        /// Meta-geometry renderables are mapped to their linked renderable. When the occurrence
        /// sits inside a constraint owner, the plane and point are moved into the owner's frame and
        /// the owner is used.
        /// </summary>
        private SnappedPositionInput GetSnappedPositionInput(IRenderable rnd, Plane pl, Point3 planePt, float offset, Matrix4 transform, bool forceCreateConstraints = false)
        {
            if (rnd.SubEntity == null && !forceCreateConstraints)
            {
                rnd = null;
            }

            var metaGeometryRenderable = rnd as MetaGeometryRenderable;
            var renderableWithConstraint = metaGeometryRenderable != null ? metaGeometryRenderable.Link : rnd;

            var occurrence = _org.GetOccurrenceByRndr(renderableWithConstraint);

            var parentConstraintOcc = FlexBaseDesigner.GetParentConstraintRepresentativeOcc(occurrence);
            if (occurrence != parentConstraintOcc && parentConstraintOcc != null && occurrence != null)
            {
                var occurrenceTransform = Occurrences.Constraints.BaseOccConstraint.GetTransform(occurrence);
                // The owner's inverse times the occurrence's transform maps coordinates in the
                // occurrence's frame into the owner's frame.
                var toOwnerFrame = Occurrences.Constraints.BaseOccConstraint.GetTransform(parentConstraintOcc).Inverse() * occurrenceTransform;

                pl = toOwnerFrame * pl;
                planePt = toOwnerFrame * planePt;

                occurrence = parentConstraintOcc;
            }

            // The grip correction is applied here, after every snapping path, so each path yields
            // a position for the active grip.
            transform = this.RecomputeTransformationFromCurrentHandle(transform);

            return RecordableCommandsUtil.GetSnappedPositionInput(occurrence, pl, planePt, offset, transform);
        }

        protected InputActionHelper ActHelper { get; private set; }

        public ObservableClearableCollection<ActionControlBase> ExposedActionControls { get; private set; }

        public ObservableClearableCollection<Action> CreatedActions { get; private set; }

        /// <summary>
        /// Distinguishes the first attach, which builds the actions, from later attaches, which
        /// restore the stashed ones.
        /// </summary>
        private bool _actionsSetup;

        /// <summary>
        /// SetUpActions is an iterator that also creates the coordinate-system and placement-option
        /// helpers, so AddRange must enumerate it fully before CreateExposedActionList uses those
        /// helpers. LRS actions are loaded only on the first attach.
        /// </summary>
        protected override void OnAttach()
        {
            if (!_actionsSetup)
            {
                this.CreatedActions.AddRange(this.SetUpActions());
                Singleton<LRS>.Instance.LoadActions(this.GetLRSableActions(), "Commands");
                _actionsSetup = true;
            }
            else
            {
                this.CreatedActions.AddRange(_detachedActions);
                _detachedActions.Clear();
            }

            this.ExposedActionControls.AddRange(this.CreateExposedActionList());

            // The text boxes are refreshed on every attach so that they show the current angle and
            // offset.
            this.ActHelper.UpdateText(_actAngVal, this.Angle, UNIT_CLASS.ANGLE);
            this.ActHelper.UpdateText(_actOffsetVal, this.Offset, UNIT_CLASS.LENGTH);

            base.OnAttach();

            _org?.CurrentView?.Focus();
        }

        /// <summary>
        /// Moves the actions to the stash and clears both bound collections; the selector's visuals
        /// are hidden while the operator is detached.
        /// </summary>
        protected override void OnDetach()
        {
            _detachedActions.AddRange(this.CreatedActions);
            this.CreatedActions.Clear();
            this.ExposedActionControls.Clear();

            if (_mgSelector != null)
            {
                _mgSelector.HideAll();
            }

            base.OnDetach();
        }

        /// <summary>
        /// The offset controls and the placement options are always shown, the angle and rotate
        /// controls only when rotation is allowed, and the coordinate-system controls only when the
        /// object has more than one grip.
        /// </summary>
        protected List<ActionControlBase> CreateExposedActionList()
        {
            var ls = new List<ActionControlBase>();

            ls.AddRange(
                new Primitives.ActionControls.ActionControlLabel(_actOffsetLbl, _category, "lblOffset"),
                this.ActHelper.CreateTBox(_actOffsetVal, _category, "valOffset", Primitives.ActionControls.TextBoxEvents.All, 64));

            if (this.AllowRotation)
            {
                ls.AddRange(
                    new Primitives.ActionControls.ActionControlLabel(_actAngLbl, _category, "lblAngle"),
                    this.ActHelper.CreateTBox(_actAngVal, _category, "valAngle", Primitives.ActionControls.TextBoxEvents.All, 64),
                    new Primitives.ActionControls.ActionControl_OK_Button(_actRotate, _category, "rot"),
                    new Primitives.ActionControls.ActionControl_OK_Button(_actRotateBack, _category, "rotBack"));
            }

            if (_handles.Length > 1)
            {
                ls.AddRange(_csHelper.CreateExposedActionList());
            }

            // eventually create summary tab with coordinate system settings and whether object should be attached
            ls.AddRange(_placementOptionsHelper.CreateExposedActionList());

            return ls;
        }

        /// <summary>
        /// Each action is assigned to its field as it is yielded, and its Execute handler is
        /// attached when enumeration resumes, so a caller that stopped early would leave later
        /// handlers and both helpers unset.
        /// </summary>
        protected IEnumerable<Action> SetUpActions()
        {
            yield return this._actRotate = new Action() { Name = "actRotate", Text = _category, LRSable = false, Image = Resources._16_RotateClockwise };
            // The first button rotates by -Angle and the second by +Angle.
            _actRotate.Execute += (s, e) => { this.Rotate(-this.Angle); };

            yield return this._actRotateBack = new Action() { Name = "actRotateBack", Text = _category, LRSable = false, Image = Resources._16_RotateCounterclockwise };
            _actRotateBack.Execute += (s, e) => { this.Rotate(this.Angle); };

            yield return this._actCSNext = new Action() { Name = "actCSNext", Text = _category, LRSable = false };
            _actCSNext.Execute += (s, e) =>
            {
                this.ChangeHandle(1);
            };

            yield return this._actCsPrev = new Action() { Name = "actCSPrev", Text = _category, LRSable = false };
            _actCsPrev.Execute += (s, e) =>
            {
                this.ChangeHandle(-1);
            };

            yield return this._actAngLbl = new Action() { Name = "Angle", Text = "Angle:", LRSable = true };
            yield return this._actAngVal = new Action() { Name = "Rotation", Text = _category };
            _actAngVal.Execute += this._actAngVal_Execute;

            yield return this._actOffsetLbl = new Action() { Name = "OffsetLbl", Text = "Offset:", LRSable = true };
            yield return this._actOffsetVal = new Action() { Name = "OffsetVal", Text = _category, LRSable = false };
            _actOffsetVal.Execute += this.ActOffsetValExecute;

            _csHelper = new CmdActionCSHelper("Coordinate_system");
            // Any property change in the coordinate-system helper reloads the grip orientation and
            // refreshes the preview.
            _csHelper.PropertyChanged += (s, ea) =>
            {
                this.ReloadHandleOrient();
            };
            foreach (var a in _csHelper.SetUpActions())
            {
                yield return a;
            }

            _placementOptionsHelper = new CmdPlacementOptionsHelper("Placement_options");
            foreach (var a in _placementOptionsHelper.SetUpActions())
            {
                yield return a;
            }
        }

        private void ActOffsetValExecute(object sender, EventArgs e)
        {
            this.Offset = this.ActHelper.ParseUpdateLength(_actOffsetVal);
        }

        private void _actAngVal_Execute(object sender, EventArgs e)
        {
            // The typed angle is parsed and kept within 0 to 2π.
            this.Angle = this.ActHelper.ParseUpdateAngle(_actAngVal, InputActionHelper.AngleRounding.ZeroTwoPi);
        }

        #region SnapMouse specific

        /// <summary>
        /// Adds the angle and wraps it with %, which keeps the sign of the sum, so _zRot stays
        /// between -2π and 2π. For example, 3π/2 + π/2 wraps to about 0, while 0 - π/2 stays -π/2.
        /// The preview is raised only after the mouse has been seen.
        /// </summary>
        private void Rotate(float ang)
        {
            _zRot = (_zRot + ang) % 6.2831855f;

            if (_lastMouseArgs != null)
            {
                this.RaiseContinuousValue(this.GetTransformation(_hlItem, _zRot, _lastMouseArgs));
            }
        }

        /// <summary>
        /// Returns the grip at _handleIndex, or null when there are no grips.
        /// </summary>
        private GripPointInfo ActiveHandle
        {
            get
            {
                return _handles.ElementAtOrDefault(_handleIndex);
            }
        }

        /// <summary>
        /// Identity until the coordinate-system helper reports a transform.
        /// </summary>
        private Matrix4 HandleOrientation { get; set; }

        /// <summary>
        /// Steps through the grips and wraps in both directions: with 3 grips, index 0 and offset
        /// -1 give (0 - 1 + 3) % 3 = 2. The recomputation keeps the new index instead of resetting
        /// it.
        /// </summary>
        private void ChangeHandle(int offset)
        {
            var count = _handles.Length;
            _handleIndex = ((_handleIndex + offset) + count) % count;

            this.RaiseContinuousValue(this.GetTransformation(_hlItem, _zRot, _lastMouseArgs, false));
        }

        /// <summary>
        /// Does nothing when the target has no mounting points; otherwise it wraps like
        /// ChangeHandle, so with 4 points, index 3 and offset +1 go to 0.
        /// </summary>
        private void ChangeMountingPointIndex(int offset)
        {
            var count = this.GetTargetMountingPoints().Count;

            if (count == 0)
            {
                return;
            }

            _mountingPointIndex = ((_mountingPointIndex + offset) + count) % count;

            this.RaiseContinuousValue(this.GetTransformation(_hlItem, _zRot, _lastMouseArgs, false));
        }

        /// <summary>
        /// Stores the helper's transform as the grip orientation, and only re-raises a preview when
        /// there is both a target and a last mouse event.
        /// </summary>
        private void ReloadHandleOrient()
        {
            this.HandleOrientation = _csHelper.GetTransform();

            if (_hlItem == null || _lastMouseArgs == null)
            {
                return;
            }

            this.RaiseContinuousValue(this.GetTransformation(_hlItem, _zRot, _lastMouseArgs));
        }

        /// <summary>
        /// Only in single-slot mode is a mounting point treated as occupied, and only when a main
        /// handle of another occurrence sits within 1e-5 of it. Handles whose renderable lies under
        /// the WYSIWYG volumes are ignored; in any other mode every position counts as free.
        /// </summary>
        private bool IsPositionFree(Occurrences.Designer.OccMountingPoint mountingPoint)
        {
            if (this.UseMpSingleSlot)
            {
                var handleRnds = _org.GetOrganizerOccurrencesIs<Occurrences.Designer.OccHandle, Occurrences.Designer.OccHandle>().Where(o => o.ID != mountingPoint.ID
                                && (o.Position - mountingPoint.Position).ToVector3().Length < 1.0e-5f)
                                .Select(o => o.GetRenderable()).Where(rnd => !this.IsWysiwyg(rnd))
                                .ToList();

                if (handleRnds.IsNotNullOrEmpty())
                {
                    foreach (var handleRnd in handleRnds)
                    {
                        var hocc = _org.GetOccurrenceByRndr(handleRnd) as Occurrences.Designer.OccHandle;

                        if (hocc != null)
                        {
                            if (hocc.IsMainHandle)
                            {
                                if ((hocc.Position - mountingPoint.Position).ToVector3().Length < 1.0e-5f)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Walks from the renderable up through its parents and reports whether any of them has
        /// that name.
        /// </summary>
        private bool IsWysiwyg(IRenderable rnd)
        {
            for (var currentRnd = rnd; currentRnd != null; currentRnd = currentRnd.Parent)
            {
                if (currentRnd.Name.Equals("VolumesWYSIWYG"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Carries the inputs shared by the meta-geometry overloads. MetaGInfo and OtherInfos can
        /// be changed because the arc and circle paths replace them before delegating to the line
        /// path, and OutActiveMetageometries collects the infos to show as active.
        /// </summary>
        private class ComputionalData
        {
            public readonly Box ObjectBB;

            public readonly Point3 MousePos;

            public MetaGeometrySelector.Info MetaGInfo;

            public IEnumerable<MetaGeometrySelector.Info> OtherInfos;

            public readonly float ZRotation;

            public readonly List<MetaGeometrySelector.Info> OutActiveMetageometries;

            public ComputionalData(Box objectBb, Point3 mousePos, MetaGeometrySelector.Info metaGInfo, IEnumerable<MetaGeometrySelector.Info> allInfos, float zRotation)
            {
                this.ObjectBB = objectBb;
                this.MousePos = mousePos;
                this.MetaGInfo = metaGInfo;
                this.ZRotation = zRotation;
                // The primary info is removed from the candidates so that it is never treated as
                // its own neighbour.
                this.OtherInfos = allInfos.Except(MetaGInfo).ToList();
                this.OutActiveMetageometries = new List<MetaGeometrySelector.Info>();
            }
        }

        #endregion
    }
}
