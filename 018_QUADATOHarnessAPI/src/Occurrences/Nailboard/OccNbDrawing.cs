/*
 * Exposes a nailboard drawing occurrence through the API by looking up its core object (an
 * OccNSymbol) by the stored ID each time a property is accessed. The UserDefinedProperties,
 * Selectable, Rotation and Scale accessors each resolve that object with HpdAccessBegin, read or
 * write it, then call HpdAccessEnd to copy the object's current ID back into this wrapper. Their
 * setters capture the old value, write the new one by reflection or property assignment, and
 * report the change to the storage command or the property-grid event. Exceptions from these
 * accessors are rethrown through ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.Exceptions;
using Property = QUADATO.Harness.API.ApiProperties.Property;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents geometric drawing name plate.
    /// </summary>
    public class OccNbDrawing : BaseNbDrawableOccurrence, I2DDrawing
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name of occurrence.
        /// </value>
        public override TextProperty Name
        {
            get
            {
                return base.Name;
            }

            set
            {
                // The value is null-checked here before the work is handed to SetName.
                Validations.ValidateNonNullArguments(() => new TextProperty[] { value });
                this.SetName(value);
            }
        }

        #region I2DTranslatable implementation

        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }

            set
            {
                // The transform is null-checked before SetPosition is called, so a null never
                // reaches the base implementation.
                Validations.ValidateNonNullArguments(() => new Transform2DProperty<LengthProperty>[] { value });
                this.SetPosition(value);
            }
        }

        #endregion

        #region I2DLibrarayOccurrence implementation

        public override BaseLibraryPart LibraryPart
        {
            get 
            {
                // A drawing is not tied to a library part, so this getter returns null instead of
                // resolving anything.
                return null;
            }
        }

        #endregion

        #region I2DOccurrence implementation

        #region UserDefinedProperties

        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // The list is rebuilt from the core object on every read, so each call returns a
                // new list rather than a shared one.
                BindingList<UserDefinedProperty> resultProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty that keeps the core
                    // property name and wraps an API property built by ApiObjectFactory.
                    resultProperties =
                        new BindingList<UserDefinedProperty>(hpdObject.Properties.Cast<QUADATO.Harness.Core.Props.Property>().ToList().Select(p =>
                                    new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                                .ToList());
                    // The handler is attached only after the list is filled, so only later edits
                    // by the caller reach ChangeUserDefinedProperties.
                    resultProperties.RaiseListChangedEvents = true;
                    resultProperties.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }

                return resultProperties;
            }

            set
            {
                try
                {
                    // A property counts as a duplicate when another entry has the same name and
                    // the same property type. For example, two "Color" text properties throw, but
                    // a "Color" text property and a "Color" decimal property are accepted.
                    if (value.Cast<UserDefinedProperty>().ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    // The core object is resolved only after the duplicate check passes, so a
                    // rejected list leaves the stored properties untouched.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The new PropertyList replaces the whole stored set, so any property left out
                    // of the value is dropped rather than kept.
                    PropertyList pl = new PropertyList();
                    pl.AddRange(value.Cast<UserDefinedProperty>().ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence tempHpdObject = hpdObject;
                    tempHpdObject.Properties = pl;
                    // The PropGrid_Update event is raised with the parent organizer and the
                    // "Properties" key, so listeners can refresh the property display after the
                    // replacement.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
                                                    tempHpdObject?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
        }
        #endregion

        #region Selectable

        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty result;
                try
                {
                    OccNSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }

                return result;
            }

            set
            {
                try
                {
                    // The null check runs before the core object is resolved, so a null value
                    // fails without touching the document.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is read before the write so that both values can be handed to
                    // the storage command.
                    bool propertyValueOld = hpdObject.Selectable;
                    // The cast requires value.Value to be a bool. Any other type raises an
                    // InvalidCastException, which the catch block passes to ExceptionResolver.
                    bool propertyValueNew = (bool)value.Value;

                    // The property is written through reflection so that the same PropertyInfo
                    // also supplies the name and the attributes used below.
                    var propInfo = hpdObject.GetType().GetProperty("Selectable");
                    propInfo.SetValue(hpdObject, propertyValueNew);
                    // The description is the property name only when the property carries an
                    // EditorAttribute (inherited ones included). Otherwise it is an empty string.
                    var customAttributesEditor = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyDescriptionValue = propInfo.Name;
                    if (customAttributesEditor == null || customAttributesEditor.Length == 0)
                    {
                        propertyDescriptionValue = string.Empty;
                    }

                    // The property name, the old and new values, and the description are passed
                    // together to InvokePropertyStorageCommand, after the new value is already
                    // set.
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name,
                                                propertyValueOld, propertyValueNew,
                                                propertyDescriptionValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
        }
        #endregion

        #region OccNbStatic Specific

        /// <summary>
        /// Gets or sets the Nailboard symbol rotation.
        /// </summary>
        /// <value>
        /// The Rotation of occurrence.
        /// </value>
        public AngleProperty Rotation
        {
            get
            {
                AngleProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The angle is built from the core ValueHolder rather than a raw number, so
                    // whatever the holder carries is passed into the API property.
                    result = new AngleProperty(hpdObject.Rotation_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }

                return result;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old holder is captured before the reflection write so it can be passed
                    // to the storage command together with the new one.
                    ValueHolder propertyValueOld = hpdObject.Rotation_VH;
                    ValueHolder propertyValueNew = value.GetValueHolder();

                    // Rotation_VH is written and described the same way as Selectable, including
                    // the EditorAttribute rule for the description text.
                    var propInfo = hpdObject.GetType().GetProperty("Rotation_VH");
                    propInfo.SetValue(hpdObject, propertyValueNew);
                    var customAttributesEditor = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyDescriptionValue = propInfo.Name;
                    if (customAttributesEditor == null || customAttributesEditor.Length == 0)
                    {
                        propertyDescriptionValue = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, propInfo.Name,
                                                propertyValueOld, propertyValueNew,
                                                propertyDescriptionValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
        }


        /// <summary>
        /// Gets or sets the Nailboard symbol scale.
        /// </summary>
        /// <value>
        /// Scale of the Nailboard symbol.
        /// </value>
        public DecimalProperty Scale
        {
            get
            {
                DecimalProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The scale is wrapped from Scale_VH in the same way as the rotation getter
                    // wraps Rotation_VH.
                    result = new DecimalProperty(hpdObject.Scale_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }

                return result;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder propertyValueOld = hpdObject.Scale_VH;
                    ValueHolder propertyValueNew = value.GetValueHolder();

                    // Scale_VH follows the same write-then-record order as Rotation_VH. The old
                    // holder is read first, the new one is set by reflection, and then the command
                    // receives both.
                    var propInfo = hpdObject.GetType().GetProperty("Scale_VH");
                    propInfo.SetValue(hpdObject, propertyValueNew);
                    var customAttributesEditor = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyDescriptionValue = propInfo.Name;
                    if (customAttributesEditor == null || customAttributesEditor.Length == 0)
                    {
                        propertyDescriptionValue = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, propInfo.Name,
                                                propertyValueOld, propertyValueNew,
                                                propertyDescriptionValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
        }

        #endregion OccNbStatic Specific

        #endregion I2DOccurrence implementation

        /// <summary>
        /// Only the ID is stored here. The core object is not looked up until a property is
        /// accessed through HpdAccessBegin.
        /// </summary>
        internal OccNbDrawing(string id)
            : base(id)
        {
        }

        #region HpdAccess

        /// <summary>
        /// The checks run in this order: the API must be initialized, the ID must resolve to an
        /// OccNSymbol, and the object must still be registered with its parent organizer.
        /// </summary>
        internal OccNSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The "as" cast yields null when the ID resolves to an object of another type, so that
            // case fails with the same ObjectInvalidException as a missing ID.
            OccNSymbol hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNSymbol;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence o = hpdObject;
            // Objects of type OccBaseNailStatic are exempt from the registration check. Any other
            // unregistered object is reported as deleted from the document.
            if (hpdObject != null && !o.ParentOrganizer.IsOccRegistered(o) && !(o is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }
        /// <summary>
        /// Call this after each successful HpdAccessBegin so the wrapper follows the ID the core
        /// object currently holds. A null object leaves the stored ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNSymbol hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
        #endregion HpdAccess
    }
}
