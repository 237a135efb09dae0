using System.Drawing;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.API;
using Core = QUADATO.Harness.Core;
using HpDRPConnectorDefinition = QUADATO.Harness.Core.DataStructures.RPConnectorDefinition;
using HpDRPConnectorShape = QUADATO.Harness.Core.DataStructures.RPConnectorShape;
using QUADATO.Harness.API.Internal;

namespace QUADATO.Harness.API.DataStructures.RapidPrototypes
{
    /// <summary>
    /// Represents Connector definition for rapid prototyping.
    /// </summary>
    /// <example>
    /// First create an connector definition class and assign it to active project before placing a connector.
    /// To create new instance of <see cref="RapidConnectorDefinition"/> use
    /// <code>
    /// RapidConnectorDefinition rCon = new RapidConnectorDefinition();
    /// </code>
    /// <para>
    /// <see cref="RapidConnectorDefinition()"/> constructor will create an instance of rapid definition class with default values stored in settings file.
    /// Stored settings file is HpDGeneral.hpconfig.
    /// </para>
    /// To modify current poperties assing new value or use one of properties.
    /// <code>
    /// rCon.ConnectorSize.SetValue(0.0015d, LengthUnits.Meters); //Sets ConnectorSize property and assigns value of 1.5mm.
    /// 
    /// /// <see cref="System.Drawing.Color"/> types can be adjust with use of build-in class Colors
    /// <code>
    /// rCon.ConnectorColor = Color.Azure;
    /// </code>
    /// </para>
    /// Integer properties are: <see cref="PinCount"/>
    /// <code>
    /// rCon.PinCount = 3; //Sets PinCount property. rCon.PinCount must be an positive integer. 
    /// </code>
    /// <para>
    /// PinCount is number of endpoints for definition: For simple wire there is two endpoints in connector it's three
    /// </para>
    /// To assing new definition to current project use
    /// <code>
    /// hpdApi.CurrentProject.RapidConnectorDefinition = rCon;
    /// </code>
    /// </example>
    public class RapidConnectorDefinition
    {
        /// <summary>
        /// Determines if connector shape should be ribbon.
        /// </summary>
        public bool RibbonConnector { get; set; }
        /// <summary>
        /// Defines the shape of a connector (Size is the diameter of the connector).
        /// </summary>
        public RapidConnectorShape Shape { get; set; }
        /// <summary>
        /// Determines connector's size.
        /// </summary>
        public LengthProperty ConnectorSize { get; set; }
        /// <summary>
        /// Determines connector's color.
        /// </summary>
        public Color ConnectorColor { get; set; }
        /// <summary>
        /// Determines number of generated Pins.
        /// </summary>
        public int PinCount { get; set; }
        /// <summary>
        /// Determines size of single connector's Pin.
        /// </summary>
        public LengthProperty PinSize { get; set; }
        /// <summary>
        /// Determines color of single connector's Pin.
        /// </summary>
        public Color PinColor { get; set; }
        /// <summary>
        /// Determines prefix added to name of each Pin.
        /// </summary>
        public string PinNamePrefix { get; set; }
        /// <summary>
        /// Creates an instance of <see cref="RapidConnectorDefinition"/> with default values stored in Hpd.
        /// If current project is not open the program will throw an <see cref="NullReferenceException"/>
        /// </summary>
        public RapidConnectorDefinition()
        {
            // Throws a NullReferenceException when no project is open, because CurrentProject is
            // dereferenced directly.
            var pSettings = HpdApi.GetInstance().CurrentProject.GetProjectSettings();
            var hpdDef = pSettings.RPConnectorDefinition;

            // The core's Flat flag is exposed here as RibbonConnector.
            RibbonConnector = hpdDef.Flat;
            // The shape is converted by a direct enum cast, so the two enums must keep matching
            // numeric values.
            Shape           = GetApiConnectorShape(hpdDef.Shape);
            ConnectorSize   = new LengthProperty(hpdDef.Size.ValueHolder);
            ConnectorColor  = hpdDef.Color.Color;
            // The pin count is stored as a decimal property and is truncated here; for example,
            // 3.0 becomes 3.
            PinCount        = (int)new DecimalProperty(hpdDef.PinCount.ValueHolder).Value;
            PinSize         = new LengthProperty(hpdDef.SizePin.ValueHolder);
            PinColor        = hpdDef.ColorPin.Color;
            PinNamePrefix   = hpdDef.PinNamePrefix;
        }

        /// <summary>
        /// Converts into the core type. Both colors keep only their R, G and B channels, so alpha
        /// is dropped.
        /// </summary>
        internal HpDRPConnectorDefinition GetHpDDefinition()
        {
            var hpdConnectorDefinition = new HpDRPConnectorDefinition
            {
                Flat = RibbonConnector,
                Shape = GetHpDConnectorShape(Shape),
                Size = ApiObjectFactory.CreateHpDProperty(ConnectorSize),
                Color = FlexColor.FromRGB255(ConnectorColor.R, ConnectorColor.G, ConnectorColor.B),
                PinCount = ApiObjectFactory.CreateHpDProperty(new DecimalProperty(PinCount)),
                SizePin = ApiObjectFactory.CreateHpDProperty(PinSize),
                ColorPin = FlexColor.FromRGB255(PinColor.R, PinColor.G, PinColor.B),
                PinNamePrefix = PinNamePrefix,
                ShowBeforePlace = true
            };
            return hpdConnectorDefinition;
        }

        /// <summary>
        /// This is a numeric cast with no validation. An API value without a matching core member
        /// passes through unchanged.
        /// </summary>
        private HpDRPConnectorShape GetHpDConnectorShape(RapidConnectorShape rcs)
        {
            return (HpDRPConnectorShape)rcs;
        }

        /// <summary>
        /// This is the reverse cast, with the same rule that the numeric values must match.
        /// </summary>
        private RapidConnectorShape GetApiConnectorShape(HpDRPConnectorShape rcs)
        {
            return (RapidConnectorShape)rcs;
        }
    }
}
