/*
 * Gives access to a part occurrence in a cable drawing: its user-defined properties,
 * selectability, position, rotation, scale, display-configuration opt-out and decorations. Each
 * member resolves the stored _ID to an OccNPart through HpdAccessBegin, works on that object and
 * finishes with HpdAccessEnd. The Selectable, Rotation, Scale and AvoidDisplayConfiguration
 * setters share one sequence: read the old value, write the new one by reflection on a named
 * property, and choose the command name by whether that property has an EditorAttribute. They then
 * pass old and new values to InvokePropertyStorageCommand. Position and Decorations delegate to
 * extension helpers instead.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using System.Reflection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// OccCdBackShell derives from this class and hides HpdAccessBegin and HpdAccessEnd with
    /// versions typed to OccNBackShell.
    /// </summary>
    public class OccCdPart : BaseCdDrawableOccurrence, IOcc2DPart
    {
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNPart hpdOcc = HpdAccessBegin( ApiDataReaderRequest.Common);
                    // Each stored property is paired by PropertyName with an API wrapper from
                    // ApiObjectFactory, and a fresh list is built on every read.
                    userDefinedProperties = new BindingList<UserDefinedProperty>(hpdOcc.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    // Subscribing here means edits made directly to the returned list are reported
                    // to ChangeUserDefinedProperties.
                    userDefinedProperties.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // check for uniqueness of names and types
                    if ((value.ToList().Exists(p => value.Count(r => (r.Name == p.Name && r.Property.GetType() == p.Property.GetType())) > 1)))
                    {
                        // Duplicates are judged by name together with runtime property type. Two
                        // "A" entries of the same type throw, while two "A" entries of different
                        // types are accepted.
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    OccNPart hpdOcc = HpdAccessBegin( ApiDataReaderRequest.Common);
                    var properties = new PropertyList();
                    properties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Assigning a new PropertyList replaces everything, so properties left out of
                    // value are removed from the occurrence.
                    hpdOcc.Properties = properties;
                    //Notify event ObjectProperties for UserDefinedProperties
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdOcc?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    OccNPart hpdOcc = HpdAccessBegin( ApiDataReaderRequest.Common);
                    // The wrapper is built from the current bool at read time, and each read
                    // returns a new one.
                    BooleanProperty temporary = new BooleanProperty(hpdOcc.Selectable);
                    HpdAccessEnd(hpdOcc);
                    return temporary;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
            set
            {
                try
                {
                    // The null check runs before HpdAccessBegin, so a null value is rejected even
                    // when the API is not initialized.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNPart hpdOcc = HpdAccessBegin( ApiDataReaderRequest.Common);
                    // The old value is captured before the write so the storage command receives
                    // both the old and the new state.
                    var oldValue = hpdOcc.Selectable;
                    // value.Value must hold a boxed bool. Anything else, null included, throws on
                    // this cast and goes through ExceptionResolver.
                    bool newValue = (bool)value.Value;
                    // The property is found by its name string on the runtime type. If no property
                    // has this name, GetProperty returns null and SetValue throws.
                    PropertyInfo property = hpdOcc.GetType().GetProperty("Selectable");
                    property.SetValue(hpdOcc, newValue);
                    var propAtt = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var command = property.Name;
                    // The command is the property name only when the property, or an inherited
                    // declaration, carries an EditorAttribute. Without one, the command is an
                    // empty string: for example, Selectable without the attribute gives "".
                    if (propAtt == null || propAtt.Length == 0)
                    {
                        command = string.Empty;
                    }
                    // The property name, old and new values and the chosen command go to
                    // InvokePropertyStorageCommand after the value has already been set.
                    InvokePropertyStorageCommand(hpdOcc, property.Name, oldValue, newValue, command);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                // Reading and writing Position are handled entirely by TranslatableExtensions.
                // This member has no try/catch, so errors there are not passed through
                // ExceptionResolver here.
                return TranslatableExtensions.GetPosition(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                TranslatableExtensions.SetPosition(this, value);
            }
        }
        public AngleProperty Rotation
        {
            get
            {
                try
                {
                    OccNPart hpdOcc = HpdAccessBegin( ApiDataReaderRequest.Common);
                    // Rotation is read from the Rotation_VH value holder, not from a plain number.
                    AngleProperty temporary = new AngleProperty(hpdOcc.Rotation_VH);
                    HpdAccessEnd(hpdOcc);
                    return temporary;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNPart hpdOcc = HpdAccessBegin( ApiDataReaderRequest.Common);
                    var oldValue = hpdOcc.Rotation_VH;
                    // The incoming AngleProperty is turned into a ValueHolder so it matches the
                    // type of Rotation_VH for the reflective write.
                    ValueHolder newValue = value.GetValueHolder();
                    // The reflected property name "Rotation_VH" is also the name passed to the
                    // storage command and, when an EditorAttribute exists, the command name.
                    PropertyInfo property = hpdOcc.GetType().GetProperty("Rotation_VH");
                    property.SetValue(hpdOcc, newValue);
                    var propAtt = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var command = property.Name;
                    if (propAtt == null || propAtt.Length == 0)
                    {
                        command = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOcc, property.Name, oldValue, newValue, command);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        public DecimalProperty Scale
        {
            get
            {
                try
                {
                    OccNPart hpdOcc = HpdAccessBegin( ApiDataReaderRequest.Common);
                    // Scale is read from the Scale_VH value holder and wrapped in a new
                    // DecimalProperty on each read.
                    DecimalProperty temporary = new DecimalProperty(hpdOcc.Scale_VH);
                    HpdAccessEnd(hpdOcc);
                    return temporary;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNPart hpdOcc = HpdAccessBegin( ApiDataReaderRequest.Common);
                    var oldValue = hpdOcc.Scale_VH;
                    ValueHolder newValue = value.GetValueHolder();
                    // This follows the same sequence as Rotation, but targets "Scale_VH" by name.
                    PropertyInfo property = hpdOcc.GetType().GetProperty("Scale_VH");
                    property.SetValue(hpdOcc, newValue);
                    var propAtt = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var command = property.Name;
                    if (propAtt == null || propAtt.Length == 0)
                    {
                        command = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOcc, property.Name, oldValue, newValue, command);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                try
                {
                    OccNPart hpdOcc = HpdAccessBegin( ApiDataReaderRequest.Common);
                    // The public name AvoidDisplayConfiguration maps to
                    // AvoidApplyDisplayConfiguration on the occurrence object.
                    BooleanProperty temporary = new BooleanProperty(hpdOcc.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdOcc);
                    return temporary;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNPart hpdOcc = HpdAccessBegin( ApiDataReaderRequest.Common);
                    var oldValue = hpdOcc.AvoidApplyDisplayConfiguration;
                    bool newValue = (bool)value.Value;
                    // The reflected name is AvoidApplyDisplayConfiguration, so the storage command
                    // reports that name rather than the public property name.
                    PropertyInfo property = hpdOcc.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    property.SetValue(hpdOcc, newValue);
                    var propAtt = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var command = property.Name;
                    if (propAtt == null || propAtt.Length == 0)
                    {
                        command = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOcc, property.Name, oldValue, newValue, command);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        #region Constructor

        internal OccCdPart(string id) : base(id)
        {
        }
        #endregion

        #region Require Access
        internal OccNPart HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {

            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // An ID that resolves to an occurrence not of type OccNPart gives null here and is
            // reported as not existing.
            OccNPart hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNPart;
            if (null == hpdObject)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occ = hpdObject;
            // Unregistered occurrences count as deleted, except OccBaseNailStatic instances, which
            // are exempt from this check.
            if (null != hpdObject && !occ.ParentOrganizer.IsOccRegistered(occ) && (occ as OccBaseNailStatic == null))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        internal void HpdAccessEnd(OccNPart hpdObject)
        {
            // HpdAccessEnd copies the object's ID back into _ID. It is skipped whenever an earlier
            // step throws, so _ID then stays unchanged.
            if (null != hpdObject)
            { _ID = hpdObject.ID; }
        }
        #endregion
        /// <summary>
        /// Gets all available decorations.
        /// </summary>
        public IEnumerable<API.DataStructures.DecorationItem> Decorations => this.GetDecorations();
    }
}
