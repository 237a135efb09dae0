/*
 * Exposes a nailboard fan-in pin from the project core through the API, looking up the core object
 * by its stored ID on every access instead of holding a reference to it. Each accessor runs the
 * same sequence: HpdAccessBegin checks that the API is initialized and that the occurrence still
 * exists and is registered, then the core value is read or written and converted between API and
 * core types, and HpdAccessEnd copies the core object's ID back into _ID. Setters read the
 * previous value first and pass the old and new values to InvokePropertyStorageCommand after
 * assigning. Every exception is passed through ExceptionResolver.ResolveAllExceptions and the
 * result is thrown.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Provides basic methods for accessing, modifying fan-in pin occurrence for internal use within the API.
    /// </summary>
    /// <remarks>This class cannot be instantiated by the API user.</remarks>
    public class OccNbFanInPin : BaseNbDrawableOccurrence, I2DStyleableOccurrence
    {
        /// <summary>
        /// Provides access to the line pattern of nailboard fan-in pin. The line pattern determines the visual style (e.g., solid, dashed, or dotted)
        /// of the nailboard fan-in pin.
        /// </summary>
        /// <value>An ApiLinePattern representing the style of the nailboard fan-in pin's outline.</value>
        public ApiLinePattern LinePattern
        {
            get
            {
                try
                {
                    // The core object is looked up again by _ID on each call, so a pin deleted
                    // since the last call makes this line throw instead of returning stale data.
                    OccNFanInPin hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = hpdObject.LinePattern;
                    HpdAccessEnd(hpdObject);
                    // The core LPattern is converted by an enum cast, which maps by underlying
                    // numeric value, so the two enums have to keep matching member values.
                    return (QUADATO.Harness.API.Common.Enums.ApiLinePattern)result;
                }
                catch (Exception e)
                {
                    // Any failure, including the access checks in HpdAccessBegin, reaches the
                    // caller as the exception ExceptionResolver produces; HpdAccessEnd is skipped
                    // in that case, so _ID keeps its earlier value.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }

            set
            {
                try
                {
                    OccNFanInPin hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is read before the assignment so that the storage command
                    // receives both sides of the change.
                    LPattern prev = hpdObject.LinePattern;
                    LPattern next = (LPattern)value;
                    hpdObject.LinePattern = next;

                    // The name passed is the API property name, which matches the core property
                    // name LinePattern.
                    InvokePropertyStorageCommand(hpdObject, nameof(LinePattern), prev, next);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Determines whether fan in wire connected to nailboard fan-in pin.
        /// </summary>
        /// <returns><c>True</c> if this instance is fan in; otherwise, <c>False</c>.</returns>
        /// <remarks>Working only for fan-in's</remarks>
        public bool IsFanIn
        {
            get
            {
                try
                {
                    OccNFanInPin hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The fan-in test itself is done by the core object; this getter only adds the
                    // access checks and the exception conversion.
                    var result = hpdObject.IsFanIn();
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets user defined properties.
        /// </summary>
        /// <value>The user defined properties.</value>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> result = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNFanInPin hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property is wrapped by ApiObjectFactory and paired with its name;
                    // the result is a new list built on every read, so it does not pick up later
                    // changes to the core list.
                    result = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    result.RaiseListChangedEvents = true;
                    // Edits the caller makes to the returned list raise ListChanged, which passes
                    // them to ChangeUserDefinedProperties.
                    result.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;
            }
            set
            {
                try
                {
                    // An entry counts as a duplicate when another entry has the same name and the
                    // same runtime Property type. For example, two entries named Length that both
                    // hold a LengthProperty are rejected, but Length as a LengthProperty and
                    // Length as a BooleanProperty are accepted. A null list makes ToList throw,
                    // and that error goes through the resolver.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1)) { throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists."); }
                    // The duplicate check runs before the occurrence is accessed, so a rejected
                    // list leaves the core properties untouched.
                    OccNFanInPin hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    PropertyList proplist = new PropertyList();
                    // Each API property is converted to its core form, and the new list replaces
                    // the whole existing set rather than being merged into it.
                    proplist.AddRange(value.Select(p =>
                    {
                        return p.CreateHpDUserDefinedProperty();
                    }).ToList());
                    // Assigning through the BaseOccurrence-typed reference sets the Properties
                    // member as declared on the base type.
                    BaseOccurrence hpdObject2 = hpdObject;
                    hpdObject2.Properties = proplist;
                    // The property-grid update names the parent organizer rather than the pin,
                    // together with the member name Properties.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject2?.ParentOrganizer, nameof(BaseOccurrence.Properties));
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Provides access to the line thickness  of nailboard fan in pin. The line thickness determines the width of the outer border of the nailboard fan in pin.
        /// </summary>
        /// <value>A LengthProperty representing the width of the nailboard fan in pin's outline.</value>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccNFanInPin hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Width_VH, the core outline width, is wrapped in a new LengthProperty on each
                    // read.
                    result = new LengthProperty(hpdObject.Width_VH);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }

            set
            {
                try
                {
                    // A null value is rejected before the occurrence is accessed.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNFanInPin hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var prev = hpdObject.Width_VH;
                    var next = value.GetValueHolder();
                    // The core property is fetched through reflection so that its EditorAttribute
                    // can be inspected below; SetValue writes the same Width_VH that the getter
                    // reads.
                    var property = hpdObject.GetType().GetProperty(nameof(hpdObject.Width_VH));
                    property.SetValue(hpdObject, next);
                    // editorName is the property name when the core property carries an
                    // EditorAttribute and an empty string otherwise; the storage command receives
                    // it together with the old and new values.
                    var editorName = property.GetCustomAttributes(typeof(EditorAttribute), true).Any() ? property.Name : string.Empty;
                    InvokePropertyStorageCommand(hpdObject, property.Name, prev, next, editorName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Provides access to the color of nailboard fan-in pin. The color determines the borders color of the nailboard fan-in pin.
        /// </summary>
        /// <value>A ColorProperty representing the color of the fan-in pin's  border.</value>
        public ColorProperty Color
        {
            get
            {
                ColorProperty result;
                try
                {
                    OccNFanInPin hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core FlexColor is wrapped in a new ColorProperty on each read.
                    result = new ColorProperty(hpdObject.Color);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNFanInPin hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var prev = hpdObject.Color;
                    // value.Value is cast to System.Drawing.Color and wrapped in a FlexColor, the
                    // type the core Color property holds; a Value of any other type makes the cast
                    // throw, and the resolver converts that error.
                    var next = new FlexColor((Color)value.Value);
                    var property = hpdObject.GetType().GetProperty(nameof(hpdObject.Color));
                    property.SetValue(hpdObject, next);
                    var editorName = property.GetCustomAttributes(typeof(EditorAttribute), true).Any() ? property.Name : string.Empty;
                    InvokePropertyStorageCommand(hpdObject, property.Name, prev, next, editorName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Provides access to the AvoidDisplayConfiguration property of nailboard fan-in pin. The property determines the possibility of setting the display configuration for specific fan-in Pin
        /// </summary>
        /// <value> A BooleanProperty representing the AvoidDisplayConfiguration flag </value>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty result;
                try
                {
                    OccNFanInPin hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name AvoidDisplayConfiguration maps to the core flag
                    // AvoidApplyDisplayConfiguration.
                    result = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNFanInPin hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var prev = hpdObject.AvoidApplyDisplayConfiguration;
                    // Unboxing to bool throws if Value holds anything else, and that error is
                    // converted by the resolver.
                    var next = (bool)value.Value;
                    var property = hpdObject.GetType().GetProperty(nameof(hpdObject.AvoidApplyDisplayConfiguration));
                    property.SetValue(hpdObject, next);
                    var editorName = property.GetCustomAttributes(typeof(EditorAttribute), true).Any() ? property.Name : string.Empty;
                    // The storage command receives the core name AvoidApplyDisplayConfiguration
                    // taken from reflection, not the API property name.
                    InvokePropertyStorageCommand(hpdObject, property.Name, prev, next, editorName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Provides access to the size of nailboard fan-in pin. The size determines width and height of the nailboard fan-in pin.
        /// </summary>
        /// <value>A LengthProperty representing the size of the fan-in pin.</value>
        public LengthProperty Size
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccNFanInPin hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Size_VH is wrapped in a new LengthProperty on each read.
                    result = new LengthProperty(hpdObject.Size_VH);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNFanInPin hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var prev = hpdObject.Size_VH;
                    var next = value.GetValueHolder();
                    var property = hpdObject.GetType().GetProperty(nameof(hpdObject.Size_VH));
                    // Size is written through reflection like LineThickness, so the
                    // EditorAttribute check and the storage command both use the same
                    // PropertyInfo.
                    property.SetValue(hpdObject, next);
                    var editorName = property.GetCustomAttributes(typeof(EditorAttribute), true).Any() ? property.Name : string.Empty;
                    InvokePropertyStorageCommand(hpdObject, property.Name, prev, next, editorName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// The constructor is internal, so only code in this assembly creates the wrapper; the id
        /// goes to the base constructor and serves as the key that HpdAccessBegin looks up as _ID.
        /// </summary>
        internal OccNbFanInPin(string id) : base(id)
        {
        }

        /// <summary>
        /// Every accessor calls this first. It throws HpdApiNotInitializedException unless the API
        /// is initialized. It throws ObjectInvalidException when no fan-in pin has the ID. It
        /// throws OccurrenceDeletedException when the parent organizer no longer registers the
        /// occurrence.
        /// </summary>
        internal OccNFanInPin HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The 'as' cast yields null for an occurrence of another type, so an ID that belongs
            // to some other kind of occurrence is reported the same way as a missing one.
            OccNFanInPin hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNFanInPin;
            if (hpdObject == null) { throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist."); }
            BaseOccurrence hpdOccurence = hpdObject;
            // Static nails are exempt from the registration check; for any other occurrence, one
            // that is unregistered counts as deleted.
            if (hpdObject != null && !hpdOccurence.ParentOrganizer.IsOccRegistered(hpdOccurence) && !(hpdOccurence is OccBaseNailStatic)) { throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid."); }
            return hpdObject;
        }

        /// <summary>
        /// This runs after a successful access and copies the core object's current ID into _ID, so
        /// the next lookup uses whatever ID the core object now carries.
        /// </summary>
        internal void HpdAccessEnd(OccNFanInPin hpdObject)
        {
            // A null argument leaves _ID unchanged.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
