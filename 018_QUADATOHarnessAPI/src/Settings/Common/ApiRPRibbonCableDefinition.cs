/*
 * Exposes a core flat cable definition as editable API properties for width, height, wire count,
 * colour and wire name prefix. The internal constructor converts the core values to wrappers, and
 * ToHpd converts them back to an RPFlatCableDefinition. Every setter raises OnPropertyChanged.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;
using System;
using System.Drawing;
using Property = QUADATO.Harness.Core.Props.Property;

namespace QUADATO.Harness.API.Settings.Common
{
    public class ApiRPRibbonCableDefinition : ApiRPBase
    {
        LengthProperty _sizeWidth;
        public LengthProperty SizeWidth
        {
            get => _sizeWidth;
            set
            {
                _sizeWidth = value;
                OnPropertyChanged();
            }
        }

        LengthProperty _sizeHeigth;
        public LengthProperty SizeHeigth
        {
            get => _sizeHeigth;
            set
            {
                _sizeHeigth = value;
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

        internal ApiRPRibbonCableDefinition(RPFlatCableDefinition entityBase)
            : base(entityBase)
        {
            SizeWidth = new LengthProperty(entityBase.SizeWidth);
            SizeHeigth = new LengthProperty(entityBase.SizeHeigth);
            // The wire count is read as the value holder's number and passed through
            // Convert.ToInt32. That call rounds a fractional value to the nearest integer instead
            // of truncating it, so a stored 3.6 becomes 4.
            WireCount = new IntegerProperty(Convert.ToInt32(entityBase.WireCount.ValueHolder.NumVal));
            Color = new ColorProperty(entityBase.Color);            
            WireNamePrefix = new TextProperty(entityBase.WireNamePrefix);
        }

        internal RPFlatCableDefinition ToHpd()
        {
            // ToHpdBase supplies the RPFlatCableDefinition instance, and the remaining lines fill
            // in its colour, sizes, count and prefix.
            var hpd = ToHpdBase<RPFlatCableDefinition>();
            hpd.Color = new MathLib.Styling.FlexColor((Color)Color.Value);
            // Width and height become LENGTH-class core properties and the wire count a
            // COUNT-class one, each carrying the wrapper's value holder.
            hpd.SizeWidth = new Property(new PropDef(Harness.Common.UNIT_CLASS.LENGTH), SizeWidth.GetValueHolder());
            hpd.SizeHeigth = new Property(new PropDef(Harness.Common.UNIT_CLASS.LENGTH), SizeHeigth.GetValueHolder());            
            hpd.WireCount = new Property(new PropDef(Harness.Common.UNIT_CLASS.COUNT), WireCount.GetValueHolder());
            // The prefix is read as the value holder's string value.
            hpd.WireNamePrefix = WireNamePrefix.GetValueHolder().StrVal;
            return hpd;
        }
    }
}
