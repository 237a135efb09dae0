using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{

    /// <summary>
    /// NotesTable occurrence item.
    /// </summary>
    /// <seealso cref="QUADATO.Harness.API.Occurrences.BaseCdDrawableOccurrence" />
    public class OccCdNotesTable : BaseCdDrawableOccurrence, IOccNotesTable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        /// <value>
        /// The user defined properties.
        /// </value>
        /// <exception cref="ApiException">An error occurred while getting user defined properties.</exception>
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // Each read builds a fresh list from the stored properties, so edits to an earlier
            // copy are not seen by later reads.
            get
            {
                BindingList<ApiProperties.UserDefinedProperty> propertiesValue = new BindingList<ApiProperties.UserDefinedProperty>();
                try
                {
                    var internalObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Each stored property becomes a name/value pair; the value is converted by
                    // the factory from the stored property itself.
                    propertiesValue = new BindingList<ApiProperties.UserDefinedProperty>(
                       internalObj.Properties.Select(p => new ApiProperties.UserDefinedProperty(
                           p.PropertyName,
                           Internal.ApiObjectFactory.CreateApiProperty(p)
                       )).ToList().ToList());

                    // Edits made to the returned list are sent back through
                    // ChangeUserDefinedProperties, so callers can change properties in place
                    // without assigning the whole list again.
                    propertiesValue.RaiseListChangedEvents = true;
                    propertiesValue.ListChanged += ChangeUserDefinedProperties;
                    // HpdAccessEnd is only reached on success; when an error is thrown, the
                    // exception resolver handles it and the ID is not refreshed.
                    HpdAccessEnd(internalObj);
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return propertiesValue;

            }
            set
            {
                try
                {
                    // Two entries only count as duplicates when both name and property type match,
                    // so the same name with different types is accepted. A null value fails here
                    // and is turned into an API exception by the catch below.
                    if (value.ToList()
                        .Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        // This check runs before the table is looked up, so a rejected list leaves
                        // the stored properties untouched.
                        throw new Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var internalObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The whole stored set is replaced, not merged: properties left out of the
                    // value are removed, and an empty list clears them all.
                    var list = new Core.Props.Collections.PropertyList();
                    list.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    internalObj.Properties = list;
                    // After the replacement, listeners are told that "Properties" changed on the
                    // parent organizer.
                    global::QUADATO.Harness.Common.Singleton<Core.Events.EventProvider>.Instance.Invoke(
                        Core.Events.NamedEvents.PropGrid_Update,
                        null,
                        new object[] { internalObj?.ParentOrganizer, "Properties" });
                    HpdAccessEnd(internalObj);
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="QUADATO.Harness.API.ApiProperties.BooleanProperty" /> is avoid display configuration.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [avoid display configuration]; otherwise, <c>false</c>.
        /// </value>
        /// <exception cref="ApiException">An error occurred while getting/setting avoid display configuration property.</exception>
        public ApiProperties.BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                ApiProperties.BooleanProperty value;
                try
                {
                    var internalObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    value = new ApiProperties.BooleanProperty(internalObj.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(internalObj);
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return value;
            }
            set
            {
                try
                {
                    // A null value is rejected before the table is looked up, so nothing is
                    // changed.
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var internalObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The old value is read before the write so the storage command gets both
                    // values.
                    var oldValue = internalObj.AvoidApplyDisplayConfiguration;
                    var newValue = (bool)value.Value;

                    // The property is set through reflection so that its PropertyInfo can also
                    // supply the name and editor attributes used below.
                    var propertyInfo = internalObj
                    .GetType()
                    .GetProperty("AvoidApplyDisplayConfiguration");

                    propertyInfo.SetValue(internalObj, newValue);

                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var modificationPath = propertyInfo.Name;

                    // The modification path is the property name only when the property has an
                    // EditorAttribute; otherwise it is empty.
                    if (editorAttributes == null ||
                        editorAttributes.Length == 0)
                        modificationPath = string.Empty;

                    // The change is recorded through the storage command after the value has
                    // already been set on the table.
                    InvokePropertyStorageCommand(internalObj, propertyInfo.Name, oldValue, newValue, modificationPath);
                    HpdAccessEnd(internalObj);
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show numbers].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show numbers]; otherwise, <c>false</c>.
        /// </value>
        /// <exception cref="ApiException">An error occurred while getting/setting show numbers property.</exception>
        public ApiProperties.BooleanProperty ShowNumbers
        {
            get
            {
                ApiProperties.BooleanProperty value;
                try
                {
                    var internalObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    value = new ApiProperties.BooleanProperty(internalObj.ShowNumbers);
                    HpdAccessEnd(internalObj);
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return value;
            }
            set
            {
                try
                {
                    // Same steps as AvoidDisplayConfiguration: a null value is rejected before the
                    // table is looked up.
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var internalObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var oldValue = internalObj.ShowNumbers;
                    var newValue = (bool)value.Value;

                    var propertyInfo = internalObj
                    .GetType()
                    .GetProperty("ShowNumbers");

                    // Reflection is used so the same PropertyInfo gives the name and the
                    // EditorAttribute check below.
                    propertyInfo.SetValue(internalObj, newValue);

                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var modificationPath = propertyInfo.Name;

                    if (editorAttributes == null ||
                        editorAttributes.Length == 0)
                        modificationPath = string.Empty;

                    // The old and new values go to the storage command after the write.
                    InvokePropertyStorageCommand(internalObj, propertyInfo.Name, oldValue, newValue, modificationPath);
                    HpdAccessEnd(internalObj);
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show border].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show border]; otherwise, <c>false</c>.
        /// </value>
        /// <exception cref="ApiException">An error occurred while getting / setting show border property.</exception>
        public ApiProperties.BooleanProperty ShowBorder
        {
            get
            {
                ApiProperties.BooleanProperty value;
                try
                {
                    var internalObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The ShowBorder API property maps to BorderVisibility on the table.
                    value = new ApiProperties.BooleanProperty(internalObj.BorderVisibility);
                    HpdAccessEnd(internalObj);
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return value;
            }
            set
            {
                try
                {
                    // Same steps as the other flags, here acting on BorderVisibility.
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var internalObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var oldValue = internalObj.BorderVisibility;
                    var newValue = (bool)value.Value;

                    var propertyInfo = internalObj
                    .GetType()
                    .GetProperty("BorderVisibility");

                    // Reflection is used so the same PropertyInfo gives the name and the
                    // EditorAttribute check below.
                    propertyInfo.SetValue(internalObj, newValue);

                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var modificationPath = propertyInfo.Name;

                    if (editorAttributes == null ||
                        editorAttributes.Length == 0)
                        modificationPath = string.Empty;

                    // The storage command gets the property name "BorderVisibility", not
                    // "ShowBorder".
                    InvokePropertyStorageCommand(internalObj, propertyInfo.Name, oldValue, newValue, modificationPath);
                    HpdAccessEnd(internalObj);
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="OccCdNotesTable"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        internal OccCdNotesTable(string id)
            : base(id)
        {

        }

        /// <summary>
        /// HPD access begin.
        /// </summary>
        /// <param name="dataRequest">The data request.</param>
        /// <returns>
        /// Notes table instance.
        /// </returns>
        /// <exception cref="ApiException">An error occurred in QUADATO Harness API.</exception>
        internal OccCNotesTable HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            // Every access fails fast unless the API is initialized; the dataRequest argument is
            // not used here.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The table is looked up by its stored ID on every access, so this wrapper holds no
            // reference to it. The lookup gives null when the ID is not found or the object is of
            // another type.
            OccCNotesTable internalObj = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCNotesTable;

            if (internalObj == null)
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            ProjectCore.Occurrences.BaseOccurrence baseOccurrence = internalObj;
            // An occurrence that still resolves by ID but is no longer registered with its parent
            // organizer counts as deleted. Static nailboard occurrences are exempt from this
            // check.
            if (internalObj != null && !baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence) && (!(baseOccurrence is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic)))
            {
                throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return internalObj;
        }

        /// <summary>
        /// HPD access end.
        /// </summary>
        /// <param name="hpdObject">The HPD object.</param>
        /// <exception cref="ApiException">An error occurred in QUADATO Harness API.</exception>
        internal void HpdAccessEnd(OccCNotesTable hpdObject)
        {
            if (hpdObject != null)
            {
                // The cached ID is refreshed from the live object so later lookups use its current
                // ID.
                _ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        /// <exception cref="ApiException">An error occurred while getting/setting name.</exception>
        public override ApiProperties.TextProperty Name
        {
            get
            {
                return this.GetName();
            }
            set
            {
                this.SetName(value);
            }
        }


        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        /// <value>
        /// The notes.
        /// </value>
        /// <exception cref="ApiException">An error occurred in QUADATO Harness API.</exception>
        public List<API.Common.ApiNote> Notes
        {
            get
            {
                return this.GetNotes();
            }
            set
            {
                this.SetNotes(value);
            }
        }

        /// <summary>
        /// Gets or sets the text font.
        /// </summary>
        /// <value>
        /// The text font.
        /// </value>
        /// <exception cref="ApiException">An error occurred while getting/setting CNotes Table font.</exception>
        public Settings.Common.ApiFont TextFont
        {
            get
            {
                return this.GetTextFont();
            }
            set
            {
                this.SetTextFont(value);
            }
        }

        /// <summary>
        /// Gets or sets the layer.
        /// </summary>
        /// <value>
        /// The layer.
        /// </value>
        /// <exception cref="ApiException">An error occurred while getting/setting layer info . Please check attached exception.</exception>
        public override API.DataStructures.LayerInfo Layer
        {
            get
            {
                return this.GetLayer();
            }
            set
            {
                this.SetLayer(value);
            }
        }

        #region I2DDecorableOccurrence
        /// <summary>
        /// Gets the decorations.
        /// </summary>
        /// <value>
        /// The decorations.
        /// </value>
        /// <exception cref="ApiException">An error occurred while getting decoration list.. Please check attached exception.</exception>
        public IEnumerable<API.DataStructures.DecorationItem> Decorations
        {
            get
            {
                return this.GetDecorations();
            }
        }
        #endregion

        /// <summary>
        /// Fits the table.
        /// </summary>
        /// <exception cref="Exceptions.ApiException">An error occurred while trying to set FitTable.</exception>
        public void FitTable()
        {
            try
            {
                var internalObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                internalObj.FitTable();
                HpdAccessEnd(internalObj);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Updates the notes table.
        /// </summary>
        /// <exception cref="Exceptions.ApiException">An error occurred while trying to set UpdateNotesTable.</exception>
        public void UpdateNotesTable()
        {
            try
            {
                var internalObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                // Assigning Notes its own value triggers the table's setter logic without changing
                // the content, which is what refreshes the table.
                internalObj.Notes = internalObj.Notes;
                HpdAccessEnd(internalObj);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }
    }
}
