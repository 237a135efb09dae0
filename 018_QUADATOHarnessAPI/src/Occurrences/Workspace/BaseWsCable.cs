/*
 * Wraps a cable occurrence from the project core behind the API's property types, so callers read
 * and write cable settings as BooleanProperty, LengthProperty, TextProperty and similar values.
 * Each accessor written out here brackets its work with HpdAccessBegin, which checks that the API
 * is initialized and resolves the live OccCableForked from _ID, and HpdAccessEnd, which copies
 * that object's ID back into _ID. Setters capture the old value, assign the new one through
 * reflection by property name, then pass the name and both values to InvokePropertyStorageCommand.
 * Exceptions raised inside their try blocks go through ExceptionResolver.ResolveAllExceptions and
 * the result is rethrown. The remaining members forward to helper methods called on this.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Abstract base for cable occurrences in the API workspace; it keeps no cable values of its
    /// own and looks up the core OccCableForked again on every access through _ID.
    /// </summary>
    public abstract class BaseWsCable : BaseWsOccurrence, ICable
    {
        #region Public properties

        /// <summary>
        /// Tells whether the cable uses its own fixed-length tolerance; both accessors throw
        /// PropertyIsNotEnabledException while FixedLength is false, before the core object is
        /// touched.
        /// </summary>
        public ApiProperties.BooleanProperty CustomizedTolerance
        {
            get
            {
                // The result is declared outside the try so it can be returned after it; the catch
                // cannot fall through because it always throws.
                ApiProperties.BooleanProperty result;
                try
                {
                    // FixedLength.Value is unboxed to bool, so a Value that is not a bool raises
                    // InvalidCastException, which the catch hands to the resolver like any other
                    // failure.
                    if(!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }

                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ApiProperties.BooleanProperty(hpdObj.HasCustomFixedLengthTolerance);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    // Every failure, including the PropertyIsNotEnabledException thrown just
                    // above, leaves as whatever ResolveAllExceptions returns.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    if(!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }

                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is read before the reflective assignment below, so the storage
                    // command receives both the previous and the new state.
                    var oldPropertyValue = hpdObj.HasCustomFixedLengthTolerance;
                    // No null check comes before this line, so a null value fails on value.Value
                    // and that exception also goes through the catch.
                    var newPropertyValue = (bool)value.Value;

                    // The property is found by name through reflection, so one PropertyInfo
                    // supplies both the assignment and the name given to the storage command; if
                    // the core property were renamed, GetProperty would return null and the
                    // SetValue call would throw.
                    var propertyInfo = hpdObj.GetType().GetProperty ("HasCustomFixedLengthTolerance");
                    propertyInfo.SetValue(hpdObj, newPropertyValue);
                    // The description argument is null here, while the boolean and text setters
                    // further down pass either the property name or an empty string.
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldPropertyValue, newPropertyValue, null);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// The tolerance comes back as a LengthProperty or a PercentProperty, depending on the
        /// stored tolerance type, so callers must check the runtime type of the result.
        /// </summary>
        public ApiProperties.Property RequiredLengthTolerance
        {
            get
            {
                ApiProperties.Property result;

                try
                {
                    if(!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }

                    // The CustomizedTolerance getter repeats the FixedLength check itself, so
                    // FixedLength is read twice on this path.
                    if(!(bool)CustomizedTolerance.Value)
                    {
                        throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
                    }

                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Any tolerance type other than Absolute yields the relative value. For
                    // example, stored type Relative with relative tolerance R and absolute
                    // tolerance A returns a PercentProperty built from R, and A is ignored.
                    if(hpdObj.FixedLengthTolerance.ToleranceType == ToleranceTypeEnum.Absolute)
                    {
                        result = new ApiProperties.LengthProperty(hpdObj.FixedLengthTolerance.AbsoluteTolerance);
                    }
                    else
                    {
                        result = new ApiProperties.PercentProperty(hpdObj.FixedLengthTolerance.RelativeTolerance);
                    }
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    if(!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }

                    // Both gates apply to the setter as well, so the tolerance can only be written
                    // after FixedLength and then CustomizedTolerance have been switched on, in
                    // that order.
                    if(!(bool)CustomizedTolerance.Value)
                    {
                        throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
                    }

                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The previous settings serve both as the old value for the storage command
                    // and as the source of the tolerance part that is not being changed.
                    var oldPropertyValue = hpdObj.FixedLengthTolerance;
                    PropertyInfo propertyInfo = hpdObj.GetType().GetProperty("FixedLengthTolerance");
                    ToleranceSettings newPropertyValue;
                    // The runtime type of value selects the mode. A LengthProperty replaces only
                    // the absolute part and sets Absolute, and a PercentProperty replaces only the
                    // relative part and sets Relative. The other part is copied from the old
                    // settings: old absolute A, relative R, type Relative plus a LengthProperty L
                    // gives absolute L, relative R, type Absolute.
                    if(value is ApiProperties.LengthProperty lengthProperty)
                    {
                        newPropertyValue = new ToleranceSettings
                        {
                            AbsoluteTolerance = lengthProperty.GetValueHolder(),
                            RelativeTolerance = oldPropertyValue.RelativeTolerance,
                            ToleranceType = ToleranceTypeEnum.Absolute
                        };
                    }
                    else if(value is ApiProperties.PercentProperty percentProperty)
                    {
                        newPropertyValue = new ToleranceSettings
                        {
                            AbsoluteTolerance = oldPropertyValue.AbsoluteTolerance,
                            RelativeTolerance = percentProperty.GetValueHolder(),
                            ToleranceType = ToleranceTypeEnum.Relative
                        };
                    }
                    else
                    {
                        // HpdAccessEnd runs before the throw, so _ID is refreshed on this path
                        // too. A null value also ends up here, because both is-patterns fail on
                        // null.
                        HpdAccessEnd(hpdObj);
                        throw new Exceptions.ArgumentException("Required length tolerance should be LengthProperty or PercentProperty.");
                    }

                    // A fresh ToleranceSettings is assigned instead of the existing one being
                    // edited, so oldPropertyValue still describes the previous state when the
                    // storage command is invoked.
                    propertyInfo.SetValue(hpdObj, newPropertyValue);
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldPropertyValue, newPropertyValue, null);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// The sub-parts come from GetCableSubparts; Wires below is derived from this sequence.
        /// </summary>
        public IEnumerable<IOccurrence> CableSubParts
        {
            get
            {
                return this.GetCableSubparts();
            }
        }

        /// <summary>
        /// The list comes from GetControlPointsOfPath.
        /// </summary>
        public IList<IControlPoint> GetControlPoints()
        {
            return this.GetControlPointsOfPath();
        }

        public IEnumerable<IWireCommon> Wires
        {
            get 
            { 
                // OfType filters lazily, so sub-parts are tested for IWireCommon only when the
                // caller enumerates, and items of other types are skipped rather than causing an
                // error.
                return CableSubParts.OfType<IWireCommon>();
            }
        }

        /// <summary>
        /// Both accessors forward to helper methods and do not use HpdAccessBegin or HpdAccessEnd
        /// here.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

        public IOccWireHarness WireHarness
        {
            get
            {
                return this.GetWireHarness();
            }
            set
            {
                this.SetWireHarness(value);
            }
        }

        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }
            set
            {
                // Null is rejected before the cast, and the explicit cast to
                // IElectricalOptionsMember selects that interface's SetElectricalOptions for this
                // instance.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                ((IElectricalOptionsMember)this).SetElectricalOptions(value);
            }
        }

        /// <summary>
        /// Whether the cable is counted in the bill of materials, read from and written to the core
        /// InBom property.
        /// </summary>
        public ApiProperties.BooleanProperty InBom
        {
            get
            {
                ApiProperties.BooleanProperty result;

                try
                {
                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ApiProperties.BooleanProperty(hpdObj.InBom);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    // The null check sits inside the try, so whatever it throws is also passed
                    // through ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdObj.InBom;
                    var newPropertyValue = (bool)value.Value;

                    var propertyInfo = hpdObj.GetType().GetProperty ("InBom");
                    propertyInfo.SetValue(hpdObj, newPropertyValue);
                    // The description given to the storage command is the property name only when
                    // the core property carries an EditorAttribute, and an empty string otherwise.
                    // For example, if InBom has no EditorAttribute, the call receives the name
                    // "InBom", the old and new values, and "".
                    object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string description = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        description = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldPropertyValue, newPropertyValue, description);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public IOccCableUnit CableUnit
        {
            get 
            {
                return this.GetCableUnit();
            }
        }

        /// <summary>
        /// Maps to the core Selectable property, following the same read, reflective write and
        /// storage-command steps as InBom.
        /// </summary>
        public ApiProperties.BooleanProperty Selectable
        {
            get
            {
                ApiProperties.BooleanProperty result;

                try
                {
                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ApiProperties.BooleanProperty(hpdObj.Selectable);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdObj.Selectable;
                    var newPropertyValue = (bool)value.Value;

                    var propertyInfo = hpdObj.GetType().GetProperty ("Selectable");
                    propertyInfo.SetValue(hpdObj, newPropertyValue);
                    object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string description = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        description = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldPropertyValue, newPropertyValue, description);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// The null validation here runs outside any try block, so whatever it throws is not passed
        /// through ExceptionResolver, unlike the setters that validate inside a try.
        /// </summary>
        public ApiProperties.BooleanProperty Exportable3D
        {
            get
            {
                return this.GetExportable3D();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetExportable3D(value);
            }
        }

        /// <summary>
        /// Read-only; the value is wrapped from the core object's Length_VH.
        /// </summary>
        public ApiProperties.LengthProperty Length
        {
            get
            {
                ApiProperties.LengthProperty result;

                try
                {
                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ApiProperties.LengthProperty(hpdObj.Length_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

        /// <summary>
        /// The API name differs from the core one: this wraps BendHighlighting, so the name sent to
        /// the storage command in the setter is "BendHighlighting".
        /// </summary>
        public ApiProperties.BooleanProperty BendingRadiiCheck
        {
            get
            {
                ApiProperties.BooleanProperty result;

                try
                {
                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ApiProperties.BooleanProperty(hpdObj.BendHighlighting);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdObj.BendHighlighting;
                    var newPropertyValue = (bool)value.Value;

                    // The name looked up here is the core name, which also decides which
                    // EditorAttribute is checked for the description.
                    var propertyInfo = hpdObj.GetType().GetProperty ("BendHighlighting");
                    propertyInfo.SetValue(hpdObj, newPropertyValue);
                    object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string description = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        description = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldPropertyValue, newPropertyValue, description);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Read-only; there is no setter, so the diameter can only be read through this wrapper.
        /// </summary>
        public ApiProperties.LengthProperty OutsideDiameter
        {
            get
            {
                ApiProperties.LengthProperty result;

                try
                {
                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ApiProperties.LengthProperty(hpdObj.OutsideDiameter);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

        /// <summary>
        /// CustomizedTolerance and RequiredLengthTolerance read this getter as a gate before they
        /// touch the core object.
        /// </summary>
        public ApiProperties.BooleanProperty FixedLength
        {
            get
            {
                return this.GetFixedLength();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetFixedLength(value);
            }
        }

        /// <summary>
        /// Both accessors forward to helpers, and the setter rejects null first.
        /// </summary>
        public ApiProperties.LengthProperty RequiredLength
        {
            get
            {
                return this.GetRequiredLength();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetRequiredLength(value);
            }
        }

        /// <summary>
        /// Wraps the core HasSnap property, which is also the name the setter passes to the storage
        /// command.
        /// </summary>
        public ApiProperties.BooleanProperty SnapToRequiredLength
        {
            get
            {
                ApiProperties.BooleanProperty result;

                try
                {
                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ApiProperties.BooleanProperty(hpdObj.HasSnap);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdObj.HasSnap;
                    var newPropertyValue = (bool)value.Value;

                    var propertyInfo = hpdObj.GetType().GetProperty ("HasSnap");
                    propertyInfo.SetValue(hpdObj, newPropertyValue);
                    object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string description = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        description = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldPropertyValue, newPropertyValue, description);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Wraps the core HasLengthAnnotation property; the setter sends that core name, not the
        /// API name, to the storage command.
        /// </summary>
        public ApiProperties.BooleanProperty LengthAnnotationVisibility
        {
            get
            {
                ApiProperties.BooleanProperty result;

                try
                {
                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ApiProperties.BooleanProperty(hpdObj.HasLengthAnnotation);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdObj.HasLengthAnnotation;
                    var newPropertyValue = (bool)value.Value;

                    var propertyInfo = hpdObj.GetType().GetProperty ("HasLengthAnnotation");
                    propertyInfo.SetValue(hpdObj, newPropertyValue);
                    object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string description = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        description = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldPropertyValue, newPropertyValue, description);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Read-only; the value is wrapped from the core PG_Color property.
        /// </summary>
        public ApiProperties.ColorProperty Color
        {
            get
            {
                ApiProperties.ColorProperty result;

                try
                {
                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ApiProperties.ColorProperty(hpdObj.PG_Color);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

        /// <summary>
        /// Read-only; the factor comes from GetMinBendingRadiusFactor.
        /// </summary>
        public ApiProperties.DecimalProperty MinBendingRadiusFactor
        {
            get
            {
                return this.GetMinBendingRadiusFactor();
            }
        }

        /// <summary>
        /// Text property whose setter casts value.Value to string. A null Value passes as a null
        /// string, and any non-string Value throws InvalidCastException, which is then resolved.
        /// </summary>
        public ApiProperties.TextProperty ElClass
        {
            get
            {
                ApiProperties.TextProperty result;

                try
                {
                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ApiProperties.TextProperty(hpdObj.ElClass);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdObj.ElClass;
                    var newPropertyValue = (string)value.Value;

                    var propertyInfo = hpdObj.GetType().GetProperty ("ElClass");
                    propertyInfo.SetValue(hpdObj, newPropertyValue);
                    object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string description = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        description = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldPropertyValue, newPropertyValue, description);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Same pattern as ElClass on the core SeparationCode property, so the same cast rules
        /// apply to the value written.
        /// </summary>
        public ApiProperties.TextProperty SeparationCode
        {
            get
            {
                ApiProperties.TextProperty result;

                try
                {
                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ApiProperties.TextProperty(hpdObj.SeparationCode);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdObj.SeparationCode;
                    var newPropertyValue = (string)value.Value;

                    var propertyInfo = hpdObj.GetType().GetProperty ("SeparationCode");
                    propertyInfo.SetValue(hpdObj, newPropertyValue);
                    object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string description = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        description = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldPropertyValue, newPropertyValue, description);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Read-only; the API calls it ManufacturedLength, but it is wrapped from the core
        /// ProducedLength.
        /// </summary>
        public ApiProperties.LengthProperty ManufacturedLength
        {
            get
            {
                ApiProperties.LengthProperty result;

                try
                {
                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ApiProperties.LengthProperty(hpdObj.ProducedLength);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

        /// <summary>
        /// Read-only; the value is wrapped from the core MaxVoltage.
        /// </summary>
        public ApiProperties.VoltageProperty MaxVoltage
        {
            get
            {
                ApiProperties.VoltageProperty result;

                try
                {
                    OccCableForked hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ApiProperties.VoltageProperty(hpdObj.MaxVoltage);
                    HpdAccessEnd(hpdObj);
                }
                catch(Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

        #endregion

        #region HPD access utility methods

        /// <summary>
        /// Resolves the live core object for this wrapper and throws if it cannot be used. Every
        /// accessor above calls it first and pairs it with HpdAccessEnd.
        /// </summary>
        internal OccCableForked HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API singleton must be Initialized; any other status throws
            // HpdApiNotInitializedException before any lookup is attempted.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast turns an instance that exists but is not an OccCableForked into null, so
            // an ID of the wrong type reports the same ObjectInvalidException as an ID that is not
            // found.
            OccCableForked result = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCableForked;
            if (result == null)
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // Finding the instance by ID is not enough: it must also be registered with its
            // ParentOrganizer, otherwise OccurrenceDeletedException is thrown.
            if (!result.ParentOrganizer.IsOccRegistered(result))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return result;
        }

        /// <summary>
        /// Copies the core object's ID into _ID so the next HpdAccessBegin looks it up under its
        /// current ID; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccCableForked hpdObject)
        {
            // Object can be modified
            if(hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot construct derived
        /// wrappers through it unless granted internal access; the id is handed to the base
        /// constructor.
        /// </summary>
        internal BaseWsCable(string id) : base(id) { }

        #endregion
    }
}
