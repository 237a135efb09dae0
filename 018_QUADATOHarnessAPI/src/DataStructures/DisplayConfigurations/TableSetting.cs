/*
 * Exposes a table's display settings to API callers. The constructor copies text styles, line
 * styles, flags and column triples out of a TableDisplayConfigurationSettings, the properties read
 * and change them with PropertyChanged notifications, and ToHpd builds a new settings item from
 * the current state. Columns are string-bool-string triples holding name, visibility and a
 * sort-order name. The column methods edit that list in place, reset all sort orders before giving
 * one column a sort order, protect the report service's default columns, and refuse adds and
 * removals on two table types. Each column method rethrows failures through ExceptionResolver.
 */
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.DrawingTables;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SupportClasses;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using NbColumnTypes = QUADATO.Harness.Graphics.Renderables.Lib2D.TableColumns;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.Reports;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    public class TableSetting : BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        /// <summary>
        /// State copied from the source settings item; the public properties wrap these fields and
        /// ToHpd reads them directly.
        /// </summary>
        internal ApiTextStyleAlignment _titleText;
        internal ApiTextStyleLocation _contentText;
        internal ApiTextStyleAlignment _noteText;
        internal ApiTextStyleLocation _headerText;
        internal ApiLineStyle _borderLine;
        internal ApiLineStyle _gridLine;
        internal bool _useHeader;
        internal bool _autoSize;
        internal bool _useNote;
        internal bool _useTitle;
        internal bool _headerOnBottom;
        internal bool _autoFit;

        /// <summary>
        /// Each entry holds a column name in Text, its visibility in Value and a sort-order name in
        /// Value2; list position is column order.
        /// </summary>
        internal QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SupportClasses.TableColumnSettings TableColumnsTriplets { get; set; }

        /// <summary>
        /// Taken from the source item's DecorationContextType. It is compared against
        /// OccNControlPathTable and OccNPatternLegendTable to block column adds and removals, and
        /// is passed to ReportColumnService to look up default columns.
        /// </summary>
        internal System.Type TableType { get; set; }

        public ApiTextStyleAlignment TitleText
        {
            // Hands out a new wrapper built from _titleText and subscribes to it, so an edit on
            // the returned object is written back through the setter and announced as a TitleText
            // change. ContentText, NoteText and HeaderText work the same way.
            get
            {
                var result = new ApiTextStyleAlignment(_titleText);
                result.PropertyChanged += (sender, arg) =>
                {
                    TitleText = sender as ApiTextStyleAlignment;
                    OnPropertyChanged(nameof(TitleText));
                };
                return result;
            }

            set
            {
                // Null is rejected, and assigning the value already stored returns without raising
                // PropertyChanged; every setter below follows this pattern.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_titleText == value)
                {
                    return;
                }
                _titleText = value;
                OnPropertyChanged(nameof(TitleText));
            }
        }

        public ApiTextStyleLocation ContentText
        {
            get
            {
                var result = new ApiTextStyleLocation(_contentText);
                result.PropertyChanged += (sender, arg) =>
                {
                    ContentText = sender as ApiTextStyleLocation;
                    OnPropertyChanged(nameof(ContentText));
                };
                return result;
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_contentText == value)
                {
                    return;
                }
                _contentText = value;
                OnPropertyChanged(nameof(ContentText));
            }
        }

        public ApiTextStyleAlignment NoteText
        {
            get
            {
                var result = new ApiTextStyleAlignment(_noteText);
                result.PropertyChanged += (sender, arg) =>
                {
                    NoteText = sender as ApiTextStyleAlignment;
                    OnPropertyChanged(nameof(NoteText));
                };
                return result;
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_noteText == value)
                {
                    return;
                }
                _noteText = value;
                OnPropertyChanged(nameof(NoteText));
            }
        }

        public ApiTextStyleLocation HeaderText
        {
            get
            {
                var result = new ApiTextStyleLocation(_headerText);
                result.PropertyChanged += (sender, arg) =>
                {
                    HeaderText = sender as ApiTextStyleLocation;
                    OnPropertyChanged(nameof(HeaderText));
                };
                return result;
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_headerText == value)
                {
                    return;
                }
                _headerText = value;
                OnPropertyChanged(nameof(HeaderText));
            }
        }

        public ApiLineStyle BorderLine
        {
            // Unlike the text-style getters, this returns the stored ApiLineStyle itself and
            // attaches one more handler to it on every read. An edit on it therefore changes
            // _borderLine directly, and the handler then passes the same object to the setter and
            // raises BorderLine. GridLine works the same way.
            get
            {
                var result = _borderLine;
                result.PropertyChanged += (sender, arg) =>
                {
                    BorderLine = sender as ApiLineStyle;
                    OnPropertyChanged(nameof(BorderLine));
                };
                return result;
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_borderLine == value)
                {
                    return;
                }
                _borderLine = value;
                OnPropertyChanged(nameof(BorderLine));
            }
        }

        public ApiLineStyle GridLine
        {
            get
            {
                var result = _gridLine;
                result.PropertyChanged += (sender, arg) =>
                {
                    GridLine = sender as ApiLineStyle;
                    OnPropertyChanged(nameof(GridLine));
                };
                return result;
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_gridLine == value)
                {
                    return;
                }
                _gridLine = value;
                OnPropertyChanged(nameof(GridLine));
            }
        }

        public BooleanProperty UseHeader
        {
            // Each read returns a new BooleanProperty built from the bool field, so changing the
            // returned object leaves this setting untouched and only assignment changes it. The
            // other flag properties follow the same pattern.
            get { return new BooleanProperty(_useHeader); }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_useHeader == value)
                {
                    return;
                }
                _useHeader = value;
                OnPropertyChanged(nameof(UseHeader));
            }
        }

        public BooleanProperty AutoSize
        {
            get { return new BooleanProperty(_autoSize); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_autoSize == value)
                {
                    return;
                }
                _autoSize = value;
                OnPropertyChanged(nameof(AutoSize));
            }
        }

        public BooleanProperty UseNote
        {
            get { return new BooleanProperty(_useNote); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_useNote == value)
                {
                    return;
                }
                _useNote = value;
                OnPropertyChanged(nameof(UseNote));
            }
        }

        public BooleanProperty UseTitle
        {
            get { return new BooleanProperty(_useTitle); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_useTitle == value)
                {
                    return;
                }
                _useTitle = value;
                OnPropertyChanged(nameof(UseTitle));
            }
        }

        public BooleanProperty HeaderOnBottom
        {
            get { return new BooleanProperty(_headerOnBottom); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_headerOnBottom == value)
                {
                    return;
                }
                _headerOnBottom = value;
                OnPropertyChanged(nameof(HeaderOnBottom));
            }
        }

        public BooleanProperty AutoFit
        {
            get { return new BooleanProperty(_autoFit); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_autoFit == value)
                {
                    return;
                }
                _autoFit = value;
                OnPropertyChanged(nameof(AutoFit));
            }
        }

        /// <summary>
        /// Built in the constructor from the source item's decoration set and this setting; ToHpd
        /// calls CreateHpdDecoSet on it before reading HpDDecorationSet into the new item.
        /// </summary>
        public DecorationController DecorationController { get; }

        /// <summary>
        /// Text and line styles are wrapped in new API style objects, while TableColumnsTriplets
        /// takes the source item's column settings as they are; ToHpd is where they are cloned.
        /// </summary>
        internal TableSetting(TableDisplayConfigurationSettings hpdSetting) : base(hpdSetting)
        {
            _titleText = new ApiTextStyleAlignment(hpdSetting.TitleText);
            _contentText = new ApiTextStyleLocation(hpdSetting.ContentText);
            _noteText = new ApiTextStyleAlignment(hpdSetting.NoteText);
            _headerText = new ApiTextStyleLocation(hpdSetting.HeaderText);
            _borderLine = new ApiLineStyle(hpdSetting.BorderLine);
            _gridLine = new ApiLineStyle(hpdSetting.GridLine);
            _useHeader = hpdSetting.UseHeader;
            _autoSize = hpdSetting.Autosize;
            _useNote = hpdSetting.UseNote;
            _useTitle = hpdSetting.UseTitle;
            _headerOnBottom = hpdSetting.HeaderOnBottom;
            _autoFit = hpdSetting.AutoFit;
            TableColumnsTriplets = hpdSetting.TableColumnSettings;
            TableType = hpdSetting.DecorationContextType;
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // Called before HpDDecorationSet is read at the end of this method;
            // TablePlaceSetting.ToHpd keeps the same order.
            DecorationController.CreateHpdDecoSet();
            // The constructor receives the table type and the name-and-visibility column list,
            // while TableColumnSettings gets Clone() of the full triples, which include the sort
            // order.
            var result = new TableDisplayConfigurationSettings(TableType, GetTableColumnsForHpD())
            {
                TitleText = _titleText.ToHpdStyle(),
                ContentText = _contentText.ToHpdStyle(),
                NoteText = _noteText.ToHpdStyle(),
                HeaderText = _headerText.ToHpdStyle(),
                BorderLine = _borderLine.ToHpdStyle(),
                GridLine = _gridLine.ToHpdStyle(),
                UseHeader = _useHeader,
                Autosize = _autoSize,
                UseNote = _useNote,
                UseTitle = _useTitle,
                HeaderOnBottom = _headerOnBottom,
                AutoFit = _autoFit,
                TableColumnSettings = TableColumnsTriplets.Clone(),
            };

            result.DecorationSet = DecorationController.HpDDecorationSet;
            return result;
        }

        /// <summary>
        /// Only name and visibility go to the project table columns; the sort order kept in Value2
        /// is carried over by ToHpd, which copies the column settings themselves.
        /// </summary>
        internal TableColumns GetTableColumnsForHpD()
        {
            var nbColumns = new NbColumnTypes();
            // For example, a triple with Text "Length", Value true and any Value2 becomes
            // TableColumnSetting("Length", true).
            nbColumns.AddRange(TableColumnsTriplets.Select(c => new TableColumnSetting(c.Text, c.Value)));
            return nbColumns;
        }

        public System.Collections.Generic.List<QUADATO.Harness.API.Common.TableColumnSettings> GetAllColumns()
        {
            // Builds a new list of new API column objects, so editing that list does not change
            // this setting; sort-order names that GetSortOrderFromName does not recognise come
            // back as None.
            return TableColumnsTriplets.Select(col => new QUADATO.Harness.API.Common.TableColumnSettings(col.Text, col.Value, GetSortOrderFromName(col.Value2))).ToList();
        }

        public void AddTableColumn(TextProperty name, bool visible, ApiSortOrder sortOrder = ApiSortOrder.None)
        {
            try
            {
                // This check runs first, so these two table types reject every add, whatever the
                // arguments.
                if (TableType == typeof(OccNControlPathTable) 
                    || TableType == typeof(OccNPatternLegendTable))
                {
                    throw new ArgumentException("This table does not support adding or removing columns.");
                }

                // A hidden column may not carry a sort order; None is allowed either way.
                if (sortOrder != ApiSortOrder.None && !visible)
                {
                    throw new ArgumentException("Setting a specific sort order is possible only when the column is visible.");
                }

                // All existing columns are reset to None before the new column is added with its
                // own order. For example, with A ascending and B none, adding C descending leaves
                // A none, B none and C descending.
                if (sortOrder != ApiSortOrder.None)
                {
                    TableColumnsTriplets.ForEach(t => t.Value2 = GetSortOrderName(ApiSortOrder.None));
                }

                // The new column goes to the end of the list. name.Value is cast to string, so a
                // null name or a non-string value throws inside the try and is rethrown through
                // ExceptionResolver.
                TableColumnsTriplets.Add(new StringBoolStringTriple((string)name.Value, visible, GetSortOrderName(sortOrder)));
            }
            catch (System.Exception e)
            {
                // Every exception from the body, including the ArgumentExceptions above, goes to
                // ExceptionResolver, and whatever it returns is thrown instead.
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Only newIndex is range-checked; an out-of-range currentIndex makes ElementAt throw
        /// ArgumentOutOfRangeException, which also goes through ExceptionResolver. Unlike adds and
        /// removals, moves are not blocked for the two fixed table types.
        /// </summary>
        public void MoveColumnToIndex(int newIndex, int currentIndex)
        {
            try
            {            
                if (newIndex < 0 
                || newIndex >= TableColumnsTriplets.Count)
                {
                    throw new ArgumentException("Index is out of range.");
                }
                var column = TableColumnsTriplets.ElementAt(currentIndex);
                // MoveTo receives the target index and the element itself, not currentIndex.
                TableColumnsTriplets.MoveTo(newIndex, column);
            }
            catch (System.Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        public void RemoveTableColumn(int index)
        {
            try
            {
                if (index < 0 || index >= TableColumnsTriplets.Count)
                {
                    throw new ArgumentException("Index is out of range.");
                }

                // Default columns come from ReportColumnService for this TableType and are matched
                // by column name, so they can never be removed, though they can still be moved.
                var column = TableColumnsTriplets.ElementAt(index);
                ReportColumnService reportColumnService = new ReportColumnService();
                if (reportColumnService.GetDefaultColumnsByTableOccurrenceType(TableType).Contains(column.Text))
                {
                    throw new ArgumentException($"A column on index {index} cannot be removed, because it is default column for the table");
                }

                // This check comes after the default-column check, so removing a default column
                // from one of these two table types reports the default-column error.
                if (TableType == typeof(OccNControlPathTable)
                    || TableType == typeof(OccNPatternLegendTable))
                {
                    throw new ArgumentException("This table does not support adding or removing columns.");
                }


                TableColumnsTriplets.RemoveAt(index);
            }
            catch (System.Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        public void ModifyTableColumnRow(int index, TextProperty name, bool visible, ApiSortOrder sortOrder = ApiSortOrder.None)
        {
            try
            {
                if (index < 0 || index >= TableColumnsTriplets.Count)
                {
                    throw new ArgumentException("Index is out of range.");
                }

                var column = TableColumnsTriplets.ElementAt(index);
                ReportColumnService reportColumnService = new ReportColumnService();
                // A default column can be rewritten only if the new name equals its current text;
                // its visibility and sort order may still change.
                if (reportColumnService.GetDefaultColumnsByTableOccurrenceType(TableType).Contains(column.Text) && column.Text != name)
                {
                    throw new ArgumentException($"A column on index {index} has a default name {column.Text}, this value cannot be changed to {name}");
                }

                if (sortOrder != ApiSortOrder.None && !visible)
                {
                    throw new ArgumentException("Setting a specific sort order is possible only when the column is visible.");
                }

                // As in AddTableColumn, all sort orders are reset before one is set. When
                // sortOrder is None nothing is reset, so other columns keep theirs while this one
                // loses its own. For example, with A ascending and B none, setting B to none
                // leaves A ascending, but setting A to none clears it.
                if (sortOrder != ApiSortOrder.None)
                {
                    TableColumnsTriplets.ForEach(t => t.Value2 = GetSortOrderName( ApiSortOrder.None));
                }

                var newTriple = new StringBoolStringTriple((string)name.Value, visible, GetSortOrderName(sortOrder));

                // The old triple is replaced by the new one at the position IndexOf finds, so the
                // other columns keep their order.
                int tripletIndex = TableColumnsTriplets.IndexOf(column);
                TableColumnsTriplets.RemoveAt(tripletIndex);
                TableColumnsTriplets.Insert(tripletIndex, newTriple);
            }
            catch (System.Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Maps the enum to the string constants stored in Value2; an undefined enum value, such as
        /// one cast from an integer, throws ArgumentOutOfRangeException.
        /// </summary>
        private string GetSortOrderName(ApiSortOrder sortOrder)
        {
            switch (sortOrder)
            {
                case ApiSortOrder.None:
                    return StringBoolStringTriple.SORT_NONE;
                case ApiSortOrder.Descending:
                    return StringBoolStringTriple.SORT_DESCENDING;
                case ApiSortOrder.Ascending:
                    return StringBoolStringTriple.SORT_ASCENDING;
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(sortOrder), sortOrder, null);
            }
        }

        /// <summary>
        /// Inverse of GetSortOrderName; any other string, including null, maps to None, so unknown
        /// stored values read as unsorted.
        /// </summary>
        private ApiSortOrder GetSortOrderFromName(string sortOrderName)
        {
            if (sortOrderName == StringBoolStringTriple.SORT_NONE)
            {
                return ApiSortOrder.None;
            }
            else if (sortOrderName == StringBoolStringTriple.SORT_DESCENDING)
            {
                return ApiSortOrder.Descending;
            }
            else if (sortOrderName == StringBoolStringTriple.SORT_ASCENDING)
            {
                return ApiSortOrder.Ascending;
            }

            return ApiSortOrder.None;
        }
    }
}
