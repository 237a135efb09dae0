/*
 * Exposes a cable-drawing clip to API callers by holding only its ID and resolving that ID to the
 * program's OccCClip object each time a property with a body here is read or written. Each such
 * access runs HpdAccessBegin, which checks the API state and that the occurrence exists and is
 * still registered, then works on the object, then calls HpdAccessEnd, which copies the object's
 * ID back into _ID. The boolean and size setters write a field by reflection and then hand old and
 * new values to InvokePropertyStorageCommand. The user-defined property setter replaces the whole
 * property list and raises PropGrid_Update. Any exception in these bodies is passed through
 * ExceptionResolver and the result is thrown.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.ComponentModel;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// C++ Hide api
    /// </summary>
    public class OccCdClip : BaseCdDrawableOccurrence, ICdControlPointShowDrawing, I2DDecorableOccurrence
    {
        /// <summary>
        /// Only the ID is handed to the base; no clip object is looked up until a member calls
        /// HpdAccessBegin, so a wrapper for a missing occurrence fails on first use, not here.
        /// </summary>
        internal OccCdClip(string id) : base(id)
        {
        }

        #region ICdControlPointShowDrawing Members

        /// <inheritdoc />
        public ColorProperty Color
        {
            get => this.GetColor();
            set
            {
                // The value is wrapped in a one-element array inside a lambda so the shared
                // validator can check it for null before SetColor runs.
                Validations.ValidateNonNullArgument<ColorProperty[]>(() => new[] { value });
                this.SetColor(value);
            }
        }

        /// <inheritdoc />
        public ApiLinePattern LinePattern
        {
            get => this.GetLinePattern();
            set => this.SetLinePattern(value);
        }

        /// <inheritdoc />
        public LengthProperty LineThickness
        {
            get => this.GetLineThickness();
            set
            {
                // Same null check as Color, done before SetLineThickness touches the occurrence.
                Validations.ValidateNonNullArgument<LengthProperty[]>(() => new[] { value });
                this.SetLineThickness(value);
            }
        }

        #endregion

        #region ICdTranslatableControlPoint Members

        /// <inheritdoc />
        public Transform2DProperty<LengthProperty> Position
        {
            // The extension is called in static form on this cast to I2DTranslatable, so the
            // TranslatableExtensions overload is chosen by name rather than by lookup on this
            // class.
            get => QUADATO.Harness.API.Common.TranslatableExtensions.GetPosition((I2DTranslatable)this);
            set
            {
                Validations.ValidateNonNullArgument<Transform2DProperty<LengthProperty>[]>(() => new[] { value });
                this.SetPosition(value);
            }
        }

        #endregion

        #region I2DDecorableOccurrence Members

        /// <inheritdoc />
        public System.Collections.Generic.IEnumerable<DataStructures.DecorationItem> Decorations => this.GetDecorations();

        #endregion

        #region IUserDefinedProperties Members

        /// <inheritdoc />
        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var result = new System.ComponentModel.BindingList<UserDefinedProperty>();

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each stored property becomes a UserDefinedProperty holding its name and an
                    // API property built by ApiObjectFactory; the caller gets this new list, not
                    // the object's own collection.
                    result = new System.ComponentModel.BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p))).ToList());

                    result.RaiseListChangedEvents = true;
                    // The handler is attached only after the list is built, so later additions,
                    // removals or changes made by the caller on the returned list reach
                    // ChangeUserDefinedProperties.
                    result.ListChanged += ChangeUserDefinedProperties;

                    // Reached only on success; if any step above throws, HpdAccessEnd is skipped
                    // and _ID stays as it was.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Every exception, including the API's own from HpdAccessBegin, goes to
                    // ExceptionResolver and whatever it returns is thrown.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    // A duplicate is two entries with the same Name and the same runtime type of
                    // Property. For example ("Len", LengthProperty) with ("Len", BooleanProperty)
                    // passes, but two ("Len", LengthProperty) entries throw. The check runs before
                    // HpdAccessBegin, so a rejected list leaves the occurrence untouched; a null
                    // value fails in ToList and is resolved like any other exception.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // A fresh PropertyList replaces the old one rather than merging with it, so an
                    // empty value removes every user-defined property.
                    var propList = new Core.Props.Collections.PropertyList();
                    propList.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()));
                    hpdObject.Properties = propList;

                    // Raises the PropGrid_Update event after the new list is assigned, so
                    // listeners read the updated properties. The organizer and the property name
                    // are passed as event arguments.
                    QUADATO.Harness.Common.Singleton<Core.Events.EventProvider>.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update, null, new object[] { hpdObject?.ParentOrganizer, nameof(hpdObject.Properties) });

                    // Called after the event, so _ID is refreshed only once listeners have run
                    // without throwing.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        /// <inheritdoc />
        public DataStructures.LibraryPartNumber Supplier
        {
            // Read-only here; no setter is exposed for the supplier part number.
            get => this.GetSupplier();
        }

        /// <inheritdoc />
        public DataStructures.LibraryPartNumber Manufacturer
        {
            get => this.GetManufacturer();
        }

        /// <inheritdoc />
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty result;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The result is built from the bool read at this moment; changing the value
                    // goes through the setter below.
                    result = new BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    // Null is rejected before the occurrence is resolved, so a null value never
                    // reaches HpdAccessBegin.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is read before the write so that both values can be passed to
                    // the storage command.
                    var oldValue = hpdObject.Selectable;
                    // The cast throws if Value holds no bool, and that exception is then resolved
                    // like any other.
                    var newValue = (bool)value.Value;
                    var prop = hpdObject.GetType().GetProperty("Selectable");
                    // The field is set by reflection on the property named in the string, and the
                    // storage command is issued only after this write.
                    prop.SetValue(hpdObject, newValue);
                    var editAttrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName = prop.Name;

                    // The property name is kept as the last argument only when the property
                    // carries an EditorAttribute, inherited ones included; otherwise an empty
                    // string is passed. For example, a property without [Editor] sends "" there.
                    if (editAttrs == null || editAttrs.Length == 0)
                        propName = string.Empty;

                    // Receives the occurrence, the property name, both values and the
                    // editor-dependent name; InvokePropertyStorageCommand is defined outside this
                    // class.
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, propName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty result;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name differs from the occurrence's property, which is
                    // AvoidApplyDisplayConfiguration.
                    result = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.AvoidApplyDisplayConfiguration;
                    var newValue = (bool)value.Value;
                    // Same reflection and storage-command sequence as Selectable, but aimed at
                    // AvoidApplyDisplayConfiguration, the name this property has on the
                    // occurrence.
                    var prop = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    prop.SetValue(hpdObject, newValue);
                    var editAttrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName = prop.Name;

                    if (editAttrs == null || editAttrs.Length == 0)
                        propName = string.Empty;

                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, propName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #region IReadOnlyElectricalOptionsMember Members

        /// <inheritdoc />
        public System.Collections.Generic.IList<ElectricalOption> ElectricalOptions => this.GetElectricalOptions();

        #endregion

        /// <inheritdoc />
        public LengthProperty Size
        {
            get
            {
                LengthProperty result;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Size is read from Size_VH and wrapped in a LengthProperty.
                    result = new LengthProperty(hpdObject.Size_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value }); 
                    
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    var oldValue = hpdObject.Size_VH;
                    // Unlike the boolean setters, the new value is the value holder from
                    // GetValueHolder, which is written to Size_VH and passed as the new value.
                    var newValue = value.GetValueHolder();
                    var prop = hpdObject.GetType().GetProperty("Size_VH");
                    prop.SetValue(hpdObject, newValue);
                    var editAttrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName = prop.Name;

                    if (editAttrs == null || editAttrs.Length == 0)
                        propName = string.Empty;

                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, propName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public BooleanProperty ShowDrawing
        {
            get
            {
                BooleanProperty result;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Same read pattern as Selectable, applied to ShowDrawing.
                    result = new BooleanProperty(hpdObject.ShowDrawing);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.ShowDrawing;
                    // Same validate, read-old, reflect-write, storage-command sequence as
                    // Selectable, applied to ShowDrawing.
                    var newValue = (bool)value.Value;
                    var prop = hpdObject.GetType().GetProperty("ShowDrawing");
                    prop.SetValue(hpdObject, newValue);
                    var editAttrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName = prop.Name;

                    if (editAttrs == null || editAttrs.Length == 0)
                        propName = string.Empty;

                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, propName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public BooleanProperty ShowSymbol
        {
            get
            {
                BooleanProperty result;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Same read pattern as Selectable, applied to ShowSymbol.
                    result = new BooleanProperty(hpdObject.ShowSymbol);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.ShowSymbol;
                    // Same validate, read-old, reflect-write, storage-command sequence as
                    // Selectable, applied to ShowSymbol.
                    var newValue = (bool)value.Value;
                    var prop = hpdObject.GetType().GetProperty("ShowSymbol");
                    prop.SetValue(hpdObject, newValue);
                    var editAttrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName = prop.Name;

                    if (editAttrs == null || editAttrs.Length == 0)
                        propName = string.Empty;

                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, propName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Every body in this class that touches the occurrence starts here, and on success pairs
        /// it with HpdAccessEnd.
        /// </summary>
        internal ProjectCore.Occurrences.CableDrawing.OccCClip HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The state check comes first, so no lookup is attempted unless the API is
            // initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The instance is found by the stored _ID; an object found under that ID that is not
            // an OccCClip also yields null and is reported as invalid below.
            var hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.CableDrawing.OccCClip;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            var o = hpdObject as BaseOccurrence;
            // An object that still exists but is no longer registered with its parent organizer
            // counts as deleted, except for OccBaseNailStatic instances, which pass without the
            // registration check.
            if (hpdObject != null && !o.ParentOrganizer.IsOccRegistered(o) && !(o is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Copies the object's current ID into _ID, so later lookups use the ID the object now
        /// reports; a null object leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(ProjectCore.Occurrences.CableDrawing.OccCClip hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
