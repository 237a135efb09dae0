/*
 * Gives API callers access to a nailboard part-accessory table occurrence, which is looked up anew
 * from the stored _ID each time rather than held as a reference. Both UserDefinedProperties
 * accessors open with HpdAccessBegin and close with HpdAccessEnd. In between they convert core
 * properties to and from UserDefinedProperty wrappers. Any exception raised inside them is
 * replaced by what the exception resolver returns.
 */
namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Class represents a part accessory table, i.e. part accessory table that represents accessory of the part on the nail.
    /// </summary>
    public class OccNbPartAccessoryTable : DrawingTables.BaseNbPartTable, Interfaces.IOccPartAccessoryTable
    {
        #region ATTRIBUTES

        /// <summary>
        /// Maps the occurrence's core property list to UserDefinedProperty wrappers on read, and
        /// replaces that list from wrappers on write.
        /// </summary>
        public override System.Collections.Generic.IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Never returned empty because a read failed, since any exception in the try block
                // is rethrown from the catch.
                System.ComponentModel.BindingList<ApiProperties.UserDefinedProperty> UserDefinedProps = new System.ComponentModel.BindingList<ApiProperties.UserDefinedProperty>();

                try
                {
                    ProjectCore.Occurrences.Drawing.OccNPartAccessoryTable _table = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    // Each wrapper pairs the core property's PropertyName with the API property
                    // the factory builds from it, and the list is built anew on each read.
                    UserDefinedProps = new System.ComponentModel.BindingList<ApiProperties.UserDefinedProperty>(
                        System.Linq.Enumerable.ToList<ApiProperties.UserDefinedProperty>
                            (System.Linq.Enumerable.ToList<ApiProperties.UserDefinedProperty>
                                (System.Linq.Enumerable.Select<Core.Props.Property, ApiProperties.UserDefinedProperty>
                                    (_table.Properties, p => new ApiProperties.UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p)))
                            )));
                    UserDefinedProps.RaiseListChangedEvents = true;
                    // Later edits the caller makes to the list are pushed back through the
                    // base-class handler ChangeUserDefinedProperties.
                    UserDefinedProps.ListChanged += ChangeUserDefinedProperties;
                    // Skipped when an earlier step throws, so _ID keeps its previous value.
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
                    // A duplicate is a Name shared by two entries whose Property objects have the
                    // same runtime type. Each entry is compared against all entries, itself
                    // included, so a count of one is normal. Example: (Size, TextProperty) twice
                    // gives a count of 2 and throws.
                    if (System.Linq.Enumerable.ToList(value).Exists(p =>
                        System.Linq.Enumerable.Count<ApiProperties.UserDefinedProperty>
                            (value, r => ((r.Name == p.Name) &&
                                         (r.Property.GetType() == p.Property.GetType()))) > 1))
                    {
                        throw new Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    // Comes after validation, so input with duplicates is rejected before the
                    // occurrence is looked up.
                    ProjectCore.Occurrences.Drawing.OccNPartAccessoryTable _table = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
                    Core.Props.Collections.PropertyList newProps = new Core.Props.Collections.PropertyList();
                    newProps.AddRange(System.Linq.Enumerable.ToList
                        (System.Linq.Enumerable.Select<ApiProperties.UserDefinedProperty, Core.Props.Property>(value, p => p.CreateHpDUserDefinedProperty())));
                    ProjectCore.Occurrences.BaseOccurrence parentTable = _table;
                    // The rebuilt list is assigned through the base-type reference in place of the
                    // previous properties.
                    parentTable.Properties = newProps;
                    // Raises PropGrid_Update with the parent organizer and the name Properties
                    // once the new list is in place.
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
        internal OccNbPartAccessoryTable(string id) : base(id) { }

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
        internal ProjectCore.Occurrences.Drawing.OccNPartAccessoryTable HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest dataRequest)
        {
            // Checked first, so no lookup happens while the API singleton is not Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // A missing ID and an occurrence of another type both leave _table null here.
            ProjectCore.Occurrences.Drawing.OccNPartAccessoryTable _table = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Drawing.OccNPartAccessoryTable;
            if (_table is null)
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            ProjectCore.Occurrences.BaseOccurrence _table2 = _table;
            // Occurrences no longer registered with their parent organizer are treated as deleted,
            // unless they are static-nail occurrences.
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
        internal void HpdAccessEnd(ProjectCore.Occurrences.Drawing.OccNPartAccessoryTable hpdObject)
        {
            if (!(hpdObject is null))
            {
                // The occurrence's current ID becomes the key used by the next HpdAccessBegin.
                _ID = hpdObject.ID;
            }
        }

        #endregion INTERNAL API FUNCTIONS
    }
}
