/*
 * Exposes one twist occurrence through the API by holding only its ID and resolving the underlying
 * OccTwist again on every member access. Each hand-written accessor calls HpdAccessBegin, which
 * checks that the API is initialized, finds the object by _ID and confirms it is still registered
 * with its organizer, then reads or writes one field and finishes with HpdAccessEnd, which copies
 * the object's ID back into _ID. Setters change the field through reflection and pass the property
 * name with the old and new values to InvokePropertyStorageCommand. Exceptions in those accessors
 * are passed through ExceptionResolver.ResolveAllExceptions, and the remaining members delegate to
 * shared helpers called on this instance. The tolerance members need FixedLength, and for
 * RequiredLengthTolerance also CustomizedTolerance, to be true first.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using IOccTwist = QUADATO.Harness.API.Occurrences.Interfaces.IOccTwist;
using Property = QUADATO.Harness.API.ApiProperties.Property;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Class representing twist within the workdesk.
    /// </summary>
    public class OccWdTwist : BaseWdOccurrence, IOccTwist
    {
        /// <summary>
        /// Gets or sets a value indicating whether customized tolerance of fixed length is enabled within current twist.
        /// </summary>
        /// <value><b>True</b> if customized tolerance of fixed length is enabled, false otherwise.</value>
        /// <exception cref="PropertyIsNotEnabledException">
        /// Thrown if fixed length is not enabled.
        /// </exception>
        public BooleanProperty CustomizedTolerance
        {
            // Reading requires FixedLength to be true and then returns
            // HasCustomFixedLengthTolerance of the resolved twist wrapped in a new
            // BooleanProperty.
            get
            {
                BooleanProperty retVal;
                try
                {
                    // FixedLength resolves the occurrence through its own helper, so a twist that
                    // is not fixed-length fails here before HpdAccessBegin runs; the thrown
                    // PropertyIsNotEnabledException still goes through the catch below.
                    if (!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new BooleanProperty(hpdObj.HasCustomFixedLengthTolerance);
                    // HpdAccessEnd runs only on the success path; if anything above throws, _ID
                    // keeps the value it had before the call.
                    base.HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return retVal;
            }

            // Writing has the same FixedLength gate as reading, then stores value.Value cast to
            // bool into HasCustomFixedLengthTolerance.
            set
            {
                try
                {
                    if (!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.HasCustomFixedLengthTolerance;
                    var newValue = (bool)value.Value;
                    // The PropertyInfo is looked up by name on the runtime type of hpdObj, so the
                    // same pi both performs the write and supplies the name handed to
                    // InvokePropertyStorageCommand.
                    var pi = hpdObj.GetType().GetProperty(nameof(OccControlPath.HasCustomFixedLengthTolerance));
                    pi.SetValue(hpdObj, newValue);
                    // This call uses the four-argument form and, unlike the other setters in this
                    // class, passes no editor name.
                    InvokePropertyStorageCommand(hpdObj, pi.Name, oldValue, newValue);
                    base.HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Gets or sets the required length tolerance within current twist.
        /// </summary>
        /// <value>The required length tolerance.</value>
        /// <exception cref="PropertyIsNotEnabledException">
        /// Thrown if customized tolerance is not enabled.
        /// </exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentException">
        /// Thrown if value argument is not instance of <see cref="LengthProperty"/> or <see cref="PercentProperty"/>.
        /// </exception>
        public ApiProperties.Property RequiredLengthTolerance
        {
            // The two checks run in order, so with FixedLength false the message names fixed
            // length even if customized tolerance is also off; only with both true is the stored
            // tolerance read.
            get
            {
                Property retVal;                
                try
                {
                    if (!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }
                    // CustomizedTolerance repeats the FixedLength check and resolves the
                    // occurrence itself, so one read here resolves the twist three times.
                    if (!(bool)CustomizedTolerance.Value)
                    {
                        throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
                    }
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Only ToleranceTypeEnum.Absolute yields a LengthProperty built from
                    // AbsoluteTolerance; any other tolerance type yields a PercentProperty built
                    // from RelativeTolerance.
                    if (hpdObj.FixedLengthTolerance.ToleranceType == ToleranceTypeEnum.Absolute)
                    {
                        retVal = new LengthProperty(hpdObj.FixedLengthTolerance.AbsoluteTolerance);
                    }
                    else
                    {
                        retVal = new PercentProperty(hpdObj.FixedLengthTolerance.RelativeTolerance);
                    }
                    base.HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return retVal;
            }

            // Writing rebuilds the whole ToleranceSettings, so the kind of the passed property
            // also switches ToleranceType, while the value of the other kind is carried over
            // unchanged.
            set
            {
                try
                {
                    if (!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }
                    if (!(bool)CustomizedTolerance.Value)
                    {
                        throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
                    }
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // oldValue keeps a reference to the settings object that is currently stored;
                    // a fresh ToleranceSettings is built below, and this code writes no field of
                    // the old one, so it can be passed as the previous value.
                    var oldValue = hpdObj.FixedLengthTolerance;
                    ToleranceSettings newValue;
                    var pi = hpdObj.GetType().GetProperty(nameof(OccControlPath.FixedLengthTolerance));
                    // Example: if the stored settings hold AbsoluteTolerance 2 and
                    // RelativeTolerance 5 with type Absolute, passing a PercentProperty of 10
                    // gives AbsoluteTolerance 2, RelativeTolerance 10 and type Relative. A null
                    // value matches neither type test and ends in the else branch.
                    if (value is LengthProperty)
                    {
                        newValue = new ToleranceSettings()
                        {
                            AbsoluteTolerance = ((LengthProperty)value).GetValueHolder(),
                            RelativeTolerance = oldValue.RelativeTolerance,
                            ToleranceType = ToleranceTypeEnum.Absolute
                        };                        
                    }
                    else if (value is PercentProperty)
                    {
                        newValue = new ToleranceSettings()
                        {
                            AbsoluteTolerance = oldValue.AbsoluteTolerance,
                            RelativeTolerance = ((PercentProperty)value).GetValueHolder(),
                            ToleranceType = ToleranceTypeEnum.Relative
                        };
                    }
                    else
                    {
                        // HpdAccessEnd is called before this throw so that _ID is refreshed on
                        // this error path as well; the exception is the project's own
                        // ArgumentException and is then passed through the catch below.
                        base.HpdAccessEnd(hpdObj);
                        throw new QUADATO.Harness.API.Exceptions.ArgumentException("Required length tolerance should be LengthProperty or PercentProperty.");
                    } 
                    pi.SetValue(hpdObj, newValue);
                    InvokePropertyStorageCommand(hpdObj, pi.Name, oldValue, newValue);
                    base.HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Returns collection of end points associated with current occurrence.
        /// </summary>
        /// <returns>Collection of yet to be routed end points</returns>        
        public IEnumerable<IEndPointBase> GetEndPoints()
        {
            try
            {
                var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Only children of type OccEndPoint are kept, and each one is mapped to its API
                // wrapper by _occFactory and cast to IEndPointBase. The LINQ chain is lazy, so
                // Children is read and the wrappers are made when the caller enumerates the
                // result, which happens after HpdAccessEnd and outside this try block.
                var retVal = hpdObj.Children.OfType<OccEndPoint>().Select(p => _occFactory.GetApiOccurrence(p)).Cast<IEndPointBase>();
                HpdAccessEnd(hpdObj);
                return retVal;
            }            
            catch (Exception exc)
            {
                throw ExceptionResolver.ResolveAllExceptions(exc);
            }
        }

        /// <summary>
        /// Returns list of control points associated with current occurrence.
        /// </summary>
        /// <returns>List of control points</returns>
        public IList<IControlPoint> GetControlPoints()
        {
            // The control point list is produced entirely by GetControlPointsOfPath; this method
            // adds no lookup of its own.
            return this.GetControlPointsOfPath();
        }

        /// <summary>
        /// Gets or sets user defined properties applied to this occurrence
        /// </summary>
        /// <value>The user defined properties.</value>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This overrides the base member; both accessors hand off to the
                // user-defined-property helpers without resolving the twist here.
                return this.GetUserDefinedProperties();
            }

            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

        /// <summary>
        /// Gets or sets wire harness associated with current occurrence.
        /// </summary>
        /// <value>The wire harness.</value>
        public IOccWireHarness WireHarness
        {
            get
            {
                // Both directions delegate, and the setter passes value on without its own null
                // check.
                return this.GetWireHarness();
            }

            set
            {
                this.SetWireHarness(value);
            }
        }
        
        /// <summary>
        /// Gets or sets the electrical options of object <see cref="IElectricalOptionsMember" />.
        /// </summary>
        /// <value>The electrical option.</value>
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }

            set
            {
                // A null list is rejected before SetElectricalOptions runs; this check sits
                // outside any try block in this class, so its exception is not passed through
                // ExceptionResolver here.
                Validations.ValidateNonNullArguments(() => new object[] { value });               
                this.SetElectricalOptions(value);
            }
        }

        /// <summary>
        /// Returns cable unit associated with current occurrence.
        /// </summary>
        /// <value>Cable unit.</value>
        /// <exception cref="CableUnitNotFoundException">
        /// Thrown if there is no cable unit associated with current occurrence.
        /// </exception>
        public IOccCableUnit CableUnit
        {
            get
            {
                // Read-only; the lookup and the not-found case are handled by GetCableUnit.
                return this.GetCableUnit();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether current twist is selectable.
        /// </summary>
        /// <value><b>True</b> if twist is selectable, false otherwise.</value>
        public BooleanProperty Selectable
        {
            // Returns the Selectable flag of the resolved twist as a new BooleanProperty.
            get
            {
                BooleanProperty retVal;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new BooleanProperty(hpdObj.Selectable);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return retVal;
            }
            set
            {
                try
                {
                    // Here the null check is inside the try block, so a null value is also passed
                    // through ExceptionResolver.ResolveAllExceptions.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.Selectable;
                    var newValue = (bool)value.Value;
                    // The name comes from the base occurrence type, but GetProperty searches the
                    // runtime type of hpdObj, so an inherited Selectable property is found by that
                    // name.
                    var pi = hpdObj.GetType().GetProperty(nameof(QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.Selectable));
                    pi.SetValue(hpdObj, newValue);
                    // The search includes inherited attributes. If the property carries
                    // System.ComponentModel.EditorAttribute, its name is passed on as the editor
                    // name; otherwise editorName becomes String.Empty.
                    var printAttribute = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute),
                        true);
                    var editorName = pi.Name;
                    if (printAttribute == null || printAttribute.Length == 0)
                    {
                        editorName = String.Empty;
                    }
                    // The five-argument form adds the editor name chosen above to the property
                    // name and the old and new values.
                    InvokePropertyStorageCommand(hpdObj, pi.Name, oldValue, newValue, editorName);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this occurrence is visible in 3D.
        /// </summary>
        /// <value><b>True</b> if occurrence is visible in 3D, false otherwise.</value>
        public BooleanProperty Exportable3D
        {
            // Both directions delegate to the Exportable3D helpers, and the setter first rejects a
            // null value.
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
        /// Gets the length of current twist.
        /// </summary>
        /// <value>The length of twist.</value>
        public LengthProperty Length
        {
            // Read-only; wraps Length_VH of the resolved twist in a new LengthProperty. RawLength
            // below reads RawLength_VH in the same way.
            get
            {
                LengthProperty retVal;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new LengthProperty(hpdObj.Length_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return retVal;
            }

        }

        /// <summary>
        /// Gets the raw length of current twist.
        /// </summary>
        /// <value>The raw length of twist. <remarks>Raw length returns always the nominal length of path, independently of the interpolation and cities.</remarks></value>
        public LengthProperty RawLength
        {
            get
            {
                LengthProperty retVal;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new LengthProperty(hpdObj.RawLength_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return retVal;
            }

        }

        /// <summary>
        /// Gets or sets a value indicating whether occurrence is marked that it needs to be checked for bending radius.
        /// </summary>
        /// <value><b>True</b> if bending radius check is enabled, false otherwise.</value>
        public BooleanProperty BendingRadiiCheck
        {
            // The value shown here is BendHighlighting of the core object, and the setter below
            // writes that same field.
            get
            {
                BooleanProperty retVal;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new BooleanProperty(hpdObj.BendHighlighting);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return retVal;
            }
            set
            {
                try
                {
                    // The setter steps are the same as for Selectable: check for null, resolve,
                    // write by reflection, pick the editor name from EditorAttribute, record old
                    // and new values, then HpdAccessEnd.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.BendHighlighting;
                    var newValue = (bool)value.Value;
                    var pi = hpdObj.GetType().GetProperty(nameof(OccControlPath.BendHighlighting));
                    pi.SetValue(hpdObj, newValue);
                    var printAttribute = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute),
                        true);
                    var editorName = pi.Name;
                    if (printAttribute == null || printAttribute.Length == 0)
                    {
                        editorName = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, pi.Name, oldValue, newValue, editorName);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Gets or sets the interpolation type of current twist.
        /// </summary>
        /// <value>The interpolation.</value>
        public ApiPathInterpolationAlgorithm Interpolation
        {
            get
            {
                // Interpolation is read and written only through the shared helpers; the setter
                // rejects a null value first.
                return this.GetInterpolation();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetInterpolation(value);
            }
        }

        /// <summary>
        /// Gets or sets the bending radius of current twist.
        /// </summary>
        /// <value>The bending radius.</value>
        public LengthProperty BendingRadius
        {
            // The radius is stored as PathInterpolationRadius_VH, and reading wraps that value
            // holder in a new LengthProperty.
            get
            {
                LengthProperty retVal;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new LengthProperty(hpdObj.PathInterpolationRadius_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return retVal;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.PathInterpolationRadius_VH;
                    // The stored field receives the value holder taken from the passed
                    // LengthProperty, and the previous holder is kept as oldValue for the storage
                    // command.
                    var newValue = value.GetValueHolder();
                    var pi = hpdObj.GetType().GetProperty(nameof(OccControlPath.PathInterpolationRadius_VH));
                    pi.SetValue(hpdObj, newValue);
                    var printAttribute = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute),
                        true);
                    var editorName = pi.Name;
                    if (printAttribute == null || printAttribute.Length == 0)
                    {
                        editorName = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, pi.Name, oldValue, newValue, editorName);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }


        /// <summary>
        /// Gets or sets the value indicating whether current twist is of the fixed length.
        /// </summary>
        /// <value><b>True</b> if current twist is of fixed length, false otherwise.</value>
        public BooleanProperty FixedLength
        {
            get
            {                                
                // CustomizedTolerance and RequiredLengthTolerance read this first; while it is
                // false, both of them throw PropertyIsNotEnabledException on get and on set.
                return this.GetFixedLength();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetFixedLength(value);
            }
        }

        /// <summary>
        /// Gets or sets the required length of current twist.
        /// </summary>
        /// <value>The required length.</value>
        public LengthProperty RequiredLength
        {
            get
            {
                
                // RequiredLength itself is not gated by FixedLength in this class; any such rule
                // lies in GetRequiredLength and SetRequiredLength.
                return this.GetRequiredLength();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });                
                this.SetRequiredLength(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether current twist is set to snap to required length.
        /// </summary>
        /// <value><b>True</b> if current twist is set to snap to required length, false otherwise.</value>
        public BooleanProperty SnapToRequiredLength
        {
            // SnapToRequiredLength maps to the HasSnap field and, unlike the tolerance members,
            // does not check FixedLength here.
            get
            {                                
                BooleanProperty retVal;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new BooleanProperty(hpdObj.HasSnap);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return retVal;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.HasSnap;
                    var newValue = (bool)value.Value;
                    var pi = hpdObj.GetType().GetProperty(nameof(OccControlPath.HasSnap));
                    pi.SetValue(hpdObj, newValue);
                    var printAttribute = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute),
                        true);
                    var editorName = pi.Name;
                    if (printAttribute == null || printAttribute.Length == 0)
                    {
                        editorName = String.Empty;
                    }
                    // Editor name selection and the storage call follow the same pattern as the
                    // other reflective setters in this class.
                    InvokePropertyStorageCommand(hpdObj, pi.Name, oldValue, newValue, editorName);
                                            
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Gets or sets the length annotation visibility of current twist
        /// </summary>
        /// <value><b>True</b> if the length annotation is visible for current twist, false otherwise</value>
        public BooleanProperty LengthAnnotationVisibility
        {
            // The annotation flag maps to HasLengthAnnotation of the resolved twist.
            get
            {                
                BooleanProperty retVal;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new BooleanProperty(hpdObj.HasLengthAnnotation);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return retVal;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.HasLengthAnnotation;
                    var newValue = (bool)value.Value;

                    var pi = hpdObj.GetType().GetProperty(nameof(OccControlPath.HasLengthAnnotation));
                    pi.SetValue(hpdObj, newValue);
                    var printAttribute = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute),
                        true);
                    var editorName = pi.Name;
                    if (printAttribute == null || printAttribute.Length == 0)
                    {
                        editorName = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, pi.Name, oldValue, newValue, editorName);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Gets or sets the outer diameter.
        /// </summary>
        /// <value>The outer diameter.</value>
        public LengthProperty OutsideDiameter
        {
            get
            {
                // The outer diameter is handled only by the helpers; setting a null value is
                // rejected first.
                return this.GetOutsideDiameter();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });                
                this.SetOutsideDiameter(value);
            }
        }

        /// <summary>
        /// Gets or sets the twist factor.
        /// </summary>
        /// <value>The twist factor.</value>
        public DecimalProperty TwistFactor
        {
            // TwistFactor_VH is declared on OccTwist itself, unlike the other reflective setters
            // here, which take their names from OccControlPath or BaseOccurrence; reading wraps it
            // in a DecimalProperty.
            get
            {
                DecimalProperty retVal;                              
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new DecimalProperty(hpdObj.TwistFactor_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return retVal;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.TwistFactor_VH;
                    // As with BendingRadius, the value holder from the passed property replaces
                    // the stored holder, and the previous holder is passed on as the old value.
                    var newValue = value.GetValueHolder();
                    var pi = hpdObj.GetType().GetProperty(nameof(OccTwist.TwistFactor_VH));
                    pi.SetValue(hpdObj, newValue);
                    var printAttribute = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute),
                        true);
                    var editorName = pi.Name;
                    if (printAttribute == null || printAttribute.Length == 0)
                    {
                        editorName = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, pi.Name, oldValue, newValue, editorName);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Only the ID is stored here; no core object is looked up, so an unknown ID shows up first
        /// when a member calls HpdAccessBegin.
        /// </summary>
        internal OccWdTwist(string id) : base(id)
        {
        }


        /// <summary>
        /// Checks run in a fixed order: API status, then lookup, then registration, so each
        /// exception means every earlier check passed.
        /// </summary>
        internal OccTwist HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {            
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup goes through the BaseOccurrence registry and then casts with as, so an
            // occurrence with this ID that is not an OccTwist also gives null and ends in
            // ObjectInvalidException.
            var retVal = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccTwist;
            if (retVal == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // An object can still be found by ID while its parent organizer no longer lists it;
            // that case is reported separately as a deleted occurrence.
            if (!retVal.ParentOrganizer.IsOccRegistered(retVal))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return retVal;
        }

        /// <summary>
        /// Copies the core object's current ID into _ID so that the next HpdAccessBegin looks up
        /// the object under that ID; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccTwist hpdObject)
        {            
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }

}
