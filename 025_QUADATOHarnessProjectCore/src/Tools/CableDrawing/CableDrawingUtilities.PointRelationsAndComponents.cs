/*
 * Static lookups and edits over the relation graph that each occurrence's ParentOrganizer keeps
 * for a cable drawing. Most methods start from one occurrence and return null, false or an empty
 * result when it or its organizer is missing. Otherwise they ask the organizer for master or slave
 * occurrences, filtered by relation type and occurrence type. The CPoint methods create, remove
 * and query an IgnoreConduit relation from a master point to slave points. Creating one first
 * clears the master's existing ones, so through these methods a master keeps one slave point.
 * Changing a bendable path's direction edits its main edge, rerenders the path and then moves its
 * BOM annotation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.CableUnitGraph;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
	public static partial class CableDrawingUtilities
	{
		#region CPOINT

		/// <summary>
		/// Create bidirectional relation between CPoints. Removes previous existing relations of masterPoint.
		/// </summary>
		/// <param name="masterPoint">CPoint that wants to be the master of the other point</param>
		/// <param name="slavePoint">CPoint that wants to be slave of the other point</param>
		/// <returns>if the creation was possible</returns>
		public static bool CpointCreateRelationToPoint(OccCPoint masterPoint, OccCPoint slavePoint)
		{
			// Both points must share one organizer, and it must be a FlexCableDrawing; otherwise
			// nothing changes and false is returned.
			if (masterPoint == null || slavePoint == null || !(masterPoint.ParentOrganizer is FlexCableDrawing)
				|| masterPoint.ParentOrganizer != slavePoint.ParentOrganizer)
			{
				return false;
			}

			var cableDrawing = masterPoint.ParentOrganizer as FlexCableDrawing;
			// Clearing first drops every IgnoreConduit relation from the master to a CPoint.
			// Relations of other types, or to other occurrence kinds, are kept.
			CpointRemoveRelationToPoint(masterPoint);
			// The relation runs from master to slave with the Affect action. The remove and query
			// methods below find it again by the IgnoreConduit type.
			cableDrawing.AddOccOccRelation(masterPoint, slavePoint, RelationType.IgnoreConduit,
				actions: new List<RelationAction> { RelationAction.Affect });

			return true;
		}

		/// <summary>
		/// Removes all slave points of masterPoint.
		/// </summary>
		/// <param name="masterPoint">Master point to delete its slave point</param>
		/// <returns>if the deletion was possible</returns>
		public static bool CpointRemoveRelationToPoint(OccCPoint masterPoint)
		{
			// False means only a null point or a non-FlexCableDrawing organizer; true does not
			// mean any relation was found or removed.
			if (masterPoint == null || !(masterPoint.ParentOrganizer is FlexCableDrawing))
			{
				return false;
			}

			var cableDrawing = masterPoint.ParentOrganizer as FlexCableDrawing;

			foreach (BaseOccurrence occToDisconnect in cableDrawing.GetSlaveRelationsOcc(masterPoint)
				.Where(rel => rel.Type == RelationType.IgnoreConduit)
				.Select(rel => rel.GetObject())
				.Where(obj => obj is OccCPoint))
			{
				cableDrawing.RemoveOccRelations(masterPoint, occToDisconnect, RelationType.IgnoreConduit);
			}

			return true;
		}

		/// <summary>
		/// Return if point has relation to other point or not.
		/// </summary>
		/// <param name="masterPoint">Point to check</param>
		/// <returns>if master has a slave point</returns>
		public static bool? CpointHasRelationToPoint(OccCPoint masterPoint)
		{
			// Null rather than false lets callers tell an unusable point from a point with no
			// related point.
			if (masterPoint == null || !(masterPoint.ParentOrganizer is FlexCableDrawing))
			{
				return null;
			}
			// This is the same filter CpointRemoveRelationToPoint uses, so true here means that
			// method has at least one relation to remove.
			return masterPoint.ParentOrganizer.GetSlaveRelationsOcc(masterPoint)
				.Where(rel => rel.Type == RelationType.IgnoreConduit)
				.Select(rel => rel.GetObject())
				.Where(obj => obj is OccCPoint)
				.Count() > 0;
		}

		/// <summary>
		/// Returns associated point of master
		/// </summary>
		/// <param name="masterPoint">Point to find out its possible associated point</param>
		/// <returns>point if exists</returns>
		public static OccCPoint CpointGetRelatedPoint(OccCPoint masterPoint)
		{
			if (masterPoint == null || !(masterPoint.ParentOrganizer is FlexCableDrawing))
			{
				return null;
			}

			// If several slave points exist, the first one returned by the organizer wins.
			return masterPoint.ParentOrganizer.GetSlaveRelationsOcc(masterPoint)
				.Where(rel => rel.Type == RelationType.IgnoreConduit)
				.Select(rel => rel.GetObject())
				.Where(obj => obj is OccCPoint)
				.FirstOrDefault() as OccCPoint;
		}

		public static OccCControlPathEndSymbol CpointGetControlPathEndSymbol(OccCPoint occPoint)
		{
			if (occPoint != null && occPoint.ParentOrganizer != null)
			{
				// Unlike the methods above, any organizer type is accepted. The symbol is looked
				// up among the point's masters, and the first match is returned.
				return occPoint.ParentOrganizer.GetMasterOccsIs<OccCControlPathEndSymbol, OccCControlPathEndSymbol>(occPoint).FirstOrDefault();
			}
			else
			{
				return null;
			}
		}

		public static IEnumerable<OccBaseNailboard> CpointGetLinkedEntities(OccCPoint occPoint)
		{
			// A null point or organizer yields an empty sequence instead of null, so callers can
			// enumerate the result directly.
			return occPoint?.ParentOrganizer?.GetSlavedOccsIs<OccBaseNailboard, OccBaseNailboard>(occPoint, RelationType.TABLE_POINT_DECOR) ?? Enumerable.Empty<OccBaseNailboard>();
		}

		#endregion CPOINT

		#region SPECIALCOMPONENT

		public static OccCShrinkTubeOverlap SpecialComponentGetOverlap(this OccCSpecialComponentBase specialComponent)
		{
			if (specialComponent != null && specialComponent.ParentOrganizer != null)
			{
				// The overlap is a slave of the special component; the first one found is
				// returned.
				return specialComponent.ParentOrganizer.GetSlavedOccsIs<OccCShrinkTubeOverlap>(specialComponent).FirstOrDefault();
			}
			else
			{
				return null;
			}
		}

		public static OccNBaseComponentTable SpecialComponentGetTable(this OccCSpecialComponentBase specialComponent)
		{
			if (specialComponent != null && specialComponent.ParentOrganizer != null)
			{
				return specialComponent.ParentOrganizer.GetSlavedOccsIs<OccNBaseComponentTable>(specialComponent).FirstOrDefault();
			}
			else
			{
				return null;
			}
		}

		#endregion SPECIALCOMPONENT

		#region COATINGPOINT

		public static IOccCWire CoatingPointGetWire(OccCCoatingPoint coatingPoint)
		{
			if (coatingPoint == null || coatingPoint.ParentOrganizer == null)
			{
				return null;
			}

			// The wire is a master over an Option relation; the first master implementing
			// IOccCWire is returned.
			return coatingPoint.ParentOrganizer.GetMasterOccs(coatingPoint, RelationType.Option)
				.FirstOrDefault(master => master is IOccCWire) as IOccCWire;
		}

		public static OccCNode CoatingPointGetNode(OccCCoatingPoint coatingPoint)
		{
			if (coatingPoint == null || coatingPoint.ParentOrganizer == null)
			{
				return null;
			}

			// SingleOrDefault throws if more than one node is slaved to the coating point over
			// InformationFlow.
			return coatingPoint.ParentOrganizer.GetSlavedOccs(coatingPoint, RelationType.InformationFlow)
				.Where(occ => occ is OccCNode).SingleOrDefault() as OccCNode;
		}

		#endregion COATINGPOINT

		#region VIRTUALPATH

		public static OccCLeadingPartBase VirtPathGetLeadingPart(OccCVirtualPath virtualPath)
		{
			if (virtualPath != null && virtualPath.ParentOrganizer != null)
			{
				// The first master that is a leading part is returned.
				return virtualPath.ParentOrganizer.GetMasterOccsFirstIs<OccCLeadingPartBase>(virtualPath) as OccCLeadingPartBase;
			}
			else
			{
				return null;
			}
		}

		#endregion VIRTUALPATH

		#region CABLEELEMENT

		public static OccCLeadingPartBase LpenGetLeadingPart(OccCLeadingPartEndNode lpEndNode)
		{
			if (lpEndNode != null && lpEndNode.ParentOrganizer != null)
			{
				// SingleOrDefault throws if the end node has more than one leading-part master.
				return lpEndNode.ParentOrganizer.GetMasterOccsIs<OccCLeadingPartBase>(lpEndNode).SingleOrDefault();
			}
			return null;
		}

		public static OccCCable CableElementGetCable(OccCCableElement cableElement)
		{
			if (cableElement == null || cableElement.ParentOrganizer == null)
			{
				return null;
			}

			// This climbs ParallelConnection masters until none is left. For example, element E1
			// under element E2 under cable C gives parent E2, then C, then null, and C is
			// returned. If the top master is an element, the cast yields null.
			var parent = cableElement.ParentOrganizer.GetMasterOccs(cableElement, RelationType.ParallelConnection)
				.Where(occ => occ is OccCCableElement || occ is OccCCable).SingleOrDefault();

			BaseOccurrence lastParent = parent;
			while (parent != null)
			{
				// Each step asks the starting element's organizer and throws if a level has more
				// than one element or cable master.
				parent = cableElement.ParentOrganizer.GetMasterOccs(parent, RelationType.ParallelConnection)
					.Where(occ => occ is OccCCableElement || occ is OccCCable).SingleOrDefault();
				if (parent != null)
				{
					lastParent = parent;
				}
			}

			return lastParent as OccCCable;
		}

		public static List<OccCControlPath> CableElementGetParents(OccCCableElement cableElement)
		{
			if (cableElement != null && cableElement.ParentOrganizer != null)
			{
				var parents = cableElement.ParentOrganizer.GetMasterOccs(cableElement, RelationType.ParallelConnection);
				var result = new List<OccCControlPath>();
				if (parents != null)
				{
					// A single cable master is returned alone. Otherwise every master that is a
					// control path is collected. A null master list gives an empty list.
					if (parents.Count == 1 && parents[0] is OccCCable)
					{
						result.Add(parents[0] as OccCCable);
					}
					else
					{
						foreach (var occ in parents.Where(Occ => Occ is OccCControlPath))
						{
							result.Add(occ as OccCControlPath);
						}
					}
				}
				return result;
			}
			else
			{
				return new List<OccCControlPath>();
			}
		}

		#endregion CABLEELEMENT

		#region SHIELD

		public static OccCCableShieldWire ShieldGetCableShieldWire(this OccCShield shield)
		{
			// The shield wire is looked up among the shield's direct children.
			return shield.Children.OfType<OccCCableShieldWire>().SingleOrDefaultSafe();
		}

		#endregion SHIELD

		/// <summary>
		/// Set overriden direction of Main Edge.
		/// </summary>
		/// <param name="bendableControlPath">Bendable control path where to set the overriden direction</param>
		public static void ChangeOverridenDirection(this IUserBendableControlPath bendableControlPath, DirectionEnum direction)
		{
			// Nothing happens if no segment of the path is flagged as the main edge.
			var mainEdge = bendableControlPath.ControlPathSegments.SingleOrDefaultSafe(cpath => cpath.Segment.IsMainEdge);

			if (mainEdge != null)
			{
				mainEdge.OverriddenDirection = direction;

				// Unset clears any bend points. A set direction on an edge without bend points
				// gets one bend point at Point2.Zero, so the edge always carries a bend when its
				// direction is overridden.
				if (direction == DirectionEnum.Unset && mainEdge.BendPoints.Count > 0)
				{
					mainEdge.BendPoints = new Point2List();
				}

				if (direction != DirectionEnum.Unset && mainEdge.BendPoints.Count == 0)
				{
					mainEdge.BendPoints = new Point2List() { Point2.Zero };
				}

				// MoveBomAnnotation runs after Rerender, so it reads the hook-up position once the
				// new direction has been applied.
				bendableControlPath.Rerender();
				bendableControlPath.MoveBomAnnotation();
			}
		}

		private static void MoveBomAnnotation(this IUserBendableControlPath bendableControlPath)
		{
			// Only the first BOM annotation child is moved, and its translation is kept when the
			// computed offset is not valid.
			var bomAnnotation = bendableControlPath.Children.OfType<OccNBOMAnnotation>().FirstOrDefault();

			if (bomAnnotation != null)
			{
				var offset = bendableControlPath.GetHookUpDefaultPosition();

				if (offset.IsValid())
				{
					bomAnnotation.Translation = offset;
				}
			}
		}

		public static OccCShield ShieldWireGetShield(this OccCCableShieldWire shieldWire)
		{
			if (shieldWire == null)
			{
				return null;
			}

			// A null shield wire gives null; otherwise its single shield parent is returned.
			return shieldWire.Parents.OfType<OccCShield>().SingleOrDefaultSafe();
		}

		public static bool IsControlPathMainEdge(this OccCControlPath controlPath)
		{
			// True when any layout graph's main edge has this path's ID as its edge ID or among
			// its component IDs. It is false when the drawing or its layout graphs are null.
			return controlPath.CableDrawing?.LayoutGraphs?.FirstOrDefault(lg => lg.MainEdge != null &&
				(lg.MainEdge.EdgeId == controlPath.ID || lg.MainEdge.ComponentIDs.Any(id => id == controlPath.ID))) != null;
		}
	}
}
