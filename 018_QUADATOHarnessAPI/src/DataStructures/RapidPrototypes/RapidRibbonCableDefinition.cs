using System.Drawing;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.API;
using Core = QUADATO.Harness.Core;
using HPDRPRiabonCableDefinition = QUADATO.Harness.Core.DataStructures.RPFlatCableDefinition;
using QUADATO.Harness.API.Internal;

namespace QUADATO.Harness.API.DataStructures.RapidPrototypes
{
    /// <summary>
    /// Represents RibbonCable definition for rapid prototyping.
    /// </summary>
    /// <example>
    ///  To get current cable definition use:
    /// <code>
    /// HpdApi api = HpdApi.GetInstance();
    /// RapidRibbonCableDefinition rCable = api.CurrentProject.RapidRibbonCableDefinition;
    /// </code>
    /// You can alse use default definition stored in Hpd. See <see cref="RapidRibbonCableDefinition()"/> for more details.
    /// To modify current poperties use ractangle brackets and assing new value or use one of properties.
    /// <code>
    /// rCable.Width["cm"] = 6m;//Sets 6cm Ribbon's Width
    /// rCable.CableColor = Color.Blue;//Sets Blue cable's color
    /// rCable.NumberOfWires = 8;//Sets 8 wires.
    /// rCable.Height.SetValue(3000d, LengthUnits.Millimeters); //Sets 3 meter Ribbon's Height.
    /// </code>
    /// Properties with <see cref="Color" /> types can be adjust with use of build-in class Colors
    /// <code>
    /// rCable.CableColor = Color.Azure;
    /// </code>
    /// 
    /// To assing new definition to current project use 
    /// <code>
    /// api.CurrentProject.RapidRibbonCableDefinition = rCable;
    /// </code>
    /// </example>
    public class RapidRibbonCableDefinition
    {
        /// <summary>
        /// Determinatest width of ribbon cable.
        /// </summary>
        public LengthProperty Width { get; set; }
        /// <summary>
        /// Determinatest height of ribbon cable.
        /// </summary>
        public LengthProperty Height { get; set; }
        /// <summary>
        /// Determinatest color of ribbon cable.
        /// </summary>
        public Color CableColor { get; set; }
        /// <summary>
        /// Determinatest number of ribbon cable's wires.
        /// </summary>
        public int NumberOfWires { get; set; }
        /// <summary>
        /// Determinatest prefix added to wires names of ribbon cable.
        /// </summary>
        public string WireNamePrefix { get; set; }

        /// <summary>
        /// Creates an instance of <see cref="RapidRibbonCableDefinition"/> with default values stored in Hpd.
        /// If current project is not open the program will throw an <see cref="NullReferenceException"/>
        /// </summary>
        public RapidRibbonCableDefinition()
        {
            // Throws a NullReferenceException when no project is open, because CurrentProject is
            // dereferenced directly.
            var pSettings = HpdApi.GetInstance().CurrentProject.GetProjectSettings();
            // Ribbon cables are stored in the core as flat cable definitions.
            var hpdDef = pSettings.RPFlatCableDefinition;

            Width               = new LengthProperty(hpdDef.SizeWidth.ValueHolder);
            // The core property name is spelled SizeHeigth and must be used exactly as written.
            Height              = new LengthProperty(hpdDef.SizeHeigth.ValueHolder);
            CableColor          = hpdDef.Color.Color;
            // The wire count is stored as a decimal property and is truncated to an integer here;
            // for example, 8.0 becomes 8.
            NumberOfWires       = (int)new DecimalProperty(hpdDef.WireCount.ValueHolder).Value;
            WireNamePrefix      = hpdDef.WireNamePrefix;
        }

        /// <summary>
        /// Converts into the core flat cable type. The color keeps only its R, G and B channels, so
        /// alpha is dropped.
        /// </summary>
        internal HPDRPRiabonCableDefinition GetHpDDefinition()
        {
            var hpdRibbonCableDefinition = new HPDRPRiabonCableDefinition
            {
                SizeWidth =ApiObjectFactory.CreateHpDProperty(Width),
                SizeHeigth = ApiObjectFactory.CreateHpDProperty(Height),
                Color = FlexColor.FromRGB255(CableColor.R, CableColor.G, CableColor.B),
                WireCount = ApiObjectFactory.CreateHpDProperty(new DecimalProperty(NumberOfWires)),
                WireNamePrefix = WireNamePrefix,
                ShowBeforePlace = true
            };
            return hpdRibbonCableDefinition;
        }
    }
}
