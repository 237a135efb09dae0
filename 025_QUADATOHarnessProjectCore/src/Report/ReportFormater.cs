using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Props;
using LangVariant = QUADATO.Harness.Core.Lrs.UserTranslation.LangVariant;

namespace QUADATO.Harness.ProjectCore.Report
{
    /// <summary>
    /// Base class for all report formaters
    /// </summary>
    [Serializable]
    [SerializedClass("repformatter")]
    public class ReportFormater : IDisposable, IReportable<BaseReportEntry>, IFlexSerializable, ICustomSerializable, IWithRemovedFields
    {
        private RemovedFieldHandler _removedFieldHandler;

        /// <summary>
        /// Fired when data has change
        /// </summary>
        public event EventHandler DataChanged;
        /// <summary>
        /// Enum to hold various sorting types
        /// </summary>
        public enum SortingType
        {
            /// <summary>
            /// None
            /// </summary>
            None,
            /// <summary>
            /// Sort by name
            /// </summary>
            ByName = 1,
            /// <summary>
            /// Group by parent occurrence 
            /// </summary>
            ParentGrouping = 2, //bit coded
            /// <summary>
            /// Group by parent occurrence and spreat all ungrouped entries over the list
            /// </summary>
            ParentGroupingSeparated = 4, //bit coded
            /// <summary>
            /// Sort by occurrence type
            /// </summary>
            ByOccurrenceType = 5
        }

        /// <summary>
        /// This id for last sort type
        /// </summary>
        [Serialized("sort")]
        protected SortingType _sortType = SortingType.ByName;

        /// <summary>
        /// Indicate that report has changed and update is needed
        /// </summary>
        [NonSerialized]
        protected bool _reportUpdateRequired;

        /// <summary>
        /// Boolean that indicates whether sorting by clicking on columns should be allowed or not
        /// </summary>
        [Serialized("allowsort")]
        protected bool _allowSorting = true;

        /// <summary>
        /// Columns which are available but not displayed in Report 
        /// </summary>
        [Serialized("notused")]
        protected List<ReportColumn> _notUsedRepColumns;
        /// <summary>
        /// From this List it is decided which columns should be displayed in Report 
        /// </summary>
        [Serialized("cols")]
        protected List<ReportColumn> _repColumns;
        /// <summary>
        /// List with all the Report Entries
        /// </summary>
        [NonSerialized]
        protected List<BaseReportEntry> _allRepEntries;
        /// <summary>
        /// List with all visible report Entries  
        /// </summary>
        [NonSerialized]
        protected List<BaseReportEntry> _reportEntries;

        /// <summary>
        /// Boolean indicating if report was custom translated
        /// </summary>
        [Serialized("ctrans")]
        protected bool _customTranslated;

        /// <summary>
        /// Last sorted column
        /// </summary>
        [Serialized("sortcol")]
        protected string _sortColumnName = string.Empty;

        /// <summary>
        /// Sorted column type
        /// </summary>
        [Serialized("sortcoltype")]
        protected int _sortColumnType;

        /// <summary>
        /// Gets/Sets the last sort column name
        /// </summary>
        public string SortColumnName { get { return _sortColumnName; } set { _sortColumnName = value; } }
        /// <summary>
        /// Gets/Sets a <seealso cref="Int32"/> which indicates the sorted column type ,no type, TriState etc.
        /// </summary>
        public int SortColumnType { get { return _sortColumnType; } set { _sortColumnType = value; } }

        /// <summary>
        /// Gets/Sets a <seealso cref="Boolean"/> that indicates whether a report update is required or not
        /// </summary>
        public bool ReportUpdateRequired { get { return _reportUpdateRequired; } set { _reportUpdateRequired = value; } }
        /// <summary>
        /// Gets/Sets a <seealso cref="Boolean"/> that indicates whether full report data is translated
        /// </summary>
        public bool CustomTranslated { get { return _customTranslated; } set { _customTranslated = value; } }

