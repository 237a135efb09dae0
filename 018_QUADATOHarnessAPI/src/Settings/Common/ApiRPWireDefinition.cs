/*
 * Exposes a core wire definition's core size, outer diameter and colour as editable API
 * properties. The internal constructor builds the wrappers, and ToHpd builds an RPWireDefinition
 * from them. Every setter raises OnPropertyChanged.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;
using System.Drawing;
using Property = QUADATO.Harness.Core.Props.Property;

namespace QUADATO.Harness.API.Settings.Common
{
    public class ApiRPWireDefinition : ApiRPBase
    {
        AreaProperty _coreSize;
        public AreaProperty CoreSize
        {
            get => _coreSize;
            set
            {
                _coreSize = value;
                OnPropertyChanged();
            }
        }

        LengthProperty _outerDiameter;
        public LengthProperty OuterDiameter
        {
            get => _outerDiameter;
            set
            {
                _outerDiameter = value;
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

        /// <summary>
        /// After the base constructor runs, the values are assigned through the setters, so each
        /// assignment raises a change notification.
        /// </summary>
        internal ApiRPWireDefinition(RPWireDefinition entityBase)
            : base(entityBase)
        {
            CoreSize = new AreaProperty(entityBase.CoreSize);
            OuterDiameter = new LengthProperty(entityBase.OuterDiameter);
            Color = new ColorProperty(entityBase.Color);
        }

        /// <summary>
        /// Creates the RPWireDefinition directly with an object initializer, tagging the outer
        /// diameter as LENGTH and the core size as AREA. Color.Value must hold a boxed Color for
        /// the cast to succeed.
        /// </summary>
        internal RPWireDefinition ToHpd()
            => new RPWireDefinition
            {
                Color = new MathLib.Styling.FlexColor((Color)Color.Value),
                OuterDiameter = new Property(new PropDef(Harness.Common.UNIT_CLASS.LENGTH), OuterDiameter.GetValueHolder()),
                CoreSize = new Property(new PropDef(Harness.Common.UNIT_CLASS.AREA), CoreSize.GetValueHolder())
            };
    }
}
