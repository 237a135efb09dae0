/*
 * Builds and refreshes a nailboard or cable-drawing table that lists surface-protection items, one
 * row per protection and one cell per visible column. GetTableContent(cols, ...) is the core: it
 * matches protection occurrences in the drawing by their ID and adds rows from the legacy
 * per-nailboard row list, but only when the nailboard has no SurfProtReport of its own. It then
 * adds rows from the drawing's SurfProtReport and sorts them. It returns column-major cell text
 * plus a parallel one-column array of per-row patterns. The public getters, the column setter and
 * the rebind methods all rebuild through it and push the result into the R2DSurfProtTable
 * renderable, when one exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;

#pragma warning disable 612

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
	/// Occurrence OccNSurfProtectionTable
	/// </summary>
	[Serializable]
	[SerializedClass("o2_sptbl")]
	[UvpClass("OccNSurfProtectionTable", "OCC_TYPE.nSURFACE_PROTECTION_TABLE", "OCC_TYPE.nSURFACE_PROTECTION_TABLE", "Studio", UVPEnvironment.CableDrawing | UVPEnvironment.Graphics)]
	[QUADATO.Harness.CodeGenAttributes.ApiClassAttribute(QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Nailboard, "OccNbSurfProtectionTable")]
	[QUADATO.Harness.CodeGenAttributes.ApiClassAttribute(QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.CableDrawing, "OccCdSurfProtectionTable")]
    [QUADATO.Harness.CodeGenAttributes.ApiIgnoreProperties
        (IgnoredPropertiesHpdNames = new string[]{"AvoidApplyDisplayConfiguration"})]
	public class OccNSurfProtectionTable : OccNTable, ITranslateableTableOccurrence, QUADATO.Harness.ProjectCore.IDecorable
	{
		#region Constructor/destructor
		// Marks the occurrence as independent and visible in the tree; unlike the drawing
		// constructor, it does not set _type.
		public OccNSurfProtectionTable()
		{
			_independent = true;
			_treeNodeVisible = true;
		}

        // Binds the table to a drawing through the base class and sets the independent flag, tree
        // visibility and the surface-protection table type.
        public OccNSurfProtectionTable(Flex2DDrawing drawing)
            : base(drawing)
		{
			_independent = true;
			_treeNodeVisible = true;
			_type = OCC_TYPE.nSURFACE_PROTECTION_TABLE;
		}
		#endregion //Constructor/destructor

		#region Own properties / methods
        // Editable column set, backed by the renderable rather than a field, so it reads and
        // writes nothing while no R2DSurfProtTable is attached.
        [QUADATO.Harness.Core.Attributes.Editable("pgnColumns", "pgdColumns", "pgcAdvanced", Editor="QUADATO.Harness.AppCore.PropGrid.PropEditors.ColumnsTableEditor")]
        [QUADATO.Harness.Core.Attributes.ForceRefresh]
        public SurfProtTableCols SurfProtTableColsUI
        {
            get
            {
                // Returns null when the renderable is missing or is not an R2DSurfProtTable.
                R2DSurfProtTable sptTable = GetRenderable() as R2DSurfProtTable;
                return sptTable != null ? sptTable.SurfProtTableCols : null;
            }
            set
            {
                R2DSurfProtTable sptTable = GetRenderable() as R2DSurfProtTable;
                if (sptTable != null)
                {
                    // The sort column is remapped before SurfProtTableCols is replaced, because
                    // GetNewSortColumn gets the old columns as input to translate the old sort
                    // index into the new column set.
                    TableSettings settings = sptTable.TableConfigurationUI.TSettings;
                    settings.SortColumn = value.GetNewSortColumn(settings.SortColumn, sptTable.SurfProtTableCols);
                    string[,] content;
                    object[,] contentData;
                    // Content is built with the incoming columns and the remapped sort settings,
                    // and pushed to the renderable before it stores the new column set.
                    GetTableContent(value, settings.SortColumn, settings.SortOrder, out content, out contentData);
                    sptTable.RefreshContent(content, contentData);
                    sptTable.SurfProtTableCols = value;
                }
                // Reloading and decoration updates run even when no table renderable exists.
                ReloadContent();
                UpdateDecorations();
            }
        }
        // Base-class access to the columns goes through the UI property, so setting it takes the
        // same rebuild path.
        public override TableColumns TableColumns
        {
            get { return SurfProtTableColsUI; }
            set { SurfProtTableColsUI = value as SurfProtTableCols; }
        }

        // Returns the occurrence itself, and assigning to it has no effect.
        public OccNSurfProtectionTable RasterUpdater
		{
			get { return this; }
			set { }
		}
		#region Table API
        // Shows the caller's cell text but always recomputes the pattern data from the drawing, so
        // the two can differ in row count if the given content was built differently.
        public void SetTableContent(string[,] content)
        {
            R2DSurfProtTable sptTable = GetRenderable() as R2DSurfProtTable;
            if (sptTable != null)
            {
                sptTable.RefreshContent(content, GetTableContentData());
            }
        }

        // Runs the full content build and keeps only the cell text. GetTableContentData repeats
        // the same build, so calling both builds the table twice.
        public override string[,] GetTableContent()
        {
            // build the content with the corresponding table columns
            R2DSurfProtTable sptTable = GetRenderable() as R2DSurfProtTable;
            string[,] content;
            object[,] contentData;

            if (sptTable != null)
            {
                // build the content with the corresponding table columns
                TableConfiguration tableConfig = sptTable.TableConfigurationUI;
                GetTableContent(sptTable.SurfProtTableCols, tableConfig.TSettings.SortColumn, tableConfig.TSettings.SortOrder, out content, out contentData);
            }
            else
            {
                // With no renderable, a new SurfProtTableCols(true) is used with sort column -1
                // and NotSorted, so rows stay in collection order.
                GetTableContent(new SurfProtTableCols(true), -1, SortedOrder.NotSorted, out content, out contentData);
            }

            return content;
        }

        // Same build as GetTableContent, but returns the per-row pattern array instead of the
        // text.
        public override object[,] GetTableContentData()
        {
            // build the content with the corresponding table columns
            R2DSurfProtTable sptTable = GetRenderable() as R2DSurfProtTable;
            string[,] content;
            object[,] contentData;

            if (sptTable != null)
            {
                // build the content with the corresponding table columns
                TableConfiguration tableConfig = sptTable.TableConfigurationUI;
                GetTableContent(sptTable.SurfProtTableCols, tableConfig.TSettings.SortColumn, tableConfig.TSettings.SortOrder, out content, out contentData);
            }
            else
            {
                GetTableContent(new SurfProtTableCols(true), -1, SortedOrder.NotSorted, out content, out contentData);
            }

            return contentData;
        }

		public override void UpdateMe()
		{
            // Assigning the property to itself runs the setter, which rebuilds and refreshes the
            // content with the current columns.
            SurfProtTableColsUI = SurfProtTableColsUI;
		}

        // Rebuilds the cells from the current columns and sort settings, then refreshes the
        // renderable with the translated caption.
        public override void RebindContent()
        {
            string[,] cells = GetTableContent();
            RebindContent(cells);
        }

        public void RebindContentPreserveHeader()
        {
            // The helper supplies the new content while reusing the existing header, instead of
            // taking the header from the column set.
            string[,] newContent = TableRebinderHelper.RebindTableContentReuseHeader(this);
            RebindContent(newContent);
        }

        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            base.ApplyDisplayConfiguration(style);
            // Base display settings are applied first, then the surface-protection table settings
            // from the style, and FitTable runs last so sizing uses the final configuration.
            TableUtilities.SetTableConfiguration(this, style.SurfaceProtectionTable);

            FitTable();
        }

        private void RebindContent(string[,] newContent)
        {
            R2DTable tableRenderable = GetRenderable() as R2DTable;
            //Check content and rebind if necessary

            if (tableRenderable != null)
            {
                // Pattern data is rebuilt here, separately from newContent, and colors are
                // reapplied against the drawing background after each refresh.
                tableRenderable.RefreshContent(newContent, GetTableContentData(), Singleton<UserTranslation>.Instance["Nailboard", "SurfaceProtectionTableCaption"]);
                UpdateColors(Drawing.BackgroundColor);
            }
        }
        // content is indexed [column, row] and includes the header row when TableConfigurationUI
        // exists; contentData is [dataRow, 0] with no header row. contentData starts as a 1x1
        // array and stays that way when neither the legacy branch nor the report branch runs.
        private void GetTableContent(SurfProtTableCols cols, int sortCol, SortedOrder sortOrder, out string[,] content, out object[,] contentData)
        {
            int colCount = cols.ColsCount();
            contentData = new object[1, 1];

            // Both nailboard and cable-drawing bundle protections share one lookup. The indexer
            // overwrites, so on a duplicate ID the later entry wins, and cable-drawing entries,
            // added second, replace nailboard ones.
            Dictionary<string, IOccDrawingSurfaceProtection> cablePiecesSurfProt = new Dictionary<string, IOccDrawingSurfaceProtection>();
            foreach (OccNBundleProtection occBP in Drawing.GetOrganizerOccurrencesIs<OccNBundleProtection, OccNBundleProtection>())
            {
                cablePiecesSurfProt[occBP.IDWBP] = occBP;
            }
            foreach (OccCBundleProtection occBP in Drawing.GetOrganizerOccurrencesIs<OccCBundleProtection, OccCBundleProtection>())
            {
                cablePiecesSurfProt[occBP.IDW] = occBP;
            }

            List<string[]> tableContent = new List<string[]>();
            // Only the first raster occurrence is used for raster positions; it is null when the
            // drawing has none.
            OccNRaster occR = Drawing.GetOrganizerOccurrences<OccNRaster, OccNRaster>().FirstOrDefault();

            if (this.Nailboard != null)
            {
                // Legacy rows are read only when this nailboard's own SurfProtReport is null or
                // empty and the obsolete row list exists.
                if (this.Nailboard.SurfProtReport == null || this.Nailboard.SurfProtReport.Count == 0)
                {
                    if (this.Nailboard.Obsolete_SurfProtTable != null)
                    {
                        if (this.Nailboard.Obsolete_SurfProtTable != null)
                        {
                            foreach (FlexNailboard.Obsolete_SurfProtRow spRow in this.Nailboard.Obsolete_SurfProtTable)
                            {
                                // Legacy rows whose ID has no match, or whose match is a
                                // cable-drawing protection, are dropped.
                                IOccDrawingSurfaceProtection cablePSurfProt = cablePiecesSurfProt.ContainsKey(spRow.SIDW) ? cablePiecesSurfProt[spRow.SIDW] : null;
                                if (cablePSurfProt is OccNBundleProtection)
                                {
                                    string[] rowStr = GetContentRow(cablePSurfProt as OccNBundleProtection, spRow, cols, occR);
                                    tableContent.Add(rowStr);
                                }
                            }
                        }
                        // Each legacy row carries the protection ID in its extra last slot, which
                        // is used here to look up the pattern for the same row index.
                        contentData = new object[tableContent.Count, 1];
                        for (int i = 0; i < tableContent.Count(); i++)
                        {
                            string id = tableContent[i].Last();
                            if (id != null)
                            {
                                IOccDrawingSurfaceProtection cablePSurfProt = cablePiecesSurfProt.ContainsKey(id) ? cablePiecesSurfProt[id] : null;
                                if (cablePSurfProt != null)
                                {
                                    contentData[i, 0] = cablePSurfProt.GetPattern();
                                }
                                else
                                {
                                    contentData[i, 0] = string.Empty;
                                }
                            }
                            else
                            {
                                contentData[i, 0] = string.Empty;
                            }
                        }
                    }
                }
            }
            // The array is regrown to hold legacy and report rows together. For example, 2 legacy
            // rows and 3 report entries give a 5x1 array: indices 0-1 are copied, and 2-4 are
            // filled in the loop below.
            if (Drawing.SurfProtReport != null)
            {
                int legacyCount = tableContent.Count;
                object[,] legacyData = contentData;
                contentData = new object[legacyCount + Drawing.SurfProtReport.Count, 1];
                for (int i = 0; i < legacyCount; i++)
                {
                    contentData[i, 0] = legacyData[i, 0];
                }
                int counter = legacyCount;

                foreach (ReportEntryLight entry in Drawing.SurfProtReport)
                {
                    IOccDrawingSurfaceProtection cablePSurfProt = cablePiecesSurfProt.ContainsKey(entry.OrigID) ? cablePiecesSurfProt[entry.OrigID] : null;
                    // Report rows are kept even when no matching occurrence exists; only the
                    // RasterPosition column and the pattern depend on the match.
                    string[] rowStr = GetContentRow(cablePSurfProt, entry, cols, occR);
                    tableContent.Add(rowStr);

                    IOccDrawingSurfaceProtection drOccSurfProt = null;

                    string drOccId = entry.OrigID;
                    if (drOccId != null)
                    {
                        drOccSurfProt = cablePiecesSurfProt.ContainsKey(drOccId) ? cablePiecesSurfProt[drOccId] : null;
                        if (drOccSurfProt != null)
                        {
                            contentData[counter, 0] = drOccSurfProt.GetPattern();
                        }
                        else
                        {
                            contentData[counter, 0] = string.Empty;
                        }
                    }
                    else
                    {
                        contentData[counter, 0] = string.Empty;
                    }

                    counter++;
                }
                // Rows and pattern data are sorted as pairs so that index i still matches. This
                // runs only when the drawing report exists, so legacy rows alone stay unsorted.
                var sortedTableContent = TableUtilities.SortRowsAndContentData(tableContent, contentData, sortCol, sortOrder);
                tableContent = sortedTableContent.Item1;
                contentData = sortedTableContent.Item2;
            }
            if (TableConfigurationUI != null)
            {
                // The header goes last or first by setting. It is added after sorting so that it
                // never takes part in the sort.
                if (TableConfigurationUI.TSettings.HeaderOnBtm)
                {
                    tableContent.Add(cols.GetHeader());
                }
                else
                {
                    tableContent.Insert(0, cols.GetHeader());
                }
            }
            // Transposes the rows into column-major form. For example, 4 columns and 3 rows plus a
            // header give content[4, 4]. Only the first colCount entries of each row are copied,
            // so the legacy ID slot is dropped.
            content = new string[colCount, tableContent.Count];
            for (int row = 0; row < tableContent.Count; row++)
            {
                for (int col = 0; col < colCount; col++)
                {
                    content[col, row] = tableContent[row][col];
                }
            }
        }

	    // Linear scan that returns the first row whose entry, read as a Pattern, has an Id whose
	    // string equals id, or -1 when none does.
	    private int FindRowInContentData(object[,] contentData, string id)
	    {
	        for (int i = 0, n = contentData.GetLength(0); i < n; i++)
	        {
	            if ((contentData[i, 0] as Pattern).Id.ToString() == id)
	            {
	                return i;
	            }
	        }
	        return -1;
	    }

	    // Visible columns are written into consecutive slots starting at 0, in column order, so
	    // hidden columns leave no gaps.
	    private string[] GetContentRow(IOccDrawingSurfaceProtection occBp, ReportEntryLight entry, SurfProtTableCols cols, OccNRaster occRaster)
        {
            int colCount = 0;
            string[] contentRow = new string[cols.ColsCount()];
            foreach (TableColumnSetting col in cols)
            {
                if (col.Visible)
                {
                    //Fill up with default entries
                    string value = String.Empty;
                    // Standard report properties take precedence over user-defined ones with the
                    // same name. For OccType, the formatted value is replaced by the translation
                    // of the entry's OrigOcc.
                    if (entry.Properties.ContainsKey(col.Name))
                    {
                        value = FormatPropertyForUI(entry.Properties[col.Name]);
                        if (col.Name == "OccType")
                        {
                            value = Singleton<UserTranslation>.Instance["Studio", entry.OrigOcc];
                        }
                    }
                    else if (entry.UserDefinedProperties.ContainsKey(col.Name))
                    {
                        value = FormatPropertyForUI(entry.UserDefinedProperties[col.Name]);
                    }
                    else if (col.Name == "RasterPosition")
                    {
                        // RasterPosition is computed from the matched occurrence and the raster
                        // only when neither property map has that column name.
                        value = GetRasterPosition(occBp, occRaster);
                    }

                    contentRow[colCount++] = value;
                }
            }
            return contentRow;
        }

	    [Obsolete("For compatibility issues with < 2.5")]
        private string[] GetContentRow(OccNBundleProtection occBp, FlexNailboard.Obsolete_SurfProtRow spRow, SurfProtTableCols cols, OccNRaster occRaster)
        {
            int colCount = 0;
            // One slot longer than the new-format row, so the bundle-protection ID can travel in
            // the last slot until the transpose drops it.
            string[] contentRow = new string[cols.ColsCount() + 1];
            foreach (TableColumnSetting col in cols)
            {
                if (col.Visible)
                {
                    contentRow[colCount++] = GetValueForColumn(col.Name, spRow, occRaster, occBp);
                }
            }
            if (occBp != null)
            {
                contentRow[contentRow.Length - 1] = occBp.IDWBP;
            }
            return contentRow;
        }

        [Obsolete("For compatibility issues with < 2.5")]
        private string GetValueForColumn(string columnName, FlexNailboard.Obsolete_SurfProtRow spRow, OccNRaster occRaster, OccNBundleProtection occBp)
        {
            string result = string.Empty;
            switch (columnName)
            {
                case "colPattern":
                    result = spRow.Pattern;
                    break;
                case "colHarnessName":
                    result = spRow.HarnessName;
                    break;
                case "OccName":
                    result = spRow.Name;
                    break;
                case "OccType":
                    result = spRow.Type;
                    break;
                case "LibName":
                    result = spRow.LibraryName;
                    break;
                case "LibVariant":
                    result = spRow.LibraryVariant;
                    break;
                case "LibVersion":
                    result = spRow.LibraryVersion;
                    break;
                case "SupplierCompany":
                    result = spRow.SuppliersCompany;
                    break;
                case "SupplierNr":
                    result = spRow.SupplierNr;
                    break;
                case "ManufacturerCompany":
                    result = spRow.ManufacturersCompany;
                    break;
                case "ManufacturerNr":
                    result = spRow.ManufacturerNr;
                    break;
                case "InternalNr":
                    result = spRow.InternalNr;
                    break;
                case "Lengt":
                    result = spRow.LengthStr;
                    break;
                case "LengthCorrection":
                    result = spRow.LengthCorrection;
                    break;
                case "ToOrder":
                    result = spRow.ToOrder;
                    break;
                case "MaxFillRatio":
                    result = spRow.MaxFillRatio;
                    break;
                case "Thickness":
                    result = spRow.Pattern;
                    break;
                case "Width":
                    result = spRow.Pattern;
                    break;
                case "MaxDiameter":
                    result = spRow.Pattern;
                    break;
                case "OverlapRatio":
                    result = spRow.Pattern;
                    break;
                case "OverlapLength":
                    result = spRow.Pattern;
                    break;
                case "Diameter":
                    result = spRow.DiameterStr;
                    break;
                case "ShrinkDiameter":
                    result = spRow.ShrinkDiameterStr;
                    break;
                case "DiameterRange":
                    result = spRow.DiameterRange;
                    break;
                case "KnittedDensity":
                    result = spRow.KnittedDensity;
                    break;
                case "CrossingPI":
                    result = spRow.CrossingsPI;
                    break;
                case "Unit":
                    result = spRow.CostUnitStr;
                    break;
                case "WeightItem":
                    result = spRow.WeightItemStr;
                    break;
                case "WeightUnit":
                    result = spRow.WeightUnitStr;
                    break;
                case "LeadTime":
                    result = spRow.LeadTime;
                    break;
                case "Color":
                    result = spRow.Color;
                    break;
                case "ManufacturingColor":
                    result = spRow.ManufacturingColor;
                    break;
                case "MinimumOrderQuality":
                    result = spRow.MinimumOrderQuality;
                    break;
                case "Temperature":
                    result = spRow.Temperature;
                    break;
                case "AlternativeParts":
                    result = spRow.AlternativeParts;
                    break;
                case "Options":
                    result = spRow.Options;
                    break;
                case "RasterPosition":
                    // With no matching occurrence, the raster position stays empty instead of
                    // being computed.
                    if (occBp == null) break;
                    result = GetRasterPosition(occBp, occRaster);
                    break;
                case "ERPNr":
                    result = spRow.ErpNr;
                    break;
            }
            return result;
        }
		#endregion //Table API
		#endregion //Own properties / methods
	}
}
