/*
 * Builds the control path of a flat cable interactively. Execute resets the cable structure,
 * creates the path occurrence and its renderable, opens a first branch over all wires, and hooks
 * mouse, highlight and selection events. Every click, selected pin or typed position goes through
 * HandleMouseClick. That method filters pins, creates a flat control point when nothing is
 * snapped, adds it to the active branch and orients it from the previous point. Branches live on a
 * stack: a split pushes a narrower branch at a wire offset, and reaching a flat super pin records
 * end pins for that branch's wires and pops it. When the stack is empty the command finishes, and
 * GetWiresTermination can then report start and end pins per wire.
 */
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
    using static CmdD3DPlaceFlatCable;

    /// <summary>
    /// Also acts as a cable sub-command constructor, so a master placement command can query
    /// per-wire terminations once the path is complete.
    /// </summary>
    public class CmdD3DFlatCableConstructor : CmdD3DPlaceControlPathBase, CmdD3DPlaceCableBase.ICableSubcmdConstructor
    {
        /// <summary>
        /// Optional owner command; when set, its action list is reloaded right after the first
        /// point of the path is placed.
        /// </summary>
        internal CmdD3DPlaceFlatCable __masterCmd;

        /// <summary>
        /// Open branches, with the active one on top. New points, widths and panel ranges always
        /// refer to the top. The stack empties only when every branch has ended on a flat super
        /// pin, and AreAllSubwiresOnSuperpins uses that as the completion test.
        /// </summary>
        private readonly Stack<BranchInfo> _actBranch;
        /// <summary>
        /// Wire to terminating flat super pin, filled by CheckSuperPin when a branch ends.
        /// Dictionary.Add rejects duplicate keys, so a wire can be terminated only once.
        /// </summary>
        private readonly Dictionary<IOccWire, OccFlatSuperPin> _endPins;
        /// <summary>
        /// Action panel for fold, fold direction and split range input. It is null in the two
        /// constructors without a panel; most panel updates check for null first.
        /// </summary>
        private readonly IFlatCableControl _actCtrl;
        private readonly HighlightPoint_CallBack _hl_cp_callback;

        /// <summary>
        /// First flat super pin accepted. While null, free clicks are ignored, relative input is
        /// off and CanSelectPin accepts only start candidates.
        /// </summary>
        private OccFlatSuperPin _startPin;
        /// <summary>
        /// Mapped connectors: when set, only the super pin slaved to the start connector may begin
        /// the path and only the one slaved to the end connector may end it.
        /// </summary>
        private readonly OccConnector _sconn;
        private readonly OccConnector _econn;

        /// <summary>
        /// Pending fold request from the panel: -1 means none and is restored whenever a point is
        /// added to the path; 0 means resize or split by range, 1 single fold, 2 double fold.
        /// CheckAndTransformPoint consumes it.
        /// </summary>
        private int _foldCnt = -1;
        /// <summary>
        /// Distance handed to SnappedPositionData.FromHighlightedItem when positions are snapped to
        /// a highlighted face.
        /// </summary>
        private float _faceOffset = 0;
        /// <summary>
        /// Total wire count of the cable; each new BranchInfo receives it alongside its own start
        /// and count.
        /// </summary>
        private int _wireCount = 0;
        private bool _foldUp;
        /// <summary>
        /// True while a super pin is highlighted, so mouse moves stop dragging the virtual point
        /// away from the pin; cleared on every highlight change.
        /// </summary>
        private bool _spHighlighted;
        /// <summary>
        /// When true, finishing a branch does not push a sibling branch for the remaining wires.
        /// </summary>
        private bool _calledByApi;

        /// <summary>
        /// Cache key for Get3PointsForDimHelper: the three points are recomputed only when the last
        /// flat point differs from this one.
        /// </summary>
        private OccControlPoint _last;
        private List<OccControlPoint> _last3pts;

        /// <summary>
        /// Split is offered on the panel only if this is true and the cable has wires.
        /// </summary>
        private readonly bool _allowSplit = true;

        #region Construction and Setup
        /// <summary>
        /// Interactive constructor with panel, highlight callback and optional mapped connectors.
        /// The wire count is not read here; Execute takes it from the path occurrence.
        /// </summary>
        public CmdD3DFlatCableConstructor(FlexDesigner wsp, SortedOccurrences sortedFCable, OccConnector mappedStartConnector, OccConnector mappedEndConnector, IFlatCableControl actionPanelControl, HighlightPoint_CallBack highlight_method, bool allowSplit)
            : base(wsp, null)
        {
            _actCtrl = actionPanelControl;

            _sortedOccs = sortedFCable;
            _sconn = mappedStartConnector;
            _econn = mappedEndConnector;

            _endPins = new Dictionary<IOccWire, OccFlatSuperPin>();
            _actBranch = new Stack<BranchInfo>();

            _hl_cp_callback = highlight_method;

            _allowSplit = allowSplit;
            _syncDimensionToHighlightedOcc = true;
        }

        /// <summary>
        /// Constructor without a panel, callback or connector restrictions, with splitting
        /// disabled. The sorted occurrence must hold an OccFlatCable, because its WireCount is read
        /// immediately.
        /// </summary>
        public CmdD3DFlatCableConstructor(FlexDesigner wsp, SortedOccurrences sortedFCable)
            : base(wsp, null)
        {
            _actCtrl = null;

            _sortedOccs = sortedFCable;

            _sconn = null;
            _econn = null;

            _endPins = new Dictionary<IOccWire, OccFlatSuperPin>();
            _actBranch = new Stack<BranchInfo>();
            
            _hl_cp_callback = null;

            _allowSplit = false;
            _syncDimensionToHighlightedOcc = true;

            _wireCount = (_sortedOccs.Occurrence as OccFlatCable).WireCount;
        }

        /// <summary>
        /// Constructor for a given run environment; in FlatCableGeneratorOccur mode op_MouseMove
        /// orients new points with a +Z normal. calledByApi suppresses automatic sibling branches
        /// in FinishBranch.
        /// </summary>
        public CmdD3DFlatCableConstructor(FlexDesigner wsp, SortedOccurrences sortedFCable, CmdRunEnv runEnvironment, bool calledByApi = false, bool allowSplit = false)
            : base(wsp, null)
        {
            _actCtrl = null;

            _sortedOccs = sortedFCable;

            _sconn = null;
            _econn = null;

            _endPins = new Dictionary<IOccWire, OccFlatSuperPin>();
            _actBranch = new Stack<BranchInfo>();
            
            _hl_cp_callback = null;

            _allowSplit = allowSplit;
            _syncDimensionToHighlightedOcc = true;

            _wireCount = (_sortedOccs.Occurrence as OccFlatCable).WireCount;

            RuntimeEnvironment = runEnvironment;
            _calledByApi = calledByApi;
        }

        public override void Execute()
        {
            base.Execute();

            // component is a flat cable
            var fCable = _sortedOccs as SortedOccsFlatCable;

            // clear existing content
            RelationsContructor.SetupFlatCable(_organizer, fCable, true);
            // Starts from an empty control point list; CreateControlPoint appends each new point's
            // structure to it.
            fCable.ControlPoints = new List<SortedOccurrences>();

            // create control path and a basic path with end points
            FlatPathOcc.CreateRoot(ConstructionParent);
            FlatPathOcc.CreateRenderable();

            // save wire count
            _wireCount = FlatPathOcc.WireCount;

            // The first branch spans every wire, for example start 0 and count 8 on an eight-wire
            // cable. Later splits push narrower branches on top of it.
            StartNewBranch(0, FlatPathOcc.WireCount);

            // init highlight
            RegisterSelectHighlight();

            ((OpD3DSimple)Operator).MouseClick_L += Operator_MouseClick_L;
            // Both selection handlers are removed again in Finish and in Break.
            Designer.HighlightSet.SelectionChanged += HighlightSet_SelectionChanged;
            Designer.SelectSet.SelectionChanged += SelectSet_SelectionChanged;

            if (UseWYSIWYG)
            {
                // While the WYSIWYG preview is built, the path itself cannot be picked, so
                // highlights and clicks reach pins and faces instead; Finish sets both flags back
                // to true.
                FlatPathOcc.Highlightable = FlatPathOcc.Selectable = false;
                SetAlpha(FlatPathOcc);
            }

            // starting point
            if (_sconn != null)
                HandleMouseClick(GetOccRelatedPin<OccFlatSuperPin>(_sconn), Point3.Invalid, false);

            // Panel handlers are attached after the optional start pin click, so that click does
            // not pass through panel events.
            SetUpActionControl();
        }

        protected override Base3DOper CreateOperator()
        {
            return CreateOperatorDim();
        }

        public override void Finish()
        {
            // remove special handler
            Designer.HighlightSet.SelectionChanged -= HighlightSet_SelectionChanged;
            Designer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;

            // remove unsplit points
            var occs = new List<BaseOccurrence>(_occurrences);
            occs.RemoveAll(Utils.ObjectIs<OccFlatSuperPin>);
            occs.RemoveAll(Utils.ObjectIs<OccInLineSuperPin>);
            occs.RemoveAll(Utils.ObjectIs<OccFlatPoint>);

            // In WYSIWYG mode the external highlight is cleared, transparency restored and control
            // points rebuilt before the path becomes pickable again.
            if (UseWYSIWYG)
            {
                UpdateHighlightedPoint(null);
                RestoreAlphaAll();
                FlatPathOcc.UpdateControlPoints(false);
                FlatPathOcc.Highlightable = FlatPathOcc.Selectable = true;
            }

            // update cable active dimensioning
            if (Designer.ActiveDimensionsEnabled(FlatPathOcc))
            {
                // Active dimensions are created from the finished path and stored on the sorted
                // cable structure as plain sorted occurrences.
                var dims = FlatPathOcc.CreateActiveDimensions();
                (_sortedOccs as SortedOccsFlatCable).Dimensions = dims.Select(ad => (
                    SortedOccurrences)ad).ToList();
            }

            base.Finish();
        }

        /// <summary>
        /// Cancel path: detaches panel handlers and disposes the flat points this command created
        /// before the base class cleans up.
        /// </summary>
        public override void Break()
        {
            // remove special handler
            Designer.HighlightSet.SelectionChanged -= HighlightSet_SelectionChanged;
            Designer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;

            // remove events and undo
            CleanUpActionControl();
            DisposeCreatedOccs();
            base.Break();
        }

        protected override void DestroyOperator()
        {
            // The operator may already be gone, in which case there is no click handler to detach.
            if (Operator == null)
                return;

            ((OpD3DSimple)Operator).MouseClick_L -= Operator_MouseClick_L;
            base.DestroyOperator();
        }

        protected override CmdD3DBaseWithOp CloneCommand()
        {
            // Returns null, so no copy of this command is produced for repetition.
            return null;
        }
        #endregion

        #region CmdD3DPlaceCableBase.ICableSubcmdConstructor methods
        /// <summary>
        /// Gives every wire of the cable _startPin on the Left side and its recorded end pin on the
        /// Right side. The _endPins indexer throws for a wire without an end pin, so this is only
        /// meaningful after every branch has been terminated.
        /// </summary>
        public Dictionary<IOccCablesSubpart, Dictionary<OccCablesSubpartGraph.SIDE, IOccPin>> GetWiresTermination()
        {
            var terms = new Dictionary<IOccCablesSubpart, Dictionary<OccCablesSubpartGraph.SIDE, IOccPin>>();
            foreach (IOccWire wire in _sortedOccs.AllOccurrences.OfType<IOccWire>())
            {
                terms.Add(wire, new Dictionary<OccCablesSubpartGraph.SIDE, IOccPin>());
                terms[wire].Add(OccCablesSubpartGraph.SIDE.Left,_startPin);
                terms[wire].Add(OccCablesSubpartGraph.SIDE.Right, _endPins[wire]);
            }
            return terms;
        }
        #endregion

        #region Setup

        protected override string GetLrsKeyForDesc(int stage)
        {
            // Description resource key per stage; Stage 1, set after each handled click, selects
            // csdFlatCable1.
            return "csdFlatCable" + stage.ToString();
        }

        protected override List<QUADATO.Harness.Core.Common.ActionControlBase> CreateExposedActionList()
        {
            return new List<QUADATO.Harness.Core.Common.ActionControlBase>();
        }

        protected override void SetUpActions()
        {
        }
        #endregion

        #region Overrides
       
        protected override bool AllowRelativeInput
        {
            get
            {
                // Relative input needs a start pin, because typed offsets are resolved against the
                // previously placed point.
                return base.AllowRelativeInput && _startPin != null;
            }
        }

        protected override SnappedPositionData GetMouseWorldLoc(FMouseEventArgs E, R3DDimensionalHelper.DisplayStyle helperStyle)
        {
            // In face helper mode the position snaps to the highlighted face shifted by
            // _faceOffset; when nothing is highlighted, the ?? falls back to the base mouse
            // location.
            if (HelperType == Base3DConstructWithHelpers.HelperTypes.Face)
                return SnappedPositionData.FromHighlightedItem(_organizer,_faceOffset) ?? base.GetMouseWorldLoc(E, helperStyle);
            else
                return base.GetMouseWorldLoc(E, helperStyle);
        }
        #endregion

        public void TryRemoveLastPoint()
        {
            // Silent no-op when undo is not allowed, so callers need not check first.
            if (!CanUndoLastPoint())
                return;

            UndoLastPoint();
        }

        protected override bool CanUndoLastPoint()
        {
            // Requires more than two control points on the renderable, so undo never takes the
            // path below two points, and the last placed point must itself be removable.
            return FlatPathRnd.CPCount > 2 && CanUndoCertainPoint(GetLastPlacedPoint());
        }

        private bool CanUndoCertainPoint(OccControlPoint cp)
        {
            // Points that are not IFlatPoint are never undone here. Plain and folded points always
            // can be. A split point only when exactly one of the indexer's cylinder entries for it
            // has value 0.
            var ofp = cp as IFlatPoint;
            if (ofp == null) return false;
            if (ofp.PointType != FoldType.Split)
                return true;

            return FlatPathOcc.Indexer.GetCylsOfPoint(ofp.ID, true).Where(kvp => kvp.Value == 0).CountIs(1);
        }

        protected void UndoLastPoint()
        {
            // the last point to be removed
            var lastPoint = GetLastPlacedPoint();
            // Nothing is placed yet, so there is nothing to remove.
            if (lastPoint == null) return;

            // delete "edit help", if only exists
            if (UseWYSIWYG && FlatPathRnd.CPCount == 2)
            {
                // With only two renderable points in WYSIWYG mode, the trailing helper point is
                // destroyed first.
                DestroyLastPoint();
            }
            // destroy point (and everything relevant)

            var isPlainPoint = lastPoint.GetType() == typeof(OccFlatPoint);

            // Only points of exactly type OccFlatPoint are disposed; other control points such as
            // super pins are destroyed without disposal. A split point is rerouted through the
            // DestroyPoint override.
            DestroyPoint(lastPoint, null, isPlainPoint);

            // update dimensioning
            RenderControl();
        }

        private R3DFlatPath FlatPathRnd
        {
            // Renderable of the path, cast to R3DFlatPath; null if the special renderable is of
            // another type.
            get { return FlatPathOcc.GetSpecialRenderable() as R3DFlatPath; }
        }

        private OccFlatCable FlatPathOcc
        {
            get { return _sortedOccs.Occurrence as OccFlatCable; }
        }

        internal OccControlPoint PointStart
        {
            // The start pin doubles as the starting control point of the path.
            get { return _startPin; }
        }

        public float FaceOffset
        {
            get { return _faceOffset; }
            set
            {
                _faceOffset = value;
            }
        }

        private void TransformToPlainPoint(OccFlatPoint fp)
        {
            // Null input and points that are already plain are ignored; anything else gets fold
            // count 0 with its current direction kept.
            if (fp == null || fp.PointType == FoldType.None)
                return;

            SetFoldCountOnPoint(fp, 0, fp.FoldUp);
        }

        public BranchInfo GetCurrentBranch()
        {
            // Active branch; Stack.Peek throws InvalidOperationException once every branch has
            // been finished.
            return _actBranch.Peek();
        }

        public void TransformToSplitPoint(OccFlatPoint fp, BranchInfo newBranch)
        {
            if (fp == null)
                return;

            // A point that is already a split only gets the extra branch assigned, without syncing
            // the fold type into the cable again. Otherwise the type is changed and synced first,
            // then the point is registered under the branch.
            if (fp.PointType == FoldType.Split)
            {
                // wire assigment must be in any case, i.e. also in undo
                AssignBranchInfo(fp, newBranch);
                return;
            }

            fp.PointType = FoldType.Split;
            FlatPathOcc.SyncFoldType(fp, false);
            
            AssignBranchInfo(fp, newBranch);
        }

        private void TransformToSingleFoldedPoint(OccFlatPoint fp)
        {
            // HasFlag test: a point that already carries the Fold flag keeps its state; others
            // become single folds with unchanged direction.
            if (fp == null || fp.PointType.HasFlag(FoldType.Fold) )
                return;
            SetFoldCountOnPoint(fp, 1, fp.FoldUp);
        }

        private void TransformToDoubleFoldedPoint(OccFlatPoint fp)
        {
            // Same pattern for double folds: points already flagged DoubleFold are left untouched.
            if (fp == null || fp.PointType.HasFlag(FoldType.DoubleFold))
                return;
            SetFoldCountOnPoint(fp, 2, fp.FoldUp);
        }


        /// <summary>
        /// Writes fold count and direction as one step. The __constructing flag is raised before
        /// both assignments and lowered after them.
        /// </summary>
        private static void SetFoldCountOnPoint(OccFlatPoint fp, int foldCnt, bool foldUp)
        {
            fp.__constructing = true;             // suppress "sync..."
            fp.FoldPointType = new FlatPointSettings(foldCnt, 7);
            fp.FoldUp = foldUp;
            fp.__constructing = false;
        }

        /// <summary>
        /// Splits at the last real point lfp, from outside the panel. The trailing virtual point
        /// prevPt is removed, a branch over wires startIndex to startIndex+wireCount-1 is pushed,
        /// and lfp becomes its split point. The virtual point is then re-added to the new branch
        /// right after lfp.
        /// </summary>
        public void TransformToSplitPointFull(int startIndex, int wireCount)
        {
            var lfp = GetLastFlatPoint(1);
            var prevPt = GetLastFlatPoint(0);
            FlatPathOcc.RemoveControlPoint(prevPt, true);                 // delete last one, will be replaced

            StartNewBranch(startIndex, wireCount);                          // new branch from last point on

            BranchInfo newBranch = _actBranch.Peek();
            TransformToSplitPoint(lfp as OccFlatPoint, newBranch);          // this one splits        

            FlatPathOcc.AddControlPoint(newBranch, lfp, prevPt,
                GetBranchWidth(), FlatPathOcc.Height);                      // new last point is added
            // Sets the new branch's count and renderable width and refreshes the split info of the
            // last point if it is a split.
            UpdateBranchWireCount(wireCount);

            // branch count update is before OccControlPoint.UpdateStyle is executed
            // renderable is update later - manual sync of renderables with occurrences
            // is useful here for the same reason
            (prevPt as OccFlatPoint).ToTypedRenderable().Width = GetBranchWidth() * 1.1f;

            // Control point glyphs are drawn 10% wider than their branch; for example, 4 of 8
            // wires on a width-20 cable gives branch width 10 and glyph width 11.
            var preLastPoint = lfp as OccFlatPoint;
            var lastPoint = prevPt as OccFlatPoint;
            // pass orientation only in case of face type
            var pt = HelperType == Base3DConstructWithHelpers.HelperTypes.Face ? preLastPoint.OrientationIn.Normal : Vector3.Invalid;
            UpdateOrientationOfPoint(preLastPoint, pt);
            // The virtual point is oriented from lfp's position and outgoing orientation toward
            // its own position.
            SetOrientationToNewPoint(lastPoint, lastPoint.PathPoint, Vector3.Invalid, preLastPoint);
        }

        public bool ReplaceLastPointWithEndConnector(OccControlPoint pointToReplace)
        {
            // Returns false without changes when the pin fails the start/end filter in
            // CanSelectPin.
            if (!CanSelectPin(pointToReplace))
                return false;

            DestroyLastPoint(pointToReplace);

            // Replacing the super pin may finalize the process
            CheckSuperPin(pointToReplace as OccFlatSuperPin);
            return true;
        }

        /// <summary>
        /// Applies the pending _foldCnt request to fp and reports whether it changed anything.
        /// followingPos is the position after fp, used by the single-fold check.
        /// </summary>
        private bool CheckAndTransformPoint(OccFlatPoint fp, Point3 followingPos)
        {
            if (fp == null)
                return false;

            // A request of 0 or -1 handles the wire range. A range ending before the last wire
            // resizes or splits off a sub-branch. A range reaching the last wire in WYSIWYG mode
            // widens the branch back and turns fp into a plain point.
            if (_foldCnt <= 0)
            {
                // Example: first 3, count 2, max 8 gives 3+2-1 = 4 < 8, a partial range. With a
                // null panel the lifted comparison is false and this case is skipped.
                if ((_actCtrl?.Range.SelectedFirst + _actCtrl?.Range.SelectedCount - 1) < _actCtrl?.Range.MaxElements)
                {
                    OccFlatPoint lfp = UseWYSIWYG ? GetLastFlatPoint(0) as OccFlatPoint : null;
                    // A new branch is opened only if the current one already holds more than the
                    // virtual point (more than 2 points in WYSIWYG mode, more than 1 otherwise).
                    // Otherwise the current branch is only resized.
                    if (GetBranchPointCount(_actBranch.Peek()) > (UseWYSIWYG ? 2 : 1) )
                    {
                        if (lfp != null)
                        {
                            FlatPathOcc.RemoveControlPoint(lfp, true);
                        }

                        var exB = _actBranch.Peek();
                        // The panel range is 1-based and relative to the current branch. A branch
                        // starting at wire 2 with first 3 gives a new start of 2+3-1 = 4.
                        StartNewBranch(exB.StartIndex + _actCtrl.Range.SelectedFirst - 1, _actCtrl.Range.SelectedCount);
                        var newB = _actBranch.Peek();
                        TransformToSplitPoint(fp, newB);
                        if (lfp != null)
                        {
                            // The virtual point moves to the new branch, placed after the split
                            // point fp.
                            FlatPathOcc.AddControlPoint(newB, fp, lfp, GetBranchWidth(), FlatPathOcc.Height);
                        }
                    }
                    // Applies to the branch now on top, whether freshly pushed or the existing
                    // one.
                    UpdateBranchWireCount(_actCtrl.Range.SelectedCount);
                    if (lfp != null)
                    {
                        // does not redraw renderable with proper width
                        lfp.ToTypedRenderable().Width = GetBranchWidth() * 1.1f;                        
                    }
                    return true;
                }
                else if (UseWYSIWYG && _actCtrl.Range.SelectedFirst + _actCtrl.Range.SelectedCount - 1 == _actCtrl.Range.MaxElements)
                {
                    // special situation: change last branch step (it must not be deleted even if it will have zero count)
                    UpdateBranchWireCount(_actCtrl.Range.MaxElements);
                    // Stack.ToList lists the top first, so allBranches[0] is the active branch and
                    // allBranches[1] its parent.
                    var allBranches = _actBranch.ToList();
                    var elonged = allBranches[0];
                    // An active branch with at most two points that starts at its parent's first
                    // wire is removed, so drawing continues in the parent.
                    if (GetBranchPointCount(elonged) <= 2 && allBranches.Count > 1 && allBranches[1].StartIndex == elonged.StartIndex)
                    {
                        DestroyLastBranch();
                    }
                    // transform to point ("double click")
                    TransformToPlainPoint(fp);
                    return true;
                }
            }
            else if (_foldCnt == 1)
            {
                // A single fold requires CanSimpleFold on the geometry outside WYSIWYG mode; in
                // WYSIWYG mode it is applied without that check.
                if (CanSimpleFold(fp, followingPos) || UseWYSIWYG)
                {
                    TransformToSingleFoldedPoint(fp);
                    return true;
                }
            }
            else if (_foldCnt == 2)
            {
                // Double folds are applied without any geometric check.
                TransformToDoubleFoldedPoint(fp);
                return true;
            }

            return false;
        }
       
        /// <summary>
        /// WYSIWYG only. Applies the panel request to the last real point lfp, using the virtual
        /// point prevPt as the following position, then re-orients both and refreshes panel
        /// availability. Returns false when either point is missing or nothing changed.
        /// </summary>
        private bool CheckAndTransformPointOnTheFly()
        {
            if (!UseWYSIWYG)
                return false;

            var lfp = GetLastFlatPoint(1) as OccFlatPoint;
            var prevPt = GetLastFlatPoint(0) as OccFlatPoint;

            // not both or none are ready
            if (lfp == null || prevPt == null)
                return false;

            // The face normal is read before the transformation so the re-orientation uses lfp's
            // earlier incoming normal.
            var normal = HelperType == Base3DConstructWithHelpers.HelperTypes.Face ? lfp.OrientationIn.Normal : Vector3.Invalid;
            if (CheckAndTransformPoint(lfp, prevPt.PathPoint))       // lfp may be changed
            {
                UpdateOrientationOfPoint(lfp, normal);
                SetOrientationToNewPoint(prevPt, prevPt.PathPoint, Vector3.Invalid, lfp); // newpoint, pos, normal, nextPt
                
                SetControlAvailability(lfp);
                return true;
            }
            else
            {
                // A single fold the geometry rejects resets the panel buttons to the unfolded
                // state.
                if( _foldCnt == 1 && !CanSimpleFold(lfp, prevPt.PathPoint) )
                    ResetControlButton();
            }
            return false;
        }

        private bool CanSimpleFold(OccFlatPoint fp, Point3 followingPos)
        {
            // GetPointsPosAround supplies the positions around fp. The third is replaced by
            // followingPos when valid, so a position not yet in the path, such as the mouse
            // location, can be tested.
            var points = FlatPathOcc.GetPointsPosAround(fp);
            if (followingPos.IsValid())
                points[2] = followingPos;
            return OccFlatCable.CanFold(points);
        }
       
        private void UpdateOrientationOfPoint(IFlatPoint fp, Vector3 normal)
        {
            // refresh orientation when new point is added
            if (Utils.ObjectIs<OccFlatPoint>(fp))
                FlatPathOcc.UpdatePointOrientations(fp, normal);
            if (Utils.ObjectIs<OccInLineSuperPin>(fp))
                FlatPathOcc.SyncPointOrientation(fp);
        }

        private void SetOrientationToNewPoint(OccFlatPoint newpoint, Point3 pos, Vector3 normal,  IFlatPoint prevPt)
        {
            // Null points, an invalid position, and double-folded or split points keep their
            // current orientation.
            if (newpoint == null || prevPt == null || !pos.IsValid() ||
                newpoint.IsDoubleFolded || newpoint.PointType.HasFlag(FoldType.Split))
                return;
            
            // The frame points from the previous point toward pos, continuing that point's
            // outgoing orientation.
            var ovs = FlatUtils.ComputeOrientation(prevPt.PathPoint, prevPt.OrientationOut, pos);

            // orientation overriden with camera vector if on the same axis (only single bend is relevant)
            var camDir = new Vector3(_organizer.CurrentView.Camera.Target, _organizer.CurrentView.Camera.Position).ToNormalized();
            // If the segment runs across the view direction (dot product near zero), the normal
            // becomes the camera direction, signed to the same side as the computed normal, so the
            // strip faces the view.
            if( camDir.DotProduct(ovs.Direction).IsCloseToZero() )
                ovs.Normal = MathUtils.Sgn(camDir.DotProduct(ovs.Normal)) * camDir;

            // in case of face type specified through normal
            if (normal.IsValid())
            {
                // Rotates the frame so its normal meets the face normal, or its negation when they
                // point apart, so the rotation never exceeds 90 degrees.
                ovs = (normal.DotProduct(ovs.Normal) < 0) ?
                    Matrix4.FromRotation(ovs.Normal, -normal) * ovs :
                    Matrix4.FromRotation(ovs.Normal, normal) * ovs;
            }

            // The same frame is used incoming and outgoing, so a freshly placed point has no bend
            // of its own.
            newpoint.SetOrientations(ovs, ovs);
            FlatPathOcc.SyncPointOrientation(newpoint);
        }

        private void Operator_MouseClick_L(object sender, FMouseEventArgs e)
        {
            // The snapping candidate is the highlighted point, restricted by CanHighlightOcc.
            var snappingPoint = CmdD3DPlaceCableBase.GetHighlightedPoint(Designer, HelperType, CanHighlightOcc);
            HandleMouseClick(snappingPoint, GetMouseWorldLoc(e, DimHelperStyle).Position, false);

            RenderControl();
        }

        /// <summary>
        /// Central entry for clicks, selections and typed input. ofp is a pin to use directly, or
        /// null to create a flat point at pos. addPrecedingPointToPath passes the last flat point
        /// as predecessor when adding.
        /// </summary>
        public void HandleMouseClick(OccControlPoint ofp, Point3 pos, bool addPrecedingPointToPath = false)
        {
            Vector3 normal = Vector3.Invalid;
            Point3 position = Point3.Invalid;

            // A pin rejected by the start/end filter is treated like a free click at pos.
            if (!CanSelectPin(ofp))
                ofp = null;

            // find out the last point already placed
            var toPt = GetLastFlatPoint(UseWYSIWYG ? 1 : 0);
            // No earlier point means this is the first click; the owner's actions are reloaded at
            // the end.
            bool firstPointReady = toPt == null;

            // Outside WYSIWYG mode a pending fold request is applied to the previous point now,
            // with the click position as its following position.
            if (!UseWYSIWYG)
            {
                // if exists, transform last point to plain in case of "double click"
                CheckAndTransformPoint(toPt as OccFlatPoint, pos);
            }

            // if not any of specified snapping pint and start pin has in fact be selected
            // no new point is necessary
            SnappedPositionData positionData = null;
            if (ofp == null)
            {
                // Free clicks before a start pin has been accepted are ignored.
                if (_startPin == null)
                    return;
                // find out the snapped position if not snapped on any point
                // and shouldn't be occurrence (symbol, superpin, ...) either
                
                positionData = SnappedPositionData.FromHighlightedItem(_organizer, _faceOffset) ??
                    new SnappedPositionData(pos);
                // The snapped face's plane normal, or the default plane's, orients the new point
                // later on.
                normal = positionData.Plane.Normal;
                position = positionData.Position;

                // point is in the same coordinates as the last one -> no point created!
                if (position.PointEqual(toPt.PathPoint, 2 * FlatPathOcc.Height))
                    return;

                // Clicks within twice the cable height of the previous point have already
                // returned, so no coincident points are created; with height 0.5, clicks within
                // 1.0 are dropped.
                ofp = CreateControlPoint(position);
            }

            AddControlPoint(ofp, addPrecedingPointToPath);

            // create point constrain (X, Z)
            if (positionData != null)
                CpConstraintHelper.CreatePointConstraint(GetPoint(UseWYSIWYG ? -2 : -1), positionData);

            // The previous point is re-oriented now that it has a successor, keeping its face
            // normal in face mode.
            UpdateOrientationOfPoint(toPt, toPt != null && HelperType == Base3DConstructWithHelpers.HelperTypes.Face ? toPt.OrientationIn.Normal : Vector3.Invalid);
            SetOrientationToNewPoint(ofp as OccFlatPoint, position, normal, toPt);

            // Landing on a flat super pin may end the branch or finish the command; in the latter
            // case the panel and stage are not touched.
            if (CheckSuperPin(ofp as OccFlatSuperPin))
                return;
            
            UpdateCommandPanelControl();
            Stage = 1;
            
            // reset tool bar if this is first point (hence expecting second point next)
            if (firstPointReady && __masterCmd != null)
            {
                __masterCmd.ReloadActions();
            }
        }

        private void UpdateCommandPanelControl()
        {
            // Panel availability, button state and slider range follow the last placed point and
            // the active branch.
            IFlatPoint lfp = GetLastPlacedPoint() as IFlatPoint;
            SetControlAvailability( lfp);
            ResetControlButton();
            UpdateSliderText(_actBranch.Peek());
        }
       
        protected override void op_MouseMove(object sender, FMouseEventArgs e)
        {
            // A highlighted super pin holds the virtual point, so the mouse does not move it.
            if (_spHighlighted)
                return;

            if (!UseWYSIWYG)
            {
                base.op_MouseMove(sender, e);
                return;
            }

            // last placed point
            var lastPlacedPt = GetLastFlatPoint(1);

            // modify the virtual one
            var toPt = GetLastFlatPoint(0) as OccFlatPoint;

            // compute position
            var newPos = GetMouseWorldLoc(e, DimHelperStyle).Position;

            if (toPt != null)
            {
                Vector3 normal = Vector3.Invalid;
                // Moves that land exactly on the last real point are ignored, which avoids a
                // zero-length segment and its undefined orientation.
                if (lastPlacedPt != null && newPos.PointEqual(lastPlacedPt.PathPoint))
                    return;

                // compute the normal vector in the case of face default orientation
                if (HelperType == Base3DConstructWithHelpers.HelperTypes.Face)
                {
                    normal = CmdD3DPlaceCableBase.GetHighlightedFaceNormal(Designer, HelperType);
                }
                else if (RuntimeEnvironment == CmdRunEnv.FlatCableGeneratorOccur)
                {
                    // In the generator environment points are oriented with a +Z normal.
                    normal = Vector3.UnitZ;
                }

                // The virtual point is oriented toward the new position before the base move
                // handling runs.
                SetOrientationToNewPoint(toPt, newPos, normal, lastPlacedPt);
                base.op_MouseMove(sender, e);

                if (lastPlacedPt != null)
                    UpdateOrientationOfPoint(lastPlacedPt, lastPlacedPt.OrientationIn.Normal);
                RenderControl();
            }
        }

        private int GetBranchPointCount(BranchInfo bi)
        {
            // Returns 0 when the argument, the path or its indexer is missing; otherwise counts
            // the points of the branch on top of the stack.
            return bi != null && FlatPathOcc != null && FlatPathOcc.Indexer != null ?
               FlatPathOcc.Indexer.GetPointsOfCyl(_actBranch.Peek().ID).Count : 0;
        }

        public void StartNewBranch(int startIndex, int count)
        {
            // Each branch gets a fresh GUID plus the cable's total wire count; pushing makes it
            // the active branch.
            BranchInfo newBranch = new BranchInfo(GuidUtils.GenerateGUID(), startIndex, count, _wireCount);
            _actBranch.Push(newBranch);
        }

        /// <summary>
        /// Pops the finished branch. If the parent ends on the same last wire it is complete too
        /// and is popped recursively. Otherwise a sibling for the parent's remaining wires is
        /// pushed, and in WYSIWYG mode the parent's last point is assigned to it along with a new
        /// hidden virtual point.
        /// </summary>
        private void FinishBranch()
        {
            // finish old branch (not valid ref anymore)
            var finishedB = _actBranch.Pop();

            if (_actBranch.Count > 0)
            {
                if (_actBranch.Peek().Last == finishedB.Last)
                    FinishBranch();
                else
                {
                    OccFlatPoint prevPt = GetLastFlatPoint(0) as OccFlatPoint;
                    // next branch, unless cmd started by API
                    if (!_calledByApi)
                        StartNewBranch(finishedB.Last + 1, _actBranch.Peek().Last - finishedB.Last);

                    if (UseWYSIWYG)
                    {
                        // assign old point to new branch
                        AssignBranchInfo(prevPt, GetCurrentBranch());

                        OccControlPoint newPt = CreateControlPoint(prevPt.Center);
                        FlatPathOcc.AddControlPoint(GetCurrentBranch(), prevPt, newPt as IFlatPoint, GetBranchWidth(), FlatPathOcc.Height);
                        newPt.UpdateStyle();
                        newPt.SetVisibility(false, null);
                    }
                }
                // Refreshes the slider for the branch now on top; UpdateSliderText reads the
                // stack, not its argument.
                UpdateSliderText(finishedB);
            }
        }

        /// <summary>
        /// Reverses a split. The virtual point comes off, the top branch is removed from renderable
        /// and indexer, and the former split point becomes plain. The virtual point is then
        /// re-added to the parent branch after it.
        /// </summary>
        private void DestroyLastBranch()
        {
            OccFlatPoint preLastPoint = null, lastPoint = GetLastPlacedPoint() as OccFlatPoint;
            if (UseWYSIWYG)
            {
                preLastPoint = GetLastFlatPoint(0) as OccFlatPoint;

               if (preLastPoint != null)
                    FlatPathOcc.RemoveControlPoint(preLastPoint,true);
            }
            var finishedB = _actBranch.Pop();
            FlatPathRnd.RemoveBranch(finishedB.ID);
            FlatPathOcc.Indexer.RemoveCylinder(finishedB.ID);

            TransformToPlainPoint(lastPoint);

            if (preLastPoint != null)
                FlatPathOcc.AddControlPoint(_actBranch.Peek(), lastPoint, preLastPoint, GetBranchWidth(), FlatPathOcc.Height);
        }

        /// <summary>
        /// Sets the wire count of the active branch and resizes its renderable. If the last real
        /// point is a split, its split info entry for this branch is rewritten with the new width
        /// and offset.
        /// </summary>
        private void UpdateBranchWireCount(int cnt)
        {
            var b = _actBranch.Peek();
            b.Count = cnt;
            FlatPathRnd.SetBranchSize(b, GetBranchWidth());         // there are two renderables, 2nd is invisible
            var fp = FlatPathOcc.GetPoint(GetLastFlatPoint(UseWYSIWYG ? 1 : 0));
            if (fp.IsSplitPoint)
            {
                fp.SplitInfo[b.ID] = ComposeBranchInfo(b);
            }
        }

        /// <summary>
        /// Width in proportion to the branch's share of wires: 3 of 12 wires on a width-24 cable
        /// gives 6. A cable with no wires returns its full width instead of dividing by zero.
        /// </summary>
        public float GetBranchWidth(BranchInfo b = null)
        {
            if (FlatPathOcc.WireCount == 0)
                return FlatPathOcc.Width;

            b = b ?? _actBranch.Peek();
            return b.Count * FlatPathOcc.Width / FlatPathOcc.WireCount;

        }

        /// <summary>
        /// Offset of a branch centre from its parent centre. Wire width 2, parent start 0 count 8,
        /// child start 4 count 2 gives -((4-0)*2 + 2 - 8) = -2. The branch needs a parent below it
        /// on the stack, because the element after it in the list is used as the parent.
        /// </summary>
        private float GetBranchOffset(BranchInfo b = null)
        {
            if (FlatPathOcc.WireCount == 0)
                return 0;

            var allBranches = _actBranch.ToList();
            b = b ?? _actBranch.Peek();

            BranchInfo l = allBranches[allBranches.IndexOf(b) + 1];
            var wr = FlatPathOcc.Width / FlatPathOcc.WireCount;
            return -((b.StartIndex - l.StartIndex ) * wr + 0.5f * b.Count * wr - 0.5f * (l.Count * wr));
        }

        public void AssignBranchInfo(OccFlatPoint fp, BranchInfo newBranch)
        {
            // A point joins a branch in two places: the indexer's cylinder membership and the
            // point's split info with width and offset.
            FlatPathOcc.Indexer.AddControlPoint(fp.ID, newBranch.ID);
            AddSplitPointInfo(fp, newBranch);
        }

        private void AddSplitPointInfo(OccFlatPoint fp, BranchInfo newBranch)
        {
            FlatPathOcc.GetPoint(fp).SplitInfo[newBranch.ID] = ComposeBranchInfo(newBranch);
        }

        private FlatControlPoint.SplitPointInfo.BranchInfo ComposeBranchInfo(BranchInfo b)
        {
            // Width and offset are computed against the current stack, so a branch must still be
            // on it when composed.
            return new FlatControlPoint.SplitPointInfo.BranchInfo(GetBranchWidth(b), GetBranchOffset(b),false);
        }

        /// <summary>
        /// Returns the first OccFlatCable among the occurrences, or null if there is none.
        /// </summary>
        private static OccFlatCable FindCable(IEnumerable<BaseOccurrence> ocs)
        {
            foreach (var oc in ocs)
            {
                if (oc is OccFlatCable)
                {
                    return (OccFlatCable)oc;
                }
            }

            return null;
        }
        
        private void DetachCreatedOccs()
        {
            // Detaches graphics from every created occurrence whose IsTypeof<OccFlatPoint> check
            // passes.
            foreach (var oc in _occurrences.Where(bo => bo.IsTypeof<OccFlatPoint>()))
            {
                ((OccFlatPoint)oc).DetachGraphics();
            }
        }

        private void DisposeCreatedOccs()
        {
            // Used on Break: disposes every created occurrence whose IsTypeof<OccFlatPoint> check
            // passes.
            foreach (var oc in _occurrences.Where(bo => bo.IsTypeof<OccFlatPoint>()))
            {
                ((OccFlatPoint)oc).Dispose();
            }
        }

        #region User interface control

        private void SetUpActionControl()
        {
            // Without a panel, no events are attached and all panel updates are skipped.
            if (_actCtrl == null)
                return;

            _actCtrl.OnFold += _actCtrl_OnFold;
            _actCtrl.OnFoldType += _actCtrl_OnFoldType;
            _actCtrl.OnSplitCountChanged += _actCtrl_OnSplitCountChanged;

            // Split and single fold start disabled until a point exists; SetControlAvailability
            // enables them per point.
            _actCtrl.SplitEnabled = false;
            _actCtrl.FoldSingleEnabled = false;

            UpdateSliderText(null);
            UpdateFoldUpButtons(_foldUp);
        }

        private void CleanUpActionControl()
        {
            if (_actCtrl != null)
            {
                _actCtrl.OnFold -= _actCtrl_OnFold;
                _actCtrl.OnFoldType -= _actCtrl_OnFoldType;
                _actCtrl.OnSplitCountChanged -= _actCtrl_OnSplitCountChanged;
            }
        }

        /// <summary>
        /// A range change always switches the request to 0, so the next transformation resizes or
        /// splits instead of folding.
        /// </summary>
        private void _actCtrl_OnSplitCountChanged(object sender, int splitCount)
        {
            // "is continous"
            _foldCnt = 0;
            if ( UseWYSIWYG )
            {
                CheckAndTransformPointOnTheFly();
                RenderControl();
            }
        }

        private void _actCtrl_OnFold(object sender, int foldCnt)
        {
            // The requested fold count is stored; in WYSIWYG mode it is applied to the last real
            // point at once.
            _foldCnt = foldCnt;
            // swtch dynamically on when in UseWYSIWYG mode
            if (UseWYSIWYG)
            {
                CheckAndTransformPointOnTheFly();
                RenderControl();
            }
            else
            {
                // Outside WYSIWYG mode the request is only stored, and the next click applies it;
                // a missing or split last point needs no further panel update.
                OccFlatPoint lfp = GetLastFlatPoint(UseWYSIWYG ? 1 : 0) as OccFlatPoint;

                // the point was already deleted and is a branch point
                if (lfp == null || lfp.PointType == FoldType.Split)
                    return;
            }
            // Any real fold request re-syncs the up/down buttons with the stored direction.
            if (foldCnt > 0)
            {
                UpdateFoldUpButtons(_foldUp);
            }
        }

        private void _actCtrl_OnFoldType(object sender, bool foldUp)
        {
            // In WYSIWYG mode the direction is written straight to the last real point and
            // redrawn. Otherwise it is only kept for later.
            _foldUp = foldUp;
            if (UseWYSIWYG)
            {
                (GetLastFlatPoint(UseWYSIWYG ? 1 : 0) as OccFlatPoint).FoldUp = _foldUp;
                RenderControl();
            }
        }

        /// <summary>
        /// The range is 1 to count of the active branch, or 0 to 0 when no branch is open or the
        /// branch has no wires.
        /// </summary>
        private void UpdateSliderText(BranchInfo prevBranch)
        {
            if (_actBranch.Count == 0)
            {
                if (_actCtrl != null)
                    _actCtrl.Range = new ElementRange(0, 0);
                return;
            }
            int cnt = _actBranch.Peek().Count;

            if (_actCtrl != null)
                _actCtrl.Range = new ElementRange(cnt == 0 ? 0 : 1, cnt);
        }
        
        private void UpdateFoldUpButtons(bool foldup)
        {
            // Dereferences the panel directly, so callers must ensure it exists.
            _actCtrl.FoldUp = foldup;
        }

        protected void HighlightSet_SelectionChanged(object sender, EventArgs e)
        {
            // The flag is cleared first; OnControlPointHighlighted sets it again when a super pin
            // lies under the cursor.
            _spHighlighted = false;
            OnControlPointHighlighted(GetOccRelatedPin<OccInLineSuperPin>(Designer.HighlightSet.SelectedItem));
            OnControlPointHighlighted(GetOccRelatedPin<OccFlatSuperPin>(Designer.HighlightSet.SelectedItem));
        }

        /// <summary>
        /// Selecting a pin, or an occurrence slaved to a super pin, acts like clicking it. Ignored
        /// in face helper mode, where selection picks faces.
        /// </summary>
        private void SelectSet_SelectionChanged(object sender, EventArgs e)
        {
            if (HelperType == Base3DConstructWithHelpers.HelperTypes.Face)
                return;

            BaseOccurrence occ = Designer == null || Designer.SelectSet == null ? null : Designer.SelectSet.SelectedItem;
            
            if (CanHighlightOcc(occ))
            {
                IOccPin pinFound = occ as IOccPin;
                if (pinFound == null)
                    pinFound = _organizer.GetSlavedOccsFirstIs<OccSuperPin>(occ) as OccPin;

                if (pinFound is OccControlPoint)
                {
                    HandleMouseClick(pinFound as OccControlPoint, Point3.Invalid);
                }
            }
        }

        /// <summary>
        /// Snaps the dimension end and the virtual last point to the highlighted pin's position and
        /// incoming orientation.
        /// </summary>
        public void OnControlPointHighlighted(IFlatPoint point)
        {
            // point is null resp. no pin selected because an empty space was clicked, no action needed
            if (point == null)
                return;

            // This is a flat cable, only coordinates x and y are used in 2D
            OrientedPoint x = new OrientedPoint(point.PathPoint, point.OrientationIn);
            if (!x.IsValid()) return;
            if (OperatorDim != null)
            {
                OperatorDim.DimensionEnd = new Point3(x.Coordinates.x, x.Coordinates.y, 0);     // <-- 0 bacause 2D accessing here
            }
            ControlPathWYSIWYG.UpdateLastPointPosition(this, x);

            _spHighlighted = true;
        }

        /// <summary>
        /// Returns startOcc itself if it is T, the first T slaved to it if it is a connector, and
        /// null otherwise; null input also yields null because is fails on null.
        /// </summary>
        protected T GetOccRelatedPin<T>(BaseOccurrence startOcc) where T : BaseOccurrence
        {
            if (startOcc is T)
                return startOcc as T;
            else if (startOcc is OccConnector)
                return Designer.GetSlavedOccsFirstIs<T>(startOcc) as T;

            return null;
        }

        /// <summary>
        /// True when the occurrence, or a flat or inline super pin related to it, is already
        /// registered as a point in the path's indexer.
        /// </summary>
        protected bool IsPartOfPath(OccFlatCable path, BaseOccurrence occ)
        {
            var o = GetOccRelatedPin<OccFlatSuperPin>(occ) ?? GetOccRelatedPin<OccInLineSuperPin>(occ) as BaseOccurrence;
            return o != null && path.Indexer.ContainsPoint(o.ID);
        }

        protected override bool CanHighlightOcc(BaseOccurrence occ)
        {
            // Face mode accepts faces of foreign occurrences; otherwise the start/end pin filter
            // applies.
            return HelperType == Base3DConstructWithHelpers.HelperTypes.Face ? CanSelectFaceOf(occ) : CanSelectPin(occ);
        }

        protected override bool CanSelectOcc(BaseOccurrence occ)
        {
            return CanHighlightOcc(occ);
        }

        private bool CanSelectFaceOf(BaseOccurrence occ)
        {
            // Faces of the cable itself, of points created here, of occurrences slaved to the
            // cable and of pins already in the path are excluded.
            return FlatPathOcc != occ && !_occurrences.Contains(occ) &&
                !Designer.GetSlavedOccs(FlatPathOcc).Contains(occ) &&
                !IsPartOfPath(FlatPathOcc, occ);
        }


        private bool CanSelectPin(BaseOccurrence occ)
        {
            // Before a start pin: only the mapped start connector's pin, or, if unmapped, any flat
            // super pin that is not inline. Afterwards: any inline super pin, plus the mapped end
            // connector's flat pin, or any flat super pin if unmapped. Pins already in the path
            // are always rejected.
            bool ok;
            if (_startPin == null)
            {
                var pin = GetOccRelatedPin<OccFlatSuperPin>(occ);
                if (_sconn != null)
                    ok = GetOccRelatedPin<OccFlatSuperPin>(_sconn) == pin;
                else
                    ok = pin != null && !pin.IsTypeof<OccInLineSuperPin>();
            }
            else
            {
                if (_econn != null)
                    ok = GetOccRelatedPin<OccInLineSuperPin>(occ) != null ||
                        GetOccRelatedPin<OccFlatSuperPin>(occ) == GetOccRelatedPin<OccFlatSuperPin>(_econn);
                else 
                    ok = GetOccRelatedPin<OccInLineSuperPin>(occ) != null ||
                        GetOccRelatedPin<OccFlatSuperPin>(occ) != null;
            }
            return ok && !IsPartOfPath(FlatPathOcc, occ);
        }

        private void UpdateHighlightedPoint(OccControlPoint cp)
        {
            // No callback is set in the constructors without a panel, so this does nothing there.
            _hl_cp_callback?.Invoke(cp);
        }

        internal Point3[] Get3PointsForDimHelper_internal()
        {
            return Get3PointsForDimHelper();
        }

        protected override Point3[] Get3PointsForDimHelper()
        {
            // Returns up to three recent points of the active branch, flattened to z = 0, for the
            // dimension helper. Outside WYSIWYG mode or without points it returns null.
            if (!UseWYSIWYG)
                return null;

            var lfp = GetLastFlatPoint(0) as OccControlPoint;
            if (lfp == null)
                return null;

            if (_last != lfp)
            {
                _last = lfp;

                // Maps each renderable control point back to its occurrence, keyed by
                // FlatPathOcc.GetPoint.
                var fpDict = FlatPathOcc.Indexer.GetAllPoints().Select(OccFlatSuperPin.FindInstance).OfType<OccControlPoint>().ToDictionary(ifp => FlatPathOcc.GetPoint((IFlatPoint)ifp));
                var ls = FlatPathRnd.GetBranchPoints(_actBranch.Peek().ID).ToList();
                if (ls.Count > 2)
                {
                    // Three or more branch points: the last three are used.
                    _last3pts = ls.GetRange(ls.Count-3,3).Select(fcp => fpDict[fcp]).ToList();
                }
                else
                {
                    _last3pts = ls.Select(fcp => fpDict[fcp]).ToList();
                    // A short branch starting at a split is padded with earlier points of the
                    // incoming branch, taken from its end and skipping its own last point, until
                    // there are three.
                    if (ls[0].Type == FoldType.Split)
                    {
                        var branchId = ls[0].SplitInfo.InBranches.Select(t => t.Item2).FirstOrDefault();
                        if (branchId != null)
                        {
                            var otherBranch = FlatPathRnd.GetBranchPoints(branchId).Reverse().Skip(1).Take(3 - _last3pts.Count).Select(fcp => fpDict[fcp]);
                            _last3pts.InsertRange(0, otherBranch );                                
                        }
                    }
                }
            }

            if (_last3pts != null)
            {
                return _last3pts.Select(cp => new Point3(cp.Center.x, cp.Center.y, 0)).ToArray();
            }
            else
                return null;
        }

        #endregion
        #region Overrides for GUI changes
        /// <summary>
        /// Destroying a split point removes the whole branch opened there and then destroys the
        /// parent's last placed point instead, so undo steps back across the split.
        /// </summary>
        protected override void DestroyPoint(OccControlPoint toDestroy, OccControlPoint pointToReplace = null, bool dispose = true)
        {
            if (toDestroy is IFlatPoint && (toDestroy as IFlatPoint).PointType == FoldType.Split)
            {
                DestroyLastBranch();
                if (UseWYSIWYG)
                {
                    (GetLastControlPoint() as OccFlatPoint).ToTypedRenderable().Width = GetBranchWidth() * 1.1f;
                }
                toDestroy = GetLastPlacedPoint();
            }

            base.DestroyPoint(toDestroy, pointToReplace, dispose);
        }

        protected override void OnControlPointDestroy(OccControlPoint cp, OccControlPoint pointToReplace = null)
        {
            // sync destruction sync placement
            var fpReplace = pointToReplace as IFlatPoint;
            // A replacing point gets its position, orientation and fold type synced into the cable
            // before the base class swaps it in.
            if (fpReplace != null)
            {
                FlatPathOcc.SyncPointPosition(fpReplace);
                FlatPathOcc.SyncPointOrientation(fpReplace);
                FlatPathOcc.SyncFoldType(fpReplace, true);
            }

            // _occurrences is not up-to-date
            if (_occurrences.Contains(cp))
            {
                // The created occurrence list is updated here, so later cleanup does not touch a
                // destroyed point.
                _occurrences.Remove(cp);
            }

            base.OnControlPointDestroy(cp, pointToReplace);

            // undo checkboxes etc.
            UpdateCommandPanelControl();
        }

        public override void AddControlPointToPath(OccControlPoint pointToAdd)
        {
            // Appends to the active branch with its current width and clears any pending fold
            // request, since it applied to the previous point.
            FlatPathOcc.AddControlPoint(_actBranch.Peek(), null, pointToAdd as IFlatPoint, GetBranchWidth(), FlatPathOcc.Height);
            UpdateSliderText(null);
            _foldCnt = -1;
            base.AddControlPointToPath(pointToAdd);
        }

        public void AddControlPointToPathWithPreceding(OccControlPoint pointToAdd, OccControlPoint preceding = null)
        {
            // Like AddControlPointToPath, but inserts after a given predecessor; a null
            // predecessor is passed on as null.
            FlatPathOcc.AddControlPoint(_actBranch.Peek(), preceding as IFlatPoint, 
                pointToAdd as IFlatPoint, GetBranchWidth(), FlatPathOcc.Height);
            UpdateSliderText(null);
            _foldCnt = -1;
            base.AddControlPointToPath(pointToAdd);
        }
        
        private void AddControlPoint(OccControlPoint ocp, bool addPreceding = false)
        {
            ControlPathWYSIWYG.UpdateLastPointSelectability(this);

            // first: the active branch is still empty. isflat excludes inline super pins, so the
            // two flags never both hold.
            bool first = GetBranchPointCount(_actBranch.Peek()) == 0;
            bool isinline = Utils.ObjectIs<OccInLineSuperPin>(ocp);
            bool isflat = Utils.ObjectIs<OccFlatSuperPin>(ocp) && !isinline;

            // The second argument is true in WYSIWYG mode for a flat super pin after the first
            // point, or for any inline pin. The third is true for the first point or an inline
            // pin.
            ControlPathWYSIWYG.AddControlPoint(this,
                UseWYSIWYG && (!first && isflat || isinline),
                first || isinline, ocp, addPreceding ? GetLastFlatPoint(0) as OccControlPoint : null);
            SyncDimHelper();
        }

        public override OccControlPoint CreateControlPoint(Point3 pos)
        {
            // New points are 10% wider than the active branch and 1.75 times the cable height.
            return CreateControlPoint(pos, GetBranchWidth() * 1.1f, FlatPathOcc.Height * 1.75f);
        }

        public override IControlPathModifiable CreatedIPath { get { return FlatPathOcc; } }

        #endregion


        public void ForceDescriptionUpdate()
        {
            UpdateDescription();
        }

        private bool AreAllSubwiresOnSuperpins()
        {
            // naive implementation is through checking the cylinders count,
            // only two cylinders are in place iff startPin and endPin are defined
            return _actBranch.Count == 0;
        }

        private void SetControlAvailability(IFlatPoint fp)
        {
            // Split needs wires, because branch widths and ranges are counted in wires.
            bool hasWires = FlatPathOcc != null && FlatPathOcc.WireCount > 0;

            if (_actCtrl != null)
            {
                if (Utils.ObjectIs<OccFlatPoint>(fp))
                {
                    // Plain or folded: both folds enabled, split only if allowed and wired. Split:
                    // folds off, split stays on to adjust the range. Fold states: split off, fold
                    // buttons unchanged.
                    switch (fp.PointType)
                    {
                        case FoldType.None:
                        case FoldType.Folded:
                            _actCtrl.FoldSingleEnabled = true;
                            _actCtrl.FoldDoubleEnabled = true;
                            _actCtrl.SplitEnabled = _allowSplit & hasWires;
                            break;
                        case FoldType.Split:
                            _actCtrl.FoldSingleEnabled = false;
                            _actCtrl.FoldDoubleEnabled = false;
                            _actCtrl.SplitEnabled = hasWires;
                            break;
                        case FoldType.Fold:
                        case FoldType.DoubleFold:
                        case FoldType.DoubleFolded:
                        case FoldType.DoubleSplit:
                            _actCtrl.SplitEnabled = false;
                            break;
                    }
                }
                else
                {
                    // Pins and other non-flat points allow neither folding nor splitting.
                    _actCtrl.FoldSingleEnabled = false;
                    _actCtrl.FoldDoubleEnabled = false;
                    _actCtrl.SplitEnabled = false;
                }
            }
        }

        private void SetControlButton(IFlatPoint fp)
        {
            // Button index is the point type shifted right by two bits; for example, a type value
            // of 8 selects index 2.
            int foldType = (int)fp.PointType >> 2;
            _actCtrl.ActualizeButtons(foldType);
        }

        private void ResetControlButton()
        {
            // Index 0 is the unfolded button state; no-op without a panel.
            _actCtrl?.ActualizeButtons(0);
        }

        public OccControlPoint GetEndingPinForWire(IOccWire w)
        {
            // Returns null for wires whose branch has not ended on a super pin yet.
            if (_endPins.ContainsKey(w))
                return _endPins[w];
            else
                return null;
        }

        protected override OccControlPoint GetPoint(int index)
        {
            // Non-negative indices count from the start of the branch and negative ones from its
            // end. With 5 points, index 2 gives skip 4, the first point; -1 gives skip 0 and -2
            // gives skip 1.
            int count = FlatPathOcc.Indexer.GetPointsOfCyl(_actBranch.Peek().ID).Count;

            int ind = (index >= 0) ? count - index + 1: -(index + 1);
            return GetLastFlatPoint(ind) as OccControlPoint;
        }

        /// <summary>
        /// skipCount 0 is the last point of the active branch. If the branch has no more than
        /// skipCount points, counting continues in the parent branch, one level only. A branch with
        /// 1 point and skip 2 yields the second-to-last point of the parent.
        /// </summary>
        public IFlatPoint GetLastFlatPoint(int skipCount)
        {
            if (_actBranch.Count == 0)
                return null;

            var pointsId = FlatPathOcc.Indexer.GetPointsOfCyl(_actBranch.Peek().ID, false);

            // probably we are behind the last in the switched branch, look into the parent branch
            if (pointsId.Count <= skipCount)
            {
                // Skip(1) on the stack gives the parent, because stack enumeration starts at the
                // top.
                var branch = _actBranch.Skip(1).FirstOrDefault();
                if (branch == null)
                    return null;

                skipCount -= pointsId.Count;
                pointsId = FlatPathOcc.Indexer.GetPointsOfCyl(branch.ID, false);
            }

            var fp = BaseOccurrence.FindInstance(pointsId[pointsId.Count - skipCount - 1]);
            return fp as IFlatPoint;
        }

        public void AddPointFromCmdPanel(Point3 position)
        {
            // The reference is the last real point: index 1 in WYSIWYG mode, 0 otherwise.
            IFlatPoint prevPt = GetLastFlatPoint(UseWYSIWYG ? 1 : 0);
            var prevPos = prevPt?.PathPoint ?? Point3.Invalid;
            if (AllowRelativeInput)
            {
                // Relative input is resolved as an x/y offset from the previous position.
                position = ComputeNextPoint(prevPos, position.x, position.y);
            }
            // if the very same point, ignore (otherwise part color is rewritten)
            if (position.PointEqual(prevPos))
                return;

            var cp = GetLastControlPoint();
            // In WYSIWYG mode the trailing control point is moved to the typed position and synced
            // into the path, then a free click is simulated at its previous centre.
            if (UseWYSIWYG && cp != null)
            {
                var lp = cp.Center;
                cp.Center = position;
                FlatPathOcc.UpdatePositionFromCP(cp, OrientedPoint.Invalid);
                HandleMouseClick(null, lp);
            }
            else
                HandleMouseClick(null, position);

            return;

        }

        private OccFlatPoint CreateControlPoint(Point3 loc, float width, float height)
        {
            // Each point is added to the cable's ControlPoints structure list. It can be picked
            // only outside WYSIWYG mode, where the virtual point must not catch clicks.
            var ocp = OccFlatPoint.CreateFlatPointOcc(Designer, loc, width, height, ConstructionParent);
            ((SortedOccsControlPath)_sortedOccs).ControlPoints.Add(ocp.GetStructure());
            ocp.Selectable = ocp.Highlightable = !UseWYSIWYG;
            return ocp;
        }

        private bool CheckSuperPin(OccFlatSuperPin fsp)
        {
            // Null and inline super pins never start or end a branch.
            if (fsp == null || Utils.ObjectIs<OccInLineSuperPin>(fsp))
                return false;
                   
            if (_startPin == null)
                _startPin =  fsp;
            else
            {
                // Every wire of the active branch, from StartIndex to Last inclusive, is
                // terminated on this pin before the branch is popped.
                var branch = _actBranch.Peek();
                for (int i = branch.StartIndex; i <= branch.Last; i++)
                {
                    _endPins.Add(FlatPathOcc.Wires[i], fsp);
                }
                FinishBranch();
                // Returns true only when this pin closed the last open branch and the command
                // finished; panel events are detached before Finish.
                if (AreAllSubwiresOnSuperpins())
                {
                    CleanUpActionControl();
                    Finish();
                    return true;
                }
            }             
            return false;
        }     
    }
}
