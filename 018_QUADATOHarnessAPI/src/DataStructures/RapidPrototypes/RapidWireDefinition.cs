using System.Drawing;
using QUADATO.Harness.API;
using QUADATO.Harness.API.ApiProperties;
using HpDColor = QUADATO.Harness.MathLib.Styling.FlexColor;
using HPDRPWireDefinition = QUADATO.Harness.Core.DataStructures.RPWireDefinition;
using QUADATO.Harness.API.Internal;

namespace QUADATO.Harness.API.DataStructures.RapidPrototypes
{
    /// <summary>
    /// Represents wire definition for rapid prototyping.
    /// </summary>
    /// <example>
    /// <para>
    /// To get current wire definition use:
    /// <code>HpdApi api = HpdApi.GetInstance();
    /// RapidWireDefinition rWire = api.CurrentProject.RapidWireDefinition;
    /// </code>
    /// You can alse use default definition stored in Hpd. See <see cref="RapidWireDefinition()"/> for more details.
    /// To modify current poperties use ractangle brackets and assing new value or use one of properties.
    /// <code>
    /// rWire.CrossSection["mm^2"] = 12m;//Sets 12mm^2 Wire's cross section value
    /// rWire.Color = Color.Blue;//Sets Blue wire's color
    /// rWire.OutsideDiameter = new LengthProperty(7m,LengthUnits.Millimeters);//Sets new value of outside diameter
    /// </code>
    /// Properties with <see cref="Color " /> types can be adjust with use of build-in class Colors
    /// <code>
    /// rWire.Color = Color.Azure;
    /// </code>
    /// 
    /// To assing new definition to current project use 
    /// <code>
    /// api.CurrentProject.RapidWireDefinition = rWire;
    /// </code>
    /// </para>
    /// </example>
    public class RapidWireDefinition
    {
        /// <summary>
        /// Cross section of wire.
        /// </summary>
        public AreaProperty CrossSection { get; set; }
        /// <summary>
        /// Outside diameter of wire.
        /// </summary>
        public LengthProperty OutsideDiameter { get; set; }
        /// <summary>
        /// Color of wire.
        /// </summary>
        public Color Color { get; set; }

        /// <summary>
        /// Creates an instance of <see cref="RapidWireDefinition"/> with default values stored in Hpd.
        /// If current project is not open the program will throw an <see cref="NullReferenceException"/>
        /// </summary>
        public RapidWireDefinition()
        {
            // Throws a NullReferenceException when no project is open, because CurrentProject is
            // dereferenced directly.
            var pSettings       = HpdApi.GetInstance().CurrentProject.GetProjectSettings();
            var hpdDef          = pSettings.RPWireDefinition;

            CrossSection        = new AreaProperty(hpdDef.CoreSize.ValueHolder);
            OutsideDiameter     = new LengthProperty(hpdDef.OuterDiameter.ValueHolder);
            Color               = hpdDef.Color.Color;
        }

        /// <summary>
        /// Converts into the core wire type. The color keeps only its R, G and B channels, so alpha
        /// is dropped.
        /// </summary>
        internal HPDRPWireDefinition GetHpDDefinition()
        {
            var hpdWireDefinition = new HPDRPWireDefinition
            {
                CoreSize = ApiObjectFactory.CreateHpDProperty(CrossSection),
                OuterDiameter = ApiObjectFactory.CreateHpDProperty(OutsideDiameter),
                Color = HpDColor.FromRGB255(Color.R, Color.G, Color.B),
                ShowBeforePlace = true
            };
            return hpdWireDefinition;
        }
    }
}
