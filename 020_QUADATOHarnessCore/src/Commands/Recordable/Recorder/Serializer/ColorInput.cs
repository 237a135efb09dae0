/*
 * Color input stored as one hex string attribute; each constructor converts its form of color
 * through FlexColor.ToHex.
 */
using System.Xml.Serialization;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{

    [XmlRoot("Color")]
    public class ColorInput : Input
    {
        public const string XMLId = "Color";

        [XmlAttribute("hexColor")]
        public string Color { get; set; }
        
        public ColorInput()
        {
        }

        public ColorInput(FlexColor color)
        {
            Color = color.ToHex();
        }

        /// <summary>
        /// Float channels; alpha defaults to 1f here, while the byte overload defaults to 255.
        /// </summary>
        public ColorInput(float red, float green, float blue, float alpha = 1f)
        {
            Color = new FlexColor(red, green, blue, alpha).ToHex();
        }

        public ColorInput(byte red, byte green, byte blue, byte alpha = 255)
        {
            Color = new FlexColor(red, green, blue, alpha).ToHex();
        }
        
        public ColorInput(System.Drawing.Color color)
        {
            Color = new FlexColor(color).ToHex();
        }
        
        public ColorInput(Color3 color, float alpha)
        {
            Color = new FlexColor(color, alpha).ToHex();
        }
    }
}