        /// <summary>
        /// Gets/Sets a <seealso cref="SortingType"/> 
        /// </summary>
        public SortingType SortType { get { return _sortType; } set { _sortType = value; } }
        /// <summary>
        /// Gets/Sets a <seealso cref="List{T}"/> of <seealso cref="ReportColumn"/>
        /// </summary>
        public List<ReportColumn> NotUsedRepColumns
        {
            get { return _notUsedRepColumns; }
            set
            {
                _notUsedRepColumns = value;
            }
        }
        /// <summary>
        /// Gets/Sets a <seealso cref="Boolean"/> that indicates whether sorting is allowed
        /// </summary>
        public bool AllowSorting { get { return _allowSorting; } set { _allowSorting = value; } }

        /// <summary>
        /// Gets/Sets a <seealso cref="List{T}"/> that contains all report entries
        /// </summary>
        public List<BaseReportEntry> ReportEntries
        {
            get => _reportEntries;
            set
            {
                _allRepEntries = value;
                Init();
            }
        }

        /// <summary>
        /// Gets/Sets a <seealso cref="List{T}"/> that contains all the report columns that will be shown in the report
        /// </summary>
        public List<ReportColumn> RepColumns
        {
            get { return _repColumns; }
            set
            {
                _repColumns = value;
            }
        }

        /// <summary>
        /// Konstructor
        /// </summary>
        /// <param name="repEntries"><seealso cref="BaseReportEntry"/> to initialize the  <seealso cref="_allRepEntries"/> list</param>
        /// <param name="sortType">Initial sort type<seealso cref="SortingType"/></param>
        /// <param name="allowSorting">Flag indicating if sorting is allowed</param>
        public ReportFormater(List<BaseReportEntry> repEntries, SortingType sortType, bool allowSorting)
        {
            InitializeRemovedFields();
            _allRepEntries = repEntries;
            _sortType = sortType;
            _allowSorting = allowSorting;
        }
        public ReportFormater()
        {
            InitializeRemovedFields();
        }

        protected virtual void InitializeRemovedFields()
        {
            _removedFieldHandler = new RemovedFieldHandler();

            this.AddRemovedField("shid", typeof(bool), null, null);
            this.AddRemovedField("cust", typeof(bool), null, null);
        }


        /// <summary>
        /// Rebuilds the unused columns as every default, non-default and user-defined property
        /// column that is not already shown. Columns are compared through ReportColumn's own
        /// equality, since they are used as dictionary keys.
        /// </summary>
        private void UpdateNonUsedRepColumns()
        {
            Dictionary<ReportColumn, ReportColumn> missingColumns = new Dictionary<ReportColumn, ReportColumn>();
            Dictionary<ReportColumn, ReportColumn> usedColumns = new Dictionary<ReportColumn, ReportColumn>();
            HashSet<string> processedProps = new HashSet<string>();

            foreach (var repColumn in _repColumns)
                usedColumns[repColumn] = repColumn;

            foreach (var repColumn in CreateDefaultColumns())
                if (!usedColumns.ContainsKey(repColumn))
                    missingColumns.Add(repColumn, repColumn);

            foreach (var repColumn in CreateNonDefaultColumns())
                if (!usedColumns.ContainsKey(repColumn) && !missingColumns.ContainsKey(repColumn))
                    missingColumns.Add(repColumn, repColumn);

            // Reads the visible entries, so Sort must have filled _reportEntries first. Init keeps
            // this order.
            foreach (BaseReportEntry entry in _reportEntries)
            {
                // Each property key is turned into a column only once, even when many entries
                // carry it.
                foreach (var pair in entry.UserDefinedProperties.Where(pair => !processedProps.Contains(pair.Key)))
                {
                    switch (pair.Value.PropDef.Unit_Class)
                    {
                        case UNIT_CLASS.BOOL:
                            // User-defined columns are matched by ColumnID with UserDefined set,
                            // so a built-in column with the same ID does not hide a user-defined
                            // one.
                            if (!IsUsedColumn(pair.Key, true))
                            {
                                // The key serves as both name and ID. Untranslated user properties
                                // show their raw key until TranslateReportColumns runs.
                                ReportColumn repColumn = new ReportColumn(pair.Key, pair.Key, ColumnFormating.CheckBoxYesOnly, true);
                                // The indexer overwrites instead of calling Add, so a repeated
                                // column does not throw.
                                missingColumns[repColumn] = repColumn;
                            }
                            break;
                        case UNIT_CLASS.COLOR:
                            if (!IsUsedColumn(pair.Key, true))
                            {
                                ReportColumn repColumn = new ReportColumn(pair.Key, pair.Key, ColumnFormating.Color, true);
                                missingColumns[repColumn] = repColumn;
                            }
                            break;
                        default:
                            if (!IsUsedColumn(pair.Key, true))
                            {
                                ReportColumn repColumn = new ReportColumn(pair.Key, pair.Key, ColumnFormating.Text, true);
                                missingColumns[repColumn] = repColumn;
                            }
                            break;
                    }
                    processedProps.Add(pair.Key);
                }
            }
            _notUsedRepColumns = new List<ReportColumn>(missingColumns.Values);
        }

