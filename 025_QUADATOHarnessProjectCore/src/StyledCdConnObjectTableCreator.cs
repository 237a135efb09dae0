/*
 * Builds a connector table for each connectable object on a cable drawing and places it beside
 * that object's symbol. GetControllingOccs selects the connectable objects. CreateTable builds an
 * OccNConnectorTable for one of them, and CreateRenderable draws it from the object as an
 * IConnectorTableSource. CreateParentObjectsRelations links the table both to the object and to
 * its symbol. ArrangeDependant reads the object's side from the cable unit layout graph, flips
 * that side when the node is not on the outward direction, and hands it to PlaceBy, which moves
 * the table next to the symbol.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

namespace QUADATO.Harness.ProjectCore
{
	namespace DisplayConfigurations.Nailboard.ItemCreators
	{
		class StyledCdConnObjectTableCreator : StyledCdTableCreator<OccNConnectorTable>
		{
			public StyledCdConnObjectTableCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove) : 
				base(nailboard, forceCreate, forceRemove)
			{
			}

			/// <summary>
			/// The table is shifted so its centre lands on the symbol's centre and is then pushed
			/// sideways by the full table width plus the full symbol width plus horizontalOffset.
			/// The centres therefore end up (tw + sw) + offset apart. Example: table width 0.1,
			/// symbol width 0.04 and offset 0.01 put the centres 0.15 apart, which leaves a gap of
			/// 0.08 between the facing edges.
			/// </summary>
			private void PlaceBy(OccCConnectableObject reference, OccNConnectorTable toMove, DirectionEnum toSide, float horizontalOffset)
			{
				// This returns before any visibility is changed, so nothing has to be restored. A
				// null connObject from ArrangeDependant ends here.
				if (reference == null || reference.Symbol == null || toMove == null)
				{
					return;
				}

				// The object's own Visible flag is saved and forced on. At the end it is turned off
				// again only when it was forced: the setter passes the value on to every graphical
				// slave, so writing it back unconditionally would show a symbol hidden on its own.
				bool symbolWasVisible = reference.Visible;
				// Unlike the symbol's flag, the table's flag is written back unconditionally at
				// the end.
				bool tableWasVisible = toMove.Visible;

				if (!reference.Visible)
				{
					reference.Visible = true;
				}

				if (!toMove.Visible)
				{
					toMove.Visible = true;
				}

				// The passed direction is swapped: Left becomes Right, and every other value,
				// Right included, becomes Left.
				toSide = toSide == DirectionEnum.Left ? DirectionEnum.Right : DirectionEnum.Left;

				Box symbolBb = ((IOccBoundingBox)reference.Symbol).BoundingBox;

				// When the symbol's box is invalid, a square centred on the object's point is used
				// instead, with half-side Size_VH. Example: Size_VH 0.005 at (1, 2) gives the box
				// (0.995, 1.995) to (1.005, 2.005), which is 0.01 wide. Without a point the zero
				// box is used.
				if (!symbolBb.IsValid())
				{
					OccCPoint point = reference.Point;

					if (point != null)
					{
						float size = (float)point.Size_VH.NumVal;
						Vector3 halfSize = new Vector3(size, size, 0.0f);
						Point3 center = point.Translation.ToPoint3();
						symbolBb = new Box(center - halfSize, center + halfSize);
					}
					else
					{
						symbolBb = Box.Zero;
					}
				}

				Box tableBb = ((IOccBoundingBox)toMove).BoundingBox;

				Vector3 horizontalShift = new Vector3(tableBb.Center, symbolBb.Center);
				horizontalShift.x += (toSide == DirectionEnum.Left ? -1.0f : 1.0f) * (tableBb.Width + symbolBb.Width);
				// Only the x part of the centre-to-centre offset is kept here. The y part is
				// carried separately by verticalShift, so the table ends up vertically centred on
				// the symbol.
				horizontalShift.y = 0.0f;

				Vector3 verticalShift = new Vector3(tableBb.Center, symbolBb.Center);
				verticalShift.x = 0.0f;

				// The extra offset pushes the table further away from the symbol, in the same sign
				// as the width term above.
				horizontalShift.x += toSide == DirectionEnum.Left ? -1.0f * horizontalOffset : toSide == DirectionEnum.Right ? horizontalOffset : 0.0f;

				Vector3 shift = horizontalShift + verticalShift;
				toMove.TransformBy(shift);

				if (!symbolWasVisible)
				{
					reference.Visible = false;
				}
				toMove.Visible = tableWasVisible;
			}

			/// <summary>
			/// A side is found only when the controlling occurrence is a cable drawing occurrence
			/// with a cable unit, the drawing is a FlexCableDrawing, and a layout graph exists for
			/// it. In every other case the side stays Unset and the table is left where creation
			/// put it.
			/// </summary>
			protected override void ArrangeDependant(BaseOccurrence controllingOcc, BaseGraphOcc dependant)
			{
				ICableDrawingOccurrence cdOcc = controllingOcc as ICableDrawingOccurrence;
				bool? isOutward = null;
				DirectionEnum side = DirectionEnum.Unset;

				if (cdOcc != null && cdOcc.GetCableUnit() != null && _drawing is FlexCableDrawing)
				{
					CuLayoutGraph layoutGraph = (_drawing as FlexCableDrawing).GetLayoutGraph(controllingOcc);

					if (layoutGraph != null)
					{
						isOutward = layoutGraph.IsOnOutwardDirection(controllingOcc.ID, _drawing as FlexCableDrawing);
						side = layoutGraph.GetSideForNode(controllingOcc.ID);

						// A node that is not outward gets the opposite side. A null result leaves
						// the side unchanged.
						if (isOutward.HasValue && !isOutward.Value)
						{
							side = CableDrawingUtilities.ToOppositeDirection(side);
						}
					}
				}

				OccNConnectorTable table = dependant as OccNConnectorTable;
				OccCConnectableObject connObject = controllingOcc as OccCConnectableObject;

				if (side != DirectionEnum.Unset)
				{
					// The value 0.01 is the extra gap added beyond the summed widths in PlaceBy.
					PlaceBy(connObject, table, side, 0.01f);
				}
			}

			/// <summary>
			/// The table is drawn through the RenderableRoot and ZOrderManager properties. A source
			/// that is not an IConnectorTableSource only raises an assertion, and nothing is drawn.
			/// </summary>
			protected override void CreateRenderable(IRenderable root, ZOrderManager zOrderManager, object source)
			{
				if (source is IConnectorTableSource)
				{
					CreatedTable.Create2DRenderable(RenderableRoot, ZOrderManager, source as IConnectorTableSource);
				}
				else
				{
					RedPillMod.Assert(false, "dev.owner", "Attempt to create connector table renderable for non IConnectorTableSource object.");
				}
			}

			/// <summary>
			/// The base creator shifts the new table by this position. A missing object or point
			/// yields Point2.Zero.
			/// </summary>
			protected override Point2 GetControllingOccurrencePosition(BaseOccurrence controllingOcc)
			{
				OccCConnectableObject connObject = controllingOcc as OccCConnectableObject;

				if (connObject != null && connObject.Point != null)
				{
					return connObject.Point.Translation.ToPoint2();
				}

				return Point2.Zero;
			}

			/// <summary>
			/// A null return makes the base creator yield no table for this master.
			/// </summary>
			protected override OccNCommonTable CreateTable(BaseOccurrence master)
			{
				OccCConnectableObject connObject = master as OccCConnectableObject;

				if (connObject == null)
				{
					return null;
				}

				OccNConnectorTable table = new OccNConnectorTable(_drawing as FlexCableDrawing, connObject);
				table.InitQuadrant(1);
				return table;
			}

			protected override IEnumerable<BaseOccurrence> GetControllingOccs(IEnumerable<BaseOccurrence> occs)
			{
				return occs.OfType<OccCConnectableObject>();
			}

			/// <summary>
			/// Two relations are made. The first links the object to the table as a ConnectorTable
			/// relation, using the action list configured for SymbolCommonTable. The second links
			/// the symbol to the table and reacts only to Deleted. The base CreateRelations returns
			/// before calling this when the organizer is not a FlexCableDrawing.
			/// </summary>
			protected override void CreateParentObjectsRelations(BaseOccurrence controllingOcc, BaseOccurrence dependant)
			{
				List<RelationAction> relActs = (controllingOcc.ParentOrganizer as FlexCableDrawing).GetRelActs(RelationType.SymbolCommonTable);
				controllingOcc.ParentOrganizer.AddOccOccRelation(controllingOcc, dependant, RelationType.ConnectorTable, 0, relActs, true);

				OccCConnectableObject connObject = controllingOcc as OccCConnectableObject;

				if (connObject != null && connObject.Symbol != null)
				{
					controllingOcc.ParentOrganizer.AddOccOccRelation(connObject.Symbol, dependant, RelationType.SymbolCommonTable, 0, new List<RelationAction>() { RelationAction.Deleted }, false);
				}
			}
		}
	}
}
