/*
 * Shows a connector's pin and wire table as an occurrence on a nailboard or cable drawing, tied to
 * a master connector, assembly or connectable object found through the organizer. Rows come from
 * the master's ConnectorReport if it has one, otherwise from its ConnectorTable. Each row is kept
 * or dropped by the UnconnectedPins and UnconnectedWires flags, which live on the
 * R2DConnectorTable renderable. The column and flag setters rebuild the renderable's content and
 * then call UpdateDecorations. Until Create2DRenderable has attached an R2DConnectorTable, those
 * setters only update decorations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.Core.Attributes;
using OCC_TYPE = QUADATO.Harness.ProjectCore.OCC_TYPE;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	[Serializable]
	[ApiClass(ApiName = "OccNbConnectorTable", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
	[ApiClass(ApiName = "OccCdConnectorTable", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
	[SerializedClass("o2_conntbl")]
	[UvpClass("OccNConnectorTable", "OCC_TYPE.nCONNECTOR_TABLE", "OCC_TYPE.nCONNECTOR_TABLE", "Studio", UVPEnvironment.Nailboard | UVPEnvironment.CableDrawing)]
	public class OccNConnectorTable : OccNBasePartTable, IDecorableOccurrence
	{
		public OccNConnectorTable()
		{
		}

		public OccNConnectorTable(FlexNailboard nailboard, IConnectableOccurrence2D conn) : base(nailboard, conn.IDW, conn.Name)
		{
			// Initialize copies the library ID and version from the source and fixes the
			// occurrence type; the name was already passed to the base constructor.
			Initialize(conn as BaseOccurrence);
			_2DChunkID = conn.LibPrevId;
		}

		public OccNConnectorTable(FlexCableDrawing drawing, OccCConnectableObject occC) : base(drawing, occC.IDW, occC.TableName)
		{
			Initialize(occC);
			_2DChunkID = occC.LibPrevId;
		}

		[UvpProperty("Connector", "pgnConnector", "pgdConnector", "PropGrid")]
		public IUVPNBConnector Connector => GetLinkedMaster() as IUVPNBConnector;

		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ColumnsTableEditor", Name = "pgnColumns",
			Description = "pgdColumns", Category = "pgcAdvanced")]
		[ForceRefresh]
		public ConnectorTableCols ConnTableColsUI
		{
			get
			{
				if (GetRenderable() is R2DConnectorTable connTable)
					return connTable.ConnTableCols;
				return null;
			}
			set
			{
				var connTable = GetRenderable() as R2DConnectorTable;
				var occConn   = GetLinkedMaster();
				if (connTable != null && occConn != null)
				{
					var settings   = connTable.TableConfigurationUI.TSettings;
					// The renderable still holds the previous columns here, so GetNewSortColumn
					// gets both the old sort column and the old column list before the new columns
					// are assigned below.
					settings.SortColumn = value.GetNewSortColumn(settings.SortColumn, connTable.ConnTableCols);
					connTable.RefreshContent(
						GetTableContent(occConn, value, settings.SortColumn, settings.SortOrder),
						GetTableContentData());
					// The new columns are stored only after the content built from them has been
					// pushed to the renderable.
					connTable.ConnTableCols = value;
				}

				UpdateDecorations();
			}
		}

		public override TableColumns TableColumns
		{
			// Reading and writing both go through ConnTableColsUI, so the base-typed property
			// behaves the same as the editor property.
			set => ConnTableColsUI = value as ConnectorTableCols;
			get => ConnTableColsUI;
		}

		[ApiProperty(ApiName = "UnconnectedPins", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/UnconnectedPins/*", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.ProjectData)]
		[Editable(Name = "pgnUnconnectedPins", Description = "pgdUnconnectedPins", Category = "pgcAdvanced")]
		public bool UnconnectedPins
		{
			set
			{
				var connTable = GetRenderable() as R2DConnectorTable;
				var occConn   = GetLinkedMaster();
				if (connTable != null && occConn != null)
				{
					// The flag is set before the rebuild because GetTableContent reads
					// UnconnectedPins back from this renderable.
					connTable.UnconnectedPins = value;
					var tableConfig = connTable.TableConfigurationUI;
					connTable.RefreshContent(
						GetTableContent(occConn, ConnTableColsUI, tableConfig.TSettings.SortColumn, tableConfig.TSettings.SortOrder),
						GetTableContentData());
					// Filtering can change the number of rows, so the table is resized after the
					// refresh.
					connTable.UpdateTableSize();
				}

				UpdateDecorations();
			}
			// With no R2DConnectorTable present, the getter returns true, so unconnected pins are
			// included.
			get => !(GetRenderable() is R2DConnectorTable connTable) || connTable.UnconnectedPins;
		}

		[ApiProperty(ApiName = "UnconnectedWires", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/UnconnectedWires/*", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.ProjectData)]
		[Editable(Name = "pgnUnconnectedWires", Description = "pgdUnconnectedWires", Category = "pgcAdvanced")]
		public bool UnconnectedWires
		{
			set
			{
				var connTable = GetRenderable() as R2DConnectorTable;
				var occConn   = GetLinkedMaster();
				if (connTable != null && occConn != null)
				{
					connTable.UnconnectedWires = value;
					var tableConfig = connTable.TableConfigurationUI;
					connTable.RefreshContent(
						GetTableContent(occConn, ConnTableColsUI, tableConfig.TSettings.SortColumn, tableConfig.TSettings.SortOrder),
						GetTableContentData());
					connTable.UpdateTableSize();
				}

				UpdateDecorations();
			}
			get => !(GetRenderable() is R2DConnectorTable connTable) || connTable.UnconnectedWires;
		}

		public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
		{
			base.Create2DRenderable(parentRndr, zorderMan);
			// The table renderable is built only when the master can supply connector rows.
			if (GetLinkedMaster() is IConnectorTableSource occConn)
				Create2DRenderable(parentRndr, zorderMan, occConn);
		}

		public override BaseOccurrence GetLinkedMaster()
		{
			// On a nailboard, an assembly master wins over a connector master. On a cable drawing,
			// the master is a connectable object. A document that is neither gives null.
			if (Nailboard != null)
				return ParentOrganizer.GetMasterOccsFirstIs<OccNAssembly>(this) ??
				       ParentOrganizer.GetMasterOccsFirst<OccNConnector>(this);

			if (CableDrawing != null)
				return ParentOrganizer.GetMasterOccsFirst<OccCConnectableObject>(this);

			return null;
		}

		public override void UpdateMe()
		{
			var master   = GetLinkedMaster() as IConnectorTableSource;
			var connTabl = GetRenderable() as R2DConnectorTable;
			if (connTabl != null && master != null)
			{
				var cols        = connTabl.ConnTableCols;
				// The column list is updated from the report before the sort column is worked out.
				// Here cols and connTabl.ConnTableCols are the same object.
				ReportColumnService.UpdateColumnsListFromReport(cols, master.ConnectorReport);
				var tableConfig = connTabl.TableConfigurationUI;
				var sortCol     = cols.GetNewSortColumn(tableConfig.TSettings.SortColumn, connTabl.ConnTableCols);
				// The caption follows the master's name only while the table's own name still
				// matches it, ignoring case. Otherwise the user's name is kept.
				connTabl.RefreshContent(GetTableContent(master as BaseOccurrence, cols, sortCol, tableConfig.TSettings.SortOrder),
			                                  GetTableContentData(),
			                                  NameChangedByUserCheck(master as BaseOccurrence) ? master.Name : Name, 
			                                  tableConfig.Note);
			}
		}

		public override bool RelinkMe(List<OccBaseNailboard> newOccs, OccNBasePoint oldPt, OccNBasePoint newPt)
		{
			// The new connector is matched by IDW first, then by Name plus LibID. A match that
			// sits under an assembly is rejected. So is a new point that is not a fan point of
			// that connector. Each of these cases returns false.
			if (GetLinkedMaster() is IDerivedDrawingOccurrence oldConn)
			{
				var oldConnIDW = oldConn.IDW;
				var newConns   = newOccs.Where(o => o is OccNConnector || o is OccNAssembly).Cast<OccBaseNailWorkBunch>();
				var occConn    = newConns.FirstOrDefault(conn => conn.IDW == oldConnIDW);
				if (occConn == null)
				{
					var oldConnName  = oldConn.Name;
					var oldConnLibID = oldConn.LibID;
					occConn = newConns.FirstOrDefault(conn => conn.Name == oldConnName && conn.LibID == oldConnLibID);
				}

				// Without a match this is false, and the null check below then ends the relink.
				bool isAssCase = occConn?.Parents.OfType<OccNAssembly>().Any() ?? false;
				if (occConn != null && !isAssCase)
				{
					var occConnCas = occConn as IConnectableOccurrence2D;
					if (newPt is IFanPointBase fanPt && fanPt.IsConnFanPoint(occConnCas))
					{
						if (base.RelinkMe(newOccs, oldPt, newPt))
						{
							// The old master relation is removed before the ConnectorTypeTitle
							// relation to the new connector is added, so the table has a single
							// master.
							Nailboard.RemoveOccRelations(oldConn as BaseOccurrence, this);
							Nailboard.AddOccOccRelation(occConn, this, RelationType.ConnectorTypeTitle, 0, new List<RelationAction>(), true);
							// Example: the old master is "X1" and the table name is "x1", so the
							// table takes the new connector's name. A table the user renamed to
							// "Left block" keeps that name.
							if(NameChangedByUserCheck(oldConn as BaseOccurrence ))
							{
								_name = occConn.Name;
							}							
							return true;
						}

						return false;
						
					}
				}
			}

			return false;
		}

		private bool NameChangedByUserCheck(BaseOccurrence oldConn)
		{
			// With a null oldConn, this is true only when _name is also null.
			return string.Equals(oldConn?.Name, _name, StringComparison.CurrentCultureIgnoreCase);
		}

		protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
		{
			base.ApplyDisplayConfiguration(style);
			// The table configuration is applied first. Each flag assignment then rebuilds the
			// content on its own, and FitTable runs last on the final rows.
			this.SetTableConfiguration(style.ConnectorTable);
			UnconnectedWires = style.ConnectorTable.ShowUnconnectedWires;
			UnconnectedPins = style.ConnectorTable.ShowUnconnectedPins;
			FitTable();
		}

		public override OccNBasePoint GetControlPoint()
		{
			// The first parent that is a fan control point or a fan flat point is returned.
			// Without one, the result is null.
			return Parents.FirstOrDefault(parent => parent is OccNFanControlPoint || parent is IFanFlatPoint) as OccNBasePoint;
		}
		
		protected override void Initialize(BaseOccurrence occ)
		{
			_libID = occ.LibID;
			_libVersion = occ.LibVersion;
			_type = OCC_TYPE.nCONNECTOR_TABLE;
		}

		/// <summary>
		/// The result is null when no R2DConnectorTable renderable exists.
		/// </summary>
		public override string[,] GetTableContent()
		{
			var connTable = GetRenderable() as R2DConnectorTable;
			if (connTable != null)
			{
				var config = connTable.TableConfigurationUI;
				return GetTableContent(GetLinkedMaster(), connTable.ConnTableCols, config.TSettings.SortColumn, config.TSettings.SortOrder);
			}

			return null;
		}

		protected override string[,] GetTableContent(BaseOccurrence selOccurrence, TableColumns cols, int sortCol, SortedOrder sortOrder)
		{
			// The result is null unless the columns are connector columns and the occurrence can
			// supply connector rows.
			if (!(cols is ConnectorTableCols connCols) || !(selOccurrence is IConnectorTableSource conn))
				return null;
			var                  colsCount = connCols.ColsCount();
			var content   = new List<string[]>();
			
			// The plain ConnectorTable is used only when there is no report, so the two sources
			// never both feed rows.
			if (conn.ConnectorTable != null && conn.ConnectorReport == null)
			{
				foreach (var cRow in conn.ConnectorTable)
				{
					var pwc = cRow.Connected;
					// Connected rows are always kept; unconnected pins and wires are kept only if
					// their flag is set.
					if (pwc == PinWireConnection.Connected ||
					    pwc == PinWireConnection.NotConnectedPin && UnconnectedPins ||
					    pwc == PinWireConnection.NotConnectedWire && UnconnectedWires)
					{
						content.Add(conn.GetContentRow(cRow, connCols));
					}
				}
			}

			if (conn.ConnectorReport != null)
			{
				foreach (var reportRow in conn.ConnectorReport)
				{
					// A row without OccName is an unconnected pin. A row with OccName but no OccID
					// is an unconnected wire. A row with both is connected.
					var pwc = reportRow.Properties.ContainsKey("OccName") ? reportRow.Properties.ContainsKey("OccID") ? PinWireConnection.Connected: PinWireConnection.NotConnectedWire : PinWireConnection.NotConnectedPin;
					if (pwc == PinWireConnection.Connected ||
					    pwc == PinWireConnection.NotConnectedPin && UnconnectedPins ||
					    pwc == PinWireConnection.NotConnectedWire && UnconnectedWires)
					{
						content.Add(conn.GetContentRow(reportRow, connCols));
					}
				}
			}

			// The collected rows and the column count go to FinalizeTableContent, which builds the
			// returned 2D array using the sort column and order.
			return FinalizeTableContent(cols, sortCol, sortOrder, content, colsCount);
		}

		public void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan, IConnectorTableSource occConn)
		{
			// A fresh default column set is used, so every new table starts with the same columns.
			var columns = new ConnectorTableCols(true);
			var content = GetTableContent(occConn as BaseOccurrence, columns);

			var defColWidths = GetDefaultColWidths(content, GetTableContentData());
			// pt2 is a size vector. For a 3 by 5 array it spans 3 cell widths in X and minus 5
			// cell heights in Y, so the table grows downward from its left-top point.
			var pt2          = new Point3(content.GetLength(0) * DEFAULT_CELL_WIDTH, -content.GetLength(1) * DEFAULT_CELL_HEIGHT, 0);
			var lt           = GetLeftTopPoint(_initTransl, pt2.X, -pt2.Y);
			var tableSetting = new TableSettings(_organizer.Project.Settings.DefaultTextFont2D)
			                   {
				                   UseCaption = true,
				                   UseNote = true
			                   };
			// Null names and suppliers become empty strings before they reach the renderable.
			var name         = occConn.Name != null ? occConn.Name : "";
			var supplier     = occConn.Supplier != null ? occConn.Supplier : "";
			var renderable   = new R2DConnectorTable(lt, lt + pt2, content, name, supplier, columns, defColWidths, tableSetting, true);
			// The renderable is attached to the parent, registered with this occurrence, and then
			// placed on its layer.
			parentRndr.Add(renderable);
			AddRenderable(renderable);
			AssignLayer(zorderMan);
		}
	}
}
