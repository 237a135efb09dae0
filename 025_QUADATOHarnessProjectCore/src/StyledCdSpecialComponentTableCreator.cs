/*
 * Serves as the shared base for tables attached to special components such as splice points.
 * Subclasses choose the controlling occurrences and build the concrete table through
 * CreateMyTable, and the base creator moves the new table to the component's point.
 * ArrangeDependant then gathers every graphic of the same cable unit and sub cable unit, places
 * the table 0.02 below their combined bounding box, and centres it horizontally on the component.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using System.Xml.Serialization;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.CableUnitGraph;

namespace QUADATO.Harness.ProjectCore
{
	namespace DisplayConfigurations.Nailboard.ItemCreators
	{
		abstract class StyledCdSpecialComponentTableCreator : StyledCdTableCreator<OccNBaseComponentTable>
		{
			/// <summary>
			/// Receives a master that has already been checked to be an OccCSpecialComponentBase. A
			/// null return means no table is created.
			/// </summary>
			protected abstract OccNBaseComponentTable CreateMyTable(OccCSpecialComponentBase specialCompMaster);

			public StyledCdSpecialComponentTableCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove) : 
				base(nailboard, forceCreate, forceRemove)
			{
			}

			/// <summary>
			/// Non-point occurrences trigger an assertion and fall back to the origin.
			/// </summary>
			protected override Point2 GetControllingOccurrencePosition(BaseOccurrence controllingOcc)
			{
				if (controllingOcc is OccCPoint)
				{
					return (controllingOcc as OccCPoint).Translation.ToPoint2();
				}
				else
				{
					RedPillMod.Assert(false, "dev.owner", "Trying to get position of non OccCPoint occurrence.");
					return Point2.Zero;
				}
			}

			protected override OccNCommonTable CreateTable(BaseOccurrence master)
			{
				if (master is OccCSpecialComponentBase)
				{
					return CreateMyTable(master as OccCSpecialComponentBase);
				}
				else
				{
					return null;
				}
			}

			/// <summary>
			/// Unlike the connector table creator, this passes on the root and z-order manager it
			/// was given.
			/// </summary>
			protected override void CreateRenderable(IRenderable root, ZOrderManager zOrderManager, object source)
			{
				if (source is ISpecialComponentTableSource)
				{
					CreatedTable.Create2DRenderable(root, zOrderManager, source as ISpecialComponentTableSource);
				}
				else
				{
					RedPillMod.Assert(false, "dev.owner", "Attempt to create splice table renderable for non ISpliceTableSource object.");
				}
			}

			/// <summary>
			/// The component and the table are made visible for the measurements. Their saved flags
			/// are written back on every exit path.
			/// </summary>
			protected override void ArrangeDependant(BaseOccurrence controllingOcc, BaseGraphOcc dependant)
			{
				bool controllingOccWasVisible = controllingOcc.Visible;
				bool dependantWasVisible = dependant.Visible;

				if (!controllingOcc.Visible)
				{
					controllingOcc.Visible = true;
				}

				if (!dependant.Visible)
				{
					dependant.Visible = true;
				}

				OccCSpecialComponentBase specialComponent = controllingOcc as OccCSpecialComponentBase;

				// The early returns restore the original visibility first, because the restore at
				// the end is skipped.
				if (specialComponent == null)
				{
					controllingOcc.Visible = controllingOccWasVisible;
					dependant.Visible = dependantWasVisible;
					return;
				}

				OccCCableUnit cableUnit = specialComponent.GetCableUnit();
				int subCableUnitIndex = specialComponent.GetSubCableUnitIndex();

				// An index of -1 means the component has no sub cable unit, so the table is not
				// moved.
				if (cableUnit == null || subCableUnitIndex == -1)
				{
					controllingOcc.Visible = controllingOccWasVisible;
					dependant.Visible = dependantWasVisible;
					return;
				}

				Box occsBb = GetOccurrences(cableUnit, subCableUnitIndex).ToList().SumBoundingBoxes();
				Box tableBb = CreatedTable.BoundingBox;
				// The first move sends the table's top-centre point to the group's horizontal
				// centre, 0.02 below the group's bottom. Example: a group min y of 1.0 and a table
				// max y of 1.5 give a y shift of 0.98 − 1.5 = −0.52.
				CreatedTable.TransformBy(new Vector3(new Point3(tableBb.Center.x, tableBb.max.y, 0.0f), new Point3(occsBb.Center.x, occsBb.min.y - 0.02f, 0.0f)));

				// The box is read again because the first move changed it. The second shift is
				// purely horizontal and lines the table's centre up with the component's x.
				tableBb = CreatedTable.BoundingBox;
				CreatedTable.TransformBy(new Vector3(new Point3(tableBb.Center.x, 0.0f, 0.0f), new Point3(specialComponent.Translation.x, 0.0f, 0.0f)));

				controllingOcc.Visible = controllingOccWasVisible;
				dependant.Visible = dependantWasVisible;
			}

			protected override void CreateParentObjectsRelations(BaseOccurrence controllingOcc, BaseOccurrence dependant)
			{
				List<RelationAction> relActs = (controllingOcc.ParentOrganizer as FlexCableDrawing).GetRelActs(RelationType.SymbolCommonTable);
				// This creates a single SymbolCommonTable relation, with the actions configured on
				// the drawing. It casts the organizer to FlexCableDrawing, which the base
				// CreateRelations has already checked.
				controllingOcc.ParentOrganizer.AddOccOccRelation(controllingOcc, dependant, RelationType.SymbolCommonTable, 0, relActs);
			}

			/// <summary>
			/// Collects three groups from the drawing's organizer: derived graphics of the given
			/// cable unit and sub index, control path end symbols whose connectable object belongs
			/// to that same unit and index, and outer dimensions of that unit and index. The groups
			/// are merged with Union, so duplicates appear only once.
			/// </summary>
			private IEnumerable<OccCGraphBase> GetOccurrences(OccCCableUnit cableUnit, int subCableUnitIndex)
			{
				List<BaseOccurrence> organizerGraphics = _drawing.GetOrganizerOccurrences().ToList();
				List<BaseOccurrence> cableUnitOccs = organizerGraphics.Where(occ => occ is OccCGraphDerrivedBase && (occ as OccCGraphDerrivedBase).GetCableUnit() == cableUnit && (occ as OccCGraphDerrivedBase).GetSubCableUnitIndex() == subCableUnitIndex).ToList();
				List<BaseOccurrence> everythingElse = organizerGraphics.Except(cableUnitOccs).ToList();
				List<BaseOccurrence> outerDimensions = organizerGraphics.OfType<OccCOuterDimension>().Where(dim => dim.GetCableUnit() == cableUnit && dim.GetSubCableUnitIndex() == subCableUnitIndex).Cast<BaseOccurrence>().ToList();
				// From the occurrences not already picked, only control path end symbols belonging
				// to this cable unit and sub index are kept.
				everythingElse = everythingElse.Where(occ => occ is OccCControlPathEndSymbol && (occ as OccCControlPathEndSymbol).ConnectableObject.GetCableUnit() == cableUnit && (occ as OccCControlPathEndSymbol).ConnectableObject.GetSubCableUnitIndex() == subCableUnitIndex).ToList();
				return cableUnitOccs.Union(everythingElse).Union(outerDimensions).Cast<OccCGraphBase>();
			}
		}
	}
}
