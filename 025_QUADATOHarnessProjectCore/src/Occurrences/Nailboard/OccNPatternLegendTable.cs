/*
 * A legend table listing each distinct fill pattern used by channels and flat cables on a
 * nailboard, or by bundle protections on a cable drawing. Each row carries the object type names
 * that share the pattern. GetData gathers the patterns and names as parallel lists. GetContent
 * turns the names into rows that follow the current column order and visibility.
 * GetTableContentData supplies the pattern objects as per-row data. GetTableContent sorts the rows
 * and the data together, adds the header at the top or bottom, and transposes the result into a
 * column-major array for the R2DPatternLegendTable renderable. The column set lives on that
 * renderable, so most paths depend on GetRenderable returning it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	[ApiClass(ApiName = "OccNbPatternLegendTable", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
	[ApiClass(ApiName = "OccCdPatternLegendTable", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
	[SerializedClass("o2_patlegtbl")]
	[UvpClass("OccNPatternLegendTable", "OCC_TYPE.nPATTERN_LEGEND_TABLE", "OCC_TYPE.nPATTERN_LEGEND_TABLE", "Studio", UVPEnvironment.NonStudio|UVPEnvironment.Designer)]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]
	{
		"AvoidApplyDisplayConfiguration"
	})]
	[Serializable]
	public class OccNPatternLegendTable : OccNTable, ITranslateableTableOccurrence, IDrawingTableOccurrence, IDecorableOccurrence, IStyleableOccurrence, IGraphicalOccurrence, IOccurrence, IRelationTarget, ICloneable, ISelectableHl<BaseOccurrence>, ISelectable<BaseOccurrence>, ITreeEntityDescriptor<BaseOccurrence>, ITreeEntity<BaseOccurrence>, IIDentifiable, IParentOf<BaseOccurrence>, IChildOf<BaseOccurrence>, INameable, IManagedByObjectLoader, IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid, IDecorable
	{
		// Both constructors set the same three fields, so an instance created empty for loading
		// gets the same type, independence and tree visibility as one created for a drawing.
		public OccNPatternLegendTable()
		{
			this._type = OCC_TYPE.nPATTERN_LEGEND_TABLE;
			this._independent = true;
			this._treeNodeVisible = true;
		}
		public OccNPatternLegendTable(Flex2DDrawing drawing) : base(drawing)
		{
			this._type = OCC_TYPE.nPATTERN_LEGEND_TABLE;
			this._independent = true;
			this._treeNodeVisible = true;
		}
		// Reads the column set from the renderable and returns null when the renderable is not an
		// R2DPatternLegendTable.
		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ColumnsTableEditor", Name = "pgnColumns", Description = "pgdColumns", Category = "pgcAdvanced"), ForceRefresh]
		public PatternLegendTableCols PatternLegendTableColsUI
		{
			get
			{
				R2DPatternLegendTable r2DPatternLegendTable = this.GetRenderable() as R2DPatternLegendTable;
				PatternLegendTableCols result;
				if (r2DPatternLegendTable != null)
				{
					result = r2DPatternLegendTable.TableColumns;
				}
				else
				{
					result = null;
				}
				return result;
			}
			// The new sort column is worked out against the columns still in place, so value must
			// not be null here. The content is then refreshed while the old columns are still set,
			// and only after that is value assigned. ReloadContent and UpdateDecorations run even
			// when there is no renderable.
			set
			{
				R2DPatternLegendTable r2DPatternLegendTable = this.GetRenderable() as R2DPatternLegendTable;
				if (r2DPatternLegendTable != null)
				{
					TableSettings tSettings = r2DPatternLegendTable.TableConfigurationUI.TSettings;
					tSettings.SortColumn = value.GetNewSortColumn(tSettings.SortColumn, r2DPatternLegendTable.TableColumns);
					string[,] tableContent = this.GetTableContent();
					object[,] tableContentData = this.GetTableContentData();
					r2DPatternLegendTable.RefreshContent(tableContent, tableContentData);
					r2DPatternLegendTable.TableColumns = value;
				}
				this.ReloadContent();
				this.UpdateDecorations();
			}
		}
		// Both directions go through PatternLegendTableColsUI. Assigning a column set of any other
		// type passes null to that setter.
		public override TableColumns TableColumns
		{
			get
			{
				return this.PatternLegendTableColsUI;
			}
			set
			{
				this.PatternLegendTableColsUI = (value as PatternLegendTableCols);
			}
		}
		public override string[,] GetTableContent()
		{
			System.Collections.Generic.List<string[]> rows = new System.Collections.Generic.List<string[]>();
			R2DPatternLegendTable r2DPatternLegendTable = this.GetRenderable() as R2DPatternLegendTable;
			int keysCount = 0;
			string[,] result;
			if (r2DPatternLegendTable != null)
			{
				TableConfiguration tableConfigurationUI = r2DPatternLegendTable.TableConfigurationUI;
				// Rows are built from the renderable's columns, so their cell order matches the
				// visible column order.
				foreach (string[] row in this.GetContent(this.TableColumns))
				{
					rows.Add(row);
				}
				object[,] tableContentData = this.GetTableContentData();
				// Rows and their pattern data are sorted as one unit, so row i keeps its own
				// pattern after sorting. The header is added only afterwards, so it is never
				// sorted.
				Tuple<System.Collections.Generic.List<string[]>, object[,]> tuple = TableUtilities.SortRowsAndContentData(rows, tableContentData, tableConfigurationUI.TSettings.SortColumn, tableConfigurationUI.TSettings.SortOrder);
				rows = tuple.Item1;
				tableContentData = tuple.Item2;
				// The header is placed only when a table configuration exists. With HeaderOnBtm it
				// is appended after the sorted rows, and otherwise it becomes row 0.
				if (this.TableConfigurationUI != null)
				{
					if (this.TableConfigurationUI.TSettings.HeaderOnBtm)
					{
						rows.Add(r2DPatternLegendTable.TableColumns.GetHeader());
					}
					else
					{
						rows.Insert(0, r2DPatternLegendTable.TableColumns.GetHeader());
					}
				}
				keysCount = r2DPatternLegendTable.TableColumns.ColsCount();
			}
			else
			{
				// Without a renderable, rows are built from a default column set. They are not
				// sorted, and keysCount comes from that default set.
				PatternLegendTableCols patternLegendTableCols = new PatternLegendTableCols(true);
				foreach (string[] row in this.GetContent(patternLegendTableCols))
				{
					rows.Add(row);
				}
				if (this.TableConfigurationUI != null)
				{
					if (this.TableConfigurationUI.TSettings.HeaderOnBtm)
					{
						rows.Add(this.TableColumns.GetHeader());
					}
					else
					{
						rows.Insert(0, this.TableColumns.GetHeader());
					}
				}
				keysCount = patternLegendTableCols.ColsCount();
			}
			// The output is indexed [column, row]. For example, 2 columns and 3 sorted rows plus a
			// header give string[2,4], with array[1,0] holding column 1 of the first row.
			string[,] array = new string[keysCount, rows.Count];
			for (int i = 0; i < rows.Count; i++)
			{
				for (int j = 0; j < keysCount; j++)
				{
					array[j, i] = rows[i][j];
				}
			}
			result = array;
			return result;
		}
		// Returns an n-by-1 array with one pattern per distinct pattern, in GetData order. Sorting
		// happens later, in GetTableContent.
		public override object[,] GetTableContentData()
		{
			System.Collections.Generic.List<object> values;
			System.Collections.Generic.List<string> names;
			this.GetData(out values, out names);
			object[,] array = new object[values.Count, 1];
			for (int i = 0; i < values.Count; i++)
			{
				array[i, 0] = values[i];
			}
			return array;
		}
		public override void RebindContent()
		{
			R2DTable r2DTable = this.GetRenderable() as R2DTable;
			if (r2DTable != null)
			{
				// Passes a translated caption along with freshly built content and data, so every
				// rebind rebuilds both from the drawing.
				r2DTable.RefreshContent(this.GetTableContent(), this.GetTableContentData(), Singleton<UserTranslation>.Instance["Nailboard", "PatternLegendTableCaption"]);
			}
		}
		protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
		{
			// The base configuration is applied first. Then the surface-protection legend settings
			// from the style are applied to this table, and the table is refitted to its new
			// content.
			base.ApplyDisplayConfiguration(style);
			TableUtilities.SetTableConfiguration(this, style.SurfaceProtectionLegendTable);
			this.FitTable();
		}
		private System.Collections.Generic.IEnumerable<string[]> GetContent(TableColumns columns)
		{
            System.Collections.Generic.List<object> values;
            System.Collections.Generic.List<string> names;
            this.GetData(out values, out names);
            // Only the names are needed here, so any gathered pattern that is IDisposable is
            // disposed at once.
            if (values != null)
			{
				foreach (object pattern in values)
				{
					(pattern as IDisposable)?.Dispose();
				}
			}
			System.Collections.Generic.List<string[]> rows = new System.Collections.Generic.List<string[]>();
			for (int i = 0; i < names.Count; i++)
			{
				System.Collections.Generic.List<string> row = new System.Collections.Generic.List<string>();
				// The first column decides the cell order, pattern then type or type then pattern.
				// A hidden column contributes no cell. The pattern cell holds an empty string,
				// because the pattern itself is passed as row data.
				if (columns[0].Name == "colPattern")
				{
					if (columns.IsColumnVisible("colPattern"))
					{
						row.Add(string.Empty);
					}
					if (columns.IsColumnVisible("colObjectType"))
					{
						row.Add(names[i]);
					}
				}
				if (columns[0].Name == "colObjectType")
				{
					if (columns.IsColumnVisible("colObjectType"))
					{
						row.Add(names[i]);
					}
					if (columns.IsColumnVisible("colPattern"))
					{
						row.Add(string.Empty);
					}
				}
				rows.Add(row.ToArray());
			}
			return rows;
		}
		// ptrns, names and the local hashCodes list stay parallel, so index i refers to the same
		// distinct pattern in all three. Nailboard is checked first. The cable drawing is searched
		// only when there is no nailboard, and with neither the lists are empty.
		private void GetData(out System.Collections.Generic.List<object> ptrns, out System.Collections.Generic.List<string> names)
		{
			System.Collections.Generic.List<int> hashCodes = new System.Collections.Generic.List<int>();
			ptrns = new System.Collections.Generic.List<object>();
			names = new System.Collections.Generic.List<string>();
            if (Nailboard != null)
            {
                foreach (OccNChannel channel in Nailboard.GetOrganizerOccurrencesIs<OccNChannel, OccNChannel>())
                {
                    Pattern pattern = channel.GetPattern();
                    if (pattern != null)
                    {
                        int hashCode = pattern.GetHashCode();
                        string typeName = channel.GetTypeName();
                        // Patterns with the same hash code count as one entry. The type name is
                        // appended after a comma unless the entry's text already contains it, so
                        // "PVC" plus "Tape" becomes "PVC,Tape". The extra pattern object is
                        // disposed and the first one is kept.
                        if (hashCodes.Contains(hashCode))
                        {
                            int index = hashCodes.IndexOf(pattern.GetHashCode());
                            if (!names[index].Contains(typeName))
                            {
                                names[index] = string.Format("{0},{1}", names[index], typeName);
                            }
                            pattern.Dispose();
                        }
                        else
                        {
                            hashCodes.Add(hashCode);
                            ptrns.Add(pattern);
                            names.Add(typeName);
                        }
                    }
                }
                // Flat cables add to the same lists as channels, so a pattern shared between a
                // channel and a flat cable gives a single row.
                foreach (OccNFlatCable flatCable in Nailboard.GetOrganizerOccurrencesIs<OccNFlatCable, OccNFlatCable>())
                {
                    Pattern pattern = flatCable.GetPattern();
                    if (pattern != null)
                    {
                        int hashCode = pattern.GetHashCode();
                        string typeName = flatCable.GetTypeName();
                        if (hashCodes.Contains(hashCode))
                        {
                            int index = hashCodes.IndexOf(pattern.GetHashCode());
                            if (!names[index].Contains(typeName))
                            {
                                names[index] = string.Format("{0},{1}", names[index], typeName);
                            }
                            pattern.Dispose();
                        }
                        else
                        {
                            hashCodes.Add(hashCode);
                            ptrns.Add(pattern);
                            names.Add(typeName);
                        }
                    }
                }
            }
            else if (CableDrawing != null)
			{
				// On a cable drawing, only bundle protections are collected, using the same
				// merging by hash code.
				foreach (OccCBundleProtection protection in CableDrawing.GetOrganizerOccurrencesIs<OccCBundleProtection, OccCBundleProtection>())
				{
					Pattern pattern = protection.GetPattern();
					if (pattern != null)
					{
						int hashCode = pattern.GetHashCode();
						string typeName = protection.GetTypeName();
						if (hashCodes.Contains(hashCode))
						{
							int index = hashCodes.IndexOf(pattern.GetHashCode());
							if (!names[index].Contains(typeName))
							{
								names[index] = string.Format("{0},{1}", names[index], typeName);
							}
							pattern.Dispose();
						}
						else
						{
							hashCodes.Add(hashCode);
							ptrns.Add(pattern);
							names.Add(typeName);
						}
					}
				}
			}
		}
	}
}
