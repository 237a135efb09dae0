/*
 * Places a flat cable along several branches, each given as a TemporaryBranchInfo with its own
 * wire range, start, middle and end points. ComposeFlatCable adds the cable, registers every
 * branch endpoint with it, and replays the branches in list order through a
 * CmdD3DFlatCableConstructor as simulated clicks. Points become split points where a later branch
 * follows a last flat point whose fold type is not None. Wires are then tied to the constructor's
 * points and connected to pins from the pin-pair list. Unlike the parent, this class does not
 * require the endpoints to be flat super pins.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceRpFlatCableWithCPsDynamic : CmdD3DPlaceRpFlatCableDynamic
    {
        private readonly List<TemporaryBranchInfo> _branchesData;

        public CmdD3DPlaceRpFlatCableWithCPsDynamic(FlexDesigner org, FlatCable flatCable,
            ControlPointReference sourcePoint, ControlPointReference targetPoint, List<TemporaryBranchInfo> branchData, LinkType mandatory, string getName, List<Pair<IOccPin, IOccPin>> connections) : base(org, flatCable, sourcePoint, targetPoint, mandatory, getName, connections)
        {
            // A copy of the list, so later changes to the caller's list do not alter the branches
            // used; the entries themselves are shared.
            _branchesData = branchData.ToList();
        }

        protected override SortedOccurrences CreateOccurrences()
        {
            // There is no flat super pin check here; the endpoints come from the branch data.
            if (!(CreateOccurrenceFromLibrary() is SortedOccsFlatCable self))
                return null;

            if (_cableLine != null)
            {
                MatchWiresNamesWithP8(self);
                self.Occurrence.Name = _data.OccName;
            }

            ComposeFlatCable(self);
            return self;
        }

        private void ComposeFlatCable(SortedOccsFlatCable sortedFlatCable)
        {
            // 1. Add flat cable into workspace
            var occFlatCable = sortedFlatCable.Occurrence as OccFlatCable;
            Designer.AddOccurrence(occFlatCable);

            // 2. Finalize the asssembly of the cable based on existing wires
            RelationsContructor.SetupFlatCable(Designer, sortedFlatCable, true);

            // Reset before the constructor is created and the branch clicks are replayed.
            sortedFlatCable.ControlPoints = new List<SortedOccurrences>();

            var cmdForConstructor = new CmdD3DFlatCableConstructor(Designer, sortedFlatCable);

            // 5. Create root and build renderable of the 3D flat cable object
            occFlatCable.CreateRoot(ParentRenderable);
            occFlatCable.CreateRenderable();

            // Registers the non-null start and end points of every branch with the cable; entries
            // that have neither are skipped.
            foreach (TemporaryBranchInfo branchesDatum in _branchesData.Where(bd => bd.EndPoint != null || bd.StartPoint != null))
            {
                if (branchesDatum.EndPoint != null)
                    occFlatCable.AddControlPointRelationOnly(branchesDatum.EndPoint);
                if (branchesDatum.StartPoint != null)
                    occFlatCable.AddControlPointRelationOnly(branchesDatum.StartPoint);
            }

            // Branches must be composed before CreateNodeRelations, which reads the constructor's
            // start point and each wire's ending pin.
            ComposeCableBranches(_branchesData, cmdForConstructor);

            CreateNodeRelations(occFlatCable.Wires.Cast<BaseOccurrence>(), cmdForConstructor);

            if (_connections == null)
                _wiresToBeConnected = _currectWireConnection == null ? WiresToBeConnectedFromP8(sortedFlatCable) : WiresToBeConnectedFromOldConnection(_currectWireConnection, occFlatCable);
            else
            {
                _wiresToBeConnected = WiresToBeConnectedFromApi(occFlatCable);
            }

            var cmdForConnections = new CmdD3DPlaceFlatCable(Designer);
            cmdForConnections.ConnectAssignedWires(_wiresToBeConnected);
        }

        private void ComposeCableBranches(List<TemporaryBranchInfo> branchesData, CmdD3DFlatCableConstructor cmd)
        {
            // Set when a later branch has just been started and attached to the previous point;
            // the next click passes true to the constructor and then clears it.
            bool branchStarted = false;
            foreach (TemporaryBranchInfo branchesDatum in branchesData)
            {
                int from = branchesDatum.FirstWireIndex;
                int numberOfWires = branchesDatum.WireCount;
                // A branch opens its own constructor branch if it is first or if the last flat
                // point has FoldType.None; otherwise a split point is made for it instead.
                // Example: for branches covering wires from 0 (count 6) and then from 2 (count 2),
                // the first always calls StartNewBranch(0, 6), while the second calls
                // StartNewBranch(2, 2) only when the last point's type is None.
                bool isMandatory = branchesData.IndexOf(branchesDatum) == 0 || cmd.GetLastFlatPoint(0).PointType == FoldType.None;
                if (isMandatory)
                {
                    cmd.StartNewBranch(from, numberOfWires);
                    // Every branch after the first is attached to the last flat point reached by
                    // the previous branch.
                    if (branchesData.IndexOf(branchesDatum) > 0)
                    {
                        cmd.AssignBranchInfo(cmd.GetLastFlatPoint(0) as OccFlatPoint, cmd.GetCurrentBranch());
                        branchStarted = true;
                    }
                }
                OccControlPoint startPoint = branchesDatum.StartPoint;
                if (startPoint != null)
                    cmd.HandleMouseClick(startPoint, Point3.Invalid);

                var middlePoints = branchesDatum.MiddleControlPoints;
                // A last point of type None counts as a split already done, so this branch makes
                // no extra split.
                bool alreadySplitPoint = cmd.GetLastFlatPoint(0).PointType == FoldType.None;
                foreach (ControlPointPositionInfo controlPointPositionInfo in middlePoints)
                {
                    Point3 position = controlPointPositionInfo.Position;
                    // An invalid position means the entry refers to a ribbon pin rather than a
                    // free point.
                    if (position.IsValid())
                    {
                        if (!branchStarted)
                            cmd.HandleMouseClick(null, position);
                        else
                        {
                            cmd.HandleMouseClick(null, position, true);
                            branchStarted = false;
                        }

                        // A later branch that opened no branch of its own turns its first placed
                        // point into a split point for its wire range, and does so only once.
                        if (branchesData.IndexOf(branchesDatum) > 0 && !isMandatory && !alreadySplitPoint)
                        {
                            cmd.TransformToSplitPointFull(from, numberOfWires);
                            alreadySplitPoint = true;
                        }
                    }
                    else
                    { 
                        OccControlPoint ribbonPin = controlPointPositionInfo.RibbonPin;
                        if (ribbonPin != null)
                        {
                            if (branchesData.IndexOf(branchesDatum) > 0 && !isMandatory && !alreadySplitPoint)
                            {
                                //create temporary middle point
                                cmd.HandleMouseClick(null, ribbonPin.Translation.ToPoint3(), branchStarted);
                                branchStarted = false;
                                cmd.TransformToSplitPointFull(from, numberOfWires);
                                alreadySplitPoint = true;
                                // The temporary point exists only to carry the split; it is
                                // removed once TransformToSplitPointFull has run.
                                cmd.DestroyLastPoint(ribbonPin);
                            }
                            else
                            {
                                cmd.HandleMouseClick(ribbonPin, Point3.Invalid, branchStarted);
                                branchStarted = false;
                            }
                        }
                    }
                }

                OccControlPoint endPoint = branchesDatum.EndPoint;

                if (endPoint != null)
                {
                    // If this branch still needs a split, the end is first placed as a free point
                    // at the end control point's position (and split when the branch flag is
                    // clear), then swapped for the end connector.
                    if (branchesData.IndexOf(branchesDatum) > 0 && !isMandatory && !alreadySplitPoint)
                    {
                        if (!branchStarted)
                        { 
                            cmd.HandleMouseClick(null, endPoint.Translation.ToPoint3());
                            cmd.TransformToSplitPointFull(from, numberOfWires);
                        }
                        else
                        {
                            cmd.HandleMouseClick(null, endPoint.Translation.ToPoint3(), true);
                        }

                        cmd.ReplaceLastPointWithEndConnector(endPoint);
                    }
                    else
                        cmd.HandleMouseClick(endPoint, Point3.Invalid, branchStarted);
                    // Cleared after every end point, so the flag does not carry into the next
                    // branch.
                    branchStarted = false;
                }
            }
        }
    }
}
