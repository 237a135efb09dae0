/*
 * Builds a drawing table that lists the control paths (wires, cables, bundles and similar items)
 * running through one master point, in either a nailboard or a cable drawing. The master point is
 * found through the TABLE_POINT_DECOR relation. GetTableContent picks the items by the point's
 * type, formats one row per item from the visible columns, sorts the rows, adds a header row and
 * transposes the result into the column-major array the table renderable expects.
 * Create2DRenderable must run first to create the R2DControlPathTable. After that, the column
 * setter, UpdateMe and RebindContent rebuild its content from the current relations. On load,
 * older projects have one column renamed before a rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.ProjectCore.Tools;
using CodeGenAttributes = QUADATO.Harness.CodeGenAttributes;
using PropAttr = QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [SerializedClass("o2_cpathtable")]
    [UvpClass("OccNControlPathTable", "OCC_TYPE.nCONTROL_PATH_TABLE", "OCC_TYPE.nCONTROL_PATH_TABLE", "Studio",
        UVPEnvironment.Nailboard | UVPEnvironment.CableDrawing)]
    [CodeGenAttributes.ApiClass(ApiName = "OccNbControlPathTable", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [CodeGenAttributes.ApiClass(ApiName = "OccCdControlPathTable", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    public class OccNControlPathTable : OccNCommonTable, ICableDrawingOccurrence, IIndentifiableByHarnessProDGuid
    {
        /// <summary>
        /// Joins the parent names in the colParentName cell. A trailing separator is always
        /// appended and then cut off, so "A", "B" becomes "A; B".
        /// </summary>
        protected readonly string PARENTS_SEPARATOR = "; ";
        
        /// <summary>
        /// Every constructor calls Initialize, so the occurrence type and the independent flag are
        /// set however the table is created.
        /// </summary>
        public OccNControlPathTable()
        {
            Initialize();
        }

        public OccNControlPathTable(Flex2DDrawing drawing, OccNBasePoint occPt) : base(drawing, occPt.IDW, occPt.Name)
        {
            Initialize();
        }

        public OccNControlPathTable(Flex2DDrawing drawing, OccCPoint occPt) : base(drawing, occPt.IDW, occPt.Name)
        {
            Initialize();
        }

        [PropAttr.Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ColumnsTableEditor", Name = "pgnColumns",
            Description = "pgdColumns", Category = "pgcAdvanced")]
        [PropAttr.ForceRefresh]
        public ControlPathTableCols ControlPathTableColsUI
        {
            get
            {
                if (GetRenderable() is R2DControlPathTable ncptr)
                    return ncptr.ControlPathTableCols;
                return null;
            }
            set
            {
                // Content is rebuilt only when both the renderable and the data source point
                // exist. UpdateDecorations still runs otherwise.
                var master_pt = GetDataSourcePoint();
                if (GetRenderable() is R2DControlPathTable ncptr && master_pt != null)
                {
                    var tableSettings = ncptr.TableConfigurationUI.TSettings;
                    // The new sort column is derived from the old sort column and the old column
                    // set, so this must run before ControlPathTableCols is overwritten below.
                    tableSettings.SortColumn = value.GetNewSortColumn(tableSettings.SortColumn, ncptr.ControlPathTableCols);
                    // The content is built with the new columns and the adjusted sort settings
                    // before the renderable's column set is replaced.
                    ncptr.RefreshContent(GetTableContent(master_pt, value, tableSettings.SortColumn, tableSettings.SortOrder), GetTableContentData());
                    ncptr.ControlPathTableCols = value;
                }

                UpdateDecorations();
            }
        }

        [UvpProperty("MasterPoint", "pgnPoint", "pgdPoint", "PropGrid")]
        public IUVPDrawingPoint MasterPoint => GetMasterPoint() as IUVPDrawingPoint;

        /// <summary>
        /// The setter goes through the ControlPathTableColsUI setter. A value that is not a
        /// ControlPathTableCols arrives there as null.
        /// </summary>
        public override TableColumns TableColumns
        {
            get => ControlPathTableColsUI;
            set => ControlPathTableColsUI = value as ControlPathTableCols;
        }
        
        public override void UpdateMe()
        {
            // Assigning the property to itself runs its setter, which re-reads the relations and
            // rebuilds the whole table content.
            ControlPathTableColsUI = ControlPathTableColsUI; // Force Refresh
        }

        /// <summary>
        /// Uses the parameterless GetTableContent, which keeps the renderable's current columns and
        /// sort settings. The caption is re-read from the user translation.
        /// </summary>
        public override void RebindContent()
        {
            if(GetRenderable() is R2DTable ncfr)
                ncfr.RefreshContent
                    (GetTableContent(), GetTableContentData(), Singleton<UserTranslation>.Instance["Nailboard", "ControlPathTableCaption"]);
        }

        /// <summary>
        /// Without a master point no renderable is created, and later refreshes through
        /// GetRenderable find nothing.
        /// </summary>
        public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
        {
            var master_pt = GetMasterPoint();
            if (master_pt == null) return;
            // A fresh default column set is used, and the initial content comes from the unsorted
            // two-argument overload.
            var columns = new ControlPathTableCols(true);
            var content = GetTableContent(master_pt as BaseOccurrence, columns);

            var widths = GetDefaultColWidths(content, GetTableContentData());
	        // The initial size is one default cell per column and row. Height is negative,
	        // downward in drawing space. For example, 5 columns and 4 rows give (5 ×
	        // DEFAULT_CELL_WIDTH, -4 × DEFAULT_CELL_HEIGHT).
	        var relSize = new Point3(content.GetLength(0)*DEFAULT_CELL_WIDTH, -content.GetLength(1)*DEFAULT_CELL_HEIGHT, 0);
	        // The sign of Y is flipped back, so the left-top calculation receives a positive
	        // height.
	        var leftTop = GetLeftTopPoint(_initTransl, relSize.X, -relSize.Y);
	        var caption = Singleton<LRS>.Instance["Nailboard", "ControlPathTableCaption", "ControlPathTableCaption"];
            var tableSettings = new TableSettings(FlexProject.CurrentProject.Settings.DefaultTextFont2D) {UseCaption = true, UseNote = true};

            var tableLabel = master_pt.Name;
	        var ncfr = new R2DControlPathTable(leftTop, relSize, content, caption, tableLabel, columns, widths, tableSettings, true);

	        // The renderable is attached to the parent and also registered with this occurrence,
	        // so GetRenderable can find it. The layer is assigned afterwards through the z-order
	        // manager.
	        parentRndr.Add(ncfr);
	        AddRenderable(ncfr);

            AssignLayer(zorderMan);
        }

        /// <summary>
        /// The base configuration is applied first. Then the control-path table part of the style
        /// is applied, and the table is refitted to its new settings.
        /// </summary>
        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            base.ApplyDisplayConfiguration(style);
            TableUtilities.SetTableConfiguration(this, style.ControlPathTable);
            FitTable();
        }

        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            base.AfterFullLoaded(graphicsLoaded);
            // Projects below compatibility version 10.5 store the part number column as
            // "colPathLibName". GetValueForColumn has no case for that name, so it would produce
            // empty cells until renamed.
            if (_organizer?.CompatibilityVersion < new Version(10, 5))
            {
                if (GetRenderable() is R2DControlPathTable ncptr)
                {
                    foreach (var col in ncptr.ControlPathTableCols)
                    {
                        if (col.Name == "colPathLibName")
                        {
                            col.Name = "colPathPartNumber";
                        }
                    }
                }
                // Rebuilds the content for the migrated columns. It runs inside the version branch
                // even when the renderable is not a control path table.
                UpdateMe();
            }
        }

        private void Initialize()
        {
            _independent = true;
            _type = OCC_TYPE.nCONTROL_PATH_TABLE;
        }

        /// <summary>
        /// Returns the parent control point only when exactly one exists. With none or several
        /// parents of that type, the result is null.
        /// </summary>
        public override OccNBasePoint GetControlPoint()
        {
            var parentBasePtList = Parents.Where(Parent => Parent is OccNControlPoint);

            if (parentBasePtList.Count() == 1)
                return parentBasePtList.ElementAt(0) as OccNBasePoint;

            return null;
        }

        public IDrawingPoint GetMasterPoint()
        {
            // Returns null when there is no drawing or the master occurrence is not a drawing
            // point.
            return Drawing?.GetMasterOccsFirst(this, RelationType.TABLE_POINT_DECOR) as IDrawingPoint;
        }

        /// <summary>
        /// Both branches run the same relation query on the parent organizer. The result is null
        /// when the occurrence belongs to neither a nailboard nor a cable drawing.
        /// </summary>
        public BaseOccurrence GetDataSourcePoint()
        {
            if (Nailboard != null)
                return ParentOrganizer.GetMasterOccsFirst(this, RelationType.TABLE_POINT_DECOR);
            if (CableDrawing != null)
                return ParentOrganizer.GetMasterOccsFirst(this, RelationType.TABLE_POINT_DECOR);
            return null;
        }

        /// <summary>
        /// Returns null when the renderable is missing or is not a control path table. Otherwise it
        /// uses the renderable's columns and its stored sort column and order.
        /// </summary>
        public override string[,] GetTableContent()
        {
            if (GetRenderable() is R2DControlPathTable ncfr)
            {
                var tconfig = ncfr.TableConfigurationUI;
                return GetTableContent(GetMasterPoint() as BaseOccurrence, ncfr.ControlPathTableCols, tconfig.TSettings.SortColumn, tconfig.TSettings.SortOrder);
            }
            return null;
        }

        public string[,] GetTableContent(BaseOccurrence occPt, ControlPathTableCols cols)
        {
            return GetTableContent(occPt, cols, -1, SortedOrder.NotSorted);
        }

        /// <summary>
        /// Each point-type branch is tested separately. A point matching none of them yields no
        /// data rows, only the header if one is configured.
        /// </summary>
        private string[,] GetTableContent(BaseOccurrence occPt, ControlPathTableCols cols, int sortCol, SortedOrder sortOrder)
        {
            var tableContentRows = new List<string[]>();
            var columns = cols.ColsCount();

            if (occPt is OccNControlPoint point)
            {
                foreach (var occCPath in GetControlPathsForTableInNailboard(point))
                {
                    tableContentRows.Add(GetContentRow(occCPath, cols));
                }
                // Rows are sorted after they are all collected. A sort column of -1 with
                // SortedOrder.NotSorted is what the two-argument overload passes for unsorted content.
                tableContentRows.Sort(new CompareRow(sortCol, sortOrder));
            }

            // Flat points are not sorted. The flat cable row comes first, followed by the flat
            // wires found from each terminal pin point of the cable, through its slaved pins, to
            // their master flat wires.
            if (occPt is OccNFlatPoint flatPoint)
            {
                var ncfc = Nailboard.GetMasterOccsFirst<OccNFlatCable>(occPt);
                // With no master flat cable, a flat point produces no data rows.
                if (ncfc != null)
                {
                    var queue = new List<IOccNControlPathTableItem>();
                    tableContentRows.Add(GetContentRow(ncfc, cols));
                    queue.Add(ncfc);
                    foreach (var flatPinPoint in ncfc.GetTerminalPinPoints(occPt.ID))
                    {
                        foreach (var ncfp in Nailboard.GetSlavedOccs<OccNPin, OccNPin>(flatPinPoint))
                        {
                            foreach (var ncfw in Nailboard.GetMasterOccs<OccNFlatWire, OccNFlatWire>(ncfp))
                            {
                                tableContentRows.Add(GetContentRow(ncfw, cols));
                            }
                        }
                    }
                }
            }

            // Cable drawing points use the cable-drawing row builder and are sorted like nailboard
            // control points.
            if (occPt is OccCPoint ccPt)
            {
                foreach (var occCPath in GetControlPathsForTableInCableDrawing(ccPt))
                {
                    tableContentRows.Add(GetContentRow(occCPath, cols));
                }
                tableContentRows.Sort(new CompareRow(sortCol, sortOrder));
            }

            // The header is added after sorting so it never takes part in the sort. Its position
            // follows HeaderOnBtm. When there is no table configuration, no header row is added.
            if (TableConfigurationUI != null)
            {
                if (TableConfigurationUI.TSettings.HeaderOnBtm)
                    tableContentRows.Add(cols.GetHeader());
                else
                    tableContentRows.Insert(0, cols.GetHeader());
            }

            // rows/cols must be switched because table expects cols/rows
            var tableContent = new string[columns, tableContentRows.Count];
            // Swaps rows and columns. For example, 3 rows with 4 columns become a [4, 3] array,
            // and row r, column c is stored at [c, r]. Every row must hold at least ColsCount
            // entries.
            for (var rowIndex = 0; rowIndex < tableContentRows.Count; rowIndex++)
            {
                for (var colIndex = 0; colIndex < columns; colIndex++)
                {
                    tableContent[colIndex, rowIndex] = tableContentRows[rowIndex][colIndex];
                }
            }
            return tableContent;
        }

        // Needed to sort the table content regarding the order of the entries
        protected class ControlPathContentComparer : IComparer<OccNControlPath.CPathStructure>
        {
            /// <summary>
            /// Orders by structure level, lowest first. Within a level, a higher type ratio comes
            /// first, then the name by string.Compare.
            /// </summary>
            public int Compare(OccNControlPath.CPathStructure x, OccNControlPath.CPathStructure y)
            {
                if (x.StructureLevel > y.StructureLevel) return 1;
                if (x.StructureLevel < y.StructureLevel) return -1;
                if (GetTypeRatio(x.MyPath.Type) > GetTypeRatio(y.MyPath.Type)) return -1;
                if (GetTypeRatio(x.MyPath.Type) < GetTypeRatio(y.MyPath.Type)) return 1;
                return string.Compare(x.MyPath.Name, y.MyPath.Name);
            }

            /// <summary>
            /// Ranks item kinds for sorting. Cables (100) rank above cable forks (80–82), bundle
            /// coverings (60–65), bundles (50) and wires (10). Any other type gets 0 and sorts last
            /// within its level.
            /// </summary>
            private int GetTypeRatio(OCC_TYPE type)
            {
                switch (type)
                {
                    case OCC_TYPE.nCABLE: return 100;
                    case OCC_TYPE.nCABLEFORK_INSULATOR: return 82;
                    case OCC_TYPE.nCABLEFORK_SHIELD: return 81;
                    case OCC_TYPE.nCABLEFORK_TWIST: return 80;
                    case OCC_TYPE.nBUNDLE_SURFACE_PROTECTION: return 65;
                    case OCC_TYPE.nBUNDLE_LOOM: return 64;
                    case OCC_TYPE.nBUNDLE_WRAP_TAPE: return 63;
                    case OCC_TYPE.nBUNDLE_FLEX_TUBING: return 62;
                    case OCC_TYPE.nBUNDLE_BRAIDED_SLEEVE: return 61;
                    case OCC_TYPE.nBUNDLE_SHRINK_TUBING: return 60;
                    case OCC_TYPE.nBUNDLE: return 50;
                    case OCC_TYPE.nWIRE: return 10;
                    default: return 0;
                }

            }
        }

        /// <summary>
        /// Flags for which cable-related entries a cable drawing table shows. They are combined in
        /// CableEntriesToShow.
        /// </summary>
        [Flags]
        public enum CPathTableCableEntries
        {
            Cable = 1,
            TopLayer = 2,
        }

        /// <summary>
        /// Both flags are set, so cables and top-layer cable elements pass the filters below. Only
        /// shield wires are skipped.
        /// </summary>
        public static readonly CPathTableCableEntries CableEntriesToShow =
            CPathTableCableEntries.Cable | CPathTableCableEntries.TopLayer;

        // Gathering the relevant control paths for the table
        private IEnumerable<OccCControlPath> GetControlPathsForTableInCableDrawing(OccCPoint point)
        {
            // Keeps the point's own control path order. Sorting happens later, in GetTableContent.
            foreach (var occCPath in point.ControlPaths)
            {
                if (occCPath is OccCCableShieldWire)
                    continue;
                if ((occCPath is OccCCable) && !CableEntriesToShow.HasFlag(CPathTableCableEntries.Cable))
                    continue;
                if ((occCPath as OccCCableElement)?.IsTopLayer == true && !CableEntriesToShow.HasFlag(CPathTableCableEntries.TopLayer))
                    continue;
                yield return occCPath;
            }
        }

        private IEnumerable<IOccNControlPathTableItem> GetControlPathsForTableInNailboard(OccNControlPoint point)
        {
            // The set uses IIdentifiableComparer, so a path reached through several master control
            // paths appears only once.
            var allCParents = new HashSet<IOccNControlPathTableItem>(new IIdentifiableComparer());
            foreach (var occCPath in Nailboard.GetMasterOccsIs<OccNControlPath, OccNControlPath>(point))
            {
                // GetAllSubControlPaths adds each master path's sub-paths into the shared set.
                occCPath.GetAllSubControlPaths(allCParents);
            }

            // Remove shield wires
            foreach(var item in allCParents)
            {
                if (item is OccNShieldWire)
                    continue;

                yield return item;
            }
        }

        /// <summary>
        /// Visible columns are packed to the front in column order. Entries past the last visible
        /// one stay null.
        /// </summary>
        private string[] GetContentRow(IOccNControlPathTableItem occCPath, ControlPathTableCols cols)
        {
            var position = 0;
            var rows = new string[cols.ColsCount()];

            foreach (var col in cols)
            {
                if (col.Visible)
                    rows[position++] = GetValueForColumn(col.Name, occCPath);
            }

            return rows;
        }

        /// <summary>
        /// Same packing as the nailboard overload, but it uses the cable-drawing value lookup.
        /// </summary>
        private string[] GetContentRow(OccCControlPath occCPath, ControlPathTableCols cols)
        {
            var position = 0;
            var rows = new string[cols.ColsCount()];

            foreach (var col in cols)
            {
                if (col.Visible)
                    rows[position++] = GetValueForColumn(col.Name, occCPath);
            }

            return rows;
        }

        /// <summary>
        /// A column name with no matching case yields an empty string.
        /// </summary>
        private string GetValueForColumn(string columnName, IOccNControlPathTableItem occCPath)
        {
            var data = string.Empty;
            switch (columnName)
            {
                case "colPathType":
                    data = occCPath.GetTypeName();
                    break;
                case "colPathPartNumber":
                    data = occCPath.LibraryName;
                    break;
                case "colPathLibVariant":
                    data = occCPath.LibraryVariant;
                    break;
                case "colPathName":
                    data = occCPath.Name;
                    break;
                case "colParentName":
                    // Only nailboard control paths get the computed parent list. Other table items
                    // report their own ParentPathName.
                    if (occCPath is OccNControlPath p)
                    {
                        // Fork elements and wires that are not free use their single parent path
                        // name. The null-conditional makes this false for items that are not
                        // wires.
                        if (occCPath is OccNCableForkElement ||
                             (occCPath as OccNWireBase)?.IsFreeWire == false)
                        {
                            data = occCPath.ParentPathName;
                        }
                        else
                        {
                            data = string.Empty;
                            var stringBuilder = new StringBuilder();
                            // Free wires and other control paths list the names of all their
                            // control-path parents. Parents of other kinds are skipped.
                            foreach (var parent in p.Parents)
                            {
                                if (parent is OccNControlPath ncp)
                                {
                                    stringBuilder.Append(parent.Name);
                                    stringBuilder.Append(PARENTS_SEPARATOR);
                                }
                            }
                            // Removes the trailing separator. With no control-path parent the
                            // builder is empty and the cell stays empty.
                            if(stringBuilder.Length >= PARENTS_SEPARATOR.Length)
                                stringBuilder.Remove(stringBuilder.Length - PARENTS_SEPARATOR.Length, PARENTS_SEPARATOR.Length);
                            data = stringBuilder.ToString();
                        }
                    }
                    else
                        data = occCPath.ParentPathName;
                    break;
                case "colPathLength":
                    data = UnitClassToString(UNIT_CLASS.LENGTH, occCPath.Length_VH.Clone());
                    break;
                case "colPathColor":
                    data = occCPath.ManufacturingColor.StrVal;
                    break;
                case "colPathOuterDim":
                    data = UnitClassToString(UNIT_CLASS.LENGTH, occCPath.OutsideDiameter_VH.Clone());
                    break;
                case "colPathCoreSize":
                    var coreSize = string.Empty;
                    if (occCPath is IUVPNBWireOccurrence nbWire)
                        coreSize = UnitClassToString(UNIT_CLASS.AREA, nbWire.CoreSize_VH.Clone());
                    data = coreSize;
                    break;
                case "colErpNumber":
                    // Only wires and cables carry an ERP number. Any other item leaves this cell
                    // empty.
                    if (occCPath is OccNWireBase wire)
                        data = wire.ERPNumber;

                    if (occCPath is OccNCable ncbl)
                       data = ncbl.ERPNumber;

                    break;
            }
            return data;
        }

        private string GetValueForColumn(string columnName, OccCControlPath occCPath)
        {
            var data = string.Empty;
            var cPath = occCPath;
            // A bundle with surface protection shows the protection's data in most columns. Length
            // and the parent walk below still use the original path.
            if (occCPath is OccCBundle bundle && bundle.HasSurfaceProtection)
            {
                cPath = bundle.SurfaceProtection;
            }
            switch (columnName)
            {
                case "colPathType":
                    data = cPath.GetTypeName();
                    break;
                case "colPathPartNumber":
                    data = cPath.LibraryName;
                    break;
                case "colPathLibVariant":
                    data = cPath.LibraryVariant;
                    break;
                case "colPathName":
                    data = cPath.Name;
                    break;
                case "colParentName":
                    if (cPath is OccCCableElement cElement)
                    {
                        // A cable element's parent cell is the name of its cable, or empty when it
                        // has none.
                        data = cElement.Cable?.Name ?? string.Empty;
                    }
                    else
                    {
                        data = string.Empty;
                        var stringBuilder = new StringBuilder();
                        // Parent bundles that have surface protection are listed under the
                        // protection's name, matching how such bundles are shown in their own
                        // rows.
                        foreach (var parent in occCPath.GetParentCpaths())
                        {
                            if (parent is OccCBundle parentBundle && parentBundle.HasSurfaceProtection)
                            {
                                stringBuilder.Append(parentBundle.SurfaceProtection.Name);
                            }
                            else
                            {
                                stringBuilder.Append(parent.Name);
                            }
                            stringBuilder.Append(PARENTS_SEPARATOR);
                        }
                        if (stringBuilder.Length >= PARENTS_SEPARATOR.Length)
                            stringBuilder.Remove(stringBuilder.Length - PARENTS_SEPARATOR.Length,
                                PARENTS_SEPARATOR.Length);
                        data = stringBuilder.ToString();
                    }
                    break;
                case "colPathLength":
                    data = UnitClassToString(UNIT_CLASS.LENGTH, occCPath.Length_VH.Clone());
                    break;
                case "colPathColor":
                    data = cPath.ManufacturingColor.StrVal;
                    break;
                case "colPathOuterDim":
                    data = UnitClassToString(UNIT_CLASS.LENGTH, cPath.OutsideDiameter_VH.Clone());
                    break;
                case "colPathCoreSize":
                    var coreSize = string.Empty;
                    if (cPath is IUVPNBWireOccurrence nbWire)
                        coreSize = UnitClassToString(UNIT_CLASS.AREA, nbWire.CoreSize_VH.Clone());
                    data = coreSize;
                    break;
                // Returns directly for wires and cables. Other kinds fall through to the empty
                // default.
                case "colErpNumber":
                    if (cPath is IOccCWire cWire)
                        return cWire.ERPNumber;
                    if (cPath is OccCCable cCable)
                        return cCable.ERPNumber;
                    break;
            }
            return data;
        }
    }
}
