/*
 * Exposes a nailboard part occurrence through the API while holding only its ID. Most members
 * resolve the core OccNPart through HpdAccessBegin, which checks that the API is initialized and
 * the occurrence still exists and is registered, then read or write it and end with HpdAccessEnd,
 * which copies the core ID back into _ID. Writes record the old and new values through
 * InvokePropertyStorageCommand, and exceptions are rethrown after
 * ExceptionResolver.ResolveAllExceptions. Position, electrical options and decorations are
 * delegated to helper methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Common;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    public class OccNbPart : BaseNbDrawableOccurrence, IOcc2DPart, IReadOnlyElectricalOptionsMember
    {
        #region ctors

        internal OccNbPart(string id)
            : base(id)
        {
        }

        #endregion

        #region IOccurrence properties

        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // An empty list is created first, but any failure inside the try is rethrown, so
                // callers only ever get the list built from the core properties.
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();

                try
                {
                    var dataSrc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes an entry pairing its name with an API property
                    // made by ApiObjectFactory; a new list is built on every get.
                    userDefinedProperties = new BindingList<UserDefinedProperty>(dataSrc.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    // Edits made on the returned list are reported to ChangeUserDefinedProperties;
                    // the list itself is not the core storage.
                    userDefinedProperties.ListChanged += this.ChangeUserDefinedProperties;
                    this.HpdAccessEnd(dataSrc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return userDefinedProperties;
            }

            set
            {
                try
                {
                    // Compares every entry with every other and throws if some name occurs more
                    // than once with the same runtime type of Property, so two entries named A
                    // holding the same property type fail, while A with two different property
                    // types passes.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");

                    var dataSrc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var HpdPropertyList = new PropertyList();
                    // Each API entry is converted back by CreateHpDUserDefinedProperty and the
                    // result replaces the core list as a whole, so entries left out of value are
                    // dropped.
                    HpdPropertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    dataSrc.Properties = HpdPropertyList;
                    // Raised only after the new list is stored, with the parent organizer and the
                    // property name Properties as arguments.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { dataSrc?.ParentOrganizer, "Properties" });

                    this.HpdAccessEnd(dataSrc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region IOccNailboardPart properties

        /// <summary>
        /// Provides access to a parameter that indicates whether the nail/peripheral is selectable or inaccessible.
        /// </summary>
        /// <returns>Value of read-write BooleanProperty.</returns>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty res;
                try
                {
                    OccNPart dataSrc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The getter only passes the current flag to a new BooleanProperty; the
                    // occurrence changes only through the setter.
                    res = new BooleanProperty(dataSrc.Selectable);

                    this.HpdAccessEnd(dataSrc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return res;
            }
            set
            {
                try
                {
                    // Null is rejected before any lookup, so a null value fails without touching
                    // the occurrence.
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    var dataSrc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = dataSrc.Selectable;
                    // The cast needs value.Value to hold a bool; any other content throws and is
                    // rethrown through ExceptionResolver.
                    bool newValue = (bool)value.Value;
                    // The same PropertyInfo that sets the value also supplies the property name
                    // and its EditorAttribute lookup for the storage command.
                    var propertyInfo = dataSrc.GetType().GetProperty(nameof(dataSrc.Selectable));
                    propertyInfo.SetValue(dataSrc, newValue);
                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    // editorName is the property name when the property carries an
                    // EditorAttribute, inherited ones included, and otherwise empty.
                    string editorName = editorAttributes == null || editorAttributes.Length == 0 ? string.Empty : propertyInfo.Name;
                    // The old value was read before SetValue, so the storage command receives both
                    // the previous and the new flag.
                    this.InvokePropertyStorageCommand(dataSrc, propertyInfo.Name, oldValue, newValue, editorName);
                    this.HpdAccessEnd(dataSrc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region IOcc2DPart properties

        /// <summary>
        /// Provides access to the position property.
        /// </summary>
        /// <returns>Value of read-write Transform2DProperty of LengthProperty.</returns>
        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                // Unlike the other properties, neither Position accessor wraps its call in try, so
                // exceptions, including the null check, are not passed through ExceptionResolver.
                return this.GetPosition();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });

                this.SetPosition(value);
            }
        }
        /// <summary>
        /// Provides access to the rotation property.
        /// </summary>
        /// <returns>Value of read-write AngleProperty.</returns>
        public AngleProperty Rotation
        {
            get
            {
                AngleProperty res;
                try
                {
                    var dataSrc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Rotation is kept in the core object as the ValueHolder Rotation_VH, from
                    // which the AngleProperty is built.
                    res = new AngleProperty(dataSrc.Rotation_VH);
                    this.HpdAccessEnd(dataSrc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return res;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    var dataSrc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Old and new rotations are both ValueHolders, the new one taken from
                    // value.GetValueHolder(), so the storage command sees the same kind of value
                    // on both sides.
                    ValueHolder oldValue = dataSrc.Rotation_VH;
                    ValueHolder newValue = value.GetValueHolder();
                    var propertyInfo = dataSrc.GetType().GetProperty(nameof(dataSrc.Rotation_VH));
                    propertyInfo.SetValue(dataSrc, newValue);
                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string editorName = editorAttributes == null || editorAttributes.Length == 0 ? string.Empty : propertyInfo.Name;
                    this.InvokePropertyStorageCommand(dataSrc, propertyInfo.Name, oldValue, newValue, editorName);
                    this.HpdAccessEnd(dataSrc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Provides access to the scale property.
        /// </summary>
        /// <returns>Value of read-write DecimalProperty.</returns>
        public DecimalProperty Scale
        {
            get
            {
                DecimalProperty res;
                try
                {
                    var dataSrc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Scale follows the Rotation pattern, with Scale_VH wrapped as a
                    // DecimalProperty.
                    res = new DecimalProperty(dataSrc.Scale_VH);
                    this.HpdAccessEnd(dataSrc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return res;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    var dataSrc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // As with Rotation, the previous ValueHolder is captured before SetValue
                    // replaces it.
                    ValueHolder oldValue = dataSrc.Scale_VH;
                    ValueHolder newValue = value.GetValueHolder();
                    var propertyInfo = dataSrc.GetType().GetProperty(nameof(dataSrc.Scale_VH));
                    propertyInfo.SetValue(dataSrc, newValue);
                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string editorName = editorAttributes == null || editorAttributes.Length == 0 ? string.Empty : propertyInfo.Name;
                    this.InvokePropertyStorageCommand(dataSrc, propertyInfo.Name, oldValue, newValue, editorName);
                    this.HpdAccessEnd(dataSrc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Provides access to the electrical options which are applied to this object.
        /// </summary>
        /// <returns>List of electrical options.</returns>
        public IList<ElectricalOption> ElectricalOptions => this.GetElectricalOptions();

        /// <summary>
        /// Provide access to the avoid display configuration property
        /// </summary>
        /// <returns>Value of read-write Boolean property.</returns>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty res;
                try
                {
                    OccNPart dataSrc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name AvoidDisplayConfiguration maps to the core property
                    // AvoidApplyDisplayConfiguration.
                    res = new BooleanProperty(dataSrc.AvoidApplyDisplayConfiguration);

                    this.HpdAccessEnd(dataSrc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return res;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    var dataSrc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = dataSrc.AvoidApplyDisplayConfiguration;
                    // Same cast rule as Selectable: value.Value must hold a bool.
                    bool newValue = (bool)value.Value;
                    var propertyInfo = dataSrc.GetType().GetProperty(nameof(dataSrc.AvoidApplyDisplayConfiguration));
                    propertyInfo.SetValue(dataSrc, newValue);
                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string editorName = editorAttributes == null || editorAttributes.Length == 0 ? string.Empty : propertyInfo.Name;
                    this.InvokePropertyStorageCommand(dataSrc, propertyInfo.Name, oldValue, newValue, editorName);
                    this.HpdAccessEnd(dataSrc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #region Non API Methods

        /// <summary>
        /// The API state is checked before the ID lookup, so an uninitialized API fails with
        /// HpdApiNotInitializedException even for a valid ID.
        /// </summary>
        internal OccNPart HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The as cast turns an occurrence of another type into null, so it fails with the same
            // ObjectInvalidException as an unknown ID.
            OccNPart hpdObject = BaseOccurrence.FindInstance(_ID) as OccNPart;

            if (hpdObject == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            var nailboardPartOcc = hpdObject;
            // An occurrence its parent organizer no longer registers is treated as deleted, except
            // an OccBaseNailStatic, which is still returned when unregistered.
            if (nailboardPartOcc != null && !nailboardPartOcc.ParentOrganizer.IsOccRegistered(nailboardPartOcc)
                && !(nailboardPartOcc is OccBaseNailStatic))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return hpdObject;
        }

        /// <summary>
        /// Refreshes _ID from the core object after each access, so the wrapper follows the
        /// object's current ID; null leaves _ID as it was.
        /// </summary>
        internal void HpdAccessEnd(OccNPart hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

        #endregion

        #endregion

        #region IOcc2DDecorable properties

        /// <summary>
        /// Provides enumerator for decorations attached to occurrence.
        /// </summary>
        /// <returns>Enumerable of decoration items.</returns>
        public IEnumerable<DataStructures.DecorationItem> Decorations => this.GetDecorations();

        #endregion
    }
}
