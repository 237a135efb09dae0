/*
 * Places ribbon (flat) cables in the designer from either a library ribbon cable part or a rapid
 * prototype definition. Both public overloads funnel into the branch-list internal method; the
 * two-pin form first wraps its pins and control points into a single branch. The branch path
 * validates the inputs, resolves the flat cable entity from the designer's library pool, and runs
 * one placement command. It then returns the created occurrence as an API object. Validation
 * checks pin and control-point uniqueness, then replays the branch list as a tree to confirm every
 * wire ends in exactly one terminated branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures.RapidPrototypes;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.API.DataStructures;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;

namespace QUADATO.Harness.API.Projects.Documents
{
	/// <summary>
	/// Encapsulates a functionality of a HarnessDesigner.
	/// This provider manages a project designer work.
	/// </summary>
	public abstract partial class Designer : GraphicDocument
	{
		#region API Methods

		/// <summary>
		/// Simple case of a single branch between two ribbon pins; the cast yields null if the
		/// created occurrence does not implement IOccRibbonCable.
		/// </summary>
		public IOccRibbonCable PlaceRibbonCable(LibRibbonCable libRibbonCable, IOccRibbonPin ribbonPin1, IOccRibbonPin ribbonPin2,
                                                List<PlacePosition> ribbonCableControlPoints, List<Connection> connections, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            return PlaceRibbonCableInternal(libRibbonCable, ribbonPin1, ribbonPin2, ribbonCableControlPoints, connections, linkType) as IOccRibbonCable;
        }

        /// <summary>
        /// Branched case, where the caller supplies the full ordered branch list whose structure is
        /// checked by ValidateRibbonCableArguments.
        /// </summary>
        public IOccRibbonCable PlaceRibbonCable(LibRibbonCable libRibbonCable, List<RibbonCableInputBranchInfo> branches,
                                                List<Connection> connections, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            return PlaceRibbonCableInternal(libRibbonCable, branches, connections, linkType) as IOccRibbonCable;
        }

        /// <summary>
        /// Either libRibbonCable or definition must be given; when both are, the wire count comes
        /// from the library part, while the branch overload resolves the cable from the definition.
        /// </summary>
        internal IRibbonCable PlaceRibbonCableInternal(LibRibbonCable libRibbonCable, IOccRibbonPin ribbonPin1, IOccRibbonPin ribbonPin2, List<PlacePosition> 
                                                       ribbonCableControlPoints, List<Connection> connections, ApiLinkType linkType = 
                                                       ApiLinkType.Mandatory, RapidRibbonCableDefinition definition = null)
        {
            FlexDesigner fd = null;

            try
            {
                if (libRibbonCable == null && definition == null)
                {
                    throw new ArgumentException("Rapid part definition and library part definition cannot be both null.");
                }

                // One branch starting at wire index 0 covering all wires, so it passes the
                // structure check as a single terminated root branch when ribbonPin2 is given.
                var branches = new List<RibbonCableInputBranchInfo>()
                {
                    new RibbonCableInputBranchInfo(ribbonPin1, ribbonPin2, ribbonCableControlPoints, (int)(libRibbonCable?.NumberOfWires.Value ?? definition?.NumberOfWires), 0)
                };

                return PlaceRibbonCableInternal(libRibbonCable, branches, connections, linkType, definition);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
            finally
            {
                HpdAccessEnd(fd);
            }
        }

        /// <summary>
        /// Any failure, including validation errors, is passed through ExceptionResolver so callers
        /// receive the API's exception types.
        /// </summary>
        internal IRibbonCable PlaceRibbonCableInternal(LibRibbonCable libRibbonCable, List<RibbonCableInputBranchInfo> branches, List<Connection> connections, ApiLinkType 
                                                       linkType = ApiLinkType.Mandatory, RapidRibbonCableDefinition definition = null)
        {
            FlexDesigner fd = null;

            try
            {
                // Validation runs before PrepareDesigner, so invalid input is rejected before the
                // designer is touched.
                ValidateRibbonCableArguments(branches, connections);

                fd = PrepareDesigner();
                FlatCable flatCable;

                // A rapid definition takes precedence over the library part when both are
                // supplied.
                if (definition != null)
                {
                    RPFlatCableDefinition flatCableDefinition = definition.GetHpDDefinition();
                    flatCable = fd.FlexLibraryPool.GetEntityRPFlatCable(flatCableDefinition) as FlatCable;
                }
                else
                {
                    // Looks the part up by its GUID and version; a non-FlatCable entity also ends
                    // up as null.
                    flatCable = fd.FlexLibraryPool.GetEntity(new GUIDVer(libRibbonCable.GuidVer.GUID, libRibbonCable.GuidVer.Version)) as FlatCable;
                }

                // Covers both lookup paths: a missing library entry or a rapid definition that did
                // not yield a FlatCable.
                if (flatCable == null)
                {
                    throw new ArgumentException("Ribbon cable was not found in project library.");
                }

                // The cable's overall ends are the first branch's start and the last branch's end;
                // either is null if the lookup does not return an OccFlatSuperPin.
                var startSuperPin = GetOccurrenceById(branches.FirstOrDefault().StartingPoint) as OccFlatSuperPin; 
                var endSuperPin = GetOccurrenceById(branches.LastOrDefault().EndPoint) as OccFlatSuperPin; 

                // Connections are listed by wire position; CheckRibbonCableWireStructureValidity
                // maps them onto branches by skipping to each branch's first wire index.
                var listOfPairs = CreateHarnessConnections(connections);

                var cmd = new CmdD3DPlaceRpFlatCableWithCPsDynamic(fd, flatCable, startSuperPin, endSuperPin,
                                                                   GetHpdBranchesInfo(branches), (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType, flatCable.GUID, listOfPairs);
                RunCommand(cmd);

                // The command exposes the created core occurrence, which OccFactory wraps into its
                // API counterpart.
                return OccFactory.GetApiOccurrence(cmd.CreatedOccurrence) as IRibbonCable;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
            finally
            {
                HpdAccessEnd(fd);
            }
        }

        /// <summary>
        /// Checks are ordered from cheap per-element checks to the recursive structure check; each
        /// failure throws instead of returning a flag.
        /// </summary>
        private void ValidateRibbonCableArguments(List<RibbonCableInputBranchInfo> branches,
                                                  List<Connection> connections)
        {
            // Null start and end points are dropped, so branches that split or end at control
            // points contribute no pins here.
            var pins = branches.Select(b => b.EndPoint).WhereNotNull().Concat(branches.Select(b => b.StartingPoint).WhereNotNull()).ToList();
            var controlPoints = branches.SelectMany(b => b.BranchControlPoints).ToList(); 
            controlPoints = controlPoints.WhereNotNull().ToList();

            // A pin that already has wires attached cannot host another cable.
            if (pins.Any(rp => rp.GetConnectedWires().Any()))
            {
                throw new ConnectionException("One of the ribbon pins passed as argument is already used to connect another cable.");
            }
            if (pins.Select(rp => rp.ID).Distinct().Count() != pins.Count)
            {
                throw new ConnectionException("All ribbon pins passed as argument have to be distinct.");
            }
            // Positions are compared by their string form, so two positions that print the same
            // count as duplicates; null positions are ignored on both sides.
            if (controlPoints.Select(rcp => rcp.Position?.ToString()).WhereNotNull().Distinct().Count() != controlPoints.Select(rcp => rcp.Position).WhereNotNull().Count())
            {
                throw new ArgumentException("Each position of a control point can only be used once.");
            }
            // Only control points that reference an inline pin occurrence are counted; duplicates
            // by ID reject the input.
            if (controlPoints.Where(rccp => rccp.Occurrence != null).Select(rccp => rccp.Occurrence.ID).Distinct().Count() != controlPoints.Count(rccp => rccp.Occurrence != null))
            {
                throw new ArgumentException("Each inline ribbon pin control point can only be used once.");
            }
            // The first branch is the main branch and needs somewhere to go beyond its start pin.
            if (!branches.First().BranchControlPoints.Any() && branches.First().EndPoint == null)
            {
                throw new ArgumentException("Main branch cannot contain start pin only - at least one middle control point or an end point has to be defined.");
            }
            if (branches.Any(b => b.StartingPoint == null && b.EndPoint == null && !b.BranchControlPoints.Any()))
            {
                throw new ArgumentException("Each branch has to contain at least one point.");
            }
            // A branch without an end point ends at its last control point, where it splits, and
            // that split cannot sit on an inline pin.
            if (branches.Where(b => b.EndPoint == null).Any( b => b.BranchControlPoints.Last().Occurrence != null))
            {
                throw new ArgumentException("Some branch has defined split point on an inline ribbon pin.");
            }
            // Compares each branch with the next in list order; identical wire ranges mean the
            // second adds nothing a longer first branch couldn't express.
            if (branches.Take(branches.Count - 1).Any(b => HaveEqualWires(b, branches[branches.IndexOf(b) + 1])))
            {
                throw new ArgumentException("Some branch has same wire parameters as its predecessor. It is possible to merge these branches to a branch with more control points.");
            }
            if (!CheckRibbonCableWireStructureValidity(branches, connections))
            {
                throw new ArgumentException("Structure of provided splitting of ribbon cable is invalid - some wires are not included in a branch." );
            }
        }

        /// <summary>
        /// Compares the nullable wire fields directly, so two nulls also count as equal.
        /// </summary>
        private bool HaveEqualWires(RibbonCableInputBranchInfo branch1, RibbonCableInputBranchInfo branch2)
        {
            return branch1.FirstWireIndex == branch2.FirstWireIndex && branch2.WireCount == branch1.WireCount;
        }

        /// <summary>
        /// Treats the list as a depth-first pre-order tree. A branch's sub-branches follow it and
        /// share its first wire index for the first child. The queue holds branches not yet visited
        /// and the stack holds the open path from the root.
        /// </summary>
        private bool CheckRibbonCableWireStructureValidity(List<RibbonCableInputBranchInfo> branches, List<Connection> connections)
        {
            // The main branch's wire count is the total the leaves must add up to.
            var wireCount = (int)branches.First().WireCount.Value;

            var connectedWiresTotal = 0;

            var branchQueue = new Queue<RibbonCableInputBranchInfo>(branches);
            var branchStack = new Stack<RibbonCableInputBranchInfo>();

            // Returns how many wires the branch on top of the stack covers. connectedWiresTotal is
            // shared across recursion and counts wires already closed by leaves, so the next
            // branch must start there.
            int ProcessBranch()
            {
                if (!branchStack.Any())
                {
                    throw new ArgumentException("Structure of provided splitting of ribbon cable is invalid - some wires are not included in a branch.");
                }

                var currentBranch = branchStack.Peek();

                // Example: after a leaf covering wires 0–3, total is 4, so the next branch must
                // have FirstWireIndex 4.
                if ((int) currentBranch.FirstWireIndex.Value != connectedWiresTotal)
                {
                    throw new ArgumentException("Structure of provided splitting of ribbon cable is invalid - some branch does not have enough wires or some first wire index is wrong.");
                }

                var parentWireCount = (int)currentBranch.WireCount.Value;
                int connectedWires = 0;

                // A branch with an end point is a leaf; it is popped, checked, and its wires are
                // added to the running total.
                if (currentBranch.EndPoint != null)
                {
                    var finishedBranch = branchStack.Pop();
                    // A following branch starting at the same wire index would be this leaf's
                    // child, which a terminated branch cannot have.
                    if (branchQueue.Any() && finishedBranch.FirstWireIndex == branchQueue.Peek().FirstWireIndex)
                    {
                        throw new ArgumentException("Structure of provided splitting of ribbon cable is invalid - some intermediate branch has defined endpoint. A branch with an endpoint cannot have any subbranches.");
                    }

                    var firstWire = (int)currentBranch.FirstWireIndex.Value;
                    // Selects the connections for this leaf's wire range, e.g. first wire 4 and
                    // count 6 gives connections 4 to 9.
                    var affectedWires = connections.Skip(firstWire).Take(parentWireCount).ToList();

                    // Only a Pin2 known not to be under the end point is flagged; a null Pin2
                    // yields null, not false, and passes.
                    var wiresInWrongBranch = affectedWires.Where(c => (c.Pin2 as BaseOccurrence)?.IsChildOf(currentBranch.EndPoint as BaseOccurrence) == false).ToList();

                    if (wiresInWrongBranch.Any())
                    {
                        throw new ArgumentException($"Connection problem - some connection(s) have defined pin which is in different branch than respective wire. Check connection on position {connections.IndexOf(wiresInWrongBranch.First())}");
                    }

                    // Advancing the shared total here lets the next sibling's start index be
                    // checked against it.
                    connectedWiresTotal += (int)currentBranch.WireCount.Value;

                    return (int)currentBranch.WireCount.Value;
                }

                // A splitting branch pulls children from the queue until their wire counts fill
                // its own count.
                while (connectedWires < parentWireCount)
                {
                    if (!branchQueue.Any())
                    {
                        throw new ArgumentException("Structure of provided splitting of ribbon cable is invalid - not enough branches was defined.");
                    }

                    branchStack.Push(branchQueue.Dequeue());

                    // If the next queued branch starts later, it cannot be a child of the one just
                    // pushed, so that branch must be a leaf and needs an end point.
                    if (!branchQueue.Any() || (int)branchStack.Peek().FirstWireIndex.Value < (int)branchQueue.Peek().FirstWireIndex.Value)
                    {
                        if (branchStack.Peek().EndPoint == null)
                        {
                            throw new ArgumentException("Structure of provided splitting of ribbon cable is invalid - some branch is not finished with a connector pin.");
                        }
                    }

                    // Recursion handles the pushed child, which pops itself before returning.
                    var processResult = ProcessBranch();
                    connectedWires += processResult;

                    if (connectedWires > parentWireCount)
                    {
                        throw new ArgumentException("Structure of provided splitting of ribbon cable is invalid - some branch has too many wires.");
                    }
                }
                
                // Closes this splitting branch once its children exactly fill its wire count.
                branchStack.Pop();
                return connectedWires;
            }

            // Example: main branch (first 0, count 10, no end point), A (0, 4, end), B (4, 6,
            // end). A returns 4 and B returns 6, so the main branch returns 10, which matches the
            // wire count.
            branchStack.Push(branchQueue.Dequeue());
            connectedWiresTotal = ProcessBranch();

            // Anything still on the stack or in the queue means branches were left unconsumed.
            if (branchStack.Any() || branchQueue.Any())
            {
                throw new ArgumentException("Structure of provided splitting of ribbon cable is invalid - you have defined too many branches.");
            }

            // After the root returns, its covered wire count must equal the main branch's declared
            // wire count.
            return connectedWiresTotal == wireCount;
        }

        #endregion
    }
}
