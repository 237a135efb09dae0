/*
 * Exposes a nailboard ribbon cable occurrence through the API by looking up the underlying flat
 * cable object from the stored `_ID` each time a member is used. Every getter follows the same
 * path: it calls HpdAccessBegin to check the API state and find the object, reads one field, wraps
 * it in an API property type, then calls HpdAccessEnd to copy the object's current ID back into
 * `_ID`. Setters take old and new values from the object, write the new value by reflection, then
 * pass both to InvokePropertyStorageCommand. Any exception on these paths is rethrown through
 * ExceptionResolver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.DataStructures.Appearance;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using HpdObject = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNFlatCable;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    #region Class OccNbRibbonCable
    /// <summary>
    /// An occurrence of nailboard ribbon cable.
    /// </summary>
    public class OccNbRibbonCable : BaseNbDrawableOccurrence, I2DStyleableOccurrence, IReadOnlyElectricalOptionsMember, INbControlPath
    {
        #region Properties 

        /// <summary>
        /// List of user-defined properties.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">API is not Initialized.</exception>
        /// <exception cref="ObjectInvalidException">Object is invalid.</exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Returns a fresh BindingList snapshot of the object's properties on each call, so
            // changes made inside the object later do not show up in a list already returned.
            get
            {
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();

                // If this block fails, the exception is rethrown, so the empty list created above
                // is never returned to the caller.
                try
                {
                    HpdObject obj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each stored property becomes a UserDefinedProperty that keeps the stored
                    // name, with its value converted by ApiObjectFactory.
                    userDefinedProperties = new BindingList<UserDefinedProperty>(
                        obj.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    // This makes edits to the returned list (adds, removes, item changes) raise
                    // ListChanged, which ChangeUserDefinedProperties then receives.
                    userDefinedProperties.RaiseListChangedEvents = true;
                    // The handler is attached only after the list is filled, so filling the list
                    // does not raise any change events.
                    userDefinedProperties.ListChanged += ChangeUserDefinedProperties;
                    // This is reached only on success; when an exception is thrown, `_ID` is not
                    // refreshed.
                    this.HpdAccessEnd(obj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // Rejects a value in which two entries share both a name and a runtime
                    // property type. For example, two "Color" entries that are both TextProperty
                    // give a count of 2 and throw, while "Color" as TextProperty plus "Color" as
                    // BooleanProperty is accepted. The check runs before the object is accessed,
                    // so a rejected list leaves the object unchanged.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    HpdObject obj = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The new list replaces the whole stored property set rather than merging into
                    // it, so any entry missing from `value` is dropped.
                    PropertyList props = new PropertyList();
                    props.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    obj.Properties = props;

                    // Tells listeners on the PropGrid_Update event that the Properties member of
                    // this object's parent organizer changed, after the new list has been
                    // assigned.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { obj?.ParentOrganizer, nameof(obj.Properties) });
                    this.HpdAccessEnd(obj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Supplier name of product used with nailboard stack.
        /// </summary>
        public LibraryPartNumber Supplier => this.GetSupplier();

        /// <summary>
        /// Manufacturer name of product used with nailboard stack.
        /// </summary>
        public LibraryPartNumber Manufacturer => this.GetManufacturer();

        ///<summary>
        /// Selectable.
        /// </summary>
        /// <value> Indicates whether occurrence can be selected. </value>
        /// <example>
        /// <code source = "../examples/API/Occurrences/Nailboard/OccNbRibbonCable/01_SelectableProperty.cs"/>
        /// </example>
        public BooleanProperty Selectable
        {
            // Reads the current flag and wraps it in a new BooleanProperty, so changing the
            // returned object does not write back to the occurrence.
            get
            {
                BooleanProperty selectable;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    selectable = new BooleanProperty(hpdObj.Selectable);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return selectable;
            }
            set
            {
                try
                {
                    // Checks for a null value before the object is accessed, so a null never
                    // reaches the reflection write below.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the write, because
                    // InvokePropertyStorageCommand needs both values.
                    Boolean oldValue = hpdObj.Selectable;
                    Boolean newValue = value.Value;

                    // The property is set by reflection on the runtime type, and the same
                    // PropertyInfo supplies the name and attributes used below.
                    PropertyInfo property = hpdObj.GetType().GetProperty("Selectable");
                    property.SetValue(hpdObj, newValue);
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);

                    // The editor argument is the property name only when the property carries an
                    // EditorAttribute; otherwise it is an empty string. LineThickness, Color and
                    // AvoidDisplayConfiguration build it the same way.
                    string editor = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        editor = string.Empty;
                    }

                    // Runs after the value has already been written, passing the name, old value,
                    // new value and editor.
                    InvokePropertyStorageCommand(hpdObj, property.Name, oldValue, newValue, editor);

                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        ///<summary>
        /// Nail line thickness. (<see cref="LengthProperty"/>)
        /// </summary>
        /// <value> Width of nail line, for each nail. </value>
        /// <examples>
        /// <code source = "../examples/API/Occurrences/Nailboard/OccNbRibbonCable/03_LineThicknessProperty.cs"/>
        /// </examples>
        public LengthProperty LineThickness
        {
            // Reads the object's Width_VH holder, which is the value stored as the line thickness.
            get
            {
                LengthProperty lineThickness;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    lineThickness = new LengthProperty(hpdObj.Width_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return lineThickness;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old holder is kept so the storage command gets the value as it was
                    // before the write.
                    ValueHolder oldValue = hpdObj.Width_VH;
                    // The API LengthProperty is turned into the core ValueHolder type that
                    // Width_VH stores.
                    ValueHolder newValue = value.GetValueHolder();


                    // The write goes to "Width_VH", so the name passed to the storage command is
                    // "Width_VH", not "LineThickness".
                    PropertyInfo property = hpdObj.GetType().GetProperty("Width_VH");
                    property.SetValue(hpdObj, newValue);
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);

                    string editor = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        editor = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObj, property.Name, oldValue, newValue, editor);

                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Access specific properties for the color. (<see cref="ColorProperty"/>)
        /// </summary>
        /// <example>
        /// <code source="../examples/API/Occurrences/Nailboard/OccNbRibbonCable/03_ColorProperty.cs"/>
        /// </example>
        public ColorProperty Color
        {
            // Wraps the object's FlexColor in a new ColorProperty on each read.
            get
            {
                ColorProperty color;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    color = new ColorProperty(hpdObj.Color);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return color;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    FlexColor oldValue = hpdObj.Color;
                    // The API value is cast to System.Drawing.Color and wrapped in a FlexColor,
                    // the type stored on the object.
                    FlexColor newValue = new FlexColor((System.Drawing.Color)value.Value);

                    PropertyInfo property = hpdObj.GetType().GetProperty("Color");
                    property.SetValue(hpdObj, newValue);
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);

                    string editor = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        editor = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObj, property.Name, oldValue, newValue, editor);

                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Electrical options list. (<see cref="ElectricalOption"/>)
        /// </summary>
        /// <example>
        /// <code source="../examples/API/Occurrences/Nailboard/OccNbRibbonCable/04_ElectricalOptionsProperty.cs"/>
        /// </example>
        public IList<ElectricalOption> ElectricalOptions => this.GetElectricalOptions();

        /// <summary>
        /// Indicate that display configuration is avoided. (<see cref="BooleanProperty"/>)
        /// </summary>
        /// <example>
        /// <code source="../examples/API/Occurrences/Nailboard/OccNbRibbonCable/01_SelectableProperty.cs"/>
        /// </example>
        public BooleanProperty AvoidDisplayConfiguration
        {
            // Reads AvoidApplyDisplayConfiguration, the member this API property maps to.
            get
            {
                BooleanProperty avoidDisplayConfiguration;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    avoidDisplayConfiguration = new BooleanProperty(hpdObj.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return avoidDisplayConfiguration;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    Boolean oldValue = hpdObj.AvoidApplyDisplayConfiguration;
                    Boolean newValue = value.Value;

                    // The storage command receives the core name "AvoidApplyDisplayConfiguration".
                    PropertyInfo property = hpdObj.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    property.SetValue(hpdObj, newValue);
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);

                    string editor = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        editor = string.Empty;
                    }
                    
                    InvokePropertyStorageCommand(hpdObj, property.Name, oldValue, newValue, editor);

                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Length. (<see cref="LengthProperty"/>)
        /// </summary>
        /// <example>
        /// <code source = "../examples/API/Occurrences/Nailboard/OccNbRibbonCable/03_LinePatternProperty.cs"/> 
        /// </example>
        public LengthProperty Length
        {
            // Read-only; it wraps the object's Length_VH holder, and this class offers no setter
            // for it.
            get
            {
                LengthProperty length;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    length = new LengthProperty(hpdObj.Length_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return length;
            }
        }

        /// <summary>
        /// OutsideDiameter. (<see cref="LengthProperty"/>)
        /// </summary>
        /// <example>
        /// <code source = "../examples/API/Occurrences/Nailboard/OccNbRibbonCable/03_OutsideDiameterProperty.cs"/> 
        /// </example>
        public LengthProperty OutsideDiameter
        {
            // Read-only; it wraps OutsideDiameter_VH.
            get
            {
                LengthProperty outDiameter;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    outDiameter = new LengthProperty(hpdObj.OutsideDiameter_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return outDiameter;
            }
        }

        ///<summary>
        /// Electrical Class. (<see cref="TextProperty"/>)
        /// </summary>
        /// <value> Get Electrical Class of ribbon cable. </value>
        public TextProperty ElectricalClass
        {
            // Read-only; it wraps the text in ElClassUI as a TextProperty.
            get
            {
                TextProperty electricalClass;
                try
                {
                    HpdObject obj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    electricalClass = new TextProperty(obj.ElClassUI);
                    this.HpdAccessEnd(obj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return electricalClass;
            }
        }
        #endregion

        /// <summary>
        /// Constructs an instance of OccNbRibbonCable. 
        /// </summary>
        internal OccNbRibbonCable(string id) : base(id)
        {
        }

        /// <summary>
        /// Get HpdObject ride.
        /// </summary>
        internal HpdObject HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked first, so nothing is looked up while the API is not
            // initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The `as` cast makes both a missing ID and an object of another type give null, and
            // both then end up as ObjectInvalidException.
            var OccNFlatCable = HpdObject.FindInstance(_ID) as HpdObject;
            if (OccNFlatCable == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            HpdObject hpdObject = OccNFlatCable;

            //Always asert with Identify naile board nail static
            if (hpdObject != null && !hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) && !(hpdObject is OccBaseNailStatic))
            {
                // An object that still exists but is no longer registered with its parent
                // organizer is treated as deleted, unless it is an OccBaseNailStatic.
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>
        /// Set IApiObject ID.
        /// </summary>
        internal void HpdAccessEnd(HpdObject hpdObject)
        {
            // Copies the object's current ID into `_ID`, so later calls look up the object by the
            // ID it has now. A null argument leaves `_ID` unchanged.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #region LinePattern Property
        /// <summary>
        /// Occurrence line type.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">API is not initialized.</exception>
        /// <exception cref="ObjectInvalidException">Object is invalid.</exception>
        /// <exception cref="PropertyDoesNotExistException">Property does not exist.</exception>
        /// <example>
        /// <code source = "../examples/API/Occurrences/Nailboard/OccNbRibbonCable/03_LinePatternProperty.cs"/>
        /// </example>
        public ApiLinePattern LinePattern
        {
            // Throws PropertyDoesNotExistException when the object reports that LinePattern is not
            // shown for it, before any value is read.
            get
            {
                ApiLinePattern linePattern;
                try
                {
                    HpdObject obj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!obj.ShowProperty(nameof(LinePattern)))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }


                    // Converts the core enum to ApiLinePattern by a direct cast, which keeps the
                    // underlying numeric value, so the two enums must line up value for value.
                    linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)obj.LinePattern;
                    HpdAccessEnd(obj);
                }
                catch (Exception ex)
                {
                    // The three documented exception types are passed to the resolver together
                    // with the caught exception.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException), typeof(PropertyDoesNotExistException));
                }

                return linePattern;
            }
            set
            {
                try
                {
                    HpdObject hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The setter uses the same ShowProperty check as the getter, so an occurrence
                    // without a line pattern rejects writes as well as reads.
                    if (!hpdObj.ShowProperty(nameof(LinePattern)))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    LPattern oldValue = hpdObj.LinePattern;
                    // The cast back to LPattern keeps the numeric value, mirroring the getter.
                    LPattern newValue = (QUADATO.Harness.MathLib.Styling.LPattern)value;

                    PropertyInfo property = hpdObj.GetType().GetProperty("LinePattern");
                    property.SetValue(hpdObj, newValue);

                    // Unlike the setters above, no editor argument is passed here.
                    InvokePropertyStorageCommand(hpdObj, property.Name, oldValue, newValue);

                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException), typeof(PropertyDoesNotExistException));
                }
            }
        }
        #endregion

        #region FillPattern Property
        /// <summary>
        /// Hatch pattern.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">API is not initialized.</exception>
        /// <exception cref="ObjectInvalidException">Object is invalid.</exception>
        /// <example>
        /// <code source = "../examples/API/Occurrences/Nailboard/OccNbRibbonCable/03_HatchProperty.cs"/>
        /// </example>
        public HatchInfo Hatch
        {
            // Returns null when the fill pattern has no override, so null means no hatch is set
            // rather than an error.
            get
            {
                HatchInfo hatch;
                try
                {
                    HpdObject obj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    hatch = obj.FillPattern.Override != null ? new HatchInfo(obj.FillPattern) : null;
                    HpdAccessEnd(obj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex,
                        typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }

                return hatch;
            }
            set
            {
                try
                {
                    HpdObject hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The previous AppearanceEditData is kept whole and passed as the old value to
                    // the storage command.
                    AppearanceEditData oldValue = hpdObj.FillPattern;
                    AppearanceEditData newValue;

                    PropertyInfo property = hpdObj.GetType().GetProperty("FillPattern");
                    // A non-null value must match, by Id, a pattern from the library provider. If
                    // the provider is null or no Id matches, `pattern` is null and
                    // ArgumentException("Invalid hatch.") is thrown before anything is written.
                    if (value != null)
                    {
                        Pattern pattern = LibrarySystem.Provider?.GetAllPatterns().FirstOrDefault(p => p.Id == value.Id);
                        newValue = new AppearanceEditData
                        {
                            Original = null,
                            Override = pattern ?? throw new ArgumentException("Invalid hatch.")
                        };
                    }
                    else
                    {
                        // A null value clears the hatch by storing an edit data with no override.
                        // In both branches Original is set to null.
                        newValue = new AppearanceEditData
                        {
                            Original = null,
                            Override = null
                        };
                    }

                    // The write happens only after the new value has been fully built, so an
                    // invalid hatch leaves FillPattern unchanged.
                    property.SetValue(hpdObj, newValue);

                    InvokePropertyStorageCommand(hpdObj, property.Name, oldValue, newValue);

                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    // Here the resolver gets only the exception, without the list of types used in
                    // LinePattern and in the Hatch getter.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        #region Control Points
        /// <summary>
        /// Returns list of nb control points.
        /// </summary>
        /// <returns> list of nb control points. </returns>
        public IReadOnlyList<BaseNbControlPoint> GetControlPoints() => this.GetRibbonControlPointsNb();
        #endregion
    }
    #endregion
}
