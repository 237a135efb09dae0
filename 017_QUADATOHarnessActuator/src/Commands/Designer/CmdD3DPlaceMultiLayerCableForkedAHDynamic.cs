/*
 * Places a forked, multi-layer cable in the 3D designer by turning snapped positions into control
 * points for the top cable and for both ends of each sub-layer. It then builds polycylinders
 * through those points and connects each layer's start and end nodes to them. ComposeCable runs
 * every step inside one BeginUpdate/EndUpdate on a relations constructor, in this order: top
 * points, then sub-layer points, then per-subpart polycylinders and node links. Its local
 * functions share one ControlPointReference local. SetupControlPointReference fills it,
 * SetupControlPoints swaps a bare position for a newly created point, and the caller reads the
 * result straight afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
	public class CmdD3DPlaceMultiLayerCableForkedAHDynamic : CmdD3DPlaceCableForkedWithCPsAHDynamic
	{
		/// <summary>
		/// Ordered snapped positions for the top cable; the first becomes its end-1 point, the last
		/// its end-2 point.
		/// </summary>
		private List<SnappedPositionData> _positionData;
		/// <summary>
		/// Keyed by sub-layer LibID; each value holds the positions for end 1 and end 2.
		/// SetupControlPoints also reads it to choose the end-point type.
		/// </summary>
		private Dictionary<string, (List<SnappedPositionData>, List<SnappedPositionData>)> _subLayersPositionData;
		public CmdD3DPlaceMultiLayerCableForkedAHDynamic(
			FlexDesigner designer, 
			Cable libEntity, 
			List<SnappedPositionData> data,
			Dictionary<string, (List<SnappedPositionData>, List<SnappedPositionData>)> subLayersPositionData,
			LinkType linkType)
			: base(designer, libEntity, data, linkType)
		{ 
			_positionData = data;
			_subLayersPositionData = subLayersPositionData;
		}



		protected override void ComposeCable(SortedOccsCable occs)
		{
			var cableEntity = (occs.Occurrence as OccCableForked)!;
			var scene = cableEntity.ParentOrganizer.CurrentView.Scene!;

			cableEntity.CreateRoot(scene);

			var organizer = new RelationsContructor(Designer, true);
			organizer.BeginUpdate();
			organizer.SetupCable(occs);

			var topEntity = (cableEntity as OccCable)?.GetTopCableEntity() as OccCablesSubpartGraph;
			List<OccControlPoint> controlPoints = new();
			// Written through SetupControlPoints by ref and read right after each call, before the
			// next call overwrites it.
			ControlPointReference cpRef = default;
			int counter = 0;
			foreach (SnappedPositionData item in _positionData)
			{

				// With three positions, index 0 becomes the end-1 end point, index 2 the end-2 end
				// point and index 1 a middle point; a single position is treated as an end-1 end
				// point.
				var isEndpoint = counter == 0 || counter == _positionData.Count - 1;
				SetupControlPointReference(item, topEntity, !isEndpoint, counter == 0);
				controlPoints.Add(cpRef.ControlPoint);
				counter++;
			}


			Dictionary<string, (List<OccControlPoint>, List<OccControlPoint>)> sublayersControlPoints = new();
			// A subpart without a sub-layer entry only gets a root. Otherwise each end's chain is
			// the layer's own points followed by the point from GetCenterPoint, so the branch
			// closes on its ancestor's line; an end with no own points gets no polycylinder.
			void CreatePolycilinders(OccCablesSubpartGraph cableSubpart)
			{
				cableSubpart.CreateRoot(scene);
				R3DPolycylinderBendChecking polycilinder;
				if (!sublayersControlPoints.TryGetValue(cableSubpart.LibID, out var polycilinderPoints))
					return;
				var centerPointEnd1 = GetCenterPoint(cableSubpart, true);
				var polycylinderEnd1 = new List<OccControlPoint>(polycilinderPoints.Item1) { centerPointEnd1 };
				if (polycilinderPoints.Item1.Any())
				{
					polycilinder = cableSubpart.CreatePolycylinder(polycylinderEnd1);
					foreach (var cp in polycylinderEnd1)
						cableSubpart.AddRelationToCylinder(cp, polycilinder);
				}

				var centerPointEnd2 = GetCenterPoint(cableSubpart, false);
				var polycylinderEnd2 = new List<OccControlPoint>(polycilinderPoints.Item2) {centerPointEnd2};
				if (polycilinderPoints.Item2.Any())
				{
					polycilinder = cableSubpart.CreatePolycylinder(polycylinderEnd2);
					foreach (var cp in polycylinderEnd2)
						cableSubpart.AddRelationToCylinder(cp, polycilinder);
				}
			}

			// Needs the top control points collected above; GetCenterPoint later falls back to the
			// first or last of them.
			CreateTopPolycylinder();

			var subparts = topEntity.ChildrenFlat().OfType<OccCablesSubpartGraph>();
			// All sub-layer points are stored in sublayersControlPoints before any polycylinder is
			// built, so GetCenterPoint can read any ancestor's entry whatever order ChildrenFlat
			// yields.
			foreach (var position in _subLayersPositionData)
			{
				counter = 0;
				List<OccControlPoint> end1ControlPoints = new();
				foreach (SnappedPositionData item in position.Value.Item1)
				{
					// Only the first position of each end list is an end point; later ones become
					// middle points. The last argument tells SetupControlPoints which end's data
					// to check.
					var isEndpoint = counter == 0;
					// The dictionary key is matched to a subpart by LibID; that subpart supplies
					// the radius and color of any new point.
					SetupControlPointReference(item, subparts.FirstOrDefault(sp => sp.LibID == position.Key), !isEndpoint, true);
					end1ControlPoints.Add(cpRef.ControlPoint);
					counter++;
				}

				counter = 0;
				List<OccControlPoint> end2ControlPoints = new();
				foreach (SnappedPositionData item in position.Value.Item2)
				{
					var isEndpoint = counter == 0;
					SetupControlPointReference(item, subparts.FirstOrDefault(sp => sp.LibID == position.Key), !isEndpoint, false);
					end2ControlPoints.Add(cpRef.ControlPoint);
					counter++;
				}

				sublayersControlPoints.Add(position.Key, (end1ControlPoints, end2ControlPoints));
			}

			topEntity.ChildrenFlat().OfType<OccCablesSubpartGraph>().ForEach(cableSubpart =>
			{
				CreatePolycilinders(cableSubpart);
				cableSubpart.UpdateCPColorRadius();
				cableSubpart.InitColor(false);

				// Each node attaches to the first own point on its end, which is the layer's end
				// point. If that end has no own points, it attaches to the ancestor point from
				// GetCenterPoint, the same point that closes the polycylinder.
				if (sublayersControlPoints.ContainsKey(cableSubpart.LibID))
				{
					var end1Points = sublayersControlPoints[cableSubpart.LibID].Item1;
					OccNode.ConnectToPoint(Designer,
						cableSubpart.Children.OfType<OccNodeStart>().First(),
						end1Points.Any() ? end1Points.First() : GetCenterPoint(cableSubpart, true));

					var end2Points = sublayersControlPoints[cableSubpart.LibID].Item2;
					OccNode.ConnectToPoint(Designer,
						cableSubpart.Children.OfType<OccNodeEnd>().First(),
						end2Points.Any() ? end2Points.First() : GetCenterPoint(cableSubpart, false));
				}
				else
				{
					OccNode.ConnectToPoint(Designer,
						cableSubpart.Children.OfType<OccNodeStart>().First(),
						GetCenterPoint(cableSubpart, true));

					OccNode.ConnectToPoint(Designer,
						cableSubpart.Children.OfType<OccNodeEnd>().First(),
						GetCenterPoint(cableSubpart, false));
				}
			});

			//Connect start nodes to start control points
			OccNode.ConnectToPoint(Designer, 
				topEntity.Children.OfType<OccNodeStart>().First(), 
				controlPoints.First());

			//Connect end nodes to end control points
			OccNode.ConnectToPoint(Designer, 
				topEntity.Children.OfType<OccNodeEnd>().First(), 
				controlPoints.Last());

			topEntity.UpdateCPColorRadius();
			topEntity.InitColor(false);

			// Dimensions are rebuilt only after all geometry and node links exist, and EndUpdate
			// closes the batch opened by BeginUpdate.
			organizer.CreateUpdateDimensionsRec(occs);

			organizer.EndUpdate();

			#region Local functions
			// A virtual-pin master is replaced by its first OccSuperPin parent, and any other
			// master is used as a super pin or special component. Without a master only the
			// snapped position is kept, and SetupControlPoints turns it into a new point.
			void SetupControlPointReference(SnappedPositionData item, OccCablesSubpartGraph cableSubpart, bool middlePoint, bool isEndpoint1)
			{
				if (item.MasterOccurrence != null)
				{
					if (!(item.MasterOccurrence is OccVirtualPin))
						cpRef = (OccControlPoint)(item.MasterOccurrence as OccSuperPin) ?? item.MasterOccurrence as OccSpecialComponentBase;
					else
						cpRef = item.MasterOccurrence.Parents.OfType<OccSuperPin>().FirstOrDefault();
				}
				else
				{
					cpRef = item.Position;
				}

				SetupControlPoints(occs, cableSubpart, ref cpRef, middlePoint, isEndpoint1);
			}

			void CreateTopPolycylinder()
			{
				topEntity.CreateRoot(scene);
				var polycylinder = topEntity.CreatePolycylinder(controlPoints);
				polycylinder.CheckCPLines();
				topEntity.SetStartEndVectors(polycylinder.ID);
			}

			// Gives the point where a sub-layer end joins its ancestors. If the parent is not a
			// subpart graph, or the walk reaches the top, it uses the top's first or last control
			// point; otherwise it uses the first point of that ancestor's list on that end.
			// Example: layer C under B under top, with B lacking end-1 points, so C's end 1 joins
			// the top's first control point.
			OccControlPoint? GetCenterPoint(OccCablesSubpartGraph cableSubpart, bool isOnEnd1)
			{
				var parentCableEntity = cableSubpart.GetParentEntity() as OccCablesSubpartGraph;
				if (parentCableEntity is null)
					return isOnEnd1 ? controlPoints.First() : controlPoints.Last();

				// This walks up through ancestors that have no own points on that end, until it
				// reaches one that has points there or reaches the top entity.
				while (!parentCableEntity.IsTopEntity() && (!sublayersControlPoints.TryGetValue(parentCableEntity.LibID, out var parentPoints) || !(isOnEnd1 ? parentPoints.Item1 : parentPoints.Item2).Any()))
					parentCableEntity = parentCableEntity.GetParentEntity() as OccCablesSubpartGraph;

				if (parentCableEntity.IsTopEntity())
					return isOnEnd1 ? controlPoints.First() : controlPoints.Last();

				// The walk above stops below the top only at an ancestor that has points on that end.
				var centerPoints = sublayersControlPoints[parentCableEntity.LibID];
				return isOnEnd1 ? centerPoints.Item1.FirstOrDefault() : centerPoints.Item2.FirstOrDefault();
			}
			#endregion
		}

		/// <summary>
		/// Only a reference without a control point gets a new one. The point takes the layer's
		/// radius and either the layer's color or the default color, depending on the setting. It
		/// is added to the first subpart's Subordered list and replaces cpRef, while existing pins
		/// are left unchanged.
		/// </summary>
		private void SetupControlPoints(SortedOccsCable occs, OccCablesSubpartGraph cableEntity, ref ControlPointReference cpRef, bool middlePoint, bool endpoint1)
		{
			float radius = cableEntity.Radius;
			FlexColor color = Designer.Settings.ControlPointTakeoverColor?
						  (FlexColor)cableEntity.Color :
						  StudioSettings.Instance.DefaultColor;

			var subordered = occs.Subparts.First().Subordered;

			if (cpRef.ControlPoint == null)
			{
				OccControlPoint cpFake;
				if (middlePoint)
				{
					cpFake = CreateControlPoint<OccNonOrientedControlPoint>(cpRef.Position, radius, color);
				}
				else
				{
					// An end point is multi-layer when at least one child layer has no own points
					// on this end and so meets here. Example: children A and B, where A has end-1
					// data and B does not, give an OccMultiLayerEndPoint at end 1; an entity with
					// no child layers gets an OccEndPoint.
					bool isMultiLayer = cableEntity.Children.OfType<OccCablesSubpartGraph>().Any(cableLayer => !_subLayersPositionData.ContainsKey(cableLayer.LibID)
					||
					(_subLayersPositionData.ContainsKey(cableLayer.LibID) &
					(endpoint1 ? _subLayersPositionData[cableLayer.LibID].Item1.IsNullOrEmpty() : _subLayersPositionData[cableLayer.LibID].Item2.IsNullOrEmpty()))
					);

					cpFake = isMultiLayer ? 
						CreateControlPoint<OccMultiLayerEndPoint>(cpRef.Position, radius, color) :
						CreateControlPoint<OccEndPoint>(cpRef.Position, radius, color);
				}
				subordered.Add(new SortedOccurrences() { Occurrence = cpFake });
		
				cpRef = cpFake;
			}
		}

	}
}
