/*
 * Exposes a cable-drawing outer dimension to API callers by reading and writing the state of an
 * underlying OccCOuterDimension object, looked up by the wrapper's stored ID. Every property
 * accessor follows the same sequence: HpdAccessBegin resolves and checks the object, the value is
 * read or written and converted between API and core types, and HpdAccessEnd copies the object's
 * current ID back into the wrapper. Setters pass the old and new values to
 * InvokePropertyStorageCommand. The user-property setter instead raises a property-grid update
 * event. Any exception thrown inside a try block is passed through
 * ExceptionResolver.ResolveAllExceptions, and the result is rethrown.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;

    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Common.Enums;
    using static QUADATO.Harness.API.Common.Validations;
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.Internal;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Core.Events;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Core.Props.Collections;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.MathLib.Utils.Dimensions;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.API.Common;

    /// <summary>
    /// API wrapper for a Cable-drawing occurrence of own-made dimension.
    /// </summary>
    public class OccCdOuterDimension : BaseCdDimension
    {
        /// <summary>
        /// Internal, so instances are created inside the API. The id is the only state the wrapper
        /// keeps; every property resolves the core object from it again on each access.
        /// </summary>
        internal OccCdOuterDimension(string id)
            : base(id)
        {
        }

        #region API properties
        /// <summary>
        /// Gets or sets the orientation of this dimension.
        /// </summary>
        public override ApiDimensionOrientation Orientation
        {
            get
            {
                // If any step throws, HpdAccessEnd is skipped, so _ID keeps its previous value.
                // The same holds for every accessor below.
                try
                {
                    var r = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var val = r.Orientation;

                    this.HpdAccessEnd(r);
                    
                    // The two enum types are converted by a direct cast, which maps members by
                    // their underlying numeric value, not by name.
                    return (QUADATO.Harness.API.Common.Enums.ApiDimensionOrientation)val;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }

            set
            {
                try
                {
                    var r = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldVal = r.Orientation;
                    // The cast to the core enum is not range-checked here. An API value with no
                    // matching DimOrientation member is stored as that raw number.
                    DimOrientation newVal = (QUADATO.Harness.MathLib.Utils.Dimensions.DimOrientation)value;

                    r.Orientation = newVal;

                    // The old value is read before the assignment so both values can be passed on.
                    // The last argument is null here, whereas the reflection-based setters below
                    // pass a property name or an empty string.
                    this.InvokePropertyStorageCommand(
                        r,
                        "Orientation",
                        oldVal,
                        newVal,
                        null);

                    this.HpdAccessEnd(r);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of line.
        /// </summary>
        public override ApiLinePattern LinePattern
        {
            get
            {
                try
                {
                    var r = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var val = r.Pattern;

                    this.HpdAccessEnd(r);

                    return (QUADATO.Harness.API.Common.Enums.ApiLinePattern)val;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
            
            set
            {
                try
                {
                    var r = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldVal = r.Pattern;
                    // The same numeric enum cast is used as for Orientation, here from
                    // ApiLinePattern to LPattern.
                    LPattern newVal = (QUADATO.Harness.MathLib.Styling.LPattern)value;

                    r.Pattern = newVal;

                    // The name passed is the core property name "Pattern", not the API property
                    // name LinePattern.
                    this.InvokePropertyStorageCommand(r, "Pattern", oldVal, newVal, null);

                    this.HpdAccessEnd(r);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>
        /// Gets or sets the thickness of the line.
        /// </summary>
        public override LengthProperty LineThickness
        {
            get
            {
                try
                {
                    var r = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // A new LengthProperty is built around the stored value holder on each get, so
                    // callers receive a fresh wrapper every time.
                    var val = new LengthProperty(r.Width_VH);

                    this.HpdAccessEnd(r);

                    return val;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
            
            set
            {
                // The null check runs outside the try block. An exception from it therefore
                // reaches the caller without going through ExceptionResolver, unlike the checks in
                // Selectable and AvoidDisplayConfiguration.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                try
                {
                    var r = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldVal = r.Width_VH;
                    // The API LengthProperty is unwrapped to its value holder, which is what the
                    // core Width_VH property stores.
                    var newVal = value.GetValueHolder();

                    r.Width_VH = newVal;

                    this.InvokePropertyStorageCommand(r, "Width_VH", oldVal, newVal, null);

                    this.HpdAccessEnd(r);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public override ColorProperty Color
        {
            get
            {
                try
                {
                    var r = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var val = new ColorProperty(r.Color);

                    this.HpdAccessEnd(r);

                    return val;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
            
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                try
                {
                    var r = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldVal = r.Color;
                    // The property's Value is cast to System.Drawing.Color and wrapped in a new
                    // FlexColor before it is stored.
                    var newVal = new FlexColor((System.Drawing.Color)value.Value);

                    r.Color = newVal;

                    this.InvokePropertyStorageCommand(r, "Color", oldVal, newVal, null);

                    this.HpdAccessEnd(r);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>
        /// Gets control points.
        /// </summary>
        public IEnumerable<ICdControlPoint> ControlPoints
        {
            get
            {
                // A new list is built on every get, so changes to it do not affect the dimension.
                var cPoints = new List<ICdControlPoint>();

                try
                {
                    var r = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The list always has two entries, in the order Point1 then Point2. Because of
                    // the as cast, an entry is null when the factory returns an object that is not
                    // an ICdControlPoint.
                    cPoints.Add(this._occFactory.GetApiOccurrence(r.Point1) as ICdControlPoint);
                    cPoints.Add(this._occFactory.GetApiOccurrence(r.Point2) as ICdControlPoint);

                    this.HpdAccessEnd(r);
                    return cPoints;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>
        /// Gets or sets list of defined user properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This empty list is replaced inside the try block. If the try block throws, the
                // exception is rethrown, so the empty list is never returned.
                var retVal = new BindingList<UserDefinedProperty>();

                try
                {
                    var r = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each stored property is converted to an API property by ApiObjectFactory and
                    // paired with its stored name. The list is a new copy on every get.
                    retVal = new BindingList<UserDefinedProperty>(r.Properties.Select(p =>
                                                                                      new UserDefinedProperty(
                                                                                          p.PropertyName,
                                                                                          ApiObjectFactory
                                                                                              .CreateApiProperty(p))).ToList());
                    retVal.RaiseListChangedEvents = true;
                    // The handler is subscribed on each returned list, so edits made through that
                    // list reach ChangeUserDefinedProperties. A list obtained from a different get
                    // call is a separate object.
                    retVal.ListChanged += this.ChangeUserDefinedProperties;

                    this.HpdAccessEnd(r);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }

                return retVal;
            }

            set
            {
                try
                {
                    // Entries count as duplicates when they share both Name and the runtime type
                    // of Property. Two entries named "A" whose properties are both LengthProperty
                    // make the count 2 and throw. An entry "A" holding a LengthProperty next to an
                    // "A" holding a BooleanProperty passes the check.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        // The duplicate check runs before HpdAccessBegin, so a rejected list
                        // leaves the stored properties unchanged.
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.", null);
                    }

                    var r = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var userListA = new PropertyList();
                    // The whole stored list is replaced by core versions of the supplied entries.
                    // Entries that are not supplied are dropped, and an empty input clears all
                    // properties.
                    userListA.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    r.Properties = userListA;

                    // This setter calls no InvokePropertyStorageCommand. It raises PropGrid_Update
                    // with the parent organizer and the name "Properties".
                    Singleton<EventProvider>.Instance.Invoke(
                        NamedEvents.PropGrid_Update,
                        null,
                        new object[] { r.ParentOrganizer, "Properties" });

                    this.HpdAccessEnd(r);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selection possibility.
        /// </summary>
        public override BooleanProperty Selectable
        {
            get
            {
                try
                {
                    var dataHolder = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var val = new BooleanProperty(dataHolder.Selectable);

                    this.HpdAccessEnd(dataHolder);

                    return val;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
            
            set
            {
                try
                {
                    // Here the null check is inside the try block, so its exception goes through
                    // ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var dataHolder = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // fill data for History stack
                    var typeA = dataHolder.GetType();
                    var oldVal = dataHolder.Selectable;
                    // The cast to bool throws if Value does not hold a boolean, and that exception
                    // is resolved by the catch block.
                    var boolNewVal = (bool)value.Value;

                    // set data
                    var propA = typeA.GetProperty("Selectable");
                    // The property is looked up on the runtime type of the data holder and set
                    // through reflection. The plain getter reads the same Selectable member
                    // directly.
                    propA.SetValue(dataHolder, boolNewVal);

                    // add record into to History stack
                    var atb = propA.GetCustomAttributes(typeof(EditorAttribute), true);
                    var strPropName = propA.Name;
                    if ((atb == null) || (atb.Length == 0))
                    {
                        // there is prepared some commands step!!! Skip History!!!
                        strPropName = string.Empty;
                    }

                    // The second argument is always the real property name; only the last argument
                    // changes with the attribute check.
                    this.InvokePropertyStorageCommand(dataHolder, propA.Name, oldVal, boolNewVal, strPropName);

                    this.HpdAccessEnd(dataHolder);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display configuration possibility.
        /// </summary>
        public override BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                try
                {
                    var r = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name AvoidDisplayConfiguration maps to the core property
                    // AvoidApplyDisplayConfiguration.
                    var val = new BooleanProperty(r.AvoidApplyDisplayConfiguration);

                    this.HpdAccessEnd(r);
                    return val;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var r = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // fill data for History stack
                    var typeA = r.GetType();
                    var oldVal = r.AvoidApplyDisplayConfiguration;
                    var boolNewVal = (bool)value.Value;

                    // set data
                    var propA = typeA.GetProperty("AvoidApplyDisplayConfiguration");
                    propA.SetValue(r, boolNewVal);

                    // add record into to History stack
                    var atb = propA.GetCustomAttributes(typeof(EditorAttribute), true);
                    var strPropName = propA.Name;
                    // This works the same way as in Selectable: with no EditorAttribute, an empty
                    // string is passed instead of the property name.
                    if ((atb == null) || (atb.Length == 0))
                    {
                        // there is prepared some commands step!!! Skip History!!!
                        strPropName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(r, propA.Name, oldVal, boolNewVal, strPropName);

                    this.HpdAccessEnd(r);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        #endregion

        #region HPD access methods
        /// <summary>
        /// This is the entry check used by every accessor. It requires an initialized API, an
        /// existing object with the stored ID, and registration of that object in its parent
        /// organizer. It returns the core object for direct reading and writing.
        /// </summary>
        internal OccCOuterDimension HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }

            // FindInstance is a lookup by ID. The as cast makes an object of another type behave
            // the same as a missing one and leads to ObjectInvalidException.
            var hpdObject = OccCOuterDimension.FindInstance(this._ID) as OccCOuterDimension;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.", null);
            }

            BaseOccurrence baseObject = hpdObject;
            // Objects of type OccBaseNailStatic are exempt from the registration check. Any other
            // object that its ParentOrganizer no longer registers is reported as deleted.
            if (((hpdObject != null) && (!baseObject.ParentOrganizer.IsOccRegistered(baseObject))) && (!(baseObject is OccBaseNailStatic)))
            {
                throw new OccurrenceDeletedException(
                    "Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.", null);
            }

            return hpdObject;
        }

        /// <summary>
        /// This is called after a successful access to refresh the wrapper's ID from the core
        /// object. A null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccCOuterDimension hpdObject)
        {
            if (hpdObject != null)
            {
                // Copying the ID keeps the wrapper in step if the core object's ID has changed, so
                // the next HpdAccessBegin finds it by its current ID.
                this._ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
