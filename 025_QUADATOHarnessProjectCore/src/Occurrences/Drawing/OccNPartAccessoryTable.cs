/*
 * Builds a table of the accessories attached to a master occurrence on a nailboard or cable
 * drawing, using the drawing's accessory report as its data. The master is looked up through
 * ParentOrganizer with RelationType.Table whenever content is built, rebuilt or rebound. Report
 * entries are cloned and grouped by their "PartOfID" value, the master's own entries plus the
 * entries owned by them are collected, and the set is adjusted when the master is an assembly.
 * Entries sharing a LibID are merged into one row carrying a count and a joined name list. Visible
 * columns are then formatted into rows and handed to FinalizeTableContent for sorting.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Report;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.CodeGenAttributes;

using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;

namespace QUADATO.Harness.ProjectCore.Occurrences.Drawing
{
    /// <summary>
    /// Exposed under two API names, one for occurrence documents and one for cable drawings,
    /// matching the two drawing kinds the constructors accept.
    /// </summary>
    [SerializedClass("o2_partaccesorytable")]
    [UvpClass("OccNPartAccessoryTable", "OCC_TYPE.nPARTACCESSORY_TABLE", "OCC_TYPE.nPARTACCESSORY_TABLE", "Studio", UVPEnvironment.Studio | UVPEnvironment.Server)]
    [ApiClass(
        DocumentSelection = ApiAttribute.DocumentSelectionFlags.Occurrences,
        ApiName = "OccNbPartAccessoryTable")]
    [ApiClass(
        DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing,
        ApiName = "OccCdPartAccessoryTable")]
    [Serializable]
    public class OccNPartAccessoryTable : OccNBasePartTable
    {
        /// <summary>
        /// Leaves library identity, type and visibility flags at their defaults, because Initialize
        /// is not called here.
        /// </summary>
        public OccNPartAccessoryTable()
        {
            
        }

        /// <summary>
        /// The table takes IDW and Name from the selected occurrence, but library ID and version
        /// come from the control point passed to Initialize.
        /// </summary>
        public OccNPartAccessoryTable(FlexNailboard drawing, OccBaseNailWork selectedOcc, OccNBasePoint occPt) : base(drawing, selectedOcc.IDW, selectedOcc.Name)
        {
            Initialize(occPt);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="drawing"> Cable organizer. </param>
        /// <param name="selectedOcc"> Selcted occurrence. </param>
        /// <param name="occPt"> Point which can control this occurrence. </param>
        public OccNPartAccessoryTable(FlexCableDrawing drawing, OccCGraphDerrivedBase selectedOcc, OccCPoint occPt) : 
            base(drawing, selectedOcc.IDW, selectedOcc.Name)
        {            
            // As in the nailboard constructor, library data is copied from the point rather than
            // from the selected occurrence.
            Initialize(occPt);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="drawing"> Cable organizer. </param>
        /// <param name="selectedOcc"> Selcted occurrence. </param>
        /// <param name="conn"> Point which can control this occurrence. </param>
        public OccNPartAccessoryTable(FlexCableDrawing drawing, OccCConnectableObject selectedOcc, OccCPoint conn) : 
            base(drawing, selectedOcc.IDW, selectedOcc.Name)
        {            
            // Unlike the other constructors, library data is copied from the selected connectable
            // object itself.
            Initialize(selectedOcc);
        }

        /// <summary>
        /// Generic initialization.
        /// </summary>
        protected override void Initialize(BaseOccurrence occ)
        {
            // Copies library identity from the given occurrence and marks the table as an
            // independent, tree-visible nPARTACCESSORY_TABLE.
            _libID = occ.LibID;
            _libVersion = occ.LibVersion;
            _independent = true;
            _type = OCC_TYPE.nPARTACCESSORY_TABLE;
            _treeNodeVisible = true;
        }

        #region Properties

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ColumnsTableEditor",
            Name = "pgnColumns", Description = "pgdColumns", Category = "pgcAdvanced")]
        [ForceRefreshAttribute]
        public PartAccessoryCols PartAccessoryTableCols
        {
            get
            {
                // Columns live on the renderable, so this returns null until an
                // R2DPartAccessoryTable renderable exists.
                R2DPartAccessoryTable pn4 = GetRenderable() as R2DPartAccessoryTable;
                if (pn4 != null)
                {
                    return pn4.PartAccessoryCols;
                }
                return null;
            }
            set
            {
                R2DPartAccessoryTable pn4 = GetRenderable() as R2DPartAccessoryTable;
                if (pn4 != null)
                {
                    var tableSettings = pn4.TableConfigurationUI.TSettings;
                    // Must run before the columns are replaced, since GetNewSortColumn maps the
                    // current sort index from the old column set onto the new one.
                    tableSettings.SortColumn = value.GetNewSortColumn(tableSettings.SortColumn, pn4.PartAccessoryCols);
                    pn4.PartAccessoryCols = value;
                    // GetTableContent reads pn4.PartAccessoryCols, so the refresh has to follow
                    // the assignment to use the new columns.
                    pn4.RefreshContent(GetTableContent(), GetTableContentData());
                }
                // Runs even when there is no renderable and the value was not stored.
                UpdateDecorations();
            }
        }

        #endregion

        #region Functions

        /// <inheritdoc />
        public override TableColumns TableColumns
        {
            get
            {
                return PartAccessoryTableCols;
            }
            set
            {
                // Column sets of any other type are ignored without error.
                if (value is PartAccessoryCols cols)
                {
                    PartAccessoryTableCols = cols;
                }
            }
        }

        /// <summary>
        /// COmpose the control point path. Try to find the leading point, the fan control point, the fanflat point, the clip point, the special component. If not found, return null.
        /// </summary>
        /// <returns> First control point. </returns>
        public override OccNBasePoint GetControlPoint()
        {
            // Takes the first matching parent in Parents order, not in the order listed above; the
            // result is null when no parent matches or when the match is not an OccNBasePoint.
            return Parents.FirstOrDefault(parent => parent is OccNLeadingPoint || parent is OccNFanControlPoint ||
                parent is IFanFlatPoint || parent is OccNClipPoint || parent is OccNSpecialComponentBase) as OccNBasePoint;
        }

        /// <summary>
        /// Create table content from master occurrnece.
        /// </summary>
        public override string[,] GetTableContent()
        {
            // Returns null when the renderable is missing or is not an accessory table.
            if (GetRenderable() is R2DPartAccessoryTable table)
            {
                TableConfiguration cfg = table.TableConfigurationUI;
                // The master may be null; the overload then yields finalized content with no rows.
                var master = ParentOrganizer.GetMasterOccsFirst(this, RelationType.Table);

                return GetTableContent(master, table.PartAccessoryCols, cfg.TSettings.SortColumn,
                    cfg.TSettings.SortOrder);
            }
            return null;
        }

        protected override string[,] GetTableContent(BaseOccurrence selOccurrence, TableColumns cols, 
            int sortCol, SortedOrder sortOrder)
        {
            // Non-accessory column sets produce null instead of an empty table.
            if (!(cols is PartAccessoryCols neededCols))
                return null;
            List<string[]> values = new List<string[]>();
            int colCount = neededCols.ColsCount();

            // If any of these is missing, no rows are collected but the empty list is still
            // finalized.
            if (selOccurrence != null && selOccurrence.Name != null && Drawing.AccessoryReport != null)
            {
                if (selOccurrence is IDerivedDrawingOccurrence drawingOcc)
                {
                    // Entries without a "PartOfID" property get a null key (the default pair's
                    // Value is null) and are dropped, so each group holds entries owned by one
                    // occurrence ID.
                    var cacheEntries = Drawing.AccessoryReport.CloneAllInMemory().GroupBy(e =>
                        e.Properties.FirstOrDefault(prop => prop.Key == "PartOfID").Value?.ValuesStringProperty)
                        .Where(g => g.Key != null).ToList();
                    // Consumed groups are removed from cacheEntries, so the assembly correction
                    // below cannot pick them up again.
                    List<ReportEntryLight> entries = GetOccurrenceAccessories(drawingOcc, cacheEntries);

                    //correct by civil/mechanical or drawing assembly
                    if (selOccurrence is OccNAssembly mechanicalBreakUpAsm)
                    {
                        // Mechanical assemblies are corrected against their OccNAttachedPart
                        // children; civil objects only when they are assembly symbols.
                        entries = CorrectSelectedEntries<OccNAttachedPart>(mechanicalBreakUpAsm, entries, cacheEntries);
                    }
                    else if (selOccurrence is OccCConnectableObject civilBreakUpAsm && civilBreakUpAsm.IsAssemblySymbol)
                    {
                        entries = CorrectSelectedEntries<OccCAttachedPart>(civilBreakUpAsm, entries, cacheEntries);
                    }

                    // Keeps the first entry per LibID and overwrites its Count; for example three
                    // entries of one LibID named "B", "A", "C" become one row with Count 3 and
                    // OccName "A, B, C", while a single entry keeps its name with Count 1.
                    entries =
                        entries.WhereNotNull().GroupBy(rep => rep.LibID).Select(group =>
                        {
                            ReportEntryLight entry = group.First();
                            entry.Properties.FirstOrDefault(entr =>
                                entr.Key == "Count").Value.ValueHolder.NumVal = group.Count();

                            if (group.Count() > 1)
                            {
                                entry.Properties.FirstOrDefault(entr =>
                                    entr.Key == "OccName").Value.ValueHolder.StrVal =
                                    String.Join(", ",
                                        group.Select(rep => rep.Properties["OccName"].ValuesStringProperty)
                                            .OrderBy(name => name));
                            }

                            return entry;
                        }).ToList();

                    // One row per merged entry, in merge order; sorting happens in
                    // FinalizeTableContent.
                    foreach (ReportEntryLight entry in entries)
                    {
                        values.Add(GetContentRow(entry, neededCols));
                    }
                }
            }
            

            return FinalizeTableContent(cols, sortCol, sortOrder, values, colCount);
        }

        /// <summary>
        /// Returns all report entries for selected occurrence and its accessories present in report.
        /// </summary>
        /// <param name="drawingOcc"> Selected occurrence. </param>
        /// <param name="cacheEntries"> Report entries grouped by the owning occurrence. </param>
        /// <returns> Found report entries. </returns>
        private List<ReportEntryLight> GetOccurrenceAccessories(IDerivedDrawingOccurrence drawingOcc,
            List<IGrouping<string, ReportEntryLight>> cacheEntries)
        {
            List<ReportEntryLight> entries = new List<ReportEntryLight>();

            // The group keyed by the occurrence's IDW holds the entries directly owned by it.
            var entry = cacheEntries.FirstOrDefault(e => e.Key == drawingOcc.IDW);
            if (entry != null)
            {
                entries.AddRange(entry);
                // Removing the group stops later lookups on the same list from returning it twice.
                cacheEntries.Remove(entry);
            }

            // Iterates a snapshot because entries grows inside the loop, so only one level is
            // followed: accessories of accessories added here are not searched further.
            foreach (ReportEntryLight foundEntry in entries.ToList())
            {
                var accessories = cacheEntries.FirstOrDefault(e => e.Key == foundEntry.OrigID);
                if (accessories != null)
                {
                    entries.AddRange(accessories);
                    cacheEntries.Remove(accessories);
                }
            }

            return entries;
        }

        /// <summary>
        /// Corrects selected entries to accessories installed in its parts.
        /// </summary>
        /// <typeparam name="T"> Type of the assembly parts. </typeparam>
        /// <param name="assembly"> Selected assembly. </param>
        /// <param name="selectedEntries"> Entries found for the assembly. </param>
        /// <param name="cacheEntries"> Report entries grouped by the owning occurrence. </param>
        /// <returns> Corrected entries. </returns>
        private List<ReportEntryLight> CorrectSelectedEntries<T>(IAssembly2DOccurrence assembly,
            List<ReportEntryLight> selectedEntries, List<IGrouping<string, ReportEntryLight>> cacheEntries)
            where T : IDerivedDrawingOccurrence
        {
            // A copy, so removals do not disturb selectedEntries while it is iterated below.
            List<ReportEntryLight> correctedEntries = new List<ReportEntryLight>(selectedEntries);
            // When broken up in the BOM, accessories of every assembly member are gathered, the
            // original selection is narrowed to accessories found anywhere in the assembly tree,
            // and remaining cache entries for those accessories are added.
            if (assembly.IsBreakUpINBOM)
            {
                foreach (IDerivedDrawingOccurrence attPart in assembly.Children.OfType<IAssemblyMemberOccurrence>())
                {
                    correctedEntries.AddRange(GetOccurrenceAccessories(attPart, cacheEntries));
                }

                var childrenIDW = assembly.ChildrenFlat().Where(item => item.IsAccessory).OfType<IDerivedDrawingOccurrence>()
                    .Select(item => item.IDW).ToList();

                // Only entries from the original selection are filtered; entries added from
                // members above stay regardless.
                foreach (ReportEntryLight plt in selectedEntries)
                {
                    if (!childrenIDW.Contains(plt.OrigID))
                    {
                        correctedEntries.Remove(plt);
                    }
                }

                // Groups already taken by GetOccurrenceAccessories were removed from cacheEntries,
                // so they are not added a second time here.
                foreach (ReportEntryLight plt in cacheEntries.SelectMany(group => group.ToList()))
                {
                    if (childrenIDW.Contains(plt.OrigID))
                    {
                        correctedEntries.Add(plt);
                    }
                }
            }
            else
            {
                // Without break-up, only selected entries whose OrigID is a direct child of type T
                // survive.
                List<string> children = assembly.Children.OfType<T>().Select(item => item.IDW).ToList();
                foreach (ReportEntryLight plt in selectedEntries)
                {
                    if (!children.Contains(plt.OrigID))
                    {
                        correctedEntries.Remove(plt);
                    }
                }
            }
            return correctedEntries;
        }

        /// <summary>
        /// Recreate content.
        /// </summary>
        public override void UpdateMe()
        {
            // Unlike GetTableContent, this refreshes only when a master exists and also passes
            // caption and note.
            R2DPartAccessoryTable table = GetRenderable() as R2DPartAccessoryTable;
            BaseOccurrence master = ParentOrganizer.GetMasterOccsFirst(this, RelationType.Table);

            if (table != null && master != null)
            {
                TableConfiguration cfg = table.TableConfigurationUI;
                table.RefreshContent(
                    GetTableContent(master, table.PartAccessoryCols, cfg.TSettings.SortColumn,
                    cfg.TSettings.SortOrder), 
                    GetTableContentData(), GetCaption(), GetNote());
            }
        }

        public override BaseOccurrence GetLinkedMaster()
        {
            // Same lookup used for content, so the linked master and the listed master always
            // agree.
            return ParentOrganizer.GetMasterOccsFirst(this, RelationType.Table);
        }

        public string GetCaption()
        {
            StringBuilder caption = new StringBuilder();
            // Translated table label, a space, then this table's name.
            caption.Append(Singleton<UserTranslation>.Instance["Nailboard", "PartAccessoryTable"]).Append(' ').Append(Name);

            return caption.ToString();
        }

        public string GetNote()
        {
            return Name;
        }

        private string[] GetContentRow(ReportEntryLight entry, PartAccessoryCols cols)
        {
            // Counts visible columns only, so values are packed left to right in column order into
            // an array sized by ColsCount.
            int i = 0;
            string[] ret = new string[cols.ColsCount()];
            foreach (TableColumnSetting ui_col in cols)
            {
                if (ui_col.Visible)
                {
                    // A column with no matching property shows an empty cell.
                    string value = String.Empty;

                    // Standard properties win over user-defined properties of the same name.
                    if (entry.Properties.ContainsKey(ui_col.Name))
                    {
                        value = OccNTable.FormatPropertyForUI(entry.Properties[ui_col.Name]);
                        if (ui_col.Name == "OccType")
                        {
                            // Solves special cell rendering
                            value = Singleton<UserTranslation>.Instance["Studio", entry.OrigOcc];
                        }
                    }
                    else if (entry.UserDefinedProperties.ContainsKey(ui_col.Name))
                    {
                        value = OccNTable.FormatPropertyForUI(entry.UserDefinedProperties[ui_col.Name]);
                    }

                    ret[i++] = value;
                }
            }
            return ret;
        }

        public override void RebindContent()
        {
            // Accepts any R2DTable and passes no note, unlike UpdateMe.
            if (GetRenderable() is R2DTable table)
            {
                table.RefreshContent(GetTableContent(), GetTableContentData(), GetCaption());
            }
        }

        #endregion
    }
}
