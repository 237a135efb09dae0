using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using static QUADATO.Harness.API.Common.Extensions;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.DataStructures.DrawingTables;
using HpdApi = QUADATO.Harness.API.HpdApi;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Base for cable-drawing tables. Each access looks up the occurrence by _ID, checks that it is
    /// still registered, and then refreshes _ID from the object it found.
    /// </summary>
    public abstract class OccCdCommonTable : BaseCdDrawableOccurrence, IOccCommonTable
    {
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Starts as an empty list so the variable is assigned on every path; if the lookup
                // fails, the exception is rethrown instead of this list being returned.
                var udProperties = new BindingList<UserDefinedProperty>();

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    udProperties = new BindingList<UserDefinedProperty>(
                        (hpdObject as ProjectCore.Occurrences.BaseOccurrence).Properties.Select(p =>
                        new UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p))
                        ).ToList());

                    // Edits made to the returned list are pushed back to the occurrence through
                    // ChangeUserDefinedProperties, so it is a live view and not a detached copy.
                    udProperties.RaiseListChangedEvents = true;
                    udProperties.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return udProperties;
            }
            set
            {
                try
                {
                    // Rejects the whole list if two entries share both name and property type; the
                    // same name with different types is allowed. The check is quadratic in list
                    // size and runs before anything is written.
                    if (value.ToList().Exists(p =>
                        value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propList = new PropertyList();
                    propList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    var baseOccurence = hpdObject as ProjectCore.Occurrences.BaseOccurrence;
                    // Replaces the entire property list, so any property left out of value is
                    // removed from the occurrence.
                    baseOccurence.Properties = propList;
                    // Tells listeners that Properties changed on the parent organizer after the
                    // new list is stored; raising it before the assignment would expose the old
                    // values.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { baseOccurence?.ParentOrganizer, "Properties" });

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        internal OccCdCommonTable(string id) : base(id)
        {
        }

        /// <summary>
        /// Resolves the live table for _ID. Throws if the API is not initialized, if the ID matches
        /// no table occurrence, or if the occurrence is no longer registered with its organizer.
        /// </summary>
        internal IDrawingTableOccurrence HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            var occ = SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as IDrawingTableOccurrence;
            if (occ == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            var baseOccurrence = occ as ProjectCore.Occurrences.BaseOccurrence;
            // Static nail occurrences are exempt from the registration check, so they stay
            // accessible even when not registered.
            if (baseOccurrence != null && (!baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence)
                && !(baseOccurrence is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic)))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return occ;
        }


        /// <summary>
        /// Takes the ID back from the object just used. A null object leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(IDrawingTableOccurrence hpdObject)
        {
            if (hpdObject != null) _ID = hpdObject.ID;
        }

        /// <summary>
        /// Name of table occurrence within HarnessProject.
        /// "" in case the name is not defined.
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ApiException">Thrown if API is not in the initialized state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown if requested object does no exist in the document.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Thrown in case occurrence is deleted from the document and object instance is not valid any more.</exception>
        public override TextProperty Name
        {
            get => this.GetName(); 
            set => this.SetName(value);
        }
      
        /// <summary>
        /// List of symbol automatic decorations.
        /// </summary>
        public IEnumerable<DecorationItem> Decorations => this.GetDecorations();

        /// <summary>
        /// Can the drawing table layout be switched according to the displayed cables.
        /// </summary>
        public virtual BooleanProperty AvoidDisplayConfiguration
        {
            get => this.GetAvoidDisplayConfiguration();

            set => this.SetAvoidDisplayConfiguration(value);
        }

        /// <summary>
        /// Gets position of the table bottom.
        /// </summary>
        /// <returns><see cref = "Transform2DProperty"/> structure for the table bottom position.</returns>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ApiException">Thrown if API is not in the initialized state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown if requested object does no exist in the document.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Thrown in case occurrence is deleted from the document and object instance is not valid any more.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentUnexpectedNullException">Thrown when passed value is null.</exception>
        public Transform2DProperty<LengthProperty> TableBottomPosition
        {
            get => this.GetTableBottomPosition();
            set => this.SetTableBottomPosition(value);
        }

        /// <summary>
        /// Gets position of the table top.
        /// </summary>
        /// <returns><see cref = "Transform2DProperty"/> structure for the table top position.</returns>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ApiException">Thrown if API is not in the initialized state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown if requested object does no exist in the document.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Thrown in case occurrence is deleted from the document and object instance is not valid any more.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentUnexpectedNullException">Thrown when passed value is null.</exception>
        public Transform2DProperty<LengthProperty> TableTopPosition
        {
            get => this.GetTableTopPosition();
            set => this.SetTableTopPosition(value);
        }

        /// <summary>
        /// Gets object position in drawing.
        /// </summary>
        /// <returns><see cref = "Transform2DProperty"/> structure for the table position.</returns>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ApiException">Thrown if API is not in the initialized state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown if requested object does no exist in the document.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Thrown in case occurrence is deleted from the document and object instance is not valid any more.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentUnexpectedNullException">Thrown when passed value is null.</exception>
        public Transform2DProperty<LengthProperty> Position
        {
            get => this.GetPosition();
            set => this.SetPosition(value);
        }
        
        public BooleanProperty Selectable
        {
            get => this.GetSelectable();
            set => this.SetSelectable(value);
        }
        
        public DecimalProperty Scale
        {
            get => this.GetScale();
            set => this.SetScale(value);
        }
        
        /// <summary>
        /// Gets the <see cref = "LayerInfo"/> where the table occurrence is placed.
        /// </summary>
        /// <returns>The <see cref = "LayerInfo"/> where occurrence is placed.</returns>
        public override LayerInfo Layer
        {
            get => this.GetLayer();
            set => this.SetLayer(value);
        }

        /// <summary>
        /// Tables have no library part; always null.
        /// </summary>
        public override BaseLibraryPart LibraryPart => null;

        /// <summary>
        /// collection of table configuraitons
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ApiException">Thrown if API is not in the initialized state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown if requested object does no exist in the document.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Thrown in case occurrence is deleted from the document and object instance is not valid any more.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentUnexpectedNullException">Thrown when passed value is null.</exception>
        public virtual ApiTableConfiguration TableConfiguration
        {
            get => this.GetTableConfiguration();
            set => this.SetTableConfiguration(value);
        }

        /// <summary>
        /// Gets the collection of all available columns and their settings.
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ApiException">Thrown if API is not in the initialized state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown if requested object does no exist in the document.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Thrown in case occurrence is deleted from the document and object instance is not valid any more.</exception>
        public IEnumerable<TableColumnSettings> GetAvailableColumns()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                // Returns an empty sequence when the table has no columns. Sort order is always
                // reported as None because only names and visibility are read here.
                var allTableColumns = hpdObject.TableColumns?.Select(col =>
                        new TableColumnSettings(col.Name, col.Visible, ApiSortOrder.None)) ?? Enumerable.Empty<TableColumnSettings>();
                
                HpdAccessEnd(hpdObject);

                return allTableColumns;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets visibility of table columns specified in passed settings.
        /// </summary>
        /// <param name="settings">The collection of table column settings</param>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ApiException">Thrown if API is not in the initialized state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown if requested object does no exist in the document.</exception>
        public void SetTableColumns(IEnumerable<TableColumnSettings> settings)
        {
            // Each column is updated through a separate lookup and write. Unknown names are
            // skipped silently, and a failure partway through leaves the earlier columns already
            // changed.
            foreach (var setting in settings)
            {
                SetColumnVisibility(setting.ColumnName, setting.Visible);
            }
        }

        /// <summary>
        /// Fits table to its width
        /// </summary>
        public void FitTable()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // The configuration is read, modified and then assigned back, so the change
                // reaches the occurrence through its setter.
                var config = hpdObject.TableConfigurationUI;
                config.FitTbWidth = true;
                hpdObject.TableConfigurationUI = config;
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets the collection of all visible columns and their settings.
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ApiException">Thrown if API is not in the initialized state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown if requested object does no exist in the document.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Thrown in case occurrence is deleted from the document and object instance is not valid any more.</exception>
        public IEnumerable<TableColumnSettings> GetVisibleColumns()
        {
            IEnumerable<TableColumnSettings> visibleTableColumns;

            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                // Every result is reported as visible with sort order None; a null table or a null
                // column set gives an empty sequence instead.
                visibleTableColumns = hpdObject?.TableColumns?.GetVisibleColumns()
                    .Select(colName => new TableColumnSettings(colName, true, ApiSortOrder.None));

                if (visibleTableColumns == null)
                {
                    visibleTableColumns = Enumerable.Empty<TableColumnSettings>();
                }

                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }

            return visibleTableColumns;
        }

        /// <summary>
        /// Sets the column to be sorted. Setting the same column index twice means 
        /// just toggling direction of the sorted column.
        /// </summary>
        /// <param name="columnIndex">Column to be sorted based on visible column index.</param>
        /// <param name="sortOrder">Ascending/Descending.</param>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ApiException">Thrown if API is not in the initialized state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown if requested object does no exist in the document.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Thrown in case occurrence is deleted from the document and object instance is not valid any more.</exception>
        public void SetSortColumn(int columnIndex, ApiSortOrder sortOrder)
        {
            ProjectCore.IDrawingTableOccurrence hpdObject = null;
            try
            {
                hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // The valid range is 0 to count minus 1 over visible columns only. For example,
                // with 3 visible columns, indexes 0 to 2 are accepted and 3 throws.
                var visibleColsCount = GetVisibleColumns().Count();
                if (columnIndex >= 0 && columnIndex < visibleColsCount)
                {
                    // Both the settings and the configuration are cloned and then assigned as a
                    // whole, so the sort change goes through the configuration setter instead of
                    // modifying the shared object in place.
                    var settings = hpdObject.TableConfigurationUI.TSettings.Clone();
                    var tconfig = hpdObject.TableConfigurationUI.Clone();
                    settings.SortColumn = columnIndex;
                    settings.SortOrder = (QUADATO.Harness.Graphics.Renderables.Lib2D.SortedOrder)sortOrder;
                    tconfig.TSettings = settings;
                    hpdObject.TableConfigurationUI = tconfig;
                }
                else
                {
                    throw new Exceptions.ArgumentException("Column index out of range.");
                }
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                // Runs even when the index check throws, so _ID is still refreshed once the
                // occurrence has been found.
                HpdAccessEnd(hpdObject);
            }
        }

        /// <summary>
        /// Sets position of the column from initial index to new index.
        /// New index is independent of visibility for all columns
        /// </summary>
        /// <param name="initialIndex">Index of column to be changed</param>
        /// <param name="newIndex">New index which column should be moved to</param>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ApiException">Thrown if API is not in the initialized state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown if requested object does no exist in the document.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Thrown in case occurrence is deleted from the document and object instance is not valid any more.</exception>
        public void SetColumnPosition(int initialIndex, int newIndex)
        {
            ProjectCore.IDrawingTableOccurrence hpdObject = null;
            try
            {
                hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                var visibleColsCount = GetVisibleColumns().Count();
                // Only initialIndex is checked against the visible-column count; newIndex is
                // passed on unchecked.
                if (initialIndex >= 0 && initialIndex < visibleColsCount)
                {
                    var tuple = new Tuple<int, int>(initialIndex, newIndex);
                    hpdObject.ReorderColumns(new List<Tuple<int, int>> { tuple });

                    // For OccNTable, the content is rebound after reordering so the displayed rows
                    // follow the new column order.
                    if (hpdObject is OccNTable table)
                    {
                        table.RebindContent();
                    }
                }
                else
                {
                    throw new Exceptions.ArgumentException("Column index out of range.");
                }
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                HpdAccessEnd(hpdObject);
            }
        }

        private void SetColumnVisibility(string columnName, bool visible)
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                // A missing or empty column set, or an unknown column name, leaves the table
                // unchanged and does not throw.
                if (hpdObject.TableColumns.IsNotNullOrEmpty() && hpdObject.TableColumns.ContainsKey(columnName))
                {
                    var columns = hpdObject.TableColumns;
                    columns[columnName].Visible = visible;
                    // The column collection is assigned back to the property after the change so
                    // the occurrence setter runs.
                    hpdObject.TableColumns = columns;
                }

                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }
}
