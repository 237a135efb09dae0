/*
 * Exposes one nailboard ellipse occurrence to API callers as typed property objects, holding only
 * its ID rather than the core object itself. Most accessors resolve the core occurrence through
 * HpdAccessBegin, read or write one field, and finish with HpdAccessEnd, which copies the
 * occurrence's ID back into _ID. Selectable, LineThickness, Color, Rotation and Scale write their
 * value through reflection. They then hand the old and new values to InvokePropertyStorageCommand.
 * Line pattern, position, vertices and filling go to inherited helpers instead. Exceptions caught
 * in try blocks are rethrown through ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Nailboard;
using QUADATO.Harness.ProjectCore;
using CoreOccurrences = QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// API ellipse on a nailboard; the base class and IOccEllipse supply the shared geometric
    /// behaviour and the contract that callers program against.
    /// </summary>
    public class OccNbEllipse : BaseNbGeometricObject, IOccEllipse
    {
        #region properties

        /// <summary>
        /// Mirrors the core occurrence's Properties collection as name/API-property pairs; the
        /// getter builds a fresh list on every read, and the setter replaces the whole collection.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Placeholder only: it is replaced below on success, and on failure the method
                // throws instead of returning it.
                BindingList<UserDefinedProperty> returnVal = new BindingList<UserDefinedProperty>();

                try
                {
                    CoreOccurrences.Nailboard.OccNEllipse hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each core property becomes a UserDefinedProperty carrying its PropertyName
                    // and an API wrapper built by ApiObjectFactory.CreateApiProperty.
                    returnVal = new BindingList<UserDefinedProperty>(hpdOccurrence.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());

                    // ListChanged must be raised so the handler attached next sees edits the
                    // caller makes to the returned list.
                    returnVal.RaiseListChangedEvents = true;
                    // Each list returned gets its own subscription to ChangeUserDefinedProperties,
                    // so changes to that list reach the handler.
                    returnVal.ListChanged += ChangeUserDefinedProperties;

                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnVal;
            }

            set
            {
                try
                {
                    // Rejects the list when any entry shares both Name and runtime Property type
                    // with another entry. Example: two "Length" entries that both hold a
                    // LengthProperty give a count of 2 and throw. A "Length" LengthProperty beside
                    // a "Length" BooleanProperty gives a count of 1 each and passes.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    CoreOccurrences.Nailboard.OccNEllipse hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The new PropertyList holds only the converted incoming entries, so core
                    // properties absent from value are dropped rather than kept.
                    PropertyList hpdProperties = new PropertyList();
                    hpdProperties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    hpdOccurrence.Properties = hpdProperties;

                    // Fires PropGrid_Update with the parent organizer and the name "Properties"
                    // after the assignment, so listeners see the replaced collection.
                    Singleton<Core.Events.EventProvider>.Instance
                                                        .Invoke(Core.Events.NamedEvents.PropGrid_Update, null, hpdOccurrence?.ParentOrganizer, "Properties");

                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Wraps the core Selectable flag; the setter records the change through
        /// InvokePropertyStorageCommand along with the previous value.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty returnVal = null;

                try
                {
                    CoreOccurrences.Nailboard.OccNEllipse hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnVal = new BooleanProperty(hpdOccurrence.Selectable);

                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnVal;
            }

            set
            {
                try
                {
                    // A null value is rejected before the core occurrence is looked up.
                    Validations.ValidateNonNullArguments( () => value );

                    CoreOccurrences.Nailboard.OccNEllipse hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before the reflective write overwrites it, because
                    // the storage command needs both values.
                    bool currentPropertyValue = hpdOccurrence.Selectable;
                    // Unboxing cast: a Value that is not a boxed bool throws here, and the catch
                    // below resolves the exception.
                    bool newPropertyValue = (bool)value.Value;

                    // The string must match the core property's name exactly; otherwise
                    // GetProperty returns null and the next line fails.
                    System.Reflection.PropertyInfo changedPropertyInfo = hpdOccurrence.GetType().GetProperty("Selectable");

                    changedPropertyInfo.SetValue(hpdOccurrence, newPropertyValue);

                    // The display name passed on is the property name only when the core property
                    // carries an EditorAttribute, inherited ones included; otherwise it is empty.
                    object[] propAttributes = changedPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string displayName = changedPropertyInfo.Name;

                    if (propAttributes == null || propAttributes.Length == 0)
                    {
                        displayName = string.Empty;
                    }

                    // Called after the value is already written, with the property name, old
                    // value, new value and the display name chosen above.
                    this.InvokePropertyStorageCommand(hpdOccurrence, changedPropertyInfo.Name, currentPropertyValue, newPropertyValue, displayName);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Exposed as LineThickness but backed by the core Width_VH value holder.
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty returnVal = null;

                try
                {
                    CoreOccurrences.Nailboard.OccNEllipse hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnVal = new LengthProperty(hpdOccurrence.Width_VH);

                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnVal;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments( () => value );

                    CoreOccurrences.Nailboard.OccNEllipse hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    ValueHolder currentPropertyValue = hpdOccurrence.Width_VH;
                    // The API length is converted to the core ValueHolder form before being
                    // stored.
                    ValueHolder newPropertyValue = value.GetValueHolder();

                    System.Reflection.PropertyInfo changedPropertyInfo = hpdOccurrence.GetType().GetProperty("Width_VH");

                    changedPropertyInfo.SetValue(hpdOccurrence, newPropertyValue);

                    object[] propAttributes = changedPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string displayName = changedPropertyInfo.Name;

                    if (propAttributes == null || propAttributes.Length == 0)
                    {
                        displayName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdOccurrence, changedPropertyInfo.Name, currentPropertyValue, newPropertyValue, displayName);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Delegates straight to inherited helpers, with no try block or null check of its own in
        /// this class.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get
            {
                return this.GetLinePattern();
            }

            set
            {
                this.SetLinePattern(value);
            }
        }

        /// <summary>
        /// Converts between the core FlexColor and ColorProperty in both directions.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty returnVal = null;

                try
                {
                    CoreOccurrences.Nailboard.OccNEllipse hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnVal = new ColorProperty(hpdOccurrence.Color);

                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnVal;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments( () => value );

                    CoreOccurrences.Nailboard.OccNEllipse hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    FlexColor currentPropertyValue = hpdOccurrence.Color;
                    // Value is unboxed as a System.Drawing.Color and wrapped in a new FlexColor;
                    // any other boxed type throws InvalidCastException.
                    FlexColor newPropertyValue = new FlexColor((System.Drawing.Color)value.Value);

                    System.Reflection.PropertyInfo changedPropertyInfo = hpdOccurrence.GetType().GetProperty("Color");

                    changedPropertyInfo.SetValue(hpdOccurrence, newPropertyValue);

                    object[] propAttributes = changedPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string displayName = changedPropertyInfo.Name;

                    if (propAttributes == null || propAttributes.Length == 0)
                    {
                        displayName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdOccurrence, changedPropertyInfo.Name, currentPropertyValue, newPropertyValue, displayName);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Position is handled by inherited helpers; only the null check happens here.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }

            set
            {
                // This check sits outside any try block, so whatever it throws is not passed
                // through ExceptionResolver in this method.
                Validations.ValidateNonNullArguments( () => value );

                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Backed by the core Rotation_VH value holder and written with the same reflective pattern
        /// as LineThickness.
        /// </summary>
        public AngleProperty Rotation
        {
            get
            {
                AngleProperty returnVal = null;

                try
                {
                    CoreOccurrences.Nailboard.OccNEllipse hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnVal = new AngleProperty(hpdOccurrence.Rotation_VH);

                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnVal;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments( () => value );

                    CoreOccurrences.Nailboard.OccNEllipse hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    ValueHolder currentPropertyValue = hpdOccurrence.Rotation_VH;
                    ValueHolder newPropertyValue = value.GetValueHolder();

                    System.Reflection.PropertyInfo changedPropertyInfo = hpdOccurrence.GetType().GetProperty("Rotation_VH");

                    changedPropertyInfo.SetValue(hpdOccurrence, newPropertyValue);

                    object[] propAttributes = changedPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string displayName = changedPropertyInfo.Name;

                    if (propAttributes == null || propAttributes.Length == 0)
                    {
                        displayName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdOccurrence, changedPropertyInfo.Name, currentPropertyValue, newPropertyValue, displayName);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Backed by the core Scale_VH value holder, exposed as a DecimalProperty.
        /// </summary>
        public DecimalProperty Scale
        {
            get
            {
                DecimalProperty returnVal = null;

                try
                {
                    CoreOccurrences.Nailboard.OccNEllipse hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnVal = new DecimalProperty(hpdOccurrence.Scale_VH);

                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnVal;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments( () => value );

                    CoreOccurrences.Nailboard.OccNEllipse hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    ValueHolder currentPropertyValue = hpdOccurrence.Scale_VH;
                    ValueHolder newPropertyValue = value.GetValueHolder();

                    System.Reflection.PropertyInfo changedPropertyInfo = hpdOccurrence.GetType().GetProperty("Scale_VH");

                    changedPropertyInfo.SetValue(hpdOccurrence, newPropertyValue);

                    object[] propAttributes = changedPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string displayName = changedPropertyInfo.Name;

                    if (propAttributes == null || propAttributes.Length == 0)
                    {
                        displayName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdOccurrence, changedPropertyInfo.Name, currentPropertyValue, newPropertyValue, displayName);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Main and auxiliary vertex positions follow the same pattern as Position: null check
        /// here, work in inherited helpers.
        /// </summary>
        public Transform2DProperty<LengthProperty> MainVertexPosition
        {
            get
            {
                return this.GetMainVertexPosition();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);

                this.SetMainVertexPosition(value);
            }
        }

        public Transform2DProperty<LengthProperty> AuxiliaryVertexPosition
        {
            get
            {
                return this.GetAuxiliaryVertexPosition();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);

                this.SetAuxiliaryVertexPosition(value);
            }
        }

        /// <summary>
        /// Filling is read and written through inherited helpers after a null check on set.
        /// </summary>
        public ApiFilling Filling
        {
            get
            {
                return this.GetFilling();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);

                this.SetFilling(value);
            }
        }


        #endregion

        #region constructor

        /// <summary>
        /// Internal, so instances are created only inside this assembly; the ID given here is what
        /// HpdAccessBegin later uses for its lookup.
        /// </summary>
        internal OccNbEllipse(string id) : base(id) {}

        #endregion

        #region protected methods

        /// <summary>
        /// Hides the base version so callers get the ellipse-typed core object. The checks run in
        /// order: API initialized, occurrence found, occurrence still registered. Each failed check
        /// throws its own exception type.
        /// </summary>
        internal new CoreOccurrences.Nailboard.OccNEllipse HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast yields null both when no instance has this ID and when the instance is
            // not an OccNEllipse, so both cases fall into the ObjectInvalidException below.
            CoreOccurrences.Nailboard.OccNEllipse hpdOccurrence = SelfControler<CoreOccurrences.BaseOccurrence>.FindInstance(_ID) as CoreOccurrences.Nailboard.OccNEllipse;

            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An occurrence that still exists but is no longer registered with its parent
            // organizer is treated as deleted. Instances of OccBaseNailStatic are exempt from this
            // check.
            if (hpdOccurrence != null && !hpdOccurrence.ParentOrganizer.IsOccRegistered(hpdOccurrence) && !(hpdOccurrence is CoreOccurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdOccurrence;
        }

        /// <summary>
        /// Hides the base version; it copies the occurrence's current ID back into _ID and does
        /// nothing when passed null.
        /// </summary>
        internal new void HpdAccessEnd(CoreOccurrences.Nailboard.OccNEllipse hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