        private bool IsUsedColumn(string name, bool userDefined)
        {
            foreach (var column in _repColumns)
            {
                if (name == column.ColumnID && column.UserDefined == userDefined)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Any saved column whose ID is not among the default or non-default columns is treated as
        /// a user-defined property and recreated with UserDefined set. It keeps its position, name
        /// and format.
        /// </summary>
        private void CorrectWrongReportColumnUserDefinedPropertyInfo()
        {
            //correct wrong class type for user defined properties
            var dict = new Dictionary<string, ReportColumn>();

            foreach (var column in CreateDefaultColumns().Concat(CreateNonDefaultColumns()))
                dict[column.ID] = column;

            {
                // Indices are collected before anything is replaced so the list is not changed
                // while it is being enumerated. Each remove and insert pair keeps the list length,
                // so the saved indices stay valid.
                var temp = new List<Tuple<int, ReportColumn>>();

                for (int i = 0; i < _repColumns.Count; i++)
                    if (!dict.ContainsKey(_repColumns[i].ID))
                        temp.Add(new Tuple<int, ReportColumn>(i, _repColumns[i]));

                foreach (var pair in temp)
                {
                    _repColumns.Remove(pair.Item2);
                    _repColumns.Insert(pair.Item1, new ReportColumn(pair.Item2.ColumnName, pair.Item2.ColumnID, pair.Item2.ColumnFormat, true));
                }
            }

            {
                var temp = new List<Tuple<int, ReportColumn>>();

                for (int i = 0; i < _notUsedRepColumns.Count; i++)
                    if (!dict.ContainsKey(_notUsedRepColumns[i].ID))
                        temp.Add(new Tuple<int, ReportColumn>(i, _notUsedRepColumns[i]));

                foreach (var pair in temp)
                {
                    _notUsedRepColumns.Remove(pair.Item2);
                    _notUsedRepColumns.Insert(pair.Item1, new ReportColumn(pair.Item2.ColumnName, pair.Item2.ColumnID, pair.Item2.ColumnFormat, true));
                }
            }

        }

        /// <summary>
        /// Renames a column ID in both lists in place. The replacement gets a freshly localized
        /// header and Text formatting, so any earlier custom format is lost.
        /// </summary>
        private void ChangeReportColumnId(string oldId, string newId)
        {
            var temp = new List<Tuple<int, ReportColumn>>();

            ReportColumn column;

            for (int i = 0; i < _repColumns.Count; i++)
            {
                column = _repColumns[i];
                if (column.ID == oldId)
                    temp.Add(new Tuple<int, ReportColumn>(i, _repColumns[i]));
            }

            foreach (var pair in temp)
            {
                _repColumns.Remove(pair.Item2);
                _repColumns.Insert(pair.Item1, CreateReportColumn(newId, pair.Item2.UserDefined));
            }

            temp = new List<Tuple<int, ReportColumn>>();

            for (int i = 0; i < _notUsedRepColumns.Count; i++)
            {
                column = _notUsedRepColumns[i];
                if (column.ID == oldId)
                    temp.Add(new Tuple<int, ReportColumn>(i, _notUsedRepColumns[i]));
            }

            foreach (var pair in temp)
            {
                _notUsedRepColumns.Remove(pair.Item2);
                _notUsedRepColumns.Insert(pair.Item1, CreateReportColumn(newId, pair.Item2.UserDefined));
            }
        }

        /// <summary>
        /// Keeps the last occurrence of each built-in column ID across the shown and unused lists
        /// and removes earlier copies. User-defined columns are never deduplicated.
        /// </summary>
        private void RemoveDuplicateEntriesInCommonColumns()
        {
            var colänisByID = new Dictionary<string, ReportColumn>();
            var duplicateColumns = new List<ReportColumn>();

            foreach (var column in _repColumns.Concat(_notUsedRepColumns))
            {
                if (column.UserDefined)
                    continue;

                if (colänisByID.ContainsKey(column.ID))
                    duplicateColumns.Add(column);

                colänisByID[column.ID] = column;
            }

            foreach (var column in duplicateColumns)
            {
                // Remove deletes the first equal item. If ReportColumn equality is by value, this
                // may remove a copy other than the one that was recorded.
                _repColumns.Remove(column);
                _notUsedRepColumns.Remove(column);
            }
        }

        #region Methods
        /// <summary>
        /// Sort must run before ResetColumns, because the unused-column update reads the visible
        /// entries that Sort produces.
        /// </summary>
        protected void Init()
        {
            Sort(_sortType);
            ResetColumns();
        }
        /// <summary>
        /// Creates a check box report column which shows only yes values
        /// </summary>
        /// <param name="name">Parameterized name which used by Lzy and Localization files</param>
        /// <returns></returns>
        protected ReportColumn CreateReportColumnCheckBox(string name)
        {
            return new ReportColumn(Singleton<LRS>.Instance[name, name], name, ColumnFormating.CheckBoxYesOnly, false);
        }
        /// <summary>
        /// Creates a ReportEntry of type Blank
        /// </summary>
        /// <returns></returns>
        protected BaseReportEntry CreateUnregisteredBlankReportEntry()
        {
            BaseReportEntry res;

            // Registration is blocked only while the entry is constructed, so the blank entry is
            // not tracked by SelfControler.
            using (SelfControler<BaseReportEntry>.BlockRegistration_Using(true))
            {
                res = new ReBlank();
            }

            return res;
        }
        /// <summary>
        /// Return a <see cref="ReportColumn"/> with the localization text of <paramref name="name"/>
        /// </summary>
        /// <param name="name">Parameterized name which used by Lzy and Localization files</param>
        /// <param name ="userDefinedProperty">if <paramref name ="userDefinedProperty"/> ==true then userColumn==true in <see cref="ReportColumn"/> </param>
        /// <returns><seealso cref="ReportColumn"/></returns>
        public static ReportColumn CreateReportColumn(string name, bool userDefinedProperty = false)
        {
            // The LRS lookup uses the name as its fallback, so an unknown key shows as its own ID.
            return new ReportColumn(Singleton<LRS>.Instance[name, name], name, ColumnFormating.Text, userDefinedProperty);
        }


        /// <summary>
        /// Return a <seealso cref="List{T}"/> of non default <see cref="ReportColumn"/>
        /// </summary>
        /// <returns></returns>
        public virtual List<ReportColumn> CreateNonDefaultColumns()
        {
            return new List<ReportColumn>();
        }
        /// <summary>
        /// Return a <seealso cref="List{T}"/> of a default <see cref="ReportColumn"/>
        /// </summary>
        /// <returns></returns>
        public virtual List<ReportColumn> CreateDefaultColumns()
        {
            List<ReportColumn> list = new List<ReportColumn>
            {
                CreateReportColumn("Project"),
                CreateReportColumn("Document"),
                CreateReportColumn("Variant")
            };

            CreateWireHarnessCableUnitColumns(list);

            return list;
        }

        /// <summary>
        /// Creates needed columns for wire harness and cable unit 
        /// </summary>
        /// <param name="cols"></param>
        protected virtual void CreateWireHarnessCableUnitColumns(List<ReportColumn> cols)
        {
            // A null argument is replaced by a local list, so the added columns are discarded and
            // never reach the caller.
            if (cols == null)
                cols = new List<ReportColumn>();

            cols.Add(CreateReportColumn("HarnessID"));
            cols.Add(CreateReportColumn("WireHarnessErpNumber"));
            cols.Add(CreateReportColumn("WireHarnessPartNumber"));
            cols.Add(CreateReportColumn("WireHarnessDescription"));

            cols.Add(CreateReportColumn("CableUnitID"));
            cols.Add(CreateReportColumn("CableUnitErpNumber"));
            cols.Add(CreateReportColumn("CableUnitPartNumber"));
            cols.Add(CreateReportColumn("CableUnitDescription"));
        }

        /// <summary>
        /// This methodregenerate the <see cref="_notUsedRepColumns"/> 
        /// </summary>
        public void ResetColumns()
        {
            // Default columns are used only when nothing was loaded or set. Saved layouts keep
            // their own column list.
            if (_repColumns == null)
                _repColumns = CreateDefaultColumns();

            UpdateNonUsedRepColumns();
        }

        /// <summary>
        /// Upgrade steps for layouts saved before compatibility version 10.5, run in this order.
        /// Renaming comes first so that "PartNumber" is recognized as a known column before the
        /// user-defined correction step. Deduplication follows, and translation comes last.
        /// </summary>
        public void AfterFullLoaded(FlexReport report)
        {
            if (report.CompatibilityVersion < new Version(10, 5))
            {
                #region attributechange
                //change LibName to PartNumber
                ChangeReportColumnId("LibName", "PartNumber");

                #endregion
                {
                    #region EntryChanges
                    CorrectWrongReportColumnUserDefinedPropertyInfo();
                    RemoveDuplicateEntriesInCommonColumns();

                    TranslateReportColumns();
                    #endregion
                }
            }
        }
        /// <summary>
        /// Translates the columns of the report, according to the current <seealso cref="LangVariant"/>
        /// </summary>
        public void TranslateReportColumns()
        {
            TranslateReportColumns(string.Empty);
        }

        /// <summary>
        /// Translates the columns of the report according to the given <paramref name="requiredLangVariantID" />. If the shortcut of the required <seealso cref="LangVariant"/>
        /// is not found in the loaded language variants and the report was custom translated, then the LRS translation is used.
        /// </summary>
        /// <param name="requiredLangVariantID"></param>
        public void TranslateReportColumns(string requiredLangVariantID)
        {
            // The new lists are built separately and swapped in at the end, so the existing column
            // objects are never mutated.
            List<ReportColumn> notUsedRepColumns = new List<ReportColumn>();
            List<ReportColumn> repColumns = new List<ReportColumn>();

            LangVariant translationLang = null;

            // An empty ID normally matches no shortcut, which leaves translationLang null.
            foreach (var item in Singleton<UserTranslation>.Instance.LoadedLanguageVariants)
            {
                if (item.Shortcut == requiredLangVariantID)
                {
                    translationLang = item;
                    break;
                }
            }

            for (int i = 0; i < _repColumns.Count; i++)
            {
                ReportColumn rc = _repColumns[i];

                // If a custom translation was applied earlier but the language is now unavailable,
                // headers fall back to the LRS text.
                if (_customTranslated && translationLang == null)
                {
                    repColumns.Add(new ReportColumn(Singleton<LRS>.Instance[rc.ColumnID, rc.ColumnID], rc.ColumnID, rc.ColumnFormat, rc.UserDefined));
                }
                else
                {
                    repColumns.Add(new ReportColumn(Singleton<UserTranslation>.Instance[rc.ColumnID, translationLang], rc.ColumnID, rc.ColumnFormat, rc.UserDefined));
                }
            }

            for (int i = 0; i < _notUsedRepColumns.Count; i++)
            {
                ReportColumn rc = _notUsedRepColumns[i];

                if (_customTranslated && translationLang == null)
                {
                    notUsedRepColumns.Add(new ReportColumn(Singleton<LRS>.Instance[rc.ColumnID, rc.ColumnID], rc.ColumnID, rc.ColumnFormat, rc.UserDefined));
                }
                else
                {
                    notUsedRepColumns.Add(new ReportColumn(Singleton<UserTranslation>.Instance[rc.ColumnID, translationLang], rc.ColumnID, rc.ColumnFormat, rc.UserDefined));
                }
            }

            // The flag records only whether this call used a user language, so a later call with
            // no match resets it.
            if (translationLang != null)
                _customTranslated = true;
            else
                _customTranslated = false;

            _notUsedRepColumns = notUsedRepColumns;
            _repColumns = repColumns;
        }

        /// <summary>
        /// Translate column content based on a specified column name and <see cref="LangVariant"/>
        /// </summary>
        public void TranslateColumnContent(string columnName, LangVariant langVariant)
        {
            // Iterates only the visible entries.
            foreach (var item in ReportEntries)
            {
                if (item.Properties.ContainsKey(columnName))
                {
                    // The first empty-type entry with this property stops translation for all
                    // remaining entries, not just that one.
                    if (item.OrigOccType == OCC_TYPE.UNKNOWN) return;

                    if (columnName == "OccType")
                    {
                        item.Properties[columnName].ValueHolder.StrVal = Singleton<UserTranslation>.Instance["Studio", item.OrigOcc, langVariant];
                    }

                    if (columnName == "CoatingMaterial" || columnName == "CoatingMaterialTo" || columnName == "CoatingMaterialFrom")
                    {
                        CoatingMaterial enumValue;
                        if (item.Properties[columnName].PersistentTags.ContainsKey("CoatingMaterial")
                            && Enum.TryParse(item.Properties[columnName].PersistentTags["CoatingMaterial"].ToString(), out enumValue))
                        {
                            item.Properties[columnName].ValueHolder.StrVal = Singleton<UserTranslation>.Instance.GetEnum("PropGrid", enumValue, langVariant);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills our main report List <see cref="_reportEntries"/> with the visible entries
        /// </summary>
        /// <param name="sortType"></param>
        public virtual void Sort(SortingType sortType)
        {
            // Rebuilds the visible list on every call and ignores the sortType argument here.
            // Subclasses may order the entries.
            _reportEntries = new List<BaseReportEntry>();

            //Only visible items
            foreach (BaseReportEntry item in _allRepEntries)
                if (item.Visible)
                    _reportEntries.Add(item);
        }

        public virtual Form CreateEditor()
        { return null; }

        /// <summary>
        /// Resets <seealso cref="_allRepEntries"/> and <seealso cref="_reportEntries"/>
        /// </summary>
        public virtual void Reset()
        {
            // After Reset, Count, Iterator, ReportEntries and a column reset will fail or return
            // null until ReportEntries is set again.
            _allRepEntries = null;
            _reportEntries = null;
        }

        /// <summary>
        /// Call this method at the end of report generation or whenever it disposes
        /// </summary>
        public void Dispose()
        {
            _notUsedRepColumns?.Clear();

            _repColumns?.Clear();

            _allRepEntries?.Clear();

            _reportEntries?.Clear();

            // _notUsedRepColumns is cleared but not set to null, so later code still finds an
            // empty list instead of null.
            _repColumns = null;

            _allRepEntries = null;

            _reportEntries = null;
        }

        /// <summary>
        /// IEnumerable[ReportEntry] used to read all report entries
        /// </summary>
        public IEnumerable<BaseReportEntry> Iterator { get { return _reportEntries; } }

        /// <summary>
        /// Count of ReportEntry in IEnumerable[ReportEntry]
        /// </summary>
        public int Count => _reportEntries.Count;

        #endregion

        #region Event-Handling
        /// <summary>
        /// Event must be fired on data change
        /// </summary>
        public void OnDataChange()
        {
            DataChanged?.Invoke(this, new EventArgs());
        }

        #endregion

        #region Persistance


        public void BeforeDeserialize()
        {
        }

        public void AfterSerialize()
        {
        }

        public void BeforeSerialize()
        {
        }

        /// <summary>
        /// Every field is serialized. Entries are excluded through NonSerialized instead.
        /// </summary>
        public bool ShouldSerialize(string fieldName)
        {
            return true;
        }

        public void AfterDeserialize()
        {
        }

        /// <summary>
        /// Handles the retired "shid" and "cust" fields found in old saved files, registered in
        /// InitializeRemovedFields.
        /// </summary>
        public IVersionDeserializer RemovedFieldHandler
        {
            get { return _removedFieldHandler; }
        }

        #endregion
    }
}
