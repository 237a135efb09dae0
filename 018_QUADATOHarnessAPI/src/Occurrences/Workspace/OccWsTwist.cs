/*
 * Exposes a twist occurrence from the project model through the API, with most accessors following
 * one pattern. HpdAccessBegin finds the underlying OccTwist by the stored ID, the accessor reads
 * or writes one model field, and HpdAccessEnd refreshes the stored ID from that object. Setters
 * that touch the model directly record the old value, write the new value by reflection, then pass
 * both to InvokePropertyStorageCommand before ending access. The tolerance properties are layered:
 * CustomizedTolerance needs FixedLength to be true, and RequiredLengthTolerance needs both. Many
 * other members only delegate to helper methods called on this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using IOccTwist = QUADATO.Harness.API.Occurrences.Interfaces.IOccTwist;
using Property = QUADATO.Harness.API.ApiProperties.Property;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Twist class.
    /// </summary>
    public class OccWsTwist : BaseWsOccurrence, IOccTwist
    {
        /// <summary>
        /// Property for fixed length tolerance customization.
        /// It is only enabled if FixedLength property has true value.
        /// </summary>
        public BooleanProperty CustomizedTolerance
        {
            // Reads the custom-tolerance flag only while FixedLength is true. Otherwise it throws
            // PropertyIsNotEnabledException, which is routed through the catch block like any
            // other failure.
            get
            {
                try
                {
                    // The gate reads FixedLength through its own getter before the model is
                    // opened, so a disabled state is reported without touching the occurrence.
                    if (!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }

                    // HpdAccessBegin also checks that the API is initialized and that the
                    // occurrence still exists and is registered. Any of these can throw here.
                    OccBundle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The flag is a bool, so its value is copied into the BooleanProperty before
                    // access ends.
                    var booleanProperty = new BooleanProperty(hpdOccurrence.HasCustomFixedLengthTolerance);

                    HpdAccessEnd(hpdOccurrence);

                    return booleanProperty;
                }
                catch (Exception e)
                {
                    // Both the API's own exceptions thrown above and any lookup or model failure
                    // are converted by the resolver before they leave the property.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            // Writes the custom-tolerance flag, under the same FixedLength gate as the getter.
            // There is no explicit null check, so a null value fails at the cast below and goes
            // through the resolver.
            set
            {
                try
                {
                    if (!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }

                    OccBundle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before the reflective write, so the storage
                    // command receives both the previous and the new state.
                    var oldValue = hpdOccurrence.HasCustomFixedLengthTolerance;
                    var newValue = (bool)value.Value;

                    // The model property is looked up by its literal name. pInfo.Name is reused as
                    // the name passed to the storage command, so the string must match the model
                    // property exactly.
                    var pInfo = hpdOccurrence.GetType().GetProperty("HasCustomFixedLengthTolerance");
                    pInfo.SetValue(hpdOccurrence, newValue);

                    // The order is fixed: the model is written first, then the change is handed on
                    // with its name and both values. Unlike the other setters in this class, no
                    // query argument is passed here.
                    InvokePropertyStorageCommand(hpdOccurrence, pInfo.Name, oldValue, newValue);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Property for fixed length tolerance value. Value is in absolute or
        /// relative format based on IsAbsolute property.
        /// </summary>
        public ApiProperties.Property RequiredLengthTolerance
        {
            // Returns the tolerance only when both gates pass. They are checked in order,
            // FixedLength first, so a disabled fixed length reports that message even if
            // customization is also off.
            get
            {
                try
                {
                    if (!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }

                    // CustomizedTolerance re-checks FixedLength and opens the model on its own, so
                    // this check costs a separate access cycle.
                    if (!(bool)CustomizedTolerance.Value)
                    {
                        throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
                    }

                    Property property;

                    OccBundle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The stored tolerance type picks the returned kind. For example, type
                    // Absolute yields a LengthProperty of AbsoluteTolerance, and any other type
                    // yields a PercentProperty of RelativeTolerance.
                    if (hpdOccurrence.FixedLengthTolerance.ToleranceType == ToleranceTypeEnum.Absolute)
                    {
                        property = new LengthProperty(hpdOccurrence.FixedLengthTolerance.AbsoluteTolerance);
                    }
                    else
                    {
                        property = new PercentProperty(hpdOccurrence.FixedLengthTolerance.RelativeTolerance);
                    }

                    HpdAccessEnd(hpdOccurrence);

                    return property;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            // Writes the tolerance under the same two gates as the getter. The runtime type of the
            // value decides whether an absolute or a relative tolerance is stored.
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

                    OccBundle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The current settings are kept both to pass to the storage command and to
                    // carry over whichever tolerance component is not being replaced.
                    var oldValue = hpdOccurrence.FixedLengthTolerance;

                    ToleranceSettings newValue;

                    var pInfo = hpdOccurrence.GetType().GetProperty("FixedLengthTolerance");

                    // Given a LengthProperty, the absolute value and the Absolute type are set,
                    // while the stored relative value is copied unchanged. A later read then
                    // returns a LengthProperty.
                    if (value is LengthProperty lengthProperty)
                    {
                        newValue = new ToleranceSettings
                        {
                            AbsoluteTolerance = lengthProperty.GetValueHolder(),
                            RelativeTolerance = oldValue.RelativeTolerance,
                            ToleranceType = ToleranceTypeEnum.Absolute
                        };
                    }
                    else if (value is PercentProperty percentProperty)
                    {
                        // This is the mirror case: a PercentProperty sets the relative value and
                        // the Relative type, while the stored absolute value is kept.
                        newValue = new ToleranceSettings
                        {
                            AbsoluteTolerance = oldValue.AbsoluteTolerance,
                            RelativeTolerance = percentProperty.GetValueHolder(),
                            ToleranceType = ToleranceTypeEnum.Relative
                        };
                    }
                    else
                    {
                        // Access is ended before throwing because this path never reaches the
                        // closing call below. The exception raised is the API's own
                        // ArgumentException, which then passes through the catch block.
                        HpdAccessEnd(hpdOccurrence);
                        throw new QUADATO.Harness.API.Exceptions.ArgumentException("Required length tolerance should be LengthProperty or PercentProperty.");
                    }

                    // A whole new settings object is assigned rather than changing oldValue, so
                    // oldValue still holds the previous settings when the storage command is
                    // invoked.
                    pInfo.SetValue(hpdOccurrence, newValue);

                    InvokePropertyStorageCommand(hpdOccurrence, pInfo.Name, oldValue, newValue);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Returns the end points of the twist.
        /// </summary>
        /// <returns>Returns the enumerator of end points.</returns>
        public IEnumerable<IEndPointBase> GetEndPoints()
        {
            // Collects the twist's end points from the model's children, keeping only OccEndPoint
            // instances and mapping each to its API occurrence through the factory.
            try
            {
                var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                // The LINQ chain is deferred, so the factory calls and the cast run when the
                // caller enumerates, after HpdAccessEnd has returned. The cast fails at that point
                // if a mapped item does not implement IEndPointBase.
                IEnumerable<IEndPointBase> result = hpdOccurrence.Children.OfType<OccEndPoint>().Select(p => _occFactory.GetApiOccurrence(p)).Cast<IEndPointBase>();

                HpdAccessEnd(hpdOccurrence);

                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Returns the control points of the path.
        /// </summary>
        /// <returns>Returns the list of control points.</returns>
        public IList<IControlPoint> GetControlPoints()
        {
            // Delegates to the shared path helper rather than opening the model here.
            return this.GetControlPointsOfPath();
        }

        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // User defined properties are read through a shared helper.
                return this.GetUserDefinedProperties();
            }
            set
            {
                // The setter passes the list straight to the helper, without its own null check.
                this.SetUserDefinedProperties(value);
            }
        }

        /// <summary>
        /// Gets or sets the wire harness owner.
        /// </summary>
        public IOccWireHarness WireHarness
        {
            get
            {
                // Resolves the owning wire harness through a shared helper.
                return this.GetWireHarness();
            }
            set
            {
                // Assigning a different harness is handled entirely by the helper.
                this.SetWireHarness(value);
            }
        }

        /// <summary>
        /// Gets or sets electrical options.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                // Electrical options are read through a shared helper.
                return this.GetElectricalOptions();
            }
            set
            {
                // The value is validated as non-null before the helper receives it, so a null list
                // fails here.
                Validations.ValidateNonNullArguments(() => value);
                this.SetElectricalOptions(value);
            }
        }

        /// <summary>
        /// Gets the cable unit parent.
        /// </summary>
        public IOccCableUnit CableUnit
        {
            get
            {
                // This property is read-only; the cable unit parent comes from a helper.
                return this.GetCableUnit();
            }
        }

        /// <summary>
        /// Gets or sets the selectable of the occurrence.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    // Selectable is read straight from the model's field of the same name.
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var booleanProperty = new BooleanProperty(hpdOccurrence.Selectable);

                    HpdAccessEnd(hpdOccurrence);

                    return booleanProperty;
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
                    // Null is rejected before the model is opened, so no access cycle starts for a
                    // null value.
                    Validations.ValidateNonNullArguments(() => value);

                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdOccurrence.Selectable;
                    var newValue = (bool)value.Value;

                    var pInfo = hpdOccurrence.GetType().GetProperty("Selectable");
                    pInfo.SetValue(hpdOccurrence, newValue);

                    // Whether the model property carries an EditorAttribute, including inherited
                    // ones, decides the query string passed on. For example, if Selectable has no
                    // such attribute, the query is empty; if it has one, the query is
                    // "Selectable".
                    var attrib = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var query = pInfo.Name;
                    if ((attrib == null) || (attrib.Length == 0))
                    {
                        query = string.Empty;
                    }

                    // This overload takes the query as a fifth argument after the old and new
                    // values.
                    InvokePropertyStorageCommand(hpdOccurrence, pInfo.Name, oldValue, newValue, query);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Exportable3D property of the occurrence.
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get
            {
                // Exportable3D is read and written only through helpers.
                return this.GetExportable3D();
            }
            set
            {
                // Null is rejected here before the helper is reached.
                Validations.ValidateNonNullArguments(() => value);
                this.SetExportable3D(value);
            }
        }

        /// <summary>
        /// Returns the length value of a twist with possible fixed length tolerance.
        /// This length value equals with the length value in the get length annotation.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Length wraps the model's Length_VH value holder, which is distinct from the
                    // RawLength_VH value read by RawLength.
                    var lengthProperty = new LengthProperty(hpdOccurrence.Length_VH);

                    HpdAccessEnd(hpdOccurrence);

                    return lengthProperty;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Returns the raw length value of a twist.
        /// </summary>
        public LengthProperty RawLength
        {
            get
            {
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // RawLength reads the model's RawLength_VH instead of Length_VH, so the two
                    // properties can report different values for the same twist.
                    var lengthProperty = new LengthProperty(hpdOccurrence.RawLength_VH);

                    HpdAccessEnd(hpdOccurrence);

                    return lengthProperty;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the bending radii visualization. If visualization is enabled, the color-coded arcs
        /// appear around every corner in a twist.
        /// </summary>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name BendingRadiiCheck maps onto the model field BendHighlighting.
                    var booleanProperty = new BooleanProperty(hpdOccurrence.BendHighlighting);

                    HpdAccessEnd(hpdOccurrence);

                    return booleanProperty;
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
                    Validations.ValidateNonNullArguments(() => value);

                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdOccurrence.BendHighlighting;
                    var newValue = (bool)value.Value;

                    // The literal "BendHighlighting" must match the model property for the
                    // reflective write and the query lookup to work.
                    var pInfo = hpdOccurrence.GetType().GetProperty("BendHighlighting");
                    pInfo.SetValue(hpdOccurrence, newValue);

                    var attrib = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var query = pInfo.Name;
                    if ((attrib == null) || (attrib.Length == 0))
                    {
                        query = string.Empty;
                    }

                    // The query is either this property's name or empty, depending on the
                    // EditorAttribute check above.
                    InvokePropertyStorageCommand(hpdOccurrence, pInfo.Name, oldValue, newValue, query);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the interpolation algorithm.
        /// </summary>
        public ApiPathInterpolationAlgorithm Interpolation
        {
            get
            {
                // Interpolation is read and written through shared helpers.
                return this.GetInterpolation();
            }
            set
            {
                // Null is rejected before the helper is called.
                Validations.ValidateNonNullArguments(() => value);
                this.SetInterpolation(value);
            }
        }

        /// <summary>
        /// Gets or sets the bending radius.
        /// </summary>
        public LengthProperty BendingRadius
        {
            get
            {
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // BendingRadius is backed by the model's PathInterpolationRadius_VH value
                    // holder.
                    var lengthProperty = new LengthProperty(hpdOccurrence.PathInterpolationRadius_VH);

                    HpdAccessEnd(hpdOccurrence);
                    return lengthProperty;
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
                    Validations.ValidateNonNullArguments(() => value);

                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdOccurrence.PathInterpolationRadius_VH;
                    // The value holder object itself is stored, not a plain number. The old and
                    // new values passed to the storage command are therefore both holder objects.
                    var newValue = value.GetValueHolder();

                    // The reflected name must match the model property, since the same name also
                    // feeds the storage command and the query.
                    var pInfo = hpdOccurrence.GetType().GetProperty("PathInterpolationRadius_VH");
                    pInfo.SetValue(hpdOccurrence, newValue);

                    var attrib = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var query = pInfo.Name;
                    if ((attrib == null) || (attrib.Length == 0))
                    {
                        query = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdOccurrence, pInfo.Name, oldValue, newValue, query);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the fixed length property.
        /// </summary>
        public BooleanProperty FixedLength
        {
            get
            {
                // FixedLength is the gate read by CustomizedTolerance and RequiredLengthTolerance.
                // Setting it false makes both of those properties throw on read and write.
                return this.GetFixedLength();
            }
            set
            {
                // Null is rejected before the helper changes the fixed-length state.
                Validations.ValidateNonNullArguments(() => value);
                this.SetFixedLength(value);
            }
        }

        /// <summary>
        /// Gets or sets the required length, when fixed length is set.
        /// </summary>
        public LengthProperty RequiredLength
        {
            get
            {
                // The required length is read through a helper. Per the summary, it applies only
                // when fixed length is set.
                return this.GetRequiredLength();
            }
            set
            {
                // Null is rejected before the helper stores the length.
                Validations.ValidateNonNullArguments(() => value);
                this.SetRequiredLength(value);
            }
        }

        /// <summary>
        /// Gets or sets snapping to required length. If it is true and required length property of twist has some valid value,
        /// twist will snap to that value. This means that paths will automatically
        /// be extended to reach the required length.
        /// </summary>
        public BooleanProperty SnapToRequiredLength
        {
            get
            {
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // SnapToRequiredLength is backed by the model's HasSnap flag.
                    var booleanProperty = new BooleanProperty(hpdOccurrence.HasSnap);

                    HpdAccessEnd(hpdOccurrence);
                    return booleanProperty;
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
                    Validations.ValidateNonNullArguments(() => value);

                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdOccurrence.HasSnap;
                    var newValue = (bool)value.Value;

                    // "HasSnap" must match the model property name for both the write and the
                    // attribute lookup.
                    var pInfo = hpdOccurrence.GetType().GetProperty("HasSnap");
                    pInfo.SetValue(hpdOccurrence, newValue);

                    var attrib = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var query = pInfo.Name;
                    if ((attrib == null) || (attrib.Length == 0))
                    {
                        query = string.Empty;
                    }

                    // The change is recorded with the property name, both flags and the query
                    // chosen above.
                    InvokePropertyStorageCommand(hpdOccurrence, pInfo.Name, oldValue, newValue, query);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the length annotation. Length annotation is visible if
        /// the value of LengthAnnotationVisibility is true.
        /// </summary>
        public BooleanProperty LengthAnnotationVisibility
        {
            get
            {
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // LengthAnnotationVisibility is backed by the model's HasLengthAnnotation
                    // flag.
                    var booleanProperty = new BooleanProperty(hpdOccurrence.HasLengthAnnotation);

                    HpdAccessEnd(hpdOccurrence);
                    return booleanProperty;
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
                    Validations.ValidateNonNullArguments(() => value);

                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdOccurrence.HasLengthAnnotation;
                    var newValue = (bool)value.Value;

                    // The reflected name must match the model property, since it feeds both
                    // SetValue and the storage command.
                    var pInfo = hpdOccurrence.GetType().GetProperty("HasLengthAnnotation");
                    pInfo.SetValue(hpdOccurrence, newValue);

                    var attrib = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var query = pInfo.Name;
                    if ((attrib == null) || (attrib.Length == 0))
                    {
                        query = string.Empty;
                    }

                    // The model is written before the change is recorded, and access ends only
                    // after both steps.
                    InvokePropertyStorageCommand(hpdOccurrence, pInfo.Name, oldValue, newValue, query);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the outside diameter property.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                // Outside diameter is read and written through helpers.
                return this.GetOutsideDiameter();
            }
            set
            {
                // Null is rejected before the helper is reached.
                Validations.ValidateNonNullArguments(() => value);
                this.SetOutsideDiameter(value);
            }
        }

        /// <summary>
        /// Gets or sets the twist factor of the occurrence.
        /// </summary>
        public DecimalProperty TwistFactor
        {
            get
            {
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The twist factor value holder is wrapped as a DecimalProperty.
                    var lengthProperty = new DecimalProperty(hpdOccurrence.TwistFactor_VH);

                    HpdAccessEnd(hpdOccurrence);
                    return lengthProperty;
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
                    Validations.ValidateNonNullArguments(() => value);

                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdOccurrence.TwistFactor_VH;
                    // The holder object from the DecimalProperty is stored as is, matching the
                    // type of TwistFactor_VH.
                    var newValue = value.GetValueHolder();

                    var pInfo = hpdOccurrence.GetType().GetProperty("TwistFactor_VH");
                    pInfo.SetValue(hpdOccurrence, newValue);

                    var attrib = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var query = pInfo.Name;
                    if ((attrib == null) || (attrib.Length == 0))
                    {
                        query = string.Empty;
                    }

                    // As in the other setters, the old and new holders and the optional query are
                    // passed after the reflective write.
                    InvokePropertyStorageCommand(hpdOccurrence, pInfo.Name, oldValue, newValue, query);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccWsTwist"/> class.
        /// </summary>
        /// <param name="id">ID of occurrence.</param>
        internal OccWsTwist(string id) : base(id)
        {
        }

        /// <summary>
        /// Finds HPD object that corresponds to API object.
        /// </summary>
        /// <param name="dataRequest">Request for data.</param>
        /// <returns>Found HPD object.</returns>
        internal OccTwist HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checks are made in order: first the API must be initialized, then the occurrence
            // must exist with the right type, and then it must still be registered. The first
            // failing check decides which exception is thrown.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup goes through the BaseOccurrence registry by the stored ID. The "as" cast
            // turns an occurrence of another type into null, which is then reported the same way
            // as a missing ID.
            var hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccTwist;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An object can still be found by ID after removal from the document, so registration
            // with its parent organizer is checked separately.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Ends the data access.
        /// </summary>
        /// <param name="hpdObject">HPD object.</param>
        internal void HpdAccessEnd(OccTwist hpdObject)
        {
            // The ID is refreshed from the model object after each access, so a changed model ID
            // is used by the next lookup. A null argument leaves the stored ID unchanged.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
