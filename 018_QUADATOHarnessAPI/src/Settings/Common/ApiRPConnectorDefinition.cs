/*
 * Wraps a core connector definition as editable API properties for shape, flatness, body and pin
 * size, body and pin colour, pin count and pin name prefix. The internal constructor converts each
 * core value into a wrapper, and ToHpd converts the wrappers back into an RPConnectorDefinition.
 * Every setter raises OnPropertyChanged.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;
using System.Drawing;
using Property = QUADATO.Harness.Core.Props.Property;

namespace QUADATO.Harness.API.Settings.Common
{
    public class ApiRPConnectorDefinition : ApiRPBase
    {
        API.Common.Enums.ApiRPConnectorShape _shape;
        public API.Common.Enums.ApiRPConnectorShape Shape
        {
            get => _shape;
            set
            {
                _shape = value;
                OnPropertyChanged();
            }
        }

        BooleanProperty _flat;
        public BooleanProperty Flat
        {
            get => _flat;
            set
            {
                _flat = value;
                OnPropertyChanged();
            }
        }

        LengthProperty _size;
        public LengthProperty Size
        {
            get => _size;
            set
            {
                _size = value;
                OnPropertyChanged();
            }
        }

        ColorProperty _color;
        public ColorProperty Color
        {
            get => _color;
            set
            {
                _color = value;
                OnPropertyChanged();
            }
        }

        ColorProperty _colorPin;
        public ColorProperty ColorPin
        {
            get => _colorPin;
            set
            {
                _colorPin = value;
                OnPropertyChanged();
            }
        }

        LengthProperty _sizePin;
        public LengthProperty SizePin
        {
            get => _sizePin;
            set
            {
                _sizePin = value;
                OnPropertyChanged();
            }
        }

        IntegerProperty _pinCount;
        public IntegerProperty PinCount
        {
            get => _pinCount;
            set
            {
                _pinCount = value;
                OnPropertyChanged();
            }
        }

        TextProperty _pinNamePrefix;
        public TextProperty PinNamePrefix
        {
            get => _pinNamePrefix;
            set
            {
                _pinNamePrefix = value;
                OnPropertyChanged();
            }
        }

        internal ApiRPConnectorDefinition(RPConnectorDefinition entityBase)
            : base(entityBase)
        {
            // The enum is cast by its underlying number, so ApiRPConnectorShape and
            // RPConnectorShape must keep the same numeric value for each shape. A number with no
            // matching name is carried over unnamed rather than rejected.
            Shape = (QUADATO.Harness.API.Common.Enums.ApiRPConnectorShape)entityBase.Shape;
            // Flat and PinNamePrefix rely on explicit conversions to their wrapper types. Size,
            // SizePin and PinCount are built from the core property's value holder, and the
            // colours are built from the colour itself.
            Flat = (BooleanProperty)entityBase.Flat;
            Size = new LengthProperty(entityBase.Size.ValueHolder);
            Color = new ColorProperty(entityBase.Color);
            ColorPin = new ColorProperty(entityBase.ColorPin);
            SizePin = new LengthProperty(entityBase.SizePin.ValueHolder);
            PinCount = new IntegerProperty(entityBase.PinCount.ValueHolder);
            PinNamePrefix = (TextProperty)entityBase.PinNamePrefix;
        }

        internal RPConnectorDefinition ToHpd()
        {
            // ToHpdBase provides the RPConnectorDefinition instance, which the following lines
            // fill in.
            var hpd = ToHpdBase<RPConnectorDefinition>();
            hpd.Shape = (QUADATO.Harness.Core.DataStructures.RPConnectorShape)Shape;
            // Flat.Value has to hold a boxed bool, because any other content makes this unboxing
            // cast throw InvalidCastException.
            hpd.Flat = (bool)Flat.Value;
            // The sizes and the pin count become core Property objects tagged with their unit
            // class: LENGTH for both sizes and COUNT for the pin count.
            hpd.Size = new Property(new PropDef(Harness.Common.UNIT_CLASS.LENGTH), Size.GetValueHolder());
            hpd.Color = new MathLib.Styling.FlexColor((Color)Color.Value);
            hpd.ColorPin = new MathLib.Styling.FlexColor((Color)ColorPin.Value);
            hpd.SizePin = new Property(new PropDef(Harness.Common.UNIT_CLASS.LENGTH), SizePin.GetValueHolder());
            hpd.PinCount = new Property(new PropDef(Harness.Common.UNIT_CLASS.COUNT), PinCount.GetValueHolder());
            // The prefix is taken as the value holder's string value, not through Value.
            hpd.PinNamePrefix = PinNamePrefix.GetValueHolder().StrVal;
            return hpd;
        }
    }
}
