using System.Drawing;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    /// <summary>
    /// All nullable members use IsNullable, so an unset value is written as xsi:nil rather than
    /// left out, and reading it back gives null again.
    /// </summary>
    public abstract class RapidTypeInput : Input
    {
        [XmlElement(IsNullable = true)]
        public LibraryPartInput GuidVer { get; set; }

        /// <summary>
        /// Null is kept apart from false and means no recorded choice.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public bool? ShowBeforePlace { get; set; }
    }

    public abstract class RPPinCarrierInput : RapidTypeInput
    {
        [XmlElement(IsNullable = true)]
        public string PinNamePrefix { get; set; }

        /// <summary>
        /// Color? is nullable, so a missing colour can be told apart from a real colour value.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public Color? Color { get; set; }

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

        /// <summary>
        /// DefaultValue affects only whether the element is written; reading a missing element
        /// still leaves null.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [System.ComponentModel.DefaultValue(DataStructures.RPConnectorShape.None)]
        public DataStructures.RPConnectorShape? Shape { get; set; }

        [XmlElement(IsNullable = true)]
        public Color? ColorPin { get; set; }

        [XmlElement(IsNullable = true)]
        public float? SizePin { get; set; }
    }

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

        [XmlElement(IsNullable = true)]
        public Color? Color { get; set; }
    }

    public abstract class RPCableBaseInput : RapidTypeInput
    {
        [XmlElement(IsNullable = true)]
        public Color? CableColor { get; set; }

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

        [XmlElement(IsNullable = true)]
        public Color? WireColor { get; set; }
    }

    [XmlRoot(XMLId)]  // rpFlatCable
    public class RPFlatCableInput : RPCableBaseInput
    {
        public const string XMLId = "rpFlatCable";

        [XmlElement(IsNullable = true)]
        public float? SizeWidth { get; set; }

        /// <summary>
        /// The element name comes from the property, so the spelling SizeHeigth is part of the
        /// recorded format.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public float? SizeHeigth { get; set; }
    }

    /// <summary>
    /// This class, unlike the other concrete rapid types, has no XmlRoot attribute, so XMLId is not
    /// applied as its root name.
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
