/*
 * Wraps a core cable definition in API property objects so callers can read and edit its cable
 * diameter, wire count, wire core size, wire outer diameter, colours and wire name prefix. The
 * internal constructor copies each core value into a property wrapper. ToHpd goes the other way
 * and turns the wrappers back into an RPCableDefinition. Every setter calls OnPropertyChanged
 * after storing its value, so edits made by callers and by the constructor both raise change
 * notifications.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;
using System.Drawing;
using Property = QUADATO.Harness.Core.Props.Property;

namespace QUADATO.Harness.API.Settings.Common
{
    public class ApiRPCableDefinition : ApiRPBase
    {
        LengthProperty _cableDiameter;
        public LengthProperty CableDiameter
        {
            get => _cableDiameter;
            set
            {
                _cableDiameter = value;
                OnPropertyChanged();
            }
        }

        IntegerProperty _wireCount;
        public IntegerProperty WireCount
        {
            get => _wireCount;
            set
            {
                _wireCount = value;
                OnPropertyChanged();
            }
        }

        AreaProperty _wireCoreSize;
        public AreaProperty WireCoreSize
        {
            get => _wireCoreSize;
            set
            {
                _wireCoreSize = value;
                OnPropertyChanged();
            }
        }

        LengthProperty _wireOuterDiameter;
        public LengthProperty WireOuterDiameter
        {
            get => _wireOuterDiameter;
            set
            {
                _wireOuterDiameter = value;
                OnPropertyChanged();
            }
        }

        ColorProperty _cableColor;
        public ColorProperty CableColor
        {
            get => _cableColor;
            set
            {
                _cableColor = value;
                OnPropertyChanged();
            }
        }

        ColorProperty _wireColor;
        public ColorProperty WireColor
        {
            get => _wireColor;
            set
            {
                _wireColor = value;
                OnPropertyChanged();
            }
        }

        TextProperty _wireNamePrefix;
        public TextProperty WireNamePrefix
        {
            get => _wireNamePrefix;
            set
            {
                _wireNamePrefix = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The base constructor runs first with the same entity. The values are then assigned
        /// through the setters, not the fields, so each assignment also raises a change
        /// notification. WireCount alone is built from the core property's value holder rather than
        /// from the property itself.
        /// </summary>
        internal ApiRPCableDefinition(RPCableDefinition entityBase)
            : base(entityBase)
        {
            CableDiameter = new LengthProperty(entityBase.CableDiameter);
            WireCount = new IntegerProperty(entityBase.WireCount.ValueHolder);
            WireCoreSize = new AreaProperty(entityBase.WireCoreSize);
            WireOuterDiameter = new LengthProperty(entityBase.WireOuterDiameter);
            CableColor = new ColorProperty(entityBase.CableColor);
            WireColor = new ColorProperty(entityBase.WireColor);
            WireNamePrefix = new TextProperty(entityBase.WireNamePrefix);
        }

        internal RPCableDefinition ToHpd()
        {
            // ToHpdBase supplies the RPCableDefinition instance that the following lines fill in.
            var hpd = ToHpdBase<RPCableDefinition>();
            // Each measurable value is rebuilt as a core Property whose PropDef names its unit
            // class (LENGTH, COUNT or AREA) and which carries the wrapper's value holder. Both
            // diameters use LENGTH.
            hpd.CableDiameter = new Property(new PropDef(Harness.Common.UNIT_CLASS.LENGTH), CableDiameter.GetValueHolder());
            hpd.WireCount = new Property(new PropDef(Harness.Common.UNIT_CLASS.COUNT), WireCount.GetValueHolder());
            hpd.WireCoreSize = new Property(new PropDef(Harness.Common.UNIT_CLASS.AREA), WireCoreSize.GetValueHolder());
            hpd.WireOuterDiameter = new Property(new PropDef(Harness.Common.UNIT_CLASS.LENGTH), WireOuterDiameter.GetValueHolder());
            // The colour wrappers' Value must hold a boxed Color, or this cast throws
            // InvalidCastException.
            hpd.CableColor = new MathLib.Styling.FlexColor((Color)CableColor.Value);
            hpd.WireColor = new MathLib.Styling.FlexColor((Color)WireColor.Value);
            hpd.WireNamePrefix = (string)WireNamePrefix.Value;
            return hpd;
        }
    }
}
