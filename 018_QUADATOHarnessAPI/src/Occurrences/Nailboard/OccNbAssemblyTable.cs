/*
 * Exposes a nailboard assembly-table occurrence to API callers by re-resolving it from the stored
 * _ID on every access. Both UserDefinedProperties accessors open with HpdAccessBegin, which checks
 * the API state and rejects missing or deregistered occurrences. They close with HpdAccessEnd,
 * which copies the occurrence's current ID back into _ID. Any failure inside them is passed to the
 * exception resolver, and the resolver's result is thrown instead.
 */
namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Class represents an assembly table on the nailboard.
    /// </summary>
    public class OccNbAssemblyTable : OccNbCommonTable, Interfaces.IOccAssemblyTable
    {
        #region ATTRIBUTES

        /// <summary>
        /// Reads and writes the table's user-defined properties as name/API-property pairs,
        /// converting from or to the core property list on each call.
        /// </summary>
        public override System.Collections.Generic.IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                System.ComponentModel.BindingList<ApiProperties.UserDefinedProperty> UserDefinedProps = new System.ComponentModel.BindingList<ApiProperties.UserDefinedProperty>();

                try
                {
                    ProjectCore.Occurrences.Drawing.OccNAssemblyTable _table = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // Each core property becomes a wrapper keyed by its PropertyName, and a fresh
                    // list is built on every get, so editing it does not change the table's
                    // Properties by itself.
                    UserDefinedProps = new System.ComponentModel.BindingList<ApiProperties.UserDefinedProperty>
                        ((
                        System.Linq.Enumerable.ToList<ApiProperties.UserDefinedProperty>
                            (System.Linq.Enumerable.ToList<ApiProperties.UserDefinedProperty>
                                (System.Linq.Enumerable.Select(_table.Properties, p => new ApiProperties.UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p)))
                            ))));
                    UserDefinedProps.RaiseListChangedEvents = true;
                    // Edits the caller makes to the returned list reach the table only through
                    // this ListChanged handler, inherited from the base class.
                    UserDefinedProps.ListChanged += ChangeUserDefinedProperties;
                    // Runs only when every earlier step succeeded; if one throws, _ID is not
                    // refreshed.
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
                    // Counts, for each entry, all entries with the same Name and the same runtime
                    // Property type, itself included, so a count above one is a duplicate.
                    // Example: two TextProperty entries named Color give 2 and throw, while a
                    // TextProperty and a BooleanProperty both named Color give 1 each and pass.
                    if (System.Linq.Enumerable.ToList(value).Exists(p =>
                        System.Linq.Enumerable.Count<ApiProperties.UserDefinedProperty>(value, r => ((r.Name == p.Name) &&
                                                                                                     (r.Property.GetType() == p.Property.GetType()))) > 1))
                    {
                        throw new Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    ProjectCore.Occurrences.Drawing.OccNAssemblyTable _table = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    Core.Props.Collections.PropertyList newProps = new Core.Props.Collections.PropertyList();
                    // The list is rebuilt from the given entries alone and is not merged with the
                    // existing properties.
                    newProps.AddRange(System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(value, p => p.CreateHpDUserDefinedProperty())));
                    ProjectCore.Occurrences.BaseOccurrence parentTable = _table;
                    parentTable.Properties = newProps;
                    // Raises the PropGrid_Update event with the owning organizer and the member
                    // name Properties after the assignment, so listeners see the new list.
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
        internal OccNbAssemblyTable(string id) : base(id) { }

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
        internal ProjectCore.Occurrences.Drawing.OccNAssemblyTable HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast yields null both when no instance has this ID and when the instance has
            // another type, and both cases raise ObjectInvalidException.
            ProjectCore.Occurrences.Drawing.OccNAssemblyTable _table = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Drawing.OccNAssemblyTable;
            if (_table is null)
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            ProjectCore.Occurrences.BaseOccurrence _table2 = _table;
            // An occurrence that its organizer no longer registers counts as deleted, except
            // static-nail occurrences, which skip this check.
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
        internal void HpdAccessEnd(ProjectCore.Occurrences.Drawing.OccNAssemblyTable hpdObject)
        {
            if (!(hpdObject is null))
            {
                // Keeps the wrapper tied to the occurrence under its current ID for the next
                // lookup.
                _ID = hpdObject.ID;
            }
        }

        #endregion INTERNAL API FUNCTIONS
    }
}
