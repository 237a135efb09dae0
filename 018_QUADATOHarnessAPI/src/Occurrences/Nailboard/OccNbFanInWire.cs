/*
 * Exposes a nailboard fan-in wire from the project core through the API, using the same access
 * pattern as the fan-in pin wrapper: every accessor first calls HpdAccessBegin to check the API
 * state and find the core wire by _ID, then reads or writes the core value, then calls
 * HpdAccessEnd to copy the ID back. Setters capture the previous value and report the change
 * through InvokePropertyStorageCommand after assigning. Exceptions from any step are converted by
 * ExceptionResolver.ResolveAllExceptions before they are thrown to the caller.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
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
    /// Provides basic methods for accessing, modifying fan-in wire occurrence for internal use within the API.
    /// </summary>
    /// <remarks>This class cannot be instantiated by the API user.</remarks>
    public class OccNbFanInWire : BaseNbDrawableOccurrence
    {
        /// <summary>
        /// Provides access to the line pattern of nailboard fan-in wire. The line pattern determines the visual style (e.g., solid, dashed, or dotted)
        /// of the nailboard fan-in wire's outline.
        /// </summary>
        /// <value>An ApiLinePattern representing the style of the nailboard fan-in wire's outline.</value>
        public ApiLinePattern LinePattern
        {
            get
            {
                try
                {
                    // The wire is looked up by _ID on each call, so a wire deleted from the
                    // document makes this line throw.
                    OccNFanInWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = hpdObject.LinePattern;
                    HpdAccessEnd(hpdObject);
                    // The enum cast maps LPattern to ApiLinePattern by numeric value.
                    return (QUADATO.Harness.API.Common.Enums.ApiLinePattern)result;
                }
                catch (Exception e)
                {
                    // If any step throws, HpdAccessEnd is skipped and _ID keeps its earlier value.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }

            set
            {
                try
                {
                    OccNFanInWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The previous pattern is taken before the assignment so that the storage
                    // command can record the change.
                    LPattern prev = hpdObject.LinePattern;
                    LPattern next = (LPattern)value;
                    hpdObject.LinePattern = next;

                    // The API property name is passed here, and it matches the core property name.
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
        /// Determines whether fan in pin connected to nailboard's fan-in wire.
        /// </summary>
        /// <returns><c>True</c> if this instance is fan in; otherwise, <c>False</c>.</returns>
        /// <remarks>Working only for fan-in's</remarks>
        public bool IsFanIn
        {
            get
            {
                try
                {
                    OccNFanInWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The result comes straight from the core wire's IsFanIn.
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
                    OccNFanInWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A fresh list of wrapped core properties is built on each read; later changes
                    // to the core list are not reflected in it.
                    result = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    result.RaiseListChangedEvents = true;
                    // Caller edits to the returned list are passed to ChangeUserDefinedProperties
                    // through ListChanged.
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
                    // Entries with the same name and the same runtime Property type count as
                    // duplicates, so two BooleanProperty entries named Flag are rejected while
                    // Flag as a BooleanProperty and Flag as a ColorProperty are allowed. The check
                    // runs before the wire is accessed.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1)) { throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists."); }
                    OccNFanInWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    PropertyList proplist = new PropertyList();
                    // The converted list replaces all existing user properties on the wire.
                    proplist.AddRange(value.Select(p =>
                    {
                        return p.CreateHpDUserDefinedProperty();
                    }).ToList());
                    // The assignment goes through the BaseOccurrence-typed reference, so the base
                    // type's Properties member is set.
                    BaseOccurrence hpdObject2 = hpdObject;
                    hpdObject2.Properties = proplist;
                    // The property grid is notified for the parent organizer, with Properties as
                    // the changed member name.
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
        /// Provides access to the line thickness  of nailboard fan in wire. The line thickness determines the width of the outer border of the nailboard fan in wire.
        /// </summary>
        /// <value>A LengthProperty representing the width of the nailboard fan in wire's outline.</value>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccNFanInWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core Width_VH is wrapped in a new LengthProperty.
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
                    // A null value is rejected before the wire is accessed.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNFanInWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var prev = hpdObject.Width_VH;
                    var next = value.GetValueHolder();
                    // Reflection locates the same Width_VH property the getter reads, so its
                    // attributes can be checked before the storage command is built.
                    var property = hpdObject.GetType().GetProperty(nameof(hpdObject.Width_VH));
                    property.SetValue(hpdObject, next);
                    // editorName is set only when the property has an EditorAttribute; otherwise
                    // it is an empty string.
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
        /// Provides access to the color of nailboard fan-in wire. The color determines the borders color of the nailboard fan-in wire.
        /// </summary>
        /// <value>A ColorProperty representing the color of the fan-in wire's  border.</value>
        public ColorProperty Color
        {
            get
            {
                ColorProperty result;
                try
                {
                    OccNFanInWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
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
                    OccNFanInWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var prev = hpdObject.Color;
                    // Value has to hold a System.Drawing.Color; any other content makes the cast
                    // throw before anything is written.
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
        /// The constructor is internal, so only code in this assembly creates the wrapper; the id
        /// is passed to the base constructor.
        /// </summary>
        internal OccNbFanInWire(string id) : base(id)
        {
        }


        /// <summary>
        /// This fails with HpdApiNotInitializedException when the API is not initialized, with
        /// ObjectInvalidException when no fan-in wire has _ID, and with OccurrenceDeletedException
        /// when the parent organizer no longer registers the occurrence.
        /// </summary>
        internal OccNFanInWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The 'as' cast makes an ID that belongs to a different occurrence type look the same
            // as a missing one.
            OccNFanInWire hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNFanInWire;
            if (hpdObject == null) { throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist."); }
            BaseOccurrence hpdOccurence = hpdObject;
            // Static nails skip the registration check; any other unregistered occurrence is
            // treated as deleted.
            if (hpdObject != null && !hpdOccurence.ParentOrganizer.IsOccRegistered(hpdOccurence) && !(hpdOccurence is OccBaseNailStatic)) { throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid."); }
            return hpdObject;
        }

        /// <summary>
        /// This refreshes _ID from the core wire after a successful access, so later lookups follow
        /// the wire's current ID; a null argument changes nothing.
        /// </summary>
        internal void HpdAccessEnd(OccNFanInWire hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
