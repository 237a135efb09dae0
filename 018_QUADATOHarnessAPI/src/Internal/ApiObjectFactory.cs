/*
 * Converts between the program's properties and the API's property types, and finds the API
 * document for a program document. One table pairs each unit class with its API property type and
 * a constructor that wraps the program's property; CreateApiProperty reads it forward by unit
 * class, and CreateHpDProperty reads it backward by the API object's runtime type. Kinds outside
 * the table go through fixed switch cases in both directions. GetApiDocument wraps reports
 * directly and hands organizers to RevisionableDocumentFactory.
 */
using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore;
using HpDColor = QUADATO.Harness.MathLib.Styling.FlexColor;
using HpDProperty = QUADATO.Harness.Core.Props.Property;
using HpDValueHolder = QUADATO.Harness.Core.Props.ValueHolder;
using Property = QUADATO.Harness.API.ApiProperties.Property;

namespace QUADATO.Harness.API.Internal
{
    /// <summary>
    /// Creates the API objects for the program's objects and back: API properties for the program's
    /// properties (by their unit class) and the API documents for the program's documents.
    /// </summary>
    internal static class ApiObjectFactory
    {
        /// <summary>The API property type of each unit class, with the way to wrap the program's property in it.</summary>
        private static readonly (UNIT_CLASS UnitClass, Type ApiType, Func<HpDProperty, UnitClassProperty> Create)[] UnitClassProperties =
            {
                (UNIT_CLASS.LENGTH, typeof(LengthProperty), p => new LengthProperty(p)),
                (UNIT_CLASS.AREA, typeof(AreaProperty), p => new AreaProperty(p)),
                (UNIT_CLASS.VOLUME, typeof(VolumeProperty), p => new VolumeProperty(p)),
                (UNIT_CLASS.ANGLE, typeof(AngleProperty), p => new AngleProperty(p)),
                (UNIT_CLASS.PERCENT, typeof(PercentProperty), p => new PercentProperty(p)),
                (UNIT_CLASS.TIME, typeof(TimeProperty), p => new TimeProperty(p)),
                (UNIT_CLASS.TEMPERATURE, typeof(TemperatureProperty), p => new TemperatureProperty(p)),
                (UNIT_CLASS.MASS, typeof(MassProperty), p => new MassProperty(p)),
                (UNIT_CLASS.MASS_PER_LENGTH, typeof(LengthDensityProperty), p => new LengthDensityProperty(p)),
                (UNIT_CLASS.DENSITY, typeof(DensityProperty), p => new DensityProperty(p)),
                (UNIT_CLASS.MONEY, typeof(CurrencyProperty), p => new CurrencyProperty(p)),
                (UNIT_CLASS.VOLTAGE, typeof(VoltageProperty), p => new VoltageProperty(p)),
                (UNIT_CLASS.CURRENT, typeof(CurrentProperty), p => new CurrentProperty(p)),
                (UNIT_CLASS.RESISTANCE, typeof(ResistanceProperty), p => new ResistanceProperty(p)),
                (UNIT_CLASS.RESISTIVITY, typeof(ResistivityProperty), p => new ResistivityProperty(p)),
                (UNIT_CLASS.CONDUCTANCE, typeof(ConductanceProperty), p => new ConductanceProperty(p)),
                (UNIT_CLASS.CAPACITY, typeof(CapacitanceProperty), p => new CapacitanceProperty(p)),
                (UNIT_CLASS.POWER, typeof(PowerProperty), p => new PowerProperty(p)),
                (UNIT_CLASS.ENERGY, typeof(EnergyProperty), p => new EnergyProperty(p)),
                (UNIT_CLASS.FORCE, typeof(ForceProperty), p => new ForceProperty(p)),
                (UNIT_CLASS.TORQUE, typeof(TorqueProperty), p => new TorqueProperty(p)),
                (UNIT_CLASS.PRESSURE, typeof(PressureProperty), p => new PressureProperty(p)),
                (UNIT_CLASS.ACCELERATION, typeof(AccelerationProperty), p => new AccelerationProperty(p)),
                (UNIT_CLASS.VELOCITY, typeof(VelocityProperty), p => new VelocityProperty(p)),
                (UNIT_CLASS.VISCOSITY, typeof(ViscosityProperty), p => new ViscosityProperty(p)),
                (UNIT_CLASS.INERTIA, typeof(InertiaProperty), p => new InertiaProperty(p)),
                (UNIT_CLASS.FLOW, typeof(FlowProperty), p => new FlowProperty(p)),
                (UNIT_CLASS.COUNT, typeof(QuantityProperty), p => new QuantityProperty(p)),
            };

