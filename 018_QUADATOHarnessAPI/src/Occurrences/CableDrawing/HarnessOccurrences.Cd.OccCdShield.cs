/*
 * Exposes a cable-drawing shield occurrence to API callers by wrapping a native OccCShield model
 * object that is looked up again from the string ID on every access. Each accessor follows one
 * cycle: HpdAccessBegin checks the API state and finds and validates the native object, the
 * accessor reads or writes one native member, then HpdAccessEnd copies the native ID back into
 * _ID. The scalar setters capture the old value, write the new one through reflection and hand
 * both to InvokePropertyStorageCommand. Any exception raised along the way is rethrown through
 * ExceptionResolver. Hatch and control points are handed off to helper methods rather than read
 * here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.Appearance;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

using MODEL = QUADATO.Harness.ProjectCore.Occurrences;
using CORE = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using DIRECT = QUADATO.Harness.API.Occurrences;
using OccCableDrawing = QUADATO.Harness.API.Occurrences.CableDrawing;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Represents a shield occurrence.
    /// </summary>
    public class OccCdShield : BaseCdDrawableOccurrence, I2DStyleableOccurrence, ICdControlPath, IOcc2DControlPath
    {
        #region Properties

        #region Document properties

        /// <summary>
        /// Gets or sets a collection of user-defined properties.
        /// </summary>
        /// <exception cref="DuplicateUserDefinedPropertyException">Property with this name and type already exists.</exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> result = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each native property becomes a UserDefinedProperty built from its
                    // PropertyName and an API wrapper from ApiObjectFactory. The caller receives a
                    // newly built BindingList, so assigning a different list to this property is a
                    // separate path from editing the returned one.
                    result = new BindingList<UserDefinedProperty>(hpdObj.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    result.RaiseListChangedEvents = true;
                    // Changes made to the returned list raise ListChanged and reach
                    // ChangeUserDefinedProperties. Every get builds a new list with its own
                    // subscription, so only edits on that instance are seen.
                    result.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    // Errors are not rethrown as they are. The exception returned by
                    // ResolveAllExceptions is thrown, so callers see whatever the resolver maps
                    // the original to. Every accessor in this class ends this way.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    // Two entries clash only when both Name and the runtime type of Property
                    // match. Example: two "Weight" entries both holding TextProperty give a count
                    // of 2 and are rejected. "Weight" as TextProperty beside "Weight" as
                    // LengthProperty gives 1 each and is accepted. The check runs before the
                    // native object is fetched, so a rejected list leaves the model untouched.
                    if (value.ToList().Exists(p => value.Count(r => (r.Name == p.Name) && (r.Property.GetType() == p.Property.GetType())) > 1))
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The new list replaces the native Properties wholesale. Entries missing from
                    // value are dropped rather than merged, and passing an empty list clears all
                    // user-defined properties.
                    var newProprties = new PropertyList();
                    newProprties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    hpdObj.Properties = newProprties;

                    // Unlike the scalar setters, this path does not call
                    // InvokePropertyStorageCommand. It raises PropGrid_Update for the native
                    // object's ParentOrganizer with the name "Properties" so the property grid
                    // refreshes.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObj?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region Common properties

        /// <summary>
        /// Gets or sets a value indicating whether the occurrence is selectable.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The native bool is wrapped in a new BooleanProperty. Setting the Value of
                    // this wrapper is not a write, because writes happen only through the property
                    // setter.
                    result = new BooleanProperty(hpdObj.Selectable);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    // A null argument is rejected before the native object is touched. Otherwise
                    // the model could be left half-changed.
                    Validations.ValidateNonNullArguments(() => value);

                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value must be read before the reflective write on the next lines.
                    // InvokePropertyStorageCommand needs both values.
                    var oldValue = hpdObj.Selectable;
                    // The unboxing cast throws if the wrapped value is not a bool. That exception
                    // is caught and resolved below like any other.
                    var newValue = (bool)value.Value;

                    // The write goes through a PropertyInfo so the same object also supplies the
                    // property name and its attributes for the storage command.
                    var propertyInfo = hpdObj.GetType().GetProperty(nameof(hpdObj.Selectable));
                    propertyInfo.SetValue(hpdObj, newValue);
                    // The inherit flag true also finds an EditorAttribute declared on a base
                    // definition of the property.
                    var editors = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string val = propertyInfo.Name;
                    // The last argument is the property name only when an EditorAttribute is
                    // present. Example: with no editor attribute, val becomes the empty string and
                    // the command gets ("Selectable", old, new, ""). With one, it gets
                    // "Selectable" twice.
                    if (editors == null || editors.Length == 0)
                    {
                        val = string.Empty;
                    }
                    // The native value has already been assigned at this point. The command
                    // receives the native object, the name and both values, and is called before
                    // HpdAccessEnd.
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldValue, newValue, val);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to display the configuration.
        /// </summary>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // This API property is backed by the native member
                    // AvoidApplyDisplayConfiguration, whose name differs from the API name.
                    result = new BooleanProperty(hpdObj.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);

                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.AvoidApplyDisplayConfiguration;
                    var newValue = (bool)value.Value;

                    // The reflective name is the native one, so the storage command and the editor
                    // check see "AvoidApplyDisplayConfiguration", not the API property name.
                    var propertyInfo = hpdObj.GetType().GetProperty(nameof(hpdObj.AvoidApplyDisplayConfiguration));
                    propertyInfo.SetValue(hpdObj, newValue);
                    var editors = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string val = propertyInfo.Name;
                    if (editors == null || editors.Length == 0)
                    {
                        val = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldValue, newValue, val);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region Specific properties

        /// <summary>
        /// Gets or sets the path color.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty result;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The path color is read from the native ColorMajor member.
                    result = new ColorProperty(hpdObj.ColorMajor);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);

                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.ColorMajor;
                    // The API value is cast to System.Drawing.Color and converted into the native
                    // FlexColor. A wrapped value of another type throws at the cast.
                    var newValue = new FlexColor((System.Drawing.Color)value.Value);

                    var propertyInfo = hpdObj.GetType().GetProperty(nameof(hpdObj.ColorMajor));
                    propertyInfo.SetValue(hpdObj, newValue);
                    var editors = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string val = propertyInfo.Name;
                    if (editors == null || editors.Length == 0)
                    {
                        val = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldValue, newValue, val);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the path length.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty result;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // This property is read-only and is built from the native Length_VH value
                    // holder.
                    result = new LengthProperty(hpdObj.Length_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets the path diameter including any insulation, jackets,
        /// or coatings.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty result;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // This property is read-only and is built from the native OutsideDiameter_VH
                    // value holder.
                    result = new LengthProperty(hpdObj.OutsideDiameter_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets or sets hatch settings.
        /// </summary>
        public HatchInfo Hatch
        {
            // Both directions go to GetHatch and SetHatch on this instance. Neither path calls
            // HpdAccessBegin in this property itself.
            get => this.GetHatch();
            set => this.SetHatch(value);
        }

        /// <summary>
        /// Gets the electric potential class of the path.
        /// </summary>
        public TextProperty ElectricalClass
        {
            get
            {
                TextProperty result;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The electrical class is the native ElClass text wrapped as read-only.
                    result = new TextProperty(hpdObj.ElClass);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets the path cross-section.
        /// </summary>
        public AreaProperty CrossSection
        {
            get
            {
                AreaProperty result;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The cross-section comes from the native CoreSize_VH value holder.
                    result = new AreaProperty(hpdObj.CoreSize_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets the material code.
        /// </summary>
        public TextProperty MaterialCode
        {
            get
            {
                TextProperty result;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The material code is read-only here and is taken directly from the native
                    // MaterialCode.
                    result = new TextProperty(hpdObj.MaterialCode);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="OccCdShield"/> class.
        /// </summary>
        /// <param name="id">Occurrence GUID. An empty GUID will create a new one.</param>
        internal OccCdShield(string id) : base(id)
        {
        }
        #endregion

        #region HPD Access
        /// <summary>
        /// Gets the hpd object from its GUID _ID. Will fail and throw proper
        /// exception if the object does not exist or is invalid. Call HpdAccessEnd()
        /// at the end of your API method to store back the hpd object GUID into the
        /// API object GUID.
        /// </summary>
        /// <returns>Native, hpd object corresponding to the API object instance.</returns>
        /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="ObjectInvalidException">Occurrence with this ID ({0}) does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence ({0}) is deleted from this document. It is no more valid.</exception>
        internal MODEL.CableDrawing.OccCShield HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked first, so no lookup runs while the API is not initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            // If the ID resolves to an object of another type, the as-cast yields null. That case
            // gets the same ObjectInvalidException as an ID that was not found.
            var hpdObject = MODEL.CableDrawing.OccCShield.FindInstance(_ID) as MODEL.CableDrawing.OccCShield;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            MODEL.BaseOccurrence hpdBaseOccurrence = hpdObject;

            // An object that still exists but is no longer registered with its ParentOrganizer
            // counts as deleted. OccBaseNailStatic instances are exempt from this check.
            if (hpdObject != null && !hpdBaseOccurrence.ParentOrganizer.IsOccRegistered(hpdBaseOccurrence) && !(hpdBaseOccurrence is MODEL.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }
        /// <summary>
        /// Stores back the native, hpd object GUID into the API object GUID.
        /// </summary>
        /// <param name="hpdObject">The native, hpd object to store the GUID.</param>
        internal void HpdAccessEnd(MODEL.CableDrawing.OccCShield hpdObject)
        {
            // The native ID is written back into _ID so the next HpdAccessBegin looks up the same
            // native object. A null argument leaves _ID unchanged.
            if (hpdObject != null) _ID = hpdObject.ID;
        }
        #endregion

        #region Line properties
        /// <summary>
        /// Gets or sets the line pattern.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get
            {
                ApiLinePattern result;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The native object decides whether LinePattern applies to it. When
                    // ShowProperty returns false, the getter throws PropertyDoesNotExistException
                    // instead of returning a value.
                    if (!hpdObj.ShowProperty(nameof(hpdObj.LinePattern))) { throw new PropertyDoesNotExistException("Property does not exist for this occurrence."); }
                    // The native LPattern is converted by plain enum cast, which keeps the numeric
                    // value without checking it. The two enums must therefore keep matching member
                    // values.
                    result = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdObj.LinePattern;
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    // Unlike the accessors above, these pass three exception types along with the
                    // exception to ResolveAllExceptions.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException), typeof(PropertyDoesNotExistException));
                }
                return result;
            }
            set
            {
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The same ShowProperty gate applies to writes, so a hidden line pattern can
                    // be neither read nor set.
                    if (!hpdObj.ShowProperty(nameof(hpdObj.LinePattern))) { throw new PropertyDoesNotExistException("Property does not exist for this occurrence."); }
                    var oldValue = hpdObj.LinePattern;
                    // The API enum is cast numerically to LPattern, the reverse of the conversion
                    // in the getter.
                    LPattern newValue = (QUADATO.Harness.MathLib.Styling.LPattern)value;

                    var propertyInfo = hpdObj.GetType().GetProperty(nameof(hpdObj.LinePattern));
                    propertyInfo.SetValue(hpdObj, newValue);

                    // This call uses the four-argument form, so no editor-attribute lookup is made
                    // for line properties.
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException), typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Gets or sets the line thickness.
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty result;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Line thickness is gated on the native LineW_VH member, not on a member named
                    // after the API property.
                    if (!hpdObj.ShowProperty(nameof(hpdObj.LineW_VH))) { throw new PropertyDoesNotExistException("Property does not exist for this occurrence."); }
                    result = new LengthProperty(hpdObj.LineW_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException), typeof(PropertyDoesNotExistException));
                }
                return result;
            }
            set
            {
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    if (!hpdObj.ShowProperty(nameof(hpdObj.LineW_VH))) { throw new PropertyDoesNotExistException("Property does not exist for this occurrence."); }
                    var oldValue = hpdObj.LineW_VH;
                    // The API length is turned into a native value holder before the old and new
                    // values are handed to the storage command.
                    var newValue = value.GetValueHolder();

                    var propertyInfo = hpdObj.GetType().GetProperty(nameof(hpdObj.LineW_VH));
                    propertyInfo.SetValue(hpdObj, newValue);

                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException), typeof(PropertyDoesNotExistException));
                }
            }
        }
        #endregion

        #region Control path
        /// <summary>
        /// Gets all control points for this path.
        /// </summary>
        /// <returns>List of control points for this path.</returns>
        /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="ObjectInvalidException">Occurrence with this ID ({0}) does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence ({0}) is deleted from this document. It is no more valid.</exception>
        /// <exception cref="InvalidOperationException">Projection to 2D required.</exception>
        public IReadOnlyList<ICdControlPoint> GetControlPoints()
        {
            // Control points are produced by GetControlPointsCd from this occurrence. Per the
            // documented exceptions, the call throws InvalidOperationException when projection to
            // 2D is required.
            return Common.ControlPath2DExtension.GetControlPointsCd(this);
        }
        #endregion

        #endregion
    }
}
