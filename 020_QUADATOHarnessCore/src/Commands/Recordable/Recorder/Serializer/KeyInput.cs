/*
 * Input recording a Windows Forms Keys value, written as a Keys child element of a key element.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot("key")]
    public class KeyInput : Input
    {
        public const string XMLId = "key";

        public Keys Keys { get; set; }

        public KeyInput()
        {
        }

        public KeyInput(Keys keys)
        {
            Keys = keys;
        }
    }
}
