namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using System.Collections.Generic;
    using ApiProperties;
    using Common;
    using Common.Enums;
    using DataStructures;
    using DataStructures.DrawingTables;

    /// <summary>
    /// A common 2d table that is either linked to a another occurrence or contains a user defined configuration
    /// </summary>
    /// <remarks>
    /// <para>
    /// The occurrence holds table cell columns and rows that contains data set by the associated mechanism associated with the table.
    /// </para>
    /// <para>
    /// This interface cannot be inherited directly and is intended to define the common properties for derived table interfaces.
    /// </para>
    /// </remarks>
    public interface IOccCommonTable : I2DDecorableOccurrence, I2DStyleableOccurrence, I2DTranslatable
    {
        /// <summary>
        /// Table's name
        /// </summary>
        TextProperty Name { get; set; }

        /// <summary>
        /// Table configuration
        /// </summary>
        ApiTableConfiguration TableConfiguration { get; set; }

        /// <summary>
        /// Is it a selectable table
        /// </summary>
        /// <remarks>
        /// A non selectable table may not be changed by the user. Only changeable using the API.
        /// </remarks>
        BooleanProperty Selectable { get; set; }

        /// <summary>
        /// Gets or sets the bottom left position of the table on the sheet
        /// </summary>
        Transform2DProperty<LengthProperty> TableBottomPosition { get; set; }

        /// <summary>
        /// Gets or sets the top right position of the table on the sheet
        /// </summary>
        Transform2DProperty<LengthProperty> TableTopPosition { get; set; }

        /// <summary>
        /// The scale of the table.
        /// </summary>
        /// <remarks>An additional scale that is independent of the drawing's scale and allows to visually optimize the table. Scale=1 means no additional scaling.</remarks>
        DecimalProperty Scale { get; set; }

        /// <summary>
        /// Gets or sets layer information of the table
        /// </summary>
        LayerInfo Layer { get; set; }

        /// <summary>
        /// Gets a list of available columns set on the table
        /// </summary>
        IEnumerable<TableColumnSettings> GetAvailableColumns();

        /// <summary>
        /// Sets the visible columns of the table
        /// </summary>
        void SetTableColumns(IEnumerable<TableColumnSettings> settings);

        /// <summary>
        /// Fits the table to its bounding box
        /// </summary>
        void FitTable();

        /// <summary>
        /// Retrieves currently visible columns of the table
        /// </summary>
        IEnumerable<TableColumnSettings> GetVisibleColumns();

        /// <summary>
        /// Defines the sort order of the column
        /// </summary>
        void SetSortColumn(int columnIndex, ApiSortOrder sortOrder);

        /// <summary>
        /// Defines the position of the column
        /// </summary>
        void SetColumnPosition(int initialIndex, int newIndex);

        /// <inheritdoc cref="IOccurrence.ZOrder" path="/summary"/>
        /// <inheritdoc cref="IOccurrence.ZOrder" path="/remarks"/>
        int ZOrder { get; }
    }
}
