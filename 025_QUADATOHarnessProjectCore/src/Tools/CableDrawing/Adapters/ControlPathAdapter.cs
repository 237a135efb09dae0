using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
	//for copying controlpaths and controlpath data in 3d
	public class ControlPathAdapter : BaseAdapter
	{
		/// <summary>
		/// Method for relation between CPath and CPoint in 2d
		/// </summary>
		/// <param name="cPath"></param>
		/// <param name="cPoint"></param>
		/// <param name="idx"></param>
		/// <returns></returns>
		public bool CpathCreateCpointRelation(OccCControlPath cPath, OccCPoint cPoint, int idx)
		{
			if (cPath != null && cPoint != null && cPath.ParentOrganizer != null && cPath.ParentOrganizer == cPoint.ParentOrganizer)
			{
				// Ties and labels are marked as slaved occurrences when related to the path.
				bool isSlavedOcc = cPoint is OccCTie || cPoint is OccCLabel;
				// The relation index sets the point's position in the path.
				cPath.ParentOrganizer.AddOccOccRelation(cPath, cPoint, RelationType.CPathContent, idx, GetRelationActions(RelationType.CPathContent), isSlavedOcc);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Method for adding control point relations to control path in 2D.
		/// </summary>
		/// <param name="ControlPath"></param>
		/// <param name="organizer2d"></param>
		public void AddControlPointRelations(OccCControlPath ControlPath, FlexCableDrawing organizer2d)
		{
			List<OccCControlPath> parentCpaths = ControlPath.GetParentCpaths().ToList();

			for (int parentCpIndex = 0; parentCpIndex < parentCpaths.Count; parentCpIndex++)
			{
				List<OccCPoint> parentPathPoints = parentCpaths[parentCpIndex].GetPathControlPoints();
				List<OccCPoint> tmpCPoints = ControlPath.GetPathControlPoints();
				int idxOfStartPointFromParentInCurrentCPath = tmpCPoints.IndexOf(parentPathPoints[0]);
				int idxOfEndPointFromParentInCurrentCPath = tmpCPoints.IndexOf(parentPathPoints[parentPathPoints.Count - 1]);
				// Reverses the parent's points so that parentPathPoints[0] is the end already in
				// this path and the rest follow in this path's direction. This happens when the
				// parent's end sits before its start here, or when its start is absent. If neither
				// end is found, IndexOf below yields -1 and insertion starts at 0.
				if (idxOfStartPointFromParentInCurrentCPath > idxOfEndPointFromParentInCurrentCPath &&
					idxOfEndPointFromParentInCurrentCPath >= 0) //parentCpaths can be reversed
				{
					parentPathPoints.Reverse();
				}
				else if (idxOfStartPointFromParentInCurrentCPath < 0)
				{
					parentPathPoints.Reverse();
				}
				// The shared point is already present, so insertion begins right after it. The
				// loop starts at 1 so that point is not added twice.
				int insertIndex = tmpCPoints.IndexOf(parentPathPoints[0]) + 1;
				for (int cpIndex = 1; cpIndex < parentPathPoints.Count; cpIndex++)
				{
					ControlPath.InsertControlPoint(parentPathPoints[cpIndex], insertIndex);
					insertIndex++;
				}
			}

            //insert leading part end node
            List<OccCPoint> currentCpoints = ControlPath.GetPathControlPoints();
			// Counts the leading parts inserted so far, so later positions from the unchanged list
			// can be shifted.
			int insertedCpIndex = 0;
            for (int cpIndex = 0; cpIndex < currentCpoints.Count - 1; cpIndex++)
            {
                if (currentCpoints[cpIndex] is OccCLeadingPartEndNode && currentCpoints[cpIndex + 1] is OccCLeadingPartEndNode)
                {
					//find the leadingPart (must have it because only 2 LPs are on the same point in one CPath)
                    OccCLeadingPartEndNode lpEndNodeIn1 = currentCpoints[cpIndex] as OccCLeadingPartEndNode;
                    OccCLeadingPartEndNode lpEndNodeIn2 = currentCpoints[cpIndex + 1] as OccCLeadingPartEndNode;

                    // A leading part is inserted only between two end nodes of the same leading
                    // part, never between end nodes of different parts.
                    if (lpEndNodeIn1.LeadingPart != null && lpEndNodeIn1.LeadingPart == lpEndNodeIn2.LeadingPart)
                    {
                        // currentCpoints is read before any insertion, and each insert shifts
                        // later points by one. insertedCpIndex adds that shift. Example: pairs at
                        // 2-3 and 5-6 insert at 3, then at 6 + 1 = 7.
                        ControlPath.InsertControlPoint(lpEndNodeIn1.LeadingPart, cpIndex + 1 + insertedCpIndex);
						insertedCpIndex++;
                    }
                }
            }
        }

		/// <summary>
		/// Traverse control path looking for gaps in controlpoints
		/// </summary>
		/// <param name="controlPath"></param>
		/// <param name="organizer2D"></param>
		/// <param name="designer3D"></param>
		public virtual void ControlPathTraverseParents(OccCControlPath controlPath, FlexCableDrawing organizer2D, FlexDesigner designer3D)
		{
			List<OccCPoint> controlPath2DPoints = controlPath.GetPathControlPoints(); // control path points
			// Pairs are matched by 3D IDs in either order, because a visible part can be stored
			// reversed relative to this path.
			List<Tuple<string, string>> visibleParts = (designer3D.GetOccurrenceByID(controlPath.IDW) as OccControlPath).VisiblePartsIDs.ToList(); // visible parts of the control path

			OccurrenceIDComparer comparer = new OccurrenceIDComparer();

			// Iterates through each pair of control points in the control path
			for (int i = 0; i < controlPath2DPoints.Count - 1; i++)
			{
				// Gets the IDs of the current and next control points
				string currPointIDW = controlPath2DPoints[i].IDW;
				string nextPointIDW = controlPath2DPoints[i + 1].IDW;

				// Check if the pair is a visible part
				if (!visibleParts.Any(visiblePart => (visiblePart.Item1 == currPointIDW && visiblePart.Item2 == nextPointIDW)
				|| (visiblePart.Item2 == currPointIDW && visiblePart.Item1 == nextPointIDW)))
				{
					// Gets the points before and after the current pair
					List<OccCPoint> startPoints = (i > 0) ? controlPath2DPoints.GetRange(0, i) : new List<OccCPoint>();
					// Inside the loop i is always below Count - 1, so endPoints runs from the next
					// point to the last one.
					List<OccCPoint> endPoints = (i < controlPath2DPoints.Count - 1) ? controlPath2DPoints.GetRange(i + 1, controlPath2DPoints.Count - i - 1) : new List<OccCPoint>();

					// endPoints always holds at least the next point, so this search runs for
					// every pair that is not listed as a visible part.
					if (endPoints.Count != 0)
					{
						// Finds a path in 3D space between the current pair and the points before and after it
						List<OccCPoint> foundPath = FindPathIn3D(controlPath, controlPath2DPoints[i], startPoints, endPoints, organizer2D, designer3D);
						if (foundPath.Count > 0)
						{
							// Gets the index of the current pair in the control path
							int insertStartIndex = controlPath.GetPathControlPoints().IndexOf(controlPath2DPoints[i], comparer);

							// Insterts the points of the found path to the control path
							for (int insertIndex = 1; insertIndex < foundPath.Count - 1; insertIndex++)
							{
								controlPath.InsertControlPoint(foundPath[insertIndex], insertStartIndex + insertIndex);
							}
						}
					}
				}
			}

			//insert leading part end node
			List<OccCPoint> currentCpoints = controlPath.GetPathControlPoints();
			int insertedCpIndex = 0;
			for (int cpIndex = 0; cpIndex < currentCpoints.Count - 1; cpIndex++)
			{
				if (currentCpoints[cpIndex] is OccCLeadingPartEndNode && currentCpoints[cpIndex + 1] is OccCLeadingPartEndNode)
				{
					//find the leadingPart (must have it because only 2 LPs are on the same point in one CPath)
					OccCLeadingPartEndNode lpEndNodeIn1 = currentCpoints[cpIndex] as OccCLeadingPartEndNode;
					OccCLeadingPartEndNode lpEndNodeIn2 = currentCpoints[cpIndex + 1] as OccCLeadingPartEndNode;

					if (lpEndNodeIn1.LeadingPart != null && lpEndNodeIn1.LeadingPart == lpEndNodeIn2.LeadingPart)
					{
						controlPath.InsertControlPoint(lpEndNodeIn1.LeadingPart, cpIndex + 1 + insertedCpIndex);
						insertedCpIndex++;
					}
				}
			}
		}

		/// <summary>
		/// Method that checks if cpoint are in one control path than it propagates itself to child
		/// that doesn't have that control point
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="child"></param>
		/// <param name="comparer"></param>
		/// <returns></returns>
		public virtual bool ControlPathPropagateItselfToChildren(OccCControlPath parent, OccCControlPath child, IEqualityComparer<BaseOccurrence> comparer)
		{
			List<OccCPoint> parentCpoints = parent.GetPathControlPoints();
			// A parent with two or fewer points has no inner points to give, so nothing can be
			// propagated.
			if (parentCpoints.Count <= 2)
			{
				return false;
			}
			List<OccCPoint> childCpoints = child.GetPathControlPoints();
			int startIndex = childCpoints.IndexOf(parentCpoints[0], comparer);
			int endIndex = childCpoints.IndexOf(parentCpoints[parentCpoints.Count - 1], comparer);
			//if control points are from the same control path add them
			if (startIndex >= 0 && endIndex >= 0 &&
				Math.Abs(startIndex - endIndex) < parentCpoints.Count - 1)
			{
				//sort the indexes to find the direction of the points in the child ControlPath
				if (endIndex < startIndex)
				{
					parentCpoints.Reverse();
				}
				int insertIndex = Math.Min(startIndex, endIndex);
				bool add = false;
				for (int cpIndex = 1; cpIndex < parentCpoints.Count - 1; cpIndex++)
				{
					// Inner point k lands at lowerEnd + k, directly after the lower end and in
					// order.
					child.InsertControlPoint(parentCpoints[cpIndex], insertIndex + cpIndex);
					add = true;
				}
				return add;
			}
			return false;
		}

		/// <summary>
		/// Method for propagating control points from parent ControlPath to child Control path in 2D
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="child"></param>
		/// <param name="organizer2d"></param>
		/// <param name="designer3D"></param>
		public virtual bool ControlPathAddControlPoints(OccCControlPath parent, OccCControlPath child, FlexCableDrawing organizer2d, FlexDesigner designer3D)
		{
			if (parent == null || child == null || parent.ParentOrganizer == null || parent.ParentOrganizer != child.ParentOrganizer)
			{
				return false;
			}
			List<OccCPoint> childCpoints = child.GetPathControlPoints();
			List<OccCPoint> parentCpoints = parent.GetPathControlPoints();

			int startCpointIndex = childCpoints.IndexOf(parentCpoints[0]);
			int endCpointIndex = childCpoints.IndexOf(parentCpoints[parentCpoints.Count - 1]);
			//Check whether and or how the controlpaths should be propagated
			if (startCpointIndex < 0 && endCpointIndex < 0)
			{
				return false;
			}
			else if (startCpointIndex < 0)
			{
				// Only the parent's end is in the child. The search runs from the parent's start
				// (excluding its end) until it reaches any child point, and finds the route that
				// links the two.
				List<OccCPoint> foundPath = FindPath(parentCpoints[0], parentCpoints[parentCpoints.Count - 1], childCpoints, organizer2d, designer3D);
				if (foundPath.Count == 0)
				{
					return false;
				}
				// The search result begins at its start point, here the parent's first point. That
				// point is dropped and the rest reversed, so the list runs from the child point
				// toward the parent's start and can be put in front.
				if (foundPath[0] == parentCpoints[0])
				{
					foundPath.RemoveAt(0);
					foundPath.Reverse();
				}
				else
				{
					foundPath.RemoveAt(foundPath.Count - 1);
				}

				parentCpoints.InsertRange(0, foundPath);
			}
			else if (endCpointIndex < 0)
			{
				List<OccCPoint> foundPath = FindPath(parentCpoints[parentCpoints.Count - 1], parentCpoints[0], childCpoints, organizer2d, designer3D);
				if (foundPath.Count == 0)
				{
					return false;
				}
				// Mirror case: the result begins at the parent's last point. It is dropped,
				// keeping the route from the parent's end toward a child point for appending.
				if (foundPath[0] == parentCpoints[parentCpoints.Count - 1])
				{
					foundPath.RemoveAt(0);
				}
				else
				{
					foundPath.RemoveAt(foundPath.Count - 1);
					foundPath.Reverse();
				}

				parentCpoints.AddRange(foundPath);
			}
			// After extension, both ends of parentCpoints should be child points. The indexes are
			// read again, and the parent is reversed to match the child's direction.
			startCpointIndex = childCpoints.IndexOf(parentCpoints[0]);
			endCpointIndex = childCpoints.IndexOf(parentCpoints[parentCpoints.Count - 1]);
			if (startCpointIndex > endCpointIndex)
			{
				parentCpoints.Reverse();
			}
			int newInsertIndex = Math.Min(startCpointIndex, endCpointIndex) + 1;
			int insertFrom = 1;
			// When the lower end is the child's first point, insertion starts at the first parent
			// point not yet in the child, using that same number as the child position. If every
			// parent point is already present, FindIndex gives -1 and nothing is inserted.
			if (newInsertIndex == 1)
			{
				insertFrom = parentCpoints.FindIndex(Cpoint => childCpoints.IndexOf(Cpoint) < 0);
				newInsertIndex = insertFrom;
			}
			if (insertFrom >= 1)
			{
				for (int insertIndex = insertFrom; insertIndex < parentCpoints.Count - 1; insertIndex++)
				{
					// The position advances only when the child accepts the point, so a refused
					// point leaves no gap.
					if (child.InsertControlPoint(parentCpoints[insertIndex], newInsertIndex))
					{
						newInsertIndex++;
					}
				}
			}
			// Reports true only when the child ended up with more points than before propagation.
			return child.GetPathControlPoints().Count > childCpoints.Count;
		}

		/// <summary>
		/// Returns the neighbour control path that is attached to given controlPath via the given cPoint
		/// </summary>
		/// <param name="Cpath"></param>
		/// <param name="Cpoint"></param>
		/// <returns></returns>
		protected OccCControlPath GetNeighbourControlPath(OccCControlPath Cpath, OccCPoint Cpoint)
		{
			if (Cpath == null || Cpoint == null || Cpath.ParentOrganizer == null)
			{
				return null;
			}
			// Returns the first other path whose first or last point is Cpoint; points inside a
			// path do not count.
			List<OccCControlPath> neighbourControlPaths = Cpath.ParentOrganizer.GetOrganizerOccurrences().Where(Occ => Occ is OccCControlPath && Occ != Cpath).Cast<OccCControlPath>().ToList();
			if (neighbourControlPaths.Count > 0)
			{
				foreach (OccCControlPath possibleNeighbourControlPath in neighbourControlPaths)
				{
					List<OccCPoint> controlPoints = possibleNeighbourControlPath.GetPathControlPoints();
					if (controlPoints.Count > 0)
					{
						if (controlPoints[0] == Cpoint || controlPoints[controlPoints.Count - 1] == Cpoint)
						{
							return possibleNeighbourControlPath;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Returns control points for given path
		/// </summary>
		/// <param name="occ2D"></param>
		/// <param name="designer2D"></param>
		/// <param name="Designer3D"></param>
		/// <returns></returns>
		protected virtual List<string> GetControlPoints(BaseOccurrence occ2D, FlexCableDrawing designer2D, FlexDesigner Designer3D)
		{
			if (occ2D is ICableDrawingDerrivedOcc)
			{
				ICableDrawingDerrivedOcc occ3d = occ2D as ICableDrawingDerrivedOcc;
				OccControlPath OccCPath3D = Designer3D.GetOccurrenceByID(occ3d.IDW) as OccControlPath;
				if (OccCPath3D != null)
				{
					//make a new list of IDs taking all but non-oriented control points starting from OccCPath3D.GetAllControlPoints()
					return OccCPath3D.GetAllControlPoints().Where(id => Designer3D.GetOccurrenceByID(id)?.GetType() != typeof(OccNonOrientedControlPoint)).ToList();
				}
				return new List<string>();
			}
			return new List<string>();
		}

		protected virtual IEnumerable<OccCPoint> GetCp2dForCp3d(
			OccCControlPath cPath2d,
			List<string> cp3dIds,
			int cPointIndex,
			FlexCableDrawing designer2d,
			FlexDesigner designer3d,
			OccurrenceTracker occTracker,
			OccCCableUnit cableUnit)
		{
			var occ = designer3d.GetOccurrenceByID(cp3dIds[cPointIndex]);
			// A leading point of a clip is shown in 2D by the clip, so the clip's 2D occurrence is
			// returned.
			if (occ is OccPointLeadingPart pLp && pLp.LeadingPart is OccClip)
			{
				return Enumerable.Repeat(occTracker.GetAddedOccurrenceByIDW(pLp.LeadingPart.ID) as OccCPoint, 1);
			}
			else if (occ is OccPin pin)
			{
				var cPath3dID = cPath2d.IDW;
				var nodeWithCPath = pin.GetNodes().FirstOrDefault(node => node.GetControlPath()?.ID == cPath3dID);
				// A pin yields no 2D point when its node on this path carries a wire terminal, or
				// when the pin belongs to another cable unit.
				if (nodeWithCPath?.GetWireTerminal() != null)
				{
					return Enumerable.Empty<OccCPoint>();
				}
				else if (pin.GetParentCableUnit()?.ID != cableUnit.IDW)
				{
					return Enumerable.Empty<OccCPoint>();
				}
			}
			return Enumerable.Repeat(occTracker.GetAddedOccurrenceByIDW(cp3dIds[cPointIndex]) as OccCPoint, 1);
		}

		/// <summary>
		/// Method that find path between found occurrences
		/// </summary>
		/// <param name="StartPoint"></param>
		/// <param name="OtherPoint"></param>
		/// <param name="EndPoints"></param>
		/// <returns></returns>
		protected List<OccCPoint> FindPath(OccCPoint StartPoint, OccCPoint OtherPoint, List<OccCPoint> EndPoints, FlexCableDrawing organizer2d, FlexDesigner designer3D)
		{
			// If any of the input points is null, or the end points list is empty, return an empty list
			if (StartPoint == null || OtherPoint == null || EndPoints == null || EndPoints.Count < 1)
			{
				return new List<OccCPoint>();
			}

			// create a stack for depth-first search
			Stack<Tuple<OccCPoint, OccCPoint, List<OccCPoint>>> visitedNodes = new Stack<Tuple<OccCPoint, OccCPoint, List<OccCPoint>>>();

			// get the neighbours of the start point via control paths (NOT via cables)
			List<OccCPoint> neighbours1 = CableDrawingUtilities.CpointGetNeighbourPointsByTopBundles(StartPoint).ToList();

			// if no neighbours are found, return an empty list
			if (neighbours1 == null || neighbours1.Count == 0)
			{
				return new List<OccCPoint>();
			}

			// remove other start point from the list
			neighbours1 = neighbours1.Where(Cpoint => Cpoint.ID != OtherPoint.ID).ToList();

			// if no neighbours list is empty, return an empty list
			if (neighbours1 == null || neighbours1.Count < 1)
			{
				return new List<OccCPoint>();
			}

			// push the current starting point and the rest neighbours onto the stack
			visitedNodes.Push(new Tuple<OccCPoint, OccCPoint, List<OccCPoint>>(StartPoint, OtherPoint, neighbours1.ToList()));

			// peek the top value from the stack
			Tuple<OccCPoint, OccCPoint, List<OccCPoint>> stackItem = visitedNodes.Peek();

			/* In the while loop it searches along the control path until it finds a point that is "owned" by an occurrence (I Will call this Occurrence,
			 * even though there may also be intermediate points in the found list that are "owned" by an occurrence as well). 
			 * this point is in the 2d drawing, but the occurrence has no points attached there. That is why it will find gaps in the paths. */
			while (!EndPoints.Contains(stackItem.Item1) && visitedNodes.Count > 0) // while the end points are not found and the stack is not empty
			{
				if (stackItem.Item3.Count > 0) // if the top value has neighbouring points on a control path
				{
					//Iterate through neighbours
					List<OccCPoint> foundCPoints = CableDrawingUtilities.CpointGetNeighbourPointsByTopBundles(stackItem.Item3[0]).ToList();
					if (foundCPoints != null)
					{
						// Points already on the stack are skipped to avoid loops on the current
						// route. Points popped as dead ends can be reached again by another
						// branch.
						foundCPoints = foundCPoints.Where(cpoint => (cpoint.ID != stackItem.Item1.ID && cpoint.ID != OtherPoint.ID && !visitedNodes.Any(visitedNode => visitedNode.Item1.ID == cpoint.ID))).ToList();
						Tuple<OccCPoint, OccCPoint, List<OccCPoint>> pointTuple = new Tuple<OccCPoint, OccCPoint, List<OccCPoint>>(stackItem.Item3[0], stackItem.Item1, foundCPoints);

						//remove neighbour2d from parent's neighbourlist
						stackItem.Item3.RemoveAt(0);
						//then push it on the stack
						visitedNodes.Push(pointTuple);
					}
					else
					{
						stackItem.Item3.RemoveAt(0);
					}
				}
				else //if top value is a dead end (doesn't have neighbour points) then remove it from the stack
				{
					visitedNodes.Pop();
				}
				if (visitedNodes.Count > 0)
				{
					stackItem = visitedNodes.Peek();
				}
			}

			//if stack has found any control points than the track must be found
			if (visitedNodes.Count > 0)
			{
				List<OccCPoint> returnValue = new List<OccCPoint>();
				while (visitedNodes.Count > 0)
				{
					// Pops run from top to bottom, so inserting at 0 gives the order StartPoint to
					// end point.
					returnValue.Insert(0, visitedNodes.Pop().Item1);
				}
				return returnValue;
			}

			//else return an empty list
			return new List<OccCPoint>();
		}

		/// <summary>
		/// Method that finds a navigable path between two given cpoints in 3d space
		/// </summary>
		/// <param name="controlPath"></param>
		/// <param name="startPoint"></param>
		/// <param name="stopperPoints"></param>
		/// <param name="endPoints"></param>
		/// <param name="organizer2d"></param>
		/// <param name="designer3D"></param>
		/// <returns></returns>
		protected List<OccCPoint> FindPathIn3D(
			OccCControlPath controlPath,
			OccCPoint startPoint,
			IEnumerable<OccCPoint> stopperPoints,
			IEnumerable<OccCPoint> endPoints,
			FlexCableDrawing organizer2d,
			FlexDesigner designer3D)
		{
			if (startPoint == null || endPoints == null || !endPoints.Any())
			{
				return new List<OccCPoint>();
			}

			OccurrenceIDComparer comparer = new OccurrenceIDComparer();

			var cPath3D = designer3D.GetOccurrenceByID(controlPath.IDW);
			var startPoint3D = designer3D.GetOccurrenceByID(startPoint.IDW) as OccControlPoint;
			// Points before the pair act as stoppers for the 3D search. A 2D clip stands for its
			// first leading point in 3D, and points with no 3D counterpart are dropped.
			var stopperPoints3D = stopperPoints.Select(otherPoint => GetPoint3DFromPoint2D(otherPoint, designer3D)).WhereNotNull().ToHashSet(comparer);
			var endPoints3D = endPoints.Select(endPoint => GetPoint3DFromPoint2D(endPoint, designer3D)).WhereNotNull().ToHashSet(comparer);

			List<OccControlPoint> path3D = designer3D.FindPath(cPath3D, startPoint3D, stopperPoints3D, endPoints3D).ToList();

			List<OccCPoint> returnPath = new List<OccCPoint>();
			foreach (OccControlPoint point in path3D)
			{
				// A 3D point on a leading part appears in 2D as the leading part itself, so the 2D
				// occurrence is looked up by the leading part's ID.
				if (point is OccPointLeadingPart)
				{
					OccLeadingPart leadingpart = (point as OccPointLeadingPart).LeadingPart;
					returnPath.Add(organizer2d.GetOccurrenceByIDW(leadingpart.ID) as OccCPoint);
				}
				else
				{
					returnPath.Add(organizer2d.GetOccurrenceByIDW(point.ID) as OccCPoint);
				}
			}

			// 3D points with no 2D occurrence are left out, so the result can be shorter than the
			// 3D path.
			return returnPath.WhereNotNull().ToList();
		}

		/// <summary>
		/// Method for copying properties from 3d occ to 2d occ
		/// </summary>
		/// <param name="occ3D"></param>
		/// <param name="occ2D"></param>
		/// <param name="cableUnit3D"></param>
		/// <param name="designer3D"></param>
		public override void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D, OccCableUnit cableUnit3D, FlexDesigner designer3D, string elConfigId)
		{
			base.CopyProperties(occ3D, occ2D, cableUnit3D, designer3D, elConfigId);

			OccControlPath OccCPath3D = occ3D as OccControlPath;
			if (OccCPath3D != null)
			{
				OccCControlPath OccCPath2D = occ2D as OccCControlPath;
				if (OccCPath2D != null)
				{
					// Values are cloned so the 2D path does not share value objects with the 3D
					// path.
					OccCPath2D.OutsideDiameter_VH = OccCPath3D.OutsideDiameter.Clone();
					OccCPath2D.MultiColor = OccCPath3D.Color;
					OccCPath2D.Length_VH = OccCPath3D.Length_VH.Clone();
				}
				// For a 3D twist, occ2D is treated as OccCTwistAH to receive the twist factor.
				if (OccCPath3D is OccTwist occTwist3D)
				{
					var occ2DAsCPathTwist = occ2D as OccCTwistAH;
					occ2DAsCPathTwist.TwistFactor_VH = occTwist3D.TwistFactor_VH.Clone();
				}
			}
		}

		/// <summary>
		/// Create relationsips for given occurrence
		/// </summary>
		/// <param name="occ2D"></param>
		/// <param name="cableUnit"></param>
		/// <param name="designer3D"></param>
		/// <param name="designer2D"></param>
		/// <param name="occTracker"></param>
		public override void CreateRelationsships(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D, OccurrenceTracker occTracker)
		{
			base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D, occTracker);
			CreateRelationsshipsForAdditionalOccs(occ2D, cableUnit, designer3D, designer2D, occTracker);

			List<string> controlPoints = GetControlPoints(occ2D, designer2D, designer3D);
			if (controlPoints.Count == 0)
			{
				return;
			}

			int point2DID = 0;
			OccCControlPath cPath2d = occ2D as OccCControlPath;
			for (int cPointIndex = 0; cPointIndex < controlPoints.Count; cPointIndex++)
			{
				foreach (var cp2d in GetCp2dForCp3d(cPath2d, controlPoints, cPointIndex, designer2D, designer3D, occTracker, cableUnit))
				{
					if (cp2d != null && cp2d is OccCPoint cPoint2D && cPoint2D != null)
					{
						bool isSlavedOcc = cPoint2D is OccCTie || cPoint2D is OccCLabel;
						// point2DID grows only for attached points, so skipped 3D points leave no
						// holes in the indices counted from FirstControlPointIndex.
						designer2D.AddOccOccRelation(cPath2d, cPoint2D, RelationType.CPathContent, OccCControlPath.FirstControlPointIndex + point2DID, GetRelationActions(RelationType.CPathContent), isSlavedOcc);
						point2DID++;
					}
				}
			}
		}

		/// <summary>
		/// Method for comparing relations
		/// </summary>
		/// <param name="organizer2D"></param>
		/// <param name="occ2D"></param>
		/// <param name="organizer3D"></param>
		/// <param name="occ3D"></param>
		/// <param name="sourceGraph"></param>
		/// <returns></returns>
		public override bool RelationEquals(FlexCableDrawing organizer2D, BaseOccurrence occ2D, FlexDesigner organizer3D, BaseOccurrence occ3D, CuLayoutGraph sourceGraph)
		{
			if (!base.RelationEquals(organizer2D, occ2D, organizer3D, occ3D, sourceGraph))
			{
				return false;
			}
			OccCControlPath path2D = occ2D as OccCControlPath;
			OccControlPath path3D = occ3D as OccControlPath;
			if (path2D == null || path3D == null)
			{
				return false;
			}
			//check control point count
			List<string> controlPoint3DIDs = path3D.GetAllControlPoints()
				.Where(id => organizer3D.GetOccurrenceByID(id)?.GetType() != typeof(OccNonOrientedControlPoint))
				.Where(id => !(organizer3D.GetOccurrenceByID(id) is OccPin pin && pin.GetNodes().FirstOrDefault(node => node.GetControlPath()?.ID == path3D.ID)?.GetWireTerminal() != null))
				.Select(id => organizer3D.GetOccurrenceByID(id) is OccPointLeadingPart pLp && pLp.LeadingPart is OccClip ? pLp.LeadingPart.ID : id)
				.ToList();
			List<string> controlPoint2DIDs = path2D.GetPathControlPoints().Cast<OccCPoint>().Select(cp => cp.IDW).ToList();
			// The count check comes first, then membership in both directions. Together they
			// require the same ID sets and the same number of entries.
			if (controlPoint3DIDs.Count() != controlPoint2DIDs.Count())
			{
				return false;
			}
			foreach (var id3D in controlPoint3DIDs)
			{
				if (!controlPoint2DIDs.Any(id2D => id2D == id3D))
				{
					return false;
				}
			}
			foreach (var id2D in controlPoint2DIDs)
			{
				if (!controlPoint3DIDs.Any(id3D => id2D == id3D))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Method for creating cable unit relations
		/// </summary>
		/// <param name="occ2D"></param>
		/// <param name="cableUnit"></param>
		/// <param name="designer2D"></param>
		/// <param name="cuindex"></param>
		public override void CreateCableUnitRelations(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexCableDrawing designer2D, int cuindex)
		{
			base.CreateCableUnitRelations(occ2D, cableUnit, designer2D, cuindex);
			OccCControlPath path2D = occ2D as OccCControlPath;
			if (path2D != null)
			{
				//Add protectionTubes in a ControlPath relation
				foreach (OccCBundleProtection slavedPath in path2D.ParentOrganizer.GetSlavedOccsIs<OccCBundleProtection>(path2D).ToList())
				{
					base.CreateCableUnitRelations(slavedPath, cableUnit, designer2D, cuindex);
				}

				//Add nodes in a ControlPath relation
				foreach (OccCNode slavedPath in path2D.ParentOrganizer.GetSlavedOccsIs<OccCNode>(path2D).ToList())
				{
					base.CreateCableUnitRelations(slavedPath, cableUnit, designer2D, cuindex);
				}

				//Add coating points on path relation
				foreach (OccCCoatingPoint slavedPath in path2D.ParentOrganizer.GetMasterOccsIs<OccCCoatingPoint>(path2D).ToList())
				{
					base.CreateCableUnitRelations(slavedPath, cableUnit, designer2D, cuindex);
				}
			}
		}

		/// <summary>
		/// Method that appends points fron the given list to another given lsit without points that already exist in lsit to which wee append points
		/// - should remove duplicates 
		/// - preserves the order 
		/// </summary>
		/// <param name="pointsToAppendTo"></param>
		/// <param name="pointsToAppend"></param>
		/// <returns></returns>
		private List<OccCPoint> AppendControlPoints(List<OccCPoint> pointsToAppendTo, List<OccCPoint> pointsToAppend)
		{
			// Except removes points already in the target, and also repeated points within
			// pointsToAppend, keeping the first occurrence in order.
			List<OccCPoint> pointsToAppendFiltered = pointsToAppend.Except(pointsToAppendTo).ToList();

			List<OccCPoint> newList = new List<OccCPoint>(pointsToAppendTo);
			newList.AddRange(pointsToAppendFiltered);
			return newList;
		}

		private OccControlPoint GetPoint3DFromPoint2D(OccCPoint controlPoint2D, FlexDesigner designer3D)
		{
			if (controlPoint2D is OccCClip)
			{
				//if point is LeadingpartMasterSlave use IDs of leadingpoints
				OccClip clip = designer3D.GetOccurrenceByID(controlPoint2D.IDW) as OccClip;
				return clip?.AllLeadingPoints?.FirstOrDefault(point => point != null) as OccControlPoint;
			}
			return designer3D.GetOccurrenceByID(controlPoint2D.IDW) as OccControlPoint;

		}

		private OccCPoint GetPoint2DFromPoint3D(OccControlPoint controlPoint3D, FlexCableDrawing cableDrawing)
		{
			if (controlPoint3D is OccPointLeadingPart)
			{
				OccLeadingPart leadingpart = (controlPoint3D as OccPointLeadingPart).LeadingPart;
				return cableDrawing.GetOccurrenceByIDW(leadingpart.ID) as OccCPoint;
			}
			return cableDrawing.GetOccurrenceByIDW(controlPoint3D.ID) as OccCPoint;
		}

	}
}
