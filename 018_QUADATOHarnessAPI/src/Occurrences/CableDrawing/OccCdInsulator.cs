/*
 * Exposes a cable-drawing insulator occurrence to API callers as property wrappers, holding only
 * the occurrence's ID. Every accessor resolves the live project object through HpdAccessBegin,
 * reads or writes one of its members, then calls HpdAccessEnd, which copies the object's ID back
 * into _ID. Most setters capture the old value, write the new one by reflection and pass both to
 * InvokePropertyStorageCommand. The user-defined property setter instead replaces the whole
 * property list and raises a grid update event. Caught exceptions are passed to ExceptionResolver
 * and rethrown, and hatch, overridden direction and control points are delegated to extension
 * helpers.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.Appearance;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using QuadatoColor = System.Drawing.Color;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// The handle keeps no copy of occurrence data, so each get or set looks the object up again
    /// and sees its current state; the handle fails on access once the occurrence is gone or
    /// unregistered.
    /// </summary>
    public class OccCdInsulator : BaseCdDrawableOccurrence, I2DStyleableOccurrence, ICdOverriddenDirection
    {
        /// <inheritdoc />
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This empty list is only the starting value; on any failure the catch rethrows,
                // so callers never receive it.
                var toReturn = new BindingList<UserDefinedProperty>();

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // A new list is built on every get, pairing each stored property's name with
                    // an API wrapper created from it, so editing the returned list does not touch
                    // the stored properties except through the ListChanged handler attached below.
                    toReturn = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p =>
                    {
                        return new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p));
                    }).ToList());

                    // With change events on, adding, removing or replacing items raises
                    // ListChanged, which routes the edit to ChangeUserDefinedProperties.
                    toReturn.RaiseListChangedEvents = true;
                    toReturn.ListChanged += ChangeUserDefinedProperties;


                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return toReturn;
            }
            set
            {
                try
                {
                    // An entry counts as a duplicate when another entry has the same name and the
                    // same runtime wrapper type; for example two "Len" text properties throw,
                    // while a "Len" text property and a "Len" length property are accepted. The
                    // check runs before the occurrence is resolved, so a rejected list leaves it
                    // untouched.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The new list replaces the whole existing set, so properties absent from
                    // value are dropped and an empty value clears them all.
                    var newPropertyList = new PropertyList();
                    newPropertyList.AddRange(value.Select(p =>
                    {
                        return p.CreateHpDUserDefinedProperty();
                    }).ToList());

                    
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOccurrence = hpdObject;
                    baseOccurrence.Properties = newPropertyList;
                    // Raises PropGrid_Update with the parent organizer and the name
                    // "Properties", so listeners refresh after the replacement. Unlike the other
                    // setters, this change goes through no property storage command.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
                        baseOccurrence?.ParentOrganizer, "Properties");

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty toReturn;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    toReturn = new BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {                    
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return toReturn;
            }
           
            set
            {
                try
                {
                    // A null wrapper is rejected before the occurrence is resolved, so nothing is
                    // read or written.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value must be read before the reflective write below, because
                    // InvokePropertyStorageCommand receives both the old and the new value.
                    bool preValue = hpdObject.Selectable;
                    bool newValue = value.Value;

                    // The member is found by its name string, so the string must match the member
                    // on the project object exactly; a mismatch leaves propInfo null and the call
                    // after it fails.
                    var propInfo = hpdObject.GetType().GetProperty("Selectable");
                    propInfo.SetValue(hpdObject, newValue);

                    // The display name passed on is the member name only when that member carries
                    // an EditorAttribute, inherited ones included; without it an empty string is
                    // passed.
                    var attrbs = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string displayName = propInfo.Name;
                    if (attrbs == null || attrbs.Length == 0)
                    {
                        displayName = string.Empty;
                    }

                    // Hands the member name, old value, new value and display name to
                    // InvokePropertyStorageCommand after the value has already been written by
                    // reflection.
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, preValue, newValue, displayName);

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
                BooleanProperty toReturn;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    toReturn = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return toReturn;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name AvoidDisplayConfiguration maps onto the project member
                    // AvoidApplyDisplayConfiguration, and the reflection lookup below uses the
                    // project name.
                    bool preValue = hpdObject.AvoidApplyDisplayConfiguration;
                    bool newValue = value.Value;

                    var propInfo = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    propInfo.SetValue(hpdObject, newValue);

                    var attrbs = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string displayName = propInfo.Name;
                    if (attrbs == null || attrbs.Length == 0)
                    {
                        displayName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, preValue, newValue, displayName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public ColorProperty Color
        {
            get
            {
                ColorProperty toReturn;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API colour reads the occurrence's ColorMajor member.
                    toReturn = new ColorProperty(hpdObject.ColorMajor);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return toReturn;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    FlexColor preValue = hpdObject.ColorMajor;
                    // The wrapper's value is cast to System.Drawing.Color and wrapped in a new
                    // FlexColor, the type the ColorMajor member holds.
                    FlexColor newValue = new FlexColor((QuadatoColor)value.Value);

                    var propInfo = hpdObject.GetType().GetProperty("ColorMajor");
                    propInfo.SetValue(hpdObject, newValue);

                    var attrbs = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string displayName = propInfo.Name;
                    if (attrbs == null || attrbs.Length == 0)
                    {
                        displayName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, preValue, newValue, displayName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public LengthProperty Length
        {
            get
            {
                LengthProperty toReturn;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Length is read-only here and wraps the occurrence's Length_VH value holder.
                    toReturn = new LengthProperty(hpdObject.Length_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return toReturn;
            }
        }

        /// <inheritdoc />
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty toReturn;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read-only, wrapping the occurrence's OutsideDiameter_VH value holder.
                    toReturn = new LengthProperty(hpdObject.OutsideDiameter_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return toReturn;
            }
        }

        public HatchInfo Hatch
        {
            get
            {
                // Hatch reading and writing is delegated to OccCdExtensions with this handle, so
                // no lookup or exception handling happens in this class.
                return OccCdExtensions.GetHatch(this);
            }

            set
            {
                OccCdExtensions.SetHatch(this, value);
            }
        }

        public TextProperty ElectricalClass
        {
            get
            {
                TextProperty toReturn;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read-only, returning the occurrence's ElClass text wrapped in a
                    // TextProperty.
                    toReturn = new TextProperty(hpdObject.ElClass);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return toReturn;
            }
        }

        /// <inheritdoc />
        public ApiBendEdgeDirection OverriddenDirection
        {
            get
            {
                // Delegated to ControlPath2DExtension, which receives this handle rather than the
                // resolved occurrence.
                return ControlPath2DExtension.GetOverriddenDirection(this);
            }

            set
            {
                ControlPath2DExtension.SetOverriddenDirection(this, value);
            }
        }

        public TextProperty MaterialCode
        {
            get
            {
                TextProperty toReturn;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read-only, returning the occurrence's MaterialCode text wrapped in a
                    // TextProperty.
                    toReturn = new TextProperty(hpdObject.MaterialCode);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return toReturn;
            }
        }

        /// <summary>
        /// Only the ID is stored; whether an occurrence with it exists is not checked until the
        /// first property access.
        /// </summary>
        internal OccCdInsulator(string id) : base(id)
        {


        }

        internal OccCInsulator HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checks run in a fixed order: API state first, then existence of the ID, then
            // registration in the parent organizer, so each failure raises its own exception type.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }            

            // The lookup searches all BaseOccurrence instances by ID and then casts; an ID that
            // belongs to another occurrence type yields null and is reported like a missing ID.
            var hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCInsulator;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An occurrence that still exists but is no longer registered with its parent
            // organizer counts as deleted, except for OccBaseNailStatic objects, which pass
            // without the registration check.
            if (hpdObject != null && !hpdObject.ParentOrganizer.IsOccRegistered(hpdObject)
                && !(hpdObject is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }


            return hpdObject;
        }

        internal void HpdAccessEnd(OccCInsulator hpdObject)
        {
            // Copies the object's current ID into _ID so later accesses look it up under that ID;
            // a null object leaves _ID unchanged.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

        /// <inheritdoc/>
        public ApiLinePattern LinePattern
        {
            get
            {
                ApiLinePattern result;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // LinePattern exists only when the occurrence's ShowProperty reports it for
                    // this object; otherwise reading it throws PropertyDoesNotExistException.
                    if (!hpdObject.ShowProperty("LinePattern"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // The project LPattern value is cast to ApiLinePattern by its numeric value,
                    // so the two enums' members must line up value for value.
                    result = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdObject.LinePattern;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Unlike the properties above, the resolver also receives the three API
                    // exception types that the body can throw itself.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex,
                        typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException),
                        typeof(PropertyDoesNotExistException));
                }

                return result;
            }

            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The same ShowProperty gate as the getter, so a hidden line pattern can be
                    // neither read nor written.
                    if (!hpdObject.ShowProperty("LinePattern"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    LPattern preValue = hpdObject.LinePattern;
                    // The API enum is cast back to LPattern by numeric value, the reverse of the
                    // getter's mapping.
                    LPattern newValue = (QUADATO.Harness.MathLib.Styling.LPattern)value;

                    var propInfo = hpdObject.GetType().GetProperty("LinePattern");
                    propInfo.SetValue(hpdObject, newValue);

                    // Here null is passed as the display name instead of a name derived from an
                    // EditorAttribute lookup.
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, preValue, newValue, null);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex,
                        typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException),
                        typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <inheritdoc/>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty result;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Line thickness is gated by ShowProperty on the project member name
                    // "LineW_VH", the same name the reflection lookup in the setter uses.
                    if (!hpdObject.ShowProperty("LineW_VH"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    result = new LengthProperty(hpdObject.LineW_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex,
                        typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException),
                        typeof(PropertyDoesNotExistException));
                }

                return result;
            }

            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("LineW_VH"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    ValueHolder preValue = hpdObject.LineW_VH;
                    // The new value holder comes from the wrapper's GetValueHolder, and the old
                    // holder is kept so InvokePropertyStorageCommand receives both.
                    ValueHolder newValue = value.GetValueHolder();

                    var propInfo = hpdObject.GetType().GetProperty("LineW_VH");
                    propInfo.SetValue(hpdObject, newValue);

                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, preValue, newValue, null);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex,
                        typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException),
                        typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <inheritdoc />
        public IReadOnlyList<ICdControlPoint> GetControlPoints()
        {
            // Control points come from ControlPath2DExtension as a read-only list, given this
            // handle rather than the resolved occurrence.
            return ControlPath2DExtension.GetControlPointsCd(this);
        }
    }
}