        /// <summary>
        /// Wraps a property of the program in the API property of its unit class; booleans, colours,
        /// dates and plain numbers in their own API types, anything else as text.
        /// </summary>
        internal static Property CreateApiProperty(this HpDProperty property)
        {
            // The unit class comes from the property's definition, so the API type depends on the
            // definition, not on the value it holds.
            var unitClass = property.PropDef.Unit_Class;
            // The table is checked before the switch, so a unit class listed there always gets its
            // own API type. For example, COUNT yields a QuantityProperty, not a number or text
            // property.
            foreach (var entry in UnitClassProperties)
            {
                if (entry.UnitClass == unitClass)
                    return entry.Create(property);
            }
            // These cases cover only unit classes missing from the table; each builds its API
            // object from the value rather than wrapping the property.
            switch (unitClass)
            {
                case UNIT_CLASS.BOOL:
                    return new BooleanProperty(property.ValueHolder.ToBool());
                case UNIT_CLASS.COLOR:
                    return new ColorProperty((HpDColor)property);
                case UNIT_CLASS.DATETIME:
                    return new DateTimeProperty((DateTime)property);
                // NUMBER and RATIO both become DecimalProperty. On the way back, CreateHpDProperty
                // maps DecimalProperty to NUMBER, so a RATIO property read and written again comes
                // back as NUMBER.
                case UNIT_CLASS.NUMBER:
                case UNIT_CLASS.RATIO:
                    return new DecimalProperty(property.ValueHolder);
                // Any other unit class, STRING included, is shown as text and comes back through
                // CreateHpDProperty as STRING.
                default:
                    return new TextProperty(property.ValueHolder);
            }
        }

        /// <summary>
        /// Creates the program's property holding the value of an API property, in the unit class of
        /// the API property's type.
        /// </summary>
        internal static HpDProperty CreateHpDProperty(Property property)
        {
            // The first matching case wins, so UnitClassProperty is tested before the plain value
            // types and goes through the table.
            switch (property)
            {
                case UnitClassProperty unitProperty:
                    // The table is matched on the exact runtime type. A LengthProperty, for
                    // example, finds the LENGTH entry, and the new property gets that unit class
                    // with the API property's value holder.
                    return new HpDProperty(Array.Find(UnitClassProperties, e => e.ApiType == unitProperty.GetType()).UnitClass,
                        unitProperty.GetValueHolder());
                // IntegerProperty has no entry in the table and is stored as COUNT. When read
                // back, a COUNT property becomes a QuantityProperty, not an IntegerProperty.
                case IntegerProperty integerProperty:
                    return new HpDProperty(UNIT_CLASS.COUNT, integerProperty.GetValueHolder());
                case DecimalProperty decimalProperty:
                    return new HpDProperty(UNIT_CLASS.NUMBER, decimalProperty.GetValueHolder());
                case BooleanProperty booleanProperty:
                    // Boolean, colour and date values are converted out of their API objects into
                    // new value holders, while the other cases reuse the value holder the API
                    // property supplies.
                    return new HpDProperty(UNIT_CLASS.BOOL, new HpDValueHolder((bool)booleanProperty));
                case ColorProperty colorProperty:
                    return new HpDProperty(UNIT_CLASS.COLOR, new HpDValueHolder((System.Drawing.Color)colorProperty));
                case DateTimeProperty dateTimeProperty:
                    return new HpDProperty(UNIT_CLASS.DATETIME, new HpDValueHolder((DateTime)dateTimeProperty));
                case TextProperty textProperty:
                    return new HpDProperty(UNIT_CLASS.STRING, textProperty.GetValueHolder());
                // The type name is the message, so the error names the API property type that has
                // no mapping.
                default:
                    throw new System.NotSupportedException(property.GetType().Name);
            }
        }

        /// <summary>The API document of a document (organizer) of the program.</summary>
        internal static RevisionableDocument GetApiDocument(this FlexBaseOrganizer organizer)
        {
            return RevisionableDocumentFactory.GetApiDocument(organizer);
        }

        /// <summary>The API document of any document of the program: a report, or an organizer's document (null for other kinds).</summary>
        internal static RevisionableDocument GetApiDocument(this IFlexStudioDocument document)
        {
            if (document is FlexReport report)
            {
                // A report is wrapped by its ID in a new API object on each call, without going
                // through the document factory.
                return new Projects.Documents.Report(report.ID);
            }

            // The as cast turns any document that is not an organizer into null before it reaches
            // the factory.
            return RevisionableDocumentFactory.GetApiDocument(document as FlexBaseOrganizer);
        }
    }
}
