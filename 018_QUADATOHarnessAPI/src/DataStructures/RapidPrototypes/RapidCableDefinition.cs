using System.Drawing;
using QUADATO.Harness.API;
using QUADATO.Harness.API.ApiProperties;
using HpDColor = QUADATO.Harness.MathLib.Styling.FlexColor;
using HpDRPCableDefinition = QUADATO.Harness.Core.DataStructures.RPCableDefinition;
using QUADATO.Harness.API.Internal;

namespace QUADATO.Harness.API.DataStructures.RapidPrototypes
{
    /// <summary>
    /// Represents Cable definition for rapid prototyping.
    /// </summary>
    /// <example>
    /// To get current cable definition use:
    /// <code>
    /// HpdApi api = HpdApi.GetInstance();
    /// RapidCableDefinition rCable = api.CurrentProject.RapidCableDefinition;
    /// </code>
    /// You can alse use default definition stored in Hpd. See <see cref="RapidCableDefinition()"/> for more details.
    /// To modify current poperties use ractangle brackets and assing new value or use one of properties.
    /// <code>
    /// rCable.OutsideDiameter["cm"] = 12m;//Sets 12cm Cable's OuterDiameter
    /// rCable.CableColor = Color.Blue;//Sets Blue cable's color
    /// rCable.NumberOfWires = 8;//Sets 8 wires.
    /// rCable.WireCrossSection.Value = 18d;//Sets 18mm^2 WireCrossSection.
    /// </code>
    /// Properties with <see cref="Color" /> types can be adjust with use of build-in class Colors
    /// <code>
    /// rCable.WireColor = Color.Azure;
    /// </code>
    /// 
    /// To assing new definition to current project use 
    /// <code>
    /// api.CurrentProject.RapidCableDefinition = rCable;
    /// </code>
    /// </example>
    public class RapidCableDefinition
    {
        /// <summary>
        /// Outside diameter of cable.
        /// </summary>
        public LengthProperty OutsideDiameter { get; set; }
        /// <summary>
        /// Color of cable.
        /// </summary>
        public Color CableColor { get; set; }
        /// <summary>
        /// Number of wires in cable.
        /// </summary>
        public int NumberOfWires { get; set; }
        /// <summary>
        /// Cross section of cable's wires.
        /// </summary>
        public AreaProperty WireCrossSection { get; set; }
        /// <summary>
        /// Outside diameter of cable's wires.
        /// </summary>
        public LengthProperty WireOutsideDiameter { get; set; }
        /// <summary>
        /// Color of wires.
        /// </summary>
        public Color WireColor { get; set; }
        /// <summary>
        /// Prefix added before names of wires. 
        /// </summary>
        public string WireNamePrefix { get; set; }

        /// <summary>
        /// Creates an instance of <see cref="RapidCableDefinition"/> class with default values that are stored in the Hpd.
        /// If project is not open the program will throw an <see cref="NullReferenceException"/>
        /// </summary>
        public RapidCableDefinition()
        {
            // Throws a NullReferenceException when no project is open, because CurrentProject is
            // dereferenced directly.
            var pSettings = HpdApi.GetInstance().CurrentProject.GetProjectSettings();
            var hpdDef = pSettings.RPCableDefinition;

            OutsideDiameter = new LengthProperty(hpdDef.CableDiameter.ValueHolder);
            CableColor      = hpdDef.CableColor.Color;
            // The wire count is stored as a decimal property and is truncated to an integer here;
            // for example, 8.0 becomes 8.
            NumberOfWires   = (int)new DecimalProperty(hpdDef.WireCount.ValueHolder).Value;
            WireCrossSection= new AreaProperty(hpdDef.WireCoreSize.ValueHolder);
            WireOutsideDiameter=new LengthProperty(hpdDef.WireOuterDiameter.ValueHolder);
            WireColor       = hpdDef.WireColor.Color;
            WireNamePrefix  = hpdDef.WireNamePrefix;
        }

        /// <summary>
        /// Converts the definition into the core type. Colors keep only their R, G and B channels,
        /// so alpha is dropped.
        /// </summary>
        internal HpDRPCableDefinition GetHpDDefinition()
        {
            var hpdCableDefinition = new HpDRPCableDefinition
            {
                CableDiameter = ApiObjectFactory.CreateHpDProperty(OutsideDiameter),
                CableColor = HpDColor.FromRGB255(CableColor.R, CableColor.G, CableColor.B),
                WireCount = ApiObjectFactory.CreateHpDProperty(new DecimalProperty(NumberOfWires)),
                WireCoreSize = ApiObjectFactory.CreateHpDProperty(WireCrossSection),
                WireOuterDiameter = ApiObjectFactory.CreateHpDProperty(WireOutsideDiameter),
                WireColor = HpDColor.FromRGB255(WireColor.R, WireColor.G, WireColor.B),
                WireNamePrefix = WireNamePrefix,
                ShowBeforePlace = true
            };
            return hpdCableDefinition;
        }
    }
}
