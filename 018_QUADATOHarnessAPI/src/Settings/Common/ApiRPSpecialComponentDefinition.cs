/*
 * Adds size, color, pin count and pin name prefix to the RP base wrapper. The constructor wraps
 * each field of the source definition in an API property, and each setter raises PropertyChanged
 * with its own name. ToHpdSpecial<T> starts from ToHpdBase<T>, which supplies the ID and
 * ShowBeforePlace, and then writes the four values back into core form.
 */
using System.Drawing;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.ApiProperties.Units;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using Property = QUADATO.Harness.Core.Props.Property;

namespace QUADATO.Harness.API.Settings.Common
{
    public abstract class ApiRPSpecialComponentDefinition : ApiRPBase
    {
        private LengthProperty _size;
        private ColorProperty _color;
        private IntegerProperty _pinCount;
        private TextProperty _pinNamePrefix;

        public LengthProperty Size
        {
            get { return _size; }
            set { _size = value; OnPropertyChanged(nameof(Size)); }
        }


        public ColorProperty Color
        {
            get { return _color; }
            set { _color = value; OnPropertyChanged(nameof(Color)); }
        }


        public IntegerProperty PinCount
        {
            get { return _pinCount; }
            set { _pinCount = value; OnPropertyChanged(nameof(PinCount)); }
        }


        public TextProperty PinNamePrefix
        {
            get { return _pinNamePrefix; }
            set { _pinNamePrefix = value; OnPropertyChanged(nameof(PinNamePrefix)); }
        }

        internal ApiRPSpecialComponentDefinition(RPSpecialComponentDefinition def) : base(def)
        {
            Color = new ColorProperty(def.Color);
            Size = new LengthProperty(def.Size);
            PinCount = new IntegerProperty(def.PinCount.ValueHolder);
            PinNamePrefix = new TextProperty(def.PinNamePrefix);
        }
        /// <summary>
        /// T must derive from RPSpecialComponentDefinition and have a parameterless constructor, as
        /// ToHpdBase&lt;T&gt; requires.
        /// </summary>
        internal T ToHpdSpecial<T>() where T : RPSpecialComponentDefinition, new()
        {
            T def = ToHpdBase<T>();
            // Size is rebuilt as a length-class data property with an empty name, wrapped around
            // the current value holder.
            def.Size = new Property(new PropDef(UNIT_CLASS.LENGTH, string.Empty, PROP_TYPE.DATA), Size.GetValueHolder());
            def.Color = new FlexColor((System.Drawing.Color)Color.Value);
            // Pin count is rebuilt the same way, but under the RATIO unit class.
            def.PinCount = new Property(new PropDef(UNIT_CLASS.RATIO, string.Empty, PROP_TYPE.DATA), PinCount.GetValueHolder());
            def.PinNamePrefix = (string)PinNamePrefix.Value;
            return def;
        }
    }
    
}
