/*
 * Exposes one twisted-cable occurrence of a cable drawing to API callers as a thin wrapper that
 * keeps only an ID and looks up the project object again on every access. Each getter and setter
 * follows the same sequence: HpdAccessBegin checks the API state and finds the object by _ID, the
 * value is read or written and converted between API property types and project values, then
 * HpdAccessEnd copies the object's ID back into _ID. Any exception raised in that sequence leaves
 * the wrapper only after passing through ExceptionResolver.ResolveAllExceptions. Setters pass the
 * old and new value to InvokePropertyStorageCommand, while the user-defined property list is
 * replaced as a whole and announced to the property grid through an event.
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
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;
namespace QUADATO.Harness.API.Occurrences.CableDrawing {
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// OccCdTwist defines a OccCdTwist.
    /// </summary>
    public class OccCdTwist : BaseCdDrawableOccurrence, I2DStyleableOccurrence, IOccurrence, IApiObject, IUserDefinedProperties, IEquatable<IOccurrence>, IReadOnlyElectricalOptionsMember, ICdControlPath, IOcc2DControlPath {
        #region Properties
        /// <summary>
        /// Gets or sets the line pattern of the CablePattern.
        /// </summary>
        public ApiLinePattern LinePattern {
            get {
                ApiLinePattern returnValue;
                try {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The enum cast maps LPattern to ApiLinePattern by underlying numeric value,
                    // so both enums must keep matching members at matching values for the pattern
                    // to come through unchanged.
                    returnValue = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdObject.LinePattern;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    // When anything in the try block throws, HpdAccessEnd is skipped and _ID keeps
                    // its previous value; the exception returned by the resolver is thrown instead
                    // of the original.
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
                return returnValue;
            }
            set {
                try {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old pattern is read before the write so that both values can be handed
                    // to InvokePropertyStorageCommand afterwards.
                    var oldLinePattern = hpdObject.LinePattern;
                    LPattern newLinePattern = (QUADATO.Harness.MathLib.Styling.LPattern)value;
                    hpdObject.LinePattern = newLinePattern;
                    // Unlike the reflection-based setters below, no editor attribute name is
                    // passed here; the property name is given directly by nameof.
                    InvokePropertyStorageCommand(hpdObject, nameof(LinePattern), oldLinePattern, newLinePattern);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }


        /// <summary>
        /// Return all control points on OccCdTwist.
        /// </summary>
        /// <returns>Return control points</returns>
        public IReadOnlyList<ICdControlPoint> GetControlPoints() => this.GetControlPointsCd();


        /// <summary>
        /// Gets or sets the User defined properties of OCC.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties {
            get {
                // This initial empty list is never returned: on success it is replaced, and on
                // failure the catch block throws.
                var returnValue = new BindingList<UserDefinedProperty>();
                try {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each stored project property becomes a UserDefinedProperty named by its
                    // PropertyName, with the API value built by
                    // ApiObjectFactory.CreateApiProperty; a new list is built on every read.
                    returnValue = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    returnValue.RaiseListChangedEvents = true;
                    // Edits made on the returned list raise ListChanged, which is routed to
                    // ChangeUserDefinedProperties, so the caller's list stays linked to this
                    // occurrence.
                    returnValue.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
                return returnValue;
            }
            set {
                try {
                    // Rejects the whole assignment if any name appears more than once with the
                    // same runtime property type; for example two "Weight" entries that are both
                    // DecimalProperty throw, while "Weight" as DecimalProperty plus "Weight" as
                    // TextProperty is accepted. A null value makes ToList throw
                    // ArgumentNullException, which the catch block resolves.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1)) {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The stored list is replaced, not merged: properties absent from value are
                    // dropped, and an empty value clears all of them.
                    var properties = new PropertyList();
                    properties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObject.Properties = properties;
                    // Asks the property grid to refresh the "Properties" entry for the parent
                    // organizer; hpdObject cannot be null here because HpdAccessBegin throws
                    // instead of returning null.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        #region I2DStyleableOccurrence

        /// <summary>
        /// Selectable.
        /// </summary>
        public BooleanProperty Selectable {
            get {
                BooleanProperty returnValue;
                try {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
                return returnValue;
            }
            set {
                try {
                    // A null value is rejected before the project object is looked up, so nothing
                    // is changed in that case.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldSelectable = hpdObject.Selectable;
                    // value.Value is unboxed to bool; if it holds anything other than a boxed bool
                    // the cast throws InvalidCastException, which the catch block resolves.
                    var newSelectable = (bool)value.Value;
                    // The project property is found and written by name through reflection;
                    // nameof(Selectable) yields "Selectable", so the project type must expose a
                    // property with exactly that name.
                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(Selectable));
                    propertyInfo.SetValue(hpdObject, newSelectable);
                    // If the project property carries an EditorAttribute, inherited ones included,
                    // its name is passed as the last argument of InvokePropertyStorageCommand;
                    // otherwise an empty string is passed.
                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var editorAttribute = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0) {
                        editorAttribute = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldSelectable, newSelectable, editorAttribute);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// Line thickness.
        /// </summary>
        public LengthProperty LineThickness {
            get {
                LengthProperty returnValue;
                try {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API's LineThickness is read from the project's LineW_VH value holder.
                    returnValue = new LengthProperty(hpdObject.LineW_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
                return returnValue;
            }
            set {
                try {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldLineW_VH = hpdObject.LineW_VH;
                    // GetValueHolder turns the API length into the value-holder form that LineW_VH
                    // stores, and that holder is what gets recorded as the new value.
                    var newLineW_VH = value.GetValueHolder();
                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.LineW_VH));
                    propertyInfo.SetValue(hpdObject, newLineW_VH);
                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var editorAttribute = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0) {
                        editorAttribute = string.Empty;
                    }
                    // As in Selectable, the property name is sent as the editor argument only when
                    // an EditorAttribute is present on LineW_VH.
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldLineW_VH, newLineW_VH, editorAttribute);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// Update display configuration.
        /// </summary>
        public BooleanProperty AvoidDisplayConfiguration {
            get {
                BooleanProperty returnValue;
                try {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name AvoidDisplayConfiguration maps onto the project's
                    // AvoidApplyDisplayConfiguration flag.
                    returnValue = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
                return returnValue;
            }
            set {
                try {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldAvoidApplyDisplayConfiguration = hpdObject.AvoidApplyDisplayConfiguration;
                    // Same unboxing rule as Selectable: the BooleanProperty must hold a boxed bool
                    // or the cast throws.
                    var newAvoidApplyDisplayConfiguration = (bool)value.Value;
                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.AvoidApplyDisplayConfiguration));
                    propertyInfo.SetValue(hpdObject, newAvoidApplyDisplayConfiguration);
                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var editorAttribute = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0) {
                        editorAttribute = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldAvoidApplyDisplayConfiguration, newAvoidApplyDisplayConfiguration, editorAttribute);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <inheritdoc/>
        public IList<ElectricalOption> ElectricalOptions => this.GetElectricalOptions();
        #endregion // I2DStyleableOccurrence

        /// <summary>
        /// Gets or sets the ColorMajor of the Cable OCC
        /// </summary>
        public ColorProperty Color {
            get {
                ColorProperty returnValue;
                try {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Only ColorMajor is exposed through this property; the value is wrapped in a
                    // new ColorProperty on each read.
                    returnValue = new ColorProperty(hpdObject.ColorMajor);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
                return returnValue;
            }
            set {
                try {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldColor = hpdObject.ColorMajor;
                    // value.Value must be a boxed System.Drawing.Color; it is wrapped in a new
                    // FlexColor, which is both stored and recorded as the new value.
                    var newColor = new FlexColor((System.Drawing.Color)value.Value);
                    var propertyInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.ColorMajor));
                    propertyInfo.SetValue(hpdObject, newColor);
                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var editorAttribute = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0) {
                        editorAttribute = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldColor, newColor, editorAttribute);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// Gets the length of the cable.
        /// </summary>
        public LengthProperty Length {
            get {
                LengthProperty length;
                try {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Length has no setter; like OutsideDiameter, ElectricalClass and TwistFactor
                    // below, it is rebuilt from the project's stored value on each read.
                    length = new LengthProperty(hpdObject.Length_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
                return length;
            }
        }

        /// <summary>
        /// Gets the diameter of the cable including insulation.
        /// </summary>
        public LengthProperty OutsideDiameter {
            get {
                LengthProperty outsideDiameter;
                try {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    outsideDiameter = new LengthProperty(hpdObject.OutsideDiameter_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
                return outsideDiameter;
            }
        }

        /// <summary>
        /// Gets or sets the Hatch info (HatchInfo) of the CablePattern.
        /// </summary>
        public HatchInfo Hatch {
            // Reading and writing the hatch are delegated to the GetHatch and SetHatch helpers
            // instead of the access sequence written out in the other properties.
            get => this.GetHatch();
            set => this.SetHatch(value);
        }

        /// <summary>
        /// Gets the electrical class of the twist.
        /// </summary>
        public TextProperty ElectricalClass {
            get {
                TextProperty returnValue;
                try {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // ElClass is wrapped as text exactly as stored; nothing here checks or
                    // converts it.
                    returnValue = new TextProperty(hpdObject.ElClass);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Gets the factor that is used for calculation of the twist effect.
        /// </summary>
        public DecimalProperty TwistFactor {
            get {
                DecimalProperty twistFactor;
                try {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // TwistFactor_VH is wrapped as a decimal property without validation or
                    // scaling.
                    twistFactor = new DecimalProperty(hpdObject.TwistFactor_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException) {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
                return twistFactor;
            }
        }

        #endregion // Properties

        #region Constructors

        /// <summary>
        /// Constructor for OccCdTwist.
        /// </summary>
        internal OccCdTwist(string id) : base(id) {}
        #endregion // Constructors

        #region Internal HPD Access Methods

        internal OccCTwistAH HpdAccessBegin(ApiDataReaderRequest dataRequest) {
            // Every access fails with HpdApiNotInitializedException unless the API singleton
            // reports the Initialized state, so no value can be read or written before
            // initialization.
            if (!HpdApi.GetInstance().Status.Equals(HpdApi.ApiState.Initialized)) {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The project object is looked up by _ID among BaseOccurrence instances; the as-cast
            // gives null both when no object has that ID and when the object is not an
            // OccCTwistAH, and both cases end in ObjectInvalidException.
            var hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCTwistAH;
            if (hpdObject == null) {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            BaseOccurrence baseoccurence = hpdObject;

            // An object that still exists but is no longer registered with its parent organizer
            // counts as deleted and throws OccurrenceDeletedException; OccBaseNailStatic instances
            // skip this registration check.
            if (hpdObject != null && !baseoccurence.ParentOrganizer.IsOccRegistered(baseoccurence) && !(baseoccurence is OccBaseNailStatic)) {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        internal void HpdAccessEnd(OccCTwistAH hpdObject) {
            // Copying the ID back keeps _ID in step if the project object's ID changed during the
            // access, so the next HpdAccessBegin finds it under its current ID; a null object
            // leaves _ID as it was.
            if (hpdObject != null) {
                _ID = hpdObject.ID;
            }
        }

        #endregion // Internal HPD Access Methods
    }
}
