/*
 * Wraps one cable drawing point occurrence, held only by its ID, as API properties. Every accessor
 * resolves the live OccNPoint through HpdAccessBegin, reads or writes it, then calls HpdAccessEnd,
 * which copies the object's ID back into this wrapper. Any exception is rethrown after passing
 * through ExceptionResolver.ResolveAllExceptions. The Selectable and Color setters write through
 * reflection and then pass the old and new values to InvokePropertyStorageCommand. Position and
 * Size hand their work to the base class helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Represents cable drawing point.
    /// </summary>
    public class OccCdPoint : BaseCdGeometricObject, IOccPoint
    {
        /// <summary>
        /// Gets or sets user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> properties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNPoint occurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty, keyed by its PropertyName,
                    // whose value the factory builds from the core property.
                    properties = new BindingList<UserDefinedProperty>(occurrence.Properties
                            .Select(p =>
                            {
                                return new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p));
                            })
                            .ToList().ToList());
                    // The list is a fresh copy, so edits to it reach the occurrence only through
                    // the ListChanged subscription below, which runs ChangeUserDefinedProperties.
                    properties.RaiseListChangedEvents = true;
                    properties.ListChanged += ChangeUserDefinedProperties;
                    // If anything above throws, this call is skipped and the catch rethrows the
                    // resolved exception, so the empty list from the first line is never returned.
                    this.HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return properties;
            }
            set
            {
                try
                {
                    // A null value makes ToList throw ArgumentNullException, and the catch below
                    // resolves it.
                    List<UserDefinedProperty> properties = value.ToList();
                    // A duplicate needs both the same Name and the same runtime type of Property.
                    // Two "Length" entries that are both DecimalProperty throw, while a
                    // DecimalProperty and a BooleanProperty both named "Length" pass.
                    if (properties.Exists(p => properties.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    // The duplicate check runs before the occurrence is fetched, so a rejected
                    // list leaves the point unchanged.
                    OccNPoint occurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    PropertyList newProperties = new PropertyList();
                    // The whole property list is replaced, not merged, so any property missing
                    // from the value is dropped from the occurrence.
                    newProperties.AddRange(properties.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence parentObject = occurrence;
                    parentObject.Properties = newProperties;
                    // Raises the PropGrid_Update event for the "Properties" member on the parent
                    // organizer so listeners see the new list.
                    EventProvider.Instance.Invoke(NamedEvents.PropGrid_Update, null, parentObject?.ParentOrganizer, "Properties");
                    // On an exception this is skipped, just as in the getter.
                    this.HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether object is selectable.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty ret;
                try
                {
                    OccNPoint occurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each read wraps the current core value in a new BooleanProperty, so the
                    // returned object does not follow later changes.
                    ret = new BooleanProperty(occurrence.Selectable);
                    this.HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
            set
            {
                try
                {
                    // A null value is rejected before the occurrence is fetched.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNPoint occurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the reflective write so the storage command
                    // receives both values.
                    bool oldValue = occurrence.Selectable;
                    bool newValue = value.Value;
                    // The property is written through its PropertyInfo, which also supplies the
                    // name and attributes used below.
                    PropertyInfo propertyInfo = occurrence.GetType().GetProperty("Selectable");
                    propertyInfo.SetValue(occurrence, newValue);
                    // The designation passed on is the property name only when it carries an
                    // EditorAttribute, inherited ones included. Otherwise it is an empty string.
                    object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyDesignation = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        propertyDesignation = string.Empty;
                    }
                    // The command gets the occurrence, the property name, the old and new values
                    // and the designation computed above.
                    this.InvokePropertyStorageCommand(occurrence, propertyInfo.Name, oldValue, newValue, propertyDesignation);
                    this.HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty ret;
                try
                {
                    OccNPoint occurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new ColorProperty(occurrence.Color);
                    this.HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNPoint occurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    FlexColor oldValue = occurrence.Color;
                    // The API value is cast to System.Drawing.Color and wrapped in a FlexColor,
                    // the type that the occurrence's Color holds.
                    FlexColor newValue = new FlexColor((System.Drawing.Color)value.Value);
                    PropertyInfo propertyInfo = occurrence.GetType().GetProperty("Color");
                    // This follows the same reflective write and storage-command sequence as the
                    // Selectable setter.
                    propertyInfo.SetValue(occurrence, newValue);
                    object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyDesignation = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        propertyDesignation = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(occurrence, propertyInfo.Name, oldValue, newValue, propertyDesignation);
                    this.HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }
            set
            {
                // Null is rejected here. All other handling, including the access sequence, is
                // left to SetPosition.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        public DecimalProperty Size
        {
            get
            {
                return this.GetSize();
            }
            set
            {
                // Null is rejected here before SetSize is called.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSize(value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccCdPoint"/> class.
        /// </summary>
        /// <param name="id">Point ID.</param>
        internal OccCdPoint(string id) : base(id)
        {
        }

        /// <summary>
        /// Begins HPD object access.
        /// </summary>
        /// <param name="dataRequest"><see cref="BaseCdGeometricObject"/> data request.</param>
        /// <returns>HPD object.</returns>
        internal new OccNPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every access throws unless the API singleton is in the Initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The occurrence is looked up by ID. If the object found is not an OccNPoint, the
            // as-cast yields null, which is reported the same way as a missing ID.
            OccNPoint hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNPoint;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence parentObject = hpdObject;
            // An occurrence that still exists but is no longer registered with its parent
            // organizer counts as deleted, except for OccBaseNailStatic instances, which skip this
            // check.
            if (hpdObject != null && !parentObject.ParentOrganizer.IsOccRegistered(parentObject) && !(parentObject is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>
        /// Ends HPD object access.
        /// </summary>
        /// <param name="hpdObject">HPD object.</param>
        internal new void HpdAccessEnd(OccNPoint hpdObject)
        {
            if (hpdObject != null)
            {
                // The ID is refreshed from the core object so that later accesses look it up under
                // its current ID. A null argument leaves the stored ID unchanged.
                this._ID = hpdObject.ID;
            }
        }
    }
}
