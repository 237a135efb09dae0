using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using static QUADATO.Harness.API.Common.Validations;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Common table occurrence in Nailboard Drawing
    /// </summary>
    public abstract class OccNbCommonTable : BaseNbDrawableOccurrence, IOccCommonTable, I2DDecorableOccurrence, I2DStyleableOccurrence, I2DTranslatable
    {
        #region Hpd access
        /// <summary> Initializes a new instance of the <see cref="OccNbCommonTable" /> class. </summary>
        /// <param name="id">Occurrence ID.</param>
        internal OccNbCommonTable(string id)
            : base(id)
        {
        }


        /// <summary>
        /// Provides API acess to HPD.
        /// </summary>
        /// <param name="dataRequest">The type of access requested.</param>
        /// <returns>HPD occurrence for this </returns>
        /// <exception cref="HpdApiNotInitializedException">Thrown when API is not initialized.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when object
        /// with this ID does not exists.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when occurrence
        /// is deleted.</exception>
        internal IDrawingTableOccurrence HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checked before any lookup, so every public member fails the same way when the API is
            // not ready, whatever the ID.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The lookup runs on every call instead of keeping the occurrence, so this wrapper
            // holds only the ID and always sees the current model object.
            var hpdOccurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID);

            // A missing ID and an ID that belongs to an occurrence other than a table are both
            // reported as nonexistent.
            if (!(hpdOccurrence is IDrawingTableOccurrence tbOccurrence))
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // An occurrence that is no longer registered with its organizer is treated as deleted.
            // OccBaseNailStatic instances are exempt from this check, so they pass even when
            // unregistered.
            if (hpdOccurrence is QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence realOccurrence && !realOccurrence.ParentOrganizer.IsOccRegistered(realOccurrence) && //works for actions
                !(realOccurrence is OccBaseNailStatic)) //works also for creation
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return tbOccurrence;
        }

        /// <summary>
        /// Concludes API access to HPD occurrence.
        /// </summary>
        /// <param name="hpdObject">The HPD occurrence that was accessed.</param>
        internal void HpdAccessEnd(ProjectCore.IDrawingTableOccurrence hpdObject)
        {
            // Re-reads the ID after access so this wrapper follows the occurrence if its ID
            // changed during the call. A null argument leaves the stored ID unchanged, so it is
            // harmless to call this after HpdAccessBegin has thrown.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

        #endregion

        /// <summary>
        /// Each get builds a new list copied from the model's properties. Its ListChanged events go
        /// to ChangeUserDefinedProperties, so a caller's edits are only handled through that
        /// handler, not by changing the model list directly.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var retVal = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    //need to do double tolist since linq select will retrun ienumerable
                    retVal = new BindingList<UserDefinedProperty>((hpdObject as BaseOccurrence).Properties.Select(p => new UserDefinedProperty(p.PropertyName, p.CreateApiProperty())).ToList().ToList());
                    retVal.RaiseListChangedEvents = true; //if this is false, the ListChanged event cannot be raised
                    retVal.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Every failure, including the API's own exceptions, is passed through
                    // ExceptionResolver, so callers see resolved exception types and not the raw
                    // ones.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
            set
            {
                try
                {
                    // Two entries count as duplicates only when both the name and the runtime
                    // property type match. The same name with different types is allowed. The
                    // check compares each entry with all others, so it grows with the square of
                    // the list size, and it runs before any model access.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The model's whole property list is replaced, not merged. Entries left out
                    // are removed, and an empty value clears all user-defined properties.
                    var updated_list = new PropertyList();
                    updated_list.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()));

                    var c = (hpdObject) as BaseOccurrence;
                    c.Properties = updated_list;
                    // Raised after the assignment so that listeners read the new list. The
                    // organizer is passed as the event's context.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, c?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

            }
        }

        #region Name
        /// <summary> Gets or sets the name.</summary>
        /// <value>Name.</value>
        public override TextProperty Name
        {
            get => this.GetName();
            set => this.SetName(value);
        }
        #endregion

        #region Selectable
        /// <summary> Gets or sets a value indicating whether the 2D symbol is selectable in the drawing. </summary>
        /// <value><c>true</c> if the 2D symbol can be selected in the drawing, otherwise <c>false</c>.</value>
        public BooleanProperty Selectable
        {
            get => this.GetSelectable();
            set => this.SetSelectable(value);
        }
        #endregion

        #region AvoidDisplayConfiguration
        /// <summary> Gets or sets a value indicating whether the 2D symbol should be 
        /// display configuration avoiding or not. </summary>
        /// <value><c>true</c> if the 2D symbol avoids the display configuration, otherwise <c>false</c>.</value>
        public virtual BooleanProperty AvoidDisplayConfiguration
        {
            get => this.GetAvoidDisplayConfiguration();
            set => this.SetAvoidDisplayConfiguration(value);
        }
        #endregion

        #region TableBottomPosition
        /// <summary>
        /// Gets or sets the table bottom position
        /// </summary>
        /// <value>The table bottom position.</value>
        public Transform2DProperty<LengthProperty> TableBottomPosition
        {
            get => this.GetTableBottomPosition();
            set => this.SetTableBottomPosition(value);
        }
        #endregion

        #region TableTopPosition
        /// <summary>
        /// Gets or sets the table top position.
        /// </summary>
        /// <value>The table top position.</value>
        public Transform2DProperty<LengthProperty> TableTopPosition
        {
            get => this.GetTableTopPosition();
            set => this.SetTableTopPosition(value);
        }
        #endregion

        #region Position
        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        public Transform2DProperty<LengthProperty> Position
        {
            get => this.GetPosition();
            set => this.SetPosition(value);
        }
        #endregion

        #region Scale
        /// <summary>
        /// Gets or sets the scale.
        /// </summary>
        /// <value>The scale.</value>
        public DecimalProperty Scale
        {
            get => this.GetScale();
            set => this.SetScale(value);
        }
        #endregion

        #region Layer
        /// <summary> Gets or sets the layer of this occurrence.</summary>
        /// <value>The layer of this occurrence.</value>
        public override DataStructures.LayerInfo Layer
        {
            get => this.GetLayer();
            set => this.SetLayer(value);
        }
        #endregion

        #region LibraryPart
        /// <summary> Gets the occurred library part. For 2D superclasses, this property returns null.</summary>
        /// <value>The occurred library part.</value>
        public override LibraryParts.BaseLibraryPart LibraryPart => null;
        #endregion

        #region Format
        /// <summary>
        /// Gets or sets the table configuration
        /// </summary>
        /// <value>The table configuration.</value>
        public virtual DataStructures.DrawingTables.ApiTableConfiguration TableConfiguration
        {
            get => this.GetTableConfiguration();
            set => this.SetTableConfiguration(value);
        }
        #endregion
        
        #region Decorations
        /// <summary> Gets the decorations. </summary>
        /// <value>The decorations.</value>
        public IEnumerable<DataStructures.DecorationItem> Decorations
        {
            get => this.GetDecorations();
        }
        #endregion

        #region IOccCommonTable implementation

        /// <summary> Gets the names of all columns which can be displayed for this table. Order of columns follows creation order in HPD model. </summary>
        /// <returns> Available columns </returns>
        public IEnumerable<TableColumnSettings> GetAvailableColumns()
        {
            try
            {
                var hpdTable = HpdAccessBegin(ApiDataReaderRequest.Common);

                // Every column is listed, visible or not, in model order. The sort order is always
                // reported as None here because this method does not read sort state.
                IEnumerable<TableColumnSettings> retVal = hpdTable?.TableColumns?.Select(col => new TableColumnSettings(col.Name, col.Visible, ApiSortOrder.None));

                // A table with no column collection gives an empty sequence, never null.
                if (retVal == null)
                    retVal = Enumerable.Empty<TableColumnSettings>();

                HpdAccessEnd(hpdTable);
                return retVal;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary> Sets visible/invisible columns according to given settings. </summary>
        /// <param name="settings"> Desired columns settings </param>
        public void SetTableColumns(IEnumerable<TableColumnSettings> settings)
        {
            // Each setting is applied with its own model access. A name that matches no column is
            // skipped silently, and settings before a failing one stay applied.
            foreach (var setting in settings)
            {
                SetColumnVisibility(setting.ColumnName, setting.Visible);
            }
        }

        /// <summary> Fits table width to target area. </summary>
        public void FitTable()
        {
            try
            {
                var hpdTable = HpdAccessBegin(ApiDataReaderRequest.Common);
                // The configuration is assigned back after the flag is set, presumably so the
                // model's property setter runs. Setting the flag alone might not update the table.
                var tableConfigurationUI = hpdTable.TableConfigurationUI;
                tableConfigurationUI.FitTbWidth = true;
                hpdTable.TableConfigurationUI = tableConfigurationUI;
                HpdAccessEnd(hpdTable);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary> Gets the visible columns. </summary>
        /// <returns> All currently visible columns in order of current view </returns>
        public IEnumerable<TableColumnSettings> GetVisibleColumns()
        {
            IEnumerable<TableColumnSettings> retVal;
            try
            {
                var hpdTable = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Only visible columns are listed, in current view order. This is the index space
                // used by SetSortColumn and SetColumnPosition.
                retVal = hpdTable?.TableColumns?.GetVisibleColumns().Select(colName => new TableColumnSettings(colName, true, ApiSortOrder.None));
                if(retVal == null)
                {
                    retVal = Enumerable.Empty<TableColumnSettings>();
                }

                HpdAccessEnd(hpdTable);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return retVal;
        }

        /// <summary> Sets the column for sorting in table. </summary>
        /// <param name="columnIndex"> Valid column index (zero based current view index) </param>
        /// <param name="sortOrder"> Sorting order </param>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentException">Thrown when column index out of range.</exception>
        public void SetSortColumn(int columnIndex, ApiSortOrder sortOrder)
        {
            ProjectCore.IDrawingTableOccurrence hpdObject = null;
            try
            {
                hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // The valid range comes from the visible columns only. With 4 visible columns,
                // indexes 0 to 3 are accepted. This call opens its own nested model access.
                var maxIndex = GetVisibleColumns().Count();
                if (0 <= columnIndex && columnIndex < maxIndex)
                {
                    // Both the settings and the configuration are cloned and then reassigned as a
                    // whole, so the model receives a new configuration object instead of one
                    // changed in place.
                    var newTSettings = hpdObject.TableConfigurationUI.TSettings.Clone();
                    var newTableConfigurationSettings = hpdObject.TableConfigurationUI.Clone();

                    // The stored index is the visible-view index that was checked above.
                    newTSettings.SortColumn = columnIndex;
                    newTSettings.SortOrder = (QUADATO.Harness.Graphics.Renderables.Lib2D.SortedOrder)sortOrder;

                    newTableConfigurationSettings.TSettings = newTSettings;
                    hpdObject.TableConfigurationUI = newTableConfigurationSettings;
                }
                else
                {
                    throw new QUADATO.Harness.API.Exceptions.ArgumentException("Column index out of range.");
                }
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                // Runs on success and on failure. If HpdAccessBegin threw, hpdObject is still null
                // and nothing is updated.
                HpdAccessEnd(hpdObject);
            }
        }

        /// <summary> Moves a column to a new position in table. 
        /// <para> Columns that are not visible are just moved to right end of table. </para>
        /// <para> This can be changed with SetTableColumns API </para>
        /// </summary>
        /// <param name="initialIndex"> Valid column index (zero based initial view index) </param>
        /// <param name="newIndex"> Column index (zero based new view index) </param>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentException">Thrown when column index out of range.</exception>
        public void SetColumnPosition(int initialIndex, int newIndex)
        {
            ProjectCore.IDrawingTableOccurrence hpdObject = null;
            try
            {
                hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                var maxIndex = GetVisibleColumns().Count();
                // Only the initial index is range-checked. newIndex is passed to ReorderColumns
                // unchecked.
                if (0 <= initialIndex && initialIndex < maxIndex)
                {
                    // A single move is passed as a list of one (from, to) pair.
                    var tuple = new Tuple<int, int>(initialIndex, newIndex);
                    hpdObject.ReorderColumns(new List<Tuple<int, int>> { tuple });
                    (hpdObject as ProjectCore.Occurrences.Nailboard.OccNTable)?.RebindContent();
                }
                else
                {
                    throw new QUADATO.Harness.API.Exceptions.ArgumentException("Column index out of range.");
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
                var hpdTable = HpdAccessBegin(ApiDataReaderRequest.Common);

                // An unknown column name, or a table with no columns, leaves the table unchanged
                // without raising an error.
                if (hpdTable.TableColumns.IsNotNullOrEmpty() && hpdTable.TableColumns.ContainsKey(columnName))
                {
                    var columns = hpdTable.TableColumns;
                    columns[columnName].Visible = visible;
                    // The collection is assigned back after the column is changed in place,
                    // presumably so the model registers the change.
                    hpdTable.TableColumns = columns;
                }

                HpdAccessEnd(hpdTable);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        #endregion
    }
}
