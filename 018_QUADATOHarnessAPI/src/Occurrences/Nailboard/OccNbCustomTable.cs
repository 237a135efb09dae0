namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Class represents a custom table (i.e. a table created by the user on the nailboard).
    /// </summary>
    public class OccNbCustomTable : OccNbCommonTable, Interfaces.IOccCustomTable
    {
        #region ATTRIBUTES

        /// <summary>
        /// Determines whether simple representation or display configuration representation is used for drawing of the occurrence.
        /// </summary>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">When the obtained property is not enabled for editing.</exception>
        public override ApiProperties.BooleanProperty AvoidDisplayConfiguration
        {
            // Both accessors always throw, so this table type does not support
            // AvoidDisplayConfiguration.
            get
            {
                throw new Exceptions.PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
            }
            set
            {
                throw new Exceptions.PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
            }
        }

        /// <summary>
        /// Sets the content of this custom table.
        /// </summary>
        /// <param name="content">The content of this custom table.</param>
        /// <exception cref="Exceptions.ArgumentException">When the dimensions of the table are different from the table content.</exception>
        public void SetTableContent(ApiProperties.TextProperty[,] content)
        {
            // Only a replacement of the same size is accepted; this method cannot add or remove
            // rows or columns.
            try
            {
                ApiProperties.TextProperty[,] currentContent = TableConfiguration.TableContent;

                // Dimension 0 and dimension 1 must both match the current content. For example, a
                // 3x4 table rejects a 4x3 array. A null content throws before this comparison and
                // reaches the caller as a resolved API exception.
                if (currentContent.GetLength(0) != content.GetLength(0) ||
                    currentContent.GetLength(1) != content.GetLength(1))
                {
                    throw new Exceptions.ArgumentException($"Wrong dimension of table content. Current table is {currentContent.GetLength(0)}x{currentContent.GetLength(1)}.");
                }

                // The whole array is assigned in one step, so no partial update happens when the
                // dimensions do not match.
                TableConfiguration.TableContent = content;
            }
            catch (System.Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Same contract as the other table types: the getter returns a detached BindingList, and
        /// the setter replaces all user-defined properties.
        /// </summary>
        public override System.Collections.Generic.IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                System.ComponentModel.BindingList<ApiProperties.UserDefinedProperty> UserDefinedProps = new System.ComponentModel.BindingList<ApiProperties.UserDefinedProperty>();

                try
                {
                    ProjectCore.Occurrences.Nailboard.OccNTable _table = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // The cast to IList is there because BindingList has a constructor that takes
                    // IList; without it the element type would not match that constructor.
                    UserDefinedProps = new System.ComponentModel.BindingList<ApiProperties.UserDefinedProperty>((System.Collections.Generic.IList<ApiProperties.UserDefinedProperty>)
                        (System.Linq.Enumerable.ToList<ApiProperties.UserDefinedProperty>
                            (System.Linq.Enumerable.ToList<ApiProperties.UserDefinedProperty>
                                (System.Linq.Enumerable.Select<Core.Props.Property, ApiProperties.UserDefinedProperty>
                                    (_table.Properties, p => new ApiProperties.UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p)))
                            ))));
                    // The handler is attached after the list is filled, so the initial items do
                    // not raise writes back to the table.
                    UserDefinedProps.RaiseListChangedEvents = true;
                    UserDefinedProps.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(_table);
                }
                catch (System.Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }

                return UserDefinedProps;
            }
            set
            {
                try
                {
                    // Matching on both name and type allows one name to carry properties of
                    // several types. An empty value passes this check and clears the table's
                    // properties.
                    if (System.Linq.Enumerable.ToList(value).Exists(p =>
                        System.Linq.Enumerable.Count<ApiProperties.UserDefinedProperty>
                            (value, r => ((r.Name == p.Name) &&
                                         (r.Property.GetType() == p.Property.GetType()))) > 1))
                    {
                        throw new Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    ProjectCore.Occurrences.Nailboard.OccNTable _table = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    Core.Props.Collections.PropertyList newProps = new Core.Props.Collections.PropertyList();
                    // The API wrappers are converted to core properties before the table is
                    // changed, so a failed conversion leaves the table's old properties in place.
                    newProps.AddRange(System.Linq.Enumerable.ToList
                        (System.Linq.Enumerable.Select<ApiProperties.UserDefinedProperty, Core.Props.Property>(value, p => p.CreateHpDUserDefinedProperty())));
                    ProjectCore.Occurrences.BaseOccurrence parentTable = _table;
                    parentTable.Properties = newProps;
                    // The event is raised only after the assignment has succeeded, so listeners
                    // always see the new list.
                    Harness.Common.Singleton<Core.Events.EventProvider>.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update,
                    null, new object[] { parentTable?.ParentOrganizer, "Properties" });

                    HpdAccessEnd(_table);
                }
                catch (System.Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        #endregion ATTRIBUTES

        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">Occurrence identifier.</param>
        internal OccNbCustomTable(string id) : base(id) { }

        #endregion CONSTRUCTORS

        #region INTERNAL API FUNCTIONS

        /// <summary>
        /// Start fo the API function. API is checked as well as the existence of the object.
        /// The hidden reader data request.
        /// </summary>
        /// <exception cref="Exceptions.HpdApiNotInitializedException">When called in the wrong API state.</exception>
        /// <exception cref="Exceptions.ObjectInvalidException">When called on a non existent ,,HPD'' object.</exception>
        /// <exception cref="Exceptions.OccurrenceDeletedException">When called on an object that is no longer in a project.</exception>
        /// <returns>Locked (JIC alowed) ,,HPD'' object.</returns>
        internal ProjectCore.Occurrences.Nailboard.OccNTable HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup is cast to OccNTable from the nailboard namespace; an ID that resolves to
            // any other occurrence type is reported as nonexistent.
            ProjectCore.Occurrences.Nailboard.OccNTable _table = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Nailboard.OccNTable;
            if (_table is null)
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            ProjectCore.Occurrences.BaseOccurrence _table2 = _table;
            // The null test here is always true, because a null table has already thrown above.
            if (!(_table is null) && (!_table2.ParentOrganizer.IsOccRegistered(_table2)) &&
                 !(_table2 is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return _table;
        }

        /// <summary>
        /// End of the API function. The ID of the occurrence is refreshed (if needed).
        /// </summary>
        /// <param name="hpdObject">,,HPD'' object to release.</param>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Nailboard.OccNTable hpdObject)
        {
            if (!(hpdObject is null))
            {
                // Writes the ID back so that later calls go on finding this occurrence under its
                // current ID.
                _ID = hpdObject.ID;
            }
        }

        #endregion INTERNAL API FUNCTIONS
    }
}
