/*
 * Exposes one nailboard wire to API callers as typed property wrappers, without holding the
 * underlying project-core wire object between calls. Nearly every member calls HpdAccessBegin to
 * find the live wire by its stored ID and check that it is still valid, reads or writes one field,
 * and then calls HpdAccessEnd to copy the wire's current ID back. Each failure in those members is
 * rethrown through ExceptionResolver. Setters capture the old value, write the new one by
 * reflection on the wire, and pass both to InvokePropertyStorageCommand. Control points,
 * electrical options and part numbers are delegated to helper methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents a wire within nailboard schematics.
    /// </summary>
    public class OccNbWire : BaseNbDrawableOccurrence, IReadOnlyElectricalOptionsMember, INbControlPath, IOcc2DControlPath
    {
        /// <summary>
        /// UserDefined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This empty list is only a starting value: on success it is replaced, and on any
                // failure the catch rethrows, so callers never receive it.
                var propertyList = new BindingList<UserDefinedProperty>();
                try
                {
                    // HpdAccessBegin throws if the API is not initialized, if no wire has this ID,
                    // or if the wire has been removed from its organizer.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Builds a new list from the wire's properties on every read. Each entry pairs
                    // the property name with an API property made by ApiObjectFactory, so the
                    // returned list is not the wire's own collection.
                    propertyList = new BindingList<UserDefinedProperty>(
                        hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    // ListChanged events are switched on and routed to
                    // ChangeUserDefinedProperties, so edits made to the returned list reach that
                    // handler instead of vanishing with the copy.
                    propertyList.RaiseListChangedEvents = true;
                    propertyList.ListChanged += ChangeUserDefinedProperties;
                    // Reading the ID back after the work keeps _ID in step with the wire for the
                    // next access.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Every exception, including the lookup failures from HpdAccessBegin, leaves
                    // through the resolver rather than as thrown.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return propertyList;
            }
            set
            {
                try
                {
                    // Runs before the wire is touched. For each entry it counts the entries with
                    // the same name and the same runtime property type, and rejects the list if
                    // any count exceeds one. Two "Note" text properties give a count of 2 and
                    // throw. "Note" as text plus "Note" as boolean each count 1 and pass. The
                    // check is quadratic in list size.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The new list is built only from value, so assigning it replaces the wire's
                    // properties as a whole. Entries missing from value are dropped, not kept.
                    var properties = new PropertyList();
                    properties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    hpdObject.Properties = properties;

                    // Raises PropGrid_Update for the Properties member on the wire's parent
                    // organizer so views bound to that organizer refresh after the replacement.
                    EventProvider.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, nameof(ProjectCore.Occurrences.BaseOccurrence.Properties));
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Supplier library part number.
        /// </summary>
        public LibraryPartNumber Supplier => GetSupplier();


        /// <summary>
        /// Manufacturer library part number.
        /// </summary>
        public LibraryPartNumber Manufacturer => GetManufacturer();


        /// <summary>
        /// Indicates whether the wire is selectable.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty selectable;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    selectable = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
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
                    // A null wrapper is rejected before the wire is looked up, so nothing is
                    // written.
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value must be read before SetValue below, because
                    // InvokePropertyStorageCommand needs both states to record the change.
                    var oldValue = hpdObject.Selectable;
                    // The wrapper's Value is unboxed as bool. Any other payload throws
                    // InvalidCastException, which the catch passes to the resolver.
                    var newValue = (bool)value.Value;
                    // The property is fetched by name through reflection, so one PropertyInfo
                    // supplies the write, the attribute lookup and the name passed to the storage
                    // command.
                    var property = hpdObject.GetType().GetProperty("Selectable");
                    property.SetValue(hpdObject, newValue);
                    // The title is the property name only when the property carries an
                    // EditorAttribute, with inherited attributes included. Otherwise it is an
                    // empty string.
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string title = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        title = string.Empty;
                    }
                    // Called after the value is already written to the wire, with the name, old
                    // value, new value and title.
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, title);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Thickness of the wire.
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty lineThickness;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Width_VH is the wire's stored width, shown to callers as line thickness.
                    lineThickness = new LengthProperty(hpdObject.Width_VH);
                    HpdAccessEnd(hpdObject);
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
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.Width_VH;
                    // GetValueHolder turns the API length into the holder type that Width_VH
                    // stores, so old and new values have the same type.
                    var newValue = value.GetValueHolder();
                    var property = hpdObject.GetType().GetProperty("Width_VH");
                    property.SetValue(hpdObject, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string title = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        title = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, title);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Color of the wire.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty color;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    color = new ColorProperty(hpdObject.Color);
                    HpdAccessEnd(hpdObject);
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
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.Color;
                    // The wrapper's Value must be a System.Drawing.Color. It is wrapped in
                    // FlexColor, the type that the wire's Color stores.
                    var newValue = new FlexColor((Color)value.Value);
                    var property = hpdObject.GetType().GetProperty("Color");
                    property.SetValue(hpdObject, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string title = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        title = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, title);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Electrical options of the wire.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions => this.GetElectricalOptions();

        /// <summary>
        /// Length of the wire.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty length;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only: no setter exists, so the length cannot be changed through this
                    // class.
                    length = new LengthProperty(hpdObject.Length_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return length;
            }
        }

        /// <summary>
        /// Outside diameter of the wire.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty outsideDiameter;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    outsideDiameter = new LengthProperty(hpdObject.OutsideDiameter_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return outsideDiameter;
            }
        }

        /// <summary>
        /// Color defined within the library.
        /// </summary>
        public ColorProperty LibraryColor
        {
            get
            {
                ColorProperty libraryColor;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads WireInsulationColor, not the editable Color above, so changing Color
                    // does not change this value.
                    libraryColor = new ColorProperty(hpdObject.WireInsulationColor);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return libraryColor;
            }
        }

        /// <summary>
        /// Indicates whether the wire is insulated.
        /// </summary>
        public BooleanProperty Insulation
        {
            get
            {
                BooleanProperty insulation;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    insulation = new BooleanProperty(hpdObject.Insulation);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return insulation;
            }
        }

        /// <summary>
        /// The number of strands of the core respectively the number of wires in the wire core.
        /// </summary>
        public TextProperty Strands
        {
            get
            {
                TextProperty strands;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    strands = new TextProperty(hpdObject.Strands);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return strands;
            }
        }

        /// <summary>
        /// Cross section of the wire.
        /// </summary>
        public AreaProperty CrossSection
        {
            get
            {
                AreaProperty crossSection;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    crossSection = new AreaProperty(hpdObject.CoreSize_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return crossSection;
            }
        }

        /// <summary>
        /// List of connected pins of the wire.
        /// </summary>
        public TextProperty ConnectedPins
        {
            get
            {
                TextProperty connectedPins;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    connectedPins = new TextProperty(hpdObject.ConnectedPinsUI);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return connectedPins;
            }
        }

        /// <summary>
        /// Imprint of the wire.
        /// </summary>
        public TextProperty Imprint
        {
            get
            {
                TextProperty imprint;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    imprint = new TextProperty(hpdObject.ImprintUI);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return imprint;
            }
        }

        /// <summary>
        /// Electrical class of the wire.
        /// </summary>
        public TextProperty ElectricalClass
        {
            get
            {
                TextProperty electricalClass;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    electricalClass = new TextProperty(hpdObject.ElClass);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return electricalClass;
            }
        }

        /// <summary>
        /// Separation code of the wire.
        /// </summary>
        public TextProperty SeparationCode
        {
            get
            {
                TextProperty separationCode;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    separationCode = new TextProperty(hpdObject.SeparationCode);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return separationCode;
            }
        }

        /// <summary>
        /// Resistivity of the wire.
        /// </summary>
        public ResistivityProperty Resistivity
        {
            get
            {
                ResistivityProperty resistivity;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    resistivity = new ResistivityProperty(hpdObject.Resistivity);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return resistivity;
            }
        }

        /// <summary>
        /// Maximal voltage of the wire.
        /// </summary>
        public VoltageProperty MaximalVoltage
        {
            get
            {
                VoltageProperty maxVoltage;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    maxVoltage = new VoltageProperty(hpdObject.MaxVoltage);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return maxVoltage;
            }
        }

        /// <summary>
        /// Maximal current of the wire.
        /// </summary>
        public CurrentProperty MaximalCurrent
        {
            get
            {
                CurrentProperty maxCurrent;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    maxCurrent = new CurrentProperty(hpdObject.MaxCurrent);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return maxCurrent;
            }
        }

        /// <summary>
        /// Minimal bending radius.
        /// </summary>
        public DecimalProperty MinimalBendingRadiusFactor
        {
            get
            {
                DecimalProperty minBendRadius;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps MinBendRadius, which the property name describes as a factor.
                    minBendRadius = new DecimalProperty(hpdObject.MinBendRadius);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return minBendRadius;
            }
        }

        /// <summary>
        /// Indicates whether the wire is multi-colored.
        /// </summary>
        public BooleanProperty MultiColor
        {
            get
            {
                BooleanProperty multiColor;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    multiColor = new BooleanProperty(hpdObject.MulticolorWire);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return multiColor;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same reflection-and-storage pattern as Selectable, applied to
                    // MulticolorWire.
                    var oldValue = hpdObject.MulticolorWire;
                    var newValue = (bool)value.Value;
                    var property = hpdObject.GetType().GetProperty("MulticolorWire");
                    property.SetValue(hpdObject, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string title = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        title = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, title);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Material code of the wire.
        /// </summary>
        public TextProperty MaterialCode
        {
            get
            {
                TextProperty materialCode;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    materialCode = new TextProperty(hpdObject.MaterialCode);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return materialCode;
            }
        }

        /// <summary>
        /// Manufacturing color of the wire.
        /// </summary>
        public TextProperty ProductColor
        {
            get
            {
                TextProperty productColor;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Only the StrVal text of ManufacturingColor is exposed, not a color value.
                    productColor = new TextProperty(hpdObject.ManufacturingColor.StrVal);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return productColor;
            }
        }

        /// <summary>
        /// Creates API occurrence with hpd identification.
        /// </summary>
        /// <param name="id">Identification of hpd wire occurrence.</param>
        internal OccNbWire(string id) : base(id) { }

        /// <summary>
        /// Validates in a fixed order: API state, then that the ID resolves to an OccNWireBase,
        /// then registration. A lookup that finds an object of another type is reported as
        /// ObjectInvalidException, the same as a missing ID.
        /// </summary>
        internal OccNWireBase HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            if (!((ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID)) is OccNWireBase hpdObject))
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            var baseOccurrence = hpdObject as ProjectCore.Occurrences.BaseOccurrence;
            // A wire that still exists but is no longer registered with its parent organizer
            // counts as deleted. OccBaseNailStatic occurrences are exempt from this check.
            if (hpdObject != null && !baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence) && !(baseOccurrence is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>
        /// Copies the wire's current ID into _ID so the next HpdAccessBegin finds the same object.
        /// A null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNWireBase hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// The pattern of the wire.
        /// </summary>
        public new ApiLinePattern LinePattern
        {
            get
            {
                ApiLinePattern apiLinePattern;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The project-core pattern is cast to ApiLinePattern by numeric value, so each
                    // member maps to the API member with the same underlying number.
                    apiLinePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdObject.LinePattern;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Unlike most members, this passes HpdApiNotInitializedException and
                    // ObjectInvalidException to the resolver along with the exception.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
                return apiLinePattern;
            }
            set
            {
                try
                {
                    // No null check here, because the value is an enum.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.LinePattern;
                    // Cast back by numeric value, the reverse of the getter's cast.
                    LPattern newValue = (QUADATO.Harness.MathLib.Styling.LPattern)value;
                    var property = hpdObject.GetType().GetProperty("LinePattern");
                    property.SetValue(hpdObject, newValue);
                    // No title argument is given, unlike the setters that derive one from
                    // EditorAttribute.
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
            }
        }

        /// <summary>
        /// Lining color of the wire.
        /// </summary>
        public ColorProperty StripeColor
        {
            get
            {
                ColorProperty stripeColor;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Access depends on ShowProperty("StripColor"). A wire for which it returns
                    // false throws PropertyDoesNotExistException, and that type is also passed to
                    // the resolver below.
                    if (!hpdObject.ShowProperty("StripColor"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    stripeColor = new ColorProperty(hpdObject.StripColor); ;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException), typeof(PropertyDoesNotExistException));
                }
                return stripeColor;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The same availability check runs before writing, so an unavailable stripe
                    // color is never changed.
                    if (!hpdObject.ShowProperty("StripColor"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    var oldValue = hpdObject.StripColor;
                    // Value must be a System.Drawing.Color. It is wrapped in FlexColor as in the
                    // Color setter.
                    var newValue = new FlexColor((Color)value.Value);
                    var property = hpdObject.GetType().GetProperty("StripColor");
                    property.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException), typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Gets the control points of nailboard wire.
        /// </summary>
        /// <returns>Read only list of control points of nailboard wire.</returns>
        public IReadOnlyList<BaseNbControlPoint> GetControlPoints()
        {
            // Reading control points is left entirely to
            // ControlPath2DExtension.GetControlPointsNb, with this wire passed as the path.
            return ControlPath2DExtension.GetControlPointsNb(this);
        }
    }
}
