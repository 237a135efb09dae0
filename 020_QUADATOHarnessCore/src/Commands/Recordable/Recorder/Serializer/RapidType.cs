/*
 * Defines the recorded settings for quick-placed parts. RapidTypeInput gives every kind a library
 * part and a show-before-place flag. RPPinCarrierInput adds pin naming, colour, size and pin
 * count, while wires, cables and loops declare their own fields. Every setting is nullable and
 * written with IsNullable, so an unset value appears as a nil element and can be told apart from
 * zero or false. Each colour is kept as a Color? that is excluded from XML, paired with a string
 * property under the element name that goes through ToArgb and FromArgb.
 */
using System.Drawing;
using System.Globalization;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    public abstract class RapidTypeInput : Input
    {
        [XmlElement(IsNullable = true)]
        public LibraryPartInput GuidVer { get; set; }

        [XmlElement(IsNullable = true)]
        public bool? ShowBeforePlace { get; set; }

        /// <summary>
        /// A colour is written as its ARGB value, since Color has no writable members; an empty
        /// colour is written as empty text.
        /// </summary>
        protected static string ToArgb(Color? color)
        {
            // A null colour returns null, so the element is written as nil. Any non-empty colour
            // becomes its signed ARGB integer, formatted in the invariant culture so the text does
            // not depend on the locale; for example, Color.Red gives "-65536".
            if (!color.HasValue)
                return null;
            return color.Value.IsEmpty ? string.Empty : color.Value.ToArgb().ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reverses ToArgb: null gives null, empty text gives Color.Empty, and other text is parsed
        /// as an invariant-culture integer. For example, "-65536" comes back with the ARGB value of
        /// red, but as an unnamed colour. Text that is not an integer, or lies outside the int
        /// range, makes int.Parse throw.
        /// </summary>
        protected static Color? FromArgb(string value)
        {
            if (value == null)
                return null;
            if (value.Length == 0)
                return System.Drawing.Color.Empty;
            return System.Drawing.Color.FromArgb(int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture));
        }
    }

    public abstract class RPPinCarrierInput : RapidTypeInput
    {
        [XmlElement(IsNullable = true)]
        public string PinNamePrefix { get; set; }

        [XmlIgnore]
        public Color? Color { get; set; }

        /// <summary>
        /// Written in the Color element as the ARGB value, since Color has no writable members.
        /// </summary>
        [XmlElement("Color", IsNullable = true)]
        public string ColorArgb
        {
            // Nothing is stored in this property. Each read formats Color afresh and each write
            // replaces Color, so the two cannot disagree.
            get { return ToArgb(Color); }
            set { Color = FromArgb(value); }
        }

        [XmlElement(IsNullable = true)]
        public float? Size { get; set; }

        [XmlElement(IsNullable = true)]
        public int? PinCount { get; set; }
    }

    [XmlRoot(XMLId)]  // rpConn
    public class RPConnectorInput : RPPinCarrierInput
    {
        public const string XMLId = "rpConn";

        [XmlElement(IsNullable = true)]
        public bool? Flat { get; set; }

        [XmlElement(IsNullable = true)]
        [System.ComponentModel.DefaultValue(DataStructures.RPConnectorShape.None)]
        public DataStructures.RPConnectorShape? Shape { get; set; }

        [XmlIgnore]
        public Color? ColorPin { get; set; }

        [XmlElement("ColorPin", IsNullable = true)]
        public string ColorPinArgb
        {
            get { return ToArgb(ColorPin); }
            set { ColorPin = FromArgb(value); }
        }

        [XmlElement(IsNullable = true)]
        public float? SizePin { get; set; }
    }

    /// <summary>
    /// This and the next four pin carriers differ only in their root element name.
    /// </summary>
    [XmlRoot(XMLId)]  // rpSplice
    public class RPSpliceInput : RPPinCarrierInput
    {
        public const string XMLId = "rpSplice";
    }

    [XmlRoot(XMLId)]  // rpLight
    public class RPLightInput : RPPinCarrierInput
    {
        public const string XMLId = "rpLight";
    }

    [XmlRoot(XMLId)]  // rpResistor
    public class RPResistorInput : RPPinCarrierInput
    {
        public const string XMLId = "rpResistor";
    }

    [XmlRoot(XMLId)]  // rpCapacitor
    public class RPCapacitorInput : RPPinCarrierInput
    {
        public const string XMLId = "rpCapacitor";
    }

    [XmlRoot(XMLId)]  // rpFuse
    public class RPFuseInput : RPPinCarrierInput
    {
        public const string XMLId = "rpFuse";
    }

    [XmlRoot(XMLId)]  // rpWire
    public class RPWireInput : RapidTypeInput
    {
        public const string XMLId = "rpWire";

        [XmlElement(IsNullable = true)]
        public float? CoreSize { get; set; }

        [XmlElement(IsNullable = true)]
        public float? OuterDiameter { get; set; }

        [XmlIgnore]
        public Color? Color { get; set; }

        [XmlElement("Color", IsNullable = true)]
        public string ColorArgb
        {
            get { return ToArgb(Color); }
            set { Color = FromArgb(value); }
        }
    }

    /// <summary>
    /// Shared by round and flat cables: the cable colour, plus the naming and count of the wires
    /// inside.
    /// </summary>
    public abstract class RPCableBaseInput : RapidTypeInput
    {
        [XmlIgnore]
        public Color? CableColor { get; set; }

        [XmlElement("CableColor", IsNullable = true)]
        public string CableColorArgb
        {
            get { return ToArgb(CableColor); }
            set { CableColor = FromArgb(value); }
        }

        [XmlElement(IsNullable = true)]
        public string WireNamePrefix { get; set; }

        [XmlElement(IsNullable = true)]
        public int? WireCount { get; set; }
    }

    [XmlRoot(XMLId)]  // rpCable
    public class RPCableInput : RPCableBaseInput
    {
        public const string XMLId = "rpCable";

        [XmlElement(IsNullable = true)]
        public float? CableDiameter { get; set; }

        [XmlElement(IsNullable = true)]
        public float? WireCoreSize { get; set; }

        [XmlElement(IsNullable = true)]
        public float? WireOuterDiameter { get; set; }

        [XmlIgnore]
        public Color? WireColor { get; set; }

        [XmlElement("WireColor", IsNullable = true)]
        public string WireColorArgb
        {
            get { return ToArgb(WireColor); }
            set { WireColor = FromArgb(value); }
        }
    }

    [XmlRoot(XMLId)]  // rpFlatCable
    public class RPFlatCableInput : RPCableBaseInput
    {
        public const string XMLId = "rpFlatCable";

        [XmlElement(IsNullable = true)]
        public float? SizeWidth { get; set; }

        [XmlElement(IsNullable = true)]
        public float? SizeHeigth { get; set; }
    }

    /// <summary>
    /// Records a loop's diameter and loop number, both nullable like the other settings.
    /// </summary>
    public class RPLoopInput : RapidTypeInput
    {
        public const string XMLId = "rpLoop";

        [XmlElement(IsNullable = true)]
        public float? Diameter { get; set; }

        [XmlElement(IsNullable = true)]
        public int? LoopNumber { get; set; }
    }
}
