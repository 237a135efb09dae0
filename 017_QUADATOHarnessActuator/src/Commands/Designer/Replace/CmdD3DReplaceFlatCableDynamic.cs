using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    /// <summary>
    /// Represents the command for Dynamic Flat Cable replace functionality.
    /// </summary>
    public class CmdD3DReplaceFlatCableDynamic : CmdD3DBaseCreateOccDynamic, ILibraryRePlaceCommand
    {
        #region Fields

        private FlexDesigner _organizer;

        private LibEntity _libEntity;
        private OccFlatCable _oldFlatCable;
        private SortedOccsFlatCable _newFlatCable;
        private Dictionary<IOccWire, Pair<IOccPin, IOccPin>> _wiresToBeReplaced;
        private CmdDeleteOcc _deleteOldOccurrences;
        private Stack<Pair<BranchInfo, BranchInfo>> _branchInfos;
        private Dictionary<BaseOccurrence, RelSnapshot> _relSnapNew;
        private IList<BaseOccurrence> _notDeletedOcc;

        private readonly Dictionary<IOccWire, OccFlatSuperPin> _endPins;
        private OccFlatSuperPin _startPin;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Public command constructor with all necessary parameters.
        /// </summary>
        /// <param name="designer">Project designer.</param>
        /// <param name="parent">Selected occurrence.</param>
        /// <param name="cableGV">updating part GuidVer</param>
        public CmdD3DReplaceFlatCableDynamic(FlexDesigner designer, OccFlatCable parent, GUIDVer cableGV)
            : base(designer)
        {
            _oldFlatCable = parent;
            PartGuidVer = cableGV;

            _organizer = designer;

            // The entity may be null here. In that case CreateOccurrences may browse for a part.
            _libEntity = designer.LibraryPool.GetEntity(cableGV, true, false);
            AllowRender = true;

            _notDeletedOcc = new List<BaseOccurrence>();
            _branchInfos = new Stack<Pair<BranchInfo, BranchInfo>>();
            _relSnapNew = new Dictionary<BaseOccurrence, RelSnapshot>();

            // The connections are read in the constructor, while the old cable is still intact and
            // before any replacement happens.
            _wiresToBeReplaced = ConnectedWires();
            _endPins = new Dictionary<IOccWire, OccFlatSuperPin>();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// New GuidVer of Occurrence that will be peplaced.
        /// </summary>
        public GUIDVer PartGuidVer { get; set; }

        /// <summary>
        /// Do not check if occurrences can be peplaceble or not. False will execute your Occurrences to be peplaced.
        /// </summary>
        public bool ForceCheckIsPartReplacable { get; set; }

        /// <summary>
        /// Gets the fail revision message if the occurrence is not replaced successfully.
        /// </summary>
        public string FailMessage { get { return string.Empty; } }

        /// <summary>
        /// Gets or sets the occurrence to be replaced.
        /// </summary>
        public BaseOccurrence OccToReplace
        {
            get { return _oldFlatCable; }
            // Setting an occurrence that is not a flat cable leaves null.
            set { _oldFlatCable = value as OccFlatCable; }
        }

        /// <summary>
        /// Gets a value indicating whether to display the database view and allow the link is created using E3D database.
        /// This property is used to set this value by the custom actuator command.
        /// It is useful when if a common reference has to be established by replacing the part and also project reference is not required to be added.
        /// </summary>        
        public bool BrowseForPart { get; set; }

        /// <summary>
        /// Will be used to decide go for old approach or new approach to create project link.
        /// </summary>
        public bool ShowLinkDialog { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Undoes Devices replace and re-renders the scene.
        /// </summary>
        public override void Undo()
        {
            DisableTreeViewUpdate();
            // The old cable is restored first, and only then does base.Undo remove the new one.
            // Redo runs in the reverse order.
            _deleteOldOccurrences?.Undo();
            base.Undo();

            _notDeletedOcc.ForEach(occ =>
            {
                RelSnapshot snap;
                if (_relSnapNew.TryGetValue(occ, out snap))
                {
                    // Labels and ties were detached from the old cable during the swap, so their
                    // relations are re-added to the restored old cable from the snapshot.
                    snap.Masters.ForEach(master=> _organizer.AddOccOccRelation(_oldFlatCable, occ, master.Type, master.Order, master.RelationSupportedActions, master.TreeViewVisible));
                }

                (occ as OccTie)?.Update();
            });

            RenderControl();
            EnableTreeViewUpdate();
        }

        /// <summary>
        /// Redoes Devices replace and re-renders the scene.
        /// </summary>
        public override void Redo()
        {
            DisableTreeViewUpdate();
            base.Redo();
            _deleteOldOccurrences?.Redo();
            // Ties are updated again because they now belong to the new path once more.
            _notDeletedOcc.OfType<OccTie>().ForEach(label => label.Update());
            RenderControl();
            EnableTreeViewUpdate();
        }

        /// <summary>
        /// creates a new Occurrence
        /// </summary>
        protected override SortedOccurrences CreateOccurrences()
        {
            if (_libEntity == null)
            {
                BrowseGuidVer();
                _libEntity = _organizer.LibraryPool.GetEntity(PartGuidVer, true, false);
            }

            // With no library entity, nothing is created and null is returned.
            return _libEntity!=null ? ReplaceCable(_libEntity, _oldFlatCable) : null;
        }

        public override void Dispose()
        {
            _deleteOldOccurrences?.Dispose();
            // _unDone is passed along, so the new cable's occurrences are disposed according to
            // whether the command was undone.
            _newFlatCable?.Dispose(_unDone);
            _relSnapNew = null;
            _oldFlatCable = null;
            base.Dispose();
        }

        private Dictionary<IOccWire, Pair<IOccPin, IOccPin>> ConnectedWires()
        {
            var outputDict = new Dictionary<IOccWire, Pair<IOccPin, IOccPin>>();
            foreach (var wire in _oldFlatCable.Wires)
            {
                var start = wire.GetStartNode().GetConnectedIOccPin();
                var end = wire.GetEndNode().GetConnectedIOccPin();
                // Only wires connected at both ends are recorded, so half-connected wires are not
                // reconnected.
                if (start != null && end != null)
                {
                    outputDict.Add(wire, new Pair<IOccPin, IOccPin>(start, end));
                }
            }

            return outputDict;
        }

        /// <summary>
        /// replaces a cable from one part to another
        /// </summary>
        /// <param name="newLibEntity">new library entity of the cable</param>
        /// <param name="oldOccurrence">old occurrence of the cable (must be defined!)</param>
        private SortedOccurrences ReplaceCable(LibEntity newLibEntity, OccFlatCable oldOccurrence)
        {
            DisableTreeViewUpdate();
            // Any result that is not a flat cable skips the whole swap, and whatever was returned
            // is still passed back.
            _newFlatCable = CmdD3DRePlaceBase_Deprecated<OccFlatCable>.CreateOccurrences(newLibEntity.GuidVer, Designer, true) as SortedOccsFlatCable;
            if (_newFlatCable?.Occurrence is OccFlatCable occFlatCable)
            {
                // The snapshot is taken before any change and before the delete, while the old
                // cable still holds all its relations. Undo relies on it.
                _relSnapNew = _organizer.CreateRelationSnaphotOcc(oldOccurrence, new Dictionary<BaseOccurrence, RelSnapshot>(), null);
                SetUpNewCable(occFlatCable, oldOccurrence);
                SetControlPoints(occFlatCable, oldOccurrence);
                SetWires(occFlatCable);

                // Dimensions are created only after the points and wires exist, since they are
                // built from the finished cable.
                if (Designer.ActiveDimensionsEnabled(occFlatCable))
                {
                    _newFlatCable.Dimensions = occFlatCable.CreateActiveDimensions().Select(ad => (SortedOccurrences)ad).ToList();
                }

                // The old cable is deleted last because every earlier step reads its points, wires
                // and relations.
                _deleteOldOccurrences = new CmdDeleteOcc(_organizer, oldOccurrence, false);
                // The delete command is kept so that Undo and Redo can replay it.
                _deleteOldOccurrences.Execute();
            }

            EnableTreeViewUpdate();

            return _newFlatCable;
        }

        /// <summary>
        /// sets the wires of the new flat cable
        /// </summary>
        /// <param name="occFlatCable">the new occurrence of the flat cable</param>
        private void SetWires(OccFlatCable occFlatCable)
        {
            var oldAndNewWires = occFlatCable.Wires.Cast<BaseOccurrence>();
            var addedConnections = WiresToBeConnectedFromOldConnection(_wiresToBeReplaced, occFlatCable);
            foreach (var baseOccurrence in oldAndNewWires)
            {
                AddSubPathNodeRelation(baseOccurrence, OccCablesSubpartGraph.SIDE.Left);
                AddSubPathNodeRelation(baseOccurrence, OccCablesSubpartGraph.SIDE.Right);
            }

            CmdD3DPlaceFlatCable conn = new CmdD3DPlaceFlatCable(Designer, null, null, null);
            conn.ConnectAssignedWires(addedConnections);
        }

        private void AddSubPathNodeRelation(BaseOccurrence subpart, OccCablesSubpartGraph.SIDE side)
        {
            var node = CmdD3DCableConstructor.GetNodeBySide(Designer, subpart, side);
            // A node that is already attached to a control point or a pin is left alone.
            if (node.GetConnectedCPoint() != null || node.GetConnectedPin() != null)
            {
                return;
            }

            // Side A always goes to the start pin. Side B goes to the wire's own end pin, which
            // may be null.
            var pin = side == OccCablesSubpartGraph.SIDE.Left ? _startPin : GetEndingPinForWire(subpart as IOccWire);
            OccNode.ConnectToPoint(Designer, node, pin);
        }

        private OccControlPoint GetEndingPinForWire(IOccWire w)
        {
            // Returns null for wires that no super pin closed.
            return _endPins.ContainsKey(w) ? _endPins[w] : null;
        }

        /// <summary>
        /// Initial setup for the new cable; same base properties, same relations and same renderable
        /// </summary>
        /// <param name="occFlatCable">the new occurrence of the flat cable</param>
        /// <param name="oldOccurrence">the old occurrence, which will be replaced</param>
        private void SetUpNewCable(OccFlatCable occFlatCable, OccFlatCable oldOccurrence)
        {
            // The name is set before AddOccurrence, so the new cable is registered under the old
            // cable's name.
            occFlatCable.Name = oldOccurrence.Name; // the name should not be set in the bool constructor, otherwise nameConstructor throws exception!
            _organizer.AddOccurrence(occFlatCable);
            // Relations are set up only after the cable is added to the organizer.
            RelationsContructor.SetupFlatCable(_organizer, _newFlatCable, true);

            occFlatCable.CreateRoot(ParentRenderable);
            occFlatCable.CreateRenderable();
            CmdD3DRePlaceBase_Deprecated<BaseOccurrence>.CopyHarnessAndCableUnitRelationsAndProperties(oldOccurrence, occFlatCable);
        }

        /// <summary>
        /// sets the control points coordinates
        /// </summary>
        /// <param name="occFlatCable">the new occurrence of the flat cable</param>
        /// <param name="oldOccurrence">the old occurrence, which will be replaced</param>
        private void SetControlPoints(OccFlatCable occFlatCable, OccFlatCable oldOccurrence)
        {
            var controlPoints = oldOccurrence.GetAllControlPoints().Select(id => _organizer.GetOccurrenceByID(id)).OfType<OccControlPoint>().ToList();
            _newFlatCable.ControlPoints = new List<SortedOccurrences>();
            _branchInfos = new Stack<Pair<BranchInfo, BranchInfo>>();
            IFlatPoint precedingPt = null;
            var newPoints = new Dictionary<int, OccControlPoint>();
            _notDeletedOcc = new List<BaseOccurrence>();
            // The bottom of the stack is the root branch, which covers every wire of the new
            // cable: start 0 and count WireCount. FinishBranch never pops it, so Peek always has a
            // branch to return.
            _branchInfos.Push(new Pair<BranchInfo, BranchInfo>(new BranchInfo(GuidUtils.GenerateGUID(), 0, occFlatCable.WireCount, occFlatCable.WireCount), null));

            controlPoints.ForEachWithIndex((point, index) =>
            {
                // The list can hold the same control point more than once. Only its first position
                // counts as new; any later position is treated as moved and reuses the point
                // already created for the first position.
                var firstIndex = controlPoints.IndexOf(point);
                var objectMoved = firstIndex != index;
                OccControlPoint newPoint = point;
                if (!objectMoved)
                {
                    newPoint = InsertPointToNewCable(point, precedingPt);
                    newPoints.Add(index, newPoint);
                }

                var flatPoint = oldOccurrence.GetPoint(point as IFlatPoint);

                // The preceding point is cleared after every point and set again only after a
                // split point. A point that follows anything else is therefore added without a
                // predecessor.
                precedingPt = null; //fix because when a split point and a folded point are next to eachother, don't connect it.

                if (flatPoint.IsSplitPoint && flatPoint.SplitInfo != null)
                {
                    if (!objectMoved)
                    {
                        SetNewSplitPoint(newPoint, flatPoint);
                    }
                    else
                    {
                        // A moved split point resolves to the new point made at its first index.
                        // If that index is missing, newPoint stays the old point.
                        if (newPoints.ContainsKey(firstIndex))
                        {
                            newPoints.TryGetValue(firstIndex, out newPoint);
                        }
                    }

                    // The split point is indexed under the current branch, which is the first new
                    // branch pushed by SetNewSplitPoint.
                    occFlatCable.Indexer.AddControlPoint(newPoint.ID, _branchInfos.Peek().First.ID);
                    AddSplitPointInfo(newPoint as OccFlatPoint);

                    var branch = _branchInfos.Peek().First;
                    (occFlatCable.GetSpecialRenderable() as R3DFlatPath).SetBranchSize(branch, GetBranchWidth(branch));
                    precedingPt = newPoint as IFlatPoint;
                }
                else if (flatPoint.IsFolded && flatPoint.FoldInfo != null)
                {
                    SetNewFoldedPoint(newPoint as OccFlatPoint, point as OccFlatPoint);
                }

                // Point3.Invalid is passed as the previous position, so the flat path is rebuilt
                // from the point's current position.
                occFlatCable.PointPositionUpdated(newPoint, Point3.Invalid);  //here the flat path gets updated
                if (newPoint is OccFlatSuperPin && !(newPoint is OccInLineSuperPin))
                {
                    var branch = _branchInfos.Peek().First;
                    // While only the root branch is on the stack, a super pin is the cable's start
                    // pin. Deeper in the tree it closes the current branch and becomes the end pin
                    // of each wire from StartIndex to Last.
                    if (_branchInfos.Count <= 1)
                    {
                        _startPin = (OccFlatSuperPin)newPoint;
                    }
                    else
                    {
                        for (var i = branch.StartIndex; i <= branch.Last; i++)
                        {
                            // Add throws if a wire already has an end pin, so each wire index may
                            // be closed by only one super pin.
                            _endPins.Add(occFlatCable.Wires[i], (OccFlatSuperPin)newPoint);
                        }
                    }

                    // Once a branch's end pin is recorded, popping it makes the next pushed
                    // sibling, or the parent, the current branch.
                    FinishBranch();
                }
            });
        }

        /// <summary>
        /// adds split points info to the flat cable
        /// </summary>
        /// <param name="fp">the conrol point we add relations for</param>
        private void AddSplitPointInfo(OccFlatPoint fp)
        {
            var currentBranchInfo = _branchInfos.Peek().First;
            var newCable = (_newFlatCable.Occurrence as OccFlatCable);
            newCable.GetPoint(fp).SplitInfo[currentBranchInfo.ID] = ComposeBranchInfo(currentBranchInfo, _branchInfos.Peek().Second);
        }

        /// <summary>
        /// Sets the new split info for the new split point. Also creates the new branches
        /// </summary>
        /// <param name="newPoint"></param>
        /// <param name="fp"></param>
        private void SetNewSplitPoint(OccControlPoint newPoint, FlatControlPoint fp)
        {
            var newCable = (_newFlatCable.Occurrence as OccFlatCable);
            var startIndex = 0;
            var branches = new List<BranchInfo>();
            var prev = _branchInfos.Peek().First;
            fp.SplitInfo.OutBranches.ForEach(branch =>
            {
                // Wires per outgoing branch follow the branch's share of the old cable's width,
                // taken of the new cable's wires. For example, an old width of 20, a new cable of 10
                // wires and a branch width of 8 give Round(8 / 20 * 10) = 4 wires. Rounding can make
                // the branch counts add up to more or less than WireCount.
                var numberOfWires = (int)System.Math.Round(branch.Item1.Width / _oldFlatCable.Width * newCable.WireCount);
                branches.Add(new BranchInfo(branch.Item2, startIndex, numberOfWires, newCable.WireCount));
                startIndex += numberOfWires;
            });

            // The branches are reversed before they are pushed, so the first outgoing branch ends
            // up on top and is the one filled first. Each branch is paired with its parent, which
            // GetBranchOffset uses as the reference.
            branches.Reverse();
            branches.ForEach(branch => _branchInfos.Push(new Pair<BranchInfo, BranchInfo>(branch, prev)));
            newCable?.SyncFoldType(newPoint as OccFlatPoint);
        }

        /// <summary>
        /// Sets the new folded point
        /// </summary>
        /// <param name="fp">the occurrence of the control point</param>
        /// <param name="old">the old point, which we replace with this function.</param>
        private void SetNewFoldedPoint(OccFlatPoint fp, OccFlatPoint old)
        {
            var newCable = (_newFlatCable.Occurrence as OccFlatCable)?.GetPoint(fp);
            if (newCable != null)
            {
                newCable.OrientationOut = new Vector3Pair(fp.OrientationOut.Direction, fp.OrientationOut.Normal);
                newCable.OrientationIn = new Vector3Pair(fp.OrientationIn.Direction, fp.OrientationIn.Normal);
            }

            // The flag is set around the fold settings so that they are assigned as construction
            // values.
            fp.__constructing = true;
            fp.FoldPointType = new FlatPointSettings(old.FoldPointType.FoldCount, old.FoldPointType.ButtonMask);
            //the order is extremely important! FolType can sync with the FoldUp property
            fp.FoldUp = old.FoldUp;
            fp.__constructing = false;
        }

        private FlatControlPoint.SplitPointInfo.BranchInfo ComposeBranchInfo(BranchInfo b, BranchInfo prevB)
        {
            return new FlatControlPoint.SplitPointInfo.BranchInfo(GetBranchWidth(b), GetBranchOffset(b, prevB), false);
        }

        /// <summary>
        /// Returns the width of a branch. The width depends of the split point's size.
        /// If one element has in the split number n that means that y wires from x wires will continue to its way,
        /// so the width is n/x_sum multiplied by the whole width
        /// </summary>
        /// <param name="b">index of the processed branch</param>
        /// <returns>the width of a branch</returns>
        private float GetBranchWidth(BranchInfo b)
        {
            var newCable = (_newFlatCable.Occurrence as OccFlatCable);
            // A cable with no wires would divide by zero, so each branch gets the full width
            // instead.
            if (newCable.WireCount == 0)
            {
                return newCable.Width;
            }
            else
            {
                // For example, a branch of 4 wires on a 10-wire cable that is 20 wide is 4 * 20 /
                // 10 = 8 wide.
                return b.Count * newCable.Width / newCable.WireCount;
            }
        }

        /// <summary>
        /// Returns the offset of the given branch in the pair. The offset depends on the width of the two branches and their
        /// starting index. As the reverence point from where the two branches start is in the y/2 position, we have to
        /// substract that value.
        ///
        /// If the two branches are b1 b2 b3 b4 .   (.) this is the reference point, where the two branches coverge
        /// The parameter b will be the branch, which we are calculating the offset for, so if b is the branch b1, prevB
        /// will be the branch b2.
        /// </summary>
        /// <param name="b"></param>
        /// <param name="prevB"></param>
        /// <returns></returns>
        private float GetBranchOffset(BranchInfo b, BranchInfo prevB)
        {
            var newCable = (_newFlatCable.Occurrence as OccFlatCable);
            if (newCable.WireCount == 0)
            {
                // With no wires there is no per-wire width, so every branch is centred.
                return 0f;
            }

            var oneItemWidth = newCable.Width / newCable.WireCount;
            // For example, with a per-wire width of 2, a branch starting at 4 with 6 wires and a
            // parent starting at 0 with 10 wires, the result is -(4*2 + 0.5*6*2 - 0.5*10*2) = -(8
            // + 6 - 10) = -4.
            return -((b.StartIndex - prevB.StartIndex) * oneItemWidth //the real start index of the two branches
                     + 0.5f * b.Count * oneItemWidth                  //The centre is at thw half of the branch walk
                     - 0.5f * (prevB.Count * oneItemWidth));          //We extract the second half of the first line.
        }

        /// <summary>
        /// Inserts the control point to the allready existing cable, which is created for the changed part.
        /// </summary>
        /// <param name="point">the point to insert</param>
        /// <param name="precedingPt">the preceding point in the original cable (last point we added to the new path)</param>
        /// <returns>the new inserted point</returns>
        private OccControlPoint InsertPointToNewCable(OccControlPoint point, IFlatPoint precedingPt)
        {
            var newCable = (_newFlatCable.Occurrence as OccFlatCable);
            var newPoint = point;

            if (point is OccFlatPoint p)
            {
                newPoint = CopyFlatPoint(p);
                (newPoint as OccFlatPoint).ToTypedRenderable().Width = _branchInfos.Peek().First.Count * newCable.Width / newCable.WireCount * 1.1f;
                (newPoint as OccFlatPoint).ToTypedRenderable().Height = newCable.Height * 1.75f;
				(newPoint as OccFlatPoint).OrientationOut = p.OrientationOut;
                (newPoint as OccFlatPoint).OrientationIn = p.OrientationIn;
            }
            else if (point is OccLabelFlat || point is OccTieFlat)
            {
                // Labels and ties are kept rather than copied. Removing their relation to the old
                // cable stops the delete from taking them along, and Undo puts the relation back.
                _organizer.RemoveOccRelations(_oldFlatCable, point);
                _notDeletedOcc.Add(point);
            }
            else if (point is OccFlatSuperPin)
            {
                // A super pin is not copied. The existing pin is only related to the new cable, so
                // its connections stay in place.
                newCable.AddControlPointRelationOnly(point);
            }

            newCable.AddControlPoint(_branchInfos.Peek().First, precedingPt, newPoint as IFlatPoint, GetBranchWidth(_branchInfos.Peek().First), newCable.Height, true);
            newPoint.UpdateColorRadius(true);

            return newPoint;
        }

        private OccFlatPoint CopyFlatPoint(OccFlatPoint ofp)
        {
            var newCable = (_newFlatCable.Occurrence as OccFlatCable);
            // The point marker is drawn 1.1 times the branch width and 1.75 times the cable
            // height, so it stands out around the path.
            var newPoint = OccFlatPoint.CreateFlatPointOcc(Designer, ofp.Translation, GetBranchWidth(_branchInfos.Peek().First) * 1.1f, newCable.Height * 1.75f, ParentRenderable);
            newPoint.PointType = ofp.PointType;
            newPoint.Center = ofp.Center;
            newPoint.Translation = ofp.Translation;
            newPoint.Rotation = ofp.Rotation;
            newPoint.ToTypedRenderable().Width = GetBranchWidth(_branchInfos.Peek().First) * 1.1f;
            newPoint.ToTypedRenderable().Height = newCable.Height * 1.75f;
            _newFlatCable.ControlPoints.Add(newPoint.GetStructure());
            return newPoint;
        }

        /// <summary>
        /// When a branch is closed, make all updates from the branch culmination to the preceding
        /// </summary>
        private void FinishBranch()
        {
            if (_branchInfos.Count <= 1)//at least leave one branch!
            {
                return;
            }

            var currentBranch = _branchInfos.Pop().First;
            // If the parent ends on the same wire index as the branch just closed, the parent has
            // no wires left to route, so it is closed too. This repeats up the stack but never
            // pops the root.
            if (_branchInfos.Peek().First.Last == currentBranch.Last)
            {
                FinishBranch();
            }
        }

        /// <summary>
        /// Creates a dictionary from all old connection instances. The key is the new wire, the value is the
        /// endpoint pair of the corresponding old wire.
        /// </summary>
        /// <param name="currentWireConnection">The dictionary of the connection of the old cable</param>
        /// <param name="newCable">The new cable to retrieve the connections for</param>
        /// <returns></returns>
        protected Dictionary<IOccWire, Pair<IOccPin, IOccPin>> WiresToBeConnectedFromOldConnection(Dictionary<IOccWire, Pair<IOccPin, IOccPin>> currentWireConnection, OccFlatCable newCable)
        {
            var wiresToBeConnected = new Dictionary<IOccWire, Pair<IOccPin, IOccPin>>();
            foreach (var wireDictItem in currentWireConnection)
            {
                // Wires are matched by name. An old wire with no same-named wire on the new part
                // is not reconnected.
                var currentWire = newCable.Wires.Find(w => w.Name.Equals(wireDictItem.Key.Name));
                if (currentWire != null)
                {
                    wiresToBeConnected.Add(currentWire, wireDictItem.Value);
                }
            }

            return wiresToBeConnected;
        }

        private void BrowseGuidVer()
        {
            // The browser opens only when no part is given and browsing is allowed. If nothing is
            // picked, PartGuidVer stays empty.
            if (PartGuidVer.isEmpty() && BrowseForPart)
            {
                var categoryTypes = GetCategoryTypes();
                var selectedGenericPart = LibrarySystem.PartBrowser.GetPart(categoryTypes.ToQueryFilter(), null, null, true, false, StudioSettings.Instance.HideObsoletePart);
                // Focus is handed back to the view after the browser dialog closes.
                _organizer.CurrentView.Focus();
                if (selectedGenericPart != null)
                {
                    PartGuidVer = selectedGenericPart.GuidVer;
                }
            }
        }

        /// <summary>
        /// Gets the category types offered when browsing for the new part.
        /// </summary>
        /// <returns></returns>
        public CategoryType[] GetCategoryTypes()
        {
            return new[] { CategoryType.FlatCable };
        }

        /// <summary>
        /// it will check if part is replaceable or not.
        /// </summary>
        /// <param name="oldOccurrence">occurence where part need to be replaced</param>
        /// <param name="newPart">new part which will replace in occurrence</param>
        /// <returns></returns>
        public bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            return ((oldOccurrence.Type == OCC_TYPE.wFLATCABLE));
        }

        #endregion Methods
    }
}
