using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.LibraryParts.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Commands;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using HD = QUADATO.Harness.Designer;
using Extensions = QUADATO.Harness.API.Common.Extensions;
using IOccWire = QUADATO.Harness.API.Occurrences.Interfaces.IOccWire;
using Property = QUADATO.Harness.API.ApiProperties.Property;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// This is an API wrapper around a wire occurrence, identified only by its ID. Each member
    /// resolves the wire through HpdAccessBegin and releases it with HpdAccessEnd. Setters record
    /// each change as an undoable document edit, and all errors are passed through
    /// ExceptionResolver.
    /// </summary>
    public class OccWdWire : BaseWdWire, IOccWire
    {
        #region API

        /// <summary>
        /// Gets or sets boolean value which indicates whether tolerance is applied on measured length to verify if electrical path fulfills requirements.
        /// <para>This property behaves properly only in case of Workdesk documents.</para>
        /// 
        /// <param>See: <seealso cref="FixedLength" />, <seealso cref="RequiredLengthTolerance" />, <seealso cref="RequiredLength" /></param>
        /// 
        /// <seealso cref="FixedLength" />
        /// <seealso cref="RequiredLengthTolerance" />
        /// <seealso cref="RequiredLength" />
        ///     
        /// </summary>
        /// <exception cref="PropertyIsNotEnabledException">Thrown in case 'Fixed length' property is false</exception>
        public BooleanProperty CustomizedTolerance
        {
            get
            {
                BooleanProperty valueToReturn;
                
                try
                {
                    // This guard runs before the wire is accessed. When fixed length is off, the
                    // flag cannot be read or written and PropertyIsNotEnabledException is thrown,
                    // wrapped by the catch block like the other errors.
                    if (!((bool)FixedLength.Value))
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    
                    
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    valueToReturn = new BooleanProperty(occ.HasCustomFixedLengthTolerance);
                                        
                    this.HpdAccessEnd(occ);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return valueToReturn;
            }
            set
            {
                try
                {
                    if (!((bool)FixedLength.Value))
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = occ.HasCustomFixedLengthTolerance;
                    bool newValue = (bool)value.Value;
                    // The property is looked up by name on the runtime type of the object. The
                    // same name string is passed to the storage command, so the two must stay in
                    // step.
                    PropertyInfo pi = occ.GetType().GetProperty("HasCustomFixedLengthTolerance");
                    pi.SetValue(occ, newValue);
                    // The last argument is null here, while the other setters in this class pass
                    // the reflected name or an empty string.
                    this.InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, null);
                    this.HpdAccessEnd(occ);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets required length tolerance (either <c>LengthProperty</c> or <c>PercentProperty</c>) which is used to verify if electrical path fulfills requirements.
        /// <para>Setter performs input parameter validation and marks document as changed. Document is not saved automatically.</para>
        /// <returns>
        /// Returns property which in case of <c>LengthProperty</c> defines absolute length tolerance of electrical path. In other case property
        /// defines relative tolerance.
        /// </returns>
        /// 
        /// <param name="value">Length or percent property which indicates tolerance value</param>
        /// 
        /// <exception cref="QUADATO.Harness.API.Exceptions.PropertyIsNotEnabledException">Thrown in case fixed length is not enabled or if customized tolerance is not enabled.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentException">Thrown in case tolerance value is neither length nor percent property.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.DocumentNotModifiableException">Thrown in case document is opened in read-only mode</exception>
        /// 
        /// <seealso cref="FixedLength"/>
        /// <seealso cref="CustomizedTolerance"/>
        ///     
        /// </summary>
        public ApiProperties.Property RequiredLengthTolerance
        {
            get
            {
                Property valueToReturn;
                
                try
                {
                    if (!((bool)FixedLength.Value))
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    
                    // Reading CustomizedTolerance also requires fixed length, so the FixedLength
                    // check above runs first. That gives the fixed-length message rather than the
                    // customized-tolerance one when both are off.
                    if (!((bool)CustomizedTolerance.Value))
                        throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
                    
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    // Only the Absolute type returns a LengthProperty. Any other type returns the
                    // relative tolerance as a PercentProperty. A caller can therefore use the
                    // runtime type of the result to tell which tolerance is active.
                    if (occ.FixedLengthTolerance.ToleranceType == QUADATO.Harness.Core.ToleranceTypeEnum.Absolute)
                        valueToReturn = new LengthProperty(occ.FixedLengthTolerance.AbsoluteTolerance);
                    else
                        valueToReturn = new PercentProperty(occ.FixedLengthTolerance.RelativeTolerance);
                    
                    this.HpdAccessEnd(occ);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return valueToReturn;
            }
            set
            {
                try
                {
                    if (!((bool)FixedLength.Value))
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    
                    if (!((bool)CustomizedTolerance.Value))
                        throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
                    
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    // The old settings are kept in full, so the storage command can restore both
                    // tolerance components and the type together.
                    ToleranceSettings oldValue = occ.FixedLengthTolerance;
                    ToleranceSettings newValue;
                    
                    PropertyInfo pi = occ.GetType().GetProperty("FixedLengthTolerance");
                    
                    // Only LengthProperty and PercentProperty are accepted. LengthProperty is
                    // tested first, so a value matching both casts is treated as absolute.
                    // Whichever component is not being set is copied from the old settings, so
                    // switching the tolerance type does not lose the other value. For example,
                    // with old settings of absolute 2 mm, relative 5% and type Absolute, setting a
                    // PercentProperty of 10% gives absolute 2 mm, relative 10% and type Relative.
                    if ((value as LengthProperty) !=  null)
                    {
                        newValue = new ToleranceSettings
                        {
                             AbsoluteTolerance = (value as LengthProperty).GetValueHolder()
                            ,RelativeTolerance = oldValue.RelativeTolerance
                            ,ToleranceType = ToleranceTypeEnum.Absolute
                        };
                    }
                    else if ((value as PercentProperty) !=  null)
                    {
                        newValue = new ToleranceSettings
                        {
                             AbsoluteTolerance = oldValue.AbsoluteTolerance
                            ,RelativeTolerance = (value as PercentProperty).GetValueHolder()
                            ,ToleranceType = ToleranceTypeEnum.Relative
                        };
                    }
                    else
                    {
                        // The object is released before the argument exception is thrown. The
                        // catch block then passes that exception through ExceptionResolver like
                        // any other error.
                        this.HpdAccessEnd(occ);
                        throw new QUADATO.Harness.API.Exceptions.ArgumentException("Required length tolerance should be LengthProperty or PercentProperty.");
                    }
                  
                    pi.SetValue(occ, newValue);
                    // The object is changed through reflection first, and the old and new values
                    // are then handed to the storage command. That command is what records the
                    // change as an undoable document edit. If this call were removed, the object
                    // would change without an undo entry.
                    this.InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, null);
                    this.HpdAccessEnd(occ);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Errors from reconnecting are passed through ExceptionResolver, consistent with the other
        /// members.
        /// </summary>
        public override void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                this.ReconnectWire(from, to);
            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public override IEnumerable<IPinBase> GetConnectedPins()
        {
            List<IPinBase> valueToReturn = new List<IPinBase>();
            
            try
            {
                // Full data is requested here, while the property accessors use Common. Node and
                // pin traversal relies on the fuller request.
                OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Full);
                
                // The result holds one entry per connected node of the wire, in the order GetNodes returns
                // them.
                foreach (OccNode node in occ.GetNodes())
                {
                    // Each connected pin is looked up through the API occurrence factory, so the
                    // caller receives API wrappers rather than core objects.
                    var occpin = node.GetConnectedIOccPin();
                    if (occpin == null)
                        continue;
                    // The pin is converted with an "as" cast to BaseOccurrence before the factory
                    // call, and the factory result is then cast directly to IPinBase.
                    var pinbase = (IPinBase)_occFactory.GetApiOccurrence(occpin as QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence);
                    valueToReturn.Add(pinbase);
                }
                this.HpdAccessEnd(occ);
                
                return valueToReturn;
                
            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public override IList<IControlPoint> GetControlPoints()
        {
            // Control points are collected by the shared path extension, not read from the wire
            // object here.
            return Extensions.GetControlPointsOfPath(this);
        }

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

        /// <summary>
        /// Gets or sets the wire harness which contains the wire.
        /// <para>Only those wires which are added to specific wire harness contain this property.
        /// In case that wire is not added to any wire harness, it can be obtained by the method <c>GetWireHarness</c>.</para>
        /// <para>Setter performs input parameter validation and marks document as changed. Document is not saved automatically.</para>
        /// <para>This property behaves properly only in case of Workdesk documents.</para>
        /// </summary>
        /// <returns>
        /// Returns wire harness which contains this <c>OccWdWire</c> or null in case that wire is not added to any wire harness.
        /// </returns>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentNullException">Thrown in case of setter parameter is null</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.DocumentNotModifiableException">Thrown in case document is opened in read-only mode</exception>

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
        /// Gets or sets supplier of library part.
        /// <para>Setter performs input parameter validation and marks document as changed. Document is not saved automatically.</para>
        /// <returns>
        /// Returns supplier of library part.
        /// </returns>
        /// <exception cref="ArgumentNullException">Thrown in case of setter parameter is null</exception>
        /// <exception cref="DocumentNotModifiableException">Thrown in case document is opened in read-only mode</exception>
        /// </summary>
        public LibraryPartNumber Supplier
        {
            get
            {
                return this.GetSupplier();
            }
            set
            {
                // Null is rejected before the supplier is passed on. The null-argument exception
                // lists this in its documentation.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSupplier(value);
            }
        }

        /// <summary>
        /// Gets or sets manufacturer of library part.
        /// <para>Setter performs input parameter validation and marks document as changed. Document is not saved automatically.</para>
        /// <returns>
        /// Returns manufacturer of library part.
        /// </returns>
        /// <exception cref="ArgumentNullException">Thrown in case of setter parameter is null</exception>
        /// <exception cref="DocumentNotModifiableException">Thrown in case document is opened in read-only mode</exception>
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            get
            {
                return this.GetManufacturer();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetManufacturer(value);
            }
        }

        /// <summary>
        /// Gets or sets electrical options of wire.
        /// <para>Setter performs input parameter validation and marks document as changed. Document is not saved automatically.</para>
        /// </summary>
        /// <returns>
        /// Returns electrical options of wire.
        /// </returns>
        /// 
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentNullException">Thrown in case of setter parameter is null</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.DocumentNotModifiableException">Thrown in case document is opened in read-only mode</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ElectricalOptionConflictException">Thrown in case of conflicts between electrical options</exception>
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetElectricalOptions(value);
            }
        }

        /// <summary>
        /// Gets or sets the property InBom. Only available in Workdesk.
        /// </summary>
        public QUADATO.Harness.API.ApiProperties.BooleanProperty InBom
        {
            get
            {
                BooleanProperty returnValue;
                
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(occ.InBom);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }

            set
            {
                try
                {
                    // Validation is inside the try block, so a null value is reported through
                    // ExceptionResolver like any other error.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = occ.InBom;
                    // The new value is taken by casting value.Value to bool, so the property must
                    // hold a boolean.
                    bool newValue = (bool)value.Value;
                    PropertyInfo pi = occ.GetType().GetProperty("InBom");
                    pi.SetValue(occ, newValue);

                    // The last argument to the storage command depends on the EditorAttribute. If
                    // the property carries one, including an inherited one, the name is passed.
                    // Otherwise an empty string is passed. The property name itself is always
                    // passed as the second argument.
                    object[] attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = pi.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyName = String.Empty;

                    // The old value was captured before SetValue ran, so the command holds the
                    // true previous state for undo.
                    this.InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, propertyName);
                    
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the cable unit to which this wire belongs in the case of multiconductors and multicores
        /// </summary>
        public IOccCableUnit CableUnit
        {
            get
            {
                return this.GetCableUnit();
            }
        }

        public QUADATO.Harness.API.ApiProperties.BooleanProperty QuadatoExport
        {
            get
            {
                BooleanProperty returnValue;

                // This rapid-part check runs outside the try block. Its NotSupportedException
                // therefore reaches the caller without going through ExceptionResolver. It also
                // reads IsRapid before the wire is accessed.
                if ((bool)IsRapid.Value)
                {
                    throw new QUADATO.Harness.API.Exceptions.NotSupportedException("This property is not supported on rapid part.");
                }

                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(occ.P8Exportable);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }

            set
            {
                // The same rapid-part guard as in the getter. It runs before null validation, so a
                // rapid part rejects even a null value with NotSupportedException.
                if ((bool)IsRapid.Value)
                {
                    throw new QUADATO.Harness.API.Exceptions.NotSupportedException("This property is not supported on rapid part.");
                }

                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = occ.P8Exportable;
                    bool newValue = (bool)value.Value;
                    PropertyInfo pi = occ.GetType().GetProperty("P8Exportable");
                    pi.SetValue(occ, newValue);

                    object[] attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = pi.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyName = String.Empty;

                    this.InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, propertyName);
                    
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the property Selectable. Only available in Workdesk.
        /// </summary>
        public QUADATO.Harness.API.ApiProperties.BooleanProperty Selectable
        {
            get
            {
                BooleanProperty returnValue;
                
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(occ.Selectable);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = occ.Selectable;
                    bool newValue = (bool)value.Value;
                    PropertyInfo pi = occ.GetType().GetProperty("Selectable");
                    pi.SetValue(occ, newValue);

                    object[] attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = pi.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyName = String.Empty;

                    this.InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, propertyName);

                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the property Exportable3D. Only available in Workdesk.
        /// </summary>
        public QUADATO.Harness.API.ApiProperties.BooleanProperty Exportable3D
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
        /// Gets the length of the wire. The value of the length is updated automatically at save and is read only.
        /// </summary>
        public override QUADATO.Harness.API.ApiProperties.LengthProperty Length
        {
            // There is no setter. The length is derived and is only updated when the document is
            // saved.
            get
            {
                LengthProperty returnValue;
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A new LengthProperty is built on every read. The returned object reflects
                    // the length at the time of the call and does not track later changes.
                    returnValue = new LengthProperty(occ.Length_VH);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Gets the raw length of the wire. The value of the length is updated automatically at save and is read only.
        /// </summary>
        public QUADATO.Harness.API.ApiProperties.LengthProperty RawLength
        {
            get
            {
                LengthProperty returnValue;
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Like Length, this is read-only and refreshed at save. It reads the raw
                    // length value instead of the processed length.
                    returnValue = new LengthProperty(occ.RawLength_VH);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return returnValue;
            }

        }

        /// <summary>
        /// Gets or sets the check of bending radii. Only available in Workdesk.
        /// </summary>
        public QUADATO.Harness.API.ApiProperties.BooleanProperty BendingRadiiCheck
        {
            get
            {
                BooleanProperty returnValue;
                
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // BendingRadiiCheck is backed by the BendHighlighting flag on the control
                    // path.
                    returnValue = new BooleanProperty(occ.BendHighlighting);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = occ.BendHighlighting;
                    bool newValue = (bool)value.Value;
                    PropertyInfo pi = occ.GetType().GetProperty("BendHighlighting");
                    pi.SetValue(occ, newValue);

                    object[] attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = pi.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyName = String.Empty;

                    this.InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, propertyName);

                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the outside diameter which is derived from properties Cross-Section Diameter, Number of Wires and Insulation
        /// </summary>
        public override QUADATO.Harness.API.ApiProperties.LengthProperty OutsideDiameter
        {
            get
            {
                return this.GetOutsideDiameter();
            }
        }

        /// <summary>
        /// Gets or sets the interpolation type of polyline.
        /// </summary>
        /// <returns>Type of polyline interpolation.</returns>     
        public ApiPathInterpolationAlgorithm Interpolation
        {
            get
            {
                return this.GetInterpolation();
            }
            set
            {
                // Null is rejected before the interpolation type is applied.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetInterpolation(value);
            }
        }

        /// <summary>
        /// Gets or sets the interpolation radius.
        /// </summary>
        /// <returns>Interpolation radius.</returns>     
        public QUADATO.Harness.API.ApiProperties.LengthProperty BendingRadius
        {
            get
            {
                LengthProperty returnValue;
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new LengthProperty(occ.PathInterpolationRadius_VH);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value holder is captured before SetValue so the undo entry can
                    // restore the previous radius.
                    ValueHolder oldValue = occ.PathInterpolationRadius_VH;
                    // The radius is stored as the value holder of the LengthProperty, not as a
                    // plain number, so its unit information travels with it.
                    ValueHolder newValue = value.GetValueHolder();
                    PropertyInfo pi = occ.GetType().GetProperty("PathInterpolationRadius_VH");
                    pi.SetValue(occ, newValue);

                    object[] attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = pi.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyName = String.Empty;

                    this.InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, propertyName);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets boolean value which indicates whether tolerance is applied when measuring electrical path to determine
        /// that it has fixed length.
        /// <para>Setter performs input parameter validation and marks document as changed. Document is not saved automatically.</para>
        /// <para>This property behaves properly only in case of Workdesk documents.</para>
        /// </summary>
        /// <returns>
        /// Returns true if track has <see cref="RequiredLength"/> which must be taken into account when check electrical path length.
        /// Otherwise returns false.
        /// </returns>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentNullException">Thrown in case of setter parameter is null</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.DocumentNotModifiableException">Thrown in case document is opened in read-only mode</exception>
        public QUADATO.Harness.API.ApiProperties.BooleanProperty FixedLength
        {
            get
            {
                return this.GetFixedLength();
            }
            set
            {
                // Turning fixed length off makes CustomizedTolerance and RequiredLengthTolerance
                // throw PropertyIsNotEnabledException on both read and write.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetFixedLength(value);
            }
        }

        /// <summary>
        /// Gets or sets required length which is used to verify if electrical path fulfills requirements.
        /// <para>Setter performs input parameter validation and marks document as changed. Document is not saved automatically.</para>
        /// <para>This property behaves properly only in case of Workdesk documents.</para>
        /// </summary>
        /// <returns>
        /// Returns property which defines required length of electrical path.
        /// </returns>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentNullException">Thrown in case of setter parameter is null</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.DocumentNotModifiableException">Thrown in case document is opened in read-only mode</exception>
        public QUADATO.Harness.API.ApiProperties.LengthProperty RequiredLength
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
        /// Gets or sets boolean value which indicates whether electrical path is placed and routed to have desired length
        /// which is identified by property <c>RequiredLength</c>.
        /// <para>Setter performs input parameter validation and marks document as changed. Document is not saved automatically.</para>
        /// <para>This property behaves properly only in case of Workdesk documents.</para>
        /// </summary>
        /// <returns>
        /// Returns true if track has <c>RequiredLength</c> which must be placed and routed to defined length. Otherwise returns false.
        /// </returns>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentNullException">Thrown in case of setter parameter is null</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.DocumentNotModifiableException">Thrown in case document is opened in read-only mode</exception>        
        public QUADATO.Harness.API.ApiProperties.BooleanProperty SnapToRequiredLength
        {
            get
            {
                BooleanProperty returnValue;
                
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // SnapToRequiredLength is backed by the HasSnap flag.
                    returnValue = new BooleanProperty(occ.HasSnap);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = occ.HasSnap;
                    bool newValue = (bool)value.Value;
                    PropertyInfo pi = occ.GetType().GetProperty("HasSnap");
                    pi.SetValue(occ, newValue);

                    object[] attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = pi.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyName = String.Empty;

                    this.InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, propertyName);

                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the visibility of cable length annotation.
        /// </summary>
        /// <returns>Visibility of cable length annotation.</returns> 
        public QUADATO.Harness.API.ApiProperties.BooleanProperty LengthAnnotationVisibility
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Visibility of the length annotation is backed by the HasLengthAnnotation
                    // flag.
                    returnValue = new BooleanProperty(occ.HasLengthAnnotation);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = occ.HasLengthAnnotation;
                    bool newValue = (bool)value.Value;
                    PropertyInfo pi = occ.GetType().GetProperty("HasLengthAnnotation");
                    pi.SetValue(occ, newValue);

                    object[] attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = pi.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyName = String.Empty;

                    this.InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, propertyName);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the color of stripe.
        /// </summary>
        /// <returns>Color of stripe.</returns>
        public QUADATO.Harness.API.ApiProperties.ColorProperty StripeColor
        {
            get
            {
                return this.GetStripeColor();
            }
        }

        /// <summary>
        /// Gets the cross section of wire. 
        /// </summary>
        public override QUADATO.Harness.API.ApiProperties.AreaProperty CrossSection
        {
            get
            {
                return this.GetCrossSection();
            }
        }

        /// <summary>
        /// Gets the min bending radius factor.
        /// </summary>
        public QUADATO.Harness.API.ApiProperties.DecimalProperty MinBendingRadiusFactor
        {
            get
            {
                return this.GetMinBendingRadiusFactor();
            }
        }

        /// <summary>
        /// This property concatenates all the connected pins of the wire separated by ", "
        /// </summary>
        public override QUADATO.Harness.API.ApiProperties.TextProperty ConnectedPins
        {
            get
            {
                TextProperty returnValue;
                
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The text comes from the wire's UI pin summary, which the documentation
                    // describes as joined with ", ".
                    returnValue = new TextProperty(occ.ConnectedPinsUI);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }

        }

        /// <summary>
        /// Gets or sets the electrical class.
        /// </summary>
        public QUADATO.Harness.API.ApiProperties.TextProperty ElClass
        {
            get
            {
                TextProperty returnValue;
                
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new TextProperty(occ.ElClass);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    string oldValue = occ.ElClass;
                    // The new text is taken by casting value.Value to string. Non-null validation
                    // covers only the property object, not its contained value.
                    string newValue = (string)value.Value;
                    PropertyInfo pi = occ.GetType().GetProperty("ElClass");
                    pi.SetValue(occ, newValue);

                    object[] attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = pi.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyName = String.Empty;

                    this.InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, propertyName);

                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets or sets the separation code.
        /// </summary>
        public QUADATO.Harness.API.ApiProperties.TextProperty SeparationCode
        {
            get
            {
                TextProperty returnValue;
                
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new TextProperty(occ.SeparationCode);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    string oldValue = occ.SeparationCode;
                    // The new text is taken from value.Value by the same string cast as the
                    // electrical class setter.
                    string newValue = (string)value.Value;
                    PropertyInfo pi = occ.GetType().GetProperty("SeparationCode");
                    pi.SetValue(occ, newValue);

                    object[] attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = pi.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyName = String.Empty;

                    this.InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, propertyName);

                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Read-only. The material code comes from the wire object and cannot be changed here.
        /// </summary>
        public override QUADATO.Harness.API.ApiProperties.TextProperty MaterialCode
        {
            get
            {
                TextProperty returnValue;
                
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new TextProperty(occ.MaterialCode);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
        }
        public override QUADATO.Harness.API.ApiProperties.TextProperty Imprint
        {
            get
            {
                TextProperty returnValue;
                
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new TextProperty(occ.Imprint);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    string oldValue = occ.Imprint;
                    // The imprint is written through the same reflection and storage-command steps
                    // as the other text setters, so it is undoable as well.
                    string newValue = (string)value.Value;
                    PropertyInfo pi = occ.GetType().GetProperty("Imprint");
                    pi.SetValue(occ, newValue);

                    object[] attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = pi.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyName = String.Empty;

                    this.InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, propertyName);

                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Read-only. The value is taken from the wire's library data when accessed.
        /// </summary>
        public QUADATO.Harness.API.ApiProperties.ResistivityProperty Resistivity
        {
            get
            {
                ResistivityProperty returnValue;
                
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new ResistivityProperty(occ.Resistivity);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
        }
        public QUADATO.Harness.API.ApiProperties.VoltageProperty MaxVoltage
        {
            get
            {
                VoltageProperty returnValue;
                
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new VoltageProperty(occ.MaxVoltage);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
        }
        public QUADATO.Harness.API.ApiProperties.TextProperty Strands
        {
            get
            {
                TextProperty returnValue;
                
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new TextProperty(occ.Strands);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
        }
        /// <summary>
        /// Read-only. This reports whether the wire has insulation as recorded on the wire object.
        /// </summary>
        public QUADATO.Harness.API.ApiProperties.BooleanProperty Insulation
        {
            get
            {
                BooleanProperty returnValue;
                
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(occ.Insulation);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
        }
        public QUADATO.Harness.API.ApiProperties.CurrentProperty MaxCurrent
        {
            get
            {
                CurrentProperty returnValue;
                
                try
                {
                    OccWire occ = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new CurrentProperty(occ.MaxCurrent);
                    this.HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
        }

        public override QUADATO.Harness.API.ApiProperties.ColorProperty Color
        {
            get
            {
                // Colour lookup is delegated to the shared wire extension rather than read here.
                return QUADATO.Harness.API.Common.OccWireExtension.GetColor(this);
            }
        }
        #endregion

        #region Internal members
        /// <summary>
        /// Only the ID is stored. Every access resolves the live object again through
        /// HpdAccessBegin, so this wrapper never holds a reference to the core object.
        /// </summary>
        internal OccWdWire(string id)
            : base(id)
        { }

        /// <summary>
        /// Every member that touches the underlying wire object goes through this method first, and
        /// it checks three things in a fixed order. First, the API must be in the Initialized
        /// state. Second, the stored ID must resolve to an OccWire. Third, that wire must still be
        /// registered with its parent organizer. Each failed check throws its own exception type,
        /// so callers can tell an uninitialized API from a missing object and from a deleted one.
        /// </summary>
        internal QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // This check comes before any lookup, so no document object is touched while the API
            // is in any other state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The lookup is by ID and uses an "as" cast. If the ID belongs to an occurrence that
            // is not an OccWire, the result is null, and the next check reports it as a missing
            // object rather than throwing a cast exception.
            OccWire hpdObject = ProjectCore.SelfControler<BaseOccurrence>.FindInstance(_ID) as OccWire;

            if (hpdObject == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // An object can still be found by ID after it has been removed from the document. This
            // registration check is what stops edits and reads on such a stale wire.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            
            return hpdObject;
        }

        /// <summary>
        /// Always pair this with HpdAccessBegin on the same object. It copies the object's current
        /// ID back into _ID, so later calls look up the same wire even if its ID has changed in
        /// between. A null argument is ignored and leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Designer.OccWire hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
