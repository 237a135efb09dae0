/*
 * Exposes a workdesk cable as API properties, reading and writing the values of a backing HPD
 * cable occurrence that is looked up by ID on each access. Every direct accessor follows the same
 * sequence: HpdAccessBegin checks the API state and resolves the live OccCableForked object, the
 * value is read or written, and HpdAccessEnd refreshes the stored ID. Setters capture the old
 * value, assign the new one through reflection, and hand both to InvokePropertyStorageCommand. All
 * exceptions are rethrown through ExceptionResolver. The fixed-length tolerance properties are
 * gated on FixedLength and, for the tolerance value, on CustomizedTolerance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// This is API class that represent a cable on workdesk/workspace. It contains methods and properties to retrieve cable related data from HPD.
    /// </summary>
    public abstract class BaseWdCable : BaseWdOccurrence, ICable
    {
        /// <summary>
        /// Gets or sets the customized tolerance.
        /// </summary>
        public BooleanProperty CustomizedTolerance
        {
            get
            {
                try
                {
                    // Customized tolerance applies only to fixed-length cables, so reading and
                    // writing are both refused with PropertyIsNotEnabledException while
                    // FixedLength is false. The check reads FixedLength through its own accessor,
                    // which makes a separate HPD access before this one starts.
                    if (!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }
                    // The flag is read between HpdAccessBegin and HpdAccessEnd and returned
                    // wrapped in a new BooleanProperty built from the current value.
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new BooleanProperty(hpdObj.HasCustomFixedLengthTolerance);
                    HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception ex)
                {
                    // Every exception raised above, including the PropertyIsNotEnabledException
                    // thrown by this accessor, is passed to
                    // ExceptionResolver.ResolveAllExceptions, and whatever that call returns is
                    // thrown. Callers therefore see the resolver's exception types, not the raw
                    // ones.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    if (!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the write so that
                    // InvokePropertyStorageCommand receives both the previous state and the new
                    // one.
                    var oldValue = hpdObj.HasCustomFixedLengthTolerance;
                    var newValue = (bool)value.Value;
                    // The property is looked up by name on the runtime type of the HPD object. The
                    // same PropertyInfo then performs the assignment and supplies the name passed
                    // to InvokePropertyStorageCommand.
                    var property = hpdObj.GetType().GetProperty("HasCustomFixedLengthTolerance");
                    property.SetValue(hpdObj, newValue);
                    // This call uses the four-argument form, without the trailing editor name that
                    // the EditorAttribute-based setters further down pass.
                    InvokePropertyStorageCommand(hpdObj, property.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the required length tolerance.
        /// </summary>
        public QUADATO.Harness.API.ApiProperties.Property RequiredLengthTolerance
        {
            get
            {
                try
                {
                    // There are two gates, checked in this order: FixedLength must be true, then
                    // CustomizedTolerance must be true. The CustomizedTolerance getter repeats the
                    // FixedLength check on its own.
                    if (!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }
                    if (!(bool)CustomizedTolerance.Value)
                    {
                        throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
                    }
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    QUADATO.Harness.API.ApiProperties.Property result;
                    // ToleranceType decides the result type. Absolute yields a LengthProperty
                    // built from AbsoluteTolerance. Any other value yields a PercentProperty built
                    // from RelativeTolerance. Both numbers are stored, but only the one selected
                    // by the type is exposed.
                    if (hpdObj.FixedLengthTolerance.ToleranceType == Core.ToleranceTypeEnum.Absolute)
                    {
                        result = new LengthProperty(hpdObj.FixedLengthTolerance.AbsoluteTolerance);
                    }
                    else
                    {
                        result = new PercentProperty(hpdObj.FixedLengthTolerance.RelativeTolerance);
                    }
                    HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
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
                    // The previous settings are kept so that the tolerance field not being
                    // assigned can be carried over unchanged into the new settings.
                    var oldValue = hpdObj.FixedLengthTolerance;
                    Core.DataStructures.ToleranceSettings newValue;
                    var property = hpdObj.GetType().GetProperty("FixedLengthTolerance");
                    // The runtime type of the value chooses the branch. Example: suppose the
                    // stored settings are Absolute and also hold a relative value of 2. Assigning
                    // a PercentProperty of 5 gives RelativeTolerance 5, ToleranceType Relative,
                    // and the same AbsoluteTolerance. Assigning a LengthProperty afterwards
                    // switches back to Absolute and still keeps the 5.
                    if (value is LengthProperty lengthValue)
                    {
                        newValue = new Core.DataStructures.ToleranceSettings
                        {
                            AbsoluteTolerance = lengthValue.GetValueHolder(),
                            RelativeTolerance = oldValue.RelativeTolerance,
                            ToleranceType = Core.ToleranceTypeEnum.Absolute
                        };
                    }
                    else if (value is PercentProperty percentValue)
                    {
                        newValue = new Core.DataStructures.ToleranceSettings
                        {
                            AbsoluteTolerance = oldValue.AbsoluteTolerance,
                            RelativeTolerance = percentValue.GetValueHolder(),
                            ToleranceType = Core.ToleranceTypeEnum.Relative
                        };
                    }
                    else
                    {
                        // HpdAccessEnd runs before the throw, so the ID refresh also happens when
                        // the value is neither a LengthProperty nor a PercentProperty. The
                        // resulting ArgumentException then goes through the resolver like any
                        // other exception.
                        HpdAccessEnd(hpdObj);
                        throw new QUADATO.Harness.API.Exceptions.ArgumentException("Required length tolerance should be LengthProperty or PercentProperty.");
                    }
                    // A newly built ToleranceSettings is assigned as a whole, so oldValue still
                    // holds the previous settings when both are passed to
                    // InvokePropertyStorageCommand.
                    property.SetValue(hpdObj, newValue);
                    InvokePropertyStorageCommand(hpdObj, property.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the cable subparts, i.e. occurrences into which this cable was forked.
        /// </summary>
        public IEnumerable<IOccurrence> CableSubParts
        {
            get
            {
                // Returns whatever GetCableSubparts yields for this occurrence. No HPD access
                // happens in this class for this property.
                return this.GetCableSubparts();
            }
        }

        /// <summary>
        /// Gets the list of control points in object, which are defined by geometry (Routing runs and/or control points).
        /// </summary>
        /// <returns></returns>
        public IList<IControlPoint> GetControlPoints()
        {
            // The result comes directly from GetControlPointsOfPath, evaluated on each call.
            return this.GetControlPointsOfPath();
        }

        /// <summary>
        /// Gets the wires.
        /// </summary>
        public IEnumerable<IWireCommon> Wires
        {
            get
            {
                // OfType filters lazily: subparts that do not implement IWireCommon are skipped.
                // Each enumeration reads CableSubParts again, so the wires reflect the subparts
                // current at that time.
                return this.CableSubParts.OfType<IWireCommon>();
            }
        }

        /// <summary>
        /// Gets or sets UserDefinedPropertyTable of a occurrence object.
        /// </summary>
        /// <seealso cref="IUserDefinedProperties.UserDefinedProperties"/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Both accessors delegate to the shared user-defined property helpers, so this
                // override adds no cable-specific behaviour.
                return this.GetUserDefinedProperties();
            }

            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

        /// <summary>
        /// Gets or sets the relevant wire harness the wire is part of.
        /// </summary>
        /// <seealso cref="IWireHarnessAddable.WireHarness"/>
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

        /// <summary>
        /// Gets or sets the electrical options applied to this object.
        /// </summary>
        /// <seealso cref="IElectricalOptionsMember.ElectricalOptions"/>
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }

            set
            {
                // Null is rejected here, before SetElectricalOptions is reached. The getter
                // applies no such check.
                Validations.ValidateNonNullArguments(() => value);
                this.SetElectricalOptions(value);
            }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the object is to be taken into account for the bill of materials (BoM).
        /// </summary>
        public BooleanProperty InBom
        {
            get
            {
                try
                {
                    // This is a read-only access of the HPD InBom flag.
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new BooleanProperty(hpdObj.InBom);
                    HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    // The null check sits inside the try block, so a null value also surfaces
                    // through ExceptionResolver rather than as a raw exception.
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.InBom;
                    // Casting Value to bool throws if the property holds a non-boolean value. That
                    // exception is caught and resolved like the others.
                    var newValue = (bool)value.Value;
                    var property = hpdObj.GetType().GetProperty("InBom");
                    property.SetValue(hpdObj, newValue);
                    // EditorAttribute is searched on the property, including inherited
                    // declarations. If it is present, the property name is passed as the last
                    // argument. If it is absent, an empty string is passed instead. Example: with
                    // no attribute on InBom the call becomes InvokePropertyStorageCommand(hpdObj,
                    // "InBom", old, new, "").
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        propertyName = string.Empty;
                    }

                    // The second argument is always the real property name. Only the fifth
                    // argument depends on the presence of EditorAttribute.
                    this.InvokePropertyStorageCommand(hpdObj, property.Name, oldValue, newValue, propertyName);
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the cable unit the element belongs to.
        /// </summary>
        public IOccCableUnit CableUnit
        {
            get
            {
                return this.GetCableUnit();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the cable is selectable.
        /// </summary>
        public new BooleanProperty Selectable
        {
            // Declared with new, so this hides the base Selectable: code holding a
            // BaseWdOccurrence reference reaches the base member, not this one.
            get
            {
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new BooleanProperty(hpdObj.Selectable);
                    HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.Selectable;
                    var newValue = (bool)value.Value;
                    // The write follows the same reflection and EditorAttribute sequence as InBom,
                    // here applied to the HPD Selectable property.
                    var property = hpdObj.GetType().GetProperty("Selectable");
                    property.SetValue(hpdObj, newValue);
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        propertyName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObj, property.Name, oldValue, newValue, propertyName);
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is exported 3D.
        /// </summary>
        /// <seealso cref="I3DOccurrence.Exportable3D"/>
        public new BooleanProperty Exportable3D
        {
            // This also hides the base member. Unlike Selectable, it delegates to GetExportable3D
            // and SetExportable3D instead of accessing the HPD object here.
            get
            {
                return this.GetExportable3D();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetExportable3D(value);
            }
        }

        /// <summary>
        /// Gets the length of the cable.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                try
                {
                    var hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // This property is read-only; the value is taken from Length_VH as it stands.
                    var result = new LengthProperty(hpdObj.Length_VH);
                    this.HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating bending radii check.
        /// </summary>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                try
                {
                    var hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The bending radii check is stored on the HPD object as BendHighlighting, so
                    // both accessors use that name.
                    var result = new BooleanProperty(hpdObj.BendHighlighting);
                    this.HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.BendHighlighting;
                    var newValue = (bool)value.Value;
                    // The reflection lookup must use the HPD name BendHighlighting, not the API
                    // property name, for SetValue and the storage command to refer to the same
                    // property.
                    var property = hpdObj.GetType().GetProperty("BendHighlighting");
                    property.SetValue(hpdObj, newValue);
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        propertyName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObj, property.Name, oldValue, newValue, propertyName);
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the external diameter of the cable.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    var hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // This property is read-only; the HPD OutsideDiameter is wrapped as a
                    // LengthProperty.
                    var result = new LengthProperty(hpdObj.OutsideDiameter);
                    this.HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether cable has fixed length.
        /// </summary>
        public BooleanProperty FixedLength
        {
            get
            {
                // CustomizedTolerance and RequiredLengthTolerance read this getter to decide
                // whether they are enabled, so changing FixedLength changes whether those two can
                // be accessed at all.
                return this.GetFixedLength();
            }

            set
            {
                // Null is rejected before SetFixedLength runs. This check sits outside any try
                // block here, so its exception is not passed through ExceptionResolver in this
                // accessor.
                Validations.ValidateNonNullArguments(() => value);
                this.SetFixedLength(value);
            }
        }

        /// <summary>
        /// Gets or sets the required length.
        /// </summary>
        public LengthProperty RequiredLength
        {
            get
            {
                // Both accessors delegate to the shared required-length helpers. The setter
                // rejects null first.
                return this.GetRequiredLength();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetRequiredLength(value);
            }
        }

        /// <summary>
        /// Gets or sets the snap to required length.
        /// </summary>
        public BooleanProperty SnapToRequiredLength
        {
            get
            {
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Snap to required length is stored on the HPD object as HasSnap.
                    var result = new BooleanProperty(hpdObj.HasSnap);
                    HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.HasSnap;
                    var newValue = (bool)value.Value;
                    // The reflection and EditorAttribute sequence matches the other boolean
                    // setters, applied to HasSnap.
                    var property = hpdObj.GetType().GetProperty("HasSnap");
                    property.SetValue(hpdObj, newValue);
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        propertyName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObj, property.Name, oldValue, newValue, propertyName);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether length annotation should be visible.
        /// </summary>
        public BooleanProperty LengthAnnotationVisibility
        {
            get
            {
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Length annotation visibility is stored on the HPD object as
                    // HasLengthAnnotation.
                    var result = new BooleanProperty(hpdObj.HasLengthAnnotation);
                    HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.HasLengthAnnotation;
                    var newValue = (bool)value.Value;
                    // The write targets HasLengthAnnotation through the same reflection and
                    // storage-command sequence.
                    var property = hpdObj.GetType().GetProperty("HasLengthAnnotation");
                    property.SetValue(hpdObj, newValue);
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        propertyName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObj, property.Name, oldValue, newValue, propertyName);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the color of the object.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                try
                {
                    var hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // This property is read-only; the colour is built from PG_Color.
                    var result = new ColorProperty(hpdObj.PG_Color);
                    this.HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the minimum bending radius factor.
        /// </summary>
        public DecimalProperty MinBendingRadiusFactor
        {
            get
            {
                // This property is read-only and delegates to GetMinBendingRadiusFactor.
                return this.GetMinBendingRadiusFactor();
            }
        }

        /// <summary>
        /// Gets or sets the elobject class.
        /// </summary>
        public TextProperty ElClass
        {
            get
            {
                try
                {
                    var hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The getter casts the HPD object to OccCable before reading ElClass, while
                    // the setter reads ElClass directly from the OccCableForked reference.
                    var result = new TextProperty(((OccCable)hpdObj).ElClass);
                    this.HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.ElClass;
                    // The cast to string throws if Value holds another type. The catch block
                    // resolves that exception like any other.
                    var newValue = (string)value.Value;
                    var property = hpdObj.GetType().GetProperty("ElClass");
                    property.SetValue(hpdObj, newValue);
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        propertyName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObj, property.Name, oldValue, newValue, propertyName);
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the code of the cable type, which sets the type of a cable into which cables are to be separated.
        /// This information is provided by companies that manufacture cables.
        /// </summary>
        public TextProperty SeparationCode
        {
            get
            {
                try
                {
                    var hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The separation code is read as text from the HPD object and wrapped in a new
                    // TextProperty.
                    var result = new TextProperty(hpdObj.SeparationCode);
                    this.HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.SeparationCode;
                    var newValue = (string)value.Value;
                    // The write uses the same reflection and EditorAttribute sequence as the other
                    // setters, here for SeparationCode.
                    var property = hpdObj.GetType().GetProperty("SeparationCode");
                    property.SetValue(hpdObj, newValue);
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        propertyName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObj, property.Name, oldValue, newValue, propertyName);
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the produced length of the cable.
        /// </summary>
        public LengthProperty ManufacturedLength
        {
            get
            {
                try
                {
                    var hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The manufactured length is taken from the HPD ProducedLength value. This
                    // property is read-only.
                    var result = new LengthProperty(hpdObj.ProducedLength);
                    this.HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the maximum voltage of the cable.
        /// </summary>
        public VoltageProperty MaxVoltage
        {
            get
            {
                try
                {
                    var hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // This property is read-only; the HPD MaxVoltage is wrapped as a
                    // VoltageProperty.
                    var result = new VoltageProperty(hpdObj.MaxVoltage);
                    this.HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// The constructor is internal, so instances are created only inside this assembly. The id
        /// is handed to BaseWdOccurrence.
        /// </summary>
        internal BaseWdCable(string id) : base(id)
        {
        }

        /// <summary>
        /// Resolves the live HPD object for _ID, or throws. Every direct accessor in this class
        /// calls it before touching HPD data. The dataRequest argument is not used in this method
        /// body.
        /// </summary>
        internal OccCableForked HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked before any lookup, so no occurrence is searched while
            // HpdApi is not Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The lookup is by _ID and the result is cast with as. If an occurrence with that ID
            // exists but is not an OccCableForked, the cast gives null and leads to the same
            // ObjectInvalidException as a missing ID.
            var hpdObj = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCableForked;
            if (hpdObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // An object can still be found by ID after removal, so registration with its
            // ParentOrganizer is checked to report deletion separately from a missing ID.
            if (!hpdObj.ParentOrganizer.IsOccRegistered(hpdObj))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObj;
        }

        /// <summary>
        /// Copies the HPD object's current ID back into _ID so that later lookups follow it. A null
        /// argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccCableForked hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
