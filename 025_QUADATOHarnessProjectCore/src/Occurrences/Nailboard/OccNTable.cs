using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// Occurrence for the text with the attached table <br/>
	/// Implements the drawable object, that is used for document styles <br/>
	/// <seealso cref="QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence" />
	/// <seealso cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.ICableDrawingOccurrence" />
	/// <seealso cref="QUADATO.Harness.ProjectCore.Occurrences.Nailboard.IDrawingTableOccurrence" />
	/// <seealso cref="QUADATO.Harness.ProjectCore.Occurrences.Drawing.ITextOccurrence" />
	/// <seealso cref="QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailEntity" />
	[Serializable]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbCustomTable")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdCustomTable")]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[]
	{
		"Selectable", "LibraryName", "Supplier", "Manufacturer", "ERPNumber", "ManufacturingColor", "LeadTime", "Temperature", "MinimumOrderQuantity", "CostPerItem", "CostPerUnit",
		"WeightPerItem", "WeightPerUnit", "Width_VH", "Color", "Rotation_VH", "Scale_VH",
	})]
	[ApiIgnoreProperties(InheritThisAttribute = false, IgnoredPropertiesHpdNames = new[] { "AvoidApplyDisplayConfiguration" })]
	[SerializedClass("o2_table")]
	public class OccNTable : OccBaseNailEntity, IDrawingTableOccurrence
	{
		/// Default constructor
		public OccNTable()
		{
		}

		/// <summary> Constructor </summary>
		/// <param name="drawing"></param>
		public OccNTable(Flex2DDrawing drawing)
			: base(drawing)
		{
			_type = OCC_TYPE.nTABLE;
		}

		#region UVP_PROPERTIES
		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnTablePosition1", Description = "pgdTablePosition1", Options = EditableOptions.UvpModifiable, Category = "pgcAdvanced", UnitClass = UNIT_CLASS.COORDINATE)]
		[ForceRefresh]
		public ValueHolderList TableTopPosition_VH
		{
			get
			{
				if (GetRenderable() is R2DTable tableRenderable)
					return tableRenderable.TableTopPosition_VH;
				return null;
			}
			set
			{
				if (GetRenderable() is R2DTable tableRenderable)
					tableRenderable.TableTopPosition_VH = value;
				UpdateDecorations();
			}
		}

		#if !QUADATO_SWAGGER
		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnTablePosition2", Description = "pgdTablePosition2", Options = EditableOptions.UvpModifiable, Category = "pgcAdvanced", UnitClass = UNIT_CLASS.COORDINATE)]
		[ForceRefresh]
		#endif
		public ValueHolderList TableBottomPosition_VH
		{
			get
			{
				if (GetRenderable() is R2DTable tableRenderable)
					return tableRenderable.TableBottomPosition_VH;
				return null;
			}
			set
			{
				if (GetRenderable() is R2DTable tableRenderable)
					tableRenderable.TableBottomPosition_VH = value;
				UpdateDecorations();
			}
		}

		/// <summary>PropertyGridItem for the Table's Columns</summary>
		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.TableEditorNB", Name = "pgnTable", Description = "pgdTable", Category = "pgcAdvanced")]
		#if !QUADATO_SWAGGER
		[ForceRefresh]
		#endif
		public virtual TableConfiguration TableConfigurationUI
		{
			get
			{
				if (GetRenderable() is R2DTable tableRenderable)
					return tableRenderable.TableConfigurationUI;
				return null;
			}
			set
			{
				if (GetRenderable() is R2DTable tableRenderable)
					tableRenderable.TableConfigurationUI = value;
				UpdateDecorations();
			}
		}
		public virtual TableColumns TableColumns { get { return null; } set { } }

		[UvpProperty("Nailboard", "pgnFlex2DDrawing", "pgdFlex2DDrawing", "PropGrid")]
		public override Flex2DDrawing Drawing => base.Drawing;

		/// <summary>PropertyHolder for Scale</summary>
		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.n1LabCtrlNBScale", Name = "pgnScale2", Description = "pgdScale2", Category = "pgcPosition", UnitClass = UNIT_CLASS.NONE)]
		public override ValueHolder Scale_VH
		{
			get
			{
				ValueHolder vh = base.Scale_VH;

				if (vh.NumVal == 0) // Avoid NaN or infinity (e.g. with empty Nailboard layout string during import)
				{
					return new ValueHolder(1);
				}
				else
				{
					return vh;
				}
			}
			set
			{
				base.Scale_VH = value;
			}
		}
		#endregion

		public override OccurrenceActionType GetDefaultDisabledActions()
		{
			return OccurrenceActionType.Rotate | OccurrenceActionType.FlipVertical | OccurrenceActionType.FlipHorizontal;
		}

		protected override RelationAction GetRelAction(RelationAction origRelAct)
		{
			return RelationAction.Translation;
		}

		public override Point3 GetLinkLinePosition()
		{
			var tableRenderable = GetRenderable() as R2DTable;
			var fromNode = Drawing.GetMasterOccsFirst(this, RelationType.IsBundleLineOfOcc);
			var from = Point3.Zero;
			if (fromNode is OccNBasePoint basePointFromOccurrence)
				from = basePointFromOccurrence.Center;
			else if (fromNode is OccCPoint nodePointFromOccurrence)
				from = nodePointFromOccurrence.Center;
			if (tableRenderable != null && from.IsValid())
			{
				var topLeft = tableRenderable.TableTopPosition;
				var bottomRight = tableRenderable.TableBottomPosition;
				var topRight = new Point3(topLeft.X, bottomRight.Y, 0);
				var bottomLeft = new Point3(bottomRight.X, topLeft.Y, 0);
				var points = new List<Point3>
				{
					Math2D.GetCenterPoint(topLeft, topRight),
					Math2D.GetCenterPoint(topRight, bottomRight),
					Math2D.GetCenterPoint(bottomRight, bottomLeft),
					Math2D.GetCenterPoint(bottomLeft, topLeft)
				};
				points.Sort(new Point3Comparer(from));
				return points.First();
			}
			return base.GetLinkLinePosition();
		}

		protected override bool DisabledScale => false;

		protected override void SetLayout()
		{
			FitTable();
			base.SetLayout();
		}

		public override void AfterAddToGraphicControl()
		{
			base.AfterAddToGraphicControl();
			if (_organizer != null && TableColumns != null && _organizer.CompatibilityVersion < new Version(10, 5))
			{
				var nbLinkCols = new List<TableColumnSetting>();
				foreach (TableColumnSetting tableColumn in TableColumns)
				{
					if (tableColumn.Name == "PartNumber")
					{
						nbLinkCols.Add(tableColumn);
					}
				}
				foreach (TableColumnSetting tableColumn in TableColumns.ToList())
				{
					if (tableColumn.Name == "LibName")
					{
						foreach (var nbLinkCol in nbLinkCols)
						{
							TableColumns.Remove(nbLinkCol);
						}
						tableColumn.Name = "PartNumber";
						break;
					}
				}

				UpdateMe();
			}
		}

		public override bool ShowProperty(String name)
		{
			if (false == base.ShowProperty(name))
			{
				return false;
			}
			if ("Rotation_VH" == name)
			{
				return false;
			}
			if ("Width_VH" == name)
			{
				return false;
			}
			if ("LinePattern" == name)
			{
				return false;
			}
			if ("Color" == name)
			{
				return false;
			}
			return true;
		}

		public static string FormatPropertyForUI(Property property)
		{
			if (property.PropDef.DataType == typeof(bool))
			{
				return property.ValueHolder.NumVal.IsEqual(0d, 1e-12) ? String.Empty : Singleton<LRS>.Instance["yes", "#yes"];
			}
			return property.ReturnValueByType().ToString();
		}

		public static string GetCellContent(ReportEntryLight entry, string columnName)
		{
			var cellContent = FormatPropertyForUI(entry.Properties[columnName]); // default
			if (columnName == "CoatingMaterial" || columnName == "CoatingMaterialTo" || columnName == "CoatingMaterialFrom")
			{
				if (entry.Properties[columnName].PersistentTags.ContainsKey("CoatingMaterial") && Enum.TryParse(entry.Properties[columnName].PersistentTags["CoatingMaterial"].ToString(), out CoatingMaterial parsedCoatingMaterial))
				{
					cellContent = Singleton<UserTranslation>.Instance.GetEnum("PropGrid", parsedCoatingMaterial);
				}
			}
			return cellContent;
		}

		public float[] GetDefaultColWidths(string[,] content, object[,] contentData)
		{
			var tableConfiguration = new TableConfiguration { TContent = content, TContentData = contentData };
			tableConfiguration.CorrectColWidths();
			return tableConfiguration.ColWidths;
		}

		public void RefreshContent()
		{
			if (GetRenderable() is R2DTable tableRenderable)
			{
				tableRenderable.RefreshContent();
			}
		}

		/// <summary>
		/// Reloads the content.
		/// Creates the content list with header and content from scratch.
		/// </summary>
		public void ReloadContent()
		{
			if (GetRenderable() is R2DTable tableRenderable && tableRenderable.Attached && TableColumns != null)
			{
				TableColumns.UpdateCustomPropsList(_organizer); // Update the property list
				tableRenderable.RefreshContent(GetTableContent(), GetTableContentData());    // load the content
				tableRenderable.FitTable();
			}
		}

		/// FitTable
		public void FitTable()
		{
			var originalHeight = Height;
			if (GetRenderable() is R2DTable tableRenderable)
			{
				tableRenderable.FitTable();
			}
			if (TableConfigurationUI != null && TableConfigurationUI.TSettings != null && TableConfigurationUI.TSettings.HeaderOnBtm)
			{
				var heightDiff = Height - originalHeight;
				if (Math.Abs(heightDiff) > 0)
				{
					TransformBy(new Vector3(0f, (float)heightDiff, 0));
				}
			}
		}

		public virtual void RebindContent()
		{
			if (GetRenderable() is R2DTable tableRenderable)
			{
				tableRenderable.RefreshContent(GetTableContent(), GetTableContentData());
			}
		}

		public virtual String[,] GetTableContent()
		{
			if (GetRenderable() is R2DTable tableRenderable)
			{
				return tableRenderable.TableConfigurationUI.TContent;
			}
			return null;
		}

		public virtual string[,] GetTableContentWithoutHeader()
		{
			return GetTableContent();
		}

		public virtual Object[,] GetTableContentData()
		{
			if (GetRenderable() is R2DTable tableRenderable)
			{
				return tableRenderable.TableConfigurationUI.TContentData;
			}
			return null;
		}

		public void UpdateTableSize()
		{
			if (GetRenderable() is R2DTable tableRenderable && tableRenderable.Attached)
			{
				if (TableConfigurationUI != null)
					TableConfigurationUI.CorrectColWidths();
				tableRenderable.UpdateTableSize();
				tableRenderable.FitTable();
				_organizer.InvokeRelatedObjectsOcc(this, ID, RelationAction.UpdateConfiguration, null, true);
				UpdateDecorations();
			}
		}

		protected IReportColumnServiceForNailboard ReportColumnService => SimpleIoCContainer.GetInstance<IReportColumnServiceForNailboard>(null);

		/// <summary>
		/// Returns the raster position if the IoccVDoc Object is bound on a raster position or empty string if not.
		/// </summary>
		protected String GetRasterPosition(IOccDrawingSurfaceProtection occBp, OccNRaster occRaster)
		{
			string strText = string.Empty;
			if (occBp == null)
				return string.Empty;

			if (occRaster == null)
				return string.Empty;
			Point3 ptStart, ptEnd;
			occBp.GetEndPositions(out ptStart, out ptEnd);
			strText = occRaster.GetLabel(ptStart);
			if (strText != "")
			{
				strText += " - " + occRaster.GetLabel(ptEnd);
			}
			return strText;
		}

		/// <summary>
		/// Returns the text in the OccNTable.
		/// </summary>
		/// <returns>the text in the OccNTable</returns>
		public string GetText()
		{
			if (GetRenderable() is R2DTable tableRenderable)
			{
				var tableConfiguration = tableRenderable.TableConfigurationUI;
				if (tableConfiguration != null)
				{
					String strText = "";

					String[,] contentArr = tableConfiguration.TContent;
					int maxCol = contentArr.GetUpperBound(0);
					int maxRow = contentArr.GetUpperBound(1);

					for (int i = contentArr.GetLowerBound(0); i <= maxCol; i++)
					{
						for (int j = contentArr.GetLowerBound(1); j <= maxRow; j++)
						{
							string text = contentArr[i, j];
							strText += text;
						}
					}
					return strText;
				}
			}
			return "";
		}

		public void ReorderColumns(List<Tuple<int, int>> reorderList)
		{
			if (GetRenderable() is R2DTable tableRenderable)
			{
				tableRenderable.ReorderColumns(reorderList, TableColumns);
			}
		}
	}
}
