using QUADATO.Harness.API.Projects.Documents;
namespace QUADATO.Harness.API.Projects.Report
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CustomExceptions = QUADATO.Harness.API.Exceptions;
    using Lrs = QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>;
    using ProjectCore = QUADATO.Harness.ProjectCore;

    #endregion

    /// <summary>
    ///     Represents data of a report as rows and columns of properties.
    /// </summary>
    public struct ReportData
    {
        /// <summary>
        /// Column order is the index space for every row: used columns come first, then unused
        /// ones.
        /// </summary>
        private readonly List<ColumnDescription> _columns;
        /// <summary>
        /// Every row has exactly ColumnCount cells, and a cell is null where the entry has no
        /// value.
        /// </summary>
        private readonly List<List<ApiProperties.Property>> _data;

        /// <summary>
        ///     Gets the count of rows.
        /// </summary>
        /// <value>Read-only. Number of rows.</value>
        public int RowCount
        {
            get { return _data.Count; }
        }

        /// <summary>
        ///     Gets the count of columns.
        /// </summary>
        /// <value>Read-only. Number of columns.</value>
        public int ColumnCount
        {
            get { return _columns.Count; }
        }

        /// <summary>
        ///     Gets the column descriptions. The column description is composed of id and name of a column.
        /// </summary>
        /// <value>
        ///     Read-only. <see cref="QUADATO.Harness.API.Projects.Report.ReportData.ColumnDescription" />
        /// </value>
        public IEnumerable<ColumnDescription> Columns
        {
            get { return _columns; }
        }

        /// <summary>
        ///     Gets the <see cref="QUADATO.Harness.API.ApiProperties.Property" /> with a specified index.
        /// </summary>
        /// <param name="row">The row index.</param>
        /// <param name="column">The column index.</param>
        /// <value>Read-only. <see cref="QUADATO.Harness.API.ApiProperties.Property" /> from a specified position.</value>
        public ApiProperties.Property this[int row, int column]
        {
            get
            {
                try
                {
                    // Both indices are checked up front, so a bad index surfaces as
                    // OutOfBoundsException, not ArgumentOutOfRangeException.
                    if (row < 0 || row >= RowCount || column < 0 || column >= ColumnCount)
                    {
                        throw new CustomExceptions.OutOfBoundsException("Index is out of bounds.");
                    }

                    return _data[row][column];
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Gets the <see cref="QUADATO.Harness.API.ApiProperties.Property" /> with a specified index.
        /// </summary>
        /// <param name="row">The row index.</param>
        /// <param name="column">The column.</param>
        /// <value>
        ///     Read-only. <see cref="QUADATO.Harness.API.ApiProperties.Property" /> from a specified position. Returns null
        ///     on unknown <see cref="QUADATO.Harness.API.Projects.Report.ColumnDescription" />.
        /// </value>
        public ApiProperties.Property this[int row, ColumnDescription column]
        {
            get
            {
                try
                {
                    if (row < 0 || row >= RowCount)
                    {
                        throw new CustomExceptions.OutOfBoundsException("Index is out of bounds.");
                    }

                    // Columns are matched by Id only. An unknown Id gives a default item, which
                    // IndexOf finds as -1, so it falls through to the bounds error.
                    var columnIndex = _columns.IndexOf(_columns.FirstOrDefault(n => n.Id == column.Id));

                    if (columnIndex < 0)
                    {
                        throw new CustomExceptions.OutOfBoundsException("Index is out of bounds.");
                    }

                    return _data[row][columnIndex];
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ReportData" /> structure.
        /// </summary>
        /// <param name="report">Report.</param>
        internal ReportData(ProjectCore.FlexReport report)
        {
            this._data = new List<List<ApiProperties.Property>>();
            this._columns = new List<ColumnDescription>();

            // Used columns are added before unused ones, which fixes the indexes of the columns.
            foreach (var column in report.Reporter.Formater.RepColumns)
            {
                this._columns.Add(new ColumnDescription(column.ColumnName, true, column.ColumnID));
            }

            foreach (var column in report.Reporter.Formater.NotUsedRepColumns)
            {
                this._columns.Add(new ColumnDescription(column.ColumnName, false, column.ColumnID));
            }

            foreach (var entry in report.Reporter.Formater.ReportEntries)
            {
                // The row is filled with nulls up front, so setting by index works for any column.
                var row = new List<ApiProperties.Property>(new ApiProperties.Property[ColumnCount]);

                // User defined properties come after the standard ones, so when a key repeats the
                // user value wins.
                foreach (var property in entry.Properties.Concat(entry.UserDefinedProperties))
                {
                    var index = _columns.IndexOf(this._columns.FirstOrDefault(n => n.Id == property.Key));
                    if (index >= 0)
                    {
                        var prop = Internal.ApiObjectFactory.CreateApiProperty(property.Value);
                        // A property whose value is null is stored as a null cell, not as an empty
                        // property.
                        row[index] = prop.Value != null ? prop : null;
                    }
                }

                this._data.Add(row);
            }
        }
    }

    /// <summary>
    ///     Represents ReportType entity.
    /// </summary>
    public class ReportType
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ReportType" /> class.
        /// </summary>
        internal ReportType(Type reportTypeType)
        {
            this.InnerType = reportTypeType;
            this.Name = reportTypeType.Name;
        }

        /// <summary>
        ///     Gets the name corresponding to this report type object.
        /// </summary>
        /// <value>Read-only <see cref="string" /> representing name of the report type.</value>
        public string Name { get; private set; }

        /// <summary>
        ///     Gets the localized name corresponding to this report type object.
        /// </summary>
        /// <value>Read-only <see cref="string" /> representing localized name of the report type.</value>
        public string LocalizedName
        {
            get
            {
                // The type name serves as both the lookup key and the fallback text.
                return Lrs.Instance["Report", this.InnerType.ToString(), this.InnerType.ToString()];
            }
        }

        /// <summary>
        ///     Gets the inner type of this report type.
        /// </summary>
        /// <value>Read-only <see cref="Type"/> representing inner type of the report type.</value>
        internal Type InnerType { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return "Report type " + this.Name;
        }
    }
}
