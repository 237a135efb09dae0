/*
 * Provides the shared flow for commands that place a table on a nailboard or a cable drawing. The
 * two CreateOccRndr overloads build the table occurrence, register it with the drawing, prepare
 * its columns and content, create the renderable and attach it to the parent node. The two
 * Place...Dynamically methods pick the occurrence the table belongs to from the current selection,
 * call CreateOccRndr, add the relations, move the table to _position and call Finish.
 * CreateOccRndr sets _occ, _CreatedEntity and _Harness, and the placement methods read them
 * afterwards, so it must run first.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Reports;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Operators.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
	/// <summary>
	/// CmdN2DPlaceTableBase 
	/// base command for creating table, part accessory table and connector table
	/// inherit from CmdN2DPlaceConnBase
	/// </summary>
	public abstract class CmdN2DPlaceTableBase : CmdN2DPlaceConnBase
    {
        /// <summary>
        /// target position
        /// </summary>
        protected Point3 _position;

        /// <summary>
        /// the constructor of CmdN2DPlaceTableBase
        /// </summary>
        /// <param name="drawing"></param>
        /// <param name="parentNode"></param>
        public CmdN2DPlaceTableBase(Flex2DDrawing drawing, IRenderable parentNode)
			: base(drawing, parentNode, false)
		{
			
		}

        /// <summary>
        /// create instance of nail table occurrence
        /// </summary>
        /// <param name="drawing"></param>
        /// <param name="occ"></param>
        /// <param name="occPt"></param>
        /// <returns></returns>
		public abstract OccNCommonTable GetNewNailTableOcc(FlexNailboard drawing, BaseOccurrence occ, OccNBasePoint occPt);

        /// <summary>
        /// create instance of cable drawing table occurrence
        /// </summary>
        /// <param name="drawing"></param>
        /// <param name="occ"></param>
        /// <param name="occPt"></param>
        /// <returns></returns>
		public abstract OccNCommonTable GetNewCDTableOcc(FlexCableDrawing drawing, BaseOccurrence occ, OccCPoint occPt);

        /// <summary>
        /// get settings of table columns
        /// </summary>
        /// <returns></returns>
		public abstract TableColumns GetNewTableColumns();

        /// <summary>
        /// get renderable of table
        /// </summary>
        /// <param name="bottomPosition"></param>
        /// <param name="content"></param>
        /// <param name="caption"></param>
        /// <param name="note"></param>
        /// <param name="cols"></param>
        /// <param name="colWidths"></param>
        /// <param name="settings"></param>
        /// <param name="register"></param>
        /// <returns></returns>
		public abstract R2DTable GetNewTableRndr(Point3 bottomPosition, string[,] content, string caption, string note, TableColumns cols, float[] colWidths, TableSettings settings, bool register);

        /// <summary>
        /// create renderable relating to a nailboard from selected occurrence
        /// </summary>
        /// <param name="occ"></param>
        /// <param name="occPt"></param>
        /// <param name="selSymbol"></param>
        /// <returns></returns>
		public override BaseTransform2DVHSyncRenderable CreateOccRndr(OccBaseNailboard occ, OccNBasePoint occPt, string selSymbol)
		{
			// The subclass hook decides the concrete table occurrence. The casts below require it
			// to be an OccNBasePartTable, otherwise they throw InvalidCastException.
			_occ = GetNewNailTableOcc(Nailboard, occ, occPt);
			_drawing.AddOccurrence(_occ);
			_Harness = occ.GetHarness();
			TableColumns cols = GetNewTableColumns();
			ReportColumnService reportColumnService = new ReportColumnService();
			// Only connector occurrences have their column list updated from their connector
			// report, and this happens before the display-configuration settings are applied.
			if (occ is OccNConnector occNConnector)
			{
				reportColumnService.UpdateColumnsListFromReport(cols, occNConnector.ConnectorReport);
			}
			// Every table reaching this method takes its column settings from the ConnectorTable
			// entry of the display configuration, whatever its subclass.
			cols.InitiateFromTableColumnSettings(Nailboard.CurrentDisplayConfiguration.ConnectorTable.TableColumnSettings);
			string[,] tableContent = ((OccNBasePartTable)_occ).GetTableContent(occ, cols);
            object[,] tableContentData = ((OccNCommonTable)(OccNBasePartTable)_occ).GetTableContentData();
			float[] defaultColWidths = ((OccNCommonTable)(OccNBasePartTable)_occ).GetDefaultColWidths(tableContent, tableContentData);
			// The starting size grows with the content dimensions. For example, 5 entries in the
			// first dimension and 4 in the second give (0.1, -0.032, 0).
			Point3 bottomPosition = new Point3(tableContent.GetLength(0) * 0.02f, -tableContent.GetLength(1) * 0.008f, 0f);
			TableSettings settings = new TableSettings();
			// Null names and suppliers become empty strings, so the caption and note are never
			// null.
			string caption = occ.Name ?? "";
            string note = occ.Supplier ?? "";
			_CreatedEntity = GetNewTableRndr(bottomPosition, tableContent, caption, note, cols, defaultColWidths, settings, register: true);
			// If the parent node rejects the renderable, null is returned before FitTable and
			// AddRenderable run, but the occurrence added above stays in the drawing.
			if (!_parentNode.Add(_CreatedEntity))
			{
				return null;
			}
			((R2DTable)_CreatedEntity).FitTable();
			_occ.AddRenderable(_CreatedEntity, _parentNode);
			// The shared nailboard scale is updated only when the selected occurrence belongs to a
			// harness.
			OccNHarness harness = occ.GetHarness();
			if (harness != null)
			{
				OccAsBaseNailboard.Scale_VH = new ValueHolder(harness.HarnessScale.GetScaleRate());
			}
			return (BaseTransform2DVHSyncRenderable)_CreatedEntity;
		}

        /// <summary>
        /// create renderable relating to a cable drawing from selected connectable occurrence
        /// </summary>
        /// <param name="occ"></param>
        /// <param name="occPt"></param>
        /// <param name="selSymbol"></param>
        /// <returns></returns>
		public override BaseTransform2DVHSyncRenderable CreateOccRndr(BaseOccurrence occ, OccCGraphBase occPt, string selSymbol)
		{
			// Only connectable objects get a table on a cable drawing. Any other occurrence
			// returns null before anything is created.
			if (!(occ is OccCConnectableObject occCConnectableObject))
			{
				return null;
			}
			// The casts to OccNConnectorTable below require this hook to return that type.
			_occ = GetNewCDTableOcc(CableDrawing, occ, occPt as OccCPoint);
			Drawing.AddOccurrence(_occ);
			_CableUnit = DrawingOccurrenceExtension.GetCableUnit(occCConnectableObject);
			// Unlike the nailboard path, the columns and the renderable here are always connector
			// types, and GetNewTableColumns and GetNewTableRndr are not used.
			ConnectorTableCols cols = new ConnectorTableCols(assignEvent: true);
			new ReportColumnService().UpdateColumnsListFromReport(cols, occCConnectableObject.ConnectorReport);
			cols.InitiateFromTableColumnSettings(CableDrawing.CurrentDisplayConfiguration.ConnectorTable.TableColumnSettings);
			string[,] tableContent = ((OccNConnectorTable)_occ).GetTableContent(occCConnectableObject, cols);
            object[,] tableContentData = ((OccNConnectorTable)_occ).GetTableContentData();
			float[] defaultColWidths = ((OccNConnectorTable)_occ).GetDefaultColWidths(tableContent, tableContentData);
			Point3 bottomPosition = new Point3(tableContent.GetLength(0) * 0.02f, -tableContent.GetLength(1) * 0.008f, 0f);
			TableSettings settings = new TableSettings();
			string caption = occCConnectableObject.Name ?? "";
			string note = occCConnectableObject.Supplier ?? "";
			_CreatedEntity = new R2DConnectorTable(MathLib.Point3.Zero, bottomPosition, tableContent, caption, note, cols, defaultColWidths, settings, register: true);
			if (!_parentNode.Add(_CreatedEntity))
			{
				return null;
			}
			((R2DConnectorTable)_CreatedEntity).FitTable();
			_occ.AddRenderable(_CreatedEntity, _parentNode);
			return _CreatedEntity as R2DConnectorTable;
		}

        /// <summary>
        /// place table on nailboard dynamically
        /// </summary>
        /// <returns></returns>
		protected bool PlaceNailboardTableDynamically()
		{
			// A nailboard table needs a chosen parent point, and without one nothing is created.
			if (_occParentPt == null)
			{
				return false;
			}
			// Fills the candidate occurrences, the Lib2D views and a view id from the selected
			// point.
			HandleSelectedNBasePoint(out var occsList, out var occLib2DViews, out var id);
			OccBaseNailboard occBaseNailboard = null;
			// A Lib2D view takes priority over plain occurrences. With neither, the method returns
			// false before any occurrence is created.
			if (occLib2DViews.Any())
			{
				occBaseNailboard = (OccBaseNailboard)occLib2DViews.First();
			}
			else if (occsList.Any())
			{
				occBaseNailboard = occsList.First();
			}
			else
			{
				return false;
            }
			BaseTransform2DVHSyncRenderable occRndr = CreateOccRndr(occBaseNailboard, _occParentPt, null);
			// The creation relation is recorded even when CreateOccRndr returned null.
			Nailboard.AddOccOccRelation(occBaseNailboard, _occ, RelationType.OccOcc_ObjectCreation, 0, new List<RelationAction>(), false);
			FlexEventResult ree = default;
			// Views_Changed is raised only when the selection produced a non-empty view id.
			if (id != string.Empty)
			{
				Singleton<EventProvider>.Instance.Invoke(NamedEvents.Views_Changed, this, ref ree, id);
			}
			if (occRndr != null)
			{
				_CreatedEntity = occRndr;
				UpdateOccContent();
				if (_Harness != null)
				{
					if (_occ is OccBaseNailboard nailboardOcc)
					{
						// Both ratio parts are converted to float before dividing, so a 1:2 ratio
						// gives 0.5.
						HarnessScaleRatio harnessScale = _Harness.HarnessScale;
						float scale = (float)harnessScale.Ratio1 / (float)harnessScale.Ratio2;
						nailboardOcc.Scale_VH = new ValueHolder(scale);
					}
				}
				SetTablePosition();
				// The containment and derivation relations, the layer and Finish need the parent
				// point's harness. Without it the method returns false, even though the table has
				// already been created and positioned.
				OccNHarness harness = _occParentPt.GetHarness();
				if (harness != null)
				{
					Nailboard.AddOccOccRelation(_occParentPt, _occ, RelationType.OccContainsOcc, 0, Nailboard.GetRelActs(RelationType.OccContainsOcc), true);
					Nailboard.AddDrawingDerivationRootRelation(harness, OccAsBaseNailboard, _occParentPt, false);
					OccAsBaseNailboard.AssignLayer();
					Finish();
					return true;
				}
			}
			return false;
		}

        /// <summary>
        /// handle the placement of table on cable drawing dynamically
        /// </summary>
        /// <returns></returns>
		protected bool PlaceCableDrawingTableDynamically()
		{
			// A cable drawing table needs a selected graph element.
			if (_occSelected == null)
			{
				return false;
			}
			// Fills the candidate occurrences and the Lib2D views from the selected point. A view
			// again takes priority over a plain occurrence.
			HandleSelectedCPoint(out var occsList, out var occLib2DViews);
			BaseOccurrence baseOccurrence = null;
			if (occLib2DViews.Any())
			{
				baseOccurrence = (BaseOccurrence)occLib2DViews.First();
			}
			else if (occsList.Any())
			{
				baseOccurrence = occsList.First();
			}
			else
			{
				return false;
            }
			BaseTransform2DVHSyncRenderable occRndr = CreateOccRndr(baseOccurrence, _occSelected, null);
			// The creation relation carries the RecalcPlacementPositionOnRelationChanged action
			// and is recorded before the renderable is checked for null.
			CableDrawing.AddOccOccRelation(baseOccurrence, _occ, RelationType.OccOcc_ObjectCreation, 0, new List<RelationAction> { RelationAction.RecalcPlacementPositionOnRelationChanged }, false);
			if (occRndr != null)
			{
				_CreatedEntity = occRndr;
				UpdateOccContent();
				SetTablePosition();
				CableDrawing.AddOccOccRelation(_occSelected, _occ, RelationType.OccContainsOcc, 0, CableDrawing.GetRelActs(RelationType.OccContainsOcc), true);
				// Links the table to the cable unit and the sub-cable unit index of the selected
				// element.
				CableDrawing.AddCableUnitOccRelation(DrawingOccurrenceExtension.GetCableUnit(_occSelected), DrawingOccurrenceExtension.GetSubCableUnitIndex(_occSelected), _occ);
				OccAsBaseNailboard.AssignLayer();
				Finish();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Moves the created renderable to _position and redraws the view. It needs _CreatedEntity
		/// to be set first, as both placement methods do.
		/// </summary>
		private void SetTablePosition()
		{
			_CreatedEntity.Translation = _position.ToVector3();
			Drawing.CurrentView.Render();
		}

		/// <summary>
		/// Only decorable occurrences have their content refreshed. Any other table occurrence is
		/// left unchanged.
		/// </summary>
		private void UpdateOccContent()
		{
			if (_occ is IDecorableOccurrence decorableOccurrence)
			{
				decorableOccurrence.UpdateContent(true);
			}
		}
    }
}
