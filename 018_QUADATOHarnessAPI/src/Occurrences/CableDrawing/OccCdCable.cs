/*
 * Exposes one cable of a cable drawing to API callers as a thin wrapper that holds only an ID and
 * finds the internal OccCCable again on every property access. Each getter or setter first calls
 * HpdAccessBegin, which checks the API state, resolves the ID and rejects an occurrence that is no
 * longer registered in its organizer. It then reads or writes the wanted field and ends with
 * HpdAccessEnd, which copies the ID back. Setters capture the old value, write the new one and
 * pass both to InvokePropertyStorageCommand. Every exception raised inside an accessor leaves
 * through ExceptionResolver.ResolveAllExceptions.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    using DataStructures;
    using DataStructures.Appearance;
    using Exceptions;
    using Interfaces;
    using ProjectCore;
    using ProjectCore.Occurrences.CableDrawing;
    using ProjectCore.Occurrences.CableDrawing.Enums;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;

    /// <summary>
    /// Represents a cable in a cable drawing.
    /// </summary>
    public class OccCdCable : BaseCdDrawableOccurrence, I2DStyleableOccurrence, IReadOnlyElectricalOptionsMember, ICdOverriddenDirection, ICdControlPath, IOcc2DControlPath
    {
        /// <summary>
        /// Gets user defined property values.
        /// </summary>
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Starts empty so the variable is assigned before the try; if anything fails, the
                // catch throws instead, so this empty list is not what the caller receives.
                var propertyBindingList = new BindingList<ApiProperties.UserDefinedProperty>();

                try
                {
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Each internal property becomes a UserDefinedProperty keyed by its
                    // PropertyName and wrapping an API property built by the factory, so the
                    // caller gets new API objects rather than the internal collection.
                    propertyBindingList = new BindingList<ApiProperties.UserDefinedProperty>(
                        hpdOccurrence
                            .Properties
                            .Select(p => new ApiProperties.UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p)))
                            .ToList());

                    propertyBindingList.RaiseListChangedEvents = true;
                    // The handler is attached only after the list is built, so the initial items
                    // raise nothing; only additions, removals or edits the caller makes later are
                    // routed to ChangeUserDefinedProperties.
                    propertyBindingList.ListChanged += this.ChangeUserDefinedProperties;

                    // HpdAccessEnd runs only on success; when an exception skips it nothing is
                    // left open, because HpdAccessEnd only refreshes the stored ID.
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                // Map the list to API instances, do not return the HPD list.
                return propertyBindingList;
            }

            set
            {
                try
                {
                    // Entries clash only when both Name and the runtime type of Property match.
                    // Example: two "Code" entries that are both TextProperty throw
                    // DuplicateUserDefinedPropertyException, while a "Code" TextProperty next to a
                    // "Code" BooleanProperty is accepted. A null value fails here in ToList and
                    // goes through the resolver.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The whole Properties collection is replaced by this new list, so any
                    // existing user defined property missing from value is dropped, and an empty
                    // value removes them all.
                    var hpdPropertyList = new Core.Props.Collections.PropertyList();

                    hpdPropertyList.AddRange(
                        value
                            .Select(p => p.CreateHpDUserDefinedProperty())
                            .ToList());

                    // Assigning through a variable typed as BaseOccurrence binds Properties to the
                    // member as declared on the base type, which differs from OccCCable only if
                    // that class hides Properties with its own member.
                    ProjectCore.Occurrences.BaseOccurrence hpdBaseOccurrence = hpdOccurrence;
                    hpdBaseOccurrence.Properties = hpdPropertyList;

                    // The PropGrid_Update event carries the parent organizer and the name
                    // "Properties" so the drawing refreshes. Unlike the other setters, this change
                    // goes through no storage command.
                    Harness.Common.Singleton<Core.Events.EventProvider>.Instance.Invoke(
                        Core.Events.NamedEvents.PropGrid_Update,
                        null,
                        new object[] { hpdBaseOccurrence?.ParentOrganizer, "Properties" });

                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the supplier of this occurrence.
        /// </summary>
        public DataStructures.LibraryPartNumber Supplier
        {
            get
            {
                // Delegates to a shared extension method; no model access happens in this class
                // for the supplier.
                return this.GetSupplier();
            }
        }

        /// <summary>
        /// Gets the manufacturer of this occurrence.
        /// </summary>
        public DataStructures.LibraryPartNumber Manufacturer
        {
            get
            {
                // Delegates to a shared extension method, like Supplier.
                return this.GetManufacturer();
            }
        }

        /// <summary>
        /// Gets or sets the selectable property.
        /// </summary>
        /// <remarks>
        /// This property is available for occurrences in logical and physical views.
        /// </remarks>
        public ApiProperties.BooleanProperty Selectable
        {
            get
            {
                try
                {
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The bool is copied into a new BooleanProperty before HpdAccessEnd, so later
                    // model changes do not alter the returned object.
                    var selectable = new ApiProperties.BooleanProperty(hpdOccurrence.Selectable);

                    this.HpdAccessEnd(hpdOccurrence);

                    return selectable;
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
                    // The null check runs before HpdAccessBegin, so a null argument fails without
                    // touching the model.
                    Common.Validations.ValidateNonNullArguments(() => value);

                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The old value is read before the write below so the storage command can
                    // receive both values.
                    var oldValue = hpdOccurrence.Selectable;
                    // Unboxing value.Value throws InvalidCastException if it is not a bool, which
                    // is then passed to the resolver.
                    var newValue = (bool)value.Value;

                    // The property is written through reflection on the runtime type; the same
                    // PropertyInfo then supplies the name and the attributes used for the storage
                    // command.
                    var hpdPropertyInfo = hpdOccurrence.GetType().GetProperty("Selectable");
                    hpdPropertyInfo.SetValue(hpdOccurrence, newValue);

                    // The true flag makes inherited EditorAttribute declarations count as well.
                    var attributes = hpdPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var hpdPropertyName = hpdPropertyInfo.Name;

                    // The last argument carries the property name only when an EditorAttribute is
                    // present. Example: without one, the command gets "Selectable" as the name and
                    // an empty string as the last argument; with one, it gets "Selectable" in both
                    // places.
                    if (attributes == null || attributes.Length == 0)
                    {
                        hpdPropertyName = string.Empty;
                    }

                    // The model already holds the new value when this runs; the command receives
                    // old and new values explicitly.
                    this.InvokePropertyStorageCommand(hpdOccurrence, hpdPropertyInfo.Name, oldValue, newValue, hpdPropertyName);

                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'do not apply display configuration' property.
        /// </summary>
        /// <remarks>
        /// This property is available for occurrences in logical and physical views.
        /// </remarks>
        public ApiProperties.BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                try
                {
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var avoidDisplayConfigurationProperty = new ApiProperties.BooleanProperty(hpdOccurrence.AvoidApplyDisplayConfiguration);

                    this.HpdAccessEnd(hpdOccurrence);

                    return avoidDisplayConfigurationProperty;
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
                    // Same sequence as the Selectable setter: null check, read the old value,
                    // reflective write, EditorAttribute check, storage command.
                    Common.Validations.ValidateNonNullArguments(() => value);

                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The internal field is named AvoidApplyDisplayConfiguration, which differs
                    // from the name of this API property, so the reflective lookup must use the
                    // internal name.
                    var oldValue = hpdOccurrence.AvoidApplyDisplayConfiguration;
                    var newValue = (bool)value.Value;

                    var hpdPropertyInfo = hpdOccurrence.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    hpdPropertyInfo.SetValue(hpdOccurrence, newValue);

                    var attributes = hpdPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var hpdPropertyName = hpdPropertyInfo.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        hpdPropertyName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdOccurrence, hpdPropertyInfo.Name, oldValue, newValue, hpdPropertyName);

                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets a list of electrical options.
        /// </summary>
        public IList<ApiProperties.ElectricalOption> ElectricalOptions
        {
            get
            {
                // Delegates to a shared extension that accepts this object as an electrical
                // options member.
                return Common.ElectricalOptionsMemberExtensions.GetElectricalOptions(this);
            }
        }

        /// <summary>
        /// Gets or sets the color of the occurrence.
        /// </summary>
        public ApiProperties.ColorProperty Color
        {
            get
            {
                try
                {
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Only ColorMajor is read; no other color of the internal occurrence is
                    // exposed here.
                    var colorProperty = new ApiProperties.ColorProperty(hpdOccurrence.ColorMajor);

                    this.HpdAccessEnd(hpdOccurrence);

                    return colorProperty;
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
                    Common.Validations.ValidateNonNullArguments(() => value);

                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var oldValue = hpdOccurrence.ColorMajor;
                    // The System.Drawing.Color from the API property is wrapped in a new
                    // FlexColor; a Value that is not a Color throws InvalidCastException.
                    var newValue = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);

                    var hpdPropertyInfo = hpdOccurrence.GetType().GetProperty("ColorMajor");
                    hpdPropertyInfo.SetValue(hpdOccurrence, newValue);

                    var attributes = hpdPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var hpdPropertyName = hpdPropertyInfo.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        hpdPropertyName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdOccurrence, hpdPropertyInfo.Name, oldValue, newValue, hpdPropertyName);

                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the length of this cable occurrence.
        /// </summary>
        public ApiProperties.LengthProperty Length
        {
            get
            {
                try
                {
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Wraps the Length_VH value holder; this property has no setter, so the length
                    // can only be read through this class.
                    var lengthProperty = new ApiProperties.LengthProperty(hpdOccurrence.Length_VH);

                    this.HpdAccessEnd(hpdOccurrence);

                    return lengthProperty;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the information about the outisde diameter of this cable occurrence in accordance with the IEC60708.
        /// </summary>
        public ApiProperties.LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Read-only, wrapping the OutsideDiameter_VH value holder in the same way as
                    // Length.
                    var outsideDiameterProperty = new ApiProperties.LengthProperty(hpdOccurrence.OutsideDiameter_VH);

                    this.HpdAccessEnd(hpdOccurrence);

                    return outsideDiameterProperty;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the information about the electrical class in accordance with the IEC60708.
        /// </summary>
        public ApiProperties.TextProperty ElectricalClass
        {
            get
            {
                try
                {
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Read-only; ElClass is wrapped as text.
                    var electricalClassProperty = new ApiProperties.TextProperty(hpdOccurrence.ElClass);

                    this.HpdAccessEnd(hpdOccurrence);

                    return electricalClassProperty;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the information about the maximal voltage in accordance with the IEC60708.
        /// </summary>
        public ApiProperties.VoltageProperty MaximalVoltage
        {
            get
            {
                try
                {
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Read-only; MaxVoltage is wrapped in a VoltageProperty.
                    var maximalVoltageProperty = new ApiProperties.VoltageProperty(hpdOccurrence.MaxVoltage);

                    this.HpdAccessEnd(hpdOccurrence);

                    return maximalVoltageProperty;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OccCdCable"/> class.
        /// </summary>
        /// <param name="id">The id of the occurrence.</param>
        internal OccCdCable(string id)
           : base(id)
        {
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Locks the hierarchical project data and gets the corresponding internal data model object.
        /// </summary>
        /// <param name="dataRequest">Data which need to be read.</param>
        /// <returns>The hierarchical project data object.</returns>
        internal ProjectCore.Occurrences.CableDrawing.OccCCable HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            var hpdApi = HpdApi.GetInstance();

            // Any state other than Initialized stops every accessor of this class before the model
            // is searched.
            if (hpdApi.Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast yields null both when no instance has this ID and when the ID belongs to
            // an occurrence that is not an OccCCable; both cases end in ObjectInvalidException.
            var hpdOccurrence = SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccCCable;

            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            var hpdBaseOccurrence = hpdOccurrence as ProjectCore.Occurrences.BaseOccurrence;

            if (hpdOccurrence != null)
            {
                // An instance can still be found by ID after its organizer no longer has it
                // registered; that case counts as deleted and throws OccurrenceDeletedException,
                // except for OccBaseNailStatic instances, which pass without registration.
                if (!hpdBaseOccurrence.ParentOrganizer.IsOccRegistered(hpdBaseOccurrence)
                    && !(hpdBaseOccurrence is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
                {
                    throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
                }
            }

            // The caller owns the returned object for the current operation and is expected to
            // hand it to HpdAccessEnd when done.
            return hpdOccurrence;
        }

        /// <summary>
        /// Unlocks the hierarchical project data. It is usually derived with the end of the current operation.
        /// </summary>
        /// <param name="hpdObject">The hierarchical project data.</param>
        internal void HpdAccessEnd(OccCCable hpdObject)
        {
            // A null argument is tolerated and leaves _ID as it was; otherwise the wrapper adopts
            // whatever ID the internal object now reports.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the control points from the model.
        /// </summary>
        /// <returns>The array of <see cref="ICdControlPoint"/>.</returns>
        public IReadOnlyList<ICdControlPoint> GetControlPoints()
        {
            // Delegates to the shared control path extension, passing this cable as the path
            // owner.
            return Common.ControlPath2DExtension.GetControlPointsCd(this);
        }

        #endregion

        #region 2D properties

        /// <summary>
        /// Gets or sets the line pattern.
        /// </summary>
        public Common.Enums.ApiLinePattern LinePattern
        {
            get
            {
                try
                {
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // ShowProperty decides per occurrence whether LinePattern applies; when it
                    // returns false the getter throws PropertyDoesNotExistException instead of
                    // returning a value.
                    if (!hpdOccurrence.ShowProperty("LinePattern"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // The conversion is by underlying numeric value, so ApiLinePattern and the
                    // internal line pattern enum must keep matching values for each member.
                    Common.Enums.ApiLinePattern linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdOccurrence.LinePattern;

                    this.HpdAccessEnd(hpdOccurrence);

                    return linePattern;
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
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The same visibility check guards the setter, so a hidden property can
                    // neither be read nor written.
                    if (!hpdOccurrence.ShowProperty("LinePattern"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    var oldValue = hpdOccurrence.LinePattern;
                    // The API enum is converted to LPattern by numeric value, mirroring the cast
                    // in the getter.
                    MathLib.Styling.LPattern newValue = (QUADATO.Harness.MathLib.Styling.LPattern)value;
                    var hpdPropertyInfo = hpdOccurrence.GetType().GetProperty("LinePattern");
                    hpdPropertyInfo.SetValue(hpdOccurrence, newValue);

                    // This uses the four-argument overload, so no EditorAttribute check or editor
                    // name is involved, unlike the Selectable, AvoidDisplayConfiguration and Color
                    // setters.
                    this.InvokePropertyStorageCommand(hpdOccurrence, hpdPropertyInfo.Name, oldValue, newValue);

                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the line thickness.
        /// </summary>
        public ApiProperties.LengthProperty LineThickness
        {
            get
            {
                try
                {
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Line thickness is gated by the visibility of LineW_VH, the internal name of
                    // this property.
                    if (!hpdOccurrence.ShowProperty("LineW_VH"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    var thicknessProperty = new ApiProperties.LengthProperty(hpdOccurrence.LineW_VH);

                    this.HpdAccessEnd(hpdOccurrence);

                    return thicknessProperty;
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
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (!hpdOccurrence.ShowProperty("LineW_VH"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    var oldValue = hpdOccurrence.LineW_VH;
                    // GetValueHolder converts the API length into the internal value holder type
                    // that LineW_VH stores.
                    var newValue = value.GetValueHolder();
                    var hpdPropertyInfo = hpdOccurrence.GetType().GetProperty("LineW_VH");
                    hpdPropertyInfo.SetValue(hpdOccurrence, newValue);

                    this.InvokePropertyStorageCommand(hpdOccurrence, hpdPropertyInfo.Name, oldValue, newValue);

                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the hatch of the occurrence.
        /// </summary>
        public HatchInfo Hatch
        {
            get
            {
                try
                {
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Returns null when no override pattern is set, even if the fill pattern has
                    // an Original, so callers see only an overridden hatch.
                    var hatchInfo = hpdOccurrence.FillPattern.Override == null ? null : new HatchInfo(hpdOccurrence.FillPattern);

                    this.HpdAccessEnd(hpdOccurrence);

                    return hatchInfo;
                }
                catch (Exception ex)
                {
                    // Unlike the other accessors here, this getter passes
                    // HpdApiNotInitializedException and ObjectInvalidException as extra arguments
                    // to the resolver.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
            }

            set
            {
                try
                {
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The old value is the whole AppearanceEditData object, which is handed to the
                    // storage command alongside the new one.
                    var oldValue = hpdOccurrence.FillPattern;

                    // A null value builds edit data with both Original and Override null, which
                    // clears the hatch. Otherwise the pattern whose Id equals value.Id is looked
                    // up among all library patterns; if the provider is null or no pattern
                    // matches, ArgumentException "Invalid hatch." is thrown and nothing is
                    // written. Original is set to null in both branches.
                    var newValue = value != null ?
                        new Core.Appearance.AppearanceEditData()
                        {
                            Original = null,
                            Override = Core.Library.LibrarySystem.Provider?.GetAllPatterns().FirstOrDefault(p => p.Id == value.Id) ?? throw new Exceptions.ArgumentException("Invalid hatch.")
                        }
                          : new Core.Appearance.AppearanceEditData()
                          {
                              Original = null,
                              Override = null
                          };

                    var hpdPropertyInfo = hpdOccurrence.GetType().GetProperty("FillPattern");
                    hpdPropertyInfo.SetValue(hpdOccurrence, newValue);

                    this.InvokePropertyStorageCommand(hpdOccurrence, hpdPropertyInfo.Name, oldValue, newValue);

                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the new orientation of the insulation direction as it can be overriden.
        /// </summary>
        public Common.Enums.ApiBendEdgeDirection OverriddenDirection
        {
            get
            {
                try
                {
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (hpdOccurrence == null)
                    {
                        throw new Exceptions.ArgumentException($@"Invalid type of occurrence {this.Name}.");
                    }

                    // A hidden OverriddenDirection raises PropertyIsNotEnabledException here, not
                    // the PropertyDoesNotExistException used by the line settings.
                    if (!hpdOccurrence.ShowProperty("OverriddenDirection"))
                    {
                        throw new PropertyIsNotEnabledException("Property is enabled on the main edge only.");
                    }

                    // The internal direction is converted to ApiBendEdgeDirection by numeric
                    // value, so both enums must keep matching values.
                    Common.Enums.ApiBendEdgeDirection overridenDirection = (QUADATO.Harness.API.Common.Enums.ApiBendEdgeDirection)hpdOccurrence.OverriddenDirection;

                    this.HpdAccessEnd(hpdOccurrence);

                    return overridenDirection;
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
                    var hpdOccurrence = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (hpdOccurrence == null)
                    {
                        throw new Exceptions.ArgumentException($@"Invalid type of occurrence {this.Name}.");
                    }

                    if (!hpdOccurrence.ShowProperty("OverriddenDirection"))
                    {
                        throw new PropertyIsNotEnabledException("Property is enabled on the main edge only.");
                    }

                    var oldValue = hpdOccurrence.OverriddenDirection;
                    // The API enum is converted to DirectionEnum by numeric value, the reverse of
                    // the cast in the getter.
                    DirectionEnum newValue = (QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums.DirectionEnum)value;

                    // Assigned directly rather than through reflection, so no EditorAttribute
                    // check is made for this property.
                    hpdOccurrence.OverriddenDirection = newValue;

                    // The property name is passed as a literal, so it must stay equal to the
                    // internal property name, as must the string given to ShowProperty above.
                    this.InvokePropertyStorageCommand(hpdOccurrence, "OverriddenDirection", oldValue, newValue);

                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion 2D properties
    }
}
