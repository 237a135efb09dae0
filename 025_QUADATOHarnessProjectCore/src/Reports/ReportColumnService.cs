/*
 * Builds the column lists for report tables placed on drawings and nailboards. Most entry points
 * turn an ITableColumns instance into report columns the same way: they pick a formatter for its
 * concrete type, join the formatter's default and non-default columns, insert table-specific extra
 * columns, and then remove table-specific exclusions. GetColumns, GetColOrder and
 * GetDefaultColumnsByTableOccurrenceType all reuse that pipeline. Visibility comes from per-table
 * lists held as fields. Columns for user-defined properties are merged in from the report the
 * drawing holds for the table. In the selector methods the type checks are independent ifs, so the
 * last matching check wins.
 */
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports.Formaters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Reports
{
    /// <summary>
    /// Registered as a singleton, so every caller shares these visible-column lists; the shown code
    /// only reads them.
    /// </summary>
    [IoCRegister(typeof(IReportColumnServiceForNailboard), LifeDefinition.Singleton)]
    public class ReportColumnService : IReportColumnServiceForNailboard
    {
        #region m
        /// <summary>
        /// Column IDs shown by default in a wire-run table; GetColumns marks every other column of
        /// that table as hidden. An ID listed here that the formatter does not produce has no
        /// effect.
        /// </summary>
        private readonly List<string> _wireRunTableVisibleColumns = new List<string>
        {
            "WireName",
            "Length",
            "PartNumber",
            "LibVariant",
            "MaterialCode",
            "SupplierCompany",
            "SupplierNr",
            "ManufacturerCompany",
            "ManufacturerNr",
            "ConnectorFrom",
            "ConnectorFromWithoutStructure",
            "PinFrom",
            "StripLengthFrom",
            "ConnectorTo",
            "ConnectorToWithoutStructure",
            "PinTo",
            "StripLengthTo",
        };

        /// <summary>
        /// Default-visible IDs for BOM tables. BomNo is included because AddTableColumns inserts it
        /// at the front for this table.
        /// </summary>
        private readonly List<string> _bomTableVisibleColumns = new List<string>
        {
            "HarnessID",
            "OccName",
            "OccType",
            "PartNumber",
            "LibVariant",
            "Count",
            "SupplierCompany",
            "SupplierNr",
            "ManufacturerCompany",
            "ManufacturerNr",
            "InternalNr",
            "ERPNr",
            "BomNo"
        };

        /// <summary>
        /// The BOM list plus PartOf, used for AccessoryListTableCols.
        /// </summary>
        private readonly List<string> _accessoryTableVisibleColumns = new List<string>
        {
            "HarnessID",
            "OccName",
            "PartOf",
            "OccType",
            "PartNumber",
            "LibVariant",
            "Count",
            "SupplierCompany",
            "SupplierNr",
            "ManufacturerCompany",
            "ManufacturerNr",
            "InternalNr",
            "ERPNr",
            "BomNo"
        };

        /// <summary>
        /// Default-visible IDs for assembly tables. This list has no Count or BomNo, but adds
        /// assembly-specific IDs such as LibVersion, PartStatus and TotalWeight.
        /// </summary>
        private readonly List<string> _assemblyTableVisibleColumns = new List<string>
        {
            "AssemblyName",
            "PartOf",
            "OccName",
            "OccType",
            "PartNumber",
            "LibVariant",
            "LibVersion",
            "PartStatus",
            "SupplierCompany",
            "SupplierNr",
            "ManufacturerCompany",
            "ManufacturerNr",
            "InternalNr",
            "ERPNr",
            "TotalWeight"
        };

        /// <summary>
        /// Pattern and RasterPosition match the two columns AddTableColumns adds for
        /// surface-protection tables, so GetColumns shows both.
        /// </summary>
        private readonly List<string> _surfProtTableVisibleColumns = new List<string>
        {
            "Pattern",
            "HarnessID",
            "OccName",
            "OccType",
            "PartNumber",
            "LibVariant",
            "Count",
            "SupplierCompany",
            "SupplierNr",
            "ManufacturerCompany",
            "ManufacturerNr",
            "InternalNr",
            "Length",
            "Width",
            "Diameter",
            "Color",
            "RasterPosition"
        };

        /// <summary>
        /// Connector tables start with only pin, wire name and color visible.
        /// </summary>
        private readonly List<string> _connectorTableVisibleColumns = new List<string>
        {
            "PinFrom",
            "WireName",
            "ColorCode",
            "PinTo"
        };

        /// <summary>
        /// Despite the field name, this list is used for SpecialComponentsTableCols; only pin and
        /// wire name start visible.
        /// </summary>
        private readonly List<string> _spliceTableVisibleColumns = new List<string>
        {
            "PinFrom",
            "WireName"
        };
        #endregion

        /// <summary>
        /// Renames the LibName property key to PartNumber in every entry and keeps all other keys.
        /// It copies the properties into a fresh dictionary and swaps that in. If an entry holds
        /// both LibName and PartNumber, whichever is enumerated last overwrites the other in the
        /// new dictionary.
        /// </summary>
        public static void UpgradeReportEntryLightList(ReportEntryLightList reportEntryLightList)
        {
            if (reportEntryLightList == null)
                return;

            foreach (ReportEntryLight reportEntryLight in reportEntryLightList)
            {
                Dictionary<string, Property> replacemetProps = new Dictionary<string, Property>();

                foreach(var keyValue in reportEntryLight.Properties)
                {
                    if (keyValue.Key == "LibName")
                    {
                        replacemetProps["PartNumber"] = keyValue.Value;
                    }
                    else
                    {
                        replacemetProps[keyValue.Key] = keyValue.Value;
                    }
                }

                // The new dictionary is assigned only after the loop, so Properties is not changed
                // while it is being enumerated.
                reportEntryLight.Properties = replacemetProps;
            }
        }

        /// <summary>
        /// Returns the default column IDs for a table occurrence type, matched by exact Type
        /// equality, so a subclass of a listed occurrence type gets an empty list. Report-based
        /// tables go through GetReportColumns; pattern-legend and control-path tables read names
        /// straight from their column set. Unknown types yield an empty list, not null.
        /// </summary>
        public List<string> GetDefaultColumnsByTableOccurrenceType(Type parentOccurrenceType)
        {
            List<ReportColumn> nbTableCols = null;
            
            if (typeof(OccNBOMTable) == parentOccurrenceType)
            {
                nbTableCols = GetReportColumns(new BOMTableCols(true));
            }
            if (typeof(OccNAccessoryListTable) == parentOccurrenceType)
            {
                nbTableCols = GetReportColumns(new AccessoryListTableCols(true));
            }
            if (typeof(OccNAssemblyTable) == parentOccurrenceType)
            {
                nbTableCols = GetReportColumns(new AssemblyTableCols(true));
            }
            if (typeof(OccNSurfProtectionTable) == parentOccurrenceType)
            {
                nbTableCols = GetReportColumns(new SurfProtTableCols(true));
            }
            if (typeof(OccNWireRunTable) == parentOccurrenceType)
            {
                nbTableCols = GetReportColumns(new WireRunTableCols(true));
            }
            if (typeof(OccNConnectorTable) == parentOccurrenceType)
            {
                nbTableCols = GetReportColumns(new ConnectorTableCols(true));
            }
            if (typeof(OccNBaseComponentTable) == parentOccurrenceType)
            {
                nbTableCols = GetReportColumns(new SpecialComponentsTableCols(true));
            }
            if (typeof(OccCCableUnitsTable) == parentOccurrenceType)
            {
                nbTableCols = GetReportColumns(new CableUnitsTableCols(true));
            }
            if (typeof(OccNHarnessesTable) == parentOccurrenceType)
            {
                nbTableCols = GetReportColumns(new HarnessesTableCols(true));
            }

            // Splice, resistor, capacitor, fuse and light tables share the special-component
            // columns with the base component table.
            if (parentOccurrenceType == typeof (OccNSpliceTable) || parentOccurrenceType == typeof (OccNResistorTable) ||
                parentOccurrenceType == typeof (OccNCapacitorTable) || parentOccurrenceType == typeof (OccNFuseTable) ||
                parentOccurrenceType == typeof (OccNLightTable))
            {
                nbTableCols = GetReportColumns(new SpecialComponentsTableCols(true));
            }

            if (nbTableCols != null)
            {
                return nbTableCols.Select(rc => rc.ColumnID).ToList();
            }

            // Reached only when no report-based type matched. These two column sets are enumerated
            // directly, without a formatter.
            TableColumns hwTableCols = null;
            if (typeof(OccNPatternLegendTable) == parentOccurrenceType)
            {
                hwTableCols = new PatternLegendTableCols(true);
            }
            if (typeof(OccNControlPathTable) == parentOccurrenceType)
            {
                hwTableCols = new ControlPathTableCols(true);
            }
            
            if (hwTableCols != null)
            {
                return hwTableCols.Select(c => c.Name).ToList();
            }

            return new List<string>();
        }

        /// <summary>
        /// Appends one TableColumnSetting per report column to tableColumns, in report order; the
        /// argument has to be a TableColumns for the appends to reach it.
        /// </summary>
        public void GetColumns(ITableColumns tableColumns)
        {
            var reportFormater = GetReportFormater(tableColumns);
            var reportVisibleColumns = GetReportVisibleColumns(tableColumns);

            TableColumns drawingCols = tableColumns as TableColumns;

            var reportColumns = reportFormater.CreateDefaultColumns();
            reportColumns.AddRange(reportFormater.CreateNonDefaultColumns());

            // Extras are added before exclusions are applied, so a removal rule can also drop a
            // column the add step inserted. For example, ObjectNames is inserted for BOM tables
            // and removed for any BOMTableColsBase.
            AddTableColumns(reportColumns, tableColumns);
            RemoveTableColumns(reportColumns, tableColumns);

            foreach(var column in reportColumns)
            {
                TableColumnSetting newColumn = new TableColumnSetting();
                newColumn.Name = column.ColumnID;
                // A table type without a visible list (null) shows all columns; otherwise only
                // listed IDs are visible. For example, a wire-run table's RasterPosition column is
                // hidden because it is not in _wireRunTableVisibleColumns.
                newColumn.Visible = reportVisibleColumns == null || reportVisibleColumns.Contains(column.ColumnID);
                drawingCols.Add(newColumn);
            }
        }

        /// <summary>
        /// The order is the one GetReportColumns builds: formatter defaults, then non-defaults,
        /// with the table-specific inserts and removals applied.
        /// </summary>
        public List<string> GetColOrder(ITableColumns tableColumns)
        {
            var result = new List<string>();
            foreach (var column in GetReportColumns(tableColumns))
            {
                result.Add(column.ColumnID);
            }
            return result;
        }

        /// <summary>
        /// Same pipeline as GetColumns, but without creating settings; each call builds new column
        /// objects from a fresh formatter.
        /// </summary>
        public List<ReportColumn> GetReportColumns(ITableColumns tableColumns)
        {
            var reportFormater = GetReportFormater(tableColumns);

            var reportColumns = reportFormater.CreateDefaultColumns();
            reportColumns.AddRange(reportFormater.CreateNonDefaultColumns());

            AddTableColumns(reportColumns, tableColumns);
            RemoveTableColumns(reportColumns, tableColumns);
            return reportColumns;
        }

        /// <summary>
        /// organizer2D is expected to be a Flex2DDrawing. The report matching the table's type is
        /// looked up on it and, if one exists, its user-defined property keys are merged into the
        /// columns.
        /// </summary>
        public void UpdateColumnsList(ITableColumns tableColumns, object organizer2D)
        {
            var drawing = organizer2D as Flex2DDrawing;
            var report = GetReportFromDrawing2D(drawing, tableColumns);
            if (report != null)
            {
                UpdateColumnsListFromReport(tableColumns, report);
            }
        }

        /// <summary>
        /// report has to be a ReportEntryLightList, otherwise nothing happens. Keys already
        /// present, including standard columns, are left as they are. A key carried by many entries
        /// is added once, with false.
        /// </summary>
        public void UpdateColumnsListFromReport(ITableColumns tableColumns, object report)
        {
            var drawingCols = tableColumns as TableColumns;
            var reportEntryLightList = report as ReportEntryLightList;
            if (reportEntryLightList == null)
            {
                return;
            }

            foreach (var reportEntryLight in reportEntryLightList)
            {
                foreach (var userDefinedProperty in reportEntryLight.UserDefinedProperties)
                {
                    if (!drawingCols.ContainsKey(userDefinedProperty.Key))
                    {
                        drawingCols.Add(userDefinedProperty.Key, false);
                    }
                }
            }
        }

        #region Private Methods

        /// <summary>
        /// Inserts columns the formatter does not provide. Insert(0) puts a column first, so for
        /// BOM tables BomNo ends at index 0 and ObjectNames at index 1, which pushes the
        /// formatter's first column to index 2. The checks are independent, so a type matching
        /// several rules gets all of them.
        /// </summary>
        private void AddTableColumns(List<ReportColumn> reportColumns, ITableColumns tableColumns)
        {
            if (tableColumns is WireRunTableCols)
            {
                reportColumns.Add(ReportFormater.CreateReportColumn("RasterPosition", false));
            }
            
            if (tableColumns is SurfProtTableCols)
            {
                reportColumns.Insert(0, ReportFormater.CreateReportColumn("Pattern", false));
                reportColumns.Add(ReportFormater.CreateReportColumn("RasterPosition", false));
            }
            if (tableColumns is BOMTableCols)
            {
                var reportColumn = ReportFormater.CreateReportColumn("BomNo", false);
                reportColumns.Insert(0, reportColumn);
                reportColumn = ReportFormater.CreateReportColumn("ObjectNames", false);
                reportColumns.Insert(1, reportColumn);
            }
            
            if (tableColumns is AccessoryListTableCols)
            {
                var reportColumn = ReportFormater.CreateReportColumn("BomNo", false);
                reportColumns.Insert(0, reportColumn);
            }
            
            if (tableColumns is CableUnitsTableCols || tableColumns is HarnessesTableCols)
            {
                var reportColumn = ReportFormater.CreateReportColumn("RowNr", false);
                reportColumns.Insert(0, reportColumn);
            }
        }

        /// <summary>
        /// Drops columns the table type does not show. Every matching rule runs, a name missing
        /// from the list is skipped, and only its first occurrence is removed.
        /// </summary>
        private void RemoveTableColumns(List<ReportColumn> reportColumns, ITableColumns tableColumns)
        {
            if (tableColumns is ConnectableTableCols)
            {
                TryToRemoveColumn("ConnectorName");
                TryToRemoveColumn("ConnectorNameWithoutStructure");
                TryToRemoveColumn("OccType");
                TryToRemoveColumn("PositionX");
                TryToRemoveColumn("PositionY");
                TryToRemoveColumn("PositionZ");
                TryToRemoveColumn("PositionRX");
                TryToRemoveColumn("PositionRY");
                TryToRemoveColumn("PositionRZ");
            }

            if (tableColumns is SpecialComponentsTableCols)
            {
                TryToRemoveColumn("SpecialComponentName");
                TryToRemoveColumn("ConnectorNameWithoutStructure");
                TryToRemoveColumn("OccType");
                TryToRemoveColumn("PositionX");
                TryToRemoveColumn("PositionY");
                TryToRemoveColumn("PositionZ");
            }

            if (tableColumns is SpliceSpiderCols)
            {
                TryToRemoveColumn("SpecialComponentName");
                TryToRemoveColumn("ConnectorNameWithoutStructure");
                TryToRemoveColumn("OccType");
            }

            if (tableColumns is PartAccessoryCols)
            {
                TryToRemoveColumn("OccName");
                TryToRemoveColumn("PartOf");
            }

            if (tableColumns is BOMTableColsBase)
            {
                TryToRemoveColumn("ObjectNames");
            }

            #region Private Methods

            // Captures reportColumns from the enclosing method, looks the ID up and removes that
            // exact object.
            void TryToRemoveColumn(string commonReportEntry)
            {
                if (FindReportColumn(reportColumns, commonReportEntry) is ReportColumn reportColumnRaw)
                {
                    reportColumns.Remove(reportColumnRaw);
                }
            }

            #endregion
        }

        /// <summary>
        /// Linear search by exact, case-sensitive ColumnID; returns the first match, or null when
        /// there is none.
        /// </summary>
        private ReportColumn? FindReportColumn(List<ReportColumn> reportColumns, string columnName)
        {
            foreach (ReportColumn reportColumn in reportColumns)
            {
                if (reportColumn.ColumnID == columnName)
                {
                    return reportColumn;
                }
            }
            return null;
        }

        /// <summary>
        /// Creates a new formatter for the concrete column-set type. SpliceSpiderCols and
        /// SpecialComponentsTableCols share the special-components formatter. Returns null when no
        /// check matches.
        /// </summary>
        private ReportFormater GetReportFormater(ITableColumns tableColumns)
        {
            ReportFormater reportFormater = null;

            if (tableColumns is WireRunTableCols)
            {
                reportFormater = new ReportFormaterWireList();
            }
            if (tableColumns is BOMTableCols)
            {
                reportFormater = new ReportFormaterBOM();
            }
            if (tableColumns is AssemblyTableCols)
            {
                reportFormater = new ReportFormaterAssembly();
            }
            if (tableColumns is AccessoryListTableCols)
            {
                reportFormater = new ReportFormaterAccessories();
            }
            if (tableColumns is ConnectorTableCols)
            {
                reportFormater = new ReportFormaterConnectors();
            }
            if (tableColumns is SpecialComponentsTableCols)
            {
                reportFormater = new ReportFormaterSpecialComponents();
            }
            if (tableColumns is SpliceSpiderCols)
            {
                reportFormater = new ReportFormaterSpecialComponents();
            }
            if (tableColumns is SurfProtTableCols)
            {
                reportFormater = new ReportFormaterSurfProt();
            }
            if (tableColumns is HarnessesTableCols)
            {
                reportFormater = new ReportFormaterHarnesses();
            }
            if (tableColumns is CableUnitsTableCols)
            {
                reportFormater = new ReportFormaterCableUnits();
            }
            
            return reportFormater;
        }

        /// <summary>
        /// Returns the shared field list itself, not a copy, or null when the type has no list,
        /// which GetColumns treats as all visible.
        /// </summary>
        private List<string> GetReportVisibleColumns(ITableColumns tableColumns)
        {
            List<string> reportVisibleColumns = null;

            if (tableColumns is WireRunTableCols)
            {
                reportVisibleColumns = _wireRunTableVisibleColumns;
            }
            if (tableColumns is BOMTableCols)
            {
                reportVisibleColumns = _bomTableVisibleColumns;
            }
            if (tableColumns is AccessoryListTableCols)
            {
                reportVisibleColumns = _accessoryTableVisibleColumns;
            }
            if (tableColumns is SurfProtTableCols)
            {
                reportVisibleColumns = _surfProtTableVisibleColumns;
            }
            if (tableColumns is ConnectorTableCols)
            {
                reportVisibleColumns = _connectorTableVisibleColumns;
            }
            if (tableColumns is SpecialComponentsTableCols)
            {
                reportVisibleColumns = _spliceTableVisibleColumns;
            }
            if (tableColumns is AssemblyTableCols)
            {
                reportVisibleColumns = _assemblyTableVisibleColumns;
            }
            
            return reportVisibleColumns;
        }

        /// <summary>
        /// Picks which report stored on the drawing feeds a table. Cable-unit and harness reports
        /// exist only on the derived drawing types, so those tables get null on other drawings, as
        /// does any unlisted type. Part-accessory tables share the accessory report.
        /// </summary>
        private ReportEntryLightList GetReportFromDrawing2D(Flex2DDrawing drawing, ITableColumns tableColumns)
        {
            ReportEntryLightList reportEntryLightList = null;
            
            if(tableColumns is WireRunTableCols)
            {
                reportEntryLightList = drawing.WireRunReport;
            }
            if(tableColumns is SurfProtTableCols)
            {
                reportEntryLightList = drawing.SurfProtReport;
            }
            if(tableColumns is BOMTableCols)
            {
                reportEntryLightList = drawing.BOMReport;
            }
            if(tableColumns is AccessoryListTableCols || tableColumns is PartAccessoryCols)
            {
                reportEntryLightList = drawing.AccessoryReport;
            }
            if(tableColumns is AssemblyTableCols)
            {
                reportEntryLightList = drawing.AssemblyReport;
            }
            if(tableColumns is CableUnitsTableCols && drawing is FlexCableDrawing cableDrawing)
            {
                reportEntryLightList = cableDrawing.CableUnitsReport;
            }
            if(tableColumns is HarnessesTableCols && drawing is FlexNailboard nailboard)
            {
                reportEntryLightList = nailboard.HarnessReport;
            }
            
            return reportEntryLightList;
        }

        #endregion
    }
}
