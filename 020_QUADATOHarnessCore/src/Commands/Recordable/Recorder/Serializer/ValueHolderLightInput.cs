/*
 * Stores a float value and an integer unit code as attributes. It can be built from a
 * ValueHolderLight or from a value and a UNIT.
 */
using QUADATO.Harness.Common;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)]
    public class ValueHolderLightInput : Input
    {
        public const string XMLId = "ValueHolderLight";

        public ValueHolderLightInput()
        {
        }

        public ValueHolderLightInput(Props.ValueHolderLight lvh)
        {
            SIValue = lvh.SIValue;
            Unit = lvh.Unit;
        }

        public ValueHolderLightInput(float val, UNIT unit)
        {
            SIValue = val;
            // The enum is kept as its integer code, so the attribute holds a number rather than a
            // member name.
            Unit = (int)unit;
        }

        [XmlAttribute("SIValue")]
        public float SIValue { get; set; }
        [XmlAttribute("unit")]
        public int Unit { get; set; }
    }
}
