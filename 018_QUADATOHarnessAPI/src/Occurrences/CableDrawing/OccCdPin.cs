/*
 * Wraps an internal cable drawing pin, which it reaches only through a stored ID, and exposes its
 * style, position, user-defined properties, flags, size and RefDes as API property objects. Each
 * accessor calls HpdAccessBegin to check the API state and resolve the live internal object. It
 * then reads or writes a value and calls HpdAccessEnd to copy the object's ID back. The
 * Selectable, AvoidDisplayConfiguration and Size setters write through reflection and then pass
 * the old and new values to InvokePropertyStorageCommand. Exceptions from most accessors are
 * rethrown through ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// <para>Represents an occurrence of a cd point.</para>
    /// </summary>
    public class OccCdPin : BaseCdDrawableOccurrence, ICdControlPoint, I2DStyleableOccurrence
    {
        #region Constructors
        
        /// <summary>
        /// Only the ID is passed to the base, and no internal object is held, so every accessor
        /// looks the occurrence up again through _ID.
        /// </summary>
        internal OccCdPin(string id) : base(id)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets or sets the LinePattern of this cd point.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get => this.GetLinePattern();
            set => this.SetLinePattern(value);
        }

        /// <summary>
        /// Gets or sets the LineThickness of this cd point.
        /// </summary>
        public LengthProperty LineThickness
        {
            get => this.GetLineThickness();
            set
            {
                // The null check runs before SetLineThickness, so a null value is rejected before
                // anything is written; because it sits outside any try block, its exception is not
                // passed through ExceptionResolver.
                Validations.ValidateNonNullArgument(() => new LengthProperty[] { value });
                this.SetLineThickness(value);
            }
        }

        /// <summary>
        /// Gets or sets the color of this cd point.
        /// </summary>
        public ColorProperty Color
        {
            get => this.GetColor();
            set
            {
                Validations.ValidateNonNullArgument(() => new ColorProperty[] { value });
                this.SetColor(value);
            }
        }

        /// <summary>
        /// Gets the position of this cd point.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position => this.GetPosition();

        /// <inheritdoc />
        #region User-defined properties
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> userDefinedPropertiesList = new BindingList<UserDefinedProperty>();

                try
                {
                    OccCPin item = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each stored property becomes a UserDefinedProperty with the stored name and
                    // an API property built by ApiObjectFactory; the result is a new list, so
                    // editing it does not touch the stored properties by itself.
                    userDefinedPropertiesList = new BindingList<UserDefinedProperty>(
                        item.Properties
                        .Select(
                            p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))
                        ).ToList().ToList());

                    userDefinedPropertiesList.RaiseListChangedEvents = true;
                    // Edits to the returned list raise ListChanged, and
                    // ChangeUserDefinedProperties handles them; this is how changes made on the
                    // returned list reach the handler.
                    userDefinedPropertiesList.ListChanged += ChangeUserDefinedProperties;

                    // HpdAccessEnd is reached only when nothing above threw; on failure the catch
                    // rethrows without it.
                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return userDefinedPropertiesList;
            }
            set
            {
                try
                {
                    // An entry is a duplicate when another entry has the same Name and the same
                    // runtime Property type; e.g. two "Length" entries that are both
                    // LengthProperty give a count of 2 and throw, while one LengthProperty and one
                    // TextProperty named "Length" each count 1 and pass. A null value makes ToList
                    // throw, and that exception is resolved in the catch.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccCPin item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The stored list is replaced as a whole, so any existing property missing
                    // from value is dropped rather than kept.
                    PropertyList properties = new PropertyList();
                    properties.AddRange(
                        value.Select(
                            p => p.CreateHpDUserDefinedProperty()
                        ).ToList());
                    item.Properties = properties;
                    // After the assignment, PropGrid_Update is raised with the parent organizer
                    // and the name "Properties" so listeners can refresh that property.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { item?.ParentOrganizer, nameof(item.Properties) });

                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the Selectable of this cd point.
        /// </summary>
        public BooleanProperty Selectable
        { 
            get
            {
                BooleanProperty returnValue;

                try
                {
                    OccCPin item = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each read wraps the current bool in a new BooleanProperty, so changing the
                    // returned object does not write back.
                    returnValue = new BooleanProperty(item.Selectable);
                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCPin item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before the write so the storage command gets both
                    // the previous and the new state.
                    var oldValue = item.Selectable;
                    // If value.Value does not hold a bool, the cast throws, and the exception is
                    // resolved in the catch.
                    var newValue = (bool)value.Value;

                    // The property is set through its PropertyInfo rather than directly so the
                    // same PropertyInfo can be checked for attributes below.
                    var property = item.GetType().GetProperty("Selectable");
                    property.SetValue(item, newValue);

                    // The last argument of InvokePropertyStorageCommand is the property name only
                    // when the property carries an EditorAttribute, inherited ones included, and
                    // an empty string otherwise.
                    var atts = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var name = property.Name;
                    if (atts == null || atts.Length == 0)
                    {
                        name = string.Empty;
                    }

                    // The command runs after the value is already set on the item, receiving the
                    // property name, old value, new value and the name chosen above.
                    InvokePropertyStorageCommand(item, property.Name, oldValue, newValue, name);
                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the AvoidDisplayConfiguration of this cd point.
        /// </summary>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty returnValue;

                try
                {
                    OccCPin item = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name AvoidDisplayConfiguration maps to the internal property
                    // AvoidApplyDisplayConfiguration.
                    returnValue = new BooleanProperty(item.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCPin item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = item.AvoidApplyDisplayConfiguration;
                    var newValue = (bool)value.Value;

                    // Same reflection-and-command sequence as Selectable; the string must match
                    // the internal property name exactly, or GetProperty returns null and SetValue
                    // fails.
                    var property = item.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    property.SetValue(item, newValue);

                    var atts = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var name = property.Name;
                    if (atts == null || atts.Length == 0)
                    {
                        name = string.Empty;
                    }

                    InvokePropertyStorageCommand(item, property.Name, oldValue, newValue, name);
                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Size of this cd point.
        /// </summary>
        public LengthProperty Size
        {
            get
            {
                LengthProperty returnValue;

                try
                {
                    OccCPin item = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The internal value holder Size_VH is wrapped in a new LengthProperty on each
                    // read.
                    returnValue = new LengthProperty(item.Size_VH);
                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCPin item = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = item.Size_VH;
                    // GetValueHolder turns the API length into the holder type stored in Size_VH,
                    // which is also what goes into the storage command as the new value.
                    var newValue = value.GetValueHolder();

                    var property = item.GetType().GetProperty("Size_VH");
                    property.SetValue(item, newValue);

                    var atts = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var name = property.Name;
                    if (atts == null || atts.Length == 0)
                    {
                        name = string.Empty;
                    }

                    InvokePropertyStorageCommand(item, property.Name, oldValue, newValue, name);
                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the RefDes of this cd point.
        /// </summary>
        public TextProperty RefDes
        { 
            get
            {
                TextProperty returnValue;

                try
                {
                    OccCPin item = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // RefDes has no setter, so this is the only access path and it is read-only.
                    returnValue = new TextProperty(item.RefDes);
                    HpdAccessEnd(item);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
        }

        #endregion

        #region internal methods

        internal OccCPin HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API must be in the Initialized state before any lookup; every accessor using
            // this method fails here otherwise.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // Lookup is by ID; the as cast yields null when no instance is found or it is not an
            // OccCPin, and both cases give ObjectInvalidException.
            OccCPin item = OccCPin.FindInstance(_ID) as OccCPin;
            if (item == null) //Invariant
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            //Check if occurrence is deleted.
            if (item is OccCPin endPoint && !endPoint.ParentOrganizer.IsOccRegistered(endPoint) && !((object)endPoint is OccBaseNailStatic)) //Invariant 2
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return item;
        }

        internal void HpdAccessEnd(OccCPin hpdObject)
        {
            // Copies the item's current ID back into _ID so later lookups use it; a null argument
            // leaves _ID unchanged.
            if (hpdObject != null)
                this._ID = hpdObject.ID;
        }

        #endregion
    }
}
