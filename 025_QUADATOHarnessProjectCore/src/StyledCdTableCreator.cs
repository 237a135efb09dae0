/*
 * Serves as the generic base for cable drawing table creators, filling in StyledItemCreatorBase's
 * steps for a table of type T. A controlling occurrence counts as done once it has any slave of
 * type T. Creation builds at most one table, adds it to the drawing, moves it to the controlling
 * position, draws it and fits it. The table is kept in _createdTable, which subclasses read in
 * CreateRenderable and ArrangeDependant. Those methods therefore see the table from the most
 * recent creation.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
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
		abstract class StyledCdTableCreator<T> : StyledItemCreatorBase where T : OccNCommonTable
		{
			private COccurrenceAdapterFactory _adapterFactory;
			/// <summary>
			/// This holds the last table built. It is overwritten on each creation and stays set
			/// even when a later CreateTable returns null only for the cast result.
			/// </summary>
			private T _createdTable;

			public StyledCdTableCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove) : 
				base(nailboard, forceCreate, forceRemove)
			{
				_adapterFactory = new COccurrenceAdapterFactory();
			}

			protected override IEnumerable<BaseOccurrence> GetDependantOccurrences(BaseOccurrence controllingOcc)
			{
				return controllingOcc.GetSlaveOccs().Where(occ => occ is T);
			}

			protected override bool AreAllDependantsCreated(BaseOccurrence controllingOcc, List<BaseOccurrence> depOcc)
			{
				return depOcc.Count > 0;
			}

			protected override IEnumerable<BaseOccurrence> CreateDependantOccurrences(BaseOccurrence controllingOcc)
			{
				// Connectable objects with any connection pin get no table. The method is an
				// iterator, so none of these steps runs until the result is enumerated.
				if (controllingOcc is OccCConnectableObject && (controllingOcc as OccCConnectableObject).GetPins().ToList().Any(pin => pin.IsConnectionPin))
				{
					yield break;
				}

				_adapterFactory.GetAdapter(controllingOcc);
				// A table that is not of type T becomes null and ends creation.
				_createdTable = CreateTable(controllingOcc) as T;

				if (_createdTable == null)
				{
					yield break;
				}

				_drawing.AddOccurrence(_createdTable);

				Point2 translation = GetControllingOccurrencePosition(controllingOcc);
				// The table is shifted by the position taken as a vector.
				_createdTable.TransformBy(translation.ToVector3());

				CreateRenderable(RenderableRoot, ZOrderManager, controllingOcc);
				// FitTable is called only after CreateRenderable has drawn the table.
				_createdTable.FitTable();

				yield return _createdTable;
			}

			protected override void CreateRelations(BaseOccurrence controllingOcc, BaseOccurrence dependant)
			{
				_adapterFactory.GetAdapter(controllingOcc);

				FlexCableDrawing fcd = controllingOcc.ParentOrganizer as FlexCableDrawing;

				if (fcd == null)
				{
					// If the organizer is not a FlexCableDrawing, an assertion is raised and no
					// relations are made.
					RedPillMod.Assert(false, "dev.owner", "Cable drawing display configuration adds connector table to organizer, which is not cable drawing.", false, true, true);
					return;
				}

				CreateParentObjectsRelations(controllingOcc, dependant);

				ICableDrawingOccurrence cdOcc = controllingOcc as ICableDrawingOccurrence;

				if (cdOcc != null)
				{
					OccCCableUnit cableUnit = cdOcc.GetCableUnit();
					int subCableUnitIndex = cdOcc.GetSubCableUnitIndex();

					// A negative sub cable unit index skips the cable unit relations. The parent
					// relations above are still created.
					if (subCableUnitIndex >= 0)
					{
						_adapterFactory.GetAdapter(dependant).CreateCableUnitRelations(dependant, cableUnit, fcd, subCableUnitIndex);
					}
				}
			}

			protected T CreatedTable
			{
				get => _createdTable;
			}

			protected abstract override IEnumerable<BaseOccurrence> GetControllingOccs(IEnumerable<BaseOccurrence> occs);
			protected abstract override void ArrangeDependant(BaseOccurrence controllingOcc, BaseGraphOcc dependant);

			protected abstract Point2 GetControllingOccurrencePosition(BaseOccurrence controllingOcc);
			protected abstract OccNCommonTable CreateTable(BaseOccurrence master);
			protected abstract void CreateRenderable(IRenderable root, ZOrderManager zOrderManager, object source);
			protected abstract void CreateParentObjectsRelations(BaseOccurrence controllingOcc, BaseOccurrence dependant);
		}
	}
}
